using Android.Animation;
using Android.Content;
using System;

namespace MonoPoker.Helpers
{
    /// <summary>
    /// Animator listener that raises AnimationEnd when the animation ends. AnimationEnd is a
    /// field, so it can be set in an object initializer or added to with +=.
    /// </summary>
    public class AnimatorListener : Java.Lang.Object, Animator.IAnimatorListener
    {
        private readonly Context context;
        public EventHandler<AnimatorEventArgs> AnimationEnd;

        public AnimatorListener(Context context)
        {
            this.context = context;
        }

        public void OnAnimationCancel(Animator animation)
        {
        }

        public void OnAnimationEnd(Animator animation)
        {
            AnimationEnd?.Invoke(this, new AnimatorEventArgs(animation));
        }

        public void OnAnimationRepeat(Animator animation)
        {
        }

        public void OnAnimationStart(Animator animation)
        {
        }
    }
}
