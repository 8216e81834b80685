namespace poker
{
    /// <summary>
    /// Action codes of the table's userAction message, as the model reads them: fold is 1, the
    /// code the app sends for a fold; a bet or raise that puts the player all-in comes as the
    /// all-in code (13).
    /// </summary>
    public enum TableAction
    {
        FOLD = 1,
        BETALL_IN = 13,
        RAISEALL_IN = 13
    }
}
