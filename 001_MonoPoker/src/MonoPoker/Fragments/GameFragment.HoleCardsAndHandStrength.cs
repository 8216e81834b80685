/*
 * Draws the local player's hole cards into their seat layout, shows a hand-strength label, shows a
 * popup, and starts the deal of cards to every seat. ShowAllPlayersCard is the entry point: for a
 * fresh hand it runs the deal animation, and for a player who joins mid-hand it marks the cards as
 * dealt and calls ShowHoleCards directly. ShowHoleCards colours each card by suit, theme and fold
 * state, then calls DisplayHandStrength and HighLightCard_Contest. The methods share state on
 * CurrentViewModel (IsCardDealt, IsNewGameStart, IsCardDealtAnimationGoing, IsMeFolded), and they
 * set the static CardThemeColor.color before each card is painted. Each path moves its view work
 * onto the UI thread with RunOnUiThread.
 */
#region

using Android.App;
using Android.OS;
using MonoPoker.Controllers.Popups;
using MonoPoker.Controllers;
using System;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using poker;
using Square.Picasso;
using Android.Graphics;
using MonoPoker.Utilities;
using MonoPoker.Priridor.models;
using System.Linq;
using System.Collections.Concurrent;
using MonoPoker.Priridor.common;
using Android.Text.Method;
using MonoPoker.Global;
using Android.Content;
using Java.Util;
using Newtonsoft.Json;
using static MonoPoker.Controllers.Popups.CommonPopupWindow;
#endregion

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region Public Methods

        /// <summary>
        /// Renders ActiveHoleCards into the seat of the current player and then updates the
        /// hand-strength label. When isCardRedraw is true, a failure is also reported to the
        /// server. The showHandStrength argument is not read in this body.
        /// </summary>
        public void ShowHoleCards(bool showHandStrength, bool isCardRedraw = false)
        {
            // All view lookups and changes below run inside this UI-thread callback. When the
            // caller is already on the UI thread, Android runs the action at once, so nested calls
            // from ShowAllPlayersCard still run in order.
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // The id is read once and used both for the seat check and for the
                    // DisplayHandStrength call.
                    var myPlayerId = GlobalApp.Current.GetMyPlayerId;
                    // Nothing is drawn unless this player holds a seat with playing status
                    // NEWPLAYER or ACTIVE and hole cards exist. If this fails, the hand-strength
                    // label is also left untouched.
                    if (CurrentViewModel != null && CurrentViewModel.Seats.Any(a => a.playerId == myPlayerId && (a.playing == (int)PlayingStatus.NEWPLAYER || a.playing == (int)PlayingStatus.ACTIVE)) && CurrentViewModel.ActiveHoleCards != null)
                    {
                        //get player0's seat location to show hole cards
                        var seatNo = CurrentViewModel.IsSeatPreferred();

                        // A value of zero or less from IsSeatPreferred means there is no preferred
                        // seat, so the seat is found from the player's id instead.
                        if (seatNo <= 0)
                        {
                            seatNo = GetSeatId(myPlayerId);
                        }
                        // Builds the layout name from the seat number, so seat 3 resolves to
                        // "RLSeatHolder3". If no such id exists, GetIdentifier returns 0, rl comes
                        // back null, and drawing is skipped.
                        var player = "RLSeatHolder" + seatNo;
                        var relativeLayoutId = mActivity.Resources.GetIdentifier(player, "id", mActivity.PackageName);
                        RelativeLayout rl = (RelativeLayout)v.FindViewById<RelativeLayout>(relativeLayoutId);
                        string suit = string.Empty;
                        // This is the literal value later passed to SetBackgroundResource. A suit
                        // branch may replace it under the gloss theme, and a fold replaces it
                        // again. It is declared once outside the card loop, so a card whose branch
                        // sets nothing keeps the previous card's value.
                        int normal_size_card = 2131231006;
                        // The hand-strength label and the highlight below still run when this
                        // check fails, because they sit outside this block.
                        if (seatNo > 0 && rl != null)
                        {
                            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowHoleCards", "Showing hole cards", CurrentViewModel.RoomName);
                            // Five card slots are resolved by name. Each slot has a container, a
                            // value text, a small suit text and a big suit text.
                            var holeCard1Player = mActivity.Resources.GetIdentifier("holeCard1Player", "id", mActivity.PackageName);
                            var holeCard2Player = mActivity.Resources.GetIdentifier("holeCard2Player", "id", mActivity.PackageName);
                            var holeCard3Player = mActivity.Resources.GetIdentifier("holeCard3Player", "id", mActivity.PackageName);
                            var holeCard4Player = mActivity.Resources.GetIdentifier("holeCard4Player", "id", mActivity.PackageName);
                            var holeCard5Player = mActivity.Resources.GetIdentifier("holeCard5Player", "id", mActivity.PackageName);

                            var holeCard1Player_value = mActivity.Resources.GetIdentifier("holeCard1Player_value", "id", mActivity.PackageName);
                            var holeCard2Player_value = mActivity.Resources.GetIdentifier("holeCard2Player_value", "id", mActivity.PackageName);
                            var holeCard3Player_value = mActivity.Resources.GetIdentifier("holeCard3Player_value", "id", mActivity.PackageName);
                            var holeCard4Player_value = mActivity.Resources.GetIdentifier("holeCard4Player_value", "id", mActivity.PackageName);
                            var holeCard5Player_value = mActivity.Resources.GetIdentifier("holeCard5Player_value", "id", mActivity.PackageName);

                            var holeCard1Player_suit = mActivity.Resources.GetIdentifier("holeCard1Player_suit", "id", mActivity.PackageName);
                            var holeCard2Player_suit = mActivity.Resources.GetIdentifier("holeCard2Player_suit", "id", mActivity.PackageName);
                            var holeCard3Player_suit = mActivity.Resources.GetIdentifier("holeCard3Player_suit", "id", mActivity.PackageName);
                            var holeCard4Player_suit = mActivity.Resources.GetIdentifier("holeCard4Player_suit", "id", mActivity.PackageName);
                            var holeCard5Player_suit = mActivity.Resources.GetIdentifier("holeCard5Player_suit", "id", mActivity.PackageName);

                            var holeCard1Player_suit_big = mActivity.Resources.GetIdentifier("holeCard1Player_suit_big", "id", mActivity.PackageName);
                            var holeCard2Player_suit_big = mActivity.Resources.GetIdentifier("holeCard2Player_suit_big", "id", mActivity.PackageName);
                            var holeCard3Player_suit_big = mActivity.Resources.GetIdentifier("holeCard3Player_suit_big", "id", mActivity.PackageName);
                            var holeCard4Player_suit_big = mActivity.Resources.GetIdentifier("holeCard4Player_suit_big", "id", mActivity.PackageName);
                            var holeCard5Player_suit_big = mActivity.Resources.GetIdentifier("holeCard5Player_suit_big", "id", mActivity.PackageName);

                            // Resets the slots before drawing. Slots 1 and 2 become Invisible, so
                            // they keep their layout space, and slots 3 to 5 become Gone, so they
                            // take none. The loop then shows only as many slots as there are
                            // cards.
                            rl.FindViewById<RelativeLayout>(holeCard1Player).Visibility = ViewStates.Invisible;
                            rl.FindViewById<RelativeLayout>(holeCard2Player).Visibility = ViewStates.Invisible;
                            rl.FindViewById<RelativeLayout>(holeCard3Player).Visibility = ViewStates.Gone;
                            rl.FindViewById<RelativeLayout>(holeCard4Player).Visibility = ViewStates.Gone;
                            rl.FindViewById<RelativeLayout>(holeCard5Player).Visibility = ViewStates.Gone;

                            // Card faces use the Oswald typeface in bold, and suit glyphs use the
                            // cards typeface. Every slot is styled, even slots that stay hidden.
                            rl.FindViewById<TextView>(holeCard1Player_value).SetTypeface(typefaceOswald, TypefaceStyle.Bold);
                            rl.FindViewById<TextView>(holeCard2Player_value).SetTypeface(typefaceOswald, TypefaceStyle.Bold);
                            rl.FindViewById<TextView>(holeCard3Player_value).SetTypeface(typefaceOswald, TypefaceStyle.Bold);
                            rl.FindViewById<TextView>(holeCard4Player_value).SetTypeface(typefaceOswald, TypefaceStyle.Bold);
                            rl.FindViewById<TextView>(holeCard5Player_value).SetTypeface(typefaceOswald, TypefaceStyle.Bold);

                            rl.FindViewById<TextView>(holeCard1Player_suit).SetTypeface(typefaceCards, TypefaceStyle.Normal);
                            rl.FindViewById<TextView>(holeCard2Player_suit).SetTypeface(typefaceCards, TypefaceStyle.Normal);
                            rl.FindViewById<TextView>(holeCard3Player_suit).SetTypeface(typefaceCards, TypefaceStyle.Normal);
                            rl.FindViewById<TextView>(holeCard4Player_suit).SetTypeface(typefaceCards, TypefaceStyle.Normal);
                            rl.FindViewById<TextView>(holeCard5Player_suit).SetTypeface(typefaceCards, TypefaceStyle.Normal);

                            rl.FindViewById<TextView>(holeCard1Player_suit_big).SetTypeface(typefaceCards, TypefaceStyle.Normal);
                            rl.FindViewById<TextView>(holeCard2Player_suit_big).SetTypeface(typefaceCards, TypefaceStyle.Normal);
                            rl.FindViewById<TextView>(holeCard3Player_suit_big).SetTypeface(typefaceCards, TypefaceStyle.Normal);
                            rl.FindViewById<TextView>(holeCard4Player_suit_big).SetTypeface(typefaceCards, TypefaceStyle.Normal);
                            rl.FindViewById<TextView>(holeCard5Player_suit_big).SetTypeface(typefaceCards, TypefaceStyle.Normal);

                            // WholeCards holds the name of the container for the card slots. It is
                            // looked up here by resource name and made visible before the cards
                            // are filled in.
                            var wholeCards = mActivity.Resources.GetIdentifier(WholeCards, "id", mActivity.PackageName);
                            rl.FindViewById<LinearLayout>(wholeCards).Visibility = ViewStates.Visible;
                            // Cards are drawn in collection order, so card i goes into slot i + 1.
                            for (int i = 0; i < CurrentViewModel.ActiveHoleCards.Count; i++)
                            {
                                common.Card card = CurrentViewModel.ActiveHoleCards.ElementAt(i);
                                //check card colour
                                string suitCode = string.Empty;
                                string tmp = string.Empty;

                                // A new HandstrengthNew is created for each card and used only for
                                // its CardMap lookups.
                                HandstrengthNew handObj = new HandstrengthNew();

                                // CardMap turns the numeric suit and face values into short codes.
                                // The suit code picks the switch branch below, and the face code,
                                // upper-cased, becomes the card's visible text.
                                suitCode = handObj.CardMap("suit", card.suit.value.ToString());
                                tmp = handObj.CardMap("face", card.face.value.ToString());
                                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowHoleCards", string.Format("Suit:{0},Face:{1}", suitCode.ToUpper(), tmp.ToUpper()), "SFSCOMM");
                                // Each branch sets the suit name for GetSuitSymbol and writes the
                                // colour into the static CardThemeColor.color, which the slot
                                // reads right after. A folded player gets the suit's folded
                                // colour, whatever the theme. An unknown code leaves both suit and
                                // colour as they were for the previous card.
                                switch (suitCode.ToUpper())
                                {
                                    // Hearts and spades have only a gloss variant and a classic
                                    // variant. Diamonds and clubs also check FourColorDeck.
                                    case "H":
                                        suit = "heart";
                                        if (!CurrentViewModel.IsMeFolded)
                                        {
                                            if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            {
                                                CardThemeColor.color = HeartTheme.FullColorGloss;
                                                normal_size_card = 2131231342;
                                            }
                                            else
                                            {
                                                CardThemeColor.color = HeartTheme.ClassicColor;
                                            }
                                        }
                                        else
                                        {
                                            CardThemeColor.color = HeartTheme.FoldedColor;
                                        }
                                        break;
                                    // Diamonds are checked against FourColorDeck first, so the
                                    // gloss background is used only when the four-colour theme is
                                    // not set.
                                    case "D":

                                        suit = "diamond";
                                        if (!CurrentViewModel.IsMeFolded)
                                        {
                                            // Under FourColorDeck the colour changes, but the
                                            // background value stays as it was.
                                            if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                            {
                                                CardThemeColor.color = DiamondTheme.FourColorDeck;
                                            }
                                            else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            {
                                                CardThemeColor.color = DiamondTheme.FullColorGloss;
                                                normal_size_card = 2131231336;
                                            }
                                            else
                                            {
                                                CardThemeColor.color = DiamondTheme.ClassicColor;
                                            }
                                        }
                                        else
                                        {
                                            CardThemeColor.color = DiamondTheme.FoldedColor;
                                        }
                                        break;
                                    case "S":
                                        suit = "spade";
                                        if (!CurrentViewModel.IsMeFolded)
                                        {
                                            if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            {
                                                CardThemeColor.color = SpadeTheme.FullColorGloss;
                                                normal_size_card = 2131231340;
                                            }
                                            else
                                            {
                                                CardThemeColor.color = SpadeTheme.ClassicColor;
                                            }
                                        }
                                        else
                                            CardThemeColor.color = SpadeTheme.FoldedColor;
                                        break;
                                    case "C":
                                        suit = "club";
                                        if (!CurrentViewModel.IsMeFolded)
                                        {
                                            if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                            {
                                                CardThemeColor.color = ClubTheme.FourColorDeck;
                                            }
                                            else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            {
                                                CardThemeColor.color = ClubTheme.FullColorGloss;
                                                normal_size_card = 2131231338;
                                            }
                                            else
                                            {
                                                CardThemeColor.color = ClubTheme.ClassicColor;
                                            }
                                        }
                                        else
                                        {
                                            CardThemeColor.color = ClubTheme.FoldedColor;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // When folded, this background value overrides any gloss choice
                                // made in the switch, for every card.
                                if (CurrentViewModel.IsMeFolded)
                                {
                                    normal_size_card = 2131231004;
                                }

                                // Slot ids are rebuilt from the loop index, so the third card
                                // looks up "holeCard3Player". A sixth card would resolve to 0 and
                                // fail the check below.
                                var holeCard1Player1 = mActivity.Resources.GetIdentifier("holeCard" + (i + 1) + "Player", "id", mActivity.PackageName);
                                var holeCard1Player_value1 = mActivity.Resources.GetIdentifier("holeCard" + (i + 1) + "Player_value", "id", mActivity.PackageName);
                                var holeCard1Player_suit1 = mActivity.Resources.GetIdentifier("holeCard" + (i + 1) + "Player_suit", "id", mActivity.PackageName);
                                var holeCard1Player_suit_big1 = mActivity.Resources.GetIdentifier("holeCard" + (i + 1) + "Player_suit_big", "id", mActivity.PackageName);

                                // GetIdentifier returns 0 for a missing name, so a card is drawn
                                // only when all four of its views exist. Cards beyond the fifth
                                // slot are skipped without error.
                                if (holeCard1Player1 > 0 && holeCard1Player_value1 > 0 && holeCard1Player_suit1 > 0 && holeCard1Player_suit_big1 > 0)
                                {
                                    rl.FindViewById<RelativeLayout>(holeCard1Player1).Visibility = ViewStates.Visible;
                                    // The same background value applies to every view of this
                                    // card, and the colour applies to its value, small suit and
                                    // big suit alike.
                                    rl.FindViewById<RelativeLayout>(holeCard1Player1).SetBackgroundResource(normal_size_card);
                                    rl.FindViewById<TextView>(holeCard1Player_value1).Text = tmp.ToUpper();
                                    // Color.ParseColor throws on a malformed string. That
                                    // exception lands in the catch below, and any cards after this
                                    // one stay undrawn.
                                    rl.FindViewById<TextView>(holeCard1Player_value1).SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    // The suit name becomes a one-character glyph. An empty suit
                                    // name falls through to "C".
                                    rl.FindViewById<TextView>(holeCard1Player_suit1).Text = GetSuitSymbol(suit);
                                    rl.FindViewById<TextView>(holeCard1Player_suit1).SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    rl.FindViewById<TextView>(holeCard1Player_suit_big1).Text = GetSuitSymbol(suit);
                                    rl.FindViewById<TextView>(holeCard1Player_suit_big1).SetTextColor(Color.ParseColor(CardThemeColor.color));
                                }
                            }
                        }

                        // This runs after the cards are drawn, even when the seat layout was not
                        // found. DisplayHandStrength always hides the label first and then decides
                        // whether to show it again.
                        DisplayHandStrength(myPlayerId, CurrentViewModel.ActiveHoleCards);

                        HighLightCard_Contest();
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception, such as a null view from FindViewById, ends up here. Cards
                    // drawn before the failure stay visible.
                    LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, ex, "ShowHoleCards");
                    // Only redraw calls report to the server. The report is
                    // Constant.GameReportMessage followed by the hole cards joined with "#".
                    if (isCardRedraw)
                    {
                        string CardList = string.Empty;
                        if (CurrentViewModel != null && CurrentViewModel.ActiveHoleCards != null)
                        {
                            // string.Join uses each card's ToString, so two cards give
                            // "first#second". If the view model or its cards are null, only the
                            // message prefix is sent.
                            CardList = string.Join("#", CurrentViewModel.ActiveHoleCards);
                        }
                        var logtext = Constant.GameReportMessage + CardList;

                        LobbyController.Current.SendLogsToServer(logtext);
                    }

                }
            });
        }

        /// <summary>
        /// Shows a centered CommonPopupWindow built from output and isMoney. The popup reuses the
        /// buyInFormPopUp field.
        /// </summary>
        internal void OnChallangesCongrates(string output, string roomname, bool isMoney)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Closing any current popup first means only one popup is referenced by
                    // buyInFormPopUp at a time.
                    CloseBuyInFormView();
                    buyInFormPopUp = new CommonPopupWindow(mActivity, output, isMoney);
                    // The close action calls CloseBuyInFormView, so closing the popup goes through
                    // the same path that runs before a new one opens.
                    buyInFormPopUp.CloseAction += () =>
                    {
                        CloseBuyInFormView();
                    };
                    // The popup is anchored to the window's decor view, centered, with no offset.
                    buyInFormPopUp.ShowAtLocation(mActivity.Window.DecorView, GravityFlags.Center, 0, 0);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "OnChallangesCongrates");
                }
            });

        }

        /// <summary>
        /// Decides whether to show the hand-strength label. Text from the server in
        /// CurrentViewModel.handStrength is used first. Only when that text is empty does it work
        /// the strength out locally, and only for the holdem and CP ring variants.
        /// </summary>
        private void DisplayHandStrength(int playerID, BlockingCollection<common.Card> holeCards)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "DisplayHandStrength", "Show hand strength" + UserPrefrences.ISSHOWHANDSTRENGTH, CurrentViewModel.RoomName);
                // Hiding the label before any checks means that every path which returns early, or
                // throws, leaves the label hidden.
                txtHandStrength.Visibility = ViewStates.Invisible;
                // Needs at least two hole cards, a taken seat, the user preference turned on, and
                // a player who has not folded. A folded player never sees the label, even if
                // server text is present.
                if (holeCards != null && holeCards.Count >= 2 && CurrentViewModel.IsTakeSeat && UserPrefrences.ISSHOWHANDSTRENGTH && !CurrentViewModel.IsMeFolded)
                {
                    // Server text wins over the local calculation, for every variant and any card
                    // count of two or more.
                    if (!string.IsNullOrEmpty(CurrentViewModel.handStrength))
                    {
                        txtHandStrength.Text = CurrentViewModel.handStrength;
                        txtHandStrength.Visibility = ViewStates.Visible;
                    }
                    else if (string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) || (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_HOLDEM || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP))
                    {
                        // Past the variant check, an empty ringVariant counts the same as holdem.
                        // The comparison trims and upper-cases the variant first, so " holdem"
                        // matches RING_HOLDEM when that constant is upper-case.
                        if (holeCards != null)
                        {
                            // Only 2-card or 4-card hands are worked out locally. For example,
                            // with 3 or 5 hole cards and no server text, the label stays hidden.
                            if (holeCards.Count == 2 || holeCards.Count == 4)
                            {
                                // The label belongs to the local player, so a calculation for any
                                // other player id is skipped.
                                if (playerID == GlobalApp.Current.GetMyPlayerId)
                                {
                                    // This checks myPlayingStatus, which is a different field from
                                    // the seat's playing value tested in ShowHoleCards. It accepts
                                    // ACTIVE_POST_BB here instead of ACTIVE.
                                    if (CurrentViewModel.myPlayingStatus == PlayingStatus.NEWPLAYER || CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE_POST_BB)
                                    {
                                        // Null community cards become an empty array, so before
                                        // the flop the strength comes from the hole cards alone.
                                        common.Card[] communityC = CurrentViewModel.CommunityCards != null ? CurrentViewModel.CommunityCards.ToArray() : new common.Card[0];
                                        var handstrengthObj = new HandstrengthNew();
                                        // The collections are copied into arrays before the
                                        // calculation, and the result is trimmed before it is
                                        // displayed.
                                        txtHandStrength.Text = handstrengthObj.CalculateHandStrength(holeCards.ToArray(), communityC).Trim();
                                        txtHandStrength.Visibility = ViewStates.Visible;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception is only logged, and the label stays hidden from the first step.
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, ex, "DisplayHandStrength");
            }
        }

        /// <summary>
        /// Maps a suit name, ignoring case and surrounding spaces, to the character drawn with the
        /// cards typeface. Heart gives "3", diamond "2", spade "S", and anything else, club
        /// included, gives "C".
        /// </summary>
        public string GetSuitSymbol(String suitName)
        {
            // A null suitName throws here. ShowHoleCards always passes a non-null string, because
            // suit starts empty.
            suitName = suitName.ToLower().Trim();
            string suitSymbol = "C";
            if (suitName.Equals("heart"))
                suitSymbol = "3";
            else if (suitName.Equals("diamond"))
                suitSymbol = "2";
            else if (suitName.Equals("spade"))
                suitSymbol = "S";
            return suitSymbol;
        }

        /// <summary>
        /// Starts the deal for a new hand, or shows the cards at once to a player arriving
        /// mid-hand. The animduration and timestamp values are passed unchanged to AnimCardDealt.
        /// </summary>
        public void ShowAllPlayersCard(int animduration = 0, long timestamp = 0)
        {
            // This check runs on the calling thread, before the UI post. A call made while the
            // deal animation is running is dropped entirely, not queued.
            if (!CurrentViewModel.IsCardDealtAnimationGoing)
            {
                mActivity.RunOnUiThread(() =>
                {
                    try
                    {
                        LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowAllPlayerCards", string.Format("ShowAllPlayerCards called IsNewGameStart:{0},IsCardDealt:{1},IsGameRestart:{2},IsCardDealtAnimationGoing:{3}",
    CurrentViewModel.IsNewGameStart, CurrentViewModel.IsCardDealt, CurrentViewModel.IsGameRestart, CurrentViewModel.IsCardDealtAnimationGoing), CurrentViewModel.RoomName);


                        // A hand that is new and not yet dealt goes through the animation path.
                        // Every other case goes to the mid-hand branch below.
                        if (CurrentViewModel.IsNewGameStart && !CurrentViewModel.IsCardDealt)
                        {
                            // When the game screen is not in front, or this fragment is in the
                            // background, the animation is skipped. The hand is marked as dealt
                            // and the seats are redrawn directly.
                            if (!GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.GAME_ACTIVITY) || CurrentViewModel.IsFragmentInBackGround)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowAllPlayersCard", "Display card of user as room is in backgound.", CurrentViewModel.RoomName);
                                // Setting these three flags before redrawing stops a later call
                                // from trying to deal this hand again.
                                CurrentViewModel.IsCardDealt = true;
                                CurrentViewModel.IsNewGameStart = false;
                                CurrentViewModel.IsCardDealtAnimationGoing = false;
                                DisplaySeatsState(false, false, true);
                            }
                            else if (CurrentViewModel.Seats != null)
                            {
                                // Animation needs at least two occupied seats with playing status
                                // NEWPLAYER or ACTIVE and a positive player id. With fewer,
                                // nothing happens and the flags stay unchanged, so a later call
                                // can try again.
                                if (CurrentViewModel.Seats.Count(a => a.occupied && (a.playing == (int)PlayingStatus.NEWPLAYER || a.playing == (int)PlayingStatus.ACTIVE) && a.playerId > 0) >= 2)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowAllPlayersCard", "Animate hole card to all active players", CurrentViewModel.RoomName);
                                    CurrentViewModel.IsCardDealtAnimationGoing = true;
                                    // The array size and the seats loop use the same filter. That
                                    // filter leaves out the player-id test used in the count
                                    // above, so the size and the loop always agree.
                                    int[] ids = new int[CurrentViewModel.Seats.Count(a => a.occupied && (a.playing == (int)PlayingStatus.NEWPLAYER || a.playing == (int)PlayingStatus.ACTIVE))];
                                    int index = 0;
                                    foreach (Seat s in CurrentViewModel.Seats.Where(a => a.occupied && (a.playing == (int)PlayingStatus.NEWPLAYER || a.playing == (int)PlayingStatus.ACTIVE)))
                                    {
                                        ids[index] = s.seatId;
                                        index++;
                                    }
                                    // Seat ids are sorted ascending before the animation. Seats 5,
                                    // 2 and 7 become [2, 5, 7].
                                    ids = ids.OrderBy(i => i).ToArray();
                                    // IsCardDealtAnimationGoing is already true at this point. The
                                    // outer check blocks repeat calls until this flag is cleared.
                                    AnimCardDealt(ids, animduration, timestamp);
                                }
                            }
                        }
                        else
                        {
                            // This branch covers a hand that is not new, or one already dealt. It
                            // also clears the animation flag.
                            LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowAllPlayersCard", "Display card to user joined during game play.", CurrentViewModel.RoomName);
                            CurrentViewModel.IsCardDealt = true;
                            CurrentViewModel.IsNewGameStart = false;
                            CurrentViewModel.IsCardDealtAnimationGoing = false;

                            // The call is made while already on the UI thread, so the cards are
                            // drawn right away, before the back cards of arriving players are
                            // shown.
                            ShowHoleCards(false);

                            ShowArrivalPlayerBackCard();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // If the log write inside the try throws, the flags may be left as they
                        // were before this call.
                        LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, ex, "ShowAllPlayersCard");
                    }
                });
            }
        }

        #endregion
    }
}
