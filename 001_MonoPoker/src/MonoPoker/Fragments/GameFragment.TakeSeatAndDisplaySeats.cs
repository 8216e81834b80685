/*
 * Handles the player's path to a seat and the redrawing of seat views in the game screen.
 * AllowTakeSeatExecute compares the account balance with the required buy-in, then either shows an
 * insufficient-chips alert or opens the buy-in popup through ShowBuyInForm, whose custom amount
 * box is checked by txtOtherAmount_OnTextChanged. DisplaySeats, DisplaySeatsState and
 * SetActiveSeats take a copy of CurrentViewModel.Seats and move view work onto the UI thread
 * through mActivity.RunOnUiThread. The helpers at the end handle single seats during a redraw:
 * they sync the take-seat flag, find seat views by resource name, set note colours and record bets
 * in CurrentViewModel.ChipsInGame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Util;
using poker;
using Android.Animation;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views.Animations;
using Java.Interop;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using MonoPoker.Controllers.Popups;
using System.Timers;
using Android.Support.V7.Widget;
using Android.Support.V4.View;
using Android.Graphics.Drawables.Shapes;
using Android.Support.Design.Widget;
using Android.Graphics.Drawables;
using MonoPoker.Adapters;
using Newtonsoft.Json.Converters;
using CounterTextView;
using MonoPoker.Priridor;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {

        public void AllowTakeSeatExecute()
        {
            // All work runs on the UI thread because it touches views and popups, and any
            // exception is only logged under TAKE_SEAT.
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.TAKE_SEAT, "AllowTakeSeatExecute", "Allowed for take seat.", CurrentViewModel.RoomName);
                    SendAccountRequest();
                    GameApplication.Current.GameActivity.HideGameLoader();
                    if (FullPopUpContentHolder != null)
                    {
                        FullPopUpContentHolder.RemoveAllViews();
                        FullPopUpContentHolder.Visibility = ViewStates.Gone;
                    }
                    CloseMainMenu();
                    CurrentViewModel.IsTopUp = false;
                    // The required amount is the last buy-in when the table enforces a buy-in, and
                    // the room's minimum buy-in otherwise.
                    double totalChipsEscrowAmount = 0;
                    if (CurrentViewModel.TakeSeat != null && CurrentViewModel.TakeSeat.enforceBuyInData != null && CurrentViewModel.TakeSeat.enforceBuyInData.enforceBuyIn)
                    {
                        totalChipsEscrowAmount = CurrentViewModel.TakeSeat.enforceBuyInData.lastBuyInAmountDecimal;
                    }
                    else
                    {
                        totalChipsEscrowAmount = CurrentViewModel.roomInfo.buyInLowDecimal;
                    }
                    // Example: a balance of 80 with a buyInLowDecimal of 100 and no enforced
                    // buy-in gives 80 < 100, so an alert is shown and the buy-in form is never
                    // opened.
                    if (CurrentViewModel.CurrentAccountBalance < totalChipsEscrowAmount)
                    {
                        // A non-dynamic table with ibRestrictionOnPrivateTable set gets the
                        // private-table message, which quotes the required amount instead of the
                        // balance.
                        if (!CurrentViewModel.roomInfo.isDynamic && CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable)
                        {
                            var msg = MsgConstant.InsufficientChips;
                            msg = string.Format(MsgConstant.InsufficientChipsPrivateTableMsg, totalChipsEscrowAmount.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable));
                            ShowAlertBox("Information", msg, "ok", -1);
                        }
                        else
                        {
                            var msg = MsgConstant.InsufficientChipsMsg;
                            // Freeroll tables get a plain "ok" alert, while cash tables pass
                            // "insufficientchip" as the alert action.
                            if (CurrentViewModel.roomInfo.chipType.ToLower() == "freeroll")
                            {
                                msg = string.Format(msg, "Freeroll", CurrentViewModel.CurrentAccountBalance.ToString().ToIndianFormat(false));
                                ShowAlertBox("Information", msg, "ok", -1);
                            }
                            else
                            {
                                msg = string.Format(msg, "Cash", CurrentViewModel.CurrentAccountBalance.ToString().ToIndianFormat(false));
                                ShowAlertBox("Information", msg, "insufficientchip", -1);
                            }
                        }
                        // Returning here means a player short of chips sees only the alert and no
                        // buy-in form.
                        return;
                    }
                    // The form opens only when take-seat data exists, even when the balance is
                    // high enough.
                    if (CurrentViewModel.TakeSeat != null)
                    {
                        ShowBuyInForm();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.TAKE_SEAT, ex, "AllowTakeSeatExecute");
                }
            });
        }
        /// <summary>
        /// Builds a new buy-in popup and shows it centred on the window. When response is null, the
        /// popup is filled from CurrentViewModel through ViewUpdateOnModel. When a lobby response
        /// is given, it is filled from roomInfo and that response through ViewUpdateFromLobby.
        /// </summary>
        private void ShowBuyInForm(bool IsTopUp = false, BuyInFormModel response = null)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Closing any existing popup first stops two buy-in forms from stacking,
                    // because the field is reassigned on the next line.
                    CloseBuyInFormView();
                    buyInFormPopUp = new CommonPopupWindow(mActivity);
                    // The popup's own close action goes through the same teardown as an outside
                    // close.
                    buyInFormPopUp.CloseAction += () =>
                    {
                        CloseBuyInFormView();
                    };
                    if (response == null)
                    {
                        buyInFormPopUp.BuyInFormPopUp.buyInFormModel = null;
                        buyInFormPopUp.BuyInFormPopUp.CurrentViewModel = CurrentViewModel;
                    }
                    else
                    {
                        buyInFormPopUp.BuyInFormPopUp.roomInfo = CurrentViewModel.roomInfo;
                        buyInFormPopUp.BuyInFormPopUp.buyInFormModel = response;
                    }
                    // IsTopUp, the fragment and the room name are all set before the view update
                    // call below, so that call can read them.
                    buyInFormPopUp.BuyInFormPopUp.IsTopUp = IsTopUp;
                    buyInFormPopUp.BuyInFormPopUp.gameFragment = this;
                    buyInFormPopUp.BuyInFormPopUp.ROOMNAME = ROOMNAME;
                    if (response == null)
                        buyInFormPopUp.BuyInFormPopUp.ViewUpdateOnModel();
                    else
                        buyInFormPopUp.BuyInFormPopUp.ViewUpdateFromLobby();
                    buyInFormPopUp.ShowAtLocation(mActivity.Window.DecorView, GravityFlags.CenterHorizontal | GravityFlags.CenterVertical, 0, 0);

                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowBuyInForm");
                }
            });
        }

        /// <summary>
        /// Checks the custom buy-in amount on each text change, clamping values above the allowed
        /// maximum and colouring values below the minimum red. Convert.ToInt32 throws on
        /// non-numeric or out-of-range text, and the catch only logs that.
        /// </summary>
        private void txtOtherAmount_OnTextChanged(object sender, EventArgs e)
        {

            try
            {
                int optionValue = 0;
                double minimumBuyIn = 0;
                double maximumBuyIn = 0;
                // During a top-up, the chips already on the table count toward the cap. Example: a
                // balance of 500 and 200 chips left against a high buy-in of 1000 gives 700 <
                // 1000, so the maximum is 700.
                if (CurrentViewModel.CurrentAccountBalance + GetMyChipsLeft() < CurrentViewModel.roomInfo.buyInHighDecimal && CurrentViewModel.IsTopUpOpened)
                {
                    maximumBuyIn = CurrentViewModel.CurrentAccountBalance + GetMyChipsLeft();
                }
                else if (CurrentViewModel.CurrentAccountBalance < CurrentViewModel.roomInfo.buyInHighDecimal && !CurrentViewModel.IsTopUpOpened)
                {
                    maximumBuyIn = CurrentViewModel.CurrentAccountBalance;
                }
                else
                {
                    // Otherwise the room's high buy-in is the cap.
                    maximumBuyIn = CurrentViewModel.roomInfo.buyInHighDecimal;
                }
                if (!string.IsNullOrEmpty(txtOtherAmount.Text))
                {
                    optionValue = Convert.ToInt32(txtOtherAmount.Text);
                    // The enforced-buy-in rules apply only when the player was not eliminated by
                    // sitting out and the table enforces the last buy-in amount.
                    if (!CurrentViewModel.IsSitoutEliminated && CurrentViewModel.TakeSeat != null && CurrentViewModel.TakeSeat.enforceBuyInData != null && CurrentViewModel.TakeSeat.enforceBuyInData.enforceBuyIn)
                    {
                        // With an enforced buy-in, the first two branches both clamp any entry
                        // above the maximum back to the maximum, whether or not the maximum
                        // reaches the last buy-in amount.
                        if (maximumBuyIn >= CurrentViewModel.TakeSeat.enforceBuyInData.lastBuyInAmountDecimal && optionValue > maximumBuyIn)
                        {
                            txtOtherAmount.Text = maximumBuyIn.ToString();
                            txtOtherAmount.SetTextColor(Color.Black);
                        }
                        else if (maximumBuyIn < CurrentViewModel.TakeSeat.enforceBuyInData.lastBuyInAmountDecimal && optionValue > maximumBuyIn)
                        {
                            txtOtherAmount.Text = maximumBuyIn.ToString();
                            txtOtherAmount.SetTextColor(Color.Black);
                        }
                        else if (optionValue < CurrentViewModel.TakeSeat.enforceBuyInData.lastBuyInAmountDecimal || optionValue > maximumBuyIn)
                        {
                            txtOtherAmount.SetTextColor(Color.Red);
                        }
                        else
                        {
                            txtOtherAmount.SetTextColor(Color.Black);
                        }
                    }
                    else
                    {
                        // Without enforcement, the minimum is the room's low buy-in when the stack
                        // is below it. Otherwise it is one more than the current stack. Example:
                        // 200 chips left with a low buy-in of 100 gives a minimum of 201, so an
                        // entry of 150 turns red.
                        if (GetMyChipsLeft() < CurrentViewModel.roomInfo.buyInLowDecimal)
                            minimumBuyIn = CurrentViewModel.roomInfo.buyInLowDecimal;
                        else
                            minimumBuyIn = GetMyChipsLeft() + 1;

                        // An entry above the cap is replaced with the cap, and an entry below the
                        // minimum is only coloured red.
                        if (optionValue > maximumBuyIn)
                        {
                            txtOtherAmount.Text = maximumBuyIn.ToString();
                            txtOtherAmount.SetTextColor(Color.Black);
                        }
                        else if (optionValue < minimumBuyIn)
                        {
                            txtOtherAmount.SetTextColor(Color.Red);
                        }
                        else
                        {
                            txtOtherAmount.SetTextColor(Color.Black);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "txtOtherAmount_OnTextChanged");
            }
        }


        #region Seats Operations
        /// <summary>
        /// Lays out seats from the server seat arrays, unless a seat rotation has been flagged. In
        /// that case it clears the flag, resets the seat preference through
        /// UpdateSessionalSeatPreference(false), empties JarrayList and draws nothing on this call.
        /// </summary>
        public void DisplaySeats(List<JArray> seatsArray)
        {
            LogManager.WriteToFile(LogManager.LogTags.GAMESEAT, "DisplaySeats  CurrentViewModel.isSeatRotationOnGameSeat= {0}  ", CurrentViewModel.isSeatRotationOnGameSeat.ToString(), "");
            if (CurrentViewModel.isSeatRotationOnGameSeat)
            {
                CurrentViewModel.isSeatRotationOnGameSeat = false;
                UpdateSessionalSeatPreference(false);
                if (CurrentViewModel.JarrayList != null)
                {
                    CurrentViewModel.JarrayList.Clear();
                }
            }
            else
            {
                if (CurrentViewModel.Seats != null)
                {
                    // ToList takes a copy, so the UI-thread work below goes through a fixed
                    // snapshot even if CurrentViewModel.Seats is changed meanwhile.
                    List<Seat> seats = new List<Seat>();
                    seats = CurrentViewModel.Seats.ToList();
                    // If there are no seats, nothing is posted to the UI thread.
                    if (seats.Count() > 0)
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            try
                            {
                                ActivatePlayerSeat(seats, seatsArray.ToList());
                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.GAMESEAT, ex, "DisplaySeats");
                            }
                        });

                    }
                }

            }
        }



        /// <summary>
        /// Redraws every seat from CurrentViewModel.Seats. The flags say whether the call comes
        /// from a winner display, a start-up, or a card render, and they are passed unchanged to
        /// ActivatePlayerSeats.
        /// </summary>
        public void DisplaySeatsState(bool isFromWinner = false, bool IsFromOnStart = false, bool isCardRender = false)
        {
            LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "DisplaySeatsState", $"Displaying players seats isFromWinner:{isFromWinner},IsFromOnStart:{IsFromOnStart},isCardRender:{isCardRender}", CurrentViewModel.RoomName);

            // This starts as an empty list, so a null Seats collection gives a count of zero and
            // the method does nothing.
            List<Seat> seats = new List<Seat>();
            if (CurrentViewModel.Seats != null)
            {
                seats = CurrentViewModel.Seats.ToList();
            }
            if (seats.Count() > 0)
            {
                mActivity.RunOnUiThread(() =>
                {
                    try
                    {
                        // Subscribers to OnSeatInfoReceived are notified before the seat views are
                        // updated.
                        OnSeatInfoReceived?.Invoke();
                        ActivatePlayerSeats(seats, isFromWinner, IsFromOnStart, isCardRender);

                        // The hand-challenge counter is refreshed only when the global challenge
                        // status has ues equal to 1 and the game is neither MTT nor STT.
                        if (GlobalApp.Current.handChallengeStatus != null && GlobalApp.Current.handChallengeStatus.ues == 1
                        && CurrentViewModel.roomInfo.gameType.Trim().ToUpper() != "MTT" && CurrentViewModel.roomInfo.gameType.Trim().ToUpper() != "STT")
                        {
                            bool ischalVisible = ShowHandChallengeCountCondition();
                            SetHandChallengeCountView(ischalVisible);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SEATINFO, ex, "DisplaySeatsState");
                    }
                });
            }
        }

        /// <summary>
        /// Re-applies note colours to every occupied seat without redrawing the rest of the seat.
        /// </summary>
        private void SetActiveSeats()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel != null && CurrentViewModel.Seats != null)
                    {
                        foreach (var st in CurrentViewModel.Seats.Where(a => a.occupied))
                        {
                            // Seat views are found by their resource name, built from the seat id,
                            // such as RLSeatHolder3 for seat 3. A layout without that id gives no
                            // view, and the seat is skipped.
                            string seatHolder = $"RLSeatHolder{st.seatId.ToString()}";
                            int resId = mActivity.Resources.GetIdentifier(seatHolder, "id", mActivity.PackageName);
                            RelativeLayout newSeat = v.FindViewById<RelativeLayout>(resId);
                            if (newSeat != null)
                            {
                                int resId2 = mActivity.Resources.GetIdentifier(seatActive, "id", mActivity.PackageName);
                                LinearLayout llActiveSeat = newSeat.FindViewById<LinearLayout>(resId2);
                                if (llActiveSeat != null)
                                {
                                    // The first note entry for the player decides the colour, and
                                    // a player with no note gets eColor.None.
                                    if (GlobalApp.Current.notePlayerList.Any(u => u.opponentId == st.playerId))
                                    {
                                        SetNoteColorOnSeat(llActiveSeat, (GlobalApp.Current.notePlayerList.Where(u => u.opponentId == st.playerId).FirstOrDefault()).color);
                                    }
                                    else
                                    {
                                        SetNoteColorOnSeat(llActiveSeat, (int)eColor.None);
                                    }
                                }
                            }
                        }
                    }


                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SETACTIVATESEAT, ex, " SetActiveSeats ");

                }

            });
        }

        #endregion


        /// <summary>
        /// Clears the post-big-blind notice for the next hand and hides its controls. Passing false
        /// clears only the view, so the message text and the show flag stay in the model.
        /// </summary>
        private void HideNextHandMsg(bool isModelReset = true)
        {
            LogManager.WriteToFile(LogManager.LogTags.POSTBB, "HideNextHandMsg", "Hide postbb next hand msg", CurrentViewModel.RoomName);

            txtPostBBMessageInNextHand.Text = string.Empty;
            txtPostBBMessageInNextHand.Visibility = ViewStates.Invisible;
            if (isModelReset)
            {
                CurrentViewModel.postBBMsgInNextHand = string.Empty;
                CurrentViewModel.IsShowPostBBMsgInNextHand = false;
            }
            // Whatever isModelReset is, the post-BB checkbox is unchecked and its label goes back
            // to the default message.
            chkPostBB.Checked = false;
            llPostBBContainer.Visibility = ViewStates.Gone;
            txtautopostbbmsg.Text = MsgConstant.PostBBCheckMsg;
        }
        #region Seat redraw helpers
        /// <summary>
        /// Works out whether the local player is seated, refreshes the preference, sit-out and
        /// tournament widgets that follow from that, and returns how many seats are occupied.
        /// </summary>
        private int RefreshSeatStateAndCountOccupied(List<Seat> seats)
        {
            int occupiedSeats = 0;

            // The player counts as seated only when they have a positive id and an occupied seat
            // carries that id, so an id of 0 always gives IsTakeSeat false.
            if (seats.Exists(a => (a.playerId == GlobalApp.Current.GetMyPlayerId) && GlobalApp.Current.GetMyPlayerId > 0 && a.occupied == true))
            {
                CurrentViewModel.IsTakeSeat = true;
            }
            else
            {
                CurrentViewModel.IsTakeSeat = false;
                UpdateJoinWaitListButton();
            }
            // These refresh calls come after IsTakeSeat is updated above.
            ShowTablePreference();
            UpdateSitoutTableForAllRingGames();

            // In MTT games, the bounty view is brought up when the player has just sat down and
            // the bounty layout is still gone. Otherwise the bounty counter and its click target
            // are hidden once the player is no longer seated.
            if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT")
            {
                if (CurrentViewModel.IsTakeSeat && layoutBountyCount.Visibility == ViewStates.Gone)
                {
                    OnBountyUpdate();
                }
                else if (!CurrentViewModel.IsTakeSeat && layoutBountyCount.Visibility == ViewStates.Visible)
                {
                    layoutBountyCounter.Visibility = ViewStates.Gone;
                    BountCounterVirtualClickListner.Visibility = ViewStates.Gone;
                }
                UpdateInstantRebuy();
            }
            // While the local player is sitting out, their own seat is left out of the count.
            // Example: five occupied seats including the player give 4. With a player id of 0 the
            // count becomes 0.
            if (CurrentViewModel.myPlayingStatus == PlayingStatus.STATUS_SITTING_OUT)
            {
                occupiedSeats = seats.Count(a => (a.occupied == true) && (a.playerId != GlobalApp.Current.GetMyPlayerId && a.playerId > 0 && GlobalApp.Current.GetMyPlayerId > 0));
            }
            else
            {
                occupiedSeats = seats.Count(a => a.occupied == true);
            }
            return occupiedSeats;
        }

        /// <summary>
        /// Logs the seat's state, syncs the local player's own controls, and returns the seat
        /// holder view found by name. GetIdentifier returns 0 when no id with that name exists.
        /// </summary>
        private RelativeLayout FindSeatHolderAndSyncOwnSeat(Seat seat)
        {
            int playerId = GlobalApp.Current.GetMyPlayerId;
            LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "", $"SID:{seat.seatId},occupied:{seat.occupied},reserved:{seat.reserved},folded:{seat.folded},playing:{seat.playing},playerName:{seat.playerName},bet:{seat.betDecimal},allin:{seat.allIn},playerId:{seat.playerId}", CurrentViewModel.RoomName);
            string seatHolder = $"RLSeatHolder{seat.seatId}";
            // For the player's own seat, being seated closes any open buy-in form, and not being
            // seated hides the deal-making switch.
            if (playerId == seat.playerId)
            {
                if (seat.occupied)
                {
                    CloseBuyInForm();
                }
                else
                {
                    LLDealMakingSwitch.Visibility = ViewStates.Gone;
                }
            }

            int resId = mActivity.Resources.GetIdentifier(seatHolder, "id", mActivity.PackageName);
            return v.FindViewById<RelativeLayout>(resId);
        }

        /// <summary>
        /// Colours the active-seat strip. The player whose turn it is gets the highlighted style,
        /// with their note colour or eColor.Player. Other occupied seats get their note colour or
        /// eColor.None.
        /// </summary>
        private void ApplySeatNoteColor(Seat seat, LinearLayout llActiveSeat)
        {
            if (seat.playerId == CurrentViewModel.CurrentTurnPlayerId)
            {
                if (GlobalApp.Current.notePlayerList.Any(u => u.opponentId == seat.playerId))
                {
                    SetNoteColorOnSeat(llActiveSeat, (GlobalApp.Current.notePlayerList.Where(u => u.opponentId == seat.playerId).FirstOrDefault()).color, true);
                }
                else
                {
                    SetNoteColorOnSeat(llActiveSeat, (int)eColor.Player, true);
                }
            }
            else
            {
                // An empty seat that is not the current turn keeps whatever colour it already had.
                if (seat.occupied)
                {
                    if (GlobalApp.Current.notePlayerList.Any(u => u.opponentId == seat.playerId))
                    {
                        SetNoteColorOnSeat(llActiveSeat, (GlobalApp.Current.notePlayerList.Where(u => u.opponentId == seat.playerId).FirstOrDefault()).color);
                    }
                    else
                    {
                        SetNoteColorOnSeat(llActiveSeat, (int)eColor.None);
                    }
                }
            }
        }

        /// <summary>
        /// Records a seat's current bet in ChipsInGame and shows it in txtUserChips. The earlier
        /// stored value is logged before it is replaced.
        /// </summary>
        private void RecordAndShowSeatBet(Seat seat)
        {
            LogManager.WriteToFile(LogManager.LogTags.CHIPSINFO, "ActivatePlayerSeats", $"PlayerName:{seat.playerName},Bet:{seat.betDecimal}", CurrentViewModel.RoomName);
            if (CurrentViewModel.ChipsInGame.ContainsKey(seat.seatId))
                LogManager.WriteToFile(LogManager.LogTags.CHIPSINFO, "ActivatePlayerSeats", "ChipsInGame:" + CurrentViewModel.ChipsInGame[seat.seatId].ToString(), CurrentViewModel.RoomName);


            // The seat's entry is always replaced by the latest bet, including a bet of zero, so
            // ChipsInGame holds the most recent value per seat id.
            CurrentViewModel.ChipsInGame.AddOrUpdate(seat.seatId, seat.betDecimal, (key, oldValue) => seat.betDecimal);

            // A positive bet is shown with Indian digit grouping, with decimals only on decimal
            // tables. A zero or negative bet makes the label invisible, which keeps its layout
            // space.
            if (seat.betDecimal > 0)
            {

                txtUserChips.Text = seat.betDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                if (txtUserChips.Visibility != ViewStates.Visible)
                {
                    txtUserChips.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                txtUserChips.Visibility = ViewStates.Invisible;
            }
        }
        #endregion
    }
}
