// Stand-in for Android.Views (MotionEvent, KeyEvent, Window, IWindowManager, Display, ViewStub, IMenu, ViewPropertyAnimator),
// Android.Views.InputMethods and Android.Views.Accessibility of the Android platform (Mono.Android).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Runtime;

namespace Android.Views
{
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255 }

    public class MotionEvent : Java.Lang.Object
    {
        float x, y;
        public MotionEventActions Action { get; private set; }
        public MotionEventActions ActionMasked { get { return Action; } }
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }
        public float RawX { get; private set; }
        public float RawY { get; private set; }
        /// <summary>
        /// Always one pointer in this stub: every index passed to GetX, GetY or GetPointerId reads
        /// the single touch, unlike Android, which tracks each finger separately.
        /// </summary>
        public int PointerCount { get { return 1; } }
        public float GetX() { return x; }
        public float GetY() { return y; }
        public float GetX(int pointerIndex) { return x; }
        public float GetY(int pointerIndex) { return y; }
        public int GetPointerId(int index) { return 0; }
        public void SetLocation(float x, float y) { this.x = x; this.y = y; }
        public void Recycle() { }
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y, RawX = x, RawY = y };
        }
        public static MotionEvent Obtain(MotionEvent o) { return Obtain(o.DownTime, o.EventTime, o.Action, o.x, o.y, 0); }
    }

    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

    public enum Keycode
    {
        Unknown = 0, SoftLeft = 1, SoftRight = 2, Home = 3, Back = 4, Call = 5, Endcall = 6,
        Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13, Num7 = 14, Num8 = 15, Num9 = 16,
        Star = 17, Pound = 18, DpadUp = 19, DpadDown = 20, DpadLeft = 21, DpadRight = 22, DpadCenter = 23,
        VolumeUp = 24, VolumeDown = 25, Power = 26, Camera = 27, Clear = 28,
        A = 29, B = 30, C = 31, D = 32, E = 33, F = 34, G = 35, H = 36, I = 37, J = 38, K = 39, L = 40, M = 41, N = 42, O = 43,
        P = 44, Q = 45, R = 46, S = 47, T = 48, U = 49, V = 50, W = 51, X = 52, Y = 53, Z = 54,
        Comma = 55, Period = 56, Tab = 61, Space = 62, Enter = 66, Del = 67, Menu = 82, Search = 84, Escape = 111, ForwardDel = 112,
        NumpadEnter = 160,
    }

    public class KeyEvent : Java.Lang.Object
    {
        public interface ICallback { }
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; EventTime = DownTime = System.Environment.TickCount64; }
        public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat) : this(action, code) { DownTime = downTime; EventTime = eventTime; RepeatCount = repeat; }
        public KeyEventActions Action { get; private set; }
        public Keycode KeyCode { get; private set; }
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }
        public int RepeatCount { get; private set; }
        public int MetaState { get; set; }
        public bool IsCanceled { get; private set; }
        /// <summary>
        /// Always false in this stub, whereas Android reports true once the key is held long enough
        /// to set the long-press flag.
        /// </summary>
        public bool IsLongPress { get { return false; } }
        public bool IsTracking { get { return false; } }
        public void StartTracking() { }
        /// <summary>
        /// Only digits, letters, space and Enter map here, and letters are always lower case
        /// because MetaState is ignored. Android goes through the key character map, so Shift gives
        /// capitals and other keys give their characters.
        /// </summary>
        public int UnicodeChar
        {
            get
            {
                if (KeyCode >= Keycode.Num0 && KeyCode <= Keycode.Num9) return '0' + (KeyCode - Keycode.Num0);
                if (KeyCode >= Keycode.A && KeyCode <= Keycode.Z) return 'a' + (KeyCode - Keycode.A);
                if (KeyCode == Keycode.Space) return ' ';
                if (KeyCode == Keycode.Enter) return '\n';
                return 0;
            }
        }
        public char DisplayLabel { get { return char.ToUpperInvariant((char)UnicodeChar); } }
        public static int MaxKeyCode { get { return 288; } }
    }

    /// <summary>A window: flags, soft-input mode and background kept; DecorView is the root the content goes into.</summary>
    public class Window : Java.Lang.Object
    {
        public interface ICallback { }
        readonly Context context;
        Android.Widget.FrameLayout decor;
        public Window(Context context) { this.context = context; }
        public Context Context { get { return context; } }

        public View DecorView { get { return decor ?? (decor = new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content }); } }
        public View PeekDecorView() { return decor; }
        /// <summary>The content root (id android:content) that SetContentView fills.</summary>
        public ViewGroup ContentParent { get { return (ViewGroup)DecorView; } }
        public View CurrentFocus { get { return decor?.FindFocus(); } }
        public View FindViewById(int id) { return DecorView.FindViewById(id); }
        public T FindViewById<T>(int id) where T : View { return DecorView.FindViewById<T>(id); }

        public void SetContentView(View view)
        {
            var d = (ViewGroup)DecorView;
            d.RemoveAllViews();
            if (view != null) d.AddView(view, view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            Attach();
        }
        public void SetContentView(int layoutResID)
        {
            var d = (ViewGroup)DecorView;
            d.RemoveAllViews();
            LayoutInflater.From(context).Inflate(layoutResID, d, true);
            Attach();
        }
        public void SetContentView(View view, ViewGroup.LayoutParams lp) { if (view != null) view.LayoutParameters = lp; SetContentView(view); }
        /// <summary>The window's views count as on screen (layout passes, GlobalLayout, IsShown); SetContentView does it, the host may undo it.</summary>
        public void Attach() { View.SetAttached(DecorView, true); }
        public void Detach() { if (decor != null) View.SetAttached(decor, false); }
        public void AddContentView(View view, ViewGroup.LayoutParams lp) { ((ViewGroup)DecorView).AddView(view, lp); }

        public WindowManagerFlags Flags { get; private set; }
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public SoftInput SoftInputMode { get; private set; }
        public Drawable BackgroundDrawable { get; private set; }
        public int StatusBarColor { get; private set; }
        public int NavigationBarColor { get; private set; }
        public GravityFlags Gravity { get; private set; }
        public int LayoutWidth { get; private set; } = ViewGroup.LayoutParams.MatchParent;
        public int LayoutHeight { get; private set; } = ViewGroup.LayoutParams.MatchParent;
        public float DimAmount { get; private set; }
        public int WindowAnimations { get; private set; }
        public WindowFeatures Features { get; private set; }
        public IWindowManager WindowManager { get { return WindowManagerImpl.Instance; } }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { Flags = (Flags & ~mask) | (flags & mask); Attributes.Flags = Flags; }
        public void AddFlags(WindowManagerFlags flags) { SetFlags(flags, flags); }
        public void ClearFlags(WindowManagerFlags flags) { SetFlags(0, flags); }
        public void SetSoftInputMode(SoftInput mode) { SoftInputMode = mode; }
        public void SetBackgroundDrawable(Drawable d) { BackgroundDrawable = d; }
        public void SetBackgroundDrawableResource(int resId) { BackgroundDrawable = Android.Content.Res.Resources.Current.GetDrawable(resId); }
        public void SetStatusBarColor(Color c) { StatusBarColor = c; }
        public void SetNavigationBarColor(Color c) { NavigationBarColor = c; }
        public void SetGravity(GravityFlags g) { Gravity = g; Attributes.Gravity = g; }
        public void SetLayout(int width, int height) { LayoutWidth = width; LayoutHeight = height; Attributes.Width = width; Attributes.Height = height; }
        public void SetDimAmount(float amount) { DimAmount = amount; Attributes.DimAmount = amount; }
        public void SetWindowAnimations(int resId) { WindowAnimations = resId; }
        /// <summary>
        /// Always succeeds in this stub, whereas Android throws when a feature is requested after
        /// content has been added.
        /// </summary>
        public bool RequestFeature(WindowFeatures f) { Features |= f; return true; }
        public void SetType(WindowManagerTypes t) { Attributes.Type = t; }
        public void SetTitle(string t) { }
        public void SetElevation(float e) { }
        public void SetLayout(WindowManagerLayoutParams p) { Attributes = p; }
    }

    [Flags]
    public enum WindowManagerFlags
    {
        AllowLockWhileScreenOn = 1, DimBehind = 2, BlurBehind = 4, NotFocusable = 8, NotTouchable = 16, NotTouchModal = 32,
        TouchableWhenWaking = 64, KeepScreenOn = 128, LayoutInScreen = 256, LayoutNoLimits = 512, Fullscreen = 1024,
        ForceNotFullscreen = 2048, Dither = 4096, Secure = 8192, ScaleD = 16384, IgnoreCheekPresses = 32768,
        LayoutInsetDecor = 65536, AltFocusableIm = 131072, WatchOutsideTouch = 262144, ShowWhenLocked = 524288,
        ShowWallpaper = 1048576, TurnScreenOn = 2097152, DismissKeyguard = 4194304, SplitTouch = 8388608,
        HardwareAccelerated = 16777216, TranslucentStatus = 67108864, TranslucentNavigation = 134217728,
        DrawsSystemBarBackgrounds = int.MinValue,
    }
    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5,
        AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48,
    }
    public enum WindowManagerTypes { BaseApplication = 1, Application = 2, ApplicationPanel = 1000, SystemAlert = 2003, Toast = 2005, ApplicationOverlay = 2038 }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public WindowManagerLayoutParams(int w, int h) : base(w, h) { }
        public WindowManagerLayoutParams(WindowManagerTypes type) : base(MatchParent, MatchParent) { Type = type; }
        public WindowManagerLayoutParams(int w, int h, WindowManagerTypes type, WindowManagerFlags flags, Format format) : base(w, h) { Type = type; Flags = flags; Format = format; }
        public WindowManagerFlags Flags;
        public GravityFlags Gravity;
        public WindowManagerTypes Type;
        public Format Format;
        public SoftInput SoftInputMode;
        public int X, Y, WindowAnimations;
        public float DimAmount, Alpha = 1f, ScreenBrightness = -1f;
        public void CopyFrom(WindowManagerLayoutParams o) { Width = o.Width; Height = o.Height; Flags = o.Flags; Gravity = o.Gravity; X = o.X; Y = o.Y; DimAmount = o.DimAmount; Alpha = o.Alpha; }
    }

    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }
        void RemoveViewImmediate(View view);
    }

    /// <summary>The window manager: views added here are shown as overlays by the host.</summary>
    internal sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public static readonly WindowManagerImpl Instance = new WindowManagerImpl();
        public Display DefaultDisplay { get { return Display.Default; } }
        public void AddView(View view, ViewGroup.LayoutParams p) { view.LayoutParameters = p; Overlay.Show(view); }
        public void UpdateViewLayout(View view, ViewGroup.LayoutParams p) { view.LayoutParameters = p; view.RequestLayout(); }
        public void RemoveView(View view) { Overlay.Hide(view); }
        public void RemoveViewImmediate(View view) { Overlay.Hide(view); }
    }

    /// <summary>Service objects this half of the platform provides for Context.GetSystemService.</summary>
    internal static class ViewServices
    {
        public static object Get(Context context, string name)
        {
            switch (name)
            {
                case "layout_inflater": return LayoutInflater.From(context);
                case "window": return WindowManagerImpl.Instance;
                case "input_method": return Android.Views.InputMethods.InputMethodManager.Instance;
                case "audio": return Android.Media.AudioManager.Instance;
                default: return null;
            }
        }
    }

    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }

    public class Display : Java.Lang.Object
    {
        internal static readonly Display Default = new Display();
        public int DisplayId { get { return 0; } }
        public int Width { get { return Android.Content.Res.Resources.Current.DisplayMetrics.WidthPixels; } }
        public int Height { get { return Android.Content.Res.Resources.Current.DisplayMetrics.HeightPixels; } }
        /// <summary>
        /// Rotation is fixed at 0 and the refresh rate at 60 whatever the device reports, unlike
        /// Android.
        /// </summary>
        public SurfaceOrientation Rotation { get { return SurfaceOrientation.Rotation0; } }
        public SurfaceOrientation Orientation { get { return SurfaceOrientation.Rotation0; } }
        public float RefreshRate { get { return 60f; } }
        public void GetMetrics(DisplayMetrics outMetrics) { outMetrics.SetTo(Android.Content.Res.Resources.Current.DisplayMetrics); }
        public void GetRealMetrics(DisplayMetrics outMetrics) { GetMetrics(outMetrics); }
        public void GetSize(Point outSize) { outSize.Set(Width, Height); }
        public void GetRealSize(Point outSize) { GetSize(outSize); }
    }

    /// <summary>A placeholder that inflates its layout into its place when asked.</summary>
    public sealed class ViewStub : View
    {
        public ViewStub(Context context) : base(context) { Visibility = ViewStates.Gone; }
        public ViewStub(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var a = attrs as AttributeSet;
            LayoutResource = Android.Content.Res.Resources.Current.ResolveReference(a?.AndroidValue("layout"));
            InflatedId = Android.Content.Res.Resources.Current.ResolveReference(a?.AndroidValue("inflatedId"));
            if (InflatedId == 0) InflatedId = NoId;
            base.Visibility = ViewStates.Gone;
        }
        public int LayoutResource { get; set; }
        public int InflatedId { get; set; } = NoId;
        public LayoutInflater LayoutInflater { get; set; }
        public event EventHandler<InflateEventArgs> InflateEvent;
        public class InflateEventArgs : EventArgs { public InflateEventArgs(ViewStub s, View v) { Stub = s; Inflated = v; } public ViewStub Stub { get; } public View Inflated { get; } }
        View inflated;
        public View Inflate()
        {
            var p = Parent as ViewGroup;
            if (p == null) throw new Java.Lang.IllegalStateException("ViewStub must have a non-null ViewGroup viewParent");
            if (LayoutResource == 0) throw new Java.Lang.IllegalArgumentException("ViewStub must have a valid layoutResource");
            var v = (LayoutInflater ?? LayoutInflater.From(Context)).Inflate(LayoutResource, p, false);
            if (InflatedId != NoId) v.Id = InflatedId;
            int i = p.IndexOfChild(this);
            p.RemoveViewAt(i);
            if (LayoutParameters != null) p.AddView(v, i, LayoutParameters); else p.AddView(v, i);
            inflated = v;
            InflateEvent?.Invoke(this, new InflateEventArgs(this, v));
            return v;
        }
        public override ViewStates Visibility
        {
            get { return inflated != null ? inflated.Visibility : base.Visibility; }
            set { if (inflated != null) inflated.Visibility = value; else if (value != ViewStates.Gone) Inflate().Visibility = value; }
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string TitleFormatted { get; }
        bool IsVisible { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
    }
    public interface IMenu
    {
        IMenuItem FindItem(int id);
        int Size();
        IMenuItem GetItem(int index);
        void Clear();
    }
    public class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context c) { }
        /// <summary>
        /// Adds no items, unlike Android, which fills the menu from the resource.
        /// </summary>
        public void Inflate(int menuRes, IMenu menu) { }
    }

    /// <summary>view.Animate(): each property runs to its end value after the duration on the UI thread.</summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        readonly Dictionary<string, float> targets = new Dictionary<string, float>();
        long duration = 300, delay;
        Action startAction, endAction;
        Android.Animation.Animator.IAnimatorListener listener;
        int generation;
        internal ViewPropertyAnimator(View v) { view = v; }

        ViewPropertyAnimator Set(string p, float v) { targets[p] = v; Schedule(); return this; }
        public ViewPropertyAnimator Alpha(float v) { return Set("alpha", v); }
        public ViewPropertyAnimator AlphaBy(float v) { return Set("alpha", view.Alpha + v); }
        public ViewPropertyAnimator TranslationX(float v) { return Set("translationX", v); }
        public ViewPropertyAnimator TranslationY(float v) { return Set("translationY", v); }
        public ViewPropertyAnimator TranslationXBy(float v) { return Set("translationX", view.TranslationX + v); }
        public ViewPropertyAnimator TranslationYBy(float v) { return Set("translationY", view.TranslationY + v); }
        public ViewPropertyAnimator X(float v) { return Set("x", v); }
        public ViewPropertyAnimator Y(float v) { return Set("y", v); }
        public ViewPropertyAnimator XBy(float v) { return Set("x", view.X + v); }
        public ViewPropertyAnimator YBy(float v) { return Set("y", view.Y + v); }
        public ViewPropertyAnimator ScaleX(float v) { return Set("scaleX", v); }
        public ViewPropertyAnimator ScaleY(float v) { return Set("scaleY", v); }
        public ViewPropertyAnimator Rotation(float v) { return Set("rotation", v); }
        public ViewPropertyAnimator RotationBy(float v) { return Set("rotation", view.Rotation + v); }
        public ViewPropertyAnimator RotationX(float v) { return Set("rotationX", v); }
        public ViewPropertyAnimator RotationY(float v) { return Set("rotationY", v); }
        public ViewPropertyAnimator SetDuration(long ms) { duration = ms; return this; }
        public ViewPropertyAnimator SetStartDelay(long ms) { delay = ms; return this; }
        public ViewPropertyAnimator SetInterpolator(Android.Animation.ITimeInterpolator i) { return this; }
        public ViewPropertyAnimator SetListener(Android.Animation.Animator.IAnimatorListener l) { listener = l; return this; }
        public ViewPropertyAnimator WithEndAction(Action a) { endAction = a; return this; }
        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable r) { endAction = r.Run; return this; }
        public ViewPropertyAnimator WithStartAction(Action a) { startAction = a; return this; }
        public ViewPropertyAnimator WithLayer() { return this; }
        public long Duration { get { return duration; } }
        public void Start() { Schedule(); }
        public void Cancel() { generation++; targets.Clear(); }

        bool scheduled;
        /// <summary>
        /// Properties jump to their end values after delay plus duration instead of moving through
        /// the values in between, and any interpolator is ignored.
        /// </summary>
        void Schedule()
        {
            if (scheduled) return;
            scheduled = true;
            int gen = generation;
            UiThread.Post(() =>
            {
                scheduled = false;
                if (gen != generation) return;
                var sa = startAction; startAction = null; sa?.Invoke();
                // Listeners receive null for the animator, where Android passes the running
                // animation.
                listener?.OnAnimationStart(null);
                var t = new Dictionary<string, float>(targets);
                targets.Clear();
                var ea = endAction; endAction = null;
                var l = listener;
                UiThread.Post(() =>
                {
                    if (gen != generation) return;
                    foreach (var kv in t) Android.Animation.PropertySetter.Set(view, kv.Key, kv.Value);
                    l?.OnAnimationEnd(null);
                    ea?.Invoke();
                }, delay + duration);
            }, 0);
        }
    }
}

namespace Android.Views.InputMethods
{
    [Flags] public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
    [Flags] public enum ShowFlags { Implicit = 1, Forced = 2 }
    [Flags] public enum ShowSoftInputFlags { None = 0, Implicit = 1, Forced = 2 }
    [Flags]
    public enum ImeAction
    {
        ImeNull = 0, Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeMaskAction = 255,
    }
    [Flags] public enum ImeFlags { NoFullscreen = 33554432, NoExtractUi = 268435456, NavigateNext = 134217728, NoEnterAction = 1073741824 }

    /// <summary>The soft keyboard: whether it is shown, and for which view.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();
        // one keyboard per device, whichever manager object the app holds
        static bool shown;
        static View served;
        public bool IsSoftInputShown { get { return shown; } private set { shown = value; } }
        public View ServedView { get { return served; } private set { served = value; } }
        public bool IsActive { get { return ServedView != null; } }
        public bool IsActiveFor(View v) { return ServedView == v; }
        public bool IsAcceptingText { get { return IsSoftInputShown; } }
        public bool ShowSoftInput(View view, ShowFlags flags) { if (view == null) return false; ServedView = view; IsSoftInputShown = true; return true; }
        public bool ShowSoftInput(View view, ShowSoftInputFlags flags) { return ShowSoftInput(view, (ShowFlags)(int)flags); }
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            if (windowToken == null || !IsSoftInputShown) return false;
            IsSoftInputShown = false;
            return true;
        }
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { IsSoftInputShown = !IsSoftInputShown; }
        public void ToggleSoftInputFromWindow(IBinder windowToken, ShowFlags showFlags, HideSoftInputFlags hideFlags) { IsSoftInputShown = !IsSoftInputShown; }
        public void RestartInput(View view) { }
    }

    public class EditorInfo : Java.Lang.Object
    {
        public ImeAction ImeOptions;
        public Android.Text.InputTypes InputType;
    }
}

namespace Android.Views.Accessibility
{
    public enum Action { Focus = 1, ClearFocus = 2, Select = 4, ClearSelection = 8, Click = 16, LongClick = 32 }
    public class AccessibilityManager : Java.Lang.Object
    {
        /// <summary>
        /// Always off in this stub, whatever the device's accessibility settings.
        /// </summary>
        public bool IsEnabled { get { return false; } }
        public bool IsTouchExplorationEnabled { get { return false; } }
    }
}
