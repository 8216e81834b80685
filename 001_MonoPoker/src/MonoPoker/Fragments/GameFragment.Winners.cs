/*
 * Handles the end-of-hand winner event for the poker table fragment. It clears per-hand UI state,
 * picks a pot display path for split (high/low) and multi-run hands, and blanks the board when no
 * card list is present. It then reveals ranked players' hole cards, builds a shared
 * animateCardsList of community and hole cards that are absent from cardList, and records each
 * winner's seat in winner order. A one-shot WinnerTimer, whose delay depends on whether everyone
 * is all-in and whether the hand is multi-run, later moves chips to those seats, clears the pot
 * display, plays the win sound and runs the card and rank animations on the UI thread. Failures
 * are logged rather than rethrown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Timers;
using Android.OS;
using Android.Animation;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Helpers;
using poker;
using MonoPoker.Utilities;
using static Android.Widget.SeekBar;
using common;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using Android.OS.Storage;
using CounterTextView;
using Android.Content.Res;
using System.Collections.Concurrent;
using Android.Graphics.Drawables.Shapes;
using Android.Text;
using Android.Text.Style;
using Android.Graphics.Drawables;
using Android.Content;
using Android.Support.V4.Content;
using Android.App;
using Android.Support.V4.App;
using Android.Support.Constraints;
using Java.Lang;
using static Android.Content.Res.Resources;
using static Android.Resource;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, IOnSeekBarChangeListener
    {
        /// <summary>
        /// Has the (sender, EventArgs) event-handler shape, but neither argument is read; all input
        /// comes from CurrentViewModel. The steps run in a fixed order: UI reset, early return on
        /// missing winner data, split or multi-run pot handling, board reset, hole-card reveal,
        /// building the animation list, then scheduling WinnerTimer. The hand-strength reset at the
        /// end runs right away, before the timer fires.
        /// </summary>
        public void WinnerExecute(object sender, EventArgs e)
        {
            // A failure in any step is logged with the room name instead of escaping to whatever
            // raised the event; a throw part-way leaves every later step undone.
            try
            {
                // Logs the flags that select the branches below, so a trace shows which path a
                // hand took.
                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", $"IsMultiRun:{CurrentViewModel.IsMultiRun}, isLowCardWinnerInfo:{CurrentViewModel.winnerInfo?.isLowCardWinnerInfo}, notifyMultiRun:{CurrentViewModel.winnerInfo?.notifyMultiRun}, IsSplitCaseTypes:{IsSplitCaseTypes()} IsTakeSeat{CurrentViewModel.IsTakeSeat}", this.CurrentViewModel.RoomName);
                // These resets run before the null check further down, so the table is cleaned up
                // even when no winner data arrived.
                UpdateMainMenu();
                ResetHiglightSeats();
                RemoveTimerBank();
                RemoveSeatOptionsPopup();
                SeatUserActionUpdate();

                // SeatClicked survives only while IsTakeSeat is set; otherwise it is cleared for
                // the next hand.
                if (!CurrentViewModel.IsTakeSeat)
                {
                    CurrentViewModel.SeatClicked = false;
                }

                SetFullPopUpContentHolder();
                // Chips are gathered into the pot first; the timer callbacks later send them from
                // the pot to the winners' seats.
                AnimChipsToPot();
                // Runs before WinnerTimer is replaced further down, so any timer left from an
                // earlier call is dealt with first.
                CurrentViewModel.DisposeWinnerTimer();

                // Without winner info or a winner list nothing else can be computed; returning
                // here also skips the hand-strength reset at the end of the method.
                if (CurrentViewModel.winnerInfo == null || CurrentViewModel.winnerList == null)
                {
                    return;
                }
                // The first two branches apply only to split hands that are not multi-run. A
                // high-card result shows the normal pot info, while a low-card result resets
                // openingDelay and uses the multi-run pot display.
                if (!CurrentViewModel.winnerInfo.isLowCardWinnerInfo && IsSplitCaseTypes() && !CurrentViewModel.IsMultiRun)
                {
                    LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", "Omaha high rank", this.CurrentViewModel.RoomName);
                    // ClearCardAnimation(true) runs in every split branch before its pot info is
                    // drawn.
                    ClearCardAnimation(true);
                    PotInfoExecute();
                }
                else if (CurrentViewModel.winnerInfo.isLowCardWinnerInfo && IsSplitCaseTypes() && !CurrentViewModel.IsMultiRun)
                {
                    LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", "Omaha low rank", this.CurrentViewModel.RoomName);
                    // openingDelay feeds the all-in WinnerTimer delay below. Zeroing it here
                    // means, for example, that an all-in non-multi-run hand later waits 0 + 1000 =
                    // 1000 ms, unless a call in between changes it.
                    openingDelay = 0;
                    ClearCardAnimation(true);
                    PotInfoForMultiRunExecute();
                }

                // These two checks are separate ifs, not part of the chain above. A split
                // multi-run hand with notifyMultiRun set therefore runs both: first the multi-run
                // pot info, then the flash and the normal pot info.
                if (CurrentViewModel.IsMultiRun && IsSplitCaseTypes())
                {
                    LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", "Multirun case 2", this.CurrentViewModel.RoomName);
                    openingDelay = 0;
                    ClearCardAnimation(true);
                    PotInfoForMultiRunExecute();
                }
                if (CurrentViewModel.winnerInfo.notifyMultiRun && IsSplitCaseTypes())
                {
                    LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", "Multirun case 1", this.CurrentViewModel.RoomName);
                    ShowMultiRunFlash();
                    PotInfoExecute();
                }
                // Runs for every hand that has winner data, after the pot display has been chosen.
                RoundEndActionPanelVisibility();
                // A fresh list is built on each call and filled per winner below. The timer
                // callback reads CurrentViewModel.animateCardsList when it fires, not at this
                // point.
                CurrentViewModel.animateCardsList = new List<AnimEntity>();
                // Read once, to decide which winner uses the local player's ActiveHoleCards.
                var myPlayerId = GlobalApp.Current.GetMyPlayerId;
                // An empty or missing cardList clears the board: all five table cards are hidden,
                // their animations are stopped, and their face and suit labels are blanked.
                if (CurrentViewModel.cardList == null || CurrentViewModel.cardList.Count <= 0)
                {
                    rlTableCard1.Visibility = ViewStates.Invisible;
                    rlTableCard2.Visibility = ViewStates.Invisible;
                    rlTableCard3.Visibility = ViewStates.Invisible;
                    rlTableCard4.Visibility = ViewStates.Invisible;
                    rlTableCard5.Visibility = ViewStates.Invisible;

                    rlTableCard1.ClearAnimation();
                    rlTableCard2.ClearAnimation();
                    rlTableCard3.ClearAnimation();
                    rlTableCard4.ClearAnimation();
                    rlTableCard5.ClearAnimation();

                    tableCard1Face.Text = string.Empty;
                    tableCard2Face.Text = string.Empty;
                    tableCard3Face.Text = string.Empty;
                    tableCard4Face.Text = string.Empty;
                    tableCard5Face.Text = string.Empty;

                    tableCard1Suit.Text = string.Empty;
                    tableCard2Suit.Text = string.Empty;
                    tableCard3Suit.Text = string.Empty;
                    tableCard4Suit.Text = string.Empty;
                    tableCard5Suit.Text = string.Empty;

                    tableCard1SuitBig.Text = string.Empty;
                    tableCard2SuitBig.Text = string.Empty;
                    tableCard3SuitBig.Text = string.Empty;
                    tableCard4SuitBig.Text = string.Empty;
                    tableCard5SuitBig.Text = string.Empty;

                    // Holdem-plus tables also have three extra board slots and five multi-run
                    // slots; they are reset only in this mode.
                    if (isHoldemPlus())
                    {
                        rlTableCardHP1.Visibility = ViewStates.Invisible;
                        rlTableCardHP2.Visibility = ViewStates.Invisible;
                        rlTableCardHP3.Visibility = ViewStates.Invisible;

                        rlTableCardHP1.ClearAnimation();
                        rlTableCardHP2.ClearAnimation();
                        rlTableCardHP3.ClearAnimation();

                        tableCardHP1Face.Text = string.Empty;
                        tableCardHP2Face.Text = string.Empty;
                        tableCardHP3Face.Text = string.Empty;

                        tableCardHP1Suit.Text = string.Empty;
                        tableCardHP2Suit.Text = string.Empty;
                        tableCardHP3Suit.Text = string.Empty;

                        tableCardHP1SuitBig.Text = string.Empty;
                        tableCardHP2SuitBig.Text = string.Empty;
                        tableCardHP3SuitBig.Text = string.Empty;

                        rlMultiRunCard1.Visibility = ViewStates.Invisible;
                        rlMultiRunCard2.Visibility = ViewStates.Invisible;
                        rlMultiRunCard3.Visibility = ViewStates.Invisible;
                        rlMultiRunCard4.Visibility = ViewStates.Invisible;
                        rlMultiRunCard5.Visibility = ViewStates.Invisible;

                        rlMultiRunCard1.ClearAnimation();
                        rlMultiRunCard2.ClearAnimation();
                        rlMultiRunCard3.ClearAnimation();
                        rlMultiRunCard4.ClearAnimation();
                        rlMultiRunCard5.ClearAnimation();

                        txtMultiRunCard1Face.Text = string.Empty;
                        txtMultiRunCard2Face.Text = string.Empty;
                        txtMultiRunCard3Face.Text = string.Empty;
                        txtMultiRunCard4Face.Text = string.Empty;
                        txtMultiRunCard5Face.Text = string.Empty;

                        txtMultiRunCard1Suit.Text = string.Empty;
                        txtMultiRunCard2Suit.Text = string.Empty;
                        txtMultiRunCard3Suit.Text = string.Empty;
                        txtMultiRunCard4Suit.Text = string.Empty;
                        txtMultiRunCard5Suit.Text = string.Empty;

                        txtMultiRunCard1SuitBig.Text = string.Empty;
                        txtMultiRunCard2SuitBig.Text = string.Empty;
                        txtMultiRunCard3SuitBig.Text = string.Empty;
                        txtMultiRunCard4SuitBig.Text = string.Empty;
                        txtMultiRunCard5SuitBig.Text = string.Empty;
                    }
                }
                // Table chips are reset whether or not the board was cleared above.
                ResetTableChips();
                if (CurrentViewModel.winnerInfo != null)
                {
                    // arrSeats is filled in the winner loop and captured by the timer callbacks,
                    // which pass it to AnimChipsToPlayers.
                    int[] arrSeats;
                    if (CurrentViewModel.playerRankingList != null)
                    {
                        // Every ranked player with a positive id has hole cards shown and hand
                        // cards hidden. This covers winners and losers alike, not only the entries
                        // in winnerList.
                        foreach (var playerRanking in CurrentViewModel.playerRankingList)
                        {
                            if (playerRanking != null && playerRanking.playerId > 0)
                            {
                                // Other players' cards come from their ranking entry, while the
                                // local player's cards come from ActiveHoleCards on the view
                                // model.
                                if (playerRanking.playerId != GlobalApp.Current.GetMyPlayerId)
                                {
                                    ShowHoleCardsOnWinner(playerRanking.playerId, playerRanking.holeCards.holeCards.ToConcurrentListNew(), playerRanking.muckTeaseAction);
                                }
                                else if (playerRanking.playerId == GlobalApp.Current.GetMyPlayerId)
                                {
                                    ShowHoleCardsOnWinner(playerRanking.playerId, CurrentViewModel.ActiveHoleCards, playerRanking.muckTeaseAction);
                                }
                                // HideHandCardsOnWinner always receives the ranking entry's own
                                // hole cards, even for the local player.
                                HideHandCardsOnWinner(playerRanking.playerId, playerRanking.holeCards.holeCards.ToList());
                            }
                        }
                    }

                    // Holds one slot per winner, filled in winnerList order; for two winners at
                    // seats 3 and 7 it ends as {3, 7}.
                    arrSeats = new int[CurrentViewModel.winnerList.Count];
                    int arrSeatIndex = 0;

                    LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", "Identify cards for winner", this.CurrentViewModel.RoomName);
                    // The community-card part of this loop does not depend on the winner, so it
                    // repeats once per winner. The Exists checks keep each card to a single entry
                    // in animateCardsList.
                    foreach (var winner in CurrentViewModel.winnerList)
                    {
                        //Community card animation
                        if (CurrentViewModel.IsMultiRun && IsSplitCaseTypes())
                        {
                            // In a split multi-run hand both boards are checked: second-run cards
                            // go to the tableCardMR slots and main-run cards to the tableCard
                            // slots.
                            if (CurrentViewModel.MultiRunCommunityCards != null && CurrentViewModel.MultiRunCommunityCards.Count > 0)
                            {
                                foreach (var cCard in CurrentViewModel.MultiRunCommunityCards)
                                {
                                    // A card is queued for animation only when it matches no
                                    // cardList entry by face and suit text; when cardList is null,
                                    // every community card is queued.
                                    if (CurrentViewModel.cardList == null || CurrentViewModel.cardList.Where(c => cCard.face.text.Equals(c.face.text) && cCard.suit.text.Equals(c.suit.text)).Count() == 0)
                                    {
                                        // Second-run slots are numbered from the end: position 0
                                        // maps to tableCardMR5 and position 4 to tableCardMR1, and
                                        // three cards fill MR5, MR4 and MR3. IndexOf returns the
                                        // first equal element, so a card's slot comes from its
                                        // first occurrence.
                                        var cardIndex = 5 - CurrentViewModel.MultiRunCommunityCards.ToList().IndexOf(cCard);
                                        var animCard = new AnimEntity()
                                        {
                                            cardId = $"tableCardMR{cardIndex.ToString()}",
                                            suit = cCard.suit.text,
                                            seatId = 0,
                                            isCommunityCard = true
                                        };

                                        // Deduplicated by slot name and suit, because the
                                        // enclosing winner loop reaches these same cards once per
                                        // winner.
                                        if (!CurrentViewModel.animateCardsList.Exists(a => a.cardId == $"tableCardMR{cardIndex.ToString()}" && a.suit == cCard.suit.text))
                                        {
                                            CurrentViewModel.animateCardsList.Add(animCard);
                                        }
                                    }
                                }
                            }
                            if (CurrentViewModel.CommunityCards != null && CurrentViewModel.CommunityCards.Count > 0)
                            {
                                foreach (var cCard in CurrentViewModel.CommunityCards)
                                {
                                    // Same absence test as the second-run board, applied to the
                                    // main run.
                                    if (CurrentViewModel.cardList == null || CurrentViewModel.cardList.Where(c => cCard.face.text.Equals(c.face.text) && cCard.suit.text.Equals(c.suit.text)).Count() == 0)
                                    {
                                        // Main-board slots are 1-based: position 0 becomes
                                        // tableCard1 and position 4 becomes tableCard5.
                                        var cardIndex = CurrentViewModel.CommunityCards.ToList().IndexOf(cCard) + 1;
                                        var animCard = new AnimEntity()
                                        {
                                            cardId = $"tableCard{cardIndex.ToString()}",
                                            suit = cCard.suit.text,
                                            seatId = 0,
                                            isCommunityCard = true
                                        };

                                        if (!CurrentViewModel.animateCardsList.Exists(a => a.cardId == $"tableCard{cardIndex.ToString()}" && a.suit == cCard.suit.text))
                                        {
                                            CurrentViewModel.animateCardsList.Add(animCard);
                                        }
                                    }
                                }
                            }
                        }
                        else if (CurrentViewModel.CommunityCards != null && CurrentViewModel.CommunityCards.Count > 0)
                        {
                            foreach (var cCard in CurrentViewModel.CommunityCards)
                            {
                                if (CurrentViewModel.cardList == null || CurrentViewModel.cardList.Where(c => cCard.face.text.Equals(c.face.text) && cCard.suit.text.Equals(c.suit.text)).Count() == 0)
                                {
                                    // On this non-multi-run path, holdem-plus slot names come from
                                    // GetHoldemCommunityCardName with the zero-based position. For
                                    // example, the third card passes 2 there, while a standard
                                    // table uses tableCard3.
                                    var cardIndex = CurrentViewModel.CommunityCards.ToList().IndexOf(cCard) + 1;
                                    var animCard = new AnimEntity()
                                    {
                                        cardId = isHoldemPlus() ? GetHoldemCommunityCardName(cardIndex - 1) : $"tableCard{cardIndex.ToString()}",
                                        suit = cCard.suit.text,
                                        seatId = 0,
                                        isCommunityCard = true
                                    };

                                    // Compares against the entry just built, so the holdem-plus
                                    // slot name is also used for deduplication.
                                    if (!CurrentViewModel.animateCardsList.Exists(a => a.cardId == animCard.cardId && a.suit == animCard.suit))
                                    {
                                        CurrentViewModel.animateCardsList.Add(animCard);
                                    }
                                }
                            }
                        }
                        //Community card animation

                        //Player card animation
                        if (CurrentViewModel.holeCardList != null && CurrentViewModel.holeCardList.Count > 0 && CurrentViewModel.cardList != null && CurrentViewModel.cardList.Count > 0)
                        {
                            // Hole cards are queued only when both holeCardList and cardList have
                            // entries. The local winner's cards come from ActiveHoleCards; other
                            // winners' cards come from the ranking list.
                            if (winner.playerId == myPlayerId)
                            {
                                if (CurrentViewModel.ActiveHoleCards != null)
                                {
                                    foreach (var hCard in CurrentViewModel.ActiveHoleCards)
                                    {
                                        // As with the board, a hole card is queued only when it is
                                        // absent from cardList.
                                        var val = CurrentViewModel.cardList.Where(h => hCard.suit.text.Equals(h.suit.text) && hCard.face.text.Equals(h.face.text));
                                        Console.WriteLine("**** card.Count" + val.Count());
                                        if (val.Count() == 0)
                                        {
                                            // Slot names are 1-based per seat, so the second
                                            // active hole card becomes holeCard2Player. seatId
                                            // tells seats apart, which is why the check below
                                            // compares seatId instead of suit.
                                            var index = CurrentViewModel.ActiveHoleCards.ToList().IndexOf(hCard) + 1;
                                            Console.WriteLine("**** index" + index);
                                            var animCard = new AnimEntity()
                                            {
                                                cardId = $"holeCard{index.ToString()}Player",
                                                seatId = GetSeatId(winner.playerId),
                                                suit = hCard.suit.text
                                            };

                                            if (!CurrentViewModel.animateCardsList.Exists(a => a.cardId == animCard.cardId && a.seatId == animCard.seatId))
                                            {
                                                CurrentViewModel.animateCardsList.Add(animCard);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Another winner's hole cards are taken from the first ranking
                                // entry with that player id. If there is no such entry, the list
                                // stays empty and nothing is queued for that seat.
                                List<Card> cards = new List<Card>();
                                if (CurrentViewModel.playerRankingList != null && CurrentViewModel.playerRankingList.Any(a => a.playerId == winner.playerId))
                                {
                                    foreach (var player in CurrentViewModel.playerRankingList)
                                    {
                                        if (player.playerId == winner.playerId)
                                        {
                                            cards = player.holeCards.holeCards.ToList();
                                            break;
                                        }
                                    }
                                }

                                foreach (var hCard in cards)
                                {
                                    var val = CurrentViewModel.cardList.Where(h => hCard.suit.text.Equals(h.suit.text) && hCard.face.text.Equals(h.face.text));
					                Console.WriteLine("**** card.Count" + val.Count());
                                    if (val.Count() == 0)
                                    {
                                        // Numbered the same way as the local player's cards, from
                                        // the card's position in this ranking list.
                                        var index = cards.IndexOf(hCard) + 1;
                                        Console.WriteLine("**** index other" + index);
                                        var animCard = new AnimEntity()
                                        {
                                            cardId = $"holeCard{index.ToString()}Player",
                                            seatId = GetSeatId(winner.playerId),
                                            suit = hCard.suit.text
                                        };

                                        if (!CurrentViewModel.animateCardsList.Exists(a => a.cardId == animCard.cardId && a.seatId == animCard.seatId))
                                        {
                                            CurrentViewModel.animateCardsList.Add(animCard);
                                        }
                                    }
                                }
                            }
                        }
                        // The seat is recorded for every winner, even one that queued no cards, so
                        // arrSeats stays aligned with winnerList.
                        arrSeats[arrSeatIndex] = GetSeatId(winner.playerId);
                        arrSeatIndex++;
                        //Player card animation
                    }

                    // Three timer set-ups follow: all-in without multi-run, all-in with multi-run,
                    // and the normal case with a fixed 1000 ms delay. Each timer fires once on a
                    // worker thread, so its Elapsed handler posts the view work to the UI thread
                    // through RunOnUiThread.
                    if (CurrentViewModel.winnerList != null && CurrentViewModel.winnerList.Count > 0)
                    {
                        #region AllIn - Run Out Case
                        if (CurrentViewModel.IsAllInforPlayers && !CurrentViewModel.IsMultiRun)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", "All players is allin(non multirun)", this.CurrentViewModel.RoomName);
                            // The all-in state is capped before the run-out: a value of 4 or more
                            // drops to 3, and lower values are left as they are.
                            if (CurrentViewModel.allIn.States >= 4)
                            {
                                CurrentViewModel.allIn.States = 3;
                            }
                            if (CurrentViewModel.CommunityCards != null)
                            {
                                // The run-out is executed only on a complete board: 5 cards on
                                // standard tables, 7 on holdem-plus.
                                if ((!isHoldemPlus() && CurrentViewModel.CommunityCards.Count == 5)
                                || (isHoldemPlus() && CurrentViewModel.CommunityCards.Count == 7))
                                    AllInCommunityCardExecute(false);
                            }
                            // The win display waits one second past openingDelay; for example, 0
                            // becomes 1000 ms and 1500 becomes 2500 ms.
                            openingDelay = openingDelay + 1000;

                            // Stored on the view model, so the next call's DisposeWinnerTimer can
                            // reach it before it is replaced.
                            CurrentViewModel.WinnerTimer = new System.Timers.Timer(openingDelay);

                            CurrentViewModel.WinnerTimer.Enabled = true;
                            CurrentViewModel.WinnerTimer.AutoReset = false;
                            CurrentViewModel.WinnerTimer.Elapsed += ((a, b) =>
                            {
                                mActivity.RunOnUiThread(() =>
                                {
                                    // A failure here is logged and skips the rest of the callback,
                                    // including the DisposeWinnerTimer call at its end.
                                    try
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", $"Winning started.", this.CurrentViewModel.RoomName);
                                        if (CurrentViewModel != null)
                                        {
                                            // Chip movement and pot clearing happen only when pots
                                            // exist; the card and rank animations below run
                                            // whether or not they do.
                                            if (CurrentViewModel.PotList != null && CurrentViewModel.PotList.Count > 0)
                                            {
                                                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", $"Pot animation starts.", this.CurrentViewModel.RoomName);
                                                AnimChipsToPlayers(arrSeats);
                                                // Without notifyMultiRun the pot views are removed.
                                                // With it, or if winnerInfo has become null by now,
                                                // the multi-run pot info is redrawn instead.
                                                if (CurrentViewModel.winnerInfo != null && !CurrentViewModel.winnerInfo.notifyMultiRun)
                                                {
                                                    if (LLPotWrapper != null)
                                                    {
                                                        LLPotWrapper.RemoveAllViews();
                                                        LLPotWrapper.Visibility = ViewStates.Invisible;
                                                    }
                                                }
                                                else
                                                {
                                                    PotInfoForMultiRunExecute();
                                                }
                                                LLTotalPotOuter.Visibility = ViewStates.Invisible;
                                                txtTotalPot.Text = string.Empty;

                                                DisplaySeatsState(true, false, false);

                                                // The win sound plays only if the local player holds
                                                // a seat whose playing value is 0 or 4 and also
                                                // appears in winnerList.
                                                if (CurrentViewModel.Seats.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId && (a.playing == 0 || a.playing == 4)))
                                                {
                                                    if (CurrentViewModel.winnerList.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId))
                                                    {
                                                        PlayAudio("WINNER");
                                                    }
                                                }
                                            }
                                            // Card and rank animations need both board lists to be
                                            // non-null. The list animated is whatever
                                            // animateCardsList holds at fire time.
                                            if (CurrentViewModel.CommunityCards != null && CurrentViewModel.MultiRunCommunityCards != null)
                                            {
                                                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", $"Start winner animations", this.CurrentViewModel.RoomName);
                                                if (CurrentViewModel.animateCardsList != null
                                                    && CurrentViewModel.animateCardsList.Count > 0)
                                                {
                                                    WinnerCardAnimation(CurrentViewModel.animateCardsList);
                                                }
                                                ShowRank(Constants.RankAnimName.RANKNAME);
                                            }
                                            CurrentViewModel.DisposeWinnerTimer();
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, $"WinnerExecute roomName: {this.CurrentViewModel.RoomName} WinnerTimer.Elapsed");
                                    }
                                });
                            });
                        }
                        #endregion

                        #region AllIn - Multi Run Case
                        else if (CurrentViewModel.IsAllInforPlayers && CurrentViewModel.IsMultiRun)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", "All players is allin(multirun)", this.CurrentViewModel.RoomName);
                            // Applies the same cap on the all-in state as the non-multi-run case.
                            if (CurrentViewModel.allIn.States >= 4)
                            {
                                CurrentViewModel.allIn.States = 3;
                            }
                            // With a full five-card second board, the multi-run run-out is
                            // executed and openingDelay is used as it stands. Otherwise a zero
                            // delay is raised to 1000 ms, and a non-zero delay is kept.
                            if (CurrentViewModel.MultiRunCommunityCards != null && CurrentViewModel.MultiRunCommunityCards.Count == 5)
                                AllInMultiRunCardExecute(false);
                            else if (openingDelay == 0)
                                openingDelay = 1000;

                            // Unlike the non-multi-run case, no extra second is added here. For
                            // example, if the multi-run branch set openingDelay to 0 and the
                            // second board is incomplete, the timer waits 1000 ms.
                            CurrentViewModel.WinnerTimer = new System.Timers.Timer(openingDelay);

                            CurrentViewModel.WinnerTimer.Enabled = true;
                            CurrentViewModel.WinnerTimer.AutoReset = false;
                            CurrentViewModel.WinnerTimer.Elapsed += ((a, b) =>
                            {
                                // The outer handler has already returned, so this callback catches
                                // and logs its own exceptions.
                                mActivity.RunOnUiThread(() =>
                                {
                                    try
                                    {
                                    // Stops quietly if the view model is gone by the time the
                                    // timer fires.
                                    if (CurrentViewModel == null)
                                    {
                                        return;
                                    }
                                    LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", $"Winning started.", this.CurrentViewModel.RoomName);
                                    if (CurrentViewModel.PotList != null && CurrentViewModel.PotList.Count > 0)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", $"Pot animation starts.", this.CurrentViewModel.RoomName);
                                        AnimChipsToPlayers(arrSeats);
                                        if (CurrentViewModel.winnerInfo != null && !CurrentViewModel.winnerInfo.notifyMultiRun)
                                        {
                                            if (LLPotWrapper != null)
                                            {
                                                LLPotWrapper.RemoveAllViews();
                                                LLPotWrapper.Visibility = ViewStates.Invisible;
                                            }
                                        }
                                        else
                                        {
                                            PotInfoForMultiRunExecute();
                                        }
                                        LLTotalPotOuter.Visibility = ViewStates.Invisible;
                                        txtTotalPot.Text = string.Empty;

                                        DisplaySeatsState(true, false, false);

                                        if (CurrentViewModel.Seats.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId && (a.playing == 0 || a.playing == 4)))
                                        {
                                            if (CurrentViewModel.winnerList.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId))
                                            {
                                                PlayAudio("WINNER");
                                            }
                                        }
                                    }
                                    if (CurrentViewModel.CommunityCards != null && CurrentViewModel.MultiRunCommunityCards != null)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", $"Start winner animations", this.CurrentViewModel.RoomName);
                                        if (CurrentViewModel.animateCardsList != null
                                            && CurrentViewModel.animateCardsList.Count > 0)
                                        {
                                            WinnerCardAnimation(CurrentViewModel.animateCardsList);
                                        }
                                        ShowRank(Constants.RankAnimName.RANKNAME);
                                    }
                                    CurrentViewModel.DisposeWinnerTimer();
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // The null-conditional keeps the log call working when the
                                        // view model is null.
                                        LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, $"WinnerExecute roomName: {this.CurrentViewModel?.RoomName} WinnerTimer.Elapsed");
                                    }
                                });
                            });
                        }
                        #endregion

                        #region Normal Case
                        else
                        {
                            LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", "Normal case", this.CurrentViewModel.RoomName);
                            // Hands that are not all-in show the win after a fixed 1000 ms and
                            // ignore openingDelay.
                            CurrentViewModel.WinnerTimer = new System.Timers.Timer(1000);
                            CurrentViewModel.WinnerTimer.Enabled = true;
                            CurrentViewModel.WinnerTimer.AutoReset = false;
                            CurrentViewModel.WinnerTimer.Elapsed += ((a, b) =>
                            {
                                mActivity.RunOnUiThread(() =>
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", $"Winning started.", this.CurrentViewModel.RoomName);
                                    try
                                    {
                                        if (CurrentViewModel != null)
                                        {
                                            if (CurrentViewModel.PotList != null && CurrentViewModel.PotList.Count > 0)
                                            {
                                                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", $"Pot animation starts.", this.CurrentViewModel.RoomName);
                                                AnimChipsToPlayers(arrSeats);
                                                if (CurrentViewModel.winnerInfo != null && !CurrentViewModel.winnerInfo.notifyMultiRun)
                                                {
                                                    if (LLPotWrapper != null)
                                                    {
                                                        LLPotWrapper.RemoveAllViews();
                                                        LLPotWrapper.Visibility = ViewStates.Invisible;
                                                    }
                                                }
                                                else
                                                {
                                                    PotInfoForMultiRunExecute();
                                                }
                                                LLTotalPotOuter.Visibility = ViewStates.Invisible;
                                                txtTotalPot.Text = string.Empty;

                                                DisplaySeatsState(true, false, false);

                                                if (CurrentViewModel.Seats.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId && (a.playing == 0 || a.playing == 4)))
                                                {
                                                    if (CurrentViewModel.winnerList.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId))
                                                    {
                                                        PlayAudio("WINNER");
                                                    }
                                                }
                                            }
                                            if (CurrentViewModel.CommunityCards != null && CurrentViewModel.MultiRunCommunityCards != null)
                                            {
                                                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", $"Start winner animations", this.CurrentViewModel.RoomName);
                                                if (CurrentViewModel.animateCardsList != null
                                                    && CurrentViewModel.animateCardsList.Count > 0)
                                                {
                                                    WinnerCardAnimation(CurrentViewModel.animateCardsList);
                                                }
                                                ShowRank(Constants.RankAnimName.RANKNAME);
                                            }
                                            CurrentViewModel.DisposeWinnerTimer();
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, $"WinnerExecute roomName: {this.CurrentViewModel.RoomName} WinnerTimer.Elapsed");
                                    }
                                });
                            });
                        }
                        #endregion
                    }
                }

                // These steps run immediately rather than in the timer, so they finish before any
                // winner animation starts.
                CurrentViewModel.IsGameRestart = false;
                ClearPlayerTimerOnWinner();

                //by default hiding hand strength at winner
                txtHandStrength.Text = string.Empty;
                // The hand strength is cleared on both the view model and the label, and the label
                // is hidden, so it does not carry into the next hand.
                CurrentViewModel.handStrength = string.Empty;
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "WinnerExecute", $"Hide hand strength", this.CurrentViewModel.RoomName);
                txtHandStrength.Visibility = ViewStates.Invisible;
            }
            catch (System.Exception ex)
            {
                // Catches any failure from the steps above; the room name ties the log entry to a
                // table.
                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, $"WinnerExecute roomName:{this.CurrentViewModel.RoomName}");
            }
        }
    }
}
