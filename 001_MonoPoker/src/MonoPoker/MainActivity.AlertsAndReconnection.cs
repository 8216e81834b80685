/*
 * Shows in-app alerts and network-state popups by inflating a layout into a holder view, and also
 * starts the game screen for a room and checks network availability. ShowAlertBox and
 * ShowIBLobbyAlert fill PopUpHolderTop, while ShowNetworkAlertBox fills the separate
 * ReconnectionHolderTop, so a connection message and an ordinary alert can be on screen together.
 * The click handlers wired in these methods close the matching holder, and some of them also move
 * the user on, for example to the buy-chips window or the login screen. The reconnection callbacks
 * drive a sequence of three popups: "Reconnecting" (no button), then either a success "ok" popup
 * or a "retryfailed" popup whose OK leads to GoToLogin. countDownTV, counterTextViewModel and
 * isReconnectionPopup are instance state shared between these methods and their click handlers.
 */
using System;
using System.Threading.Tasks;
using Com.Tomergoldst.Tooltips;
using Newtonsoft.Json.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Fragments;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V4.App;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using Android.Text;
using MonoPoker.Global;
using MonoPoker.Priridor.models;
using Android.Graphics;
using System.Linq;
using Android.Support.V4.Content;
using Android.Support.Design.Widget;
using Android.Text.Style;
using Newtonsoft.Json;
using Android.Text.Method;
using MonoPoker.Global;
using Xamarin.Essentials;
using MonoPoker.Priridor.models;

namespace MonoPoker
{
    public partial class MainActivity : AppCompatActivity, ToolTipsManager.ITipListener, Android.Views.View.IOnClickListener
    {
        /// <summary>
        /// Builds and shows a single alert in PopUpHolderTop. The work runs inside RunOnUiThread,
        /// so callers on network or background threads can use it. alertType picks the layout and
        /// the click handler for the buttons. title is only read by the "maxroomjoin" case, which
        /// passes it on as a room identifier.
        /// </summary>
        public void ShowAlertBox(String title, String message, String alertType)
        {
            RunOnUiThread(() =>
            {
                // Fill-parent size makes the inflated alert cover the whole holder rather than
                // wrap its content.
                LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.FillParent, LinearLayout.LayoutParams.FillParent);
                View popup = null;
                // Loaders and the trophy know-more popup are closed first so that neither stays
                // drawn over the new alert.
                HideLoaders();

                if (trophyListFragment != null)
                {
                    trophyListFragment.CloseKnowMorePopUp();
                }

                // The switch compares strings exactly and is case-sensitive, so "TIMEOUT" and
                // "CONVERSION" only match in upper case. DarkAlert gives Yes/No buttons,
                // AlertLayoutSecond gives a single OK button, and AlertLayoutWithoutButtonSecond
                // has no button.
                switch (alertType)
                {
                    // "confirm", "logoutOK" and "registerconfirm" share the DarkAlert layout and
                    // the same No handler. Only the Yes handler differs between them.
                    case "confirm":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.DarkAlert, null);
                        TextView btnAlertYes = popup.FindViewById<TextView>(Resource.Id.btnAlertYes);
                        btnAlertYes.Click += this.imgAlertButtonYes_Click;
                        TextView btnAlertNo = popup.FindViewById<TextView>(Resource.Id.btnAlertNo);
                        btnAlertNo.Click += this.imgAlertButtonNo_Click;
                        btnAlertYes.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        btnAlertNo.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    case "logoutOK":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.DarkAlert, null);
                        TextView btnLogoutAlertYes = popup.FindViewById<TextView>(Resource.Id.btnAlertYes);
                        btnLogoutAlertYes.Click += this.imgLogoutAlertButtonYes_Click;
                        TextView btnLogoutAlertNo = popup.FindViewById<TextView>(Resource.Id.btnAlertNo);
                        btnLogoutAlertNo.Click += this.imgAlertButtonNo_Click;
                        btnLogoutAlertYes.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        btnLogoutAlertNo.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    // "ok" and "claimok" use the same OK handler and differ only in its third
                    // argument: false here, true for "claimok".
                    case "ok":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView btnAlertOK = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        btnAlertOK.Click += (object obj, EventArgs e) => { this.imgAlertButtonOK_Click(obj, e, false); };
                        btnAlertOK.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    case "claimok":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView btnClaimAlertOK = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        btnClaimAlertOK.Click += (object obj, EventArgs e) => { this.imgAlertButtonOK_Click(obj, e, true); };
                        btnClaimAlertOK.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    case "entryFeeOk":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView btnImgMTTAlertOK = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        btnImgMTTAlertOK.Click += this.imgMTTAlertButtonOkentryFee_Click;
                        btnImgMTTAlertOK.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;

                    case "retryfailed":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView btnImgRetryAlertOK = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        btnImgRetryAlertOK.Click += this.imgRetryFailedAlertButtonOK_Click;
                        btnImgRetryAlertOK.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    // A "msg" alert has no button to close it. It stays until another call clears
                    // PopUpHolderTop, for example the next ShowAlertBox, which removes all views
                    // before adding its own.
                    case "msg":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutWithoutButtonSecond, null);
                        break;
                    case "TIMEOUT":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView timeoutImgAlertOK = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        timeoutImgAlertOK.Click += this.timeoutAlertButtonOK_Click;
                        timeoutImgAlertOK.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    case "registerconfirm":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.DarkAlert, null);
                        TextView imgAlertTourneyButtonYes = popup.FindViewById<TextView>(Resource.Id.btnAlertYes);
                        imgAlertTourneyButtonYes.Click += this.imgTourneyAlertButtonYes_Click;
                        TextView imgTourneyAlertButtonNo = popup.FindViewById<TextView>(Resource.Id.btnAlertNo);
                        imgTourneyAlertButtonNo.Click += this.imgAlertButtonNo_Click;
                        imgAlertTourneyButtonYes.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        imgTourneyAlertButtonNo.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    case "invalidtourney":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView imgInvalidTourneyAlertOk = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        imgInvalidTourneyAlertOk.Click += this.imgInvalidTourneyAlertButtonOK_Click;
                        imgInvalidTourneyAlertOk.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    case "CONVERSION":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView convertionAlertOkBtnInvalid = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        convertionAlertOkBtnInvalid.Click += this.conversionAlertButtonOK_Click;
                        convertionAlertOkBtnInvalid.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    case "settingsok":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView btnAlertOKsettings = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        btnAlertOKsettings.Click += this.settingsAlertButtonOK_Click;
                        btnAlertOKsettings.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    // In the "maxroomjoin" case the popup closes as soon as OK is tapped. The room
                    // named by title is passed to UserHideRoomModel with false only 3000 ms later.
                    case "maxroomjoin":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView btnOK = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        btnOK.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        btnOK.Click += (a,b) => {
                            // The Handler is created inside a click callback, which runs on the UI
                            // thread, so the delayed call is also posted to the main looper.
                            new Android.OS.Handler().PostDelayed(()=>{
                            GameController.Current.UserHideRoomModel(title, false);

                            }, 3000);
                            
                            if (this.PopUpHolderTop != null)
                            {
                                this.PopUpHolderTop.RemoveAllViews();
                                this.PopUpHolderTop.Visibility = ViewStates.Gone;
                            }
                        };
                        break;
                }

                // The alertMessage TextView exists in all three layouts. Here the message is set
                // as plain text, so any HTML or literal \n in it is shown as written.
                popup.LayoutParameters = lp;
                TextView titleTextView = popup.FindViewById<TextView>(Resource.Id.alertMessage);
                titleTextView.Text = message;
                titleTextView.SetTypeface(typefaceAvantiBold, TypefaceStyle.Bold);

                // Clearing the holder before adding the popup means only one alert is shown at a
                // time. A new alert replaces the previous one together with its button handlers.
                if (this.PopUpHolderTop != null)
                {
                    this.PopUpHolderTop.RemoveAllViews();
                    this.PopUpHolderTop.AddView(popup);
                    this.PopUpHolderTop.Visibility = ViewStates.Visible;
                }

            });
        }

        /// <summary>
        /// Returns the shared LobbyModel singleton instead of creating a new instance.
        /// </summary>
        private MonoPoker.Priridor.models.LobbyModel GetLobbyModel()
        {
            return MonoPoker.Priridor.models.LobbyModel.Instance;
        }

        /// <summary>
        /// Shows a restriction alert with Cancel and Add Money buttons, optional HTML text, a
        /// clickable "Click…" link and an optional countdown. Only alertType "ibrestrict" builds a
        /// popup. Any other value only hides the loaders and the know-more popup. A timer of -1
        /// means no new countdown, unless a counterTextViewModel is already stored.
        /// </summary>
        public void ShowIBLobbyAlert(String title, String message, String alertType, int timer = -1, Action timerPostAction = null)
        {
            RunOnUiThread(() =>
            {
                // Unlike ShowAlertBox, this popup wraps its content instead of filling the holder.
                LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                View popup = null;
                HideLoaders();
                
                if (trophyListFragment != null)
                {
                    trophyListFragment.CloseKnowMorePopUp();
                }

                if (alertType == "ibrestrict")
                {
                    popup = this.LayoutInflater.Inflate(Resource.Layout.DarkAlert, null);
                    TextView popUpMessage = popup.FindViewById<TextView>(Resource.Id.alertMessage);
                    LinearLayout llTitleHolder = popup.FindViewById<LinearLayout>(Resource.Id.llTitleHolder);
                    // The title bar, description and green countdown in DarkAlert are hidden by
                    // default. The title bar is turned back on below only when title is non-empty.
                    llTitleHolder.Visibility = ViewStates.Gone;
                    TextView descriptionText = popup.FindViewById<TextView>(Resource.Id.descriptionText);
                    descriptionText.Visibility = ViewStates.Gone;
                    TextView headerText = popup.FindViewById<TextView>(Resource.Id.headerText);
                    TextView countDownGreen = popup.FindViewById<TextView>(Resource.Id.countDownGreen);
                    countDownGreen.Visibility = ViewStates.Gone;
                    TextView btnAlertNo = popup.FindViewById<TextView>(Resource.Id.btnAlertNo);
                    // Removing the handler before adding it leaves exactly one subscription on
                    // each button, even if this view already had one.
                    btnAlertNo.Click -= this.ImgAlertButtonNo_Click;
                    btnAlertNo.Click += this.ImgAlertButtonNo_Click;
                    TextView btnAlertYes = popup.FindViewById<TextView>(Resource.Id.btnAlertYes);
                    btnAlertYes.Click -= this.ImgAlertAddMoney_Click;
                    btnAlertYes.Click += this.ImgAlertAddMoney_Click;
                    btnAlertNo.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                    btnAlertYes.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                    btnAlertNo.Text = "CANCEL";
                    btnAlertYes.Text = "ADD MONEY";
                    btnAlertYes.SetBackgroundResource(Resource.Drawable.addmore_blue);
                    // The verbatim string matches a literal backslash followed by n, not a
                    // newline. Html.FromHtml treats newlines as plain whitespace, so these
                    // sequences are turned into <br> tags to keep the line breaks.
                    message = message.Replace(@"\n", "<br>");
                    popUpMessage.SetText(Android.Text.Html.FromHtml(message), TextView.BufferType.Normal);

                    popUpMessage.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    if (!string.IsNullOrEmpty(title))
                    {
                        llTitleHolder.Visibility = ViewStates.Visible;
                        // A resource id of 0 removes the title bar's background drawable, and the
                        // header text is forced to black.
                        llTitleHolder.SetBackgroundResource(0);
                        headerText.SetTextColor(Android.Graphics.Color.Black);
                        headerText.Text = title;
                    }
                    // The text is parsed again into a mutable builder so spans can be added.
                    // "Click" is searched in the plain text left after the HTML tags are removed.
                    // The first match only is used.
                    SpannableStringBuilder cs = new SpannableStringBuilder(Android.Text.Html.FromHtml(message));
                    int startIndex = cs.ToString().IndexOf("Click");
                    if (startIndex != -1)
                    {
                        Android.Graphics.Color purple = Android.Graphics.Color.ParseColor(this.Resources.GetString(Resource.Color.medium_red));
                        // The colour resource is read as a string and parsed, so it must hold a
                        // colour text that ParseColor accepts.
                        Android.Graphics.Color blue = Android.Graphics.Color.ParseColor(this.Resources.GetString(Resource.Color.text_color_yellow));
                        var clickHereSpan = new Fragments.Cashier.MyClickableSpan(this)
                        {
                            Click = () =>
                            {
                                // Tapping the link runs the caller's action, closes the popup, and
                                // disposes and clears countDownTV, so the Cancel and Add Money
                                // handlers later find it null.
                                timerPostAction?.Invoke();
                                //Preventing from showing non-closing popup when its trying to show multiple popup one after another
                                this.PopUpHolderTop.RemoveAllViews();
                                this.PopUpHolderTop.Visibility = ViewStates.Gone;

                                if (countDownTV != null)
                                {
                                    countDownTV.Dispose();
                                    countDownTV = null;
                                }
                            }
                        };
                        // A transparent highlight stops the pressed link from drawing a coloured
                        // background while it is tapped.
                        popUpMessage.SetHighlightColor(Android.Graphics.Color.Transparent);
                        // The link covers exactly ten characters from "Click". For example, if
                        // "Click here" starts at index 20, the span is 20..30. The message must
                        // therefore have at least ten characters from "Click" onward, or SetSpan
                        // throws.
                        cs.SetSpan(clickHereSpan, startIndex, (startIndex + 10), SpanTypes.ExclusiveExclusive);
                        cs.SetSpan(new ForegroundColorSpan(blue), startIndex, (startIndex + 10), SpanTypes.ExclusiveExclusive);
                        popUpMessage.TextFormatted = cs;
                        // LinkMovementMethod is what routes taps on the text to the ClickableSpan.
                        // Without it the link would not respond.
                        popUpMessage.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                    }
                    // A stored counterTextViewModel takes precedence over timer. An existing
                    // countdown is handed to the view instead of a new one starting from timer.
                    if (timer != -1 || counterTextViewModel != null)
                    {
                        countDownTV = popup.FindViewById<CounterTextView.TextViewCounter>(Resource.Id.countDownTV);
                        countDownTV.Visibility = ViewStates.Visible;
                        // When the countdown ends, the stored model is dropped so the next alert
                        // starts fresh. The caller's action runs and the popup closes, but only if
                        // PopUpHolderTop exists.
                        countDownTV.Finish += () =>
                        {
                            counterTextViewModel = null;
                            countDownTV.Visibility = ViewStates.Gone;
                            if (PopUpHolderTop != null)
                            {
                                timerPostAction?.Invoke();
                                PopUpHolderTop.RemoveAllViews();
                                PopUpHolderTop.Visibility = ViewStates.Gone;
                            }
                        };
                        countDownTV.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                        if (counterTextViewModel != null) {
                            countDownTV.CounterTextViewModel = counterTextViewModel;
                        } else {
                            countDownTV.Start = timer;
                        }
                    }
                    popup.LayoutParameters = lp;
                    if (this.PopUpHolderTop != null)
                    {
                        this.PopUpHolderTop.RemoveAllViews();
                        this.PopUpHolderTop.AddView(popup);
                        // Making the holder clickable lets it take taps itself, so touches on the
                        // area around the popup do not reach the lobby views underneath.
                        this.PopUpHolderTop.Clickable = true;
                        this.PopUpHolderTop.Visibility = ViewStates.Visible;
                    }
                }
            });

        }

        /// <summary>
        /// Cancel handler for the restriction alert. It disposes the countdown, closes the popup
        /// and asks LobbyController for the joined-user list.
        /// </summary>
        private void ImgAlertButtonNo_Click(object sender, EventArgs e)
        {
            if (countDownTV != null)
            {
                countDownTV.Dispose();
                countDownTV = null;
            }
            this.PopUpHolderTop.RemoveAllViews();
            this.PopUpHolderTop.Visibility = ViewStates.Gone;
            LobbyController.Current.sendUserJoinedListRequest();
        }

        /// <summary>
        /// Add Money handler. It closes the popup the same way as Cancel, then opens the buy-chips
        /// window with two empty arguments.
        /// </summary>
        private void ImgAlertAddMoney_Click(object sender, EventArgs e)
        {
            if (countDownTV != null)
            {
                countDownTV.Dispose();
                countDownTV = null;
            }
            this.PopUpHolderTop.RemoveAllViews();
            this.PopUpHolderTop.Visibility = ViewStates.Gone;
            ClsCallToAction.OpenBuyChipsWindow("", "");
        }

        /// <summary>
        /// Clears ReconnectionHolderTop, the holder filled by ShowNetworkAlertBox.
        /// </summary>
        void settingsAlertButtonOK_Click(object sender, EventArgs e)
        {
            if (this.ReconnectionHolderTop != null)
            {
                this.ReconnectionHolderTop.RemoveAllViews();
                this.ReconnectionHolderTop.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Closes both PopUpHolderTop and SubPopUpHolder. Each holder is checked for null on its
        /// own.
        /// </summary>
        void imgMTTAlertButtonOK_Click(object sender, EventArgs e)
        {
            if (this.PopUpHolderTop != null)
            {
                this.PopUpHolderTop.RemoveAllViews();
                this.PopUpHolderTop.Visibility = ViewStates.Gone;
            }
            if (this.SubPopUpHolder != null)
            {
                this.SubPopUpHolder.RemoveAllViews();
                this.SubPopUpHolder.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// OK handler for "entryFeeOk". It only closes PopUpHolderTop.
        /// </summary>
        void imgMTTAlertButtonOkentryFee_Click(object sender, EventArgs e)
        {
            if (this.PopUpHolderTop != null)
            {
                this.PopUpHolderTop.RemoveAllViews();
                this.PopUpHolderTop.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Network counterpart of ShowAlertBox. It uses ReconnectionHolderTop, so connection
        /// messages replace each other without touching an ordinary alert in PopUpHolderTop. It
        /// knows only "ok", "retryfailed" and "msg", and it also dismisses the VIP history and
        /// multi-run dialogs so they do not cover the connection state.
        /// </summary>
        private void ShowNetworkAlertBox(String title, String message, String alertType)
        {
            RunOnUiThread(() =>
            {
                if (trophyListFragment != null)
                {
                    trophyListFragment.CloseKnowMorePopUp();
                }
                HideLoaders();
                if (dialogVipHistory != null)
                {
                    dialogVipHistory.Dismiss();
                }
                // IsmultiRoomPopUpShow is reset together with the dismiss so the global flag
                // matches what is on screen.
                if (DialogMultiRunPopup != null)
                {
                    DialogMultiRunPopup.Dismiss();
                    GlobalApp.Current.IsmultiRoomPopUpShow = false;
                }

                LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.FillParent, LinearLayout.LayoutParams.FillParent);
                View popup = null;
                switch (alertType)
                {
                    case "ok":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView btnImgAlertOK = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        btnImgAlertOK.Click += this.imgNetworkAlertButtonOK_Click;
                        btnImgAlertOK.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;

                    // A failed retry marks the reconnection popup as active and sets the screen
                    // name to "lobbylogout" before the popup is built. Its OK button leads to
                    // GoToLogin.
                    case "retryfailed":
                        isReconnectionPopup = true;
                        GlobalApp.Current.SetScreenName("lobbylogout");
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutSecond, null);
                        TextView btnImgRetryAlertOK = popup.FindViewById<TextView>(Resource.Id.btnAlertOkSecond);
                        btnImgRetryAlertOK.Click += this.imgNetworkConnectionFailedAlertButtonOK_Click;
                        btnImgRetryAlertOK.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    case "msg":
                        popup = this.LayoutInflater.Inflate(Resource.Layout.AlertLayoutWithoutButtonSecond, null);
                        break;
                }

                popup.LayoutParameters = lp;
                TextView titleTextView = popup.FindViewById<TextView>(Resource.Id.alertMessage);
                titleTextView.Text = message;
                titleTextView.SetTypeface(typefaceAvantiBold, TypefaceStyle.Bold);

                // The popup replaces whatever the reconnection holder showed. This is how
                // "Reconnecting" gives way to the success or failure popup.
                this.ReconnectionHolderTop.RemoveAllViews();
                this.ReconnectionHolderTop.AddView(popup);
                this.ReconnectionHolderTop.Visibility = ViewStates.Visible;
            });

        }

        /// <summary>
        /// OK handler of the failed-reconnection popup. It logs the event, clears
        /// isReconnectionPopup and sends the user to login. Any exception is logged and not
        /// rethrown.
        /// </summary>
        void imgNetworkConnectionFailedAlertButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, nameof(imgNetworkConnectionFailedAlertButtonOK_Click), "Reconnection attempt failed, reset all values and display login panel", "LOBBY");
                this.isReconnectionPopup = false;
                this.GoToLogin();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(imgNetworkConnectionFailedAlertButtonOK_Click));
            }
        }

        /// <summary>
        /// OK handler of the success popup. It only hides the reconnection holder.
        /// </summary>
        void imgNetworkAlertButtonOK_Click(object sender, EventArgs e)
        {
            if (this.ReconnectionHolderTop != null)
            {
                this.ReconnectionHolderTop.RemoveAllViews();
                this.ReconnectionHolderTop.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Logs out locally. It resets the global session flags, chip type and game type, clears
        /// global data and the server-time tracking, drops the stored activity references, finishes
        /// this task's activity stack and starts LoginActivity.
        /// </summary>
        void GoToLogin()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    GlobalApp.Current.ForegroundActivity = CurrentActivity.LOGIN_ACTIVITY;
                    GlobalApp.Current.ReconnectionFailed = ReconnectionFailure.NOANYACTIVITY;
                    GlobalApp.Current.userDisconnect = UserDisconnect.NOANYACTIVITY;
                    GlobalApp.Current.userNewDevice = null;
                    GlobalApp.Current.ChipType = "cash";
                    GlobalApp.Current.gameType = GlobalApp.Current.RING_HOLDEM;

                    Utility.ClearGlobalData();
                    GlobalApp.Current.SetScreenName("lobbylogout");
                    DisposeServerTime();

                    // The references are nulled before the activities finish, so other code that
                    // checks them sees null rather than a closing activity.
                    GameApplication.Current.MainActivity = null;
                    GameApplication.Current.GameActivity = null;
                    GameApplication.Current.CashierActivity = null;
                    // FinishAffinity closes this activity and the ones below it in the task, so
                    // Back from the login screen cannot return to the lobby or game.
                    this.FinishAffinity();
                    StartActivity(typeof(LoginActivity));
                   
                    // islogout is set only after the login activity has been started. An exception
                    // earlier in the block skips it, and the exception is only logged.
                    GlobalApp.Current.islogout = true;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, ex, nameof(this.GoToLogin));
                }
            });
        }

        /// <summary>
        /// OK handler for "CONVERSION". It hides the config, rooms and tournament-room lists as
        /// well as the popup.
        /// </summary>
        void conversionAlertButtonOK_Click(object sender, EventArgs e)
        {
            this.ConfigListView.Visibility = ViewStates.Gone;
            this.RoomsListView.Visibility = ViewStates.Gone;
            this.tourneyRoomsListView.Visibility = ViewStates.Gone;
            this.PopUpHolderTop.RemoveAllViews();
            this.PopUpHolderTop.Visibility = ViewStates.Gone;
        }

        //---------------------------Game Server Handling-----------------------------------------

        public void InitiateNewGame(string roomName)
        {
            // Runs on the UI thread because it hides loaders and starts an activity. The MTT lobby
            // state is cleared before the game screen opens.
            RunOnUiThread(() =>
            {

                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, nameof(InitiateNewGame), "Initiate new game " + roomName, "LOBBY");
                    HideLoaders();

                    SFSComm.Instance.ClearOutMttLobby();

                    var gameActivity = new Intent(this, typeof(GameActivity));
                    Bundle bundle = new Bundle();
                    // ROOM_TO_JOIN and LANDING_GAME_ROOM both carry the room name here.
                    // AlreadyJoinRoom sends only LANDING_GAME_ROOM, which is what separates a new
                    // join from reopening a joined room.
                    bundle.PutString("ROOM_TO_JOIN", roomName);
                    bundle.PutString("LANDING_GAME_ROOM", roomName);
                    bundle.PutBoolean("IS_FROM_NOTIFICATION", false);
                    gameActivity.PutExtra("GAME_BUNDLE", bundle);
                    this.StartActivity(gameActivity);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(InitiateNewGame));
                }
            });

        }

        /// <summary>
        /// Called when reconnection has given up. StartNew(...).Wait() blocks the calling thread
        /// until FinishGameActivity has returned, so the game screen is closed before global data
        /// and server time are cleared. Only then is the UI updated.
        /// </summary>
        public void OnReconnectionFailure()
        {
            LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, nameof(OnReconnectionFailure), "Reconnection attempt failed and show prompt to user", "LOBBY");
            Task.Factory.StartNew(() =>
            {
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.FinishGameActivity();
                }

            }).Wait();
            Utility.ClearGlobalData();
            DisposeServerTime();
            RunOnUiThread(() =>
            {
                HideMainLoader();
                HideMTTAndLeaderBoard();
                // Shows the "retryfailed" popup, whose OK button leads to GoToLogin. The
                // open-table wrapper and any open dialogs are hidden along with it.
                this.ShowNetworkAlertBox("Connection", "Reconnection attempt failed. Please login again.", "retryfailed");
                this.LLOpenTableWrapper.Visibility = ViewStates.Gone;
                if (dialogVipHistory != null)
                {
                    dialogVipHistory.Dismiss();
                }
                if (DialogMultiRunPopup != null)
                {
                    DialogMultiRunPopup.Dismiss();
                    GlobalApp.Current.IsmultiRoomPopUpShow = false;
                }

            });
        }

        /// <summary>
        /// Replaces the "Reconnecting" popup with a success message. Two seconds later it calls
        /// ResumeChallenges to show the challenges panel again.
        /// </summary>
        public void OnConnectionResume()
        {
            RunOnUiThread(() =>
            {
                if (dialogVipHistory != null)
                {
                    dialogVipHistory.Dismiss();
                }
                if (DialogMultiRunPopup != null)
                {
                    DialogMultiRunPopup.Dismiss();
                    GlobalApp.Current.IsmultiRoomPopUpShow = false;
                }
                this.HideMainLoader();
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, nameof(OnConnectionResume), "Show connection resume popup", "LOBBY");
                this.ShowNetworkAlertBox("Connection", "Successfully connected to the server.", "ok");
                // The Handler is created inside the RunOnUiThread block, so ResumeChallenges also
                // runs on the UI thread.
                new Handler().PostDelayed(this.ResumeChallenges, 2000);
            });
        }

        /// <summary>
        /// Makes the lobby popup holder visible again only when its Tag reads "lobbychallenges".
        /// Any other tag, or no tag, leaves it unchanged.
        /// </summary>
        public void ResumeChallenges()
        {
            if (this.LobbyPopUpHolder != null && this.LobbyPopUpHolder.Tag != null && this.LobbyPopUpHolder.Tag.ToString() == "lobbychallenges")
            {
                this.LobbyPopUpHolder.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// First step of reconnection. It closes the contest, refer-friend, terms,
        /// responsible-gaming and buy-in popups and cancels the pending list request, then shows a
        /// buttonless "Reconnecting" message. That message stays until OnConnectionResume or
        /// OnReconnectionFailure replaces it.
        /// </summary>
        public void OnConnectionRetry()
        {
            RunOnUiThread(() =>
            {
                CloseContestPopup();
                HideMainLoader();
                if (dialogVipHistory != null)
                {
                    dialogVipHistory.Dismiss();
                }
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, nameof(OnConnectionRetry), "Show reconnecting popup", "LOBBY");
                this.CancelListRequest();
                this.CloseReferFriendPopup();
                CloseTermAndConditionPopup();
                CloseResponsibleGamingPopup(true);
                this.BuyInFormPopUpsClose();
                this.ShowNetworkAlertBox("Connection", "Reconnecting", "msg");
            });
        }

        /// <summary>
        /// Opens the game screen only when the room name is non-empty and matches a RoomName in
        /// GlobalApp.Current.OpenGames. Otherwise it only hides the loaders. This check runs on the
        /// caller's thread, and only the UI work is posted to the UI thread.
        /// </summary>
        public void AlreadyJoinRoom(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && !string.IsNullOrEmpty(roomName) &&
                GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                        LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, nameof(this.AlreadyJoinRoom), "Opening already join room:" + roomName, "LOBBY");
                        HideLoaders();

                        var gameActivity = new Intent(this, typeof(GameActivity));

                        Bundle bundle = new Bundle();
                        bundle.PutString("LANDING_GAME_ROOM", roomName);
                        bundle.PutBoolean("IS_FROM_NOTIFICATION", false);

                        gameActivity.PutExtra("GAME_BUNDLE", bundle);
                        this.StartActivity(gameActivity);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, ex, nameof(this.AlreadyJoinRoom));
                    }
                });
            }
            else
            {
                RunOnUiThread(() =>
                {
                    HideLoaders();
                });

            }
        }
        /// <summary>
        /// Stores the device network state in networkEntity and returns whether a network is
        /// available. When none is available, a toast is posted to the UI thread, and the method
        /// returns false without waiting for the toast to appear.
        /// </summary>
        public bool isNetworkAvailable()
        {
            bool networkStatus = false;
            networkEntity = AppManager.GetDeviceNetwork(this.ApplicationContext);
            if (!networkEntity.IsNetworkAvailable)
            {
                this.RunOnUiThread(() =>
                {
                    Toast.MakeText(this, MsgConstant.NETWORK_DISCONNECTION_MESSAGE, ToastLength.Short).Show();
                });
            }
            else
            {
                networkStatus = true;
            }
            return networkStatus;
        }
    }
}
