namespace MonoPoker.Fragments
{
    /// <summary>
    /// Seat.playing values of the players who still hold cards, as in PlayingStatus.
    /// </summary>
    public enum CardPlayingStatus
    {
        ACTIVE = (int)MonoPoker.Priridor.models.PlayingStatus.STATUS_PLAYING_ACTIVE,
        ACTIVE_POST_BB = (int)MonoPoker.Priridor.models.PlayingStatus.ACTIVE_POST_BB
    }
}
