// Stand-in for Android.Widget.RadioGroup, Android.Views.ContextThemeWrapper and the Android.Text.Format,
// Android.Media.Session and Android.Media.Audiofx namespaces of the Android platform (Mono.Android).
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>Radio buttons inside it are exclusive: checking one unchecks the others and raises CheckedChange.</summary>
    public class RadioGroup : LinearLayout
    {
        public interface IOnCheckedChangeListener { void OnCheckedChanged(RadioGroup group, int checkedId); }
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; } public int CheckedId { get; } }
        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(int w, int h, float weight) : base(w, h, weight) { }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
        }

        int checkedId = NoId;
        bool protect;
        IOnCheckedChangeListener listener;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public RadioGroup(Context context) : base(context) { Orientation = Orientation.Vertical; }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if ((attrs as AttributeSet)?.AndroidValue("orientation") == null) Orientation = Orientation.Vertical;
            int id = Android.Content.Res.Resources.Current.ResolveReference((attrs as AttributeSet)?.AndroidValue("checkedButton"));
            if (id != 0) checkedId = id;
        }
        protected RadioGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int CheckedRadioButtonId { get { return checkedId; } }
        public void SetOnCheckedChangeListener(IOnCheckedChangeListener l) { listener = l; }

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            if (child is RadioButton rb)
            {
                if (rb.Id == NoId) rb.Id = Android.Support.V4.View.ViewCompat.GenerateViewId();
                rb.GroupHook = ChildChanged;
                if (rb.Checked) { protect = true; if (checkedId != NoId && checkedId != rb.Id) SetCheckedStateForView(checkedId, false); protect = false; SetCheckedId(rb.Id); }
                else if (rb.Id == checkedId) { protect = true; rb.Checked = true; protect = false; }
            }
        }
        public override void OnViewRemoved(View child) { base.OnViewRemoved(child); if (child is RadioButton rb) rb.GroupHook = null; }

        void ChildChanged(CompoundButton button, bool isChecked)
        {
            if (protect) return;
            protect = true;
            if (checkedId != NoId && checkedId != button.Id) SetCheckedStateForView(checkedId, false);
            protect = false;
            if (isChecked) SetCheckedId(button.Id);
            else if (checkedId == button.Id) SetCheckedId(NoId);
        }

        /// <summary>Checks the button with this id (-1 clears the group).</summary>
        public void Check(int id)
        {
            if (id != NoId && id == checkedId) return;
            if (checkedId != NoId) { protect = true; SetCheckedStateForView(checkedId, false); protect = false; }
            if (id != NoId) { protect = true; SetCheckedStateForView(id, true); protect = false; }
            SetCheckedId(id);
        }
        public void ClearCheck() { Check(NoId); }

        void SetCheckedStateForView(int id, bool value)
        {
            var v = FindViewById(id) as RadioButton;
            if (v != null) v.Checked = value;
        }
        void SetCheckedId(int id)
        {
            if (checkedId == id) return;
            checkedId = id;
            listener?.OnCheckedChanged(this, id);
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent); }
    }
}

namespace Android.Views
{
    /// <summary>A context with its own theme (the theme id is kept).</summary>
    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { ThemeResId = themeResId; }
        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int ThemeResId { get; private set; }
        /// <summary>
        /// Only stores the id in this stub; Android also applies the theme to the context.
        /// </summary>
        public virtual void SetTheme(int resid) { ThemeResId = resid; }
    }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
        /// <summary>
        /// Always true in this stub, unlike Android, which reads the user's 12/24-hour setting.
        /// </summary>
        public static bool Is24HourFormat(Context context) { return true; }
        public static string Format(string inFormat, long inTimeInMillis)
        {
            var t = DateTimeOffset.FromUnixTimeMilliseconds(inTimeInMillis).ToLocalTime().DateTime;
            return t.ToString(inFormat.Replace("a", "tt").Replace("E", "ddd"), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
    public static class DateUtils
    {
        public const long SecondInMillis = 1000, MinuteInMillis = 60000, HourInMillis = 3600000, DayInMillis = 86400000, WeekInMillis = 604800000;
        public static bool IsToday(long when) { return DateTimeOffset.FromUnixTimeMilliseconds(when).ToLocalTime().Date == DateTime.Today; }
    }
}

namespace Android.Media.Session
{
    public class MediaSession : Java.Lang.Object
    {
        /// <summary>
        /// Context and tag are ignored and Release does nothing here, unlike Android, which creates
        /// and frees a system session.
        /// </summary>
        public MediaSession(Context context, string tag) { }
        public bool Active { get; set; }
        public void Release() { }
    }
}

namespace Android.Media.Audiofx
{
    public class AudioEffect : Java.Lang.Object
    {
        public bool Enabled { get; set; }
        public void Release() { }
    }
    public sealed class DynamicsProcessing : AudioEffect
    {
        /// <summary>
        /// The session id is ignored here, unlike Android, which attaches the effect to that
        /// session.
        /// </summary>
        public DynamicsProcessing(int audioSession) { }
    }
}

namespace Android.Media
{
    /// <summary>A media image (camera/codec frame); nothing produces one here.</summary>
    public abstract class Image : Java.Lang.Object
    {
        public abstract int Width { get; }
        public abstract int Height { get; }
        public abstract void Close();
    }
}

namespace Android.Support.V7.CardView { internal static class NamespacePlaceholder { } }
namespace Android.Support.Design.Button { internal static class NamespacePlaceholder { } }
namespace Android.Support.Graphics.Drawable.Animated { internal static class NamespacePlaceholder { } }
namespace AndroidX.VectorDrawable.Graphics.Drawable { internal static class NamespacePlaceholder { } }
