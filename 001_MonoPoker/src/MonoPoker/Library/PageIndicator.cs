using System;
using Android.Support.V4.View;
using Android.Runtime;

namespace MonoPoker.Library
{
    /// <summary>
    /// Page indicator bound to a ViewPager; it also implements the page change listener itself.
    /// </summary>
    public interface PageIndicator : ViewPager.IOnPageChangeListener, IJavaObject, IDisposable
    {

        /// <summary>{@inheritDoc}</summary>
        void SetViewPager(ViewPager view);

        /// <summary>{@inheritDoc}</summary>
        void SetViewPager(ViewPager view, int initialPosition);

        /// <summary>{@inheritDoc}</summary>
        void SetCurrentItem(int item);

        /// <summary>
        ///     Support changes to ViewPager#setOnPageChangeListener Note, care must
        ///     be taken as CirclePageIndicator sets the page change listener
        ///     internally
        /// </summary>
        void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);

        /// <summary>{@inheritDoc}</summary>
        void NotifyDataSetChanged();
    }
}
