/*
 * Static slots for the icons, labels and blinds separator of one room row. Being static, setting a
 * slot for one row replaces the view held for any other.
 */
using Android.Widget;

namespace MonoPoker.Adapters
{
    public static class ViewHolder
    {
        public static ImageView imgRunItTwice;
        public static ImageView imgAnonymous;
        public static LinearLayout llAnonymousRunItTwice;
        public static ImageView imgBBJP;
        public static TextView txtRoomName;
        public static Android.Views.View txtBlindsSep;
        public static TextView txtBlinds;
        public static TextView txtBuyIn;
        public static TextView txtGameType;
        public static TextView txtTotalRoomPlayer;
        public static TextView txtAverageStack;

    }
}
