namespace MonoPoker.Controllers
{
    /// <summary>
    /// Pair of a blind level and the contest cards for it, used while the contest card list is
    /// read into a dictionary.
    /// </summary>
    public class BlindContestCards<T1, T2>
    {
        public T1 blind;
        public T2 cardArray;

        public BlindContestCards(T1 blind, T2 cardArray)
        {
            this.blind = blind;
            this.cardArray = cardArray;
        }
    }
}
