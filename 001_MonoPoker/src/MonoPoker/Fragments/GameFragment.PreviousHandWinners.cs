/*
 * Renders the previous hand's result panel on the game screen from the dealer chat text and the
 * view model. ShowPreviousHandWinners is the entry point. It splits the dealer chat on "||" and
 * sends the sections to a two-run, Omaha hi-lo, tease or plain path. These paths build
 * PreviousHandEntity rows for DisplayPreviousHandWinnerDetails. Player names and hole cards are
 * cut out of chat lines at fixed markers such as " shows ", " amount", "Winner" and the first '#'.
 * The Hold'em Plus community cards are drawn separately into seven fixed card views, coloured
 * through the shared static CardThemeColor state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.common;
using MonoPoker.Global;
using MonoPoker.Utilities;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment
    {
        #region Previous Hand

        #region HoldemPlus
        /// <summary>
        /// Reads previousHandDetails.communityCards, parses it into (suit letter, value) pairs and
        /// paints each pair into the matching Hold'em Plus card slot in list order. Only the first
        /// seven cards have slots, so any later ones are skipped. Any exception, including a colour
        /// string that Color.ParseColor rejects, is logged and stops the remaining cards from being
        /// drawn.
        /// </summary>
        void ShowHoldemPlusPreviousHandCommunityCard()
        {
            try
            {
                // The suit and the static colour carry over between iterations. A card whose suit
                // letter is not H, D, S or C is drawn with the previous card's suit symbol and
                // colour. For the first card that means an empty suit and whatever colour
                // CardThemeColor already held.
                var suit = string.Empty;
                var value = string.Empty;
                if (!string.IsNullOrWhiteSpace(CurrentViewModel.previousHandDetails.communityCards) && !string.IsNullOrEmpty(CurrentViewModel.previousHandDetails.communityCards))
                {
                    var communityCards = CurrentViewModel.previousHandDetails.communityCards;
                    List<KeyValuePair<string, string>> cardList = MapStringToListOfCommunityCard(communityCards);
                    // Assigned and used only under the FullColorGloss theme, where each of the
                    // four suits sets its own centre drawable.
                    var backgroundCardDrawable = 0;

                    for (int i = 0; i < cardList.Count; i++)
                    {
                        // Picks the suit name and writes the card colour into the static
                        // CardThemeColor.color, which the slot code below reads. Hearts and spades
                        // have no FourColorDeck case, so under that theme they take their classic
                        // colour, while diamonds and clubs get their own four-colour value.
                        switch (cardList[i].Key.ToUpper())
                        {
                            case "H":
                                suit = "heart";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = HeartTheme.FullColorGloss;
                                    backgroundCardDrawable = Resource.Drawable.RedCardcenter;
                                }
                                else
                                    CardThemeColor.color = HeartTheme.ClassicColor;
                                break;
                            case "D":
                                suit = "diamond";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                    CardThemeColor.color = DiamondTheme.FourColorDeck;
                                else
                                {
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = DiamondTheme.FullColorGloss;
                                        backgroundCardDrawable = Resource.Drawable.YellowCardcenter;
                                    }
                                    else
                                        CardThemeColor.color = DiamondTheme.ClassicColor;
                                }

                                break;
                            case "S":
                                suit = "spade";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = SpadeTheme.FullColorGloss;
                                    backgroundCardDrawable = Resource.Drawable.BlackCardcenter;
                                }
                                else
                                    CardThemeColor.color = SpadeTheme.ClassicColor;
                                break;
                            case "C":
                                suit = "club";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                    CardThemeColor.color = ClubTheme.FourColorDeck;
                                else
                                {
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = ClubTheme.FullColorGloss;
                                        backgroundCardDrawable = Resource.Drawable.GreenieCardcenter;
                                    }
                                    else
                                        CardThemeColor.color = ClubTheme.ClassicColor;
                                }
                                break;
                        }
                        // Maps the card's position to its slot: index 0 goes to tableCard1, and so
                        // on up to index 6 for tableCard7. A slot is filled only when both its
                        // value and suit text views exist, and its container is then made visible.
                        switch (i)
                        {
                            case 0:
                                if (tableCard1_LastHand_value_holdemplus != null && tableCard1_LastHand_suit_holdemplus != null)
                                {
                                    tableCard1_LastHand_value_holdemplus.Text = cardList[i].Value.ToUpper();
                                    // Only FullColorGloss changes the background, so under other
                                    // themes the slot keeps whatever background it already had.
                                    if(CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard1_LastHand_holdemplus.SetBackgroundResource(backgroundCardDrawable);
                                    tableCard1_LastHand_value_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard1_LastHand_suit_holdemplus.Text = GetSuitSymbol(suit);
                                    tableCard1_LastHand_suit_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard1_LastHand_holdemplus.Visibility = ViewStates.Visible;
                                }
                                break;
                            case 1:
                                if (tableCard2_LastHand_value_holdemplus != null && tableCard2_LastHand_suit_holdemplus != null)
                                {
                                    tableCard2_LastHand_value_holdemplus.Text = cardList[i].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard2_LastHand_holdemplus.SetBackgroundResource(backgroundCardDrawable);
                                    tableCard2_LastHand_value_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard2_LastHand_suit_holdemplus.Text = GetSuitSymbol(suit);
                                    tableCard2_LastHand_suit_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard2_LastHand_holdemplus.Visibility = ViewStates.Visible;
                                }
                                break;
                            case 2:
                                if (tableCard3_LastHand_value_holdemplus != null && tableCard3_LastHand_suit_holdemplus != null)
                                {
                                    tableCard3_LastHand_value_holdemplus.Text = cardList[i].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard3_LastHand_holdemplus.SetBackgroundResource(backgroundCardDrawable);
                                    tableCard3_LastHand_value_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard3_LastHand_suit_holdemplus.Text = GetSuitSymbol(suit);
                                    tableCard3_LastHand_suit_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard3_LastHand_holdemplus.Visibility = ViewStates.Visible;
                                }
                                break;
                            case 3:
                                if (tableCard4_LastHand_value_holdemplus != null && tableCard4_LastHand_suit_holdemplus != null)
                                {
                                    tableCard4_LastHand_value_holdemplus.Text = cardList[i].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard4_LastHand_holdemplus.SetBackgroundResource(backgroundCardDrawable);
                                    tableCard4_LastHand_value_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard4_LastHand_suit_holdemplus.Text = GetSuitSymbol(suit);
                                    tableCard4_LastHand_suit_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard4_LastHand_holdemplus.Visibility = ViewStates.Visible;
                                }
                                break;
                            case 4:
                                if (tableCard5_LastHand_value_holdemplus != null && tableCard5_LastHand_suit_holdemplus != null)
                                {
                                    tableCard5_LastHand_value_holdemplus.Text = cardList[i].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard5_LastHand_holdemplus.SetBackgroundResource(backgroundCardDrawable);
                                    tableCard5_LastHand_value_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard5_LastHand_suit_holdemplus.Text = GetSuitSymbol(suit);
                                    tableCard5_LastHand_suit_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard5_LastHand_holdemplus.Visibility = ViewStates.Visible;
                                }
                                break;
                            case 5:
                                if (tableCard6_LastHand_value_holdemplus != null && tableCard6_LastHand_suit_holdemplus != null)
                                {
                                    tableCard6_LastHand_value_holdemplus.Text = cardList[i].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard6_LastHand_holdemplus.SetBackgroundResource(backgroundCardDrawable);
                                    tableCard6_LastHand_value_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard6_LastHand_suit_holdemplus.Text = GetSuitSymbol(suit);
                                    tableCard6_LastHand_suit_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard6_LastHand_holdemplus.Visibility = ViewStates.Visible;
                                }
                                break;
                            case 6:
                                if (tableCard7_LastHand_value_holdemplus != null && tableCard7_LastHand_suit_holdemplus != null)
                                {
                                    tableCard7_LastHand_value_holdemplus.Text = cardList[i].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard7_LastHand_holdemplus.SetBackgroundResource(backgroundCardDrawable);
                                    tableCard7_LastHand_value_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard7_LastHand_suit_holdemplus.Text = GetSuitSymbol(suit);
                                    tableCard7_LastHand_suit_holdemplus.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard7_LastHand_holdemplus.Visibility = ViewStates.Visible;
                                }
                                break;

                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, ex, "ShowHoldemPlusPreviousHandCommunityCard");
            }
        }
        /// <summary>
        /// Splits a community-card string into (suit, value) pairs, where each card token's first
        /// character is the suit letter and the rest is the value. Returns an empty list for null,
        /// empty or blank input. On an exception it logs and returns whatever pairs were added
        /// before the failure.
        /// </summary>
        private List<KeyValuePair<string, string>> MapStringToListOfCommunityCard(string communityCardsString)
        {
            var result = new List<KeyValuePair<string, string>>();
            try
            {
                if (!string.IsNullOrEmpty(communityCardsString) && !string.IsNullOrWhiteSpace(communityCardsString))
                {
                    // The splitting below works on ReplaceSuit's output, not on the raw string.
                    communityCardsString = ReplaceSuit(communityCardsString);

                    // Turning "##" into spaces and splitting on spaces gives one token per card.
                    // For example "##HA##D10" becomes "HA D10", then the tokens "HA" and "D10",
                    // which map to ("H","A") and ("D","10"). Double spaces give empty tokens,
                    // which the check below skips.
                    var cardstrVar = communityCardsString.Replace("##", " ").Trim();
                    var cardVar = cardstrVar.Split(' ');

                    for (int i = 0; i < cardVar.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(cardVar[i]))
                        {
                            // Substring(1) keeps everything after the suit letter, so a
                            // two-character value such as "10" stays whole, and a one-character
                            // token yields an empty value.
                            var suit = cardVar[i].Substring(0, 1).ToUpper();
                            var value = cardVar[i].Substring(1);
                            result.Add(new KeyValuePair<string, string>(suit, value));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, ex, "MapStringToListOfCommunityCard");
            }
            return result;
        }
        /// <summary>
        /// Entry point for the previous-hand panel. Exactly one path runs, checked in this order:
        /// two-run results, the Omaha hi-lo variant, a tease (" teased with " or " teased by "),
        /// then the plain winner list. Null or empty chat does nothing. Exceptions from the helpers
        /// that have no catch of their own (the Omaha, separator and tease methods) are logged here
        /// and end the rest of the path.
        /// </summary>
        public void ShowPreviousHandWinners(string dealerChat)
        {
            try
            {
                if (!string.IsNullOrEmpty(dealerChat))
                {
                    // StringSplitOptions.None keeps empty sections, which the later Find,
                    // FindIndex and Any checks never match.
                    var dealerChatSep = dealerChat.Split(new string[] { "||" }, StringSplitOptions.None).ToList();
                    // The two-run path is taken only when "Run 1 result" appears in a section
                    // after the first one. A match in section 0 gives index 0, which fails the
                    // test and falls through to the other checks.
                    if (dealerChatSep.FindIndex(s => s.Contains("Run 1 result")) > 0)
                    {
                        int index1 = dealerChatSep.FindIndex(s => s.Contains("Run 1 result"));
                        // Any section containing "Run 2 result" also contains "Run 2", so index2
                        // is never after index3.
                        int index2 = dealerChatSep.FindIndex(s => s.Contains("Run 2"));
                        int index3 = dealerChatSep.FindIndex(s => s.Contains("Run 2 result"));
                        // Run 1 spans from the "Run 1 result" section up to, but not including,
                        // the first "Run 2" section, and run 2 runs from "Run 2 result" to the
                        // end. For [intro, Run 1 result, a, Run 2 result, b] the indexes are 1, 3
                        // and 3, giving [Run 1 result, a] and [Run 2 result, b]. If "Run 2" is
                        // absent, Take gets a negative count and run 1 is empty. If "Run 2 result"
                        // is absent, Skip(-1) hands every section to run 2.
                        var resultRun1 = dealerChatSep.Skip(index1).Take(index2 - index1).ToList();
                        var resultRun2 = dealerChatSep.Skip(index3).ToList();

                        ShowPreviousHandWinnerDetails(resultRun1, $"RUN {1}");
                        ShowPreviousHandWinnerDetails(resultRun2, $"RUN {2}");
                    }
                    else if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                    {
                        // Omaha hi-lo draws the high winners, then the low winners, a separator
                        // bar, and finally the other players. The last call passes showLoserOnly
                        // so that winners already listed under the high and low headers are not
                        // repeated.
                        ShowOmahaHighRankWinner(dealerChatSep);
                        ShowOmahaLowRankWinner(dealerChatSep);

                        ShowOmahaSeprator();

                        ShowPreviousHandWinnerDetails(dealerChatSep, "", true);
                    }
                    else if (dealerChatSep.Any(chat => chat.Contains(" teased with ")))
                    {
                        // Both tease wordings go through the same handler, which shows a single
                        // player row.
                        ShowPreviousHandTeaseDetails(dealerChatSep);
                    }
                    else if (dealerChatSep.Any(chat => chat.Contains(" teased by ")))
                    {
                        ShowPreviousHandTeaseDetails(dealerChatSep);
                    }
                    else
                    {
                        ShowPreviousHandWinnerDetails(dealerChatSep);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, ex, "ShowPreviousHandWinners");
            }
        }
        /// <summary>
        /// Lists high-hand winners from the first section containing "High :", taking one line per
        /// winner. For each winner it collects the lines of the first " shows " section that
        /// contain the winner's name, appends the winner line, and renders that as its own block.
        /// Only the first block gets the "HIGH HAND" header, and nothing is drawn when there is no
        /// "High :" section.
        /// </summary>
        private void ShowOmahaHighRankWinner(List<string> dealerChatSep)
        {
            var chatHigh = dealerChatSep.Find(chat => chat.Contains("High :"));

            if (!string.IsNullOrEmpty(chatHigh))
            {
                List<string> resultWinners = chatHigh.Split('\n').ToList();
                var chatShows = dealerChatSep.Find(chat => chat.Contains(" shows "));

                List<string> resultShows = !string.IsNullOrEmpty(chatShows) ? chatShows.Split('\n').ToList() : new List<string>();

                if (resultWinners.Count > 0)
                {
                    var showSeprator = true;
                    foreach (var item in resultWinners)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            var playerData = new List<string>();
                            // The cut length is the position of " amount" in the untrimmed line,
                            // applied to the text with "Winner" already removed. For "Winner Bob
                            // amount 50" the index is 10, so "Bob amount 50" is cut to "Bob
                            // amount", and the next line strips "amount" to leave "Bob". A line
                            // without " amount" makes Substring throw, which ends the Omaha path
                            // in ShowPreviousHandWinners' catch.
                            var currentPlayerName = item.Trim().Replace("Winner", "").Trim().Substring(0, item.IndexOf(" amount")).Trim();
                            currentPlayerName = currentPlayerName.Replace("amount", "").Trim();
                            // Matching is by substring, so every show line whose text contains the
                            // name is included.
                            playerData = resultShows.FindAll(chat => chat.Contains(currentPlayerName)).ToList();
                            playerData.Add(item);
                            ShowPreviousHandWinnerDetails(playerData, (showSeprator ? "HIGH HAND" : string.Empty));
                            showSeprator = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same flow as the high-hand method, but for the "Low :" section and the "LOW
        /// HAND" header. When there is no low section but some player showed cards,
        /// DisplayOmahaNoQualifiedHand runs instead. With neither, nothing is drawn.
        /// </summary>
        private void ShowOmahaLowRankWinner(List<string> dealerChatSep)
        {
            var chatLow = dealerChatSep.Find(chat => chat.Contains("Low :"));

            if (!string.IsNullOrEmpty(chatLow))
            {
                List<string> resultWinners = chatLow.Split('\n').ToList();
                var chatShows = dealerChatSep.Find(chat => chat.Contains(" shows "));

                List<string> resultShows = !string.IsNullOrEmpty(chatShows) ? chatShows.Split('\n').ToList() : new List<string>();

                if (resultWinners.Count > 0)
                {
                    var showSeprator = true;
                    foreach (var item in resultWinners)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            var playerData = new List<string>();
                            var currentPlayerName = item.Trim().Replace("Winner", "").Trim().Substring(0, item.IndexOf(" amount")).Trim();
                            currentPlayerName = currentPlayerName.Replace("amount", "").Trim();
                            playerData = resultShows.FindAll(chat => chat.Contains(currentPlayerName)).ToList();
                            playerData.Add(item);
                            ShowPreviousHandWinnerDetails(playerData, (showSeprator ? "LOW HAND" : string.Empty));
                            showSeprator = false;
                        }
                    }
                }
                else if (dealerChatSep.Any(chat => chat.Contains(" shows ")))
                {
                    DisplayOmahaNoQualifiedHand();
                }
            }
            else if (dealerChatSep.Any(chat => chat.Contains(" shows ")))
            {
                DisplayOmahaNoQualifiedHand();
            }
        }
        /// <summary>
        /// Appends one full-width TableRow to tbl_winnerLastHand, holding a plain View coloured
        /// #363636 as a horizontal bar. Three dimension resources set the bar's width, its height,
        /// and the row's equal top and bottom margin. The row lands at the table's current end, so
        /// it separates the rows added before the call from those added after it.
        /// </summary>
        private void ShowOmahaSeprator()
        {
            var seprateHor = Resources.GetDimensionPixelSize(Resource.Dimension.dimens_650dp);
            var seprateVertical = Resources.GetDimensionPixelSize(Resource.Dimension.dimens_8dp);
            var marginSeprator = Resources.GetDimensionPixelSize(Resource.Dimension.dimens_10dp);
            var tableTrParams = new TableLayout.LayoutParams(TableLayout.LayoutParams.MatchParent, TableLayout.LayoutParams.WrapContent);
            tableTrParams.SetMargins(0, marginSeprator, 0, marginSeprator); //(left, top, right, bottom)
            var cellLayoutParams = new TableRow.LayoutParams(seprateHor, seprateVertical);
            cellLayoutParams.Gravity = GravityFlags.CenterHorizontal;

            TableRow tr_head = new TableRow(mActivity);
            tr_head.LayoutParameters = tableTrParams;
            View seprator = new View(mActivity);
            seprator.LayoutParameters = cellLayoutParams;
            seprator.SetBackgroundColor(Color.ParseColor("#363636"));
            tr_head.AddView(seprator);
            tbl_winnerLastHand.AddView(tr_head);
        }
        /// <summary>
        /// Builds one winner row for a tease hand. Every line of every section containing "Winner"
        /// overwrites the same entity, so the row ends up describing the last winner line. The hole
        /// cards come from the first "teased card" section, and nothing is displayed if no name was
        /// found.
        /// </summary>
        private void ShowPreviousHandTeaseDetails(List<string> dealerChatSep)
        {
            PreviousHandEntity pEntity = new PreviousHandEntity();

            var chatPlayerName = dealerChatSep.FindAll(chat => chat.Contains("Winner")).ToList();
            foreach (var item in chatPlayerName)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    foreach (var name in item.Split('\n').ToList())
                    {
                        if (!string.IsNullOrEmpty(name))
                        {
                            // The cut starts at the first space and its length is one past the
                            // index of " amount". For "Winner Bob amount 50" that is Substring(6,
                            // 11) = " Bob amount", which becomes "Bob" after removing "amount" and
                            // trimming. A line with no space throws, and a line without " amount"
                            // gives an empty name.
                            var playerName = name.Substring(name.IndexOf(" "), name.IndexOf(" amount") + 1);
                            playerName = playerName.Replace("amount", "").Trim();

                            // A repeated name keeps the entity's hole cards and only updates the
                            // winning text. A new name clears the cards, which are then filled in
                            // from the tease section below.
                            if (pEntity.playerName == playerName)
                            {
                                pEntity.winningRankStr = name;
                                pEntity.isWinner = true;
                            }
                            else
                            {
                                pEntity.playerName = playerName;
                                pEntity.holeCardStr = string.Empty;
                                pEntity.winningRankStr = name;
                                pEntity.isWinner = true;
                            }
                        }
                    }
                }
            }
            if (dealerChatSep.Any(chat => chat.Contains("teased card")))
            {
                var teasedCard = dealerChatSep.FindIndex(chat => chat.Contains("teased card"));
                var chatTease = dealerChatSep[teasedCard];
                if (!string.IsNullOrEmpty(chatTease))
                {
                    // Cards start at the first '#' of the tease section, and a section without '#'
                    // makes Substring throw. With card1, " ##@@" goes after the cards; with card2,
                    // "##@@ " goes before them, and teaseCard records which. Any other wording
                    // sets teaseCard to -1 and drops the last character.
                    var chatData = chatTease.Substring(chatTease.IndexOf('#'));
                    if (chatTease.Contains("card1"))
                    {
                        pEntity.isTease = true;
                        pEntity.teaseCard = 1;
                        chatData = chatData.Trim() + " ##@@";
                    }
                    else if (chatTease.Contains("card2"))
                    {
                        pEntity.isTease = true;
                        pEntity.teaseCard = 2;
                        chatData = "##@@ " + chatData.Trim();
                    }
                    else
                    {
                        pEntity.isTease = true;
                        pEntity.teaseCard = -1;
                        chatData = chatData.Remove(chatData.Length - 1);
                    }
                    pEntity.holeCardStr = chatData;
                }
            }
            if (!string.IsNullOrEmpty(pEntity.playerName))
                DisplayPreviousHandWinnerDetails(new List<PreviousHandEntity> { pEntity }, "");
        }
        /// <summary>
        /// Turns a list of chat sections into display rows. Shown hands become non-winner rows and
        /// every winner line becomes a winner row. Outside Omaha hi-lo, mucked hands from the view
        /// model are added, and then each player's shown cards are folded into that player's winner
        /// rows. header is passed straight to DisplayPreviousHandWinnerDetails; exceptions are
        /// logged and nothing is displayed.
        /// </summary>
        private void ShowPreviousHandWinnerDetails(List<string> dealerChatSep, string header = "", bool showLoserOnly = false)
        {
            try
            {
                List<PreviousHandEntity> result = new List<PreviousHandEntity>();

                // Only the first section containing " shows " is read. Each of its lines is one
                // player, and a name seen twice keeps only its first line.
                if (dealerChatSep.Any(chat => chat.Contains(" shows ")))
                {
                    var chatPlayerName = dealerChatSep.Find(chat => chat.Contains(" shows ")).Split('\n').ToList();
                    for (var i = 0; i < chatPlayerName.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(chatPlayerName[i]))
                        {
                            // The name is the text before " shows ", and the cards start at the
                            // first '#'. So "Bob shows ##HA##SK" gives the name "Bob" and the
                            // cards "##HA##SK". A line missing either marker throws and ends the
                            // whole method in its catch.
                            var currentPlayerName = chatPlayerName[i].Trim().Substring(0, chatPlayerName[i].IndexOf(" shows ")).Trim();
                            if (!result.Any(p => p.playerName == currentPlayerName))
                            {
                                PreviousHandEntity pEntity = new PreviousHandEntity();
                                pEntity.playerName = currentPlayerName;
                                pEntity.holeCardStr = chatPlayerName[i].Substring(chatPlayerName[i].IndexOf("#"));
                                pEntity.winningRankStr = string.Empty;
                                pEntity.isWinner = false;
                                result.Add(pEntity);
                            }
                        }
                    }
                }

                // Winner lines are added without any duplicate check. A player can therefore have
                // a shown row plus one or more winner rows until the merge step below.
                var chatWinner = dealerChatSep.FindAll(chat => chat.Contains("Winner")).ToList();
                foreach (var item in chatWinner)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        foreach (var winner in item.Split('\n').ToList())
                        {
                            if (!string.IsNullOrEmpty(winner))
                            {
                                var playerName = winner.Trim().Replace("Winner", "").Trim().Substring(0, winner.IndexOf(" amount"));
                                playerName = playerName.Replace("amount", "").Trim();

                                PreviousHandEntity pEntity = new PreviousHandEntity();
                                pEntity.playerName = playerName;
                                pEntity.holeCardStr = string.Empty;
                                pEntity.winningRankStr = winner;
                                pEntity.isWinner = true;
                                result.Add(pEntity);
                            }
                        }
                    }
                }
                // Mucked hands are merged only when the room is not Omaha hi-lo, so every call
                // from the Omaha path skips this block.
                if (string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() != GlobalApp.Current.RING_OMAHA_HL)
                {
                    // muckPlayers holds "$$"-separated entries, each with the player name before
                    // the first "||" and the cards from the first '#'. A null muckPlayers throws
                    // here, and the catch then skips the display.
                    List<string> playerMucks = CurrentViewModel.previousHandDetails.muckPlayers.Split(new string[] { "$$" }, StringSplitOptions.None).ToList();
                    foreach (var item in playerMucks)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            var currentPlayerName = item.Trim().Substring(0, item.IndexOf("||"));

                            if (!string.IsNullOrEmpty(currentPlayerName))
                            {
                                // If the player is already listed, their first matching row
                                // becomes a mucked, non-winner row with these cards. Otherwise a
                                // new mucked row is added.
                                if (result.Any(p => p.playerName == currentPlayerName))
                                {
                                    var pEntity = result.Where(p => p.playerName == currentPlayerName).FirstOrDefault();
                                    pEntity.holeCardStr = item.Substring(item.IndexOf('#'));
                                    pEntity.isMuck = true;
                                    pEntity.isWinner = false;
                                }
                                else
                                {
                                    PreviousHandEntity pEntity = new PreviousHandEntity();
                                    pEntity.playerName = currentPlayerName;
                                    pEntity.holeCardStr = item.Substring(item.IndexOf('#'));
                                    pEntity.isMuck = true;
                                    pEntity.isWinner = false;
                                    pEntity.winningRankStr = string.Empty;

                                    result.Add(pEntity);
                                }
                            }
                        }
                    }
                }
                // Loops over a snapshot of the names, so rows can be removed from result inside
                // the loop. When a player has a non-winner row with cards and at least one winner
                // row, the cards are copied to each winner row and that non-winner row is removed.
                // For example, rows from "Bob shows ##HA##SK" and "Winner Bob amount 50" become
                // one winner row holding "##HA##SK". A player with no winner row keeps their
                // non-winner row.
                foreach (var item in result.ToList().Select(x => x.playerName).Distinct())
                {
                    var pEntity = result.Where(p => !string.IsNullOrEmpty(p.holeCardStr) && p.playerName == item && !p.isWinner).FirstOrDefault();
                    if (pEntity != null)
                        if (!string.IsNullOrEmpty(pEntity.holeCardStr))
                        {
                            if (result.Any(p => p.playerName == item && p.isWinner))
                            {
                                foreach (var obj in result.Where(p => p.playerName == item && p.isWinner))
                                {
                                    obj.holeCardStr = pEntity.holeCardStr;
                                }
                                result.Remove(pEntity);
                            }
                        }
                }
                // Set only by the Omaha hi-lo path, whose high and low sections have already
                // listed the winners.
                if (showLoserOnly)
                {
                    result = result.Where(hand => !hand.isWinner).ToList();
                }

                DisplayPreviousHandWinnerDetails(result, header);
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, ex, "ShowPreviousHandWinnerDetails");
            }
        }
        #endregion
        #endregion
    }
}
