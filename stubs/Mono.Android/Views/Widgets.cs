// Stand-in for Android.Widget (text, buttons, images, progress, layouts, scroll views, toasts, popups, pickers)
// of the Android platform (Mono.Android). Widgets keep their state and raise their events when the device acts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum ToastLength { Short = 0, Long = 1 }
    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2, MultipleModal = 3 }
    public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }
    public enum SpinnerMode { Dialog = 0, Dropdown = 1 }
    public enum StretchMode { NoStretch = 0, StretchSpacing = 1, StretchColumnWidth = 2, StretchSpacingUniform = 3 }
    public enum PopupWindowInputMethod { FromFocusable = 0, Needed = 1, NotNeeded = 2 }
    public enum LayoutRules
    {
        LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignBaseline = 4, AlignLeft = 5, AlignTop = 6, AlignRight = 7, AlignBottom = 8,
        AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13,
        CenterHorizontal = 14, CenterVertical = 15, StartOf = 16, EndOf = 17, AlignStart = 18, AlignEnd = 19,
        AlignParentStart = 20, AlignParentEnd = 21, True = -1,
    }

    // ======================= text =======================

    public class TextView : View
    {
        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
        public interface IOnEditorActionListener { bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e); }
        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        internal SpannableStringBuilder buffer = new SpannableStringBuilder();
        ICharSequence hint;
        int textColor = unchecked((int)0xff000000);
        Android.Content.Res.ColorStateList textColors;
        float textSizePx = 14 * 3f;
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        IOnEditorActionListener editorListener;
        IInputFilter[] filters = new IInputFilter[0];
        readonly Drawable[] compound = new Drawable[4];

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { ApplyTextAttributes(attrs); }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        void ApplyTextAttributes(IAttributeSet attrs)
        {
            var a = attrs as AttributeSet;
            if (a == null) return;
            string v;
            if ((v = a.AndroidValue("textSize")) != null) textSizePx = ViewAttr.Dim(v);
            if ((v = a.AndroidValue("textColor")) != null) { var c = ViewAttr.ColorValue(v); if (c.HasValue) textColor = c.Value; }
            if ((v = a.AndroidValue("textColorHint")) != null) { var c = ViewAttr.ColorValue(v); if (c.HasValue) HintTextColor = c.Value; }
            if ((v = a.AndroidValue("hint")) != null) hint = new Java.Lang.String(ViewAttr.Text(v));
            if ((v = a.AndroidValue("gravity")) != null) Gravity = ViewAttr.Gravity(v);
            if ((v = a.AndroidValue("maxLines")) != null) int.TryParse(v, out maxLines);
            if ((v = a.AndroidValue("lines")) != null) { int n; if (int.TryParse(v, out n)) maxLines = n; }
            if ((v = a.AndroidValue("singleLine")) != null && v == "true") { SingleLine = true; maxLines = 1; }
            if ((v = a.AndroidValue("maxLength")) != null) { int n; if (int.TryParse(v, out n)) filters = new IInputFilter[] { new InputFilterLengthFilter(n) }; }
            if ((v = a.AndroidValue("inputType")) != null) InputType = ParseInputType(v);
            if ((v = a.AndroidValue("password")) != null && v == "true") InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
            if ((v = a.AndroidValue("imeOptions")) != null) ImeOptions = v.Contains("actionDone") ? ImeAction.Done : v.Contains("actionNext") ? ImeAction.Next : v.Contains("actionSearch") ? ImeAction.Search : v.Contains("actionGo") ? ImeAction.Go : v.Contains("actionSend") ? ImeAction.Send : ImeAction.Unspecified;
            if ((v = a.AndroidValue("textAllCaps")) != null) AllCaps = v == "true";
            if ((v = a.AndroidValue("textStyle")) != null) Typeface = Typeface.DefaultFromStyle((v.Contains("bold") ? TypefaceStyle.Bold : 0) | (v.Contains("italic") ? TypefaceStyle.Italic : 0));
            if ((v = a.AndroidValue("editable")) != null) { }
            if ((v = a.AndroidValue("text")) != null) buffer = new SpannableStringBuilder(ViewAttr.Text(v));
        }

        static InputTypes ParseInputType(string v)
        {
            InputTypes t = 0;
            foreach (var p in v.Split('|'))
                switch (p.Trim())
                {
                    case "text": t |= InputTypes.ClassText; break;
                    case "number": t |= InputTypes.ClassNumber; break;
                    case "numberDecimal": t |= InputTypes.ClassNumber | InputTypes.NumberFlagDecimal; break;
                    case "numberSigned": t |= InputTypes.ClassNumber | InputTypes.NumberFlagSigned; break;
                    case "numberPassword": t |= InputTypes.ClassNumber | InputTypes.NumberVariationPassword; break;
                    case "phone": t |= InputTypes.ClassPhone; break;
                    case "textPassword": t |= InputTypes.ClassText | InputTypes.TextVariationPassword; break;
                    case "textVisiblePassword": t |= InputTypes.ClassText | InputTypes.TextVariationVisiblePassword; break;
                    case "textEmailAddress": t |= InputTypes.ClassText | InputTypes.TextVariationEmailAddress; break;
                    case "textCapCharacters": t |= InputTypes.ClassText | InputTypes.TextFlagCapCharacters; break;
                    case "textCapWords": t |= InputTypes.ClassText | InputTypes.TextFlagCapWords; break;
                    case "textMultiLine": t |= InputTypes.ClassText | InputTypes.TextFlagMultiLine; break;
                    case "textNoSuggestions": t |= InputTypes.ClassText | InputTypes.TextFlagNoSuggestions; break;
                    case "textPersonName": t |= InputTypes.ClassText | InputTypes.TextVariationPersonName; break;
                    case "date": case "datetime": t |= InputTypes.ClassDatetime; break;
                }
            return t;
        }

        // ---- text ----
        public virtual string Text
        {
            get { return buffer.ToString(); }
            set { SetText(new Java.Lang.String(value ?? ""), BufferType.Normal); }
        }
        public ICharSequence TextFormatted
        {
            get { return buffer; }
            set { SetText(value, BufferType.Normal); }
        }
        public void SetText(string text, BufferType type) { SetText(new Java.Lang.String(text ?? ""), type); }
        public void SetText(int resid) { Text = Resources.GetString(resid); }
        public void SetText(int resid, BufferType type) { SetText(Resources.GetString(resid), type); }
        public void SetText(char[] text, int start, int len) { Text = new string(text, start, len); }
        public void SetText(ICharSequence text) { SetText(text, BufferType.Normal); }

        /// <summary>Replaces the whole text: filters apply, text watchers and TextChanged events run.</summary>
        public virtual void SetText(ICharSequence text, BufferType type)
        {
            string s = text?.ToString() ?? "";
            if (filters.Length > 0)
            {
                var src = text ?? new Java.Lang.String("");
                foreach (var f in filters)
                {
                    var r = f.FilterFormatted(src, 0, src.Length(), new SpannableString(""), 0, 0);
                    if (r != null) src = r;
                }
                s = src.ToString();
                text = src;
            }
            ReplaceText(0, buffer.Length(), s, text as SpannedBase);
        }

        /// <summary>Replaces [start, end) and notifies watchers the way Android's TextView/EditText does.</summary>
        internal void ReplaceText(int start, int end, string s, SpannedBase spans)
        {
            int before = end - start;
            var old = new Java.Lang.String(buffer.ToString());
            foreach (var w in watchers.ToArray()) w.BeforeTextChanged(old, start, before, s.Length);
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old.ToString(), start, before, s.Length));
            if (start == 0 && end == buffer.Length())
            {
                buffer = spans != null ? new SpannableStringBuilder((ICharSequence)spans) : new SpannableStringBuilder(s);
                if (spans != null && spans.ToString() != s) buffer = new SpannableStringBuilder(s);
            }
            else buffer.Replace(start, end, s);
            selection = Math.Min(start + s.Length, buffer.Length());
            foreach (var w in watchers.ToArray()) w.OnTextChanged(buffer, start, before, s.Length);
            OnTextChanged(buffer, start, before, s.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(buffer.ToString(), start, before, s.Length));
            var ed = Editable;
            foreach (var w in watchers.ToArray()) w.AfterTextChanged(ed);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(ed));
            RequestLayout();
        }
        protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

        public void Append(string text) { int n = buffer.Length(); ReplaceText(n, n, text ?? "", null); }
        public void Append(ICharSequence text) { Append(text?.ToString()); }
        public int Length() { return buffer.Length(); }
        public IEditable EditableText { get { return Editable; } }
        internal IEditable Editable { get { return new TextViewEditable(this); } }

        public string Hint { get { return hint?.ToString(); } set { hint = value == null ? null : new Java.Lang.String(value); } }
        public ICharSequence HintFormatted { get { return hint; } set { hint = value; } }
        public void SetHint(int resid) { Hint = Resources.GetString(resid); }
        public int HintTextColor { get; private set; } = unchecked((int)0xff888888);
        public void SetHintTextColor(Color color) { HintTextColor = color; }
        public void SetHintTextColor(Android.Content.Res.ColorStateList colors) { HintTextColor = colors?.DefaultColor ?? HintTextColor; }

        string error;
        public string Error { get { return error; } set { error = value; } }
        public ICharSequence ErrorFormatted { get { return error == null ? null : new Java.Lang.String(error); } set { error = value?.ToString(); } }
        public void SetError(string e, Drawable icon) { error = e; }
        public void SetError(ICharSequence e, Drawable icon) { error = e?.ToString(); }

        // ---- text appearance ----
        public virtual void SetTextColor(Color color) { textColor = color; textColors = null; }
        public void SetTextColor(Android.Content.Res.ColorStateList colors) { textColors = colors; if (colors != null) textColor = colors.DefaultColor; }
        public int CurrentTextColor { get { return textColor; } }
        public Android.Content.Res.ColorStateList TextColors { get { return textColors ?? Android.Content.Res.ColorStateList.ValueOf(new Color(textColor)); } }
        public void SetLinkTextColor(Color c) { LinkTextColor = c; }
        public int LinkTextColor { get; private set; }
        public int HighlightColor { get; private set; }
        public void SetHighlightColor(Color c) { HighlightColor = c; }

        /// <summary>In pixels (the setter, like Android's setTextSize(float), takes sp).</summary>
        public float TextSize { get { return textSizePx; } set { SetTextSize(ComplexUnitType.Sp, value); } }
        public void SetTextSize(ComplexUnitType unit, float size) { textSizePx = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics); RequestLayout(); }
        public Typeface Typeface { get; set; } = Typeface.Default;
        public virtual void SetTypeface(Typeface tf) { Typeface = tf; }
        public virtual void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = tf == null ? Typeface.DefaultFromStyle(style) : Typeface.Create(tf, style); }
        /// <summary>
        /// The resource id is only stored; no color, size or typeface is taken from it, unlike
        /// Android.
        /// </summary>
        public void SetTextAppearance(int resId) { TextAppearance = resId; }
        public void SetTextAppearance(Context context, int resId) { TextAppearance = resId; }
        public int TextAppearance { get; private set; }
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public void SetGravity(GravityFlags g) { Gravity = g; }
        public PaintFlags PaintFlags { get; set; }
        public TextPaint Paint { get; } = new TextPaint();
        public bool AllCaps { get; private set; }
        public void SetAllCaps(bool b) { AllCaps = b; }
        /// <summary>
        /// Empty here, so no shadow is drawn or kept; Android applies the shadow layer to the text
        /// paint.
        /// </summary>
        public void SetShadowLayer(float radius, float dx, float dy, Color color) { }
        /// <summary>
        /// Ignored here, so LineSpacingExtra keeps its old value; Android stores both values and
        /// uses them in layout.
        /// </summary>
        public void SetLineSpacing(float add, float mult) { }
        public float LineSpacingExtra { get; set; }
        public float LetterSpacing { get; set; }
        public bool IncludeFontPadding { get; set; } = true;
        public void SetIncludeFontPadding(bool b) { IncludeFontPadding = b; }

        int maxLines = int.MaxValue;
        public int MaxLines { get { return maxLines; } }
        public virtual void SetMaxLines(int n) { maxLines = n; }
        public void SetLines(int n) { maxLines = n; MinLines = n; }
        public int MinLines { get; private set; }
        public void SetMinLines(int n) { MinLines = n; }
        public bool SingleLine { get; private set; }
        public void SetSingleLine() { SetSingleLine(true); }
        public void SetSingleLine(bool b) { SingleLine = b; maxLines = b ? 1 : int.MaxValue; }
        /// <summary>
        /// Counts only lines split by newlines, with no wrapping by width; Android also counts the
        /// lines made by wrapping.
        /// </summary>
        public int LineCount { get { int n = buffer.ToString().Split('\n').Length; return Math.Min(n, maxLines); } }
        public Android.Text.Layout Layout { get { return new Android.Text.Layout(this); } }
        public TextUtils.TruncateAt Ellipsize { get; set; }
        public void SetEllipsize(TextUtils.TruncateAt t) { Ellipsize = t; }
        public void SetMarqueeRepeatLimit(int n) { }
        public void SetHorizontallyScrolling(bool b) { }
        public void SetMaxWidth(int w) { MaxWidth = w; }
        public int MaxWidth { get; private set; } = int.MaxValue;
        public void SetMaxHeight(int h) { }
        public void SetMinWidth(int w) { MinimumWidth = w; }
        public void SetMinHeight(int h) { MinimumHeight = h; }
        /// <summary>
        /// Also writes the width into the layout params, which Android's setWidth does not do;
        /// there it only fixes the minimum and maximum width.
        /// </summary>
        public void SetWidth(int w) { MinimumWidth = w; MaxWidth = w; if (LayoutParameters != null) LayoutParameters.Width = w; }
        public void SetHeight(int h) { MinimumHeight = h; if (LayoutParameters != null) LayoutParameters.Height = h; }
        public void SetEms(int n) { }
        public void SetMaxEms(int n) { }
        public void SetTextIsSelectable(bool b) { }
        public void SetCursorVisible(bool b) { CursorVisible = b; }
        public bool CursorVisible { get; private set; } = true;
        public bool LinksClickable { get; set; } = true;
        public Android.Text.Util.MatchOptions AutoLinkMask { get; set; }
        public IMovementMethod MovementMethod { get; set; }
        public ITransformationMethod TransformationMethod { get; set; }
        public Android.Text.Method.IKeyListener KeyListener { get; set; }
        public bool FreezesText { get; set; }

        InputTypes inputType = InputTypes.ClassText;
        public InputTypes InputType
        {
            get { return inputType; }
            set
            {
                inputType = value;
                bool password = (value & InputTypes.MaskVariation) == InputTypes.TextVariationPassword || (value & InputTypes.MaskVariation) == InputTypes.TextVariationWebPassword
                    || ((value & InputTypes.MaskClass) == InputTypes.ClassNumber && (value & InputTypes.MaskVariation) == InputTypes.NumberVariationPassword);
                TransformationMethod = password ? PasswordTransformationMethod.Instance : null;
            }
        }
        public void SetRawInputType(InputTypes t) { inputType = t; }
        public ImeAction ImeOptions { get; set; }
        public string ImeActionLabel { get; private set; }
        public ImeAction ImeActionId { get; private set; }
        public void SetImeActionLabel(string label, ImeAction id) { ImeActionLabel = label; ImeActionId = id; }
        public void SetImeActionLabel(ICharSequence label, ImeAction id) { ImeActionLabel = label?.ToString(); ImeActionId = id; }

        public void SetFilters(IInputFilter[] f) { filters = f ?? new IInputFilter[0]; }
        public IInputFilter[] GetFilters() { return filters; }

        // ---- compound drawables ----
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
        {
            SetCompoundDrawables(Res(left), Res(top), Res(right), Res(bottom));
        }
        Drawable Res(int id) { return id == 0 ? null : Resources.GetDrawable(id); }
        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) { SetCompoundDrawables(left, top, right, bottom); }
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom) { SetCompoundDrawablesWithIntrinsicBounds(start, top, end, bottom); }
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom) { SetCompoundDrawables(start, top, end, bottom); }
        public void SetCompoundDrawablesRelative(Drawable start, Drawable top, Drawable end, Drawable bottom) { SetCompoundDrawables(start, top, end, bottom); }
        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) { compound[0] = left; compound[1] = top; compound[2] = right; compound[3] = bottom; }
        public Drawable[] GetCompoundDrawables() { return (Drawable[])compound.Clone(); }
        public Drawable[] GetCompoundDrawablesRelative() { return GetCompoundDrawables(); }
        public int CompoundDrawablePadding { get; set; }

        // ---- watchers & editor actions ----
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public void AddTextChangedListener(ITextWatcher w) { watchers.Add(w); }
        public void RemoveTextChangedListener(ITextWatcher w) { watchers.Remove(w); }

        public event EventHandler<EditorActionEventArgs> EditorAction;
        public void SetOnEditorActionListener(IOnEditorActionListener l) { editorListener = l; }
        /// <summary>The keyboard's action key (Done, Next ...): listeners first, then the default (Next moves focus, Done hides the keyboard).</summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            if (editorListener != null && editorListener.OnEditorAction(this, actionCode, null)) return;
            if (EditorAction != null) { var e = new EditorActionEventArgs(true, actionCode, null); EditorAction(this, e); if (e.Handled) return; }
            if (actionCode == ImeAction.Next) FocusSearch(FocusSearchDirection.Forward)?.RequestFocus();
            else if (actionCode == ImeAction.Done) InputMethodManager.Instance.HideSoftInputFromWindow(WindowToken, 0);
        }

        internal int selection;
        public int SelectionStart { get { return Math.Min(selection, buffer.Length()); } }
        public int SelectionEnd { get { return Math.Min(selection, buffer.Length()); } }
        /// <summary>
        /// Always false: this stub keeps a single cursor position, while Android reports true
        /// whenever start and end differ.
        /// </summary>
        public bool HasSelection { get { return false; } }

        internal override int ContentWidth()
        {
            var lines = (TransformationMethod != null ? TransformationMethod.Transform(Text) : Text).Split('\n');
            // Width is estimated as 0.55 of the text size per character of the longest line, e.g.
            // 10 characters at 42 px give 231 px; Android measures the glyphs.
            int w = (int)(lines.Max(l => l.Length) * textSizePx * 0.55f);
            foreach (var d in new[] { compound[0], compound[2] }) if (d != null) w += System.Math.Max(0, d.IntrinsicWidth) + CompoundDrawablePadding;
            return w;
        }
        internal override int ContentHeight() { return (int)(Math.Max(1, Math.Min(LineCount, maxLines)) * textSizePx * 1.2f); }

        /// <summary>Text as shown (password dots, all caps).</summary>
        public string DisplayedText
        {
            get
            {
                var t = Text;
                if (TransformationMethod != null) t = TransformationMethod.Transform(t);
                return AllCaps ? t.ToUpperInvariant() : t;
            }
        }
    }

    /// <summary>The editable view of a TextView's text: edits go through the view (watchers run).</summary>
    sealed class TextViewEditable : SpannableStringBuilder
    {
        readonly TextView view;
        internal TextViewEditable(TextView v) : base((ICharSequence)v.buffer) { view = v; }
        void Sync() { Buffer.Clear(); Buffer.Append(view.buffer.ToString()); }
        public override IEditable Replace(int st, int en, string text) { view.ReplaceText(st, en, text ?? "", null); Sync(); return this; }
        public override IEditable Replace(int st, int en, ICharSequence text) { return Replace(st, en, text?.ToString()); }
        public override IEditable Append(string text) { int n = view.buffer.Length(); return Replace(n, n, text); }
        public override IEditable Append(ICharSequence text) { return Append(text?.ToString()); }
        public override IEditable Insert(int where, string text) { return Replace(where, where, text); }
        public override IEditable Insert(int where, ICharSequence text) { return Replace(where, where, text?.ToString()); }
        public override IEditable Delete(int st, int en) { return Replace(st, en, ""); }
        public override void Clear() { Replace(0, view.buffer.Length(), ""); }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void SetSelection(int index) { if (index < 0 || index > Length()) throw new IndexOutOfBoundsException("setSpan (" + index + " ... " + index + ") ends beyond length " + Length()); selection = index; }
        /// <summary>
        /// Only stop is kept, so no range is selected; Android selects from start to stop.
        /// </summary>
        public void SetSelection(int start, int stop) { SetSelection(stop); }
        /// <summary>
        /// Puts the cursor at the end instead of selecting the whole text as Android does.
        /// </summary>
        public void SelectAll() { selection = Length(); }
        public void ExtendSelection(int index) { selection = index; }

        /// <summary>The device types text: focus, then the text goes in at the cursor through the input filters, watchers running.</summary>
        public void Type(string text)
        {
            RequestFocus();
            var src = new Java.Lang.String(text ?? "");
            ICharSequence r = src;
            int start = SelectionStart, end = SelectionEnd;
            foreach (var f in GetFilters())
            {
                var x = f.FilterFormatted(r, 0, r.Length(), new SpannableString(buffer), start, end);
                if (x != null) r = x;
            }
            ReplaceText(start, end, r.ToString(), null);
        }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public IListAdapter Adapter { get; set; }
        public void SetAdapter(IListAdapter a) { Adapter = a; }
        public int Threshold { get; set; } = 2;
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        /// <summary>
        /// Empty, like DismissDropDown, so no suggestions appear and ItemClick is never raised
        /// here.
        /// </summary>
        public void ShowDropDown() { }
        public void DismissDropDown() { }
    }

    public class MultiAutoCompleteTextView : AutoCompleteTextView
    {
        public MultiAutoCompleteTextView(Context context) : base(context) { }
        public MultiAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; Focusable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; Focusable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public interface ICheckable { bool Checked { get; set; } void Toggle(); }

    public class CheckedTextView : TextView, ICheckable
    {
        public CheckedTextView(Context context) : base(context) { }
        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { Checked = (attrs as AttributeSet)?.AndroidValue("checked") == "true"; }
        public bool Checked { get; set; }
        public void Toggle() { Checked = !Checked; }
        public void SetCheckMarkDrawable(int resId) { }
        public void SetCheckMarkDrawable(Drawable d) { }
    }

    public abstract class CompoundButton : Button, ICheckable
    {
        public interface IOnCheckedChangeListener { void OnCheckedChanged(CompoundButton buttonView, bool isChecked); }
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }

        bool isChecked, broadcasting;
        IOnCheckedChangeListener listener;
        internal Action<CompoundButton, bool> GroupHook;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { isChecked = (attrs as AttributeSet)?.AndroidValue("checked") == "true"; }
        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>Setting a new value raises CheckedChange and the listener.</summary>
        public virtual bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (broadcasting) return;
                broadcasting = true;
                try
                {
                    listener?.OnCheckedChanged(this, value);
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                    GroupHook?.Invoke(this, value);
                }
                finally { broadcasting = false; }
            }
        }
        public bool IsChecked { get { return isChecked; } }
        public virtual void Toggle() { Checked = !Checked; }
        public void SetOnCheckedChangeListener(IOnCheckedChangeListener l) { listener = l; }
        /// <summary>Toggles, then the click listeners run (a tap reaches here through OnTouchEvent).</summary>
        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            // Always true here; Android returns whether a click listener handled the click.
            return true;
        }
        public Drawable ButtonDrawable { get; private set; }
        public void SetButtonDrawable(int resId) { ButtonDrawable = resId == 0 ? null : Resources.GetDrawable(resId); }
        public void SetButtonDrawable(Drawable d) { ButtonDrawable = d; }
        public Android.Content.Res.ColorStateList ButtonTintList { get; set; }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>A radio button only turns on when tapped.</summary>
        public override void Toggle() { if (!Checked) Checked = true; }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var a = attrs as AttributeSet;
            TextOn = ViewAttr.Text(a?.AndroidValue("textOn"));
            TextOff = ViewAttr.Text(a?.AndroidValue("textOff"));
        }
        public string TextOn { get; set; }
        public string TextOff { get; set; }
        public bool ShowText { get; set; }
        public Drawable ThumbDrawable { get; set; }
        public Drawable TrackDrawable { get; set; }
        public void SetThumbResource(int id) { ThumbDrawable = Resources.GetDrawable(id); }
        public void SetTrackResource(int id) { TrackDrawable = Resources.GetDrawable(id); }
        /// <summary>
        /// Ignored here; Android sets the typeface of the on and off text.
        /// </summary>
        public void SetSwitchTypeface(Typeface t) { }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var a = attrs as AttributeSet;
            TextOn = ViewAttr.Text(a?.AndroidValue("textOn")) ?? "ON";
            TextOff = ViewAttr.Text(a?.AndroidValue("textOff")) ?? "OFF";
            base.Text = Checked ? TextOn : TextOff;
        }
        public string TextOn { get; set; } = "ON";
        public string TextOff { get; set; } = "OFF";
        public override bool Checked { get { return base.Checked; } set { base.Checked = value; Text = value ? TextOn : TextOff; } }
    }

    // ======================= images =======================

    public class ImageView : View
    {
        public sealed class ScaleType : Java.Lang.Object
        {
            readonly string name;
            ScaleType(string n) { name = n; }
            public static readonly ScaleType Center = new ScaleType("CENTER"), CenterCrop = new ScaleType("CENTER_CROP"), CenterInside = new ScaleType("CENTER_INSIDE"),
                FitCenter = new ScaleType("FIT_CENTER"), FitEnd = new ScaleType("FIT_END"), FitStart = new ScaleType("FIT_START"), FitXy = new ScaleType("FIT_XY"), Matrix = new ScaleType("MATRIX");
            public override string ToString() { return name; }
            internal static ScaleType Parse(string v)
            {
                switch (v) { case "center": return Center; case "centerCrop": return CenterCrop; case "centerInside": return CenterInside; case "fitEnd": return FitEnd; case "fitStart": return FitStart; case "fitXY": return FitXy; case "matrix": return Matrix; default: return FitCenter; }
            }
        }

        Drawable drawable;
        ScaleType scaleType = ScaleType.FitCenter;
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var a = attrs as AttributeSet;
            string v;
            if ((v = a?.AndroidValue("src") ?? a?.GetAttributeValue(null, "srcCompat")) != null) drawable = ViewAttr.Drawable(v);
            if ((v = a?.AndroidValue("scaleType")) != null) scaleType = ScaleType.Parse(v);
            if ((v = a?.AndroidValue("adjustViewBounds")) != null) AdjustViewBounds = v == "true";
        }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Drawable Drawable { get { return drawable; } }
        /// <summary>The resource id of the image shown (0 if none or made in code): for the device's screen print.</summary>
        public int ImageResourceId { get { return drawable?.ResourceId ?? 0; } }
        public virtual void SetImageResource(int resId) { drawable = resId == 0 ? null : Resources.GetDrawable(resId); RequestLayout(); }
        public virtual void SetImageDrawable(Drawable d) { drawable = d; RequestLayout(); }
        public virtual void SetImageBitmap(Bitmap bm) { drawable = bm == null ? null : new BitmapDrawable(bm); RequestLayout(); }
        public void SetImageURI(Android.Net.Uri uri) { drawable = uri == null ? null : Drawable.CreateFromPath(uri.Path); }
        public void SetImageLevel(int level) { drawable?.SetLevel(level); }
        public ScaleType GetScaleType() { return scaleType; }
        public void SetScaleType(ScaleType t) { scaleType = t; }
        public bool AdjustViewBounds { get; set; }
        public void SetAdjustViewBounds(bool b) { AdjustViewBounds = b; }
        public int ImageAlpha { get; set; } = 255;
        public void SetImageAlpha(int a) { ImageAlpha = a; }
        public void SetAlpha(int a) { ImageAlpha = a; }
        public ColorFilter ColorFilter { get; private set; }
        public void SetColorFilter(Color color) { ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop); }
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { ColorFilter = new PorterDuffColorFilter(color, mode); }
        public void SetColorFilter(int color, PorterDuff.Mode mode) { ColorFilter = new PorterDuffColorFilter(new Color(color), mode); }
        public void SetColorFilter(ColorFilter cf) { ColorFilter = cf; }
        public void ClearColorFilter() { ColorFilter = null; }
        public Android.Content.Res.ColorStateList ImageTintList { get; set; }
        /// <summary>
        /// Empty here, as is SetMaxWidth below; Android stores the limit and applies it when
        /// adjustViewBounds is set.
        /// </summary>
        public void SetMaxHeight(int h) { }
        public void SetMaxWidth(int w) { }
        public Matrix ImageMatrix { get; set; } = new Matrix();
        internal override int ContentWidth() { return drawable?.IntrinsicWidth > 0 ? drawable.IntrinsicWidth : 0; }
        internal override int ContentHeight() { return drawable?.IntrinsicHeight > 0 ? drawable.IntrinsicHeight : 0; }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; Focusable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; Focusable = true; }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class QuickContactBadge : ImageView { public QuickContactBadge(Context c) : base(c) { } }

    // ======================= progress =======================

    public class ProgressBar : View
    {
        int progress, secondary, max = 100, min;
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var a = attrs as AttributeSet;
            string v;
            if ((v = a?.AndroidValue("max")) != null) int.TryParse(v, out max);
            if ((v = a?.AndroidValue("min")) != null) int.TryParse(v, out min);
            if ((v = a?.AndroidValue("progress")) != null) int.TryParse(v, out progress);
            if ((v = a?.AndroidValue("secondaryProgress")) != null) int.TryParse(v, out secondary);
            if ((v = a?.AndroidValue("indeterminate")) != null) Indeterminate = v == "true";
            if ((v = a?.AndroidValue("progressDrawable")) != null) ProgressDrawable = ViewAttr.Drawable(v);
        }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual int Progress { get { return progress; } set { SetProgressInternal(value, false); } }
        public void SetProgress(int p, bool animate) { Progress = p; }
        internal virtual void SetProgressInternal(int value, bool fromUser)
        {
            value = Math.Max(min, Math.Min(max, value));
            if (value == progress) return;
            progress = value;
            OnProgressRefresh(value, fromUser);
        }
        internal virtual void OnProgressRefresh(int value, bool fromUser) { }
        public int SecondaryProgress { get { return secondary; } set { secondary = Math.Max(min, Math.Min(max, value)); } }
        public int Max { get { return max; } set { max = Math.Max(min, value); if (progress > max) SetProgressInternal(max, false); } }
        /// <summary>
        /// Nothing is clamped here: progress may stay below Min and Min may exceed Max, where
        /// Android's setMin keeps both in range.
        /// </summary>
        public int Min { get { return min; } set { min = value; } }
        public void IncrementProgressBy(int diff) { Progress = progress + diff; }
        public void IncrementSecondaryProgressBy(int diff) { SecondaryProgress = secondary + diff; }
        public bool Indeterminate { get; set; }
        public Drawable ProgressDrawable { get; set; }
        public Drawable IndeterminateDrawable { get; set; }
        public Android.Content.Res.ColorStateList ProgressTintList { get; set; }
        public Android.Content.Res.ColorStateList ProgressBackgroundTintList { get; set; }
        public Android.Content.Res.ColorStateList IndeterminateTintList { get; set; }
        public Android.Content.Res.ColorStateList SecondaryProgressTintList { get; set; }
        public void SetProgressDrawableTiled(Drawable d) { ProgressDrawable = d; }
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Drawable Thumb { get; set; }
        public void SetThumb(Drawable d) { Thumb = d; }
        public int ThumbOffset { get; set; }
        public int KeyProgressIncrement { get; set; } = 1;
        public Android.Content.Res.ColorStateList ThumbTintList { get; set; }
        public bool SplitTrack { get; set; }
    }

    public class SeekBar : AbsSeekBar
    {
        public interface IOnSeekBarChangeListener
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch(SeekBar seekBar);
            void OnStopTrackingTouch(SeekBar seekBar);
        }
        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; } public int Progress { get; } public bool FromUser { get; }
        }
        public class StartTrackingTouchEventArgs : EventArgs { public StartTrackingTouchEventArgs(SeekBar s) { SeekBar = s; } public SeekBar SeekBar { get; } }
        public class StopTrackingTouchEventArgs : EventArgs { public StopTrackingTouchEventArgs(SeekBar s) { SeekBar = s; } public SeekBar SeekBar { get; } }

        IOnSeekBarChangeListener listener;
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<StartTrackingTouchEventArgs> StartTrackingTouch;
        public event EventHandler<StopTrackingTouchEventArgs> StopTrackingTouch;

        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) { listener = l; }
        internal override void OnProgressRefresh(int value, bool fromUser)
        {
            listener?.OnProgressChanged(this, value, fromUser);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, value, fromUser));
        }
        /// <summary>The device drags the thumb to a value: start tracking, change (from user), stop tracking.</summary>
        public void Drag(int progress)
        {
            if (!Enabled) return;
            listener?.OnStartTrackingTouch(this);
            StartTrackingTouch?.Invoke(this, new StartTrackingTouchEventArgs(this));
            SetProgressInternal(progress, true);
            listener?.OnStopTrackingTouch(this);
            StopTrackingTouch?.Invoke(this, new StopTrackingTouchEventArgs(this));
        }
    }

    public class RatingBar : AbsSeekBar
    {
        public RatingBar(Context context) : base(context) { }
        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public float Rating { get; set; }
        public int NumStars { get; set; } = 5;
        public float StepSize { get; set; } = 0.5f;
    }

    // ======================= layouts =======================

    public class FrameLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public GravityFlags Gravity = (GravityFlags)(-1);
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { if (source is LayoutParams f) Gravity = f.Gravity; }
            public LayoutParams(ViewGroup.MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { var g = (attrs as AttributeSet)?.AndroidValue("layout_gravity"); if (g != null) Gravity = ViewAttr.Gravity(g); }
        }
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent); }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }
        public Drawable ForegroundDrawable { get; set; }
        public bool MeasureAllChildren { get; set; }
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int w = r - l, h = b - t;
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var lp = c.LayoutParameters as LayoutParams;
                var m = c.LayoutParameters as MarginLayoutParams;
                var g = lp != null && (int)lp.Gravity != -1 ? lp.Gravity : GravityFlags.Top | GravityFlags.Left;
                int x = PaddingLeft + (m?.LeftMargin ?? 0), y = PaddingTop + (m?.TopMargin ?? 0);
                var hg = g & GravityFlags.HorizontalGravityMask;
                // Centers in the full width, ignoring padding and margins, as the vertical case
                // below does for height; Android centers within the padding and shifts by the
                // margins.
                if (hg == GravityFlags.CenterHorizontal) x = (w - c.MeasuredWidth) / 2;
                else if (hg == GravityFlags.Right) x = w - PaddingRight - (m?.RightMargin ?? 0) - c.MeasuredWidth;
                var vg = g & GravityFlags.VerticalGravityMask;
                if (vg == GravityFlags.CenterVertical) y = (h - c.MeasuredHeight) / 2;
                else if (vg == GravityFlags.Bottom) y = h - PaddingBottom - (m?.BottomMargin ?? 0) - c.MeasuredHeight;
                c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
            }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public float Weight;
            public GravityFlags Gravity = (GravityFlags)(-1);
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { if (source is LayoutParams l) { Weight = l.Weight; Gravity = l.Gravity; } }
            public LayoutParams(ViewGroup.MarginLayoutParams source) : base(source) { if (source is LayoutParams l) { Weight = l.Weight; Gravity = l.Gravity; } }
            public LayoutParams(LayoutParams source) : base((ViewGroup.MarginLayoutParams)source) { Weight = source.Weight; Gravity = source.Gravity; }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                var a = attrs as AttributeSet;
                var w = a?.AndroidValue("layout_weight");
                if (w != null) float.TryParse(w, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Weight);
                var g = a?.AndroidValue("layout_gravity");
                if (g != null) Gravity = ViewAttr.Gravity(g);
            }
        }
        public const int Horizontal = 0, Vertical = 1;

        Orientation orientation = Orientation.Horizontal;
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var a = attrs as AttributeSet;
            if (a?.AndroidValue("orientation") == "vertical") orientation = Orientation.Vertical;
            var g = a?.AndroidValue("gravity");
            if (g != null) Gravity = ViewAttr.Gravity(g);
            var ws = a?.AndroidValue("weightSum");
            if (ws != null) { float f; if (float.TryParse(ws, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) WeightSum = f; }
        }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Orientation Orientation { get { return orientation; } set { orientation = value; RequestLayout(); } }
        public void SetOrientation(Orientation o) { Orientation = o; }
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public void SetGravity(GravityFlags g) { Gravity = g; }
        public void SetHorizontalGravity(GravityFlags g) { Gravity = (Gravity & GravityFlags.VerticalGravityMask) | g; }
        public void SetVerticalGravity(GravityFlags g) { Gravity = (Gravity & GravityFlags.HorizontalGravityMask) | g; }
        public float WeightSum { get; set; } = -1;
        public bool BaselineAligned { get; set; } = true;
        public Drawable DividerDrawable { get; set; }
        public int ShowDividers { get; set; }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return orientation == Orientation.Horizontal ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) : new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            bool vertical = orientation == Orientation.Vertical;
            int used = 0, cross = 0;
            float totalWeight = 0;
            var weighted = new List<View>();
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var lp = c.LayoutParameters as LayoutParams;
                // Only weighted children with a zero size along the axis share the leftover space;
                // Android also gives weighted children of non-zero size a share of the excess.
                if (lp != null && lp.Weight > 0 && (vertical ? lp.Height : lp.Width) == 0) { totalWeight += lp.Weight; weighted.Add(c); continue; }
                MeasureChildWithMargins(c, widthMeasureSpec, vertical ? 0 : used, heightMeasureSpec, vertical ? used : 0);
                var m = c.LayoutParameters as MarginLayoutParams;
                used += vertical ? c.MeasuredHeight + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0) : c.MeasuredWidth + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0);
                cross = Math.Max(cross, vertical ? c.MeasuredWidth + (m?.LeftMargin ?? 0) + (m?.RightMargin ?? 0) : c.MeasuredHeight + (m?.TopMargin ?? 0) + (m?.BottomMargin ?? 0));
                if (lp != null && lp.Weight > 0) totalWeight += 0;
            }
            int avail = MeasureSpec.GetSize(vertical ? heightMeasureSpec : widthMeasureSpec) - (vertical ? PaddingTop + PaddingBottom : PaddingLeft + PaddingRight);
            int remaining = Math.Max(0, avail - used);
            float sum = WeightSum > 0 ? WeightSum : totalWeight;
            foreach (var c in weighted)
            {
                var lp = (LayoutParams)c.LayoutParameters;
                int share = sum > 0 ? (int)(remaining * lp.Weight / sum) : 0;
                int hm = lp.LeftMargin + lp.RightMargin, vm = lp.TopMargin + lp.BottomMargin;
                if (vertical)
                    c.Measure(GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight + hm, lp.Width), MeasureSpec.MakeMeasureSpec(Math.Max(0, share - vm), MeasureSpecMode.Exactly));
                else
                    c.Measure(MeasureSpec.MakeMeasureSpec(Math.Max(0, share - hm), MeasureSpecMode.Exactly), GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom + vm, lp.Height));
                used += share;
                cross = Math.Max(cross, vertical ? c.MeasuredWidth + hm : c.MeasuredHeight + vm);
            }
            int w = vertical ? cross + PaddingLeft + PaddingRight : used + PaddingLeft + PaddingRight;
            int h = vertical ? used + PaddingTop + PaddingBottom : cross + PaddingTop + PaddingBottom;
            SetMeasuredDimension(GetDefaultSize(Math.Max(w, MinimumWidth), widthMeasureSpec), GetDefaultSize(Math.Max(h, MinimumHeight), heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            bool vertical = orientation == Orientation.Vertical;
            int pos = vertical ? PaddingTop : PaddingLeft;
            int w = r - l, h = b - t;
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var m = c.LayoutParameters as MarginLayoutParams;
                var lp = c.LayoutParameters as LayoutParams;
                // The layout's own gravity only places children across the axis; Android also
                // shifts the whole run of children along it, e.g. centered in a vertical layout.
                var g = lp != null && (int)lp.Gravity != -1 ? lp.Gravity : Gravity;
                int x, y;
                if (vertical)
                {
                    y = pos + (m?.TopMargin ?? 0);
                    x = PaddingLeft + (m?.LeftMargin ?? 0);
                    var hg = g & GravityFlags.HorizontalGravityMask;
                    if (hg == GravityFlags.CenterHorizontal) x = (w - c.MeasuredWidth) / 2;
                    else if (hg == GravityFlags.Right) x = w - PaddingRight - (m?.RightMargin ?? 0) - c.MeasuredWidth;
                    pos = y + c.MeasuredHeight + (m?.BottomMargin ?? 0);
                }
                else
                {
                    x = pos + (m?.LeftMargin ?? 0);
                    y = PaddingTop + (m?.TopMargin ?? 0);
                    var vg = g & GravityFlags.VerticalGravityMask;
                    if (vg == GravityFlags.CenterVertical) y = (h - c.MeasuredHeight) / 2;
                    else if (vg == GravityFlags.Bottom) y = h - PaddingBottom - (m?.BottomMargin ?? 0) - c.MeasuredHeight;
                    pos = x + c.MeasuredWidth + (m?.RightMargin ?? 0);
                }
                c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
            }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public const int True = -1;
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            readonly int[] rules = new int[22];
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { if (source is LayoutParams r) Array.Copy(r.rules, rules, rules.Length); }
            public LayoutParams(ViewGroup.MarginLayoutParams source) : base(source) { if (source is LayoutParams r) Array.Copy(r.rules, rules, rules.Length); }
            public LayoutParams(LayoutParams source) : this((ViewGroup.MarginLayoutParams)source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                var a = attrs as AttributeSet;
                if (a == null) return;
                var res = Android.Content.Res.Resources.Current;
                void B(string n, LayoutRules r) { if (a.AndroidValue(n) == "true") rules[(int)r] = True; }
                void I(string n, LayoutRules r) { var v = a.AndroidValue(n); if (v != null) rules[(int)r] = res.ResolveReference(v); }
                B("layout_alignParentLeft", LayoutRules.AlignParentLeft); B("layout_alignParentTop", LayoutRules.AlignParentTop);
                B("layout_alignParentRight", LayoutRules.AlignParentRight); B("layout_alignParentBottom", LayoutRules.AlignParentBottom);
                B("layout_alignParentStart", LayoutRules.AlignParentStart); B("layout_alignParentEnd", LayoutRules.AlignParentEnd);
                B("layout_centerInParent", LayoutRules.CenterInParent); B("layout_centerHorizontal", LayoutRules.CenterHorizontal);
                B("layout_centerVertical", LayoutRules.CenterVertical);
                I("layout_toLeftOf", LayoutRules.LeftOf); I("layout_toRightOf", LayoutRules.RightOf); I("layout_above", LayoutRules.Above);
                I("layout_below", LayoutRules.Below); I("layout_alignLeft", LayoutRules.AlignLeft); I("layout_alignTop", LayoutRules.AlignTop);
                I("layout_alignRight", LayoutRules.AlignRight); I("layout_alignBottom", LayoutRules.AlignBottom); I("layout_toStartOf", LayoutRules.StartOf);
                I("layout_toEndOf", LayoutRules.EndOf); I("layout_alignBaseline", LayoutRules.AlignBaseline);
            }
            public void AddRule(LayoutRules verb) { rules[(int)verb] = True; }
            public void AddRule(LayoutRules verb, int anchor) { rules[(int)verb] = anchor; }
            public void RemoveRule(LayoutRules verb) { rules[(int)verb] = 0; }
            public int[] GetRules() { return (int[])rules.Clone(); }
            public int GetRule(LayoutRules verb) { return rules[(int)verb]; }
            internal int Rule(LayoutRules r) { return rules[(int)r]; }
            public bool AlignWithParent;
        }
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { var g = (attrs as AttributeSet)?.AndroidValue("gravity"); if (g != null) Gravity = ViewAttr.Gravity(g); }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Stored but not used by OnLayout; Android applies it to place the children as a group.
        /// </summary>
        public GravityFlags Gravity { get; set; }
        public void SetGravity(GravityFlags g) { Gravity = g; }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent); }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int w = r - l, h = b - t;
            foreach (var c in Children)
            {
                if (c.Visibility == ViewStates.Gone) continue;
                var lp = c.LayoutParameters as LayoutParams;
                var m = c.LayoutParameters as MarginLayoutParams;
                int x = PaddingLeft + (m?.LeftMargin ?? 0), y = PaddingTop + (m?.TopMargin ?? 0);
                if (lp != null)
                {
                    // Anchors are found in child order with their current bounds, so an anchor
                    // laid out later still has its old position; Android sorts children by their
                    // dependencies first.
                    View Anchor(LayoutRules rr) { int id = lp.Rule(rr); return id > 0 ? Children.FirstOrDefault(v => v.Id == id) : null; }
                    if (lp.Rule(LayoutRules.CenterInParent) != 0 || lp.Rule(LayoutRules.CenterHorizontal) != 0) x = (w - c.MeasuredWidth) / 2;
                    if (lp.Rule(LayoutRules.CenterInParent) != 0 || lp.Rule(LayoutRules.CenterVertical) != 0) y = (h - c.MeasuredHeight) / 2;
                    if (lp.Rule(LayoutRules.AlignParentRight) != 0 || lp.Rule(LayoutRules.AlignParentEnd) != 0) x = w - PaddingRight - lp.RightMargin - c.MeasuredWidth;
                    if (lp.Rule(LayoutRules.AlignParentBottom) != 0) y = h - PaddingBottom - lp.BottomMargin - c.MeasuredHeight;
                    // Only these rules take effect: AlignRight, AlignBottom, AlignBaseline,
                    // AlignStart and AlignEnd do nothing, and with both RightOf and LeftOf the
                    // LeftOf position wins where Android stretches the child between the two
                    // anchors.
                    var a = Anchor(LayoutRules.RightOf) ?? Anchor(LayoutRules.EndOf); if (a != null) x = a.Right + lp.LeftMargin;
                    a = Anchor(LayoutRules.LeftOf) ?? Anchor(LayoutRules.StartOf); if (a != null) x = a.Left - lp.RightMargin - c.MeasuredWidth;
                    a = Anchor(LayoutRules.Below); if (a != null) y = a.Bottom + lp.TopMargin;
                    a = Anchor(LayoutRules.Above); if (a != null) y = a.Top - lp.BottomMargin - c.MeasuredHeight;
                    a = Anchor(LayoutRules.AlignTop); if (a != null) y = a.Top + lp.TopMargin;
                    a = Anchor(LayoutRules.AlignLeft); if (a != null) x = a.Left + lp.LeftMargin;
                }
                c.Layout(x, y, x + c.MeasuredWidth, y + c.MeasuredHeight);
            }
        }
    }

    public class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsoluteLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class TableLayout : LinearLayout
    {
        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams() : base(MatchParent, WrapContent) { }
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height, weight) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(ViewGroup.MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
        }
        public TableLayout(Context context) : base(context) { Orientation = Orientation.Vertical; }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }
        protected TableLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public bool StretchAllColumns { get; set; }
        public bool ShrinkAllColumns { get; set; }
        /// <summary>
        /// Empty, like the two below; no column is stretched, shrunk or collapsed, and rows are not
        /// aligned into columns as in Android.
        /// </summary>
        public void SetColumnStretchable(int col, bool b) { }
        public void SetColumnShrinkable(int col, bool b) { }
        public void SetColumnCollapsed(int col, bool b) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(); }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }
    }

    public class TableRow : LinearLayout
    {
        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public int Column = -1, Span = 1;
            public LayoutParams() : base(MatchParent, WrapContent) { }
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height, weight) { }
            public LayoutParams(int column) : base(MatchParent, WrapContent) { Column = column; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public LayoutParams(ViewGroup.MarginLayoutParams source) : base(source) { }
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                var a = attrs as AttributeSet;
                int n;
                if (int.TryParse(a?.AndroidValue("layout_column"), out n)) Column = n;
                if (int.TryParse(a?.AndroidValue("layout_span"), out n)) Span = n;
            }
        }
        public TableRow(Context context) : base(context) { Orientation = Orientation.Horizontal; }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Horizontal; }
        protected TableRow(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public View GetVirtualChildAt(int i) { return GetChildAt(i); }
        public int VirtualChildCount { get { return ChildCount; } }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent); }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }
    }

    public class GridLayout : ViewGroup
    {
        public class Spec : Java.Lang.Object { internal int Start, Size; internal float Weight; }
        public static Spec InvokeSpec(int start) { return new Spec { Start = start, Size = 1 }; }
        public static Spec InvokeSpec(int start, int size) { return new Spec { Start = start, Size = size }; }
        public static Spec InvokeSpec(int start, float weight) { return new Spec { Start = start, Size = 1, Weight = weight }; }
        public static Spec InvokeSpec(int start, int size, float weight) { return new Spec { Start = start, Size = size, Weight = weight }; }
        public static readonly int Undefined = int.MinValue;
        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public Spec RowSpec, ColumnSpec;
            public LayoutParams() : base(WrapContent, WrapContent) { }
            public LayoutParams(Spec rowSpec, Spec columnSpec) : base(WrapContent, WrapContent) { RowSpec = rowSpec; ColumnSpec = columnSpec; }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            /// <summary>
            /// Row, column and span attributes are not read here; Android takes them from
            /// layout_row, layout_column and their span attributes.
            /// </summary>
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { }
            /// <summary>
            /// Ignored here; Android sets the alignment of both specs.
            /// </summary>
            public void SetGravity(GravityFlags g) { }
        }
        public GridLayout(Context context) : base(context) { }
        public GridLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            int n;
            if (int.TryParse((attrs as AttributeSet)?.AndroidValue("columnCount"), out n)) ColumnCount = n;
            if (int.TryParse((attrs as AttributeSet)?.AndroidValue("rowCount"), out n)) RowCount = n;
        }
        public int ColumnCount { get; set; } = Undefined;
        public int RowCount { get; set; } = Undefined;
        public Orientation Orientation { get; set; }
        public bool UseDefaultMargins { get; set; }
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) { return new LayoutParams(Context, attrs); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(); }
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) { return new LayoutParams(p); }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) { return p is LayoutParams; }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { FillViewport = (attrs as AttributeSet)?.AndroidValue("fillViewport") == "true"; }
        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public bool FillViewport { get; set; }
        public bool SmoothScrollingEnabled { get; set; } = true;
        /// <summary>
        /// Jumps at once, as in HorizontalScrollView; Android animates the scroll.
        /// </summary>
        public void SmoothScrollTo(int x, int y) { ScrollTo(x, y); }
        public void SmoothScrollBy(int dx, int dy) { ScrollBy(dx, dy); }
        int MaxScroll { get { var c = GetChildAt(0); return c == null ? 0 : Math.Max(0, c.MeasuredHeight - (Height - PaddingTop - PaddingBottom)); } }
        public override void ScrollTo(int x, int y) { base.ScrollTo(0, Math.Max(0, Math.Min(y, MaxScroll))); }
        public bool FullScroll(FocusSearchDirection direction)
        {
            ScrollTo(0, direction == FocusSearchDirection.Down ? MaxScroll : 0);
            return true;
        }
        public bool PageScroll(FocusSearchDirection direction) { ScrollBy(0, direction == FocusSearchDirection.Down ? Height : -Height); return true; }
        /// <summary>
        /// Scrolls a full page here; Android moves by at most half the view's height and may move
        /// focus instead.
        /// </summary>
        public bool ArrowScroll(FocusSearchDirection direction) { return PageScroll(direction); }
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            foreach (var c in Children)
            {
                var lp = c.LayoutParameters ?? GenerateDefaultLayoutParams();
                c.Measure(GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight, lp.Width), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
            }
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            foreach (var c in Children)
            {
                var lp = c.LayoutParameters ?? GenerateDefaultLayoutParams();
                c.Measure(GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight, lp.Width), MeasureSpec.MakeMeasureSpec(Math.Max(c.MeasuredHeight, FillViewport ? MeasuredHeight : 0), MeasureSpecMode.Exactly));
            }
        }
        protected override void MeasureChildWithMargins(View child, int pw, int wu, int ph, int hu)
        {
            var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            child.Measure(GetChildMeasureSpec(pw, PaddingLeft + PaddingRight + wu, lp.Width), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
        }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public bool FillViewport { get; set; }
        public bool SmoothScrollingEnabled { get; set; } = true;
        public void SmoothScrollTo(int x, int y) { ScrollTo(x, y); }
        public void SmoothScrollBy(int dx, int dy) { ScrollBy(dx, dy); }
        int MaxScroll { get { var c = GetChildAt(0); return c == null ? 0 : Math.Max(0, c.MeasuredWidth - (Width - PaddingLeft - PaddingRight)); } }
        public override void ScrollTo(int x, int y) { base.ScrollTo(Math.Max(0, Math.Min(x, MaxScroll)), 0); }
        public bool FullScroll(FocusSearchDirection direction) { ScrollTo(direction == FocusSearchDirection.Right ? MaxScroll : 0, 0); return true; }
        public bool PageScroll(FocusSearchDirection direction) { ScrollBy(direction == FocusSearchDirection.Right ? Width : -Width, 0); return true; }
        public bool ArrowScroll(FocusSearchDirection direction) { return PageScroll(direction); }
        protected override void MeasureChildWithMargins(View child, int pw, int wu, int ph, int hu)
        {
            var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            child.Measure(MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), GetChildMeasureSpec(ph, PaddingTop + PaddingBottom + hu, lp.Height));
        }
    }

    public class ViewFlipper : FrameLayout
    {
        public ViewFlipper(Context context) : base(context) { }
        public ViewFlipper(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Stored as given and no child is shown or hidden; Android wraps an out-of-range index and
        /// shows only that child.
        /// </summary>
        public int DisplayedChild { get; set; }
        public void ShowNext() { if (ChildCount > 0) DisplayedChild = (DisplayedChild + 1) % ChildCount; }
        public void ShowPrevious() { if (ChildCount > 0) DisplayedChild = (DisplayedChild + ChildCount - 1) % ChildCount; }
        /// <summary>
        /// No timer runs here, so nothing flips; Android advances to the next child at each flip
        /// interval.
        /// </summary>
        public void StartFlipping() { IsFlipping = true; }
        public void StopFlipping() { IsFlipping = false; }
        public bool IsFlipping { get; private set; }
    }

    public class Space : View
    {
        public Space(Context context) : base(context) { }
        public Space(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    // ======================= toasts & popups =======================

    /// <summary>A toast: shown as an overlay until its time (2 s short, 3.5 s long) is up.</summary>
    public class Toast : Java.Lang.Object
    {
        readonly Context context;
        int generation;
        public Toast(Context context) { this.context = context; }
        public ToastLength Duration { get; set; }
        public View View { get; set; }
        public GravityFlags Gravity { get; private set; } = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
        public int XOffset { get; private set; }
        public int YOffset { get; private set; }
        public void SetGravity(GravityFlags g, int x, int y) { Gravity = g; XOffset = x; YOffset = y; }
        /// <summary>
        /// Ignored here; Android uses the margins to place the toast.
        /// </summary>
        public void SetMargin(float h, float v) { }
        /// <summary>The toast's text (from its own TextView).</summary>
        public string Text { get { return (View?.FindViewById(Android.Resource.Id.Message) as TextView)?.Text ?? (View as TextView)?.Text; } }
        public void SetText(string s) { var tv = View?.FindViewById(Android.Resource.Id.Message) as TextView; if (tv == null) throw new Java.Lang.RuntimeException("This Toast was not created with Toast.makeText()"); tv.Text = s; }
        public void SetText(int resId) { SetText(Android.Content.Res.Resources.Current.GetString(resId)); }
        public void SetText(ICharSequence s) { SetText(s?.ToString()); }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            var t = new Toast(context) { Duration = duration };
            var frame = new LinearLayout(context);
            frame.AddView(new TextView(context) { Id = Android.Resource.Id.Message, Text = text ?? "" });
            t.View = frame;
            return t;
        }
        public static Toast MakeText(Context context, ICharSequence text, ToastLength duration) { return MakeText(context, text?.ToString(), duration); }
        public static Toast MakeText(Context context, int resId, ToastLength duration) { return MakeText(context, Android.Content.Res.Resources.Current.GetString(resId), duration); }

        public bool IsShowing { get; private set; }
        public void Show()
        {
            if (View == null) throw new Java.Lang.RuntimeException("setView must have been called");
            int gen = ++generation;
            UiThread.Post(() =>
            {
                if (gen != generation) return;
                IsShowing = true;
                Overlay.Show(this);
                UiThread.Post(() => { if (gen == generation) Hide(); }, Duration == ToastLength.Long ? 3500 : 2000);
            }, 0);
        }
        void Hide() { if (!IsShowing) return; IsShowing = false; Overlay.Hide(this); }
        public void Cancel() { generation++; Hide(); }
        public override string ToString() { return "Toast: " + Text; }
    }

    /// <summary>A popup: ShowAtLocation/ShowAsDropDown put its content view up as an overlay until Dismiss.</summary>
    public class PopupWindow : Java.Lang.Object
    {
        public interface IOnDismissListener { void OnDismiss(); }
        IOnDismissListener dismissListener;
        public event EventHandler DismissEvent;
        View content;

        public PopupWindow() { }
        public PopupWindow(Context context) { Context = context; }
        public PopupWindow(Context context, IAttributeSet attrs) { Context = context; }
        public PopupWindow(Context context, IAttributeSet attrs, int defStyleAttr) { Context = context; }
        public PopupWindow(View contentView) : this(contentView, 0, 0, false) { }
        public PopupWindow(int width, int height) { Width = width; Height = height; }
        public PopupWindow(View contentView, int width, int height) : this(contentView, width, height, false) { }
        public PopupWindow(View contentView, int width, int height, bool focusable) { ContentView = contentView; Width = width; Height = height; Focusable = focusable; Context = contentView?.Context; }
        protected PopupWindow(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal Context Context { get; private set; }
        public View ContentView { get { return content; } set { content = value; if (value != null && Context == null) Context = value.Context; } }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Focusable { get; set; }
        public bool Touchable { get; set; } = true;
        public bool OutsideTouchable { get; set; }
        public bool ClippingEnabled { get; set; } = true;
        public bool SplitTouchEnabled { get; set; }
        public int AnimationStyle { get; set; }
        public Drawable BackgroundDrawable { get; private set; }
        public void SetBackgroundDrawable(Drawable d) { BackgroundDrawable = d; }
        public float Elevation { get; set; }
        public PopupWindowInputMethod InputMethodMode { get; set; }
        public SoftInput SoftInputMode { get; set; }
        public bool IsShowing { get; private set; }
        public View Anchor { get; private set; }
        public GravityFlags Gravity { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
        /// <summary>
        /// Always false here, where Android reports true when a drop-down had to be placed above
        /// its anchor.
        /// </summary>
        public bool IsAboveAnchor { get { return false; } }
        public void SetTouchInterceptor(View.IOnTouchListener l) { }
        public void SetOnDismissListener(IOnDismissListener l) { dismissListener = l; }
        public void SetWindowLayoutMode(int w, int h) { }
        public void SetIgnoreCheekPress() { }
        /// <summary>
        /// The full display height, with nothing subtracted for the anchor's position or window
        /// decorations as Android does.
        /// </summary>
        public int GetMaxAvailableHeight(View anchor) { return Android.Content.Res.Resources.Current.DisplayMetrics.HeightPixels; }

        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y)
        {
            if (IsShowing || content == null) return;
            if (parent != null && !parent.IsAttachedToWindow) throw new Android.Views.WindowManagerBadTokenException("Unable to add window -- token null is not valid; is your activity running?");
            Anchor = parent; Gravity = gravity; X = x; Y = y;
            Show();
        }
        public void ShowAsDropDown(View anchor) { ShowAsDropDown(anchor, 0, 0); }
        public void ShowAsDropDown(View anchor, int xoff, int yoff) { ShowAsDropDown(anchor, xoff, yoff, GravityFlags.Top | GravityFlags.Start); }
        public void ShowAsDropDown(View anchor, int xoff, int yoff, GravityFlags gravity)
        {
            if (IsShowing || content == null) return;
            if (anchor != null && !anchor.IsAttachedToWindow) throw new Android.Views.WindowManagerBadTokenException("Unable to add window -- token null is not valid; is your activity running?");
            Anchor = anchor; Gravity = gravity; X = xoff; Y = yoff;
            Show();
        }
        void Show()
        {
            IsShowing = true;
            // A width or height of 0 becomes wrap-content here; Android gives the popup window
            // that zero size.
            var lp = new ViewGroup.LayoutParams(Width == 0 ? ViewGroup.LayoutParams.WrapContent : Width, Height == 0 ? ViewGroup.LayoutParams.WrapContent : Height);
            if (content.LayoutParameters == null) content.LayoutParameters = lp;
            else { content.LayoutParameters.Width = lp.Width; content.LayoutParameters.Height = lp.Height; }
            Overlay.Show(this);
            View.SetAttached(content, true);
        }
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Overlay.Hide(this);
            View.SetAttached(content, false);
            dismissListener?.OnDismiss();
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
        public void Update() { content?.RequestLayout(); }
        public void Update(int width, int height) { Width = width; Height = height; Update(); }
        public void Update(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; Update(); }
        public void Update(View anchor, int width, int height) { Anchor = anchor; Update(width, height); }
        public void Update(View anchor, int x, int y, int width, int height) { Anchor = anchor; Update(x, y, width, height); }
    }

    public class ListPopupWindow : Java.Lang.Object
    {
        public ListPopupWindow(Context c) { }
        public IListAdapter Adapter { get; set; }
        public View AnchorView { get; set; }
        /// <summary>
        /// Empty, so no list is shown and no item can be picked, unlike Android.
        /// </summary>
        public void Show() { }
        public void Dismiss() { }
    }

    public class PopupMenu : Java.Lang.Object
    {
        public PopupMenu(Context c, View anchor) { }
        /// <summary>
        /// Empty; Android shows the menu anchored to the view.
        /// </summary>
        public void Show() { }
        public void Dismiss() { }
    }

    // ======================= pickers & media =======================

    public class NumberPicker : LinearLayout
    {
        public interface IOnValueChangeListener { void OnValueChange(NumberPicker picker, int oldVal, int newVal); }
        public interface IFormatter { string Format(int value); }
        public class ValueChangeEventArgs : EventArgs { public ValueChangeEventArgs(int o, int n) { OldVal = o; NewVal = n; } public int OldVal { get; } public int NewVal { get; } }
        IOnValueChangeListener listener;
        public event EventHandler<ValueChangeEventArgs> ValueChanged;
        int value;
        public NumberPicker(Context context) : base(context) { }
        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int MinValue { get; set; }
        /// <summary>
        /// Changing MinValue or MaxValue does not re-clamp Value here, unlike Android.
        /// </summary>
        public int MaxValue { get; set; }
        public int Value { get { return value; } set { this.value = Math.Max(MinValue, Math.Min(MaxValue, value)); } }
        public bool WrapSelectorWheel { get; set; } = true;
        public string[] GetDisplayedValues() { return displayed; }
        string[] displayed;
        public void SetDisplayedValues(string[] v) { displayed = v; }
        /// <summary>
        /// Ignored, so values are not formatted, unlike Android.
        /// </summary>
        public void SetFormatter(IFormatter f) { }
        public void SetOnValueChangedListener(IOnValueChangeListener l) { listener = l; }
        /// <summary>The device picks a value: changes it and raises ValueChanged.</summary>
        public void Pick(int newValue)
        {
            int old = value;
            Value = newValue;
            if (old == value) return;
            listener?.OnValueChange(this, old, value);
            ValueChanged?.Invoke(this, new ValueChangeEventArgs(old, value));
        }
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { var now = DateTime.Now; UpdateDate(now.Year, now.Month - 1, now.Day); }
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { var now = DateTime.Now; UpdateDate(now.Year, now.Month - 1, now.Day); }
        public int Year { get; private set; }
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }
        public long MinDate { get; set; }
        /// <summary>
        /// Neither bound is enforced by UpdateDate; Android keeps the date between MinDate and
        /// MaxDate.
        /// </summary>
        public long MaxDate { get; set; }
        public bool CalendarViewShown { get; set; }
        public bool SpinnersShown { get; set; }
        public class DateChangedEventArgs : EventArgs { public DateChangedEventArgs(int y, int m, int d) { Year = y; MonthOfYear = m; DayOfMonth = d; } public int Year { get; } public int MonthOfYear { get; } public int DayOfMonth { get; } }
        public event EventHandler<DateChangedEventArgs> DateChanged;
        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            bool changed = year != Year || month != Month || dayOfMonth != DayOfMonth;
            Year = year; Month = month; DayOfMonth = dayOfMonth;
            if (changed) DateChanged?.Invoke(this, new DateChangedEventArgs(year, month, dayOfMonth));
        }
        public DateTime DateTime { get { return new DateTime(Year, Month + 1, DayOfMonth); } }
    }

    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context) { }
        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int Hour { get; set; }
        public int Minute { get; set; }
    }

    public class MediaController : FrameLayout
    {
        public MediaController(Context context) : base(context) { }
        public MediaController(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public void SetAnchorView(View v) { }
        public void SetMediaPlayer(object player) { }
        public void Show() { }
        public void Show(int timeout) { }
        public void Hide() { }
    }

    /// <summary>A video view: keeps the source and play state; nothing plays.</summary>
    public class VideoView : SurfaceView
    {
        public VideoView(Context context) : base(context) { }
        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public VideoView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public Android.Net.Uri VideoUri { get; private set; }
        public string VideoPath { get; private set; }
        public bool IsPlaying { get; private set; }
        public int Duration { get { return -1; } }
        public int CurrentPosition { get; private set; }
        public event EventHandler Prepared;
        public event EventHandler Completion;
        public event EventHandler<Android.Media.MediaPlayer.ErrorEventArgs> Error;
        public void SetVideoURI(Android.Net.Uri uri) { VideoUri = uri; VideoPath = uri?.ToString(); PostPrepared(); }
        public void SetVideoPath(string path) { VideoPath = path; PostPrepared(); }
        void PostPrepared() { UiThread.Post(() => Prepared?.Invoke(this, EventArgs.Empty), 0); }
        public void SetMediaController(MediaController c) { }
        /// <summary>
        /// Ignored, like the completion listener below, so only the Prepared event fires; Android
        /// calls these listeners.
        /// </summary>
        public void SetOnPreparedListener(Android.Media.MediaPlayer.IOnPreparedListener l) { }
        public void SetOnCompletionListener(Android.Media.MediaPlayer.IOnCompletionListener l) { }
        /// <summary>
        /// Only the flag changes: CurrentPosition never advances and Completion is never raised,
        /// unlike Android.
        /// </summary>
        public void Start() { IsPlaying = true; }
        public void Pause() { IsPlaying = false; }
        public void Resume() { }
        public void StopPlayback() { IsPlaying = false; CurrentPosition = 0; }
        public void SeekTo(int msec) { CurrentPosition = msec; }
        public bool CanPause() { return true; }
    }

    public class Chronometer : TextView
    {
        public Chronometer(Context context) : base(context) { }
        public Chronometer(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public long Base { get; set; }
        public string Format { get; set; }
        /// <summary>
        /// Empty, like Stop: the text never updates, where Android shows the time elapsed since
        /// Base every second.
        /// </summary>
        public void Start() { }
        public void Stop() { }
    }

    public class TextClock : TextView
    {
        public TextClock(Context context) : base(context) { }
        public TextClock(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : base(context) { }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string Query { get; private set; }
        /// <summary>
        /// The submit flag is ignored; Android submits the query to its listener when it is true.
        /// </summary>
        public void SetQuery(string q, bool submit) { Query = q; }
    }

    public class CalendarView : FrameLayout
    {
        public CalendarView(Context context) : base(context) { }
        public CalendarView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public long Date { get; set; }
    }

    public class RemoteViews : Java.Lang.Object
    {
        public RemoteViews(string packageName, int layoutId) { PackageName = packageName; LayoutId = layoutId; }
        public string PackageName { get; }
        public int LayoutId { get; }
        readonly Dictionary<int, string> texts = new Dictionary<int, string>();
        public void SetTextViewText(int viewId, string text) { texts[viewId] = text; }
        public void SetImageViewResource(int viewId, int srcId) { }
        public void SetViewVisibility(int viewId, ViewStates v) { }
        public void SetOnClickPendingIntent(int viewId, Java.Lang.Object pendingIntent) { }
    }
}

namespace Android.Text.Util
{
    [Flags] public enum MatchOptions { WebUrls = 1, EmailAddresses = 2, PhoneNumbers = 4, MapAddresses = 8, All = 15 }
    public static class Linkify
    {
        /// <summary>
        /// Only stores the mask and always returns true; Android adds link spans to the text and
        /// returns whether any were found.
        /// </summary>
        public static bool AddLinks(Android.Widget.TextView text, MatchOptions mask) { text.AutoLinkMask = mask; return true; }
    }
}

namespace Android.Views
{
    public class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context) { }
        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SurfaceView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected SurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        readonly SurfaceHolder holder = new SurfaceHolder();
        public ISurfaceHolder Holder { get { return holder; } }
        public void SetZOrderOnTop(bool b) { }
        public void SetZOrderMediaOverlay(bool b) { }
    }
    public interface ISurfaceHolder
    {
        void AddCallback(ISurfaceHolderCallback callback);
        void RemoveCallback(ISurfaceHolderCallback callback);
        void SetFormat(Android.Graphics.Format format);
        void SetType(SurfaceType type);
        void SetFixedSize(int width, int height);
        Android.Graphics.Canvas LockCanvas();
        void UnlockCanvasAndPost(Android.Graphics.Canvas canvas);
        Surface Surface { get; }
    }
    public class Surface : Java.Lang.Object
    {
        public bool IsValid { get; internal set; } = true;
        public Android.Graphics.Canvas LockCanvas(Android.Graphics.Rect inOutDirty) { return new Android.Graphics.Canvas(); }
        public Android.Graphics.Canvas LockHardwareCanvas() { return new Android.Graphics.Canvas(); }
        public void UnlockCanvasAndPost(Android.Graphics.Canvas canvas) { }
        public void Release() { IsValid = false; }
    }
    public enum SurfaceType { Normal = 0, PushBuffers = 3 }
    public interface ISurfaceHolderCallback
    {
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }
    sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
    {
        readonly List<ISurfaceHolderCallback> callbacks = new List<ISurfaceHolderCallback>();
        /// <summary>
        /// Callbacks are stored but never invoked, so SurfaceCreated never arrives; Android calls
        /// them as the surface is created, changed and destroyed.
        /// </summary>
        public void AddCallback(ISurfaceHolderCallback c) { callbacks.Add(c); }
        public void RemoveCallback(ISurfaceHolderCallback c) { callbacks.Remove(c); }
        public void SetFormat(Android.Graphics.Format format) { }
        public void SetType(SurfaceType type) { }
        public void SetFixedSize(int width, int height) { }
        public Android.Graphics.Canvas LockCanvas() { return new Android.Graphics.Canvas(); }
        public void UnlockCanvasAndPost(Android.Graphics.Canvas canvas) { }
        public Surface Surface { get; } = new Surface();
    }

    public class WindowManagerBadTokenException : Java.Lang.RuntimeException
    {
        public WindowManagerBadTokenException(string message) : base(message) { }
    }
}
