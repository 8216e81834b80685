/*
 * Carries a rebuy or addon request as a SmartFox serializable type. Its values sit in public
 * fields, and the Java-style get and set pairs read and write them one to one with no checks.
 * Until the full constructor or the setters change them, userId is -1, rebuyChip is null and every
 * flag is false.
 */
using Sfs2X.Protocol.Serialization;

namespace mtt
{
    public class RebuyPreRequest: SerializableSFSType
    {
        public int userId = -1;
        public bool isAddon = false;
        public EntryChip rebuyChip;
        public bool isFinalAddon = false;
        public bool isCancelled = false;
        public bool isNewRequest = false;

        /// <summary>
        /// Leaves all defaults in place (userId -1, rebuyChip null, flags false), so the fields are
        /// filled afterwards through the setters.
        /// </summary>
        public RebuyPreRequest()
        {
        }
        /// <summary>
        /// Sets all six fields at once, taking them in the same order as they are declared.
        /// </summary>
        public RebuyPreRequest(int userId, bool isAddon, EntryChip rebuyChip, bool isFinalAddon, bool isCancelled, bool isNewRequest)
        {
            this.userId = userId;
            this.isAddon = isAddon;
            this.rebuyChip = rebuyChip;
            this.isFinalAddon = isFinalAddon;
            this.isCancelled = isCancelled;
            this.isNewRequest = isNewRequest;
        }
        public int getUserId()
        {
            return userId;
        }

        public void setUserId(int userId)
        {
            this.userId = userId;
        }

        public bool getisAddon()
        {
            return isAddon;
        }

        public void setisAddon(bool isAddon)
        {
            this.isAddon = isAddon;
        }

        public EntryChip getRebuyChip()
        {
            return rebuyChip;
        }

        public void setRebuyChip(EntryChip rebuyChip)
        {
            this.rebuyChip = rebuyChip;
        }

        public bool getisFinalAddon()
        {
            return isFinalAddon;
        }

        public void setisFinalAddon(bool isFinalAddon)
        {
            this.isFinalAddon = isFinalAddon;
        }

        public bool getisCancelled()
        {
            return isCancelled;
        }

        public void setisCancelled(bool isCancelled)
        {
            this.isCancelled = isCancelled;
        }

        public bool getisNewRequest()
        {
            return isNewRequest;
        }

        public void setisNewRequest(bool isNewRequest)
        {
            this.isNewRequest = isNewRequest;
        }
    }
}
