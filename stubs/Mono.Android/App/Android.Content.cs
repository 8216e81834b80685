// Stand-in for Mono.Android's Android.Content namespace: Context/ContextWrapper (the services, the
// app's data dir, preferences, broadcasts, StartActivity routed to Android.App.Host), Intent,
// IntentFilter, BroadcastReceiver, SharedPreferences kept in a JSON file, ClipboardManager,
// ComponentName, ContentResolver, the dialog interfaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 0x1,
		GrantWriteUriPermission = 0x2,
		FromBackground = 0x4,
		DebugLogResolution = 0x8,
		ExcludeStoppedPackages = 0x10,
		IncludeStoppedPackages = 0x20,
		GrantPersistableUriPermission = 0x40,
		GrantPrefixUriPermission = 0x80,
		NoHistory = 0x40000000,
		SingleTop = 0x20000000,
		NewTask = 0x10000000,
		MultipleTask = 0x08000000,
		ClearTop = 0x04000000,
		ForwardResult = 0x02000000,
		PreviousIsTop = 0x01000000,
		ExcludeFromRecents = 0x00800000,
		BroughtToFront = 0x00400000,
		ResetTaskIfNeeded = 0x00200000,
		LaunchedFromHistory = 0x00100000,
		ClearWhenTaskReset = 0x00080000,
		NewDocument = 0x00080000,
		NoUserAction = 0x00040000,
		ReorderToFront = 0x00020000,
		NoAnimation = 0x00010000,
		ClearTask = 0x00008000,
		TaskOnHome = 0x00004000,
		RetainInRecents = 0x00002000,
		LaunchAdjacent = 0x00001000,
	}

	public enum FileCreationMode
	{
		Private = 0,
		WorldReadable = 1,
		WorldWriteable = 2,
		Append = 32768,
		MultiProcess = 4,
		EnableWriteAheadLogging = 8,
	}

	[Flags]
	public enum Bind
	{
		None = 0,
		AutoCreate = 1,
		DebugUnbind = 2,
		NotForeground = 4,
		AboveClient = 8,
		AllowOomManagement = 16,
		WaivePriority = 32,
		Important = 64,
		AdjustWithActivity = 128,
	}

	public enum DialogButtonType
	{
		Positive = -1,
		Negative = -2,
		Neutral = -3,
	}

	/// <summary>An application environment: here the app's data dir, its resources and services, and the Host.</summary>
	public class Context : Java.Lang.Object
	{
		public const string AccessibilityService = "accessibility";
		public const string AccountService = "account";
		public const string ActivityService = "activity";
		public const string AlarmService = "alarm";
		public const string AudioService = "audio";
		public const string ClipboardService = "clipboard";
		public const string ConnectivityService = "connectivity";
		public const string DownloadService = "download";
		public const string InputMethodService = "input_method";
		public const string KeyguardService = "keyguard";
		public const string LayoutInflaterService = "layout_inflater";
		public const string LocationService = "location";
		public const string NotificationService = "notification";
		public const string PowerService = "power";
		public const string SearchService = "search";
		public const string TelephonyService = "phone";
		public const string VibratorService = "vibrator";
		public const string WifiService = "wifi";
		public const string WindowService = "window";
		public const string StorageService = "storage";
		public const string CameraService = "camera";
		public const string DisplayService = "display";
		public const string JobSchedulerService = "jobscheduler";

		public Context () { }

		public Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>The app's resources (the views lane's Resources reads the app's embedded values).</summary>
		public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.Current;

		public virtual Android.Content.Res.Resources.Theme Theme => Resources.NewTheme ();

		/// <summary>
		/// This does nothing here, so Theme still builds a fresh theme on each read; on Android it
		/// sets the context's theme.
		/// </summary>
		public virtual void SetTheme (int resid) { }

		public virtual Android.Content.Res.AssetManager Assets => Resources.Assets;

		public virtual Context ApplicationContext => (Context) Host.Application ?? this;

		public virtual string PackageName => Host.PackageName;

		public virtual PM.PackageManager PackageManager => PM.PackageManager.Instance;

		public virtual PM.ApplicationInfo ApplicationInfo => PM.PackageManager.Instance.GetApplicationInfo (PackageName, 0);

		public virtual ContentResolver ContentResolver => ContentResolver.Instance;

		public virtual Looper MainLooper => Looper.MainLooper;

		public virtual Java.IO.File FilesDir => Dir ("files");

		public virtual Java.IO.File CacheDir => Dir ("cache");

		public virtual Java.IO.File ExternalCacheDir => new Java.IO.File (EnsureDir (Path.Combine (Host.ExternalStoragePath, "Android", "data", PackageName, "cache")));

		public virtual Java.IO.File DataDir => new Java.IO.File (EnsureDir (Host.DataDir));

		public virtual Java.IO.File GetExternalFilesDir (string type)
		{
			var p = Path.Combine (Host.ExternalStoragePath, "Android", "data", PackageName, "files");
			if (!string.IsNullOrEmpty (type))
				p = Path.Combine (p, type);
			return new Java.IO.File (EnsureDir (p));
		}

		public virtual Java.IO.File GetDir (string name, FileCreationMode mode) => Dir ("app_" + name);

		public virtual Java.IO.File GetDatabasePath (string name) => new Java.IO.File (Path.Combine (EnsureDir (Path.Combine (Host.DataDir, "databases")), name));

		public virtual Stream OpenFileOutput (string name, FileCreationMode mode)
		{
			var p = Path.Combine (FilesDir.AbsolutePath, name);
			return new FileStream (p, mode == FileCreationMode.Append ? FileMode.Append : FileMode.Create, FileAccess.Write);
		}

		public virtual Stream OpenFileInput (string name)
		{
			var p = Path.Combine (FilesDir.AbsolutePath, name);
			if (!File.Exists (p))
				throw new Java.IO.FileNotFoundException (p + " (No such file or directory)");
			return new FileStream (p, FileMode.Open, FileAccess.Read);
		}

		public virtual bool DeleteFile (string name)
		{
			var p = Path.Combine (FilesDir.AbsolutePath, name);
			if (!File.Exists (p))
				return false;
			File.Delete (p);
			return true;
		}

		static Java.IO.File Dir (string name) => new Java.IO.File (EnsureDir (Path.Combine (Host.DataDir, name)));

		static string EnsureDir (string p)
		{
			Directory.CreateDirectory (p);
			return p;
		}

		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferences.Get (name);

		public virtual Java.Lang.Object GetSystemService (string name) => Host.GetSystemService (this, name);

		/// <summary>
		/// This is always null in this stub; Android returns the service registered for the class.
		/// </summary>
		public virtual Java.Lang.Object GetSystemService (Java.Lang.Class serviceClass) => null;

		public string GetString (int resId) => Resources.GetString (resId);

		public string GetString (int resId, params Java.Lang.Object [] formatArgs) => Resources.GetString (resId, formatArgs);

		public string GetText (int resId) => Resources.GetString (resId);

		public Java.Lang.ICharSequence GetTextFormatted (int resId) => Resources.GetTextFormatted (resId);

		public Android.Graphics.Color GetColor (int id) => Resources.GetColor (id);

		public Android.Graphics.Drawables.Drawable GetDrawable (int id) => Resources.GetDrawable (id);

		public Android.Content.Res.TypedArray ObtainStyledAttributes (int [] attrs) => Theme.ObtainStyledAttributes (attrs);

		public Android.Content.Res.TypedArray ObtainStyledAttributes (int resid, int [] attrs) => Theme.ObtainStyledAttributes (null, attrs, 0, resid);

		public Android.Content.Res.TypedArray ObtainStyledAttributes (Android.Util.IAttributeSet set, int [] attrs) => Theme.ObtainStyledAttributes (set, attrs, 0, 0);

		public Android.Content.Res.TypedArray ObtainStyledAttributes (Android.Util.IAttributeSet set, int [] attrs, int defStyleAttr, int defStyleRes) => Theme.ObtainStyledAttributes (set, attrs, defStyleAttr, defStyleRes);

		public virtual void StartActivity (Intent intent) => Host.StartActivity (this, intent, -1, null);

		/// <summary>
		/// The options bundle is ignored here; Android applies it to the launch.
		/// </summary>
		public virtual void StartActivity (Intent intent, Bundle options) => Host.StartActivity (this, intent, -1, null);

		public virtual void StartActivity (Type type) => StartActivity (new Intent (this, type));

		public virtual void SendBroadcast (Intent intent) => Host.Broadcast (intent);

		/// <summary>
		/// The permission is ignored here; on Android only receivers that hold it get the
		/// broadcast.
		/// </summary>
		public virtual void SendBroadcast (Intent intent, string receiverPermission) => Host.Broadcast (intent);

		public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			Host.RegisterReceiver (this, receiver, filter);
			// This is always null here, even for a sticky broadcast; Android returns the last
			// sticky intent the filter matches.
			return null;
		}

		public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter, string broadcastPermission, Handler scheduler) => RegisterReceiver (receiver, filter);

		public virtual void UnregisterReceiver (BroadcastReceiver receiver) => Host.UnregisterReceiver (receiver);

		public virtual ComponentName StartService (Intent service) => Host.StartService (this, service);

		public virtual ComponentName StartForegroundService (Intent service) => Host.StartService (this, service);

		public virtual bool StopService (Intent name) => Host.StopService (name);

		/// <summary>
		/// The flags are not passed on here; on Android, AutoCreate among them decides whether the
		/// binding creates the service.
		/// </summary>
		public virtual bool BindService (Intent service, IServiceConnection conn, Bind flags) => Host.BindService (this, service, conn);

		public virtual void UnbindService (IServiceConnection conn) => Host.UnbindService (conn);

		public virtual PM.Permission CheckSelfPermission (string permission) => Host.CheckPermission (permission);

		public virtual PM.Permission CheckCallingOrSelfPermission (string permission) => Host.CheckPermission (permission);

		/// <summary>
		/// This returns the same context unchanged; Android returns a new context whose resources
		/// follow the given configuration.
		/// </summary>
		public virtual Context CreateConfigurationContext (Android.Content.Res.Configuration overrideConfiguration) => this;

		public virtual Java.Lang.ClassLoader ClassLoader => new Java.Lang.ClassLoader ();
	}

	public class ContextWrapper : Context
	{
		Context baseContext;

		public ContextWrapper (Context @base)
		{
			baseContext = @base;
		}

		protected ContextWrapper () { }

		public ContextWrapper (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Context BaseContext => baseContext;

		protected virtual void AttachBaseContext (Context @base)
		{
			baseContext = @base;
		}

		internal void AttachBase (Context @base) => AttachBaseContext (@base);
	}

	public interface IServiceConnection : IJavaObject, IDisposable
	{
		void OnServiceConnected (ComponentName name, IBinder service);
		void OnServiceDisconnected (ComponentName name);
	}

	public interface IBinder : IJavaObject, IDisposable { }

	public sealed class ComponentName : Java.Lang.Object, IParcelable
	{
		public ComponentName (string pkg, string cls)
		{
			PackageName = pkg;
			ClassName = cls;
		}

		public ComponentName (Context pkg, Type cls) : this (pkg?.PackageName ?? Host.PackageName, cls.FullName)
		{
			Type = cls;
		}

		public ComponentName (Context pkg, string cls) : this (pkg?.PackageName ?? Host.PackageName, cls) { }

		public ComponentName (Context pkg, Java.Lang.Class cls) : this (pkg, cls.Type) { }

		internal Type Type { get; }

		public string PackageName { get; }
		public string ClassName { get; }
		public string ShortClassName => ClassName != null && PackageName != null && ClassName.StartsWith (PackageName + ".") ? ClassName.Substring (PackageName.Length) : ClassName;
		public string FlattenToString () => PackageName + "/" + ClassName;
		public string FlattenToShortString () => PackageName + "/" + ShortClassName;
		public int DescribeContents () => 0;
		/// <summary>
		/// This writes nothing in this stub, unlike Android, which writes the package and class
		/// names into the parcel.
		/// </summary>
		public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }
		public override string ToString () => "ComponentInfo{" + FlattenToShortString () + "}";
	}

	/// <summary>An intent: action, data, type, categories, component, flags and extras.</summary>
	public class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionCall = "android.intent.action.CALL";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionPick = "android.intent.action.PICK";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
		public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
		public const string ActionUserPresent = "android.intent.action.USER_PRESENT";
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
		public const string ActionNewOutgoingCall = "android.intent.action.NEW_OUTGOING_CALL";
		public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";
		public const string ActionAirplaneModeChanged = "android.intent.action.AIRPLANE_MODE";
		public const string ActionTimeChanged = "android.intent.action.TIME_SET";
		public const string ActionTimezoneChanged = "android.intent.action.TIMEZONE_CHANGED";
		public const string ActionPackageAdded = "android.intent.action.PACKAGE_ADDED";
		public const string ActionInstallPackage = "android.intent.action.INSTALL_PACKAGE";
		public const string ActionCloseSystemDialogs = "android.intent.action.CLOSE_SYSTEM_DIALOGS";
		public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string CategoryHome = "android.intent.category.HOME";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraCc = "android.intent.extra.CC";
		public const string ExtraStream = "android.intent.extra.STREAM";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraMimeTypes = "android.intent.extra.MIME_TYPES";
		public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraPhoneNumber = "android.intent.extra.PHONE_NUMBER";

		readonly List<string> categories = new List<string> ();
		Bundle extras;

		public Intent () { }

		public Intent (string action)
		{
			Action = action;
		}

		public Intent (string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public Intent (Context packageContext, Type type)
		{
			Component = new ComponentName (packageContext, type);
		}

		public Intent (Context packageContext, Java.Lang.Class cls) : this (packageContext, cls.Type) { }

		public Intent (string action, Android.Net.Uri uri, Context packageContext, Type type) : this (packageContext, type)
		{
			Action = action;
			Data = uri;
		}

		public Intent (Intent o)
		{
			if (o == null)
				return;
			Action = o.Action;
			Data = o.Data;
			Type = o.Type;
			Package = o.Package;
			Component = o.Component;
			Flags = o.Flags;
			categories.AddRange (o.categories);
			if (o.extras != null)
				extras = new Bundle (o.extras);
		}

		public Intent (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string DataString => Data?.ToString ();
		public string Type { get; set; }
		public string Package { get; set; }
		public ComponentName Component { get; set; }
		public ActivityFlags Flags { get; set; }
		public ICollection<string> Categories => categories.Count == 0 ? null : categories;
		public ClipData ClipData { get; set; }

		/// <summary>A copy of the extras, or null when there are none (as on a device).</summary>
		public Bundle Extras => extras == null ? null : new Bundle (extras);

		public Intent SetAction (string action) { Action = action; return this; }
		public Intent SetData (Android.Net.Uri data) { Data = data; Type = null; return this; }
		public Intent SetType (string type) { Type = type; Data = null; return this; }
		public Intent SetDataAndType (Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
		public Intent SetPackage (string packageName) { Package = packageName; return this; }
		public Intent SetComponent (ComponentName component) { Component = component; return this; }
		public Intent SetClass (Context packageContext, Type type) { Component = new ComponentName (packageContext, type); return this; }
		public Intent SetClass (Context packageContext, Java.Lang.Class cls) => SetClass (packageContext, cls.Type);
		public Intent SetClassName (Context packageContext, string className) { Component = new ComponentName (packageContext, className); return this; }
		public Intent SetClassName (string packageName, string className) { Component = new ComponentName (packageName, className); return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent AddCategory (string category) { if (!categories.Contains (category)) categories.Add (category); return this; }
		public void RemoveCategory (string category) => categories.Remove (category);
		public bool HasCategory (string category) => categories.Contains (category);

		Bundle E => extras ?? (extras = new Bundle ());

		public bool HasExtra (string name) => extras != null && extras.ContainsKey (name);
		public Intent PutExtra (string name, string value) { E.PutString (name, value); return this; }
		public Intent PutExtra (string name, bool value) { E.PutBoolean (name, value); return this; }
		public Intent PutExtra (string name, int value) { E.PutInt (name, value); return this; }
		public Intent PutExtra (string name, long value) { E.PutLong (name, value); return this; }
		public Intent PutExtra (string name, float value) { E.PutFloat (name, value); return this; }
		public Intent PutExtra (string name, double value) { E.PutDouble (name, value); return this; }
		public Intent PutExtra (string name, string [] value) { E.PutStringArray (name, value); return this; }
		public Intent PutExtra (string name, int [] value) { E.PutIntArray (name, value); return this; }
		public Intent PutExtra (string name, Bundle value) { E.PutBundle (name, value); return this; }
		public Intent PutExtra (string name, IParcelable value) { E.PutParcelable (name, value); return this; }
		public Intent PutExtra (string name, Java.IO.ISerializable value) { E.PutSerializable (name, value); return this; }
		public Intent PutExtra (string name, Java.Lang.ICharSequence value) { E.PutCharSequence (name, value); return this; }
		public Intent PutExtra (string name, IParcelable [] value) { E.PutParcelableArray (name, value); return this; }
		public Intent PutExtras (Bundle extras) { if (extras != null) E.PutAll (extras); return this; }
		public Intent PutExtras (Intent src) { if (src?.extras != null) E.PutAll (src.extras); return this; }
		public Intent PutStringArrayListExtra (string name, IList<string> value) { E.PutStringArrayList (name, value); return this; }
		public Intent ReplaceExtras (Bundle extras) { this.extras = extras == null ? null : new Bundle (extras); return this; }
		public void RemoveExtra (string name) => extras?.Remove (name);

		public string GetStringExtra (string name) => extras?.GetString (name);
		public bool GetBooleanExtra (string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean (name, defaultValue);
		public int GetIntExtra (string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt (name, defaultValue);
		public long GetLongExtra (string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong (name, defaultValue);
		public float GetFloatExtra (string name, float defaultValue) => extras == null ? defaultValue : extras.GetFloat (name, defaultValue);
		public double GetDoubleExtra (string name, double defaultValue) => extras == null ? defaultValue : extras.GetDouble (name, defaultValue);
		public string [] GetStringArrayExtra (string name) => extras?.GetStringArray (name);
		public int [] GetIntArrayExtra (string name) => extras?.GetIntArray (name);
		public IList<string> GetStringArrayListExtra (string name) => extras?.GetStringArrayList (name);
		public Bundle GetBundleExtra (string name) => extras?.GetBundle (name);
		public Java.Lang.Object GetParcelableExtra (string name) => extras?.GetParcelable (name);
		public Java.IO.ISerializable GetSerializableExtra (string name) => extras?.GetSerializable (name);
		public Java.Lang.ICharSequence GetCharSequenceExtra (string name) => extras?.GetCharSequence (name);

		public ComponentName ResolveActivity (PM.PackageManager pm) => pm.ResolveActivityComponent (this);

		public static Intent CreateChooser (Intent target, string title)
		{
			var i = new Intent (ActionChooser);
			i.PutExtra (ExtraIntent, target);
			i.PutExtra (ExtraTitle, title);
			return i;
		}

		public static Intent CreateChooser (Intent target, Java.Lang.ICharSequence title) => CreateChooser (target, title?.ToString ());

		public int DescribeContents () => 0;
		/// <summary>
		/// This writes nothing here; Android writes the whole intent into the parcel.
		/// </summary>
		public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }

		/// <summary>
		/// This gives the ToString text here, where Android builds a URI that encodes the intent.
		/// </summary>
		public string ToUri (IntentUriType flags) => ToString ();

		public override string ToString ()
		{
			var parts = new List<string> ();
			if (Action != null) parts.Add ("act=" + Action);
			if (categories.Count > 0) parts.Add ("cat=[" + string.Join (",", categories) + "]");
			if (Data != null) parts.Add ("dat=" + Data);
			if (Type != null) parts.Add ("typ=" + Type);
			if (Flags != 0) parts.Add ("flg=0x" + ((int) Flags).ToString ("x"));
			if (Component != null) parts.Add ("cmp=" + Component.FlattenToShortString ());
			if (extras != null) parts.Add ("(has extras)");
			return "Intent { " + string.Join (" ", parts) + " }";
		}
	}

	[Flags]
	public enum IntentUriType
	{
		None = 0,
		Scheme = 1,
		AndroidAppScheme = 2,
	}

	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string> ();
		readonly List<string> categories = new List<string> ();

		public IntentFilter () { }

		public IntentFilter (string action)
		{
			AddAction (action);
		}

		/// <summary>
		/// The data type is dropped here; Android adds it to the filter and throws for a malformed
		/// one.
		/// </summary>
		public IntentFilter (string action, string dataType) : this (action) { }

		public int Priority { get; set; }

		public void AddAction (string action)
		{
			if (action != null && !actions.Contains (action))
				actions.Add (action);
		}

		public void AddCategory (string category)
		{
			if (category != null && !categories.Contains (category))
				categories.Add (category);
		}

		/// <summary>
		/// This does nothing here; Android adds the scheme to the filter.
		/// </summary>
		public void AddDataScheme (string scheme) { }

		public bool HasAction (string action) => actions.Contains (action);

		public bool MatchAction (string action) => actions.Contains (action);

		public int CountActions () => actions.Count;

		public string GetAction (int index) => actions [index];

		public IEnumerable<string> Actions => actions;
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public string Name { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Exported { get; set; }
		public string Permission { get; set; }
		public string Process { get; set; }
		public bool DirectBootAware { get; set; }
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		protected BroadcastReceiver () { }

		protected BroadcastReceiver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract void OnReceive (Context context, Intent intent);

		/// <summary>
		/// This is always false here, and AbortBroadcast below does nothing; on Android an ordered
		/// broadcast reports true and can be aborted.
		/// </summary>
		public bool IsOrderedBroadcast => false;

		public bool IsInitialStickyBroadcast => false;

		public int ResultCode { get; set; }

		public string ResultData { get; set; }

		public void AbortBroadcast () { }

		public void ClearAbortBroadcast () { }

		public PendingResult GoAsync () => new PendingResult ();

		public sealed class PendingResult : Java.Lang.Object
		{
			public void Finish () { }
		}
	}

	public interface ISharedPreferences : IJavaObject, IDisposable
	{
		IDictionary<string, object> All { get; }
		bool Contains (string key);
		ISharedPreferencesEditor Edit ();
		bool GetBoolean (string key, bool defValue);
		float GetFloat (string key, float defValue);
		int GetInt (string key, int defValue);
		long GetLong (string key, long defValue);
		string GetString (string key, string defValue);
		ICollection<string> GetStringSet (string key, ICollection<string> defValues);
		void RegisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener);
		void UnregisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener);
	}

	public interface ISharedPreferencesEditor : IJavaObject, IDisposable
	{
		void Apply ();
		ISharedPreferencesEditor Clear ();
		bool Commit ();
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor PutFloat (string key, float value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor PutLong (string key, long value);
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor PutStringSet (string key, ICollection<string> values);
		ISharedPreferencesEditor Remove (string key);
	}

	public interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject, IDisposable
	{
		void OnSharedPreferenceChanged (ISharedPreferences sharedPreferences, string key);
	}

	/// <summary>One preferences file: values kept in memory and written to shared_prefs/NAME.json in the data dir.</summary>
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> files = new Dictionary<string, SharedPreferences> ();

		readonly string path;
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener> ();

		internal static SharedPreferences Get (string name)
		{
			name = name ?? "null";
			var dir = Path.Combine (Host.DataDir, "shared_prefs");
			var path = Path.Combine (dir, name + ".json");
			lock (files) {
				if (!files.TryGetValue (path, out var p))
					files [path] = p = new SharedPreferences (path);
				return p;
			}
		}

		internal static void Forget ()
		{
			lock (files)
				files.Clear ();
		}

		SharedPreferences (string path)
		{
			this.path = path;
			Load ();
		}

		void Load ()
		{
			if (!File.Exists (path))
				return;
			try {
				LoadFile ();
			} catch (Exception) {
				// A damaged file starts the preferences empty, as Android does with an unreadable one.
				values.Clear ();
			}
		}

		void LoadFile ()
		{
			using (var doc = System.Text.Json.JsonDocument.Parse (File.ReadAllText (path))) {
				foreach (var p in doc.RootElement.EnumerateObject ()) {
					var v = p.Value;
					string type = v.GetProperty ("type").GetString ();
					var val = v.GetProperty ("value");
					switch (type) {
					case "string": values [p.Name] = val.GetString (); break;
					case "int": values [p.Name] = val.GetInt32 (); break;
					case "long": values [p.Name] = val.GetInt64 (); break;
					case "float": values [p.Name] = val.GetSingle (); break;
					case "boolean": values [p.Name] = val.GetBoolean (); break;
					case "set": values [p.Name] = val.EnumerateArray ().Select (e => e.GetString ()).ToList (); break;
					}
				}
			}
		}

		void Save ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			using (var stream = new MemoryStream ()) {
				using (var w = new System.Text.Json.Utf8JsonWriter (stream, new System.Text.Json.JsonWriterOptions { Indented = true })) {
					w.WriteStartObject ();
					foreach (var kv in values) {
						w.WriteStartObject (kv.Key);
						switch (kv.Value) {
						case string s: w.WriteString ("type", "string"); w.WriteString ("value", s); break;
						case int i: w.WriteString ("type", "int"); w.WriteNumber ("value", i); break;
						case long l: w.WriteString ("type", "long"); w.WriteNumber ("value", l); break;
						case float f: w.WriteString ("type", "float"); w.WriteNumber ("value", f); break;
						case bool b: w.WriteString ("type", "boolean"); w.WriteBoolean ("value", b); break;
						case ICollection<string> set:
							w.WriteString ("type", "set");
							w.WriteStartArray ("value");
							foreach (var e in set)
								w.WriteStringValue (e);
							w.WriteEndArray ();
							break;
						}
						w.WriteEndObject ();
					}
					w.WriteEndObject ();
				}
				File.WriteAllBytes (path, stream.ToArray ());
			}
		}

		public IDictionary<string, object> All {
			get { lock (values) return new Dictionary<string, object> (values); }
		}

		public bool Contains (string key)
		{
			lock (values)
				return key != null && values.ContainsKey (key);
		}

		T Get<T> (string key, T defValue)
		{
			lock (values) {
				if (key != null && values.TryGetValue (key, out var v)) {
					if (v is T t)
						return t;
					throw new Java.Lang.ClassCastException (v.GetType ().Name + " cannot be cast to " + typeof (T).Name);
				}
				return defValue;
			}
		}

		public bool GetBoolean (string key, bool defValue) => Get (key, defValue);
		public float GetFloat (string key, float defValue) => Get (key, defValue);
		public int GetInt (string key, int defValue) => Get (key, defValue);
		public long GetLong (string key, long defValue) => Get (key, defValue);
		public string GetString (string key, string defValue) => Get (key, defValue);

		public ICollection<string> GetStringSet (string key, ICollection<string> defValues)
		{
			lock (values)
				return key != null && values.TryGetValue (key, out var v) && v is List<string> l ? new List<string> (l) : defValues;
		}

		public ISharedPreferencesEditor Edit () => new Editor (this);

		public void RegisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener)
		{
			lock (listeners)
				if (!listeners.Contains (listener))
					listeners.Add (listener);
		}

		public void UnregisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener)
		{
			lock (listeners)
				listeners.Remove (listener);
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object> ();
			static readonly object Removed = new object ();
			bool clear;

			public Editor (SharedPreferences prefs)
			{
				this.prefs = prefs;
			}

			ISharedPreferencesEditor Put (string key, object value)
			{
				lock (changes)
					changes [key] = value ?? Removed;
				return this;
			}

			public ISharedPreferencesEditor Clear () { clear = true; return this; }
			public ISharedPreferencesEditor PutBoolean (string key, bool value) => Put (key, value);
			public ISharedPreferencesEditor PutFloat (string key, float value) => Put (key, value);
			public ISharedPreferencesEditor PutInt (string key, int value) => Put (key, value);
			public ISharedPreferencesEditor PutLong (string key, long value) => Put (key, value);
			public ISharedPreferencesEditor PutString (string key, string value) => Put (key, value);
			public ISharedPreferencesEditor PutStringSet (string key, ICollection<string> values) => Put (key, values == null ? null : new List<string> (values));
			public ISharedPreferencesEditor Remove (string key) => Put (key, null);

			/// <summary>
			/// Apply writes the file synchronously here by way of Commit; Android updates memory at
			/// once and writes to disk in the background.
			/// </summary>
			public void Apply () => Commit ();

			public bool Commit ()
			{
				var changed = new List<string> ();
				lock (prefs.values) {
					if (clear)
						prefs.values.Clear ();
					clear = false;
					lock (changes) {
						foreach (var kv in changes) {
							if (kv.Value == Removed)
								prefs.values.Remove (kv.Key);
							else
								prefs.values [kv.Key] = kv.Value;
							changed.Add (kv.Key);
						}
						changes.Clear ();
					}
					prefs.Save ();
				}
				ISharedPreferencesOnSharedPreferenceChangeListener [] ls;
				lock (prefs.listeners)
					ls = prefs.listeners.ToArray ();
				if (ls.Length > 0)
					Looper.RunOnUi (() => {
						foreach (var k in changed)
							foreach (var l in ls)
								l.OnSharedPreferenceChanged (prefs, k);
					});
				return true;
			}
		}
	}

	public class ClipData : Java.Lang.Object
	{
		readonly List<Item> items = new List<Item> ();

		public ClipData (string label, Item item)
		{
			Label = label;
			items.Add (item);
		}

		public string Label { get; }
		public int ItemCount => items.Count;
		public Item GetItemAt (int index) => items [index];
		public void AddItem (Item item) => items.Add (item);

		public static ClipData NewPlainText (string label, string text) => new ClipData (label, new Item (text));
		public static ClipData NewPlainText (Java.Lang.ICharSequence label, Java.Lang.ICharSequence text) => NewPlainText (label?.ToString (), text?.ToString ());

		public class Item : Java.Lang.Object
		{
			public Item (string text) { Text = text; }
			public Item (Android.Net.Uri uri) { Uri = uri; }
			public string Text { get; }
			public Android.Net.Uri Uri { get; }
			public string CoerceToText (Context context) => Text ?? Uri?.ToString ();
		}
	}

	/// <summary>The device clipboard (one for the process; the device can read it).</summary>
	public class ClipboardManager : Java.Lang.Object
	{
		internal static readonly ClipboardManager Instance = new ClipboardManager ();

		public ClipData PrimaryClip { get; set; }

		public bool HasPrimaryClip => PrimaryClip != null;

		public string Text {
			get => PrimaryClip != null && PrimaryClip.ItemCount > 0 ? PrimaryClip.GetItemAt (0).Text : null;
			set => PrimaryClip = ClipData.NewPlainText ("text", value);
		}

		public bool HasText => Text != null;

		public void SetPrimaryClip (ClipData clip) => PrimaryClip = clip;

		public void ClearPrimaryClip () => PrimaryClip = null;
	}

	/// <summary>No content providers on this device: queries find no rows; file and content URIs of files open from disk.</summary>
	public class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver ();

		/// <summary>The app's own FileProvider answers for its files (display name and size, as FileProvider does), and the SMS provider for the inbox; no other provider exists here, so other queries find no rows.</summary>
		public Android.Database.ICursor Query (Android.Net.Uri uri, string [] projection, string selection, string [] selectionArgs, string sortOrder)
		{
			if (uri?.Scheme == "content" && uri.Authority == "sms")
				return QuerySms (projection, selection, sortOrder);
			var path = uri?.Scheme == "content" ? Android.Support.V4.Content.FileProvider.PathFor (uri) : null;
			if (path == null || !File.Exists (path))
				return new Android.Database.RowsCursor (projection, null);
			var columns = projection ?? new [] { "_display_name", "_size" };
			var row = columns.Select (c => c == "_display_name" ? Path.GetFileName (path) : c == "_size" ? (object) new FileInfo (path).Length : null).ToArray ();
			return new Android.Database.RowsCursor (columns, new List<object []> { row });
		}

		/// <summary>The SMS provider (content://sms, content://sms/inbox): the messages the device received, for an app holding READ_SMS. It takes the selection "date&gt;N" and the order "date [asc|desc] [limit N]" (newest first by default).</summary>
		static Android.Database.ICursor QuerySms (string [] projection, string selection, string sortOrder)
		{
			if (Android.App.Host.CheckPermission ("android.permission.READ_SMS") != PM.Permission.Granted)
				throw new Java.Lang.SecurityException ("Permission Denial: reading com.android.providers.telephony.SmsProvider requires android.permission.READ_SMS");
			var rows = Android.StandIn.DeviceState.Inbox;
			var after = System.Text.RegularExpressions.Regex.Match (selection ?? "", @"^\s*date\s*>\s*(\d+)\s*$");
			var order = System.Text.RegularExpressions.Regex.Match (sortOrder ?? "", @"^\s*(date(\s+(asc|desc))?)?(\s+limit\s+(\d+))?\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			if (!after.Success && !string.IsNullOrWhiteSpace (selection) || !order.Success)
				throw new Android.Database.SQLException ("the stand-in's SMS provider takes only date>N and date [asc|desc] [limit N]: " + selection + " / " + sortOrder);
			if (after.Success)
				rows = rows.Where (m => m.Date > long.Parse (after.Groups [1].Value)).ToList ();
			rows = (order.Groups [3].Value.ToLowerInvariant () == "asc" ? rows.OrderBy (m => m.Date) : rows.OrderByDescending (m => m.Date)).ToList ();
			if (order.Groups [5].Success)
				rows = rows.Take (int.Parse (order.Groups [5].Value)).ToList ();
			var columns = projection ?? new [] { "_id", "address", "date", "body", "type" };
			return new Android.Database.RowsCursor (columns, rows.Select (m => columns.Select (c => c == "_id" ? m.Id : c == "address" ? m.Address : c == "date" ? m.Date : c == "body" ? m.Body : c == "type" ? (object) 1 : null).ToArray ()).ToList ());
		}

		public Stream OpenInputStream (Android.Net.Uri uri)
		{
			var p = LocalPath (uri);
			if (p == null || !File.Exists (p))
				throw new Java.IO.FileNotFoundException ("No content provider: " + uri);
			return new FileStream (p, FileMode.Open, FileAccess.Read);
		}

		public Stream OpenOutputStream (Android.Net.Uri uri)
		{
			var p = LocalPath (uri);
			if (p == null)
				throw new Java.IO.FileNotFoundException ("No content provider: " + uri);
			return new FileStream (p, FileMode.Create, FileAccess.Write);
		}

		/// <summary>
		/// This is always null in this stub; Android asks the provider for the content's MIME type.
		/// </summary>
		public string GetType (Android.Net.Uri uri) => null;

		/// <summary>
		/// This does nothing here; Android keeps the grant across restarts and throws
		/// SecurityException when no such grant was given.
		/// </summary>
		public void TakePersistableUriPermission (Android.Net.Uri uri, ActivityFlags modeFlags) { }

		internal static string LocalPath (Android.Net.Uri uri)
		{
			if (uri == null)
				return null;
			if (uri.Scheme == "file")
				return uri.Path;
			return Android.Support.V4.Content.FileProvider.PathFor (uri);
		}
	}

	public static class ContentUris
	{
		public static Android.Net.Uri WithAppendedId (Android.Net.Uri contentUri, long id) => contentUri.BuildUpon ().AppendPath (id.ToString (System.Globalization.CultureInfo.InvariantCulture)).Build ();

		public static long ParseId (Android.Net.Uri contentUri)
		{
			var last = contentUri.LastPathSegment;
			return last == null ? -1 : long.Parse (last, System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public interface IDialogInterface : IJavaObject, IDisposable
	{
		void Cancel ();
		void Dismiss ();
	}

	public static class DialogInterface
	{
		public const int ButtonPositive = -1;
		public const int ButtonNegative = -2;
		public const int ButtonNeutral = -3;
	}

	public interface IDialogInterfaceOnClickListener : IJavaObject, IDisposable
	{
		void OnClick (IDialogInterface dialog, int which);
	}

	public interface IDialogInterfaceOnMultiChoiceClickListener : IJavaObject, IDisposable
	{
		void OnClick (IDialogInterface dialog, int which, bool isChecked);
	}

	public interface IDialogInterfaceOnCancelListener : IJavaObject, IDisposable
	{
		void OnCancel (IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnDismissListener : IJavaObject, IDisposable
	{
		void OnDismiss (IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnShowListener : IJavaObject, IDisposable
	{
		void OnShow (IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnKeyListener : IJavaObject, IDisposable
	{
		bool OnKey (IDialogInterface dialog, Android.Views.Keycode keyCode, Android.Views.KeyEvent e);
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which)
		{
			Which = which;
		}

		public int Which { get; }
	}

	public class DialogMultiChoiceClickEventArgs : EventArgs
	{
		public DialogMultiChoiceClickEventArgs (int which, bool isChecked)
		{
			Which = which;
			IsChecked = isChecked;
		}

		public int Which { get; }
		public bool IsChecked { get; }
	}

	public class DialogKeyEventArgs : EventArgs
	{
		public DialogKeyEventArgs (bool handled, Android.Views.Keycode keyCode, Android.Views.KeyEvent e)
		{
			Handled = handled;
			KeyCode = keyCode;
			Event = e;
		}

		public bool Handled { get; set; }
		public Android.Views.Keycode KeyCode { get; }
		public Android.Views.KeyEvent Event { get; }
	}
}

namespace Android.Database
{
	public interface ICursor : IJavaObject, IDisposable
	{
		int Count { get; }
		int ColumnCount { get; }
		bool IsClosed { get; }
		void Close ();
		bool MoveToFirst ();
		bool MoveToNext ();
		bool MoveToPosition (int position);
		int Position { get; }
		int GetColumnIndex (string columnName);
		int GetColumnIndexOrThrow (string columnName);
		string GetColumnName (int columnIndex);
		string [] GetColumnNames ();
		string GetString (int columnIndex);
		int GetInt (int columnIndex);
		long GetLong (int columnIndex);
		double GetDouble (int columnIndex);
	}

	/// <summary>A query result held in memory: named columns and rows of values.</summary>
	public class RowsCursor : Java.Lang.Object, ICursor
	{
		readonly string [] columns;
		readonly List<object []> rows;
		int position = -1;

		public RowsCursor (string [] columns, List<object []> rows)
		{
			this.columns = columns ?? new string [0];
			this.rows = rows ?? new List<object []> ();
		}

		public int Count => rows.Count;
		public int ColumnCount => columns.Length;
		public bool IsClosed { get; private set; }
		public void Close () => IsClosed = true;
		public bool MoveToPosition (int p)
		{
			position = Math.Max (-1, Math.Min (p, rows.Count));
			return position >= 0 && position < rows.Count;
		}
		public bool MoveToFirst () => MoveToPosition (0);
		public bool MoveToNext () => MoveToPosition (position + 1);
		public int Position => position;
		public int GetColumnIndex (string columnName) => Array.IndexOf (columns, columnName);

		public int GetColumnIndexOrThrow (string columnName)
		{
			int i = GetColumnIndex (columnName);
			if (i < 0)
				throw new Java.Lang.IllegalArgumentException ("column '" + columnName + "' does not exist");
			return i;
		}

		public string GetColumnName (int columnIndex) => columns [columnIndex];
		public string [] GetColumnNames () => (string []) columns.Clone ();

		object Value (int columnIndex)
		{
			if (position < 0 || position >= rows.Count)
				throw new CursorIndexOutOfBoundsException ("Index " + position + " requested, with a size of " + rows.Count);
			return rows [position] [columnIndex];
		}

		/// <summary>
		/// A null value gives an empty string, since Convert.ToString turns null into one;
		/// Android's cursors return null for it.
		/// </summary>
		public string GetString (int columnIndex) => Convert.ToString (Value (columnIndex), System.Globalization.CultureInfo.InvariantCulture);
		public int GetInt (int columnIndex) => Convert.ToInt32 (Value (columnIndex) ?? 0);
		public long GetLong (int columnIndex) => Convert.ToInt64 (Value (columnIndex) ?? 0);
		public double GetDouble (int columnIndex) => Convert.ToDouble (Value (columnIndex) ?? 0);
	}

	public class SQLException : Java.Lang.RuntimeException
	{
		public SQLException () { }
		public SQLException (string message) : base (message) { }
	}

	public class CursorIndexOutOfBoundsException : Java.Lang.IndexOutOfBoundsException
	{
		public CursorIndexOutOfBoundsException (string message) : base (message) { }
	}
}

namespace Android.Database.Sqlite
{
	public class SQLiteException : Android.Database.SQLException
	{
		public SQLiteException () { }
		public SQLiteException (string message) : base (message) { }
	}
}
