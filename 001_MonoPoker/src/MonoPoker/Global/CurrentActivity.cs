namespace MonoPoker.Global
{
    /// <summary>
    /// Values jump to 4 and 6; the numbers are explicit and should not be renumbered.
    /// </summary>
    public enum CurrentActivity
    {
        MAIN_ACTIVITY,
        GAME_ACTIVITY,
        CASHIER_ACTIVITY = 4,
        LOGIN_ACTIVITY = 6
    };
}
