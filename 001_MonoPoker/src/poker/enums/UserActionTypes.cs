namespace poker.enums
{
    /// <summary>
    /// Action codes sent with game.userturn; AllIn is the all-in code of the table protocol
    /// (UserActionValue.ALLIN).
    /// </summary>
    public enum UserActionTypes
    {
        AllIn = 13
    }
}
