/*
 * Drives the tournament lobby's registration button, player ranking list and blind-structure list
 * from the shared currentTourneyModel and the view fields of this partial class. Server responses
 * arrive through the On... methods, which switch to the UI thread and route through
 * ShowMessageWithCode and SetRegisterButtonLabel to the Show... helpers that set the button's
 * text, colour and enabled state. Whenever isTourneyRegistrationPopUpVisible is true and
 * btnTourneyRegister exists, those helpers write to the popup button; otherwise they write to
 * txtRegisterNow. HideMTT leaves the tourney room and clears the shared state, so any method
 * called after it must not expect currentTourneyModel to be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using mtt;
using MonoPoker.Adapters;
using MonoPoker.Adapters.Tourney;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entity;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;

namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController : ITourneyRoomViewController
    {
        #region Tourney

        /// <summary>
        /// Returns every popup tab label to the same unselected background and white text, and
        /// hides the common progress bar (when present) and the timer button; any failure is logged
        /// rather than thrown.
        /// </summary>
        private void ResetMTTMenu()
        {
            try
            {
                hideTourneyRegisterInfoBottomLayout();
                txtMTTPopUpSummaryDetails.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpTourneyDetails.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpCurrentRanking.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpGameRoomList.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpBlindStructure.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpPrizeStructure.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpTargetTourney.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpRebuyInfo.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpTourneyInfo.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpBountyInfo.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpPlayerRegistered.SetBackgroundColor(Android.Graphics.Color.ParseColor("#181818"));
                txtMTTPopUpSummaryDetails.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                txtMTTPopUpTourneyDetails.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                txtMTTPopUpCurrentRanking.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                txtMTTPopUpGameRoomList.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                txtMTTPopUpBlindStructure.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                txtMTTPopUpPrizeStructure.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                txtMTTPopUpTargetTourney.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                txtMTTPopUpRebuyInfo.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                txtMTTPopUpTourneyInfo.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                txtMTTPopUpBountyInfo.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                txtMTTPopUpPlayerRegistered.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                // The progress bar is null-checked here, while the labels above are used directly.
                if (pbMTTCommonTourney != null)
                    pbMTTCommonTourney.Visibility = ViewStates.Gone;
                btnTourneyTimer.Visibility = ViewStates.Gone;
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.TOURNEY, e, "ResetMTTMenu");
            }
        }

        /// <summary>
        /// Cancels and drops the blind-structure token only when one exists and is not already
        /// cancelled, so calling it twice or before any request is harmless.
        /// </summary>
        private void CancelBlindStructureRequest()
        {
            if (blindstructureSource != null && !blindstructureSource.IsCancellationRequested)
            {
                blindstructureSource.Cancel();
                blindstructureSource = null;
            }
        }

        #region ActionMethods
        /// <summary>
        /// Sets up the blind-structure headers, fills the interval label from blindIncTime (for
        /// example 10 becomes "10 Minutes"), then requests the structure for blindTypeId and binds
        /// the returned levels to the popup list inside the success callback.
        /// </summary>
        public void BindBlindStructureList(ProgressBar pbMTTPopUp, View vwPopUp, int blindTypeId)
        {
            txtMTTPopUpBlindIntervalName = vwPopUp.FindViewById<TextView>(Resource.Id.txtMTTPopUpBlindIntervalName);
            vwPopUp.FindViewById<TextView>(Resource.Id.tournamentInfoBlindLevelsHeader).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            vwPopUp.FindViewById<TextView>(Resource.Id.tournamentInfoStatusLevelHeader).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
            vwPopUp.FindViewById<TextView>(Resource.Id.tournamentInfoBlindIntervalHeader).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
            vwPopUp.FindViewById<TextView>(Resource.Id.tournamentInfoStatusAnte).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
            vwPopUp.FindViewById<TextView>(Resource.Id.tournamentInfoUGC).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
            txtMTTPopUpBlindIntervalName.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);

            txtMTTPopUpBlindIntervalName.Text = currentTourneyModel.TourneyInfo.blindIncTime.ToString() + " Minutes";

            // A fresh token source replaces the previous one on each call; HideMTT cancels it
            // through CancelBlindStructureRequest.
            pbMTTPopUp.Visibility = ViewStates.Visible;
            blindstructureSource = new CancellationTokenSource();
            ShowCommonTourneyLoader();
            // The callbacks run after this method has returned, so the list is filled later; the
            // local progress bar is hidden straight after dispatch, and the common loader is what
            // spans the wait.
            LobbyController.Current.getBlindStructure(LobbyController.Current.formatGetBlindStructure(blindTypeId),
                (BlindStructureEntity response) =>
                {
                    HideCommonTourneyLoader();
                    // A response counts as a success only with data present, code 200 and a
                    // message equal to "success" after trimming and lowering; anything else leaves
                    // the list untouched.
                    if (response != null && response.data != null && response.code == 200 && response.message.Trim().ToLower().Equals("success"))
                    {
                        TextView txtBlindStructureHeader = vwPopUp.FindViewById<TextView>(Resource.Id.tournamentInfoStatusBlind);
                        if (txtBlindStructureHeader != null)
                        {
                            if (currentTourneyModel != null && currentTourneyModel.CurrentAndNextBlinds != null)
                            {
                                txtBlindStructureHeader.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                                string currentBlind = currentTourneyModel.CurrentAndNextBlinds.currentBlind;
                                // currentBlind is split on '/' into small blind, big blind and
                                // ante; for "50/100/10" this gives sb 50, bb 100 and ante 10, and
                                // the level whose three values all match is looked up.
                                int sb = Convert.ToInt32(currentBlind.Split('/')[0]);
                                int bb = Convert.ToInt32(currentBlind.Split('/')[1]);
                                int ante = Convert.ToInt32(currentBlind.Split('/')[2]);
                                BlindStructureListEntity currentBlindEntity = response.data.blindStructure.Find(a => a.sb == sb && a.bb == bb && a.ante == ante);
                                // When no level matches, nothing is highlighted and the header
                                // keeps its previous text, but the list is still bound below.
                                if (currentBlindEntity != null)
                                {
                                    // The highlight flag is set on the entity before it goes to
                                    // the adapter, so the adapter sees the current level marked.
                                    currentBlindEntity.highlight = true;
                                    txtBlindStructureHeader.Text = currentBlindEntity.level.ToString();
                                }
                            }
                        }
                        ListView _GameListView = vwPopUp.FindViewById<ListView>(Resource.Id.lstvwMTTPopUp);
                        MTTPopUpBSAdapter _GameListAdapter = new MTTPopUpBSAdapter(context, response.data.blindStructure);
                        _GameListView.Adapter = _GameListAdapter;
                    }
                },
                (BlindStructureEntity err, string errStr) =>
                {
                    HideCommonTourneyLoader();
                    // Failures are only logged; the loader is hidden in both callbacks, so it is
                    // not left visible.
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, "getBlindStructure api error ::", errStr, "TourneyRoomViewController");
                });
            pbMTTPopUp.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Builds one PlayerRegisteredEntity per entry in the rank list, in the rank list's order,
        /// and returns an empty list when no ranks are loaded; on an exception it returns whatever
        /// was added before the failure.
        /// </summary>
        public List<PlayerRegisteredEntity> GetPlayersList()
        {
            List<PlayerRegisteredEntity> playersList = new List<PlayerRegisteredEntity>();
            try
            {
                int currentUserPlayerId = GlobalApp.Current.GetMyPlayerId;
                bool isReEntryTourny = false;
                // The re-entry flag is read once and copied into every player entry below.
                if (currentTourneyModel.MttInfo != null)
                {
                    isReEntryTourny = currentTourneyModel.MttInfo.Mttinfo.isReenterTourney;
                }
                if (currentTourneyModel.MttRanks != null)
                {
                    for (int i = 0; i < currentTourneyModel.MttRanks.MttRankinfo.mttRanks.Count; i++)
                    {
                        MttRank player = currentTourneyModel.MttRanks.MttRankinfo.mttRanks[i];
                        PlayerRegisteredEntity playerRegisteredEntity = new PlayerRegisteredEntity();
                        playerRegisteredEntity.rank = player.rnk;
                        playerRegisteredEntity.playername = player.usr;
                        playerRegisteredEntity.bountycnt = player.bountyCount;
                        playerRegisteredEntity.bountyAmt = player.bountyAmtWon;

                        // A chip count of 0 is shown as the word "eliminated"; any other value is
                        // its number as text, so 1500 becomes "1500".
                        if (player.ch == 0)
                        {
                            playerRegisteredEntity.chips = "eliminated";
                        }
                        else
                        {
                            playerRegisteredEntity.chips = player.ch.ToString();
                        }

                        playerRegisteredEntity.RentryCount = player.reEntCount;
                        playerRegisteredEntity.IsRenterTourny = isReEntryTourny;
                        playersList.Add(playerRegisteredEntity);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, e, "GetPlayerList");
            }
            return playersList;
        }

        /// <summary>
        /// Runs on the UI thread because it replaces the adapter of a view in the popup.
        /// </summary>
        public void GetAllPlayers(View vwPopUp)
        {
            context.RunOnUiThread(() =>
            {
                List<PlayerRegisteredEntity> playersList = GetPlayersList();

                // GetPlayersList hands back a list object even when it fails, so this branch is
                // taken whenever the method returns.
                if(playersList != null)
                {
                    lstvwPlayer = vwPopUp.FindViewById<ExpandableListView>(Resource.Id.lstvwMTTPopUp);
                    lstvwPlayer.SetAdapter(new MTTPopUpPRAdapter(context, playersList, currentTourneyModel));
                    // Removing the handler before adding it keeps one subscription when this
                    // method runs more than once on the same list view.
                    lstvwPlayer.GroupExpand -= LstvwPlayer_GroupExpand;
                    lstvwPlayer.GroupExpand += LstvwPlayer_GroupExpand;
                }
            });
        }

        /// <summary>
        /// Keeps one group open at a time: expanding a new group collapses the one recorded last,
        /// then records the new position. Expanding the same group again collapses nothing.
        /// </summary>
        private void LstvwPlayer_GroupExpand(object sender, ExpandableListView.GroupExpandEventArgs e)
        {
            if (e.GroupPosition != previousGroup)
            {
                lstvwPlayer.CollapseGroup(previousGroup);
            }

            previousGroup = e.GroupPosition;
        }

        /// <summary>
        /// Leaves the tourney room and resets the lobby state; the leave request is sent first
        /// because it needs currentTourneyRoomName, which is cleared further down.
        /// </summary>
        public void HideMTT()
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "HideMTT", "Sending mtt lobby leave request.", "LOBBY");
                TourneyLobbyController.Current.SendLeaveTourneyRoomRequest(currentTourneyRoomName);

                // Paging on the host activity's pager is switched back on when the activity and
                // pager exist.
                if (GameApplication.Current.GameActivity != null && GameApplication.Current.GameActivity.mPager != null)
                {
                    GameApplication.Current.GameActivity.mPager.SetPagingEnabled(true);
                }

                // Pending blind-structure work and timers are stopped before the model is cleared,
                // since their callbacks read currentTourneyModel.
                CancelBlindStructureRequest();
                ClearTourneyTimers();
                isTourneyRegistrationPopUpVisible = false;

                chkEntryChipCheckBoxes.Clear();
                currentTourneyRoomName = string.Empty;
                currentTourneyConfigId = 0;
                currentTourneyModel = null;
                // These label references are nulled, so any code that uses them afterwards must
                // re-fetch or null-check them.
                txtMTTPopUpPrizeStructure = null;
                txtMTTPopUpCurrentRanking = txtMTTPopUpGameRoomList = txtMTTPopUpBlindStructure = null;
                // Resets the three summary response flags on Instance.
                Instance.myRankResponseForSumary = false;
                Instance.currentBlindResponseForSumary = false;
                Instance.chipaDetialsResponseForSumary = false;

                // onClose runs last, after all state has been reset, and only when a handler is
                // set.
                if (onClose != null)
                {
                    onClose();
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, e, "HideMTT");
            }
        }
        #endregion

        #region MTT Entry Chip PopUp
        /// <summary>
        /// Refreshes the register button on the UI thread once account data is in the model; when
        /// the model or its account data is missing, nothing changes.
        /// </summary>
        public void OnMttAccountResponse()
        {
            context.RunOnUiThread(() => {
                try
                {
                    if (currentTourneyModel != null && currentTourneyModel.MttAccount != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_ACCOUNT, "OnMttAccount", "Show appropriate registration button", currentTourneyModel.RoomName);
                        SetRegisterButtonLabel(currentTourneyModel.IsAlreadyRegistered);
                    }

                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, e, "OnMttAccountResponse");
                }
            });
        }

        /// <summary>
        /// Unchecks every box in chkEntryChipCheckBoxes, then, when the event reports a check,
        /// re-checks the sender if it is in that list, so the boxes behave as one single-choice
        /// group.
        /// </summary>
        private void chkEntryChip_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox chkEntryChip = (CheckBox)sender;
            for (int i = 0; i < chkEntryChipCheckBoxes.Count; i++)
            {
                chkEntryChipCheckBoxes[i].Checked = false;
            }
            if (e.IsChecked)
            {
                int index = chkEntryChipCheckBoxes.IndexOf(chkEntryChip);
                if (index > -1)
                {
                    chkEntryChipCheckBoxes.ElementAt(index).Checked = true;
                }
            }
        }

        /// <summary>
        /// Outside late registration, picks one of four button states from reg and the current
        /// label: with reg true and the label REGISTER_NOW it shows register enabled, with any
        /// other label unregister enabled; with reg false the matching disabled states.
        /// </summary>
        public void SetStatusOfUser(string status, bool reg)
        {
            if (currentTourneyModel.IsLateRegGoingOn == false)
            {
                if (reg == true)
                {
                    if (txtRegisterNow.Text.Equals(REGISTER_NOW))
                    {
                        ShowRegEnabled();
                    }
                    else
                    {
                        ShowUnRegEnabled();
                    }
                }
                else
                {
                    if (txtRegisterNow.Text.Equals(REGISTER_NOW))
                    {
                        ShowRegDisabled();
                    }
                    else
                    {
                        ShowUnRegDisabled();
                    }
                }
            }
            // This runs in every case and so overrides whatever Enabled value the Show... call
            // above set; during late registration it is the only change made.
            txtRegisterNow.Enabled = reg;
        }

        /// <summary>
        /// Handles a registration or unregistration result on the UI thread: shows the message for
        /// the code, relabels the button, then closes the popup or the whole lobby as described
        /// below.
        /// </summary>
        public void OnMttRegResponse()
        {
            context.RunOnUiThread(() => {
                try
                {
                    if (currentTourneyModel.MttReg != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REG, "OnMttRegResponse", "Show registration status", currentTourneyModel.RoomName);
                        ShowMessageWithCode(currentTourneyModel.MttReg.Message, currentTourneyModel.MttReg.Code, currentTourneyModel.IsAlreadyRegistered);
                        SetRegisterButtonLabel(currentTourneyModel.IsAlreadyRegistered);

                        // If the registration popup is open, the whole lobby is left after the
                        // response. HideMTT clears currentTourneyModel, so the response code is
                        // read before it runs.
                        int regCode = currentTourneyModel.MttReg.Code;
                        if (isTourneyRegistrationPopUpVisible == true)
                        {
                            HideMTT();
                        }

                        // With code 210, ShowMessageWithCode has opened the responsible gaming
                        // popup, and the registration popup is left open; for any other code it is
                        // closed when a handler is set.
                        if (hideRegistrationPopup != null && regCode != 210)
                        {
                            hideRegistrationPopup();
                        }
                    }
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, e, "OnMttRegResponse");
                }
            });
        }

        /// <summary>
        /// On the UI thread, code 541 with a message goes through ShowMessageWithCode (which opens
        /// the responsible gaming popup); any other non-empty message appears in an info dialog.
        /// </summary>
        public void OnMttResponse()
        {
            context.RunOnUiThread(() => {
                try
                {
                    if (currentTourneyModel != null && currentTourneyModel.MttResponse != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_RESPONSE, "OnMttResponse", "Update registration btn status", currentTourneyModel.RoomName);
                        if (!string.IsNullOrEmpty(currentTourneyModel.MttResponse.Message) && currentTourneyModel.MttResponse.Code == 541)
                        {
                            ShowMessageWithCode(currentTourneyModel.MttResponse.Message, currentTourneyModel.MttResponse.Code, false);
                        }
                        else if (!string.IsNullOrEmpty(currentTourneyModel.MttResponse.Message))
                        {
                            errorDialog("INFO", currentTourneyModel.MttResponse.Message, "entryFeeOk");
                        }
                        // Only during late registration is the button changed here: registered
                        // users see a disabled unregister button, unregistered users an enabled
                        // late-register button. Outside late registration the button is left as it
                        // is.
                        if (currentTourneyModel.IsAlreadyRegistered && currentTourneyModel.IsLateRegGoingOn)
                        {
                            ShowUnRegDisabled();
                        }
                        else if (!currentTourneyModel.IsAlreadyRegistered && currentTourneyModel.IsLateRegGoingOn)
                        {
                            ShowLateRegEnabled();
                        }
                    }
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, e, "OnMttResponse");
                }
            });
        }

        /// <summary>
        /// A positive code selects a result: 300 sets the label to REGISTER_NOW and 200 to
        /// UNREGISTER_NOW, and both refresh the joined list and show msg; 210 and 541 open the
        /// responsible gaming popup; any other positive code only shows msg.
        /// </summary>
        public void ShowMessageWithCode(string msg, int code, bool reg)
        {
            if (code > 0)
            {
                if (code == 300)
                {
                    // The label goes to the popup button while the registration popup is visible
                    // and that button exists, otherwise to txtRegisterNow; this same choice recurs
                    // throughout the file.
                    if (isTourneyRegistrationPopUpVisible && btnTourneyRegister != null)
                    {
                        btnTourneyRegister.Text = REGISTER_NOW;
                    }
                    else if (txtRegisterNow != null)
                    {
                        txtRegisterNow.Text = REGISTER_NOW;
                    }
                    GetUserJoinedList();
                    errorDialog("INFO", msg, "entryFeeOk");

                }
                else if (code == 200)
                {
                    if (isTourneyRegistrationPopUpVisible && btnTourneyRegister != null)
                    {
                        btnTourneyRegister.Text = UNREGISTER_NOW;
                    }
                    else if (txtRegisterNow != null)
                    {
                        txtRegisterNow.Text = UNREGISTER_NOW;
                    }
                    GetUserJoinedList();
                    errorDialog("INFO", msg, "entryFeeOk");
                }
                else if (code == 210||code == 541 )
                {
                    ShowResponsibleGamingPopUp();
                }
                else
                {
                    errorDialog("INFO", msg, "entryFeeOk");
                }
            }
            else
            {
                // With code 0 or below no dialog is shown and only the label changes: LATEREGISTER
                // during late registration when reg is false, otherwise REGISTER_NOW for false and
                // UNREGISTER_NOW for true. The late-registration label is only written to
                // txtRegisterNow.
                if (currentTourneyModel.IsLateRegGoingOn == true && reg == false)
                {
                    if (txtRegisterNow != null)
                    {
                        txtRegisterNow.Text = LATEREGISTER;
                    }
                }
                else if (reg == false)
                {
                    if (isTourneyRegistrationPopUpVisible && btnTourneyRegister != null)
                    {
                        btnTourneyRegister.Text = REGISTER_NOW;
                    }
                    else if (txtRegisterNow != null)
                    {
                        txtRegisterNow.Text = REGISTER_NOW;
                    }
                }
                else
                {
                    if (isTourneyRegistrationPopUpVisible && btnTourneyRegister != null)
                    {
                        btnTourneyRegister.Text = UNREGISTER_NOW;
                    }
                    else if (txtRegisterNow != null)
                    {
                        txtRegisterNow.Text = UNREGISTER_NOW;
                    }
                }
            }
        }
        #endregion

        #region MTT Register Button
        /// <summary>
        /// Before the tourney has started, sets the label from reg and then its enabled state from
        /// IsEnableRegistration; for example reg true with registration enabled gives an enabled
        /// unregister button.
        /// </summary>
        public void SetRegisterButtonLabel(bool reg)
        {
            // The status is trimmed and compared case-sensitively; "Started" or "Break" sends
            // control to ShowJoinTableEnabled instead.
            if (!currentTourneyModel.MttStatus.Status.Trim().Equals("Started") && !currentTourneyModel.MttStatus.Status.Trim().Equals("Break"))
            {
                if (reg == true)
                {
                    if (isTourneyRegistrationPopUpVisible && btnTourneyRegister != null)
                    {
                        btnTourneyRegister.Text = UNREGISTER_NOW;
                    }
                    else if (txtRegisterNow != null)
                    {
                        txtRegisterNow.Text = UNREGISTER_NOW;
                    }

                    if (currentTourneyModel != null && currentTourneyModel.IsEnableRegistration)
                    {
                        ShowUnRegEnabled();
                    }
                    else
                    {
                        ShowUnRegDisabled();
                    }
                }
                else
                {
                    if (isTourneyRegistrationPopUpVisible && btnTourneyRegister != null)
                    {
                        btnTourneyRegister.Text = REGISTER_NOW;
                    }
                    else if (txtRegisterNow != null)
                    {
                        txtRegisterNow.Text = REGISTER_NOW;
                    }

                    if (currentTourneyModel != null && currentTourneyModel.IsEnableRegistration)
                    {
                        ShowRegEnabled();
                    }
                    else
                    {
                        ShowRegDisabled();
                    }
                }
            }
            else
            {
                ShowJoinTableEnabled();
            }
        }

        /// <summary>
        /// Each Show... helper sets text, colour, enabled state and a font14 pixel size on one
        /// target. When the popup button is used it returns early, so txtRegisterNow is not also
        /// changed.
        /// </summary>
        public void ShowRegEnabled()
        {
            if (isTourneyRegistrationPopUpVisible && btnTourneyRegister != null)
            {
                btnTourneyRegister.Text = REGISTER_NOW;
                btnTourneyRegister.SetTextColor(Android.Graphics.Color.White);
                btnTourneyRegister.Enabled = true;
                btnTourneyRegister.SetTextSize(ComplexUnitType.Px, font14);
                return;
            }
            if (txtRegisterNow != null)
            {
                txtRegisterNow.Text = REGISTER_NOW;
                txtRegisterNow.SetTextColor(Android.Graphics.Color.White);
                txtRegisterNow.Visibility = ViewStates.Visible;
                txtRegisterNow.SetTextSize(ComplexUnitType.Px, font14);
                txtRegisterNow.Enabled = true;
            }
        }
        public void ShowUnRegEnabled()
        {
            if (isTourneyRegistrationPopUpVisible && btnTourneyRegister != null)
            {
                btnTourneyRegister.Text = UNREGISTER_NOW;
                btnTourneyRegister.SetTextColor(Android.Graphics.Color.White);
                btnTourneyRegister.Enabled = true;
                btnTourneyRegister.SetTextSize(ComplexUnitType.Px, font14);
                return;
            }
            if (txtRegisterNow != null)
            {

                txtRegisterNow.Text = UNREGISTER_NOW;
                txtRegisterNow.SetTextColor(Android.Graphics.Color.White);
                txtRegisterNow.Visibility = ViewStates.Visible;
                txtRegisterNow.SetTextSize(ComplexUnitType.Px, font14);
                txtRegisterNow.Enabled = true;
            }
        }
        /// <summary>
        /// In both disabled helpers, the popup branch also hides txtRegisterNow, so the lobby
        /// button is hidden no matter which target was styled.
        /// </summary>
        public void ShowRegDisabled()
        {
            if (isTourneyRegistrationPopUpVisible && btnTourneyRegister != null)
            {
                btnTourneyRegister.Text = REGISTER_NOW;
                btnTourneyRegister.SetTextColor(Android.Graphics.Color.ParseColor("#80000000"));
                btnTourneyRegister.Enabled = false;
                btnTourneyRegister.SetTextSize(ComplexUnitType.Px, font14);
                txtRegisterNow.Visibility = ViewStates.Gone;
                return;
            }

            if (txtRegisterNow != null)
            {
                txtRegisterNow.Text = REGISTER_NOW;
                txtRegisterNow.SetTextColor(Android.Graphics.Color.ParseColor("#80000000"));
                txtRegisterNow.Enabled = false;
                txtRegisterNow.SetTextSize(ComplexUnitType.Px, font14);
                txtRegisterNow.Visibility = ViewStates.Gone;
            }
        }
        public void ShowUnRegDisabled()
        {
            if (isTourneyRegistrationPopUpVisible && btnTourneyRegister != null)
            {
                btnTourneyRegister.Text = UNREGISTER_NOW;
                btnTourneyRegister.SetTextColor(Android.Graphics.Color.ParseColor("#80000000"));
                btnTourneyRegister.Enabled = false;
                btnTourneyRegister.SetTextSize(ComplexUnitType.Px, font14);
                txtRegisterNow.Visibility = ViewStates.Gone;
                return;
            }
            if (txtRegisterNow != null)
            {
                txtRegisterNow.Text = UNREGISTER_NOW;
                txtRegisterNow.SetTextColor(Android.Graphics.Color.ParseColor("#80000000"));
                txtRegisterNow.Enabled = false;
                txtRegisterNow.SetTextSize(ComplexUnitType.Px, font14);
                txtRegisterNow.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Unlike the other helpers, this one leaves the label text unchanged and only ever touches
        /// txtRegisterNow. It relies on a caller such as ShowMessageWithCode having set
        /// LATEREGISTER.
        /// </summary>
        public void ShowLateRegEnabled()
        {

            if (txtRegisterNow != null)
            {
                txtRegisterNow.Visibility = ViewStates.Visible;
                txtRegisterNow.SetTextColor(Android.Graphics.Color.White);
                txtRegisterNow.Clickable = true;
                txtRegisterNow.Enabled = true;
                txtRegisterNow.SetTextSize(ComplexUnitType.Px, font14);
            }
        }
        /// <summary>
        /// Shows the LATEREGISTER label disabled and hides the button.
        /// </summary>
        public void ShowLateRegDisabled()
        {
            if (txtRegisterNow != null)
            {
                txtRegisterNow.Text = LATEREGISTER;
                txtRegisterNow.SetTextColor(Android.Graphics.Color.ParseColor("#80000000"));
                txtRegisterNow.Enabled = false;
                txtRegisterNow.SetTextSize(ComplexUnitType.Px, font14);
                txtRegisterNow.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The re-entry helpers use only txtRegisterNow and never the popup button.
        /// </summary>
        public void ShowReEntryEnabled()
        {
            if (txtRegisterNow != null)
            {
                txtRegisterNow.Text = REENTRY;
                txtRegisterNow.SetTextColor(Android.Graphics.Color.White);
                txtRegisterNow.Enabled = true;
                txtRegisterNow.SetTextSize(ComplexUnitType.Px, font14);
                txtRegisterNow.Visibility = ViewStates.Visible;
            }
        }
        public void ShowReEntryDisabled()
        {
            if (txtRegisterNow != null)
            {
                txtRegisterNow.Text = REENTRY;
                txtRegisterNow.SetTextColor(Android.Graphics.Color.ParseColor("#80000000"));
                txtRegisterNow.Enabled = false;
                txtRegisterNow.SetTextSize(ComplexUnitType.Px, font14);
                txtRegisterNow.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Picks the lobby button once play has begun: late registration for unregistered users,
        /// re-entry or join-table for registered ones, or hides the button when none applies.
        /// </summary>
        public void ShowJoinTableEnabled()
        {
            if (!currentTourneyModel.IsAlreadyRegistered)
            {
                if (currentTourneyModel.IsLateRegGoingOn)
                {
                    // The threshold is lateregtime times 60 minus 10; for a lateregtime of 15 it
                    // is 890, so late registration is offered only while the timer's TotalSeconds
                    // is at most 890.
                    int LateRegtime = currentTourneyModel.MttInfo.Mttinfo.lateregtime * 60 - 10;
                    if (tsLateRegistrationTimer.TotalSeconds <= LateRegtime)
                    {
                        ShowLateRegEnabled();
                    }
                    // During late registration an unregistered user returns here whether or not
                    // the button was shown, so the hide step at the end is skipped.
                    return;
                }
            }
            else
            {
                if (txtRegisterNow != null && currentTourneyModel.IsAlreadyRegistered)
                {
                    // Re-entry takes priority over joining a table when both apply.
                    if (currentTourneyModel.IsShowReEnterButton)
                    {

                        txtRegisterNow.Text = REENTRY;
                        txtRegisterNow.SetTextColor(Android.Graphics.Color.White);
                        txtRegisterNow.Visibility = ViewStates.Visible;
                        txtRegisterNow.Clickable = true;
                        txtRegisterNow.Enabled = true;
                        txtRegisterNow.SetTextSize(ComplexUnitType.Px, font14);
                        return;
                    }

                    // Join-table is shown only when the user's player id appears on one of the
                    // known MTT tables.
                    if (IsMttPlaying())
                    {
                        txtRegisterNow.Text = JOINTABLE;
                        txtRegisterNow.SetTextColor(Android.Graphics.Color.White);
                        txtRegisterNow.Visibility = ViewStates.Visible;
                        txtRegisterNow.Clickable = true;
                        txtRegisterNow.Enabled = true;
                        txtRegisterNow.SetTextSize(ComplexUnitType.Px, font14);
                        return;
                    }
                }
            }
            // Reached when no button state was chosen above; outside late registration, the
            // running-info bottom button is reset and the register button hidden.
            if (txtRegisterNow != null && currentTourneyModel.IsLateRegGoingOn != true)
            {
                SetTourneyRunningInfoBottomBtn(false);
                txtRegisterNow.Visibility = ViewStates.Gone;

            }
        }
        /// <summary>
        /// Method is used to retrieve room list user joined
        /// </summary>
        public void GetUserJoinedList()
        {
            // Only logs and sends the request; any reply is not handled in this method.
            LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "GetUserJoinedList", "Getting user joined room list", currentTourneyRoomName);
            LobbyController.Current.sendUserJoinedListRequest();

        }
        #endregion

        #region MTT Join Table
        /// <summary>
        /// Returns true when the user's player id is in the players of any table in the model; a
        /// missing model or table list gives false.
        /// </summary>
        public bool IsMttPlaying()
        {
            bool isPlaying = false;
            var tables = currentTourneyModel?.MttTables?.MttTablesinfo?.mttTables;
            if (tables != null)
            {
                var userPlayingTable = tables.Where(table => table.players.Contains(GlobalApp.Current.GetMyPlayerId));
                if (userPlayingTable != null && userPlayingTable.Count() > 0)
                {
                    isPlaying = true;
                }
            }

            return isPlaying;
        }
        /// <summary>
        /// Returns the tbl name of the first table that holds the user's player id, or an empty
        /// string when there is none or no table data.
        /// </summary>
        public string MttPlayingRoomName()
        {
            string tourneyPlayerRoomName = string.Empty;
            var tables = currentTourneyModel?.MttTables?.MttTablesinfo?.mttTables;
            if (tables != null)
            {
                var userPlayingTable = tables.Where(table => table.players.Contains(GlobalApp.Current.GetMyPlayerId));
                if (userPlayingTable != null && userPlayingTable.Count() > 0)
                {
                    tourneyPlayerRoomName = userPlayingTable.ToList()[0].tbl;
                }
            }
            return tourneyPlayerRoomName;
        }
        /// <summary>
        /// Joins the given table and then closes the lobby through HideMTT; when the join limit
        /// blocks it, only an error dialog is shown and the lobby stays open.
        /// </summary>
        public void JoinYourTable(string roomName)
        {
            LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "JOIN YOUR TABLE ", "Sending mtt game room join request.", "LOBBY");
            try
            {
                // A room already among the open games may be joined even at the limit; for example
                // with a limit of 4 and 4 rooms open, only one of those same rooms passes this
                // check.
                if (MonoPoker.Utilities.Utility.CountTotalOpenRooms() < GlobalApp.Current.RoomJoinLimit || GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    LobbyController.Current.joinRoom(roomName);
                    HideMTT();
                }
                else
                {
                    errorDialog(string.Empty, MsgConstant.maxRoomJoinMsg, "ok");
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, e, "JoinYourTable");
            }
        }

        #endregion
    }
    #endregion
}
