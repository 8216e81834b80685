using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;

namespace MonoPoker.Fragments
{
    /// <summary>
    /// Base of the table screen, with what the hand-challenge toast reads from it to place
    /// itself. This table screen has no swiped-config strip and no pot row of its own: the views
    /// standing for them stay hidden and the swipe player list is empty, so the toast is placed
    /// over seat 1 of the table.
    /// </summary>
    public class GameRoomScreen : FragmentActivity
    {
        private View swipeTableTypeView, potLayoutView;

        public GameRoomScreen()
        {
        }

        protected GameRoomScreen(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public List<PokerPlayer> handChallengePlayerList = new List<PokerPlayer>();

        public View tableTypeImageRoomMTT
        {
            get { return swipeTableTypeView ?? (swipeTableTypeView = new View(this) { Visibility = ViewStates.Gone }); }
        }

        public View LLPotLayout
        {
            get { return potLayoutView ?? (potLayoutView = new View(this) { Visibility = ViewStates.Gone }); }
        }

        /// <summary>
        /// Width of the screen in pixels.
        /// </summary>
        public uint new_width
        {
            get { return (uint)Resources.DisplayMetrics.WidthPixels; }
        }
    }
}
