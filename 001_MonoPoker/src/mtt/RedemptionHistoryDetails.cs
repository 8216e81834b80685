/*
 * Wraps one untyped ArrayList behind a get and set pair; the list is null until setRedemptionList
 * is called, and its element types are not checked.
 */
using System.Collections;
using Sfs2X.Protocol.Serialization;

namespace mtt
{
    public class RedemptionHistoryDetails: SerializableSFSType
    {
        private ArrayList redemptionList;

        public void setRedemptionList(ArrayList redemptionList)
        {
            this.redemptionList = redemptionList;
        }

        public ArrayList getRedemptionList()
        {
            return redemptionList;
        }
    }
}
