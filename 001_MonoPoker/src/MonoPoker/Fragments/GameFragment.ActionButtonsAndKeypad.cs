/*
 * Runs the player's turn controls on the game screen: it clears and ticks turn timers, sends bet
 * actions through GameController, resolves pre-selected auto actions, and handles the
 * post-big-blind toggle, sit-out return, final add-on and a numeric keypad for typing a raise
 * amount. Most handlers change view visibility and shared CurrentViewModel fields, and many post
 * their UI work through mActivity.RunOnUiThread. The auto-action click handlers uncheck every
 * other option, and SendAutoactionRequest later reads whichever box is still checked to choose the
 * action. The keypad handlers share txtKeypadEntry, tempKeyPadValue and
 * CurrentViewModel.manualKeypadEntry, check the typed value against raiseTo and raiseToHigh, and
 * move seekBarAllin to match.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using MonoPoker.Adapters;
using Newtonsoft.Json;
using Android.Graphics;
using MonoPoker.Helpers;
using MonoPoker.Utilities;
using static MonoPoker.Utilities.Connection;
using MonoPoker.Controllers;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.common;
using Android.Graphics.Drawables;
using System.Timers;
using Android.Content;
using System.Runtime.CompilerServices;
using Android.Runtime;
using MonoPoker.Global;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region Seat Tools

        /// <summary>
        /// Remove other player's turn timer
        /// </summary>
        private void RemoveOtherPlayerTimer()
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.USERTURN, "RemoveOtherPlayerTimer", "Removing all other players turn timers", CurrentViewModel.RoomName);
                // Loops over a ToList copy of the seats, so the live collection is not enumerated
                // while views are being changed.
                foreach (var item in CurrentViewModel.Seats.ToList())
                {
                    // Seats with an id of 0 or less are skipped, so only numbered seat holders are
                    // looked up.
                    if (item.seatId > 0)
                    {

                        // The seat holder id is the seat number appended to a fixed name, so seat
                        // 3 resolves to "RLSeatHolder3". The child view names are the same in
                        // every seat, which is why the children are searched inside that seat
                        // holder rather than in the whole view.
                        string RLSeatHolderViewId = "RLSeatHolder" + item.seatId.ToString();
                        string RLTimerCircleVIewId = "RLTimerCircle";
                        string txtPlayerTimerSecondsVIewId = "txtPlayerTimerSeconds";
                        string pbPlayerTimerGreenVIewId = "pbPlayerTimerGreen";
                        string pbPlayerTimerRedVIewId = "pbPlayerTimerRed";
                        RelativeLayout seatholder;
                        TextView txtPlayerTimerSeconds;
                        // GetIdentifier turns a resource name into its id at runtime and returns 0
                        // when no such name exists. In that case FindViewById finds nothing and
                        // the null check below skips the seat.
                        int seatholderID = mActivity.Resources.GetIdentifier(RLSeatHolderViewId, "id", mActivity.PackageName);
                        int RLTimerCircleID = mActivity.Resources.GetIdentifier(RLTimerCircleVIewId, "id", mActivity.PackageName);
                        int txtPlayerTimerSecondsID = mActivity.Resources.GetIdentifier(txtPlayerTimerSecondsVIewId, "id", mActivity.PackageName);                        
                        int pbPlayerTimerGreenID = mActivity.Resources.GetIdentifier(pbPlayerTimerGreenVIewId, "id", mActivity.PackageName);
                        int pbPlayerTimerRedID = mActivity.Resources.GetIdentifier(pbPlayerTimerRedVIewId, "id", mActivity.PackageName);

                        seatholder = (RelativeLayout)v.FindViewById<RelativeLayout>(seatholderID);
                        if (seatholder != null)
                        {
                            View RLTimerCircle = seatholder.FindViewById<RelativeLayout>(RLTimerCircleID);
                            txtPlayerTimerSeconds = seatholder.FindViewById<TextView>(txtPlayerTimerSecondsID);
                            // These assignments write the shared playerTurnTimerGreen and
                            // playerTurnTimerRed fields, so after the loop those fields refer to
                            // the bars of the last seat that was found.
                            playerTurnTimerGreen = seatholder.FindViewById<ProgressBar>(pbPlayerTimerGreenID);
                            playerTurnTimerRed = seatholder.FindViewById<ProgressBar>(pbPlayerTimerRedID);

                            // The circle is hidden here and then set to Gone a few lines below, so
                            // it ends up Gone. The red bar is Gone and the green bar is Invisible.
                            RLTimerCircle.Visibility = Android.Views.ViewStates.Invisible;
                            playerTurnTimerRed.Visibility = Android.Views.ViewStates.Gone;
                            playerTurnTimerGreen.Visibility = Android.Views.ViewStates.Invisible;


                            RLTimerCircle.Visibility = Android.Views.ViewStates.Gone;
                          // Setting both Max and Progress to 0 leaves each bar empty until the
                          // next turn sets a new range.
                          playerTurnTimerGreen.Max =0;
                          playerTurnTimerGreen.Progress = 0;
                            playerTurnTimerRed.Max = 0;
                            playerTurnTimerRed.Progress =0;
                            txtPlayerTimerSeconds.Text = "0";
                            txtPlayerTimerSeconds.Visibility = Android.Views.ViewStates.Invisible;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on any seat stops the loop, and the error is logged with the room
                // name.
                LogManager.WriteToFile(LogManager.LogTags.USERTURN,ex,CurrentViewModel.RoomName);
            }
        }
        /// <summary>
        /// Redraws the local player's turn countdown from CurrentViewModel.TurnTime. The work is
        /// posted to the UI thread so the method can be called from a timer callback. Nothing
        /// happens while turnTimerState is null.
        /// </summary>
        public void SelfTimerProgress()
        {
            try
            {
                mActivity.RunOnUiThread(() =>
                {
                    if (turnTimerState != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USERTURN,
                            "SelfTimerProgress",
                            "Updated self timer.",
                            CurrentViewModel.RoomName);
                        // The green and red bars and the text all take the same TurnTime value.
                        // The text is blank once TurnTime reaches 0 or less.
                        turnTimerState.progressBarGreen.Progress = CurrentViewModel.TurnTime;
                        turnTimerState.progressBarRed.Progress = CurrentViewModel.TurnTime;
                        turnTimerState.dispalyTextview.Text = CurrentViewModel.TurnTime > 0 ? CurrentViewModel.TurnTime.ToString() : string.Empty;
                        turnTimerState.dispalyTextview.SetTextColor(Color.Black);
                        turnTimerState.dispalyTextview.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                        // txtAlertTimer is optional. When it exists it mirrors the same countdown
                        // as the seat text.
                        if (txtAlertTimer != null)
                        {
                            txtAlertTimer.Text = CurrentViewModel.TurnTime > 0 ? CurrentViewModel.TurnTime.ToString() : string.Empty;
                        }

                        // The hurry-up sound plays only on a tick where TurnTime is exactly 5, not
                        // on every tick at or below 5.
                        if (CurrentViewModel.TurnTime == 5)
                        {
                            PlayAudio("HURRYUP");
                        }


                        // From 5 seconds down, the green bar is replaced by the red one. Nothing
                        // here switches them back; that is left to whatever starts the next turn.
                        if (CurrentViewModel.TurnTime <= 5)
                        {
                            myTurnTimeProgressGreen.Visibility = Android.Views.ViewStates.Gone;
                            myTurnTimeProgressRed.Visibility = Android.Views.ViewStates.Visible;
                        }

                        if (turnTimerState.seatHolder != null)
                        {
                            // Each tick toggles the seat background, so repeated calls make the
                            // seat blink once per tick.
                            HighlightSeatOnTurn(turnTimerState.seatHolder);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.USERTURN, ex, "SelfTimerProgress");
            }
        }

        /// <summary>
        /// Alternates the seat background between toDrawable and fromDrawable using the shared
        /// isSeatHighAnimation flag. Example: if the flag is false, this call sets fromDrawable and
        /// flips the flag to true, so the next call sets toDrawable.
        /// </summary>
        private void HighlightSeatOnTurn(LinearLayout llSeatHolder)
        {
            try
            {
                if(isSeatHighAnimation)
                {
                    llSeatHolder.Background = toDrawable;
                }
                else
                {
                    llSeatHolder.Background = fromDrawable;
                }

                isSeatHighAnimation = !isSeatHighAnimation;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.USERTURN, ex, "HighlightSeatOnTurn");
            }
        }
        #endregion
        #region Global declare
        #region textview Declare
        #endregion       

        #endregion

        /// <summary>
        /// Sends one action to the server through GameController, stops the game timer, and then
        /// resets the footer and the pre-action checkboxes on the UI thread. In this file, fold is
        /// sent as action 1 and check or call as action 0.
        /// </summary>
        private void SendActionCall(int action, double amount, int gameStateKey, string roomName,bool isActionAllIn=false)
        {
            try
            {
                GameController.Current.UserActionCall(action, amount, gameStateKey, roomName,isActionAllIn);

                // The timer is disposed and set to null so later code sees that no turn timer is
                // running.
                if (CurrentViewModel.GameTimer != null)
                {
                    CurrentViewModel.GameTimer.Dispose();
                    CurrentViewModel.GameTimer = null;
                }
                mActivity.RunOnUiThread(() =>
                {
                    // remove turn panel and set user panel
                    if ((CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT") ||
                        CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT")
                    {
                        footeruserturn.Visibility = Android.Views.ViewStates.Gone;
                        footerBasicOuter.Visibility = Android.Views.ViewStates.Visible;
                        footerBasic.Visibility = Android.Views.ViewStates.Gone;
                        llPostBBContainer.Visibility = Android.Views.ViewStates.Gone;
                        if (CurrentViewModel.IsSitOutModeActive == false)
                        {
                            llPostBB.Visibility = Android.Views.ViewStates.Invisible;
                            btnImBack.Visibility = Android.Views.ViewStates.Gone;
                        }
                        else
                        {
                            btnImBack.Visibility = Android.Views.ViewStates.Visible;
                        }
                    }                    
                    else
                    {
                        // On other tables, a normal action brings back the auto-action buttons.
                        // When isActionAllIn is true, the turn panel is removed instead.
                        if (isActionAllIn == false)
                        {
                            ShowAutoActionButtons();
                        }
                        else
                        {
                            RemoveUserTurnPanel();
                        }

                    }

                    // Both Selected and Checked are cleared on every pre-action box, so
                    // SendAutoactionRequest finds none of them set on the next turn.
                    chkCall.Selected = false;
                    chkCallAny.Selected = false;
                    chkFold.Selected = false;
                    chkCheck.Selected = false; 
                    chkCheckFold.Selected = false;
                    chkCall.Checked = false;
                    chkCallAny.Checked = false;
                    chkFold.Checked = false;
                    chkCheck.Checked = false;
                    chkCheckFold.Checked = false;
                    // TurnTime is set to zero and the self-timer views are cleared, so a late tick
                    // does not show the old countdown.
                    CurrentViewModel.TurnTime = 0;
                    // To remove self players seat timer.  
                    rlSelfTimer.Visibility = Android.Views.ViewStates.Gone;
                    myTurnTimeProgressGreen.Progress = 0;
                    myTurnTimeProgressRed.Progress = 0;
                    textviewStatus.Text = string.Empty;
                });

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.AUTO_ACTION_PANEL, ex, "SendActionCall");
            }
        }
        #region AUTO ACTION
        /// <summary>
        /// Picks the first checked auto action in this order: check, call any, check/fold (or the
        /// fold-to-bet setting), fold, call. It sends that action and returns true, or sends
        /// nothing and returns false when the chosen option no longer fits the betting.
        /// </summary>
        private bool SendAutoactionRequest()
        {
            int action = 0;
            double amount = 0;
            bool iscallreq = false;
            if (chkCheck.Checked == true)
            {
                // Check only applies when the highest bet this round equals what this player has
                // already put in. Example: max 100 and mine 100 sends a check with amount 0. Max
                // 200 and mine 100 sends nothing, so the player must act by hand.
                if (GetmaxCallAmount() == this.CurrentViewModel.myCurrentRoundPotAmount)
                {
                    action = 0;
                    amount = 0;
                    iscallreq = true;
                }
                else
                {
                    iscallreq = false;
                }
            }
            else if (chkCallAny.Checked == true)
            {
                action = 0;
                // Call any sends the current call amount, whatever its size.
                amount = CurrentViewModel.playerActionChoice.callAmountDecimal;
                iscallreq = true;
            }
            else if (chkCheckFold.Checked == true || CurrentViewModel.isFoldToBetChecked)
            {
                if (GetmaxCallAmount() == this.CurrentViewModel.myCurrentRoundPotAmount)
                {
                    action = 0;
                    amount = 0;
                    iscallreq = true;
                }
                else
                {
                    action = 1;
                    amount = 0;
                    iscallreq = true;
                }
            }
            else if (chkFold.Checked == true)
            {
                action = 1;
                amount = 0;
                iscallreq = true;
            }
            else if (chkCall.Checked == true)
            {
                // Call is sent only if the offered call amount still equals max bet minus this
                // player's round contribution. Example: max 200 and mine 50 needs a call amount of
                // exactly 150. If a raise changed it, nothing is sent.
                if (CurrentViewModel.playerActionChoice.callAmountDecimal != (GetmaxCallAmount() - CurrentViewModel.myCurrentRoundPotAmount))
                {
                    iscallreq = false;
                }
                else
                {
                    action = 0;
                    amount = CurrentViewModel.playerActionChoice.callAmountDecimal;
                    iscallreq = true;
                }
            }

            if (iscallreq == true)
            {
                // isActionAllIn is passed as true, so on non-tournament tables SendActionCall
                // removes the turn panel instead of showing the auto-action buttons again.
                SendActionCall(action, amount, CurrentViewModel.GameStateKey, ROOMNAME,true);
                CurrentViewModel.IsCheckFolChecked = false;
                
            }
            // IsAutoAction is cleared whether or not an action went out.
            CurrentViewModel.IsAutoAction = false;

            return iscallreq;
        }        

        #endregion        

        /// <summary>
        /// Syncs the settings menu with the view model on the UI thread. Leaving the seat is
        /// disabled while a winner is being shown and the player is seated. Fold-to-bet follows the
        /// model's checked flag unless it is disabled.
        /// </summary>
        public void EnableAndDisableFoldToBet()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel != null)
                    {
                        if (CurrentViewModel.IsWinnerExecuting && CurrentViewModel.IsTakeSeat)
                        {
                            leaveSeatSetting.isEnabled = false;
                        }
                        else
                        {
                            leaveSeatSetting.isEnabled = true;
                        }

                        foldToBetSetting.isChecked = CurrentViewModel.isFoldToBetChecked;
                        if (!CurrentViewModel.isFoldToBetEnabled)
                        {
                            // When fold-to-bet is disabled, the model flag is also cleared, so
                            // SendAutoactionRequest can no longer fold because of it.
                            CurrentViewModel.isFoldToBetChecked = false;
                            foldToBetSetting.isChecked = false;
                            foldToBetSetting.isEnabled = false;
                        }
                        else
                        {
                            foldToBetSetting.isEnabled = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.FOOTER_VIEW, ex, "EnableAndDisableFoldToBet");
                }
            });
        }
        /// <summary>
        /// Toggles posting the big blind. The server call, the IsPostBB flag, the seat's money text
        /// and the hint message all switch together.
        /// </summary>
        private void chkPostBB_Click(object sender, EventArgs e)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.POSTBB,
                        "chkPostBB_Click",
                        "Checked:" + chkPostBB.Checked.ToString(),
                        this.CurrentViewModel.RoomName);
                    if (chkPostBB.Checked)
                    {
                        GameController.Current.SendPostBB(ROOMNAME, true);
                        // IsPostBB is set to false when posting is switched on, and to true in the
                        // branch below.
                        this.CurrentViewModel.IsPostBB = false;
                        ShowActivePostBB();

                        // The player's own seat holder is found by seat number, as in
                        // RemoveOtherPlayerTimer. seatMoney holds the resource name of the money
                        // text inside it.
                        int mySeatId = GetSeatId(GlobalApp.Current.GetMyPlayerId);
                        if (mySeatId > 0)
                        {
                            string RLSeatHolderViewId = "RLSeatHolder" + mySeatId.ToString();
                            RelativeLayout seatholder;
                            int seatholderID = mActivity.Resources.GetIdentifier(RLSeatHolderViewId, "id", mActivity.PackageName);
                            seatholder = (RelativeLayout)v.FindViewById<RelativeLayout>(seatholderID);
                            if (seatholder != null)
                            {
                                int txtCurrentMoney_ID = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                                var currentMoneyTxt = seatholder.FindViewById<TextView>(txtCurrentMoney_ID);
                                // The seat shows the chips left, formatted for decimal or
                                // whole-number tables.
                                currentMoneyTxt.Text = Convert.ToString(GetMyChipsLeft().ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable));
                            }
                        }
                        txtautopostbbmsg.Text = MsgConstant.PostBBUnCheckMsg;
                    }
                    else
                    {
                        GameController.Current.SendPostBB(ROOMNAME, false);
                        this.CurrentViewModel.IsPostBB = true;

                        LogManager.WriteToFile(LogManager.LogTags.POSTBB,
                            "chkPostBB_Click",
                            "Hide postbb next hand msg",
                            this.CurrentViewModel.RoomName);
                        // Turning the option off hides the next-hand post message, and the seat
                        // money text shows "Wait BB" instead.
                        txtPostBBMessageInNextHand.Visibility = Android.Views.ViewStates.Invisible;

                        int mySeatId = GetSeatId(GlobalApp.Current.GetMyPlayerId);
                        if (mySeatId > 0)
                        {
                            string RLSeatHolderViewId = "RLSeatHolder" + mySeatId.ToString();
                            RelativeLayout seatholder;
                            int seatholderID = mActivity.Resources.GetIdentifier(RLSeatHolderViewId, "id", mActivity.PackageName);
                            seatholder = (RelativeLayout)v.FindViewById<RelativeLayout>(seatholderID);
                            if (seatholder != null)
                            {
                                int txtCurrentMoney_ID = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                                var currentMoneyTxt = seatholder.FindViewById<TextView>(txtCurrentMoney_ID);
                                currentMoneyTxt.Text = "Wait BB";
                            }
                        }
                        txtautopostbbmsg.Text = MsgConstant.PostBBCheckMsg;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.POSTBB, ex, "chkPostBB_Click");
                }
            });
        }

        /// <summary>
        /// Acts automatically for a sat-out tournament player. It folds when there is anything to
        /// call and checks when the amount is 0. A negative amount sends nothing.
        /// </summary>
        private void SendActionCallOnMttSitOutMode(double AmountToCall)
        {
            if (AmountToCall > 0)
            {
                SendActionCall(1, 0, CurrentViewModel.GameStateKey, ROOMNAME);
            }
            else if (AmountToCall == 0)
            {
                SendActionCall(0, 0, CurrentViewModel.GameStateKey, ROOMNAME);
            }
        }

       

        private void btnFinalAddOn_Click(object sender, EventArgs e)
        {
            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO,
                        "OnRebuyChipInfo",
                        "btnFinalAddOn_Click",
                        this.CurrentViewModel.RoomName);

            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO,
                                    "OnRebuyChipInfo",
                                    "Set IsAddOnCancelled:false",
                                    this.CurrentViewModel.RoomName);
            // The cancelled flag is cleared and the button hidden before the request is sent, so
            // the button cannot be pressed again while the request is pending.
            CurrentViewModel.IsAddOnCancelled = false;
            CurrentViewModel.ShowFinalAddOnButton = false;
            GameController.Current.SendFinalAddOnRequest(ROOMNAME);

        }

        private void btnImBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing while the connection state has no own-player data.
                if (!ConnectionState.IsMySelfNull)
                {
                    HidePreviousToastMsg();
                    // A player who is not eliminated just leaves sit-out. An eliminated player
                    // instead goes through an account request with IsTopUpRequest set and
                    // TopUp_Clicked cleared.
                    if (!CurrentViewModel.IsSitoutEliminated)
                    {
                        GameController.Current.PostSitOut(false, false, ROOMNAME);
                    }
                    else
                    {
                        CurrentViewModel.IsTopUpRequest = true;
                        CurrentViewModel.TopUp_Clicked = false;
                        SendAccountRequest();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.FOOTER_VIEW, ex, "btnImBack_Click");
            }
        }

        /// <summary>
        /// Each pre-action click marks an auto action as chosen and unchecks the other four boxes,
        /// so these handlers leave at most one option checked.
        /// </summary>
        private void ChkCall_Click(object sender, EventArgs e)
        {
            CurrentViewModel.IsAutoAction = true;

            chkCheckFold.Checked = false;
            chkCallAny.Checked = false;
            chkCheck.Checked = false;
            chkFold.Checked = false;
            SetPopUpContentHolder();
        }

        private void ChkFold_Click(object sender, EventArgs e)
        {
            CurrentViewModel.IsAutoAction = true;

            mActivity.RunOnUiThread(() =>
            {
                chkCall.Checked = false;
                chkCallAny.Checked = false;
                chkCheckFold.Checked = false;
                chkCheck.Checked = false;
                SetPopUpContentHolder();
            });
        }
        private void chkCheckFold_Click(object sender, EventArgs e)
        {
            CurrentViewModel.IsAutoAction = true;
            // IsCheckFolChecked is set here and is cleared again by SendAutoactionRequest once an
            // auto action has been sent.
            CurrentViewModel.IsCheckFolChecked = true;

            mActivity.RunOnUiThread(() =>
            {
                chkCall.Checked = false;
                chkCallAny.Checked = false;
                chkFold.Checked = false;
                chkCheck.Checked = false;
                SetPopUpContentHolder();
            });
        }

        private void chkCallAny_Click(object sender, EventArgs e)
        {
            CurrentViewModel.IsAutoAction = true;

            mActivity.RunOnUiThread(() =>
            {
                chkCall.Checked = false;
                chkFold.Checked = false;
                chkCheckFold.Checked = false;
                chkCheck.Checked = false;
                SetPopUpContentHolder();
            });
        }
        private void chkCheck_Click(object sender, EventArgs e)
        {
            CurrentViewModel.IsAutoAction = true;

            mActivity.RunOnUiThread(() =>
            {
                chkCall.Checked = false;
                chkCallAny.Checked = false;
                chkCheckFold.Checked = false;
                chkFold.Checked = false;
                SetPopUpContentHolder();
            });
        }

        /// <summary>
        /// A direct call sends action 0 with the current call amount. The room name comes from
        /// CurrentViewModel.RoomName, not ROOMNAME.
        /// </summary>
        private void btnCall_Click(object sender, EventArgs e)
        {
            SendActionCall(0, CurrentViewModel.playerActionChoice.callAmountDecimal, CurrentViewModel.GameStateKey, CurrentViewModel.RoomName);
        }

        #region Keypad
        /// <summary>
        /// Opens or closes the raise keypad. Any current text is kept in tempKeyPadValue, and the
        /// entry and manualKeypadEntry are cleared.
        /// </summary>
        private void txtKeypadEntry_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtKeypadEntry.Text.ToString().Length > 0)
                {
                    tempKeyPadValue = txtKeypadEntry.Text.ToString();
                }

                CurrentViewModel.manualKeypadEntry = 0;
                txtKeypadEntry.Text = string.Empty;
                // When closing, the entry has just been emptied, so the saved text is always put
                // back. When opening, the entry stays empty so typing starts fresh.
                if (llKeypad.Visibility == ViewStates.Visible)
                {
                    if (txtKeypadEntry.Text.ToString().Length == 0)
                    {
                        txtKeypadEntry.Text = tempKeyPadValue;
                    }
                    llKeypad.Visibility = ViewStates.Gone;
                }
                else
                {
                    llKeypad.Visibility = ViewStates.Visible;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "txtKeypadEntry");
            }
        }
        /// <summary>
        /// Appends the tapped key's text to the entry and checks the result against the raise
        /// range. Example with raiseTo 20 and raiseToHigh 500: typing 6, 0, 0 shows 6 in red, 60 in
        /// white, and then 600 is replaced by 500.
        /// </summary>
        private void txtKeypadButton_Click(object sender, EventArgs e)
        {
            try
            {
                var button = (TextView)sender;
                double raiseAmt = 0;

                txtKeypadEntry.Text = txtKeypadEntry.Text + button.Text;

                //Remove decimal pattern "..".
                if(CurrentViewModel.roomInfo.isDecimalTable)
                {
                    // On decimal tables, extra dots are dropped and the fraction is cut to two
                    // digits before parsing.
                    txtKeypadEntry.Text = RemoveMultipleDecimal(txtKeypadEntry.Text);
                }

                //Validate raise amount on Txt change
                if (!string.IsNullOrEmpty(txtKeypadEntry.Text))
                {
                    if (CurrentViewModel.roomInfo.isDecimalTable)
                    {
                        txtKeypadEntry.Text = DecimalCountConstraint(txtKeypadEntry.Text);
                    }

                    // If parsing fails, raiseAmt stays 0, which falls below raiseTo and shows red.
                    double.TryParse(txtKeypadEntry.Text, out raiseAmt);
                    if (raiseAmt >= CurrentViewModel.raiseTo & raiseAmt <= CurrentViewModel.raiseToHigh)
                    {
                        txtKeypadEntry.SetTextColor(Color.White);
                    }
                    else if (raiseAmt > CurrentViewModel.raiseToHigh)
                    {
                        txtKeypadEntry.SetTextColor(Color.White);
                        // A value above the maximum is replaced by the maximum, rounded to two
                        // places and formatted, and that maximum is stored as the amount.
                        txtKeypadEntry.Text = Math.Round(CurrentViewModel.raiseToHigh, 2).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                        raiseAmt = CurrentViewModel.raiseToHigh;
                    }
                    else
                    {
                        // A value below the minimum stays in red but is still stored in
                        // manualKeypadEntry. imgKeypadOk_Click raises it to raiseTo when the entry
                        // is confirmed.
                        txtKeypadEntry.SetTextColor(Color.Red);
                    }
                }
                CurrentViewModel.manualKeypadEntry = raiseAmt;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "txtKeypadButton_Click");
            }
        }

        /// <summary>
        /// Keeps only the text up to the second dot. Example: "1.2.3" becomes "1.2". Strings with
        /// at most one dot are returned unchanged.
        /// </summary>
        private string RemoveMultipleDecimal(string decimalString)
        {
            string[] strdecimalCountConstraint = decimalString.Split(".", StringSplitOptions.None);
            if (strdecimalCountConstraint.Length > 2)
            {
                return  strdecimalCountConstraint[0] + "." +  strdecimalCountConstraint[1];
            }
            return decimalString;
        }


        /// <summary>
        /// On decimal tables, cuts the fraction to two digits, for example "12.345" to "12.34". A
        /// bare leading dot gets a zero in front, so typing "." first gives "0.".
        /// </summary>
        private string DecimalCountConstraint(string raiseText)
        {
            if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable && raiseText.Contains("."))
            {
                string[] strdecimalCountConstraint = raiseText.Split(".", StringSplitOptions.None);
                if (!string.IsNullOrEmpty(strdecimalCountConstraint[1]) && strdecimalCountConstraint[1].Length > 2)
                {
                    strdecimalCountConstraint[0] = string.IsNullOrEmpty(strdecimalCountConstraint[0]) ? "0" : strdecimalCountConstraint[0];
                    return strdecimalCountConstraint[0] + "." + strdecimalCountConstraint[1].Substring(0, 2);
                }
                else if (string.IsNullOrEmpty(strdecimalCountConstraint[0]))
                {
                    strdecimalCountConstraint[0] = string.IsNullOrEmpty(strdecimalCountConstraint[0]) ? "0" : strdecimalCountConstraint[0];                    
                    raiseText = strdecimalCountConstraint[0] + ".";
                }
            }
            return raiseText;
        }

        /// <summary>
        /// Pads a one-digit fraction to two digits and drops a trailing dot before the entry is
        /// confirmed. Example: "12.5" becomes "12.50" and "12." becomes "12".
        /// </summary>
        private string LastZeroAdd(string raiseText)
        {
            if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable && raiseText.Contains("."))
            {
                string[] strdecimalCountConstraint = raiseText.Split(".", StringSplitOptions.None);
                if (strdecimalCountConstraint[1].Length.Equals(1))
                {                    
                    return  strdecimalCountConstraint[0] + "." + strdecimalCountConstraint[1] + "0";
                }
                else if (string.IsNullOrEmpty(strdecimalCountConstraint[1]))
                {                    
                    return strdecimalCountConstraint[0];
                }
            }
            return raiseText;
        }


        /// <summary>
        /// Confirms the keypad entry and moves seekBarAllin to match. An empty entry restores the
        /// saved text and clears manualKeypadEntry. The keypad is hidden in every case.
        /// </summary>
        private void imgKeypadOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(txtKeypadEntry.Text))
                {
                    // Records a "NumberPadClick" analytics event through the app's AppsFlyer
                    // registration.
                    GlobalApp.Current.RegisterAppsFlyerEvent("NumberPadClick", Context);
                    double raiseAmt = 0;

                    if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
                    {
                        txtKeypadEntry.Text = LastZeroAdd(txtKeypadEntry.Text);                        
                    }
                    double.TryParse(txtKeypadEntry.Text, out raiseAmt);

                    if (raiseAmt >= CurrentViewModel.raiseTo & raiseAmt <= CurrentViewModel.raiseToHigh)
                    {
                        if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
                        {
                            txtKeypadEntry.Text = raiseAmt.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                            // Seek bar progress is the amount above the minimum raise. Example:
                            // raiseTo 20 and an amount of 60 give progress 40. Decimal tables
                            // convert this through getConvertedFloatIntoIntValue.
                            seekBarAllin.Progress = ((float)(raiseAmt - CurrentViewModel.raiseTo)).getConvertedFloatIntoIntValue();
                        }
                        else
                        {
                            seekBarAllin.Progress = (int)(raiseAmt - CurrentViewModel.raiseTo);
                        }

                        // When the amount is exactly raiseToHigh, progress is set again from the
                        // full amount, not from its offset above raiseTo. It is set to 0 when that
                        // amount is not positive.
                        if (raiseAmt == CurrentViewModel.raiseToHigh)
                        {
                            if (raiseAmt > 0)
                            {
                                if (CurrentViewModel.roomInfo.isDecimalTable)
                                {
                                    seekBarAllin.Progress = ((float)raiseAmt).getConvertedFloatIntoIntValue();
                                }
                                else
                                {
                                    seekBarAllin.Progress = (int)raiseAmt;
                                }
                            }
                            else
                            {
                                seekBarAllin.Progress = 0;
                            }
                        }
                    }
                    else if (raiseAmt > CurrentViewModel.raiseToHigh)
                    {
                        // An amount above the maximum moves the seek bar to its end.
                        seekBarAllin.Progress = seekBarAllin.Max;
                    }
                    else
                    {
                        // An amount below the minimum is replaced by raiseTo, shown in white, and
                        // the seek bar goes back to 0.
                        raiseAmt = CurrentViewModel.raiseTo;
                        txtKeypadEntry.Text = Math.Round(CurrentViewModel.raiseTo, 2).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                        txtKeypadEntry.SetTextColor(Color.White);
                        seekBarAllin.Progress = 0;
                    }
                    CurrentViewModel.manualKeypadEntry = raiseAmt;
                }
                else
                {
                    if (txtKeypadEntry.Text.ToString().Length == 0)
                    {
                        txtKeypadEntry.Text = tempKeyPadValue;
                    }
                    else
                    {
                        txtKeypadEntry.Text = Math.Round(CurrentViewModel.raiseTo, 2).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    }
                    txtKeypadEntry.SetTextColor(Color.White);
                    CurrentViewModel.manualKeypadEntry = 0;
                }
                llKeypad.Visibility = ViewStates.Gone;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "imgKeypadOk_Click");
            }
        }

        /// <summary>
        /// Deletes the last typed character and checks the rest against the raise range in the same
        /// way as a key press, but without the decimal clean-up. When the entry becomes empty,
        /// manualKeypadEntry returns to 0.
        /// </summary>
        private void imgKeypadBack_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtKeypadEntry.Text.Length > 0)
                {
                    txtKeypadEntry.Text = txtKeypadEntry.Text.Substring(0, txtKeypadEntry.Text.Length - 1);
                }

                double raiseAmt = 0;
                //Revalidate raise amount on Txt change
                if (!string.IsNullOrEmpty(txtKeypadEntry.Text))
                {
                    double.TryParse(txtKeypadEntry.Text, out raiseAmt);
                    if (raiseAmt >= CurrentViewModel.raiseTo & raiseAmt <= CurrentViewModel.raiseToHigh)
                    {
                        txtKeypadEntry.SetTextColor(Color.White);
                    }
                    else if (raiseAmt > CurrentViewModel.raiseToHigh)
                    {
                        txtKeypadEntry.SetTextColor(Color.White);
                        txtKeypadEntry.Text = Math.Round(CurrentViewModel.raiseToHigh, 2).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                        raiseAmt = CurrentViewModel.raiseToHigh;
                    }
                    else
                    {
                        txtKeypadEntry.SetTextColor(Color.Red);
                    }
                }
                CurrentViewModel.manualKeypadEntry = raiseAmt;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "imgKeypadBack_Click");
            }
        }
        #endregion
        /// <summary>
        /// Set tournament Bounty called out
        /// </summary>
        private void showBountyAmountCallOut(object sender, EventArgs e)
        {
            // Toggles the bounty callout. It opens only while none of the rebuy timer, the final
            // add-on message and the admin message is visible. The invisible click catcher is
            // shown and hidden along with it.
            if (layoutBountyAmount.Visibility == ViewStates.Visible)
            {
                layoutBountyAmount.Visibility = ViewStates.Invisible;
                BountCounterVirtualClickListner.Visibility = ViewStates.Gone;
            }
            else if (txtRebuyTimerLeft.Visibility != ViewStates.Visible &&
                     txtFinalAddOnRunningOnAnotherTableMsg.Visibility != ViewStates.Visible &&
                     txtAdminMsg.Visibility != ViewStates.Visible)
            {
                layoutBountyAmount.Visibility = ViewStates.Visible;
                BountCounterVirtualClickListner.Visibility = ViewStates.Visible;
            }
        }
        private void llKeypad_Click(object sender, EventArgs e)
        {
            // Tapping the keypad background closes the keypad and discards the typed amount.
            CloseKeyPadPopup();
        }

        /// <summary>
        /// Resets the entry to the minimum raise in white, clears manualKeypadEntry and hides the
        /// keypad. It runs on the UI thread and skips the reset when either view is null.
        /// </summary>
        void CloseKeyPadPopup()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (txtKeypadEntry != null && llKeypad != null)
                    {
                        txtKeypadEntry.SetTextColor(Color.White);
                        txtKeypadEntry.Text = Math.Round(CurrentViewModel.raiseTo, 2).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                        CurrentViewModel.manualKeypadEntry = 0;
                        llKeypad.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "CloseKeyPadPopup");
                }

            });
        }
    }
}
