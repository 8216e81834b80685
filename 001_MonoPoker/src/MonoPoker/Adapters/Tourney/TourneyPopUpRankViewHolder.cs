/*
 * Static slots for the rank, player-name and prize labels of a rank row.
 */
using Android.Widget;

namespace MonoPoker.Adapters.Tourney
{
    public static class TourneyPopUpRankViewHolder
    {
        public static TextView txtRank;
        public static TextView txtPlayerName;
        public static TextView txtPrize;
    }
}
