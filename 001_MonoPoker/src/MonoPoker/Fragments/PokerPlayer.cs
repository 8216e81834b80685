namespace MonoPoker.Fragments
{
    /// <summary>
    /// A player of the hand-challenge swipe list; position is the player's place in that list,
    /// counted from 1 (0 when not placed).
    /// </summary>
    public class PokerPlayer
    {
        public int position { get; set; }
    }
}
