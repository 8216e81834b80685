/*
 * Shows a modal buy-in warning dialog whose message is rendered from HTML, and tracks at most one
 * instance in a static field. GetInstance is the entry point. It builds a new dialog when none is
 * tracked or when the caller's context differs from the stored one. Otherwise it replaces the text
 * of the tracked dialog and shows it again. OnDetachedFromWindow clears the static references
 * under the same lock, so the next call after a dismissal creates a fresh dialog.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MonoPoker.Utilities;
using Org.Json;
using static MonoPoker.Utilities.Utility;

namespace MonoPoker.Controllers.Popups
{
    public class AlertBoxForBuyInWarning : Dialog
    {
        private static AlertBoxForBuyInWarning currentState = null;
        private static readonly object padlock = new object();

        /// <summary>
        /// This field is static, so each constructor overwrites it. GetInstance compares the
        /// caller's context against it to decide whether the tracked dialog belongs to that caller.
        /// </summary>
        private static Android.Content.Context activity = null;
        string title, message;
        Android.Graphics.Typeface typefaceCalibri;

        TextView txtAlertMessage;

        public static AlertBoxForBuyInWarning GetInstance(Android.Content.Context mActivity, string title, string message)
        {
            lock (padlock)
            {
                if (currentState == null)
                {
                    currentState = new AlertBoxForBuyInWarning(mActivity, title, message);
                    currentState.Show();
                }
                else if (!activity.Equals(mActivity))
                {
                    // The caller has a different context, so a new dialog replaces the tracked one
                    // and the constructor stores the new context.
                    currentState = new AlertBoxForBuyInWarning(mActivity, title, message);
                    currentState.Show();
                }
                else
                {
                    // The caller has the same context, so the existing dialog is reused with a new
                    // message. This relies on OnCreate having already built its view.
                    currentState.SetMessages(title, message);
                    currentState.Show();
                }
                return currentState;
            }
        }

        public AlertBoxForBuyInWarning(Android.Content.Context activityL, string title, string message) : base(activityL)
        {
            activity = activityL;
            this.title = title;
            this.message = message;
        }

        [Obsolete]
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            typefaceCalibri = Utility.getCalibri(Context.ApplicationContext);
            // This must run before SetContentView, because Android rejects window feature requests
            // after content has been added.
            RequestWindowFeature((int)WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.BoxBuyInWarning);
            TextView closeAlert = FindViewById<TextView>(Resource.Id.btnCloseBuyPopup);
            closeAlert.Click += delegate {
                Dismiss();
            };
            closeAlert.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
            txtAlertMessage = FindViewById<TextView>(Resource.Id.messageTV);
            txtAlertMessage.SetText(Android.Text.Html.FromHtml(message), TextView.BufferType.Normal);
            txtAlertMessage.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
            // Back presses and taps outside do not close the dialog; the close label is the only
            // way out.
            SetCancelable(false);
            Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
        }

        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // Once this dialog leaves the screen, drop the shared references so its context can be freed.
            lock (padlock)
            {
                // The identity check keeps a newer dialog tracked when an older, replaced one
                // detaches later.
                if (currentState == this)
                {
                    currentState = null;
                }
                if (currentState == null)
                {
                    activity = null;
                }
            }
        }

        internal void SetMessages(string titleL, string messageL)
        {
            // The view is looked up again and given the font loaded in OnCreate. If OnCreate has
            // not run yet, there is no view to find.
            txtAlertMessage = FindViewById<TextView>(Resource.Id.messageTV);
            txtAlertMessage.SetText(Android.Text.Html.FromHtml(messageL), TextView.BufferType.Normal);
            txtAlertMessage.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
        }
    }
}
