using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Util;
using MonoPoker.Adapters;
using System.Linq;
using Newtonsoft.Json;
using Android.Text;
using MonoPoker.Helpers;
using MonoPoker.Utilities;
using Android.Text.Method;
using MonoPoker.Global;
using Android.Support.V7.Widget;
using poker;
using Android.Media;
using Android.Support.Constraints;
using Android.Support.Design.Widget;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Support.V4.View;
using Android.Support.V7.App;
using MonoPoker.Priridor;
using System;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using Android.Text.Style;
using MonoPoker.Priridor.models;
using Android.Net;
using Xamarin.Essentials;
using Android.Provider;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region public method
        /// <summary>
        /// Refreshes the pre-action panel for the local player. The whole panel logic runs only
        /// when the player is seated, has not folded, has no fold-to-bet choice set and no new game
        /// is starting. A seated player who has folded gets the round-end panel instead, and in
        /// every other case nothing changes.
        /// </summary>
        private void ShowAutoActionButtons()
        {
            if (!CurrentViewModel.IsMeFolded && CurrentViewModel.IsTakeSeat && !CurrentViewModel.isFoldToBetChecked && !CurrentViewModel.IsNewGameStart)
            {
                // The UI-thread block reads Seats and touches views, so it is skipped entirely
                // when either the activity or the seat list is missing.
                if (mActivity != null && CurrentViewModel.Seats != null)
                {
                    mActivity.RunOnUiThread(() =>
                    {
                        try
                        {
                            CloseKeyPadPopup();
                            // These defaults matter when the player's seat id cannot be resolved.
                            // Both amounts stay 0, the stack cap below leaves the call amount at
                            // 0, and the panel is laid out as if a check were possible.
                            double playerCurrentBet = 0;
                            double playerSeatAmount = 0;
                            double calledAmount = 0;
                            int myPlayerId = GlobalApp.Current.GetMyPlayerId;
                            // The player must still be in the seat list. The seat id is only
                            // looked up after that check passes.
                            if (CurrentViewModel.Seats.Any(a => a.playerId == myPlayerId))
                            {
                                var seatID = GetSeatId(myPlayerId);
                                if (seatID > 0)
                                {
                                    if (CurrentViewModel.IsSitOutModeActive)
                                    {
                                        if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT" || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT")
                                        {
                                            footeruserturn.Visibility = ViewStates.Gone;
                                            footerBasicOuter.Visibility = ViewStates.Visible;
                                            footerBasic.Visibility = ViewStates.Gone;
                                            llPostBB.Visibility = ViewStates.Visible;
                                            llPostBBContainer.Visibility = ViewStates.Gone;
                                            btnImBack.Visibility = ViewStates.Visible;
                                            return;
                                        }
                                    }
                                    // Seat views are found by resource name built from the seat
                                    // id. For example, seat 3 resolves to the id named
                                    // "RLSeatHolder3", and the money label is then searched for
                                    // inside that holder.
                                    string _seatHolderName = "RLSeatHolder" + GetSeatId(myPlayerId).ToString();
                                    var seatholderid = mActivity.Resources.GetIdentifier(_seatHolderName, "id", mActivity.PackageName);
                                    var seatholder = v.FindViewById<RelativeLayout>(seatholderid);
                                    var _seatMoneyID = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);

                                    this.txtMyMoney = seatholder.FindViewById<TextView>(_seatMoneyID);
                                    // A seat with no entry in ChipsInGame or SeatMoney keeps a bet
                                    // or stack of 0 instead of throwing on the dictionary lookup.
                                    if (CurrentViewModel.ChipsInGame.ContainsKey(seatID))
                                    {
                                        playerCurrentBet = CurrentViewModel.ChipsInGame[seatID];
                                    }
                                    if (CurrentViewModel.SeatMoney.ContainsKey(seatID))
                                    {
                                        playerSeatAmount = CurrentViewModel.SeatMoney[seatID];
                                    }
                                    // Before the flop (no community cards) the amount to match is
                                    // at least the big blind, even if nobody has bet more. For
                                    // example, with a big blind of 20, a highest other bet of 0
                                    // and 10 already posted by this player, the call amount is 20
                                    // - 10 = 10.
                                    var maxOtherPlayerBet = GetmaxCallAmount();
                                    if (CurrentViewModel.CommunityCards == null || CurrentViewModel.CommunityCards.Count == 0)
                                    {
                                        if (maxOtherPlayerBet < CurrentViewModel.roomInfo.bigBlindDecimal)
                                        {
                                            maxOtherPlayerBet = CurrentViewModel.roomInfo.bigBlindDecimal;
                                        }
                                    }
                                    calledAmount = maxOtherPlayerBet - playerCurrentBet;
                                }
                                // The call amount is capped at the player's stack, so a short
                                // stack calls all-in. With 6 left in the seat and 10 to call, the
                                // button will show 6.
                                if (playerSeatAmount <= calledAmount)
                                {
                                    calledAmount = playerSeatAmount;
                                }
                                if (CurrentViewModel.Seats.Any(a => a.playerId == myPlayerId))
                                {
                                    // The call button's text carries the amount as "CALL
                                    // <amount>". If a call was pre-selected for an amount that no
                                    // longer matches the current call amount, the selection and
                                    // the auto-action flag are cleared. This stops a pre-chosen
                                    // call from going through for a different sum.
                                    if (chkCall.Text.ToUpper() != "CALL")
                                    {
                                        var arrayString = chkCall.Text.Split(' ');
                                        // The amount is taken from the second word of the button
                                        // text, with commas removed before it is parsed as a
                                        // number.
                                        if (arrayString[1] != null && chkCall.Checked && Convert.ToDouble(Extensions.removecomma(arrayString[1])) != calledAmount)
                                        {
                                            chkCall.Checked = false;
                                            CurrentViewModel.IsAutoAction = false;
                                        }
                                    }
                                    LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ShowAutoActionButtons", string.Format("IsPostBB:{0},IsPlayerPostBB:{1},IsSitOut:{2},myPlayingStatus:{3}",CurrentViewModel.IsPostBB,IsPlayerPostBB(myPlayerId),CurrentViewModel.IsSitOutModeActive,CurrentViewModel.myPlayingStatus), CurrentViewModel.RoomName);
                                    // The branches below are tried in order, and only the first
                                    // match takes effect. Their order decides which footer wins
                                    // when several flags are set at once, for example a player who
                                    // is both sitting out and has posted the big blind.
                                    if (CurrentViewModel.IsPostBB && IsPlayerPostBB(myPlayerId) && !CurrentViewModel.IsSitOutModeActive)
                                    {
                                        if (!UserPrefrences.ISAUTOPOSTBB)
                                        {
                                            LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ShowAutoActionButtons", "llPostBBContainer show", CurrentViewModel.RoomName);
                                            HideNextHandMsg(true);
                                            footeruserturn.Visibility = ViewStates.Gone;
                                            footerBasicOuter.Visibility = ViewStates.Visible;
                                            footerBasic.Visibility = ViewStates.Gone;
                                            llPostBB.Visibility = ViewStates.Visible;
                                            llPostBBContainer.Visibility = ViewStates.Visible;
                                            chkPostBB.Checked = false;
                                            txtautopostbbmsg.Text = MsgConstant.PostBBCheckMsg;
                                            btnImBack.Visibility = ViewStates.Gone;
                                            btnshowcard.Visibility = ViewStates.Gone;
                                            HideJoinWaitlist();
                                        }
                                    }
                                    else if (!CurrentViewModel.IsPostBB && IsPlayerPostBB(myPlayerId) && CurrentViewModel.IsSitOutModeActive)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ShowAutoActionButtons", "llPostBBContainer hide as user already checked postbb", CurrentViewModel.RoomName);
                                        footeruserturn.Visibility = ViewStates.Gone;
                                        footerBasicOuter.Visibility = ViewStates.Visible;
                                        footerBasic.Visibility = ViewStates.Gone;
                                        llPostBB.Visibility = ViewStates.Visible;
                                        HidePostBB();
                                        btnImBack.Visibility = ViewStates.Visible;
                                    }
                                    else if (!CurrentViewModel.IsPostBB && CurrentViewModel.myPlayingStatus == PlayingStatus.STATUS_POST_BB)
                                    {
                                        // A player whose playing status is post-BB, with no
                                        // pending post-BB flag, gets the active post-BB view
                                        // instead of action buttons.
                                        ShowActivePostBB();
                                    }
                                    else if (CurrentViewModel.IsSitOutModeActive && CurrentViewModel.myPlayingStatus == PlayingStatus.STATUS_SITTING_OUT)
                                    {
                                        footeruserturn.Visibility = ViewStates.Gone;
                                        footerBasicOuter.Visibility = ViewStates.Visible;
                                        footerBasic.Visibility = ViewStates.Gone;
                                        llPostBB.Visibility = ViewStates.Visible;
                                        HidePostBB();
                                        btnImBack.Visibility = ViewStates.Visible;
                                    }
                                    else if (CurrentViewModel.WentAllIn)
                                    {
                                        // After going all-in there is nothing left to pre-select.
                                        // The action footer is made Invisible rather than Gone,
                                        // which keeps its space in the layout.
                                        footeruserturn.Visibility = ViewStates.Gone;
                                        footerBasicOuter.Visibility = ViewStates.Visible;
                                        footerBasic.Visibility = ViewStates.Invisible;
                                        llPostBB.Visibility = ViewStates.Invisible;
                                        btnImBack.Visibility = ViewStates.Gone;
                                    }
                                    else if ((CurrentViewModel.myPlayingStatus == PlayingStatus.STATUS_NOT_PLAYING || CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE_POST_BB) && !CurrentViewModel.IsWinnerExecuting && CurrentViewModel.CpTime <= 0)
                                    {
                                        // This branch covers a player who is not in a special
                                        // post-BB state, while no winner display is running and
                                        // CpTime has not started. The panel then switches between
                                        // check mode and call mode based on the call amount.
                                        if (CurrentViewModel.ActiveHoleCards != null && CurrentViewModel.ActiveHoleCards.Count > 0)
                                        {
                                            // Check mode applies when nothing is owed. Check,
                                            // check/fold and call-any are enabled and drawn white.
                                            // Call and fold are drawn grey, disabled and
                                            // unchecked, so a stale call or fold pre-selection
                                            // cannot fire.
                                            if (calledAmount <= 0)
                                            {
                                                chkCheck.Enabled = true;
                                                chkCheckFold.Enabled = true;
                                                chkCallAny.Enabled = true;
                                                chkCall.SetTextColor(Color.ParseColor("#404040"));
                                                chkCall.Text = "CALL";
                                                chkCheck.SetTextColor(Color.ParseColor("#ffffff"));
                                                chkCheck.Text = chkCheck.Text.ToUpper();
                                                chkFold.SetTextColor(Color.ParseColor("#404040"));
                                                chkCheckFold.SetTextColor(Color.ParseColor("#ffffff"));
                                                chkCheckFold.Text = chkCheckFold.Text.ToUpper();
                                                chkCallAny.SetTextColor(Color.ParseColor("#ffffff"));
                                                chkCallAny.Text = chkCallAny.Text.ToUpper();
                                                // Each pre-selection that gets cleared also resets
                                                // IsAutoAction, so no automatic action stays armed
                                                // for a choice the player can no longer see.
                                                if (chkCall.Checked)
                                                {
                                                    CurrentViewModel.IsAutoAction = false;
                                                    chkCall.Checked = false;
                                                    chkCall.Selected = false;
                                                }
                                                if (chkFold.Checked)
                                                {
                                                    CurrentViewModel.IsAutoAction = false;
                                                    chkFold.Checked = false;
                                                    chkFold.Selected = false;
                                                }
                                                chkCall.Enabled = false;
                                                chkFold.Enabled = false;
                                                footeruserturn.Visibility = ViewStates.Gone;
                                                footerBasicOuter.Visibility = ViewStates.Visible;
                                                footerBasic.Visibility = ViewStates.Visible;
                                                btnImBack.Visibility = ViewStates.Gone;
                                                // The post-BB strip is hidden unless an add-on was
                                                // cancelled, which keeps that strip on screen.
                                                if (!CurrentViewModel.IsAddOnCancelled)
                                                {
                                                    llPostBB.Visibility = ViewStates.Gone;
                                                }
                                            }
                                            else
                                            {
                                                // Call mode applies when something is owed. The call
                                                // label shows the amount, formatted for the table's
                                                // decimal setting. Check and check/fold are greyed
                                                // out and disabled.
                                                chkCall.Enabled = true;
                                                chkFold.Enabled = true;
                                                chkCallAny.Enabled = true;
                                                chkCall.SetTextColor(Color.ParseColor("#ffffff"));
                                                chkCall.Text = "CALL " + calledAmount.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                                chkCheck.SetTextColor(Color.ParseColor("#404040"));
                                                chkFold.SetTextColor(Color.ParseColor("#ffffff"));
                                                chkFold.Text = chkFold.Text.ToUpper();
                                                chkCheckFold.SetTextColor(Color.ParseColor("#404040"));
                                                chkCallAny.SetTextColor(Color.ParseColor("#ffffff"));
                                                chkCallAny.Text = chkCallAny.Text.ToUpper();
                                                // A pre-selected check/fold turns into a
                                                // pre-selected fold once there is a bet to face.
                                                // IsAutoAction stays on and every other choice is
                                                // cleared, so only the fold remains armed.
                                                if (chkCheckFold.Checked)
                                                {
                                                    chkFold.Checked = true;
                                                    CurrentViewModel.IsAutoAction = true;
                                                    chkCall.Checked = false;
                                                    chkCallAny.Checked = false;
                                                    chkCheckFold.Checked = false;
                                                    chkCheck.Checked = false;
                                                }
                                                // A plain pre-selected check cannot apply when there
                                                // is a bet, so it is dropped and auto action is
                                                // turned off.
                                                if (chkCheck.Checked)
                                                {
                                                    CurrentViewModel.IsAutoAction = false;
                                                    chkCheck.Checked = false;
                                                    chkCheck.Selected = false;
                                                }
                                                if (chkCheckFold.Checked)
                                                {
                                                    CurrentViewModel.IsAutoAction = false;
                                                    chkCheckFold.Checked = false;
                                                    chkCheckFold.Selected = false;
                                                }
                                                chkCheck.Enabled = false;
                                                chkCheckFold.Enabled = false;
                                                footeruserturn.Visibility = ViewStates.Gone;
                                                footerBasicOuter.Visibility = ViewStates.Visible;
                                                footerBasic.Visibility = ViewStates.Visible;
                                                btnImBack.Visibility = ViewStates.Gone;
                                                if (!CurrentViewModel.IsAddOnCancelled)
                                                {
                                                    llPostBB.Visibility = ViewStates.Gone;
                                                }
                                            }
                                        }
                                        else if (calledAmount > 0 && CurrentViewModel.IsTakeSeat)
                                        {
                                            // This covers a seated player with an amount to call
                                            // but no hole cards in the view model yet. The same
                                            // call-mode layout is shown, so the player can still
                                            // pre-select call, fold or call-any.
                                            chkCall.Enabled = true;
                                            chkFold.Enabled = true;
                                            chkCallAny.Enabled = true;
                                            chkCall.SetTextColor(Color.ParseColor("#ffffff"));
                                            chkCall.Text = "CALL " + calledAmount.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                            chkCheck.SetTextColor(Color.ParseColor("#404040"));
                                            chkFold.SetTextColor(Color.ParseColor("#ffffff"));
                                            chkFold.Text = chkFold.Text.ToUpper();
                                            chkCheckFold.SetTextColor(Color.ParseColor("#404040"));
                                            chkCallAny.SetTextColor(Color.ParseColor("#ffffff"));
                                            chkCallAny.Text = chkCallAny.Text.ToUpper();
                                            if (chkCheckFold.Checked)
                                            {
                                                chkFold.Checked = true;
                                                CurrentViewModel.IsAutoAction = true;
                                                chkCall.Checked = false;
                                                chkCallAny.Checked = false;
                                                chkCheckFold.Checked = false;
                                                chkCheck.Checked = false;
                                            }
                                            if (chkCheck.Checked)
                                            {
                                                CurrentViewModel.IsAutoAction = false;
                                                chkCheck.Checked = false;
                                                chkCheck.Selected = false;
                                            }
                                            if (chkCheckFold.Checked)
                                            {
                                                CurrentViewModel.IsAutoAction = false;
                                                chkCheckFold.Checked = false;
                                                chkCheckFold.Selected = false;
                                            }
                                            chkCheck.Enabled = false;
                                            chkCheckFold.Enabled = false;
                                            footeruserturn.Visibility = ViewStates.Gone;
                                            footerBasicOuter.Visibility = ViewStates.Visible;
                                            footerBasic.Visibility = ViewStates.Visible;
                                            btnImBack.Visibility = ViewStates.Gone;
                                            if (!CurrentViewModel.IsAddOnCancelled)
                                            {
                                                llPostBB.Visibility = ViewStates.Gone;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        footeruserturn.Visibility = ViewStates.Gone;
                                        footerBasicOuter.Visibility = ViewStates.Visible;
                                        footerBasic.Visibility = ViewStates.Gone;
                                        if (!CurrentViewModel.IsShowPostBBMsgInNextHand)
                                        {
                                            llPostBBContainer.Visibility = ViewStates.Gone;
                                        }
                                        btnshowcard.Visibility = ViewStates.Gone;
                                        btnImBack.Visibility = ViewStates.Gone;
                                        if (!CurrentViewModel.IsShowPostBBMsgInNextHand && !CurrentViewModel.IsAddOnCancelled)
                                        {
                                            llPostBB.Visibility = ViewStates.Gone;
                                        }
                                    }
                                    // The post-BB checkbox is hidden after every branch that
                                    // reaches this point. The tournament sit-out early return is
                                    // the one path that skips it.
                                    HidePostBBChk();

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure while building the panel, such as a missing seat view,
                            // is logged under the auto-action tag and the panel is left as it was.
                            LogManager.WriteToFile(LogManager.LogTags.AUTO_ACTION_PANEL, ex, "ShowAutoActionButtons");
                        }
                    });
                }
            }
            else if (CurrentViewModel.IsMeFolded && CurrentViewModel.IsTakeSeat)
            {
                RoundEndActionPanelVisibility();
            }
        }

        /// <summary>
        /// Advances another player's turn countdown from TurnTime. It relies on turnTimerState
        /// having been set for the current turn and does nothing once a time bank method has
        /// cleared it.
        /// </summary>
        public void PlayerTimerProgress()
        {
            if (this.mActivity != null)
            {
                this.mActivity.RunOnUiThread(() =>
                {
                    if (turnTimerState != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USERTURN, "PlayerTimerProgress", "Updated other player timer.", CurrentViewModel.RoomName);
                        // The green and red bars get the same progress value, so switching from
                        // one to the other does not make the countdown jump.
                        turnTimerState.progressBarGreen.Progress = CurrentViewModel.TurnTime;

                        turnTimerState.progressBarRed.Progress = CurrentViewModel.TurnTime;

                        // A negative TurnTime shows an empty label instead of a negative count.
                        turnTimerState.dispalyTextview.Text = CurrentViewModel.TurnTime >= 0 ? CurrentViewModel.TurnTime.ToString() : string.Empty;
                        turnTimerState.dispalyTextview.SetTextColor(Color.Black);
                        turnTimerState.dispalyTextview.SetTypeface(this.typefaceCalibri, TypefaceStyle.Normal);
                        // At 5 seconds or less the red bar replaces the green one. The switch only
                        // goes one way here, and resetting it is left to the timer-clearing
                        // methods.
                        if (CurrentViewModel.TurnTime <= 5)
                        {
                            playerTurnTimerGreen.Visibility = ViewStates.Gone;
                            playerTurnTimerRed.Visibility = ViewStates.Visible;
                        }
                        // The seat is highlighted on each tick, so the turn highlight follows the
                        // current turn seat.
                        if (turnTimerState.seatHolder != null)
                        {
                            HighlightSeatOnTurn(turnTimerState.seatHolder);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Moves the local player from their turn timer to their time bank. The regular self timer
        /// is reset and hidden, and the remaining time bank seconds are shown on the seat and on
        /// the alert label.
        /// </summary>
        public void SelfTimeBankProgress(bool isPlayAudio)
        {
            (mActivity as Activity).RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, "SelfTimeBankProgress", "update self time bank",CurrentViewModel.RoomName);
                    // Clearing turnTimerState stops PlayerTimerProgress from updating any turn
                    // timer while the time bank runs.
                    turnTimerState = null;
                    rlSelfTimer.Visibility = ViewStates.Invisible;
                    myTurnTimeProgressGreen.Progress = 0;
                    textviewStatus.Text = "0";
                    myTurnTimeProgressGreen.Visibility = ViewStates.Invisible;
                    textviewStatus.Visibility = ViewStates.Invisible;
                    myTurnTimeProgressRed.Visibility = ViewStates.Gone;
                    // When isPlayAudio is true, the hurry-up sound is played as soon as the time
                    // bank starts.
                    if (isPlayAudio)
                    {
                        PlayAudio("HURRYUP");
                    }
                    if (timeBankState != null)
                    {
                        // Zero still counts as time left here, so the label shows "0" while the
                        // seat stays highlighted. Only a negative value hides the time bank
                        // display.
                        if (CurrentViewModel.TimeBankLeft >= 0)
                        {
                            this.timeBankState.displayTimeBank.Text = CurrentViewModel.TimeBankLeft.ToString();
                            this.timeBankState.displayTimeBank.Visibility = ViewStates.Visible;
                            if (txtAlertTimer != null)
                            {
                                this.txtAlertTimer.Text = CurrentViewModel.TimeBankLeft.ToString();
                            }
                            // While the app is in the foreground, the hurry-up sound is started
                            // only if no media player exists yet. In the background, audio is
                            // disabled instead.
                            if (this.mediaPlayer == null && !GlobalApp.Current.IsAppInBackground)
                            {
                                PlayAudio("HURRYUP");
                            }
                            else if (GlobalApp.Current.IsAppInBackground)
                            {
                                DisableAudio();
                            }
                            if (timeBankState.seatHolder != null)
                            {
                                HighlightSeatOnTurn(timeBankState.seatHolder);
                            }
                        }
                        else
                        {
                            // When the time bank has run out, both the seat display and the alert
                            // label are reset to "0".
                            this.timeBankState.displayTimeBank.Text = "0";
                            this.timeBankState.displayTimeBank.Visibility = ViewStates.Gone;
                            if (txtAlertTimer != null)
                            {
                                this.txtAlertTimer.Text = "0";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.TIME_BANK, ex, "SelfTimeBankProgress");
                }
            });
        }

        /// <summary>
        /// Passes the sit-out countdown to the settings adapter on the UI thread. Nothing happens
        /// when the settings adapter has not been created.
        /// </summary>
        public void SitOutTimeProgress(string remainningTime,int remainningTotalSeconds)
        {
            (mActivity as Activity).RunOnUiThread(() =>
            {
                try
                {
                    if (this.settingsAdapter != null)
                    {
                        this.settingsAdapter.updateSitOutTime(remainningTime,remainningTotalSeconds);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.TIME_BANK, ex, "SitOutTimeProgress");
                }
            });
        }

        /// <summary>
        /// Moves another player from their turn timer to their time bank. The seat whose turn it is
        /// has its turn timer reset, and then the time bank count is shown.
        /// </summary>
        public void TimeBankProgress()
        {
            (mActivity as Activity).RunOnUiThread(() =>
            {
                try
                {
                    // Clearing turnTimerState stops PlayerTimerProgress from updating any turn
                    // timer while the time bank runs.
                    turnTimerState = null;
                    // A seat id of 0 or less means the current turn player has no resolvable seat,
                    // so the timer reset is skipped but the time bank display is still updated.
                    var seatid = GetSeatId(CurrentViewModel.CurrentTurnPlayerId);
                    if (seatid > 0)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USERTURN, "TimeBankProgress", "update other player time bank", CurrentViewModel.RoomName);
                        RelativeLayout seatHolder;
                        // The child views are looked up by name inside the turn player's seat
                        // holder. For seat 5 this is the holder named "RLSeatHolder5".
                        string _seatHolderName = "RLSeatHolder" + seatid.ToString();
                        TextView txtTimerSeconds;
                        var seatholderid = mActivity.Resources.GetIdentifier(_seatHolderName, "id", mActivity.PackageName);
                        var _seatTimerID = mActivity.Resources.GetIdentifier(seatTimer, "id", mActivity.PackageName);
                        var _txtPlayerTimerSec = mActivity.Resources.GetIdentifier(txtPlayerTimerSeconds, "id", mActivity.PackageName);
                        var playerTimerCircleGreen = mActivity.Resources.GetIdentifier(PlayerTimerCircleGreen, "id", mActivity.PackageName);
                        var playerTimerCircleRed = mActivity.Resources.GetIdentifier(PlayerTimerCircleRed, "id", mActivity.PackageName);
                        seatHolder = v.FindViewById<RelativeLayout>(seatholderid);
                        if (seatHolder != null)
                        {
                            RelativeLayout rlPlayerTimer = seatHolder.FindViewById<RelativeLayout>(_seatTimerID);

                            txtTimerSeconds = seatHolder.FindViewById<TextView>(_txtPlayerTimerSec);

                            // The shared timer bar fields are re-pointed at this seat's bars.
                            // Later calls to PlayerTimerProgress will toggle the visibility of
                            // these bars.
                            this.playerTurnTimerGreen = seatHolder.FindViewById<ProgressBar>(playerTimerCircleGreen);

                            this.playerTurnTimerRed = seatHolder.FindViewById<ProgressBar>(playerTimerCircleRed);

                            rlPlayerTimer.Visibility = ViewStates.Invisible;

                            this.playerTurnTimerRed.Visibility = ViewStates.Gone;

                            this.playerTurnTimerGreen.Visibility = ViewStates.Invisible;

                            // Setting Max and Progress to 0 clears both bars, so the next turn
                            // timer starts from an empty state.
                            this.playerTurnTimerGreen.Max = 0;

                            this.playerTurnTimerGreen.Progress = 0;

                            this.playerTurnTimerRed.Max = 0;

                            this.playerTurnTimerRed.Progress = 0;

                            txtTimerSeconds.Text = "0";
                            txtTimerSeconds.Visibility = ViewStates.Invisible;
                        }
                    }
                    if (timeBankState != null)
                    {
                        // Unlike the self time bank, a value of exactly 0 hides the display here
                        // instead of showing "0".
                        if (CurrentViewModel.TimeBankLeft > 0)
                        {
                            this.timeBankState.displayTimeBank.Text = CurrentViewModel.TimeBankLeft.ToString();
                            this.timeBankState.displayTimeBank.Visibility = ViewStates.Visible;
                            if (timeBankState.seatHolder != null)
                            {
                                HighlightSeatOnTurn(timeBankState.seatHolder);
                            }
                        }
                        else
                        {
                            this.timeBankState.displayTimeBank.Visibility = ViewStates.Gone;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.TIME_BANK, ex, "TimeBankProgress");
                }
            });
        }

        /// <summary>
        /// Clears the turn timer from the seat of the current turn player, for example when that
        /// player has acted. It leaves turnTimerState and the time bank display unchanged.
        /// </summary>
        public void RemovePlayerTimer()
        {
            (mActivity as Activity).RunOnUiThread(() =>
            {
                try
                {
                    // Nothing is reset when the current turn player has no resolvable seat id.
                    var seatid = GetSeatId(CurrentViewModel.CurrentTurnPlayerId);
                    if (seatid > 0)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USERTURN, "RemovePlayerTimer", "Remove player timer", CurrentViewModel.RoomName);
                        TextView txtTimerSeconds;
                        string _seatHolderName = "RLSeatHolder" + seatid.ToString();
                        RelativeLayout _seatHolder;
                        var seatholderid = mActivity.Resources.GetIdentifier(_seatHolderName, "id", mActivity.PackageName);
                        var _seatTimerID = mActivity.Resources.GetIdentifier(seatTimer, "id", mActivity.PackageName);
                        var _txtPlayerTimerSec = mActivity.Resources.GetIdentifier(txtPlayerTimerSeconds, "id", mActivity.PackageName);
                        var playerTimerCircleGreen = mActivity.Resources.GetIdentifier(PlayerTimerCircleGreen, "id", mActivity.PackageName);
                        var playerTimerCircleRed = mActivity.Resources.GetIdentifier(PlayerTimerCircleRed, "id", mActivity.PackageName);
                        _seatHolder = v.FindViewById<RelativeLayout>(seatholderid);
                        if (_seatHolder != null)
                        {
                            View rlPlayerTimer = _seatHolder.FindViewById<RelativeLayout>(_seatTimerID);

                            txtTimerSeconds = _seatHolder.FindViewById<TextView>(_txtPlayerTimerSec);

                            // The shared timer bar fields are re-pointed at this seat's bars, the
                            // same way TimeBankProgress does, before the bars are hidden and
                            // cleared.
                            this.playerTurnTimerGreen = _seatHolder.FindViewById<ProgressBar>(playerTimerCircleGreen);

                            this.playerTurnTimerRed = _seatHolder.FindViewById<ProgressBar>(playerTimerCircleRed);

                            rlPlayerTimer.Visibility = ViewStates.Invisible;

                            this.playerTurnTimerRed.Visibility = ViewStates.Gone;

                            this.playerTurnTimerGreen.Visibility = ViewStates.Invisible;

                            // This second assignment wins, so the timer container ends up Gone and
                            // no longer takes space in the seat layout.
                            rlPlayerTimer.Visibility = ViewStates.Gone;

                            // Both bars are emptied so a stale countdown is not shown the next
                            // time this seat's timer appears.
                            this.playerTurnTimerGreen.Max = 0;

                            this.playerTurnTimerGreen.Progress = 0;

                            this.playerTurnTimerRed.Max = 0;

                            this.playerTurnTimerRed.Progress = 0;

                            txtTimerSeconds.Text = "0";
                            txtTimerSeconds.Visibility = ViewStates.Invisible;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures while resetting the seat timer, such as a child view missing from
                    // the seat holder, are logged under the game-area tag.
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "RemovePlayerTimer");
                }
            });
        }
        #endregion
    }
}
