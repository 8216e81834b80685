/*
 * Plain data record: entryChipInfo starts as a new EntryChipInfo, and the numeric fields start at
 * zero.
 */
namespace mtt
{
    public class ReEntryChipInfo
    {
        public EntryChipInfo entryChipInfo = new EntryChipInfo();
        public int bountyAmt;
        public float commissionRate = 0.0f;
        public int numReEntryLeft = 0;
        public int countDown = 0;
    }
}
