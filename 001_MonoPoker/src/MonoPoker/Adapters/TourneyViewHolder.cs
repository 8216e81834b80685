/*
 * Static slots for the labels, icons and prize separator of one tournament lobby row. Being
 * static, each slot holds one view at a time, so setting it for one row replaces the view held for
 * any other.
 */
using Android.Widget;

namespace MonoPoker.Adapters
{
    public static class TourneyViewHolder
    {
        public static TextView txtTourneyGameType;
        public static TextView txtTourneyRoomName;
        public static TextView txtTourneyEntryFee;
        public static TextView txtTourneyUsers;
        public static TextView txtTourneyPrize;
        public static TextView txtTourneyPrizeCount;
        public static TextView txtGameStartDate;
        public static TextView txtGameStartTime;
        public static TextView txtTourneyState;
        public static ImageView imgBountyIcon;
        public static ImageView imgProgressiveBountyIcon;
        public static ImageView imgWinTheButton;
        public static Android.Views.View txtPrizeSep;

    }
}
