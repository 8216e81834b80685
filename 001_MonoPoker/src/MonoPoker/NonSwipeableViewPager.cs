using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace MonoPoker
{
    /// <summary>
    /// ViewPager of the open tables whose swiping can be switched off (while a popup or an
    /// animation on the table needs the touches); pages still change through SetCurrentItem.
    /// </summary>
    public class NonSwipeableViewPager : ViewPager
    {
        private bool isPagingEnabled = true;

        public NonSwipeableViewPager(Context context) : base(context)
        {
        }

        public NonSwipeableViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetPagingEnabled(bool enabled)
        {
            isPagingEnabled = enabled;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return isPagingEnabled && base.OnTouchEvent(e);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return isPagingEnabled && base.OnInterceptTouchEvent(ev);
        }
    }
}
