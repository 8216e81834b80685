/*
 * Turns a set of cards into a text description of the best hand they make, such as "Straight",
 * "Full House" or a pair with its kickers. CalculateHandStrength appends hole and community cards
 * to the list slist and calls HandStrength. That method handles exactly two cards itself and, for
 * five or more, starts a chain in which each check returns a result or calls the next weaker one:
 * simple, Four_of_a_kind, Full_house, flush, straight, Three_of_a_kind, Twopair, HighCard. Every
 * step reads the same slist; straight lowers aces to 1 on the Card objects themselves and restores
 * them before handing on, and the later steps sort slist in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using common;

namespace MonoPoker.Priridor.common
{
    /// <summary>
    /// Each check below simple assumes the stronger checks have already failed; called directly,
    /// Full_house, for example, would not notice four of a kind.
    /// </summary>
    public class HandstrengthNew
    {
        /// <summary>
        /// Cards only ever get added; nothing in this class clears the list, so a second
        /// CalculateHandStrength call on one instance evaluates old and new cards together.
        /// </summary>
        private List<Card> slist = new List<Card>();

        private List<Card> temporary = new List<Card>();

        /// <summary>
        /// Written by the two-card path, Three_of_a_kind and Twopair; HandStrength returns it
        /// unchanged for three or four cards, giving an empty string on a fresh instance or earlier
        /// text otherwise.
        /// </summary>
        private string Message = string.Empty;

        /// <summary>
        /// HC is added before CC, but order does not matter, since every check groups or sorts. For
        /// example, 2 hole cards plus 3 to 5 community cards take the five-or-more path.
        /// </summary>
        public string CalculateHandStrength(Card[] HC, Card[] CC)
        {
            slist.AddRange(HC);
            slist.AddRange(CC);
            return HandStrength();
        }

        /// <summary>
        ///  step 
        ///  1- straight flush
        ///  2- 4 of a kind
        ///  3- full house
        ///  4- Flush
        ///  5- strait
        ///  6- 3 of a kind
        ///  7- two pair / pair
        ///  8- high card
        /// </summary>
        /// <returns></returns>
        public string HandStrength()
        {
            // Two cards can only be a pair or a high card, and these messages end in a newline;
            // three or four cards match neither branch.
            if (slist.Count() == 2)
            {
                if (slist[0].face.value == slist[1].face.value)
                {
                    Message = string.Format("Pair of {0}\n", TofaceStringPlural(slist[0].face.value));
                }
                else
                {
                    // An ace counts as 14 here, since only straight ever lowers it.
                    var maximum = slist.Max(a => a.face.value);
                    Message = string.Format("High card {0}\n", TofaceString(maximum));
                }
            }
            else if (slist.Count() >= 5)
            {
                return simple();
            }


            return Message;
        }


        public string simple()
        {
            // Only a suit holding five or more cards can make a straight flush. For five to seven
            // suited cards, every path inside returns, so the first such group decides the result.
            IEnumerable<IGrouping<string, Card>> types = slist.GroupBy(a => a.suit.text);
            int sf = 0;
            foreach (IGrouping<string, Card> a in types)
            {
                if (a.Count() >= 5)
                {
                    var sul = new Card[a.Count()];
                    sul = a.ToArray();
                    sul = sul.OrderByDescending(c => c.face.value).ToArray();
                    // The number of start positions that still leave room for five cards, which is
                    // the count minus four; 6 suited cards give starts 0 and 1. With more than
                    // seven it stays 0 and the loop is skipped.
                    var eachsuitl = 0;
                    if (a.Count() == 5)
                    {
                        eachsuitl = 1;
                    }
                    else if (a.Count() == 6)
                    {
                        eachsuitl = 2;
                    }
                    else if (a.Count() == 7)
                    {
                        eachsuitl = 3;
                    }

                    // A suited A-2-3-4-5 counts the ace low and is a straight flush.
                    if (sul.Any(c => c.face.value == 14) && new[] { 2, 3, 4, 5 }.All(v => sul.Any(c => c.face.value == v)))
                    {
                        return string.Format("Straight Flush");
                    }

                    // From each start the walk scans the whole descending array and extends only
                    // on a card exactly one lower, so duplicates and gaps are passed over. For
                    // suited K,Q,J,10,9,4 from start 0 it runs 13,12,11,10,9 and reaches five.
                    for (int j = 0; j < eachsuitl; j++)
                    {
                        int ll = 1;
                        List<int> llist = new List<int>();
                        int lastcard = sul[j].face.value;
                        llist.Add(lastcard);
                        foreach (Card each in sul)
                        {
                            if (each.face.value == lastcard - 1)
                            {
                                lastcard = each.face.value;
                                llist.Add(each.face.value);
                                ll++;

                                if (ll == 5)
                                {
                                    // sf is the run's lowest value and lastcard its highest; only
                                    // a run from 10 up to 14 is reported as a Royal Flush.
                                    sf = llist.Min();
                                    lastcard = llist.Max();
                                    if (sf == 10 && lastcard == 14)
                                    {
                                        return string.Format("Royal Flush");
                                    }

                                    return string.Format("Straight Flush");
                                }
                            }
                        }

                        // A run of three or four, or the last start, ends the suit search and
                        // passes on down the chain, where flush still catches the suit. For suited
                        // 9,8,7,5,4,3, start 0 runs 9,8,7 and stops.
                        if (ll >= 3)
                        {
                            return Four_of_a_kind();
                        }

                        if (j == eachsuitl - 1)
                        {
                            return Four_of_a_kind();
                        }
                    }
                }
            }

            return Four_of_a_kind();
        }

        public string Four_of_a_kind()
        {
            //list value count
            IEnumerable<IGrouping<int, Card>> numlist4 = slist.GroupBy(a => a.face.value);

            foreach (IGrouping<int, Card> g in numlist4)
            {
                if (g.Count() == 4)
                {
                    // A sorted copy in ascending order. If the four are the top value, the best
                    // other card sits just below them at Length-5; otherwise the top card is the
                    // kicker. 2,5,8,Q,Q,Q,Q gives 8; 3,3,3,3,5,9,K gives K.
                    var gg = new Card[slist.Count()];
                    gg = slist.ToArray();
                    gg = gg.OrderBy(a => a.face.value).ToArray();
                    var count1 = gg[gg.Length - 1].face.value;
                    if (g.Key == count1)
                    {
                        // The format has only {0}, so string.Format ignores the extra null
                        // argument.
                        return string.Format("Four of kind {0} ",
                            TofaceString(g.Key) + " + " + CardMap("face", gg[gg.Length - 5].face.value.ToString()), null);
                    }

                    return string.Format("Four of kind {0}",
                        TofaceString(g.Key) + " + " + CardMap("face", gg[gg.Length - 1].face.value.ToString()));
                }
            }

            return Full_house();
        }

        //full house
        public string Full_house()
        {
            IEnumerable<IGrouping<int, Card>> numlist4 = slist.GroupBy(a => a.face.value);
            // ll marks that a set of three was seen. rr is set by any pair, or by a second set of
            // three, because rr takes ll's old value before ll is set; so 8,8,8,4,4,4,K counts as
            // a full house.
            bool ll = false;
            bool rr = false;
            foreach (IGrouping<int, Card> g in numlist4)
            {
                if (g.Count() == 3)
                {
                    rr |= ll;
                    ll = true;
                }

                if (g.Count() == 2)
                {
                    rr = true;
                }
            }

            if (ll)
            {
                if (rr)
                {
                    return string.Format("Full House");
                }
            }

            return flush();
        }

        //flush
        public string flush()
        {
            // Any suit with five or more cards makes a flush; straight flushes have already been
            // returned by simple.
            IEnumerable<IGrouping<string, Card>> numlist4 = slist.GroupBy(a => a.suit.text);
            bool ll = false;

            foreach (IGrouping<string, Card> g in numlist4)
            {
                if (g.Count() >= 5)
                {
                    ll = true;
                }
            }

            if (ll)
            {
                return string.Format("Flush");
            }

            return straight();
        }

        //straight
        public string straight()
        {
            // card10 counts cards of ten or more, with the ace as 14. Below four, aces drop to 1
            // so they can end a low run; with four or more they stay 14 for a run up to the ace.
            // For A,2,3,4,5,9,J the count is 2.
            int card10 = 0;
            foreach (Card eachcard in slist)
            {
                if (eachcard.face.value >= 10)
                {
                    card10++;
                }
            }

            foreach (Card each in slist)
            {
                if (card10 < 4)
                {
                    if (each.face.value == 14)
                    {
                        // This changes value on the shared Card objects, not on copies, so later
                        // checks see 1 wherever the aces were not set back. They are set back to
                        // 14 before a straight is returned or three of a kind is checked.
                        each.face.value = 1;
                    }
                }
            }

            // Only the array is new; its Card objects are shared with slist, so lowered aces show
            // as 1 here.
            var t12 = new Card[slist.Count()];
            t12 = slist.ToArray();
            var kks = t12.OrderByDescending(a => a.face.value).ToArray();
            // At most starts 0, 1 and 2 are tried; a run of three, or start 2, ends the search.
            // K,9,8,7,6,5,2 fails at 13 and then runs 9 down to 5. A,2,3,4,5,9,J sorts to
            // 11,9,5,4,3,2,1, and start 2 runs 5 down to 1.
            for (int mmm = 0; mmm < kks.Length; mmm++)
            {
                int total = 1;
                int lastcard = kks[mmm].face.value;
                for (int kl = 0; kl < kks.Length; kl++)
                {
                    if (kks[kl].face.value == lastcard - 1)
                    {
                        lastcard = kks[kl].face.value;
                        total++;

                        if (total == 5)
                        {
                            foreach (Card ace in slist)
                            {
                                if (ace.face.value == 1)
                                {
                                    ace.face.value = 14;
                                }
                            }

                            return string.Format("Straight");
                        }
                    }
                }

                // Aces go back to 14 before moving on, because the later steps rank and name cards
                // by value, and TofaceString has no word for 1.
                if (total >= 3 || mmm == 2)
                {
                    foreach (Card each in slist)
                    {
                        if (each.face.value == 1)
                        {
                            each.face.value = 14;
                        }
                    }

                    return Three_of_a_kind();
                }

            }

            return Message;
        }

        //three of kind
        public string Three_of_a_kind()
        {
            // GroupBy is deferred, so the groups are built when the foreach runs, after the sort
            // below.
            IEnumerable<IGrouping<int, Card>> numlist = slist.GroupBy(a => a.face.value);
            // This sort reorders slist in place, highest first.
            // Positions 0 to 4 are then the top five cards.
            slist.Sort((a, b) => b.face.value.CompareTo(a.face.value));


            bool three = false;
            List<int> threeOfAKindFaces = new List<int>();

            foreach (IGrouping<int, Card> n in numlist)
            {
                if (n.Count() == 3)
                {
                    three = true;
                    threeOfAKindFaces.Add(n.Key);
                }
            }

            if (three)
            {
                threeOfAKindFaces.Sort((a, b) => b.CompareTo(a));
                if (threeOfAKindFaces.Count() == 1)
                {
                    // The two kickers are the highest cards outside the set, read by position. Set
                    // at 0-2 gives 3 and 4; set at 1-3 gives 0 and 4; otherwise 0 and 1.
                    // K,9,9,9,5,3,2 gives K and 5.
                    if (threeOfAKindFaces[0] == slist[0].face.value)
                    {
                        Message = string.Format("Three of kind {0} ",
                            TofaceString(threeOfAKindFaces[0]) + " + " + CardMap("face", slist[3].face.value.ToString()) +
                            " , " + CardMap("face", slist[4].face.value.ToString()), null);

                    }
                    else if (threeOfAKindFaces[0] == slist[1].face.value)
                    {
                        Message = string.Format("Three of kind {0} ",
                            TofaceString(threeOfAKindFaces[0]) + " + " + CardMap("face", slist[0].face.value.ToString()) +
                            " , " + CardMap("face", slist[4].face.value.ToString()), null);

                    }
                    else
                    {
                        Message = string.Format("Three of kind {0} ",
                            TofaceString(threeOfAKindFaces[0]) + " + " + CardMap("face", slist[0].face.value.ToString()) +
                            " , " + CardMap("face", slist[1].face.value.ToString()), null);

                    }
                }

                // With two sets of three, the higher set (threeOfAKindFaces[0] after the descending sort) is
                // the one described.
                if (threeOfAKindFaces.Count() == 2)
                {
                    if (threeOfAKindFaces[0] == slist[0].face.value)
                    {
                        Message = string.Format("Three of kind {0} ",
                            TofaceString(threeOfAKindFaces[0]) + " + " + CardMap("face", slist[3].face.value.ToString()) + " , " +
                            CardMap("face", slist[4].face.value.ToString()), null);

                    }
                    else if (threeOfAKindFaces[0] == slist[1].face.value)
                    {
                        Message = string.Format("Three of kind {0} ",
                            TofaceString(threeOfAKindFaces[0]) + " + " + CardMap("face", slist[0].face.value.ToString()) + " , " +
                            CardMap("face", slist[4].face.value.ToString()), null);

                    }
                    else
                    {
                        Message = string.Format("Three of kind {0} ",
                            TofaceString(threeOfAKindFaces[0]) + " + " + CardMap("face", slist[0].face.value.ToString()) + " , " +
                            CardMap("face", slist[1].face.value.ToString()), null);
                    }
                }

                return Message;
            }

            return Twopair();
        }

        public string Twopair()
        {
            // temppp and slist are the same list object, so this sort reorders slist itself.
            List<Card> temppp = new List<Card>();
            temppp = slist;
            temppp.Sort((a, b) => b.face.value.CompareTo(a.face.value));
            IEnumerable<IGrouping<int, Card>> numlist2 = slist.GroupBy(a => a.face.value);

            bool two = false;
            List<int> tofset2 = new List<int>();

            foreach (IGrouping<int, Card> n in numlist2)
            {
                if (n.Count() == 2)
                {
                    two = true;
                    tofset2.Add(n.Key);
                }
            }


            if (two)
            {
                // Pair values are sorted high to low, and only the top two are named. The kicker
                // is at position 4 if the pairs sit at 0-1 and 2-3, at 2 if only the top pair is
                // at 0-1, and at 0 otherwise. A,A,Q,9,9,5,2 gives Q; A,K,K,8,8,4,4 gives A.
                if (tofset2.Count() >= 2)
                {
                    tofset2.Sort((a, b) => b.CompareTo(a));
                    if (tofset2[0] == temppp[0].face.value)
                    {
                        if (tofset2[1] == temppp[2].face.value)
                        {
                            Message = string.Format("Two Pairs {0} ",
                                TofaceStringPlural(tofset2[0]) + " And " + TofaceStringPlural(tofset2[1]) + " + " +
                                CardMap("face", temppp[4].face.value.ToString()), null);
                        }
                        else
                        {
                            Message = string.Format("Two Pairs {0} ",
                                TofaceStringPlural(tofset2[0]) + " And " + TofaceStringPlural(tofset2[1]) + " + " +
                                CardMap("face", temppp[2].face.value.ToString()), null);
                        }
                    }
                    else
                    {
                        Message = string.Format("Two Pairs {0} ",
                            TofaceStringPlural(tofset2[0]) + " And " + TofaceStringPlural(tofset2[1]) + " + " +
                            CardMap("face", temppp[0].face.value.ToString()), null);
                    }
                }
                else if (tofset2.Count() == 1)
                {
                    // Three kickers, being the highest cards outside the pair: pair at 0 uses 2, 3
                    // and 4; at 1 uses 0, 3 and 4; at 2 uses 0, 1 and 4; otherwise 0, 1 and 2.
                    // Q,J,J,7,5,3,2 gives Q, 7 and 5.
                    if (tofset2[0] == temppp[0].face.value)
                    {
                        Message = string.Format("Pair of {0} ",
                            TofaceStringPlural(tofset2[0]) + " + " + CardMap("face", temppp[2].face.value.ToString()) +
                            "," + CardMap("face", temppp[3].face.value.ToString()) + " , " +
                            CardMap("face", temppp[4].face.value.ToString()), null);
                    }
                    else if (tofset2[0] == temppp[1].face.value)
                    {
                        Message = string.Format("Pair of {0} ",
                            TofaceStringPlural(tofset2[0]) + " + " + CardMap("face", temppp[0].face.value.ToString()) +
                            " , " + CardMap("face", temppp[3].face.value.ToString()) + " , " +
                            CardMap("face", temppp[4].face.value.ToString()), null);

                    }
                    else if (tofset2[0] == temppp[2].face.value)
                    {
                        Message = string.Format("Pair of {0} ",
                            TofaceStringPlural(tofset2[0]) + " + " + CardMap("face", temppp[0].face.value.ToString()) +
                            " , " + CardMap("face", temppp[1].face.value.ToString()) + " , " +
                            CardMap("face", temppp[4].face.value.ToString()), null);

                    }
                    else
                    {
                        Message = string.Format("Pair of {0} ",
                            TofaceStringPlural(tofset2[0]) + " + " + CardMap("face", temppp[0].face.value.ToString()) +
                            " , " + CardMap("face", temppp[1].face.value.ToString()) + " , " +
                            CardMap("face", temppp[2].face.value.ToString()), null);
                    }
                }

                return Message;
            }

            return HighCard();
        }


        public string HighCard()
        {
            // A copy sorted in ascending order, read from the end: the top card by name and the
            // next four as short labels. It needs at least five cards.
            var hup = new Card[slist.Count];
            hup = slist.ToArray();
            hup = hup.OrderBy(a => a.face.value).ToArray();
            return string.Format("High card {0} ",
                TofaceString(hup[hup.Length - 1].face.value) + " + " +
                CardMap("face", hup[hup.Length - 2].face.value.ToString()) + " , " +
                CardMap("face", hup[hup.Length - 3].face.value.ToString()) + "," +
                CardMap("face", hup[hup.Length - 4].face.value.ToString()) + " , " +
                CardMap("face", hup[hup.Length - 5].face.value.ToString()), null);
        }

        /// <summary>
        /// The value is trimmed first, so " 12 " gives "Q". For "face", both 14 and 1, the low ace
        /// used by straight, give "A"; 2 to 10 pass through as digits. For "suit", 0 to 3 give c,
        /// d, h and s. Any other type or value gives an empty string.
        /// </summary>
        public string CardMap(string type, string value)
        {
            string ret = "";
            value = value.Trim();
            if (type == "face")
            {
                if (value == "14")
                {
                    ret = "A";
                }
                else if (value == "1")
                {
                    ret = "A";
                }
                else if (value == "13")
                {
                    ret = "K";
                }
                else if (value == "12")
                {
                    ret = "Q";
                }
                else if (value == "11")
                {
                    ret = "J";
                }
                else if (value == "10")
                {
                    ret = "10";
                }
                else if (value == "9")
                {
                    ret = "9";
                }
                else if (value == "8")
                {
                    ret = "8";
                }
                else if (value == "7")
                {
                    ret = "7";
                }
                else if (value == "6")
                {
                    ret = "6";
                }
                else if (value == "5")
                {
                    ret = "5";
                }
                else if (value == "4")
                {
                    ret = "4";
                }
                else if (value == "3")
                {
                    ret = "3";
                }
                else if (value == "2")
                {
                    ret = "2";
                }
            }

            if (type == "suit")
            {
                if (value == "0")
                {
                    ret = "c";
                }
                else if (value == "1")
                {
                    ret = "d";
                }
                else if (value == "2")
                {
                    ret = "h";
                }
                else if (value == "3")
                {
                    ret = "s";
                }
            }

            return ret;
        }

        /// <summary>
        /// Word for a face value from 2 to 14, used for the main rank while CardMap labels the
        /// kickers; any other value, including 1, gives an empty string.
        /// </summary>
        public string TofaceString(int intface)
        {
            String a = string.Empty;
            if (intface == 14)
            {
                a = "Ace";
            }
            else if (intface == 13)
            {
                a = "King";
            }
            else if (intface == 12)
            {
                a = "Queen";
            }
            else if (intface == 11)
            {
                a = "Jack";
            }
            else if (intface == 10)
            {
                a = "Ten";
            }
            else if (intface == 9)
            {
                a = "Nine";
            }
            else if (intface == 8)
            {
                a = "Eight";
            }
            else if (intface == 7)
            {
                a = "Seven";
            }
            else if (intface == 6)
            {
                a = "Six";
            }
            else if (intface == 5)
            {
                a = "Five";
            }
            else if (intface == 4)
            {
                a = "Four";
            }
            else if (intface == 3)
            {
                a = "Three";
            }
            else if (intface == 2)
            {
                a = "Two";
            }

            return a;
        }

        /// <summary>
        /// Plural form for pairs and two pairs, with the same range and the same empty result
        /// outside 2 to 14.
        /// </summary>
        public string TofaceStringPlural(int intface)
        {
            String a = string.Empty;
            if (intface == 14)
            {
                a = "Aces";
            }
            else if (intface == 13)
            {
                a = "Kings";
            }
            else if (intface == 12)
            {
                a = "Queens";
            }
            else if (intface == 11)
            {
                a = "Jacks";
            }
            else if (intface == 10)
            {
                a = "Tens";
            }
            else if (intface == 9)
            {
                a = "Nines";
            }
            else if (intface == 8)
            {
                a = "Eights";
            }
            else if (intface == 7)
            {
                a = "Sevens";
            }
            else if (intface == 6)
            {
                a = "Sixs";
            }
            else if (intface == 5)
            {
                a = "Fives";
            }
            else if (intface == 4)
            {
                a = "Fours";
            }
            else if (intface == 3)
            {
                a = "Threes";
            }
            else if (intface == 2)
            {
                a = "Twos";
            }

            return a;
        }
    }
}
