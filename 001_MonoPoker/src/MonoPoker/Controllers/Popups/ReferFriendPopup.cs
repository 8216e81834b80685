/*
 * Shows a refer-a-friend popup for one activity, where the user can share a referral link and view
 * their bonus history. Instance keeps one cached popup under a lock and rebuilds it when it is
 * called with a different activity. The constructor inflates the layout, applies the Calibri
 * typeface, picks the target of the direct-share button and attaches handlers. Each share handler
 * sends RAFEntityData.link when errorMsg is empty; otherwise it shows errorMsg as HTML. The
 * history and alert views take turns in the LLPopupReferFriend overlay, and a loader is shown
 * while the history request runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Xamarin.Essentials;
using static Android.Graphics.Paint;

namespace MonoPoker.Controllers.Popups
{
    class ReferFriendPopup : PopupWindow
    {
        /// <summary>
        /// Subject that CreateIntent adds to every share intent except SMS ones.
        /// </summary>
        string titlesubject = "Please Install the App";
        /// <summary>
        /// Passed as the email extra on every intent from CreateIntent.
        /// </summary>
        String[] TO = { "" };
        /// <summary>
        /// Serializes the check-and-create step in Instance.
        /// </summary>
        private static readonly object padlock = new object();

        /// <summary>
        /// Referral data read by the share handlers and Initialize. An empty errorMsg means the
        /// link is shared; a non-empty errorMsg is shown as an alert instead.
        /// </summary>
        public RAFEntity RAFEntityData = new RAFEntity();
        /// <summary>
        /// Replaced with the parsed response each time ShowBonusHistory gets a non-null result.
        /// </summary>
        public RAFHistoryEntity RAFHistoryEntityData = new RAFHistoryEntity();

        Activity context;
        /// <summary>
        /// Loaded once per instance and reused for every styled text, including views inflated
        /// later for history.
        /// </summary>
        Typeface typefaceCalibri;

        LinearLayout llimgclose, llReferFriend, LLPleaseWaitTermsAndCondition, LLPopupReferFriend;
        Button imgbtnWhatsapp, imgbtnMore, imgbtnCopy, imgbtnSms;
        TextView txtReferEarn, txtFriendAndmoney, txtYouEarnBonus, txtInviteFriends, txtReferFriendAndBonus, txtReferPolicyLink, txtHistory, txtleaderboard;
        LinearLayout txtReferEarnPolicy;
        ClipboardManager myClipboard;
        ClipData myClip;
        /// <summary>
        /// The cached popup returned by Instance; it stays tied to the activity stored in its
        /// context field.
        /// </summary>
        private static ReferFriendPopup instance = null;
        public delegate void TermsandCondition();
        /// <summary>
        /// Invoked by the policy link click; with no subscriber, the click does nothing.
        /// </summary>
        public TermsandCondition termsandCondition;
        private CancellationTokenSource tokenSource;
/// <summary>
/// Returns the cached popup, creating a new one on the first call or when the activity differs from
/// the one the cache was built for. The old instance is replaced without being dismissed here.
/// Because the lock covers both the check and the creation, concurrent callers get the same
/// instance.
/// </summary>
public static ReferFriendPopup Instance(Activity mActivity)
        {
            lock (padlock)
            {
                if (instance == null || instance.context != mActivity)
                {
                    instance = new ReferFriendPopup(mActivity);
                }
                return instance;
            }
        }
        /// <summary>
        /// Reassigned each time a history or alert view is built, so they always point into the
        /// most recently inflated view.
        /// </summary>
        TextView txtReferredFriend, txtCrownsEarned, txtReferralBonus, txvOk, imgRAFAlertOK, txtBoosterBonus, txtTicket, txtInstantBonus;
        WebView RAFmessageWebview;
        TermAndConditionPopup termAndConditionPopup;
        /// <summary>
        /// Private so that popups are obtained through Instance.
        /// </summary>
        private ReferFriendPopup(Activity mActivity)
        {
            this.Width = ViewGroup.LayoutParams.MatchParent;
            this.Height = ViewGroup.LayoutParams.MatchParent;

            context = mActivity;
            ContentView = View.Inflate(mActivity, Resource.Layout.RefrerFriendPopup, null);
            typefaceCalibri = Utility.getCalibri(mActivity.ApplicationContext);
            // If finding or styling any view throws, the error is logged and the rest of the setup
            // is skipped, so later handlers and hiding steps are not applied.
            try
            {
                txtReferEarn = ContentView.FindViewById<TextView>(Resource.Id.txtReferEarn);
                txtFriendAndmoney = ContentView.FindViewById<TextView>(Resource.Id.txtFriendAndmoney);
                txtYouEarnBonus = ContentView.FindViewById<TextView>(Resource.Id.txtYouEarnBonus);
                txtInviteFriends = ContentView.FindViewById<TextView>(Resource.Id.txtInviteFriends);
                txtReferFriendAndBonus = ContentView.FindViewById<TextView>(Resource.Id.txtReferFriendAndBonus);
                txtReferEarnPolicy = ContentView.FindViewById<LinearLayout>(Resource.Id.txtReferEarnPolicy);
                txtReferPolicyLink = ContentView.FindViewById<TextView>(Resource.Id.txtReferPolicyLink);
                txtHistory = ContentView.FindViewById<TextView>(Resource.Id.txtHistory);
                txtleaderboard = ContentView.FindViewById<TextView>(Resource.Id.txtleaderboard);
                imgbtnWhatsapp = ContentView.FindViewById<Button>(Resource.Id.imgbtnWhatsapp);
                imgbtnMore = ContentView.FindViewById<Button>(Resource.Id.imgbtnMore);

                llimgclose = ContentView.FindViewById<LinearLayout>(Resource.Id.llReferFriendPopupClose);

                txtReferEarn.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtFriendAndmoney.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtYouEarnBonus.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtInviteFriends.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtReferFriendAndBonus.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtReferPolicyLink.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtHistory.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtleaderboard.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);



                llReferFriend = ContentView.FindViewById<LinearLayout>(Resource.Id.llReferFriend);
                LLPleaseWaitTermsAndCondition = ContentView.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitTermsAndCondition);
                LLPopupReferFriend = ContentView.FindViewById<LinearLayout>(Resource.Id.LLPopupReferFriend);

                // The leaderboard entry starts hidden and disabled, although its click handler is
                // still attached below.
                txtleaderboard.Visibility = ViewStates.Gone;
                txtleaderboard.Enabled = false;
                // Must run after imgbtnWhatsapp is found, because it sets that button's handler
                // and background.
                CheckWhatsappSetup();
                // Removing a handler before adding it keeps at most one subscription per event,
                // even if this wiring runs again.
                llimgclose.Click -= llimgclose_Click;
                llimgclose.Click += llimgclose_Click;

                imgbtnMore.Click -= imgbtnMore_Click;
                imgbtnMore.Click += imgbtnMore_Click;
                txtHistory.Click -= TxtHistory_Click;
                txtHistory.Click += TxtHistory_Click;
                txtleaderboard.Click -= Txtleaderboard_Click;
                txtleaderboard.Click += Txtleaderboard_Click;
                txtReferEarnPolicy.Click -= TxtReferEarnPolicy_Click;
                txtReferEarnPolicy.Click += TxtReferEarnPolicy_Click;
                // The overlay used for history and alerts starts hidden.
                LLPopupReferFriend.Visibility = ViewStates.Gone;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "ReferFriendPopup");
            }
        }

        /// <summary>
        /// Opens the shared terms popup in leaderboard mode, centred on the activity's window, then
        /// makes it focusable and touch-dismissable from outside and points it at the leaderboard
        /// URL from GlobalApp.
        /// </summary>
        private void Txtleaderboard_Click(object sender, EventArgs e)
        {
            try
            {
                termAndConditionPopup = TermAndConditionPopup.Instance(context, false, true, "");
                termAndConditionPopup.ShowAtLocation(context.Window.DecorView, GravityFlags.Center, 0, 0);
                termAndConditionPopup.OutsideTouchable = true;
                termAndConditionPopup.Focusable = true;
                termAndConditionPopup.SetLeaderboard(GlobalApp.Current.RafLeaderBoardUrl);

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "LeaderBoardClick");
            }
        }

        private void TxtReferEarnPolicy_Click(object sender, EventArgs e)
        {
            termsandCondition?.Invoke();
        }




        /// <summary>
        /// Scans the installed packages for the exact name com.whatsapp and stops at the first
        /// match. If the package is found, the button sends through that app and shows its icon;
        /// otherwise the same button falls back to the SMS handler and icon. The choice is made
        /// once, when the popup is built, so an app installed or removed later is noticed only by a
        /// new instance.
        /// </summary>
        private void CheckWhatsappSetup()
        {
            try
            {
                IList<PackageInfo> packs = context.PackageManager.GetInstalledPackages(PackageInfoFlags.MetaData);
                bool isWhatsappInstalled = false;
                for (int i = 0; i < packs.Count; i++)
                {
                    if (packs[i].PackageName.Equals("com.whatsapp"))
                    {
                        isWhatsappInstalled = true;
                        break;
                    }
                }
                if (isWhatsappInstalled)
                {
                    imgbtnWhatsapp.Click -= imgbtnWhatsapp_Click;
                    imgbtnWhatsapp.Click += imgbtnWhatsapp_Click;
                    imgbtnWhatsapp.SetBackgroundResource(Resource.Drawable.whatsapp);
                }
                else
                {
                    imgbtnWhatsapp.Click -= imgbtnSms_Click;
                    imgbtnWhatsapp.Click += imgbtnSms_Click;
                    imgbtnWhatsapp.SetBackgroundResource(Resource.Drawable.sms);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "CheckWhatsappSetup");
            }
        }

        /// <summary>
        /// Builds an intent with the given action and MIME type that carries the email extra and
        /// the message as text. The subject is added only when isTextSmS is false. If a step
        /// throws, the error is logged and the intent is still returned with whatever was set
        /// before the failure.
        /// </summary>
        private Intent CreateIntent(string message, string types, string action, bool isTextSmS = false)
        {
            var myIntent = new Intent();
            try
            {
                myIntent.SetAction(action);
                myIntent.PutExtra(Intent.ExtraEmail, TO);
                if (!isTextSmS)
                {
                    myIntent.PutExtra(Intent.ExtraSubject, titlesubject);
                }
                myIntent.PutExtra(Intent.ExtraText, message);
                myIntent.SetType(types);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "CreateIntent");
            }
            return myIntent;
        }

        /// <summary>
        /// Generic share: the link goes into an ActionSend intent behind a chooser. When errorMsg
        /// is set, that message is shown instead and nothing is sent.
        /// </summary>
        private void imgbtnMore_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(RAFEntityData.errorMsg))
                {
                    var refcode = RAFEntityData.link;
                    var myIntent = CreateIntent(refcode, "text/plain", Intent.ActionSend);
                    context.StartActivity(Intent.CreateChooser(myIntent, "Please Share link via:"));
                }
                else ShowAlert(RAFEntityData.errorMsg);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "imgbtnMore_Click");
            }
        }

        private void imgbtnWhatsapp_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(RAFEntityData.errorMsg))
                {
                    var refcode = RAFEntityData.link;
                    Intent sendwhatsappIntent = CreateIntent(refcode, "text/plain", Intent.ActionSend);
                    // Restricting the intent to the com.whatsapp package sends it straight to that
                    // app instead of through a chooser. This handler is attached only when
                    // CheckWhatsappSetup found the package.
                    sendwhatsappIntent.SetPackage("com.whatsapp");
                    context.StartActivity(sendwhatsappIntent);
                }
                else ShowAlert(RAFEntityData.errorMsg);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "imgbtnWhatsapp_Click");
            }
        }

        private void imgbtnSms_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(RAFEntityData.errorMsg))
                {
                    var refcode = RAFEntityData.link;
                    // From KitKat on, the send intent targets the user's default SMS app by
                    // package. If the platform reports none, the package stays unset and any app
                    // that accepts text/plain may handle it.
                    if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
                    {
                        String defaultSmsPackageName = Telephony.Sms.GetDefaultSmsPackage(context);
                        // Passing true leaves out the subject extra.
                        var myIntent = CreateIntent(refcode, "text/plain", Intent.ActionSend, true);
                        if (defaultSmsPackageName != null)
                        {
                            myIntent.SetPackage(defaultSmsPackageName);
                        }
                        context.StartActivity(myIntent);
                    }
                    else
                    {
                        // Before KitKat, a view intent with the mms-sms directory type opens the
                        // messaging app with the text.
                        var myIntent = CreateIntent(refcode, "vnd.android-dir/mms-sms", Intent.ActionView, true);
                        context.StartActivity(myIntent);
                    }
                }
                else ShowAlert(RAFEntityData.errorMsg);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "imgbtnSms_Click");
            }
        }

        private void llimgclose_Click(object sender, EventArgs e)
        {
            // Only dismisses the window; the cached instance held by Instance stays for reuse.
            Dismiss();
        }

        /// <summary>
        /// Hides the overlay, shows RAFEntityData.amount and shows or hides the history link based
        /// on disableHistory. It reads RAFEntityData at call time, so data set afterwards appears
        /// only when this runs again.
        /// </summary>
        public void Initialize()
        {
            try
            {
                LLPopupReferFriend.Visibility = ViewStates.Gone;
                txtReferFriendAndBonus.Text = RAFEntityData.amount.ToString();
                txtHistory.Visibility = RAFEntityData.disableHistory ? ViewStates.Gone : ViewStates.Visible;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "Initialize");
            }
        }

        /// <summary>
        /// Shows the loader, then requests the user's referral history with the node session id
        /// sent as a token header. The success callback hides the loader in every branch. A null
        /// result only hides it, errorCode 0 builds the history view on the UI thread, and any
        /// other code shows a retry toast. The error callback hides the loader and shows the same
        /// toast. An exception thrown while setting up the request is logged, and the loader stays
        /// visible.
        /// </summary>
        public void ShowBonusHistory()
        {
            try
            {
                ShowLoader();

                // No separator is inserted, so RAFTomcatUrl must already end where the RAFService
                // path can follow; the player id goes into the query string.
                var url = $"{GlobalApp.Current.RAFTomcatUrl}RAFService/RAFHistory?userId={GlobalApp.Current.GetMyPlayerId}";
                var contentValueHistory = new ApiCallParameters
                {
                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    ContentKeyValues = null,
                    Url = url,
                    ApiName = "LOBBYCONTROLLER",
                    TokenKey = "token",
                    TokenType = TOKENTYPE.NODESESSION
                };
                TokenHandler.Current.MakeGetCallJson(new RAFHistoryEntity(), contentValueHistory,
                    history =>
                    {
                        if (history != null)
                        {
                            // Stored before errorCode is checked, so a failed response still
                            // replaces the previous history data.
                            RAFHistoryEntityData = (RAFHistoryEntity)history;
                            if (RAFHistoryEntityData != null && RAFHistoryEntityData.errorCode == 0)
                            {
                                // View work is posted to the UI thread, so it runs there whichever
                                // thread the callback uses.
                                context.RunOnUiThread(() =>
                                {
                                    try
                                    {
                                        HideLoader();
                                        LinearLayout.LayoutParams LLParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                                        // Each request inflates a fresh history view; the previous
                                        // one is removed from the overlay below.
                                        var view = FileHelper.GetLayoutInflater(context).Inflate(Resource.Layout.LeaderBoardPopup, null);
                                        view.LayoutParameters = LLParams;

                                        view.FindViewById<TextView>(Resource.Id.txtYourBonus).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                        view.FindViewById<TextView>(Resource.Id.txtreferralBonus).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                                        view.FindViewById<TextView>(Resource.Id.txtReferredFriendsColon).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                                        view.FindViewById<TextView>(Resource.Id.txtReferredFriend).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                        view.FindViewById<TextView>(Resource.Id.txtooldone).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                                        view.FindViewById<TextView>(Resource.Id.txtinstant).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                        view.FindViewById<TextView>(Resource.Id.ticketText).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                        view.FindViewById<TextView>(Resource.Id.txtboosterbonus).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                        view.FindViewById<TextView>(Resource.Id.instantbundNum).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                        view.FindViewById<TextView>(Resource.Id.txtticket).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                        view.FindViewById<TextView>(Resource.Id.boosterText).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                        view.FindViewById<TextView>(Resource.Id.txtcrownearned).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                                        txvOk = view.FindViewById<Button>(Resource.Id.txvOk);
                                        txtReferredFriend = view.FindViewById<TextView>(Resource.Id.txtReferredFriend);
                                        txtInstantBonus = view.FindViewById<TextView>(Resource.Id.txtinstant);
                                        txtBoosterBonus = view.FindViewById<TextView>(Resource.Id.txtboosterbonus);
                                        txtTicket = view.FindViewById<TextView>(Resource.Id.txtticket);
                                        txtCrownsEarned = view.FindViewById<TextView>(Resource.Id.txtcrownearned);

                                        // Each count is shown with its plain ToString form; for
                                        // example, noOfRef 3 shows "3".
                                        txtBoosterBonus.Text = RAFHistoryEntityData.boosterBonus.ToString();
                                        txtTicket.Text = RAFHistoryEntityData.ticket.ToString();
                                        txtReferredFriend.Text = RAFHistoryEntityData.noOfRef.ToString();
                                        txtCrownsEarned.Text = RAFHistoryEntityData.crown.ToString();
                                        txtInstantBonus.Text = (RAFHistoryEntityData.bonus).ToString();
                                        // The OK handler empties and hides the overlay. It is
                                        // attached to this new view, so handlers never pile up on
                                        // an earlier one.
                                        txvOk.Click += delegate
                                        {
                                            if (LLPopupReferFriend != null)
                                            {
                                                LLPopupReferFriend.RemoveAllViews();
                                                LLPopupReferFriend.Visibility = ViewStates.Gone;
                                            }
                                        };

                                        // Clearing first keeps a single child in the overlay,
                                        // whether it last held an alert or an earlier history
                                        // view.
                                        LLPopupReferFriend.RemoveAllViews();
                                        LLPopupReferFriend.AddView(view);
                                        LLPopupReferFriend.Visibility = ViewStates.Visible;
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "ShowBonusHistory");
                                    }
                                });
                            }
                            else
                            {
                                context.RunOnUiThread(() =>
                                {
                                    try
                                    {
                                        HideLoader();
                                        Toast.MakeText(context, "Please try again after some time.", ToastLength.Short).Show();
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "ShowBonusHistory");
                                    }
                                });
                            }
                        }
                        else
                        {
                            // A null result only hides the loader and shows no toast.
                            context.RunOnUiThread(() => HideLoader());
                        }
                    },
                    (response, error) =>
                    {
                        HideLoader();
                        Toast.MakeText(context, "Please try again after some time.", ToastLength.Short).Show();
                    }, "ShowBonusHistory");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "ShowBonusHistory");
            }
        }

        /// <summary>
        /// The null check allows calling this even when the constructor failed before finding the
        /// loader view.
        /// </summary>
        public void ShowLoader()
        {
            try
            {
                if (LLPleaseWaitTermsAndCondition != null)
                {
                    LLPleaseWaitTermsAndCondition.Visibility = ViewStates.Visible;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "ShowLoader");
            }
        }

        /// <summary>
        /// Counterpart of ShowLoader, with the same null check on the loader view.
        /// </summary>
        public void HideLoader()
        {
            try
            {
                if (LLPleaseWaitTermsAndCondition != null)
                {
                    LLPleaseWaitTermsAndCondition.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "HideLoader");
            }
        }

        private void TxtHistory_Click(object sender, EventArgs e)
        {
            ShowBonusHistory();
        }


        /// <summary>
        /// Replaces the overlay content with a WebView that renders message as UTF-8 HTML, plus an
        /// OK control that clears it. JavaScript, DOM storage and multiple windows are enabled, and
        /// an AdvantageJsInterface is exposed to the page under the name txn.
        /// </summary>
        public void ShowAlert(string message)
        {
            try
            {
                LinearLayout.LayoutParams LLParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                View _view = null;
                _view = FileHelper.GetLayoutInflater(context).Inflate(Resource.Layout.RefferaldetailedMessageView, null);

                RAFmessageWebview = _view.FindViewById<WebView>(Resource.Id.RAFmessageWebview);
                imgRAFAlertOK = _view.FindViewById<TextView>(Resource.Id.imgRAFAlertOK);

                RAFmessageWebview.LoadData(message, "text/html;charset=utf-8", "UTF-8");
                RAFmessageWebview.Settings.UseWideViewPort = true;
                RAFmessageWebview.Settings.JavaScriptEnabled = true;
                RAFmessageWebview.Settings.CacheMode = CacheModes.NoCache;
                RAFmessageWebview.Settings.DomStorageEnabled = true;
                RAFmessageWebview.Settings.SetSupportMultipleWindows(true);
                RAFmessageWebview.AddJavascriptInterface(new MonoPoker.AdvantageJsInterface(context), "txn");

                // The OK view was just inflated, so the removal has nothing to remove; the pair
                // keeps a single subscription.
                imgRAFAlertOK.Click -= ImgAlertButtonOK_Click;
                imgRAFAlertOK.Click += ImgAlertButtonOK_Click;


                // Clearing first makes this alert the overlay's only child, replacing any history
                // view shown before.
                LLPopupReferFriend.RemoveAllViews();
                LLPopupReferFriend.AddView(_view);
                LLPopupReferFriend.Visibility = ViewStates.Visible;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "ShowAlert");
            }
        }

        /// <summary>
        /// Shared by every alert: empties and hides the overlay, leaving it ready for the next
        /// history or alert view.
        /// </summary>
        private void ImgAlertButtonOK_Click(object sender, EventArgs e)
        {
            if (LLPopupReferFriend != null)
            {
                LLPopupReferFriend.RemoveAllViews();
                LLPopupReferFriend.Visibility = ViewStates.Gone;
            }
        }
    }
}
