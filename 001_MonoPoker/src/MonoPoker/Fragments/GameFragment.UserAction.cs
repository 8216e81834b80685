/*
 * Applies one player action, read from the view model, to the table. The game state (folded seats,
 * chips bet this round, seat money, time bank, sounds) and the views of that seat are updated
 * together, in one block that runs on the UI thread. UserActionExecute fills ChipsInGame, and
 * GetmaxCallAmount later reads it to find the largest amount any occupied seat has put in.
 * IsPlayerPostBB and IsPostBBPaid test a player's seat for one playing code. WinnerExecute runs on
 * a background task, waits briefly, and then either only logs or triggers the requested sit-out
 * and records the winning cards.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.IO;
using MonoPoker.Global;
using Newtonsoft.Json;
using System;
using MonoPoker.Utilities;
using Android.Graphics.Drawables;
using Android.Graphics;
using System.Collections.Generic;
using Android.Content.Res;
using Java.Util;
using Android.Util;
using MonoPoker.Priridor.entities;
using MonoPoker.Helpers;
using System.Threading.Tasks;
using static Android.Animation.ValueAnimator;
using Android.Views.Animations;
using Android.Text;
using Android.Runtime;
using Android.Animation;
using System.Threading;
using System.Linq;
using Xamarin.Essentials;
using Android.Support.V4.App;
using MonoPoker.Priridor.models;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Takes the action from CurrentViewModel.UserAction instead of from parameters. It returns
        /// early for a missing seat id, an id of zero or below, or a missing activity. All other
        /// work is posted to the UI thread, so this method returns before the views change. In that
        /// posted block the state updates come first, then the seat's views, which are found by
        /// resource name. animduration and timestamp are used only when cards are revealed after a
        /// big blind.
        /// </summary>
        public void UserActionExecute(int animduration = 0, long timestamp = 0)
        {
            try
            {
                var userAction = this.CurrentViewModel.UserAction;
                var myPlayerid = GlobalApp.Current.GetMyPlayerId;
                // seatid starts at 0, so a null action is stopped by the seat id check just below,
                // as if it had an invalid seat.
                int? seatid = 0;
                if (userAction != null)
                    seatid = userAction?.seatId;
                if (seatid == null || seatid.Value <= 0)
                    return;
                if (userAction == null)
                    return;

                if (mActivity == null)
                    return;

                // The lambda captures userAction and seatid, so it works on the action read here
                // even if the view model takes a newer action before the UI thread runs it.
                // Exceptions inside it are logged by the inner catch; the outer catch only covers
                // the code before the post.
                mActivity.RunOnUiThread(() =>
                {
                    try
                    {
                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_ACTION,
                                "UserActionExecute", "User action for playerId:"
                                + userAction.playerId + ",amount:" + userAction.amt
                                + ",seatId:" + userAction.seatId, this.CurrentViewModel.RoomName);
                        LogManager.WriteToFile(LogManager.LogTags.USER_ACTION, "UserActionExecute", "Reset TimeBankLeft", this.CurrentViewModel.RoomName);
                        // A time bank of zero or more is reset to 0; a negative value is left
                        // unchanged.
                        if (this.CurrentViewModel.TimeBankLeft >= 0)
                        {
                            this.CurrentViewModel.TimeBankLeft = 0;
                        }
                        // amount starts at 0, and UserActionSeatUpdate always receives that 0. The
                        // blind cases below add to it, but the seat-money block later overwrites
                        // it whenever the money text is shown.
                        double amount = 0;
                        UserActionSeatUpdate(userAction.playerId, amount);
                        // The timer is disposed and the field set to null, so no old time-bank
                        // countdown keeps running after the player has acted.
                        if (CurrentViewModel.TimeBankTimer != null)
                        {
                            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_ACTION,
                                "UserActionExecute", "Stop older TimeBankTimer", this.CurrentViewModel.RoomName);
                            CurrentViewModel.TimeBankTimer.Dispose();
                            this.CurrentViewModel.TimeBankTimer = null;
                        }
                        HideFoldAlert();
                        // Only the local player's own action clears the room notification and
                        // re-arms the turn sound for the next turn.
                        if (userAction.playerId == myPlayerid)
                        {
                            GameApplication.Current.GameActivity.ClearNotification(this.CurrentViewModel.RoomName);
                            IsTurnAudioPlayed = false;
                        }
                        // The first switch handles sound and game state. FoldedPlayers is keyed by
                        // seat id. FOLD marks the seat, and every other case except STRADDLE
                        // removes it, so a seat that acts again stops counting as folded.
                        switch (userAction.Action)
                        {
                            case (int)UserActions.ALLIN:
                                {
                                    PlayAudio("ALLIN");
                                    if (myPlayerid == userAction.playerId)
                                    {
                                        this.CurrentViewModel.WentAllIn = true;
                                        this.CurrentViewModel.isFoldToBetEnabled = false;
                                        this.CurrentViewModel.isFoldToBetChecked = false;
                                        this.EnableAndDisableFoldToBet();
                                    }
                                    // The seat is removed only when present; the removed value
                                    // goes into oldvalue and is not used.
                                    if (this.CurrentViewModel.FoldedPlayers.ContainsKey((int)seatid))
                                    {
                                        bool oldvalue = false;
                                        this.CurrentViewModel.FoldedPlayers.TryRemove((int)seatid, out oldvalue);
                                    }
                                }
                                break;
                            case (int)UserActions.CALL:
                                {
                                    // A CALL of 0 plays the check sound. For example, amt 0 gives
                                    // "CHECK" and amt 20 gives "CALL".
                                    if (userAction.amt == 0)
                                        PlayAudio("CHECK");
                                    else
                                        PlayAudio("CALL");
                                    if (this.CurrentViewModel.FoldedPlayers.ContainsKey((int)seatid))
                                    {
                                        bool oldvalue = false;
                                        this.CurrentViewModel.FoldedPlayers.TryRemove((int)seatid, out oldvalue);
                                    }
                                }
                                break;
                            case (int)UserActions.FOLD:
                                {
                                    PlayAudio("FOLD");
                                    // The seat is set to true whether or not it was already in the
                                    // map.
                                    this.CurrentViewModel.FoldedPlayers.AddOrUpdate((int)seatid, true, (key, oldValue) => true);
                                    // When the local player folds, the hole cards are hidden,
                                    // fold-to-bet is unticked and disabled, and the settings popup
                                    // is closed.
                                    if (myPlayerid == userAction.playerId)
                                    {
                                        this.CurrentViewModel.IsMeFolded = true;
                                        RoundEndActionPanelVisibility();
                                        this.ShowHoleCards(false, false);
                                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "UserActionExecute", "Hide hand strength", this.CurrentViewModel.RoomName);
                                        this.CurrentViewModel.isFoldToBetChecked = false;
                                        this.CurrentViewModel.isFoldToBetEnabled = false;
                                        this.EnableAndDisableFoldToBet();
                                        CloseSettingPopup();
                                    }
                                }
                                break;
                            case (int)UserActions.RAISE:
                                {
                                    // RAISE picks the sound by amount and flag. An amt of 0 gives
                                    // "CHECK". A nonzero amt with flagToCheckBet gives "BET". Any
                                    // other nonzero amt gives "RAISE". The view switch below uses
                                    // the same rule for the label.
                                    if (userAction.amt == 0)
                                    {
                                        PlayAudio("CHECK");
                                    }
                                    else if (userAction.flagToCheckBet && userAction.amt != 0)
                                    {
                                        PlayAudio("BET");
                                    }
                                    else
                                    {
                                        PlayAudio("RAISE");
                                    }
                                    if (this.CurrentViewModel.FoldedPlayers.ContainsKey((int)seatid))
                                    {
                                        bool oldvalue = false;
                                        this.CurrentViewModel.FoldedPlayers.TryRemove((int)seatid, out oldvalue);
                                    }
                                }
                                break;
                            case (int)UserActions.SMALLBLIND:
                                {
                                    // For the local player, the blind amount is stored here. The
                                    // block after this switch replaces it with totalAmount for the
                                    // same player.
                                    if (userAction.playerId == myPlayerid)
                                    {
                                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_ACTION, "UserActionExecute", "SB myCurrentRoundPotAmount:" +
                                            userAction.amt.ToString(), this.CurrentViewModel.RoomName);
                                        this.CurrentViewModel.myCurrentRoundPotAmount = userAction.amt;
                                    }
                                    // amount becomes the blind amount, for example 0 + 10 = 10 for
                                    // a big blind of 10, until the seat-money block reassigns it.
                                    amount = amount + userAction.amt;
                                    if (this.CurrentViewModel.FoldedPlayers.ContainsKey((int)seatid))
                                    {
                                        bool oldvalue = false;
                                        this.CurrentViewModel.FoldedPlayers.TryRemove((int)seatid, out oldvalue);
                                    }
                                    PlayAudio("CALL");
                                }
                                break;
                            case (int)UserActions.BIGBLIND:
                                {
                                    if (userAction.playerId == myPlayerid)
                                    {
                                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_ACTION, "UserActionExecute", "BB myCurrentRoundPotAmount:" +
                                            userAction.amt.ToString(), this.CurrentViewModel.RoomName);
                                        this.CurrentViewModel.myCurrentRoundPotAmount = userAction.amt;
                                    }
                                    amount = amount + userAction.amt;
                                    if (this.CurrentViewModel.FoldedPlayers.ContainsKey((int)seatid))
                                    {
                                        bool oldvalue = false;
                                        this.CurrentViewModel.FoldedPlayers.TryRemove((int)seatid, out oldvalue);
                                    }
                                    PlayAudio("CALL");
                                }
                                break;
                            case (int)UserActions.POST:
                                {
                                    if (this.CurrentViewModel.FoldedPlayers.ContainsKey((int)seatid))
                                    {
                                        bool oldvalue = false;
                                        this.CurrentViewModel.FoldedPlayers.TryRemove((int)seatid, out oldvalue);
                                    }
                                }
                                break;
                            case (int)UserActions.STRADDLE:
                                break;
                        }
                        // For the local player, totalAmount is the chips bet this round. It is
                        // written both to myCurrentRoundPotAmount and to the matching seat's
                        // betDecimal. If no seat has this id, FirstOrDefault gives null, the
                        // assignment throws, and the inner catch logs it; the rest of the update
                        // is then skipped.
                        if (myPlayerid == userAction.playerId)
                        {
                            this.CurrentViewModel.myCurrentRoundPotAmount = userAction.totalAmount;
                            this.CurrentViewModel.Seats.Where(s => s.seatId == (int)seatid).FirstOrDefault().betDecimal = userAction.totalAmount;
                            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_ACTION, "UserActionExecute", "myCurrentRoundPotAmount:" +
                this.CurrentViewModel.myCurrentRoundPotAmount.ToString(), this.CurrentViewModel.RoomName);

                        }
                        // ChipsInGame holds the nonzero total each seat has bet this round;
                        // GetmaxCallAmount reads it. A total of 0 removes the seat. Blind actions
                        // with a nonzero total leave the map unchanged.
                        if (userAction.totalAmount != 0)
                        {
                            Log.Debug("Chipsonmytable **** UserActionExecute", txtUserChips.Text.ToString());
                            LogManager.WriteToFile(LogManager.LogTags.TABLEINFO, "UserActionExecute", "Updating SID:" + (int)seatid + ",ChipsInGame:" + userAction.totalAmount.ToString(), this.CurrentViewModel.RoomName);

                            if (userAction.Action != (int)UserActions.BIGBLIND && userAction.Action != (int)UserActions.SMALLBLIND)
                            {
                                // AddOrUpdate writes totalAmount whether or not the seat already
                                // had an entry.
                                this.CurrentViewModel.ChipsInGame.AddOrUpdate((int)seatid, userAction.totalAmount, (keys, oldvalue) => userAction.totalAmount);
                            }
                        }
                        else
                        {
                            LogManager.WriteToFile(LogManager.LogTags.TABLEINFO, "UserActionExecute", "Updating SID:" + (int)seatid + ",ChipsInGame:0", this.CurrentViewModel.RoomName);
                            double remove = 0.00;
                            this.CurrentViewModel.ChipsInGame.TryRemove((int)seatid, out remove);
                        }
                        // The seat layout id is built from the seat number; for example seat 3
                        // looks up "RLSeatHolder3". If no such view exists, Seat is null and none
                        // of the seat's views are touched.
                        string seatname = "RLSeatHolder" + (int)seatid;
                        int Seatname = mActivity.Resources.GetIdentifier(seatname, "id", mActivity.PackageName);
                        RelativeLayout Seat = v.FindViewById<RelativeLayout>(Seatname);
                        if (Seat != null)
                        {
                            // For another player's action, that seat's time-bank text, seat timer
                            // and green and red timer circles are hidden. For the local player,
                            // HideMyTimerProgress does this instead. txtTimerBank,
                            // playerTurnTimerGreen and playerTurnTimerRed are fields, so they now
                            // point at this seat's views.
                            if (userAction.playerId != GlobalApp.Current.GetMyPlayerId)
                            {
                                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_ACTION, "UserActionExecute", "Other player user.action", this.CurrentViewModel.RoomName);

                                int TimerBank = mActivity.Resources.GetIdentifier(strTimerBank, "id", mActivity.PackageName);
                                txtTimerBank = Seat.FindViewById<TextView>(TimerBank);
                                txtTimerBank.Text = string.Empty;
                                txtTimerBank.Visibility = ViewStates.Gone;

                                int Timer = mActivity.Resources.GetIdentifier(seatTimer, "id", mActivity.PackageName);
                                RelativeLayout RLSeatTimer = Seat.FindViewById<RelativeLayout>(Timer);
                                RLSeatTimer.Visibility = ViewStates.Invisible;

                                //PlayerTimer Bar Circle
                                int playerTimerSeconds = this.mActivity.Resources.GetIdentifier(txtPlayerTimerSeconds, "id", this.mActivity.PackageName);
                                TextView txtPlayerTimer = Seat.FindViewById<TextView>(playerTimerSeconds);

                                int intPlayerTimerCircleGreen = this.mActivity.Resources.GetIdentifier(PlayerTimerCircleGreen, "id", this.mActivity.PackageName);
                                int intPlayerTimerCircleRed = this.mActivity.Resources.GetIdentifier(PlayerTimerCircleRed, "id", this.mActivity.PackageName);
                                playerTurnTimerGreen = Seat.FindViewById<ProgressBar>(intPlayerTimerCircleGreen);
                                playerTurnTimerRed = Seat.FindViewById<ProgressBar>(intPlayerTimerCircleRed);
                                playerTurnTimerRed.Visibility = ViewStates.Gone;
                                playerTurnTimerGreen.Visibility = ViewStates.Invisible;
                                RLSeatTimer.Visibility = ViewStates.Invisible;
                                txtPlayerTimer.Visibility = ViewStates.Invisible;
                            }
                            else
                            {
                                HideMyTimerProgress();
                            }
                            int UserName = this.mActivity.Resources.GetIdentifier(seatUserName, "id", this.mActivity.PackageName);
                            int SeatMoney = this.mActivity.Resources.GetIdentifier(seatMoney, "id", this.mActivity.PackageName);
                            int UserAction = mActivity.Resources.GetIdentifier(seatUserAction, "id", mActivity.PackageName);

                            TextView txtUserMoney = Seat.FindViewById<TextView>(SeatMoney);
                            TextView txtUserName = Seat.FindViewById<TextView>(UserName);
                            TextView txtUserAction = Seat.FindViewById<TextView>(UserAction);

                            int chipsLayout = this.mActivity.Resources.GetIdentifier(SeatChips, "id", this.mActivity.PackageName);
                            // txtUserChips is a field and is reassigned to this seat's chips view.
                            // Later code in this method, and anything else that reads the field,
                            // sees the seat updated last.
                            this.txtUserChips = Seat.FindViewById<TextView>(chipsLayout);

                            int seatActiveBG = this.mActivity.Resources.GetIdentifier(seatActive, "id", this.mActivity.PackageName);
                            LinearLayout llActiveSeat = Seat.FindViewById<LinearLayout>(seatActiveBG);
                            llActiveSeat.ClearAnimation();

                            if (llActiveSeat != null)
                            {
                                // The seat background gets the colour of the first note saved for
                                // this player, or ColorOption.NONE when there is no note.
                                if (GlobalApp.Current.notePlayerList.Any(u => u.opponentId == userAction.playerId))
                                {
                                    SetNoteColorOnSeat(llActiveSeat, GlobalApp.Current.notePlayerList.Where(u => u.opponentId == userAction.playerId).FirstOrDefault().color);
                                }
                                else
                                {
                                    SetNoteColorOnSeat(llActiveSeat, ColorOption.NONE);
                                }
                            }

                            // Seat money is updated only while the money text does not read
                            // DISCONNECT or ALLIN, in any letter case. Both texts are set by the
                            // view switch below, so a seat that has gone all-in or shown
                            // Disconnect keeps its text. Non-blind actions subtract amt and round
                            // to 2 decimals. For example, 100.00 minus a call of 12.5 stores 87.5.
                            // Blinds are not subtracted here.
                            if (txtUserMoney.Text.ToUpper() != "DISCONNECT" && txtUserMoney.Text.ToUpper() != "ALLIN")
                            {
                                amount = this.CurrentViewModel.SeatMoney[(int)seatid];
                                LogManager.WriteToFile(LogManager.LogTags.TABLEINFO, "UserActionExecute", "Old SeatMoney:" + amount.ToString() + ",SeatId:" + (int)seatid, this.CurrentViewModel.RoomName);
                                if (userAction.Action != (int)UserActions.BIGBLIND && userAction.Action != (int)UserActions.SMALLBLIND)
                                {
                                    this.CurrentViewModel.SeatMoney[(int)seatid] = Math.Round(this.CurrentViewModel.SeatMoney[(int)seatid] - userAction.amt, 2);
                                    amount = this.CurrentViewModel.SeatMoney[(int)seatid];
                                }
                                // The clamp to 0 applies only to the shown value; a negative
                                // result stays in SeatMoney.
                                if (amount < 0)
                                {
                                    amount = 0;
                                }
                                LogManager.WriteToFile(LogManager.LogTags.TABLEINFO, "UserActionExecute", "New SeatMoney:" + amount.ToString() + ",SeatId:" + (int)seatid, this.CurrentViewModel.RoomName);

                                // The text changes only when the amount is above 0 and the seat
                                // does not show Sitout. At 0 the old text stays, unless the switch
                                // below replaces it.
                                if (amount > 0)
                                {
                                    if (txtUserMoney.Text.Equals(Priridor.models.PlayerStatus.Sitout.ToString()) == false)
                                    {
                                        txtUserMoney.Text = MonoPoker.Helpers.Extensions.ToIndianFormat(amount.ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                    }
                                }
                            }
                            // The second switch updates the views: the action label, and the pot
                            // text for ALLIN, CALL, RAISE and the blinds. The pot is updated by
                            // parsing the current text without commas, adding amt and formatting
                            // again. For example, "1,250" plus a call of 50 becomes 1300 in the
                            // table's number format.
                            switch (userAction.Action)
                            {
                                case (int)UserActions.ALLIN:
                                    {
                                        // Setting the money text to "ALLIN" makes later actions
                                        // for this seat skip the seat-money update above.
                                        txtUserMoney.Text = "ALLIN";
                                        txtUserAction.Text = "ALLIN";
                                        txtUserAction.Visibility = ViewStates.Visible;
                                        var TotalPotAmount = Convert.ToDouble(MonoPoker.Helpers.Extensions.removecomma(txtTotalPot.Text));
                                        txtTotalPot.Text = MonoPoker.Helpers.Extensions.ToIndianFormat((TotalPotAmount + userAction.amt).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                    }
                                    break;
                                case (int)UserActions.CALL:
                                    {
                                        if (userAction.amt == 0)
                                        {
                                            txtUserAction.Text = "CHECK";
                                        }
                                        else
                                        {
                                            txtUserAction.Text = "CALL";
                                        }
                                        txtUserAction.Visibility = ViewStates.Visible;
                                        var TotalPotAmount = Convert.ToDouble(MonoPoker.Helpers.Extensions.removecomma(txtTotalPot.Text));
                                        txtTotalPot.Text = MonoPoker.Helpers.Extensions.ToIndianFormat((TotalPotAmount + userAction.amt).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                    }
                                    break;
                                case (int)UserActions.FOLD:
                                    {
                                        // Only other players' cards are animated away; the local
                                        // player's cards were already hidden in the state switch.
                                        if (userAction.playerId != myPlayerid)
                                        {
                                            AnimateFoldedCard(seatHandCard, (int)seatid);
                                        }
                                        txtUserAction.Text = "FOLD";
                                        txtUserAction.Visibility = ViewStates.Visible;
                                        // The greyed money text marks the seat as folded.
                                        txtUserMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));

                                        if (myPlayerid == userAction.playerId)
                                        {
                                            txtHandStrength.Visibility = ViewStates.Invisible;
                                        }
                                    }
                                    break;
                                case (int)UserActions.RAISE:
                                    {
                                        if (userAction.amt == 0)
                                        {
                                            txtUserAction.Text = "CHECK";
                                        }
                                        else if (userAction.flagToCheckBet && userAction.amt != 0)
                                        {
                                            txtUserAction.Text = "BET";
                                        }
                                        else
                                        {
                                            txtUserAction.Text = "RAISE";
                                        }
                                        txtUserAction.Visibility = ViewStates.Visible;
                                        var TotalPotAmount = Convert.ToDouble(MonoPoker.Helpers.Extensions.removecomma(txtTotalPot.Text));
                                        txtTotalPot.Text = MonoPoker.Helpers.Extensions.ToIndianFormat((TotalPotAmount + userAction.amt).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                    }
                                    break;
                                case (int)UserActions.SMALLBLIND:
                                    {
                                        // The chips view shows the blind amount first. If
                                        // totalAmount is nonzero, the block after this switch
                                        // shows that instead.
                                        txtUserChips.Text = MonoPoker.Helpers.Extensions.ToIndianFormat(Convert.ToString(userAction.amt).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                        txtUserChips.Visibility = ViewStates.Visible;
                                        Log.Debug("Chipsonmytable **** UserActionExecute", txtUserChips.Text.ToString());
                                        var TotalPotAmount = Convert.ToDouble(MonoPoker.Helpers.Extensions.removecomma(txtTotalPot.Text));
                                        txtTotalPot.Text = MonoPoker.Helpers.Extensions.ToIndianFormat((TotalPotAmount + userAction.amt).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                    }
                                    break;
                                case (int)UserActions.BIGBLIND:
                                    {
                                        txtUserChips.Text = MonoPoker.Helpers.Extensions.ToIndianFormat(Convert.ToString(userAction.amt).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                        txtUserChips.Visibility = ViewStates.Visible;
                                        Log.Debug("Chipsonmytable **** UserActionExecute", txtUserChips.Text.ToString());
                                        var TotalPotAmount = Convert.ToDouble(MonoPoker.Helpers.Extensions.removecomma(txtTotalPot.Text));
                                        txtTotalPot.Text = MonoPoker.Helpers.Extensions.ToIndianFormat((TotalPotAmount + userAction.amt).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                    }
                                    break;
                                case (int)UserActions.POST:
                                    {
                                        // A POST by another player sets the money text to
                                        // "Disconnect", which the DISCONNECT check above then
                                        // matches, so that seat's money stops being updated.
                                        if (userAction.playerId != myPlayerid)
                                        {
                                            txtUserMoney.Text = "Disconnect";
                                        }
                                    }
                                    break;
                                case (int)UserActions.STRADDLE:
                                    break;
                            }
                            // This runs after the switch, so the round total decides the chips
                            // view. A nonzero total is shown, for example 30 after a raise to 30;
                            // a total of 0 clears and hides the view.
                            if (userAction.totalAmount != 0)
                            {
                                txtUserChips.Visibility = ViewStates.Visible;
                                txtUserChips.Text = MonoPoker.Helpers.Extensions.ToIndianFormat(Convert.ToString(userAction.totalAmount).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                                Log.Debug("Chipsonmytable **** UserActionExecute", txtUserChips.Text.ToString());
                                LogManager.WriteToFile(LogManager.LogTags.TABLEINFO, "UserActionExecute", "Updating SID:" + (int)seatid + ",ChipsInGame:" + userAction.totalAmount.ToString(), this.CurrentViewModel.RoomName);
                            }
                            else
                            {
                                txtUserChips.Text = string.Empty;
                                txtUserChips.Visibility = ViewStates.Invisible;
                                LogManager.WriteToFile(LogManager.LogTags.TABLEINFO, "UserActionExecute", "Updating SID:" + (int)seatid + ",ChipsInGame:0", this.CurrentViewModel.RoomName);
                            }
                            // The auto-action buttons are shown only while the local player is
                            // seated. Because && binds tighter than ||, the condition reads as
                            // playing == 0, or playing == 4 with no countdown timer running.
                            if (this.CurrentViewModel.IsTakeSeat && this.CurrentViewModel.Seats != null)
                            {
                                if (this.CurrentViewModel.Seats.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId))
                                {
                                    if (this.CurrentViewModel.Seats.Where(a => a.playerId == GlobalApp.Current.GetMyPlayerId).FirstOrDefault().playing == 0 || this.CurrentViewModel.Seats.Where(a => a.playerId == GlobalApp.Current.GetMyPlayerId).FirstOrDefault().playing == 4
                                        && this.CurrentViewModel.IsCpTimerRunning == false)
                                    {
                                        ShowAutoActionButtons();
                                    }
                                }
                            }

                            // After a big blind, all players' cards are shown, with the passed
                            // animation duration and timestamp. This happens when the local player
                            // is not seated or is neither ACTIVE nor ACTIVE_POST_BB.
                            if (userAction.Action == (int)UserActions.BIGBLIND)
                            {
                                if (!this.CurrentViewModel.IsTakeSeat || (this.CurrentViewModel.myPlayingStatus != PlayingStatus.ACTIVE && this.CurrentViewModel.myPlayingStatus != PlayingStatus.ACTIVE_POST_BB))
                                {
                                    ShowAllPlayersCard(animduration, timestamp);
                                }
                            }

                            // Blind actions skip BB_Stack; all other actions pass this seat with
                            // false.
                            if (userAction.Action != (int)UserActions.BIGBLIND && userAction.Action != (int)UserActions.SMALLBLIND)
                                BB_Stack((int)seatid,false);

                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the view or state updates ends the rest of this block
                        // and is logged with the room name.
                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_ACTION, ex, "UserActionExecute roomName"
                            + this.CurrentViewModel.RoomName);
                    }
                });
            }
            catch (Exception ex)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_ACTION, ex, "UserActionExecute roomName"
                    + this.CurrentViewModel.RoomName);
            }
        }


        /// <summary>
        /// Returns true when some seat is occupied by this player and has playing code 2. It
        /// returns false when no seat matches or Seats is null. The result is logged on every call.
        /// </summary>
        private bool IsPlayerPostBB(int playerId)
        {
            bool result = false;
            if (this.CurrentViewModel.Seats != null)
            {
                if (this.CurrentViewModel.Seats.Any(a => a.playerId == playerId && 
                    a.occupied == true &&
                    a.playing == 2))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.POSTBB, "IsPlayerPostBB",
                        string.Format("PlayerPostBB:{0} playerId:{1}", result, playerId),
                        this.CurrentViewModel.RoomName);
            return result;
        }

        /// <summary>
        /// Works like IsPlayerPostBB, but checks for playing code 3 instead of 2.
        /// </summary>
        private bool IsPostBBPaid(int playerId)
        {
            bool result = false;
            if (this.CurrentViewModel.Seats != null)
            {
                if (this.CurrentViewModel.Seats.Any(a => a.playerId == playerId && 
                    a.occupied == true &&
                    a.playing == 3))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.POSTBB, "IsPostBBPaid",
                        string.Format("IsPostBBPaid:{0} playerId:{1}", result, playerId),
                        this.CurrentViewModel.RoomName);
            return result;
        }

        /// <summary>
        /// Returns the largest ChipsInGame value among occupied seats. It returns 0 when Seats is
        /// null, when no occupied seat has an entry, or when an exception is logged. For example,
        /// occupied seats 1 → 20 and 4 → 50 with unoccupied seat 6 → 80 give 50. Seats without an
        /// entry are skipped instead of counting as 0.
        /// </summary>
        private double GetmaxCallAmount()
        {
            double maxCallAmount = 0;
            try
            {
                if (this.CurrentViewModel.Seats != null)
                {
                    var seatsWithOccupied = this.CurrentViewModel.Seats.Where(a => a.occupied);
                    foreach (var item in seatsWithOccupied)
                    {
                        if (this.CurrentViewModel.ChipsInGame.ContainsKey(item.seatId))
                        {
                            double chipsInGame = 0;
                            chipsInGame = this.CurrentViewModel.ChipsInGame[item.seatId];
                            // The comparison uses >=, so equal values keep the same maximum; ties
                            // change nothing.
                            if (chipsInGame >= maxCallAmount)
                            {
                                maxCallAmount = chipsInGame;
                            }
                        }
                    }
                }
                LogManager.WriteToFile(LogManager.LogTags.AUTO_ACTION_PANEL, "GetMaxCallAmount",
                        "maxCallAmount:" + maxCallAmount.ToString(), this.CurrentViewModel.RoomName);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.AUTO_ACTION_PANEL, ex, "GetmaxCallAmount");
            }
            return maxCallAmount;
        }

        /// <summary>
        /// Starts the winner display in the background. tokenSource is replaced on each call, so
        /// only the latest call can be cancelled through it. The token is checked only before the
        /// task starts, not during the delay.
        /// </summary>
        /// <summary>
        /// After the hand, shows the sit-out the player has asked for (nothing when none is asked).
        /// </summary>
        private void ActivateAutoSitOut(object sender)
        {
            // sender is not used. The sit-out response is posted to the UI thread only when a
            // sit-out was asked for and the activity is still set; otherwise nothing happens.
            if (CurrentViewModel != null && CurrentViewModel.IsSitoutRequested)
            {
                mActivity?.RunOnUiThread(OnSitOutResponse);
            }
        }

        /// <summary>
        /// Records the winning cards of the hand; the winner panel itself is drawn from the winner
        /// info by WinnerExecute(object, EventArgs).
        /// </summary>
        private void VisibleWinnerPanel(List<int> winningCards, List<GameModel.HandCard> holeCards)
        {
            // Only writes a log line: the winning card ids joined by commas, and the number of
            // hole cards, logged as 0 when the list is null.
            LogManager.WriteToFile(LogManager.LogTags.WINNER, "VisibleWinnerPanel", "winning cards: " + string.Join(",", winningCards) + ", hole cards: " + (holeCards == null ? 0 : holeCards.Count), CurrentViewModel?.RoomName);
        }

        /// <summary>
        /// Runs the winner handling as a background task that is not awaited, so the method returns
        /// at once. StartNew with an async lambda produces a nested task, and exceptions inside it
        /// are caught and dropped. Nothing happens beyond resetting IsSPopupClosed unless the
        /// winner has at least one board card.
        /// </summary>
        public void WinnerExecute()
        {
            tokenSource = new CancellationTokenSource();
            var token = tokenSource.Token;
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    this.CurrentViewModel.IsSPopupClosed = false;
                    if (this.CurrentViewModel.Winner.boardCards != null)
                    {
                        if (this.CurrentViewModel.Winner.boardCards.Count > 0)
                        {
                            // Collects the cardId of each winning card. For example, winner cards
                            // with ids 12 and 25 give [12, 25]; a null or empty list gives an
                            // empty list.
                            var winningCards = new List<int>();
                            if (this.CurrentViewModel.Winner.cards != null)
                                if (this.CurrentViewModel.Winner.cards.Count > 0)
                                    this.CurrentViewModel.Winner.cards.ForEach(winningCard =>
                                    {
                                        winningCards.Add(winningCard.cardId);
                                    });
                            // The 300 ms delay runs on the background task, so the UI thread is
                            // not blocked while waiting.
                            await System.Threading.Tasks.Task.Delay(300);
                            Log.Debug("ButtonsVisibilityAndAnimation", "WinnerExecute()");

                            // When PlayerA's hole cards are open, only a log line is written.
                            // Otherwise the requested sit-out is triggered, settings are made
                            // visible, and the winning cards are recorded. These calls run off the
                            // UI thread, and ActivateAutoSitOut posts its own UI work.
                            if (this.CurrentViewModel.PlayerA.IsOpenHoleCards)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.WINNER, "WinnerExecute", "Call HideallPlayers to hide others player card", this.CurrentViewModel.RoomName);
                            }
                            else
                            {
                                this.ActivateAutoSitOut(null);
                                this.CurrentViewModel.IsSettingsVisible = true;
                                LogManager.WriteToFile(LogManager.LogTags.WINNER, "WinnerExecute", "Hole card is not show then Call the VM Panel animation", this.CurrentViewModel.RoomName);
                                this.VisibleWinnerPanel(winningCards, this.CurrentViewModel.PlayerA.cards);
                            }

                        }
                    }
                }
                catch (System.Exception ex)
                {

                }

            }, token);



        }
    }
}
