/*
 * Clickable span for Android text that hands each tap to a Click action the caller sets.
 */
using System;
using Android.Content;

using Android.Text.Style;
using Android.Views;

namespace MonoPoker.Fragments.Cashier
{
    public class MyClickableSpan : ClickableSpan
    {
        public Action Click;
        private readonly Context context;
        public MyClickableSpan(Context context) {
            this.context = context;
        }

        public override void OnClick(View widget) {
            // A tap that arrives before Click is assigned is ignored rather than throwing.
            if (Click != null)
                Click();
        }
    }
}
