/*
 * Turns a set of cards into a text description of the best poker hand they form, such as "You have
 * flush" or " Nines And Fives + KING". A caller passes cards to reciveHandCard or
 * reciveCumunityAndKikerCard, which copies them into HandStrengthArray and runs computeStrength.
 * computeStrength tries the checks from strongest to weakest, and the first one that matches
 * writes handStrgthMsg. The straight checks and remaingOfAKind read the cards in the order given,
 * so the result depends on that order; the examples here use cards sorted by ascending face value.
 * The Card objects are shared with the caller, and some checks change their face.value.
 */
using System;
using System.Linq;
using System.Collections;
using common;

namespace Poker.Priridor.common
{
    public class HandStrength
    {
        /// <summary>
        /// Holds the caller's Card references, copied element by element, so any change made here
        /// to face.value or suit.text also shows in the caller's cards.
        /// </summary>
        private Card[] HandStrengthArray;
        public bool CallComputeStrengthFlag = true;
        /// <summary>
        /// Starts as "no card found". Each evaluation of a non-empty hand overwrites it, while an
        /// empty or null array leaves the earlier text in place.
        /// </summary>
        public string handStrgthMsg = "no card found";

        #region  calculate own strength

        /// <summary>
        /// A zero-length array is skipped, so an empty hand leaves HandStrengthArray and
        /// handStrgthMsg as they were. Otherwise the array allocated here is replaced at once by
        /// reciveCumunityAndKikerCard, which does the copy and the evaluation.
        /// </summary>
        public void reciveHandCard(Card[] cardArray, bool CallComputeStrengthFlag)
        {
            if (cardArray.Length != 0)
            {
                HandStrengthArray = new Card[cardArray.Length];
                reciveCumunityAndKikerCard(cardArray, CallComputeStrengthFlag);
            }
        }
        /// <summary>
        /// A null array returns with nothing changed. An empty array does replace HandStrengthArray
        /// with an empty one, but computeStrength then writes no message.
        /// </summary>
        public void reciveCumunityAndKikerCard(Card[] cardArray, bool CallComputeStrengthFlag)
        {
            string cardData = string.Empty;
            if (cardArray == null)
            {
                return;
            }
            HandStrengthArray = new Card[cardArray.Length];
            for (int i = 0; i < cardArray.Length; i++)
            {
                HandStrengthArray[i] = cardArray[i];
            }
            computeStrength();

        }
        /// <summary>
        /// Maps a numeric string to a short card code. For type "suit", "0" to "3" become c, d, h
        /// and s; for type "face", "2" to "10" stay as they are and "11" to "13" become J, Q and K.
        /// A type or value not listed yields an empty string, and the method reads no instance
        /// state.
        /// </summary>
        public string CardMap(string type, string value)
        {
            string retVal = string.Empty;
            if (type == "suit")
            {
                if (value == "0")
                {
                    retVal = "c";
                }
                else if (value == "1")
                {
                    retVal = "d";
                }
                else if (value == "2")
                {
                    retVal = "h";
                }
                else if (value == "3")
                {
                    retVal = "s";
                }
            }
            else if (type == "face")
            {
                if (value == "2")
                {
                    retVal = "2";
                }
                else if (value == "3")
                {
                    retVal = "3";
                }
                else if (value == "4")
                {
                    retVal = "4";
                }
                else if (value == "5")
                {
                    retVal = "5";
                }
                else if (value == "6")
                {
                    retVal = "6";
                }
                else if (value == "7")
                {
                    retVal = "7";
                }
                else if (value == "8")
                {
                    retVal = "8";
                }
                else if (value == "9")
                {
                    retVal = "9";
                }
                else if (value == "10")
                {
                    retVal = "10";
                }
                else if (value == "11")
                {
                    retVal = "J";
                }
                else if (value == "12")
                {
                    retVal = "Q";
                }
                else if (value == "13")
                {
                    retVal = "K";
                }
                else if (value == "14")
                {
                    retVal = "1";
                }
                else if (value == "1")
                {
                    retVal = "1";
                }
                else if (value == "21")
                {
                    retVal = "0";
                }
            }
            return retVal;
        }
        /// <summary>
        /// calculate own strength start from royl flush to high Card
        /// </summary>
        private void computeStrength()
        {
            // The order of the checks matters, because each later check can also match a stronger
            // hand: calCulateThreeKind would match a full house, and isFlush would match a
            // straight flush. The four-of-a-kind, three-of-a-kind, pair and high-card checks write
            // handStrgthMsg themselves, which is why their branches are empty. The other branches
            // write a fixed message here.
            if (HandStrengthArray.Length != 0)
            {
                // The && stops before flushSuitCards when there is no flush, so the royal and
                // straight flush checks receive only the five or more cards of the flush suit, and
                // allCards[0] always exists there.
                if (isFlush(this.HandStrengthArray) && isRoyalStrightFlush(flushSuitCards(this.HandStrengthArray)))
                {
                    this.handStrgthMsg = "You have royal flush";
                }
                else if (isFlush(this.HandStrengthArray) && this.isStraightFlush(flushSuitCards(this.HandStrengthArray)))
                {
                    this.handStrgthMsg = "You have straight flush";
                }
                else if (this.calCulate4OfKind(HandStrengthArray))
                {
                }
                else if (this.calCulateFullHouse(HandStrengthArray))
                {
                    this.handStrgthMsg = "You have full house";
                }
                else if (isFlush(this.HandStrengthArray))
                {
                    this.handStrgthMsg = "You have flush";
                }
                else if (isStraight(this.HandStrengthArray))
                {
                    this.handStrgthMsg = "You have straight";
                }
                else if (this.calCulateThreeKind(HandStrengthArray))
                {
                }
                else if (this.calCulateTwoPair(HandStrengthArray))
                {
                }
                else if (this.calCulate1Pair(HandStrengthArray))
                {
                }
                else
                {
                    // This is the last resort, so no test is needed; calCulateHighCard writes
                    // handStrgthMsg itself.
                    this.calCulateHighCard(HandStrengthArray);
                }
            }
        }
        /// <summary>
        /// Keeps, in the given order, only the cards of a suit that has five or more cards.
        /// </summary>
        private Card[] flushSuitCards(Card[] allCards)
        {
            // Example: suits h, s, h, h, c, h, h keep the five hearts at positions 0, 2, 3, 5 and
            // 6, still in their original order.
            return allCards.Where(c => allCards.Count(d => d.suit.text == c.suit.text) >= 5).ToArray();
        }
        /// <summary>
        /// Returns true when some suit appears on five or more cards, whatever their order. It
        /// marks each card whose suit differs from the card before it, counts how many cards share
        /// each marked suit, and sets the flag on any count of five or more. A null suit.text on a
        /// marked card is replaced with an empty string on the shared Card.
        /// </summary>
        private bool isFlush(Card[] allCards)
        {
            var orderedCards = allCards.OrderBy(a => a.face.value);
            string pSuit = "a";
            Card[] temPairCard = new Card[allCards.Length];
            bool flag = false;
            string suitText = "";
            for (int i = 0; i < allCards.Length; i++)
            {
                Card checkFace = allCards[i];
                // Example: suits h, h, s, h, h, h, c mark positions 0 (h), 2 (s), 3 (h) and 6 (c).
                // Counting h for position 0 gives 5, so the result is true; a suit marked twice
                // only repeats the same count.
                if (checkFace.suit.text != pSuit)
                {
                    pSuit = checkFace.suit.text;
                    temPairCard[i] = checkFace;
                }
            }
            ArrayList pArrList = new ArrayList();
            int cCount = 0;
            for (int i = 0; i < temPairCard.Length; i++)
            {

                cCount = 0;
                ArrayList ArrTemp = new ArrayList();
                for (int j = 0; j < allCards.Length; j++)
                {
                    var item = allCards[j];
                    if (temPairCard[i] != null)
                    {
                        if (Convert.ToString(temPairCard[i].suit.text) == item.suit.text)
                        {
                            cCount++;
                        }
                    }
                }
                if (temPairCard[i] != null)
                {
                    if (temPairCard[i].suit.text == null)
                        temPairCard[i].suit.text = "";
                    ArrTemp.Add(Convert.ToString(temPairCard[i].suit.text));
                }
                else
                {
                    ArrTemp.Add("");
                }
                ArrTemp.Add(cCount);
                if (cCount >= 5)
                {
                    flag = true;
                    suitText = Convert.ToString(temPairCard[i].suit.text);
                }
                pArrList.Add(ArrTemp);
            }
            for (int i = 0; i < allCards.Length; i++)
            {
                CardInfo objCard = new CardInfo();
                if (allCards[i].suit.text == suitText)
                {
                    objCard.isCheck = true;
                }
            }
            return flag;
        }
        /// <summary>
        /// Low-ace retry for isStraightFlush. It rewrites every ace's face.value from 14 to 1 on
        /// the shared cards, then repeats the +1 run count over the cards in their current order,
        /// so the ace counts as 1 at whatever position it holds. The rewrite stays after the method
        /// returns; remaingOfAKind later sets 14 again for cards whose face.text is A or a.
        /// </summary>
        private bool isStraightFlushWithAce(Card[] allCards)
        {
            for (int i = 0; i < allCards.Length; i++)
            {
                if (allCards[i].face.value == 14)
                {
                    allCards[i].face.value = 1;
                }
            }
            var orderedCards = allCards.OrderBy(a => a.face.value);
            int count = 0;
            int prev = allCards[0].face.value;
            for (int i = 1; i < allCards.Length; i++)
            {
                Card card = allCards[i];
                if (++prev != card.face.value)
                {
                    if (count >= 4)
                        break;
                    else
                    {
                        count = 0;
                        prev = card.face.value;
                    }
                }
                else
                {
                    count++;
                }
            }
            if (count >= 4)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Receives only the flush-suit cards and returns true when five of them step up by exactly
        /// 1 each. If that fails and an ace was seen, it retries with aces counted as 1 through
        /// isStraightFlushWithAce.
        /// </summary>
        private bool isStraightFlush(Card[] allCards)
        {
            bool aceFlag = false;
            int count = 0;
            var orderedCards = allCards.OrderBy(a => a.face.value);
            ArrayList AKArrList = new ArrayList();
            // Looks for an ace from position Length-1 down to position 1, so an ace at position 0
            // does not set aceFlag.
            for (int i = allCards.Length - 1; i > 0; i--)
            {
                Card check = allCards[i];
                Card currCard = allCards[i - 1];
                if (check.face.value == 14)
                {
                    aceFlag = true;
                }
                if (check.face.value == currCard.face.value)
                {
                    AKArrList.Add(allCards[i]);
                }
            }
            // count is the number of +1 steps in the current run, so count 4 means five
            // consecutive values. Any step that is not exactly +1, a repeated value included,
            // restarts the run at that card, unless a run of five was already found; in that case
            // the loop stops and keeps it. Example: 4, 9, 10, 11, 12, 13 resets at 9, then counts
            // 1 to 4 and returns true.
            int prev = allCards[0].face.value;
            for (int i = 1; i < allCards.Length; i++)
            {
                Card card = allCards[i];
                if (++prev != card.face.value)
                {
                    if (count >= 4)
                        break;
                    else
                    {
                        count = 0;
                        prev = card.face.value;
                    }
                }
                else
                {
                    count++;
                }
            }
            if (count >= 4)
                return true;
            else
            {
                if (aceFlag == true)
                {
                    if (isStraightFlushWithAce(allCards) == true)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// True only when the last card in the given order is an ace and a run of at least five
        /// consecutive values ends on it, as in 10, J, Q, K, A.
        /// </summary>
        private bool isRoyalStrightFlush(Card[] allCards)
        {
            int count = 0;

            var orderedCards = allCards.OrderBy(a => a.face.value);

            // This check will reduce CPU time aginst a method else it checks for every permutation
            if (allCards[allCards.Length - 1].face.value != 14)
            {
                return false;
            }
            ArrayList AKArrList = new ArrayList();
            for (int i = allCards.Length - 1; i > 0; i--)
            {
                Card check = allCards[i];
                Card currCard = allCards[i - 1];
                if (check.face.value == currCard.face.value)
                {
                    AKArrList.Add(allCards[i]);
                }
            }
            int prev = allCards[0].face.value;
            for (int i = 1; i < allCards.Length; i++)
            {
                Card card = allCards[i];
                if (++prev != card.face.value)
                {
                    // Unlike the other run counts, a run of five that is broken later returns
                    // false at once, because it cannot end on the ace. Example: 3, 10, 11, 12, 13,
                    // 14 resets at 10 and counts four steps up to the ace, so it returns true. In
                    // 2, 3, 4, 5, 6, 14 the count reaches 4 at the 6, and the jump to 14 then
                    // returns false.
                    if (count >= 4)
                        return false;
                    else
                    {
                        count = 0;
                        prev = card.face.value;
                    }
                }
                else
                {
                    count++;
                }
            }
            if (count >= 4)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Low-ace retry for isStraight, built like isStraightFlushWithAce. Aces on the shared
        /// cards become 1 and stay so, then the +1 run count is repeated from the first card.
        /// Example: A, 2, 3, 4, 5 in that order becomes 1, 2, 3, 4, 5 and gives true. In the order
        /// 2, 3, 4, 5, A the 1 comes last, breaks the run at count 3 and gives false.
        /// </summary>
        private bool IsStraightWithAce(Card[] allCards)
        {
            int count = 0;
            for (int i = 0; i < allCards.Length; i++)
            {
                if (allCards[i].face.value == 14)
                {
                    allCards[i].face.value = 1;
                }
            }
            int prev = allCards[0].face.value;
            ArrayList AKArrList = new ArrayList();
            for (int i = allCards.Length - 1; i > 0; i--)
            {
                Card check = allCards[i];
                Card currCard = allCards[i - 1];
                if (check.face.value == currCard.face.value)
                {
                    AKArrList.Add(allCards[i]);
                }
            }
            for (int i = 1; i < allCards.Length; i++)
            {
                Card card = allCards[i];
                if (++prev != card.face.value)
                {
                    if (count >= 4)
                        break;
                    else
                    {
                        count = 0;
                        prev = card.face.value;
                    }
                }
                else
                {
                    count++;
                }
            }
            string checkAce = string.Empty;
            for (int j = 0; j < allCards.Length; j++)
            {
                Card card = allCards[j];
                checkAce += (44 + card.face.value).ToString();
            }
            if (count >= 4)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Checks the whole hand with the same +1 run count as isStraightFlush. If that fails and a
        /// card at position 1 or later is an ace, it retries with aces counted as 1. By the time it
        /// runs, remaingOfAKind, called by the four-of-a-kind and full-house checks, has set aces
        /// back to 14 from face.text.
        /// </summary>
        private bool isStraight(Card[] allCards)
        {
            bool AFlag = false;
            int count = 0;
            var orderedCards = allCards.OrderBy(a => a.face.value);
            int tempFace = allCards[0].face.value;
            int prev = allCards[0].face.value;
            ArrayList AKArrList = new ArrayList();
            for (int i = allCards.Length - 1; i > 0; i--)
            {
                Card check = allCards[i];
                Card currCard = allCards[i - 1];
                if (check.face.value == 14)
                {
                    AFlag = true;
                }
                if (check.face.value == currCard.face.value)
                {
                    AKArrList.Add(allCards[i]);
                }
            }
            // Example: 2, 5, 6, 7, 8, 9, 13 resets at 5 and counts 6 to 9 as four steps. The jump
            // to 13 then stops the loop with count 4, and the method returns true.
            for (int i = 1; i < allCards.Length; i++)
            {
                Card card = allCards[i];
                if (++prev != card.face.value)
                {
                    if (count >= 4)
                        break;
                    else
                    {
                        count = 0;
                        prev = card.face.value;
                    }
                }
                else
                {
                    count++;
                }
            }
            string aceVal = string.Empty;
            if (count >= 4)
                return true;
            else
            {
                if (AFlag == true)
                {
                    if (IsStraightWithAce(allCards) == true)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// True when any group from remaingOfAKind holds four cards. The message becomes that
        /// group's bare card name, such as "Queen", with no kicker; if there are several such
        /// groups, the last one in list order wins.
        /// </summary>
        private bool calCulate4OfKind(Card[] allCards)
        {

            bool pFlag = false;
            ArrayList PArrList = new ArrayList();
            if (remaingOfAKind(allCards) == null)
            {
                return pFlag = false;
            }
            else
            {
                PArrList = remaingOfAKind(allCards);
                for (int i = 0; i < PArrList.Count; i++)
                {
                    HandStrength.CardObject objCard = (HandStrength.CardObject)PArrList[i];
                    if (Convert.ToString(objCard.KindOfPair) == "FOUR KIND")
                    {
                        pFlag = true;
                        handStrgthMsg = Convert.ToString(objCard.pairName);
                    }
                }
            }
            return pFlag;
        }
        /// <summary>
        /// Scores 30 for each three-of-a-kind group and 2 for each pair group, and needs at least
        /// 32. One triple plus one pair qualifies, and so do two triples, but three pairs (6) or a
        /// lone triple (30) do not.
        /// </summary>
        private bool calCulateFullHouse(Card[] allCards)
        {
            ArrayList PArrList = new ArrayList();
            bool PFlag = false;
            if (remaingOfAKind(allCards) == null)
            {
                return PFlag = false;
            }
            else
            {
                PArrList = remaingOfAKind(allCards);

                int cChcek = 0;
                for (int i = 0; i < PArrList.Count; i++)
                {
                    HandStrength.CardObject objCard = (HandStrength.CardObject)PArrList[i];
                    if (objCard.KindOfPair == "THREE KIND")
                    {
                        cChcek += 30;
                    }
                    else if (objCard.KindOfPair == "PAIR")
                    {
                        cChcek += 2;
                    }
                }
                // Example: K, K, 9, 9, 9, 4, 2 give the groups Kings (PAIR) and Nine (THREE KIND),
                // Four and Two (NO PAIR), plus three empty placeholders; 30 + 2 = 32, so the hand
                // is a full house.
                if (cChcek >= 32)
                {
                    PFlag = true;
                }
            }
            return PFlag;
        }
        /// <summary>
        /// Walks the groups from last to first, which visits higher values first when the input is
        /// ascending. The first THREE KIND group met names the hand. The first two other entries
        /// met, placeholders included, supply up to two kickers from their groupCard text, and the
        /// message is set only when a triple exists.
        /// </summary>
        private bool calCulateThreeKind(Card[] allCards)
        {
            ArrayList PArrList = new ArrayList();
            bool PFlag = false;
            if (remaingOfAKind(allCards) == null)
            {
                return PFlag = false;
            }
            else
            {
                PArrList = remaingOfAKind(allCards);
                string strKiker = "";
                string strReturn = "";
                string prTemp = "";
                int KCounter = 0;
                int TKCounter = 0;
                // Example: 2, 4, 9, 9, 9, K, A give the entries Two, Four, Nine (THREE KIND), two
                // placeholders, King and Ace. Walking back, Ace and King become the kickers
                // "Ace,King", the later entries find both kicker slots used, and the message is "
                // Nine + ACE,KING".
                for (int i = (PArrList.Count - 1); i >= 0; i--)
                {
                    HandStrength.CardObject objCard = (HandStrength.CardObject)PArrList[i];
                    if (Convert.ToString(objCard.KindOfPair) == "THREE KIND")
                    {
                        TKCounter++;
                        if (TKCounter == 1)
                        {
                            strReturn = strReturn + " " + Convert.ToString(objCard.pairName);
                        }
                        PFlag = true;
                    }
                    else
                    {
                        KCounter++;
                        if (KCounter <= 2)
                        {
                            prTemp = Convert.ToString(objCard.groupCard);
                            if (KCounter < 2)
                            {
                                if (prTemp.Length > 0)
                                {
                                    if (prTemp.Substring(0, prTemp.Length) != "1")
                                        strKiker = strKiker + prTemp.Substring(0, prTemp.Length) + ",";
                                    else
                                        strKiker = strKiker + "A" + ",";
                                }
                            }
                            else
                            {
                                if (prTemp.Length > 0)
                                {
                                    if (prTemp.Substring(0, prTemp.Length) != "1")
                                        strKiker = strKiker + prTemp.Substring(0, prTemp.Length);
                                    else
                                        strKiker = strKiker + "A";
                                }
                            }
                        }
                    }
                }
                if (PFlag) handStrgthMsg = strReturn + " + " + strKiker.ToUpper();
            }
            return PFlag;
        }
        /// <summary>
        /// Walks the groups from last to first. The first PAIR met is named, the second is joined
        /// with " And ", and the groupCard of the first non-pair entry met is the only kicker. Each
        /// pair adds 2 and at least 4 is needed, so three pairs also pass, though only two are
        /// named.
        /// </summary>
        private bool calCulateTwoPair(Card[] allCards)
        {
            bool PFlag = false;
            ArrayList PArrList = new ArrayList();
            if (remaingOfAKind(allCards) == null)
            {
                return PFlag = false;
            }
            else
            {
                PArrList = remaingOfAKind(allCards);
                int cChcek = 0;
                string strKiker = "";
                string strTemp = "";
                string strPrint = "";
                int KCounter = 0;
                int PCounter = 0;
                for (int i = (PArrList.Count - 1); i >= 0; i--)
                {
                    HandStrength.CardObject objCard = (HandStrength.CardObject)PArrList[i];
                    if (Convert.ToString(objCard.KindOfPair) == "PAIR")
                    {
                        PCounter++;
                        if (PCounter == 1)
                        {
                            strPrint = strPrint + " " + objCard.pairName;
                        }
                        else if (PCounter == 2)
                        {
                            strPrint = strPrint + " And " + objCard.pairName;
                        }
                        cChcek += 2;
                    }
                    else
                    {
                        KCounter++;
                        if (KCounter == 1)
                        {
                            strTemp = objCard.groupCard;
                            if (strTemp.Length > 0)
                            {
                                if (strTemp.Substring(0, strTemp.Length) != "1")
                                    strKiker = strKiker + strTemp.Substring(0, strTemp.Length);
                                else
                                    strKiker = strKiker + "A";
                            }
                        }
                    }
                }
                // Example: 2, 5, 5, 9, 9, J, K give the entries Two, Fives, placeholder, Nines,
                // placeholder, Jack and King. Walking back, King is the first non-pair entry and
                // becomes the kicker, then Nines and Fives are named, giving " Nines And Fives +
                // KING".
                if (cChcek >= 4)
                {
                    handStrgthMsg = strPrint + " + " + strKiker.ToUpper();
                    PFlag = true;
                }
            }
            return PFlag;
        }
        /// <summary>
        /// Needs exactly one PAIR group (score 2), because two pairs score 4. Kickers come from the
        /// first three non-pair entries met walking back, placeholders included. They are added to
        /// the message only for hands of more than three cards, so a two- or three-card hand gets
        /// just the pair name.
        /// </summary>
        private bool calCulate1Pair(Card[] allCards)
        {
            bool PFlag = false;
            ArrayList PArrList = new ArrayList();
            if (remaingOfAKind(allCards) == null)
            {
                return PFlag = false;
            }
            else
            {
                PArrList = remaingOfAKind(allCards);
                int cChcek = 0;
                string strKiker = "";
                string strTemp = "";
                string strPrint = "";
                int KCounter = 0;
                for (int i = (PArrList.Count - 1); i >= 0; i--)
                {
                    HandStrength.CardObject objCard = (HandStrength.CardObject)PArrList[i];
                    if (Convert.ToString(objCard.KindOfPair) == "PAIR")
                    {
                        cChcek += 2;
                        strPrint = objCard.pairName;
                    }
                    else
                    {
                        KCounter++;
                        if (allCards.Length > 2)
                        {
                            if (KCounter <= 3)
                            {
                                strTemp = Convert.ToString(objCard.groupCard);
                                if (KCounter < 3)
                                {
                                    if (strTemp.Length > 0)
                                    {
                                        if (strTemp.Substring(0, strTemp.Length) != "1")
                                            strKiker = strKiker + strTemp.Substring(0, strTemp.Length) + ",";
                                        else
                                            strKiker = strKiker + "A" + ",";
                                    }
                                }
                                else if (KCounter == 3)
                                {
                                    if (strTemp.Length > 0)
                                    {
                                        if (strTemp.Substring(0, strTemp.Length) != "1")
                                            strKiker = strKiker + strTemp.Substring(0, strTemp.Length);
                                        else
                                            strKiker = strKiker + "A";
                                    }
                                }
                            }
                        }
                    }
                }
                // Example: 2, 4, 6, 9, J, K, K give the entries Two, Four, Six, Nine, Jack, Kings
                // and a placeholder. Walking back, the placeholder takes the first kicker slot
                // with no text, then Jack and Nine fill the other two, giving "Kings + JACK,NINE".
                // A two-card hand of two kings gives just "Kings".
                if (cChcek == 2)
                {
                    if (allCards.Length > 3)
                    {
                        handStrgthMsg = strPrint + " + " + strKiker.ToUpper();
                    }
                    else
                    {
                        handStrgthMsg = (strPrint) != null ? strPrint : "";
                    }
                    PFlag = true;
                }
            }
            return PFlag;
        }
        /// <summary>
        /// Reached after every kind-of-a-kind check has failed, so the entries are single cards.
        /// Walking back, each card higher than all the cards met before it appends " high card "
        /// and its name to temp. Cards that do not raise the maximum become kickers, up to three,
        /// and only for hands of more than three cards.
        /// </summary>
        private string calCulateHighCard(Card[] allCards)
        {
            ArrayList PArrList = new ArrayList();
            if (remaingOfAKind(allCards) == null)
            {
                return "No high card";
            }
            else
            {
                PArrList = remaingOfAKind(allCards);
                int maxVal = -1;
                int index = -1;
                string temp = "";
                string orgKiker = "";
                int counterKiker = 0;
                string strTemp = "";
                for (int i = (PArrList.Count - 1); i >= 0; i--)
                {
                    HandStrength.CardObject objCard = (HandStrength.CardObject)PArrList[i];
                    if (objCard.KindOfPair == "NO PAIR")
                    {
                        // With ascending input only the first card met, the highest, passes this
                        // test, so temp holds one " high card" phrase; in another order a later,
                        // higher card appends a second phrase.
                        if (objCard.typeFace > maxVal)
                        {
                            maxVal = objCard.typeFace;
                            index = i;
                            temp = temp + " high card " + objCard.pairName;
                        }
                        else
                        {
                            if (allCards.Length > 3)
                            {
                                counterKiker++;
                                strTemp = objCard.groupCard;
                                if (counterKiker < 3)
                                {
                                    if (strTemp.Length > 0)
                                    {
                                        orgKiker = orgKiker + strTemp.Substring(0, strTemp.Length) + ",";
                                    }
                                }
                                else if (counterKiker == 3)
                                {
                                    if (strTemp.Length > 0)
                                    {
                                        orgKiker = orgKiker + strTemp.Substring(0, strTemp.Length);
                                    }
                                }
                            }
                        }
                    }
                }
                // Example: 2, 5, 7, 9, J, Q, A give temp " high card Ace" and the kickers Queen,
                // Jack and Nine, while Seven, a fourth kicker, is dropped. The message is " high
                // card Ace + QUEEN,JACK,NINE"; with three cards or fewer it is just " high card
                // Ace".
                if (HandStrengthArray.Length > 3)
                {
                    handStrgthMsg = temp + " + " + orgKiker.ToUpper();
                }
                else
                {
                    handStrgthMsg = temp;
                }
                return Convert.ToString(PArrList[index]);
            }

        }
        /// <summary>
        /// Groups cards by face value for the kind-of-a-kind checks and the high-card check. The
        /// first pass sets face.value from face.text on the shared cards (A or a to 14, K 13, Q 12,
        /// J 11) and marks each card whose value differs from the card just before it. The second
        /// pass builds one CardObject per position, so the list is as long as allCards. A marked
        /// position gets the count of all cards with its value, and an unmarked position becomes a
        /// placeholder with typeFace 0, count 0 and empty labels.
        /// </summary>
        private ArrayList remaingOfAKind(Card[] allCards)
        {
            int pVal = -1;
            Card[] temPairCard = new Card[allCards.Length];

            for (int i = 0; i < allCards.Length; i++)
            {
                Card check = allCards[i];
                if (check.face.text == "A" || check.face.text == "a")
                {
                    check.face.value = 14;
                }
                else if (check.face.text == "K" || check.face.text == "k")
                {
                    check.face.value = 13;
                }
                else if (check.face.text == "Q" || check.face.text == "q")
                {
                    check.face.value = 12;
                }
                else if (check.face.text == "J" || check.face.text == "j")
                {
                    check.face.value = 11;
                }
                // Example: K, K, 9, 9, 9, 4, 2 mark positions 0, 2, 5 and 6. Equal values that are
                // not adjacent, as in K, 5, K, are each marked, and each mark yields a group with
                // the full count, so those kings appear as two PAIR entries.
                if (check.face.value != pVal)
                {
                    pVal = check.face.value;
                    temPairCard[i] = check;
                }
            }
            ArrayList pArrList = new ArrayList();
            int cCount = 0;
            string kOfAKind = "";
            for (int i = 0; i < temPairCard.Length; i++)
            {
                cCount = 0;
                HandStrength.CardObject objCard = new HandStrength.CardObject();
                kOfAKind = "";
                for (int j = 0; j < allCards.Length; j++)
                {
                    Card item = allCards[j];
                    if (item.face.text == "A" || item.face.text == "a")
                    {
                        item.face.value = 14;
                    }
                    else if (item.face.text == "K" || item.face.text == "k")
                    {
                        item.face.value = 13;
                    }
                    else if (item.face.text == "Q" || item.face.text == "q")
                    {
                        item.face.value = 12;
                    }
                    else if (item.face.text == "J" || item.face.text == "j")
                    {
                        item.face.value = 11;
                    }
                    if (temPairCard[i] != null)
                    {
                        if (Convert.ToInt32(temPairCard[i].face.value) == item.face.value)
                        {
                            cCount++;
                            // groupCard joins one card name for each match, so a pair of kings
                            // gives "KingKing" and a single ten gives "Ten"; the kicker texts in
                            // the check methods come from this.
                            string book = whichCardName(Convert.ToInt32(temPairCard[i].face.value));
                            kOfAKind = kOfAKind + book;
                        }
                    }
                }
                if (temPairCard[i] != null)
                {
                    int tmpFaceVal = temPairCard[i].face.value;
                    objCard.typeFace = Convert.ToInt32(temPairCard[i].face.value);
                }
                else
                    objCard.typeFace = 0;
                objCard.totalCard = cCount;
                objCard.groupCard = kOfAKind;
                objCard.msg1 = "";
                objCard.msg2 = "";
                // Counts map to labels: 4 is FOUR KIND, 3 THREE KIND, 2 PAIR and 1 NO PAIR. A
                // placeholder (count 0), or any count above 4, keeps an empty KindOfPair and
                // pairName, which matches no label. Pairs get the plural name, such as "Kings",
                // and the other groups get the singular name.
                if (cCount == 4)
                {
                    objCard.KindOfPair = "FOUR KIND";
                    objCard.pairName = whichCardName(Convert.ToInt32(temPairCard[i].face.value));
                }
                else if (cCount == 3)
                {
                    objCard.KindOfPair = "THREE KIND";
                    objCard.pairName = whichCardName(Convert.ToInt32(temPairCard[i].face.value));
                }
                else if (cCount == 2)
                {
                    objCard.KindOfPair = "PAIR";
                    objCard.pairName = PluralCardName(Convert.ToInt32(temPairCard[i].face.value));
                }
                else if (cCount == 1)
                {
                    objCard.KindOfPair = "NO PAIR";
                    objCard.pairName = whichCardName(Convert.ToInt32(temPairCard[i].face.value));
                }
                pArrList.Add(objCard);
            }
            return pArrList;

        }
        /// <summary>
        /// Face values 2 to 14 give English names, with 14 being Ace; any other value, such as an
        /// ace rewritten to 1, gives an empty string.
        /// </summary>
        private string whichCardName(int face)
        {
            string cTempCheck = "";
            switch (face)
            {
                case 2:
                    cTempCheck = "Two";
                    break;
                case 3:
                    cTempCheck = "Three";
                    break;
                case 4:
                    cTempCheck = "Four";
                    break;
                case 5:
                    cTempCheck = "Five";
                    break;
                case 6:
                    cTempCheck = "Six";
                    break;
                case 7:
                    cTempCheck = "Seven";
                    break;
                case 8:
                    cTempCheck = "Eight";
                    break;
                case 9:
                    cTempCheck = "Nine";
                    break;
                case 10:
                    cTempCheck = "Ten";
                    break;
                case 11:
                    cTempCheck = "Jack";
                    break;
                case 12:
                    cTempCheck = "Queen";
                    break;
                case 13:
                    cTempCheck = "King";
                    break;
                case 14:
                    cTempCheck = "Ace";
                    break;
            }
            return cTempCheck;
        }
        /// <summary>
        /// Plural form of whichCardName for the same values, used for pair names; any other value
        /// gives an empty string.
        /// </summary>
        private string PluralCardName(int face)
        {
            string cTempCheck = "";
            switch (face)
            {
                case 2:
                    cTempCheck = "Twos";
                    break;
                case 3:
                    cTempCheck = "Threes";
                    break;
                case 4:
                    cTempCheck = "Fours";
                    break;
                case 5:
                    cTempCheck = "Fives";
                    break;
                case 6:
                    cTempCheck = "Sixes";
                    break;
                case 7:
                    cTempCheck = "Sevens";
                    break;
                case 8:
                    cTempCheck = "Eights";
                    break;
                case 9:
                    cTempCheck = "Nines";
                    break;
                case 10:
                    cTempCheck = "Tens";
                    break;
                case 11:
                    cTempCheck = "Jacks";
                    break;
                case 12:
                    cTempCheck = "Queens";
                    break;
                case 13:
                    cTempCheck = "Kings";
                    break;
                case 14:
                    cTempCheck = "Aces";
                    break;
            }
            return cTempCheck;
        }

        /// <summary>
        /// Record filled by remaingOfAKind, one per card position. typeFace is the face value (0
        /// for placeholders), totalCard the group size, groupCard the joined names, KindOfPair the
        /// label and pairName the display name; msg1 and msg2 are only set to empty strings. It is
        /// a separate type from the CardObject in Poker.Priridor.common.
        /// </summary>
        class CardObject
        {
            public int typeFace = 0;
            public int totalCard = 0;
            public string groupCard = "";
            public string msg1 = "";
            public string msg2 = "";
            public string KindOfPair = "";
            public string pairName = "";
            public CardObject() { }
        }
        #endregion
    }
}
