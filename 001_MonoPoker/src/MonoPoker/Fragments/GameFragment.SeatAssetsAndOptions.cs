/*
 * Drives the per-seat visuals and the seat-option popups of the game table fragment.
 * ShowPlayerAssets walks the view model's seats in two passes. Vacant seats have their timers,
 * chip labels, hole cards and card backs cleared, and their ChipsInGame entry dropped. Occupied or
 * reserved seats get their turn timer, time bank, chip amount and cards refreshed from
 * CurrentViewModel. Each seat layout is found by building the id name "RLSeatHolder" plus the seat
 * id and resolving it with Resources.GetIdentifier, and child views are resolved the same way from
 * name fields. SitHereEvents routes taps on each seat into Seat_Click, which either starts sitting
 * down at a free seat or fills and shows the shared popwindow, whose button callbacks dismiss
 * whatever instance that field holds when they run.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Button;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Java.Lang;
using Java.Util;
using Java.Util.Concurrent;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;
using MonoPoker.Fragments;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json.Linq;
using poker;
using Square.Picasso;
using static Android.Gestures.GestureOverlayView;
using static Android.Runtime.JNINativeWrapper;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Reset Hole Player Card Image back of SEAT 
        /// </summary>
        /// <param name="RLSeatHolder_View"></param>
        void ResetHoleCard(View RLSeatHolder_View)
        {
            // The whole reset sits in one try, so an exception from any lookup or property set
            // stops the remaining steps and is only logged under SEATINFO.
            try
            {
                if (RLSeatHolder_View != null)
                {

                    // Slot ids are looked up by name at runtime; GetIdentifier returns 0 when no
                    // id resource of that name exists, which the > 0 checks below use to skip
                    // slots a layout does not declare.
                    var holeCard1 = mActivity.Resources.GetIdentifier("holeCard1Player", "id",
                   mActivity.PackageName);
                    var holeCard2 = mActivity.Resources.GetIdentifier("holeCard2Player", "id",
                   mActivity.PackageName);
                    var holeCard3 = mActivity.Resources.GetIdentifier("holeCard3Player", "id",
                   mActivity.PackageName);
                    var holeCard4 = mActivity.Resources.GetIdentifier("holeCard4Player", "id",
                   mActivity.PackageName);

                    // The container id comes from the WholeCards name field and, unlike the slots,
                    // is used without a > 0 check.
                    var CardHolder = mActivity.Resources.GetIdentifier(WholeCards, "id",
                    mActivity.PackageName);


                    RLSeatHolder_View.FindViewById<LinearLayout>(CardHolder).Visibility = ViewStates.Invisible;

                    // Slots 1 and 2 become Invisible and keep their space in the layout, while
                    // slots 3 and 4 become Gone and collapse; ClearAnimation drops any animation
                    // still attached to each slot.
                    if (holeCard1 > 0)
                    {
                        RLSeatHolder_View.FindViewById<RelativeLayout>(holeCard1).Visibility = ViewStates.Invisible;
                        RLSeatHolder_View.FindViewById<RelativeLayout>(holeCard1).ClearAnimation();
                    }
                    if (holeCard2 > 0)
                    {
                        RLSeatHolder_View.FindViewById<RelativeLayout>(holeCard2).Visibility = ViewStates.Invisible;
                        RLSeatHolder_View.FindViewById<RelativeLayout>(holeCard2).ClearAnimation();
                    }
                    if (holeCard3 > 0)
                    {
                        RLSeatHolder_View.FindViewById<RelativeLayout>(holeCard3).Visibility = ViewStates.Gone;
                        RLSeatHolder_View.FindViewById<RelativeLayout>(holeCard3).ClearAnimation();
                    }
                    if (holeCard4 > 0)
                    {
                        RLSeatHolder_View.FindViewById<RelativeLayout>(holeCard4).Visibility = ViewStates.Gone;
                        RLSeatHolder_View.FindViewById<RelativeLayout>(holeCard4).ClearAnimation();
                    }


                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATINFO, ex, "ResetHoleCard");
            }

        }

        /// <summary>
        /// Reset Back Player Card Image back of SEAT 
        /// </summary>
        /// <param name="RLSeatHolder_View"></param>
        void ResetBackCard(View RLSeatHolder_View)
        {
            try
            {
                if (RLSeatHolder_View != null)
                {
                    // seatHandCard names the card-back TextView inside the seat layout.
                    var cardBack = mActivity.Resources.GetIdentifier(seatHandCard, "id",
                    mActivity.PackageName);
                    var txtCard_back = RLSeatHolder_View.FindViewById<TextView>(cardBack);
                    // Unlike ResetHoleCard, the found view is null-checked, so a seat layout
                    // without a card back is simply skipped.
                    if (txtCard_back != null)
                    {
                        txtCard_back.Visibility = ViewStates.Gone;
                        // SetBackgroundResource(0) removes the background drawable, so no
                        // card-back image remains on the view if it is made visible again later.
                        txtCard_back.SetBackgroundResource(0);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATINFO, ex, "ResetBackCard");
            }
        }

        /// <summary>
        /// Refreshes every seat from CurrentViewModel. When isCardRender is false, occupied seats
        /// only get timers and chips updated and their card views are left as they are.
        /// </summary>
        void ShowPlayerAssets(bool isCardRender)
        {
            try
            {
                if (CurrentViewModel != null && CurrentViewModel.Seats != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "ShowPlayerAssets", "Showing player assets", CurrentViewModel.RoomName);

                    // A seat that is reserved but not occupied lands in both lists, so it is first
                    // cleared as vacant and then handled again by the second pass.
                    var vacantSeats = CurrentViewModel.Seats.Where(s => s.occupied == false).ToList();
                    var occupiedSeats = CurrentViewModel.Seats.Where(s => s.occupied == true || s.reserved == true).ToList();

                    TextView seatUserActionView;
                    RelativeLayout rlSeatHolderView = null;
                    RelativeLayout rlSeatTimerView = null;
                    string rlSeatHolder = string.Empty;
                    // lastseat only receives the value removed from ChipsInGame and is not read
                    // afterwards.
                    double lastseat = 0;

                    foreach (var seat in vacantSeats)
                    {

                        // These references are reset per seat so a view from the previous
                        // iteration is never reused when this seat's lookups take a different
                        // path.
                        seatUserActionView = null;
                        rlSeatHolderView = null;
                        rlSeatTimerView = null;


                        // Seat ids of 0 or below are skipped; seat 3, for example, resolves the
                        // view id named "RLSeatHolder3" inside the fragment's root view v.
                        if (seat.seatId > 0)
                        {
                            rlSeatHolder = "RLSeatHolder" + seat.seatId;
                            var RLSeatHolder = mActivity.Resources.GetIdentifier(rlSeatHolder, "id",
                            mActivity.PackageName);
                            rlSeatHolderView = v.FindViewById<RelativeLayout>(RLSeatHolder);

                            if (rlSeatHolderView != null)
                            {
                                var RLTimerCircle = mActivity.Resources.GetIdentifier(seatTimer, "id",
                                mActivity.PackageName);
                                rlSeatTimerView = rlSeatHolderView.FindViewById<RelativeLayout>(RLTimerCircle);
                                rlSeatTimerView.Visibility = ViewStates.Invisible;

                                var txtTurnTime = mActivity.Resources.GetIdentifier(txtPlayerTimerSeconds, "id",
                                mActivity.PackageName);
                                seatUserActionView = rlSeatHolderView.FindViewById<TextView>(txtTurnTime);

                                var pbPlayerTimerGreen = mActivity.Resources.GetIdentifier(PlayerTimerCircleGreen, "id",
                              mActivity.PackageName);
                                var pbPlayerTimerRed = mActivity.Resources.GetIdentifier(PlayerTimerCircleRed, "id",
                             mActivity.PackageName);

                                var seatChips = mActivity.Resources.GetIdentifier(SeatChips, "id",
                              mActivity.PackageName);
                                // txtUserChips, playerTurnTimerGreen, playerTurnTimerRed and
                                // txtTimerBank are fragment fields, so after both loops they refer
                                // to the views of the last seat processed.
                                txtUserChips = rlSeatHolderView.FindViewById<TextView>(seatChips);
                                playerTurnTimerGreen = rlSeatHolderView.FindViewById<ProgressBar>(pbPlayerTimerGreen);
                                playerTurnTimerRed = rlSeatHolderView.FindViewById<ProgressBar>(pbPlayerTimerRed);
                                playerTurnTimerRed.Visibility = ViewStates.Gone;
                                playerTurnTimerGreen.Visibility = ViewStates.Invisible;

                                rlSeatTimerView.Visibility = ViewStates.Invisible;
                                // Max and Progress are zeroed on both bars and the seconds text
                                // set to "0", so a freed seat shows no countdown left over from
                                // its previous occupant.
                                playerTurnTimerGreen.Max = 0;
                                playerTurnTimerGreen.Progress = 0;
                                playerTurnTimerRed.Max = 0;
                                playerTurnTimerRed.Progress = 0;
                                seatUserActionView.Text = "0";
                                seatUserActionView.Visibility = ViewStates.Invisible;

                                ResetHoleCard(rlSeatHolderView);
                                ResetBackCard(rlSeatHolderView);

                                var turnbankview = mActivity.Resources.GetIdentifier(strTimerBank, "id",
                                   mActivity.PackageName);
                                txtTimerBank = rlSeatHolderView.FindViewById<TextView>(turnbankview);
                                txtTimerBank.Text = string.Empty;

                                txtTimerBank.Visibility = ViewStates.Gone;

                                // Dropping the seat's ChipsInGame entry also matters for the
                                // second pass: a reserved seat handled there fails the ContainsKey
                                // check and shows no chips.
                                if (CurrentViewModel.ChipsInGame.ContainsKey(seat.seatId))
                                {
                                    CurrentViewModel.ChipsInGame.TryRemove(seat.seatId, out lastseat);
                                }

                                txtUserChips.Text = string.Empty;
                                txtUserChips.Visibility = ViewStates.Invisible;
                            }
                        }
                    }

                    // Second pass over occupied or reserved seats; chips and card-back views are
                    // re-resolved per seat exactly as in the vacant pass.
                    foreach (var seat in occupiedSeats)
                    {
                        seatUserActionView = null;
                        rlSeatHolderView = null;
                        rlSeatTimerView = null;
                        rlSeatHolder = string.Empty;

                        if (seat.seatId > 0)
                        {
                            rlSeatHolder = "RLSeatHolder" + seat.seatId;
                            var RLSeatHolder = mActivity.Resources.GetIdentifier(rlSeatHolder, "id",
                            mActivity.PackageName);
                            rlSeatHolderView = v.FindViewById<RelativeLayout>(RLSeatHolder);

                            if (rlSeatHolderView != null)
                            {

                                // seatActiveBG is not changed here; it is handed to the timer and
                                // time-bank state objects as their seatHolder.
                                var llActiveSeatBG = mActivity.Resources.GetIdentifier(seatActive, "id",
                                mActivity.PackageName);
                                LinearLayout seatActiveBG = rlSeatHolderView.FindViewById<LinearLayout>(llActiveSeatBG);

                                var RLTimerCircle = mActivity.Resources.GetIdentifier(seatTimer, "id",
                                mActivity.PackageName);
                                rlSeatTimerView = rlSeatHolderView.FindViewById<RelativeLayout>(RLTimerCircle);
                                rlSeatTimerView.Visibility = ViewStates.Invisible;

                                var txtTurnTime = mActivity.Resources.GetIdentifier(txtPlayerTimerSeconds, "id",
                                  mActivity.PackageName);
                                seatUserActionView = rlSeatHolderView.FindViewById<TextView>(txtTurnTime);

                                var pbPlayerTimerGreen = mActivity.Resources.GetIdentifier(PlayerTimerCircleGreen, "id",
                              mActivity.PackageName);
                                var pbPlayerTimerRed = mActivity.Resources.GetIdentifier(PlayerTimerCircleRed, "id",
                             mActivity.PackageName);

                                var seatChips = mActivity.Resources.GetIdentifier(SeatChips, "id",
                              mActivity.PackageName);
                                txtUserChips = rlSeatHolderView.FindViewById<TextView>(seatChips);

                                // The chip label starts hidden and is shown again only when the
                                // ChipsInGame check further down succeeds.
                                txtUserChips.Text = string.Empty;
                                txtUserChips.Visibility = ViewStates.Invisible;

                                playerTurnTimerGreen = rlSeatHolderView.FindViewById<ProgressBar>(pbPlayerTimerGreen);
                                playerTurnTimerRed = rlSeatHolderView.FindViewById<ProgressBar>(pbPlayerTimerRed);

                                var seatcardback = mActivity.Resources.GetIdentifier(seatHandCard, "id",
                                mActivity.PackageName);
                                TextView txtCard_back = rlSeatHolderView.FindViewById<TextView>(seatcardback);

                                var turnbankview = mActivity.Resources.GetIdentifier(strTimerBank, "id",
                                  mActivity.PackageName);
                                txtTimerBank = rlSeatHolderView.FindViewById<TextView>(turnbankview);
                                txtTimerBank.Text = string.Empty;

                                txtTimerBank.Visibility = ViewStates.Gone;

                                // A turn timer is built only while a turn is in progress
                                // (CurrentTurnPlayerId above 0) and this occupied seat belongs to
                                // the player holding it.
                                if (CurrentViewModel.CurrentTurnPlayerId > 0 && seat.playerId == CurrentViewModel.CurrentTurnPlayerId && seat.playerId > 0 & seat.occupied)
                                {
                                    // On the viewer's own turn the countdown uses the
                                    // fragment-level self timer views, and the self time-bank
                                    // TextView is looked up on the root view v rather than inside
                                    // the seat layout.
                                    if (GlobalApp.Current != null && seat.playerId == GlobalApp.Current.GetMyPlayerId)
                                    {
                                        var turnbanktextview = mActivity.Resources.GetIdentifier(strSelfTimerBank, "id",
                                     mActivity.PackageName);
                                        TextView txtTimerBank_self = v.FindViewById<TextView>(turnbanktextview);

                                        // With TurnTime at 0 or below these views keep their
                                        // previous visibility, yet the bars and the text below are
                                        // still filled in.
                                        if (CurrentViewModel.TurnTime > 0)
                                        {
                                            rlSelfTimer.Visibility = ViewStates.Visible;
                                            textviewStatus.Visibility = ViewStates.Visible;
                                            txtTimerBank_self.Visibility = ViewStates.Gone;
                                        }

                                        // Max is the full turn length from GetPlayerTurnTime and
                                        // Progress the seconds left; with Max 20 and TurnTime 12
                                        // the green bar is 60% full and the text reads "12". The
                                        // red bar gets identical values but stays Gone.
                                        myTurnTimeProgressGreen.Max = GetPlayerTurnTime();
                                        myTurnTimeProgressGreen.Progress = CurrentViewModel.TurnTime;
                                        textviewStatus.Text = CurrentViewModel.TurnTime.ToString();

                                        myTurnTimeProgressGreen.Visibility = ViewStates.Visible;
                                        myTurnTimeProgressRed.Visibility = ViewStates.Gone;
                                        myTurnTimeProgressRed.Enabled = true;
                                        myTurnTimeProgressRed.Max = GetPlayerTurnTime();
                                        myTurnTimeProgressRed.Progress = CurrentViewModel.TurnTime;

                                        // turnTimerState captures the starting count and the views
                                        // the countdown updates, and is replaced each time a seat
                                        // reaches this point.
                                        turnTimerState = new TurnTimerState()
                                        {
                                            counter = CurrentViewModel.TurnTime,
                                            dispalyTextview = textviewStatus,
                                            progressBarGreen = myTurnTimeProgressGreen,
                                            progressBarRed = myTurnTimeProgressRed,
                                            seatHolder = seatActiveBG
                                        };

                                        // For the own seat, timeBankState is created whenever the
                                        // action choice allows a time bank, but its number is
                                        // shown only once turn time has run out and bank seconds
                                        // remain; TurnTime 0 with TimeBankLeft 15 shows "15".
                                        if (CurrentViewModel.playerActionChoice != null && CurrentViewModel.playerActionChoice.isTimeBank)
                                        {
                                            if (CurrentViewModel.TurnTime <= 0 && CurrentViewModel.TimeBankLeft > 0)
                                            {
                                                txtTimerBank_self.Visibility = ViewStates.Visible;
                                                txtTimerBank_self.Text = CurrentViewModel.TimeBankLeft.ToString();
                                            }
                                            timeBankState = new TimeBankState()
                                            {
                                                counter = CurrentViewModel.TimeBankLeft,
                                                displayTimeBank = txtTimerBank_self,
                                                seatHolder = seatActiveBG
                                            };
                                        }
                                    }
                                    else
                                    {
                                        // Another player's turn: the self timer is hidden and the
                                        // countdown is drawn in that player's seat circle instead.
                                        rlSelfTimer.Visibility = ViewStates.Invisible;
                                        myTurnTimeProgressGreen.Visibility = ViewStates.Gone;
                                        myTurnTimeProgressRed.Visibility = ViewStates.Gone;
                                        textviewStatus.Visibility = ViewStates.Invisible;

                                        playerTurnTimerRed.Visibility = ViewStates.Gone;
                                        playerTurnTimerGreen.Visibility = ViewStates.Visible;
                                        if (CurrentViewModel.TurnTime > 0)
                                        {
                                            rlSeatTimerView.Visibility = ViewStates.Visible;
                                            seatUserActionView.Visibility = ViewStates.Visible;
                                        }
                                        playerTurnTimerGreen.Max = GetPlayerTurnTime();
                                        playerTurnTimerGreen.Progress = CurrentViewModel.TurnTime;
                                        playerTurnTimerRed.Max = GetPlayerTurnTime();
                                        playerTurnTimerRed.Progress = CurrentViewModel.TurnTime;
                                        seatUserActionView.Text = CurrentViewModel.TurnTime.ToString();

                                        turnTimerState = new TurnTimerState()
                                        {
                                            counter = CurrentViewModel.TurnTime,
                                            dispalyTextview = seatUserActionView,
                                            progressBarGreen = playerTurnTimerGreen,
                                            progressBarRed = playerTurnTimerRed,
                                            seatHolder = seatActiveBG
                                        };

                                        // Here timeBankState is created only when the bank is
                                        // already running (TurnTime 0 or below with seconds left),
                                        // whereas the own-seat branch creates it whenever a time
                                        // bank is allowed.
                                        if (CurrentViewModel.playerActionChoice != null && CurrentViewModel.playerActionChoice.isTimeBank && CurrentViewModel.TurnTime <= 0 && CurrentViewModel.TimeBankLeft > 0)
                                        {
                                            txtTimerBank.Visibility = ViewStates.Visible;
                                            txtTimerBank.Text = CurrentViewModel.TimeBankLeft.ToString();

                                            timeBankState = new TimeBankState()
                                            {
                                                counter = CurrentViewModel.TimeBankLeft,
                                                displayTimeBank = txtTimerBank,
                                                seatHolder = seatActiveBG
                                            };
                                        }

                                    }
                                }

                                // Chips appear only for playing states 0 and 4 with a positive
                                // amount, formatted by ToIndianFormat according to the table's
                                // isDecimalTable flag.
                                if (CurrentViewModel.ChipsInGame != null && CurrentViewModel.ChipsInGame.ContainsKey(seat.seatId))
                                {
                                    if (seat.playing == 0 || seat.playing == 4)
                                    {
                                        if (CurrentViewModel.ChipsInGame[seat.seatId] > 0)
                                        {
                                            txtUserChips.Text = CurrentViewModel.ChipsInGame[seat.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                            txtUserChips.Visibility = ViewStates.Visible;
                                        }
                                    }
                                }

                                // For states 0 and 4 the viewer's own seat gets face cards through
                                // ShowHoleCards once cards are dealt and loses its card back,
                                // while other players keep their card back and lose hole-card
                                // slots; any other state clears both. Seats with playerId 0 are
                                // left unchanged.
                                if (isCardRender)
                                {
                                    if (seat.playerId > 0)
                                    {
                                        if (seat.playing == 0 || seat.playing == 4)
                                        {
                                            if (GlobalApp.Current != null && seat.playerId == GlobalApp.Current.GetMyPlayerId)
                                            {
                                                if (CurrentViewModel.IsCardDealt)
                                                {

                                                    ShowHoleCards(true, false);
                                                }
                                                ResetBackCard(rlSeatHolderView);
                                            }
                                            else
                                            {
                                                ResetHoleCard(rlSeatHolderView);
                                            }
                                        }
                                        else
                                        {
                                            ResetHoleCard(rlSeatHolderView);
                                            ResetBackCard(rlSeatHolderView);

                                        }
                                    }
                                }
                            }
                        }

                    }

                    // Runs after both passes, and only when the view model and its seat list
                    // exist.
                    UpdateMainMenu();
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "ShowPlayerAssetsSeatInfo");
            }
        }

        /// <summary>
        /// Handle at time of Sitting
        /// </summary>
        void SitHereEvents()
        {
            try
            {
                // Seats are numbered from 1 up to roomInfo.players; a 6-player room wires
                // RLSeatHolder1 through RLSeatHolder6.
                string shereId = string.Empty;
                for (int i = 1; i <= CurrentViewModel.roomInfo.players; i++)
                {
                    shereId = "RLSeatHolder" + i;
                    var RLSeatHolder = mActivity.Resources.GetIdentifier(shereId, "id",
                        mActivity.PackageName);
                    RelativeLayout RLSeatHolder_View = v.FindViewById<RelativeLayout>(RLSeatHolder);
                    if (RLSeatHolder_View != null)
                    {
                        var RLSitHere = mActivity.Resources.GetIdentifier(strSitHere, "id",
                         mActivity.PackageName);
                        RelativeLayout rlSitHere = RLSeatHolder_View.FindViewById<RelativeLayout>(RLSitHere);
                        if (rlSitHere != null)
                        {
                            rlSitHere.Visibility = ViewStates.Visible;

                            // The handler passes the seat layout's resource id, not the seat
                            // number, and Seat_Click reads the number from that layout's Tag.
                            // RLSeatHolder is declared inside the loop, so each lambda keeps its
                            // own seat's id.
                            rlSitHere.Click += (object sender, EventArgs eveArgs) =>
                            {
                                Seat_Click(sender, eveArgs, RLSeatHolder);
                            };
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATPREFERENCES, ex, "SitHereEvents");
            }
        }

        void Seat_Click(object sender, EventArgs e, int resourceID)
        {
            int seatID;
            try
            {
                // Any open options popup is dismissed first, even when the click is then ignored
                // below.
                if (popwindow != null)
                    popwindow.Dismiss();

                LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "Seat_Click", $"Seat_Click called isResponsibileGaming:{CurrentViewModel.isResponsibileGaming}", CurrentViewModel.RoomName);
                // Taps are ignored while no sfsclient exists, during the viewer's own turn, or
                // while the winner is being shown.
                if (GlobalApp.Current.sfsclient == null || CurrentViewModel.IsMyTurn || CurrentViewModel.IsWinnerExecuting)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "Seat_Click", "Seat_Click stopped as turn or winning animation running.", CurrentViewModel.RoomName);
                    return;
                }
                RelativeLayout RLSeatHolder_View = v.FindViewById<RelativeLayout>(resourceID);
                if (RLSeatHolder_View != null)
                {
                    // The layout's Tag holds the seat number as text; a non-numeric Tag makes
                    // int.Parse throw, which ends up in the catch below.
                    seatID = int.Parse(RLSeatHolder_View.Tag.ToString());

                    // Free-seat path: the viewer is not seated and the seat is neither occupied
                    // nor reserved. When the lvs filter is off, or it is on and the room is not
                    // dynamic, the method returns here even if the game-type check fails, so no
                    // popup opens.
                    if (!CurrentViewModel.IsTakeSeat && CurrentViewModel.Seats.Any(x => x.seatId == seatID && !x.occupied && !x.reserved))
                    {
                        if ((GlobalApp.Current.lobbyfilter.cashFilter.lvs && !CurrentViewModel.roomInfo.isDynamic) ||
                                (!GlobalApp.Current.lobbyfilter.cashFilter.lvs))
                        {

                            // gameType is trimmed and compared with GlobalApp.Current.RING as is,
                            // and with "STT" case-insensitively; an STT table is blocked while
                            // isResponsibileGaming is set.
                            if (CurrentViewModel.roomInfo.gameType.Trim() == GlobalApp.Current.RING
                                || (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT"
                                    && !CurrentViewModel.isResponsibileGaming
                                    )
                            )
                                SitHereLayoutClick(seatID);
                            return;
                        }
                    }

                    // The options popup opens for any occupied seat, or for every seat once the
                    // viewer is seated.
                    if (CurrentViewModel.IsTakeSeat || CurrentViewModel.Seats.FirstOrDefault(x => x.seatId == seatID).occupied)
                    {
                        // The popup is built for the viewer's own seat when GetSeatId of the
                        // viewer's player id equals the tapped seat.
                        bool isOwn = GetSeatId(GlobalApp.Current.GetMyPlayerId) == seatID;

                        popwindow = SeatOptionPopup.GetInstance(mActivity);
                        popwindow.Own = isOwn;
                        popwindow.gameType = CurrentViewModel.roomInfo.gameType;
                        // ShowElrorioRecognition is set before either initializer runs because
                        // both read it when deciding whether any option is visible.
                        popwindow.ShowElrorioRecognition = !CurrentViewModel.roomInfo.isAnonynounsTable
                            && IsElrorioRecognizedUser(CurrentViewModel.Seats.FirstOrDefault(x => x.seatId == seatID).playerId);

                        // Each initializer returns false when no option would be visible, and the
                        // popup is then not shown.
                        if (isOwn)
                        {
                            if (!InitializeSeatOptionsPopupOwn(seatID))
                                return;
                        }
                        else if (!InitializeSeatOptionsPopupOthers(seatID))
                        {
                            return;
                        }
                        if (popwindow.ShowElrorioRecognition)
                        {
                            popwindow.BtnElrorioRecognitionClick = () => { ShowElrorioRecognitionPopup(seatID); };
                        }

                        CloseSettingPopup();

                        RelativeLayout rlSeatPopupAnchor = RLSeatHolder_View.FindViewById<RelativeLayout>(Resource.Id.seatOptionsPopupAnchor);
                        // GetLocationInWindow fills the array with the anchor's x and y in the
                        // window; popwindow.GetLocation turns those, the anchor size and
                        // GetSeatPosition into offsets that ShowAtLocation with NoGravity uses as
                        // window coordinates.
                        int[] rlSeatPopupAnchor_Location = new int[2];
                        rlSeatPopupAnchor.GetLocationInWindow(rlSeatPopupAnchor_Location);
                        var offset_X = 0;
                        var offset_Y = 0;

                        popwindow.GetLocation(rlSeatPopupAnchor_Location, rlSeatPopupAnchor.Width, rlSeatPopupAnchor.Height, GetSeatPosition(seatID), ref offset_X, ref offset_Y);

                        popwindow.ShowAtLocation(rlSeatPopupAnchor, GravityFlags.NoGravity, offset_X, offset_Y);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATPREFERENCES, ex, "Seat_Click");
            }
        }

        /// <summary>
        /// Fills the popup for another player's seat and binds a callback only for each option that
        /// will be visible; returns false when none is.
        /// </summary>
        public bool InitializeSeatOptionsPopupOthers(int seatId)
        {
            popwindow.ShowBountyView = CurrentViewModel.IsProgressiveBounty;
            // Send item needs the seat occupied, the IsSendItem preference, the viewer seated and
            // at least two occupied seats; with only one occupied seat it is hidden.
            popwindow.ShowSendItemView = CurrentViewModel.Seats.FirstOrDefault(x => x.seatId == seatId).occupied
                                            && UserPrefrences.IsSendItem
                                            && CurrentViewModel.IsTakeSeat
                                            && (CurrentViewModel.Seats.Where(s => s.occupied).Count() >= 2);

            popwindow.ShowNotes = !CurrentViewModel.roomInfo.isAnonynounsTable &&
                                            CurrentViewModel.Seats.FirstOrDefault(x => x.seatId == seatId).occupied;

            popwindow.ShowSitHere = CurrentViewModel.IsTakeSeat;
            popwindow.IsSendItemEnable = CurrentViewModel.IsSendItemEnable(seatId);
            popwindow.seatId = seatId;
            popwindow.PlayerId = CurrentViewModel.GetPlayerId(seatId);
            popwindow.ProgressiveBountyAmountMap = CurrentViewModel.ProgressiveBountyAmountMap;

            // The check runs before any callback is bound, so on false the popup keeps nothing new
            // from this call except the flags and ids set above.
            if (!popwindow.ShowBountyView && !popwindow.ShowSendItemView && !popwindow.ShowNotes && !popwindow.ShowSitHere && !popwindow.ShowElrorioRecognition)
                return false;

            if (popwindow.ShowSitHere)
            {
                // The state is checked again at tap time, since the turn or winner display may
                // have started after the popup opened; in that case the popup just closes.
                popwindow.BtnSitHereClick = () =>
                {
                    LogManager.WriteToFile(LogManager.LogTags.SEATPREFERENCES, "btnSitHere", "SeatId " + seatId.ToString(), CurrentViewModel.RoomName);
                    try
                    {
                        if (!CurrentViewModel.IsTakeSeat || CurrentViewModel.IsMyTurn || CurrentViewModel.IsWinnerExecuting)
                        {
                            RemoveSeatOptionsPopup();
                            return;
                        }
                        SeatUserActionUpdate();
                        // The chosen seat is stored before UpdateSessionalSeatPreference pushes
                        // the preference and redraws the seats.
                        CurrentViewModel.SessionSeatPreferenceID = seatId;
                        StopSendItemEmoji(true, true);
                        UpdateSessionalSeatPreference(false);
                        RemoveSeatOptionsPopup();
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SEATPREFERENCES, ex, "btnSitHere");
                    }
                };
            }

            if (popwindow.ShowSendItemView)
            {
                popwindow.BtnSendItemClick = (int itemId) =>
                {
                    try
                    {
                        if (popwindow != null) popwindow.Dismiss();
                        // fromSeatId comes straight from IsSeated, while the tapped seat is mapped
                        // through GetServerSeatId before the request is sent.
                        int fromSeatId = CurrentViewModel.IsSeated();
                        int toSeatId = CurrentViewModel.GetServerSeatId(seatId);
                        GameController.Current.SendAnimatedObjRequest(fromSeatId, toSeatId, itemId, CurrentViewModel.RoomName);
                    }
                    catch (System.Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SEATOPTION_POPUP, e, "BtnSendItemClick");
                    }
                };
            }
            if (popwindow.ShowNotes)
            {
                popwindow.BtnNotesClick = () =>
                {
                    if (popwindow != null)
                        popwindow.Dismiss();
                    // The note request is keyed by the player id currently at the tapped seat,
                    // looked up when the button is pressed.
                    SendNotePopupRequest(CurrentViewModel.GetPlayerId(seatId));
                };
            }

            popwindow.InitializeForOthers();
            return true;
        }


        /// <summary>
        /// Fills the popup for the viewer's own seat; unlike the others path, InitializeForOwn runs
        /// before the expression callback is bound.
        /// </summary>
        public bool InitializeSeatOptionsPopupOwn(int seatId)
        {
            popwindow.ShowExpressions = UserPrefrences.IsEmoji;
            popwindow.IsExpressionsEnable = CurrentViewModel.IsEmojiEnable(seatId);
            popwindow.seatId = seatId;
            popwindow.ShowBountyView = CurrentViewModel.IsProgressiveBounty;
            popwindow.PlayerId = CurrentViewModel.GetPlayerId(seatId);
            popwindow.ProgressiveBountyAmountMap = CurrentViewModel.ProgressiveBountyAmountMap;
            // Returns false when neither expressions nor the recognition option would be visible,
            // leaving the popup unshown.
            if (!popwindow.ShowExpressions && !popwindow.ShowElrorioRecognition)
                return false;

            popwindow.InitializeForOwn();

            if (popwindow.ShowExpressions)
            {
                popwindow.BtnExpressionClick = (int itemId) =>
                {
                    try
                    {
                        if (popwindow != null) popwindow.Dismiss();
                        GameController.Current.SendEmojiRequest(itemId, CurrentViewModel.RoomName);
                    }
                    catch (System.Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SEATOPTION_POPUP, e, "BtnExpressionClick");
                    }
                };
            }

            return true;
        }

        /// <summary>
        /// The dismiss is posted to the UI thread, so this can be called from any thread.
        /// </summary>
        public void RemoveSeatOptionsPopup()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (popwindow != null)
                        popwindow.Dismiss();
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SEATOPTION_POPUP, ex, "RemoveSeatOptionsPopup");
                }
            });
        }


        /// <summary>
        /// Hides the seatUserAction label in every seat layout; one shared try means an exception
        /// on any seat stops the rest of the loop.
        /// </summary>
        void SeatUserActionUpdate()
        {
            try
            {
                var seats = CurrentViewModel.Seats.ToList();
                string rlSeatHolder = string.Empty;

                foreach (var seat in seats)
                {
                    if (seat.seatId > 0)
                    {
                        rlSeatHolder = "RLSeatHolder" + seat.seatId;
                        var RLSeatHolder = mActivity.Resources.GetIdentifier(rlSeatHolder, "id",
                        mActivity.PackageName);
                        RelativeLayout rlSeatHolderView = v.FindViewById<RelativeLayout>(RLSeatHolder);
                        
                        if (rlSeatHolderView != null)
                        {
                            var txtSeatUserAction = mActivity.Resources.GetIdentifier(seatUserAction, "id",
                         mActivity.PackageName);
                            
                            TextView seatActionView = rlSeatHolderView.FindViewById<TextView>(txtSeatUserAction);
                            seatActionView.Visibility = ViewStates.Gone;

                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATPREFERENCES, ex, "SeatUserActionUpdate");
            }
        }

        /// <summary>
        /// Saves the session seat preference through the view model and then redraws all seats; the
        /// sit-here callback calls it with isFromGameInfo false.
        /// </summary>
        public void UpdateSessionalSeatPreference(bool isFromGameInfo = false)
        {
            CurrentViewModel.UpdateSessionSeatPreferences(isFromGameInfo);
            DisplaySeatsState(false, false, true);
        }
    }
}
