/*
 * Reconnection failure sources, numbered 0 to 2, then 4 and 5.
 */
namespace MonoPoker.Global
{
    public enum ReconnectionFailure
    {
        NONE,
        FROM_MAIN_ACTIVITY,
        FROM_GAME_ACTIVITY,
        NOANYACTIVITY = 4,
        FROM_CASHIER_ACTIVITY = 5
    };
}
