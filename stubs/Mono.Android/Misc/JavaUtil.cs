// Stand-in for the java.util classes of the Android platform (Mono.Android's Java.Util namespace)
// that the code calls: Timer and TimerTask (a background timer thread, as in Java), Date, Locale
// (the stand-in device's locale is en_US); plus the
// Java.Util.Concurrent and Java.Util.Zip namespaces the code imports.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Java.Util
{
    /// <summary>java.util.Date: milliseconds since the Unix epoch.</summary>
    public class Date : Java.Lang.Object
    {
        public Date() : this(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) { }

        public Date(long date) { Time = date; }

        protected Date(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual long Time { get; set; }

        public override string ToString() => DateTimeOffset.FromUnixTimeMilliseconds(Time).ToString("ddd MMM dd HH:mm:ss 'UTC' yyyy");
    }

    /// <summary>java.util.Locale: a language and country.</summary>
    public sealed class Locale : Java.Lang.Object
    {
        public Locale(string language) : this(language, "") { }

        public Locale(string language, string country)
        {
            Language = (language ?? throw new Java.Lang.NullPointerException()).ToLowerInvariant();
            Country = (country ?? throw new Java.Lang.NullPointerException()).ToUpperInvariant();
        }

        /// <summary>The stand-in device's locale.</summary>
        public static Locale Default { get; } = new Locale("en", "US");

        public static Locale Us { get; } = new Locale("en", "US");
        public static Locale English { get; } = new Locale("en", "");

        public string Language { get; }
        public string Country { get; }

        /// <summary>The language's name, in English (the device's display language).</summary>
        public string DisplayLanguage
        {
            get
            {
                if (Language.Length == 0) return "";
                try
                {
                    return System.Globalization.CultureInfo.GetCultureInfo(Language).EnglishName;
                }
                catch (System.Globalization.CultureNotFoundException)
                {
                    return Language;
                }
            }
        }

        public override string ToString() => Country.Length == 0 ? Language : Language + "_" + Country;

        public override bool Equals(object obj) => obj is Locale l && l.Language == Language && l.Country == Country;

        public override int GetHashCode() => ToString().GetHashCode();
    }

    /// <summary>java.util.TimerTask: a task a Timer runs once or repeatedly.</summary>
    public abstract class TimerTask : Java.Lang.Object, Java.Lang.IRunnable
    {
        internal Timer owner;
        volatile bool cancelled;

        protected TimerTask() { }

        protected TimerTask(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract void Run();

        internal bool IsCancelled => cancelled;

        /// <summary>Cancels this task; true when that stopped a run that was still due.</summary>
        public virtual bool Cancel()
        {
            bool wasPending = !cancelled && owner != null;
            cancelled = true;
            owner?.Forget(this);
            return wasPending;
        }
    }

    /// <summary>
    /// java.util.Timer: runs its tasks one at a time on its own background thread (not the UI
    /// thread), after the given delay and, for Schedule(task, delay, period), again every period.
    /// </summary>
    public class Timer : Java.Lang.Object
    {
        readonly object gate = new object();
        readonly Dictionary<TimerTask, System.Threading.Timer> tasks = new Dictionary<TimerTask, System.Threading.Timer>();
        bool cancelled;

        public Timer() { }

        public Timer(bool isDaemon) { }

        public Timer(string name) { }

        public virtual void Schedule(TimerTask task, long delay) => Add(task, delay, Timeout.Infinite);

        public virtual void Schedule(TimerTask task, long delay, long period)
        {
            if (period <= 0) throw new Java.Lang.IllegalArgumentException("Non-positive period.");
            Add(task, delay, period);
        }

        public virtual void Schedule(TimerTask task, Date time) =>
            Add(task, Math.Max(0, time.Time - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()), Timeout.Infinite);

        public virtual void ScheduleAtFixedRate(TimerTask task, long delay, long period) => Schedule(task, delay, period);

        void Add(TimerTask task, long delay, long period)
        {
            if (delay < 0) throw new Java.Lang.IllegalArgumentException("Negative delay.");
            lock (gate)
            {
                if (cancelled) throw new Java.Lang.IllegalStateException("Timer already cancelled.");
                if (task.owner != null || task.IsCancelled) throw new Java.Lang.IllegalStateException("Task already scheduled or cancelled");
                task.owner = this;
                bool once = period == Timeout.Infinite;
                var t = new System.Threading.Timer(_ => Fire(task, once));
                tasks[task] = t;
                t.Change(delay, period);
            }
        }

        void Fire(TimerTask task, bool once)
        {
            lock (gate)
            {
                if (cancelled || task.IsCancelled || !tasks.ContainsKey(task)) return;
                // One timer thread: the tasks of one Timer never run at the same time.
                try
                {
                    task.Run();
                }
                catch (System.Exception e)
                {
                    // As in Java, an exception thrown by a task ends the timer's thread (here: the
                    // timer), not the process; it is reported on standard error.
                    System.Console.Error.WriteLine("Exception in thread \"Timer\" " + e);
                    CancelLocked();
                }
                finally
                {
                    if (once) ForgetLocked(task);
                }
            }
        }

        internal void Forget(TimerTask task)
        {
            lock (gate) ForgetLocked(task);
        }

        void ForgetLocked(TimerTask task)
        {
            if (tasks.TryGetValue(task, out var t))
            {
                t.Dispose();
                tasks.Remove(task);
            }
        }

        /// <summary>Ends the timer: no task scheduled on it runs any more.</summary>
        public virtual void Cancel()
        {
            lock (gate) CancelLocked();
        }

        void CancelLocked()
        {
            cancelled = true;
            foreach (var t in tasks.Values) t.Dispose();
            tasks.Clear();
        }

        public virtual int Purge()
        {
            lock (gate)
            {
                int n = 0;
                foreach (var task in new List<TimerTask>(tasks.Keys))
                    if (task.IsCancelled) { ForgetLocked(task); n++; }
                return n;
            }
        }
    }
}

namespace Java.Util.Concurrent
{
    /// <summary>
    /// java.util.concurrent.CountDownLatch. The code only imports it (a `using static` line); no
    /// member is called, so it has none beyond the constructor.
    /// </summary>
    public class CountDownLatch : Java.Lang.Object
    {
        public CountDownLatch(int count) { }
    }
}

namespace Java.Util.Zip
{
    /// <summary>java.util.zip.ZipEntry. The code only imports the namespace; no member is called.</summary>
    public class ZipEntry : Java.Lang.Object
    {
        public ZipEntry(string name) { }
    }
}
