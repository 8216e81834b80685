// Stand-in for Android.Text, Android.Text.Style and Android.Text.Method of the Android platform (Mono.Android):
// spannable strings keep their text and spans, Html.FromHtml reads the markup to text, input filters and text
// watchers run as text changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Views;
using Java.Lang;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        TextFlagCapCharacters = 4096, TextFlagCapWords = 8192, TextFlagCapSentences = 16384, TextFlagAutoCorrect = 32768,
        TextFlagAutoComplete = 65536, TextFlagMultiLine = 131072, TextFlagImeMultiLine = 262144, TextFlagNoSuggestions = 524288,
        TextVariationUri = 16, TextVariationEmailAddress = 32, TextVariationEmailSubject = 48, TextVariationShortMessage = 64,
        TextVariationPersonName = 96, TextVariationPostalAddress = 112, TextVariationPassword = 128, TextVariationVisiblePassword = 144,
        TextVariationWebEditText = 160, TextVariationFilter = 176, TextVariationPhonetic = 192, TextVariationWebEmailAddress = 208,
        TextVariationWebPassword = 224, NumberFlagSigned = 4096, NumberFlagDecimal = 8192, NumberVariationPassword = 16,
        MaskClass = 15, MaskVariation = 4080, MaskFlags = 16773120,
    }

    [Flags]
    public enum SpanTypes
    {
        ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18,
        MarkPoint = 34, PointMark = 17, Paragraph = 51, Composing = 256, Intermediate = 512,
    }

    [Flags] public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63, OptionUseCssColors = 256 }

    public interface ISpanned : ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
        SpanTypes GetSpanFlags(Java.Lang.Object tag);
        int NextSpanTransition(int start, int limit, Java.Lang.Class type);
    }
    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
        void RemoveSpan(Java.Lang.Object what);
    }
    public interface IEditable : ISpannable
    {
        IEditable Append(ICharSequence text);
        IEditable Append(string text);
        IEditable Insert(int where, ICharSequence text);
        IEditable Insert(int where, string text);
        IEditable Replace(int st, int en, ICharSequence text);
        IEditable Replace(int st, int en, string text);
        IEditable Delete(int st, int en);
        void Clear();
        void ClearSpans();
    }

    /// <summary>Text plus spans (what, start, end, flags).</summary>
    public abstract class SpannedBase : Java.Lang.Object, ISpannable
    {
        protected internal StringBuilder Buffer = new StringBuilder();
        internal readonly List<Span> Spans = new List<Span>();
        internal sealed class Span { public Java.Lang.Object What; public int Start, End; public SpanTypes Flags; }

        protected SpannedBase() { }
        protected SpannedBase(ICharSequence source)
        {
            Buffer.Append(source?.ToString() ?? "");
            if (source is SpannedBase sb) foreach (var s in sb.Spans) Spans.Add(new Span { What = s.What, Start = s.Start, End = s.End, Flags = s.Flags });
        }

        public char CharAt(int index) { return Buffer[index]; }
        public int Length() { return Buffer.Length; }
        public ICharSequence SubSequenceFormatted(int start, int end) { return new Java.Lang.String(Buffer.ToString(start, end - start)); }
        public string SubSequence(int start, int end) { return Buffer.ToString(start, end - start); }
        public override string ToString() { return Buffer.ToString(); }
        public IEnumerator<char> GetEnumerator() { return Buffer.ToString().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > Buffer.Length || start > end) throw new IndexOutOfBoundsException("setSpan (" + start + " ... " + end + ") ends beyond length " + Buffer.Length);
            Spans.RemoveAll(s => ReferenceEquals(s.What, what));
            Spans.Add(new Span { What = what, Start = start, End = end, Flags = flags });
        }
        public void RemoveSpan(Java.Lang.Object what) { Spans.RemoveAll(s => ReferenceEquals(s.What, what)); }
        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type)
        {
            return Spans.Where(s => s.Start <= end && s.End >= start && (type == null || TypeMatches(s.What, type))).Select(s => s.What).ToArray();
        }
        /// <summary>Spans of a .NET type (the device looks up ClickableSpans this way).</summary>
        public T[] GetSpans<T>(int start, int end) where T : class { return Spans.Where(s => s.Start <= end && s.End >= start).Select(s => s.What).OfType<T>().ToArray(); }
        static bool TypeMatches(Java.Lang.Object o, Java.Lang.Class c)
        {
            var t = c.GetType().GetProperty("Type")?.GetValue(c) as Type;
            return t == null || t.IsInstanceOfType(o);
        }
        public int GetSpanStart(Java.Lang.Object tag) { var s = Spans.FirstOrDefault(x => ReferenceEquals(x.What, tag)); return s?.Start ?? -1; }
        public int GetSpanEnd(Java.Lang.Object tag) { var s = Spans.FirstOrDefault(x => ReferenceEquals(x.What, tag)); return s?.End ?? -1; }
        public SpanTypes GetSpanFlags(Java.Lang.Object tag) { var s = Spans.FirstOrDefault(x => ReferenceEquals(x.What, tag)); return s?.Flags ?? 0; }
        public int NextSpanTransition(int start, int limit, Java.Lang.Class type)
        {
            int next = limit;
            // The type argument is ignored, so every span counts as a transition here; Android
            // considers only spans of the given type.
            foreach (var s in Spans) { if (s.Start > start && s.Start < next) next = s.Start; if (s.End > start && s.End < next) next = s.End; }
            return next;
        }

        /// <summary>Replaces [st, en) with text, moving spans as an editable does.</summary>
        internal void ReplaceRange(int st, int en, string text)
        {
            text = text ?? "";
            Buffer.Remove(st, en - st).Insert(st, text);
            int delta = text.Length - (en - st);
            foreach (var s in Spans)
            {
                if (s.Start >= en) s.Start += delta; else if (s.Start > st) s.Start = st;
                if (s.End >= en) s.End += delta; else if (s.End > st) s.End = st + text.Length;
            }
        }
    }

    public class SpannableString : SpannedBase
    {
        public SpannableString(string source) { Buffer.Append(source ?? ""); }
        public SpannableString(ICharSequence source) : base(source) { }
        public static SpannableString ValueOf(ICharSequence source) { return source as SpannableString ?? new SpannableString(source); }
    }

    public class SpannedString : SpannedBase
    {
        public SpannedString(string source) { Buffer.Append(source ?? ""); }
        public SpannedString(ICharSequence source) : base(source) { }
    }

    public class SpannableStringBuilder : SpannedBase, IEditable, IAppendable
    {
        public SpannableStringBuilder() { }
        public SpannableStringBuilder(string text) { Buffer.Append(text ?? ""); }
        public SpannableStringBuilder(ICharSequence text) : base(text) { }

        public virtual IEditable Append(ICharSequence text)
        {
            int at = Buffer.Length;
            ReplaceRange(at, at, text?.ToString());
            if (text is SpannedBase sb) foreach (var s in sb.Spans) Spans.Add(new Span { What = s.What, Start = s.Start + at, End = s.End + at, Flags = s.Flags });
            return this;
        }
        public virtual IEditable Append(string text) { ReplaceRange(Buffer.Length, Buffer.Length, text); return this; }
        public SpannableStringBuilder Append(char c) { return (SpannableStringBuilder)Append(c.ToString()); }
        public SpannableStringBuilder Append(ICharSequence text, Java.Lang.Object what, SpanTypes flags)
        {
            int at = Buffer.Length;
            Append(text);
            SetSpan(what, at, Buffer.Length, flags);
            return this;
        }
        public virtual IEditable Insert(int where, ICharSequence text) { ReplaceRange(where, where, text?.ToString()); return this; }
        public virtual IEditable Insert(int where, string text) { ReplaceRange(where, where, text); return this; }
        public virtual IEditable Replace(int st, int en, ICharSequence text) { ReplaceRange(st, en, text?.ToString()); return this; }
        public virtual IEditable Replace(int st, int en, string text) { ReplaceRange(st, en, text); return this; }
        public virtual IEditable Delete(int st, int en) { ReplaceRange(st, en, ""); return this; }
        public virtual void Clear() { ReplaceRange(0, Buffer.Length, ""); }
        public void ClearSpans() { Spans.Clear(); }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount) { Text = text; Start = start; BeforeCount = beforeCount; AfterCount = afterCount; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public interface ITextWatcher
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }
    public interface INoCopySpan { }

    public interface IInputFilter
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public int Max { get; }
        public InputFilterLengthFilter(int max) { Max = max; }
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            // Unlike Android's LengthFilter, this does not back off when the cut falls between a
            // surrogate pair, so it can keep half of a pair.
            int keep = Max - (dest.Length() - (dend - dstart));
            if (keep <= 0) return new Java.Lang.String("");
            if (keep >= end - start) return null;
            return new Java.Lang.String(source.ToString().Substring(start, keep));
        }
    }
    public class InputFilterAllCaps : Java.Lang.Object, IInputFilter
    {
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var s = source.ToString().Substring(start, end - start);
            return s.Any(char.IsLower) ? new Java.Lang.String(s.ToUpperInvariant()) : null;
        }
    }


    public static class TextUtils
    {
        public sealed class TruncateAt : Java.Lang.Object
        {
            readonly string name;
            TruncateAt(string n) { name = n; }
            public static readonly TruncateAt Start = new TruncateAt("START"), Middle = new TruncateAt("MIDDLE"), End = new TruncateAt("END"), Marquee = new TruncateAt("MARQUEE"), EndSmall = new TruncateAt("END_SMALL");
            public override string ToString() { return name; }
        }
        public static bool IsEmpty(string s) { return string.IsNullOrEmpty(s); }
        public static bool IsEmpty(ICharSequence s) { return s == null || s.Length() == 0; }
        public static bool IsDigitsOnly(string s) { return s != null && s.All(char.IsDigit); }
        public static bool Equals(string a, string b) { return a == b; }
        public static string Join(string delimiter, IEnumerable tokens) { return string.Join(delimiter, tokens.Cast<object>()); }
        public static string HtmlEncode(string s) { return WebUtility.HtmlEncode(s); }
        public static ICharSequence Concat(params ICharSequence[] text) { var b = new SpannableStringBuilder(); foreach (var t in text) b.Append(t); return b; }
    }

    /// <summary>Html.FromHtml: the markup read to text (block tags and &lt;br&gt; break lines, entities decoded); links become URL spans.</summary>
    public static class Html
    {
        public interface IImageGetter { Android.Graphics.Drawables.Drawable GetDrawable(string source); }
        public interface ITagHandler { }
        public const int FromHtmlModeLegacy = 0, FromHtmlModeCompact = 63;

        public static ISpanned FromHtml(string source) { return FromHtml(source, FromHtmlOptions.ModeLegacy, null, null); }
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) { return FromHtml(source, flags, null, null); }
        public static ISpanned FromHtml(string source, IImageGetter imageGetter, ITagHandler tagHandler) { return FromHtml(source, FromHtmlOptions.ModeLegacy, imageGetter, tagHandler); }
        /// <summary>
        /// The tag handler is never called here; Android passes unknown tags to it.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags, IImageGetter imageGetter, ITagHandler tagHandler)
        {
            var result = new SpannableStringBuilder();
            if (string.IsNullOrEmpty(source)) return result;
            bool compact = flags == FromHtmlOptions.ModeCompact;
            var opens = new Stack<KeyValuePair<string, int>>();
            string href = null;
            int pos = 0;
            string s = Regex.Replace(source, @"\s+", " ");
            foreach (Match m in Regex.Matches(s, @"<(/?)([a-zA-Z0-9]+)([^>]*)>|([^<]+)|<"))
            {
                if (m.Groups[4].Success || m.Value == "<") { result.Append(WebUtility.HtmlDecode(m.Value)); continue; }
                bool close = m.Groups[1].Value == "/";
                string tag = m.Groups[2].Value.ToLowerInvariant();
                string attrs = m.Groups[3].Value;
                switch (tag)
                {
                    case "br": result.Append("\n"); break;
                    case "p": case "div": case "h1": case "h2": case "h3": case "h4": case "h5": case "h6": case "li": case "ul": case "ol": case "blockquote":
                        if (result.Length() > 0 && !result.ToString().EndsWith("\n")) result.Append("\n");
                        if (close && !compact && (tag == "p" || tag.StartsWith("h"))) result.Append("\n");
                        if (!close && tag == "li") result.Append("• ");
                        break;
                    case "img":
                        if (imageGetter != null)
                        {
                            var src = Regex.Match(attrs, "src\\s*=\\s*[\"']([^\"']*)[\"']").Groups[1].Value;
                            // The drawable is discarded, and the placeholder character gets no
                            // ImageSpan; Android attaches one.
                            imageGetter.GetDrawable(src);
                        }
                        result.Append("\uFFFC");
                        break;
                    case "a":
                        if (!close) { href = Regex.Match(attrs, "href\\s*=\\s*[\"']([^\"']*)[\"']").Groups[1].Value; pos = result.Length(); }
                        else if (href != null) { result.SetSpan(new Android.Text.Style.URLSpan(href), pos, result.Length(), SpanTypes.ExclusiveExclusive); href = null; }
                        break;
                    case "b": case "strong": case "i": case "em": case "u": case "font": case "span": case "small": case "big":
                        if (!close) opens.Push(new KeyValuePair<string, int>(tag + attrs, result.Length()));
                        else if (opens.Count > 0)
                        {
                            var o = opens.Pop();
                            Java.Lang.Object span = null;
                            if (tag == "b" || tag == "strong") span = new Android.Text.Style.StyleSpan(TypefaceStyle.Bold);
                            else if (tag == "i" || tag == "em") span = new Android.Text.Style.StyleSpan(TypefaceStyle.Italic);
                            else if (tag == "u") span = new Android.Text.Style.UnderlineSpan();
                            else if (tag == "font" || tag == "span")
                            {
                                var c = Regex.Match(o.Key, "color\\s*[=:]\\s*[\"']?(#[0-9a-fA-F]{6,8}|[a-zA-Z]+)").Groups[1].Value;
                                int argb;
                                if (Color.TryParse(c, out argb)) span = new Android.Text.Style.ForegroundColorSpan(new Color(argb));
                            }
                            if (span != null) result.SetSpan(span, o.Value, result.Length(), SpanTypes.ExclusiveExclusive);
                        }
                        break;
                }
            }
            // leading/trailing whitespace per line as a browser would collapse it
            var text = result.ToString();
            while (text.EndsWith("\n") || text.EndsWith(" ")) { result.Delete(text.Length - 1, text.Length); text = result.ToString(); }
            return result;
        }
        /// <summary>
        /// This only encodes the plain text and drops every span; Android writes paragraph and
        /// style markup.
        /// </summary>
        public static string ToHtml(ISpanned text) { return WebUtility.HtmlEncode(text?.ToString() ?? ""); }
        public static string EscapeHtml(ICharSequence text) { return WebUtility.HtmlEncode(text?.ToString() ?? ""); }
    }

    public class TextPaint : Paint
    {
        public TextPaint() { }
        public TextPaint(PaintFlags flags) : base(flags) { }
        public int LinkColor;
        public int BgColor;
    }

    public class Layout : Java.Lang.Object
    {
        readonly Android.Widget.TextView view;
        internal Layout(Android.Widget.TextView v) { view = v; }
        public int LineCount { get { return view.LineCount; } }
        /// <summary>
        /// In this stub every line reports no ellipsis, starts at 0 and ends at the full text
        /// length; Android gives per-line values.
        /// </summary>
        public int GetEllipsisCount(int line) { return 0; }
        public int GetLineEnd(int line) { return view.Text?.Length ?? 0; }
        public int GetLineStart(int line) { return 0; }
        public float GetLineWidth(int line) { return view.Width; }
        public int Width { get { return view.Width; } }
        public int Height { get { return view.Height; } }
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
        public virtual void UpdateDrawState(TextPaint tp) { }
    }
    public abstract class MetricAffectingSpan : CharacterStyle { }
    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color) { ForegroundColor = color; }
        public ForegroundColorSpan(int color) { ForegroundColor = color; }
        public int ForegroundColor { get; }
    }
    public class BackgroundColorSpan : CharacterStyle
    {
        public BackgroundColorSpan(Color color) { BackgroundColor = color; }
        public int BackgroundColor { get; }
    }
    public class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan(TypefaceStyle style) { Style = style; }
        public TypefaceStyle Style { get; }
    }
    public class UnderlineSpan : CharacterStyle { }
    public class StrikethroughSpan : CharacterStyle { }
    public class RelativeSizeSpan : MetricAffectingSpan { public RelativeSizeSpan(float proportion) { SizeChange = proportion; } public float SizeChange { get; } }
    public class AbsoluteSizeSpan : MetricAffectingSpan { public AbsoluteSizeSpan(int size) { Size = size; } public AbsoluteSizeSpan(int size, bool dip) { Size = size; Dip = dip; } public int Size { get; } public bool Dip { get; } }
    public class TypefaceSpan : MetricAffectingSpan { public TypefaceSpan(string family) { Family = family; } public string Family { get; } }
    public class SuperscriptSpan : MetricAffectingSpan { }
    public class SubscriptSpan : MetricAffectingSpan { }

    /// <summary>A tappable stretch of text: the device calls OnClick with the TextView.</summary>
    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(View widget);
        /// <summary>
        /// Android also sets the paint color to the link color; this stub only underlines.
        /// </summary>
        public override void UpdateDrawState(TextPaint ds) { ds.UnderlineText = true; }
    }
    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url) { URL = url; }
        public string URL { get; }
        /// <summary>
        /// Does nothing here; Android opens the URL with a view intent.
        /// </summary>
        public override void OnClick(View widget) { }
    }
    public enum SpanAlign { Bottom = 0, Baseline = 1, Center = 2 }
    public class ImageSpan : Java.Lang.Object
    {
        public ImageSpan(Android.Graphics.Drawables.Drawable d) { Drawable = d; }
        public ImageSpan(Android.Graphics.Drawables.Drawable d, SpanAlign align) { Drawable = d; VerticalAlignment = align; }
        public ImageSpan(Android.Content.Context c, int resourceId) { Drawable = Android.Content.Res.Resources.Current.GetDrawable(resourceId); }
        public ImageSpan(Android.Content.Context c, Bitmap b) { Drawable = new Android.Graphics.Drawables.BitmapDrawable(b); }
        public Android.Graphics.Drawables.Drawable Drawable { get; }
        public SpanAlign VerticalAlignment { get; }
    }
    public class BulletSpan : Java.Lang.Object
    {
        public BulletSpan() { }
        public BulletSpan(int gapWidth) { GapWidth = gapWidth; }
        public BulletSpan(int gapWidth, Color color) { GapWidth = gapWidth; Color = color; }
        public int GapWidth { get; }
        public int Color { get; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }
    public interface ITransformationMethod { string Transform(string source); }
    public interface IKeyListener { }

    public class BaseMovementMethod : Java.Lang.Object, IMovementMethod { }
    public class ScrollingMovementMethod : BaseMovementMethod
    {
        static ScrollingMovementMethod instance;
        public static IMovementMethod Instance { get { return instance ?? (instance = new ScrollingMovementMethod()); } }
    }
    public class LinkMovementMethod : ScrollingMovementMethod
    {
        static LinkMovementMethod instance;
        public static new IMovementMethod Instance { get { return instance ?? (instance = new LinkMovementMethod()); } }
    }

    public class ReplacementTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public virtual string Transform(string source) { return source; }
    }
    public class PasswordTransformationMethod : ReplacementTransformationMethod
    {
        static PasswordTransformationMethod instance;
        public static PasswordTransformationMethod Instance { get { return instance ?? (instance = new PasswordTransformationMethod()); } }
        public override string Transform(string source) { return new string('•', source?.Length ?? 0); }
    }
    public class HideReturnsTransformationMethod : ReplacementTransformationMethod
    {
        static HideReturnsTransformationMethod instance;
        public static HideReturnsTransformationMethod Instance { get { return instance ?? (instance = new HideReturnsTransformationMethod()); } }
        public override string Transform(string source) { return source?.Replace('\r', '\uFEFF'); }
    }
    public class SingleLineTransformationMethod : ReplacementTransformationMethod
    {
        public override string Transform(string source) { return source?.Replace('\n', ' '); }
    }

    public class NumberKeyListener : Java.Lang.Object, IKeyListener, Android.Text.IInputFilter
    {
        protected virtual char[] AcceptedChars { get { return new char[0]; } }
        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, Android.Text.ISpanned dest, int dstart, int dend)
        {
            var s = source.ToString().Substring(start, end - start);
            var ok = new string(s.Where(c => AcceptedChars.Contains(c)).ToArray());
            return ok.Length == s.Length ? null : new Java.Lang.String(ok);
        }
    }
    public class DigitsKeyListener : NumberKeyListener
    {
        readonly char[] accepted;
        public DigitsKeyListener() { accepted = "0123456789".ToCharArray(); }
        DigitsKeyListener(string chars) { accepted = chars.ToCharArray(); }
        protected override char[] AcceptedChars { get { return accepted; } }
        public static DigitsKeyListener GetInstance(string accepted) { return new DigitsKeyListener(accepted); }
        /// <summary>
        /// Signs and the decimal point are accepted at any position and any number of times here;
        /// Android's DigitsKeyListener allows a sign only at the start and at most one decimal
        /// point.
        /// </summary>
        public static DigitsKeyListener GetInstance(bool sign, bool dec) { return new DigitsKeyListener("0123456789" + (sign ? "-+" : "") + (dec ? "." : "")); }
    }
}
