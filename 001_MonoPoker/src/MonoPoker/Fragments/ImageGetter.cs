/*
 * Supplies the inline images for Html.FromHtml text by mapping the img sources "h", "s", "d" and
 * "c" to yellow suit drawables loaded from the game activity's resources.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using MonoPoker.Global;

namespace MonoPoker.Fragments
{
    public class ImageGetter : Java.Lang.Object, Html.IImageGetter
    {
        public Drawable GetDrawable(string source)
        {
            Drawable drawable = null;
            int id = 0;

            // Any other source leaves id at 0, which is still passed to GetDrawable.
            switch (source)
            {
                case "h":
                    id = Resource.Drawable.heartYellow;
                    break;
                case "s":
                    id = Resource.Drawable.spadeYellow;
                    break;
                case "d":
                    id = Resource.Drawable.diamondYellow;
                    break;
                case "c":
                    id = Resource.Drawable.clubYellow;
                    break;
            }

            drawable = GameApplication.Current.GameActivity.Resources.GetDrawable(id);
            // Html image spans draw at the drawable's bounds, so the bounds are set to the image's
            // own size.
            drawable.SetBounds(0, 0, drawable.IntrinsicWidth, drawable.IntrinsicHeight);
            return drawable;
        }
    }
}
