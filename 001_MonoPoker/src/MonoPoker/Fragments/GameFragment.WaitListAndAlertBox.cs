/*
 * Drives the table's wait-list button, the post-big-blind footer notice and the fragment's modal
 * alerts. WaitListCount updates from the view model reach OnWaitListUpdate, and
 * UpdateJoinWaitListButton recomputes the button from seat occupancy. Both end in
 * ShowJoinWaitlistPanel or HideJoinWaitlistPanel, which toggle shared footer views and keep the
 * JoinWaitList flag in step with the label. ShowAlertBox runs on the UI thread, dismisses
 * competing overlays, inflates a layout chosen by alertType, wires its buttons and mounts it in
 * one of three holder views. For sit-and-go registration it builds a checkbox row per entry-chip
 * option, using GetSTTEntryChipValidation to grey out options that cannot be used.
 */
namespace MonoPoker.Fragments {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.App;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.OS;
    using Android.Runtime;
    using Android.Support.V4.App;
    using Android.Views;
    using Android.Widget;
    using CounterTextView;
    using Android.Graphics.Drawables;
    using Newtonsoft.Json;
    using MonoPoker.Global;
    using MonoPoker.Helpers;
    using MonoPoker.Utilities;
    using Priridor.common;
    using Priridor.entities;
    using Android.Util;
    using poker;
    using MonoPoker.Controllers;
    using Priridor.models;
    using static Android.Widget.LinearLayout;
    using Android.Support.V4.View;
    using Android.Support.V4.Content;
    using Square.Picasso;
    using static Android.Views.View;
    using MonoPoker.Adapters;
    using System.Net.NetworkInformation;
    using Object = Java.Lang.Object;

    public partial class GameFragment : Android.Support.V4.App.Fragment,
                                SeekBar.IOnSeekBarChangeListener {

        #region Game Info Alert Messages
        /// <summary>
        /// Turns a server info message into an alert. A NON_FTD_ALERT_MSG type, matched
        /// case-insensitively, gets the two-button ADD MONEY/CANCEL alert. Any other type,
        /// including the default empty string, gets a single OK alert titled INFO.
        /// </summary>
        public void GameInfoMessageExecute(string infoMessage, string type = "") {
            // The hand-count row is hidden when the player holds no seat.
            if (!CurrentViewModel.IsTakeSeat) {
                handcountLL.Visibility = ViewStates.Gone;
            }
            if (type.ToUpper() == "NON_FTD_ALERT_MSG") {
                ShowAlertBox("Information", infoMessage, "insufficientchip");
            }
            else {
                ShowAlertBox("INFO", infoMessage, "ok");
            }
        }
        #endregion

        #region JoinWaitList
        /// <summary>
        /// Applies a new WaitListCount on the UI thread, for ring tables only, and keeps
        /// JoinWaitList matching the button. WaitListCount works as a code: -1 means the list is
        /// full, a positive value means this player has joined and is shown in the label, -2 resets
        /// the button to Join, and any other value hides the panel. Example: 3 gives the label
        /// UnJoin WaitList(3) and sets JoinWaitList true. Nothing happens when mActivity is null.
        /// The try covers only the posting of the work; the lambda body runs later on the UI
        /// thread.
        /// </summary>
        public void OnWaitListUpdate() {
            try {
                if (mActivity != null) {
                    mActivity.RunOnUiThread(() => {
                        // Other game types leave the button and flag untouched.
                        if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING) {
                            LogManager.WriteToFile(LogManager.LogTags.WAIT_LIST, "OnWaitListUpdate", $"WaitListCount:{CurrentViewModel.WaitListCount},JoinWaitList:{CurrentViewModel.JoinWaitList}", CurrentViewModel.RoomName);
                            // Full list: the alert explains it and the flag is cleared, without
                            // changing the button text or panel.
                            if (CurrentViewModel.WaitListCount == -1) {
                                ShowAlertBox("INFO", MsgConstant.MAX_WAITLISTED_USERS_REACHED, "ok");
                                CurrentViewModel.JoinWaitList = false;
                                return;
                            }
                            if (CurrentViewModel.WaitListCount > 0) {
                                if (btnJoinWaitlist != null) {
                                    btnJoinWaitlist.Text = "UnJoin WaitList(" + CurrentViewModel.WaitListCount.ToString() + ")";
                                }
                                CurrentViewModel.JoinWaitList = true;
                                return;
                            }
                            // Reset code: the label goes back to Join and the flag is cleared, but
                            // the panel stays as it was.
                            if (CurrentViewModel.WaitListCount == -2) {
                                if (btnJoinWaitlist != null) {
                                    btnJoinWaitlist.Text = "Join WaitList";
                                }
                                CurrentViewModel.JoinWaitList = false;
                                return;
                            }
                            // Zero or any unlisted value means the player is not on the list, so
                            // the panel and button are hidden.
                            CurrentViewModel.JoinWaitList = false;
                            HideJoinWaitlistPanel();
                        }
                    });
                }
            }
            catch (Exception ex) {
                LogManager.WriteToFile(LogManager.LogTags.WAIT_LIST, ex, "OnWaitListUpdate");
            }
        }

        /// <summary>
        /// Recomputes the wait-list button from seat state. It runs only for ring tables where the
        /// lobby cash filter's lvs flag is false and the room is not anti-bum-hunting. Branches are
        /// tried in order, so a full table with JoinWaitList false wins over the later checks.
        /// </summary>
        private void UpdateJoinWaitListButton() {
            if (CurrentViewModel != null) {
                if (btnJoinWaitlist != null) {
                    if (CurrentViewModel.roomInfo.gameType.Trim() == GlobalApp.Current.RING && GlobalApp.Current.lobbyfilter.cashFilter.lvs == false && CurrentViewModel.roomInfo.isAntiBumHunting == false) {
                        // Counts seats occupied or reserved by other players; the player's own
                        // seat is excluded. Example: roomInfo.players 6, with five other seats
                        // occupied and one reserved, gives 6. That matches, so Join WaitList is
                        // offered.
                        var occupiedSeat = CurrentViewModel.Seats.Where(a => (a.occupied || a.reserved) && a.playerId != GlobalApp.Current.GetMyPlayerId).ToList().Count;
                        LogManager.WriteToFile(LogManager.LogTags.WAIT_LIST, "UpdateJoinWaitListButton", $"occupiedSeat:{occupiedSeat},roomInfoPlayers:{CurrentViewModel.roomInfo.players}", CurrentViewModel.RoomName);
                        if (occupiedSeat == CurrentViewModel.roomInfo.players && (!CurrentViewModel.JoinWaitList)) {
                            btnJoinWaitlist.Text = "Join WaitList"; //if game reach full and join waitlist button is not displaied already then show the panel.
                            ShowJoinWaitlistPanel();
                        }
                        else if (CurrentViewModel.Seats.Any(a => a.reserved && a.playerId == GlobalApp.Current.GetMyPlayerId)) {//Already reserved hide the panel
                            HideJoinWaitlistPanel();
                        }
                        else if (CurrentViewModel.WaitListCount > 0) {
                            btnJoinWaitlist.Text = "UnJoin WaitList(" + CurrentViewModel.WaitListCount.ToString() + ")";
                            ShowJoinWaitlistPanel();
                        }
                        else if (CurrentViewModel.WaitListCount == -1) {
                            btnJoinWaitlist.Text = "Join WaitList";
                            CurrentViewModel.JoinWaitList = false;
                            ShowJoinWaitlistPanel();
                        }
                        else {
                            HideJoinWaitlistPanel();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches the footer from the basic bar to the llPostBB area and shows the wait-list
        /// button. Callers set the button label before calling.
        /// </summary>
        private void ShowJoinWaitlistPanel() {
            LogManager.WriteToFile(LogManager.LogTags.WAIT_LIST, "ShowJoinWaitlistPanel", "Show waitlist.", CurrentViewModel.RoomName);
            footerBasicOuter.Visibility = ViewStates.Visible;
            footerBasic.Visibility = ViewStates.Gone;
            llPostBB.Visibility = ViewStates.Visible;
            btnJoinWaitlist.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Hides the llPostBB area and then the button, resetting the label and JoinWaitList flag.
        /// footerBasic is not made visible again here.
        /// </summary>
        private void HideJoinWaitlistPanel() {
            LogManager.WriteToFile(LogManager.LogTags.WAIT_LIST, "HideJoinWaitlistPanel", "Hide waitlist.", CurrentViewModel.RoomName);

            llPostBB.Visibility = ViewStates.Gone;
            HideJoinWaitlist();
        }
        /// <summary>
        /// Hides only the button and resets its label and flag, leaving llPostBB visible.
        /// ShowPostBBMsgInNextHand depends on this to keep its post-big-blind controls on screen.
        /// </summary>
        private void HideJoinWaitlist() {
            btnJoinWaitlist.Visibility = ViewStates.Gone;
            btnJoinWaitlist.Text = "Join WaitList";
            CurrentViewModel.JoinWaitList = false;
        }
        #endregion

        /// <summary>
        /// Shows the post-big-blind notice in the footer when the view model has both the flag and
        /// a non-empty message. The flag and message are checked on the calling thread. The sit-out
        /// check happens on the UI thread, and sit-out mode leaves the footer unchanged.
        /// </summary>
        public void ShowPostBBMsgInNextHand() {
            if (CurrentViewModel != null) {
                if (CurrentViewModel.IsShowPostBBMsgInNextHand && !string.IsNullOrEmpty(CurrentViewModel.postBBMsgInNextHand)) {
                    mActivity.RunOnUiThread(() => {
                        if (!CurrentViewModel.IsSitOutModeActive) {
                            LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ShowPostBBMsgInNextHand", $"llPostBBContainer show", CurrentViewModel.RoomName);
                            // Hides the turn footer and the basic footer, then reveals llPostBB
                            // together with its message container.
                            footeruserturn.Visibility = ViewStates.Gone;
                            footerBasicOuter.Visibility = ViewStates.Visible;
                            footerBasic.Visibility = ViewStates.Gone;
                            llPostBB.Visibility = ViewStates.Visible;
                            llPostBBContainer.Visibility = ViewStates.Visible;
                            txtPostBBMessageInNextHand.Text = CurrentViewModel.postBBMsgInNextHand;
                            txtPostBBMessageInNextHand.Visibility = ViewStates.Visible;
                            chkPostBB.Checked = true; // if user select PostBB then its by default select Postbb-chk.   
                            // With the box pre-checked, the helper text shows the message for
                            // unchecking.
                            txtautopostbbmsg.Text = MsgConstant.PostBBUnCheckMsg;
                            btnImBack.Visibility = ViewStates.Gone;
                            btnshowcard.Visibility = ViewStates.Gone;
                            HideJoinWaitlist();
                        }
                    });
                }
            }
        }
        #region Alert Methods
        /// <summary>
        /// Builds and shows a modal alert on the UI thread. alertType selects the layout and button
        /// handlers. title is displayed only by the close branch, but it also acts as a switch in
        /// several branches: SNG, Exit Room HandChallenges, AUTOEXIT, WINNER and INFO. timer is
        /// read only by the close and hand-challenge branches, where -1 means no countdown.
        /// Exceptions are logged and no popup is added.
        /// </summary>
        public void ShowAlertBox(string title, string message, string alertType, int timer = -1) {
            mActivity.RunOnUiThread(() => {
                try {
                    //Remove SeatOptionsPopup on any Popup
                    RemoveSeatOptionsPopup();
                    // Notes and recognition popups, the game loader, the main menu, the bounty
                    // callout and any reserve-seat request are all dismissed before the alert is
                    // built.
                    RemoveElrorioRecognitionPopup();
                    RemoveNotesPopup();
                    if (GameApplication.Current.GameActivity != null)
                        GameApplication.Current.GameActivity.HideGameLoader();

                    CloseMainMenu();
                    CloseBountyAmountCallOut();
                    // Each alert view is sized to fill its holder.
                    var llPara = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    View alertView = null;
                    RemoveReservSeatRequest();
                    // An alertType with no matching case leaves alertView null. Setting its
                    // LayoutParameters below then throws, the catch logs it, and nothing is shown.
                    switch (alertType) {
                        // Two-button confirm. The SNG title swaps in the tournament registration
                        // layout; the Yes/No buttons are looked up by the same ids in both
                        // layouts.
                        case "confirm":
                            if (title.Equals("SNG")) {
                                alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.tournament_register, null);
                            }
                            else {
                                alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.confirm_exit_alert, null);
                            }
                            var confirmYesBtn = alertView.FindViewById<TextView>(Resource.Id.imgCloseRoom);
                            var confirmNoBtn = alertView.FindViewById<TextView>(Resource.Id.imgCloseRoomNo);
                            confirmYesBtn.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                            confirmNoBtn.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                            // SNG registration: relabel the buttons, reveal the entry-chip
                            // section, and build one row per entry option.
                            if (title.Equals("SNG")) {
                                confirmYesBtn.Text = "REGISTER";
                                confirmNoBtn.Text = "CANCEL";
                                alertView.FindViewById<LinearLayout>(Resource.Id.sentBuyChipSelectionLL).Visibility = ViewStates.Visible;
                                var txt_tourn_entry_amt = alertView.FindViewById<TextView>(Resource.Id.txt_tourn_entry_amt);
                                var txt_tourn_entry_amt_colon = alertView.FindViewById<TextView>(Resource.Id.txt_tourn_entry_amt_colon);
                                var txt_Balance = alertView.FindViewById<TextView>(Resource.Id.txt_Balance);
                                txt_tourn_entry_amt.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                                txt_tourn_entry_amt_colon.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                                txt_Balance.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                                // The balance shown is RealChips plus VipChips minus PromoChips
                                // and VipIB, formatted with ToIndianFormat. Example: 1000 + 500 -
                                // 200 - 100 gives 1200.
                                txt_Balance.Text = Convert.ToString((CurrentViewModel.userAccount.RealChips + CurrentViewModel.userAccount.VipChips - CurrentViewModel.userAccount.PromoChips - CurrentViewModel.userAccount.VipIB)).ToString().ToIndianFormat(false);
                                var entryChipValidation = new GameEntryChipStatus();
                                var rippleEffectViewValue = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.size_5);
                                var chkPaddingSize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.size_10);
                                var chkWidthHeightSize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.size_20);
                                var txtpadding = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.size_15);
                                var chkTxtStartPadding = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.size_50);
                                var entrychipTextsize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.size_10);
                                var chkClickTextsize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.size_12);
                                var entryCheckClickTextsize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.size_11);
                                // The checkbox list is recreated for each registration alert, so
                                // it holds only this popup's enabled checkboxes. RemoveAllViews
                                // below clears rows left over from an earlier popup.
                                chkEntryChipCheckBoxes = new List<CheckBox>();
                                var container = alertView.FindViewById<LinearLayout>(Resource.Id.entry_chip_checkbox_container);

                                var param = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                                param.SetMargins(rippleEffectViewValue, 0, rippleEffectViewValue, 0);

                                // Chip label params: width from the size_20 dimension and a left
                                // margin from size_50.
                                var choptioparamns = new LinearLayout.LayoutParams(chkWidthHeightSize, ViewGroup.LayoutParams.WrapContent);
                                choptioparamns.SetMargins(chkTxtStartPadding, 0, 0, 0);

                                var layoutparamschkn = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                                layoutparamschkn.SetMargins(rippleEffectViewValue, 0, 0, 0);
                                // Checkbox params: wrapped size, a small left margin, vertically
                                // centred and right-aligned.
                                layoutparamschkn.Gravity = GravityFlags.CenterVertical | GravityFlags.Right;
                                container.RemoveAllViews();

                                int chipsNotValidCount = 0;
                                bool isAllDisable = false;
                                // isAllDisable is set by ListSTTEntrySortingDisableItem. When it
                                // is true, invalid options get no row at all.
                                var entryChipDisableList = ListSTTEntrySortingDisableItem(CurrentViewModel.roomInfo.STTGameEntryChipStatus, out isAllDisable);
                                // Rows follow the order of STTGameEntryChipStatus. Null entries
                                // are skipped and add no row.
                                for (int i = 0; i < CurrentViewModel.roomInfo.STTGameEntryChipStatus.Count; i++) {
                                    entryChipValidation = CurrentViewModel.roomInfo.STTGameEntryChipStatus[i];
                                    if (entryChipValidation != null) {
                                        var mParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                                        // A non-empty message means this option's chip type cannot
                                        // be used.
                                        var validationMessage = GetSTTEntryChipValidation(entryChipValidation.chipType);
                                        LinearLayout ll = new LinearLayout(mActivity);
                                        ll.Orientation = Orientation.Horizontal;
                                        TextView tourn_entry_chip_tv = new TextView(mActivity);
                                        tourn_entry_chip_tv.LayoutParameters = choptioparamns;
                                        tourn_entry_chip_tv.SetPadding(txtpadding, txtpadding, txtpadding, txtpadding);
                                        tourn_entry_chip_tv.SetBackgroundResource(Resource.Drawable.entrychiprounded);
                                        tourn_entry_chip_tv.Gravity = GravityFlags.Left;
                                        tourn_entry_chip_tv.SetSingleLine(true);
                                        // VIP options show the registration amount and any fee.
                                        // Example: amt 500 and fees 50 give 500 (Registration) +
                                        // 50 (Fee); a zero fee leaves the fee part out. Other
                                        // types show the amount followed by the upper-cased type.
                                        if (entryChipValidation.chipType.Trim().ToUpper() == "VIP") {
                                            var txtStr = entryChipValidation.amt.ToString() + " (Registration)";
                                            if (entryChipValidation.fees > 0)
                                                txtStr += " + " + entryChipValidation.fees.ToString() + " (Fee)";
                                            tourn_entry_chip_tv.Text = txtStr.Trim();
                                        }
                                        else {
                                            var txtchip = string.Empty;
                                            txtchip = entryChipValidation.amt.ToString() + " " + (!string.IsNullOrEmpty(entryChipValidation.chipType) ? entryChipValidation.chipType.ToUpper() : string.Empty);
                                            tourn_entry_chip_tv.Text = txtchip.Trim();
                                        }

                                        tourn_entry_chip_tv.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                                        tourn_entry_chip_tv.SetTextSize(Android.Util.ComplexUnitType.Px, entrychipTextsize);
                                        CheckBox chk_entry_chip = new CheckBox(mActivity);
                                        chk_entry_chip.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                                        chk_entry_chip.SetTextSize(Android.Util.ComplexUnitType.Px, entryCheckClickTextsize);
                                        chk_entry_chip.Gravity = GravityFlags.CenterVertical;
                                        // Tag holds the option's index in STTGameEntryChipStatus.
                                        chk_entry_chip.Tag = i;
                                        chk_entry_chip.LayoutParameters = layoutparamschkn;
                                        // Every invalid option is counted, but only the first one
                                        // gets a row, and only when isAllDisable is false. That
                                        // row is a disabled grey checkbox followed by a
                                        // single-line error text. Example: with three options
                                        // where the second and third are invalid, row 1 is
                                        // enabled, row 2 is greyed with its message, and row 3 is
                                        // not shown.
                                        if (!string.IsNullOrEmpty(validationMessage)) {
                                            chipsNotValidCount += 1;
                                            if (chipsNotValidCount==1 && isAllDisable == false) {
                                                mParam.SetMargins(rippleEffectViewValue, rippleEffectViewValue, rippleEffectViewValue, 0);
                                                ll.LayoutParameters = mParam;
                                                tourn_entry_chip_tv.SetTextColor(Color.ParseColor("#b3b3b3"));
                                                tourn_entry_chip_tv.SetBackgroundResource(Resource.Drawable.btnbgentryinvalid);
                                                chk_entry_chip.SetButtonDrawable(Resource.Drawable.checkgrey);
                                                chk_entry_chip.Enabled = false;
                                                ll.AddView(chk_entry_chip);
                                                ll.AddView(tourn_entry_chip_tv);
                                                container.AddView(ll);
                                                TextView error_txtview = new TextView(mActivity);
                                                error_txtview.SetSingleLine(true);
                                                error_txtview.LayoutParameters = param;
                                                error_txtview.SetTypeface(typefaceNunito, TypefaceStyle.Italic);
                                                error_txtview.SetTextSize(Android.Util.ComplexUnitType.Px, entrychipTextsize);
                                                error_txtview.SetTextColor(Color.ParseColor("#e41919"));
                                                error_txtview.SetPadding(txtpadding, 0, txtpadding, 0);
                                                error_txtview.Gravity = GravityFlags.Center;
                                                error_txtview.Text = validationMessage;
                                                container.AddView(error_txtview);
                                            }
                                        }
                                        else {
                                            // Valid option: an enabled checkbox with a
                                            // CheckedChange handler, also added to
                                            // chkEntryChipCheckBoxes.
                                            mParam.SetMargins(rippleEffectViewValue, rippleEffectViewValue, rippleEffectViewValue, rippleEffectViewValue);
                                            ll.LayoutParameters = mParam;
                                            tourn_entry_chip_tv.SetTextColor(Color.ParseColor("#181818"));
                                            chk_entry_chip.SetButtonDrawable(Resource.Drawable.checkbox_diselect);
                                            chk_entry_chip.CheckedChange += chkEntryChip_CheckedChange;
                                            this.chkEntryChipCheckBoxes.Add(chk_entry_chip);
                                            chk_entry_chip.Enabled = true;
                                            ll.AddView(chk_entry_chip);
                                            ll.AddView(tourn_entry_chip_tv);
                                            container.AddView(ll);
                                        }
                                    }
                                }
                                
                                //To disable registration button
                                if (chipsNotValidCount == CurrentViewModel.roomInfo.STTGameEntryChipStatus.Count) {
                                    // When the invalid count equals the number of options, the
                                    // register button is disabled and styled like the invalid
                                    // rows.
                                    confirmYesBtn.Enabled = (false);
                                    confirmYesBtn.Clickable = false;
                                    confirmYesBtn.SetBackgroundResource(Resource.Drawable.btnbgentryinvalid);
                                    confirmYesBtn.SetTextColor(Color.ParseColor("#b3b3b3"));
                                }

                                //Scroll View
                                if (CurrentViewModel != null && CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.STTGameEntryChipStatus != null && CurrentViewModel.roomInfo.STTGameEntryChipStatus.Count > 3) {
                                    var scrollHieght = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.size_105);
                                    LinearLayout.LayoutParams scrollParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, scrollHieght);
                                    alertView.FindViewById<ScrollView>(Resource.Id.entry_chip_scrollview).LayoutParameters = scrollParams;
                                }
                            }
                            
                            // Hand-challenge exit: Yes becomes LEAVE and carries timer in its Tag
                            // for ImgAlertHandChallengeYes_Click, and No becomes PLAY. Other
                            // confirms use the generic Yes handler; all of them share the No
                            // handler.
                            if (title.Equals("Exit Room HandChallenges")) {
                                confirmYesBtn.Text = "LEAVE";
                                confirmYesBtn.Tag = timer;
                                confirmYesBtn.Click += ImgAlertHandChallengeYes_Click;
                                confirmNoBtn.Text = "PLAY";
                            }
                            else {
                                confirmYesBtn.Click += ImgAlertButtonYes_Click;
                            }
                            confirmNoBtn.Click += ImgAlertButtonNo_Click;
                            break;
                        // Single OK alert. Its handler is picked in this order: auto-buy with the
                        // max-wait-list INFO message exits the room, an AUTOEXIT title uses the
                        // auto-exit handler, an add-on request uses its own handler, and anything
                        // else uses the generic one.
                        case "ok":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.alert, null);
                            var confirmOk = alertView.FindViewById<TextView>(Resource.Id.imgOkButton);
                            if (CurrentViewModel.ShowAutoBuy && title == "INFO" && message == MsgConstant.MAX_WAITLISTED_USERS_REACHED) {
                                confirmOk.Click += btnHdExitRoom_Click;
                            }
                            else if (title == "AUTOEXIT") {
                                confirmOk.Click += ImgAlertButtonOKAutoExit_Click;
                            }
                            else if (CurrentViewModel.isAddOnPopupRequest) {
                                confirmOk.Click += ImgAddOnAlertButtonOK_Click;
                            }
                            else {
                                confirmOk.Click += ImgAlertButtonOK_Click;
                            }
                            confirmOk.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            break;
                        // Text-only alert; no button handler is wired here.
                        case "msg":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.alerttext, null);
                            break;
                        // Tournament registration confirm that reuses the exit layout, with its
                        // own Yes handler and the shared No handler.
                        case "registerconfirm":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.confirm_exit_alert, null);

                            var registerYesBtn = alertView.FindViewById<TextView>(Resource.Id.imgCloseRoom);
                            registerYesBtn.Click += imgTourneyAlertButtonYes_Click;
                            var registerNoBtn = alertView.FindViewById<TextView>(Resource.Id.imgCloseRoomNo);
                            registerNoBtn.Click += ImgAlertButtonNo_Click;
                            registerYesBtn.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                            registerNoBtn.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                            break;
                        case "maxroomjoin":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.alert, null);
                            var txtOkButton = alertView.FindViewById<TextView>(Resource.Id.imgOkButton);
                            txtOkButton.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                            // OK runs SetFullPopUpContentHolder at once and calls
                            // UserHideRoomModel with the alert title after a 3000 ms delay.
                            txtOkButton.Click += (a, b) =>
                            {
                                new Handler().PostDelayed(() =>
                                {
                                    GameController.Current.UserHideRoomModel(title, false);
                                }, 3000);
                                SetFullPopUpContentHolder();
                            };
                            break;
                        case "ExpirePopupOk":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.alert, null);
                            alertView.FindViewById<TextView>(Resource.Id.imgOkButton).Click += ImgAlertOk_Click;
                            break;
                        // Money-bag result popup, mounted in MttPopUpHolder below; its OK uses the
                        // auto-exit handler.
                        case "MoneyBagWinnerPopup":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.moneybag_winner_layout_popup, null);

                            var txtOkButtonMTTMoneyWinner = alertView.FindViewById<TextView>(Resource.Id.imgOkButtonMTTMoneyBagPopup);
                            txtOkButtonMTTMoneyWinner.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                            txtOkButtonMTTMoneyWinner.Click += ImgAlertButtonOKAutoExit_Click;

                            // For any title other than WINNER, the flag image and the entry-fee
                            // text are hidden.
                            if (title != "WINNER") {
                                var llMTTPopupHolder = alertView.FindViewById<ImageView>(Resource.Id.imgMTTFlagMoneyBagPopup);
                                alertView.FindViewById<TextView>(Resource.Id.tvEntryFees).Visibility = llMTTPopupHolder.Visibility = ViewStates.Gone;
                            }
                            break;
                        // Sit-and-go alert with a single OK wired to txtOkButton_Click.
                        case "sngok":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.alert_sng_playernotloaded, null);
                            var txtOkButtonSRAlert = alertView.FindViewById<TextView>(Resource.Id.imgOkButton);
                            txtOkButtonSRAlert.Click += txtOkButton_Click;
                            txtOkButtonSRAlert.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                            break;
                        // Closable alert that shows its title. The label reads CLOSE with no timer
                        // and OK while a countdown is set.
                        case "close":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.alert, null);
                            imgAlertClose = alertView.FindViewById<TextView>(Resource.Id.imgOkButton);
                            var alert_title = alertView.FindViewById<TextView>(Resource.Id.alert_title);
                            alert_title.Text = title;
                            alert_title.Visibility = ViewStates.Visible;
                            imgAlertClose.Text = timer == -1 ? "CLOSE" : "OK";
                            imgAlertClose.Click += TableDestroyAlert_Click;
                            // A countdown appears when a timer is given or a counter model is
                            // already stored, and the stored model is used in preference to timer.
                            // When it finishes, the stored model is cleared, the counter is hidden
                            // and the label returns to CLOSE.
                            if (timer != -1 || CurrentViewModel.counterTextViewModel != null) {
                                countDownTV = alertView.FindViewById<TextViewCounter>(Resource.Id.counterTextView);
                                countDownTV.Visibility = ViewStates.Visible;
                                countDownTV.Finish += () =>
                                {
                                    CurrentViewModel.counterTextViewModel = null;
                                    countDownTV.Visibility = ViewStates.Gone;
                                    imgAlertClose.Text = "CLOSE";
                                };
                                countDownTV.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                                if (CurrentViewModel.counterTextViewModel != null)
                                    countDownTV.CounterTextViewModel = CurrentViewModel.counterTextViewModel;
                                else
                                    countDownTV.Start = timer;
                            }
                            break;
                        // Insufficient chips: the two-button layout relabelled CANCEL and ADD
                        // MONEY, with ADD MONEY wired to ImgAlertAddMoney_Click.
                        case "insufficientchip":

                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.confirm_exit_alert, null);
                            var cancelButton = alertView.FindViewById<TextView>(Resource.Id.imgCloseRoomNo);
                            cancelButton.Click += ImgAlertButtonNo_Click;
                            var addmoneyBtn = alertView.FindViewById<TextView>(Resource.Id.imgCloseRoom);
                            addmoneyBtn.Click += ImgAlertAddMoney_Click;
                            cancelButton.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                            addmoneyBtn.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                            cancelButton.Text = "CANCEL";
                            addmoneyBtn.Text = "ADD MONEY";
                            addmoneyBtn.SetBackgroundResource(Resource.Drawable.getbtnshadow);
                            break;
                        // Entry-fee notice, mounted in SubPopUpHolder and closed by
                        // imgMTTAlertButtonOkentryFee_Click. It is inflated with the fragment's
                        // LayoutInflater rather than the activity's.
                        case "entryFeeOk":
                            alertView = LayoutInflater.Inflate(Resource.Layout.alert, null);
                            var txtOkButtonEntryFee = alertView.FindViewById<TextView>(Resource.Id.imgOkButton);
                            txtOkButtonEntryFee.Click += imgMTTAlertButtonOkentryFee_Click;
                            txtOkButtonEntryFee.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                            break;
                    }
                    alertView.LayoutParameters = llPara;

                    // An SNG title gets no message text; every other alert renders message as
                    // HTML. Literal backslash-n pairs become <br> first, because HTML ignores line
                    // breaks. Example: the characters A\nB show as A and B on two lines.
                    if (!title.Equals("SNG")) {
                        txtAlertMessage = alertView.FindViewById<TextView>(Resource.Id.errorMsg);
                        message = message.Replace("\\n", "<br>");
                        txtAlertMessage.SetText(Android.Text.Html.FromHtml(message), TextView.BufferType.Normal);
                        txtAlertMessage.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    }

                    // Holder choice: an add-on request overrides alertType and uses
                    // SubPopUpHolder. The money-bag popup goes to MttPopUpHolder, entryFeeOk to
                    // SubPopUpHolder, and the rest to FullPopUpContentHolder. Each holder is
                    // emptied first, so a new alert replaces what that holder showed.
                    if (CurrentViewModel.isAddOnPopupRequest) {
                        SubPopUpHolder.RemoveAllViews();
                        SubPopUpHolder.AddView(alertView);
                        SubPopUpHolder.Visibility = ViewStates.Visible;
                    }
                    else if (alertType.Equals("MoneyBagWinnerPopup")) {
                        MttPopUpHolder.RemoveAllViews();
                        MttPopUpHolder.AddView(alertView);
                        MttPopUpHolder.Visibility = ViewStates.Visible;
                    }
                    else if (alertType.Equals("entryFeeOk")) {
                        SubPopUpHolder.RemoveAllViews();
                        SubPopUpHolder.AddView(alertView);
                        SubPopUpHolder.Visibility = ViewStates.Visible;
                    }
                    else {
                        FullPopUpContentHolder.RemoveAllViews();
                        FullPopUpContentHolder.AddView(alertView);
                        FullPopUpContentHolder.Visibility = ViewStates.Visible;
                        RemoveSeatOptionsPopup();
                    }
                    // After the alert is mounted, the buy-in form is closed and
                    // SetPopUpContentHolder is called.
                    CloseBuyInFormView();
                    SetPopUpContentHolder();
                }
                catch (Exception ex) {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "GameFragment:ShowAlertBox");
                }
            });
        }
        #endregion

        /// <summary>
        /// Closes the entry-fee alert by emptying and hiding SubPopUpHolder, the holder
        /// ShowAlertBox uses for entryFeeOk.
        /// </summary>
        private void imgMTTAlertButtonOkentryFee_Click(object sender, EventArgs e) {
            if (SubPopUpHolder != null) {
                SubPopUpHolder.RemoveAllViews();
                SubPopUpHolder.Visibility = ViewStates.Gone;
            }
        }

        #region STT Buy Chip
        /// <summary>
        /// Returns an empty string when the chip type is usable. It returns an error message when
        /// the first STTGameEntryChipStatus entry of that type, matched case-insensitively, is
        /// marked invalid: the real-money message for vip and the ticket message for any other
        /// type. A type with no matching entry, or an empty list, counts as usable. Options sharing
        /// a type therefore share one result. Example: an invalid entry with chipType VIP returns
        /// buyInErrorRealMsg.
        /// </summary>
        private string GetSTTEntryChipValidation(string entryChipType) {
            var returnMsg = string.Empty;
            entryChipType = entryChipType.ToLower();//Convert to lower case incoming type
            if (!string.IsNullOrEmpty(entryChipType)) {
                if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.STTGameEntryChipStatus != null && CurrentViewModel.roomInfo.STTGameEntryChipStatus.Count > 0) {
                    var entryChipValidation = CurrentViewModel.roomInfo.STTGameEntryChipStatus.Where(e => e.chipType.ToLower().Equals(entryChipType)).FirstOrDefault();
                    if (entryChipValidation != null) {
                        if (!entryChipValidation.valid) {
                            if (entryChipType.ToLower().Equals("vip")) {
                                returnMsg = MsgConstant.buyInErrorRealMsg;
                            }
                            else {
                                returnMsg = MsgConstant.buyInErrorTicketMsg;
                            }
                        }
                    }
                }
            }
            return returnMsg;
        }
        #endregion
    }
}
