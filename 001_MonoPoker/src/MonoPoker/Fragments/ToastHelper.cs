using System;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MonoPoker.Controllers.Popups;
using MonoPoker.Global;
using MonoPoker.Utilities;

namespace MonoPoker.Fragments
{
    public static class ToastHelper
    {
        /// <summary>
        /// Builds the hand-challenge toast for the activity; the caller places it (Anchor,
        /// AnchorView padding, ContentView) and shows it with ShowUI. onStatus gets Start when it
        /// is shown and End when it has closed.
        /// </summary>
        public static CustomToast MakeCustomToast(Activity activity, string msg, bool withAnimation, Action<ToastStatus> onStatus)
        {
            int config = 0;
            int.TryParse(GlobalApp.Current.handChallengeStatus?.ldata?.cid, out config);
            RelativeLayout anchorView = new RelativeLayout(activity);
            return new CustomToast(activity, anchorView, config, withAnimation, onStatus);
        }
    }
}
