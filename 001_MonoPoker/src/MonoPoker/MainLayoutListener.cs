/*
 * Sets a linear layout's height to a relative layout's measured height once, after a global layout
 * pass, then unregisters itself.
 */
using System;
using Android.Views;
using Android.Widget;

namespace MonoPoker
{
    public class MainLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        private RelativeLayout lobbyMain;
        private LinearLayout view;
        public MainLayoutListener(RelativeLayout lobbyMain, LinearLayout view)
        {

            this.lobbyMain = lobbyMain;
            this.view = view;
        }

        public new IntPtr Handle
        {
            get { return base.Handle; }
        }

        public new void Dispose()
        {
            base.Dispose();
        }

        void ViewTreeObserver.IOnGlobalLayoutListener.OnGlobalLayout()
        {
            int height = lobbyMain.Height;
            // The cast requires the view to sit inside a RelativeLayout, or it throws
            // InvalidCastException.
            RelativeLayout.LayoutParams layoutParams = (RelativeLayout.LayoutParams)view.LayoutParameters;
            layoutParams.Height = height;
            view.LayoutParameters = layoutParams;
            // Unregistering makes this a one-time resize, so the layout pass caused by the height
            // change doesn't call it again.
            lobbyMain.ViewTreeObserver.RemoveOnGlobalLayoutListener(this); 
        }
    }
}
