namespace MonoPoker.Priridor.common
{
    /// <summary>
    /// Values of GlobalApp.gameType, compared by name ("tourney", "SNG").
    /// </summary>
    public enum GameType
    {
        tourney,
        SNG
    }
}
