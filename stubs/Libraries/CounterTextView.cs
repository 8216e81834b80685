// Stand-in for the CounterTextView component (namespace CounterTextView): TextViewCounter, a
// TextView that counts down whole seconds from Start, showing the seconds left, and raises Finish
// (on the UI thread) when it reaches zero; and CounterTextViewModel, the count's state, which
// outlives the view so another view can resume the same count.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace CounterTextView
{
    /// <summary>The state of one countdown: when it ends and whether it has ended.</summary>
    public class CounterTextViewModel
    {
        public CounterTextViewModel() { }

        public CounterTextViewModel(int seconds)
        {
            EndTimeUtc = DateTime.UtcNow.AddSeconds(Math.Max(0, seconds));
            CounterEnd = seconds <= 0;
        }

        /// <summary>When the count reaches zero.</summary>
        public DateTime EndTimeUtc { get; set; }

        /// <summary>True once the count has reached zero.</summary>
        public bool CounterEnd { get; set; }

        /// <summary>Whole seconds left (rounded up), 0 when ended.</summary>
        public int SecondsLeft
        {
            get
            {
                if (CounterEnd) return 0;
                double s = (EndTimeUtc - DateTime.UtcNow).TotalSeconds;
                return s <= 0 ? 0 : (int)Math.Ceiling(s);
            }
        }
    }

    /// <summary>A TextView showing a countdown in seconds.</summary>
    public class TextViewCounter : TextView
    {
        readonly Handler handler = new Handler(Looper.MainLooper);
        CounterTextViewModel model;
        Action tick;
        bool disposed;

        public TextViewCounter(Context context) : base(context) { }

        public TextViewCounter(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public TextViewCounter(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        /// <summary>Raised on the UI thread when the count reaches zero.</summary>
        public event Action Finish;

        /// <summary>Whether the view's screen is the visible one (set by its owner).</summary>
        public bool IsViewVisible { get; set; } = true;

        /// <summary>
        /// Setting starts a new count of that many seconds; reading gives the seconds left (0 when
        /// no count runs or it has ended).
        /// </summary>
        public int Start
        {
            get => model?.SecondsLeft ?? 0;
            set => CounterTextViewModel = new CounterTextViewModel(value);
        }

        /// <summary>The running count; setting one resumes it in this view.</summary>
        public CounterTextViewModel CounterTextViewModel
        {
            get => model;
            set
            {
                Stop();
                model = value;
                if (model != null && !disposed) Run();
            }
        }

        void Run()
        {
            var m = model;
            tick = null;
            Action step = null;
            step = () =>
            {
                if (disposed || model != m || tick != step) return;
                int left = m.SecondsLeft;
                Text = left.ToString(System.Globalization.CultureInfo.InvariantCulture);
                if (left <= 0)
                {
                    m.CounterEnd = true;
                    tick = null;
                    Finish?.Invoke();
                    return;
                }
                // Next tick when the shown number changes.
                double untilNext = (m.EndTimeUtc - DateTime.UtcNow).TotalMilliseconds - (left - 1) * 1000.0;
                handler.PostDelayed(step, Math.Max(1, (long)Math.Ceiling(untilNext)));
            };
            tick = step;
            step();
        }

        void Stop()
        {
            if (tick != null) handler.RemoveCallbacks(tick);
            tick = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                disposed = true;
                Stop();
            }
            base.Dispose(disposing);
        }
    }
}
