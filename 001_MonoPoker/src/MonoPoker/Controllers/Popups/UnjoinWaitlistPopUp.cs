/*
 * Builds the popup content that asks whether to leave a game's waiting list, and fills the
 * CommonPopupWindow that creates it. The constructor sizes that window to fill its parent,
 * inflates the layout as the window's content, applies fonts and wires two buttons. OK sends an
 * unjoin request for the stored gcid and then closes the popup through the window's CloseAction.
 * Cancel only closes it.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MonoPoker.Utilities;

namespace MonoPoker.Controllers.Popups
{
    public class UnjoinWaitlistPopUp : Java.Lang.Object
    {
        Typeface typefaceCalibri;
        /// <summary>
        /// Passed unchanged to LobbyController.Current.SendUnjoinRequest.
        /// </summary>
        internal int gcid;
        CommonPopupWindow commonPopupWindow;
        Button btnUnjoinCancel, btnUnjoinOK;
        TextView txtUnjoinWaitlist;
        public View ContentView { get; }
        /// <summary>
        /// This constructor leaves ContentView and the window unset; only the other constructor
        /// builds the popup.
        /// </summary>
        public UnjoinWaitlistPopUp()
        {
        }

        public UnjoinWaitlistPopUp(Activity activity, int gcid, string roomName, CommonPopupWindow commonPopupWindow)
        {
            this.commonPopupWindow = commonPopupWindow;
            commonPopupWindow.Width = ViewGroup.LayoutParams.MatchParent; ;
            commonPopupWindow.Height = ViewGroup.LayoutParams.MatchParent; ;
            this.gcid = gcid;
            // Inflated with no parent; the window takes it as its content on the next line.
            ContentView = View.Inflate(activity, Resource.Layout.unjoin_watinglist_popup, null);
            commonPopupWindow.ContentView = ContentView;
            // On API level 19 and above, the immersive full-screen flags are added to the view's
            // existing flags.
            if ((int)Build.VERSION.SdkInt >= 19)
            {// We set the various System UI visibility Flag 
                var flags = ((int)ContentView.SystemUiVisibility);
                flags |= (int)Android.Views.SystemUiFlags.HideNavigation;
                flags |= (int)Android.Views.SystemUiFlags.ImmersiveSticky;
                flags |= (int)Android.Views.SystemUiFlags.Fullscreen;
                flags |= (int)Android.Views.SystemUiFlags.LayoutFullscreen;
                flags |= (int)Android.Views.SystemUiFlags.LayoutHideNavigation;
                flags |= (int)Android.Views.SystemUiFlags.LayoutStable;
                ContentView.SystemUiVisibility = (Android.Views.StatusBarVisibility)flags;
            }
            typefaceCalibri = Utility.getCalibri(activity.ApplicationContext);
            btnUnjoinOK = ContentView.FindViewById<Button>(Resource.Id.btnUnjoinOK);
            btnUnjoinCancel = ContentView.FindViewById<Button>(Resource.Id.btnUnjoinCancel);

            TextView txtCloseUnjoinPopUp = ContentView.FindViewById<TextView>(Resource.Id.txtCloseUnjoinPopUp);
            txtCloseUnjoinPopUp.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            txtUnjoinWaitlist = ContentView.FindViewById<TextView>(Resource.Id.txtUnjoinWaitlist);
            txtUnjoinWaitlist.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

            btnUnjoinCancel.Click += btnUnjoinCancel_Click;
            btnUnjoinOK.Click += btnUnjoinOK_Click;
            // A null or empty room name falls back to the message without a name. For a room named
            // Table 1, the text reads "Do you want to unjoin 'Table 1' waiting list ?".
            if (roomName != null && roomName != "")
            {
                txtUnjoinWaitlist.Text = "Do you want to unjoin '" + roomName + "' waiting list ?";
            }
            else{
                txtUnjoinWaitlist.Text = "Do you want to unjoin waiting list ?";
            }
        }

        void btnUnjoinOK_Click(object sender, EventArgs e)
        {
            // The request is sent before closing. If CloseAction is unset, the popup stays open
            // after the request is sent.
            LobbyController.Current.SendUnjoinRequest(gcid);
            commonPopupWindow.CloseAction?.Invoke();
        }

        void btnUnjoinCancel_Click(object sender, EventArgs e)
        {
            commonPopupWindow.CloseAction?.Invoke();
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
