// Stand-in for Android.Views (View, ViewGroup, their layout params, events and listener interfaces) of the Android
// platform (Mono.Android). Views keep their state and raise their events when the device performs them; a simple
// layout pass gives them sizes (fixed 1080x1920 screen).
//
// What the device stand-in uses to act as a person would (beyond the Android API itself):
//   View.Tap() (a touch: touch listeners, then a click if enabled and clickable), EditText.Type(text),
//   TextView.OnEditorAction(ImeAction), AdapterView.PerformItemClick(position) (ListView/GridView rows, Spinner pick,
//   ExpandableListView rows), RecyclerView.PerformItemClick(position), SeekBar.Drag(progress), NumberPicker.Pick(value),
//   ViewPager.Swipe(forward), SwipeRefreshLayout.PullToRefresh(), Toolbar.PerformNavigationClick(),
//   WebView.Navigate/OpenWindow/FailLoad/CallJavascriptInterface/JsConfirm/JsAlert/StartDownload,
//   ClickableSpans via ((SpannedBase)textView.TextFormatted).GetSpans<ClickableSpan>(0, n).
// What it reads: TextView.DisplayedText, ImageView.ImageResourceId, View.BackgroundResourceId, Resources.NameOf(id),
//   Toast.Text, Snackbar.Text/View, PopupWindow.ContentView, ViewPager.CurrentPageView; Android.App.Host.Overlays holds
//   the shown Toasts, PopupWindows, Snackbars and views added through the window manager.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Runtime;
using Android.Views.Animations;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, AxisSpecified = 1, AxisPullBefore = 2, AxisPullAfter = 4, AxisClip = 8,
        CenterHorizontal = 1, Left = 3, Right = 5, FillHorizontal = 7, ClipHorizontal = 8,
        CenterVertical = 16, Top = 48, Bottom = 80, FillVertical = 112, ClipVertical = 128,
        Center = 17, Fill = 119, RelativeLayoutDirection = 8388608,
        Start = 8388611, End = 8388613, HorizontalGravityMask = 7, VerticalGravityMask = 112,
    }
    public static class Gravity
    {
        public const int NoGravity = 0, Center = 17, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1, Start = 8388611, End = 8388613;
    }

    [Flags]
    public enum SystemUiFlags
    {
        Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LayoutStable = 256, LayoutHideNavigation = 512,
        LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096, LightStatusBar = 8192,
    }
    [Flags] public enum StatusBarVisibility { Visible = 0, Hidden = 1 }
    public enum LayerType { None = 0, Software = 1, Hardware = 2 }
    public enum ViewFocusability { NotFocusable = 0, Focusable = 1, FocusableAuto = 16 }
    public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }
    public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }
    public enum DescendantFocusability { BeforeDescendants = 131072, AfterDescendants = 262144, BlockDescendants = 393216 }
    public enum FocusSearchDirection { Backward = 1, Forward = 2, Left = 17, Up = 33, Right = 66, Down = 130 }
    public enum ScrollbarStyles { InsideOverlay = 0, InsideInset = 16777216, OutsideOverlay = 33554432, OutsideInset = 50331648 }
    public enum OverScrollMode { Always = 0, IfContentScrolls = 1, Never = 2 }
    public enum ImportantForAccessibility { Auto = 0, Yes = 1, No = 2, NoHideDescendants = 4 }
    public enum MeasureSpecMode { Unspecified = 0, AtMost = int.MinValue, Exactly = 1073741824 }
    public enum FeedbackConstants { LongPress = 0, VirtualKey = 1, KeyboardTap = 3 }
    public enum SoundEffects { Click = 0 }
    [Flags] public enum WindowFeatures { OptionsPanel = 0, NoTitle = 1, Progress = 2, ActionBar = 8, ActionBarOverlay = 9, ContentTransitions = 12 }

    public interface IViewParent : Android.Runtime.IJavaObject
    {
        IViewParent Parent { get; }
        void RequestLayout();
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
        void BringChildToFront(View child);
    }
    public interface IViewManager
    {
        void AddView(View view, ViewGroup.LayoutParams @params);
        void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
    }

    public partial class View : Java.Lang.Object, Drawable.ICallback, KeyEvent.ICallback
    {
        // ---- listener interfaces (Java style) ----
        public interface IOnClickListener { void OnClick(View v); }
        public interface IOnLongClickListener { bool OnLongClick(View v); }
        public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }
        public interface IOnFocusChangeListener { void OnFocusChange(View v, bool hasFocus); }
        public interface IOnKeyListener { bool OnKey(View v, Keycode keyCode, KeyEvent e); }
        public interface IOnLayoutChangeListener { void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom); }
        public interface IOnSystemUiVisibilityChangeListener { void OnSystemUiVisibilityChange(StatusBarVisibility visibility); }
        public interface IOnScrollChangeListener { void OnScrollChange(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY); }
        public interface IOnAttachStateChangeListener { void OnViewAttachedToWindow(View v); void OnViewDetachedFromWindow(View v); }

        // ---- event args ----
        public class LongClickEventArgs : EventArgs { public LongClickEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
        public class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; private set; } }
        public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; private set; } }
        public class KeyEventArgs : EventArgs { public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; } public bool Handled { get; set; } public Keycode KeyCode { get; private set; } public KeyEvent Event { get; private set; } }
        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int l, int t, int r, int b, int ol, int ot, int or, int ob) { Left = l; Top = t; Right = r; Bottom = b; OldLeft = ol; OldTop = ot; OldRight = or; OldBottom = ob; }
            public int Left { get; } public int Top { get; } public int Right { get; } public int Bottom { get; }
            public int OldLeft { get; } public int OldTop { get; } public int OldRight { get; } public int OldBottom { get; }
        }
        public class SystemUiVisibilityChangeEventArgs : EventArgs { public SystemUiVisibilityChangeEventArgs(StatusBarVisibility v) { Visibility = v; } public StatusBarVisibility Visibility { get; private set; } }
        public class ScrollChangeEventArgs : EventArgs
        {
            public ScrollChangeEventArgs(int x, int y, int ox, int oy) { ScrollX = x; ScrollY = y; OldScrollX = ox; OldScrollY = oy; }
            public int ScrollX { get; } public int ScrollY { get; } public int OldScrollX { get; } public int OldScrollY { get; }
        }
        public class ViewAttachedToWindowEventArgs : EventArgs { public ViewAttachedToWindowEventArgs(View v) { AttachedView = v; } public View AttachedView { get; } }
        public class ViewDetachedFromWindowEventArgs : EventArgs { public ViewDetachedFromWindowEventArgs(View v) { DetachedView = v; } public View DetachedView { get; } }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) { return (size & 0x3fffffff) | (int)mode; }
            public static int GetSize(int spec) { return spec & 0x3fffffff; }
            public static MeasureSpecMode GetMode(int spec) { return (MeasureSpecMode)(spec & unchecked((int)0xc0000000)); }
        }

        public const int NoId = -1;
        public static readonly int[] EmptyStateSet = new int[0];

        // ---- state ----
        Context context;
        int id = NoId;
        Java.Lang.Object tag;
        Dictionary<int, Java.Lang.Object> keyedTags;
        ViewStates visibility = ViewStates.Visible;
        bool enabled = true, selected, activated, pressed, focused, clickable, longClickable;
        float alpha = 1f;
        IOnClickListener clickListener;
        IOnLongClickListener longClickListener;
        IOnTouchListener touchListener;
        IOnFocusChangeListener focusListener;
        IOnKeyListener keyListener;
        readonly List<IOnLayoutChangeListener> layoutListeners = new List<IOnLayoutChangeListener>();
        IOnSystemUiVisibilityChangeListener uiVisibilityListener;
        IOnScrollChangeListener scrollChangeListener;
        ViewTreeObserver ownObserver;
        ViewGroup.LayoutParams layoutParams;
        internal IViewParent parent;
        Drawable background;
        int left, top, right, bottom, measuredWidth, measuredHeight;
        bool attached;

        public View(Context context) { this.context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { ApplyViewAttributes(attrs); }
        /// <summary>
        /// Both style constructors here ignore defStyleAttr and defStyleRes and read only the XML
        /// attributes. On Android those arguments supply default attribute values from the theme
        /// and style.
        /// </summary>
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get { return context; } }
        public Android.Content.Res.Resources Resources { get { return Android.Content.Res.Resources.Current; } }

        /// <summary>Reads the attributes every view takes (id, tag, visibility, enabled, background, alpha, padding ...).</summary>
        void ApplyViewAttributes(IAttributeSet attrs)
        {
            var a = attrs as AttributeSet;
            if (a == null) return;
            var res = Android.Content.Res.Resources.Current;
            string v;
            if ((v = a.AndroidValue("id")) != null) { int rid = res.ResolveReference(v); if (rid != 0) id = rid; }
            if ((v = a.AndroidValue("tag")) != null) tag = ViewAttr.Text(v);
            if ((v = a.AndroidValue("visibility")) != null) visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if ((v = a.AndroidValue("enabled")) != null) enabled = v != "false";
            if ((v = a.AndroidValue("clickable")) != null) clickable = v == "true";
            if ((v = a.AndroidValue("longClickable")) != null) longClickable = v == "true";
            if ((v = a.AndroidValue("selected")) != null) selected = v == "true";
            if ((v = a.AndroidValue("focusable")) != null) Focusable = v == "true";
            if ((v = a.AndroidValue("focusableInTouchMode")) != null) FocusableInTouchMode = v == "true";
            if ((v = a.AndroidValue("alpha")) != null) float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out alpha);
            if ((v = a.AndroidValue("background")) != null) background = ViewAttr.Drawable(v);
            if ((v = a.AndroidValue("contentDescription")) != null) ContentDescription = ViewAttr.Text(v);
            int p;
            if ((v = a.AndroidValue("padding")) != null) { p = ViewAttr.Px(v); PaddingLeft = PaddingTop = PaddingRight = PaddingBottom = p; }
            if ((v = a.AndroidValue("paddingLeft") ?? a.AndroidValue("paddingStart")) != null) PaddingLeft = ViewAttr.Px(v);
            if ((v = a.AndroidValue("paddingRight") ?? a.AndroidValue("paddingEnd")) != null) PaddingRight = ViewAttr.Px(v);
            if ((v = a.AndroidValue("paddingTop")) != null) PaddingTop = ViewAttr.Px(v);
            if ((v = a.AndroidValue("paddingBottom")) != null) PaddingBottom = ViewAttr.Px(v);
        }

        // ---- identity ----
        public virtual int Id { get { return id; } set { id = value; } }
        public virtual Java.Lang.Object Tag { get { return tag; } set { tag = value; } }
        /// <summary>
        /// Any int key is accepted here. Android throws IllegalArgumentException unless the key is
        /// an application resource id.
        /// </summary>
        public void SetTag(int key, Java.Lang.Object value) { (keyedTags ?? (keyedTags = new Dictionary<int, Java.Lang.Object>()))[key] = value; }
        public Java.Lang.Object GetTag(int key) { Java.Lang.Object v = null; keyedTags?.TryGetValue(key, out v); return v; }
        public string ContentDescription { get; set; }
        public Java.Lang.ICharSequence ContentDescriptionFormatted { get { return ContentDescription == null ? null : new Java.Lang.String(ContentDescription); } set { ContentDescription = value?.ToString(); } }

        // ---- visibility & state ----
        public virtual ViewStates Visibility
        {
            get { return visibility; }
            set { if (visibility == value) return; visibility = value; OnVisibilityChanged(this, value); RequestLayout(); }
        }
        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility) { }
        public bool IsShown
        {
            get
            {
                View v = this;
                while (v != null) { if (v.visibility != ViewStates.Visible) return false; v = v.parent as View; }
                return attached;
            }
        }
        public virtual bool Enabled { get { return enabled; } set { enabled = value; RefreshDrawableState(); } }
        public virtual bool Selected { get { return selected; } set { selected = value; if (this is ViewGroup g) foreach (var c in g.Children) c.Selected = value; } }
        public virtual bool Activated { get { return activated; } set { activated = value; } }
        public virtual bool Pressed { get { return pressed; } set { pressed = value; } }
        public bool Clickable { get { return clickable; } set { clickable = value; } }
        public bool LongClickable { get { return longClickable; } set { longClickable = value; } }
        public bool Focusable { get; set; }
        public void SetFocusable(bool focusable) { Focusable = focusable; }
        public void SetFocusable(ViewFocusability focusable) { Focusable = focusable != ViewFocusability.NotFocusable; }
        public void SetFocusableInTouchMode(bool b) { FocusableInTouchMode = b; }
        public void SetClickable(bool b) { Clickable = b; }
        public bool FocusableInTouchMode { get; set; }
        public bool IsFocused { get { return focused; } }
        public virtual bool HasFocus { get { return focused || (this is ViewGroup g && g.Children.Any(c => c.HasFocus)); } }
        public bool IsClickable { get { return clickable; } }
        public bool IsEnabled { get { return enabled; } }
        public bool IsSelected { get { return selected; } }
        public bool HapticFeedbackEnabled { get; set; } = true;
        public bool SoundEffectsEnabled { get; set; } = true;
        public bool KeepScreenOn { get; set; }
        public bool DrawingCacheEnabled { get; set; }
        public bool VerticalScrollBarEnabled { get; set; } = true;
        public bool HorizontalScrollBarEnabled { get; set; } = true;
        public bool ScrollbarFadingEnabled { get; set; } = true;
        public bool NestedScrollingEnabled { get; set; }
        public bool SaveEnabled { get; set; } = true;
        public bool WillNotDraw { get; set; }
        public bool IsInTouchMode { get { return true; } }
        public virtual bool IsInEditMode { get { return false; } }
        public bool IsAttachedToWindow { get { return attached; } }
        /// <summary>
        /// True as soon as the view is attached, even before a layout pass has run. On Android it
        /// becomes true only after the view's first layout.
        /// </summary>
        public bool IsLaidOut { get { return attached; } }
        public bool IsHardwareAccelerated { get { return false; } }
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public OverScrollMode OverScrollMode { get; set; }
        public LayoutDirection LayoutDirection { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public ImportantForAccessibility ImportantForAccessibility { get; set; }
        public LayerType LayerType { get; private set; }
        public void SetLayerType(LayerType type, Paint paint) { LayerType = type; }
        public int[] GetDrawableState() { var s = new List<int>(); if (enabled) s.Add(Android.Resource.Attribute.StateEnabled); if (selected) s.Add(Android.Resource.Attribute.StateSelected); if (pressed) s.Add(Android.Resource.Attribute.StatePressed); return s.ToArray(); }
        public virtual void RefreshDrawableState() { }
        protected virtual void DrawableStateChanged() { }
        public void SetWillNotDraw(bool b) { WillNotDraw = b; }

        // ---- geometry ----
        public virtual float Alpha { get { return alpha; } set { alpha = value; } }
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float TranslationZ { get; set; }
        public float Elevation { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float Rotation { get; set; }
        public float RotationX { get; set; }
        public float RotationY { get; set; }
        public float PivotX { get; set; }
        public float PivotY { get; set; }
        public float CameraDistance { get; set; }
        public void SetCameraDistance(float d) { CameraDistance = d; }
        public float GetX() { return X; }
        public float GetY() { return Y; }
        public void SetX(float x) { X = x; }
        public void SetY(float y) { Y = y; }
        public float X { get { return left + TranslationX; } set { TranslationX = value - left; } }
        public float Y { get { return top + TranslationY; } set { TranslationY = value - top; } }
        public float Z { get { return Elevation + TranslationZ; } set { TranslationZ = value - Elevation; } }
        public int Left { get { return left; } set { left = value; } }
        public int Top { get { return top; } set { top = value; } }
        public int Right { get { return right; } set { right = value; } }
        public int Bottom { get { return bottom; } set { bottom = value; } }
        public int Width { get { return right - left; } }
        public int Height { get { return bottom - top; } }
        public int MeasuredWidth { get { return measuredWidth; } }
        public int MeasuredHeight { get { return measuredHeight; } }
        /// <summary>
        /// No measured-state bits are set in this stub. On Android the high bits can carry
        /// MEASURED_STATE_TOO_SMALL.
        /// </summary>
        public int MeasuredWidthAndState { get { return measuredWidth; } }
        public int MeasuredHeightAndState { get { return measuredHeight; } }
        public int MinimumWidth { get; set; }
        public int MinimumHeight { get; set; }
        public void SetMinimumWidth(int w) { MinimumWidth = w; }
        public void SetMinimumHeight(int h) { MinimumHeight = h; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public int PaddingStart { get { return PaddingLeft; } }
        public int PaddingEnd { get { return PaddingRight; } }
        public virtual void SetPadding(int l, int t, int r, int b) { PaddingLeft = l; PaddingTop = t; PaddingRight = r; PaddingBottom = b; RequestLayout(); }
        public void SetPaddingRelative(int s, int t, int e, int b) { SetPadding(s, t, e, b); }
        public int ScrollX { get; set; }
        public int ScrollY { get; set; }
        public virtual void ScrollTo(int x, int y)
        {
            int ox = ScrollX, oy = ScrollY;
            ScrollX = x; ScrollY = y;
            if (ox != x || oy != y) OnScrollChanged(x, y, ox, oy);
        }
        public virtual void ScrollBy(int x, int y) { ScrollTo(ScrollX + x, ScrollY + y); }
        protected virtual void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            ScrollChange?.Invoke(this, new ScrollChangeEventArgs(l, t, oldl, oldt));
            scrollChangeListener?.OnScrollChange(this, l, t, oldl, oldt);
            ownObserver?.DispatchScrollChanged();
        }

        public virtual ViewGroup.LayoutParams LayoutParameters
        {
            get { return layoutParams; }
            set { layoutParams = value; RequestLayout(); }
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { OnMeasure(widthMeasureSpec, heightMeasureSpec); }
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(Math.Max(MinimumWidth, ContentWidth() + PaddingLeft + PaddingRight), widthMeasureSpec),
                                 GetDefaultSize(Math.Max(MinimumHeight, ContentHeight() + PaddingTop + PaddingBottom), heightMeasureSpec));
        }
        /// <summary>The size of what the view shows, used for wrap_content.</summary>
        internal virtual int ContentWidth() { return background is BitmapDrawable b && b.Bitmap != null ? b.Bitmap.Width : 0; }
        internal virtual int ContentHeight() { return background is BitmapDrawable b && b.Bitmap != null ? b.Bitmap.Height : 0; }
        /// <summary>
        /// Under AtMost this returns the smaller of the wanted size and the spec size, as Android's
        /// ResolveSize does. Android's GetDefaultSize returns the spec size for AtMost. For
        /// example, size 100 under AtMost 500 gives 100 here and 500 on Android.
        /// </summary>
        public static int GetDefaultSize(int size, int measureSpec)
        {
            switch (MeasureSpec.GetMode(measureSpec))
            {
                case MeasureSpecMode.Exactly: return MeasureSpec.GetSize(measureSpec);
                case MeasureSpecMode.AtMost: return Math.Min(size, MeasureSpec.GetSize(measureSpec));
                default: return size;
            }
        }
        public static int ResolveSize(int size, int measureSpec) { return GetDefaultSize(size, measureSpec); }
        protected void SetMeasuredDimension(int w, int h) { measuredWidth = w; measuredHeight = h; }

        public void Layout(int l, int t, int r, int b)
        {
            int ol = left, ot = top, or = right, ob = bottom;
            left = l; top = t; right = r; bottom = b;
            bool changed = ol != l || ot != t || or != r || ob != b;
            OnLayout(changed, l, t, r, b);
            if (changed)
            {
                if (r - l != or - ol || b - t != ob - ot) OnSizeChanged(r - l, b - t, or - ol, ob - ot);
                LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, ol, ot, or, ob));
                foreach (var x in layoutListeners.ToArray()) x.OnLayoutChange(this, l, t, r, b, ol, ot, or, ob);
            }
        }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        public virtual void RequestLayout() { CheckThread(); LayoutPass.Schedule(this); }
        public void ForceLayout() { }
        public virtual void Invalidate() { CheckThread(); }
        /// <summary>As on a device, a view that is on screen may only be changed from the UI thread.</summary>
        void CheckThread()
        {
            if (attached && !Android.OS.Looper.IsUiThread)
                throw new CalledFromWrongThreadException("Only the original thread that created a view hierarchy can touch its views.");
        }
        public void Invalidate(Rect r) { }
        public void PostInvalidate() { }
        public void PostInvalidateDelayed(long ms) { }
        public void InvalidateDrawable(Drawable d) { }

        public virtual void Draw(Canvas canvas) { background?.Draw(canvas); OnDraw(canvas); DispatchDraw(canvas); }
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void DispatchDraw(Canvas canvas) { }

        public void GetLocationOnScreen(int[] location) { GetLocationInWindow(location); }
        public void GetLocationInWindow(int[] location)
        {
            float x = 0, y = 0;
            View v = this;
            while (v != null) { x += v.X - v.ScrollX * (v == this ? 0 : 1); y += v.Y - v.ScrollY * (v == this ? 0 : 1); v = v.parent as View; }
            if (location != null && location.Length >= 2) { location[0] = (int)x; location[1] = (int)y; }
        }
        /// <summary>
        /// The rect is the view's own bounds in window coordinates, not clipped by its parents. On
        /// Android it is intersected with each ancestor's visible area, so a partly scrolled-off
        /// child reports a smaller rect there.
        /// </summary>
        public bool GetGlobalVisibleRect(Rect r)
        {
            var loc = new int[2];
            GetLocationInWindow(loc);
            r?.Set(loc[0], loc[1], loc[0] + Width, loc[1] + Height);
            return IsShown && Width > 0 && Height > 0;
        }
        public bool GetGlobalVisibleRect(Rect r, Point offset) { return GetGlobalVisibleRect(r); }
        public bool GetLocalVisibleRect(Rect r) { r?.Set(0, 0, Width, Height); return IsShown; }
        public void GetHitRect(Rect r) { r.Set(left, top, right, bottom); }
        public void GetDrawingRect(Rect r) { r.Set(ScrollX, ScrollY, ScrollX + Width, ScrollY + Height); }
        public void GetWindowVisibleDisplayFrame(Rect r) { var dm = Resources.DisplayMetrics; r.Set(0, 0, dm.WidthPixels, dm.HeightPixels); }

        // ---- background ----
        public Drawable Background { get { return background; } set { background = value; Invalidate(); } }
        public void SetBackground(Drawable d) { Background = d; }
        public void SetBackgroundDrawable(Drawable d) { Background = d; }
        public virtual void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }
        public void SetBackgroundResource(int resid) { Background = resid == 0 ? null : Resources.GetDrawable(resid); }
        public Android.Content.Res.ColorStateList BackgroundTintList { get; set; }
        public PorterDuff.Mode BackgroundTintMode { get; set; }
        public Drawable Foreground { get; set; }
        /// <summary>The resource id of the background drawable (0 if none or made in code): for the device's screen print.</summary>
        public int BackgroundResourceId { get { return background?.ResourceId ?? 0; } }

        // ---- tree ----
        public IViewParent Parent { get { return parent; } }
        public View RootView { get { View v = this; while (v.parent is View p) v = p; return v; } }
        public ViewTreeObserver ViewTreeObserver { get { var r = RootView; return r.ownObserver ?? (r.ownObserver = new ViewTreeObserver(r)); } }
        /// <summary>
        /// This returns the UI thread's handler even while the view is detached. On Android Handler
        /// is null until the view is attached to a window.
        /// </summary>
        public virtual Android.OS.Handler Handler { get { return UiThread.Handler; } }
        /// <summary>
        /// Each read while attached creates a new object, so two reads are never the same
        /// reference. On Android all views of one window share a single token.
        /// </summary>
        public IBinder WindowToken { get { return attached ? new WindowTokenBinder() : null; } }
        public IBinder ApplicationWindowToken { get { return WindowToken; } }
        sealed class WindowTokenBinder : Java.Lang.Object, IBinder { }
        public Display Display { get { return attached ? Display.Default : null; } }

        public View FindViewById(int id) { return id == NoId ? null : FindViewTraversal(id); }
        public T FindViewById<T>(int id) where T : View
        {
            var v = FindViewById(id);
            if (v == null) return null;
            if (v is T t) return t;
            throw new InvalidCastException("Unable to convert instance of type '" + v.GetType().FullName + "' to type '" + typeof(T).FullName + "'.");
        }
        internal virtual View FindViewTraversal(int id) { return this.id == id ? this : null; }
        public View FindViewWithTag(Java.Lang.Object tag) { return tag == null ? null : FindViewWithTagTraversal(tag); }
        public T FindViewWithTag<T>(Java.Lang.Object tag) where T : View { return (T)FindViewWithTag(tag); }
        internal virtual View FindViewWithTagTraversal(Java.Lang.Object t) { return TagEquals(tag, t) ? this : null; }
        internal static bool TagEquals(Java.Lang.Object a, Java.Lang.Object b)
        {
            if (a == null || b == null) return false;
            if (ReferenceEquals(a, b) || a.Equals(b)) return true;
            return (a is Java.Lang.String || a is Java.Lang.Number) && a.GetType() == b.GetType() && a.ToString() == b.ToString();
        }
        /// <summary>
        /// The next or previous focusable view is chosen by tree order: Up, Left and Backward step
        /// back, every other direction steps forward. Android searches by on-screen position for
        /// the arrow directions. An EditText counts as focusable here even when Focusable is false.
        /// </summary>
        public View FocusSearch(FocusSearchDirection direction)
        {
            var all = new List<View>();
            LayoutPass.Collect(RootView, all);
            var focusables = all.Where(v => v.Focusable || v is Android.Widget.EditText).Where(v => v.IsShown && v.Enabled).ToList();
            int i = focusables.IndexOf(this);
            bool back = direction == FocusSearchDirection.Up || direction == FocusSearchDirection.Left || direction == FocusSearchDirection.Backward;
            int j = back ? i - 1 : i + 1;
            return j >= 0 && j < focusables.Count ? focusables[j] : null;
        }

        /// <summary>A tree added under a parent hands its tree observer's listeners to the new root's observer.</summary>
        internal void MergeObserverInto(View parent)
        {
            if (ownObserver == null) return;
            parent.ViewTreeObserver.Merge(ownObserver);
            ownObserver = null;
        }

        internal void DispatchAttached(bool value)
        {
            if (attached == value) return;
            attached = value;
            if (value) { OnAttachedToWindow(); ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this)); foreach (var l in attachListeners.ToArray()) l.OnViewAttachedToWindow(this); }
            else { OnDetachedFromWindow(); ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this)); foreach (var l in attachListeners.ToArray()) l.OnViewDetachedFromWindow(this); }
            if (this is ViewGroup g) foreach (var c in g.Children) c.DispatchAttached(value);
            if (value) LayoutPass.Schedule(this);
        }
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        readonly List<IOnAttachStateChangeListener> attachListeners = new List<IOnAttachStateChangeListener>();
        public void AddOnAttachStateChangeListener(IOnAttachStateChangeListener l) { attachListeners.Add(l); }
        public void RemoveOnAttachStateChangeListener(IOnAttachStateChangeListener l) { attachListeners.Remove(l); }
        public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

        /// <summary>Marks a view tree as shown in a window (or not): the host calls it for content views, dialogs and popups.</summary>
        public static void SetAttached(View root, bool attached) { root?.DispatchAttached(attached); }

        // ---- events ----
        EventHandler click;
        public event EventHandler Click { add { click += value; clickable = true; } remove { click -= value; } }
        EventHandler<LongClickEventArgs> longClick;
        public event EventHandler<LongClickEventArgs> LongClick { add { longClick += value; longClickable = true; } remove { longClick -= value; } }
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;
        public event EventHandler<SystemUiVisibilityChangeEventArgs> SystemUiVisibilityChange;
        public event EventHandler<ScrollChangeEventArgs> ScrollChange;

        public virtual void SetOnClickListener(IOnClickListener l) { clickListener = l; if (l != null) clickable = true; }
        public void SetOnLongClickListener(IOnLongClickListener l) { longClickListener = l; if (l != null) longClickable = true; }
        public void SetOnTouchListener(IOnTouchListener l) { touchListener = l; }
        public void SetOnFocusChangeListener(IOnFocusChangeListener l) { focusListener = l; }
        public IOnFocusChangeListener OnFocusChangeListener { get { return focusListener; } set { focusListener = value; } }
        public void SetOnKeyListener(IOnKeyListener l) { keyListener = l; }
        public void AddOnLayoutChangeListener(IOnLayoutChangeListener l) { layoutListeners.Add(l); }
        public void RemoveOnLayoutChangeListener(IOnLayoutChangeListener l) { layoutListeners.Remove(l); }
        public void SetOnSystemUiVisibilityChangeListener(IOnSystemUiVisibilityChangeListener l) { uiVisibilityListener = l; }
        public void SetOnScrollChangeListener(IOnScrollChangeListener l) { scrollChangeListener = l; }
        public bool HasOnClickListeners { get { return click != null || clickListener != null; } }

        /// <summary>Runs the click listeners (as on a device, whether or not the view is enabled; a tap goes through <see cref="Tap"/>).</summary>
        public virtual bool PerformClick()
        {
            bool handled = false;
            if (clickListener != null) { clickListener.OnClick(this); handled = true; }
            if (click != null) { click(this, EventArgs.Empty); handled = true; }
            return handled;
        }
        public bool CallOnClick() { return PerformClick(); }
        /// <summary>The device's tap on this view: a touch down and up at its centre, routed as a touch (touch listeners,
        /// then OnTouchEvent, which clicks an enabled clickable view). True if something took the touch.</summary>
        public bool Tap()
        {
            float cx = Width / 2f, cy = Height / 2f;
            long t = Android.OS.SystemClock.UptimeMillis();
            bool down = DispatchTouchEvent(MotionEvent.Obtain(t, t, MotionEventActions.Down, cx, cy, 0));
            bool up = DispatchTouchEvent(MotionEvent.Obtain(t, t + 50, MotionEventActions.Up, cx, cy, 0));
            return down || up;
        }
        public virtual bool PerformLongClick()
        {
            if (longClickListener != null && longClickListener.OnLongClick(this)) return true;
            if (longClick != null) { var e = new LongClickEventArgs(true); longClick(this, e); return e.Handled; }
            return false;
        }
        public bool PerformHapticFeedback(FeedbackConstants c) { return HapticFeedbackEnabled; }
        public void PlaySoundEffect(SoundEffects s) { }

        /// <summary>A touch: Touch listeners first, then the view's own OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (enabled && touchListener != null && touchListener.OnTouch(this, e)) return true;
            if (enabled && Touch != null) { var a = new TouchEventArgs(true, e); Touch(this, a); if (a.Handled) return true; }
            return OnTouchEvent(e);
        }
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (!enabled) return clickable;
            if (e.Action == MotionEventActions.Down) pressed = true;
            else if (e.Action == MotionEventActions.Up) { pressed = false; if (clickable) PerformClick(); }
            else if (e.Action == MotionEventActions.Cancel) pressed = false;
            return clickable || longClickable;
        }
        public virtual bool OnInterceptTouchEvent(MotionEvent e) { return false; }

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            // The key listener and the KeyPress handlers run even when the view is disabled.
            // Android skips the OnKeyListener for a disabled view.
            if (keyListener != null && keyListener.OnKey(this, e.KeyCode, e)) return true;
            if (KeyPress != null) { var a = new KeyEventArgs(true, e.KeyCode, e); KeyPress(this, a); if (a.Handled) return true; }
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) { return false; }
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) { return false; }
        public virtual bool OnKeyLongPress(Keycode keyCode, KeyEvent e) { return false; }
        public virtual bool OnKeyMultiple(Keycode keyCode, int count, KeyEvent e) { return false; }
        public virtual bool OnKeyPreIme(Keycode keyCode, KeyEvent e) { return false; }
        public virtual bool DispatchKeyEventPreIme(KeyEvent e) { return OnKeyPreIme(e.KeyCode, e); }

        // ---- focus ----
        public bool RequestFocus() { return RequestFocus(FocusSearchDirection.Down); }
        /// <summary>
        /// Focusable and FocusableInTouchMode are not checked here, so any enabled, visible view
        /// takes focus. Android returns false for a view that cannot take focus in the current
        /// mode.
        /// </summary>
        public bool RequestFocus(FocusSearchDirection direction)
        {
            if (!enabled || visibility != ViewStates.Visible) return false;
            if (focused) return true;
            var root = RootView;
            var all = new List<View>();
            LayoutPass.Collect(root, all);
            foreach (var v in all) if (v != this && v.focused) v.SetFocused(false);
            SetFocused(true);
            return true;
        }
        public bool RequestFocusFromTouch() { return RequestFocus(); }
        public virtual void ClearFocus() { if (focused) SetFocused(false); }
        internal void SetFocused(bool f)
        {
            if (focused == f) return;
            focused = f;
            OnFocusChanged(f, FocusSearchDirection.Down, null);
            focusListener?.OnFocusChange(this, f);
            FocusChange?.Invoke(this, new FocusChangeEventArgs(f));
            ownObserver?.DispatchFocusChange(f ? null : this, f ? this : null);
        }
        protected virtual void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect) { }
        public View FindFocus()
        {
            var all = new List<View>();
            LayoutPass.Collect(this, all);
            return all.FirstOrDefault(v => v.focused);
        }

        // ---- system ui ----
        StatusBarVisibility systemUi;
        public StatusBarVisibility SystemUiVisibility
        {
            get { return systemUi; }
            set
            {
                bool changed = systemUi != value;
                systemUi = value;
                if (!changed) return;
                SystemUiVisibilityChange?.Invoke(this, new SystemUiVisibilityChangeEventArgs(value));
                uiVisibilityListener?.OnSystemUiVisibilityChange(value);
            }
        }
        public int WindowSystemUiVisibility { get { return (int)systemUi; } }

        // ---- posting ----
        public bool Post(Action action) { UiThread.Post(action, 0); return true; }
        public bool Post(Java.Lang.IRunnable action) { UiThread.Post(action.Run, 0); return true; }
        public bool PostDelayed(Action action, long delayMillis) { UiThread.Post(action, delayMillis); return true; }
        public bool PostDelayed(Java.Lang.IRunnable action, long delayMillis) { UiThread.Post(action.Run, delayMillis); return true; }
        public bool RemoveCallbacks(Action action) { return UiThread.Remove(action); }
        public bool RemoveCallbacks(Java.Lang.IRunnable action) { return UiThread.Remove(action.Run); }

        // ---- animation ----
        public Android.Views.Animations.Animation Animation { get; set; }
        public void StartAnimation(Android.Views.Animations.Animation animation) { Animation = animation; if (animation != null) animation.StartOn(this); }
        public void SetAnimation(Android.Views.Animations.Animation animation) { Animation = animation; }
        public void ClearAnimation() { var a = Animation; Animation = null; a?.CancelOn(this); }
        ViewPropertyAnimator animator;
        public ViewPropertyAnimator Animate() { return animator ?? (animator = new ViewPropertyAnimator(this)); }

        // ---- drawing cache ----
        public void BuildDrawingCache() { }
        public void BuildDrawingCache(bool autoScale) { }
        public void DestroyDrawingCache() { }
        public Bitmap DrawingCache { get { return Width > 0 && Height > 0 ? Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888) : null; } }
        public Bitmap GetDrawingCache(bool autoScale) { return DrawingCache; }

        public static View Inflate(Context context, int resource, ViewGroup root) { return LayoutInflater.From(context).Inflate(resource, root); }

        public virtual void BringToFront() { (parent as ViewGroup)?.BringChildToFront(this); }
        public void CancelLongPress() { }
        public void SetOnCreateContextMenuListener(IOnCreateContextMenuListener l) { }
        public interface IOnCreateContextMenuListener { }
        public void AnnounceForAccessibility(string text) { }
        public void SendAccessibilityEvent(int type) { }
        public void JumpDrawablesToCurrentState() { }
        /// <summary>
        /// Always false here, whatever the content or scroll position. Android checks the scroll
        /// offset against the scroll range.
        /// </summary>
        public bool CanScrollVertically(int direction) { return false; }
        public bool CanScrollHorizontally(int direction) { return false; }
        public void OnWindowFocusChanged(bool hasWindowFocus) { }

        public override string ToString()
        {
            string n = id != NoId && Android.Content.Res.Resources.Current.HasResource(id) ? " id/" + Android.Content.Res.Resources.Current.GetResourceEntryName(id) : "";
            return GetType().Name + n;
        }
    }

    public class ViewGroup : View, IViewParent, IViewManager
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public int Width, Height;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            /// <summary>
            /// A missing layout_width or layout_height becomes WrapContent here. Android throws
            /// when either attribute is absent.
            /// </summary>
            public LayoutParams(Context c, IAttributeSet attrs)
            {
                var a = attrs as AttributeSet;
                Width = ViewAttr.LayoutSize(a?.AndroidValue("layout_width"));
                Height = ViewAttr.LayoutSize(a?.AndroidValue("layout_height"));
            }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public int LeftMargin, TopMargin, RightMargin, BottomMargin;
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m) { LeftMargin = m.LeftMargin; TopMargin = m.TopMargin; RightMargin = m.RightMargin; BottomMargin = m.BottomMargin; }
            }
            public MarginLayoutParams(MarginLayoutParams source) : this((LayoutParams)source) { }
            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                var a = attrs as AttributeSet;
                if (a == null) return;
                string v;
                if ((v = a.AndroidValue("layout_margin")) != null) LeftMargin = TopMargin = RightMargin = BottomMargin = ViewAttr.Px(v);
                if ((v = a.AndroidValue("layout_marginHorizontal")) != null) LeftMargin = RightMargin = ViewAttr.Px(v);
                if ((v = a.AndroidValue("layout_marginVertical")) != null) TopMargin = BottomMargin = ViewAttr.Px(v);
                if ((v = a.AndroidValue("layout_marginLeft") ?? a.AndroidValue("layout_marginStart")) != null) LeftMargin = ViewAttr.Px(v);
                if ((v = a.AndroidValue("layout_marginRight") ?? a.AndroidValue("layout_marginEnd")) != null) RightMargin = ViewAttr.Px(v);
                if ((v = a.AndroidValue("layout_marginTop")) != null) TopMargin = ViewAttr.Px(v);
                if ((v = a.AndroidValue("layout_marginBottom")) != null) BottomMargin = ViewAttr.Px(v);
            }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
            public int MarginStart { get { return LeftMargin; } set { LeftMargin = value; } }
            public int MarginEnd { get { return RightMargin; } set { RightMargin = value; } }
            public void SetMarginStart(int m) { LeftMargin = m; }
            public void SetMarginEnd(int m) { RightMargin = m; }
        }

        public interface IOnHierarchyChangeListener { void OnChildViewAdded(View parent, View child); void OnChildViewRemoved(View parent, View child); }
        public class ChildViewAddedEventArgs : EventArgs { public ChildViewAddedEventArgs(View p, View c) { Parent = p; Child = c; } public View Parent { get; } public View Child { get; } }
        public class ChildViewRemovedEventArgs : EventArgs { public ChildViewRemovedEventArgs(View p, View c) { Parent = p; Child = c; } public View Parent { get; } public View Child { get; } }
        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;
        IOnHierarchyChangeListener hierarchyListener;
        public void SetOnHierarchyChangeListener(IOnHierarchyChangeListener l) { hierarchyListener = l; }

        readonly List<View> children = new List<View>();
        internal IReadOnlyList<View> Children { get { return children; } }

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { ApplyGroupAttributes(attrs); }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        void ApplyGroupAttributes(IAttributeSet attrs)
        {
            var a = attrs as AttributeSet;
            if (a == null) return;
            string v;
            if ((v = a.AndroidValue("clipChildren")) != null) ClipChildren = v != "false";
            if ((v = a.AndroidValue("clipToPadding")) != null) ClipToPadding = v != "false";
        }

        public int ChildCount { get { return children.Count; } }
        public View GetChildAt(int index) { return index >= 0 && index < children.Count ? children[index] : null; }
        public int IndexOfChild(View child) { return children.IndexOf(child); }
        public bool ClipChildren { get; set; } = true;
        public bool ClipToPadding { get; set; } = true;
        public bool MotionEventSplittingEnabled { get; set; } = true;
        public DescendantFocusability DescendantFocusability { get; set; } = DescendantFocusability.BeforeDescendants;
        public Android.Animation.LayoutTransition LayoutTransition { get; set; }
        public void SetClipChildren(bool b) { ClipChildren = b; }
        public void SetClipToPadding(bool b) { ClipToPadding = b; }

        public virtual void AddView(View child) { AddView(child, -1); }
        public virtual void AddView(View child, int index)
        {
            var lp = child.LayoutParameters;
            if (lp == null) lp = GenerateDefaultLayoutParams();
            AddView(child, index, lp);
        }
        public virtual void AddView(View child, int width, int height) { var lp = GenerateDefaultLayoutParams(); lp.Width = width; lp.Height = height; AddView(child, -1, lp); }
        public virtual void AddView(View child, LayoutParams @params) { AddView(child, -1, @params); }
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child == null) throw new Java.Lang.IllegalArgumentException("Cannot add a null child view to a ViewGroup");
            if (child.parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (!CheckLayoutParams(@params)) @params = GenerateLayoutParams(@params);
            child.LayoutParameters = @params;
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
            child.parent = this;
            child.MergeObserverInto(this);
            OnViewAdded(child);
            hierarchyListener?.OnChildViewAdded(this, child);
            ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
            if (IsAttachedToWindow) child.DispatchAttached(true);
            RequestLayout();
        }
        public bool AddViewInLayout(View child, int index, LayoutParams @params) { AddView(child, index, @params); return true; }
        public virtual void OnViewAdded(View child) { }
        public virtual void OnViewRemoved(View child) { }
        public void UpdateViewLayout(View view, LayoutParams @params) { view.LayoutParameters = @params; }
        public virtual void RemoveView(View view)
        {
            int i = children.IndexOf(view);
            if (i >= 0) RemoveViewAt(i);
        }
        public void RemoveViewInLayout(View view) { RemoveView(view); }
        public virtual void RemoveViewAt(int index)
        {
            var child = children[index];
            children.RemoveAt(index);
            child.parent = null;
            if (child.IsFocused) child.SetFocused(false);
            child.DispatchAttached(false);
            OnViewRemoved(child);
            hierarchyListener?.OnChildViewRemoved(this, child);
            ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
            RequestLayout();
        }
        public void RemoveViews(int start, int count) { for (int i = 0; i < count; i++) RemoveViewAt(start); }
        public virtual void RemoveAllViews() { while (children.Count > 0) RemoveViewAt(children.Count - 1); }
        public void RemoveAllViewsInLayout() { RemoveAllViews(); }
        public virtual void BringChildToFront(View child)
        {
            int i = children.IndexOf(child);
            if (i < 0) return;
            children.RemoveAt(i);
            children.Add(child);
            RequestLayout();
        }
        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }
        public void RequestChildFocus(View child, View focused) { }
        public void StartLayoutAnimation() { }
        public void SetLayoutAnimation(LayoutAnimationController c) { }

        /// <summary>
        /// Plain ViewGroup gives MarginLayoutParams here, and CheckLayoutParams accepts only those,
        /// so AddView turns any other params into MarginLayoutParams. Android's base ViewGroup
        /// makes plain LayoutParams and accepts any non-null params.
        /// </summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new MarginLayoutParams(Context, attrs); }
        protected virtual LayoutParams GenerateDefaultLayoutParams() { return new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent); }
        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) { return new MarginLayoutParams(p); }
        protected virtual bool CheckLayoutParams(LayoutParams p) { return p is MarginLayoutParams; }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var c in children) { var v = c.FindViewTraversal(id); if (v != null) return v; }
            return null;
        }
        internal override View FindViewWithTagTraversal(Java.Lang.Object t)
        {
            if (TagEquals(Tag, t)) return this;
            foreach (var c in children) { var v = c.FindViewWithTagTraversal(t); if (v != null) return v; }
            return null;
        }

        /// <summary>Children first (topmost first), then this view, as a touch is routed.</summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (OnInterceptTouchEvent(e)) return base.DispatchTouchEvent(e);
            return base.DispatchTouchEvent(e);
        }
        public override bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // frame-like: children stacked on top of each other
            int w = 0, h = 0;
            foreach (var c in children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                MeasureChildWithMargins(c, widthMeasureSpec, 0, heightMeasureSpec, 0);
                var m = c.LayoutParameters as MarginLayoutParams;
                w = Math.Max(w, c.MeasuredWidth + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0));
                h = Math.Max(h, c.MeasuredHeight + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0));
            }
            SetMeasuredDimension(GetDefaultSize(Math.Max(MinimumWidth, w + PaddingLeft + PaddingRight), widthMeasureSpec),
                                 GetDefaultSize(Math.Max(MinimumHeight, h + PaddingTop + PaddingBottom), heightMeasureSpec));
        }
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var c in children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var m = c.LayoutParameters as MarginLayoutParams;
                int x = PaddingLeft + (m?.LeftMargin ?? 0), y = PaddingTop + (m?.TopMargin ?? 0);
                c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
            }
        }
        protected void MeasureChild(View child, int parentWidthMeasureSpec, int parentHeightMeasureSpec) { MeasureChildWithMargins(child, parentWidthMeasureSpec, 0, parentHeightMeasureSpec, 0); }
        protected virtual void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
        {
            var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            var m = lp as MarginLayoutParams;
            int hm = (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0), vm = (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0);
            child.Measure(GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight + hm + widthUsed, lp.Width),
                          GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom + vm + heightUsed, lp.Height));
        }
        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
        {
            var mode = MeasureSpec.GetMode(spec);
            int size = Math.Max(0, MeasureSpec.GetSize(spec) - padding);
            if (childDimension >= 0) return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly);
            if (childDimension == LayoutParams.MatchParent)
                return mode == MeasureSpecMode.Unspecified ? MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified) : MeasureSpec.MakeMeasureSpec(size, mode);
            return mode == MeasureSpecMode.Unspecified ? MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified) : MeasureSpec.MakeMeasureSpec(size, MeasureSpecMode.AtMost);
        }
    }

    public class CalledFromWrongThreadException : Java.Lang.RuntimeException
    {
        public CalledFromWrongThreadException(string message) : base(message) { }
    }

    public class LayoutAnimationController : Java.Lang.Object
    {
        public LayoutAnimationController(Android.Views.Animations.Animation animation) { }
    }

    /// <summary>Global layout / focus / scroll / draw notifications of one view tree.</summary>
    public class ViewTreeObserver : Java.Lang.Object
    {
        public interface IOnGlobalLayoutListener { void OnGlobalLayout(); }
        public interface IOnPreDrawListener { bool OnPreDraw(); }
        public interface IOnScrollChangedListener { void OnScrollChanged(); }
        public interface IOnGlobalFocusChangeListener { void OnGlobalFocusChanged(View oldFocus, View newFocus); }
        public class GlobalFocusChangeEventArgs : EventArgs { public GlobalFocusChangeEventArgs(View o, View n) { OldFocus = o; NewFocus = n; } public View OldFocus { get; } public View NewFocus { get; } }
        public class PreDrawEventArgs : EventArgs { public PreDrawEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }

        readonly View root;
        readonly List<IOnGlobalLayoutListener> layoutListeners = new List<IOnGlobalLayoutListener>();
        readonly List<IOnPreDrawListener> preDrawListeners = new List<IOnPreDrawListener>();
        readonly List<IOnScrollChangedListener> scrollListeners = new List<IOnScrollChangedListener>();
        readonly List<IOnGlobalFocusChangeListener> focusListeners = new List<IOnGlobalFocusChangeListener>();
        internal ViewTreeObserver(View root) { this.root = root; }

        /// <summary>
        /// Always true here, including for an observer whose listeners were merged into another
        /// tree. On Android a merged observer is no longer alive and throws IllegalStateException
        /// when used.
        /// </summary>
        public bool IsAlive { get { return true; } }
        public event EventHandler GlobalLayout;
        public event EventHandler<PreDrawEventArgs> PreDraw;
        public event EventHandler ScrollChanged;
        public event EventHandler<GlobalFocusChangeEventArgs> GlobalFocusChange;

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener l) { layoutListeners.Add(l); }
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener l) { layoutListeners.Remove(l); }
        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener l) { layoutListeners.Remove(l); }
        public void AddOnPreDrawListener(IOnPreDrawListener l) { preDrawListeners.Add(l); }
        public void RemoveOnPreDrawListener(IOnPreDrawListener l) { preDrawListeners.Remove(l); }
        public void AddOnScrollChangedListener(IOnScrollChangedListener l) { scrollListeners.Add(l); }
        public void RemoveOnScrollChangedListener(IOnScrollChangedListener l) { scrollListeners.Remove(l); }
        public void AddOnGlobalFocusChangeListener(IOnGlobalFocusChangeListener l) { focusListeners.Add(l); }
        public void RemoveOnGlobalFocusChangeListener(IOnGlobalFocusChangeListener l) { focusListeners.Remove(l); }

        internal void Merge(ViewTreeObserver o)
        {
            layoutListeners.AddRange(o.layoutListeners);
            preDrawListeners.AddRange(o.preDrawListeners);
            scrollListeners.AddRange(o.scrollListeners);
            focusListeners.AddRange(o.focusListeners);
            GlobalLayout += o.GlobalLayout;
            PreDraw += o.PreDraw;
            ScrollChanged += o.ScrollChanged;
            GlobalFocusChange += o.GlobalFocusChange;
        }

        public void DispatchOnGlobalLayout()
        {
            foreach (var l in layoutListeners.ToArray()) l.OnGlobalLayout();
            GlobalLayout?.Invoke(root, EventArgs.Empty);
        }
        public bool DispatchOnPreDraw()
        {
            bool cancel = false;
            foreach (var l in preDrawListeners.ToArray()) cancel |= !l.OnPreDraw();
            if (PreDraw != null) { var e = new PreDrawEventArgs(true); PreDraw(root, e); }
            return cancel;
        }
        internal void DispatchScrollChanged()
        {
            foreach (var l in scrollListeners.ToArray()) l.OnScrollChanged();
            ScrollChanged?.Invoke(root, EventArgs.Empty);
        }
        internal void DispatchFocusChange(View oldFocus, View newFocus)
        {
            foreach (var l in focusListeners.ToArray()) l.OnGlobalFocusChanged(oldFocus, newFocus);
            GlobalFocusChange?.Invoke(root, new GlobalFocusChangeEventArgs(oldFocus, newFocus));
        }
    }

    /// <summary>Lays attached view trees out on the UI thread after they change, then raises GlobalLayout.</summary>
    internal static class LayoutPass
    {
        static readonly HashSet<View> pending = new HashSet<View>();
        /// <summary>Layout passes run at most once a frame, as on a device.</summary>
        const long FrameMillis = 16;
        static bool posted;

        public static void Schedule(View v)
        {
            if (v == null || !v.IsAttachedToWindow) return;
            var root = v.RootView;
            lock (pending)
            {
                pending.Add(root);
                if (posted) return;
                posted = true;
            }
            UiThread.Post(Run, FrameMillis);
        }

        static void Run()
        {
            View[] roots;
            lock (pending) { roots = pending.ToArray(); pending.Clear(); posted = false; }
            foreach (var r in roots) LayoutNow(r);
        }

        /// <summary>Measures and lays out a root at the screen size (or its own exact size), then raises GlobalLayout and PreDraw.</summary>
        public static void LayoutNow(View root)
        {
            var dm = Android.Content.Res.Resources.Current.DisplayMetrics;
            var lp = root.LayoutParameters;
            int w = lp != null && lp.Width >= 0 ? lp.Width : dm.WidthPixels;
            int h = lp != null && lp.Height >= 0 ? lp.Height : dm.HeightPixels;
            var wm = lp != null && lp.Width == ViewGroup.LayoutParams.WrapContent ? MeasureSpecMode.AtMost : MeasureSpecMode.Exactly;
            var hm = lp != null && lp.Height == ViewGroup.LayoutParams.WrapContent ? MeasureSpecMode.AtMost : MeasureSpecMode.Exactly;
            root.Measure(View.MeasureSpec.MakeMeasureSpec(w, wm), View.MeasureSpec.MakeMeasureSpec(h, hm));
            root.Layout(root.Left, root.Top, root.Left + root.MeasuredWidth, root.Top + root.MeasuredHeight);
            var o = root.ViewTreeObserver;
            o.DispatchOnGlobalLayout();
            o.DispatchOnPreDraw();
        }

        public static void Collect(View v, List<View> into)
        {
            into.Add(v);
            if (v is ViewGroup g) foreach (var c in g.Children) Collect(c, into);
        }
    }

    /// <summary>The UI thread's handler (the main looper's): posts, delays and removals.</summary>
    internal static class UiThread
    {
        static Android.OS.Handler handler;
        public static Android.OS.Handler Handler { get { return handler ?? (handler = new Android.OS.Handler(Android.OS.Looper.MainLooper)); } }
        public static void Post(Action a, long delayMs)
        {
            if (delayMs <= 0) Handler.Post(a); else Handler.PostDelayed(a, delayMs);
        }
        public static bool Remove(Action a) { Handler.RemoveCallbacks(a); return true; }
    }

    /// <summary>Helpers that turn XML attribute values into values.</summary>
    internal static class ViewAttr
    {
        static Android.Content.Res.Resources Res { get { return Android.Content.Res.Resources.Current; } }
        public static string Text(string v)
        {
            if (v == null) return null;
            if (v.StartsWith("@string/") || v.StartsWith("@android:string/")) { int id = Res.ResolveReference(v); return id != 0 ? Res.GetString(id) : v; }
            if (v.StartsWith("\\@")) return v.Substring(1);
            return v;
        }
        public static int Px(string v)
        {
            if (v == null) return 0;
            if (v.StartsWith("@")) { int id = Res.ResolveReference(v); return id != 0 ? Res.GetDimensionPixelSize(id) : 0; }
            float f;
            return Android.Content.Res.Resources.TryParseDimension(v, Res.DisplayMetrics, out f) ? (int)(f + 0.5f) : 0;
        }
        public static float Dim(string v)
        {
            if (v == null) return 0;
            if (v.StartsWith("@")) { int id = Res.ResolveReference(v); return id != 0 ? Res.GetDimension(id) : 0; }
            float f;
            return Android.Content.Res.Resources.TryParseDimension(v, Res.DisplayMetrics, out f) ? f : 0;
        }
        public static int LayoutSize(string v)
        {
            if (v == null || v == "wrap_content") return ViewGroup.LayoutParams.WrapContent;
            if (v == "match_parent" || v == "fill_parent") return ViewGroup.LayoutParams.MatchParent;
            return Px(v);
        }
        public static int? ColorValue(string v)
        {
            if (v == null) return null;
            if (v.StartsWith("@")) { int id = Res.ResolveReference(v); if (id == 0) return null; try { return Res.GetColorArgb(id); } catch (Android.Content.Res.Resources.NotFoundException) { return null; } }
            int argb;
            return Color.TryParse(v, out argb) ? argb : (int?)null;
        }
        public static Drawable Drawable(string v)
        {
            if (v == null || v == "@null") return null;
            if (v.StartsWith("@"))
            {
                int id = Res.ResolveReference(v);
                if (id == 0) return null;
                try { return Res.GetDrawable(id); } catch (Android.Content.Res.Resources.NotFoundException) { return new ResourceDrawable(id); }
            }
            int argb;
            return Color.TryParse(v, out argb) ? new ColorDrawable(new Color(argb)) : null;
        }
        public static GravityFlags Gravity(string v)
        {
            if (v == null) return GravityFlags.NoGravity;
            GravityFlags g = 0;
            foreach (var part in v.Split('|'))
            {
                switch (part.Trim())
                {
                    case "center": g |= GravityFlags.Center; break;
                    case "center_vertical": g |= GravityFlags.CenterVertical; break;
                    case "center_horizontal": g |= GravityFlags.CenterHorizontal; break;
                    case "left": g |= GravityFlags.Left; break;
                    case "right": g |= GravityFlags.Right; break;
                    case "top": g |= GravityFlags.Top; break;
                    case "bottom": g |= GravityFlags.Bottom; break;
                    case "start": g |= GravityFlags.Start; break;
                    case "end": g |= GravityFlags.End; break;
                    case "fill": g |= GravityFlags.Fill; break;
                    case "fill_vertical": g |= GravityFlags.FillVertical; break;
                    case "fill_horizontal": g |= GravityFlags.FillHorizontal; break;
                }
            }
            return g;
        }
    }
}
