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
    /// <summary>
    /// Hand-challenge toast in its own anchor layout, which ShowUI puts over the activity's
    /// content at Anchor and Dispose takes away again.
    /// </summary>
    public class CustomToast : HandChallengeToastPopUp
    {
        private readonly Activity activity;
        private readonly bool withAnimation;
        private Action<ToastStatus> onStatus;

        public TextView Text { get; }
        public RelativeLayout AnchorView { get; }
        public Point Anchor { get; set; } = new Point();

        public CustomToast(Activity activity, RelativeLayout anchorView, int config, bool withAnimation, Action<ToastStatus> onStatus)
            : base(activity, new int[] { 0, 0, ViewGroup.LayoutParams.WrapContent }, anchorView, config)
        {
            this.activity = activity;
            this.withAnimation = withAnimation;
            this.onStatus = onStatus;
            AnchorView = anchorView;
            // Looked up after the base constructor has set ContentView.
            Text = ContentView.FindViewById<TextView>(Resource.Id.txtMessage);
        }

        /// <summary>
        /// Shows the toast at Anchor (relative to the activity's content). ues is the user's
        /// enrollment state; the toast's text already offers ENROLL or JOIN by it.
        /// </summary>
        public void ShowUI(int ues)
        {
            try
            {
                ViewGroup content = activity.FindViewById<ViewGroup>(global::Android.Resource.Id.Content);
                // Without the activity's content view nothing is shown and no Start status is
                // sent.
                if (content == null)
                {
                    return;
                }
                // A null Anchor places the toast at the top-left corner of the content.
                var layoutParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                {
                    LeftMargin = Anchor != null ? Anchor.X : 0,
                    TopMargin = Anchor != null ? Anchor.Y : 0
                };
                // AnchorView must have no parent here. A second ShowUI before Dispose throws,
                // which is logged, and Start is not sent.
                content.AddView(AnchorView, layoutParams);
                ContentView.Visibility = ViewStates.Visible;
                if (withAnimation)
                {
                    // The toast starts 500 pixels to the right and slides into place over 400 ms.
                    ContentView.TranslationX = 500f;
                    ContentView.Animate().TranslationX(0f).SetDuration(400);
                }
                // Start is sent only after the view has been added.
                onStatus?.Invoke(ToastStatus.Start);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.HAND_CHALLENGE, ex, "CustomToast ShowUI");
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                (AnchorView?.Parent as ViewGroup)?.RemoveView(AnchorView);
                var status = onStatus;
                // The callback is cleared before it is called, so End is sent at most once even if
                // Dispose runs again.
                onStatus = null;
                status?.Invoke(ToastStatus.End);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.HAND_CHALLENGE, ex, "CustomToast Dispose");
            }
            // The base is disposed even when the removal or the callback threw.
            base.Dispose(disposing);
        }
    }
}
