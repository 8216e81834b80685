namespace MonoPoker.Fragments
{
    /// <summary>
    /// Seat border colours, as indexes into Utility.colorList. White (0) is "no note"; note
    /// colours above it are the player's own note colours. Purple marks the player on turn.
    /// </summary>
    public enum NoteEnum
    {
        White = 0,
        Purple = 7
    }
}
