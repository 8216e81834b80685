/*
 * Drives the table's visual reveals for a poker game fragment: choosing suit colors for the
 * current card theme, showing community cards after an all-in on staggered timers, switching a
 * folding player's cards to a face-down drawable, and moving pot chips to winners. The
 * community-card reveals share the fragment's openingDelay field. The first-stage method, or the
 * caller, sets a base delay, and each later stage adds 1000 ms before starting its own timer, so
 * cards appear one stage after another even though all timers are created at about the same
 * moment. Timer callbacks run on a worker thread and post view changes through
 * mActivity.RunOnUiThread. Views are found at runtime by turning card names and seat-numbered
 * strings into resource ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Android.Support.V4.App;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region Color-theme

        /// <summary>
        /// Returns the color for a one-letter suit code (H, D, S or C, in any case) and also stores
        /// it in the shared CardThemeColor.color. A folded local player overrides every theme;
        /// otherwise the current theme decides. Hearts and spades have no four-color branch, so
        /// under FourColorDeck they fall through to the classic color. A code outside the four
        /// leaves CardThemeColor.color untouched and returns whatever it already held. A null suit
        /// throws on ToUpper.
        /// </summary>
        public string SuitColor(string suit)
        {
            switch (suit.ToUpper())
            {
                case "H":
                    //setting color for heart
                    if (CurrentViewModel.IsMeFolded)
                    {
                        CardThemeColor.color = HeartTheme.FoldedColor;
                    }
                    else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                    {
                        CardThemeColor.color = HeartTheme.FullColorGloss;
                    }
                    else
                    {
                        CardThemeColor.color = HeartTheme.ClassicColor;
                    }
                    break;
                case "D":
                    //setting colour for diamond
                    if (CurrentViewModel.IsMeFolded)
                    {
                        CardThemeColor.color = DiamondTheme.FoldedColor;
                    }
                    else if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                    {
                        CardThemeColor.color = DiamondTheme.FourColorDeck;
                    }
                    else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                    {
                        CardThemeColor.color = DiamondTheme.FullColorGloss;
                    }
                    else
                    {
                        CardThemeColor.color = DiamondTheme.ClassicColor;
                    }
                    break;
                case "S":
                    //setting colour for spade
                    if (CurrentViewModel.IsMeFolded)
                    {
                        CardThemeColor.color = SpadeTheme.FoldedColor;
                    }
                    else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                    {
                        CardThemeColor.color = SpadeTheme.FullColorGloss;
                    }
                    else
                    {
                        CardThemeColor.color = SpadeTheme.ClassicColor;
                    }
                    break;
                case "C":
                    //setting colour for club
                    if (CurrentViewModel.IsMeFolded)
                    {
                        CardThemeColor.color = ClubTheme.FoldedColor;
                    }
                    else if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                    {
                        CardThemeColor.color = ClubTheme.FourColorDeck;
                    }
                    else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                    {
                        CardThemeColor.color = ClubTheme.FullColorGloss;
                    }
                    else
                    {
                        CardThemeColor.color = ClubTheme.ClassicColor;
                    }
                    break;
            }
            // The value is read back from the shared field, so the field also keeps the color of
            // the last suit handled.
            return CardThemeColor.color;
        }
        #endregion

        #region Animation of Cards
        /// <summary>
        /// Which of the five multi-run cards still need showing is decided inside OpenMultiRunCards
        /// from the view model, not from this list's length.
        /// </summary>
        private void AnimAllInMultiRun(List<AllInEntity> allInCardListMultiRun)
        {
            //Open 3 multi run community card initialy if available
            OpenMultiRunCards(allInCardListMultiRun);
        }
        /// <summary>
        /// Shows the community cards still hidden after an all-in, based on how many are already on
        /// the table. The three checks are separate ifs, but the called methods only change
        /// CardsCountOnTable inside later timer callbacks, so one branch runs per call. A count
        /// other than 0, 3 or 4 shows nothing. Timings from 0 cards: flop at 1000 ms, turn at 2000
        /// ms, river at 3000 ms, or 2500, 3500 and 4500 ms with a multi-run notice. From 3 cards:
        /// turn at 2000 ms, river at 3000 ms. From 4 cards: river at 2000 ms.
        /// </summary>
        private void AnimAllIn(List<AllInEntity> allInCardList)
        {
            //if Count = 0 open three preflop cards.
            if (CurrentViewModel.CardsCountOnTable == 0)
            {
                // OpenThreeCommunityCards sets the base delay that the next two calls add to, so
                // this order must be kept.
                OpenThreeCommunityCards(allInCardList);
                OpenFourthCommunityCard(allInCardList);
                OpenFifthCommunityCard(allInCardList);
            }

            //if preflop cards already available open fourth and fifth card
            if (CurrentViewModel.CardsCountOnTable == 3)
            {
                // The field still holds whatever an earlier reveal left in it, so it is reset
                // here; the turn call below adds 1000 to it.
                openingDelay = 1000;
                OpenFourthCommunityCard(allInCardList);
                OpenFifthCommunityCard(allInCardList);
            }

            //if 4 cards are available open 5th cards
            if (CurrentViewModel.CardsCountOnTable == 4)
            {
                // Same reset, so the river's timer fires at 2000 ms.
                openingDelay = 1000;
                OpenFifthCommunityCard(allInCardList);
            }
        }
        /// <summary>
        /// Shows the first three entries of allInCardList after a base delay of 2500 ms when the
        /// winner info flags a multi-run, and 1000 ms otherwise, including when there is no winner
        /// info. Indexes 0 to 2 are read without a count check, so the list must hold at least
        /// three entries.
        /// </summary>
        private void OpenThreeCommunityCards(List<AllInEntity> allInCardList)
        {
            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenThreeCommunityCards", "OpenThreeCommunityCards called.", CurrentViewModel.RoomName);
            if (CurrentViewModel.winnerInfo != null)
            {
                if (CurrentViewModel.winnerInfo.notifyMultiRun)
                {
                    openingDelay = 2500;
                }
                else
                {
                    openingDelay = 1000;
                }
            }
            else
            {
                openingDelay = 1000;
            }
            // A System.Timers.Timer repeats by default, so the handler disables and disposes it
            // after its first run to make the reveal fire once.
            Timer PreFlopCards = new Timer(openingDelay);
            PreFlopCards.Enabled = true;
            PreFlopCards.Elapsed += delegate
            {
                mActivity.RunOnUiThread(() =>
                {
                    // Each card name is also the resource name of its view; a name whose view is
                    // not found is skipped.
                    if (allInCardList != null && CurrentViewModel.CommunityCards != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenThreeCommunityCards", "Showing 3 community card.", CurrentViewModel.RoomName);
                        for (int i = 0; i < 3; i++)
                        {
                            if (allInCardList[i] != null)
                            {
                                int imageResource = mActivity.Resources.GetIdentifier(allInCardList[i].cardName, "id", mActivity.PackageName);
                                RelativeLayout img = (RelativeLayout)v.FindViewById(imageResource);
                                if (img != null)
                                    img.Visibility = ViewStates.Visible;
                            }
                        }
                    }
                });
                //Finally Disable the animation timer
                if (PreFlopCards != null)
                {
                    // Here the cleanup runs on the timer thread right after the UI work is posted,
                    // so the timer can be disposed before the cards actually appear.
                    PreFlopCards.Enabled = false;
                    PreFlopCards.Dispose();
                    PreFlopCards = null;
                }
            };
        }
        /// <summary>
        /// Adds 1000 ms to the shared delay, then shows the turn: entry 3 alone, or entries 3 and 4
        /// when isHoldemPlus() is true. With fewer than four entries nothing is shown, but the
        /// timer is still stopped and disposed.
        /// </summary>
        private void OpenFourthCommunityCard(List<AllInEntity> allInCardList)
        {
            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenFourthCommunityCard", "OpenFourthCommunityCard called.", CurrentViewModel.RoomName);
            openingDelay = openingDelay + 1000;
            Timer nextCard = new Timer(openingDelay);

            nextCard.Enabled = true;
            nextCard.Elapsed += delegate
            {
                mActivity.RunOnUiThread(() =>
                {
                    if (allInCardList != null && (allInCardList.Count() >= 4) && CurrentViewModel.CommunityCards != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenFourthCommunityCard", "Showing 4 community card.", CurrentViewModel.RoomName);
                        // Example: with isHoldemPlus() true, Skip(3).Take(2) yields entries 3 and
                        // 4; otherwise Skip(3).Take(1) yields entry 3 only.
                        var cont = isHoldemPlus() ? 2 : 1;
                        foreach (var allInCard in allInCardList.Skip(3).Take(cont))
                        {
                            int imageResource = mActivity.Resources.GetIdentifier(allInCard.cardName, "id", mActivity.PackageName);
                            RelativeLayout img = (RelativeLayout)v.FindViewById(imageResource);
                            if (img != null)
                                img.Visibility = ViewStates.Visible;
                        }
                    }
                    if (nextCard != null)
                    {
                        nextCard.Enabled = false;
                        nextCard.Dispose();
                        nextCard = null;
                    }
                });
            };
        }
        /// <summary>
        /// Adds another 1000 ms and shows the river slice that follows the turn slice. The callback
        /// first checks that the fragment is still attached and the activity exists. If either
        /// check fails, it only stops and disposes the timer, so a detached fragment gets no view
        /// work.
        /// </summary>
        private void OpenFifthCommunityCard(List<AllInEntity> allInCardList)
        {
            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenFifthCommunityCard", "OpenFifthCommunityCard called.", CurrentViewModel.RoomName);
            openingDelay = openingDelay + 1000;
            Timer nextCard1 = new Timer(openingDelay);
            nextCard1.Enabled = true;
            nextCard1.Elapsed += delegate
            {
                if (IsAdded && mActivity != null)
                {
                    mActivity.RunOnUiThread(() =>
                    {
                        if (allInCardList != null && (allInCardList.Count() >= 5) && CurrentViewModel.CommunityCards != null)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenFifthCommunityCard", "Showing 5 community card.", CurrentViewModel.RoomName);
                            var cont = isHoldemPlus() ? 2 : 1;
                            // Skip(3 + cont) starts right after the turn slice: entry 4 for one
                            // card per street, entries 5 and 6 for two. With two cards per street
                            // and exactly five entries, the count check passes but the slice is
                            // empty.
                            foreach (var allInCard in allInCardList.Skip(3 + cont).Take(cont))
                            {
                                int imageResource = mActivity.Resources.GetIdentifier(allInCard.cardName, "id", mActivity.PackageName);
                                RelativeLayout img = (RelativeLayout)v.FindViewById(imageResource);
                                if (img != null)
                                    img.Visibility = ViewStates.Visible;
                            }

                            // For the Omaha hi-lo variant, the view model is told that all five
                            // board cards are out once they have been shown.
                            if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.Equals(MonoPoker.Global.GlobalApp.Current.RING_OMAHA_HL))
                            {
                                CurrentViewModel.CardsCountOnTable = 5;
                            }
                        }

                        if (nextCard1 != null)
                        {
                            nextCard1.Enabled = false;
                            nextCard1.Dispose();
                            nextCard1 = null;
                        }
                    });
                }
                else if (nextCard1 != null)
                {
                    nextCard1.Enabled = false;
                    nextCard1.Dispose();
                    nextCard1 = null;
                }
            };
        }
        /// <summary>
        /// Counts the view model's multi-run cards flagged isMultiRunCard to choose which stages to
        /// show. A count of 5 shows all stages, 2 shows the last two and 1 shows only the last. Any
        /// other count shows nothing. The choice and the timer starts happen on the UI thread.
        /// </summary>
        private void OpenMultiRunCards(List<AllInEntity> MultiRunAllInCardList)
        {
            mActivity.RunOnUiThread(() =>
            {

                int cardCount = CurrentViewModel.MultiRunCommunityCards.Count(a => a.isMultiRunCard);

                //if 5 multi run cards, open all of them
                if (cardCount == 5)
                {
                    // Multi-run timings: first three cards at 2000 ms, fourth at 3000 ms and fifth
                    // at 4000 ms. From 2 cards the fourth and fifth come at 2000 and 3000 ms; from
                    // 1 card the fifth comes at 2000 ms.
                    OpenThreeMultiRunCards(MultiRunAllInCardList);
                    OpenFourthMultiRunCard(MultiRunAllInCardList);
                    OpenFifthMultiRUnCard(MultiRunAllInCardList);
                }

                //if 2 multi run cards, open fourth and fifth card
                if (cardCount == 2)
                {
                    openingDelay = 1000;
                    OpenFourthMultiRunCard(MultiRunAllInCardList);
                    OpenFifthMultiRUnCard(MultiRunAllInCardList);
                }

                //if 1 multi run card, open 5th card
                if (cardCount == 1)
                {
                    openingDelay = 1000;
                    OpenFifthMultiRUnCard(MultiRunAllInCardList);
                }
            });
        }
        /// <summary>
        /// Works like OpenThreeCommunityCards, but with a fixed 2000 ms base and a check on
        /// MultiRunCommunityCards instead of the list, and it hides txtRankName before the cards
        /// appear. Entries 0 to 2 are read without a count check.
        /// </summary>
        private void OpenThreeMultiRunCards(List<AllInEntity> allInCardList)
        {
            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenThreeMultiRunCards", "OpenThreeMultiRunCards called.", CurrentViewModel.RoomName);
            openingDelay = 2000;
            Timer PreFlopCards = new Timer(openingDelay);
            PreFlopCards.Enabled = true;
            PreFlopCards.Elapsed += delegate
            {
                mActivity.RunOnUiThread(() =>
                {
                    // Every multi-run stage hides the hand-rank label, so whichever stage fires
                    // first clears it.
                    if (txtRankName != null)
                    {
                        txtRankName.Visibility = ViewStates.Invisible;
                    }

                    if (CurrentViewModel.MultiRunCommunityCards != null)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenThreeMultiRunCards", "Showing 3 multirun card.", CurrentViewModel.RoomName);
                            if (allInCardList[i] != null)
                            {
                                int imageResource = mActivity.Resources.GetIdentifier(allInCardList[i].cardName, "id", mActivity.PackageName);
                                RelativeLayout img = (RelativeLayout)v.FindViewById(imageResource);
                                if (img != null)
                                    img.Visibility = ViewStates.Visible;
                            }
                        }

                    }
                    //Finally Disable the animation timer
                    if (PreFlopCards != null)
                    {
                        PreFlopCards.Enabled = false;
                        PreFlopCards.Dispose();
                        PreFlopCards = null;
                    }
                });
            };
        }
        /// <summary>
        /// Shows entry 3 after the shared delay grows by 1000 ms. It reads one fixed index whatever
        /// the variant, so the list must hold at least four entries.
        /// </summary>
        private void OpenFourthMultiRunCard(List<AllInEntity> allInCardList)
        {
            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenFourthMultiRunCard", "OpenFourthMultiRunCard called.", CurrentViewModel.RoomName);
            openingDelay = openingDelay + 1000;
            Timer nextCard = new Timer(openingDelay);

            nextCard.Enabled = true;
            nextCard.Elapsed += delegate
            {
                mActivity.RunOnUiThread(() =>
                {
                    if (txtRankName != null)
                    {
                        txtRankName.Visibility = ViewStates.Invisible;
                    }

                    if (CurrentViewModel.MultiRunCommunityCards != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenFifthMultiRUnCard", "Showing 4 multirun card.", CurrentViewModel.RoomName);
                        int imageResource = mActivity.Resources.GetIdentifier(allInCardList[3].cardName, "id", mActivity.PackageName);
                        RelativeLayout img = (RelativeLayout)v.FindViewById(imageResource);
                        if (img != null)
                            img.Visibility = ViewStates.Visible;

                    }
                    if (nextCard != null)
                    {
                        nextCard.Enabled = false;
                        nextCard.Dispose();
                        nextCard = null;
                    }
                });
            };
        }
        /// <summary>
        /// Shows entry 4 after another 1000 ms, so the list must hold at least five entries. The
        /// timer is stopped and disposed inside the UI callback.
        /// </summary>
        private void OpenFifthMultiRUnCard(List<AllInEntity> allInCardList)
        {
            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenFifthMultiRUnCard", "OpenFifthMultiRUnCard called.", CurrentViewModel.RoomName);
            openingDelay = openingDelay + 1000;
            Timer nextCard1 = new Timer(openingDelay);
            nextCard1.Enabled = true;

            nextCard1.Elapsed += delegate
            {
                mActivity.RunOnUiThread(() =>
                {
                    if (txtRankName != null)
                    {
                        txtRankName.Visibility = ViewStates.Invisible;
                    }

                    if (CurrentViewModel.MultiRunCommunityCards != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "OpenFifthMultiRUnCard", "Showing 5 multirun card.", CurrentViewModel.RoomName);
                        int imageResource = mActivity.Resources.GetIdentifier(allInCardList[4].cardName, "id", mActivity.PackageName);
                        RelativeLayout img = (RelativeLayout)v.FindViewById(imageResource);
                        if (img != null)
                            img.Visibility = ViewStates.Visible;


                    }
                    if (nextCard1 != null)
                    {
                        nextCard1.Enabled = false;
                        nextCard1.Dispose();
                        nextCard1 = null;
                    }
                });
            };
        }
        #endregion

        #region Animation
        /// <summary>
        /// Switches a seat's card view to a face-down folded drawable and starts a 700 ms slide 20
        /// pixels downward. Id is the resource name of the card view inside the RLSeatHolder layout
        /// for that seat; if the name does not resolve, nothing happens. The drawable name is the
        /// back-card prefix plus fold_, the variant and the side. Example: BCard3 theme, Omaha
        /// room, seat not above LeftCardDisplay gives card_type3_back_fold_omaha_right.
        /// </summary>
        private void AnimateFoldedCard(string Id, int seatid)
        {
            // Seat numbers of the players listed in disCardedPlayerIds; only the RING_CP branch
            // below uses them.
            List<int> sitpids = new List<int>();
            foreach (var playerinfo in CurrentViewModel.disCardedPlayerIds)
            {
                sitpids.Add(GetSeatId(playerinfo.Key));
            }

            var layoutName = "RLSeatHolder" + seatid.ToString();
            var layoutId = mActivity.Resources.GetIdentifier(layoutName, "id", mActivity.PackageName);
            // Once the card id resolves, RelSeat is used without a null check, so the seat layout
            // must exist for this seat number.
            RelativeLayout RelSeat = (RelativeLayout)v.FindViewById(layoutId);

            int resIndex = mActivity.Resources.GetIdentifier(Id, "id", mActivity.PackageName);

            if (resIndex > 0)
            {
                TextView cardTextObject = RelSeat.FindViewById<TextView>(resIndex);
                if (cardTextObject != null)
                {
                    TranslateAnimation animation = new TranslateAnimation(0f, 0f, 0f, 20f);
                    animation.Duration = 700;

                    // Default prefix is card_back_; the other back-card themes use their own
                    // prefix.
                    string fold_holdem_right = "card_back_";
                    if (CardThemeColor.currentBCTheme == BackCardSettings.BCard2)
                    { fold_holdem_right = "card_type2_back_"; }
                    else if (CardThemeColor.currentBCTheme == BackCardSettings.BCard3)
                    { fold_holdem_right = "card_type3_back_"; }
                    else if (CardThemeColor.currentBCTheme == BackCardSettings.BCard4)
                    { fold_holdem_right = "card_type4_back_"; }


                    // A room with an empty or null variant gets the hold'em drawable; roomInfo
                    // itself must not be null.
                    if (string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant))
                    {
                        // Seats up to LeftCardDisplay take the _right drawable and higher seats
                        // take the _left one, in every variant branch.
                        if (seatid <= LeftCardDisplay)
                        { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_holdem_right", "drawable", mActivity.PackageName)); }
                        else
                        { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_holdem_left", "drawable", mActivity.PackageName)); }
                    }
                    else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                    {
                        if (seatid <= LeftCardDisplay)
                        { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_omaha_right", "drawable", mActivity.PackageName)); }
                        else
                        { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_omaha_left", "drawable", mActivity.PackageName)); }

                    }
                    else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP)
                    {
                        // In this variant, a player whose seat is in the discard list gets the
                        // hold'em fold drawable and everyone else gets the pineapple one.
                        if (sitpids.Exists(a => a == seatid))
                        {
                            if (seatid <= LeftCardDisplay)
                            { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_holdem_right", "drawable", mActivity.PackageName)); }
                            else
                            { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_holdem_left", "drawable", mActivity.PackageName)); }
                        }
                        else
                        {
                            if (seatid <= LeftCardDisplay)
                            { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_pineapple_right", "drawable", mActivity.PackageName)); }
                            else
                            { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_pineapple_left", "drawable", mActivity.PackageName)); }
                        }

                    }
                    else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_5)
                    {
                        if (seatid <= LeftCardDisplay)
                        { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_omaha5_right", "drawable", mActivity.PackageName)); }
                        else
                        { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_omaha5_left", "drawable", mActivity.PackageName)); }
                    }
                    else
                    {
                        // Any variant not matched above also uses the hold'em drawable.
                        if (seatid <= LeftCardDisplay)
                        { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_holdem_right", "drawable", mActivity.PackageName)); }
                        else
                        { cardTextObject.SetBackgroundResource(mActivity.Resources.GetIdentifier(fold_holdem_right + "fold_holdem_left", "drawable", mActivity.PackageName)); }
                    }
                    
                    // The background is set before the animation starts, so the slide shows the
                    // folded image. The view is then made visible, the animation object disposed
                    // and the animation cleared from the view.
                    cardTextObject.StartAnimation(animation);

                    cardTextObject.Visibility = ViewStates.Visible;
                    animation.Dispose();
                    cardTextObject.ClearAnimation();
                }
            }
        }

        /// <summary>-------------------------------------------------------------
        /// Animate Chips from Pot total to each player when game ends
        /// -------------------------------------------------------------</summary>
        private void AnimChipsToPlayers(int[] arrSeatId)
        {
            // When the game activity is not in the foreground or this fragment is in the
            // background, the chips are cleared without any animation.
            if (GlobalApp.Current.ForegroundActivity != CurrentActivity.GAME_ACTIVITY || CurrentViewModel.IsFragmentInBackGround)
            {
                RemoveCurrentTableChips();
                return;
            }
            // All lookups and animations run on the UI thread, and any exception is logged and
            // swallowed. A missing view therefore ends the loop early: later winners are not
            // animated and the final chip cleanup is skipped.
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.CHIPS_ANIMATION, "AnimChipsToPlayers()", "Animate winning chips to player", CurrentViewModel.RoomName);
                    //Start point of animation
                    var loc1 = new int[2];
                    LLTotalPotOuter = (LinearLayout)v.FindViewById(Resource.Id.llPOT);
                    LLTotalPotOuter.GetLocationInWindow(loc1);
                    // Start point: a third of the way across the pot layout, and 160 pixels below
                    // its top at 480 dpi or 80 otherwise. Example: pot at window (300, 500) with
                    // width 150 at another dpi gives (300 + 50, 500 + 80) = (350, 580).
                    var PotX = loc1[0] + LLTotalPotOuter.Width / 3;
                    var PotY = 0;
                    if (DEVICEDPI == 480)
                        PotY = loc1[1] + 160;
                    else
                        PotY = loc1[1] + 80;
                    //End points of animations.

                    if (CurrentViewModel.winnerList != null && CurrentViewModel.winnerList.Count > 0)
                    {
                        foreach (var item in CurrentViewModel.winnerList)
                        {
                            // Winners whose player id yields no positive seat number are skipped.
                            // The winning sound plays once per seated winner, so several winners
                            // replay it.
                            var winnerSeatId = GetSeatId(item.playerId);

                            if (winnerSeatId > 0)
                            {
                                //Play winning audio.
                                PlayAudio("WINCHIPS");
                                //Get seat and chip images and locations
                                var layoutName = "RLSeatHolder" + winnerSeatId.ToString();
                                var layoutId = mActivity.Resources.GetIdentifier(layoutName, "id", mActivity.PackageName);
                                RelativeLayout RelSeat = (RelativeLayout)v.FindViewById(layoutId);
                                var SeatChipsId = mActivity.Resources.GetIdentifier(SeatChips, "id", mActivity.PackageName);
                                TextView txtSeatChips = RelSeat.FindViewById<TextView>(SeatChipsId);
                                var loc2 = new int[2];
                                txtSeatChips.GetLocationInWindow(loc2);
                                var PlayerX = loc2[0];
                                // The slide runs from the pot point to the window position of the
                                // seat's chip view over 200 ms. It is applied to that seat's
                                // txtAnim view, which shows the won amount.
                                TranslateAnimation AnimTotalPotObj = new TranslateAnimation(PotX, PlayerX, PotY, loc2[1]);
                                AnimTotalPotObj.Duration = 200;
                                //Move Chips                  
                                var ctlAnimationId = mActivity.Resources.GetIdentifier("txtAnim" + winnerSeatId.ToString(), "id", mActivity.PackageName);
                                TextView ctlAnimation = (TextView)v.FindViewById(ctlAnimationId);
                                ctlAnimation.Text = Convert.ToString(item.amountDecimal);
                                ctlAnimation.StartAnimation(AnimTotalPotObj);
                            } 
                        }
                        // Table chips are cleared only after every winner's animation has started,
                        // and only when the winner list is non-empty.
                        RemoveCurrentTableChips();
                    }
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.CHIPS_ANIMATION, e, "AnimChipsToPlayers() roomName:" + CurrentViewModel.RoomName);
                }
            });
        }

        /// <summary>-------------------------------------------------------------
        /// Remove Current Table Chips after Animate Chips To Players
        /// -------------------------------------------------------------</summary>
        private void RemoveCurrentTableChips()
        {
            // Hides and empties the SeatChips text view of every occupied seat. Seats whose holder
            // layout is missing are skipped, but a missing chip view inside a found layout throws;
            // the exception is logged and ends the loop early. Nothing happens when the view model
            // or its seat list is null.
            try
            {

                if (CurrentViewModel != null && CurrentViewModel.Seats != null)
                {
                    foreach (var item in CurrentViewModel.Seats.Where(a => a.occupied))
                    {
                        var layoutName = "RLSeatHolder" + item.seatId.ToString();
                        var layoutId = mActivity.Resources.GetIdentifier(layoutName, "id", mActivity.PackageName);
                        RelativeLayout RelSeat = (RelativeLayout)v.FindViewById(layoutId);
                        if (RelSeat != null)
                        {
                            var SeatChipsId = mActivity.Resources.GetIdentifier(SeatChips, "id", mActivity.PackageName);
                            TextView txtSeatChips = (TextView)RelSeat.FindViewById(SeatChipsId);
                            txtSeatChips.Visibility = ViewStates.Invisible;
                            txtSeatChips.Text = string.Empty;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.CHIPS_ANIMATION, e, "RemoveCurrentTableChips() roomName:" + CurrentViewModel.RoomName);
            }
        }
        #endregion
    }
}
