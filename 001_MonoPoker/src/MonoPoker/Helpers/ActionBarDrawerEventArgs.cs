/*
 * Event data for drawer-related handlers, carrying a drawer view, a float slide offset and an
 * integer state.
 */
using Android.Support.V4.Widget;
using Android.Views;
using System;

namespace MonoPoker.Helpers
{
    public class ActionBarDrawerEventArgs : EventArgs
    {
        public View DrawerView { get; set; }
        public float SlideOffset { get; set; }
        public int NewState { get; set; }

        public ActionBarDrawerEventArgs()
        {

        }
    }
}
