/*
 * Holds a seat number with its X/Y position, plus a clickable text span that forwards taps to an
 * assignable Click delegate.
 */
using System;
namespace MonoPoker.Fragments
{


    public class playerLocationXY
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int seatPos { get; set; }
    }

    public class ResponsebileGmaingClickableSpan : Android.Text.Style.ClickableSpan
    {
        public Action<Android.Views.View> Click;
        public override void OnClick(Android.Views.View widget)
        {
            Click?.Invoke(widget);
        }
    }
}
