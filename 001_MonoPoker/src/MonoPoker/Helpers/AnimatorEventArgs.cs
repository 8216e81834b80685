/*
 * EventArgs that carries an Android Animator to event handlers.
 */
using System;
using Android.Animation;

namespace MonoPoker.Helpers
{
    public class AnimatorEventArgs : System.EventArgs
    {
        public Animator Animator { get; set; }
        public AnimatorEventArgs(Animator animation)
        {
            this.Animator = animation;
        }
    }
}
