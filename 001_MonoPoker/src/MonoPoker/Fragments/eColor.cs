namespace MonoPoker.Fragments
{
    /// <summary>
    /// Seat border colours for seats without a note, as indexes into Utility.colorList: None is
    /// the plain border and Player the colour of the player on turn (as NoteEnum.Purple).
    /// </summary>
    public enum eColor
    {
        None = (int)NoteEnum.White,
        Player = (int)NoteEnum.Purple
    }
}
