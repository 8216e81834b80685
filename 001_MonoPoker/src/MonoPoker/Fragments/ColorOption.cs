namespace MonoPoker.Fragments
{
    /// <summary>
    /// Note colour values passed as int to SetNoteColorOnSeat. NONE is a seat without a note.
    /// </summary>
    public static class ColorOption
    {
        public const int NONE = (int)NoteEnum.White;
    }
}
