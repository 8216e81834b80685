/*
 * Drives several parts of the game screen: the hand-challenge toast (joining a challenge table,
 * showing and closing the toast, resetting the hand count), the table theme, the raise shortcut
 * buttons, the player's own turn timer and turn action panel, and a delayed reset of a seat's name
 * and money labels. The methods share the root view v, mActivity, CurrentViewModel, the
 * handChallengeToastPopUp field and GlobalApp.Current state, and most of them marshal their view
 * work onto the UI thread. HandChallengeConnection calls the challenge API, and its callback shows
 * the toast through CallHandChallengeToast. ManageUserTurnPanel calls EnableUserPotButton before
 * DisableUserPotButton, so the shortcut buttons are first reset and then selectively greyed out.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Android;
using Android.App;
using Android.Runtime;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Newtonsoft.Json;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Controllers.Popups;
using MonoPoker.Utilities;
using static Android.AccessibilityServices.AccessibilityService;
using MonoPoker.Network;
using Android.Support.V4.App;
using static Android.Widget.SeekBar;
using Android.Media;
using MonoPoker.Helpers;

namespace MonoPoker.Fragments
{
    public partial class GameFragment: Android.Support.V4.App.Fragment ,IOnSeekBarChangeListener
    {
        #region HandChallenge 

        /// <summary>
        /// Joins the table for the given config directly while fewer rooms are open than
        /// RoomJoinLimit. At the limit, a seated player gets an alert and stays put; otherwise the
        /// current room is exited first. A null OpenGames list also takes the at-limit branch.
        /// Exceptions are written to the hand-challenge log and not rethrown.
        /// </summary>
        private void JoinTableHandChallenge(int configid)
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count < GlobalApp.Current.RoomJoinLimit)
                {
                    CallRoomJoin(configid);
                }
                else
                {
                    // A player who has taken a seat is never pulled out. ForcedJoin is cleared and
                    // the join button is turned back on so the player can try again later.
                    if (CurrentViewModel != null && CurrentViewModel.IsTakeSeat)
                    {
                        ShowAlertBox("INFO", MsgConstant.maxRoomJoinMsg, "ok", -1);
                        GlobalApp.Current.ForcedJoin = false;
                        SetJoinTableButton(true);
                        return;
                    }
                    // Invokes the exit button handler directly with a null sender and null args
                    // before sending the new join request.
                    btnHdExitRoom_Click(null, null);
                    CallRoomJoin(configid);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.HAND_CHALLENGE, ex, "Room:BtnJoinSimilar_TouchUpInside 3");
            }
        }
        /// <summary>
        /// Sends the join request for the config id, sets ForcedJoin, and clears ForcedBuyInForm on
        /// every open room. It then logs AppsFlyer and Google Analytics events tagged with the
        /// challenge's lid, so handChallengeStatus and its ldata must be non-null here.
        /// </summary>
        void CallRoomJoin(int configid)
        {
            LobbyController.Current.SendJoinRequestonConfig(configid);
            GlobalApp.Current.ForcedJoin = true;
            foreach (var room in GlobalApp.Current.OpenGames)
            {
                room.model.ForcedBuyInForm = false;
            }
            GlobalApp.Current.RegisterAppsFlyerEvent("Contest_Join_Contest_List_GA _Toast_" + GlobalApp.Current.handChallengeStatus.ldata.lid, GameApplication.Current.ApplicationContext);
            GlobalApp.Current.RegisterGoogleAnalyticsEvent(" Contest Join", "Contest List, GA Toast", GlobalApp.Current.handChallengeStatus.ldata.lid);
        }
        /// <summary>
        /// Does nothing unless both a view model and a toast popup exist. With animation, the
        /// content slides 500 units along X over 400 ms, and the removal runs only in the
        /// animation-end callback. Without animation, it is removed at once.
        /// </summary>
        internal void CloseHandChallengeToast(bool withAnimation = true)
        {
            try
            {
                if (CurrentViewModel != null && handChallengeToastPopUp != null)
                {
                    if (withAnimation)
                    {
                        AnimatorListener al = new AnimatorListener(Context);
                        al.AnimationEnd += (object sender, AnimatorEventArgs e) =>
                        {
                            _CloseHandChallengeToast();
                        };
                        handChallengeToastPopUp.ContentView.Animate().TranslationX(500f).SetDuration(400).SetListener(al);
                    }
                    else
                    {
                        _CloseHandChallengeToast();
                    }

                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.HAND_CHALLENGE, ex, "CloseHandChallengeToast");
            }

        }
        /// <summary>
        /// Does the actual teardown. It removes the popup's content view from the
        /// rootHandChallengeToast container, disposes the popup and nulls the field, then hides the
        /// container. The container is hidden even when there was no popup, and nothing happens if
        /// the root view v is null.
        /// </summary>
        void _CloseHandChallengeToast()
        {
            try
            {
                if (v != null)
                {
                    RelativeLayout rootHandChallengeToast = v.FindViewById<RelativeLayout>(Resource.Id.rootHandChallengeToast);
                    if (CurrentViewModel != null && handChallengeToastPopUp != null)
                    {
                        if (handChallengeToastPopUp.ContentView != null && rootHandChallengeToast != null)
                            rootHandChallengeToast.RemoveView(handChallengeToastPopUp.ContentView);

                        // Detaches the close callback before disposing, so nothing can invoke it
                        // through this popup afterwards.
                        handChallengeToastPopUp.CloseAction = null;
                        handChallengeToastPopUp?.Dispose();
                        // Clearing the field makes the guards in CloseHandChallengeToast and here
                        // fail on a later call. A second call then only hides the container.
                        handChallengeToastPopUp = null;
                    }
                    if (rootHandChallengeToast != null)
                    {
                        rootHandChallengeToast.Visibility = ViewStates.Gone;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.HAND_CHALLENGE, ex, "_CloseHandChallengeToast");
            }
        }
        /// <summary>
        /// Runs on the UI thread. It clears the view model's hand-count data, hides the join-table
        /// button and the hand-count layout, and closes the toast without animation.
        /// </summary>
        public void ResetHandCount()
        {
            mActivity.RunOnUiThread(() =>
             {
                 try
                 {
                     CurrentViewModel?.ResetHandCountData();
                     RLJoinTablebtn.Visibility = ViewStates.Gone;
                     handcountLL.Visibility = ViewStates.Gone;
                     _CloseHandChallengeToast();
                 }
                 catch (Exception ex)
                 {
                     LogManager.WriteToFile(LogManager.LogTags.HAND_CHALLENGE, ex, "ResetHandCount");
                 }
             });
        }

        /// <summary>
        /// The challenge API is requested only while calledHandChallengeApi is false, and that flag
        /// is set only inside the response callback. A second call made before the response arrives
        /// therefore requests again. Once the flag is set, the toast is re-shown only when
        /// UserVisibleHint has no value; if the hint has a value, nothing happens.
        /// </summary>
        public void HandChallengeConnection()
        {
            if (CurrentViewModel.calledHandChallengeApi)
            {
                if (!CurrentViewModel.UserVisibleHint.HasValue)
                {
                    CallHandChallengeToast(true, true);
                    return;
                }
            }
            if (!CurrentViewModel.calledHandChallengeApi)
            {
                // The variant defaults to ringVariant. For example, gameType "STT" with an empty
                // ringVariant sends "STT", while any other game type sends its ringVariant
                // unchanged.
                string variant = CurrentViewModel.roomInfo.ringVariant;
                if (CurrentViewModel.roomInfo.gameType.Equals("STT") && CurrentViewModel.roomInfo.ringVariant.Equals(string.Empty))
                {
                    variant = CurrentViewModel.roomInfo.gameType;
                }
                // The callback marks the API as called and then shows the toast with animation and
                // isnewdata true. The request also carries the room name, big blind and game
                // config id.
                LobbyController.Current.HandChallengeApi(() =>
                {
                    CurrentViewModel.calledHandChallengeApi = true;
                    CallHandChallengeToast(true, true, true);
                }, CurrentViewModel.RoomName, variant, CurrentViewModel.roomInfo.bigBlindDecimal, CurrentViewModel.gameConfigID);
            }
        }
        /// <summary>
        /// All work is posted to the UI thread. The toast is shown only when challenge status
        /// exists, visible is true and the root view is set. When the status is null, the hand
        /// count is reset, whatever visible is. With a status present but visible false, nothing
        /// changes. Exceptions are logged under the "UserVisibleHint" label.
        /// </summary>
        public void CallHandChallengeToast(bool visible, bool withAnimation = true, bool isnewdata = false)
        {
            try
            {
                mActivity.RunOnUiThread(() =>
                {
                    if (GlobalApp.Current.handChallengeStatus != null && visible && v != null)
                    {
                        if (v.FindViewById<RelativeLayout>(Resource.Id.rootHandChallengeToast) != null)
                        {
                            ShowHandChallengeToast(withAnimation, isnewdata);
                        }
                        else
                        {
                            // If the toast container is not yet found in the layout, the show is
                            // retried once after 250 ms. The Handler is created on the UI thread,
                            // so the delayed call also runs there, and the container is not
                            // re-checked before showing.
                            new Handler().PostDelayed(() =>
                            {
                                ShowHandChallengeToast(withAnimation, isnewdata);
                            }, 250);
                        }

                    }
                    else
                    {
                        if (GlobalApp.Current.handChallengeStatus == null)
                        {
                            CurrentViewModel.ResetHandCountData();
                            // ResetHandCount calls ResetHandCountData again on the UI thread, then
                            // hides the join button, hand-count layout and toast.
                            ResetHandCount();
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.HAND_CHALLENGE, ex, "UserVisibleHint");
            }
        }


        #endregion

        /// <summary>
        /// Hands the theme, the final-table flag and the user's final-table preference to
        /// LobbyController.SetTheme, which applies them to RLGameAreaBg on the UI thread. Nothing
        /// runs if mActivity is null.
        /// </summary>
        internal void SetTableTheme()
        {
            mActivity?.RunOnUiThread(() =>
            {
                LobbyController.Current.SetTheme(CurrentViewModel.tableTheme, CurrentViewModel.isFinalTable, UserPrefrences.IsFinalTabelChecked, pref, mActivity, RLGameAreaBg);
            });
        }

        /// <summary>
        /// Greys out raise shortcut buttons that cannot be used; buttons whose text reads "MAX" are
        /// never disabled here. Indexes 0 to 3 of ActionPanelButtonAmount map to txtFtHalf,
        /// txtFtQtr, txtFtPot and imgAllin, the same order EnableUserPotButton uses for the texts.
        /// </summary>
        private void DisableUserPotButton(double raiseToLow, double raiseToHigh)
        {
            // The call amount counts callAmountDecimal twice on top of the total pot. For example,
            // a pot of 300 with 100 to call gives 500.
            double callAmt = CurrentViewModel.playerActionChoice.totalPotAmountDecimal + CurrentViewModel.playerActionChoice.callAmountDecimal + CurrentViewModel.playerActionChoice.callAmountDecimal;
            double MyChipsLeft = GetMyChipsLeft();

            // Below 1, for example with an empty pot and nothing to call, all four shortcut
            // buttons are disabled.
            if (callAmt < 1)
            {
                if (txtFtPot.Text.ToUpper() != "MAX")
                {
                    txtFtPot.Enabled = false;
                    txtFtPot.SetTextColor(Color.ParseColor("#666666"));
                }
                if (txtFtQtr.Text.ToUpper() != "MAX")
                {
                    txtFtQtr.Enabled = false;
                    txtFtQtr.SetTextColor(Color.ParseColor("#666666"));
                }
                if (txtFtHalf.Text.ToUpper() != "MAX")
                {
                    txtFtHalf.Enabled = false;
                    txtFtHalf.SetTextColor(Color.ParseColor("#666666"));
                }


                if (imgAllin.Text.ToUpper() != "MAX")
                {
                    imgAllin.Enabled = false;
                    imgAllin.SetTextColor(Color.ParseColor("#666666"));
                }


            }
            else
            {
                // A button is disabled when its amount plus the minimum raise exceeds the chips
                // left. For example, 500 chips, raiseToLow 100 and an amount of 450 gives 550, so
                // it is disabled. The second test is true only when the amount itself is negative.
                if (MyChipsLeft < ActionPanelButtonAmount[0] + raiseToLow || (ActionPanelButtonAmount[0] + raiseToLow) < raiseToLow)
                {
                    if (txtFtHalf.Text.ToUpper() != "MAX") { txtFtHalf.Enabled = false; txtFtHalf.SetTextColor(Color.ParseColor("#666666")); }
                }
                if (MyChipsLeft < ActionPanelButtonAmount[1] + raiseToLow || (ActionPanelButtonAmount[1] + raiseToLow) < raiseToLow)
                {
                    if (txtFtQtr.Text.ToUpper() != "MAX")
                    {
                        txtFtQtr.Enabled = false; txtFtQtr.SetTextColor(Color.ParseColor("#666666"));
                    }
                }
                if (MyChipsLeft < ActionPanelButtonAmount[2] + raiseToLow || (ActionPanelButtonAmount[2] + raiseToLow) < raiseToLow)
                {
                    if (txtFtPot.Text.ToUpper() != "MAX")
                    {
                        txtFtPot.Enabled = false; txtFtPot.SetTextColor(Color.ParseColor("#666666"));
                    }
                }

                if (MyChipsLeft < ActionPanelButtonAmount[3] + raiseToLow || (ActionPanelButtonAmount[3] + raiseToLow) < raiseToLow)
                {
                    if (imgAllin.Text.ToUpper() != "MAX")
                    {
                        imgAllin.Enabled = false; imgAllin.SetTextColor(Color.ParseColor("#666666"));
                    }
                }
            }
        }

        /// <summary>
        /// Restores the four shortcut labels from ActionPanelButtonText and enables all four in
        /// white. DisableUserPotButton only ever disables buttons, so this reset has to come first,
        /// or a button greyed on an earlier turn would stay greyed.
        /// </summary>
        private void EnableUserPotButton(double raiseToLow, double raiseToHigh)
        {
            txtFtHalf.Text = ActionPanelButtonText[0];
            txtFtQtr.Text = ActionPanelButtonText[1];
            txtFtPot.Text = ActionPanelButtonText[2];
            imgAllin.Text = ActionPanelButtonText[3];
            txtFtHalf.Enabled = true;
            txtFtHalf.SetTextColor(Color.ParseColor("#ffffff"));
            txtFtQtr.Enabled = true;
            txtFtQtr.SetTextColor(Color.ParseColor("#ffffff"));
            txtFtPot.Enabled = true;
            txtFtPot.SetTextColor(Color.ParseColor("#ffffff"));
            imgAllin.Enabled = true;
            imgAllin.SetTextColor(Color.ParseColor("#ffffff"));
        }

        /// <summary>
        /// Returns the chips recorded in ChipsInGame for the local player's seat. It returns 0 when
        /// the player has no seat (seat id 0 or less) or the seat has no entry.
        /// </summary>
        private double GetMyTableChips()
        {
            double amount = 0;
            int seatId = GetSeatId(CurrentViewModel.MyPlayerID);
            if (seatId > 0)
            {
                if (CurrentViewModel.ChipsInGame.ContainsKey(seatId))
                {
                    amount = CurrentViewModel.ChipsInGame[seatId];
                }
            }
            return amount;
        }

        #region Timer

        /// <summary>
        /// On the UI thread, stops the turn sound by resetting the media player and hides the
        /// self-timer layout. It zeroes the green progress and the status text and hides both
        /// progress bars, with the red one set to Gone rather than Invisible.
        /// </summary>
        public void HideMyTimerProgress()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, "HideMyTimerProgress", "Hide my timer", CurrentViewModel.RoomName);
                    if (mediaPlayer != null)
                    {
                        mediaPlayer.Reset();
                    }
                    rlSelfTimer.Visibility = ViewStates.Invisible;
                    myTurnTimeProgressGreen.Progress = 0;
                    if (txtAlertTimer != null && CurrentViewModel.playerActionChoice != null)
                    {
                        // An exhausted time bank (0 or less) shows "0" and also hides the fold
                        // alert; otherwise the remaining time bank is shown.
                        if (CurrentViewModel.playerActionChoice.timeBankLeft <= 0)
                        {
                            txtAlertTimer.Text = "0";
                            HideFoldAlert();
                        }
                        else
                        {
                            txtAlertTimer.Text = CurrentViewModel.playerActionChoice.timeBankLeft.ToString();
                        }
                    }
                    textviewStatus.Text = "0";
                    myTurnTimeProgressGreen.Visibility = ViewStates.Invisible;
                    textviewStatus.Visibility = ViewStates.Invisible;
                    myTurnTimeProgressRed.Visibility = ViewStates.Gone;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, ex + "HideMyTimerProgress", "Hide my timer", CurrentViewModel.RoomName);
                }
            });
        }
        #endregion

        /// <summary>
        /// Prepares the footer for the local player's turn. It closes the menu and bounty callout,
        /// hides the post-BB, discard and basic footers, and shows the user-turn footer. It then
        /// sets the call label, the raise slider range and label, the keypad text and the shortcut
        /// buttons. If calling is not allowed, the call button text is left unchanged.
        /// </summary>
        private void ManageUserTurnPanel(poker.PlayerActionChoices playerActionChoice, double ChipsLeft)
        {
            {

                CloseMainMenu();
                CloseBountyAmountCallOut();
                CommonUserActioPanelButtonsCal();
                llPostBB.Visibility = ViewStates.Gone;
                LLDiscardContainer.Visibility = ViewStates.Gone;
                RLDiscardTimerCircle.Visibility = ViewStates.Gone;
                footerBasicOuter.Visibility = ViewStates.Gone;
                footerBasic.Visibility = ViewStates.Gone;
                footeruserturn.Visibility = ViewStates.Visible;
                seekBarAllin.Enabled = true;
                imgMinus.Enabled = true;
                imgPlus.Enabled = true;
                LogManager.WriteToFile(LogManager.LogTags.USERTURN, "ManageUserTurnPanel",
                    string.Format("IsMyTurn:{0},CallAmount:{1},RaiseTo:{2},RaiseToHigh:{3},callAllowed:{4},raiseAllowed:{5},allinSeekbarPosition:{6},myCurrentRoundPotAmount:{7}",
                    CurrentViewModel.IsMyTurn, playerActionChoice.callAmountDecimal, CurrentViewModel.raiseTo, CurrentViewModel.raiseToHigh,
                    playerActionChoice.callAllowed, playerActionChoice.raiseAllowed, CurrentViewModel.allinSeekbarPosition, CurrentViewModel.myCurrentRoundPotAmount), CurrentViewModel.RoomName);

                /////CALL/////
                if (playerActionChoice.callAllowed)
                {
                    // A call amount of 0 or less shows "CHECK"; a positive one shows "CALL" with
                    // the amount formatted for the table type.
                    if (playerActionChoice.callAmountDecimal > 0)
                    {
                        double callAmount = playerActionChoice.callAmountDecimal;
                        string strCal = Convert.ToString(callAmount).ToString();
                        btnCall.Text = "CALL \n" + Extensions.ToIndianFormat(strCal, CurrentViewModel.roomInfo.isDecimalTable);
                    }
                    else
                    {
                        btnCall.Text = "CHECK";
                    }

                }

                /////RAISE/////
                double raiseToLow = CurrentViewModel.raiseTo;
                double raiseToHigh = CurrentViewModel.raiseToHigh;
                int allinSeekbarPosition = CurrentViewModel.allinSeekbarPosition;
                // Progress is reset before Max changes, so a slider position from an earlier turn
                // does not carry over. It is restored from allinSeekbarPosition only when raising
                // is allowed and that saved position is above 0.
                seekBarAllin.Progress = 0;
                if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
                {
                    // The slider measures the offset above the minimum raise. For example,
                    // raiseToLow 200 and raiseToHigh 1000 give a Max of 800, with decimal tables
                    // converting the float difference through getConvertedFloatIntoIntValue.
                    seekBarAllin.Max = Extensions.getConvertedFloatIntoIntValue((float)(raiseToHigh - raiseToLow));
                }
                else
                {
                    seekBarAllin.Max = (int)(raiseToHigh - raiseToLow);
                }
                LogManager.WriteToFile(LogManager.LogTags.USERTURN, "ManageUserTurnPanel", string.Format("seekBarAllinProgress:{0},seekBarAllinMax:{1}",
                    seekBarAllin.Progress, seekBarAllin.Max), CurrentViewModel.RoomName);

                if (playerActionChoice.raiseAllowed)
                {
                    //DRAWING RAISE BUTTONS
                    EnableUserPotButton(raiseToLow, raiseToHigh);
                    //DRAWING RAISE BUTTONS ENDS

                    btnRaise.Visibility = ViewStates.Visible;
                    footerSlider.Visibility = ViewStates.Visible;
                    // "RAISE TO" is used when there is something to call or the player already has
                    // chips in this round. Otherwise the action is an opening "BET" and IsBetFlag
                    // is set; for example, with 0 to call and 0 put in, the label reads "BET" with
                    // raiseToLow.
                    if (playerActionChoice.callAmountDecimal > 0 || CurrentViewModel.myCurrentRoundPotAmount > 0)
                    {
                        btnRaise.Text = "RAISE TO \n" + Extensions.ToIndianFormat(raiseToLow.ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                    }
                    else
                    {
                        CurrentViewModel.IsBetFlag = true;
                        btnRaise.Text = "BET \n" + Extensions.ToIndianFormat(raiseToLow.ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                        Android.Util.Log.Info("MonoPokerCurrentPotAmount:Bet", raiseToLow.ToString());
                    }
                    if (allinSeekbarPosition > 0)
                    {
                        seekBarAllin.Progress = allinSeekbarPosition;
                    }
                    // When the minimum and maximum raise are equal, there is only one possible
                    // amount, and Max would otherwise be 0. The slider is pinned full at Max 1,
                    // and the slider, minus and plus are disabled.
                    if (raiseToHigh == raiseToLow)
                    {
                        seekBarAllin.Max = 1;
                        seekBarAllin.Progress = seekBarAllin.Max;
                        seekBarAllin.Enabled = false;
                        imgMinus.Enabled = false;
                        imgPlus.Enabled = false;
                    }
                    else
                    {
                        seekBarAllin.Enabled = true;
                        imgMinus.Enabled = true;
                        imgPlus.Enabled = true;
                    }
                    // A manual keypad amount above 0 wins, rounded to 2 decimals. Otherwise the
                    // minimum raise is shown in white, but only while the keypad is hidden; an
                    // open keypad keeps its text.
                    if (CurrentViewModel.manualKeypadEntry > 0)
                    {
                        txtKeypadEntry.Text = Extensions.ToIndianFormat(Math.Round(CurrentViewModel.manualKeypadEntry, 2).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                    }
                    else if (llKeypad.Visibility == ViewStates.Gone)
                    {
                        txtKeypadEntry.Text = Extensions.ToIndianFormat(Math.Round(raiseToLow, 2).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                        txtKeypadEntry.SetTextColor(Color.White);
                    }
                }
                else
                {
                    btnRaise.Visibility = ViewStates.Invisible;
                    footerSlider.Visibility = ViewStates.Invisible;
                }

                // Removing the handler before adding it keeps exactly one subscription, although
                // this method runs on every turn.
                imgMinus.Click -= imgMinus_Click;
                imgMinus.Click += imgMinus_Click;
                imgPlus.Click -= imgPlus_Click;
                imgPlus.Click += imgPlus_Click;
                // Runs even when raising is not allowed, and compares against the "MAX" labels set
                // by EnableUserPotButton on this or an earlier turn.
                DisableUserPotButton(raiseToLow, raiseToHigh);
            }
        }


        /// <summary>
        /// After a 2-second delay, switches to the UI thread and reverts the player's seat labels.
        /// It shows the name again, hides the action text and updates the money text. Nothing
        /// happens when the player has no seat (id 0 or less) or when any of the three seat text
        /// views is missing.
        /// </summary>
        private void UserActionSeatUpdate(int playerId, double TotalAmount)
        {
            // The delay leaves the action text visible for about two seconds before it is hidden
            // below.
            Task.Delay(2000).ContinueWith(t =>
            {
                mActivity.RunOnUiThread(() =>
                {
                    try
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USER_ACTION, "UserActionSeatUpdate", "Reset username and seatmoney on player seat", CurrentViewModel.RoomName);
                        if (GetSeatId(playerId) > 0)
                        {
                            int resIDSeat = 0;
                            // Seat holders are found by building a resource name; for example,
                            // seat 3 resolves the id named "RLSeatHolder3". The child views are
                            // resolved the same way from the names held in seatMoney, seatUserName
                            // and seatUserAction.
                            string seatName = "RLSeatHolder" + GetSeatId(playerId);
                            resIDSeat = mActivity.Resources.GetIdentifier(seatName, "id", mActivity.PackageName);

                            RelativeLayout RLSeatHolder = null;
                            if (v != null)
                            {
                                RLSeatHolder = v.FindViewById<RelativeLayout>(resIDSeat);
                            }

                            if (RLSeatHolder != null)
                            {
                                int tvMoneyId = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                                int tvNameId = mActivity.Resources.GetIdentifier(seatUserName, "id", mActivity.PackageName);
                                int tvUserActionId = mActivity.Resources.GetIdentifier(seatUserAction, "id", mActivity.PackageName);

                                TextView txtCurrentMoney = RLSeatHolder.FindViewById<TextView>(tvMoneyId);
                                TextView txtUserName = RLSeatHolder.FindViewById<TextView>(tvNameId);
                                TextView txtUserAction = RLSeatHolder.FindViewById<TextView>(tvUserActionId);
                                if (txtCurrentMoney != null && txtUserName != null && txtUserAction != null)
                                {
                                    // Money text reading "DISCONNECT" or "ALLIN" (compared
                                    // case-insensitively) is kept as is. A sit-out label is
                                    // matched case-sensitively against the enum name, and an
                                    // amount of 0 or less also leaves the text alone.
                                    if (txtCurrentMoney.Text.ToUpper() != "DISCONNECT" && txtCurrentMoney.Text.ToUpper() != "ALLIN")
                                    {
                                        if (!txtCurrentMoney.Text.Equals(PlayerStatus.Sitout.ToString()) && TotalAmount > 0)
                                            txtCurrentMoney.Text = Extensions.ToIndianFormat(TotalAmount.ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                    }
                                    txtUserName.Text = GetPlayerName(playerId);
                                    txtUserAction.Visibility = ViewStates.Gone;
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USERTURN, ex, "ActionTimerElapsed");
                    }
                });
            });
        }
    }
}
