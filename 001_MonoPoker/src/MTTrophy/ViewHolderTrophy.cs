/*
 * Static slots holding a trophy row's camera button and name label.
 */
using Android.Widget;

namespace MTTrophy
{
    public static class ViewHolderTrophy
    {
        public static ImageButton cameraImage;
        public static TextView trophyName;
    }
}
