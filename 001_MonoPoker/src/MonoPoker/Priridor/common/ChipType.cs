namespace MonoPoker.Priridor.common
{
    /// <summary>
    /// Values of GlobalApp.ChipType, compared by name ("tourney").
    /// </summary>
    public enum ChipType
    {
        tourney
    }
}
