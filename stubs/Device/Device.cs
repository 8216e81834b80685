// Stand-in for an Android device running the app (the host's part): starts the server stand-ins,
// points the app at them (MONOPOKER_APPINIT_URL), starts the app process on the platform
// stand-in (Android.App.Host), launches the main activity with a launcher intent, pumps the UI
// thread and carries out the person's commands. Program.cs reads them from standard input; the
// tests call the same class in-process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Server;

namespace DeviceHost
{
    public class Device : IDisposable
    {
        public ServerStandIns Servers { get; private set; }
        public string DataDir { get; private set; }
        /// <summary>Seconds a command waits at most for the app to settle (network replies, timers).</summary>
        public double SettleSeconds { get; set; } = 5;
        /// <summary>Lines to show with the next screen (server log, SMS and e-mails the person gets).</summary>
        readonly List<string> notices = new List<string>();
        public bool ShowServerLog { get; set; }

        public Device(string dataDir = null, StandInState state = null)
        {
            DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "monopoker-device-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Servers = new ServerStandIns(state);
        }

        /// <summary>Starts the servers, the app process (its [Application] OnCreate) and the launcher activity.</summary>
        public Device Start(bool withSocket = true)
        {
            Servers.Start(withSocket);
            Servers.Log += l => { if (ShowServerLog) lock (notices) notices.Add(l); };
            Servers.State.MessageSent += m => { lock (notices) notices.Add((m.Channel == "email" ? "e-mail to " : "SMS to ") + m.To + ": " + m.Text); };
            Environment.SetEnvironmentVariable(ServerStandIns.AppInitSetting, Servers.AppInitUrl);
            Host.QuietPeriod = TimeSpan.FromMilliseconds(500);
            Host.Start(Assembly.Load("MonoPoker"), DataDir);
            Host.LaunchMainActivity();
            Settle();
            return this;
        }

        /// <summary>Runs the UI thread until the app is idle (or SettleSeconds have passed).</summary>
        public void Settle(double? seconds = null)
        {
            // idle means two quiet periods in a row with nothing run, so a network reply that
            // takes longer than one quiet period is still waited for
            var until = DateTime.UtcNow.AddSeconds(seconds ?? SettleSeconds);
            int idle = 0;
            while (idle < 2 && DateTime.UtcNow < until)
                idle = Host.Pump(until - DateTime.UtcNow) == 0 ? idle + 1 : 0;
        }

        public string Screen()
        {
            var text = ScreenPrinter.Render();
            lock (notices)
            {
                if (notices.Count > 0)
                {
                    text += string.Join("", notices.Select(n => "** " + n + "\n"));
                    notices.Clear();
                }
            }
            return text;
        }

        /// <summary>Carries out one command line; returns what the person sees next (the screen, or an error line first).</summary>
        public string Run(string line)
        {
            line = (line ?? "").Trim();
            if (line.Length == 0) return Screen();
            var parts = line.Split(new[] { ' ' }, 2);
            var cmd = parts[0].ToLowerInvariant();
            var rest = parts.Length > 1 ? parts[1].Trim() : "";
            string error = null;
            try
            {
                switch (cmd)
                {
                    case "tap": error = Tap(rest); break;
                    case "type":
                        {
                            var p = rest.Split(new[] { ' ' }, 2);
                            error = Type(p[0], p.Length > 1 ? p[1] : "");
                            break;
                        }
                    case "item":
                        {
                            var p = rest.Split(' ');
                            error = p.Length == 2 && int.TryParse(p[1], out int n) ? Item(p[0], n) : "usage: item ID N";
                            break;
                        }
                    case "back": Host.Back(); break;
                    case "push": error = Push(rest); break;
                    case "broadcast": error = Broadcast(rest); break;
                    case "open": error = Open(rest); break;
                    case "screen": break;
                    case "wait":
                        {
                            if (!double.TryParse(rest, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double s)) return "usage: wait SECONDS\n";
                            Host.Wait(TimeSpan.FromSeconds(s));
                            return Screen();
                        }
                    default:
                        return "unknown command: " + cmd + " (tap, type, item, back, push, broadcast, open, screen, wait, quit)\n";
                }
            }
            catch (Exception e)
            {
                error = e.GetType().Name + ": " + e.Message;
            }
            Settle();
            return (error != null ? "!! " + error + "\n" : "") + Screen();
        }

        // ---- commands ----

        /// <summary>Taps a view by id name or by its text; "allow"/"deny" answer a permission prompt.</summary>
        public string Tap(string target)
        {
            if (string.IsNullOrEmpty(target)) return "usage: tap ID";
            var prompt = Host.PendingPermissionRequests.FirstOrDefault();
            if (prompt != null && (target.Equals("allow", StringComparison.OrdinalIgnoreCase) || target.Equals("deny", StringComparison.OrdinalIgnoreCase)))
            {
                bool grant = target.Equals("allow", StringComparison.OrdinalIgnoreCase);
                foreach (var p in prompt.Waiting.ToList())
                    Host.AnswerPermission(p, grant);
                return null;
            }
            if (prompt != null) return "a permission prompt is open: tap allow or tap deny";
            // dialog buttons first (the top overlay takes the touch)
            foreach (var o in Host.Overlays.Reverse())
            {
                if (o is AlertDialog ad && ad.IsShowing)
                {
                    foreach (var which in new[] { DialogInterface.ButtonPositive, DialogInterface.ButtonNegative, DialogInterface.ButtonNeutral })
                    {
                        var b = ad.GetButton(which);
                        if (b != null && b.Visibility == ViewStates.Visible && string.Equals(b.Text?.Trim(), target, StringComparison.OrdinalIgnoreCase))
                        {
                            ad.PerformButton(which);
                            return null;
                        }
                    }
                }
                var root = ScreenPrinter.OverlayRoot(o);
                if (root == null) continue;
                var v = ScreenPrinter.Find(root, target);
                if (v != null) return Click(v);
                if (o is Dialog) return "no '" + target + "' in the dialog on top";
            }
            var activity = Host.ForegroundActivity;
            if (activity == null) return "the app shows no screen";
            var view = ScreenPrinter.Find(activity.Window.DecorView, target);
            return view == null ? "no visible view '" + target + "'" : Click(view);
        }

        static string Click(View v)
        {
            if (!v.Enabled) return "'" + ScreenPrinter.IdName(v) + "' is disabled";
            v.PerformClick();
            return null;
        }

        View FindAnywhere(string target)
        {
            foreach (var o in Host.Overlays.Reverse())
            {
                var root = ScreenPrinter.OverlayRoot(o);
                var v = root == null ? null : ScreenPrinter.Find(root, target);
                if (v != null) return v;
            }
            var a = Host.ForegroundActivity;
            return a == null ? null : ScreenPrinter.Find(a.Window.DecorView, target);
        }

        public string Type(string target, string text)
        {
            var v = FindAnywhere(target);
            if (v == null) return "no visible view '" + target + "'";
            if (!(v is EditText e)) return "'" + target + "' is not a text field";
            if (!e.Enabled) return "'" + target + "' is disabled";
            e.RequestFocus();
            e.Text = text;
            return null;
        }

        public string Item(string target, int n)
        {
            var v = FindAnywhere(target);
            if (v == null) return "no visible view '" + target + "'";
            if (v is Spinner sp)
            {
                sp.SetSelection(n);
                return null;
            }
            if (v is AdapterView av)
            {
                av.PerformItemClick(n);
                return null;
            }
            if (v is ViewGroup g && n >= 0 && n < g.ChildCount)
            {
                // a list laid out as plain children (e.g. a RecyclerView row): tap the row
                g.GetChildAt(n).PerformClick();
                return null;
            }
            return "'" + target + "' has no row " + n;
        }

        public string Push(string rest)
        {
            var p = rest.Split(new[] { ' ' }, 3);
            if (p.Length < 2) return "usage: push socket EVENT JSON | push sfs COMMAND JSON";
            var json = p.Length > 2 ? p[2] : "{}";
            switch (p[0].ToLowerInvariant())
            {
                case "socket":
                    int sent = Servers.PushSocket(p[1], json);
                    return sent == 0 ? "no socket client is connected" : null;
                case "sfs":
                    Servers.PushSfs(p[1], json);
                    return null;
                default:
                    return "usage: push socket EVENT JSON | push sfs COMMAND JSON";
            }
        }

        /// <summary>screen-off, screen-on, call-ringing, call-offhook, call-idle, connectivity, or a raw action.</summary>
        public string Broadcast(string what)
        {
            switch (what.ToLowerInvariant())
            {
                case "screen-off": Host.SetScreen(false); return null;
                case "screen-on": Host.SetScreen(true); return null;
                case "call-ringing":
                case "call-offhook":
                case "call-idle":
                    {
                        var i = new Intent("android.intent.action.PHONE_STATE");
                        i.PutExtra("state", what.Substring(5).ToUpperInvariant() == "OFFHOOK" ? "OFFHOOK" : what.Substring(5).ToUpperInvariant());
                        Host.Broadcast(i);
                        return null;
                    }
                case "connectivity":
                    Host.Broadcast(new Intent("android.net.conn.CONNECTIVITY_CHANGE"));
                    return null;
                default:
                    if (string.IsNullOrEmpty(what)) return "usage: broadcast screen-off|screen-on|call-ringing|call-offhook|call-idle|connectivity|ACTION";
                    Host.Broadcast(new Intent(what));
                    return null;
            }
        }

        /// <summary>"open URI" delivers a VIEW intent (deep link); "open notification N" taps a posted notification.</summary>
        public string Open(string what)
        {
            var p = what.Split(' ');
            if (p.Length == 2 && p[0] == "notification" && int.TryParse(p[1], out int n))
            {
                var list = Host.Notifications;
                if (n < 0 || n >= list.Count) return "no notification " + n;
                Host.TapNotification(list[n]);
                return null;
            }
            if (string.IsNullOrEmpty(what)) return "usage: open URI | open notification N";
            Host.Launch(new Intent(Intent.ActionView, Android.Net.Uri.Parse(what)));
            return null;
        }

        public void Dispose()
        {
            Servers?.Stop();
        }
    }
}
