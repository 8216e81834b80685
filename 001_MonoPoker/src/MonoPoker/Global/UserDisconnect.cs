/*
 * User disconnect sources, numbered the same way as ReconnectionFailure.
 */
namespace MonoPoker.Global
{
    public enum UserDisconnect
    {
        NONE,
        FROM_MAIN_ACTIVITY,
        FROM_GAME_ACTIVITY,
        NOANYACTIVITY = 4,
        FROM_CASHIER_ACTIVITY = 5

    };
}
