/*
 * Builds a full-screen congratulations popup and places it in a CommonPopupWindow supplied by the
 * caller. The constructor does all the work. It inflates the layout, sets immersive display flags,
 * picks the image and heading from isMoney, and renders the message and optional sub-message as
 * HTML. It also wires the button to the window's CloseAction. Any exception during setup is logged
 * and swallowed, so a failure leaves a partly filled window rather than throwing to the caller.
 */
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;

namespace MonoPoker.Controllers.Popups
{
    public class ChallengesCongratsPopUp : Java.Lang.Object
    {
        Activity context;
        public Action btnPopUpClose;
        private WeakReference activity;
        private CommonPopupWindow commonPopupWindow;
        bool isMoney;
        string message;
        TextView txtChallengeMsg, txtCongrats,txtSubCongrats;
        Button btnNextChallenge;
        public View ContentView { get; }
        ImageView imgThumbsUp;




        public ChallengesCongratsPopUp(Activity activity, string message, CommonPopupWindow commonPopupWindow,bool isMoney, string handChallengeMsg = null)
        {
            try
            {
                this.commonPopupWindow = commonPopupWindow;
                this.isMoney = isMoney;
                // -1 is MATCH_PARENT, so the window spans the whole screen in both directions.
                commonPopupWindow.Width = -1;
                commonPopupWindow.Height = -1;
                this.message = message;
                ContentView = View.Inflate((Android.Content.Context)activity, Resource.Layout.ChallengesCongrats_Popup, null);
                commonPopupWindow.ContentView = ContentView;
                // Immersive sticky mode needs API level 19 or higher; on older devices the flags
                // are skipped and the system bars stay visible.
                if ((int)Build.VERSION.SdkInt >= 19)
                {
                    var uiOptions = (int)ContentView.SystemUiVisibility;
                    uiOptions |= (int)SystemUiFlags.LayoutStable; //256
                    uiOptions |= (int)SystemUiFlags.LayoutHideNavigation; //512
                    uiOptions |= (int)SystemUiFlags.LayoutFullscreen; //1024
                    uiOptions |= (int)SystemUiFlags.HideNavigation; //2
                    uiOptions |= (int)SystemUiFlags.Fullscreen; //4
                    uiOptions |= (int)SystemUiFlags.ImmersiveSticky; //4096
                    // OR-ing keeps any flags the view already had. The layout flags let content
                    // draw under the bars, the hide flags remove them, and the sticky flag hides
                    // them again after the user swipes them in.
                    ContentView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
                }

                LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                txtCongrats = ContentView.FindViewById<TextView>(Resource.Id.txtCongrats);
                txtChallengeMsg = ContentView.FindViewById<TextView>(Resource.Id.txtChallengeMsg);
                txtSubCongrats = ContentView.FindViewById<TextView>(Resource.Id.txtSubCongrats);
                // With no sub-message, txtSubCongrats keeps whatever visibility the layout gives
                // it.
                if (!string.IsNullOrEmpty(handChallengeMsg))
                {
                    txtSubCongrats.Visibility = ViewStates.Visible;
                    txtSubCongrats.Text = handChallengeMsg;
                    // This replaces the plain text set just above with the HTML-rendered version.
                    txtSubCongrats.SetText(Android.Text.Html.FromHtml(handChallengeMsg), TextView.BufferType.Normal);
                }
                btnNextChallenge = ContentView.FindViewById<Button>(Resource.Id.btnNextChallenge);
                imgThumbsUp = ContentView.FindViewById<ImageView>(Resource.Id.imgThumbsUp);
                // A money reward shows the congrats image with "Congratulations!"; anything else
                // shows the like image with "Well Done!".
                if (isMoney)
                {
                    imgThumbsUp.SetBackgroundResource(Resource.Drawable.challenge_congrats);
                    txtCongrats.Text = "Congratulations!";
                }
                else
                {
                    imgThumbsUp.SetBackgroundResource(Resource.Drawable.like);
                    txtCongrats.Text = "Well Done!";
                }
                txtChallengeMsg.Text = message;
                txtChallengeMsg.SetText(Android.Text.Html.FromHtml(message), TextView.BufferType.Normal);
                // Removing the handler before adding it keeps exactly one handler attached, even
                // if this runs more than once on the same button.
                btnNextChallenge.Click -= TxtPopUpRightHeader_Click;
                btnNextChallenge.Click += TxtPopUpRightHeader_Click;
                ContentView.LayoutParameters = layoutParams;
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY, ex, "ChallengesCongratsPopUp");
            }

        }

        private void TxtPopUpRightHeader_Click(object sender, EventArgs e)
        {
            // Closing is left to the window's CloseAction; if that is unset, a tap does nothing.
            commonPopupWindow.CloseAction?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
