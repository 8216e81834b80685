/*
 * Animates a view's height open or shut. expand measures the view's natural height at its parent's
 * width and grows it from 1 px to that height. collapse shrinks it from its measured height to
 * zero and then hides it. The duration is the height in density-independent pixels, taken as
 * milliseconds.
 */
using Java.Interop;
using Android.Views.Animations;

namespace MonoPoker.Utilities
{
    class ViewAnimationUtils
    {
        public void expand(Android.Views.View v)
        {
            // Exactly at the parent's width with an Unspecified height makes the view report its
            // full content height for that width.
            v.Measure(Android.Views.View.MeasureSpec.MakeMeasureSpec(v.Parent.JavaCast<Android.Views.View>().Width, Android.Views.MeasureSpecMode.Exactly),
                           Android.Views.View.MeasureSpec.MakeMeasureSpec(0, Android.Views.MeasureSpecMode.Unspecified));
            int targetHeight = v.MeasuredHeight;
            // Height starts at 1 px before the view becomes visible, so the first frame shows it
            // nearly closed.
            v.LayoutParameters.Height = 1;
            v.Visibility = Android.Views.ViewStates.Visible;
            Animation a = new ExpandAnimation(v, targetHeight);
            // Example: 300 px at density 2 gives a 150 ms animation.
            a.Duration = (long)(int)(targetHeight / v.Context.Resources.DisplayMetrics.Density);
            v.StartAnimation(a);
        }

        public void collapse(Android.Views.View v)
        {
            int initialHeight = v.MeasuredHeight;
            Animation a = new CollapseAnimation(v, initialHeight);
            a.Duration = (long)(int)(initialHeight / v.Context.Resources.DisplayMetrics.Density);
            v.StartAnimation(a);
        }

        private class ExpandAnimation : Animation
        {
            private Android.Views.View v;
            int targetHeight;

            public ExpandAnimation(Android.Views.View _v, int _targetHeight)
            {
                 v = _v;
                 targetHeight = _targetHeight;
            }

            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                // On the final frame the height switches to WrapContent, so later content changes
                // can resize the view. Before that it is targetHeight scaled by progress: 0.5 of
                // 200 gives 100.
                v.LayoutParameters.Height = interpolatedTime == 1
                            ? Android.Views.ViewGroup.LayoutParams.WrapContent
                            : (int)(targetHeight * interpolatedTime);
                v.RequestLayout();
            }

            public override bool WillChangeBounds()
            {
                return true;
            }
        }
        private class CollapseAnimation : Animation
        {
            private Android.Views.View v;
            int initialHeight;

            public CollapseAnimation(Android.Views.View _v, int _initialHeight)
            {
                v = _v;
                initialHeight = _initialHeight;
            }

            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                // At the end the view is made Gone rather than set to height 0. Its layout height
                // keeps the last partial value from the previous frame.
                if (interpolatedTime == 1)
                {
                    v.Visibility = Android.Views.ViewStates.Gone;
                }
                else
                {
                    v.LayoutParameters.Height = initialHeight - (int)(initialHeight * interpolatedTime);
                    v.RequestLayout();
                }
            }

            public override bool WillChangeBounds()
            {
                return true;
            }
        }
    }
}
