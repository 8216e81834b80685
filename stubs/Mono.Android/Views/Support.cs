// Stand-in for the support libraries' views (Android.Support.V7.Widget: RecyclerView, CardView, AppCompat widgets,
// Toolbar; Android.Support.V4.View: ViewPager, PagerAdapter, ViewCompat; Android.Support.V4.Widget; Android.Support.Design.Widget:
// Snackbar, FloatingActionButton, TabLayout, TextInputLayout, AppBarLayout, BottomSheet; Android.Support.Constraints:
// ConstraintLayout; Android.Support.V4.Graphics.Drawable: DrawableCompat). Lists and pagers build their item views
// from their adapters so the items are in the view tree.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1, Horizontal = 0, Vertical = 1;

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new Java.Lang.IllegalArgumentException("itemView may not be null"); }
            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public View ItemView { get; set; }
            internal int position = NoPosition;
            public int AdapterPosition { get { return position; } }
            public int LayoutPosition { get { return position; } }
            public int Position { get { return position; } }
            public int OldPosition { get { return NoPosition; } }
            public long ItemId { get; internal set; } = -1;
            public int ItemViewType { get; internal set; }
            public bool IsRecyclable { get; set; } = true;
            public void SetIsRecyclable(bool b) { IsRecyclable = b; }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal event Action Changed;
            protected Adapter() { }
            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) { OnBindViewHolder(holder, position); }
            public virtual int GetItemViewType(int position) { return 0; }
            public virtual long GetItemId(int position) { return -1; }
            public bool HasStableIds { get; set; }
            public void SetHasStableIds(bool b) { HasStableIds = b; }
            public virtual void OnViewRecycled(ViewHolder holder) { }
            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder) { }
            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder) { }
            public void NotifyDataSetChanged() { Changed?.Invoke(); }
            /// <summary>
            /// Every notification rebuilds and rebinds all items in this stub, unlike the support
            /// library, which updates only the item or range named.
            /// </summary>
            public void NotifyItemChanged(int position) { Changed?.Invoke(); }
            public void NotifyItemChanged(int position, Java.Lang.Object payload) { Changed?.Invoke(); }
            public void NotifyItemInserted(int position) { Changed?.Invoke(); }
            public void NotifyItemRemoved(int position) { Changed?.Invoke(); }
            public void NotifyItemMoved(int from, int to) { Changed?.Invoke(); }
            public void NotifyItemRangeChanged(int start, int count) { Changed?.Invoke(); }
            public void NotifyItemRangeInserted(int start, int count) { Changed?.Invoke(); }
            public void NotifyItemRangeRemoved(int start, int count) { Changed?.Invoke(); }
            internal ViewHolder CreateAndBind(RecyclerView parent, int position)
            {
                int type = GetItemViewType(position);
                var h = OnCreateViewHolder(parent, type);
                h.ItemViewType = type;
                h.position = position;
                h.ItemId = GetItemId(position);
                OnBindViewHolder(h, position);
                return h;
            }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager() { }
            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            internal RecyclerView Owner;
            public virtual int Orientation { get; set; } = Vertical;
            public virtual bool CanScrollVertically() { return Orientation == Vertical; }
            public virtual bool CanScrollHorizontally() { return Orientation == Horizontal; }
            public int ChildCount { get { return Owner?.ChildCount ?? 0; } }
            public int ItemCount { get { return Owner?.GetAdapter()?.ItemCount ?? 0; } }
            public View GetChildAt(int index) { return Owner?.GetChildAt(index); }
            public View FindViewByPosition(int position) { return Owner?.GetChildAt(position); }
            public virtual void ScrollToPosition(int position) { }
            public virtual void SmoothScrollToPosition(RecyclerView rv, State state, int position) { }
            public bool AutoMeasureEnabled { get; set; } = true;
            internal virtual int Span { get { return 1; } }
        }
        public class State : Java.Lang.Object { public int ItemCount { get; internal set; } }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
            public virtual void OnDraw(Canvas c, RecyclerView parent, State state) { }
            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state) { }
        }
        public abstract class ItemAnimator : Java.Lang.Object { }
        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
        }
        public interface IOnItemTouchListener { bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e); void OnTouchEvent(RecyclerView rv, MotionEvent e); void OnRequestDisallowInterceptTouchEvent(bool disallow); }
        public class ScrollChangeEventArgs : EventArgs { public ScrollChangeEventArgs(RecyclerView rv, int dx, int dy) { RecyclerView = rv; Dx = dx; Dy = dy; } public RecyclerView RecyclerView { get; } public int Dx { get; } public int Dy { get; } }
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public LayoutParams(ViewGroup.MarginLayoutParams p) : base(p) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            public int ViewAdapterPosition { get; internal set; }
            public int ViewLayoutPosition { get { return ViewAdapterPosition; } }
        }

        Adapter adapter;
        LayoutManager layout;
        readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        readonly List<ViewHolder> holders = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { }
        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Adapter GetAdapter() { return adapter; }
        public virtual void SetAdapter(Adapter a)
        {
            if (adapter != null) { adapter.Changed -= Rebuild; adapter.OnDetachedFromRecyclerView(this); }
            adapter = a;
            if (a != null) { a.Changed += Rebuild; a.OnAttachedToRecyclerView(this); }
            Rebuild();
        }
        public void SwapAdapter(Adapter a, bool removeAndRecycle) { SetAdapter(a); }
        public LayoutManager GetLayoutManager() { return layout; }
        public void SetLayoutManager(LayoutManager l) { layout = l; if (l != null) l.Owner = this; Rebuild(); }
        public bool HasFixedSize { get; private set; }
        public void SetHasFixedSize(bool b) { HasFixedSize = b; }
        /// <summary>
        /// This stub gives no item animator, unlike the support library, where a new RecyclerView
        /// starts with a DefaultItemAnimator.
        /// </summary>
        public ItemAnimator GetItemAnimator() { return null; }
        public void SetItemAnimator(ItemAnimator a) { }
        public void AddItemDecoration(ItemDecoration d) { decorations.Add(d); }
        public void RemoveItemDecoration(ItemDecoration d) { decorations.Remove(d); }
        public void AddOnScrollListener(OnScrollListener l) { scrollListeners.Add(l); }
        public void RemoveOnScrollListener(OnScrollListener l) { scrollListeners.Remove(l); }
        public void ClearOnScrollListeners() { scrollListeners.Clear(); }
        /// <summary>
        /// The listener is dropped in this stub, so it never sees touches, unlike the support
        /// library.
        /// </summary>
        public void AddOnItemTouchListener(IOnItemTouchListener l) { }
        public void ScrollToPosition(int position) { layout?.ScrollToPosition(position); }
        /// <summary>
        /// This stub jumps to the position at once, with no animation or scroll callbacks, unlike
        /// the support library.
        /// </summary>
        public void SmoothScrollToPosition(int position) { ScrollToPosition(position); }
        public void SetItemViewCacheSize(int n) { }
        public ViewHolder FindViewHolderForAdapterPosition(int position) { return position >= 0 && position < holders.Count ? holders[position] : null; }
        public ViewHolder FindViewHolderForLayoutPosition(int position) { return FindViewHolderForAdapterPosition(position); }
        public ViewHolder GetChildViewHolder(View child) { return holders.FirstOrDefault(h => h.ItemView == child); }
        public int GetChildAdapterPosition(View child) { return GetChildViewHolder(child)?.AdapterPosition ?? NoPosition; }
        public int GetChildLayoutPosition(View child) { return GetChildAdapterPosition(child); }
        /// <summary>The device taps item N: a click on the item's view.</summary>
        public bool PerformItemClick(int position) { var h = FindViewHolderForAdapterPosition(position); return h != null && Enabled && h.ItemView.Tap(); }

        /// <summary>All items are created and bound (no recycling); a layout manager is needed as on a device.</summary>
        void Rebuild()
        {
            foreach (var h in holders) adapter?.OnViewRecycled(h);
            holders.Clear();
            while (ChildCount > 0) RemoveViewAt(ChildCount - 1);
            if (adapter == null || layout == null) return;
            for (int i = 0; i < adapter.ItemCount; i++)
            {
                var h = adapter.CreateAndBind(this, i);
                holders.Add(h);
                var v = h.ItemView;
                if (v.Parent is ViewGroup p) p.RemoveView(v);
                AddView(v, -1, v.LayoutParameters ?? GenerateDefaultLayoutParams());
                if (v.LayoutParameters is LayoutParams lp) lp.ViewAdapterPosition = i;
            }
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent); }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            bool vertical = layout == null || layout.Orientation == Vertical;
            int span = Math.Max(1, layout?.Span ?? 1);
            int total = 0, cross = 0, lineMain = 0, lineCross = 0, k = 0;
            foreach (var c in Children)
            {
                var lp = c.LayoutParameters ?? GenerateDefaultLayoutParams();
                int cw = vertical ? GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight, span > 1 && lp.Width < 0 ? ViewGroup.LayoutParams.WrapContent : lp.Width) : MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
                int ch = vertical ? MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified) : GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom, lp.Height);
                c.Measure(cw, ch);
                int main = vertical ? c.MeasuredHeight : c.MeasuredWidth, cr = vertical ? c.MeasuredWidth : c.MeasuredHeight;
                lineMain = Math.Max(lineMain, main); lineCross += cr;
                if (++k % span == 0) { total += lineMain; cross = Math.Max(cross, lineCross); lineMain = 0; lineCross = 0; }
            }
            total += lineMain; cross = Math.Max(cross, lineCross);
            int w = vertical ? cross : total, h = vertical ? total : cross;
            SetMeasuredDimension(GetDefaultSize(w + PaddingLeft + PaddingRight, widthMeasureSpec), GetDefaultSize(h + PaddingTop + PaddingBottom, heightMeasureSpec));
        }
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            bool vertical = layout == null || layout.Orientation == Vertical;
            int span = Math.Max(1, layout?.Span ?? 1);
            int main = 0, crossPos = 0, lineMain = 0, k = 0;
            foreach (var c in Children)
            {
                int x = PaddingLeft + (vertical ? crossPos : main), y = PaddingTop + (vertical ? main : crossPos);
                c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
                crossPos += vertical ? c.MeasuredWidth : c.MeasuredHeight;
                lineMain = Math.Max(lineMain, vertical ? c.MeasuredHeight : c.MeasuredWidth);
                if (++k % span == 0) { main += lineMain; lineMain = 0; crossPos = 0; }
            }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1, InvalidOffset = int.MinValue;
        public LinearLayoutManager(Context context) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }
        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) { }
        public bool ReverseLayout { get; set; }
        public bool StackFromEnd { get; set; }
        /// <summary>
        /// These give 0 and ItemCount - 1 whatever the scroll offset in this stub, unlike the
        /// support library, which reports only the items on screen.
        /// </summary>
        public int FindFirstVisibleItemPosition() { return ItemCount > 0 ? 0 : RecyclerView.NoPosition; }
        public int FindFirstCompletelyVisibleItemPosition() { return FindFirstVisibleItemPosition(); }
        public int FindLastVisibleItemPosition() { return ItemCount - 1; }
        public int FindLastCompletelyVisibleItemPosition() { return ItemCount - 1; }
        /// <summary>
        /// This stub ignores both arguments, unlike the support library, which scrolls the item to
        /// the offset.
        /// </summary>
        public void ScrollToPositionWithOffset(int position, int offset) { }
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context) { SpanCount = spanCount; }
        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { SpanCount = spanCount; }
        public int SpanCount { get; set; }
        internal override int Span { get { return SpanCount; } }
        public abstract class SpanSizeLookup : Java.Lang.Object { public abstract int GetSpanSize(int position); }
        /// <summary>
        /// The lookup is ignored in this stub, so every item takes one span, unlike the support
        /// library.
        /// </summary>
        public void SetSpanSizeLookup(SpanSizeLookup l) { }
    }

    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;
        public StaggeredGridLayoutManager(int spanCount, int orientation) { SpanCount = spanCount; Orientation = orientation; }
        public int SpanCount { get; set; }
        internal override int Span { get { return SpanCount; } }
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Horizontal = 0, Vertical = 1;
        public DividerItemDecoration(Context context, int orientation) { }
        public void SetDrawable(Drawable d) { }
    }

    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public float Radius { get; set; }
        public float CardElevation { get; set; }
        public float MaxCardElevation { get; set; }
        public bool UseCompatPadding { get; set; }
        public bool PreventCornerOverlap { get; set; } = true;
        public int CardBackgroundColor { get; private set; } = unchecked((int)0xffffffff);
        public void SetCardBackgroundColor(Color c) { CardBackgroundColor = c; }
        public void SetCardBackgroundColor(Android.Content.Res.ColorStateList c) { CardBackgroundColor = c?.DefaultColor ?? CardBackgroundColor; }
        public void SetContentPadding(int l, int t, int r, int b) { SetPadding(l, t, r, b); }
    }

    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context) { }
        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class AppCompatButton : Button
    {
        public AppCompatButton(Context context) : base(context) { }
        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AppCompatButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : base(context) { }
        public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AppCompatEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context) { }
        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AppCompatImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class AppCompatImageButton : ImageButton
    {
        public AppCompatImageButton(Context context) : base(context) { }
        public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AppCompatImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context) { }
        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public class AppCompatRadioButton : RadioButton
    {
        public AppCompatRadioButton(Context context) : base(context) { }
        public AppCompatRadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public class AppCompatSpinner : Spinner
    {
        public AppCompatSpinner(Context context) : base(context) { }
        public AppCompatSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public class AppCompatSeekBar : SeekBar
    {
        public AppCompatSeekBar(Context context) : base(context) { }
        public AppCompatSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public class AppCompatAutoCompleteTextView : AutoCompleteTextView
    {
        public AppCompatAutoCompleteTextView(Context context) : base(context) { }
        public AppCompatAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { Title = ViewAttr.Text((attrs as AttributeSet)?.GetAttributeValue(null, "title")); }
        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public Drawable NavigationIcon { get; set; }
        public void SetNavigationIcon(int resId) { NavigationIcon = Resources.GetDrawable(resId); }
        public class NavigationClickEventArgs : EventArgs { }
        public event EventHandler<NavigationClickEventArgs> NavigationClick;
        public void SetNavigationOnClickListener(View.IOnClickListener l) { navListener = l; }
        View.IOnClickListener navListener;
        /// <summary>The device taps the navigation (up) icon.</summary>
        public void PerformNavigationClick() { navListener?.OnClick(this); NavigationClick?.Invoke(this, new NavigationClickEventArgs()); }
        /// <summary>
        /// This stub ignores the colour, unlike the support library, which sets the title text
        /// colour.
        /// </summary>
        public void SetTitleTextColor(Color c) { }
        public void SetContentInsetsAbsolute(int l, int r) { }
    }
}

namespace Android.Support.V7.Widget.Helper
{
    public class ItemTouchHelper : Android.Support.V7.Widget.RecyclerView.ItemDecoration
    {
        public abstract class Callback : Java.Lang.Object { }
        public ItemTouchHelper(Callback callback) { }
        /// <summary>
        /// Attaching does nothing in this stub, so items are never swiped or dragged, unlike the
        /// support library.
        /// </summary>
        public void AttachToRecyclerView(Android.Support.V7.Widget.RecyclerView rv) { }
    }
}


namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1, PositionNone = -2;
        internal event Action Changed;
        protected PagerAdapter() { }
        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) { throw new Java.Lang.UnsupportedOperationException("Required method instantiateItem was not overridden"); }
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { throw new Java.Lang.UnsupportedOperationException("Required method destroyItem was not overridden"); }
        public virtual void StartUpdate(ViewGroup container) { }
        public virtual void FinishUpdate(ViewGroup container) { }
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        public virtual int GetItemPosition(Java.Lang.Object @object) { return PositionUnchanged; }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) { return null; }
        public string GetPageTitle(int position) { return GetPageTitleFormatted(position)?.ToString(); }
        public virtual float GetPageWidth(int position) { return 1f; }
        public virtual IParcelable SaveState() { return null; }
        public virtual void RestoreState(IParcelable state, Java.Lang.ClassLoader loader) { }
        public virtual void NotifyDataSetChanged() { Changed?.Invoke(); }
    }

    /// <summary>A pager: keeps the current page and its neighbours (OffscreenPageLimit) instantiated through the adapter.</summary>
    public class ViewPager : ViewGroup
    {
        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }
        public interface IPageTransformer { void TransformPage(Android.Views.View page, float position); }
        public class PageSelectedEventArgs : EventArgs { public PageSelectedEventArgs(int p) { Position = p; } public int Position { get; } }
        public class PageScrolledEventArgs : EventArgs { public PageScrolledEventArgs(int p, float o, int px) { Position = p; PositionOffset = o; PositionOffsetPixels = px; } public int Position { get; } public float PositionOffset { get; } public int PositionOffsetPixels { get; } }
        public class PageScrollStateChangedEventArgs : EventArgs { public PageScrollStateChangedEventArgs(int s) { State = s; } public int State { get; } }
        public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;

        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public event EventHandler<PageScrolledEventArgs> PageScrolled;
        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        IOnPageChangeListener single;

        PagerAdapter adapter;
        int current;
        readonly SortedDictionary<int, Java.Lang.Object> items = new SortedDictionary<int, Java.Lang.Object>();

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public PagerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                if (adapter != null)
                {
                    adapter.Changed -= DataChanged;
                    adapter.StartUpdate(this);
                    foreach (var kv in items.ToList()) adapter.DestroyItem(this, kv.Key, kv.Value);
                    adapter.FinishUpdate(this);
                    items.Clear();
                    while (ChildCount > 0) RemoveViewAt(ChildCount - 1);
                }
                adapter = value;
                current = 0;
                if (adapter != null) { adapter.Changed += DataChanged; Populate(); }
            }
        }
        public int OffscreenPageLimit { get; set; } = 1;
        public int CurrentItem { get { return current; } set { SetCurrentItem(value, true); } }
        public int PageMargin { get; set; }
        /// <summary>
        /// The transformer is never called in this stub, unlike the support library, which calls it
        /// as pages scroll.
        /// </summary>
        public void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer t) { }
        public void AddOnPageChangeListener(IOnPageChangeListener l) { listeners.Add(l); }
        public void RemoveOnPageChangeListener(IOnPageChangeListener l) { listeners.Remove(l); }
        public void ClearOnPageChangeListeners() { listeners.Clear(); }
        public void SetOnPageChangeListener(IOnPageChangeListener l) { single = l; }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count <= 0) return;
            item = Math.Max(0, Math.Min(adapter.Count - 1, item));
            bool changed = item != current;
            current = item;
            Populate();
            if (!changed) return;
            foreach (var l in AllListeners()) { l.OnPageScrolled(item, 0f, 0); l.OnPageSelected(item); l.OnPageScrollStateChanged(ScrollStateIdle); }
            PageScrolled?.Invoke(this, new PageScrolledEventArgs(item, 0f, 0));
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
            PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(ScrollStateIdle));
        }
        IEnumerable<IOnPageChangeListener> AllListeners() { var a = listeners.ToList(); if (single != null) a.Add(single); return a; }

        void DataChanged()
        {
            if (adapter == null) return;
            adapter.StartUpdate(this);
            foreach (var kv in items.ToList())
            {
                int np = adapter.GetItemPosition(kv.Value);
                if (np == PagerAdapter.PositionNone) { items.Remove(kv.Key); adapter.DestroyItem(this, kv.Key, kv.Value); }
                else if (np >= 0 && np != kv.Key) { items.Remove(kv.Key); items[np] = kv.Value; }
            }
            adapter.FinishUpdate(this);
            current = Math.Max(0, Math.Min(current, adapter.Count - 1));
            Populate();
        }

        void Populate()
        {
            if (adapter == null) return;
            int n = adapter.Count;
            int lo = Math.Max(0, current - OffscreenPageLimit), hi = Math.Min(n - 1, current + OffscreenPageLimit);
            adapter.StartUpdate(this);
            foreach (var kv in items.ToList())
                if (kv.Key < lo || kv.Key > hi) { items.Remove(kv.Key); adapter.DestroyItem(this, kv.Key, kv.Value); }
            for (int i = lo; i <= hi; i++)
                if (!items.ContainsKey(i)) items[i] = adapter.InstantiateItem(this, i);
            if (n > 0 && items.ContainsKey(current)) adapter.SetPrimaryItem(this, current, items[current]);
            adapter.FinishUpdate(this);
            RequestLayout();
        }

        /// <summary>The view of the page shown now (a child the adapter says belongs to the current item).</summary>
        public Android.Views.View CurrentPageView
        {
            get
            {
                Java.Lang.Object o;
                if (adapter == null || !items.TryGetValue(current, out o)) return null;
                return Children.FirstOrDefault(c => adapter.IsViewFromObject(c, o));
            }
        }
        /// <summary>The device swipes one page (when the pager takes touches).</summary>
        public bool Swipe(bool forward)
        {
            var down = MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0);
            if (!OnInterceptTouchEvent(down) && !OnTouchEvent(down)) return false;
            SetCurrentItem(current + (forward ? 1 : -1), true);
            return true;
        }
        public override bool OnTouchEvent(MotionEvent e) { return Enabled; }
        public override bool OnInterceptTouchEvent(MotionEvent e) { return Enabled; }
        public bool ArrowScroll(FocusSearchDirection d) { SetCurrentItem(current + (d == FocusSearchDirection.Right || d == FocusSearchDirection.Forward ? 1 : -1), true); return true; }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int w = r - l;
            foreach (var c in Children)
            {
                int page = items.FirstOrDefault(kv => adapter.IsViewFromObject(c, kv.Value)).Key;
                int x = (page - current) * w;
                c.Layout(x, 0, x + c.MeasuredWidth, c.MeasuredHeight);
            }
        }
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(0, widthMeasureSpec), GetDefaultSize(0, heightMeasureSpec));
            foreach (var c in Children)
                c.Measure(MeasureSpec.MakeMeasureSpec(MeasuredWidth - PaddingLeft - PaddingRight, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(MeasuredHeight - PaddingTop - PaddingBottom, MeasureSpecMode.Exactly));
        }
    }

    public static class ViewCompat
    {
        static int nextId = 1;
        public static int GenerateViewId() { return 0x00010000 + nextId++; }
        public static void SetElevation(Android.Views.View v, float e) { v.Elevation = e; }
        public static float GetElevation(Android.Views.View v) { return v.Elevation; }
        public static void SetTranslationZ(Android.Views.View v, float z) { v.TranslationZ = z; }
        public static void SetBackgroundTintList(Android.Views.View v, Android.Content.Res.ColorStateList l) { v.BackgroundTintList = l; }
        public static void SetBackground(Android.Views.View v, Drawable d) { v.Background = d; }
        public static bool IsAttachedToWindow(Android.Views.View v) { return v.IsAttachedToWindow; }
        public static bool IsLaidOut(Android.Views.View v) { return v.IsLaidOut; }
        public static void SetAlpha(Android.Views.View v, float a) { v.Alpha = a; }
        public static void PostOnAnimation(Android.Views.View v, Action a) { v.Post(a); }
        public static void SetNestedScrollingEnabled(Android.Views.View v, bool b) { v.NestedScrollingEnabled = b; }
        public static void SetLayoutDirection(Android.Views.View v, int d) { v.LayoutDirection = (LayoutDirection)d; }
        /// <summary>
        /// This stub ignores the mode, unlike the support library, which sets the view's
        /// accessibility importance.
        /// </summary>
        public static void SetImportantForAccessibility(Android.Views.View v, int mode) { }
    }
}

namespace Android.Support.V4.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context) { }
        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected NestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public bool FillViewport { get; set; }
        public void SmoothScrollTo(int x, int y) { ScrollTo(x, y); }
        public bool FullScroll(FocusSearchDirection d) { ScrollTo(0, d == FocusSearchDirection.Down ? int.MaxValue / 2 : 0); return true; }
    }

    public class SwipeRefreshLayout : ViewGroup
    {
        public interface IOnRefreshListener { void OnRefresh(); }
        IOnRefreshListener listener;
        public event EventHandler Refresh;
        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public bool Refreshing { get; set; }
        public void SetOnRefreshListener(IOnRefreshListener l) { listener = l; }
        /// <summary>
        /// This stub ignores the colours, unlike the support library, which uses them for the
        /// progress spinner.
        /// </summary>
        public void SetColorSchemeResources(params int[] ids) { }
        public void SetColorSchemeColors(params int[] colors) { }
        /// <summary>The device pulls to refresh.</summary>
        public void PullToRefresh()
        {
            if (!Enabled || Refreshing) return;
            Refreshing = true;
            listener?.OnRefresh();
            Refresh?.Invoke(this, EventArgs.Empty);
        }
    }

    public class DrawerLayout : ViewGroup
    {
        public interface IDrawerListener
        {
            void OnDrawerClosed(Android.Views.View drawerView);
            void OnDrawerOpened(Android.Views.View drawerView);
            void OnDrawerSlide(Android.Views.View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }
        public const int LockModeUnlocked = 0, LockModeLockedClosed = 1, LockModeLockedOpen = 2;
        readonly List<IDrawerListener> listeners = new List<IDrawerListener>();
        readonly HashSet<int> open = new HashSet<int>();
        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected DrawerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void AddDrawerListener(IDrawerListener l) { listeners.Add(l); }
        public void RemoveDrawerListener(IDrawerListener l) { listeners.Remove(l); }
        /// <summary>
        /// Listeners get the DrawerLayout itself as the drawer view in this stub, unlike the
        /// support library, which passes the drawer child.
        /// </summary>
        public void OpenDrawer(int gravity) { if (open.Add(gravity)) foreach (var l in listeners.ToArray()) l.OnDrawerOpened(this); }
        public void OpenDrawer(GravityFlags gravity) { OpenDrawer((int)gravity); }
        public void CloseDrawer(int gravity) { if (open.Remove(gravity)) foreach (var l in listeners.ToArray()) l.OnDrawerClosed(this); }
        public void CloseDrawer(GravityFlags gravity) { CloseDrawer((int)gravity); }
        public void CloseDrawers() { foreach (var g in open.ToList()) CloseDrawer(g); }
        public bool IsDrawerOpen(int gravity) { return open.Contains(gravity); }
        public bool IsDrawerOpen(GravityFlags gravity) { return open.Contains((int)gravity); }
        /// <summary>
        /// This stub ignores the lock mode, unlike the support library, where locked drawers refuse
        /// to open or close by gesture.
        /// </summary>
        public void SetDrawerLockMode(int mode) { }
    }
}

namespace Android.Support.V4.Graphics.Drawable
{
    using Drawable = Android.Graphics.Drawables.Drawable;
    public static class DrawableCompat
    {
        public static Drawable Wrap(Drawable drawable) { return drawable; }
        public static Drawable Unwrap(Drawable drawable) { return drawable; }
        public static T Unwrap<T>(Drawable drawable) where T : Java.Lang.Object { return drawable as T; }
        public static void SetTint(Drawable drawable, int tint) { drawable?.SetTint(tint); }
        /// <summary>
        /// Only the list's default colour is applied in this stub, unlike the support library,
        /// which tints by state.
        /// </summary>
        public static void SetTintList(Drawable drawable, Android.Content.Res.ColorStateList tint) { if (drawable != null && tint != null) drawable.SetTint(tint.DefaultColor); }
        /// <summary>
        /// This stub ignores the mode, unlike the support library, which sets the drawable's tint
        /// blending mode.
        /// </summary>
        public static void SetTintMode(Drawable drawable, PorterDuff.Mode mode) { }
    }
}

namespace Android.Support.Graphics.Drawable { public class VectorDrawableCompat : Android.Graphics.Drawables.Drawable { } }

namespace Android.Support.Design.Widget
{
    /// <summary>A snackbar: its view (a bar with a text and an action button) is shown as an overlay for its duration.</summary>
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2, LengthShort = -1, LengthLong = 0;
        public abstract class Callback : Java.Lang.Object
        {
            public const int DismissEventSwipe = 0, DismissEventAction = 1, DismissEventTimeout = 2, DismissEventManual = 3, DismissEventConsecutive = 4;
            public virtual void OnShown(Snackbar sb) { }
            public virtual void OnDismissed(Snackbar sb, int e) { }
        }

        readonly LinearLayout bar;
        readonly TextView text;
        readonly Android.Widget.Button action;
        Callback callback;
        int generation;
        Snackbar(Android.Views.View parent, string message, int duration)
        {
            Parent = parent;
            Duration = duration;
            var c = parent.Context;
            bar = new LinearLayout(c);
            int textId = Android.Content.Res.Resources.Current.GetIdentifier("snackbar_text", "id", null);
            int actionId = Android.Content.Res.Resources.Current.GetIdentifier("snackbar_action", "id", null);
            text = new TextView(c) { Text = message ?? "" };
            if (textId != 0) text.Id = textId;
            action = new Android.Widget.Button(c) { Visibility = ViewStates.Gone };
            if (actionId != 0) action.Id = actionId;
            bar.AddView(text);
            bar.AddView(action);
        }
        public Android.Views.View Parent { get; }
        public int Duration { get; set; }
        public Android.Views.View View { get { return bar; } }
        public string Text { get { return text.Text; } }
        public bool IsShown { get; private set; }
        public static Snackbar Make(Android.Views.View view, string text, int duration)
        {
            if (view == null) throw new Java.Lang.IllegalArgumentException("No suitable parent found from the given view. Please provide a valid view.");
            return new Snackbar(view, text, duration);
        }
        public static Snackbar Make(Android.Views.View view, Java.Lang.ICharSequence text, int duration) { return Make(view, text?.ToString(), duration); }
        public static Snackbar Make(Android.Views.View view, int resId, int duration) { return Make(view, Android.Content.Res.Resources.Current.GetString(resId), duration); }
        public Snackbar SetText(string message) { text.Text = message; return this; }
        public Snackbar SetAction(string label, Action<Android.Views.View> clickHandler)
        {
            action.Text = label;
            action.Visibility = string.IsNullOrEmpty(label) || clickHandler == null ? ViewStates.Gone : ViewStates.Visible;
            // Each call adds another click handler in this stub, so earlier actions still run,
            // unlike the support library, which replaces the listener.
            action.Click += (s, e) => { clickHandler?.Invoke(action); Hide(Callback.DismissEventAction); };
            return this;
        }
        public Snackbar SetAction(int resId, Action<Android.Views.View> clickHandler) { return SetAction(Android.Content.Res.Resources.Current.GetString(resId), clickHandler); }
        public Snackbar SetAction(string label, Android.Views.View.IOnClickListener l) { return SetAction(label, v => l?.OnClick(v)); }
        public Snackbar SetActionTextColor(int color) { action.SetTextColor(new Color(color)); return this; }
        public Snackbar SetActionTextColor(Android.Content.Res.ColorStateList colors) { action.SetTextColor(colors); return this; }
        public Snackbar SetCallback(Callback c) { callback = c; return this; }
        /// <summary>
        /// This stub keeps one callback, so a later call replaces the earlier one, unlike the
        /// support library, which keeps a list of callbacks.
        /// </summary>
        public Snackbar AddCallback(Callback c) { callback = c; return this; }
        public void Show()
        {
            int gen = ++generation;
            UiThread.Post(() =>
            {
                if (gen != generation) return;
                IsShown = true;
                Overlay.Show(this);
                Android.Views.View.SetAttached(bar, true);
                callback?.OnShown(this);
                if (Duration != LengthIndefinite)
                    UiThread.Post(() => { if (gen == generation) Hide(Callback.DismissEventTimeout); }, Duration == LengthShort ? 1500 : Duration == LengthLong ? 2750 : Duration);
            }, 0);
        }
        public void Dismiss() { Hide(Callback.DismissEventManual); }
        void Hide(int why)
        {
            generation++;
            if (!IsShown) return;
            IsShown = false;
            Overlay.Hide(this);
            Android.Views.View.SetAttached(bar, false);
            callback?.OnDismissed(this, why);
        }
        public override string ToString() { return "Snackbar: " + Text; }
    }

    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FloatingActionButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected FloatingActionButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void Show() { Visibility = ViewStates.Visible; }
        public void Hide() { Visibility = ViewStates.Gone; }
        public int Size { get; set; }
        public bool UseCompatPadding { get; set; }
        public float CompatElevation { get; set; }
        public Android.Content.Res.ColorStateList RippleColor { get; set; }
        public void SetRippleColor(int c) { }
    }

    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }
        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CoordinatorLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : base(context) { Orientation = Android.Widget.Orientation.Vertical; }
        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Android.Widget.Orientation.Vertical; }
        public void SetExpanded(bool expanded) { Expanded = expanded; }
        public bool Expanded { get; private set; } = true;
    }

    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context) { Orientation = Android.Widget.Orientation.Vertical; }
        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Android.Widget.Orientation.Vertical; Hint = ViewAttr.Text((attrs as AttributeSet)?.AndroidValue("hint")); }
        public string Hint { get; set; }
        public string Error { get; set; }
        public bool ErrorEnabled { get; set; }
        public bool PasswordVisibilityToggleEnabled { get; set; }
        public EditText EditText { get { return Children.OfType<EditText>().FirstOrDefault(); } }
    }
    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context) { }
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class TabLayout : HorizontalScrollView
    {
        public const int ModeScrollable = 0, ModeFixed = 1, GravityFill = 0, GravityCenter = 1;
        public sealed class Tab : Java.Lang.Object
        {
            internal TabLayout Owner;
            public string Text { get; private set; }
            public Tab SetText(string t) { Text = t; return this; }
            public Tab SetText(int resId) { Text = Android.Content.Res.Resources.Current.GetString(resId); return this; }
            /// <summary>
            /// This stub ignores the icon, unlike the support library, which shows it on the tab.
            /// </summary>
            public Tab SetIcon(int resId) { return this; }
            public Tab SetCustomView(Android.Views.View v) { CustomView = v; return this; }
            public Android.Views.View CustomView { get; private set; }
            public Java.Lang.Object Tag { get; set; }
            public int Position { get { return Owner?.tabs.IndexOf(this) ?? -1; } }
            public bool IsSelected { get { return Owner != null && Owner.SelectedTabPosition == Position; } }
            public void Select() { Owner?.SelectTab(this); }
        }
        public interface IOnTabSelectedListener { void OnTabSelected(Tab tab); void OnTabUnselected(Tab tab); void OnTabReselected(Tab tab); }
        public class TabSelectedEventArgs : EventArgs { public TabSelectedEventArgs(Tab t) { Tab = t; } public Tab Tab { get; } }
        public event EventHandler<TabSelectedEventArgs> TabSelected;
        public event EventHandler<TabSelectedEventArgs> TabUnselected;
        public event EventHandler<TabSelectedEventArgs> TabReselected;
        readonly List<IOnTabSelectedListener> listeners = new List<IOnTabSelectedListener>();
        readonly List<Tab> tabs = new List<Tab>();
        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int TabCount { get { return tabs.Count; } }
        public int SelectedTabPosition { get; private set; } = -1;
        public int TabMode { get; set; }
        public int TabGravity { get; set; }
        public Tab NewTab() { return new Tab { Owner = this }; }
        public Tab GetTabAt(int i) { return i >= 0 && i < tabs.Count ? tabs[i] : null; }
        public void AddTab(Tab t) { AddTab(t, tabs.Count == 0); }
        public void AddTab(Tab t, bool setSelected) { t.Owner = this; tabs.Add(t); if (setSelected) SelectTab(t); }
        public void RemoveAllTabs() { tabs.Clear(); SelectedTabPosition = -1; }
        public void AddOnTabSelectedListener(IOnTabSelectedListener l) { listeners.Add(l); }
        public void RemoveOnTabSelectedListener(IOnTabSelectedListener l) { listeners.Remove(l); }
        public void SetOnTabSelectedListener(IOnTabSelectedListener l) { listeners.Clear(); if (l != null) listeners.Add(l); }
        /// <summary>
        /// Linking does nothing in this stub, so tabs and pages do not follow each other, unlike
        /// the support library.
        /// </summary>
        public void SetupWithViewPager(Android.Support.V4.View.ViewPager pager) { }
        public void SetTabTextColors(int normal, int selected) { }
        public void SetSelectedTabIndicatorColor(int c) { }
        internal void SelectTab(Tab t)
        {
            int i = tabs.IndexOf(t);
            if (i < 0) return;
            var old = GetTabAt(SelectedTabPosition);
            if (old == t) { foreach (var l in listeners.ToArray()) l.OnTabReselected(t); TabReselected?.Invoke(this, new TabSelectedEventArgs(t)); return; }
            SelectedTabPosition = i;
            if (old != null) { foreach (var l in listeners.ToArray()) l.OnTabUnselected(old); TabUnselected?.Invoke(this, new TabSelectedEventArgs(old)); }
            foreach (var l in listeners.ToArray()) l.OnTabSelected(t);
            TabSelected?.Invoke(this, new TabSelectedEventArgs(t));
        }
    }

    public class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateDragging = 1, StateSettling = 2, StateExpanded = 3, StateCollapsed = 4, StateHidden = 5;
        public int State { get; set; } = StateCollapsed;
        public int PeekHeight { get; set; }
        public bool Hideable { get; set; }
        /// <summary>
        /// This stub gives a new behaviour on each call, whatever the view, unlike the support
        /// library, which returns the view's own behaviour and throws when the view has none.
        /// </summary>
        public static BottomSheetBehavior From(Android.Views.View view) { return new BottomSheetBehavior(); }
    }

    public class BottomSheetDialog : Android.App.Dialog
    {
        public BottomSheetDialog(Context context) : base(context) { }
        public BottomSheetDialog(Context context, int theme) : base(context, theme) { }
    }
}

namespace Android.Support.Constraints
{
    public class ConstraintLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public const int Parent = 0, MatchConstraint = 0;
            public int LeftToLeft = -1, LeftToRight = -1, RightToRight = -1, RightToLeft = -1, TopToTop = -1, TopToBottom = -1, BottomToBottom = -1, BottomToTop = -1, StartToStart = -1, EndToEnd = -1;
            public float HorizontalBias = 0.5f, VerticalBias = 0.5f;
            public string DimensionRatio;
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public LayoutParams(ViewGroup.MarginLayoutParams p) : base(p) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
        }
        public ConstraintLayout(Context context) : base(context) { }
        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent); }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }
    }
    public class ConstraintSet : Java.Lang.Object
    {
        public void Clone(ConstraintLayout l) { }
        /// <summary>
        /// This stub applies nothing, unlike the support library, which copies the set's
        /// constraints to the layout.
        /// </summary>
        public void ApplyTo(ConstraintLayout l) { }
        public void Connect(int startId, int startSide, int endId, int endSide) { }
    }
    public class Guideline : Android.Views.View
    {
        public Guideline(Context context) : base(context) { }
        public Guideline(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
