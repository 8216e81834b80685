/*
 * Plays a sequence of image resources on an ImageView by having a Handler repost runAnimation
 * every 1000/fps milliseconds. The view is held weakly, and the loop ends when stop clears
 * mShouldRun or the view is gone. Otherwise it runs until the time counted on visible ticks
 * reaches endMilis, and then it calls OnAnimationStoppedListener. Nothing runs until start is
 * called.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace MonoPoker.Animations
{
    public class FramesSequenceAnimation
    {
        private int[] mFrames; 
        private int mIndex; 
        private bool mShouldRun; 
        private bool mIsRunning; 
        /// <summary>
        /// Held weakly so the pending Handler callbacks do not keep the view alive; each tick ends
        /// the loop once the target is collected.
        /// </summary>
        private System.WeakReference<ImageView> mSoftReferenceImageView; 

        private Handler mHandler;
        private int mDelayMillis;

        private int runningMilis;
        private int endMilis;

        public Action OnAnimationStoppedListener;
        public AnimationType animType;  
        public bool isFlipAnimation;

        public FramesSequenceAnimation(ImageView imageView, int[] frames, int fps, int endMilis, AnimationType animType)
        {
            mHandler = new Handler();
            mFrames = frames;
            // Starts at -1 so the first getNext returns frames[0]; the constructor has already
            // shown that frame, so it appears for two ticks.
            mIndex = -1;
            mSoftReferenceImageView = new System.WeakReference<ImageView>(imageView);
            mShouldRun = false;
            mIsRunning = false;
            // Integer division, so fps 24 gives 41 ms, and fps 0 throws DivideByZeroException.
            mDelayMillis = 1000 / fps;

            runningMilis = 0;
            this.endMilis = endMilis;
            this.animType = animType;
            isFlipAnimation = false;
            imageView.SetImageResource(mFrames[0]);
        }

        private int getNext()
        {
            mIndex++;
            if (mIndex >= mFrames.Length)
                mIndex = 0;
            return mFrames[mIndex];
        }

        public void start()
        {
            // If the loop is still pending after stop, setting the flag lets the existing chain go
            // on, so no second chain is posted.
            mShouldRun = true;
            if (mIsRunning)
                return;

            mHandler.Post(runAnimation);
        }

        private void runAnimation()
        {
            ImageView imageView;
            mSoftReferenceImageView.TryGetTarget(out imageView);

            if (!mShouldRun || imageView == null)
            {
                mIsRunning = false;
                return;
            }

            // runningMilis is never reset, so a start after the end time has passed stops at once
            // and fires the listener again.
            if (mShouldRun && runningMilis >= endMilis)
            {
                mIsRunning = false;
                if (OnAnimationStoppedListener != null)
                    OnAnimationStoppedListener();
                return;
            }

            // Rotation is applied only on the first tick of a run.
            if (!mIsRunning)
            {
                if(isFlipAnimation)
                    imageView.RotationY = 180;
                else
                    imageView.RotationY = 0;
                
                
            }

            mIsRunning = true;

            // The next tick is scheduled even while the view is hidden, so a hidden view keeps
            // polling without using up the time budget.
            mHandler.PostDelayed(runAnimation, mDelayMillis);

            if (imageView.IsShown)
            {
                int imageRes = getNext();
                if (imageRes > 0)
                    imageView.SetImageResource(imageRes);
                // With a 41 ms delay and an endMilis of 1000, the loop stops after 25 visible
                // ticks, since 25 × 41 = 1025.
                runningMilis += mDelayMillis;
            }
        }

        public void stop()
        {
            mShouldRun = false;
        }


    }
}
