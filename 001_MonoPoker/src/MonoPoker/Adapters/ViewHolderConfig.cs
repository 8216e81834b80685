/*
 * Static slots for one room row's icons, labels, blinds separator and two play buttons, all held
 * as text views. Being static, setting a slot for one row replaces the view held for any other.
 */
using Android.Widget;

namespace MonoPoker.Adapters
{
    public static class ViewHolderConfig
    {
        public static ImageView imgAnonymous;
        public static ImageView imgRunItTwice;
        public static ImageView imgBBJP;
        public static TextView txtRoomName;
        public static TextView txtBlinds;
        public static Android.Views.View txtBlindsSep;
        public static TextView txtBuyIn;
        public static TextView txtGameType;
        public static TextView txtTotalRoomPlayer;
        public static TextView btnPlay;

        public static TextView btnPlaySprint;
        public static TextView txtAverageStack;

    }
}
