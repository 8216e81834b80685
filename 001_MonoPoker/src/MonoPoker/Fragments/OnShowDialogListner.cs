/*
 * Restyles an AlertDialog's buttons when it is shown: the negative button's parent view gets a top
 * margin, then both negative and positive buttons get a fixed width and height from dimension
 * resources, a right margin and bold text. The two steps sit in separate try blocks, so if the
 * first fails it is logged and the button styling still runs.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MonoPoker.Utilities;

namespace MonoPoker.Fragments
{
    public class OnShowDialogListner : Java.Lang.Object, IDialogInterfaceOnShowListener
    {
        /// <summary>
        /// Supplies the resources for every size; set once by the constructor.
        /// </summary>
        private Context context = null;

        public OnShowDialogListner(Context context)
        {
            this.context = context;
        }

        public void OnShow(IDialogInterface dialog)
        {
            Button negBtn = ((Android.App.AlertDialog)dialog).GetButton((int)DialogButtonType.Negative);

            try
            {
                View par = (View)negBtn.Parent;
                // Throws if the parent's parameters are not FrameLayout ones; the catch below logs
                // it.
                FrameLayout.LayoutParams layoutParams = (FrameLayout.LayoutParams)par.LayoutParameters;
                layoutParams.SetMargins(0, context.Resources.GetDimensionPixelSize(Resource.Dimension.gap_w28), 0, 0);
                // Assigning the parameters back applies the changed margin.
                par.LayoutParameters = layoutParams;
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "OnShow()");
            }

            try
            {
                // Separate LayoutParams objects are built for each button, so neither shares the
                // other's instance.
                var params1 = new LinearLayout.LayoutParams((int)context.Resources.GetDimensionPixelSize(Resource.Dimension.img_w32), (int)context.Resources.GetDimensionPixelSize(Resource.Dimension.gap_dimen32));
                params1.SetMargins(0, 0, context.Resources.GetDimensionPixelSize(Resource.Dimension.gap_w28), 0);
                negBtn.LayoutParameters = params1;
                Button posBtn = ((Android.App.AlertDialog)dialog).GetButton((int)DialogButtonType.Positive);
                negBtn.SetTypeface(null, TypefaceStyle.Bold);
                var params2 = new LinearLayout.LayoutParams((int)context.Resources.GetDimensionPixelSize(Resource.Dimension.img_w32), (int)context.Resources.GetDimensionPixelSize(Resource.Dimension.gap_dimen32));
                params2.SetMargins(0, 0, context.Resources.GetDimensionPixelSize(Resource.Dimension.gap_w28), 0);
                posBtn.LayoutParameters = params2;
                posBtn.SetTypeface(null, TypefaceStyle.Bold);
            }
            catch (System.Exception e1)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e1, "OnShow()");
            }
        }
    }
}
