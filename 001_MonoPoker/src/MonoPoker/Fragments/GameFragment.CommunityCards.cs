/*
 * Draws the shared community cards on the game screen and keeps the view model's table-card state
 * in step with them. CommunityCardExecute is the general entry point: it either renders the cards
 * through GetCommunityCard or, for an all-in in a CP ring variant, hands off to
 * ShowCPAllinCommunityCard. AllInCommunityCardExecute fills the same views without showing them
 * and then either animates them or reveals them at once. Every path maps each card through
 * HandstrengthNew.CardMap into a suit letter and a face. It then sets the shared
 * CardThemeColor.color and picks a background drawable just before drawing that card, so each
 * card's color must be chosen right before it is drawn. Holdem-plus rooms map card indexes onto a
 * different set of views, including two multi-run slots.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Transitions;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Microsoft.AppCenter.Analytics;
using MonoPoker.Adapters;
using MonoPoker.Services;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

using MonoPoker.Global;
using static Android.App.ActivityManager;
using Double = System.Double;
using Exception = System.Exception;
using String = System.String;


namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region Community Cards

        /// <summary>
        /// Renders the current community cards and, when isFromCallback is true, also performs the
        /// per-street bookkeeping: moving chips to the pot, clearing ChipsInGame, playing the deal
        /// sound and zeroing the round's bets. Redrawing from other sources passes false so that
        /// only the cards are repainted.
        /// </summary>
        public void CommunityCardExecute(bool isFromCallback)
        {
            // All work is posted to the UI thread because it touches Android views. Any exception
            // inside is caught and logged, so a bad card or an unparsable color stops the redraw
            // without crashing the game.
            this.mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel != null)
                    {
                        // The auto-action panel is reset on every community-card update, before
                        // any drawing, whether or not cards are present.
                        ResetAutoActionPanel();

                        // Chips fly to the pot only for a live street in a normal hand. All-in
                        // hands and rabbit mode skip the animation here.
                        if (!CurrentViewModel.IsAllInforPlayers && isFromCallback && !rabbitModeOn)
                        {
                            AnimateChipsToPot();
                        }

                        // In an all-in hand this method only draws something for the CP ring
                        // variant. Other variants draw nothing here and are left to
                        // AllInCommunityCardExecute.
                        if (CurrentViewModel.IsAllInforPlayers == true)
                        {
                            // The variant is compared after trimming and upper-casing, so " cp "
                            // and "CP" would both match, provided RING_CP is stored in upper case.
                            if (!String.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) &&
                                CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP)
                            {
                                ShowCPAllinCommunityCard();
                            }
                        }
                        else
                        {

                            // A null or empty card list takes the else branch and clears the table
                            // through ResetTableCards instead of drawing.
                            if (CurrentViewModel.CommunityCards != null && CurrentViewModel.CommunityCards.Count > 0)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "CommunityCardExecute", string.Format("CommunityCards:{0}", CurrentViewModel.CommunityCards.Count), CurrentViewModel.RoomName);

                                // The list is copied to an array, so the loop works on a snapshot
                                // of the cards taken at this point.
                                HandstrengthNew HSNew = new HandstrengthNew();
                                common.Card[] tempCC = CurrentViewModel.CommunityCards.ToArray();

                                // SuitName is declared outside the loop. If a mapped suit letter
                                // matches none of the four cases, that card reuses the previous
                                // card's SuitName and color, or an empty name for the first card.
                                String SuitName = String.Empty;

                                if (!CurrentViewModel.IsAllInforPlayers)
                                {
                                    for (int i = 0; i < tempCC.Length; i++)
                                    {
                                        String suit = HSNew.CardMap("suit", tempCC[i].suit.value.ToString());
                                        String face = HSNew.CardMap("face", tempCC[i].face.value.ToString());
                                        // The background starts at 0 and becomes the blank gloss
                                        // deck for every theme except FullColorGloss.
                                        // FullColorGloss instead gets a suit-specific gloss
                                        // drawable inside the switch.
                                        int imageholeCArdId = 0;

                                        if (!CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        {
                                            imageholeCArdId = Resource.Drawable.blankdeck_gloss;
                                        }

                                        // Hearts and spades have no four-color variant, so
                                        // FourColorDeck falls through to ClassicColor for them.
                                        // Diamonds and clubs check FourColorDeck first and get
                                        // their own colors.
                                        switch (suit.ToUpper())
                                        {
                                            case "H":
                                                SuitName = "heart";

                                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                {
                                                    CardThemeColor.color = HeartTheme.FullColorGloss;
                                                    imageholeCArdId = Resource.Drawable.heart_gloss;
                                                }
                                                else
                                                    CardThemeColor.color = HeartTheme.ClassicColor;

                                                break;
                                            case "D":
                                                SuitName = "diamond";

                                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                                    CardThemeColor.color = DiamondTheme.FourColorDeck;
                                                else
                                                {
                                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                    {
                                                        CardThemeColor.color = DiamondTheme.FullColorGloss;
                                                        imageholeCArdId = Resource.Drawable.diamond_gloss;
                                                    }
                                                    else
                                                        CardThemeColor.color = DiamondTheme.ClassicColor;
                                                }

                                                break;
                                            case "S":
                                                SuitName = "spade";
                                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                {
                                                    CardThemeColor.color = SpadeTheme.FullColorGloss;
                                                    imageholeCArdId = Resource.Drawable.spade_gloss;
                                                }
                                                else
                                                    CardThemeColor.color = SpadeTheme.ClassicColor;

                                                break;
                                            case "C":
                                                SuitName = "club";

                                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                                    CardThemeColor.color = ClubTheme.FourColorDeck;
                                                else
                                                {
                                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                    {
                                                        CardThemeColor.color = ClubTheme.FullColorGloss;
                                                        imageholeCArdId = Resource.Drawable.club_gloss;
                                                    }
                                                    else
                                                        CardThemeColor.color = ClubTheme.ClassicColor;
                                                }

                                                break;
                                        }
                                        // GetCommunityCard reads CardThemeColor.color, so the
                                        // switch above must run before this call for every card.
                                        // Passing true for both flags shows the card and lets the
                                        // view model's CardsCountOnTable advance.
                                        GetCommunityCard(i, imageholeCArdId, face, SuitName, true, true);
                                    }

                                    // The bookkeeping for a completed betting street runs only
                                    // once the cards are drawn, and only for a server callback
                                    // outside rabbit mode.
                                    if (isFromCallback && !rabbitModeOn)
                                    {                                      

                                        LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "CommunityCardExecute", "Clearing ChipsInGame array", CurrentViewModel.RoomName);
                                        CurrentViewModel.ChipsInGame.Clear();
                                        PlayAudio("CARDDEALT");
                                    }

                                    // Hand strength is shown only to a seated player who has not
                                    // folded and whose status is UnDefined or ACTIVE_POST_BB, and
                                    // never in rabbit mode.
                                    if (CurrentViewModel.IsTakeSeat && !rabbitModeOn && !CurrentViewModel.IsMeFolded && (
                                        CurrentViewModel.myPlayingStatus == PlayingStatus.UnDefined || 
                                        CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE_POST_BB))
                                    {
                                        // On a new street the player's round pot amount and every
                                        // seat's displayed bet are reset to 0 before hand strength
                                        // is recalculated.
                                        if (isFromCallback)
                                        {
                                            CurrentViewModel.myCurrentRoundPotAmount = 0;
                                            CurrentViewModel.Seats.ToList().ForEach(s =>
                                            {
                                                s.betDecimal = 0;
                                            });
                                        }
                                        // DisplayHandStrength combines the player's hole cards
                                        // with the community cards just drawn.
                                        DisplayHandStrength(GlobalApp.Current.GetMyPlayerId, CurrentViewModel.ActiveHoleCards);
                                    }

                                }
                            }

                            else
                            {
                                ResetTableCards();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged under the community-card tag; the UI is left in whatever state it
                    // reached before the failure.
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, ex, "Community card execute");
                }
            });
        }

        /// <summary>
        /// Returns true only when the global Holdem-plus flag is on and the room's variant equals
        /// RING_HOLDEMPP exactly. Unlike the CP check, this comparison does not trim or change
        /// case.
        /// </summary>
        private bool isHoldemPlus()
        {
            return GlobalApp.Current.IsHoldemPlus && CurrentViewModel.roomInfo.ringVariant != null
                            && CurrentViewModel.roomInfo.ringVariant == GlobalApp.Current.RING_HOLDEMPP;
        }

        /// <summary>
        /// Gives the view name used for each card index in Holdem-plus mode. It matches the view
        /// choice in GetCommunityCard: indexes 0 to 2 become tableCardHP1 to tableCardHP3, 3
        /// becomes tableCard4, 4 becomes tableCardMR2, 5 becomes tableCard5 and 6 becomes
        /// tableCardMR1. Any other index yields an empty string.
        /// </summary>
        private string GetHoldemCommunityCardName(int index)
        {
            if (index >= 0 && index <= 2)
                return "tableCardHP" + (index + 1).ToString();
            else if (index == 3)
                return "tableCard4";
            else if (index == 4)
                return "tableCardMR2";
            else if (index == 5)
                return "tableCard5";
            else if (index == 6)
                return "tableCardMR1";

            return string.Empty;
        }

        /// <summary>
        /// Chooses the card container, face text, small suit text and big suit text for a card
        /// index and the current mode, then paints them. isDisplay controls whether the container
        /// is made visible. isCardCountUpdate controls whether CardsCountOnTable is advanced.
        /// </summary>
        private void GetCommunityCard(int index, int ImageholeCArdId, String face, String suitName, bool isDisplay = true, bool isCardCountUpdate = false)
        {
            RelativeLayout r1 = null;
            TextView c;
            TextView d;
            TextView h = null;
            d = null;
            c = null;

            // In Holdem-plus mode the three flop indexes use the HP views and index 4 uses
            // multi-run slot 2. Indexes 3, 5 and 6 use the same views in both modes. An index
            // outside 0 to 6 selects no views, so nothing is drawn.
            switch (index)
            {
                case 0:
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "CommunityCardExecute", "CC 1:" + suitName + face, CurrentViewModel.RoomName);
                    if (!isHoldemPlus())
                    {
                        r1 = rlTableCard1;
                        c = tableCard1Face;
                        d = tableCard1Suit;
                        h = tableCard1SuitBig;
                    }
                    else
                    {
                        r1 = rlTableCardHP1;
                        c = tableCardHP1Face;
                        d = tableCardHP1Suit;
                        h = tableCardHP1SuitBig;
                    }
                    break;
                case 1:
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "CommunityCardExecute", "CC 2:" + suitName + face, CurrentViewModel.RoomName);
                    if (!isHoldemPlus())
                    {
                        r1 = rlTableCard2;
                        c = tableCard2Face;
                        d = tableCard2Suit;
                        h = tableCard2SuitBig;
                    }
                    else
                    {
                        r1 = rlTableCardHP2;
                        c = tableCardHP2Face;
                        d = tableCardHP2Suit;
                        h = tableCardHP2SuitBig;
                    }
                    break;
                case 2:
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "CommunityCardExecute", "CC 3:" + suitName + face, CurrentViewModel.RoomName);
                    if (!isHoldemPlus())
                    {
                        r1 = rlTableCard3;
                        c = tableCard3Face;
                        d = tableCard3Suit;
                        h = tableCard3SuitBig;
                    }
                    else
                    {
                        r1 = rlTableCardHP3;
                        c = tableCardHP3Face;
                        d = tableCardHP3Suit;
                        h = tableCardHP3SuitBig;
                    }

                    // The flop's third card sets the count to 3 in both modes.
                    if (isCardCountUpdate)
                        CurrentViewModel.CardsCountOnTable = 3;
                    break;
                case 3:
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "CommunityCardExecute", "CC 4:" + suitName + face, CurrentViewModel.RoomName);
                    r1 = rlTableCard4;
                    c = tableCard4Face;
                    d = tableCard4Suit;
                    h = tableCard4SuitBig;

                    // Only the standard layout counts the fourth card as 4. In Holdem-plus mode
                    // the count reaches 4 at index 4 instead. For a seven-card Holdem-plus board
                    // the count goes 3, 3, 4, 4, 5 across indexes 2 to 6.
                    if (isCardCountUpdate && !isHoldemPlus())
                        CurrentViewModel.CardsCountOnTable = 4;

                    break;
                case 4:
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "CommunityCardExecute", "CC 5:" + suitName + face, CurrentViewModel.RoomName);
                    if (!isHoldemPlus())
                    {
                        r1 = rlTableCard5;
                        c = tableCard5Face;
                        d = tableCard5Suit;
                        h = tableCard5SuitBig;

                        if (isCardCountUpdate)
                            CurrentViewModel.CardsCountOnTable = 5;
                    }
                    else
                    {
                        r1 = rlMultiRunCard2;
                        c = txtMultiRunCard2Face;
                        d = txtMultiRunCard2Suit;
                        h = txtMultiRunCard2SuitBig;

                        // In Holdem-plus mode index 4 is the first multi-run card, so the count
                        // becomes 4 rather than 5.
                        if (isCardCountUpdate)
                            CurrentViewModel.CardsCountOnTable = 4;
                    }
                    break;
                // Index 5 draws into the standard fifth-card views and never changes the count.
                case 5:
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "CommunityCardExecute", "CC 6:" + suitName + face, CurrentViewModel.RoomName);
                    r1 = rlTableCard5;
                    c = tableCard5Face;
                    d = tableCard5Suit;
                    h = tableCard5SuitBig;
                    break;
                case 6:
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "CommunityCardExecute", "CC 7:" + suitName + face, CurrentViewModel.RoomName);
                    r1 = rlMultiRunCard1;
                    c = txtMultiRunCard1Face;
                    d = txtMultiRunCard1Suit;
                    h = txtMultiRunCard1SuitBig;

                    // The last multi-run card completes the Holdem-plus board at a count of 5.
                    if (isCardCountUpdate)
                        CurrentViewModel.CardsCountOnTable = 5;
                    break;
            }

            // Painting happens only when all four views are present, so a missing view skips the
            // card entirely instead of throwing.
            if (r1 != null && c != null && d != null && h != null)
            {
                // The background comes from the caller: a suit gloss, the blank gloss deck, or 0.
                r1.SetBackgroundResource(ImageholeCArdId);
                // When isDisplay is false the card is filled in but its visibility is left
                // unchanged. AllInCommunityCardExecute relies on this to reveal the cards later.
                if (isDisplay)
                    r1.Visibility = ViewStates.Visible;

                c.Text = face.ToUpper();
                // Color.ParseColor throws on a color string it cannot parse. The callers shown
                // here catch and log that inside their try blocks.
                c.SetTextColor(Color.ParseColor(CardThemeColor.color));
                // The small and big suit texts always show the same symbol, obtained from the
                // spelled-out suit name.
                d.Text = h.Text = GetSuitSymbol(suitName);
                d.SetTextColor(Color.ParseColor(CardThemeColor.color));
                h.SetTextColor(Color.ParseColor(CardThemeColor.color));
            }
        }

        /// <summary>
        /// Draws the flop for a CP-variant all-in straight into the three standard table-card
        /// views, ignoring Holdem-plus mode. Cards beyond index 2 are skipped by the switch.
        /// </summary>
        public void ShowCPAllinCommunityCard()
        {
            if (CurrentViewModel.CommunityCards != null && CurrentViewModel.CommunityCards.Count > 0)
            {
                LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "ShowCPAllinCommunityCard",
                    string.Format("Card:{0}", CurrentViewModel.CommunityCards.Count), CurrentViewModel.RoomName);

                HandstrengthNew HSNew = new HandstrengthNew();
                common.Card[] tempCC = CurrentViewModel.CommunityCards.ToArray();

                String SuitName = String.Empty;

                int imageholeCArdId = 0;
                for (int i = 0; i < tempCC.Length; i++)
                {
                    // Unlike CommunityCardExecute, each card starts from the blank gloss deck, and
                    // only FullColorGloss replaces it with a suit drawable.
                    imageholeCArdId = Resource.Drawable.blankdeck_gloss;

                    String suit = HSNew.CardMap("suit", tempCC[i].suit.value.ToString());
                    String face = HSNew.CardMap("face", tempCC[i].face.value.ToString());

                    switch (suit.ToUpper())
                    {
                        case "H":
                            SuitName = "heart";

                            if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = HeartTheme.FullColorGloss;
                                imageholeCArdId = Resource.Drawable.heart_gloss;
                            }
                            else
                                CardThemeColor.color = HeartTheme.ClassicColor;

                            break;
                        case "D":
                            SuitName = "diamond";

                            if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                CardThemeColor.color = DiamondTheme.FourColorDeck;
                            else
                            {
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = DiamondTheme.FullColorGloss;
                                    imageholeCArdId = Resource.Drawable.diamond_gloss;
                                }
                                else
                                    CardThemeColor.color = DiamondTheme.ClassicColor;
                            }

                            break;
                        case "S":
                            SuitName = "spade";

                            if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = SpadeTheme.FullColorGloss;
                                imageholeCArdId = Resource.Drawable.spade_gloss;
                            }
                            else
                                CardThemeColor.color = SpadeTheme.ClassicColor;

                            break;
                        case "C":
                            SuitName = "club";

                            if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                CardThemeColor.color = ClubTheme.FourColorDeck;
                            else
                            {
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = ClubTheme.FullColorGloss;
                                    imageholeCArdId = Resource.Drawable.club_gloss;
                                }
                                else
                                    CardThemeColor.color = ClubTheme.ClassicColor;
                            }

                            break;
                    }

                    // Each case paints its views inline instead of through GetCommunityCard,
                    // always making the card visible. The log lines here record the suit letter,
                    // not the spelled-out suit name.
                    switch (i)
                    {
                        case 0:
                            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS,
                                "CommunityCardExecute",
                                "CC 1:" + suit + face, CurrentViewModel.RoomName);
                            if (rlTableCard1 != null && tableCard1Face != null && tableCard1Suit != null && tableCard1SuitBig != null)
                            {
                                rlTableCard1.SetBackgroundResource(imageholeCArdId);
                                rlTableCard1.Visibility = ViewStates.Visible;
                                tableCard1Face.Text = face.ToUpper();
                                tableCard1Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                tableCard1Suit.Text = tableCard1SuitBig.Text = GetSuitSymbol(SuitName);
                                tableCard1Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                tableCard1SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                            }
                            break;
                        case 1:
                            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS,
                                "CommunityCardExecute", "CC 2:" + suit + face, CurrentViewModel.RoomName);
                            if (rlTableCard2 != null && tableCard2Face != null && tableCard2Suit != null && tableCard2SuitBig != null)
                            {
                                rlTableCard2.SetBackgroundResource(imageholeCArdId);
                                rlTableCard2.Visibility = ViewStates.Visible;
                                tableCard2Face.Text = face.ToUpper();
                                tableCard2Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                tableCard2Suit.Text = tableCard2SuitBig.Text = GetSuitSymbol(SuitName);
                                tableCard2Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                tableCard2SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                            }
                            break;
                        case 2:
                            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS,
                                "CommunityCardExecute",
                                "CC 3:" + suit + face, CurrentViewModel.RoomName);
                            if (rlTableCard3 != null && tableCard3Face != null && tableCard3Suit != null && tableCard3SuitBig != null)
                            {
                                rlTableCard3.SetBackgroundResource(imageholeCArdId);
                                rlTableCard3.Visibility = ViewStates.Visible;
                                tableCard3Face.Text = face.ToUpper();
                                tableCard3Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                tableCard3Suit.Text = tableCard3SuitBig.Text = GetSuitSymbol(SuitName);
                                tableCard3Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                tableCard3SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                // The count is set to 3 only when the third card's views exist and
                                // are painted.
                                CurrentViewModel.CardsCountOnTable = 3;
                            }
                            break;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Handles the all-in run-out of the board. It fills every card's views without showing
        /// them, builds the list of cards to animate, and then either animates the reveal or, when
        /// restoring from game state, shows the views at once.
        /// </summary>
        public void AllInCommunityCardExecute(bool isFromGameState = false)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Only a null list stops the method. An empty list still resets
                    // myCurrentRoundPotAmount and still runs the chip animation and sound when
                    // isFromGameState is false.
                    if (CurrentViewModel.CommunityCards == null)
                        return;

                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "AllInCommunityCardExecute", string.Format("Card:{0}", CurrentViewModel.CommunityCards.Count), CurrentViewModel.RoomName);


                    HandstrengthNew HSNew = new HandstrengthNew();
                    // The player's pot amount for the round is zeroed before any card is drawn.
                    CurrentViewModel.myCurrentRoundPotAmount = 0;
                    common.Card[] tempCC = CurrentViewModel.CommunityCards.ToArray();

                    String SuitName = String.Empty;
                    string iVariant = string.Empty;


                    // Collects one entry per card, naming the view the animation should act on and
                    // carrying the face text and openingDelay as its duration.
                    List<AllInEntity> lstAllInEntity = new List<AllInEntity>();
                    int imageholeCArdId = 0;
                    for (int i = 0; i < tempCC.Length; i++)
                    {
                        // Each card starts from the blank gloss deck, and only FullColorGloss
                        // swaps in a suit drawable.
                        imageholeCArdId = Resource.Drawable.blankdeck_gloss;
                        String suit = HSNew.CardMap("suit", tempCC[i].suit.value.ToString());
                        String face = HSNew.CardMap("face", tempCC[i].face.value.ToString());

                        switch (suit.ToUpper())
                        {
                            case "H":
                                SuitName = "heart";

                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = HeartTheme.FullColorGloss;
                                    imageholeCArdId = Resource.Drawable.heart_gloss;
                                }
                                else
                                    CardThemeColor.color = HeartTheme.ClassicColor;

                                break;
                            case "D":
                                SuitName = "diamond";

                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                    CardThemeColor.color = DiamondTheme.FourColorDeck;
                                else
                                {
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = DiamondTheme.FullColorGloss;
                                        imageholeCArdId = Resource.Drawable.diamond_gloss;
                                    }
                                    else
                                        CardThemeColor.color = DiamondTheme.ClassicColor;
                                }

                                break;
                            case "S":
                                SuitName = "spade";

                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = SpadeTheme.FullColorGloss;
                                    imageholeCArdId = Resource.Drawable.spade_gloss;
                                }
                                else
                                    CardThemeColor.color = SpadeTheme.ClassicColor;

                                break;
                            case "C":
                                SuitName = "club";

                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                    CardThemeColor.color = ClubTheme.FourColorDeck;
                                else
                                {
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = ClubTheme.FullColorGloss;
                                        imageholeCArdId = Resource.Drawable.club_gloss;
                                    }
                                    else
                                        CardThemeColor.color = ClubTheme.ClassicColor;
                                }

                                break;
                        }

                        // isDisplay is false so the cards stay hidden until revealed below, and
                        // isCardCountUpdate is false so CardsCountOnTable is not changed here.
                        GetCommunityCard(i, imageholeCArdId, face, SuitName, false, false);

                        lstAllInEntity.Add(new AllInEntity()
                        {
                            cardName = isHoldemPlus() ? GetHoldemCommunityCardName(i) : "tableCard" + (i + 1).ToString(),
                            cardText = face.ToUpper(),
                            cardColor = iVariant,
                            duration = openingDelay
                        });
                    }

                    // A live all-in moves chips to the pot, passes the entity list to AnimAllIn
                    // and plays the deal sound. A restore from game state skips all three and
                    // makes the views visible directly.
                    if (!isFromGameState)
                    {
                        AnimateChipsToPot();

                        this.AnimAllIn(lstAllInEntity);

                        PlayAudio("CARDDEALT");
                    }
                    else
                    {
                        // The five standard card containers are shown whenever they exist, without
                        // checking how many cards were dealt.
                        if (rlTableCard1 != null)
                            rlTableCard1.Visibility = ViewStates.Visible;
                        if (rlTableCard2 != null)
                            rlTableCard2.Visibility = ViewStates.Visible;
                        if (rlTableCard3 != null)
                            rlTableCard3.Visibility = ViewStates.Visible;
                        if (rlTableCard4 != null)
                            rlTableCard4.Visibility = ViewStates.Visible;
                        if (rlTableCard5 != null)
                            rlTableCard5.Visibility = ViewStates.Visible;

                        // This repeats the isHoldemPlus test inline. In that mode the HP flop
                        // views are shown as well.
                        if (GlobalApp.Current.IsHoldemPlus
                            && CurrentViewModel.roomInfo.ringVariant != null
                            && CurrentViewModel.roomInfo.ringVariant == GlobalApp.Current.RING_HOLDEMPP)
                        {
                            if (rlTableCardHP1 != null)
                                rlTableCardHP1.Visibility = ViewStates.Visible;
                            if (rlTableCardHP2 != null)
                                rlTableCardHP2.Visibility = ViewStates.Visible;
                            if (rlTableCardHP3 != null)
                                rlTableCardHP3.Visibility = ViewStates.Visible;
                            // The multi-run slots appear only when enough cards exist to fill
                            // them. Five cards show slot 2 only, and seven cards show both slots.
                            if (rlMultiRunCard2 != null && tempCC.Length > 4)
                                rlMultiRunCard2.Visibility = ViewStates.Visible;
                            if (rlMultiRunCard1 != null && tempCC.Length > 6)
                                rlMultiRunCard1.Visibility = ViewStates.Visible;
                        }

                    }

                }
                catch (Exception ex)
                {
                    // Failures are logged under the community-card tag, and the views keep
                    // whatever state they had reached.
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, ex, "AllInCommunityCardExecute");
                }
            });
        }
    }
}
