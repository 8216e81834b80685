// Stand-in for Android.Widget's adapter views and adapters (AdapterView, ListView, GridView, Spinner,
// ExpandableListView, BaseAdapter, ArrayAdapter, BaseExpandableListAdapter) of the Android platform (Mono.Android).
// Adapter views build every item view from their adapter (no recycling), so all rows are in the view tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        int ViewTypeCount { get; }
        int GetItemViewType(int position);
    }
    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }
    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }
    public interface IFilterable { Filter Filter { get; } }

    public abstract class Filter : Java.Lang.Object
    {
        public class FilterResults : Java.Lang.Object { public int Count; public Java.Lang.Object Values; }
        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);
        public void InvokeFilter(string constraint) { var c = new Java.Lang.String(constraint ?? ""); PublishResults(c, PerformFiltering(c)); }
        public void InvokeFilter(Java.Lang.ICharSequence constraint) { PublishResults(constraint, PerformFiltering(constraint)); }
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action Changed;

        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) { return GetView(position, convertView, parent); }
        public virtual bool HasStableIds { get { return false; } }
        public virtual bool IsEmpty { get { return Count == 0; } }
        public virtual int ViewTypeCount { get { return 1; } }
        public virtual int GetItemViewType(int position) { return 0; }
        public virtual bool AreAllItemsEnabled() { return true; }
        public virtual bool IsEnabled(int position) { return true; }

        /// <summary>Tells the views showing this adapter to rebuild their rows.</summary>
        public virtual void NotifyDataSetChanged()
        {
            Changed?.Invoke();
        }
        public virtual void NotifyDataSetInvalidated()
        {
            Changed?.Invoke();
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position)
        {
            object o = this[position];
            return o as Java.Lang.Object ?? (o == null ? null : new JavaHolder(o));
        }
    }

    /// <summary>Wraps a .NET object handed out as a Java.Lang.Object (as Xamarin's JavaObject wrapper does).</summary>
    public sealed class JavaHolder : Java.Lang.Object
    {
        public JavaHolder(object instance) { Instance = instance; }
        public object Instance { get; }
        public override string ToString() { return Instance?.ToString(); }
    }

    /// <summary>Rows from a list; each row is the given layout with the item's text in its TextView. As on a device
    /// the adapter works on the caller's list itself (an array is a fixed-size list), and a null list is kept as null.</summary>
    public class ArrayAdapter : BaseAdapter, IFilterable
    {
        readonly Context context;
        int resource, dropDownResource, fieldId;
        internal IList items;
        bool notifyOnChange = true;

        public ArrayAdapter(Context context, int resource) : this(context, resource, 0, (IList)new List<object>()) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId) : this(context, resource, textViewResourceId, (IList)new List<object>()) { }
        public ArrayAdapter(Context context, int resource, Java.Lang.Object[] objects) : this(context, resource, 0, (IList)objects) { }
        public ArrayAdapter(Context context, int resource, IList objects) : this(context, resource, 0, objects) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList objects)
        {
            this.context = context; this.resource = resource; dropDownResource = resource; fieldId = textViewResourceId; items = objects;
        }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { items = new List<object>(); }

        internal IList Items { get { return items ?? throw new Java.Lang.NullPointerException("Attempt to invoke interface method 'int java.util.List.size()' on a null object reference"); } }
        public Context Context { get { return context; } }
        public override int Count { get { return Items.Count; } }
        public override Java.Lang.Object GetItem(int position) { var o = Items[position]; return o as Java.Lang.Object ?? (o == null ? null : new JavaHolder(o)); }
        public override long GetItemId(int position) { return position; }
        public void SetDropDownViewResource(int resource) { dropDownResource = resource; }
        public void SetNotifyOnChange(bool notify) { notifyOnChange = notify; }
        /// <summary>
        /// Always null here, unlike Android's ArrayAdapter, which returns a filter over its items.
        /// </summary>
        public virtual Filter Filter { get { return null; } }
        public override void NotifyDataSetChanged() { base.NotifyDataSetChanged(); notifyOnChange = true; }
        internal void ItemsChanged() { if (notifyOnChange) NotifyDataSetChanged(); }
        public void Add(Java.Lang.Object o) { Items.Add(o); ItemsChanged(); }
        public void Clear() { Items.Clear(); ItemsChanged(); }
        public void Remove(Java.Lang.Object o) { Items.Remove(o); ItemsChanged(); }
        public void Insert(Java.Lang.Object o, int index) { Items.Insert(index, o); ItemsChanged(); }
        public int GetPosition(Java.Lang.Object o) { return Items.IndexOf(o); }

        public override View GetView(int position, View convertView, ViewGroup parent) { return Row(position, convertView, parent, resource); }
        public override View GetDropDownView(int position, View convertView, ViewGroup parent) { return Row(position, convertView, parent, dropDownResource); }
        View Row(int position, View convertView, ViewGroup parent, int res)
        {
            // A resource of 0 falls back to SimpleListItem1 here. Android would fail to inflate
            // it.
            var view = convertView ?? LayoutInflater.From(context).Inflate(res == 0 ? Android.Resource.Layout.SimpleListItem1 : res, parent, false);
            TextView text;
            if (fieldId == 0) text = view as TextView ?? throw new Java.Lang.IllegalStateException("ArrayAdapter requires the resource ID to be a TextView");
            else text = view.FindViewById<TextView>(fieldId);
            var item = Items[position];
            text.Text = item is Java.Lang.ICharSequence cs ? cs.ToString() : item?.ToString();
            return view;
        }
        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId)
        {
            return new ArrayAdapter(context, textViewResId, 0, (IList)Android.Content.Res.Resources.Current.GetStringArray(textArrayResId));
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource) : base(context, resource, 0, (IList)new List<T>()) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId) : base(context, resource, textViewResourceId, (IList)new List<T>()) { }
        public ArrayAdapter(Context context, int resource, T[] objects) : base(context, resource, 0, (IList)objects) { }
        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, 0, Wrap(objects)) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, T[] objects) : base(context, resource, textViewResourceId, (IList)objects) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, Wrap(objects)) { }
        protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        static IList Wrap(IList<T> list) { return list == null ? null : list as IList ?? new GenericList(list); }
        /// <summary>A generic list seen through the non-generic interface (same storage).</summary>
        sealed class GenericList : IList
        {
            readonly IList<T> l;
            public GenericList(IList<T> l) { this.l = l; }
            public object this[int index] { get { return l[index]; } set { l[index] = (T)value; } }
            public bool IsFixedSize { get { return false; } }
            public bool IsReadOnly { get { return l.IsReadOnly; } }
            public int Count { get { return l.Count; } }
            public bool IsSynchronized { get { return false; } }
            public object SyncRoot { get { return this; } }
            public int Add(object value) { l.Add((T)value); return l.Count - 1; }
            public void Clear() { l.Clear(); }
            public bool Contains(object value) { return value is T t && l.Contains(t); }
            public int IndexOf(object value) { return value is T t ? l.IndexOf(t) : -1; }
            public void Insert(int index, object value) { l.Insert(index, (T)value); }
            public void Remove(object value) { if (value is T t) l.Remove(t); }
            public void RemoveAt(int index) { l.RemoveAt(index); }
            public void CopyTo(Array array, int index) { foreach (var x in l) array.SetValue(x, index++); }
            public IEnumerator GetEnumerator() { return l.GetEnumerator(); }
        }

        public new T GetItem(int position) { return (T)Items[position]; }
        public void Add(T item) { Items.Add(item); ItemsChanged(); }
        public void AddAll(ICollection<T> collection) { foreach (var x in collection) Items.Add(x); ItemsChanged(); }
        public void AddAll(params T[] collection) { foreach (var x in collection) Items.Add(x); ItemsChanged(); }
        public void Insert(T item, int index) { Items.Insert(index, item); ItemsChanged(); }
        public void Remove(T item) { Items.Remove(item); ItemsChanged(); }
        public int GetPosition(T item) { return Items.IndexOf(item); }
        public void Sort(IComparer<T> comparer)
        {
            var sorted = Items.Cast<T>().ToList();
            sorted.Sort(comparer);
            for (int i = 0; i < sorted.Count; i++) Items[i] = sorted[i];
            ItemsChanged();
        }
    }

    public class SimpleAdapter : BaseAdapter
    {
        /// <summary>
        /// Every argument is dropped, so this adapter is always empty and GetView gives null.
        /// Android's SimpleAdapter binds the data rows to the views named in to.
        /// </summary>
        public SimpleAdapter(Context context, IList<IDictionary<string, object>> data, int resource, string[] from, int[] to) { }
        public override int Count { get { return 0; } }
        public override Java.Lang.Object GetItem(int position) { return null; }
        public override long GetItemId(int position) { return position; }
        public override View GetView(int position, View convertView, ViewGroup parent) { return null; }
    }

    public interface IExpandableListAdapter
    {
        int GroupCount { get; }
        int GetChildrenCount(int groupPosition);
        Java.Lang.Object GetGroup(int groupPosition);
        Java.Lang.Object GetChild(int groupPosition, int childPosition);
        long GetGroupId(int groupPosition);
        long GetChildId(int groupPosition, int childPosition);
        bool HasStableIds { get; }
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        bool IsChildSelectable(int groupPosition, int childPosition);
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        internal event Action Changed;
        public abstract int GroupCount { get; }
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract bool HasStableIds { get; }
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
        public virtual void NotifyDataSetChanged() { Changed?.Invoke(); }
        public virtual void NotifyDataSetInvalidated() { Changed?.Invoke(); }
        public virtual void OnGroupExpanded(int groupPosition) { }
        public virtual void OnGroupCollapsed(int groupPosition) { }
    }

    // ======================= adapter views =======================

    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        public const long InvalidRowId = long.MinValue;

        public interface IOnItemClickListener { void OnItemClick(AdapterView parent, View view, int position, long id); }
        public interface IOnItemLongClickListener { bool OnItemLongClick(AdapterView parent, View view, int position, long id); }
        public interface IOnItemSelectedListener { void OnItemSelected(AdapterView parent, View view, int position, long id); void OnNothingSelected(AdapterView parent); }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public class NothingSelectedEventArgs : EventArgs { public NothingSelectedEventArgs(AdapterView parent) { Parent = parent; } public AdapterView Parent { get; } }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<NothingSelectedEventArgs> NothingSelected;
        public IOnItemClickListener OnItemClickListener { get; set; }
        public IOnItemLongClickListener OnItemLongClickListener { get; set; }
        public IOnItemSelectedListener OnItemSelectedListener { get; set; }
        public void SetOnItemClickListener(IOnItemClickListener l) { OnItemClickListener = l; }
        public void SetOnItemLongClickListener(IOnItemLongClickListener l) { OnItemLongClickListener = l; }
        public void SetOnItemSelectedListener(IOnItemSelectedListener l) { OnItemSelectedListener = l; }

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal abstract IAdapter RawAdapterInternal { get; }
        public IAdapter RawAdapter { get { return RawAdapterInternal; } }
        public int Count { get { return RawAdapterInternal?.Count ?? 0; } }
        public Java.Lang.Object GetItemAtPosition(int position) { var a = RawAdapterInternal; return a == null || position < 0 || position >= a.Count ? null : a.GetItem(position); }
        public long GetItemIdAtPosition(int position) { var a = RawAdapterInternal; return a == null || position < 0 || position >= a.Count ? InvalidRowId : a.GetItemId(position); }
        public int GetPositionForView(View view)
        {
            View v = view;
            while (v != null && v.Parent != this) v = v.Parent as View;
            return v == null ? InvalidPosition : IndexOfChild(v) + FirstVisiblePosition;
        }
        public View EmptyView { get; set; }
        public virtual int FirstVisiblePosition { get { return 0; } }
        public virtual int LastVisiblePosition { get { return ChildCount - 1; } }

        // ---- selection ----
        int selected = InvalidPosition, lastReported = InvalidPosition;
        public virtual int SelectedItemPosition { get { return selected; } }
        public virtual long SelectedItemId { get { return GetItemIdAtPosition(selected); } }
        public virtual Java.Lang.Object SelectedItem { get { return GetItemAtPosition(selected); } }
        public virtual View SelectedView { get { return selected < 0 ? null : GetChildAt(selected - FirstVisiblePosition); } }
        public virtual void SetSelection(int position)
        {
            if (position < 0 || position >= Count) return;
            selected = position;
            OnSelectionSet(position);
            ScheduleSelectionCheck();
        }
        internal virtual void OnSelectionSet(int position) { }
        internal void ClearSelectionInternal() { selected = InvalidPosition; }
        /// <summary>A new adapter (AbsSpinner.resetList): no selection was reported yet, so the next one is.</summary>
        internal void ResetListInternal() { selected = lastReported = InvalidPosition; }

        bool checkPosted;
        /// <summary>As on a device, OnItemSelected is reported after layout when the selection changed.</summary>
        internal void ScheduleSelectionCheck()
        {
            if (checkPosted) return;
            checkPosted = true;
            UiThread.Post(() =>
            {
                checkPosted = false;
                if (selected == lastReported) return;
                lastReported = selected;
                if (selected >= 0)
                {
                    var v = SelectedView;
                    long id = GetItemIdAtPosition(selected);
                    OnItemSelectedListener?.OnItemSelected(this, v, selected, id);
                    ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, v, selected, id));
                }
                else
                {
                    OnItemSelectedListener?.OnNothingSelected(this);
                    NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
                }
            }, 0);
        }

        /// <summary>A tap on a row: the item click listeners run.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            bool handled = false;
            if (OnItemClickListener != null) { OnItemClickListener.OnItemClick(this, view, position, id); handled = true; }
            if (ItemClick != null) { ItemClick(this, new ItemClickEventArgs(this, view, position, id)); handled = true; }
            return handled;
        }
        /// <summary>A tap on row N (as the device's "item ID N"): its view, position and id.</summary>
        public virtual bool PerformItemClick(int position)
        {
            if (!Enabled || position < 0 || position >= Count) return false;
            if (RawAdapterInternal is IListAdapter la && !la.IsEnabled(position)) return false;
            return PerformItemClick(GetChildAt(position - FirstVisiblePosition), position, GetItemIdAtPosition(position));
        }
        public bool PerformItemLongClick(View view, int position, long id)
        {
            if (OnItemLongClickListener != null && OnItemLongClickListener.OnItemLongClick(this, view, position, id)) return true;
            if (ItemLongClick != null) { var e = new ItemLongClickEventArgs(true, this, view, position, id); ItemLongClick(this, e); return e.Handled; }
            return false;
        }

        public override void AddView(View child) { throw new Java.Lang.UnsupportedOperationException("addView(View) is not supported in AdapterView"); }
        public override void RemoveView(View child) { throw new Java.Lang.UnsupportedOperationException("removeView(View) is not supported in AdapterView"); }
        public override void RemoveAllViews() { throw new Java.Lang.UnsupportedOperationException("removeAllViews() is not supported in AdapterView"); }

        /// <summary>Replaces the rows with fresh views from the adapter.</summary>
        internal void Rebuild(Func<int, View> make, int count)
        {
            while (ChildCount > 0) base.RemoveViewAt(ChildCount - 1);
            for (int i = 0; i < count; i++)
            {
                var v = make(i);
                if (v == null) throw new Java.Lang.NullPointerException("Attempt to invoke virtual method on a null object reference (adapter returned no view for position " + i + ")");
                if (v.Parent is ViewGroup p && p != this) p.RemoveView(v);
                base.AddView(v, -1, v.LayoutParameters ?? GenerateDefaultLayoutParams());
            }
            if (EmptyView != null) EmptyView.Visibility = count == 0 ? ViewStates.Visible : ViewStates.Gone;
        }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p != null; }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new AbsListView.LayoutParams(p); }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract T Adapter { get; set; }
        internal override IAdapter RawAdapterInternal { get { return Adapter; } }
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(int w, int h, int viewType) : base(w, h) { }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
        }
        public interface IOnScrollListener { void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount); void OnScrollStateChanged(AbsListView view, ScrollState scrollState); }
        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView v, int first, int visible, int total) { View = v; FirstVisibleItem = first; VisibleItemCount = visible; TotalItemCount = total; }
            public AbsListView View { get; } public int FirstVisibleItem { get; } public int VisibleItemCount { get; } public int TotalItemCount { get; }
        }
        public class ScrollStateChangedEventArgs : EventArgs { public ScrollStateChangedEventArgs(AbsListView v, ScrollState s) { View = v; ScrollState = s; } public AbsListView View { get; } public ScrollState ScrollState { get; } }
        public event EventHandler<ScrollEventArgs> Scroll;
        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;
        IOnScrollListener scrollListener;
        public void SetOnScrollListener(IOnScrollListener l) { scrollListener = l; }

        IListAdapter adapter;
        readonly SparseBooleanArray checkedItems = new SparseBooleanArray();
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var cm = (attrs as AttributeSet)?.AndroidValue("choiceMode");
            if (cm == "singleChoice") ChoiceMode = ChoiceMode.Single; else if (cm == "multipleChoice") ChoiceMode = ChoiceMode.Multiple;
        }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override IListAdapter Adapter
        {
            get { return adapter; }
            set
            {
                if (adapter is BaseAdapter old) old.Changed -= OnAdapterChanged;
                adapter = value;
                if (adapter is BaseAdapter b) b.Changed += OnAdapterChanged;
                checkedItems.Clear();
                ClearSelectionInternal();
                RebuildRows();
            }
        }
        void OnAdapterChanged() { RebuildRows(); }
        internal virtual void RebuildRows()
        {
            var a = adapter;
            Rebuild(i => a.GetView(i, null, this), a?.Count ?? 0);
            FireScroll();
        }
        /// <summary>
        /// Every row is reported visible because all rows are in the view tree. Android reports
        /// only the rows on screen.
        /// </summary>
        void FireScroll()
        {
            int total = Count;
            scrollListener?.OnScroll(this, 0, total, total);
            Scroll?.Invoke(this, new ScrollEventArgs(this, 0, total, total));
        }

        public void SetAdapter(IListAdapter a) { Adapter = a; }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        public ChoiceMode ChoiceMode { get; set; }
        public void SetItemChecked(int position, bool value)
        {
            // The choice is stored even when ChoiceMode is None, where Android ignores the call.
            // In single mode a false entry is kept too, so CheckedItemPosition can name an
            // unchecked row; Android clears the entry instead.
            if (ChoiceMode == ChoiceMode.Single && value) checkedItems.Clear();
            checkedItems.Put(position, value);
            var v = GetChildAt(position - FirstVisiblePosition);
            if (v is ICheckable c) c.Checked = value; else if (v != null) v.Activated = value;
        }
        public bool IsItemChecked(int position) { return checkedItems.Get(position); }
        public int CheckedItemPosition { get { return ChoiceMode == ChoiceMode.Single && checkedItems.Size() > 0 ? checkedItems.KeyAt(0) : InvalidPosition; } }
        public SparseBooleanArray CheckedItemPositions { get { return checkedItems; } }
        public int CheckedItemCount { get { int n = 0; for (int i = 0; i < checkedItems.Size(); i++) if (checkedItems.ValueAt(i)) n++; return n; } }
        public void ClearChoices() { checkedItems.Clear(); }

        public override bool PerformItemClick(View view, int position, long id)
        {
            if (ChoiceMode == ChoiceMode.Single) SetItemChecked(position, true);
            else if (ChoiceMode == ChoiceMode.Multiple) SetItemChecked(position, !IsItemChecked(position));
            return base.PerformItemClick(view, position, id);
        }

        public Drawable Selector { get; set; }
        public void SetSelector(int resId) { Selector = Android.Content.Res.Resources.Current.GetDrawable(resId); }
        public bool FastScrollEnabled { get; set; }
        public bool SmoothScrollbarEnabled { get; set; }
        public bool StackFromBottom { get; set; }
        public bool ScrollingCacheEnabled { get; set; }
        public int CacheColorHint { get; set; }
        public int TranscriptMode { get; set; }
        public bool TextFilterEnabled { get; set; }
        /// <summary>
        /// These jump at once without animating, and only when the row is found.
        /// </summary>
        public void SmoothScrollToPosition(int position) { SetSelectionFromTop(position, 0); }
        public void SmoothScrollToPositionFromTop(int position, int offset) { SetSelectionFromTop(position, offset); }
        /// <summary>
        /// Does nothing, unlike Android, which scrolls the list by distance pixels.
        /// </summary>
        public void SmoothScrollBy(int distance, int duration) { }
        public void SetSelectionFromTop(int position, int y)
        {
            if (position < 0 || position >= Count) return;
            var v = GetChildAt(position);
            if (v != null) ScrollTo(0, Math.Max(0, v.Top - y));
        }
        public override int FirstVisiblePosition { get { return 0; } }
        public void InvalidateViews() { RebuildRows(); }
        /// <summary>
        /// The listener is dropped because rows are never recycled here.
        /// </summary>
        public void SetRecyclerListener(Java.Lang.Object l) { }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int h = 0, w = 0;
            foreach (var c in Children)
            {
                var lp = c.LayoutParameters ?? GenerateDefaultLayoutParams();
                c.Measure(GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight, lp.Width), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                h += c.MeasuredHeight; w = Math.Max(w, c.MeasuredWidth);
            }
            SetMeasuredDimension(GetDefaultSize(w + PaddingLeft + PaddingRight, widthMeasureSpec), GetDefaultSize(h + PaddingTop + PaddingBottom, heightMeasureSpec));
        }
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int y = PaddingTop;
            foreach (var c in Children) { c.Layout(PaddingLeft, y, PaddingLeft + c.MeasuredWidth, y + c.MeasuredHeight); y += c.MeasuredHeight; }
        }
    }

    public class SparseBooleanArray : Java.Lang.Object
    {
        readonly SortedDictionary<int, bool> map = new SortedDictionary<int, bool>();
        public void Put(int key, bool value) { map[key] = value; }
        public bool Get(int key) { bool v; return map.TryGetValue(key, out v) && v; }
        public bool Get(int key, bool def) { bool v; return map.TryGetValue(key, out v) ? v : def; }
        public int Size() { return map.Count; }
        public int KeyAt(int i) { return map.Keys.ElementAt(i); }
        public bool ValueAt(int i) { return map.Values.ElementAt(i); }
        public void Clear() { map.Clear(); }
        public void Delete(int key) { map.Remove(key); }
    }

    public class ListView : AbsListView
    {
        readonly List<View> headers = new List<View>(), footers = new List<View>();
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
        public bool ItemsCanFocus { get; set; }
        public int HeaderViewsCount { get { return headers.Count; } }
        public int FooterViewsCount { get { return footers.Count; } }
        public void AddHeaderView(View v) { headers.Add(v); RebuildRows(); }
        /// <summary>
        /// Here data and isSelectable are dropped, and Count and GetItemAtPosition still index the
        /// adapter alone. On Android, getAdapter wraps the adapter once headers exist, so positions
        /// count headers first.
        /// </summary>
        public void AddHeaderView(View v, Java.Lang.Object data, bool isSelectable) { AddHeaderView(v); }
        public void AddFooterView(View v) { footers.Add(v); RebuildRows(); }
        public void AddFooterView(View v, Java.Lang.Object data, bool isSelectable) { AddFooterView(v); }
        public bool RemoveHeaderView(View v) { bool r = headers.Remove(v); RebuildRows(); return r; }
        public bool RemoveFooterView(View v) { bool r = footers.Remove(v); RebuildRows(); return r; }
        internal override void RebuildRows()
        {
            var a = Adapter;
            int n = a?.Count ?? 0;
            Rebuild(i => i < headers.Count ? headers[i] : i < headers.Count + n ? a.GetView(i - headers.Count, null, this) : footers[i - headers.Count - n], headers.Count + n + footers.Count);
        }
        public override bool PerformItemClick(int position)
        {
            if (!Enabled || position < 0 || position >= Count) return false;
            if (Adapter != null && !Adapter.IsEnabled(position)) return false;
            return PerformItemClick(GetChildAt(position + headers.Count), position + headers.Count, GetItemIdAtPosition(position));
        }
        public override void SetSelection(int position) { SetSelectionFromTop(position, 0); base.SetSelection(position); }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            int n;
            if (int.TryParse((attrs as AttributeSet)?.AndroidValue("numColumns"), out n)) NumColumns = n;
        }
        protected GridView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// The columns and spacing are stored but unused. Layout is AbsListView's one row per line,
        /// unlike Android's GridView, which places items in NumColumns columns.
        /// </summary>
        public int NumColumns { get; set; } = 1;
        public void SetNumColumns(int n) { NumColumns = n; }
        public int ColumnWidth { get; set; }
        public void SetColumnWidth(int w) { ColumnWidth = w; }
        public int HorizontalSpacing { get; set; }
        public int VerticalSpacing { get; set; }
        public void SetHorizontalSpacing(int s) { HorizontalSpacing = s; }
        public void SetVerticalSpacing(int s) { VerticalSpacing = s; }
        public StretchMode StretchMode { get; set; }
        public GravityFlags Gravity { get; set; }
    }

    public class ExpandableListView : ListView
    {
        public interface IOnGroupClickListener { bool OnGroupClick(ExpandableListView parent, View v, int groupPosition, long id); }
        public interface IOnChildClickListener { bool OnChildClick(ExpandableListView parent, View v, int groupPosition, int childPosition, long id); }
        public interface IOnGroupExpandListener { void OnGroupExpand(int groupPosition); }
        public interface IOnGroupCollapseListener { void OnGroupCollapse(int groupPosition); }
        public class GroupExpandEventArgs : EventArgs { public GroupExpandEventArgs(int g) { GroupPosition = g; } public int GroupPosition { get; } }
        public class GroupCollapseEventArgs : EventArgs { public GroupCollapseEventArgs(int g) { GroupPosition = g; } public int GroupPosition { get; } }
        public class GroupClickEventArgs : EventArgs
        {
            public GroupClickEventArgs(bool handled, ExpandableListView p, View v, int g, long id) { Handled = handled; Parent = p; ClickedView = v; GroupPosition = g; Id = id; }
            public bool Handled { get; set; } public ExpandableListView Parent { get; } public View ClickedView { get; } public int GroupPosition { get; } public long Id { get; }
        }
        public class ChildClickEventArgs : EventArgs
        {
            public ChildClickEventArgs(bool handled, ExpandableListView p, View v, int g, int c, long id) { Handled = handled; Parent = p; ClickedView = v; GroupPosition = g; ChildPosition = c; Id = id; }
            public bool Handled { get; set; } public ExpandableListView Parent { get; } public View ClickedView { get; } public int GroupPosition { get; } public int ChildPosition { get; } public long Id { get; }
        }
        public event EventHandler<GroupExpandEventArgs> GroupExpand;
        public event EventHandler<GroupCollapseEventArgs> GroupCollapse;
        public event EventHandler<GroupClickEventArgs> GroupClick;
        public event EventHandler<ChildClickEventArgs> ChildClick;
        IOnGroupClickListener groupClick; IOnChildClickListener childClick; IOnGroupExpandListener groupExpand; IOnGroupCollapseListener groupCollapse;
        public void SetOnGroupClickListener(IOnGroupClickListener l) { groupClick = l; }
        public void SetOnChildClickListener(IOnChildClickListener l) { childClick = l; }
        public void SetOnGroupExpandListener(IOnGroupExpandListener l) { groupExpand = l; }
        public void SetOnGroupCollapseListener(IOnGroupCollapseListener l) { groupCollapse = l; }

        IExpandableListAdapter expandable;
        readonly HashSet<int> expanded = new HashSet<int>();
        readonly List<KeyValuePair<int, int>> rows = new List<KeyValuePair<int, int>>();   // (group, child or -1)
        public ExpandableListView(Context context) : base(context) { }
        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ExpandableListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public IExpandableListAdapter ExpandableListAdapter { get { return expandable; } }
        public void SetAdapter(IExpandableListAdapter a)
        {
            if (expandable is BaseExpandableListAdapter old) old.Changed -= RebuildRows;
            expandable = a;
            if (a is BaseExpandableListAdapter b) b.Changed += RebuildRows;
            expanded.Clear();
            RebuildRows();
        }
        /// <summary>
        /// These indicator and divider setters ignore the drawable.
        /// </summary>
        public void SetGroupIndicator(Drawable d) { }
        public void SetChildIndicator(Drawable d) { }
        public void SetChildDivider(Drawable d) { }
        internal override void RebuildRows()
        {
            if (expandable == null) { base.RebuildRows(); return; }
            rows.Clear();
            for (int g = 0; g < expandable.GroupCount; g++)
            {
                rows.Add(new KeyValuePair<int, int>(g, -1));
                if (expanded.Contains(g)) for (int c = 0; c < expandable.GetChildrenCount(g); c++) rows.Add(new KeyValuePair<int, int>(g, c));
            }
            Rebuild(i =>
            {
                var r = rows[i];
                if (r.Value < 0) return expandable.GetGroupView(r.Key, expanded.Contains(r.Key), null, this);
                return expandable.GetChildView(r.Key, r.Value, r.Value == expandable.GetChildrenCount(r.Key) - 1, null, this);
            }, rows.Count);
        }
        public bool IsGroupExpanded(int groupPosition) { return expanded.Contains(groupPosition); }
        public bool ExpandGroup(int groupPosition) { return ExpandGroup(groupPosition, false); }
        public bool ExpandGroup(int groupPosition, bool animate)
        {
            if (!expanded.Add(groupPosition)) return false;
            (expandable as BaseExpandableListAdapter)?.OnGroupExpanded(groupPosition);
            RebuildRows();
            groupExpand?.OnGroupExpand(groupPosition);
            GroupExpand?.Invoke(this, new GroupExpandEventArgs(groupPosition));
            return true;
        }
        public bool CollapseGroup(int groupPosition)
        {
            if (!expanded.Remove(groupPosition)) return false;
            (expandable as BaseExpandableListAdapter)?.OnGroupCollapsed(groupPosition);
            RebuildRows();
            groupCollapse?.OnGroupCollapse(groupPosition);
            GroupCollapse?.Invoke(this, new GroupCollapseEventArgs(groupPosition));
            return true;
        }
        /// <summary>A tap on visible row N: a group toggles (unless a listener handles it), a child raises ChildClick.</summary>
        public override bool PerformItemClick(int position)
        {
            if (expandable == null) return base.PerformItemClick(position);
            if (position < 0 || position >= rows.Count) return false;
            var r = rows[position];
            var v = GetChildAt(position);
            if (r.Value < 0)
            {
                long id = expandable.GetGroupId(r.Key);
                if (groupClick != null && groupClick.OnGroupClick(this, v, r.Key, id)) return true;
                if (GroupClick != null) { var e = new GroupClickEventArgs(true, this, v, r.Key, id); GroupClick(this, e); if (e.Handled) return true; }
                if (IsGroupExpanded(r.Key)) CollapseGroup(r.Key); else ExpandGroup(r.Key);
                return true;
            }
            long cid = expandable.GetChildId(r.Key, r.Value);
            if (childClick != null && childClick.OnChildClick(this, v, r.Key, r.Value, cid)) return true;
            if (ChildClick != null) { var e = new ChildClickEventArgs(true, this, v, r.Key, r.Value, cid); ChildClick(this, e); return e.Handled; }
            return false;
        }
    }

    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        ISpinnerAdapter adapter;
        protected AbsSpinner(Context context) : base(context) { }
        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // android:entries: as on a device, the spinner gets an ArrayAdapter over that string array
            int entries = Android.Content.Res.Resources.Current.ResolveReference((attrs as AttributeSet)?.AndroidValue("entries"));
            if (entries == 0) return;
            var a = new ArrayAdapter(context, Android.Resource.Layout.SimpleSpinnerItem, 0, (IList)Android.Content.Res.Resources.Current.GetStringArray(entries));
            a.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            Adapter = a;
        }
        protected AbsSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override ISpinnerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                if (adapter is BaseAdapter old) old.Changed -= OnChanged;
                adapter = value;
                if (adapter is BaseAdapter b) b.Changed += OnChanged;
                ResetListInternal();
                if (adapter != null && adapter.Count > 0) SetSelection(0); else ShowSelected();
            }
        }
        void OnChanged()
        {
            int n = adapter?.Count ?? 0;
            if (SelectedItemPosition >= n) { ClearSelectionInternal(); if (n > 0) { SetSelection(0); return; } ScheduleSelectionCheck(); }
            else if (SelectedItemPosition < 0 && n > 0) { SetSelection(0); return; }
            ShowSelected();
        }
        internal override void OnSelectionSet(int position) { ShowSelected(); }
        /// <summary>The spinner shows one view: the selected item's.</summary>
        void ShowSelected()
        {
            int sel = SelectedItemPosition;
            var a = adapter;
            Rebuild(i => a.GetView(sel, null, this), sel >= 0 && a != null ? 1 : 0);
        }
        public override View SelectedView { get { return GetChildAt(0); } }
        public void SetSelection(int position, bool animate) { SetSelection(position); }
        /// <summary>The drop-down rows as the device would see them when the spinner opens.</summary>
        public IList<View> DropDownViews()
        {
            var list = new List<View>();
            for (int i = 0; i < (adapter?.Count ?? 0); i++) list.Add(adapter.GetDropDownView(i, null, this));
            return list;
        }
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        /// <summary>
        /// Here mode is ignored, as is defStyleAttr. On Android, mode picks a dialog or a drop-down
        /// popup.
        /// </summary>
        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr, int mode) : base(context, attrs) { }
        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string Prompt { get; set; }
        public Drawable PopupBackgroundDrawable { get; set; }
        public int DropDownWidth { get; set; }
        public int DropDownVerticalOffset { get; set; }
        public int DropDownHorizontalOffset { get; set; }
        public GravityFlags Gravity { get; set; }
        public void SetPopupBackgroundResource(int id) { PopupBackgroundDrawable = Android.Content.Res.Resources.Current.GetDrawable(id); }
        /// <summary>Picking row N from the open list selects it (ItemSelected follows).</summary>
        public override bool PerformItemClick(int position)
        {
            if (!Enabled || position < 0 || position >= Count) return false;
            SetSelection(position);
            return true;
        }
        public override bool PerformClick() { return base.PerformClick(); }
    }

    public class Gallery : AbsSpinner
    {
        public Gallery(Context context) : base(context) { }
        public Gallery(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
