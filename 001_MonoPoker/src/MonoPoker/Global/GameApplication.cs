/*
 * Android application object, created once per process, that stores itself and its application
 * context in static fields so any code can reach them through Current and GetContext. OnCreate
 * hooks both crash paths, registers receivers for screen on/off and connectivity changes, and
 * starts the analytics, attribution, push and session-recording SDKs. Background state and the top
 * activity name are not stored: they are recomputed on every read by asking ActivityManager for
 * the most recent task. Both statics stay null until OnCreate has run. OnTerminate unregisters the
 * two receivers, and the memory callbacks request garbage collections.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using UXCam = Com.CaldeTra.CaldeTra;
using Firebase.Analytics;
using Android.InputMethodServices;
using MonoPoker.Utilities;
using Com.Appsflyer;
using Com.Prideno.Sdk.Android;

namespace MonoPoker.Global
{
    /// <summary>
    /// LargeHeap asks Android to give this process a larger heap than the default.
    /// </summary>
    [Application(LargeHeap = true)]
    [MetaData("com.google.android.gms.version",
        Value = "8487000")]
    public class GameApplication : Application, IServiceConnection 
    {
        static GameApplication current;
        /// <summary>
        /// Settable slots where activities can be kept for app-wide access;
        /// HandleUnhandledException clears MainActivity and GameActivity before it ends the
        /// process.
        /// </summary>
        public GameActivity GameActivity { get; set; }
        public MainActivity MainActivity { get; set; }
        public CashierActivity CashierActivity { get; set; }
        public MTTrophy.TrophyCameraActivity Trophycameraactivity { get; set; }
        public FileExplorerActivity FileExplorerActivity { get; set; }
        public LoginActivity LoginActivity { get; set; }
        /// <summary>
        /// Each read makes a fresh ActivityManager query, so callers reading it in a loop pay that
        /// cost every time.
        /// </summary>
        public bool IsAppInBackground
        {
            get
            {
                return IsApplicationInBackground();
            }
        }
        ScreenLockReceiver screenLockReceiver;
        public FirebaseAnalytics mFirebaseAnalytics;
        public NetworkChangeReceiver networkChangeReceiver;

        public bool IsNotificationReceiverRegistered { get; set; }
        public bool IsGameAreaAlreadyOpened { get; set; }
        public bool AppStarted { get; set; }
        /// <summary>
        /// Holds the class name of the most recent task's top activity, or an empty string when
        /// there is no task or the query throws.
        /// </summary>
        public string TopActivity
        {
            get
            {
                return GetTopActivity();

            }
        }
        public static GameApplication Current
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Holds the application context rather than an activity context, so it can live as long as
        /// the process.
        /// </summary>
        static Android.Content.Context mContext;
        public static Android.Content.Context GetContext()
        {
            return mContext;
        }
        /// <summary>
        /// Constructor the Xamarin runtime uses when it wraps an existing Java object, handing JNI
        /// handle ownership to the base class.
        /// </summary>
        public GameApplication(IntPtr handle, JniHandleOwnership ownerShip)
            : base(handle, ownerShip)
        {

        }
        public GameApplication() : base()
        {

            LogManager.WriteToFile("GameApplication called");
        }

        /// <summary>
        /// Reports background only when the top activity of the most recent task belongs to another
        /// package. If that package is another app's, the method returns true and also sets
        /// GlobalApp.Current.IsAppInBackground. An empty task list or an exception leaves the
        /// result false, so failures read as foreground.
        /// </summary>
        private bool IsApplicationInBackground()
        {
            bool _inbackground = false;
            try
            {
                IList<Android.App.ActivityManager.RunningTaskInfo> procInfos = ((ActivityManager)this.ApplicationContext.GetSystemService(Context.ActivityService)).GetRunningTasks(1);
                if (procInfos.Count > 0 && !procInfos[0].TopActivity.PackageName.Equals(ApplicationContext.PackageName))
                {
                    GlobalApp.Current.IsAppInBackground = true;
                    _inbackground = true;
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "IsApplicationInBackground");
            }
            return _inbackground;
        }
        private string GetTopActivity()
        {
            string _topActivityname = string.Empty;
            try
            {
                // GetRunningTasks(1) limits the query to the single most recent task.
                IList<Android.App.ActivityManager.RunningTaskInfo> procInfos = ((ActivityManager)this.ApplicationContext.GetSystemService(Context.ActivityService)).GetRunningTasks(1);
                if (procInfos.Count > 0)
                {
                    _topActivityname = procInfos[0].TopActivity.ClassName;
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetTopActivity");
            }
            return _topActivityname;
        }
        public override void OnCreate()
        {
            base.OnCreate();

            Android.Content.Context context = ApplicationContext;
            // Stored first so that GetContext already works for the receivers and SDKs set up
            // below.
            mContext = context;

            // Managed exceptions go to HandleUnhandledException, and exceptions raised through the
            // Android runtime go to AndroidEnvironment_UnhandledExceptionRaiser.
            AppDomain.CurrentDomain.UnhandledException += HandleUnhandledException;
            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;
            current = this;
            screenLockReceiver = new ScreenLockReceiver(); // Dynamic way for Screen off/on Event Receiver
            IntentFilter filter = new IntentFilter();
            filter.AddAction(Intent.ActionScreenOn);
            filter.AddAction(Intent.ActionScreenOff);
            // Registered at runtime, this receiver stays active until OnTerminate unregisters it.
            RegisterReceiver(screenLockReceiver, filter);
            mFirebaseAnalytics = FirebaseAnalytics.GetInstance(this);
            networkChangeReceiver = new NetworkChangeReceiver();
            IntentFilter intentFilter = new IntentFilter(Android.Net.ConnectivityManager.ConnectivityAction);
            RegisterReceiver(networkChangeReceiver, intentFilter);
            // Only Java exceptions are caught here; a managed exception thrown by any SDK call
            // below propagates out of OnCreate.
            try
            {

                Firebase.FirebaseApp.InitializeApp(this); // Initializes The Firebase Messaging
                var androidId = Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver,
                          Android.Provider.Settings.Secure.AndroidId);

                // The AppsFlyer ID comes from GlobalApp, and a separate
                // AppsFlyerConversionDelegate instance is created here and again when the listener
                // is registered below.
                AppsFlyerLib.Instance.Init(GlobalApp.Current.AppsFlyerId, new AppsFlyerConversionDelegate(), this);
                AppsFlyerLib.Instance.SetAndroidIdData(androidId);
                AppsFlyerLib.Instance.StartTracking(this, GlobalApp.Current.AppsFlyerId);
                AppsFlyerLib.Instance.RegisterConversionListener(this, new AppsFlyerConversionDelegate());
                AppsFlyerLib.Instance.SetLogLevel(AFLogger.LogLevel.Verbose);



                WebEngageConfig config = new WebEngageConfig.Builder()
                  .SetWebEngageKey(GlobalApp.Current.WebEngageKey)
                   .SetPushSmallIcon(Resource.Drawable.webengage_logo)
                  .SetDebugMode(true) // This will mark push token as IN_DEVELOPMENT
                    .Build();
                // WebEngage activity lifecycle callbacks are registered on the application, so
                // they apply to every activity started afterwards.
                RegisterActivityLifecycleCallbacks(new WebEngageActivityLifeCycleCallbacks(this, config));
                // The Firebase registration token is read after InitializeApp above and passed to
                // PrideNo together with the push and in-app callbacks.
                string reg_id = Firebase.Iid.FirebaseInstanceId.Instance.Token;
                PrideNo.Get().SetRegistrationID(reg_id);
                PrideNo.RegisterPushNotificationCallback(new MyPushNotificationCallbacks());
                PrideNo.RegisterInAppNotificationCallback(new InAppNotificationCallbacks());

                // Reads a stored value under "uxcamkey", passing the current GlobalApp key as the
                // fallback, and writes the result back before starting the recorder with it.
                GlobalApp.Current.UXCamKey = Utility.GetData("uxcamkey", GlobalApp.Current.UXCamKey, this.ApplicationContext);
                UXCam.StartWithKey(GlobalApp.Current.UXCamKey);
                // Masks every text field in the recorded sessions.
                UXCam.OccludeAllTextFields(true);
            }
            catch (Java.Lang.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.MAT, e, "OnCreate");
            }
        }

        /// <summary>
        /// Logs the exception raised through the Android runtime and then requests a Java garbage
        /// collection; the process is not ended here.
        /// </summary>
        private void AndroidEnvironment_UnhandledExceptionRaiser(object sender, global::Android.Runtime.RaiseThrowableEventArgs e)
        {
            string _logStack = string.Empty;
            if (e.Exception.InnerException != null)
            {
                _logStack = e.Exception.InnerException.StackTrace.ToString();
            }
            else
            {
                _logStack = e.Exception.StackTrace.ToString();
            }
            LogManager.WriteToFile(LogManager.LogTags.GLOBAL_APP, e.Exception, "UnhandledException");
            Java.Lang.JavaSystem.Gc();
        }

        /// <summary>
        /// Clears the two activity references, logs the exception and kills this process by its own
        /// pid.
        /// </summary>
        private void HandleUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MainActivity = null;
            GameActivity = null;
            Exception ex = (Exception)e.ExceptionObject;
            LogManager.WriteToFile(LogManager.LogTags.GLOBAL_APP, ex, "UnhandledException");
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            Java.Lang.JavaSystem.Gc();
        }
        /// <summary>
        /// Sends the Google Analytics hits queued on the device right away instead of waiting for
        /// the next scheduled dispatch.
        /// </summary>
        public void DispatchLocalHits()
        {
            Android.Gms.Analytics.GoogleAnalytics.GetInstance(this).DispatchLocalHits();
        }
        public override void OnLowMemory()
        {
            base.OnLowMemory();
            // Requests two garbage collections back to back when the system reports low memory.
            Java.Lang.Runtime.GetRuntime().Gc();
            Java.Lang.Runtime.GetRuntime().Gc();
        }
        public override void OnTerminate()
        {
            // Null checks guard the case where OnCreate never assigned the receivers; Google
            // Analytics is disposed only inside the first check.
            if (screenLockReceiver != null)
            {
                UnregisterReceiver(screenLockReceiver);
                Android.Gms.Analytics.GoogleAnalytics.GetInstance(this).Dispose();
            }

            if (networkChangeReceiver != null)
            {
                UnregisterReceiver(networkChangeReceiver);
            }
            base.OnTerminate();

        }

        /// <summary>
        /// Requests a garbage collection for every trim level, without checking which level was
        /// passed.
        /// </summary>
        public override void OnTrimMemory(TrimMemory level)
        {
            base.OnTrimMemory(level);
            Java.Lang.Runtime.GetRuntime().Gc();
        }

        #region IServiceConnection Implementation

        /// <summary>
        /// Both IServiceConnection callbacks are left empty, so binding to a service through this
        /// object has no effect when it connects or disconnects.
        /// </summary>
        public void OnServiceConnected(ComponentName name, IBinder service)
        {
        }


        public void OnServiceDisconnected(ComponentName name)
        {
        }
        #endregion
    }
}
