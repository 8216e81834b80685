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
        LOGIN_ACTIVITY = 6,
        // The lobby is MainActivity, which sets MAIN_ACTIVITY when it comes to the front.
        LOBBY_ACTIVITY = MAIN_ACTIVITY
    };
}
