namespace MonoPoker.Fragments
{
    /// <summary>
    /// Seat.playing value of a player sitting out (6, PlayingStatus.STATUS_SITTING_OUT).
    /// </summary>
    public enum GameStatus
    {
        Sitout = (int)MonoPoker.Priridor.models.PlayingStatus.STATUS_SITTING_OUT
    }
}
