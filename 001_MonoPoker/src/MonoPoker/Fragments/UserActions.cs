namespace MonoPoker.Fragments
{
    /// <summary>
    /// Action codes of the table's userAction message (UserAction.Action). CALL, FOLD and RAISE
    /// are the codes the app itself sends (0, 1, 2); the blinds and all-in use the same numbers
    /// as UserActionValue. POST and STRADDLE follow the codes the protocol already uses.
    /// </summary>
    public enum UserActions
    {
        CALL = 0,
        FOLD = 1,
        RAISE = 2,
        SMALLBLIND = 11,
        BIGBLIND = 12,
        ALLIN = 13,
        POST = 15,
        STRADDLE = 16
    }
}
