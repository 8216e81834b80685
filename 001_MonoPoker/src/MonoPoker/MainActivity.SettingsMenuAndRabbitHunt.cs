/*
 * Runs the lobby settings screen as an accordion. Each header click collapses every section
 * through CloseAll, expands its own panel, and after a delay scrolls Settings_ScrollView to that
 * header. A second click collapses the panel again. The seat-preference reset clears the seat
 * stored for each table size, both locally and through GameController, and then pushes the reset
 * to any open game activity. The rabbit section loads the balance and config from the poker REST
 * service and validates a transfer form. It locks the form while TransferRabbit's request runs,
 * and every response branch unlocks it again. Server callbacks do their UI work through
 * RunOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Extensions;
using Android.OS;
using Android.Preferences;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Views.Animations;
using MonoPoker.Controllers;
using MonoPoker.Fragments;
using MonoPoker.Global;
using MonoPoker.Models;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.common;
using MonoPoker.Utilities;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Support.V4.View;
using Com.Tomergoldst.Tooltips;
using Newtonsoft.Json;
using MonoPoker.Priridor.entities;
using Microsoft.AppCenter.Analytics;

using RelativeLayout = Android.Widget.RelativeLayout;
using TextView = Android.Widget.TextView;
using Button = Android.Widget.Button;
using TableLayout = Android.Widget.TableLayout;
using LinearLayout = Android.Widget.LinearLayout;
using Color = Android.Graphics.Color;
using ViewAnimationUtils = MonoPoker.Utilities.ViewAnimationUtils;
using Android.Content.PM;
using Android.Views.InputMethods;
using Android.Graphics;
using Android.Text;
using Android.Widget;
using Android.Text.Method;
using Android.Animation;
using Android.Support.V4.Content;
using Android.Net.Wifi;
using Android.Media;

namespace MonoPoker
{
    public partial class MainActivity : AppCompatActivity
    {
        /// <summary>
        /// For each size in TableSizeList, sets that size's stored seat id to 0 and sends it as an
        /// "int" preference. Sizes other than 9, 8, 6, 4 and 2 fall through the switch untouched.
        /// The local seat UI is cleared only after the loop, and the open game activity is told to
        /// update with -1 and 0.
        /// </summary>
        protected void chbDisableSeatPref_Click(object sender, EventArgs e)
        {
            try
            {
                // A size listed twice just repeats the same reset and request. An empty list sends
                // nothing but still clears the UI below.
                foreach (var c in TableSizeList)
                {
                    switch (c)
                    {
                        case 9:
                            UserPrefrences.seatId9Table = 0;
                            GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId9Table, UserPrefrences.seatId9Table.ToString(), "int");
                            break;
                        case 8:
                            UserPrefrences.seatId8Table = 0;
                            GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId8Table, UserPrefrences.seatId8Table.ToString(), "int");
                            break;
                        case 6:
                            UserPrefrences.seatId6Table = 0;
                            GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId6Table, UserPrefrences.seatId6Table.ToString(), "int");
                            break;
                        case 4:
                            UserPrefrences.seatId4Table = 0;
                            GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId4Table, UserPrefrences.seatId4Table.ToString(), "int");
                            break;
                        case 2:
                            UserPrefrences.seatId2Table = 0;
                            GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId2Table, UserPrefrences.seatId2Table.ToString(), "int");
                            break;
                    }
                }

                ClearSeatPreferences();
                // The null check skips the game update when no game activity is set, so the reset
                // still completes in the lobby alone.
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.UpdateSeatPreferenceInAllGames(-1, 0);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. A failure partway through the loop leaves the
                // sizes already handled reset and sent.
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_SEATPREFERENCE, ex, "chbDisableSeatPref_Click_FromLobby");
            }
        }

        /// <summary>
        /// Copies the current UserPrefrences values into the settings checkboxes. Each checkbox is
        /// null-checked on its own, so the method does not throw when any of them is unassigned.
        /// </summary>
        public void UpdatePrefrencesFromGame()
        {
            if (chkSettingGameSound != null)
            {
                chkSettingGameSound.Checked = UserPrefrences.SOUNDMUTE;
            }
            if (chkSettingHandStrength != null)
            {
                chkSettingHandStrength.Checked = UserPrefrences.ISSHOWHANDSTRENGTH;
            }
            if (chkSettingVibration != null)
            {
                chkSettingVibration.Checked = UserPrefrences.ISVIBRATEENABLED;
            }
            if (chkSettingFourColorDeck != null)
            {
                chkSettingFourColorDeck.Checked = UserPrefrences.FourColorDeck;
            }
            if (chkSettingAutoMuck != null)
            {
                chkSettingAutoMuck.Checked = UserPrefrences.AutoMuck;
            }
        }

        /// <summary>
        /// Toggles the email hand history panel. Unlike the other headers it does not call
        /// CloseAll. It only sets the game settings arrow to the right and the request settings
        /// arrow to down, so other open panels stay open.
        /// </summary>
        public void RlEmailHandHistorySettings_Click(object sender, EventArgs e)
        {
            try
            {
				isMyLobbyVisible = false;
				ImmersiveMode();
				GlobalApp.Current.IsGameView = false;
                HideLoaders();

                if (relativeLayoutRequestEmailHandHistory.Visibility == ViewStates.Gone)
                {
                    imgGameSettings.SetImageResource(Resource.Drawable.preference_arrow_right_new);
                    imgRequestSettings.SetImageResource(Resource.Drawable.preference_arrow_down_new);

                    relativeLayoutRequestEmailHandHistory.Visibility = ViewStates.Visible;
                    imgArrow_EmailHandHistory.SetBackgroundResource(Resource.Drawable.arrow_up);
                    // The scroll is posted 500 ms later so that rlRequestSettings.Top is read
                    // after the layout has reacted to the visibility change.
                    var h = new Handler();
                    Action myAction = () => { Settings_ScrollView.SmoothScrollTo(0, rlRequestSettings.Top); };
                    h.PostDelayed(myAction, 500);
                }
                else
                {

                    // Closing hides the panel and its frame, but the fragment stays attached until
                    // the next opening replaces it.
                    imgArrow_EmailHandHistory.SetBackgroundResource(Resource.Drawable.arrow_down);
                    relativeLayoutRequestEmailHandHistory.Visibility = ViewStates.Gone;
                    frameLayoutEmailHandHistory.Visibility = ViewStates.Gone;
                }

                // This block runs only when the panel is open. It shows the frame and adds a new
                // EmailHandHistoryFragment under the tag in place of the one added before, whose
                // frame may belong to an earlier settings view.
                if (relativeLayoutRequestEmailHandHistory.Visibility == ViewStates.Visible)
                {
                    frameLayoutEmailHandHistory.Visibility = ViewStates.Visible;
                    var trans = SupportFragmentManager.BeginTransaction();
                    if (emailHandHistoryFragment != null)
                    {
                        trans.Remove(emailHandHistoryFragment);
                    }
                    emailHandHistoryFragment = new EmailHandHistoryFragment();
                    trans.Add(Resource.Id.frameLayoutEmailHandHistory, emailHandHistoryFragment, "emailHandHistorySetttingFragment");
                    // Commit is asynchronous, so the fragment's view appears on a later
                    // main-thread pass, not within this method.
                    trans.Commit();
                }
                // Immersive mode is applied again after the visibility and fragment changes, as
                // well as at the start.
                ImmersiveMode();
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "RlEmailHandHistorySettings_Click()");
            }
        }

        /// <summary>
        /// Toggles the game settings panel. Opening calls CloseAll first, so after the expand this
        /// is the only open section. Closing collapses and then runs CloseAll, which hides every
        /// panel at once.
        /// </summary>
        private void rlGameSettings_Click(object sender, EventArgs e)
        {
            // ViewAnimationUtils resolves to MonoPoker.Utilities through the using alias, not to
            // Android's class of the same name.
            ViewAnimationUtils viewUtils = new ViewAnimationUtils();

            if (pnlGameSettings.Visibility == ViewStates.Gone)
            {
                CloseAll();
                imgGameSettings.SetImageResource(Resource.Drawable.preference_arrow_down_new);
                viewUtils.expand(pnlGameSettings);
                pnlSeatPreferenceSettings.Visibility = ViewStates.Gone;
                imgGameSettings_SeatPreferences.SetImageResource(Resource.Drawable.preference_arrow_right_new);
                var h = new Handler();
                Action myAction = () => { Settings_ScrollView.SmoothScrollTo(0, rlGameSettings.Top); };
                h.PostDelayed(myAction, 500);
            }
            else
            {
                imgGameSettings.SetImageResource(Resource.Drawable.preference_arrow_right_new);
                viewUtils.collapse(pnlGameSettings);
                CloseAll();

            }
        }

        private void rlThemeSettings_Click(object sender, EventArgs e)
        {
            // Shared preferences are reloaded into the prefs field on every click of this header.
            prefs = PreferenceManager.GetDefaultSharedPreferences(this);

            // The table settings row is usable only when at least one image list has entries. For
            // example, 0 table images and 3 backgrounds keeps it enabled, while 0 and 0 disables
            // it at half alpha. The check runs on both opening and closing.
            if (UserPrefrences.TableImagesList.Count.Equals(0) && UserPrefrences.BackgroundImagesList.Count.Equals(0))
            {
                rlTableSettings.Enabled = false;
                rlTableSettings.Alpha = 0.5f;
            }
            else
            {
                rlTableSettings.Enabled = true;
                rlTableSettings.Alpha = 1.0f;
            }

            if (pnlThemeSettings.Visibility == ViewStates.Gone)
            {
                CloseAll();
                imgGameSettings.SetImageResource(Resource.Drawable.preference_arrow_right_new);
                imgThemeSettings.SetImageResource(Resource.Drawable.preference_arrow_down_new);
                ViewAnimationUtils viewUtils = new ViewAnimationUtils();
                viewUtils.expand(pnlThemeSettings);
                var h = new Handler();
                Action myAction = () => { Settings_ScrollView.SmoothScrollTo(0, rlThemeSettings.Top); };
                h.PostDelayed(myAction, 500);
            }
            else
            {
                imgThemeSettings.SetImageResource(Resource.Drawable.preference_arrow_right_new);
                ViewAnimationUtils viewUtils = new ViewAnimationUtils();
                viewUtils.collapse(pnlThemeSettings);
                CloseAll();
            }
        }

        /// <summary>
        /// Same toggle pattern as the other headers. On opening, though, it uses the scroll view's
        /// own PostDelayed and, after 1000 ms, scrolls to the very bottom with FullScroll instead
        /// of to the header's Top.
        /// </summary>
        private void RlRabbitHunt_Click(object sender, EventArgs e)
        {
            try
            {
                ViewAnimationUtils viewUtils = new ViewAnimationUtils();
                if (pnlRabbitHunt.Visibility == ViewStates.Gone)
                {
                    CloseAll();
                    imgRabbitHunt.SetImageResource(Resource.Drawable.preference_arrow_down_new);
                    viewUtils.expand(pnlRabbitHunt);
					Settings_ScrollView.PostDelayed(() =>
					{
						Settings_ScrollView.FullScroll(FocusSearchDirection.Down);
					}, 1000);
                }
                else
                {
                    imgRabbitHunt.SetImageResource(Resource.Drawable.preference_arrow_right_new);
                    viewUtils.collapse(pnlRabbitHunt);
                    CloseAll();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "RlRabbitHunt_Click()");
            }
        }

        /// <summary>
        /// Fills the info popup from rabbitData, which is assigned only in GetRabbitData's success
        /// path. If that has not run yet, the access throws here and is only logged.
        /// </summary>
        private void TxtEarnRabbit_Click(object sender, EventArgs e)
        {
            try
            {
                var view = LayoutInflater.Inflate(Resource.Layout.EarnRabbitInfoDailog, null);
                TextView txtRabbitInfo = view.FindViewById<TextView>(Resource.Id.txtRabbitInfo);
                // Each lookup takes the first entry whose type contains the word as a substring,
                // so a type such as "MTT_DAILY" would match "MTT".
                RabbitConfigData HandData = rabbitData.configData.FirstOrDefault(a => a.type.Contains("HANDS"));
                RabbitConfigData MinuteData = rabbitData.configData.FirstOrDefault(a => a.type.Contains("MINUTES"));
                RabbitConfigData MTTData = rabbitData.configData.FirstOrDefault(a => a.type.Contains("MTT"));
                RabbitConfigData STTData = rabbitData.configData.FirstOrDefault(a => a.type.Contains("STT"));

                // Passes eight values in the order count then numOfRabbits for HANDS, MINUTES, MTT
                // and STT. A missing entry yields null arguments, which string.Format renders as
                // empty text.
                txtRabbitInfo.Text = string.Format(Resources.GetString(Resource.String.RabbitInfo), HandData?.count, HandData?.numOfRabbits, MinuteData?.count, MinuteData?.numOfRabbits, MTTData?.count,
                    MTTData?.numOfRabbits, STTData?.count, STTData?.numOfRabbits);

                // Clearing the container first keeps repeated clicks from stacking copies of the
                // inflated view.
                TransferInfoPopUpRCH.RemoveAllViews();
                TransferInfoPopUpRCH.AddView(view);
                rlTransferRabbitPopupContent.Visibility = ViewStates.Visible;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "TxtEarnRabbit_Click()");
            }
        }

        /// <summary>
        /// Tapping the holder or the popup content (handler below) both dismiss the popup through
        /// the same method.
        /// </summary>
        private void RlRabbitContentHolder_Click(object sender, EventArgs e)
        {
            CloseEarnRabbitPopup();
        }

        private void RlTransferRabbitPopupContent_Click(object sender, EventArgs e)
        {
            CloseEarnRabbitPopup();
        }

        /// <summary>
        /// Empties the popup container and hides the overlay. Both views are null-checked because
        /// CloseAll calls this whenever any section is toggled.
        /// </summary>
        public void CloseEarnRabbitPopup()
        {
            try
            {
                if (TransferInfoPopUpRCH != null && rlTransferRabbitPopupContent != null)
                {
                    TransferInfoPopUpRCH.RemoveAllViews();
                    rlTransferRabbitPopupContent.Visibility = ViewStates.Gone;
                }
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "CloseEarnRabbitPopup()");
            }
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first failure: empty user name, then
        /// empty amount, then a non-positive amount, then an amount above rabbitData.rabbitBalance.
        /// Both error labels are hidden first, so only the current error shows. With a balance of
        /// 5, an amount of 6 shows the amount error, while 5 passes.
        /// </summary>
        private void BtnRabbitTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                txtValidateRabbitAmount.Visibility = ViewStates.Gone;
                txtValidateUserName.Visibility = ViewStates.Gone;
                if (string.IsNullOrEmpty(txtRabbitUserName.Text))
                {
                    txtValidateUserName.Visibility = ViewStates.Visible;
                }
                else if (string.IsNullOrEmpty(txtRabbitTransferAmount.Text))
                {
                    txtValidateRabbitAmount.Visibility = ViewStates.Visible;
                }
                else
                {
                    // TryParse overwrites the -1 with 0 on failure. Text such as "abc", or a
                    // number past Int32 range, therefore fails the amount <= 0 check below.
                    int amount = -1;
                    Int32.TryParse(txtRabbitTransferAmount.Text, out amount);

                    if (amount <= 0)
                    {
                        txtValidateRabbitAmount.Visibility = ViewStates.Visible;
                    }
                    else if (amount > rabbitData.rabbitBalance)
                    {
                        txtValidateRabbitAmount.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        // Inputs are locked before the request because TransferRabbit reads both
                        // text fields again. This keeps them as they were when validated.
                        DisableRabbitInputs();
                        TransferRabbit();
                    }
                }
                
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "BtnRabbitTransfer_Click()");
            }
        }

        /// <summary>
        /// Restores focus, touch-mode focus and enabled state on both transfer fields and clears
        /// disabledStateFlag. TransferRabbit's callback calls this on every response.
        /// </summary>
        public void EnableRabbitInputs()
        {
            txtRabbitTransferAmount.Focusable = true;
            txtRabbitTransferAmount.FocusableInTouchMode = true;
            txtRabbitTransferAmount.Enabled = true;
            txtRabbitUserName.Focusable = true;
            txtRabbitUserName.Enabled = true;
            txtRabbitUserName.FocusableInTouchMode = true;
            disabledStateFlag = false;
        }

        /// <summary>
        /// Locks both transfer fields and sets disabledStateFlag, which EnableRabbitInputs resets.
        /// </summary>
        public void DisableRabbitInputs()
        {
            txtRabbitTransferAmount.Focusable = false;
            txtRabbitTransferAmount.Enabled = false;
            txtRabbitUserName.Focusable = false;
            txtRabbitUserName.Enabled = false;
            disabledStateFlag = true;
        }

        /// <summary>
        /// On Next or Done, hides the soft keyboard for the sender's window. For any editor action
        /// it then reapplies the immersive flags. The amount field's handler below works the same
        /// way.
        /// </summary>
        private void TxtRabbitUserName_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            try
            {
                if (e.ActionId == ImeAction.Next || e.ActionId == ImeAction.Done)
                {
                    EditText editText = sender as EditText;
                    InputMethodManager imm = GetSystemService(Context.InputMethodService) as InputMethodManager;
                    imm.HideSoftInputFromWindow(editText.WindowToken, 0);
                }
                CloseNavigationBar();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "TxtRabbitUserName_EditorAction()");
            }
        }

        private void TxtRabbitTransferAmount_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            try
            {
                if (e.ActionId == ImeAction.Next || e.ActionId == ImeAction.Done)
                {
                    EditText editText = sender as EditText;
                    InputMethodManager imm = GetSystemService(Context.InputMethodService) as InputMethodManager;
                    imm.HideSoftInputFromWindow(editText.WindowToken, 0);
                }
                CloseNavigationBar();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "TxtRabbitTransferAmount_EditorAction()");
            }
        }

        /// <summary>
        /// Requests the rabbit data with the NODESESSION token type. The format call has no
        /// arguments, so it returns the path unchanged.
        /// </summary>
        public void GetRabbitData()
        {
            try
            {
                
                string apiUrl = string.Format("pokerrest/rabbithunt/v1/getdata");
                LobbyController.Current.CommonPokerServiceApiCall<RabbitData>(apiUrl,
                obj =>
                {
                    // The UI changes only for code 200 with data. Any other response leaves the
                    // earlier state in place, including a transfer button that
                    // OnRabbitInfoServerTokenResponse disabled.
                    if (obj.respCode == 200 && obj.data != null)
                    {
                        RunOnUiThread(() =>
                        {
                            try
                            {
                                txtEarnRabbit.Enabled = true;
                                rabbitData = obj.data;
                                string rabbitBalanceText = string.Format(this.Resources.GetString(Resource.String.RabbitBalance), rabbitData.rabbitBalance);
                                txtRabbitBalance.Text = rabbitBalanceText;
                                // A zero or negative balance disables and dims the transfer
                                // button. A positive balance re-enables it and restores the
                                // background drawable, so a refresh can switch the button either
                                // way.
                                if (rabbitData.rabbitBalance <= 0)
                                {
                                    btnRabbitTransfer.Enabled = false;
                                    btnRabbitTransfer.Alpha = 0.5f;
                                    btnRabbitTransfer.SetTextColor(Color.ParseColor("#ffffff"));
                                }
                                else
                                {
                                    btnRabbitTransfer.Enabled = true;
                                    btnRabbitTransfer.Alpha = 1.0f;
                                    btnRabbitTransfer.SetBackgroundResource(Resource.Drawable.buttontrans);
                                    btnRabbitTransfer.SetTextColor(Color.ParseColor("#ffffff"));
                                }

                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetRabbitData()");
                            }
                        });

                    }
                },null,TOKENTYPE.NODESESSION, true, "token", false);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetRabbitData()");
            }
        }

        /// <summary>
        /// Disables and dims the transfer button before the refresh. The button then stays off
        /// until a successful response reports a positive balance.
        /// </summary>
        public void OnRabbitInfoServerTokenResponse()
        {
            btnRabbitTransfer.Enabled = false;
            btnRabbitTransfer.Alpha = 0.5f;
            GetRabbitData();
        }

        /// <summary>
        /// Sends the recipient and amount, both already checked by BtnRabbitTransfer_Click, as
        /// query parameters. Code 402 reopens the form with the user name error shown. Code 200
        /// shows a toast and clears both fields. Any other code, or a null response, only reopens
        /// the form, so the inputs are always unlocked again.
        /// </summary>
        public void TransferRabbit()
        {
           // numOfChips is captured here, so the success text uses the amount that was sent even
           // after the field is cleared.
           int numOfChips = Convert.ToInt32(txtRabbitTransferAmount.Text);
           string toUser = txtRabbitUserName.Text;

            string apiUrl = string.Format("pokerrest/rabbithunt/v1/transferchips?toUserName={0}&numOfChips={1}", toUser, numOfChips);

            LobbyController.Current.CommonPokerServiceApiCall<RabbitData>(apiUrl, obj =>
            {
                if (obj != null && obj.respCode == 402)
                {
                    RunOnUiThread(() =>
                    {
                        EnableRabbitInputs();
                        txtValidateUserName.Visibility = ViewStates.Visible;
                    });
                }
                else if (obj != null && obj.respCode == 200)
                {
                    RunOnUiThread(() =>
                    {
                        string message = obj.message;
                        // The check ignores case, so "Success" or "SUCCESSFUL" both count. A match
                        // refreshes the balance and replaces the server text with, for example, "3
                        // Rabbit Transferred Successfully". Otherwise the server's message is
                        // shown as it is.
                        if (obj.message.ToLower().Contains("success"))
                        {
                            GetRabbitData();
                            message = numOfChips.ToString() + " Rabbit Transferred Successfully";
                        }
                        Toast.MakeText(this, message, ToastLength.Short).Show();
                        txtRabbitUserName.Text = string.Empty;
                        txtRabbitTransferAmount.Text = string.Empty;
                        EnableRabbitInputs();
                    });
                }
                else
                {
                    RunOnUiThread(() => EnableRabbitInputs());
                }

            },null,TOKENTYPE.NODESESSION, true, "token", false);
            
        }

        /// <summary>
        /// Hides the navigation and status bars with sticky immersive flags. The cast is needed
        /// because the Xamarin property is typed as StatusBarVisibility.
        /// </summary>
        public void CloseNavigationBar()
        {
            try
            {
                SystemUiFlags flags = SystemUiFlags.HideNavigation | SystemUiFlags.ImmersiveSticky | SystemUiFlags.Immersive | SystemUiFlags.Fullscreen;
                this.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)flags;
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "CloseNavigationBar");
            }
        }

        /// <summary>
        /// Toggles seat preferences. On opening, the panel is made visible and
        /// ShowSeatPerferences_SettingsTab runs before the expand animation starts.
        /// </summary>
        private void rlGameSettingsSeatPreferences_Click(object sender, EventArgs e)
        {
            try
            {
                ViewAnimationUtils viewUtils = new ViewAnimationUtils();
                if (pnlSeatPreferenceSettings.Visibility == ViewStates.Gone)
                {
                    CloseAll();
                    imgGameSettings_SeatPreferences.SetImageResource(Resource.Drawable.preference_arrow_down_new);
                    pnlSeatPreferenceSettings.Visibility = ViewStates.Visible;

                    ShowSeatPerferences_SettingsTab();
                    viewUtils.expand(pnlSeatPreferenceSettings);
                    var h = new Handler();
                    Action myAction = () => { Settings_ScrollView.SmoothScrollTo(0, rlGameSettingsSeatPreferences.Top); };
                    h.PostDelayed(myAction, 500);
                }
                else
                {
                    imgGameSettings_SeatPreferences.SetImageResource(Resource.Drawable.preference_arrow_right_new);
                    viewUtils.collapse(pnlSeatPreferenceSettings);
                    CloseAll();
                }
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_SEATPREFERENCE, ex, "rlGameSettingsSeatPreferences_Click()");
            }
        }

        /// <summary>
        /// Unlike the earlier headers, this one stores the delayed scroll in the objH and objAction
        /// fields. Every opening that uses them overwrites the previous handler and action.
        /// </summary>
        private void rlAnimationSettings_Click(object sender, EventArgs e)
        {
            try
            {
                ViewAnimationUtils viewUtils = new ViewAnimationUtils();
                if (pnlAnimationSettings.Visibility == ViewStates.Gone)
                {
                    CloseAll();
                    imgAnimationSettings.SetImageResource(Resource.Drawable.preference_arrow_down_new);
                    viewUtils.expand(pnlAnimationSettings);
                    objH = new Handler();
                    objAction = () => { Settings_ScrollView.SmoothScrollTo(0, rlAnimationSettings.Top); };
                    objH.PostDelayed(objAction, 500);
                }
                else
                {
                    imgAnimationSettings.SetImageResource(Resource.Drawable.preference_arrow_right_new);
                    viewUtils.collapse(pnlAnimationSettings);
                    CloseAll();
                }
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "rlAnimationSettings_Click()");
            }
        }

        /// <summary>
        /// Toggles pnlPasswordSettings under the request settings header and scrolls to the panel's
        /// own Top rather than to the header's.
        /// </summary>
        private void rlRequestSettings_Click(object sender, EventArgs e)
        {
            try
            {
                ViewAnimationUtils viewUtils = new ViewAnimationUtils();
                if (pnlPasswordSettings.Visibility == ViewStates.Gone)
                {
                    CloseAll();
                    imgRequestSettings.SetImageResource(Resource.Drawable.preference_arrow_down_new);
                    viewUtils.expand(pnlPasswordSettings);
                    objH = new Handler();
                    objAction = () => { Settings_ScrollView.SmoothScrollTo(0, pnlPasswordSettings.Top); };
                    objH.PostDelayed(objAction, 500);
                }
                else
                {
                    imgRequestSettings.SetImageResource(Resource.Drawable.preference_arrow_right_new);
                    viewUtils.collapse(pnlPasswordSettings);
                    CloseAll();
                }
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "rlRequestSettings_Click()");
            }
        }

        /// <summary>
        /// On opening, it runs CloseAll, replaces any earlier SettingBetOptions with a new one
        /// built on this activity in a single transaction, and then expands. On closing, it removes
        /// the fragment and collapses.
        /// </summary>
        private void rlBetOptions_Click(object sender, EventArgs e)
        {
            try
            {
                ViewAnimationUtils viewUtils = new ViewAnimationUtils();

                if (flBetOptions.Visibility == ViewStates.Gone)
                {
                    
                    CloseAll();
                    var trans = SupportFragmentManager.BeginTransaction();
                    if (settingBetOptions != null)
                    {
                        trans.Remove(settingBetOptions);
                    }
                    settingBetOptions = new SettingBetOptions(this);
                    trans.Add(Resource.Id.flBetOptions, settingBetOptions);
                    trans.Commit();
                    imgBetOptions.SetImageResource(Resource.Drawable.preference_arrow_down_new);
                    viewUtils.expand(flBetOptions);

                    objH = new Handler();
              
                    // The delayed action makes the frame visible again before scrolling, so it is
                    // visible when the scroll to rlBetOptions.Top runs.
                    objAction = () => {
                        flBetOptions.Visibility = ViewStates.Visible;
                        Settings_ScrollView.SmoothScrollTo(0, rlBetOptions.Top);
                    }; 
                    objH.PostDelayed(objAction, 500);

                }
                else
                {
                    var trans = SupportFragmentManager.BeginTransaction();
                    trans.Remove(settingBetOptions);
                    trans.Commit();
                    imgBetOptions.SetImageResource(Resource.Drawable.preference_arrow_right_new);
                    viewUtils.collapse(flBetOptions);
                    CloseAll();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "rlBetOptions_Click()");
            }
        }
        
        /// <summary>
        /// Resets every settings section at once with no animation: header arrows point right,
        /// panels and frames are Gone, and the rabbit popup is closed. Attached fragments are not
        /// removed.
        /// </summary>
        private void CloseAll()
        {
            imgGameSettings_SeatPreferences.SetImageResource(Resource.Drawable.preference_arrow_right_new);
            pnlSeatPreferenceSettings.Visibility = ViewStates.Gone;
            imgGameSettings.SetImageResource(Resource.Drawable.preference_arrow_right_new);
            pnlGameSettings.Visibility = ViewStates.Gone;
            imgAnimationSettings.SetImageResource(Resource.Drawable.preference_arrow_right_new);
            imgThemeSettings.SetImageResource(Resource.Drawable.preference_arrow_right_new);
            pnlAnimationSettings.Visibility = ViewStates.Gone;
            imgBetOptions.SetImageResource(Resource.Drawable.preference_arrow_right_new);
            flBetOptions.Visibility = ViewStates.Gone;
            imgRequestSettings.SetImageResource(Resource.Drawable.preference_arrow_right_new);
            pnlPasswordSettings.Visibility = ViewStates.Gone;
            pnlThemeSettings.Visibility = ViewStates.Gone;
            relativeLayoutCardBackground.Visibility = ViewStates.Gone;
            frameLayoutCardBackground.Visibility = ViewStates.Gone;
            frameLayoutTableBackground.Visibility = ViewStates.Gone;
            relativeLayoutRequestEmailHandHistory.Visibility = ViewStates.Gone;
            frameLayoutEmailHandHistory.Visibility = ViewStates.Gone;
            // The table, background and email arrows are reset with SetBackgroundResource to
            // arrow_down, unlike the header arrows above, which use SetImageResource.
            imageViewTableArrow.SetBackgroundResource(Resource.Drawable.arrow_down);
            imageViewTableBackgroundArrow.SetBackgroundResource(Resource.Drawable.arrow_down);
            imgArrow_EmailHandHistory.SetBackgroundResource(Resource.Drawable.arrow_down);
            imgRabbitHunt.SetImageResource(Resource.Drawable.preference_arrow_right_new);
            pnlRabbitHunt.Visibility = ViewStates.Gone;
            CloseEarnRabbitPopup();
        }
        
        /// <summary>
        /// Returns the Remarks of the first tourney room whose Id matches. A null list, no match or
        /// an exception gives an empty string, but a match whose Remarks is null returns null.
        /// </summary>
        public string GetTourneyNameFromConfig(int configId)
        {
            string name = string.Empty;
            try
            {
                if (GlobalApp.Current.TourneyRoomsList != null && GlobalApp.Current.TourneyRoomsList.Any(x => x.Id == configId))
                {
                    name = GlobalApp.Current.TourneyRoomsList.Find(x => x.Id == configId).Remarks;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetTourneyNameFromConfig()");
            }
            return name;
        }
    }
}
