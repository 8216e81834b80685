/*
 * Classifies, formats and validates payment card input. findCardType tests a digits-only number
 * against the ordered _cardTypeInfo table and returns the first entry whose pattern matches.
 * IsCardNumberValid and the number-based validateCardCVC both build on it: they normalize the
 * number, find its type, then use cardFromType to fetch every table entry of that type for the
 * Luhn flag or the allowed CVC lengths. Expiry text is parsed as MM/yyyy by cardExpiryVal and
 * checked against the server clock by validateCardExpiry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MonoPoker.Global;
using MonoPoker.Utilities;

namespace MonoPoker.PG
{
    public class CreditCardUtil
    {

        public static string CODE_PATTERN = "([0-9]{0,4})|([0-9]{4}-)+|([0-9]{4}-[0-9]{0,4})+";
        public static string EXP_PATTERN = "^((0[1-9])|(1[0-2]))//((2009)|(20[1-2][0-9]))$";

        /// <summary>
        /// The minimum number of digits findCardType needs before it tries the patterns, and the
        /// group size formatNumbersAsCode uses.
        /// </summary>
        private const int CC_LEN_FOR_TYPE = 4;

        /// <summary>
        /// Order matters because the first matching pattern wins. The specific visaelectron
        /// prefixes must come before the plain ^(4) VISA entry, and a number starting 622 is
        /// claimed by Discover before the ^62 unionpay entry is reached. The two Amex entries
        /// differ only in their fourth argument; cardFromType returns both, and validateCardCVC
        /// accepts a length that matches either one's CvcLength.
        /// </summary>
        private static CardTypeInfo[] _cardTypeInfo = new CardTypeInfo[]
        {
                new CardTypeInfo ("^4(026|17500|405|508|844|91[37])", "(\\d{1,4})",16,3, MonoPoker.PG.CardType.visaelectron,true),                //visaelectron
                new CardTypeInfo ("^(508[5-9]\\d{2}|60698[5-9]|60699\\d|607[0-8]\\d{2}|6079[0-7]\\d|60798[0-4]|60800[1-9]|6080[1-9]\\d|608[1-4]\\d{2}|608500|6521[5-9]\\d|652[2-9]\\d{2}|6530\\d{2}|6531[0-4]\\d|817[2-9]\\d{2}|81[89]\\d{3}|820[01]\\d{2})", "(\\d{1,4})",16,3,MonoPoker.PG.CardType.rupay, true),//rupay (IRIN BIN)
                new CardTypeInfo ("^(5(018|0[23]|[68])|6(39|7))", "(\\d{1,4})",19,3, MonoPoker.PG.CardType.maestro,true),//maestro (IRIN BIN)
                new CardTypeInfo ("^(4)", "(\\d{1,4})",16,3, MonoPoker.PG.CardType.VISA,true),
                new CardTypeInfo ("^5[1-5]", "(\\d{1,4})",16,3, MonoPoker.PG.CardType.Master,true),
                new CardTypeInfo ("^3[47]", "(\\d{1,4})(\\d{1,6})?(\\d{1,5})?",15,3, MonoPoker.PG.CardType.Amex,true),
                new CardTypeInfo ("^3[47]", "(\\d{1,4})(\\d{1,6})?(\\d{1,5})?",15,4, MonoPoker.PG.CardType.Amex,true),
                new CardTypeInfo ("^(5[06-8]\\d{4}|6\\d{5})", "(\\d{1,4})",20,3, MonoPoker.PG.CardType.maestro,true),
                new CardTypeInfo ("^600", "(\\d{1,4})",16,3, MonoPoker.PG.CardType.forbrugsforeningen,true),
                new CardTypeInfo ("^5019", "(\\d{1,4})",16,3, MonoPoker.PG.CardType.dankort,true),
                new CardTypeInfo ("^(36|38|30[0-5])", "(\\d{1,4})",14,3, MonoPoker.PG.CardType.DinersClub,true),
                new CardTypeInfo ("^(6011|65|64[4-9]|622)", "(\\d{1,4})",16,3, MonoPoker.PG.CardType.Discover,true),
                new CardTypeInfo ("^62", "(\\d{1,4})",19,3, MonoPoker.PG.CardType.unionpay,false),
                new CardTypeInfo ("^35", "(\\d{1,4})",16,3, MonoPoker.PG.CardType.JCB,true),
            new CardTypeInfo ("^(2014|2149)", "(\\d{1,4})",15,3, MonoPoker.PG.CardType.enRoute,true)
        };

        public static string keepNumbersOnly(string s)
        {
            // Keeps only the ASCII digits 0-9: "4111-1111 1111" gives "411111111111".
            return Regex.Replace(s, "[^0-9]", "");
        }

        public static string removeSpecialCharacters(string input)
        {
            string result = null;
            if (!string.IsNullOrEmpty(input))
            {
                // Works in two passes. The first drops everything except word characters,
                // whitespace and hyphens; the second drops hyphens and underscores. So "12-34_5
                // 6!" becomes "12345 6", and null or empty input returns null.
                result = Regex.Replace(Regex.Replace(input, "[^\\w\\s-]", ""), "[-_]", "");
            }
            return result;
        }

        public static bool isDigitsOnly(string str)
        {
            // An empty string returns true and a null string throws. Char.IsDigit also accepts
            // non-ASCII decimal digits.
            int i = str.Length;
            for (int j = 0; j < i; j++)
            {
                if (!Char.IsDigit(str[j]))
                    return false;
            }

            return true;
        }

        private const string expiryFormat = "MM/yyyy";
        public static string formatNumbersAsCode(string s)
        {
            int count = 0;
            string result = "";
            for (int i = 0; i < s.Length; i++)
            {
                // A space follows every fourth character: "1234567890123456" becomes "1234 5678
                // 9012 3456", and "12345" becomes "1234 5".
                result += s[i].ToString();
                count++;
                if (count == CC_LEN_FOR_TYPE)
                {
                    result += " ";
                    count = 0;
                }
            }
            try
            {
                // Only the one space left after a full final group is removed. Empty input makes
                // the index -1, which throws; the error is logged under the CASHIER tag and an
                // empty string is returned.
                if (result[result.Length - 1] == ' ')
                    result = result.Substring(0, result.Length - 1);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "formatNumbersAsCode");
                result = "";
            }

            return result;
        }


        private const string defaultFormat = "(\\d{1,4})";
        public static DateTime cardExpiryVal(string str)
        {
            DateTime objDate = DateTime.MinValue;
            // Parses with the MM/yyyy format and en-US rules, so "07/2027" gives 1 July 2027 at
            // midnight. Text that does not parse leaves DateTime.MinValue.
            DateTime.TryParseExact(str, expiryFormat, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None,
                out objDate);

            return objDate;
        }
        public static string formatExpiryDate(string expYear)
        {
            if (!string.IsNullOrEmpty(expYear))
            {
                // A two-digit year gets "20" in front: "27" becomes "2027". Because only strings
                // longer than two characters are left as they are, "20" itself becomes "2020".
                if (expYear.Length > 2 && expYear.Substring(0, 2).Equals("20", StringComparison.CurrentCultureIgnoreCase))
                    return expYear;
                else
                    return "20" + expYear;
            }
            return expYear;
        }

        public static bool IsCardNumberValid(string cardNumber)
        {
            int sum = 0;
            string normalized = NormalizeCardNumber(cardNumber);

            //for only one number entered
            if (Regex.IsMatch(normalized, @"^\d$"))
                return false;

            // Fewer than four digits, or no matching pattern, gives Unknown, which is rejected
            // next.
            CardType cardType = findCardType(normalized).Type;

            if (cardType == CardType.Unknown)
                return false;

            List<CardTypeInfo> cardInfoType = cardFromType(cardType);

            // Only the first table entry for the type decides whether the Luhn checksum runs. A
            // type whose entry has Luhn false, such as unionpay, passes without it.
            if (cardInfoType.Count > 0 && cardInfoType.FirstOrDefault().Luhn)
            {
                // Luhn check: the digits in odd positions counting from the right are added
                // unchanged.
                for (int i = normalized.Length - 1; i >= 0; i -= 2)
                {
                    //Get int index for char in string
                    sum += normalized[i] - '0';
                }

                for (int i = normalized.Length - 2; i >= 0; i -= 2)
                {
                    // The digits in even positions from the right are doubled, and the digits of
                    // each result are summed, so a 7 adds 14, which counts as 1 + 4 = 5. For
                    // 4111111111111111 the unchanged digits give 8 and the doubled ones give 14 +
                    // 8, a total of 30, and 30 % 10 == 0 marks the number valid.
                    int digit = (normalized[i] - '0') * 2;
                    for (; digit > 0; digit /= 10)
                    {
                        sum += digit % 10;
                    }
                }
                return (sum % 10) == 0;
            }
            return true;
        }

        public static CardTypeInfo findCardType(string cardNumber)
        {
            // Expects a digits-only number. Null input or fewer than four characters returns a new
            // Unknown entry without trying the patterns.
            if (string.IsNullOrEmpty(cardNumber) || cardNumber.Length < CC_LEN_FOR_TYPE)
                return new CardTypeInfo("", "", 20, 0, CardType.Unknown, false);
            foreach (CardTypeInfo cardInfo in _cardTypeInfo)
            {
                if (Regex.IsMatch(cardNumber, cardInfo.Pattern))
                {
                    return cardInfo;
                }
            }
            return new CardTypeInfo("", "", 20, 0, CardType.Unknown, false);
        }

        public static string NormalizeCardNumber(string cardNumber)
        {
            if (cardNumber == null)
            {
                // Null becomes empty, so the result is never null. Every Char.IsDigit character is
                // kept and everything else is dropped: "4111 1111-1111 1111" gives
                // "4111111111111111".
                cardNumber = string.Empty;
            }
            var normalized = new StringBuilder();
            foreach (char c in cardNumber)
            {
                if (Char.IsDigit(c))
                    normalized.Append(c);
            }
            return normalized.ToString();
        }

        /// <summary>
        /// Compares against the server's clock from GlobalApp, not the device's. A card is valid
        /// through the last day of its expiry month (cardExpiryVal gives the month's first day).
        /// </summary>
        public static bool validateCardExpiry(DateTime dtExpiry)
        {
            DateTime now = GlobalApp.Current.ServerDateTime;
            //Card has been expired
            if (dtExpiry.AddMonths(1) <= now)
            {
                // An expiry of 07/2027 becomes 1 August 2027 00:00 after AddMonths(1), so the card
                // is refused once server time reaches that moment. An expiry left at
                // DateTime.MinValue by a failed parse is refused as well.
                return false;
            }
            return true;
        }

        public static bool validateCardCVC(string cvc, CardType type)
        {
            // Trim throws on a null cvc, and a single digit is refused outright.
            cvc = cvc.Trim();
            //for only one number entered
            if (Regex.IsMatch(cvc, @"^\d$"))
                return false;

            List<CardTypeInfo> cardInfoType = cardFromType(type);

            if (cardInfoType == null)
            {
                return cvc.Length >= 3 && !(cvc.Length > 4);
            }

            // The CVC passes when its length equals the CvcLength of any entry of the type. For
            // Unknown the list is empty and no length test is made.
            if (cardInfoType.Count > 0 && !cardInfoType.Any(card => card.CvcLength == cvc.Length))
            {
                return false;
            }

            return true;
        }

        public static bool validateCardCVC(string cvc, string cardNumber)
        {
            cvc = cvc.Trim();
            //for only one number entered
            if (Regex.IsMatch(cvc, @"^\d$"))
                return false;

            // The type is taken from the card number itself, after which the same length rules
            // apply as in the CardType overload.
            cardNumber = NormalizeCardNumber(cardNumber);
            CardType cardType = findCardType(cardNumber).Type;
            List<CardTypeInfo> cardInfoType = cardFromType(cardType);

            if (cardInfoType == null)
            {
                return cvc.Length >= 3 && !(cvc.Length > 4);
            }

            if (cardInfoType.Count > 0 && !cardInfoType.Any(card => card.CvcLength == cvc.Length))
            {
                return false;
            }

            return true;
        }

        public static List<CardTypeInfo> cardFromType(string type)
        {
            List<CardTypeInfo> cardArr = new List<CardTypeInfo>();

            foreach (CardTypeInfo card in _cardTypeInfo)
            {
                // Matches on the enum member's name, case-sensitively: "VISA" finds the VISA
                // entry, while "visa" finds nothing. When nothing matches, the result is an empty
                // list, not null.
                if (card.Type.ToString() == type)
                {
                    cardArr.Add(card);
                }
            }
            return cardArr;
        }

        public static List<CardTypeInfo> cardFromType(CardType type)
        {
            // Returns every entry of the type in table order, or an empty list. IsCardNumberValid
            // relies on the first one for its Luhn flag.
            return _cardTypeInfo.Where(card => card.Type == type).ToList();
        }
    }
}
