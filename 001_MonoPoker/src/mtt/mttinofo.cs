/*
 * Public-field data classes with no logic. EntryChipValidation maps string keys to an EntryChip
 * with a valid flag, a status and a tourney name. MttInfo gathers one tourney's settings:
 * registration time strings, entry and rebuy chips, rebuy and add-on rules, and bounty and
 * re-entry options.
 */
using System.Collections.Generic;

namespace mtt
{
    public class EntryChipAndStatus
    {
        public EntryChip entryChip;
        public bool valid;
        public string status;
        public string tourneyName;
    }
    public class EntryChipValidation
    {
        /// <summary>
        /// Created empty, so entries can be added without a null check.
        /// </summary>
        public Dictionary<string, EntryChipAndStatus> entryChipValidationMap = new Dictionary<string, EntryChipAndStatus>();
    }

    public class EntryChip
    {
        public string type;
        public int amt;
        public int initAmt;
    }

    public class EntryChipInfo
    {
        public List<EntryChip> entryChips;
    }

    public class MttInfo
    {

        public int rgp;
        public int mxp;
        public int mip;
        public EntryChipInfo entryChipInfo;
        public bool disunreg;
        public string ltyst;
        public string ltyet;

        /// <summary>
        /// These three start as empty strings, while ltyst and ltyet start null.
        /// </summary>
        public string rgst = "";
        public string rget = "";
        public string mtst = "";

        public bool isLateReg;
        public int lateregtime;
        public int minLateReg;
        /// <summary>
        /// maxRebuys and maxAddons start at -1 and tourneyLevel at 1, rather than the int default
        /// of 0.
        /// </summary>
        public int maxRebuys = -1;
        public int maxAddons = -1;
        public int tourneyLevel = 1;
        public string tourneyLevelInfo = "";
        public string plmsg = "";
        public bool isPrizeStruc;
        public EntryChipInfo rebuyChipInfo;
        public bool isRebuy;
        public bool finalAddon;
        public int rebuyTime;
        public int addonTime;
        public int addonThreshold;
        public int bigBlindMultiple;
        public int finalAddonAmt;
        public int blindTypeId;
        public string tourneyFormat;

        public bool isBreakTourney;

        public bool isBountyTourney;
        public int bountyAmount;
        public bool isSpecificPlayerBounty;
        public float comissionRate;

        public bool isReenterTourney;
        public int reenterCount;
        public bool showpd;
    }
}
