/*
 * Seat sides and player action codes: CALL, FOLD and RAISE take 0 to 2, and the rest use fixed
 * codes from 10 to 14.
 */
using Android.Content;
using MonoPoker.Priridor.entities;

namespace MonoPoker.Fragments
{
    public enum SeatPosition
    {
        Left,
        Top,
        Right,
        Bottom
    };
    public enum UserActionValue
    {
        CALL,
        FOLD,
        RAISE,
        SMALL_BLIND = 11,
        BIG_BLIND = 12,
        ALLIN = 13,
        ANTE = 14,
        DISCONNECT = 10

    };
}
