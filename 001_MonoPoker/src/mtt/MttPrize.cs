/*
 * Plain prize data with public fields and no logic. MttPrizeInfo groups MttPrize entries under a
 * chip type and a gameDetail string, and MttRangeInfo groups MttRange entries.
 */
using System.Collections.Generic;

namespace mtt
{
    public class MttPrize
    {
        public int rnk;
        public int prize;
        public string usr;
        public int uid;
        public string prizeDL;
        public double prizePercent;
        public string chipType;
        /// <summary>
        /// A property, unlike the fields around it. It lets one entry carry several prize and
        /// chipType pairs.
        /// </summary>
        public List<PrizeList> prizeList { get; set; }
        public int bountyCount;
        public int bountyAmtWon;
        public bool isBountAmountFlag;
    }

    public class PrizeList
    {
        public int prize { get; set; }
        public string chipType { get; set; }
    }

    public class MttPrizeInfo
    {
        public List<MttPrize> mttPrizes;
        public string chipType;
        public string gameDetail;
    }

    public class MttRangeInfo
    {
        public List<MttRange> mttRanges;
    }

    public class MttRange
    {
        public string sR;
        public string eR;
        /// <summary>
        /// sR and eR are stored as strings, and pcMap maps string keys to int values.
        /// </summary>
        public Dictionary<string, int> pcMap;
        public bool isTicketAvailable;
        public string ticketsLabel;
    }
}
