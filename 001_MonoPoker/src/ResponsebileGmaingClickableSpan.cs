using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;

public class ResponsebileGmaingClickableSpan : ClickableSpan
{
    public Action<View> Click;
    public override void OnClick(View widget)
    {
        // Click is optional; with no handler assigned, a tap on the span does nothing.
        if (Click != null)
        {
            Click(widget);
        }
    }
}
