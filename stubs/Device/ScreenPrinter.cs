// Part of the device stand-in: shows the screen as text. The foreground activity's visible views
// (id name, class, text and state), then whatever is over it: dialogs, popups, toasts, a
// permission prompt, posted notifications and intents that left the app.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace DeviceHost
{
    public static class ScreenPrinter
    {
        public static string Render()
        {
            var sb = new StringBuilder();
            var a = Host.ForegroundActivity;
            if (a == null || Host.Background)
                sb.AppendLine("== home screen (the app shows no screen) ==");
            if (a != null)
            {
                sb.AppendLine("== " + a.GetType().Name + (a.IsFinishing ? " (finishing)" : "") + " ==");
                Walk(sb, a.Window.DecorView, 1);
            }
            foreach (var o in Host.Overlays)
            {
                switch (o)
                {
                    case AlertDialog ad:
                        if (!ad.IsShowing) break;
                        sb.AppendLine("-- dialog --");
                        if (!string.IsNullOrEmpty(ad.TitleText)) sb.AppendLine("  title: " + ad.TitleText);
                        if (!string.IsNullOrEmpty(ad.MessageText)) sb.AppendLine("  \"" + Flat(ad.MessageText) + "\"");
                        if (ad.CustomView != null) Walk(sb, ad.CustomView, 1);
                        if (ad.Items != null)
                            for (int i = 0; i < ad.Items.Count; i++) sb.AppendLine("  item " + i + ": " + ad.Items[i]);
                        var buttons = new[] { DialogInterface.ButtonPositive, DialogInterface.ButtonNegative, DialogInterface.ButtonNeutral }
                            .Select(w => ad.GetButton(w)).Where(b => b != null && b.Visibility == ViewStates.Visible && !string.IsNullOrEmpty(b.Text))
                            .Select(b => "[" + b.Text + "]").ToArray();
                        if (buttons.Length > 0) sb.AppendLine("  buttons: " + string.Join(" ", buttons));
                        break;
                    case Dialog d:
                        if (!d.IsShowing) break;
                        sb.AppendLine("-- dialog --");
                        Walk(sb, d.Window.DecorView, 1);
                        break;
                    case Toast t:
                        sb.AppendLine("-- toast: \"" + Flat(t.Text) + "\"");
                        break;
                    case PopupWindow p:
                        sb.AppendLine("-- popup --");
                        if (p.ContentView != null) Walk(sb, p.ContentView, 1);
                        break;
                    case View v:
                        sb.AppendLine("-- window --");
                        Walk(sb, v, 1);
                        break;
                    default:
                        sb.AppendLine("-- " + o);
                        break;
                }
            }
            foreach (var r in Host.PendingPermissionRequests)
                sb.AppendLine("-- permission prompt: allow the app to use " + string.Join(", ", r.Waiting.Select(Short)) + "?  [tap allow] [tap deny]");
            var notes = Host.Notifications;
            for (int i = 0; i < notes.Count; i++)
                sb.AppendLine("-- notification " + i + ": " + Flat(notes[i].ToString()) + "  [open notification " + i + "]");
            var ext = Host.ExternalIntents;
            if (ext.Count > 0)
                sb.AppendLine("-- left the app: " + Flat(ext[ext.Count - 1].ToString()));
            foreach (var c in Host.Crashes.Skip(shownCrashes))
                sb.AppendLine("!! the app crashed: " + c.GetType().Name + ": " + Flat(c.Message));
            shownCrashes = Host.Crashes.Count;
            return sb.ToString();
        }

        static int shownCrashes;

        static string Short(string permission) { return permission.StartsWith("android.permission.") ? permission.Substring(19) : permission; }

        static string Flat(string s) { return (s ?? "").Replace("\r", "").Replace("\n", " / ").Trim(); }

        /// <summary>The view tree an overlay shows, or null.</summary>
        public static View OverlayRoot(object o)
        {
            switch (o)
            {
                case AlertDialog ad: return ad.IsShowing ? ad.CustomView : null;
                case Dialog d: return d.IsShowing ? d.Window.DecorView : null;
                case PopupWindow p: return p.ContentView;
                case View v: return v;
                default: return null;
            }
        }

        public static string IdName(View v)
        {
            if (v.Id <= 0) return null;
            try { return v.Resources.GetResourceEntryName(v.Id); }
            catch (Exception) { return null; }
        }

        static bool Shown(View v) { return v.Visibility == ViewStates.Visible; }

        /// <summary>The first visible view whose id name or text is <paramref name="target"/>.</summary>
        public static View Find(View root, string target)
        {
            if (root == null || !Shown(root)) return null;
            if (string.Equals(IdName(root), target, StringComparison.Ordinal)) return root;
            if (root is TextView tv && !(root is EditText) && string.Equals(tv.Text?.Trim(), target, StringComparison.OrdinalIgnoreCase)) return root;
            if (root is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                {
                    var f = Find(g.GetChildAt(i), target);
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
                    Walk(sb, g.GetChildAt(i), depth);
        }

        /// <summary>One line for a view with an id name or text, else null (its children still show).</summary>
        static string Describe(View v)
        {
            var id = IdName(v);
            var sb = new StringBuilder();
            string text = null;
            if (v is TextView tv) text = tv.Text;
            if (id == null && string.IsNullOrEmpty(text)) return null;
            sb.Append(id != null ? "[" + id + "] " : "").Append(v.GetType().Name);
            if (v is CompoundButton cb) sb.Append(cb.Checked ? " [x]" : " [ ]");
            if (!string.IsNullOrEmpty(text)) sb.Append(" \"" + Flat(text) + "\"");
            if (v is EditText et && string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(et.Hint)) sb.Append(" (hint \"" + Flat(et.Hint) + "\")");
            if (v is AdapterView av) sb.Append(" (" + av.Count + " rows)");
            if (!v.Enabled) sb.Append(" (disabled)");
            return sb.ToString();
        }
    }
}
