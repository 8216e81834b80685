/*
 * Runs the buy-in popup's confirm and close flow, steps the bet amount on the all-in seek bar, and
 * redraws each seated player's money, chips, fold state and the table's total pot. The confirm
 * handler checks the chosen amount against the room's buy-in range and the account balance. It
 * then either asks for a VIP chip conversion or sends a take-seat request followed by an account
 * request. Closing the form stops the buy-in timer and can cancel a waitlist entry. View work is
 * mostly posted to the UI thread, and every method reads or writes the shared CurrentViewModel.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using System;
using Debug = Android.Util.Log;
using View = Android.Views.View;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Buyin OK button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnBuyOK_Click(object sender, EventArgs e, View vBuyInPop)
        {

            // All the work is posted to the UI thread because it reads popup views and shows
            // alerts; the handler itself returns before any of it runs.
            mActivity.RunOnUiThread(() =>
            {
                // Any exception in here, such as a non-numeric chips label in the Convert.ToInt32
                // below, is only logged, so no seat request is sent and no alert is shown.
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.BUY_IN, "btnBuyOK_Click", "Buyin popup ok button click.", CurrentViewModel.RoomName);
                    CheckBox chkReBuy = vBuyInPop.FindViewById<CheckBox>(Resource.Id.chkBuyInReBuy);
                    CheckBox chkOther = vBuyInPop.FindViewById<CheckBox>(Resource.Id.chkBuyInOther);
                    txtOtherAmount = vBuyInPop.FindViewById<EditText>(Resource.Id.txtBuyInOtherAmount);
                    // This check runs before CloseBuyInForm, so an empty custom amount leaves the
                    // popup open and shows a warning instead.
                    if (chkOther.Checked && string.IsNullOrEmpty(txtOtherAmount.Text))
                    {
                        // The warning box is fetched through GetInstance and then given its title
                        // and message again, so a reused instance also shows the current text.
                        alertBoxForBuyInWarning = AlertBoxForBuyInWarning.GetInstance(mActivity, "Information", MsgConstant.amountBwtBuyINlowAndHighMsg);
                        alertBoxForBuyInWarning.SetMessages("Information", MsgConstant.amountBwtBuyINlowAndHighMsg);
                        CurrentViewModel.BuyInPopUp = true;
                        return;
                    }
                    // The form is closed here, before the amount and balance checks, so every
                    // rejection after this point happens with the popup already gone.
                    CloseBuyInForm();
                    // The OK button's Tag carries the seat number chosen when the popup was
                    // opened; it is parsed with Convert.ToInt32 only when the take-seat request is
                    // sent.
                    string seatno = ((Button)sender).Tag.ToString();
                    // The rebuy checkbox sets IsRebuy every time, so no value from an earlier
                    // buy-in carries over into SendTakeSeat.
                    if (chkReBuy.Checked)
                    {
                        CurrentViewModel.IsRebuy = true;
                    }
                    else
                    {
                        CurrentViewModel.IsRebuy = false;
                    }
                    if (chkOther.Checked)
                    {
                        // A custom amount that is not a whole number is rejected with a message,
                        // and BuyInPopUp is set so the popup can be shown again.
                        int otherAmount;
                        if (!int.TryParse(txtOtherAmount.Text, out otherAmount))
                        {
                            ShowAlertBox("Information", MsgConstant.amountBwtBuyINlowAndHighMsg, "ok", -1);
                            CurrentViewModel.BuyInPopUp = true;
                            return;
                        }
                        CurrentViewModel.AmountOnTakeSeat = otherAmount;
                    }
                    else
                    {
                        // Without a custom amount, the buy-in is whatever number the popup's chips
                        // label shows, parsed as a whole number.
                        CurrentViewModel.AmountOnTakeSeat = Convert.ToInt32(vBuyInPop.FindViewById<TextView>(Resource.Id.txtBuyInChipsAmt).Text);
                    }
                    // On VIP tables a short account balance can be topped up from real chips. For
                    // example, ChipsInAccount 300, buy-in 500 and RealChips 250 give 300 + 250 =
                    // 550 ≥ 500, so the 200 difference is converted.
                    if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "VIP")
                    {
                        if (CurrentViewModel.ChipsInAccount < CurrentViewModel.AmountOnTakeSeat)
                        {
                            // If even account chips plus real chips are short, no conversion is
                            // asked for and the code falls through to the normal balance checks
                            // below.
                            if ((CurrentViewModel.ChipsInAccount + CurrentViewModel.userAccount.RealChips) >= CurrentViewModel.AmountOnTakeSeat)
                            {
                                int configId = -1;
                                // CurrentRoom is set before the conversion call so the room this
                                // request belongs to is on record globally when the conversion
                                // finishes.
                                GlobalApp.Current.CurrentRoom = ROOMNAME;
                                double remainingChips = CurrentViewModel.AmountOnTakeSeat - Convert.ToDouble(CurrentViewModel.ChipsInAccount);
                                if (GlobalApp.Current.sfsclient.smartfox != null)
                                {
                                    // configId stays -1 when no SmartFox client exists; otherwise
                                    // it is read as an integer variable from the room with this
                                    // fragment's room name.
                                    configId = Convert.ToInt32(GlobalApp.Current.sfsclient.smartfox.GetRoomByName(ROOMNAME).GetVariable("configId").GetIntValue());
                                }
                                // The shortfall is rounded to two decimals, with halves rounded
                                // away from zero, before it is sent. The handler returns without
                                // taking the seat, so seating is not done in this method on this
                                // path.
                                LobbyController.Current.ConvertRealToVipChips(Math.Round(remainingChips, 2, MidpointRounding.AwayFromZero), configId, true);
                                return;
                            }
                        }
                    }
                    // With enforced buy-in, the seat is requested without the low/high range
                    // checks and without the account balance check used in the else branch.
                    if (CurrentViewModel.TakeSeat.enforceBuyInData.enforceBuyIn)
                    {
                        // Only a last buy-in above the room's high limit replaces the chosen
                        // amount. For example, last 1500 with high 1000 sends 1500, and last 800
                        // keeps the chosen amount.
                        if (CurrentViewModel.TakeSeat.enforceBuyInData.lastBuyInAmountDecimal > CurrentViewModel.roomInfo.buyInHighDecimal)
                        {
                            CurrentViewModel.AmountOnTakeSeat = CurrentViewModel.TakeSeat.enforceBuyInData.lastBuyInAmountDecimal;
                        }
                        // isFreeRoll is true only when the room's chip type, upper-cased, is
                        // FREEROLL, and that flag goes with the take-seat request.
                        isFreeRoll =
                        CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL" ?
                        isFreeRoll = true
                        : isFreeRoll = false;
                        // The game type is trimmed and upper-cased, and an empty string is passed
                        // as the last argument.
                        GameController.Current.SendTakeSeat(CurrentViewModel.AmountOnTakeSeat, Convert.ToInt32(seatno), CurrentViewModel.IsRebuy, CurrentViewModel.RoomName, isFreeRoll, CurrentViewModel.roomInfo.gameType.Trim().ToUpper(),"");
                        // IsTakeSeat is set right after sending, and the account request follows
                        // so the balance shown reflects the chips just taken to the table.
                        CurrentViewModel.IsTakeSeat = true;
                        SendAccountRequest();
                    }
                    else
                    {
                        // ChipsInAccount is converted to a whole number before it is compared with
                        // the room's low buy-in, so the balance must reach that minimum before any
                        // range check.
                        if (Convert.ToInt32(CurrentViewModel.ChipsInAccount) >= CurrentViewModel.roomInfo.buyInLowDecimal)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.BUY_IN, "btnBuyOK_Click", "Checking account balance for take seat", CurrentViewModel.RoomName);
                            // With low 100 and high 1000, an amount of 50 is caught here, 1500 is
                            // caught by the high check below, and 500 reaches the else branch and
                            // is sent.
                            if (Convert.ToInt64(CurrentViewModel.AmountOnTakeSeat) < CurrentViewModel.roomInfo.buyInLowDecimal)
                            {
                                ShowAlertBox("Information", MsgConstant.amountBwtBuyINlowAndHighMsg, "ok", -1);
                                CurrentViewModel.BuyInPopUp = true;
                            }
                            else if (Convert.ToInt64(CurrentViewModel.AmountOnTakeSeat) < CurrentViewModel.roomInfo.buyInLowDecimal && Convert.ToInt64(CurrentViewModel.AmountOnTakeSeat) > CurrentViewModel.roomInfo.buyInHighDecimal)
                            {

                                ShowAlertBox("Information", MsgConstant.amountBwtBuyINlowAndHighMsg, "ok", -1);
                                CurrentViewModel.BuyInPopUp = true;
                            }
                            else if (Convert.ToInt64(CurrentViewModel.AmountOnTakeSeat) > CurrentViewModel.roomInfo.buyInHighDecimal)
                            {
                                // An amount above the room's high buy-in is rejected with the same
                                // range message as a low one.
                                ShowAlertBox("Information", MsgConstant.amountBwtBuyINlowAndHighMsg, "ok", -1);
                                CurrentViewModel.BuyInPopUp = true;
                            }
                            else
                            {
                                // This matches the enforced path: the same free-roll flag and
                                // take-seat call, then IsTakeSeat and an account request.
                                isFreeRoll =
                                    CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL" ?
                                    isFreeRoll = true
                                    : isFreeRoll = false;
                                GameController.Current.SendTakeSeat(CurrentViewModel.AmountOnTakeSeat, Convert.ToInt32(seatno), CurrentViewModel.IsRebuy, CurrentViewModel.RoomName, isFreeRoll, CurrentViewModel.roomInfo.gameType.Trim().ToUpper(),"");
                                CurrentViewModel.IsTakeSeat = true;
                                SendAccountRequest();
                            }
                        }
                        else
                        {
                            // This is reached when the account cannot cover even the room's low
                            // buy-in; it shows an insufficient-balance message rather than the
                            // range message.
                            ShowAlertBox("Information", MsgConstant.insufficientbalance, "ok", -1);
                            CurrentViewModel.BuyInPopUp = true;
                        }
                    }
                }
                catch (System.Exception error)
                {
                    // Errors are logged under the socket-error tag, with the exception text put in
                    // front of the method name.
                    LogManager.WriteToFile(LogManager.LogTags.ERROR_SOCKET, error?.ToString() + "btnBuyOK_Click", "Buyin popup ok button click.", CurrentViewModel.RoomName);
                }
            });
        }
        /// <summary>
		/// To Close buyIn form popup
		/// </summary>
		public void CloseBuyInForm()
        {
            // Each step is inside one try, so if an earlier step throws, later ones such as
            // clearing ShowBuyInPopUp are skipped and the error is only logged.
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.BUY_IN, "CloseBuyInForm", "Closing buyin popup", CurrentViewModel.RoomName);
                // Immersive mode and the popup content holder are reset before the popup is taken
                // down.
                ImmersiveMode(null);
                SetPopUpContentHolder();
                // The buy-in timer is kept when ReentryChipinfo is set. Otherwise it is disabled,
                // disposed and set to null, so a second call does not touch it again.
                if (CurrentViewModel.buyInTimer != null && CurrentViewModel.ReentryChipinfo == null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BUY_IN, "CloseBuyInForm", "Stoping buyinTimer for roomName:" + CurrentViewModel.RoomName, "GAMEAREA");
                    CurrentViewModel.buyInTimer.Enabled = false;
                    CurrentViewModel.buyInTimer.Dispose();
                    CurrentViewModel.buyInTimer = null;
                }
                // Dismissal is posted to the UI thread, so it may finish after the rest of this
                // method has run.
                CloseBuyInFormView();
                if (CurrentViewModel.TakeSeat != null)
                {
                    // asWaiting marks a seat granted from the waitlist. Closing the form then
                    // withdraws the waitlist request, clears the join flag and count, and
                    // refreshes the join button.
                    if (CurrentViewModel.TakeSeat.asWaiting)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.BUY_IN, "CloseBuyInForm", "Send request to cancel waitlist as seat granted by waitlist and reset all waitlist flags", CurrentViewModel.RoomName);
                        GameController.Current.WaitListRequest(false, ROOMNAME);
                        CurrentViewModel.JoinWaitList = false;
                        CurrentViewModel.WaitListCount = 0;
                        UpdateJoinWaitListButton();
                    }
                }
             
                // Clearing ShowBuyInPopUp last records that no buy-in popup is shown.
                CurrentViewModel.ShowBuyInPopUp = false;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BUY_IN, ex, "CloseBuyInForm() roomName:" + ROOMNAME);
            }
        }
        /// <summary>
        /// To Close buyIn form popup View
        /// </summary>
        internal void CloseBuyInFormView()
        {
            // Dismiss, dispose and clear the field are posted together to the UI thread. Setting
            // the field to null makes later calls do nothing.
            mActivity.RunOnUiThread(() =>
            {
                if (buyInFormPopUp != null)
                {
                    buyInFormPopUp.Dismiss();
                    buyInFormPopUp.Dispose();
                    buyInFormPopUp = null;
                }
            });
        }
        /// <summary>
        /// To increase amount when clicks on bet plus image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPlus_Click(object sender, EventArgs e)
        {
            // The step size is the big blind, or the small blind when the user's preference is not
            // big blind.
            var minValue = CurrentViewModel.roomInfo.bigBlindDecimal;
            if (!UserPrefrences.isBigBlind)
            {
                minValue = CurrentViewModel.roomInfo.smallBlindDecimal;
            }
            double currentValue = 0;
            // On decimal tables the seek bar stores an integer form of a decimal amount. Progress
            // is converted back to a float and rounded to two places before the step is added,
            // then converted to an integer again to be stored.
            if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
            {
                currentValue = Math.Round(Convert.ToDouble(seekBarAllin.Progress.getConvertedIntIntoFloatValue()), 2) + minValue;
            }
            else
            {
                currentValue = seekBarAllin.Progress + minValue;
            }
            // The result is capped at the bar's Max. For example, on a whole-number table with
            // step 20 and progress 40, the value becomes 60; with Max 50 it is set to 50.
            if (currentValue < seekBarAllin.Max)
            {
                if (CurrentViewModel.roomInfo.isDecimalTable)
                {
                    seekBarAllin.Progress = ((float)currentValue).getConvertedFloatIntoIntValue();
                }
                else
                {
                    seekBarAllin.Progress = (int)currentValue;
                }
            }
            else
            {
                seekBarAllin.Progress = seekBarAllin.Max;
            }
            // The keypad entry shows the progress plus raiseTo, so the bar holds only the amount
            // above raiseTo. For example, progress 50 and raiseTo 40 display 90.
            if (CurrentViewModel.roomInfo.isDecimalTable)
            {
                txtKeypadEntry.Text = Extensions.ToIndianFormat((Math.Round(Convert.ToDouble(seekBarAllin.Progress.getConvertedIntIntoFloatValue()), 2) + CurrentViewModel.raiseTo).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
            }
            else
            {
                txtKeypadEntry.Text = Extensions.ToIndianFormat((seekBarAllin.Progress + CurrentViewModel.raiseTo).ToString(), false);
            }
        }
        /// <summary>
        /// To decrease amout when clicks on bet minus image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void imgMinus_Click(object sender, EventArgs e)
        {
            // Stepping down uses the same blind-based step as imgPlus_Click.
            var minValue = CurrentViewModel.roomInfo.bigBlindDecimal;
            if (!UserPrefrences.isBigBlind)
            {
                minValue = CurrentViewModel.roomInfo.smallBlindDecimal;
            }
            double currentValue = 0;
            if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
            {
                currentValue = Math.Round(Convert.ToDouble(seekBarAllin.Progress.getConvertedIntIntoFloatValue()), 2) - minValue;
            }
            else
            {
                currentValue = seekBarAllin.Progress - minValue;
            }
            // The result cannot go below zero. For example, with step 20, progress 30 becomes 10,
            // and progress 10 becomes 0 rather than -10.
            if (currentValue > 0)
            {
                if (CurrentViewModel.roomInfo.isDecimalTable)
                {
                    seekBarAllin.Progress = ((float)currentValue).getConvertedFloatIntoIntValue();
                }
                else
                {
                    seekBarAllin.Progress = (int)currentValue;
                }
            }
            else
            {
                seekBarAllin.Progress = 0;
            }
            // As in imgPlus_Click, the entry shows the new progress plus raiseTo, in decimal
            // format when the table uses decimals.
            if (CurrentViewModel.roomInfo.isDecimalTable)
            {
                txtKeypadEntry.Text = Extensions.ToIndianFormat((Math.Round(Convert.ToDouble(seekBarAllin.Progress.getConvertedIntIntoFloatValue()), 2) + CurrentViewModel.raiseTo).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
            }
            else
            {
                txtKeypadEntry.Text = Extensions.ToIndianFormat((seekBarAllin.Progress + CurrentViewModel.raiseTo).ToString(), false);
            }
        }
        /// <summary>
		/// To show player information on seats
		/// </summary>
		public void PlayersInfoExecute()
        {
            // TotalPot adds up bets and stacks from playerDetails. It is shown only when
            // TotalPotONGameinfo is zero.
            double TotalPot;
            try
            {
                TotalPot = 0;
                // The player-away object and the folded-seat map are reset before the UI work is
                // posted. The map is then rebuilt from each player's last action.
                rabbitModeOn = false;
                if (this.CurrentViewModel != null)
                {
                    CurrentViewModel.playerAway = new Priridor.entities.PlayerAway();
                    if (this.CurrentViewModel.playerDetails != null)
                    {
                        CurrentViewModel.FoldedPlayers.Clear();
                        // The outer try covers only the setup before this point. The loop below
                        // has its own try, since it runs later on the UI thread.
                        mActivity.RunOnUiThread(() =>
                        {
                            try
                            {
                                UpdateSessionalSeatPreference(true);
                                // The player id and seat are looked up for every entry in
                                // playerDetails.
                                foreach (poker.PlayerDetails _playerDetails in CurrentViewModel.playerDetails)
                                {
                                    var MyPlayerId = GlobalApp.Current.GetMyPlayerId;
                                    var Seat_id = GetSeatId(_playerDetails.playerId);
                                    // A player without a seat is skipped, and the remaining players
                                    // are still drawn.
                                    if (Seat_id <= 0)
                                        continue;
                                    // Seat views are found by resource name. For example, seat 3
                                    // uses the layout id named RLSeatHolder3, and the money, name
                                    // and chips views are searched inside that layout.
                                    string rlSeatID = "RLSeatHolder" + Seat_id;
                                    RelativeLayout rlRootCS2;
                                    int relativeId = mActivity.Resources.GetIdentifier(rlSeatID, "id", mActivity.PackageName);
                                    rlRootCS2 = v.FindViewById<RelativeLayout>(relativeId);

                                    int seatUser = mActivity.Resources.GetIdentifier(seatUserName, "id", mActivity.PackageName);
                                    int seatMoneyId = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                                    TextView txtMoney = rlRootCS2.FindViewById<TextView>(seatMoneyId);

                                    TextView txtParticipantName = rlRootCS2.FindViewById<TextView>(seatUser);
                                    int SeatChipsid = mActivity.Resources.GetIdentifier(SeatChips, "id", mActivity.PackageName);
                                    // txtUserChips is a field, so after the loop it refers to the
                                    // chips view of the last player drawn.
                                    txtUserChips = rlRootCS2.FindViewById<TextView>(SeatChipsid);

                                    double money = 0;
                                    // A seat showing DISCONNECT keeps money at 0 and keeps its
                                    // text. Otherwise money comes from SeatMoney for that seat,
                                    // and a negative value is shown as 0.
                                    if (txtMoney.Text.ToUpper() != "DISCONNECT")
                                    {
                                        money = CurrentViewModel.SeatMoney[Seat_id];
                                    }
                                    if (money < 0)
                                    {
                                        money = 0;
                                    }

                                    if (txtMoney.Text.ToUpper() != "DISCONNECT")
                                    {
                                        // A seat showing the Sitout status keeps that text instead
                                        // of its money.
                                        if (!txtMoney.Text.Equals(PlayerStatus.Sitout.ToString()))
                                        {
                                            txtMoney.Text = Extensions.ToIndianFormat(money.ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                        }
                                    }
                                    txtParticipantName.Text = GetPlayerName(_playerDetails.playerId);
                                    if (Seat_id > 0)
                                    {

                                        // The last action sets each seat's label, folded flag and
                                        // pot share. Call shows ALLIN and marks WentAllIn for the
                                        // local player; Bet, Raise, Sit and Rebuy add
                                        // totAmountDecimal to TotalPot.
                                        switch (_playerDetails.lastAction)
                                        {
                                            case (int)PlayerAction.Call:
                                                // The ALLIN label is not written over a disconnect,
                                                // sitout or waiting-for-big-blind label.
                                                if (txtMoney.Text.ToUpper() != "DISCONNECT")
                                                {
                                                    if (!txtMoney.Text.Equals(PlayerStatus.Sitout.ToString()) && txtMoney.Text.ToUpper() != "WAITING FOR BB")
                                                    {
                                                        txtMoney.Text = "ALLIN";
                                                    }
                                                }
                                                if (_playerDetails.playerId == MyPlayerId)
                                                {
                                                    // This method only ever sets WentAllIn to true.
                                                    // While it stays true, the back cards below are not
                                                    // shown.
                                                    CurrentViewModel.WentAllIn = true;
                                                }
                                                // Every action except Fold removes the seat from
                                                // FoldedPlayers, so a seat counts as folded only
                                                // while its last action is Fold.
                                                if (CurrentViewModel.FoldedPlayers.ContainsKey(Seat_id))
                                                {
                                                    Boolean outValue;
                                                    CurrentViewModel.FoldedPlayers.TryRemove(Seat_id, out outValue);
                                                }
                                                break;
                                            case (int)(PlayerAction.Bet):
                                                TotalPot += _playerDetails.totAmountDecimal;
                                                if (CurrentViewModel.FoldedPlayers.ContainsKey(Seat_id))
                                                {
                                                    Boolean outValue;
                                                    CurrentViewModel.FoldedPlayers.TryRemove(Seat_id, out outValue);
                                                }
                                                break;
                                            // A fold on a disconnected seat changes nothing.
                                            // Otherwise the name and money turn grey and the seat
                                            // is marked folded; a local fold also hides the
                                            // hand-strength text and sets IsMeFolded.
                                            case (int)(PlayerAction.Fold):
                                                if (txtMoney.Text.ToUpper() != "DISCONNECT")
                                                {
                                                    if (_playerDetails.playerId == MyPlayerId)
                                                    {
                                                        LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "PlayerInfoExecute", "Hide hand strength", CurrentViewModel.RoomName);
                                                        txtHandStrength.Visibility = ViewStates.Invisible;
                                                        CurrentViewModel.IsMeFolded = true;
                                                    }
                                                    txtParticipantName.SetTextColor(Color.ParseColor("#696969"));
                                                    txtMoney.SetTextColor(Color.ParseColor("#696969"));
                                                    // AddOrUpdate writes true whether or not the seat is
                                                    // already in the map, so a repeated fold gives no
                                                    // duplicate.
                                                    CurrentViewModel.FoldedPlayers.AddOrUpdate(Seat_id, true,
                                                        (key, oldValue) => true);
                                                }
                                                break;
                                            case (int)PlayerAction.Raise:
                                                TotalPot += _playerDetails.totAmountDecimal;
                                                if (CurrentViewModel.FoldedPlayers.ContainsKey(Seat_id))
                                                {
                                                    Boolean outValue;
                                                    CurrentViewModel.FoldedPlayers.TryRemove(Seat_id, out outValue);
                                                }
                                                break;
                                            // Sit and Rebuy also show the player's stack in the
                                            // seat's chips view, formatted for decimal tables when
                                            // needed.
                                            case (int)(PlayerAction.Sit):
                                                TotalPot += _playerDetails.totAmountDecimal;
                                                txtUserChips.Visibility = ViewStates.Visible;
                                                txtUserChips.Text = Extensions.ToIndianFormat(Convert.ToString(_playerDetails.amountDecimal), CurrentViewModel.roomInfo.isDecimalTable);
                                                Debug.Debug("Chipsonmytable **** PlayersInfoExecute", txtUserChips.Text.ToString());
                                                if (CurrentViewModel.FoldedPlayers.ContainsKey(Seat_id))
                                                {
                                                    Boolean outValue;
                                                    CurrentViewModel.FoldedPlayers.TryRemove(Seat_id, out outValue);
                                                }
                                                break;
                                            case (int)PlayerAction.Rebuy:
                                                TotalPot += _playerDetails.totAmountDecimal;
                                                txtUserChips.Visibility = ViewStates.Visible;
                                                txtUserChips.Text = Extensions.ToIndianFormat(Convert.ToString(_playerDetails.amountDecimal), CurrentViewModel.roomInfo.isDecimalTable);
                                                Debug.Debug("Chipsonmytable **** PlayersInfoExecute", txtUserChips.Text.ToString());
                                                if (CurrentViewModel.FoldedPlayers.ContainsKey(Seat_id))
                                                {
                                                    Boolean outValue;
                                                    CurrentViewModel.FoldedPlayers.TryRemove(Seat_id, out outValue);
                                                }
                                                break;
                                            // An auto-fold labels other players' seats Disconnect,
                                            // so the money checks above skip them on later
                                            // redraws. The local player's own seat keeps its
                                            // label.
                                            case (int)(PlayerAction.AutoFold):
                                                if (_playerDetails.playerId != MyPlayerId)
                                                {
                                                    txtMoney.Text = "Disconnect";
                                                }

                                                if (CurrentViewModel.FoldedPlayers.ContainsKey(Seat_id))
                                                {
                                                    Boolean outValue;
                                                    CurrentViewModel.FoldedPlayers.TryRemove(Seat_id, out outValue);
                                                }
                                                break;
                                        }
                                    }

                                    // When ChipsInGame has a positive amount for this seat, it
                                    // replaces any chips text set in the switch above.
                                    if (CurrentViewModel.ChipsInGame.ContainsKey(Seat_id) && CurrentViewModel.ChipsInGame[Seat_id] > 0)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.CHIPSINFO, "PlayerInfoExecute", "Showing player chips SID:" + Seat_id + ",ChipsInGame:" + CurrentViewModel.ChipsInGame[Seat_id], CurrentViewModel.RoomName);
                                        txtUserChips.Text = Extensions.ToIndianFormat(Convert.ToString(CurrentViewModel.ChipsInGame[Seat_id]), CurrentViewModel.roomInfo.isDecimalTable);
                                        txtUserChips.Visibility = ViewStates.Visible;
                                        Debug.Debug("Chipsonmytable **** PlayersInfoExecute", txtUserChips.Text.ToString());
                                    }
                                    // Only other players marked away are passed on to
                                    // PlayerAwayExecute, one call per away player, through the
                                    // shared playerAway object.
                                    if (_playerDetails.away && _playerDetails.playerId != MyPlayerId)
                                    {
                                        CurrentViewModel.playerAway.isAway = true;
                                        CurrentViewModel.playerAway.PlayerId = _playerDetails.playerId;
                                        CurrentViewModel.playerAway.roomName = ROOMNAME;
                                        CurrentViewModel.playerAway.IsMe = false;
                                        PlayerAwayExecute();
                                    }
                                    // Every seated player's amountDecimal is added to TotalPot.
                                    // For example, a bettor with totAmount 50 and amount 20 plus a
                                    // folded player with amount 10 gives 80.
                                    TotalPot += _playerDetails.amountDecimal;
                                }
                                // A nonzero TotalPotONGameinfo overrides the sum worked out here,
                                // and the same choice sets both the text and whether the pot is
                                // shown.
                                double totalPot = CurrentViewModel.TotalPotONGameinfo == 0 ? TotalPot : CurrentViewModel.TotalPotONGameinfo;
                                txtTotalPot.Text = CurrentViewModel.TotalPotONGameinfo == 0 ? Extensions.ToIndianFormat(TotalPot.ToString(), CurrentViewModel.roomInfo.isDecimalTable) : Extensions.ToIndianFormat(CurrentViewModel.TotalPotONGameinfo.ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                // The pot text and its outer layout are shown only for a positive
                                // total, and hidden for zero.
                                if (totalPot > 0)
                                {
                                    txtTotalPot.Visibility = ViewStates.Visible;
                                    LLTotalPotOuter.Visibility = ViewStates.Visible;
                                }
                                else if (totalPot <= 0)
                                {
                                    txtTotalPot.Visibility = ViewStates.Invisible;
                                    LLTotalPotOuter.Visibility = ViewStates.Invisible;
                                }
                                // Back cards are drawn only when no winner display is running, at
                                // least two players are listed and WentAllIn is not set.
                                if (!CurrentViewModel.IsWinnerExecuting && CurrentViewModel.playerDetails.Count >= 2 && !CurrentViewModel.WentAllIn)
                                {
                                    ShowArrivalPlayerBackCard();
                                }
                            }
                            catch (System.Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "PlayersInfoExecute");
                            }
                        });
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "PlayersInfoExecute");
            }
        }
        /// <summary>
        /// Returns a canvas over a new bitmap 96 pixels wider and taller than src. It is drawn with
        /// a white inner-blurred copy of src's alpha and then src itself at the top-left corner.
        /// </summary>
        public Canvas highlightImage(Bitmap src)
        {
            Bitmap bmp = Bitmap.CreateBitmap(src.Width + 96, src.Height + 96, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bmp);

            // Drawing with PorterDuff Clear mode clears every pixel to transparent, whatever
            // colour is passed.
            canvas.DrawColor(Color.ParseColor("#FFFFFF"), PorterDuff.Mode.Clear);
            Paint ptBlur = new Paint();
            ptBlur.SetMaskFilter(new BlurMaskFilter(15, BlurMaskFilter.Blur.Inner));
            int[] offsetXY = new int[2];
            // ExtractAlpha with the blur paint returns an alpha mask and fills offsetXY with where
            // that mask must be drawn relative to src.
            Bitmap bmAlpha = src.ExtractAlpha(ptBlur, offsetXY);
            Paint ptAlphaColor = new Paint();
            ptAlphaColor.Color = Color.ParseColor("#FFFFFF");

            canvas.DrawBitmap(bmAlpha, offsetXY[0], offsetXY[1], ptAlphaColor);

            // The mask bitmap is recycled once it has been drawn, and src is then drawn over the
            // glow without a paint.
            bmAlpha.Recycle();
            canvas.DrawBitmap(src, 0, 0, null);
            return canvas;
        }
        /// <summary>
        /// Returns whichever is larger, the room's turn time or the view model's TurnTime. For
        /// example, room 15 and current 20 give 20. If a conversion throws, the value worked out so
        /// far, possibly 0, is returned after logging.
        /// </summary>
        private int GetPlayerTurnTime()
        {
            int CurrentTurnTime = 0, roomInfoTurnTime = 0;
            try
            {
                if (CurrentViewModel != null && CurrentViewModel.roomInfo != null)
                {
                    roomInfoTurnTime = Convert.ToInt32(CurrentViewModel.roomInfo.turnTime);
                }
                if (CurrentViewModel != null)
                {
                    CurrentTurnTime = Convert.ToInt32(CurrentViewModel.TurnTime);
                }
                if (CurrentTurnTime > roomInfoTurnTime)
                {
                    roomInfoTurnTime = CurrentTurnTime;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATINFO, ex, "GetPlayerTurnTime");
            }
            return roomInfoTurnTime;
        }
    }
}
