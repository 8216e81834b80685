/*
 * Plain data record of rebuy and addon counters and flags; rebuyChipInfo starts as a new
 * EntryChipInfo, and everything else starts at zero or false.
 */
namespace mtt
{
    public class RebuyChipInfo
    {
        public int addonLeft = 0;
        public int rebuyLeft = 0;
        public bool isAddon = false;
        public int countDown = 0;
        public EntryChipInfo rebuyChipInfo = new EntryChipInfo();
        public int addonThreshold = 0;
        public bool isFinalAddon = false;
        public int chipsToBeGranted;
    }
}
