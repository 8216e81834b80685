/*
 * Promotion and buy-in data for poker tables. BuyInData implements the SmartFoxServer client's
 * SerializableSFSType and stores its values in private fields exposed through Java-style get/set
 * pairs. PromotionData is a response envelope whose respData is a PromotionCriteria combining
 * money-bag, bounty, status and winner-message parts. The remaining small types carry bounty,
 * loyalty-level and crate messages.
 */
using Sfs2X.Protocol.Serialization;

namespace MonoPoker.Priridor.poker
{
    public class BuyInData : SerializableSFSType
    {
        /// <summary>
        /// Uses the global-namespace poker type, which is distinct from this
        /// MonoPoker.Priridor.poker namespace.
        /// </summary>
        private global::poker.EnforceBuyInData enforceBuyInData;
        private string chipType;
        private string gameType;
        /// <summary>
        /// Buy-in limits are ints, while the chip balances below are doubles, so comparing them
        /// mixes integer and floating-point values.
        /// </summary>
        private int buyInLow;
        private int buyInHigh;
        private double realChips;
        private double vipChips;
        private double chips;
        private int coolOffTime;

        /// <summary>
        /// An empty parameterless constructor, as SFS2X requires for serializable types, so
        /// instances can be created before their fields are filled.
        /// </summary>
        public BuyInData()
        {
        }

        public global::poker.EnforceBuyInData getEnforceBuyInData()
        {
            return enforceBuyInData;
        }

        public void setEnforceBuyInData(global::poker.EnforceBuyInData enforceBuyInData)
        {
            this.enforceBuyInData = enforceBuyInData;
        }

        public string getChipType()
        {
            return chipType;
        }

        public void setChipType(string chipType)
        {
            this.chipType = chipType;
        }

        public string getGameType()
        {
            return gameType;
        }

        public void setGameType(string gameType)
        {
            this.gameType = gameType;
        }

        public int getBuyInLow()
        {
            return buyInLow;
        }

        public void setBuyInLow(int buyInLow)
        {
            this.buyInLow = buyInLow;
        }

        public int getBuyInHigh()
        {
            return buyInHigh;
        }

        public void setBuyInHigh(int buyInHigh)
        {
            this.buyInHigh = buyInHigh;
        }

        public double getRealChips()
        {
            return realChips;
        }

        public void setRealChips(double realChips)
        {
            this.realChips = realChips;
        }

        public double getVipChips()
        {
            return vipChips;
        }

        public void setVipChips(double vipChips)
        {
            this.vipChips = vipChips;
        }

        public double getChips()
        {
            return chips;
        }

        public void setChips(double chips)
        {
            this.chips = chips;
        }

        public int getCoolOffTime()
        {
            return coolOffTime;
        }

        public void setCoolOffTime(int coolOffTime)
        {
            this.coolOffTime = coolOffTime;
        }
    }


    public class MoneyBagMessage
    {
        public bool win { get; set; }
        /// <summary>
        /// Amounts are floats, so large or fractional values can lose precision.
        /// </summary>
        public float amt { get; set; }
        public string lnm { get; set; }
        public string et { get; set; }
        public string fed { get; set; }
        public string pt { get; set; }
        public int cid { get; set; }
        // Winner details of a money-bag message shown on a table.
        public string roomName { get; set; }
        public string campaignId { get; set; }
        public string uname { get; set; }
        public string ugroup { get; set; }
        public string rpt { get; set; }
        public string pn { get; set; }
        public float a_amt { get; set; }
        public string uavtar { get; set; }
        public string avtar_cat { get; set; }
        public string store_loc { get; set; }

        /// <summary>
        /// Serializes every public property of this message, including unset nulls and zeros, to a
        /// JSON string via Newtonsoft.
        /// </summary>
        public string GetDump()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }
    public class PromotionCriteria
    {
        /// <summary>
        /// configId here is an int, while MoneyBagInfo and BountyInfo hold configId as a string, so
        /// matching them needs a conversion.
        /// </summary>
        public int configId { get; set; }
        public MoneyBagInfo moneyBagData { get; set; }
        public BountyInfo bountyData { get; set; }
        public PromotionsStatus promotionStatus { get; set; }
        public MoneyBagMessage moneyBagMessage { get; set; }
    }

    public class MoneyBagInfo
    {
        public bool isEnable { get; set; }
        public int cid { get; set; }
        public string ct { get; set; }
        public int tgt { get; set; }
        public string sd { get; set; }
        public string ed { get; set; }
        public int count { get; set; }
        public string campaignId { get; set; }
        public string configId { get; set; }
    }

    public class BountyInfo
    {
        public bool isEnable { get; set; }
        public string configId { get; set; }
        public int bountyLevel { get; set; }
        /// <summary>
        /// Nullable, so a missing value stays null and is not read as false.
        /// </summary>
        public bool? isBountyTable { get; set; }
        public string campaignId { get; set; }
    }
    /// <summary>
    /// Uses public fields instead of properties. Newtonsoft.Json still serializes them, but code
    /// that reflects over properties alone will not see them.
    /// </summary>
    public class BountyMessage
    {
        public string roomName;
        public string bountyMessage;
        public int bountyLevel;
        public string campaignId;
    }


    public class PromotionsStatus
    {
        public int code { get; set; }
        public string status { get; set; }
    }

    public class PromotionData
    {
        /// <summary>
        /// Despite its name, respData holds the whole PromotionCriteria, while respCode and message
        /// carry the call's status.
        /// </summary>
        public PromotionCriteria respData { get; set; }
        public int respCode { get; set; }
        public string message { get; set; }


    }


    /// <summary>
    /// Public fields again: user id and level name as strings, crowns as an int.
    /// </summary>
    public class LoyaltyLevelUpdate
    {
        public string userId;
        public string levelName;
        public int crowns;
    }

    public class CrateEnable
    {
        public string msg;
    }
}
