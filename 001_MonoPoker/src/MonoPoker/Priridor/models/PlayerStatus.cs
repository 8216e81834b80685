/*
 * Player status: sitting out (0) or disconnected (1).
 */
namespace MonoPoker.Priridor.models
{
    public enum PlayerStatus
    {
        Sitout,
        Disconnect
    }
}
