namespace MonoPoker.Fragments
{
    /// <summary>
    /// Seat.playing values compared directly with the int field. The server's playing codes
    /// (PlayingStatus) have no separate all-in state: a player who is all-in stays active (0).
    /// </summary>
    public static class PlayStates
    {
        public const int Active = (int)MonoPoker.Priridor.models.PlayingStatus.STATUS_PLAYING_ACTIVE;
        public const int AllIn = (int)MonoPoker.Priridor.models.PlayingStatus.STATUS_PLAYING_ACTIVE;
    }
}
