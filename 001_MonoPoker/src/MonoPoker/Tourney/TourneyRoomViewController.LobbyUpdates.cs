/*
 * Refreshes the multi-table tourney lobby popup from currentTourneyModel and raises its
 * responsible-gaming and error dialogs. Each public update posts its work through
 * context.RunOnUiThread. It returns before the views change, and any exception inside is logged to
 * the log file, not thrown. Before writing, each update checks the popup text views it relies on
 * for null, so it stays quiet when the popup is not built. The responsible-gaming flow builds an
 * RgPopup and wires its close handler to hide the registration popup. Its span handler sends a
 * validation request through whichever activity is in the foreground.
 */
using Android.Views;
using MonoPoker.Controllers.Popups;
using MonoPoker.Global;
using MonoPoker.Utilities;
using System;

namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController : ITourneyRoomViewController
    {
        /// <summary>
        /// Static, so the instance slot and lock object belong to the class as a whole rather than
        /// to each controller.
        /// </summary>
        private static TourneyRoomViewController instance = null;
        private static readonly object padlock = new object();

        /// <summary>
        /// Void callback signatures, so the controller never gets a result back through them.
        /// </summary>
        public delegate void OnClose();
        public delegate void ShowAlertBox(string title, string message, string alertType);
        public delegate void ShowSubPopUpContainer(View v);
        public delegate void ShowLobbyPopupContainer(View v);
        public delegate void HideRegistrationPopup();

        public void UpdateMttLobby()
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    // Does nothing once the tourney has ended or while the popup's two text views
                    // are unbound.
                    if (!isMttEnded() && txtMTTPopUpRegisteredPlayersOnRegistering != null && txtMTTPopUpReEntriesCount != null)
                    {
                        // Hidden first, so the re-entries label appears only in the running
                        // re-entry case below.
                        txtMTTPopUpReEntriesCount.Visibility = ViewStates.Gone;
                        string strRegestration = string.Empty;
                        // Only a running tourney that allows re-entry gets the "Reg. Players : "
                        // prefix and a visible re-entry count; otherwise the prefix stays empty.
                        if (isMttRunning() && currentTourneyModel.MttInfo.Mttinfo.isReenterTourney)
                        {
                            strRegestration = "Reg. Players : ";
                            txtMTTPopUpReEntriesCount.Text = " | Re-Entries : " + currentTourneyModel.reEnterCount.ToString();
                            txtMTTPopUpReEntriesCount.Visibility = ViewStates.Visible;
                        }
                        // A positive mxp adds the cap: regCount 40 with mxp 100 gives "40 of Max
                        // 100". When mxp is 0 or less, only "40" is shown.
                        if (currentTourneyModel.MttInfo.Mttinfo.mxp > 0)
                        {
                            txtMTTPopUpRegisteredPlayersOnRegistering.Text = strRegestration + currentTourneyModel.regCount.ToString() + " of Max " + currentTourneyModel.MttInfo.Mttinfo.mxp.ToString();
                        }
                        else
                        {
                            txtMTTPopUpRegisteredPlayersOnRegistering.Text = strRegestration + currentTourneyModel.regCount.ToString();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // A null MttInfo or Mttinfo fails on the reads above and ends up here, leaving
                    // the views part-updated.
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "UpdateMTTLobby");
                }
            });
        }

        public void UpdateMttPrizeInfo()
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    // Needs a loaded model with status and a tourney that has not ended. The prize
                    // pool refreshes only if the places-paid view exists, while the structure is
                    // shown either way.
                    if (currentTourneyModel != null && currentTourneyModel.MttStatus != null && !isMttEnded())
                    {
                        if (txtMTTPopUpPlacesPaid != null)
                        {
                            UpdatePrizePool();
                        }
                        ShowPrizeStructure();
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "UpdateMTTLobby");
                }
            });
        }

        public void UpdateMttRegistrationStatus()
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    // The match on "Active" is exact and case-sensitive after trimming. Nothing
                    // here re-enables the button once it is greyed out.
                    if (currentTourneyModel.MttStatus.Status.Trim().Equals("Active") && txtRegisterNow != null && !currentTourneyModel.IsEnableRegistration)
                    {
                        txtRegisterNow.SetBackgroundResource(Resource.Drawable.btn_active_back);
                        txtRegisterNow.SetTextColor(Android.Graphics.Color.ParseColor("#A9A9A9"));
                        txtRegisterNow.Enabled = false;
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "UpdateMTTLobby");
                }
            });
        }

        public void UpdateTourneyEndTime()
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    // All four registration views must be bound, even though only the end-time
                    // text gets written.
                    if (currentTourneyModel.MttInfo.Mttinfo != null && tblMTTPopUpRegistrationStart != null && tblMTTPopUpLateRegistration != null && lblMTTPopUpTourneyStart != null && txtMTTPopUpRegistrationEnd != null)
                    {
                        txtMTTPopUpRegistrationEnd.Text = Utility.ParseTourneyDate(currentTourneyModel.TourneyEndTime);
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "UpdateMTTLobby");
                }
            });
        }

        public void ShowResponsibleGamingPopUp()
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    {
                        // Each call creates a new RgPopup with its own handler subscriptions and
                        // passes the built view to the sub-popup container.
                        RgPopup rgPopup = new RgPopup();
                        rgPopup.BtnCloseClick += CloseResponsibleGaming_Click;
                        rgPopup.ResponsebileGmaingClickableSpan += ResponsebileGmaingClickableSpan_Click;
                        subPopUpContainer(rgPopup.ShowResponsibleGamingPopUp(context, typefaceNunito, null, currentTourneyModel.rsamt, currentTourneyModel.validationTime, currentTourneyModel.tab, null, true));
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, ex, "ShowResponsibleGamingPopUp()");
                }
            });
        }

        void ResponsebileGmaingClickableSpan_Click(View obj)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, "ShowResponsibleGaming", "Inside ShowResponsibleGaming() Method ", "LOBBY");
                // When the foreground activity is neither main nor game, no validation request is
                // sent.
                if (GlobalApp.Current.ForegroundActivity == CurrentActivity.MAIN_ACTIVITY)
                {
                    GameApplication.Current.MainActivity.ValidateResposibleGaming_SendRequest(currentTourneyModel.tab);
                }
                else if(GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
                {
                    GameApplication.Current.GameActivity.ValidateResposibleGaming_SendRequest(currentTourneyModel.tab);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, ex, "MTT-ShowResponsibleGaming");
            }
        }

        /// <summary>
        /// The flag does not change anything: closing always just hides the registration popup.
        /// </summary>
        void CloseResponsibleGaming_Click(bool isExitRoomAndHideRoomSent = true)
        {
            hideRegistrationPopup();
        }

        public void OnMttLobbyMessageExecute(string msg)
        {
            // Shows msg only when the app is in the foreground, a tourney with MttInfo is loaded
            // and msg is non-empty. Otherwise msg is dropped. Unlike the updates above, this does
            // not post to the UI thread itself.
            if (MonoPoker.Global.GlobalApp.Current.IsAppInBackground == false && currentTourneyModel != null && currentTourneyModel.MttInfo != null && !string.IsNullOrEmpty(msg))
            {
                errorDialog("", msg, "ok");
            }
        }
    }
}
