// Part of the device stand-in: shows the screen as text. The foreground activity's visible views
// in tree order, indented by depth, one line each: `id-name  ClassName  "text"  [flags]` (views
// with neither id nor text are left out, their visible children are not); then whatever is over
// it: dialogs, popups, toasts and snackbars, a permission prompt, posted notifications, intents
// that left the app, and crashes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;

namespace DeviceHost
{
    public static class ScreenPrinter
    {
        static int shownCrashes, shownExternal;

        /// <summary>The screen; <paramref name="gone"/>: toasts and snackbars that were shown since the last screen and are gone now.</summary>
        public static string Render(IEnumerable<object> gone = null)
        {
            var sb = new StringBuilder();
            var a = Host.ForegroundActivity;
            if (a == null || Host.Background || Host.Killed)
                sb.AppendLine("== home screen (the app shows no screen) ==");
            else
            {
                sb.AppendLine("== " + a.GetType().Name + (a.IsFinishing ? " (finishing)" : "") + " ==");
                Walk(sb, a.Window.DecorView, 1);
            }
            foreach (var o in Host.Overlays)
                Overlay(sb, o, false);
            foreach (var o in gone ?? Enumerable.Empty<object>())
                Overlay(sb, o, true);
            foreach (var r in Host.PendingPermissionRequests)
                sb.AppendLine("-- permission prompt: allow " + Host.PackageName + " to use " + string.Join(", ", r.Waiting.Select(Short)) + "?  (tap allow | tap deny)");
            var notes = Host.Notifications;
            for (int i = 0; i < notes.Count; i++)
                sb.AppendLine("-- notification " + i + ": " + Flat(notes[i].ToString()) + "  (open notification " + i + ")");
            var ext = Host.ExternalIntents;
            foreach (var x in ext.Skip(shownExternal))
                sb.AppendLine("-- left the app: " + Flat(x.ToString()));
            shownExternal = ext.Count;
            var crashes = Host.Crashes;
            foreach (var c in crashes.Skip(shownCrashes))
            {
                var e = c is AggregateException ae && ae.InnerExceptions.Count > 0 ? ae.InnerExceptions[0] : c;
                var at = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
                sb.AppendLine("!! the app crashed: " + e.GetType().Name + ": " + Flat(e.Message) + (at != null ? "  (" + at + ")" : ""));
            }
            shownCrashes = crashes.Count;
            return sb.ToString();
        }

        static void Overlay(StringBuilder sb, object o, bool gone)
        {
            switch (o)
            {
                case AlertDialog ad:
                    if (!ad.IsShowing) break;
                    sb.AppendLine("-- dialog");
                    if (!string.IsNullOrEmpty(ad.TitleText)) sb.AppendLine("  title: \"" + Flat(ad.TitleText) + "\"");
                    if (!string.IsNullOrEmpty(ad.MessageText)) sb.AppendLine("  \"" + Flat(ad.MessageText) + "\"");
                    if (ad.CustomView != null) Walk(sb, ad.CustomView, 1);
                    if (ad.Items != null)
                        for (int i = 0; i < ad.Items.Count; i++) sb.AppendLine("  item " + i + ": \"" + Flat(ad.Items[i]) + "\"  (item dialog " + i + ")");
                    var buttons = new[] { DialogInterface.ButtonPositive, DialogInterface.ButtonNegative, DialogInterface.ButtonNeutral }
                        .Select(w => ad.GetButton(w)).Where(b => b != null && b.Visibility == ViewStates.Visible && !string.IsNullOrEmpty(b.Text))
                        .Select(b => "[" + b.Text + "]").ToArray();
                    if (buttons.Length > 0) sb.AppendLine("  buttons: " + string.Join(" ", buttons));
                    break;
                case Dialog d:
                    if (!d.IsShowing) break;
                    sb.AppendLine("-- dialog" + (string.IsNullOrEmpty(d.TitleText) ? "" : ": \"" + Flat(d.TitleText) + "\""));
                    Walk(sb, d.Window.DecorView, 1);
                    break;
                case Toast t:
                    sb.AppendLine("-- toast" + (gone ? " (shown, gone now)" : "") + ": \"" + Flat(t.Text) + "\"");
                    break;
                case Snackbar s:
                    sb.AppendLine("-- snackbar" + (gone ? " (shown, gone now)" : ""));
                    if (!gone) Walk(sb, s.View, 1);
                    else sb.AppendLine("  \"" + Flat(s.Text) + "\"");
                    break;
                case PopupWindow p:
                    sb.AppendLine("-- popup");
                    if (p.ContentView != null) Walk(sb, p.ContentView, 1);
                    break;
                case View v:
                    sb.AppendLine("-- window");
                    Walk(sb, v, 1);
                    break;
                default:
                    sb.AppendLine("-- " + Flat(o.ToString()));
                    break;
            }
        }

        static string Short(string permission) { return permission.StartsWith("android.permission.") ? permission.Substring(19) : permission; }

        static string Flat(string s) { return (s ?? "").Replace("\r", "").Replace("\n", " / ").Trim(); }

        /// <summary>The view tree an overlay shows, or null.</summary>
        public static View OverlayRoot(object o)
        {
            switch (o)
            {
                case Dialog d: return d.IsShowing ? d.Window.DecorView : null;
                case PopupWindow p: return p.IsShowing ? p.ContentView : null;
                case Snackbar s: return s.IsShown ? s.View : null;
                case Toast _: return null;
                case View v: return v;
                default: return null;
            }
        }

        /// <summary>The view's id name (Resources.GetResourceEntryName; a framework id as Android spells it, e.g. text1), or null.</summary>
        public static string IdName(View v)
        {
            if (v.Id == View.NoId || v.Id <= 0) return null;
            try
            {
                var name = v.Resources.GetResourceEntryName(v.Id);
                return IsFrameworkId(v.Id) && name.Length > 0 ? char.ToLowerInvariant(name[0]) + name.Substring(1) : name;
            }
            catch (Exception) { return null; }
        }

        static bool IsFrameworkId(int id) { return (uint)id >> 24 == 1; }

        static bool Shown(View v) { return v.Visibility == ViewStates.Visible; }

        /// <summary>A pager shows (and takes touches on) its current page only.</summary>
        static bool OffPage(ViewGroup g, View child) { return g is Android.Support.V4.View.ViewPager p && p.CurrentPageView != null && child != p.CurrentPageView; }

        static string TextOf(View v) { return v is TextView tv ? tv.Text : null; }

        /// <summary>The first visible view whose id name is <paramref name="target"/>, else the first whose text is.</summary>
        public static View Find(View root, string target)
        {
            // "ID#N": the N-th shown view (from 1) with that id name, in the screen's order
            var nth = System.Text.RegularExpressions.Regex.Match(target, @"^(.+)#([1-9]\d*)$");
            if (nth.Success)
            {
                int n = int.Parse(nth.Groups[2].Value);
                return Find(root, v => string.Equals(IdName(v), nth.Groups[1].Value, StringComparison.Ordinal) && --n == 0);
            }
            return Find(root, v => string.Equals(IdName(v), target, StringComparison.Ordinal))
                ?? Find(root, v => !(v is EditText) && string.Equals(TextOf(v)?.Trim(), target, StringComparison.OrdinalIgnoreCase))
                // a check box or switch the code made with neither id nor text: by its class name
                ?? Find(root, v => v is CompoundButton && IdName(v) == null && string.IsNullOrEmpty(TextOf(v)) && v.GetType().Name == target);
        }

        static View Find(View v, Func<View, bool> match)
        {
            if (v == null || !Shown(v)) return null;
            if (match(v)) return v;
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                {
                    if (OffPage(g, g.GetChildAt(i))) continue;
                    var f = Find(g.GetChildAt(i), match);
                    if (f != null) return f;
                }
            return null;
        }

        static void Walk(StringBuilder sb, View v, int depth)
        {
            if (v == null || !Shown(v)) return;
            var line = Describe(v);
            if (line != null)
            {
                sb.Append(' ', depth * 2).AppendLine(line);
                depth++;
            }
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    if (!OffPage(g, g.GetChildAt(i)))
                        Walk(sb, g.GetChildAt(i), depth);
        }

        /// <summary>`id-name  ClassName  "text"  [flags]` for a view with an id name or text, else null.</summary>
        static string Describe(View v)
        {
            var id = IdName(v);
            var text = TextOf(v);
            // the platform's own frames (android:id/content ...) add nothing for the person
            if (id != null && IsFrameworkId(v.Id) && string.IsNullOrEmpty(text) && !(v is EditText)) id = null;
            var flags = new List<string>();
            if (v is EditText et && string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(et.Hint)) flags.Add("hint: \"" + Flat(et.Hint) + "\"");
            if (id == null && string.IsNullOrEmpty(text) && flags.Count == 0 && !(v is CompoundButton)) return null;
            var sb = new StringBuilder();
            if (id != null) sb.Append(id).Append("  ");
            sb.Append(v.GetType().Name);
            if (!string.IsNullOrEmpty(text) || v is EditText) sb.Append("  \"" + Flat(text) + "\"");
            if (!v.Enabled) flags.Add("disabled");
            if (v is CompoundButton cb && cb.Checked) flags.Add("checked");
            if (v is AdapterView av)
            {
                flags.Add("rows: " + av.Count);
                if (v is Spinner sp && sp.SelectedItemPosition >= 0) flags.Add("selected: " + sp.SelectedItemPosition);
            }
            // a web page shows what it loaded
            if (v is Android.Webkit.WebView wv && wv.Url != null) flags.Add("url: " + wv.Url);
            // a picture shows the drawable it was set to
            if (v is ImageView iv && iv.ImageResourceId != 0) flags.Add("image: " + Android.Content.Res.Resources.NameOf(iv.ImageResourceId));
            if (flags.Count > 0) sb.Append("  [" + string.Join(", ", flags) + "]");
            return sb.ToString();
        }
    }
}
