/*
 * Handles the end of a hand on the table screen: it places the dealer button, reveals or hides a
 * player's hole cards at showdown, moves chips to the pot, and resets seats, timers, flags and
 * views when a round ends or the table reconnects. Most methods read state from CurrentViewModel
 * and then post view changes to the UI thread through mActivity.RunOnUiThread. When a method is
 * called off the UI thread, view-model writes placed after a posted block can run before that
 * block. Seat views are found by building resource names such as "RLSeatHolder3" and resolving
 * them with Resources.GetIdentifier. RoundEndExecute is the per-hand reset, and
 * ClearAssetsOnReconnection is a wider reset that also clears turn, discard and chip state.
 * Exceptions are caught inside each method and written to LogManager rather than rethrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using poker;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment,     SeekBar.IOnSeekBarChangeListener
    {

    /// <summary>
    /// Shows the dealer button on the UI thread for the current DealerSeatId, and passes timestamp
    /// through to SetDealerButton.
    /// </summary>
    public void DealerInfoExecute(double timestamp)
    {
        // The dealer seat is read once here to decide whether any work is posted. A value of 0 or
        // below, as RoundEndExecute leaves it, means no button is shown.
        int seatId = CurrentViewModel.DealerSeatId;
        if (seatId > 0)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // When Seats is null the button is skipped without logging.
                    if (CurrentViewModel.Seats != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.DEALER_INFO, "DealerInfoExecute", "Showing dealer button:" + seatId.ToString(), CurrentViewModel.RoomName);
                        // The fragment field is refreshed from the view model on the UI thread
                        // just before SetDealerButton, so it holds the latest dealer seat when
                        // that call runs.
                        dealerSeatId = CurrentViewModel.DealerSeatId;
                        SetDealerButton(timestamp);
                    }
                }
                catch (System.Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.DEALER_INFO, e, "DealerInfoExecute");
                }
            });
        }
    }
        /// <summary>
        /// Reveals a player's hole cards in their seat at showdown. For the RING_HOLDEM, RING_CP
        /// and RING_HOLDEMPP ring variants, muckTeaseAction picks which of the first two card views
        /// stay visible: 0 hides both, 1 shows only the first, 2 shows only the second and 3 shows
        /// both. Any other value also hides both. For other variants every drawn card stays
        /// visible.
        /// </summary>
        public void ShowHoleCardsOnWinner(int playerID, BlockingCollection<common.Card> holeCards, int muckTeaseAction)
        {
            // Nothing is drawn while the fragment is in the background, and the cards are not kept
            // for a later call.
            if (CurrentViewModel.IsFragmentInBackGround)
            {
                return;
            }
            // playerID must be positive, and both the card collection and the seat list must be
            // present; otherwise the call does nothing.
            if (holeCards != null && playerID > 0 && CurrentViewModel.Seats != null)
            {
                mActivity.RunOnUiThread(() =>
                {
                    try
                    {
                        // The reveal happens only when the player's seat has playing set to 0 or
                        // 4. A player in any other playing state gets no reveal.
                        if (CurrentViewModel.Seats.Any(a => a.playerId == playerID && (a.playing == 0 || a.playing == 4)))
                        {
                            var seatId = 0;
                            // Other players are located by id. For the local player the seat from
                            // IsSeatPreferred is tried first, and GetSeatId is the fallback when
                            // that returns 0 or less. HideHandCardsOnWinner resolves seats the
                            // same way.
                            if (playerID != GlobalApp.Current.GetMyPlayerId)
                            {
                                LogManager.WriteToFile("HoleCard issue other seatid:" + seatId);
                                seatId = GetSeatId(playerID);
                            }
                            else
                            {
                                seatId = CurrentViewModel.IsSeatPreferred();
                                LogManager.WriteToFile("HoleCard issue my seatid preferred:" + seatId);
                                if (seatId <= 0)
                                {
                                    seatId = GetSeatId(playerID);
                                }
                                LogManager.WriteToFile("HoleCard issue my seatid:" + seatId);
                            }
                            // Both flags start false. A variant outside the three listed, or a
                            // muckTeaseAction outside 0 to 3, therefore ends with neither card
                            // flagged.
                            var IsFirstCardMuck = false;
                            var IsSecondCardMuck = false;
                            if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant))
                            {
                                // Variant names are trimmed and upper-cased before comparison, so
                                // the GlobalApp constants must be upper-case for any of these to
                                // match.
                                if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_HOLDEM ||
                                    CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP ||
                                    CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_HOLDEMPP)
                                {
                                    // Example: muckTeaseAction 2 sets only IsSecondCardMuck, which
                                    // later leaves holeCard1Player invisible and holeCard2Player
                                    // visible.
                                    switch (muckTeaseAction)
                                    {
                                        case 0:
                                            IsFirstCardMuck = false;
                                            IsSecondCardMuck = false;
                                            break;
                                        case 1:
                                            IsFirstCardMuck = true;
                                            break;
                                        case 2:
                                            IsSecondCardMuck = true;
                                            break;
                                        case 3:
                                            IsFirstCardMuck = true;
                                            IsSecondCardMuck = true;
                                            break;
                                    }
                                }
                            }

                            // This is used only for CardMap, which turns the numeric suit and face
                            // values into strings. The suit string is upper-cased and compared
                            // with H, D, S and C below.
                            var mHandStrengthNewModel = new HandstrengthNew();
                            if (seatId > 0)
                            {
                                // The seat container id is resolved by name at run time; for
                                // example, seat 3 gives "RLSeatHolder3". If no view is found,
                                // nothing is drawn.
                                var RLSeatHolder = "RLSeatHolder" + seatId.ToString();
                                var placeholder2 =
                                    mActivity.Resources.GetIdentifier(RLSeatHolder, "id", mActivity.PackageName);
                                var view = v.FindViewById<RelativeLayout>(placeholder2);
                                if (view != null)
                                {
                                    string suit = string.Empty;
                                    // The seat's text view named by seatHandCard is hidden and its
                                    // background cleared, so the revealed cards take its place.
                                    var placeholder1 =
                                       mActivity.Resources.GetIdentifier(seatHandCard, "id", mActivity.PackageName);
                                    if (placeholder1 > 0)
                                    {
                                        var text = (View)view.FindViewById<TextView>(placeholder1);
                                        text.Visibility = ViewStates.Gone;
                                        text.SetBackgroundResource(0);
                                    }

                                    // The seat layout is expected to contain the WholeCards
                                    // container, which is made visible before any card is filled.
                                    var holecardcontainer = mActivity.Resources.GetIdentifier(WholeCards, "id", mActivity.PackageName);
                                    var holeCardContainre = view.FindViewById<LinearLayout>(holecardcontainer);
                                    holeCardContainre.Visibility = ViewStates.Visible;
                                    // textBackground carries over between cards. Under
                                    // FullColorGloss each suit sets its own gloss background;
                                    // under any other theme it is replaced with details_round
                                    // after the switch.
                                    var textBackground = 0;
                                    // Card i is drawn into the views named holeCard{i+1}Player. A
                                    // card whose views do not exist in the layout resolves to id 0
                                    // and is skipped.
                                    for (int i = 0; i < holeCards.Count; i++) // loop for cards
                                    {
                                        // ElementAt walks the BlockingCollection from its start on
                                        // each pass. Null entries are skipped and leave their slot
                                        // views unchanged.
                                        var holeCard = holeCards.ElementAt(i);
                                        if (holeCard != null)
                                        {
                                            var mSuit = mHandStrengthNewModel.CardMap("suit", holeCard.suit.value.ToString());
                                            var mCard = mHandStrengthNewModel.CardMap("face", holeCard.face.value.ToString());
                                            // Each suit sets the shared CardThemeColor.color for
                                            // the current theme. Hearts and spades have only
                                            // FullColorGloss and classic colours, while diamonds
                                            // and clubs also have a FourColorDeck colour, which is
                                            // checked first. A letter other than H, D, S or C
                                            // leaves suit empty and keeps the colour set by the
                                            // previous card.
                                            switch (mSuit.ToUpper())
                                            {
                                                case "H":
                                                    suit = "heart";
                                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                    {
                                                        CardThemeColor.color = HeartTheme.FullColorGloss;
                                                        textBackground = Resource.Drawable.all_in_heart_card_background;
                                                    }
                                                    else
                                                    {
                                                        CardThemeColor.color = HeartTheme.ClassicColor;
                                                    }
                                                    break;
                                                case "D":
                                                    suit = "diamond";
                                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                                    {
                                                        CardThemeColor.color = DiamondTheme.FourColorDeck;
                                                    }
                                                    else
                                                    {
                                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                        {
                                                            CardThemeColor.color = DiamondTheme.FullColorGloss;
                                                            textBackground = Resource.Drawable.all_in_diamond_card_background;
                                                        }
                                                        else
                                                        {
                                                            CardThemeColor.color = DiamondTheme.ClassicColor;
                                                        }
                                                    }
                                                    break;
                                                case "S":
                                                    suit = "spade";
                                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                    {
                                                        CardThemeColor.color = SpadeTheme.FullColorGloss;
                                                        textBackground = Resource.Drawable.all_in_spade_card_background;
                                                    }
                                                    else
                                                    {
                                                        CardThemeColor.color = SpadeTheme.ClassicColor;
                                                    }
                                                    break;
                                                case "C":
                                                    suit = "club";
                                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                                    {
                                                        CardThemeColor.color = ClubTheme.FourColorDeck;
                                                    }
                                                    else
                                                    {
                                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                        {
                                                            CardThemeColor.color = ClubTheme.FullColorGloss;
                                                            textBackground = Resource.Drawable.all_in_club_card_background;
                                                        }
                                                        else
                                                        {
                                                            CardThemeColor.color = ClubTheme.ClassicColor;
                                                        }
                                                    }
                                                    break;
                                            }
                                            // Every non-gloss theme uses the rounded details
                                            // background, which overrides any gloss background
                                            // left from an earlier card.
                                            if (!CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            {
                                                textBackground = Resource.Drawable.details_round;
                                            }
                                            // Example: for i = 0 the names are holeCard1Player,
                                            // holeCard1Player_value, holeCard1Player_suit and
                                            // holeCard1Player_suit_big. All four must resolve to a
                                            // non-zero id, or the card is skipped.
                                            var card1Player =
                                            mActivity.Resources.GetIdentifier("holeCard" + (i + 1) + "Player", "id", mActivity.PackageName);
                                            var card1PlayerValue =
                                                mActivity.Resources.GetIdentifier("holeCard" + (i + 1) + "Player_value", "id", mActivity.PackageName);
                                            var card1PlayerSuit =
                                                mActivity.Resources.GetIdentifier("holeCard" + (i + 1) + "Player_suit", "id", mActivity.PackageName);
                                            var card1PlayerSuitBig =
                                                mActivity.Resources.GetIdentifier("holeCard" + (i + 1) + "Player_suit_big", "id", mActivity.PackageName);


                                            if (card1Player > 0)
                                            {
                                                if (card1PlayerValue > 0)
                                                {
                                                    if (card1PlayerSuit > 0)
                                                    {
                                                        if (card1PlayerSuitBig > 0)
                                                        {
                                                            var holecard1 = view.FindViewById<RelativeLayout>(card1Player);
                                                            var text1 = view.FindViewById<TextView>(card1PlayerValue);
                                                            var text2 = view.FindViewById<TextView>(card1PlayerSuit);
                                                            var bttxt2 = view.FindViewById<TextView>(card1PlayerSuitBig);

                                                            // The value text shows the upper-cased face string.
                                                            // The small and big suit texts both show
                                                            // GetSuitSymbol(suit), and all three take the same
                                                            // parsed theme colour.
                                                            holecard1.Visibility = ViewStates.Visible;
                                                            holecard1.SetBackgroundResource(textBackground);
                                                            text1.Text = mCard.ToUpper();
                                                            text1.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                                            text2.Text = GetSuitSymbol(suit);
                                                            text2.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                                            bttxt2.Text = GetSuitSymbol(suit);
                                                            bttxt2.SetTextColor(Color.ParseColor(CardThemeColor.color));

                                                            // The face value uses the Oswald typeface in bold,
                                                            // and both suit glyphs use the card typeface.
                                                            text1.SetTypeface(typefaceOswald, TypefaceStyle.Bold);
                                                            text2.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                                                            bttxt2.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    } // loop for cards
                                    // Visibility from the muck flags is applied after the loop, so
                                    // it overrides the Visible state each drawn card was given.
                                    if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant))
                                    {
                                        if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_HOLDEM ||
                                            CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP ||
                                            CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_HOLDEMPP)
                                        {
                                            var holecard1 = view.FindViewById<RelativeLayout>(mActivity.Resources.GetIdentifier("holeCard1Player", "id", mActivity.PackageName));
                                            var holecard2 = view.FindViewById<RelativeLayout>(mActivity.Resources.GetIdentifier("holeCard2Player", "id", mActivity.PackageName));

                                            // The four checks run in order. The both-flags case is
                                            // tested after the single-flag ones, so when both
                                            // flags are set it wins and leaves both cards visible.
                                            if (IsFirstCardMuck && holecard1 != null && holecard2 != null)
                                            {
                                                holecard1.Visibility = ViewStates.Visible;
                                                holecard2.Visibility = ViewStates.Invisible;
                                            }
                                            if (IsSecondCardMuck && holecard1 != null && holecard2 != null)
                                            {
                                                holecard1.Visibility = ViewStates.Invisible;
                                                holecard2.Visibility = ViewStates.Visible;
                                            }
                                            if (IsFirstCardMuck && IsSecondCardMuck && holecard1 != null && holecard2 != null)
                                            {
                                                holecard1.Visibility = ViewStates.Visible;
                                                holecard2.Visibility = ViewStates.Visible;
                                            }
                                            // With neither flag set, both card views are hidden
                                            // even though the loop has just filled them.
                                            if (!IsFirstCardMuck && !IsSecondCardMuck)
                                            {
                                                holecard1.Visibility = ViewStates.Invisible;
                                                holecard2.Visibility = ViewStates.Invisible;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, e, "ShowHoleCardsOnWinner");
                    }
                });
            }
        }


        /// <summary>
        /// Resolves the seat the same way as the reveal, then hides only the seat's seatHandCard
        /// text view and clears its background. The face-up card views are left as they are.
        /// </summary>
        void HideHandCardsOnWinner(int playerID, List<common.Card> holeCards)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    var seatId = 0;
                    if (playerID != GlobalApp.Current.GetMyPlayerId)
                    {
                        seatId = GetSeatId(playerID);
                    }
                    else
                    {
                        seatId = CurrentViewModel.IsSeatPreferred();
                        if (seatId <= 0)
                        {
                            seatId = GetSeatId(playerID);
                        }
                    }
                    // A seat id of 0 or less is treated as no seat, and nothing is changed.
                    if (seatId > 0)
                    {
                        var RLSeatHolder = "RLSeatHolder" + seatId.ToString();
                        var placeholder2 =
                            mActivity.Resources.GetIdentifier(RLSeatHolder, "id", mActivity.PackageName);
                        var view = v.FindViewById<RelativeLayout>(placeholder2);
                        if (view != null)
                        {
                            var placeholder1 =
                                    mActivity.Resources.GetIdentifier(seatHandCard, "id", mActivity.PackageName);
                            var img = view.FindViewById<TextView>(placeholder1);
                            if (img != null)
                            {
                                img.Visibility = ViewStates.Gone;
                                img.SetBackgroundResource(0);
                            }

                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, e, "HideHandCardsOnWinner");
                }
            });
        }



        /// <summary>
        /// Runs entirely on the UI thread. Chips are animated only once community cards exist, and
        /// then one pot display is refreshed: the multi-run pot path for a low-card split win
        /// outside multi-run, otherwise the normal pot path.
        /// </summary>
        void AnimateChipsToPot()
        {
            mActivity.RunOnUiThread(() =>
            {

                if (CurrentViewModel != null)
                {
                    if (CurrentViewModel.CommunityCards != null && CurrentViewModel.CommunityCards.Count > 0)
                    {
                        AnimChipsToPot();
                    }
                    // The split path needs winnerInfo to be present with isLowCardWinnerInfo set,
                    // IsSplitCaseTypes to return true and IsMultiRun to be false. When winnerInfo
                    // is null, the else branch runs.
                    if (CurrentViewModel.winnerInfo != null && CurrentViewModel.winnerInfo.isLowCardWinnerInfo && IsSplitCaseTypes() && !CurrentViewModel.IsMultiRun)
                    {
                        // Either pot path is skipped, without logging, when PotList is null.
                        if (CurrentViewModel.PotList != null)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.POTINFO, "AnimateChipsToPot", $"CurrentViewModel.SplitCasePotList:{CurrentViewModel.PotList.Count}", CurrentViewModel.RoomName);

                            PotInfoForMultiRunExecute();
                        }
                    }
                    else
                    {
                        if (CurrentViewModel.PotList != null)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.POTINFO, "AnimateChipsToPot", $"CurrentViewModel.PotList:{CurrentViewModel.PotList.Count}", CurrentViewModel.RoomName);

                            PotInfoExecute();
                        }
                    }
                }

            });
        }
        /// <summary>
        /// Resets table state after a hand. View-model values are cleared on the calling thread and
        /// view-bound work is posted to the UI thread. When called off the UI thread, the steps
        /// after the posted block can therefore run before it.
        /// </summary>
        public void RoundEndExecute(int Delay, string roomName)
        {
            try
            {

                LogManager.WriteToFile(LogManager.LogTags.GAME_ROUND_END, "RoundEndExecute", "Clearning all flags on round end.", CurrentViewModel.RoomName);
                // The outgoing dealer seat is kept in the fragment field and the view-model value
                // is zeroed. A DealerInfoExecute that arrives before the next dealer is set
                // therefore does nothing.
                dealerSeatId = CurrentViewModel.DealerSeatId;
                CurrentViewModel.DealerSeatId = 0;

                // Cancel is called only while no cancellation has been requested, and only in that
                // case is the field set to null.
                if (tokenSource != null)
                {
                    if (!tokenSource.IsCancellationRequested)
                    {
                        tokenSource.Cancel();
                        tokenSource = null;
                    }
                }
                UpdateMainMenu();
                CloseSettingPopup();
                SetActiveSeats();
                RemoveHoleCards();
                // RoundEndCount grows by one on every call that reaches this point.
                CurrentViewModel.RoundEndCount++;
                openingDelay = 0;
                CurrentViewModel.Ranks = null;
                CurrentViewModel.CardsCountOnTable = 0;
                RemoveHandCards(false);
                animCount = 0;
                rabbitModeOn = false;
                CurrentViewModel.AmountOnTakeSeat = 0;
                CurrentViewModel.myCurrentRoundPotAmount = 0;
                // These calls touch views and timers, so they run on the UI thread. ResetSeatMoney
                // rewrites each seat's money text from SeatMoney.
                mActivity.RunOnUiThread(() =>
                {
                    ResetSeatMoney();
                    HideNextHandMsg(true);
                    llGameDiscardedCard.Visibility = ViewStates.Gone;
                    LLDiscardContainer.Visibility = ViewStates.Gone;
                    RoundEndActionPanelVisibility();
                    ResetAllAssets(true);
                    CurrentViewModel.DisposeNormalTimers();
                    CurrentViewModel.DisposeCPTimer();
                    RemoveSelfTimeBank();
                    ClearCardAnimation(false);
                    // Fold-to-bet is unchecked and disabled before EnableAndDisableFoldToBet
                    // refreshes its control, so the next hand starts with it off.
                    CurrentViewModel.isFoldToBetChecked = false;
                    CurrentViewModel.isFoldToBetEnabled = false;
                    EnableAndDisableFoldToBet();
                });
                // Previous-hand is switched on here. EnableDisablePreviousHand is called only when
                // the flag changes from false to true.
                if (!CurrentViewModel.isPreviousHandEnabled)
                {
                    CurrentViewModel.isPreviousHandEnabled = true;
                    EnableDisablePreviousHand();
                }
                DisplaySeatsState(true, false, false);
                // Seat updates held in JarrayList are applied after the round's visuals have been
                // cleared.
                RemoveJarrayList();
                ResetDealerButton();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAME_ROUND_END, e, "RoundEndExecute");
            }
        }

        /// <summary>
        /// Applies buffered seat payloads: UpdateGameSeat folds them into the view model, and
        /// DisplaySeats then redraws from the same list. A null or empty list does nothing.
        /// </summary>
        private void RemoveJarrayList()
        {
            System.Console.WriteLine("RemoveJarrayList Entry:");
            if (CurrentViewModel.JarrayList != null && CurrentViewModel.JarrayList.Count > 0)
            {
                System.Console.WriteLine($"RemoveJarrayList Count:{CurrentViewModel.JarrayList.Count()}");
                CurrentViewModel.UpdateGameSeat(CurrentViewModel.JarrayList);
                DisplaySeats(CurrentViewModel.JarrayList);
            }
        }
        /// <summary>
        /// Rewrites the money label of each occupied seat whose id is from 1 to 9, reading
        /// SeatMoney indexed directly by seat id. Labels that contain Disconnect or Wait BB, or
        /// exactly equal the Sitout status name, are kept. Amounts are formatted with
        /// ToIndianFormat using the table's decimal setting.
        /// </summary>
        public void ResetSeatMoney()
        {
            // The try wraps the whole loop, so an exception on one seat stops updates to the
            // remaining seats and is only logged.
            try
            {
                foreach (var seatInfo in CurrentViewModel.Seats.Where(s => s.occupied))
                {
                    // Only seat ids 1 to 9 are handled; any other id is skipped.
                    if (seatInfo.seatId > 0 && seatInfo.seatId <= 9)
                    {
                        var RLSeatHolder = "RLSeatHolder" + seatInfo.seatId.ToString();
                        var placeholder2 =
                            mActivity.Resources.GetIdentifier(RLSeatHolder, "id", mActivity.PackageName);
                        RelativeLayout seatHolder = v.FindViewById<RelativeLayout>(placeholder2);
                        if (seatHolder != null)
                        {
                            var placeholder1 =
                            mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                            var textView = seatHolder.FindViewById<TextView>(placeholder1);
                            if (!textView.Text.Contains("Disconnect") &&
                                !textView.Text.Contains("Wait BB"))
                            {
                                if (!textView.Text.Equals(PlayerStatus.Sitout.ToString()))
                                {
                                    textView.Text = CurrentViewModel.SeatMoney[seatInfo.seatId].ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAME_ROUND_END, e, "ResetSeatMoney");
            }
        }
        /// <summary>
        /// Wide reset used when rejoining a table after a reconnect. It tears down timers and the
        /// turn, timer and deal-making views, clears the per-hand flags, card lists and chip
        /// collections in the view model, and reports the room to GameController. The UI-thread
        /// asset reset is posted after that.
        /// </summary>
        public void ClearAssetsOnReconnection()
        {
            LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "ClearAssetsOnReconnection", "Removing all flags and collections", CurrentViewModel.RoomName);

            CurrentViewModel.DisposeAllTimers();
            RemoveUserTurnPanel();
            RemoveSelfTimeBank();
            HideMyTimerProgress();
            RemoveOtherPlayerTimer();

            // The hand-for-hand message is emptied first, so ShowHandForHandMessage redraws it
            // blank.
            CurrentViewModel.handForHandMessage = string.Empty;
            ShowHandForHandMessage();
            HideDealMakingSwitch();
            HideDealMakingPopUp();
            CloseBuyInForm();
            CloseBuyInFormView();
            DisableAudio();
            RemoveHandCards(false);
            CurrentViewModel.CurrentTurnPlayerId = 0;
            CurrentViewModel.IsAutoAction = false;
            CurrentViewModel.IsAllInforPlayers = false;
            CurrentViewModel.IsTopUpDialog = false;
            CurrentViewModel.IsMyTurn = false;
            CurrentViewModel.IsMeFolded = false;
            CurrentViewModel.IsGameRestart = false;
            CurrentViewModel.IsPostBB = false;
            CurrentViewModel.CardsCountOnTable = 0;
            CurrentViewModel.CommunityCards = null;
            CurrentViewModel.MultiRunCommunityCards = null;
            CurrentViewModel.IsMultiRun = false;
            CurrentViewModel.ActiveHoleCards = null;
            CurrentViewModel.WentAllIn = false;
            CurrentViewModel.myCurrentRoundPotAmount = 0;
            CurrentViewModel.IsWinnerExecuting = false;
            CurrentViewModel.PotList = null;
            // These collections are cleared in place without a null check, so they must already
            // exist. disCardedPlayerIds below is the only collection guarded against null.
            CurrentViewModel.BackupFoldedPlayers.Clear();
            CurrentViewModel.FoldedPlayers.Clear();
            CurrentViewModel.ChipsInGame.Clear();
            CurrentViewModel.BackupChips.Clear();
            CurrentViewModel.allinSeekbarPosition = 0;
            CurrentViewModel.manualKeypadEntry = 0;
            CurrentViewModel.IsMyCardDiscarded = false;
            CurrentViewModel.IsOtherPlayerCardDiscard = false;
            CurrentViewModel.MyDiscardedString = string.Empty;
            if (CurrentViewModel.disCardedPlayerIds != null)
            {
                CurrentViewModel.disCardedPlayerIds.Clear();
            }
            CurrentViewModel.disCardedEntity = null;
            CurrentViewModel.selectedCardEntity = null;
            CurrentViewModel.CpTime = 0;
            CurrentViewModel.IsNewGameStart = false;
            CurrentViewModel.IsDealerChatPopUpOpened = false;
            // The controller is told about this room only after the view-model state above has
            // been cleared.
            GameController.Current.UpdateOpenTable(CurrentViewModel.RoomName);

            // ResetAllAssets receives false here, whereas RoundEndExecute passes true.
            mActivity.RunOnUiThread(() =>
            {
                ResetAllAssets(false);
            });
            
            // IsJoinedFromReconnection is cleared only after the reset work has been issued.
            CurrentViewModel.IsJoinedFromReconnection = false;
            StopSendItemEmoji(true, true);
            if (btnSetting != null)
            {
                btnSetting.Visibility = ViewStates.Gone;
            }
            // The dealt-hands stat and the hand-challenge flag are zeroed, so both start over
            // after the rejoin.
            CurrentViewModel.Stats.numHandsDealt = 0;
            CurrentViewModel.calledHandChallengeApi = false;
        }
        /// <summary>
        /// Repaints the active layout of each occupied, unreserved seat with the colour of the
        /// player's note, or with colour 0 when the player has no note. When several notes match a
        /// player, the first note's colour is used. The Any check guarantees FirstOrDefault is not
        /// null.
        /// </summary>
        private void ResetHiglightSeats()
        {
            try
            {
                if (CurrentViewModel.Seats != null)
                {
                    foreach (var seat in CurrentViewModel.Seats.Where(s => s.occupied && !s.reserved))
                    {
                        var RLSeatHolder = "RLSeatHolder" + seat.seatId.ToString();
                        var placeholder2 =
                            mActivity.Resources.GetIdentifier(RLSeatHolder, "id", mActivity.PackageName);
                        RelativeLayout seatHolder = v.FindViewById<RelativeLayout>(placeholder2);
                        if (seatHolder != null)
                        {
                            var placeholder1 =
                            mActivity.Resources.GetIdentifier(seatActive, "id", mActivity.PackageName);
                            LinearLayout llSeat = seatHolder.FindViewById<LinearLayout>(placeholder1);
                            if (llSeat != null)
                            {
                                if (GlobalApp.Current.notePlayerList.Any(u => u.opponentId == seat.playerId))
                                {
                                    SetNoteColorOnSeat(llSeat, GlobalApp.Current.notePlayerList.Where(u => u.opponentId == seat.playerId).FirstOrDefault().color, false);
                                }
                                else
                                {
                                    SetNoteColorOnSeat(llSeat, 0, false);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, e, "ResetHiglightSeats");
            }
        }
    }




}
