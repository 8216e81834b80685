/*
 * Shares one lazily created TourneyModel that holds two list-sorting flags.
 */
namespace MonoPoker.Priridor.models
{
    public class TourneyModel
    {
        private static TourneyModel instance = null;
        private static readonly object padlock = new object();

        public bool IsAlreadySorted { get; set; }

        public bool IsListManualySorted { get; set; }

        public static TourneyModel Instance
        {
            get
            {
                // The lock is taken on every read, not only the first, so concurrent first reads
                // cannot create two instances.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new TourneyModel();
                    }
                    return instance;
                }
            }
        }
    }
}
