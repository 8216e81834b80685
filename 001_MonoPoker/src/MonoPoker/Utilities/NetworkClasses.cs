/*
 * Enumerates network connection kinds, from DATA2G (0) to UNKNOWN (4).
 */
using Android.Content;
using MonoPoker.Priridor.models;

namespace MonoPoker.Utilities
{
    public enum NetworkClasses
    {
        DATA2G,
        DATA3G,
        DATA4G,
        WIFI,
        UNKNOWN
    }

}
