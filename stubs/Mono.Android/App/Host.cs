// Stand-in for the Android system side of an app process (what ActivityThread, the activity manager,
// the package manager's permission grants and the notification shade do on a device). It has no
// counterpart in Mono.Android's API: the device stand-in (stubs/Device) and the tests drive the app
// through it: start, launch, pump the UI thread, back, overlays, broadcasts, permission answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
	public static class Host
	{
		static readonly object gate = new object ();
		static readonly List<Activity> stack = new List<Activity> ();
		static readonly List<object> overlays = new List<object> ();
		static readonly List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(Context, BroadcastReceiver, IntentFilter)> ();
		static readonly List<PermissionRequest> permissionRequests = new List<PermissionRequest> ();
		static readonly HashSet<string> granted = new HashSet<string> ();
		static readonly HashSet<string> deniedOnce = new HashSet<string> ();
		static readonly List<ExternalLaunch> external = new List<ExternalLaunch> ();
		static readonly List<PostedNotification> notifications = new List<PostedNotification> ();
		static readonly List<Exception> crashes = new List<Exception> ();
		static readonly List<string> log = new List<string> ();

		/// <summary>The app assembly given to Start.</summary>
		public static Assembly AppAssembly { get; private set; }

		/// <summary>The app's private data dir (files, cache, shared_prefs, databases).</summary>
		public static string DataDir { get; private set; } = Path.Combine (Path.GetTempPath (), "android-standin");

		/// <summary>The device's shared storage (sdcard), inside the data dir.</summary>
		public static string ExternalStoragePath => Path.Combine (DataDir, "sdcard");

		/// <summary>The manifest package name (from the app's embedded AndroidManifest.xml, else the assembly name).</summary>
		public static string PackageName { get; set; } = "app";

		public static string VersionName { get; set; } = "1.0";

		public static int VersionCode { get; set; } = 1;

		public static Application Application { get; private set; }

		/// <summary>How long Pump waits for more work once the queue is idle.</summary>
		public static TimeSpan QuietPeriod { get; set; } = TimeSpan.FromMilliseconds (300);

		/// <summary>Screen state (the power button): change with SetScreen.</summary>
		public static bool ScreenOn { get; private set; } = true;

		internal static Context FallbackContext { get; } = new Context ();

		/// <summary>Raised (on the UI thread) whenever an overlay is shown or removed, an activity starts or finishes.</summary>
		public static event Action Changed;

		/// <summary>Starts the app process: binds the UI thread to the caller, creates the [Application] class and calls its OnCreate.</summary>
		public static void Start (Assembly app, string dataDir)
		{
			AppAssembly = app ?? throw new ArgumentNullException (nameof (app));
			// A fresh process: nothing of an earlier Start survives (tests start the app many times in one process).
			Looper.MainLooper.Clear ();
			lock (gate) {
				stack.Clear ();
				overlays.Clear ();
				receivers.Clear ();
				external.Clear ();
				notifications.Clear ();
				crashes.Clear ();
				log.Clear ();
			}
			lock (services)
				services.Clear ();
			Android.Support.V4.Content.LocalBroadcastManager.Reset ();
			DownloadManager.Instance.Reset ();
			ClipboardManager.Instance.ClearPrimaryClip ();
			Killed = false;
			Background = false;
			ScreenOn = true;
			DataDir = Path.GetFullPath (dataDir);
			Directory.CreateDirectory (DataDir);
			Directory.CreateDirectory (ExternalStoragePath);
			// the shared storage's standard folders, as a device has them
			foreach (var d in new [] { "Pictures", "Download", "DCIM", "Documents" })
				Directory.CreateDirectory (Path.Combine (ExternalStoragePath, d));
			SharedPreferences.Forget ();
			LoadPermissions ();
			ReadManifest (app);
			Android.Content.Res.Resources.AppAssembly = app;
			Looper.BindUiThread ();
			var appType = app.GetTypes ().FirstOrDefault (t => typeof (Application).IsAssignableFrom (t) && !t.IsAbstract && t.GetCustomAttribute<ApplicationAttribute> () != null)
				?? app.GetTypes ().FirstOrDefault (t => typeof (Application).IsAssignableFrom (t) && !t.IsAbstract);
			Application = appType != null ? (Application) Create (appType) : new Application ();
			Application.AttachBase (FallbackContext);
			RegisterManifestReceivers ();
			try {
				Application.OnCreate ();
			} catch (Exception e) {
				// As for a callback from Java on a device: AndroidEnvironment.UnhandledExceptionRaiser
				// first; unhandled, it is a crash (see Crashes).
				ReportCrash (e);
			}
		}

		/// <summary>Reads package, versionName and versionCode from the app's AndroidManifest.xml: an embedded resource, else a file next to the assembly. Without one, the assembly name is the package.</summary>
		static void ReadManifest (Assembly app)
		{
			declaredPermissions = null;
			var name = app.GetManifestResourceNames ().FirstOrDefault (n => n.EndsWith ("AndroidManifest.xml", StringComparison.OrdinalIgnoreCase));
			Stream stream = null;
			if (name != null)
				stream = app.GetManifestResourceStream (name);
			else if (!string.IsNullOrEmpty (app.Location) && File.Exists (Path.Combine (Path.GetDirectoryName (app.Location), "AndroidManifest.xml")))
				stream = File.OpenRead (Path.Combine (Path.GetDirectoryName (app.Location), "AndroidManifest.xml"));
			if (stream == null) {
				if (PackageName == "app")
					PackageName = app.GetName ().Name;
				return;
			}
			using (var s = stream) {
				var doc = System.Xml.Linq.XDocument.Load (s);
				var root = doc.Root;
				System.Xml.Linq.XNamespace android = "http://schemas.android.com/apk/res/android";
				PackageName = (string) root.Attribute ("package") ?? PackageName;
				VersionName = (string) root.Attribute (android + "versionName") ?? VersionName;
				if (int.TryParse ((string) root.Attribute (android + "versionCode"), out var vc))
					VersionCode = vc;
				declaredPermissions = new HashSet<string> (root.Elements ("uses-permission").Select (e => (string) e.Attribute (android + "name")).Where (n => n != null));
			}
		}

		// The manifest's <uses-permission> names (null when no manifest was found: then every permission counts as declared).
		static HashSet<string> declaredPermissions;

		static bool Declared (string permission) => declaredPermissions == null || declaredPermissions.Contains (permission);

		static object Create (Type t)
		{
			var ctor = t.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (ctor != null)
				return ctor.Invoke (null);
			ctor = t.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (IntPtr), typeof (Android.Runtime.JniHandleOwnership) }, null);
			if (ctor != null)
				return ctor.Invoke (new object [] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer });
			throw new MissingMethodException (t.FullName + " has no default constructor");
		}

		// ---------------------------------------------------------------- UI thread

		/// <summary>Runs queued UI-thread work and due timers on the calling thread until idle (nothing due and nothing new for QuietPeriod) or until <paramref name="max"/> has passed. Returns the number of items run.</summary>
		public static int Pump (TimeSpan max) => Looper.MainLooper.Pump (max, QuietPeriod);

		/// <summary>Runs UI-thread work for the whole of <paramref name="duration"/> (timers keep firing).</summary>
		public static int Wait (TimeSpan duration) => Looper.MainLooper.Pump (duration, duration);

		/// <summary>Queues work on the UI thread.</summary>
		public static void Post (Action action) => Looper.MainLooper.Enqueue (action, 0, null);

		/// <summary>Exceptions thrown by UI-thread work and callbacks that no UnhandledExceptionRaiser handler marked handled (on a device the app would have crashed).</summary>
		public static IReadOnlyList<Exception> Crashes {
			get { lock (gate) return crashes.ToArray (); }
		}

		internal static void ReportCrash (Exception e)
		{
			if (e is TargetInvocationException tie && tie.InnerException != null)
				e = tie.InnerException;
			try {
				if (Android.Runtime.AndroidEnvironment.Raise (e))
					return;
			} catch (Exception inner) {
				e = new AggregateException (e, inner);
			}
			lock (gate)
				crashes.Add (e);
			Console.Error.WriteLine ("FATAL EXCEPTION on the UI thread: " + e);
		}

		/// <summary>Lines the platform logged (downloads, external intents, ...).</summary>
		public static IReadOnlyList<string> LogLines {
			get { lock (gate) return log.ToArray (); }
		}

		internal static void Log (string line)
		{
			lock (gate)
				log.Add (line);
		}

		static void RaiseChanged () => Changed?.Invoke ();

		// ---------------------------------------------------------------- activities

		/// <summary>The activity stack, bottom first.</summary>
		public static IReadOnlyList<Activity> Activities {
			get { lock (gate) return stack.ToArray (); }
		}

		/// <summary>The top activity (resumed or about to be), or null when the app has no screen.</summary>
		public static Activity ForegroundActivity {
			get { lock (gate) return stack.LastOrDefault (a => !a.IsFinishing) ?? stack.LastOrDefault (); }
		}

		/// <summary>A singleInstance activity is alone in a task of its own; the others share the app's task, whose root is its lowest activity.</summary>
		internal static bool IsRoot (Activity a)
		{
			if (ModeOf (a.GetType ()) == LaunchMode.SingleInstance)
				return true;
			lock (gate)
				return stack.FirstOrDefault (x => ModeOf (x.GetType ()) != LaunchMode.SingleInstance) == a;
		}

		static LaunchMode ModeOf (Type t) => t.GetCustomAttribute<ActivityAttribute> ()?.LaunchMode ?? LaunchMode.Multiple;

		/// <summary>Launches the [Activity(MainLauncher = true)] with a launcher intent (queued; Pump runs it).</summary>
		public static void LaunchMainActivity ()
		{
			// The launcher icon on a running task brings that task back as it was.
			if (Activities.Count > 0) {
				Post (() => {
					Background = false;
					lock (gate)
						foreach (var e in external)
							e.Closed = true;
					var top = ForegroundActivity;
					if (top != null && !top.IsResumedState && ScreenOn)
						Resume (top, true);
					RaiseChanged ();
				});
				return;
			}
			var t = ActivityTypes ().FirstOrDefault (x => x.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true)
				?? throw new InvalidOperationException ("no [Activity(MainLauncher = true)] in " + AppAssembly?.GetName ().Name);
			var intent = new Intent (Intent.ActionMain);
			intent.AddCategory (Intent.CategoryLauncher);
			intent.SetComponent (new ComponentName (PackageName, t.FullName));
			intent.AddFlags (ActivityFlags.NewTask);
			Launch (intent);
		}

		/// <summary>Delivers an intent from outside the app (launcher, deep link, notification tap), as the system would.</summary>
		public static void Launch (Intent intent)
		{
			intent.AddFlags (ActivityFlags.NewTask);
			Background = false;
			// The app comes to the front over any outside screen it had opened.
			lock (gate)
				foreach (var e in external)
					e.Closed = true;
			StartActivity (Application ?? FallbackContext, intent, -1, null);
		}

		static IEnumerable<Type> ActivityTypes () => AppAssembly == null ? Enumerable.Empty<Type> () : AppAssembly.GetTypes ().Where (t => typeof (Activity).IsAssignableFrom (t) && !t.IsAbstract);

		static Type ResolveType (ComponentName c)
		{
			if (c == null)
				return null;
			if (c.Type != null)
				return c.Type;
			var name = c.ClassName;
			if (name != null && name.StartsWith ("."))
				name = c.PackageName + name;
			var all = AppAssembly?.GetTypes () ?? new Type [0];
			return all.FirstOrDefault (t => t.FullName == name)
				?? all.FirstOrDefault (t => t.GetCustomAttribute<ActivityAttribute> ()?.Name == name)
				?? all.FirstOrDefault (t => t.GetCustomAttribute<BroadcastReceiverAttribute> ()?.Name == name)
				?? all.FirstOrDefault (t => t.GetCustomAttribute<Android.Runtime.RegisterAttribute> ()?.Name?.Replace ('/', '.') == name);
		}

		static bool Matches (IntentFilterAttribute f, Intent intent)
		{
			if (intent.Action == null || f.Actions == null || !f.Actions.Contains (intent.Action))
				return false;
			var cats = f.Categories ?? new string [0];
			if (intent.Categories != null && intent.Categories.Any (c => !cats.Contains (c)))
				return false;
			bool filterHasData = f.DataScheme != null || f.DataHost != null || f.DataSchemes != null || f.DataMimeType != null;
			var data = intent.Data;
			if (data == null)
				return !filterHasData || f.DataMimeType != null && intent.Type != null;
			if (!filterHasData)
				return false;
			if (f.DataScheme != null && !string.Equals (f.DataScheme, data.Scheme, StringComparison.OrdinalIgnoreCase))
				return false;
			if (f.DataSchemes != null && !f.DataSchemes.Contains (data.Scheme))
				return false;
			if (f.DataHost != null && !string.Equals (f.DataHost, data.Host, StringComparison.OrdinalIgnoreCase))
				return false;
			if (f.DataPathPrefix != null && !(data.Path ?? "").StartsWith (f.DataPathPrefix))
				return false;
			if (f.DataPath != null && data.Path != f.DataPath)
				return false;
			return true;
		}

		internal static Type ResolveActivity (Intent intent)
		{
			var t = ResolveType (intent.Component);
			if (t != null)
				return typeof (Activity).IsAssignableFrom (t) ? t : null;
			if (intent.Component != null)
				return null;
			if (intent.Package != null && intent.Package != PackageName)
				return null;
			return ActivityTypes ().FirstOrDefault (x => x.GetCustomAttributes<IntentFilterAttribute> ().Any (f => Matches (f, intent)));
		}

		/// <summary>Starts an activity for <paramref name="from"/> (queued, as on a device). An intent no app activity answers leaves the app: it is kept in ExternalIntents.</summary>
		internal static void StartActivity (Context from, Intent intent, int requestCode, Android.Support.V4.App.Fragment fragment)
		{
			if (intent == null)
				throw new ArgumentNullException (nameof (intent));
			intent = new Intent (intent);
			var caller = from as Activity ?? (fragment?.Activity);
			var type = ResolveActivity (intent);
			if (type == null) {
				if (intent.Component != null && intent.Component.PackageName == PackageName)
					throw new ActivityNotFoundException ("Unable to find explicit activity class {" + intent.Component.FlattenToShortString () + "}; have you declared this activity in your AndroidManifest.xml?");
				var ext = new ExternalLaunch (intent, caller, fragment, requestCode);
				lock (gate)
					external.Add (ext);
				Log ("external intent: " + intent);
				// The outside app's screen now covers ours: the foreground activity pauses and stops.
				Post (() => {
					var fg = ForegroundActivity;
					if (fg != null && fg.IsResumedState && !ext.Closed) {
						fg.PerformUserLeaveHint ();
						Pause (fg);
						Stop (fg);
					}
					RaiseChanged ();
				});
				return;
			}
			if (!(from is Activity) && (intent.Flags & ActivityFlags.NewTask) == 0 && fragment == null)
				throw new Java.Lang.RuntimeException ("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag. Is this really what you want?");
			Post (() => DoStart (type, intent, caller, fragment, requestCode));
		}

		static void DoStart (Type type, Intent intent, Activity caller, Android.Support.V4.App.Fragment fragment, int requestCode)
		{
			var attr = type.GetCustomAttribute<ActivityAttribute> ();
			var mode = attr?.LaunchMode ?? LaunchMode.Multiple;
			var flags = intent.Flags;
			Activity top = ForegroundActivity;
			Activity existing;
			lock (gate)
				existing = stack.LastOrDefault (a => a.GetType () == type && !a.IsFinishing);

			// Tasks: NEW_TASK|CLEAR_TASK clears everything below the new activity.
			if ((flags & ActivityFlags.ClearTask) != 0 && (flags & ActivityFlags.NewTask) != 0) {
				ClearAbove (null, top);
				existing = null;
			}

			bool reuse = existing != null && (
				mode == LaunchMode.SingleTask || mode == LaunchMode.SingleInstance ||
				(flags & ActivityFlags.ClearTop) != 0 ||
				((mode == LaunchMode.SingleTop || (flags & ActivityFlags.SingleTop) != 0) && existing == top) ||
				(flags & ActivityFlags.ReorderToFront) != 0);

			// From a singleInstance activity the intent goes to the app's task (NEW_TASK): when it
			// names that task's root activity, the task comes forward as it was, with no second copy.
			if (!reuse && caller != null && ModeOf (caller.GetType ()) == LaunchMode.SingleInstance && (flags & ActivityFlags.ClearTop) == 0 && existing != null && IsRoot (existing)) {
				Activity front;
				lock (gate)
					front = stack.LastOrDefault (a => !a.IsFinishing && ModeOf (a.GetType ()) != LaunchMode.SingleInstance);
				if (front != null && !front.IsResumedState && ScreenOn)
					Resume (front, true);
				RaiseChanged ();
				return;
			}

			if (reuse) {
				bool recreate = (flags & ActivityFlags.ClearTop) != 0 && mode == LaunchMode.Multiple && (flags & ActivityFlags.SingleTop) == 0;
				if ((flags & ActivityFlags.ReorderToFront) != 0 && (flags & ActivityFlags.ClearTop) == 0) {
					if (existing != top) {
						Pause (top);
						lock (gate) {
							stack.Remove (existing);
							stack.Add (existing);
						}
						existing.PerformNewIntent (intent);
						existing.Intent = intent;
						Resume (existing, true);
						Stop (top);
					} else
						Redeliver (existing, intent);
					RaiseChanged ();
					return;
				}
				if (recreate) {
					ClearAbove (existing, top, includeTarget: true);
					Launch (type, intent, caller, fragment, requestCode, previous: null);
					return;
				}
				if (existing == top)
					Redeliver (top, intent);
				else {
					ClearAbove (existing, top);
					existing.PerformNewIntent (intent);
					Resume (existing, restart: true);
				}
				RaiseChanged ();
				return;
			}
			Launch (type, intent, caller, fragment, requestCode, previous: top);
		}

		/// <summary>A new intent for the top activity: paused around OnNewIntent when it was resumed, else delivered and then resumed.</summary>
		static void Redeliver (Activity a, Intent intent)
		{
			Background = false;
			if (a.IsResumedState) {
				a.PerformPause ();
				a.PerformNewIntent (intent);
				a.PerformResume ();
			} else {
				a.PerformNewIntent (intent);
				if (ScreenOn && TopExternal == null)
					Resume (a, true);
			}
		}

		static void Launch (Type type, Intent intent, Activity caller, Android.Support.V4.App.Fragment fragment, int requestCode, Activity previous)
		{
			Background = false;
			if (previous != null && previous.IsResumedState) {
				previous.PerformUserLeaveHint ();
				Pause (previous);
			}
			var a = (Activity) Create (type);
			a.AttachBase (Application ?? FallbackContext);
			a.Intent = intent;
			if (requestCode >= 0) {
				a.resultTo = caller;
				a.resultToWho = fragment;
				a.requestCode = requestCode;
			}
			lock (gate)
				stack.Add (a);
			a.PerformCreate (null);
			if (a.IsFinishing) {
				Remove (a);
				a.PerformDestroy ();
				if (previous != null && !previous.IsResumedState && ScreenOn)
					Resume (previous, true);
				RaiseChanged ();
				return;
			}
			a.PerformStart ();
			a.PerformResume ();
			Focus (a);
			if (previous != null) {
				Stop (previous);
				if (previous.GetType ().GetCustomAttribute<ActivityAttribute> ()?.NoHistory == true || (previous.Intent?.Flags & ActivityFlags.NoHistory) != 0)
					previous.Finish ();
			}
			RaiseChanged ();
		}

		static void Focus (Activity a)
		{
			foreach (var x in Activities)
				if (x != a)
					x.SetFocus (false);
			a.SetFocus (!AllOverlays.Any (o => o is Dialog && OwnerOf (o) == a));
		}

		static void Pause (Activity a)
		{
			if (a == null)
				return;
			a.SetFocus (false);
			if (a.IsResumedState)
				a.PerformPause ();
		}

		static void Stop (Activity a)
		{
			if (a == null)
				return;
			if (a.state == Activity.State.Paused) {
				// API 28 order: onStop, then onSaveInstanceState.
				a.PerformStop ();
				a.PerformSaveInstanceState (new Bundle ());
			}
		}

		/// <summary>Brings a paused or stopped activity back to resumed; <paramref name="beforeResume"/> runs after its start, right before OnResume (where a device delivers results).</summary>
		static void Resume (Activity a, bool restart, Action beforeResume = null)
		{
			if (a.state == Activity.State.Stopped)
				a.PerformRestart ();
			else if (a.state == Activity.State.Created)
				a.PerformStart ();
			beforeResume?.Invoke ();
			if (!a.IsResumedState && a.state != Activity.State.Destroyed && !a.IsFinishing)
				a.PerformResume ();
			if (a.IsResumedState)
				Focus (a);
		}

		static void Remove (Activity a)
		{
			lock (gate)
				stack.Remove (a);
		}

		/// <summary>Finishes every activity above <paramref name="target"/> (all of them when target is null).</summary>
		static void ClearAbove (Activity target, Activity top, bool includeTarget = false)
		{
			List<Activity> doomed;
			lock (gate) {
				int i = target == null ? 0 : stack.IndexOf (target) + (includeTarget ? 0 : 1);
				// a singleInstance activity is in a task of its own: clearing the app's task leaves it
				doomed = stack.Skip (i).Where (a => a == target || ModeOf (a.GetType ()) != LaunchMode.SingleInstance).ToList ();
			}
			doomed.Reverse ();
			foreach (var d in doomed) {
				d.SetFinishing ();
				Pause (d);
				if (d.state == Activity.State.Paused || d.state == Activity.State.Started)
					d.PerformStop ();
				Remove (d);
				d.PerformDestroy ();
				RemoveOverlaysOf (d);
			}
		}

		internal static void FinishActivity (Activity a) => Post (() => DoFinish (a));

		static void DoFinish (Activity a)
		{
			bool wasTop;
			lock (gate)
				wasTop = stack.LastOrDefault () == a && (a.IsResumedState || a.state == Activity.State.Paused);
			Pause (a);
			Remove (a);
			Activity next;
			lock (gate)
				next = stack.LastOrDefault (x => !x.IsFinishing);
			Action result = null;
			if (a.resultTo != null && a.requestCode >= 0 && a.resultTo.IsCreatedState)
				result = () => DeliverResult (a.resultTo, a.resultToWho, a.requestCode, a.resultCode, a.resultData);
			if (wasTop && next != null && !next.IsResumedState && TopExternal == null && ScreenOn && !Background)
				Resume (next, true, result);
			else
				result?.Invoke ();
			if (a.state == Activity.State.Paused || a.state == Activity.State.Started)
				a.PerformStop ();
			if (a.state != Activity.State.Destroyed)
				a.PerformDestroy ();
			RemoveOverlaysOf (a);
			RaiseChanged ();
		}

		/// <summary>A destroyed activity's windows go with it (on a device they are "leaked" and removed).</summary>
		static void RemoveOverlaysOf (Activity a)
		{
			lock (gate) {
				overlays.RemoveAll (o => OwnerOf (o) == a);
				// Receivers a destroyed activity left registered are "leaked": the system unregisters them.
				receivers.RemoveAll (r => r.context == a);
			}
		}

		static void DeliverResult (Activity to, object who, int requestCode, Result resultCode, Intent data)
		{
			if (who is Android.Support.V4.App.Fragment f)
				f.DeliverActivityResult (requestCode, resultCode, data);
			else
				to.DeliverResult (requestCode, resultCode, data);
		}

		internal static void FinishAll (Activity a)
		{
			Post (() => {
				foreach (var x in Activities.Reverse ())
					if (!x.IsFinishing) {
						x.SetFinishing ();
						DoFinish (x);
					}
			});
		}

		internal static void FinishChild (Activity parent, int requestCode)
		{
			foreach (var x in Activities)
				if (x.resultTo == parent && x.requestCode == requestCode)
					x.Finish ();
		}

		internal static bool MoveTaskToBack ()
		{
			Post (() => {
				var top = ForegroundActivity;
				Pause (top);
				Stop (top);
				Background = true;
				RaiseChanged ();
			});
			return true;
		}

		/// <summary>The home key: the app's task goes to the back (its top activity pauses and stops); LaunchMainActivity or Launch brings it back.</summary>
		public static void Home ()
		{
			Post (() => {
				var top = ForegroundActivity;
				if (top != null && top.IsResumedState)
					top.PerformUserLeaveHint ();
				Pause (top);
				Stop (top);
				Background = true;
				RaiseChanged ();
			});
		}

		/// <summary>Set when the app killed its own process (Process.KillProcess); the device treats the app as ended.</summary>
		public static bool Killed { get; private set; }

		/// <summary>Raised when the app kills its own process. The device decides what to do (a device would end the process).</summary>
		public static event Action ProcessKilled;

		internal static void KillProcess (int pid)
		{
			if (pid != System.Environment.ProcessId)
				return;
			Killed = true;
			Log ("process killed by the app");
			ProcessKilled?.Invoke ();
			RaiseChanged ();
		}

		/// <summary>True after the app moved its task to the back (home screen shown); Launch brings it forward again.</summary>
		public static bool Background { get; private set; }

		internal static void Recreate (Activity a)
		{
			Post (() => {
				var intent = a.Intent;
				var saved = new Bundle ();
				bool wasResumed = a.IsResumedState;
				Pause (a);
				a.PerformSaveInstanceState (saved);
				if (a.state == Activity.State.Paused)
					a.PerformStop ();
				a.PerformDestroy ();
				var n = (Activity) Create (a.GetType ());
				n.AttachBase (Application ?? FallbackContext);
				n.Intent = intent;
				n.resultTo = a.resultTo;
				n.resultToWho = a.resultToWho;
				n.requestCode = a.requestCode;
				lock (gate) {
					int i = stack.IndexOf (a);
					if (i >= 0)
						stack [i] = n;
					else
						stack.Add (n);
				}
				n.PerformCreate (saved);
				n.PerformStart ();
				n.PerformRestoreInstanceState (saved);
				if (wasResumed) {
					n.PerformResume ();
					Focus (n);
				}
				RaiseChanged ();
			});
		}

		/// <summary>The back key: the top overlay that takes it (a dialog), else the foreground activity's OnBackPressed.</summary>
		public static void Back ()
		{
			Post (() => {
				// A permission prompt on top: back dismisses it, which denies what it asked.
				PermissionRequest req;
				lock (gate)
					req = permissionRequests.LastOrDefault ();
				if (req != null) {
					foreach (var p in req.Waiting.ToList ())
						AnswerPermission (p, false);
					return;
				}
				var ext = TopExternal;
				if (ext != null) {
					AnswerExternal (ext, Result.Canceled, null);
					return;
				}
				var top = Overlays.LastOrDefault (o => o is Dialog);
				if (top is Dialog d) {
					d.PressBack ();
					return;
				}
				var a = ForegroundActivity;
				if (a == null)
					return;
				var ev = new Android.Views.KeyEvent (Android.Views.KeyEventActions.Down, Android.Views.Keycode.Back);
				if (!a.DispatchKeyEvent (ev))
					a.OnKeyDown (Android.Views.Keycode.Back, ev);
				a.OnKeyUp (Android.Views.Keycode.Back, new Android.Views.KeyEvent (Android.Views.KeyEventActions.Up, Android.Views.Keycode.Back));
			});
		}

		// ---------------------------------------------------------------- intents that left the app

		/// <summary>An intent no activity of the app answers (browser, dialer, share sheet, file picker...).</summary>
		public sealed class ExternalLaunch
		{
			internal ExternalLaunch (Intent intent, Activity caller, Android.Support.V4.App.Fragment fragment, int requestCode)
			{
				Intent = intent;
				Caller = caller;
				Fragment = fragment;
				RequestCode = requestCode;
			}

			public Intent Intent { get; }
			public Activity Caller { get; }
			public Android.Support.V4.App.Fragment Fragment { get; }
			public int RequestCode { get; }
			/// <summary>The outside screen was left (back, or it returned a result).</summary>
			public bool Closed { get; internal set; }
			public override string ToString () => Intent.ToString () + (RequestCode >= 0 ? " (for result " + RequestCode + ")" : "");
		}

		/// <summary>Every intent that left the app, oldest first.</summary>
		public static IReadOnlyList<ExternalLaunch> ExternalIntents {
			get { lock (gate) return external.ToArray (); }
		}

		/// <summary>The outside screen now covering the app (the last one not closed), or null.</summary>
		public static ExternalLaunch TopExternal {
			get { lock (gate) return external.LastOrDefault (e => !e.Closed); }
		}

		/// <summary>The outside app finishes: its result (e.g. a picked file; Result.Canceled for back) goes to the caller, and the app comes back to the front.</summary>
		public static void AnswerExternal (ExternalLaunch launch, Result result, Intent data)
		{
			lock (gate) {
				if (launch.Closed)
					return;
				launch.Closed = true;
			}
			Post (() => {
				Action deliver = null;
				if (launch.RequestCode >= 0 && launch.Caller != null && launch.Caller.IsCreatedState)
					deliver = () => DeliverResult (launch.Caller, launch.Fragment, launch.RequestCode, result, data);
				var fg = ForegroundActivity;
				if (TopExternal == null && fg != null && !fg.IsResumedState && ScreenOn)
					Resume (fg, true, deliver);
				else
					deliver?.Invoke ();
				RaiseChanged ();
			});
		}

		// ---------------------------------------------------------------- overlays (dialogs, popups, toasts)

		/// <summary>What is shown over the foreground activity (Dialog, and whatever the views lane adds: PopupWindow, Toast, Snackbar...), bottom first.</summary>
		public static IReadOnlyList<object> Overlays {
			get {
				var fg = Background ? null : ForegroundActivity;
				lock (gate)
					return overlays.Where (o => Visible (o, fg)).ToArray ();
			}
		}

		/// <summary>Every overlay shown and not yet removed, including windows of activities now behind the foreground one.</summary>
		public static IReadOnlyList<object> AllOverlays {
			get { lock (gate) return overlays.ToArray (); }
		}

		/// <summary>The activity a dialog or popup view belongs to (null for app-wide ones such as toasts).</summary>
		static Activity OwnerOf (object overlay)
		{
			Context c = overlay is Dialog d ? d.Context : overlay is Android.Views.View v ? v.Context : null;
			for (int i = 0; i < 8 && c != null && !(c is Activity); i++)
				c = (c as ContextWrapper)?.BaseContext;
			return c as Activity;
		}

		// An activity's windows show only while it is the foreground one.
		static bool Visible (object overlay, Activity foreground)
		{
			var owner = OwnerOf (overlay);
			return owner == null || owner == foreground;
		}

		/// <summary>Shows an overlay (Dialog.Show, Toast.Show, PopupWindow.ShowAtLocation... call this).</summary>
		public static void AddOverlay (object overlay)
		{
			lock (gate) {
				overlays.Remove (overlay);
				overlays.Add (overlay);
			}
			// A dialog window takes the input focus from the activity under it.
			if (overlay is Dialog)
				Looper.RunOnUi (() => OwnerOf (overlay)?.SetFocus (false));
			RaiseChanged ();
		}

		public static void RemoveOverlay (object overlay)
		{
			bool removed;
			lock (gate)
				removed = overlays.Remove (overlay);
			if (removed && overlay is Dialog)
				Looper.RunOnUi (() => {
					var a = ForegroundActivity;
					if (a != null && a.IsResumedState && !AllOverlays.Any (o => o is Dialog && OwnerOf (o) == a))
						a.SetFocus (true);
				});
			if (removed)
				RaiseChanged ();
		}

		/// <summary>Same as AddOverlay.</summary>
		public static void Show (object overlay) => AddOverlay (overlay);

		/// <summary>Same as RemoveOverlay.</summary>
		public static void Hide (object overlay) => RemoveOverlay (overlay);

		// ---------------------------------------------------------------- broadcasts

		internal static void RegisterReceiver (Context context, BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (gate)
				receivers.Add ((context, receiver, filter));
			// The connectivity broadcast is sticky: a new receiver gets the last one at once.
			const string connectivity = "android.net.conn.CONNECTIVITY_CHANGE";
			if (receiver != null && filter != null && filter.HasAction (connectivity))
				Post (() => receiver.OnReceive (context, new Intent (connectivity)));
		}

		internal static void UnregisterReceiver (BroadcastReceiver receiver)
		{
			int n;
			lock (gate)
				n = receivers.RemoveAll (r => r.receiver == receiver);
			if (n == 0)
				throw new Java.Lang.IllegalArgumentException ("Receiver not registered: " + receiver);
		}

		static readonly List<(Type type, IntentFilterAttribute [] filters)> manifestReceivers = new List<(Type, IntentFilterAttribute [])> ();

		static void RegisterManifestReceivers ()
		{
			manifestReceivers.Clear ();
			foreach (var t in AppAssembly.GetTypes ())
				if (typeof (BroadcastReceiver).IsAssignableFrom (t) && !t.IsAbstract && t.GetCustomAttribute<BroadcastReceiverAttribute> () != null) {
					var fs = t.GetCustomAttributes<IntentFilterAttribute> ().ToArray ();
					if (fs.Length > 0)
						manifestReceivers.Add ((t, fs));
				}
		}

		// Broadcasts that only registered receivers get on a device (not manifest ones).
		static readonly string [] registeredOnly = { Intent.ActionScreenOn, Intent.ActionScreenOff, Intent.ActionBatteryChanged, "android.net.conn.CONNECTIVITY_CHANGE" };

		// Broadcasts the system sends only to apps holding a permission.
		static readonly Dictionary<string, string> protectedBroadcasts = new Dictionary<string, string> {
			["android.intent.action.PHONE_STATE"] = "android.permission.READ_PHONE_STATE",
			["android.intent.action.NEW_OUTGOING_CALL"] = "android.permission.PROCESS_OUTGOING_CALLS",
			["android.provider.Telephony.SMS_RECEIVED"] = "android.permission.RECEIVE_SMS",
		};

		/// <summary>Sends a broadcast to the receivers registered for its action (and the manifest receivers whose filter matches), on the UI thread. A broadcast the system sends only to holders of a permission is dropped while the app lacks it.</summary>
		public static void Broadcast (Intent intent)
		{
			if (intent == null)
				return;
			if (intent.Action != null && protectedBroadcasts.TryGetValue (intent.Action, out var needed) && CheckPermission (needed) != Permission.Granted) {
				Log ("broadcast " + intent.Action + " not delivered: " + needed + " not granted");
				return;
			}
			intent = new Intent (intent);
			Post (() => {
				List<(Context context, BroadcastReceiver receiver, IntentFilter filter)> targets;
				lock (gate)
					targets = receivers.Where (r => r.filter != null && r.filter.HasAction (intent.Action)).ToList ();
				foreach (var r in targets)
					r.receiver.OnReceive (r.context, intent);
				var explicitType = ResolveType (intent.Component);
				if (explicitType != null && typeof (BroadcastReceiver).IsAssignableFrom (explicitType)) {
					((BroadcastReceiver) Create (explicitType)).OnReceive ((Context) Application ?? FallbackContext, intent);
					return;
				}
				if (registeredOnly.Contains (intent.Action))
					return;
				foreach (var m in manifestReceivers)
					if (m.filters.Any (f => f.Actions != null && f.Actions.Contains (intent.Action)))
						((BroadcastReceiver) Create (m.type)).OnReceive ((Context) Application ?? FallbackContext, intent);
			});
		}

		/// <summary>Turns the screen off or on: broadcasts SCREEN_OFF/SCREEN_ON and pauses/resumes the foreground activity.</summary>
		public static void SetScreen (bool on)
		{
			if (ScreenOn == on)
				return;
			ScreenOn = on;
			Broadcast (new Intent (on ? Intent.ActionScreenOn : Intent.ActionScreenOff));
			Post (() => {
				var a = ForegroundActivity;
				if (a == null)
					return;
				if (on && TopExternal == null && PendingPermissionRequests.Count == 0)
					Resume (a, true);
				else {
					Pause (a);
					Stop (a);
				}
			});
		}

		// ---------------------------------------------------------------- services

		internal static ComponentName StartService (Context context, Intent intent)
		{
			var t = ResolveType (intent.Component);
			if (t == null || !typeof (Service).IsAssignableFrom (t))
				return null;
			Post (() => {
				var s = (Service) Create (t);
				s.AttachBase (Application ?? FallbackContext);
				s.OnCreate ();
				s.OnStartCommand (intent, 0, 1);
			});
			return new ComponentName (PackageName, t.FullName);
		}

		internal static bool StopService (Intent intent) => false;

		internal static bool BindService (Context context, Intent intent, IServiceConnection conn) => false;

		internal static void UnbindService (IServiceConnection conn) { }

		// ---------------------------------------------------------------- permissions

		// Runtime ("dangerous") permissions: denied until the person grants them. All others are granted at install.
		static readonly HashSet<string> dangerous = new HashSet<string> {
			"android.permission.ACCESS_FINE_LOCATION", "android.permission.ACCESS_COARSE_LOCATION", "android.permission.ACCESS_BACKGROUND_LOCATION",
			"android.permission.CAMERA", "android.permission.RECORD_AUDIO",
			"android.permission.READ_EXTERNAL_STORAGE", "android.permission.WRITE_EXTERNAL_STORAGE",
			"android.permission.READ_PHONE_STATE", "android.permission.CALL_PHONE", "android.permission.READ_CALL_LOG", "android.permission.WRITE_CALL_LOG", "android.permission.PROCESS_OUTGOING_CALLS",
			"android.permission.READ_SMS", "android.permission.RECEIVE_SMS", "android.permission.SEND_SMS", "android.permission.RECEIVE_MMS",
			"android.permission.READ_CONTACTS", "android.permission.WRITE_CONTACTS", "android.permission.GET_ACCOUNTS",
			"android.permission.READ_CALENDAR", "android.permission.WRITE_CALENDAR", "android.permission.BODY_SENSORS",
		};

		internal static Permission CheckPermission (string permission)
		{
			if (permission == null)
				throw new Java.Lang.IllegalArgumentException ("permission is null");
			if (!Declared (permission))
				return Permission.Denied;
			if (!dangerous.Contains (permission))
				return Permission.Granted;
			lock (gate)
				return granted.Contains (permission) ? Permission.Granted : Permission.Denied;
		}

		internal static bool ShouldShowRationale (string permission)
		{
			lock (gate)
				return deniedOnce.Contains (permission) && !granted.Contains (permission);
		}

		/// <summary>A runtime permission prompt waiting for the person.</summary>
		public sealed class PermissionRequest
		{
			internal PermissionRequest (Activity activity, Android.Support.V4.App.Fragment fragment, string [] permissions, int requestCode)
			{
				Activity = activity;
				Fragment = fragment;
				Permissions = permissions;
				RequestCode = requestCode;
				Results = new Permission [permissions.Length];
				Answered = new bool [permissions.Length];
			}

			public Activity Activity { get; }
			public Android.Support.V4.App.Fragment Fragment { get; }
			public string [] Permissions { get; }
			public int RequestCode { get; }
			internal Permission [] Results { get; }
			internal bool [] Answered { get; }

			/// <summary>Permissions of this request still waiting for an answer.</summary>
			public IEnumerable<string> Waiting => Permissions.Where ((p, i) => !Answered [i]);

			public override string ToString () => "permission request " + RequestCode + ": " + string.Join (", ", Waiting);
		}

		public static IReadOnlyList<PermissionRequest> PendingPermissionRequests {
			get { lock (gate) return permissionRequests.ToArray (); }
		}

		internal static void RequestPermissions (Activity activity, Android.Support.V4.App.Fragment fragment, string [] permissions, int requestCode)
		{
			if (permissions == null)
				throw new Java.Lang.IllegalArgumentException ("permissions is null");
			// One request at a time: one made while the activity's prompt shows is answered at once with empty results (a cancellation); the prompt stays.
			if (PendingPermissionRequests.Any (r => r.Activity == activity)) {
				DeliverPermissions (new PermissionRequest (activity, fragment, new string [0], requestCode));
				return;
			}
			var req = new PermissionRequest (activity, fragment, permissions, requestCode);
			for (int i = 0; i < permissions.Length; i++)
				if (CheckPermission (permissions [i]) == Permission.Granted || !Declared (permissions [i])) {
					// Granted ones are answered without a prompt; one the manifest does not declare is denied without one.
					req.Results [i] = CheckPermission (permissions [i]);
					req.Answered [i] = true;
				}
			if (req.Answered.All (x => x)) {
				Post (() => DeliverPermissions (req));
				return;
			}
			lock (gate)
				permissionRequests.Add (req);
			Post (() => Pause (activity));
			RaiseChanged ();
		}

		/// <summary>The person answers the prompt for <paramref name="permission"/> (oldest pending request asking for it). Returns false when none asks for it.</summary>
		public static bool AnswerPermission (string permission, bool grant)
		{
			PermissionRequest req;
			lock (gate) {
				req = permissionRequests.FirstOrDefault (r => r.Waiting.Contains (permission));
				if (req == null)
					return false;
				for (int i = 0; i < req.Permissions.Length; i++)
					if (!req.Answered [i] && req.Permissions [i] == permission) {
						req.Answered [i] = true;
						req.Results [i] = grant ? Permission.Granted : Permission.Denied;
					}
				if (grant)
					granted.Add (permission);
				else
					deniedOnce.Add (permission);
				SavePermissions ();
				if (!req.Answered.All (x => x))
					return true;
				permissionRequests.Remove (req);
			}
			Post (() => {
				DeliverPermissions (req);
				if (req.Activity != null && req.Activity == ForegroundActivity && req.Activity.state == Activity.State.Paused)
					Resume (req.Activity, false);
			});
			return true;
		}

		static void DeliverPermissions (PermissionRequest req)
		{
			if (req.Fragment != null)
				req.Fragment.OnRequestPermissionsResult (req.RequestCode, req.Permissions, req.Results);
			else
				req.Activity?.OnRequestPermissionsResult (req.RequestCode, req.Permissions, req.Results);
			RaiseChanged ();
		}

		/// <summary>The person grants a runtime permission the manifest declares in the system settings (the app asks for nothing). False for one it does not declare.</summary>
		public static bool GrantPermission (string permission)
		{
			if (!Declared (permission) || !dangerous.Contains (permission))
				return false;
			lock (gate) {
				granted.Add (permission);
				SavePermissions ();
			}
			return true;
		}

		/// <summary>Takes back a grant (as from the system settings).</summary>
		public static void RevokePermission (string permission)
		{
			lock (gate) {
				granted.Remove (permission);
				SavePermissions ();
			}
		}

		static string PermissionsFile => Path.Combine (DataDir, "granted_permissions.txt");

		static void LoadPermissions ()
		{
			lock (gate) {
				granted.Clear ();
				deniedOnce.Clear ();
				permissionRequests.Clear ();
				if (File.Exists (PermissionsFile))
					foreach (var line in File.ReadAllLines (PermissionsFile))
						if (line.StartsWith ("+"))
							granted.Add (line.Substring (1));
						else if (line.StartsWith ("-"))
							deniedOnce.Add (line.Substring (1));
			}
		}

		static void SavePermissions ()
		{
			File.WriteAllLines (PermissionsFile, granted.Select (p => "+" + p).Concat (deniedOnce.Select (p => "-" + p)));
		}

		// ---------------------------------------------------------------- notifications

		public sealed class PostedNotification
		{
			internal PostedNotification (string tag, int id, Notification notification)
			{
				Tag = tag;
				Id = id;
				Notification = notification;
			}

			public string Tag { get; }
			public int Id { get; }
			public Notification Notification { get; }
			public override string ToString () => Notification.ToString ();
		}

		public static IReadOnlyList<PostedNotification> Notifications {
			get { lock (gate) return notifications.ToArray (); }
		}

		internal static void PostNotification (string tag, int id, Notification n)
		{
			lock (gate) {
				notifications.RemoveAll (x => x.Tag == tag && x.Id == id);
				notifications.Add (new PostedNotification (tag, id, n));
			}
			RaiseChanged ();
		}

		internal static void CancelNotification (string tag, int? id)
		{
			lock (gate)
				notifications.RemoveAll (x => id == null || (x.Tag == tag && x.Id == id));
			RaiseChanged ();
		}

		/// <summary>The person taps a notification: its content intent is sent (auto-cancel ones are removed).</summary>
		public static void TapNotification (PostedNotification posted)
		{
			if ((posted.Notification.Flags & NotificationFlags.AutoCancel) != 0)
				CancelNotification (posted.Tag, posted.Id);
			posted.Notification.ContentIntent?.Send ();
		}

		// ---------------------------------------------------------------- system services

		static readonly Dictionary<string, object> services = new Dictionary<string, object> ();

		// Service objects of other parts of the platform stand-in, made by type name (they live in other files).
		static readonly Dictionary<string, string> serviceTypes = new Dictionary<string, string> {
			[Context.ConnectivityService] = "Android.Net.ConnectivityManager",
			[Context.WifiService] = "Android.Net.Wifi.WifiManager",
			[Context.TelephonyService] = "Android.Telephony.TelephonyManager",
			[Context.LocationService] = "Android.Locations.LocationManager",
			[Context.InputMethodService] = "Android.Views.InputMethods.InputMethodManager",
			[Context.AudioService] = "Android.Media.AudioManager",
			[Context.KeyguardService] = "Android.App.KeyguardManager",
		};

		internal static Java.Lang.Object GetSystemService (Context context, string name)
		{
			switch (name) {
			case Context.LayoutInflaterService:
				return Android.Views.LayoutInflater.From (context);
			case Context.WindowService:
				return (Java.Lang.Object) (context is Activity a ? a.WindowManager : new Android.Views.Window (context).WindowManager);
			case Context.ActivityService:
				return ActivityManager.Instance;
			case Context.NotificationService:
				return NotificationManager.Instance;
			case Context.DownloadService:
				return DownloadManager.Instance;
			case Context.AlarmService:
				return AlarmManager.Instance;
			case Context.ClipboardService:
				return ClipboardManager.Instance;
			case Context.VibratorService:
				return vibrator;
			case Context.PowerService:
				return power;
			}
			lock (services) {
				if (services.TryGetValue (name, out var s))
					return (Java.Lang.Object) s;
				if (!serviceTypes.TryGetValue (name, out var typeName))
					return null;
				var t = typeof (Host).Assembly.GetType (typeName);
				if (t == null)
					return null;
				var single = t.GetField ("Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				var ctor = t.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (Context) }, null);
				if (single != null && t.IsAssignableFrom (single.FieldType))
					s = single.GetValue (null);
				else
					s = ctor != null ? ctor.Invoke (new object [] { context.ApplicationContext ?? context }) : Create (t);
				services [name] = s;
				return (Java.Lang.Object) s;
			}
		}

		static readonly Vibrator vibrator = new Vibrator ();
		static readonly PowerManager power = new PowerManager ();
	}

	public class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException () { }
		public ActivityNotFoundException (string message) : base (message) { }
	}

	/// <summary>A started service (created and given OnStartCommand by Host).</summary>
	public abstract class Service : ContextWrapper
	{
		protected Service () { }
		protected Service (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual void OnCreate () { }
		public virtual StartCommandResult OnStartCommand (Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public abstract IBinder OnBind (Intent intent);
		public virtual void OnDestroy () { }
		public void StopSelf () { OnDestroy (); }
		public void StartForeground (int id, Notification notification) => Host.PostNotification (null, id, notification);
		public void StopForeground (bool removeNotification) { }
	}

	public enum StartCommandResult
	{
		StickyCompatibility = 0,
		Sticky = 1,
		NotSticky = 2,
		RedeliverIntent = 3,
	}

	[Flags]
	public enum StartCommandFlags
	{
		Redelivery = 1,
		Retry = 2,
	}
}
