/*
 * Seventeen table states numbered 0 to 16 in declaration order, so inserting one renumbers every
 * state after it.
 */
namespace MonoPoker.Priridor.entities
{
    /// <summary>
    /// Used to Set the Table's State.
    /// </summary>
    public enum GameStateKey
    {
        GAMESTART,
        ANTEUPDATE,
        PREFLOP,
        FLOP,
        TURN,
        RIVER,
        IDLE,
        SHOW,
        MUCK,
        TEASE,
        SHOW2,
        REBUYCHECK,
        SENDROUNDEND,
        GAMEOVER,
        SENDTOURNEYEND,
        SEATRESERVED,
        PAUSE
    }
}
