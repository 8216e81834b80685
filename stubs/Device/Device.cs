// Stand-in for an Android device running the app (the host's part): starts the server stand-ins,
// points the app at them (MONOPOKER_APPINIT_URL), starts the app process on the platform
// stand-in (Android.App.Host: the [Application] class and its OnCreate), launches the
// [Activity(MainLauncher = true)] with a launcher intent, pumps the UI thread and carries out the
// person's commands. Program.cs reads them from standard input; the tests call the same class
// in-process (DeviceProcess gives each test a fresh app process).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using Server;

namespace DeviceHost
{
    public partial class Device : IDisposable
    {
        public const string Usage =
            "commands: tap ID|TEXT | type ID TEXT | item ID N | back | push socket EVENT JSON | push sfs COMMAND JSON\n" +
            "          broadcast screen-off|screen-on|call-ringing|call-offhook|call-idle|network-off|network-on|ACTION\n" +
            "          open URI | open notification N | screen | wait SECONDS | quit\n" +
            "          broadcast network-wifi|network-mobile | drop sfs (the game server loses the connection)\n" +
            "          sdk calls [WORD] | sdk push-received|push-shown|push-clicked|push-dismissed JSON | sdk push-action ID JSON\n" +
            "          sdk inapp-prepared|inapp-shown|inapp-dismissed JSON | sdk inapp-clicked ID JSON | sdk conversion|app-open|conversion-fail JSON\n" +
            "          pick FILE | pick (the system's document picker returns FILE / is closed)\n" +
            "          page WEBVIEW-ID NAME.METHOD [ARG] (the web page calls the app's script interface)\n" +
            "          office kyc USER pan|kyc|selfie verified|rejected (the back office decides a KYC step)\n" +
            "          camera shoot|cancel (the system camera takes a photo / is closed) | submit WEBVIEW-ID (the page posts its form)\n" +
            "          home (the home key) | grant PERMISSION (in the system settings) | date YYYY-MM-DD (on the date picker)\n" +
            "          location LAT LON [STATE] (a GPS fix; the geocoder places it in STATE)\n" +
            "          ime ID done|next|go|send|search (the keyboard's action key) | seek ID N (drags a seek bar to N)\n" +
            "          (ID#N: the N-th shown view with that id, from 1, e.g. tap seat#3)\n" +
            "          (a dialog: tap BUTTON-LABEL or tap positive|negative|neutral, item dialog N; a permission prompt: tap allow | tap deny)\n";

        public ServerStandIns Servers { get; private set; }
        public string DataDir { get; private set; }
        /// <summary>Seconds a command waits at most for the app to settle (network replies, timers).</summary>
        public double SettleSeconds { get; set; } = 3;
        /// <summary>Show the server stand-ins' request log with the screen.</summary>
        public bool ShowServerLog { get; set; }
        /// <summary>The state the stand-in's address lookup places this device in (null: the stand-in's default).</summary>
        public string State { get; set; }
        /// <summary>The newest and the oldest allowed app versions the version check answers with (null: the stand-in's own).</summary>
        public string LatestVersion { get; set; }
        public string MinVersion { get; set; }
        /// <summary>Start the socket.io push server (needs node).</summary>
        public bool WithSocket { get; set; } = true;

        /// <summary>Lines to show with the next screen (errors, server log, SMS and e-mails the person gets).</summary>
        readonly List<string> notices = new List<string>();
        /// <summary>Toasts and snackbars that appeared since the last screen (they may be gone by the time it prints).</summary>
        readonly List<object> flashes = new List<object>();
        bool started;
        int shownLog;

        public Device(string dataDir = null, StandInState state = null)
        {
            DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "monopoker-device-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Servers = new ServerStandIns(state);
        }

        /// <summary>A device set up from the program's options: --data DIR, --state NAME, --latest VERSION, --min VERSION, --log, --no-socket.</summary>
        public static Device FromArgs(string[] args)
        {
            string dataDir = null, state = null, latest = null, min = null;
            bool log = false, socket = true;
            for (int i = 0; i < (args ?? new string[0]).Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length) dataDir = args[++i];
                else if (args[i] == "--state" && i + 1 < args.Length) state = args[++i];
                else if (args[i] == "--latest" && i + 1 < args.Length) latest = args[++i];
                else if (args[i] == "--min" && i + 1 < args.Length) min = args[++i];
                else if (args[i] == "--log") log = true;
                else if (args[i] == "--no-socket") socket = false;
                else throw new ArgumentException("unknown option " + args[i] + " (options: --data DIR, --state NAME, --latest VERSION, --min VERSION, --log, --no-socket)");
            }
            return new Device(dataDir) { State = state, LatestVersion = latest, MinVersion = min, ShowServerLog = log, WithSocket = socket };
        }

        /// <summary>Starts the servers, the app process (its [Application] OnCreate) and the launcher activity; returns the first screen.</summary>
        public string Start(Assembly app = null)
        {
            if (started) throw new InvalidOperationException("the device is already on");
            started = true;
            if (State != null)
                lock (Servers.State.Sync)
                    Servers.State.AddressStates["127.0.0.1"] = State;
            lock (Servers.State.Sync)
            {
                Servers.State.LatestVersion = LatestVersion ?? Servers.State.LatestVersion;
                Servers.State.MinVersion = MinVersion ?? Servers.State.MinVersion;
            }
            try
            {
                Servers.Start(WithSocket);
            }
            catch (Exception e) when (WithSocket && Servers.Rest != null)
            {
                // the REST and SmartFox stand-ins are up; only the push server (node) is missing
                Notice("!! the socket.io stand-in did not start (" + e.Message + "): push socket is off");
            }
            Servers.Log += l => { if (ShowServerLog) Notice(l); };
            Servers.State.MessageSent += m => Notice((m.Channel == "email" ? "e-mail to " : "SMS to ") + m.To + ": " + m.Text);
            // an SMS reaches this phone's inbox a second later (the carrier's delivery), and the app
            // as SMS_RECEIVED while it holds RECEIVE_SMS
            Servers.State.MessageSent += m =>
            {
                if (m.Channel != "email")
                    new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(() => Host.Broadcast(DeviceState.ReceiveSms("VM-TALROD", m.Text)), 1000);
            };
            Environment.SetEnvironmentVariable(ServerStandIns.AppInitSetting, Servers.AppInitUrl);
            // The stand-ins are the device's whole network: a request to any other host (the code's
            // internet check names one) goes to a closed local port and fails.
            System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:9", true, new[] { @"127\.0\.0\.1", "localhost" });
            Host.QuietPeriod = TimeSpan.FromMilliseconds(500);
            Host.Changed += NoteFlashes;
            Host.ProcessKilled += () => Notice("the app ended its process");
            try
            {
                // the app loads beside this device's copy of the platform stand-in (DeviceProcess gives each its own)
                app = app ?? System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Host).Assembly).LoadFromAssemblyName(new AssemblyName("MonoPoker"));
                Host.Start(app, DataDir);
                Host.LaunchMainActivity();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Notice("!! the app did not start: " + e.GetType().Name + ": " + e.Message);
            }
            Settle();
            return Screen();
        }

        void Notice(string line)
        {
            lock (notices) notices.Add(line);
        }

        void NoteFlashes()
        {
            foreach (var o in Host.Overlays)
                if (o is Toast || o is Android.Support.Design.Widget.Snackbar)
                    lock (flashes)
                        if (!flashes.Contains(o)) flashes.Add(o);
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

        /// <summary>What the person sees now.</summary>
        public string Screen()
        {
            object[] gone;
            lock (flashes)
            {
                var showing = Host.Overlays;
                gone = flashes.Where(f => !showing.Contains(f)).ToArray();
                flashes.Clear();
            }
            var text = ScreenPrinter.Render(gone);
            // the sounds the device played since the last screen (the platform logs each start)
            var logLines = Host.LogLines;
            foreach (var l in logLines.Skip(Math.Min(shownLog, logLines.Count)))
                if (l.StartsWith("media: playing "))
                    text += "-- sound: " + l.Substring(15) + "\n";
            shownLog = logLines.Count;
            lock (notices)
            {
                if (notices.Count > 0)
                {
                    text += string.Join("", notices.Select(n => (n.StartsWith("!!") ? "" : "** ") + n + "\n"));
                    notices.Clear();
                }
            }
            return text;
        }

        /// <summary>Carries out one command line; returns what the person sees next (the screen, an error line first).</summary>
        public string Command(string line)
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
                    case "ime":
                        {
                            var p = rest.Split(' ');
                            error = p.Length == 2 ? Ime(p[0], p[1]) : "usage: ime ID done|next|go|send|search";
                            break;
                        }
                    case "seek":
                        {
                            var p = rest.Split(' ');
                            error = p.Length == 2 && int.TryParse(p[1], out int n) ? Seek(p[0], n) : "usage: seek ID N";
                            break;
                        }
                    case "back": error = Back(); break;
                    case "push": error = Push(rest); break;
                    case "broadcast": error = Broadcast(rest); break;
                    case "open": error = Open(rest); break;
                    case "sdk": error = Sdk(rest); break;
                    case "page": error = Page(rest); break;
                    case "pick": error = Pick(rest); break;
                    case "camera": error = Camera(rest); break;
                    case "submit": error = Submit(rest); break;
                    case "office": error = Office(rest); break;
                    case "grant": error = Grant(rest); break;
                    case "location": error = Location(rest); break;
                    case "date": error = PickDate(rest); break;
                    case "home": error = Home(); break;
                    case "drop":
                        if (rest != "sfs") return "usage: drop sfs\n";
                        Servers.SmartFox.DropConnections();
                        break;
                    case "screen": break;
                    case "wait":
                        {
                            if (!double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out double s) || s < 0) return "usage: wait SECONDS\n";
                            Host.Wait(TimeSpan.FromSeconds(s));
                            return Screen();
                        }
                    case "help": return Usage;
                    default:
                        return "unknown command: " + cmd + "\n" + Usage;
                }
            }
            catch (Exception e)
            {
                error = e.GetType().Name + ": " + e.Message;
            }
            Settle();
            return (error != null ? "!! " + error + "\n" : "") + Screen();
        }

        // ---- commands (each returns an error for the person, or null) ----

        /// <summary>"page ID NAME.METHOD [ARG]": the page shown in web view ID (a person's tap in it) calls the interface the app added under NAME.</summary>
        public string Page(string rest)
        {
            var p = rest.Split(new[] { ' ' }, 3);
            int dot = p.Length >= 2 ? p[1].IndexOf('.') : -1;
            if (dot <= 0) return "usage: page WEBVIEW-ID NAME.METHOD [ARG]";
            if (!(FindAnywhere(p[0]) is Android.Webkit.WebView web)) return "no visible web view '" + p[0] + "'";
            var args = p.Length > 2 ? new object[] { p[2] } : new object[0];
            web.CallJavascriptInterface(p[1].Substring(0, dot), p[1].Substring(dot + 1), args);
            return null;
        }

        /// <summary>"pick FILE": the person picks FILE in the system's document picker the app opened ("pick" alone: closes it).</summary>
        public string Pick(string path)
        {
            var top = Host.TopExternal;
            if (top == null || top.Intent.Action != Intent.ActionOpenDocument) return "no document picker is open";
            if (string.IsNullOrEmpty(path))
            {
                Host.AnswerExternal(top, Result.Canceled, null);
                return null;
            }
            if (!File.Exists(path)) return "no file " + path;
            Host.AnswerExternal(top, Result.Ok, new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(path))));
            return null;
        }

        /// <summary>"office kyc USER STEP verified|rejected": the back office's verdict on an uploaded KYC step.</summary>
        public string Office(string rest)
        {
            var p = rest.Split(' ');
            if (p.Length != 4 || p[0] != "kyc" || (p[3] != "verified" && p[3] != "rejected")) return "usage: office kyc USER pan|kyc|selfie verified|rejected";
            Account a;
            lock (Servers.State.Sync) a = Servers.State.Find(p[1]);
            if (a == null) return "no account " + p[1];
            return Servers.Api.DecideKyc(a.UserId, p[2], p[3] == "verified") ? null : "nothing of " + p[1] + " is waiting for a " + p[2] + " decision";
        }

        /// <summary>Taps a view by id name or by its text; on a dialog a button label or positive|negative|neutral; "allow"/"deny" answer a permission prompt.</summary>
        public string Tap(string target)
        {
            if (string.IsNullOrEmpty(target)) return "usage: tap ID";
            var prompt = Host.PendingPermissionRequests.FirstOrDefault();
            if (prompt != null)
            {
                // the system's prompt is on top of everything and takes every touch
                bool allow = target.Equals("allow", StringComparison.OrdinalIgnoreCase);
                if (!allow && !target.Equals("deny", StringComparison.OrdinalIgnoreCase))
                    return "a permission prompt is open: tap allow or tap deny";
                Answer(prompt, allow);
                return null;
            }
            foreach (var o in Host.Overlays.Reverse())
            {
                if (o is AlertDialog ad && ad.IsShowing)
                {
                    int which = DialogButton(ad, target);
                    if (which != 0)
                        return ad.PerformButton(which) ? null : "the dialog's " + target + " button did nothing";
                }
                var root = ScreenPrinter.OverlayRoot(o);
                var v = root == null ? null : ScreenPrinter.Find(root, target);
                if (v != null) return Click(v);
                if (o is Dialog d && d.IsShowing) return "no '" + target + "' in the dialog on top";
            }
            var activity = Host.ForegroundActivity;
            if (activity == null || Host.Background) return "the app shows no screen";
            var view = ScreenPrinter.Find(activity.Window.DecorView, target);
            return view == null ? "no visible view '" + target + "'" : Click(view);
        }

        static void Answer(Host.PermissionRequest prompt, bool allow)
        {
            foreach (var p in prompt.Waiting.ToList())
                Host.AnswerPermission(p, allow);
        }

        /// <summary>DialogInterface.ButtonPositive/Negative/Neutral for a label or a button name, else 0.</summary>
        static int DialogButton(AlertDialog ad, string target)
        {
            switch (target.ToLowerInvariant())
            {
                case "positive": return DialogInterface.ButtonPositive;
                case "negative": return DialogInterface.ButtonNegative;
                case "neutral": return DialogInterface.ButtonNeutral;
            }
            foreach (var which in new[] { DialogInterface.ButtonPositive, DialogInterface.ButtonNegative, DialogInterface.ButtonNeutral })
            {
                var b = ad.GetButton(which);
                if (b != null && b.Visibility == ViewStates.Visible && string.Equals(b.Text?.Trim(), target, StringComparison.OrdinalIgnoreCase))
                    return which;
            }
            return 0;
        }

        static string Click(View v)
        {
            // a touch on a view that takes no clicks goes to the nearest ancestor that does, as on a device
            for (var up = v; up != null && !(up is AdapterView); up = up.Parent as View)
                if (up.Clickable || up.HasOnClickListeners) { v = up; break; }
            if (!v.Enabled) return "'" + (ScreenPrinter.IdName(v) ?? v.GetType().Name) + "' is disabled";
            v.PerformClick();
            return null;
        }

        /// <summary>The top overlay's view first, then the foreground activity's.</summary>
        View FindAnywhere(string target)
        {
            foreach (var o in Host.Overlays.Reverse())
            {
                var root = ScreenPrinter.OverlayRoot(o);
                var v = root == null ? null : ScreenPrinter.Find(root, target);
                if (v != null) return v;
                if (o is Dialog d && d.IsShowing) return null;
            }
            var a = Host.ForegroundActivity;
            return a == null || Host.Background ? null : ScreenPrinter.Find(a.Window.DecorView, target);
        }

        public string Type(string target, string text)
        {
            if (Host.PendingPermissionRequests.Count > 0) return "a permission prompt is open: tap allow or tap deny";
            var v = FindAnywhere(target);
            if (v == null) return "no visible view '" + target + "'";
            if (!(v is EditText e)) return "'" + target + "' is not a text field";
            if (!e.Enabled) return "'" + target + "' is disabled";
            e.RequestFocus();
            e.Text = text;
            e.SetSelection(e.Text?.Length ?? 0);
            return null;
        }

        /// <summary>"ime ID ACTION": the keyboard's action key (done, next, go, send, search) on text field ID.</summary>
        public string Ime(string target, string action)
        {
            if (Host.PendingPermissionRequests.Count > 0) return "a permission prompt is open: tap allow or tap deny";
            if (!Enum.TryParse(action, true, out Android.Views.InputMethods.ImeAction code) || !Enum.IsDefined(typeof(Android.Views.InputMethods.ImeAction), code))
                return "usage: ime ID done|next|go|send|search";
            var v = FindAnywhere(target);
            if (v == null) return "no visible view '" + target + "'";
            if (!(v is EditText e)) return "'" + target + "' is not a text field";
            if (!e.Enabled) return "'" + target + "' is disabled";
            e.RequestFocus();
            e.OnEditorAction(code);
            return null;
        }

        /// <summary>"seek ID N": drags the seek bar's thumb to N.</summary>
        public string Seek(string target, int progress)
        {
            if (Host.PendingPermissionRequests.Count > 0) return "a permission prompt is open: tap allow or tap deny";
            var v = FindAnywhere(target);
            if (v == null) return "no visible view '" + target + "'";
            if (!(v is SeekBar bar)) return "'" + target + "' is not a seek bar";
            if (!bar.Enabled) return "'" + target + "' is disabled";
            bar.Drag(progress);
            return null;
        }

        /// <summary>Picks row N of a list or spinner ("item dialog N": of the list in the dialog on top).</summary>
        public string Item(string target, int n)
        {
            if (Host.PendingPermissionRequests.Count > 0) return "a permission prompt is open: tap allow or tap deny";
            if (target == "dialog")
            {
                var ad = Host.Overlays.Reverse().OfType<AlertDialog>().FirstOrDefault(d => d.IsShowing);
                if (ad == null || ad.Items == null) return "no dialog with a list is open";
                return ad.PerformItem(n) ? null : "the dialog's list has no row " + n;
            }
            var v = FindAnywhere(target);
            if (v == null) return "no visible view '" + target + "'";
            if (!v.Enabled) return "'" + target + "' is disabled";
            if (v is AdapterView av)
            {
                if (n < 0 || n >= av.Count) return "'" + target + "' has " + av.Count + " rows";
                if (v is Spinner sp) sp.SetSelection(n);
                else av.PerformItemClick(n);
                return null;
            }
            if (v is Android.Support.V7.Widget.RecyclerView rv)
                return rv.PerformItemClick(n) ? null : "'" + target + "' shows no row " + n;
            if (v is ViewGroup g && n >= 0 && n < g.ChildCount)
            {
                // a list laid out as plain children (a RecyclerView's rows): tap the row
                g.GetChildAt(n).PerformClick();
                return null;
            }
            return "'" + target + "' has no row " + n;
        }

        /// <summary>The back key; on a permission prompt it refuses, as on a device.</summary>
        public string Back()
        {
            var prompt = Host.PendingPermissionRequests.FirstOrDefault();
            if (prompt != null)
                Answer(prompt, false);
            else
                Host.Back();
            return null;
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

        /// <summary>screen-off, screen-on, call-ringing, call-offhook, call-idle, network-off, network-on, connectivity, or a raw action.</summary>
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
                        var state = what.Substring(5).ToUpperInvariant();
                        DeviceState.CallState = state == "RINGING" ? Android.Telephony.CallState.Ringing
                            : state == "OFFHOOK" ? Android.Telephony.CallState.Offhook : Android.Telephony.CallState.Idle;
                        var i = new Intent(Android.Telephony.TelephonyManager.ActionPhoneStateChanged);
                        i.PutExtra(Android.Telephony.TelephonyManager.ExtraState, state);
                        Host.Broadcast(i);
                        return null;
                    }
                case "network-off":
                case "network-on":
                    DeviceState.NetworkConnected = what.ToLowerInvariant() == "network-on";
                    Host.Broadcast(new Intent(Android.Net.ConnectivityManager.ConnectivityAction));
                    return null;
                case "connectivity":
                    Host.Broadcast(new Intent(Android.Net.ConnectivityManager.ConnectivityAction));
                    return null;
                case "network-wifi":
                case "network-mobile":
                    DeviceState.NetworkConnected = true;
                    DeviceState.NetworkTypeName = what.Substring(8).ToUpperInvariant();
                    Host.Broadcast(new Intent(Android.Net.ConnectivityManager.ConnectivityAction));
                    return null;
                case "":
                    return "usage: broadcast screen-off|screen-on|call-ringing|call-offhook|call-idle|network-off|network-on|connectivity|ACTION";
                default:
                    Host.Broadcast(new Intent(what));
                    return null;
            }
        }

        /// <summary>"open URI" delivers a VIEW intent (a deep link); "open notification N" taps a posted notification.</summary>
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

        /// <summary>
        /// "sdk calls [WORD]" lists the calls the app made to the analytics SDKs and to the bindings'
        /// absent Java SDKs (those containing WORD); the others have the SDKs call back the app as
        /// they would on a push, an in-app message or attribution data (JSON: the payload).
        /// </summary>
        public string Sdk(string rest)
        {
            var p = rest.Split(new[] { ' ' }, 2);
            var what = p[0].ToLowerInvariant();
            var arg = p.Length > 1 ? p[1].Trim() : "";
            if (what == "calls")
            {
                foreach (var c in Libraries.AnalyticsCalls.Snapshot().Select(c => c.ToString()).Concat(Java.Interop.JavaSdkCalls.Snapshot().Select(c => c.ToString())))
                    if (arg.Length == 0 || c.Contains(arg))
                        Notice("call " + c);
                return null;
            }
            string id = null;
            if (what == "push-action" || what == "inapp-clicked")
            {
                var q = arg.Split(new[] { ' ' }, 2);
                id = q[0];
                arg = q.Length > 1 ? q[1] : "{}";
            }
            if (arg.Length == 0) arg = "{}";
            var context = Host.Application;
            if (what.StartsWith("push-"))
            {
                var cb = Registered<Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks>("registerPushNotificationCallback");
                if (cb == null) return "the app registered no push callbacks";
                var data = PushData(arg, context);
                Host.Post(() =>
                {
                    switch (what)
                    {
                        case "push-received": cb.OnPushNotificationReceived(context, data); break;
                        case "push-shown": cb.OnPushNotificationShown(context, data); break;
                        case "push-clicked": cb.OnPushNotificationClicked(context, data); break;
                        case "push-dismissed": cb.OnPushNotificationDismissed(context, data); break;
                        case "push-action": cb.OnPushNotificationActionClicked(context, data, id); break;
                    }
                });
                return null;
            }
            if (what.StartsWith("inapp-"))
            {
                var cb = Registered<Com.Prideno.Sdk.Android.Callbacks.IInAppNotificationCallbacks>("registerInAppNotificationCallback");
                if (cb == null) return "the app registered no in-app callbacks";
                var data = new Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData(new Org.Json.JSONObject(arg));
                Host.Post(() =>
                {
                    switch (what)
                    {
                        case "inapp-prepared": cb.OnInAppNotificationPrepared(context, data); break;
                        case "inapp-shown": cb.OnInAppNotificationShown(context, data); break;
                        case "inapp-clicked": cb.OnInAppNotificationClicked(context, data, id); break;
                        case "inapp-dismissed": cb.OnInAppNotificationDismissed(context, data); break;
                    }
                });
                return null;
            }
            if (what == "conversion" || what == "app-open" || what == "conversion-fail")
            {
                var cb = Libraries.AnalyticsCalls.Snapshot().LastOrDefault(c => c.Library == "AppsFlyer" && c.Member == "RegisterConversionListener")?.Arguments.OfType<Com.Appsflyer.IAppsFlyerConversionListener>().FirstOrDefault();
                if (cb == null) return "the app registered no conversion listener";
                var json = Newtonsoft.Json.Linq.JObject.Parse(arg);
                Host.Post(() =>
                {
                    if (what == "conversion")
                        cb.OnConversionDataSuccess(json.Properties().ToDictionary(x => x.Name, x => (Java.Lang.Object)new Java.Lang.String(x.Value.ToString())));
                    else if (what == "app-open")
                        cb.OnAppOpenAttribution(json.Properties().ToDictionary(x => x.Name, x => x.Value.ToString()));
                    else
                        cb.OnConversionDataFail(arg);
                });
                return null;
            }
            return "usage: sdk calls [WORD] | sdk push-received|push-shown|push-clicked|push-dismissed JSON | sdk push-action ID JSON | sdk inapp-prepared|inapp-shown|inapp-dismissed JSON | sdk inapp-clicked ID JSON | sdk conversion|app-open|conversion-fail JSON";
        }

        /// <summary>The callback object the app last handed to the Java SDK's <paramref name="method"/>.</summary>
        static T Registered<T>(string method) where T : class =>
            Java.Interop.JavaSdkCalls.Last(method)?.Arguments.OfType<T>().FirstOrDefault();

        public void Dispose()
        {
            Host.Changed -= NoteFlashes;
            Servers?.Stop();
        }
    }
}
