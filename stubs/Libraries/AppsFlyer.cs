// Stand-in for AppsFlyer (the Xamarin binding of the AppsFlyer Android SDK 5.x, namespace
// Com.Appsflyer): AppsFlyerLib, AFLogger.LogLevel and IAppsFlyerConversionListener. A plain
// stand-in: each call is recorded (Libraries.AnalyticsCalls) and nothing is sent; attribution data
// arrives when the device stand-in delivers it to the registered conversion listener, and a deep
// link's query values go to its app-open callback (SendDeepLinkData).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Libraries;

namespace Com.Appsflyer
{
    /// <summary>AppsFlyer's conversion / attribution callbacks.</summary>
    public interface IAppsFlyerConversionListener : IJavaObject, IDisposable
    {
        void OnAppOpenAttribution(IDictionary<string, string> attributionData);
        void OnAttributionFailure(string error);
        void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> conversionData);
        void OnConversionDataFail(string error);
    }

    /// <summary>AFLogger.</summary>
    public class AFLogger : Java.Lang.Object
    {
        /// <summary>AFLogger.LogLevel.</summary>
        public sealed class LogLevel : Java.Lang.Object
        {
            LogLevel(string name) { this.name = name; }
            readonly string name;
            public static readonly LogLevel None = new LogLevel("NONE");
            public static readonly LogLevel Error = new LogLevel("ERROR");
            public static readonly LogLevel Warning = new LogLevel("WARNING");
            public static readonly LogLevel Info = new LogLevel("INFO");
            public static readonly LogLevel Debug = new LogLevel("DEBUG");
            public static readonly LogLevel Verbose = new LogLevel("VERBOSE");
            public override string ToString() => name;
        }
    }

    /// <summary>AppsFlyerLib: the SDK's entry point (Instance).</summary>
    public class AppsFlyerLib : Java.Lang.Object
    {
        const string Lib = "AppsFlyer";
        readonly object gate = new object();
        string uid;
        IAppsFlyerConversionListener listener;

        AppsFlyerLib() { }

        public static AppsFlyerLib Instance { get; } = new AppsFlyerLib();

        public virtual AppsFlyerLib Init(string devKey, IAppsFlyerConversionListener conversionListener, Context context)
        {
            AnalyticsCalls.Record(Lib, nameof(Init), devKey);
            listener = conversionListener ?? listener;
            return this;
        }

        public virtual void StartTracking(Application application, string devKey) => AnalyticsCalls.Record(Lib, nameof(StartTracking), devKey);

        public virtual void RegisterConversionListener(Context context, IAppsFlyerConversionListener conversionListener)
        {
            AnalyticsCalls.Record(Lib, nameof(RegisterConversionListener), conversionListener);
            listener = conversionListener;
        }

        public virtual void SetLogLevel(AFLogger.LogLevel logLevel) => AnalyticsCalls.Record(Lib, nameof(SetLogLevel), logLevel?.ToString());

        public virtual void SetAndroidIdData(string androidId) => AnalyticsCalls.Record(Lib, nameof(SetAndroidIdData), androidId);

        public virtual void SetCustomerUserId(string id) => AnalyticsCalls.Record(Lib, nameof(SetCustomerUserId), id);

        public virtual void TrackEvent(Context context, string eventName, IDictionary<string, Java.Lang.Object> eventValues)
        {
            var copy = new Dictionary<string, string>();
            if (eventValues != null)
                foreach (var kv in eventValues) copy[kv.Key] = kv.Value?.ToString();
            AnalyticsCalls.Record(Lib, nameof(TrackEvent), eventName, copy);
        }

        /// <summary>A deep link the activity was opened with: its query values go to the app-open callback (later, on the UI thread), as the SDK hands a link it resolves.</summary>
        public virtual void SendDeepLinkData(Activity activity)
        {
            AnalyticsCalls.Record(Lib, nameof(SendDeepLinkData), activity?.GetType().Name);
            var link = activity?.Intent?.Data;
            var cb = listener;
            if (link == null || cb == null) return;
            var values = new Dictionary<string, string>();
            foreach (var name in link.QueryParameterNames)
                values[name] = link.GetQueryParameter(name);
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => cb.OnAppOpenAttribution(values));
        }

        /// <summary>This install's AppsFlyer id: "millis-random", made on first use.</summary>
        public virtual string GetAppsFlyerUID(Context context)
        {
            lock (gate)
            {
                if (uid == null)
                {
                    long high = (long)((ulong)Random.Shared.NextInt64() >> 1);
                    uid = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + "-" + high;
                }
                return uid;
            }
        }
    }
}
