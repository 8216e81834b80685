/*
 * Turns a batch of server seat updates into the seat views of the poker table. ActivatePlayerSeat
 * walks every JObject in the given seat arrays and maps its server seat id to a local Seat. It
 * finds that seat's layout and child views, then rewrites stack text, bet chips, colours, status
 * labels and card visibility. Which JSON keys are present decides which blocks run, while the
 * values shown come from the Seat object. The local player's own seat also drives footer and
 * post-big-blind widgets held as fragment fields, and after the loop table-wide state is settled:
 * the checkbox, the queued arrays, the minimum-player alert and popup, and the footer.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Java.Util;

using MonoPoker.Adapters;
using MonoPoker.Fragments;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Network;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using poker;
using Square.Picasso;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static Android.Webkit.WebStorage;
using static Android.Resource;
using Android.Media;
using static Android.Media.Image;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region ActivatePlayerSeat method
        /// <summary>
        /// Redraws each seat named in the server's seat arrays: name, stack, bet chips and status
        /// label, and for the local player the big-blind and footer controls. Seats whose server id
        /// maps to no shown seat are skipped.
        /// </summary>
        private void ActivatePlayerSeat(List<Seat> seats, List<JArray> seatsArray)
        {
            // Stays zero when seatsArray is null, but it is read only inside the null check below,
            // so that zero is not used for any decision.
            int playerCount = 0;
            // Read once before the loop; every branch that tells the local player's seat from
            // other seats compares currentSeat.playerId against this value.
            var myPlayerId = MonoPoker.Global.GlobalApp.Current.GetMyPlayerId;
            // With no seat arrays nothing is redrawn and the post-big-blind, popup and footer
            // steps below are skipped too.
            if (seatsArray != null)
            {
                // playerCount comes from RefreshSeatStateAndCountOccupied before any seat is redrawn and is later used
                // for the one-player footer check.
                playerCount = this.RefreshSeatStateAndCountOccupied(seats);
                // Each element of seatsArray is itself an array of seat objects, so one call can
                // carry several groups of updates; they are applied in order, and a seat named in
                // two objects is redrawn once per object.
                foreach (JArray seatsChild in seatsArray)
                {
                    // The keys present in each object only choose which blocks run below; the
                    // names, stacks and flags that end up on screen are read from the matching
                    // Seat in seats, not from this JSON.
                    foreach (JObject seatsValue in seatsChild.Children<JObject>())
                    {
                        // The server's seat number is read from the object's seatId field and
                        // converted to int before the mapping lookup.
                        var serveSeatId = Convert.ToInt32(seatsValue["seatId"]);
                        // Server seat ids are translated to the local layout through SeatMapping,
                        // so the on-screen seat can differ from the server's numbering; an id
                        // missing from the mapping throws instead of being skipped.
                        var localSeatId = this.CurrentViewModel.SeatMapping[serveSeatId];
                        // Only seats with a positive local id are matched; a zero or negative id
                        // never reaches the view code and the loop moves on through the else
                        // branch below.
                        Seat currentSeat = seats.Where(a => a.seatId > 0 && localSeatId == a.seatId).FirstOrDefault();
                        // The positive-id test repeats the one in the query; a null result means
                        // the update's seat is not in the passed list, and the object is skipped
                        // through the else branch.
                        if (currentSeat != null && currentSeat.seatId > 0)
                        {
                            // Returns the RelativeLayout that holds this seat's views; when it
                            // returns null the whole redraw for this seat is skipped, including
                            // the big-blind stack refresh at the end.
                            RelativeLayout parentseatRelativeLayout = FindSeatHolderAndSyncOwnSeat(currentSeat);
                            if (parentseatRelativeLayout != null)
                            {
                                // View ids are resolved at run time from names held in fields;
                                // every seat holder uses the same names, so these ids are the same
                                // for all seats and are told apart only by the parent they are
                                // looked up in.
                                var handCardId = mActivity.Resources.GetIdentifier(seatHandCard, "id", mActivity.PackageName);
                                var timerId = mActivity.Resources.GetIdentifier(seatTimer, "id", mActivity.PackageName);
                                var activeSeatId = mActivity.Resources.GetIdentifier(seatActive, "id", mActivity.PackageName);
                                var hereSeatStatusPlayerId = mActivity.Resources.GetIdentifier(sitHereStatus, "id", mActivity.PackageName);
                                var seatUserNameId = mActivity.Resources.GetIdentifier(seatUserName, "id", mActivity.PackageName);
                                var seatMoneyId = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                                var seatChipId = mActivity.Resources.GetIdentifier(SeatChips, "id", mActivity.PackageName);
                                var id = mActivity.Resources.GetIdentifier(seatUserAction, "id", mActivity.PackageName);

                                // FindViewById on the seat holder searches only that holder's
                                // subtree, which is why the shared ids above return this seat's
                                // own views and not another seat's.
                                var txtPlayerCard = parentseatRelativeLayout.FindViewById<TextView>(handCardId);
                                var rlTimer = parentseatRelativeLayout.FindViewById<RelativeLayout>(timerId);
                                var llActiveSeat = parentseatRelativeLayout.FindViewById<LinearLayout>(activeSeatId);
                                var txtSeatStatus = parentseatRelativeLayout.FindViewById<TextView>(hereSeatStatusPlayerId);
                                var txtUser = parentseatRelativeLayout.FindViewById<TextView>(seatUserNameId);
                                var txtMoney = parentseatRelativeLayout.FindViewById<TextView>(seatMoneyId);
                                var txtUserAction = parentseatRelativeLayout.FindViewById<TextView>(id);
                                // This is a field, so after the loop it points at the chip label
                                // of the last seat drawn.
                                txtUserChips = parentseatRelativeLayout.FindViewById<TextView>(seatChipId);

                                // Typefaces are set again on every redraw, so each redrawn seat's
                                // labels use the face held in typefaceCalibri.
                                txtSeatStatus.SetTypeface(this.typefaceCalibri, TypefaceStyle.Normal);
                                txtUser.SetTypeface(this.typefaceCalibri, TypefaceStyle.Normal);
                                txtMoney.SetTypeface(this.typefaceCalibri, TypefaceStyle.Normal);
                                txtUserChips.SetTypeface(this.typefaceCalibri, TypefaceStyle.Normal);
                                txtUserAction.SetTypeface(this.typefaceCalibri, TypefaceStyle.Normal);

                                // Name and stack colours are reset to white and gold before any
                                // branch runs, so a seat greyed as folded or sitting out on an
                                // earlier update returns to normal colours unless a branch below
                                // greys it again.
                                txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                                // With Ellipsize cleared, long names and amounts are not shortened
                                // with an ellipsis.
                                txtUser.Ellipsize = null;
                                txtMoney.Ellipsize = null;

                                txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#FECB31"));
                                // The action label is hidden on each redraw; in this method only a
                                // mucked hand during the winner display shows it again.
                                txtUserAction.Visibility = ViewStates.Gone;
                                // ApplySeatNoteColor runs before the status branches so they can still
                                // change the active-seat container after it.
                                ApplySeatNoteColor(currentSeat, llActiveSeat);

                                // Bet chips are refreshed only when this update carries a bet and
                                // the seat is occupied; other updates leave the chip label as it
                                // was.
                                if (seatsValue["bet"] != null && currentSeat.occupied)
                                {
                                    // Only playing values 0 and 4 show bet chips; for any other
                                    // playing value the chip label keeps its previous state.
                                    if (currentSeat.playing == 0 || currentSeat.playing == 4)
                                    {
                                        // Called before ChipsInGame is updated, with the seat that
                                        // carries this update's bet.
                                        this.RecordAndShowSeatBet(currentSeat);
                                        // Example: a bet of 250 stores 250 for the seat, writes
                                        // the formatted amount to the chip label and makes it
                                        // visible; a bet of 0 stores 0 and hides the label.
                                        if (currentSeat.betDecimal > 0)
                                        {
                                            // ChipsInGame always receives the latest bet for the
                                            // seat, replacing any earlier value, so it tracks the
                                            // chips currently in front of each seat.
                                            this.CurrentViewModel.ChipsInGame.AddOrUpdate(currentSeat.seatId, currentSeat.betDecimal, (key, oldValue) => currentSeat.betDecimal);
                                            // The bet is formatted through ToIndianFormat, whose
                                            // output depends on whether the room is flagged as a
                                            // decimal table.
                                            txtUserChips.Text = currentSeat.betDecimal.ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                            // Visibility is written only when it changes, so an
                                            // already visible label is left alone.
                                            if (txtUserChips.Visibility != ViewStates.Visible)
                                            {
                                                txtUserChips.Visibility = ViewStates.Visible;
                                            }
                                        }
                                        else
                                        {
                                            // A zero bet is still stored so that a seat whose bet
                                            // went back to zero does not keep the chip amount from
                                            // an earlier street.
                                            this.CurrentViewModel.ChipsInGame.AddOrUpdate(currentSeat.seatId, currentSeat.betDecimal, (key, oldValue) => currentSeat.betDecimal);
                                            // Invisible rather than Gone keeps the label's space
                                            // in the layout, so the seat does not shift when the
                                            // chips disappear.
                                            txtUserChips.Visibility = ViewStates.Invisible;
                                        }
                                    }
                                }

                                // The status block runs when any of these fields is present, so an
                                // update that only changes the name, sit-out or muck flags skips
                                // it and keeps the earlier status text.
                                if (seatsValue["occupied"] != null || seatsValue["reserved"] != null || seatsValue["folded"] != null || seatsValue["allIn"] != null || seatsValue["away"] != null
                    || seatsValue["playing"] != null || seatsValue["chipsLeft"] != null)
                                {
                                    // On tables flagged by isAnonynounsTable the pro icons are
                                    // neither shown nor reset, so any icons the seat had stay as
                                    // they were.
                                    if (!this.CurrentViewModel.roomInfo.isAnonynounsTable)
                                    {
                                        // Folded seats keep their icons even when not occupied;
                                        // only a seat that is neither occupied nor folded has them
                                        // reset.
                                        if (currentSeat.occupied || currentSeat.folded)
                                        {
                                            DisplayPlayerProIcons(currentSeat, parentseatRelativeLayout);
                                        }
                                        else
                                        {
                                            ResetPlayerProIcons(parentseatRelativeLayout);
                                        }
                                    }
                                    // Read once here so every branch below uses the same
                                    // wait-for-big-blind answer for this player.
                                    bool isWaitBB = SetWaitForBb(currentSeat.playerId);

                                    // When this client has taken a seat, its own seat also drives
                                    // the footer and post-big-blind controls; otherwise every seat
                                    // is shown only as a spectator sees it.
                                    if (CurrentViewModel.IsTakeSeat)
                                    {
                                        // Logs occupancy and both player ids for each seat while
                                        // this client is seated, before any branch picks a path.
                                        LogManager.WriteToFile("seat.occupied  : " + currentSeat.occupied + " seat.playerId : " + currentSeat.playerId + " myplayerId : " + myPlayerId);
                                        // Only the local player's occupied seat changes the
                                        // footer, the post-big-blind checkbox and the fold-to-bet
                                        // state; other seats in this branch change only their own
                                        // views.
                                        if (currentSeat.occupied && (currentSeat.playerId == myPlayerId))
                                        {
                                            // The seat body is shown and the status label hidden
                                            // before the state-specific branch picks the stack
                                            // text.
                                            llActiveSeat.Visibility = ViewStates.Visible;
                                            txtSeatStatus.Visibility = ViewStates.Invisible;
                                            // The branches below are checked in order and the
                                            // first match wins, so waiting for the big blind
                                            // outranks the paid post-big-blind state, disconnect,
                                            // fold, all-in and sit-out.
                                            if (isWaitBB)
                                            {
                                                // Tagged POSTBB with the room name, so each time the
                                                // wait-for-big-blind footer is shown leaves a log
                                                // line.
                                                LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ActivatePlayerSeat", "llPostBBContainer show", this.CurrentViewModel.RoomName);
                                                HideNextHandMsg(false);
                                                // The outer footer stays visible while its basic row
                                                // and the turn bar give way to the post-big-blind
                                                // row, so the player sees the big-blind choice
                                                // instead of betting buttons.
                                                footerBasicOuter.Visibility = ViewStates.Visible;
                                                footerBasic.Visibility = ViewStates.Gone;
                                                llPostBB.Visibility = ViewStates.Visible;
                                                footeruserturn.Visibility = ViewStates.Gone;
                                                // The stack label shows the waiting text instead of
                                                // the chip count while the player waits for the big
                                                // blind.
                                                txtMoney.Text = "Wait BB";
                                                llPostBBContainer.Visibility = ViewStates.Visible;

                                                // The checkbox is cleared and IsPostBB set, which
                                                // also keeps the next branch from running on later
                                                // updates while IsPostBB stays true.
                                                chkPostBB.Checked = false;
                                                this.CurrentViewModel.IsPostBB = true;
                                                // The message next to the checkbox is taken from
                                                // MsgConstant.PostBBCheckMsg.
                                                txtautopostbbmsg.Text = MsgConstant.PostBBCheckMsg;
                                                btnImBack.Visibility = ViewStates.Gone;
                                                txtPlayerCard.Visibility = ViewStates.Gone;
                                                btnshowcard.Visibility = ViewStates.Gone;
                                                this.HideJoinWaitlist();
                                            }
                                            else if (!this.CurrentViewModel.IsPostBB
                       && !this.CurrentViewModel.IsSitOutModeActive && this.IsPostBBPaid(myPlayerId))
                                            {
                                                // Reached when IsPostBB is not already set, sit-out
                                                // mode is off and IsPostBBPaid reports that the
                                                // local player has paid; ShowActivePostBB then
                                                // switches the controls to the paid look.
                                                LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ActivatePlayerSeat", "playing status - 3 and check status", CurrentViewModel.RoomName);
                                                ShowActivePostBB();
                                                // The stack is written only when positive; with zero
                                                // chips the stack label keeps whatever text it had
                                                // before.
                                                if (this.CurrentViewModel.SeatMoney[currentSeat.seatId] > 0)
                                                {
                                                    txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                                }
                                            }
                                            else if (this.CurrentViewModel.IsShowPostBBMsgInNextHand) // show postbb msg in next hand
                                            {
                                                // When the post-big-blind message is due in the next
                                                // hand it is shown, and the stack is written even if
                                                // it is zero, unlike the branch above.
                                                ShowPostBBMsgInNextHand();
                                                txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                            }
                                            else if (currentSeat.away)
                                            {
                                                // For a disconnected local seat the next-hand
                                                // message is hidden and the stack label keeps its
                                                // earlier text.
                                                HideNextHandMsg(true);
                                                // Inside this branch the seat already belongs to the
                                                // local player, so this condition never holds and
                                                // the label is not changed here.
                                                if (currentSeat.playerId != myPlayerId)
                                                {
                                                    txtMoney.Text = "Disconnect";
                                                }
                                            }
                                            else if (currentSeat.folded)
                                            {
                                                // Folded: the stack amount is still shown, but name
                                                // and stack are set to #696969, overriding the reset
                                                // at the top.
                                                txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                                txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                HideNextHandMsg(true);
                                                // A folded or all-in player has nothing left to
                                                // call, so the fold-to-bet option is switched off
                                                // and unticked before the controls are refreshed.
                                                this.CurrentViewModel.isFoldToBetEnabled = false;
                                                this.CurrentViewModel.isFoldToBetChecked = false;
                                                // EnableAndDisableFoldToBet then refreshes the
                                                // controls from the two flags just cleared.
                                                EnableAndDisableFoldToBet();
                                            }
                                            else if (currentSeat.allIn)
                                            {
                                                // An all-in seat with chips left still shows its
                                                // stack; only an empty stack shows the all-in text.
                                                txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId] > 0 ? this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable) : "ALLIN";
                                                // The all-in branch clears fold-to-bet in the same
                                                // way as the folded branch.
                                                HideNextHandMsg(true);
                                                this.CurrentViewModel.isFoldToBetEnabled = false;
                                                this.CurrentViewModel.isFoldToBetChecked = false;
                                                EnableAndDisableFoldToBet();
                                            }
                                            else if (currentSeat.playing == 6 && this.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !currentSeat.away)
                                            {
                                                // Ring-game sit-out (playing value 6, not away): the
                                                // stack label shows the sit-out status, the bet
                                                // chips are blanked and hidden, and name and stack
                                                // are greyed. gameType is trimmed and upper-cased
                                                // before the comparison with GlobalApp.Current.RING.
                                                txtMoney.Text = PlayerStatus.Sitout.ToString();
                                                txtUserChips.Visibility = ViewStates.Invisible;
                                                txtUserChips.Text = string.Empty;
                                                txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                HideNextHandMsg(true);
                                            }
                                            else if (currentSeat.playing == 9)
                                            {
                                                // Playing value 9 shows the next-hand post-big-blind
                                                // message and leaves the stack text untouched.
                                                ShowPostBBMsgInNextHand();
                                            }
                                            else if (currentSeat.playerId == myPlayerId)
                                            {
                                                // The enclosing branch already requires the local
                                                // player's id, so this acts as the fallback for
                                                // every remaining state of the own seat. Playing
                                                // values 0 and 4, the same ones that show bet chips,
                                                // hide the next-hand message.
                                                if (currentSeat.playing == 0 || currentSeat.playing == 4)
                                                {
                                                    HideNextHandMsg(true);
                                                }

                                                // In sit-out mode, before the big blind is posted,
                                                // playing value 2 is shown as waiting for the big
                                                // blind rather than as a stack.
                                                if (this.CurrentViewModel.IsSitOutModeActive && !this.CurrentViewModel.IsPostBB && currentSeat.playing == 2)
                                                {
                                                    txtMoney.Text = "Wait BB";
                                                }
                                                else if (this.CurrentViewModel.SeatMoney[currentSeat.seatId] > 0)
                                                {
                                                    txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                                }
                                                else if (this.CurrentViewModel.IsWinnerExecuting || this.CurrentViewModel.AddOnTimeLeft != null)
                                                {
                                                    // A zero stack reads "0" rather than the all-in text
                                                    // while IsWinnerExecuting is set or AddOnTimeLeft is
                                                    // not null. For example, a player at 0 during the
                                                    // winner display sees "0", and the same player
                                                    // afterwards, with no add-on timer, sees ALLIN.
                                                    txtMoney.Text = "0";
                                                }
                                                else
                                                {
                                                    txtMoney.Text = "ALLIN";
                                                }
                                            }
                                        }
                                        else if (currentSeat.playerId != myPlayerId)
                                        {
                                            // Another player's seat while this client is seated.
                                            // An occupied seat goes through the state chain twice,
                                            // each pass followed by the ring sit-out override, and
                                            // the text left on screen comes from the second pass.
                                            if (currentSeat.occupied)
                                            {
                                                llActiveSeat.Visibility = ViewStates.Visible;
                                                txtSeatStatus.Visibility = ViewStates.Invisible;
                                                // Waiting for the big blind hides this player's hand
                                                // card and clears its background, as well as showing
                                                // the waiting text.
                                                if (isWaitBB)
                                                {
                                                    txtMoney.Text = "Wait BB";
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                    txtPlayerCard.SetBackgroundResource(0);
                                                }
                                                else if (currentSeat.away)
                                                {
                                                    // A disconnected opponent is labelled Disconnect
                                                    // here, where the player id differs from the local
                                                    // one.
                                                    txtMoney.Text = "Disconnect";
                                                }
                                                else if (currentSeat.folded)
                                                {
                                                    // Folded opponents keep their stack amount, shown in
                                                    // grey.
                                                    txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                                    txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                    txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                }
                                                else if (currentSeat.allIn)
                                                {
                                                    // All-in opponents show their remaining stack if
                                                    // any, otherwise the all-in text, the same rule as
                                                    // the own seat.
                                                    txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId] > 0 ? this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable) : "ALLIN";
                                                }
                                                else if (currentSeat.playing == 6 && this.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !currentSeat.away)
                                                {
                                                    // Sit-out on a ring table also hides the hand card
                                                    // and clears its background, which the own-seat
                                                    // sit-out branch does not touch.
                                                    txtMoney.Text = PlayerStatus.Sitout.ToString();
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                    txtPlayerCard.SetBackgroundResource(0);
                                                    txtUserChips.Visibility = ViewStates.Invisible;
                                                    txtUserChips.Text = string.Empty;
                                                    txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                    txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                }
                                                else if (currentSeat.reserved)
                                                {
                                                    // An occupied seat still flagged reserved is drawn
                                                    // as a reserved placeholder: body hidden, disabled
                                                    // status label reading RESERVED, hand card removed.
                                                    llActiveSeat.Visibility = ViewStates.Invisible;
                                                    txtSeatStatus.Visibility = ViewStates.Visible;
                                                    txtSeatStatus.Text = "RESERVED";
                                                    txtSeatStatus.Enabled = false;
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                    txtPlayerCard.SetBackgroundResource(0);
                                                }
                                                else if (this.CurrentViewModel.SeatMoney[currentSeat.seatId] > 0)
                                                {
                                                    // The stack fallback for opponents follows the same
                                                    // order as for the own seat: a positive stack, then
                                                    // "0" during winners or an add-on timer, then the
                                                    // all-in text.
                                                    txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                                }
                                                else if (this.CurrentViewModel.IsWinnerExecuting || this.CurrentViewModel.AddOnTimeLeft != null)
                                                {
                                                    txtMoney.Text = "0";
                                                }
                                                else
                                                {
                                                    txtMoney.Text = "ALLIN";
                                                }

                                                // This check runs after the branch chain, so a
                                                // sitting-out seat on a ring table always ends on
                                                // the sit-out look, whatever the chain above chose.
                                                if (currentSeat.playing == 6 && this.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !currentSeat.away)
                                                {
                                                    txtMoney.Text = PlayerStatus.Sitout.ToString();
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                    txtPlayerCard.SetBackgroundResource(0);
                                                    txtUserChips.Visibility = ViewStates.Invisible;
                                                    txtUserChips.Text = string.Empty;
                                                    txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                    txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                }
                                                // The seat is shown again here, so the reserved look
                                                // set above holds only if the reserved branch below
                                                // sets it once more; with this second chain the last
                                                // matching branch decides the final look.
                                                llActiveSeat.Visibility = ViewStates.Visible;
                                                txtSeatStatus.Visibility = ViewStates.Invisible;
                                                if (isWaitBB)
                                                {
                                                    txtMoney.Text = "Wait BB";
                                                    // The waiting text and card removal are written
                                                    // again, with the card background cleared as in the
                                                    // first pass.
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                    txtPlayerCard.SetBackgroundResource(0);
                                                }
                                                else if (currentSeat.away)
                                                {
                                                    txtMoney.Text = "Disconnect";
                                                }
                                                else if (currentSeat.folded)
                                                {
                                                    // Text and grey colours here match the first pass,
                                                    // so a folded opponent looks the same after both
                                                    // passes.
                                                    txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                                    txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                    txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                }
                                                else if (currentSeat.allIn)
                                                {
                                                    txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId] > 0 ? this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable) : "ALLIN";
                                                }
                                                else if (currentSeat.playing == 6 && this.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !currentSeat.away)
                                                {
                                                    txtMoney.Text = PlayerStatus.Sitout.ToString();
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                    txtPlayerCard.SetBackgroundResource(0);
                                                    txtUserChips.Visibility = ViewStates.Invisible;
                                                    txtUserChips.Text = string.Empty;
                                                    txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                    txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                }
                                                else if (currentSeat.reserved)
                                                {
                                                    llActiveSeat.Visibility = ViewStates.Invisible;
                                                    txtSeatStatus.Visibility = ViewStates.Visible;
                                                    txtSeatStatus.Text = "RESERVED";
                                                    txtSeatStatus.Enabled = false;
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                    txtPlayerCard.SetBackgroundResource(0);
                                                }
                                                else if (this.CurrentViewModel.SeatMoney[currentSeat.seatId] > 0)
                                                {
                                                    txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                                }
                                                else if (this.CurrentViewModel.IsWinnerExecuting || this.CurrentViewModel.AddOnTimeLeft != null)
                                                {
                                                    txtMoney.Text = "0";
                                                }
                                                else
                                                {
                                                    txtMoney.Text = "ALLIN";
                                                }

                                                // This sit-out override is the last write to an
                                                // occupied opponent seat in this branch.
                                                if (currentSeat.playing == 6 && this.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !currentSeat.away)
                                                {
                                                    txtMoney.Text = PlayerStatus.Sitout.ToString();
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                    txtPlayerCard.SetBackgroundResource(0);
                                                    txtUserChips.Visibility = ViewStates.Invisible;
                                                    txtUserChips.Text = string.Empty;
                                                    txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                    txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                }
                                            }
                                            else
                                            {
                                                // An unoccupied opponent seat drops any hand card
                                                // and its background first, whatever the folded and
                                                // reserved checks below decide.
                                                txtPlayerCard.Visibility = ViewStates.Gone;
                                                txtPlayerCard.SetBackgroundResource(0);
                                                // A folded, unoccupied seat with a real player id
                                                // stays visible, greyed and on the seat_bg_folded
                                                // background.
                                                if (currentSeat.folded)
                                                {
                                                    // A player id of -1 marks a folded seat with no
                                                    // player, so it is drawn as empty instead of as a
                                                    // greyed player.
                                                    if (currentSeat.playerId != -1)
                                                    {
                                                        llActiveSeat.Visibility = ViewStates.Visible;
                                                        txtSeatStatus.Visibility = ViewStates.Invisible;
                                                        txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                        txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                        llActiveSeat.SetBackgroundResource(Resource.Drawable.seat_bg_folded);
                                                    }
                                                    else
                                                    {
                                                        // With no player id the seat is drawn empty: body
                                                        // hidden and a blank, disabled status label, so no
                                                        // seat is offered from it.
                                                        llActiveSeat.Visibility = ViewStates.Invisible;
                                                        txtSeatStatus.Visibility = ViewStates.Visible;
                                                        txtSeatStatus.Text = string.Empty;
                                                        txtSeatStatus.Enabled = false;
                                                    }
                                                }
                                                // Reserved wins over the folded look set just above
                                                // because it is applied after it.
                                                if (currentSeat.reserved)
                                                {
                                                    llActiveSeat.Visibility = ViewStates.Invisible;
                                                    txtSeatStatus.Visibility = ViewStates.Visible;
                                                    txtSeatStatus.Text = "RESERVED";
                                                    txtSeatStatus.Enabled = false;
                                                }
                                                else if (!currentSeat.folded)
                                                {
                                                    // An unoccupied seat that is neither folded nor
                                                    // reserved is drawn empty with a blank, disabled
                                                    // label; SIT HERE is not offered while this client
                                                    // is already seated.
                                                    llActiveSeat.Visibility = ViewStates.Invisible;
                                                    txtSeatStatus.Visibility = ViewStates.Visible;
                                                    txtSeatStatus.Text = string.Empty;
                                                    txtSeatStatus.Enabled = false;
                                                }

                                                // Any emoji animation on a seat that is no longer
                                                // occupied is stopped.
                                                StopSendEmojiAnim(currentSeat.seatId);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Spectator branch, used when this client has not taken a
                                        // seat; only an empty seat touches the footer here, and
                                        // only when it is not the local turn.
                                        if (currentSeat.occupied)
                                        {
                                            llActiveSeat.Visibility = ViewStates.Visible;
                                            txtSeatStatus.Visibility = ViewStates.Invisible;
                                            if (isWaitBB)
                                            {
                                                // Unlike the seated branches, only the card is
                                                // hidden when waiting for the big blind; its
                                                // background is left as it was.
                                                txtMoney.Text = "Wait BB";
                                                txtPlayerCard.Visibility = ViewStates.Gone;
                                            }
                                            else if (currentSeat.away)
                                            {
                                                txtMoney.Text = "Disconnect";
                                            }
                                            else if (currentSeat.folded)
                                            {
                                                // Folded seats keep their stack amount, greyed.
                                                txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                                txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                            }
                                            else if (currentSeat.allIn)
                                            {
                                                // Here an all-in seat with no chips left shows "0",
                                                // while the seated-player branches show the all-in
                                                // text.
                                                txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId] > 0 ? this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable) : "0";
                                            }
                                            else if (currentSeat.playing == 6 && this.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !currentSeat.away)
                                            {
                                                // Spectators see a ring-game sit-out with chips
                                                // blanked and hidden, the card hidden, and a greyed
                                                // name and stack.
                                                txtMoney.Text = PlayerStatus.Sitout.ToString();
                                                txtUserChips.Visibility = ViewStates.Invisible;
                                                txtUserChips.Text = string.Empty;
                                                txtPlayerCard.Visibility = ViewStates.Gone;
                                                txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                            }
                                            else
                                            {
                                                // The final fallback writes the stack even when it
                                                // is zero, so in this branch the all-in text is not
                                                // used for a seat that is not flagged all-in.
                                                txtMoney.Text = this.CurrentViewModel.SeatMoney[currentSeat.seatId].ToString().ToIndianFormat(this.CurrentViewModel.roomInfo.isDecimalTable);
                                            }

                                            // Applied after the chain so that a sitting-out seat
                                            // on a ring table always ends greyed with no chips and
                                            // no cards.
                                            if (currentSeat.playing == 6 && this.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !currentSeat.away)
                                            {
                                                txtMoney.Text = PlayerStatus.Sitout.ToString();
                                                txtPlayerCard.Visibility = ViewStates.Gone;
                                                txtUserChips.Visibility = ViewStates.Invisible;
                                                txtUserChips.Text = string.Empty;
                                                txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                                txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                            }
                                        }
                                        else if (currentSeat.reserved)
                                        {
                                            // Reserved seats with no occupant show a disabled
                                            // RESERVED label, lose the hand card and stop any
                                            // emoji animation.
                                            llActiveSeat.Visibility = ViewStates.Invisible;
                                            txtSeatStatus.Visibility = ViewStates.Visible;
                                            txtSeatStatus.Text = "RESERVED";
                                            txtSeatStatus.Enabled = false;
                                            txtPlayerCard.Visibility = ViewStates.Gone;
                                            StopSendEmojiAnim(currentSeat.seatId);
                                        }
                                        else if (currentSeat.folded)
                                        {
                                            // A folded seat that still has a player id stays
                                            // visible with its hand card shown.
                                            if (currentSeat.playerId != -1)
                                            {
                                                llActiveSeat.Visibility = ViewStates.Visible;
                                                txtSeatStatus.Visibility = ViewStates.Invisible;
                                                txtPlayerCard.Visibility = ViewStates.Visible;
                                                StopSendEmojiAnim(currentSeat.seatId);
                                            }
                                            else if (currentSeat.playerId == -1)
                                            {
                                                // A folded seat without a player is treated as free,
                                                // with the same MTT or SIT HERE choice as a plain
                                                // empty seat below.
                                                llActiveSeat.Visibility = ViewStates.Invisible;
                                                txtPlayerCard.Visibility = ViewStates.Gone;
                                                txtSeatStatus.Visibility = ViewStates.Visible;
                                                // Tournament (MTT) tables never offer a free seat;
                                                // the label stays empty and disabled.
                                                if (this.CurrentViewModel.roomInfo.gameType.Trim() == "MTT")
                                                {
                                                    txtSeatStatus.Text = string.Empty;
                                                    txtSeatStatus.Enabled = false;
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                }
                                                else if (this.CurrentViewModel.IsSitHereVisible && !CurrentViewModel.IsSttRunning && !CurrentViewModel.IsSttEnded)
                                                {
                                                    // SIT HERE is offered and the label enabled only
                                                    // when IsSitHereVisible is set and no STT is running
                                                    // or has ended; otherwise the label is blank and
                                                    // disabled.
                                                    txtSeatStatus.Text = "SIT HERE";
                                                    txtSeatStatus.Enabled = true;
                                                    txtPlayerCard.SetBackgroundResource(0);
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                }
                                                else
                                                {
                                                    txtSeatStatus.Text = string.Empty;
                                                    txtSeatStatus.Enabled = false;
                                                    txtPlayerCard.Visibility = ViewStates.Gone;
                                                }
                                                // Cards are hidden again after every branch so a
                                                // free seat never keeps an old hand card or its
                                                // background.
                                                txtPlayerCard.Visibility = ViewStates.Gone;
                                                txtPlayerCard.SetBackgroundResource(0);
                                                StopSendEmojiAnim(currentSeat.seatId);
                                            }
                                        }
                                        else
                                        {
                                            // Neither occupied, reserved nor folded: a free seat
                                            // as a spectator sees it.
                                            llActiveSeat.Visibility = ViewStates.Invisible;
                                            txtSeatStatus.Visibility = ViewStates.Visible;
                                            if (this.CurrentViewModel.roomInfo.gameType.Trim() == "MTT")
                                            {
                                                txtSeatStatus.Text = string.Empty;
                                                txtSeatStatus.Enabled = false;
                                                txtPlayerCard.Visibility = ViewStates.Gone;
                                            }
                                            else if (this.CurrentViewModel.IsSitHereVisible && !CurrentViewModel.IsSttRunning && !CurrentViewModel.IsSttEnded)
                                            {
                                                txtSeatStatus.Text = "SIT HERE";
                                                txtSeatStatus.Enabled = true;
                                                txtPlayerCard.SetBackgroundResource(0);
                                                txtPlayerCard.Visibility = ViewStates.Gone;
                                            }
                                            else
                                            {
                                                txtSeatStatus.Text = string.Empty;
                                                txtSeatStatus.Enabled = false;
                                                txtPlayerCard.Visibility = ViewStates.Gone;
                                            }
                                            // The footer is reset only when it is not the local
                                            // player's turn, so an open action bar is never hidden
                                            // by a seat update.
                                            if (!this.CurrentViewModel.IsMyTurn)
                                            {
                                                footerBasicOuter.Visibility = ViewStates.Visible;
                                                footerBasic.Visibility = ViewStates.Gone;
                                                llPostBB.Visibility = ViewStates.Invisible;
                                                footeruserturn.Visibility = ViewStates.Gone;
                                            }

                                            // The card is hidden again after the footer step, so
                                            // the free seat ends with no card or background
                                            // whichever label branch ran.
                                            txtPlayerCard.Visibility = ViewStates.Gone;
                                            txtPlayerCard.SetBackgroundResource(0);
                                            StopSendEmojiAnim(currentSeat.seatId);
                                        }
                                    }
                                }

                                // The name is looked up by player id instead of read from the
                                // update, so the shown name comes from GetPlayerName.
                                if (seatsValue["playerName"] != null)
                                {
                                    // GetPlayerName receives the seat's playerId, so for a seat
                                    // with no player the shown text is whatever GetPlayerName
                                    // returns for that id.
                                    var playerName = this.GetPlayerName(currentSeat.playerId);
                                    txtUser.Text = playerName;
                                }


                                // On MTT and STT tables a seat on sit-out is shown as sitting out
                                // in the normal colours, overriding the stack text set above;
                                // disconnected players keep their label.
                                if (seatsValue["isOnSitout"] != null)
                                {
                                    // MTT is compared after Trim only, while STT is also
                                    // upper-cased, so "MTT" must match in that exact case.
                                    if (this.CurrentViewModel.roomInfo.gameType.Trim() == "MTT" || this.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                                    {
                                        // Only seats whose sit-out flag is set and that are not
                                        // away change here; the white and gold colours undo any
                                        // greying from the branches above.
                                        if (currentSeat.isOnSitout && !currentSeat.away)
                                        {
                                            txtMoney.Text = PlayerStatus.Sitout.ToString();
                                            txtUser.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                                            txtMoney.SetTextColor(Android.Graphics.Color.ParseColor("#FECB31"));
                                        }
                                    }
                                }

                                if (seatsValue["isMucked"] != null)
                                {
                                    // The flag is read from the Seat; the JSON key only decides
                                    // whether the check happens.
                                    var isMucked = currentSeat.isMucked;
                                    if (isMucked)
                                    {
                                        // The muck label shows only while winners are being shown,
                                        // and the seat's money is sent along with the muck action.
                                        if (this.CurrentViewModel.IsWinnerExecuting)
                                        {
                                            txtUserAction.Visibility = ViewStates.Visible;
                                            txtUserAction.Text = "MUCK";

                                            // Runs once per mucked seat in each update that
                                            // carries isMucked while winners are shown, so
                                            // repeated updates repeat the call.
                                            this.UserActionSeatUpdate(currentSeat.playerId, this.GetUserSeatMoney(currentSeat.seatId));
                                        }
                                    }
                                }

                                // Run for every matched seat, after all status text is set, so the
                                // buttons follow the seat's final state.
                                this.ShowPlayAndCancleButtons(txtSeatStatus);

                                // Refreshes the big-blind stack display for this seat only; false
                                // is passed as given.
                                this.BB_Stack(currentSeat.seatId, false);
                            }
                        }
                        else
                        {
                            // Seats that do not map to a shown local seat are skipped and the rest
                            // of the update still runs.
                            continue;
                        }
                    }
                }

                // Done once after all seats so the post-big-blind checkbox reflects the whole
                // update and not one seat.
                this.HidePostBBChk();
                // Cleared only here, inside the seatsArray null check, so when seatsArray is null
                // the queued list is kept.
                if (CurrentViewModel.JarrayList != null)
                {
                    // The queued arrays are cleared after they are applied, so the same seat
                    // updates are not drawn again.
                    CurrentViewModel.JarrayList.Clear();
                }

                // Called after all seats are drawn, before the one-player footer check and the
                // popup reset.
                this.ShowMiniumPlayerAlert();

                // With one player or none, while this client is seated and not sitting out, the
                // action bar is replaced by the basic footer unless it is the local player's turn
                // or they are marked as sitting out.
                if (playerCount <= 1 && CurrentViewModel.myPlayingStatus != PlayingStatus.STATUS_SITTING_OUT && CurrentViewModel.IsTakeSeat)
                {
                    // Asks GetSitout for the local player's sit-out state by the global player id,
                    // on top of the myPlayingStatus check above.
                    bool seatOut = GetSitout(GlobalApp.Current.GetMyPlayerId);
                    // Example: one player seated, status not SITTING_OUT, not this client's turn
                    // and GetSitout false, so the footer shows its outer row with the basic row,
                    // post-big-blind row and turn bar hidden; on this client's turn nothing
                    // changes.
                    if ( !CurrentViewModel.IsMyTurn && !seatOut)
                    {
                        footerBasicOuter.Visibility = ViewStates.Visible;
                        footerBasic.Visibility = ViewStates.Gone;
                        llPostBB.Visibility = ViewStates.Invisible;
                        footeruserturn.Visibility = ViewStates.Gone;
                    }
                }

                // The count uses CurrentViewModel.Seats, not the seats passed in, so it reflects
                // the whole table.
                var noOfPlayers = CurrentViewModel.Seats.Where(a => a.occupied == true).ToList();
                // Once two players are seated the minimum-player popup is reset and its flag
                // cleared so it is not shown again.
                if (noOfPlayers.Count >= 2 && CurrentViewModel.IsMiniPlayerVisible && FullPopUpContentHolder != null)
                {
                    // Needs the popup holder to exist and the minimum-player flag to be set;
                    // SetFullPopUpContentHolder resets the holder, then the flag is cleared so
                    // later updates skip this step. With fewer than two occupied seats nothing
                    // changes here.
                    this.SetFullPopUpContentHolder();
                    this.CurrentViewModel.IsMiniPlayerVisible = false;
                }
            }
        }
        #endregion
    }
}
