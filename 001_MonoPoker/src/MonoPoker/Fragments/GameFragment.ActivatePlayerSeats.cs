/*
 * Redraws every seat on the poker table from a list of seat records. For each seat it picks the
 * name, the money label, the bet chips, the dealer icon, the text colours and any "SIT HERE" or
 * "RESERVED" state. It first refreshes shared seat state and counts the occupied seats. Then, for
 * each seat with a positive id, it finds that seat's layout and child views by resource name. A
 * branch tree decides what to show, based on whether the local player holds a seat, whether this
 * seat is theirs, and the seat's flags (wait for big blind, away, folded, all-in, sit-out,
 * reserved). It writes shared view-model state such as IsTakeSeat, ChipsInGame, IsPostBB and the
 * fold-to-bet flags, and finishes with table-wide checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Newtonsoft.Json;
using Android.Util;
using Android.Text;
using Android.Graphics.Drawables;
using Android.Text.Method;
using Android.Text.Style;
using Android.Media;
using Android.Opengl;
using Java.Interop;
using Java.Lang;
using Java.Util;
using MonoPoker.Global;
using MonoPoker.Priridor;
using MonoPoker.Helpers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Console = System.Console;
using Debug = System.Diagnostics.Debug;
using Exception = Java.Lang.Exception;
using Object = Java.Lang.Object;
using ProgressBar = Android.Widget.ProgressBar;
using StatusCode = Sfs2X.Core.StatusCode;
using String = Java.Lang.String;
using Timer = System.Timers.Timer;
using poker;
using Sfs2X.Util;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        private void ActivatePlayerSeats(List<Seat> seats, bool isFromWinner = false, bool IsFromOnStart = false, bool isCardRender = false)
        {
            // Logs the three mode flags first, so each redraw in the seat log can be matched to
            // the caller path (winner, start, card render) that produced it.
            LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "ActivatePlayerSeats", string.Format("Displaying players seats isFromWinner:{0},IsFromOnStart:{1},isCardRender:{2}", isFromWinner, IsFromOnStart, isCardRender), CurrentViewModel.RoomName);

            // Stays 0 when seats is null, so the footer check near the end then treats the table
            // as having at most one occupied seat.
            int occupiedSeats = 0;
            // The local player's id. Seat records are compared against it to tell the player's own
            // seat from others. The IsTakeSeat assignment below also requires it to be positive.
            int playerId = GlobalApp.Current.GetMyPlayerId;
            // A null list skips the whole per-seat pass. The table-wide checks after the loop
            // still run, because they read CurrentViewModel.Seats rather than this argument.
            if (seats != null)
            {
                // Player assets are redrawn only on non-winner calls, and only while no winner
                // sequence is executing. This keeps the winner display from being overwritten
                // mid-sequence.
                if (!isFromWinner)
                {
                    if (!CurrentViewModel.IsWinnerExecuting)
                    {
                        ShowPlayerAssets(isCardRender);
                    }
                }
                // The count returned here is used only by the footer check after the loop.
                occupiedSeats = RefreshSeatStateAndCountOccupied(seats);
                // Common
                foreach (Seat seat in seats)
                {
                    // Seats with an id of 0 or less are ignored entirely: no log line, no view
                    // changes.
                    if (seat.seatId > 0)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "", string.Format("SID:{0},occupied:{1},reserved:{2},folded:{3},playing:{4},playerName:{5},bet:{6},allin:{7},playerId:{8}", seat.seatId, seat.occupied, seat.reserved, seat.folded, seat.playing, seat.playerName, seat.betDecimal, seat.allIn, seat.playerId), CurrentViewModel.RoomName);
                        // IsTakeSeat is only ever set to true in this method, never cleared. Seats
                        // earlier in the list than the player's own are therefore drawn with
                        // whatever value IsTakeSeat had on entry.
                        if (seat.playerId == playerId && playerId > 0 && seat.occupied)
                        {
                            CurrentViewModel.IsTakeSeat = true;
                        }
                        // The name is fetched here but written to the label only after all the
                        // branches below, so every branch ends with the same name text.
                        string name = GetPlayerName(seat.playerId);
                        // When no holder layout is found for this seat, the seat is skipped and
                        // none of its views are touched.
                        RelativeLayout playerSeat = FindSeatHolderAndSyncOwnSeat(seat);
                        if (playerSeat != null)
                        {
                            // Child view ids are resolved by name at runtime. Every seat holder
                            // uses the same child ids, so each FindViewById below is scoped to
                            // this seat's layout to get this seat's views.
                            int resId = mActivity.Resources.GetIdentifier(seatHandCard, "id", mActivity.PackageName);
                            int dealerIcon = mActivity.Resources.GetIdentifier(dealerButton, "id", mActivity.PackageName);
                            // The field is qualified with the class name because the local
                            // variable has the same name, and an unqualified reference would point
                            // at the local being declared.
                            int seatTimer = mActivity.Resources.GetIdentifier(GameFragment.seatTimer, "id", mActivity.PackageName);
                            int resIdActive = mActivity.Resources.GetIdentifier(seatActive, "id", mActivity.PackageName);
                            int resIdSitHereStatus = mActivity.Resources.GetIdentifier(sitHereStatus, "id", mActivity.PackageName);
                            int resIdUser = mActivity.Resources.GetIdentifier(seatUserName, "id", mActivity.PackageName);
                            int resIdUserMoney = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                            int resIdChips = mActivity.Resources.GetIdentifier(SeatChips, "id", mActivity.PackageName);
                            int resIdUserAction = mActivity.Resources.GetIdentifier(seatUserAction, "id", mActivity.PackageName);
                            // imageDealer and txtUserChips are fields, not locals. After the loop
                            // they point at the views of the last seat processed.
                            imageDealer = playerSeat.FindViewById<ImageView>(dealerIcon);
                            LinearLayout activeSeatLayout = playerSeat.FindViewById<LinearLayout>(resIdActive);
                            txtUserChips = playerSeat.FindViewById<TextView>(resIdChips);
                            TextView cardbg = playerSeat.FindViewById<TextView>(resId);
                            RelativeLayout timer = playerSeat.FindViewById<RelativeLayout>(seatTimer);
                            TextView txtSitHereStatus = playerSeat.FindViewById<TextView>(resIdSitHereStatus);
                            TextView txtUser = playerSeat.FindViewById<TextView>(resIdUser);
                            TextView txtUserMoney = playerSeat.FindViewById<TextView>(resIdUserMoney);
                            TextView txtUserAction = playerSeat.FindViewById<TextView>(resIdUserAction);

                            //dealer button handling
                           
                            if (seat.seatId == CurrentViewModel.DealerSeatId)
                            {
                                if (!isFromWinner)
                                {
                                    // On winner calls the dealer seat's icon is left as it was.
                                    // Otherwise the static icon is shown only when a dealer seat
                                    // id is set and dealerReadyToAssign is false, and the animated
                                    // and top dealer images are hidden so only one icon is
                                    // visible.
                                    if (dealerSeatId != 0 && !dealerReadyToAssign)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "ActivatePlayerSeats", "Showing dealer icon:" + seat.seatId.ToString(), CurrentViewModel.RoomName);
                                        imageDealer.Visibility = ViewStates.Visible;
                                        imgDealerAnim.Visibility = ViewStates.Invisible;
                                        imgDealerTop.Visibility = ViewStates.Invisible;
                                    }

                                }


                            }
                            else
                            {
                                imageDealer.Visibility = ViewStates.Invisible;
                            }

                            // Fonts and default colours (white name, yellow money) are reapplied
                            // on every pass. Later branches may grey a seat, and without this
                            // reset a seat that was folded in an earlier pass would stay grey
                            // after it plays again.
                            txtSitHereStatus.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            txtUser.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            txtUserMoney.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            txtUserChips.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            txtUserAction.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            txtUser.SetTextColor(Color.ParseColor("#ffffff"));
                            txtUser.Ellipsize = null;
                            txtUserMoney.Ellipsize = null;
                            txtUserMoney.SetTextColor(Color.ParseColor("#FECB31"));
                            // The action label starts hidden on each pass. Only the mucked-cards
                            // case further down makes it visible again.
                            txtUserAction.Visibility = ViewStates.Gone;


                            


                            // Pro icons are updated only on non-anonymous tables. On anonymous
                            // tables they are neither shown nor reset.
                            if (!(CurrentViewModel.roomInfo.isAnonynounsTable))
                            {
                                if (seat.occupied || seat.folded)
                                {
                                    DisplayPlayerProIcons(seat, playerSeat);
                                }
                                else
                                {
                                    ResetPlayerProIcons(playerSeat);
                                }
                            }

                            // Bet bookkeeping runs only for occupied seats with playing code 0 or
                            // 4, and never on start or winner calls.
                            if (seat.occupied && !IsFromOnStart && !isFromWinner)
                            {
                                // We need to show player leftover chips
                                if (seat.playing == 0 || seat.playing == 4)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.CHIPSINFO, "ActivatePlayerSeats", string.Format("PlayerName:{0},Bet:{1}", seat.playerName, seat.betDecimal), CurrentViewModel.RoomName);
                                    // This only logs the previous stored bet, if any, before it is
                                    // overwritten below.
                                    if (CurrentViewModel.ChipsInGame.ContainsKey(seat.seatId))
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.CHIPSINFO, "ActivatePlayerSeats", "ChipsInGame:" + CurrentViewModel.ChipsInGame[seat.seatId].ToString(), CurrentViewModel.RoomName);
                                    }
                                    if (seat.betDecimal > 0)
                                    {
                                        // Stores the seat's current bet, replacing any earlier
                                        // value for that seat. For example, seat 3 betting 50
                                        // leaves ChipsInGame[3] = 50 and the chip label showing
                                        // 50.
                                        CurrentViewModel.ChipsInGame.AddOrUpdate(seat.seatId, seat.betDecimal, (key, oldValue) => seat.betDecimal);

                                        txtUserChips.Text = seat.betDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                        if (txtUserChips.Visibility != ViewStates.Visible)
                                        {
                                            txtUserChips.Visibility = ViewStates.Visible;
                                        }
                                    }
                                    else
                                    {
                                        // A zero or negative bet is still recorded, so a stale
                                        // earlier bet does not linger for this seat, and the chip
                                        // label is hidden.
                                        CurrentViewModel.ChipsInGame.AddOrUpdate(seat.seatId, seat.betDecimal, (key, oldValue) => seat.betDecimal);
                                        txtUserChips.Visibility = ViewStates.Invisible;
                                    }
                                }
                            }
                            if (!isFromWinner)
                            {
                                // Note colours are skipped on winner calls, leaving the colours
                                // set before the winner sequence.
                                ApplySeatNoteColor(seat, activeSeatLayout);
                            }

                            // Same guard as the bookkeeping block above. It runs after
                            // ApplySeatNoteColor, so the bet display is applied last for this
                            // seat.
                            if (seat.occupied && !IsFromOnStart && !isFromWinner)
                            {
                                if (seat.playing == 0 || seat.playing == 4)
                                {
                                    RecordAndShowSeatBet(seat);
                                }
                            }

                            // Computed once per seat and read by all three display branches below.
                            bool isWaitForBb = SetWaitForBb(seat.playerId);
                            
                            if (CurrentViewModel.IsTakeSeat)
                            {
                                // The player's own occupied seat. An unoccupied seat whose
                                // playerId equals the local id matches none of the three branches
                                // and keeps its previous display.
                                if (seat.occupied && seat.playerId == playerId)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ActivatePlayerSeats", string.Format("myseatupdate playerId:{0} IsWaitForBb:{1}", seat.playerId, isWaitForBb), CurrentViewModel.RoomName);
                                    activeSeatLayout.Visibility = ViewStates.Visible;
                                    txtSitHereStatus.Visibility = ViewStates.Invisible;

                                    // Wait-for-big-blind on the player's own seat switches the
                                    // footer to the post-BB panel with the checkbox cleared. It
                                    // also sets IsPostBB to true, which blocks the next branch on
                                    // later passes.
                                    if (isWaitForBb)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ActivatePlayerSeats", "llPostBBContainer show", CurrentViewModel.RoomName);
                                        HideNextHandMsg(false);
                                        footerBasicOuter.Visibility = ViewStates.Visible;
                                        footerBasic.Visibility = ViewStates.Gone;
                                        llPostBB.Visibility = ViewStates.Visible;
                                        footeruserturn.Visibility = ViewStates.Gone;
                                        txtUserMoney.Text = "Wait BB";
                                        llPostBBContainer.Visibility = ViewStates.Visible;
                                        chkPostBB.Checked = false;
                                        CurrentViewModel.IsPostBB = true;
                                        txtautopostbbmsg.Text = MsgConstant.PostBBCheckMsg;
                                        btnImBack.Visibility = ViewStates.Gone;
                                        cardbg.Visibility = ViewStates.Gone;
                                        // The card background and show-card button are hidden
                                        // because the player is not in the current hand while
                                        // waiting.
                                        btnshowcard.Visibility = ViewStates.Gone;

                                        HideJoinWaitlist();

                                    }
                                    else if (!CurrentViewModel.IsPostBB && IsPostBBPaid(playerId))
                                    {
                                        // Reached only when IsPostBB is false and the post-BB
                                        // payment check for this player passes. The money label is
                                        // rewritten only for a positive amount and otherwise keeps
                                        // its previous text.
                                        LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ActivatePlayerSeat", "playing status - 3 and check status", CurrentViewModel.RoomName);
                                        ShowActivePostBB();
                                        if (CurrentViewModel.SeatMoney[seat.seatId] > 0)
                                        {
                                            txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                        }
                                    }
                                    else if (CurrentViewModel.IsShowPostBBMsgInNextHand)
                                    {
                                        // This branch rewrites the money label unconditionally, so
                                        // a zero balance shows as 0 rather than ALLIN.
                                        ShowPostBBMsgInNextHand();
                                        txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                    }
                                    else if (seat.away)
                                    {
                                        // Away is checked before folded and all-in, so an away
                                        // seat never gets the grey folded styling here.
                                        HideNextHandMsg(true);
                                        if (seat.playerId != playerId)
                                        {
                                            txtUserMoney.Text = "Disconnect";
                                        }
                                    }
                                    else if (seat.folded || (CurrentViewModel.FoldedPlayers.ContainsKey(seat.seatId) && CurrentViewModel.FoldedPlayers[seat.seatId]))
                                    {
                                        // A seat counts as folded when either its own flag is set
                                        // or the FoldedPlayers map holds true for its seat id.
                                        // Folding also turns off and unchecks fold-to-bet, then
                                        // refreshes that control.
                                        txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                        txtUser.SetTextColor(Color.ParseColor("#696969"));
                                        txtUserMoney.SetTextColor(Color.ParseColor("#696969"));
                                        HideNextHandMsg(true);
                                        CurrentViewModel.isFoldToBetEnabled = false;
                                        CurrentViewModel.isFoldToBetChecked = false;
                                        EnableAndDisableFoldToBet();
                                    }
                                    else if (seat.allIn)
                                    {
                                        // An all-in seat with no money left shows "0" on winner
                                        // calls and "ALLIN" otherwise. For example, SeatMoney 0
                                        // with isFromWinner true gives "0"; with a balance of 120
                                        // it shows 120 in both cases.
                                        if (isFromWinner)
                                        {
                                            txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId] > 0 ? CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) : "0";
                                        }
                                        else
                                        {
                                            txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId] > 0 ? CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) : "ALLIN";
                                        }
                                        HideNextHandMsg(true);
                                        // Same fold-to-bet reset as for folded, since the player
                                        // has no further betting decisions in this hand.
                                        CurrentViewModel.isFoldToBetEnabled = false;
                                        CurrentViewModel.isFoldToBetChecked = false;
                                        EnableAndDisableFoldToBet();
                                    }
                                    else if (seat.playing == 6 && CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !seat.away)
                                    {
                                        // Sit-out (playing code 6) is shown only for ring games,
                                        // matched by trimmed upper-case game type. It clears the
                                        // chip label and greys the name and money.
                                        txtUserMoney.Text = PlayerStatus.Sitout.ToString();
                                        txtUserChips.Visibility = ViewStates.Invisible;
                                        txtUserChips.Text = string.Empty;
                                        txtUser.SetTextColor(Color.ParseColor("#696969"));
                                        txtUserMoney.SetTextColor(Color.ParseColor("#696969"));
                                        HideNextHandMsg(true);
                                    }
                                    else if (seat.playing == 9)
                                    {
                                        // Playing code 9 on the player's own seat shows the
                                        // next-hand post-BB message instead of changing the money
                                        // text.
                                        ShowPostBBMsgInNextHand();
                                    }
                                    else
                                    {
                                        // Fallback for the player's own seat when no special state
                                        // applied. For playing code 0 or 4 the next-hand message
                                        // is hidden.
                                        if (seat.playerId == playerId)
                                        {
                                            if (seat.playing == 0 || seat.playing == 4)
                                            {
                                                HideNextHandMsg(true);

                                            }
                                           
                                        }

                                        // #MTT-TABLE#: To Display Action Text
                                        if (seat.playerId == playerId && CurrentViewModel.IsSitOutModeActive && !CurrentViewModel.IsPostBB && seat.playing == 2)
                                        {
                                            // In sit-out mode with playing code 2 and no pending
                                            // post-BB, the label reads "Wait BB" instead of the
                                            // balance.
                                            txtUserMoney.Text = "Wait BB";
                                        }
                                        else if (CurrentViewModel.SeatMoney[seat.seatId] > 0)
                                        {
                                            txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                        }
                                        else
                                        {
                                            // Implemented to show 0 for winner
                                            if (isFromWinner || CurrentViewModel.AddOnTimeLeft != null)
                                            {
                                                txtUserMoney.Text = "0";
                                            }
                                            else
                                            {
                                                txtUserMoney.Text = "ALLIN";
                                            }
                                        }
                                    }
                                }
                                else if (seat.occupied && seat.playerId != playerId)
                                {
                                    // Another player's occupied seat. Checks run in order: wait
                                    // BB, away, folded, all-in, sit-out, reserved, balance, so the
                                    // first match sets the money text.
                                    activeSeatLayout.Visibility = ViewStates.Visible;
                                    txtSitHereStatus.Visibility = ViewStates.Invisible;
                                    if (isWaitForBb)
                                    {
                                        txtUserMoney.Text = "Wait BB";
                                        cardbg.Visibility = ViewStates.Gone;
                                        // Clearing the background resource as well as hiding the
                                        // view means a stale card image cannot reappear if the
                                        // view is made visible later.
                                        cardbg.SetBackgroundResource(0);
                                    }
                                    else if (seat.away)
                                    {
                                        txtUserMoney.Text = "Disconnect";
                                    }
                                    else if (seat.folded)
                                    {
                                        txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                        txtUser.SetTextColor(Color.ParseColor("#696969"));
                                        txtUserMoney.SetTextColor(Color.ParseColor("#696969"));
                                    }
                                    else if (seat.allIn)
                                    {
                                        if (isFromWinner)
                                        {
                                            txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId] > 0 ? CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) : "0";
                                        }
                                        else
                                        {
                                            txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId] > 0 ? CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) : "ALLIN";
                                        }
                                    }
                                    else if (seat.playing == 6 && CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !seat.away)
                                    {
                                        txtUserMoney.Text = PlayerStatus.Sitout.ToString();
                                        cardbg.Visibility = ViewStates.Gone;
                                        cardbg.SetBackgroundResource(0);
                                        txtUserChips.Visibility = ViewStates.Invisible;
                                        txtUserChips.Text = string.Empty;
                                        txtUser.SetTextColor(Color.ParseColor("#696969"));
                                        txtUserMoney.SetTextColor(Color.ParseColor("#696969"));
                                    }
                                    else if (seat.reserved)
                                    {
                                        // A reserved but occupied seat hides the player panel and
                                        // shows a disabled "RESERVED" label in its place.
                                        activeSeatLayout.Visibility = ViewStates.Invisible;
                                        txtSitHereStatus.Visibility = ViewStates.Visible;
                                        txtSitHereStatus.Text = "RESERVED";
                                        txtSitHereStatus.Enabled = false;
                                        cardbg.Visibility = ViewStates.Gone;
                                        cardbg.SetBackgroundResource(0);
                                    }
                                    else if (CurrentViewModel.SeatMoney[seat.seatId] > 0)
                                    {
                                        txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                    }
                                    else
                                    {
                                        // Implemented to show 0 for winner - 
                                        if (isFromWinner || CurrentViewModel.AddOnTimeLeft != null)
                                        {
                                            // Same zero-balance rule as the player's own seat: "0"
                                            // on winner calls or with an add-on timer value,
                                            // "ALLIN" otherwise.
                                            txtUserMoney.Text = "0";
                                        }
                                        else
                                        {
                                            txtUserMoney.Text = "ALLIN";
                                        }
                                    }

                                    // Forcefully setting player mode if he took seat again after playing
                                    // Enhancement - 18.7 - "Player player remains in sitout mode" 
                                    if (seat.playing == 6)
                                    {
                                        // Runs after the whole chain above, so a ring-game sit-out
                                        // overrides whatever text an earlier branch set. For
                                        // example, a folded seat with playing code 6 ends up
                                        // showing Sitout. Away seats keep "Disconnect" because of
                                        // the away check.
                                        if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !seat.away)
                                        {
                                            txtUserMoney.Text = PlayerStatus.Sitout.ToString();
                                            cardbg.Visibility = ViewStates.Gone;
                                            cardbg.SetBackgroundResource(0);
                                            txtUserChips.Visibility = ViewStates.Invisible;
                                            txtUserChips.Text = string.Empty;
                                            txtUser.SetTextColor(Color.ParseColor("#696969"));
                                            txtUserMoney.SetTextColor(Color.ParseColor("#696969"));
                                        }
                                    }
                                }
                                else if (!seat.occupied && seat.playerId != playerId)
                                {
                                    // An empty seat not held by the local player. The card
                                    // background is cleared first, in every case.
                                    cardbg.Visibility = ViewStates.Gone;
                                    cardbg.SetBackgroundResource(0);
                                    // These checks are separate ifs, not else-ifs, so later ones
                                    // override earlier ones. A folded, reserved seat with a real
                                    // player id ends as "RESERVED" with the panel hidden.
                                    if (seat.folded && seat.playerId != -1)
                                    {
                                        activeSeatLayout.Visibility = ViewStates.Visible;
                                        txtSitHereStatus.Visibility = ViewStates.Invisible;
                                        txtUser.SetTextColor(Color.ParseColor("#696969"));
                                        txtUserMoney.SetTextColor(Color.ParseColor("#696969"));
                                    }
                                    // Reserved applies after the folded styling and takes
                                    // precedence over it.
                                    if (seat.reserved)
                                    {
                                        activeSeatLayout.Visibility = ViewStates.Invisible;
                                        txtSitHereStatus.Visibility = ViewStates.Visible;
                                        txtSitHereStatus.Text = "RESERVED";
                                        txtSitHereStatus.Enabled = false;
                                    }
                                    // A plain empty seat shows a blank, disabled label. The local
                                    // player already holds a seat, so "SIT HERE" is never offered
                                    // here.
                                    if (!seat.folded && !seat.reserved)
                                    {
                                        activeSeatLayout.Visibility = ViewStates.Invisible;
                                        txtSitHereStatus.Visibility = ViewStates.Visible;
                                        txtSitHereStatus.Text = string.Empty;
                                        txtSitHereStatus.Enabled = false;
                                    }
                                    // A folded seat with player id -1 is treated like an empty
                                    // seat: blank label, panel hidden.
                                    if (seat.folded && seat.playerId == -1)
                                    {
                                        activeSeatLayout.Visibility = ViewStates.Invisible;
                                        txtSitHereStatus.Visibility = ViewStates.Visible;
                                        txtSitHereStatus.Text = string.Empty;
                                        txtSitHereStatus.Enabled = false;
                                    }
                                    // Any emoji animation on a seat that is no longer occupied is
                                    // stopped.
                                    StopSendEmojiAnim(seat.seatId);
                                }
                            }
                            else if (!CurrentViewModel.IsTakeSeat)
                            {
                                // This Block Is When User Is Not Seated
                                if (seat.occupied)
                                {
                                    // Local player holds no seat. Occupied seats follow the same
                                    // priority order as other players' seats above, without the
                                    // reserved check.
                                    activeSeatLayout.Visibility = ViewStates.Visible;
                                    txtSitHereStatus.Visibility = ViewStates.Invisible;
                                    if (isWaitForBb)
                                    {
                                        txtUserMoney.Text = "Wait BB";
                                        cardbg.Visibility = ViewStates.Gone;
                                    }
                                    else if (seat.away)
                                    {
                                        txtUserMoney.Text = "Disconnect";
                                    }
                                    else if (seat.folded)
                                    {
                                        txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                        txtUser.SetTextColor(Color.ParseColor("#696969"));
                                        txtUserMoney.SetTextColor(Color.ParseColor("#696969"));
                                    }
                                    else if (seat.allIn)
                                    {
                                        // Unlike the seated branches, an all-in seat with zero
                                        // balance here always shows "0", whatever the caller path.
                                        txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId] > 0 ? CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) : "0";
                                    }
                                    else if (seat.playing == 6 && CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !seat.away)
                                    {
                                        txtUserMoney.Text = PlayerStatus.Sitout.ToString();
                                        txtUserChips.Visibility = ViewStates.Invisible;
                                        txtUserChips.Text = string.Empty;
                                        cardbg.Visibility = ViewStates.Gone;
                                        txtUser.SetTextColor(Color.ParseColor("#696969"));
                                        txtUserMoney.SetTextColor(Color.ParseColor("#696969"));
                                    }
                                    else
                                    {
                                        // This fallback writes the balance even when it is zero;
                                        // there is no ALLIN text in this branch.
                                        txtUserMoney.Text = CurrentViewModel.SeatMoney[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                    }

                                    // Reapplies ring-game sit-out after the chain, overriding
                                    // folded or all-in text, the same way as for other players'
                                    // seats.
                                    if (seat.playing == 6 && CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && !seat.away)
                                    {
                                        txtUserMoney.Text = PlayerStatus.Sitout.ToString();
                                        cardbg.Visibility = ViewStates.Gone;
                                        txtUserChips.Visibility = ViewStates.Invisible;
                                        txtUserChips.Text = string.Empty;
                                        txtUser.SetTextColor(Color.ParseColor("#696969"));
                                        txtUserMoney.SetTextColor(Color.ParseColor("#696969"));
                                    }
                                }
                                else if (seat.reserved)
                                {
                                    // A reserved empty seat shows a disabled "RESERVED" label and
                                    // stops any emoji animation.
                                    activeSeatLayout.Visibility = ViewStates.Invisible;
                                    txtSitHereStatus.Visibility = ViewStates.Visible;
                                    txtSitHereStatus.Text = "RESERVED";
                                    txtSitHereStatus.Enabled = false;
                                    cardbg.Visibility = ViewStates.Gone;
                                    StopSendEmojiAnim(seat.seatId);
                                }
                                else if (seat.folded && seat.playerId != -1)
                                {
                                    // A folded seat that still has a real player id keeps its
                                    // panel and card background visible, so the folded player's
                                    // cards remain on the table.
                                    activeSeatLayout.Visibility = ViewStates.Visible;
                                    txtSitHereStatus.Visibility = ViewStates.Invisible;
                                    cardbg.Visibility = ViewStates.Visible;
                                    StopSendEmojiAnim(seat.seatId);
                                }
                                else if (seat.folded && seat.playerId == -1)
                                {
                                    // A folded seat with player id -1 is drawn as an empty seat.
                                    activeSeatLayout.Visibility = ViewStates.Invisible;
                                    cardbg.Visibility = ViewStates.Gone;
                                    txtSitHereStatus.Visibility = ViewStates.Visible;
                                    // MTT is matched on the trimmed game type without
                                    // upper-casing. In that case the seat is never offered, and
                                    // the label stays blank and disabled.
                                    if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT")
                                    {
                                        txtSitHereStatus.Text = string.Empty;
                                        txtSitHereStatus.Enabled = false;
                                        cardbg.Visibility = ViewStates.Gone;
                                    }
                                    else if (CurrentViewModel.IsSitHereVisible && !CurrentViewModel.IsSttRunning && !CurrentViewModel.IsSttEnded)
                                    {
                                        // "SIT HERE" is enabled only when the view model allows it
                                        // and no STT is running or has ended; otherwise the label
                                        // is blank and disabled.
                                        txtSitHereStatus.Text = "SIT HERE";
                                        txtSitHereStatus.Enabled = true;                                      
                                        cardbg.SetBackgroundResource(0);
                                        cardbg.Visibility = ViewStates.Gone;
                                    }
                                    else
                                    {
                                        txtSitHereStatus.Text = string.Empty;
                                        txtSitHereStatus.Enabled = false;
                                        cardbg.Visibility = ViewStates.Gone;
                                    }
                                    // The card background is cleared again after the branch, so it
                                    // ends hidden whichever case applied.
                                    cardbg.Visibility = ViewStates.Gone;
                                    cardbg.SetBackgroundResource(0);
                                    StopSendEmojiAnim(seat.seatId);

                                }
                                else
                                {
                                    // An empty, non-reserved, non-folded seat while the local
                                    // player is unseated. It gets the same MTT and sit-here rules
                                    // as above.
                                    activeSeatLayout.Visibility = ViewStates.Invisible;
                                    txtSitHereStatus.Visibility = ViewStates.Visible;
                                    if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT")
                                    {
                                        txtSitHereStatus.Text = string.Empty;
                                        txtSitHereStatus.Enabled = false;
                                        cardbg.Visibility = ViewStates.Gone;
                                    }
                                    else if (CurrentViewModel.IsSitHereVisible && !CurrentViewModel.IsSttRunning && !CurrentViewModel.IsSttEnded)
                                    {
                                        txtSitHereStatus.Text = "SIT HERE";
                                        txtSitHereStatus.Enabled = true;                                      
                                        cardbg.SetBackgroundResource(0);
                                        cardbg.Visibility = ViewStates.Gone;
                                    }
                                    else
                                    {
                                        txtSitHereStatus.Text = string.Empty;
                                        txtSitHereStatus.Enabled = false;
                                        cardbg.Visibility = ViewStates.Gone;
                                    }

                                    // When it is not the player's turn, the footer is reset to its
                                    // outer container with the basic, post-BB and turn panels
                                    // hidden.
                                    if (!CurrentViewModel.IsMyTurn)
                                    {
                                        footerBasicOuter.Visibility = ViewStates.Visible;
                                        footerBasic.Visibility = ViewStates.Gone;
                                        llPostBB.Visibility = ViewStates.Invisible;
                                        footeruserturn.Visibility = ViewStates.Gone;
                                    }
                                    cardbg.Visibility = ViewStates.Gone;
                                    cardbg.SetBackgroundResource(0);
                                    StopSendEmojiAnim(seat.seatId);
                                }
                            }
                            // The name is written after all branches, so every case ends with the
                            // current name.
                            txtUser.Text = name;
                            // During a winner sequence, a mucked seat shows "MUCK" and refreshes
                            // its action display with the seat's current money.
                            if (seat.isMucked && CurrentViewModel.IsWinnerExecuting)
                            {
                                txtUserAction.Visibility = ViewStates.Visible;
                                txtUserAction.Text = "MUCK";
                                UserActionSeatUpdate(seat.playerId, GetUserSeatMoney(seat.seatId));
                            }

                            // In MTT or STT, a sit-out player who is not away shows Sitout. This
                            // case restores the default white and yellow colours instead of the
                            // grey used for ring-game sit-out.
                            if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT" || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                            {
                                if (seat.isOnSitout && !seat.away)
                                {
                                    txtUserMoney.Text = PlayerStatus.Sitout.ToString();
                                    txtUser.SetTextColor(Color.ParseColor("#ffffff"));
                                    txtUserMoney.SetTextColor(Color.ParseColor("#FECB31"));
                                }
                            }
                            // Runs for every processed seat, after the sit-here label has been
                            // set, so the reserved-seat buttons follow the label's final state.
                            ShowPlayAndCancleButtons(txtSitHereStatus); // Show Reserved Seat Actions
                            // Called last for the seat with the same winner flag, after all money
                            // and state text is final.
                            BB_Stack(seat.seatId, isFromWinner);
                        }
                    }
                }
            }
            // If player count is >=2 and show update all cards
            if (CurrentViewModel.Seats.Where(a => a.occupied && (a.playing == 0 || a.playing == 4) && a.playerId > 0).Count() >= 2 && CurrentViewModel.IsGameRestart && isCardRender)
            {
                // Redraws all players' cards only on a card-render call during a game restart, and
                // only when CurrentViewModel.Seats has at least two occupied seats with playing
                // code 0 or 4 and a positive player id.
                ShowAllPlayersCard(0, 0);
            }
            //Corrected For Game is Gone even though you reached two players
            ShowMiniumPlayerAlert();

            // On winner calls with at most one occupied seat left, start-of-game animations are
            // removed, since no new hand can begin.
            if (isFromWinner)
            {
                if ((CurrentViewModel.Seats.Where(a => a.occupied == true)).Count() <= 1)
                {
                    RemoveAnimationOnGameStart(false);
                }
            }
            // Applies when one or no seats were counted above, the local player holds a seat and
            // is not sitting out. If it is not the player's turn and they are not waiting per
            // GetSitout, the footer is reset to its idle layout.
            if (occupiedSeats <= 0x1 && CurrentViewModel.myPlayingStatus != PlayingStatus.STATUS_SITTING_OUT && CurrentViewModel.IsTakeSeat)
            {
                bool isWaitingForBB = GetSitout(GlobalApp.Current.GetMyPlayerId);
                if (!CurrentViewModel.IsMyTurn && !isWaitingForBB)
                {
                    footerBasicOuter.Visibility = ViewStates.Visible;
                    footerBasic.Visibility = ViewStates.Gone;
                    llPostBB.Visibility = ViewStates.Invisible;
                    footeruserturn.Visibility = ViewStates.Gone;
                }
            }

            // Once two or more seats are occupied while the mini-player view is showing, the full
            // popup content is restored and the mini-player flag is cleared, so this happens only
            // once.
            if (CurrentViewModel.Seats.Where(a => a.occupied == true).ToList().Count >= 2 && CurrentViewModel.IsMiniPlayerVisible && FullPopUpContentHolder != null)
            {
                SetFullPopUpContentHolder();
                CurrentViewModel.IsMiniPlayerVisible = false;
            }
            // Runs on every call, after all seat and footer updates.
            HidePostBBChk();
        }
    }
}
