// Stand-in for Mono.Android's Android.Content.PM namespace (PackageManager, PackageInfo, Permission,
// ScreenOrientation, LaunchMode, ConfigChanges) and Android.Manifest's permission names. This device
// has the app Android.App.Host started (its version comes from its manifest), a browser (Chrome: web
// links) and a mail app (mailto: links); the intents these answer leave the app.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Runtime;

namespace Android.Content.PM
{
	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
		User = 2,
		Behind = 3,
		Sensor = 4,
		Nosensor = 5,
		SensorLandscape = 6,
		SensorPortrait = 7,
		ReverseLandscape = 8,
		ReversePortrait = 9,
		FullSensor = 10,
		UserLandscape = 11,
		UserPortrait = 12,
		FullUser = 13,
		Locked = 14,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}

	[Flags]
	public enum ConfigChanges
	{
		Mcc = 1,
		Mnc = 2,
		Locale = 4,
		Touchscreen = 8,
		Keyboard = 16,
		KeyboardHidden = 32,
		Navigation = 64,
		Orientation = 128,
		ScreenLayout = 256,
		UiMode = 512,
		ScreenSize = 1024,
		SmallestScreenSize = 2048,
		Density = 4096,
		LayoutDirection = 8192,
		FontScale = 1073741824,
	}

	[Flags]
	public enum UiOptions
	{
		None = 0,
		SplitActionBarWhenNarrow = 1,
	}

	[Flags]
	public enum PackageInfoFlags
	{
		Activities = 1,
		Receivers = 2,
		Services = 4,
		Providers = 8,
		Instrumentation = 16,
		IntentFilters = 32,
		Signatures = 64,
		ResolvedFilter = 64,
		MetaData = 128,
		Gids = 256,
		SharedLibraryFiles = 1024,
		UriPermissionPatterns = 2048,
		Permissions = 4096,
		Configurations = 16384,
		MatchDefaultOnly = 65536,
		SigningCertificates = 134217728,
	}

	public class PackageItemInfo : Java.Lang.Object
	{
		public string Name;
		public string PackageName;
		public int Icon;
		public int LabelRes;
		public Android.OS.Bundle MetaData;
	}

	public class ApplicationInfo : PackageItemInfo
	{
		public string DataDir;
		public string SourceDir;
		public int TargetSdkVersion = 28;
		public ApplicationInfoFlags Flags;
		public string ProcessName;
		public int Uid = 10001;
	}

	[Flags]
	public enum ApplicationInfoFlags
	{
		System = 1,
		Debuggable = 2,
		HasCode = 4,
		LargeHeap = 1048576,
	}

	public class ActivityInfo : PackageItemInfo
	{
		public ApplicationInfo ApplicationInfo;
		public ScreenOrientation ScreenOrientation;
		public LaunchMode LaunchMode;
	}

	public class ResolveInfo : Java.Lang.Object
	{
		public ActivityInfo ActivityInfo;
		public int Priority;
		public bool IsDefault;
		/// <summary>
		/// This gives the activity's name, not the label that Android's LoadLabel reads from the
		/// manifest.
		/// </summary>
		public string LoadLabel (PackageManager pm) => ActivityInfo?.Name;
	}

	public class Signature : Java.Lang.Object
	{
		readonly byte [] bytes;
		public Signature (byte [] bytes) { this.bytes = bytes; }
		public byte [] ToByteArray () => (byte []) bytes.Clone ();
		public string ToCharsString () => BitConverter.ToString (bytes).Replace ("-", "").ToLowerInvariant ();
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName;
		public string VersionName;
		public int VersionCode;
		public long LongVersionCode => VersionCode;
		public long FirstInstallTime;
		public long LastUpdateTime;
		public ApplicationInfo ApplicationInfo;
		public ActivityInfo [] Activities;
		public Signature [] Signatures;
		public string [] RequestedPermissions;
	}

	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager ();

		public const string FeatureCamera = "android.hardware.camera";
		public const string FeatureTelephony = "android.hardware.telephony";
		public const string FeatureLocation = "android.hardware.location";
		public const string FeatureLocationGps = "android.hardware.location.gps";

		static readonly long installTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();

		public class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException () { }
			public NameNotFoundException (string name) : base (name) { }
		}

		/// <summary>The other apps on the device: a browser and a mail app (package, activity, the intents they answer).</summary>
		static readonly (string package, string activity, Func<Intent, bool> answers) [] otherApps = {
			("com.android.chrome", "com.google.android.apps.chrome.Main", i => i.Action == Intent.ActionView && (i.Data?.Scheme == "http" || i.Data?.Scheme == "https")),
			("com.google.android.gm", "com.google.android.gm.ComposeActivityGmailExternal", i => (i.Action == Intent.ActionView || i.Action == Intent.ActionSendto) && i.Data?.Scheme == "mailto"),
		};

		static (string package, string activity, Func<Intent, bool> answers) OtherApp (Intent intent) =>
			otherApps.FirstOrDefault (a => (intent.Package == null || intent.Package == a.package) && intent.Component == null && a.answers (intent));

		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			if (packageName != Host.PackageName && otherApps.Any (a => a.package == packageName))
				return new PackageInfo { PackageName = packageName, VersionName = "1.0", VersionCode = 1, FirstInstallTime = installTime, LastUpdateTime = installTime, Signatures = new Signature [0],
					Activities = otherApps.Where (a => a.package == packageName).Select (a => new ActivityInfo { Name = a.activity, PackageName = packageName }).ToArray () };
			if (packageName != Host.PackageName)
				throw new NameNotFoundException (packageName);
			var info = new PackageInfo {
				PackageName = Host.PackageName,
				VersionName = Host.VersionName,
				VersionCode = Host.VersionCode,
				FirstInstallTime = installTime,
				LastUpdateTime = installTime,
				ApplicationInfo = GetApplicationInfo (packageName, 0),
				Signatures = new Signature [0],
			};
			if ((flags & PackageInfoFlags.Activities) != 0 && Host.AppAssembly != null)
				info.Activities = Host.AppAssembly.GetTypes ()
					.Where (t => typeof (Activity).IsAssignableFrom (t) && !t.IsAbstract)
					.Select (t => new ActivityInfo { Name = t.FullName, PackageName = Host.PackageName, ApplicationInfo = info.ApplicationInfo })
					.ToArray ();
			return info;
		}

		public PackageInfo GetPackageInfo (string packageName, int flags) => GetPackageInfo (packageName, (PackageInfoFlags) flags);

		public ApplicationInfo GetApplicationInfo (string packageName, PackageInfoFlags flags)
		{
			if (packageName != Host.PackageName)
				throw new NameNotFoundException (packageName);
			var meta = new Android.OS.Bundle ();
			if (Host.AppAssembly != null)
				foreach (var t in Host.AppAssembly.GetTypes ())
					if (typeof (Application).IsAssignableFrom (t))
						foreach (MetaDataAttribute m in t.GetCustomAttributes (typeof (MetaDataAttribute), false))
							meta.PutString (m.Name, m.Value);
			return new ApplicationInfo {
				Name = Host.Application?.GetType ().FullName,
				PackageName = Host.PackageName,
				ProcessName = Host.PackageName,
				DataDir = Host.DataDir,
				SourceDir = Host.AppAssembly?.Location,
				MetaData = meta,
			};
		}

		public ApplicationInfo GetApplicationInfo (string packageName, int flags) => GetApplicationInfo (packageName, (PackageInfoFlags) flags);

		public IList<PackageInfo> GetInstalledPackages (PackageInfoFlags flags) => new List<PackageInfo> { GetPackageInfo (Host.PackageName, flags) };

		public IList<ApplicationInfo> GetInstalledApplications (PackageInfoFlags flags) => new List<ApplicationInfo> { GetApplicationInfo (Host.PackageName, flags) };

		/// <summary>The app's own activities answer intents on this device, and the browser and the mail app theirs.</summary>
		public IList<ResolveInfo> QueryIntentActivities (Intent intent, PackageInfoFlags flags)
		{
			var r = new List<ResolveInfo> ();
			var t = Host.ResolveActivity (intent);
			if (t != null)
				r.Add (new ResolveInfo { ActivityInfo = new ActivityInfo { Name = t.FullName, PackageName = Host.PackageName } });
			var other = OtherApp (intent);
			// An outside app is listed only when none of the app's own activities answers, and the
			// flags are ignored; Android lists every matching activity.
			if (t == null && other.package != null)
				r.Add (new ResolveInfo { ActivityInfo = new ActivityInfo { Name = other.activity, PackageName = other.package } });
			return r;
		}

		public ResolveInfo ResolveActivity (Intent intent, PackageInfoFlags flags) => QueryIntentActivities (intent, flags).FirstOrDefault ();

		internal ComponentName ResolveActivityComponent (Intent intent)
		{
			var t = Host.ResolveActivity (intent);
			// the system's document picker (part of Android itself) answers a request for a document;
			// the device answers it with a file (Host.AnswerExternal)
			if (t == null && intent.Action == Intent.ActionOpenDocument)
				return new ComponentName ("com.android.documentsui", "com.android.documentsui.picker.PickActivity");
			// so does the system's camera a request for a photo (the device takes it: "camera shoot")
			if (t == null && intent.Action == Android.Provider.MediaStore.ActionImageCapture)
				return new ComponentName ("com.android.camera2", "com.android.camera.CaptureActivity");
			var other = OtherApp (intent);
			if (t == null && other.package != null)
				return new ComponentName (other.package, other.activity);
			return t == null ? null : new ComponentName (Host.PackageName, t.FullName);
		}

		public Intent GetLaunchIntentForPackage (string packageName)
		{
			if (packageName != Host.PackageName || Host.AppAssembly == null)
				return null;
			var t = Host.AppAssembly.GetTypes ().FirstOrDefault (x => (x.GetCustomAttributes (typeof (ActivityAttribute), false).FirstOrDefault () as ActivityAttribute)?.MainLauncher == true);
			if (t == null)
				return null;
			var i = new Intent (Intent.ActionMain);
			i.AddCategory (Intent.CategoryLauncher);
			i.SetComponent (new ComponentName (Host.PackageName, t.FullName));
			return i;
		}

		/// <summary>
		/// The package name is ignored, so the answer always concerns the app itself; Android
		/// checks the package named.
		/// </summary>
		public Permission CheckPermission (string permName, string pkgName) => Host.CheckPermission (permName);

		/// <summary>
		/// Every feature reads as present in this stub; Android answers true only for features the
		/// device has.
		/// </summary>
		public bool HasSystemFeature (string name) => true;

		public string GetInstallerPackageName (string packageName) => null;

		/// <summary>
		/// Any uid gives the app's package name here; Android gives the name for that uid, or null
		/// for an unknown one.
		/// </summary>
		public string GetNameForUid (int uid) => Host.PackageName;
	}
}

namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
			public const string AccessWifiState = "android.permission.ACCESS_WIFI_STATE";
			public const string CallPhone = "android.permission.CALL_PHONE";
			public const string Camera = "android.permission.CAMERA";
			public const string GetAccounts = "android.permission.GET_ACCOUNTS";
			public const string Internet = "android.permission.INTERNET";
			public const string ReadContacts = "android.permission.READ_CONTACTS";
			public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
			public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
			public const string ReadSms = "android.permission.READ_SMS";
			public const string ReceiveSms = "android.permission.RECEIVE_SMS";
			public const string RecordAudio = "android.permission.RECORD_AUDIO";
			public const string SendSms = "android.permission.SEND_SMS";
			public const string Vibrate = "android.permission.VIBRATE";
			public const string WakeLock = "android.permission.WAKE_LOCK";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static Android.Content.ISharedPreferences GetDefaultSharedPreferences (Android.Content.Context context)
			=> context.GetSharedPreferences ((context?.PackageName ?? Host.PackageName) + "_preferences", Android.Content.FileCreationMode.Private);
	}
}
