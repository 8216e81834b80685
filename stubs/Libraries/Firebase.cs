// Stand-in for Firebase (the Xamarin bindings Xamarin.Firebase.Analytics / Common / Iid):
// FirebaseApp, FirebaseAnalytics and FirebaseInstanceId. A plain stand-in: calls are recorded
// (Libraries.AnalyticsCalls) and nothing is sent. The device has no cloud-messaging registration,
// so the instance-id token is null.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Libraries;

namespace Firebase
{
    /// <summary>com.google.firebase.FirebaseApp.</summary>
    public class FirebaseApp : Java.Lang.Object
    {
        static FirebaseApp instance;

        FirebaseApp() { }

        public static FirebaseApp InitializeApp(Context context)
        {
            AnalyticsCalls.Record("Firebase", nameof(InitializeApp));
            lock (typeof(FirebaseApp)) return instance ?? (instance = new FirebaseApp());
        }
    }
}

namespace Firebase.Analytics
{
    /// <summary>com.google.firebase.analytics.FirebaseAnalytics.</summary>
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static FirebaseAnalytics instance;

        FirebaseAnalytics() { }

        public static FirebaseAnalytics GetInstance(Context context)
        {
            lock (typeof(FirebaseAnalytics)) return instance ?? (instance = new FirebaseAnalytics());
        }

        public void LogEvent(string name, Bundle parameters)
        {
            var copy = new Dictionary<string, string>();
            if (parameters != null)
                foreach (var key in parameters.KeySet()) copy[key] = parameters.Get(key)?.ToString();
            AnalyticsCalls.Record("Firebase", nameof(LogEvent), name, copy);
        }

        public void SetCurrentScreen(Activity activity, string screenName, string screenClassOverride) =>
            AnalyticsCalls.Record("Firebase", nameof(SetCurrentScreen), screenName, screenClassOverride);
    }
}

namespace Firebase.Iid
{
    /// <summary>com.google.firebase.iid.FirebaseInstanceId.</summary>
    public class FirebaseInstanceId : Java.Lang.Object
    {
        FirebaseInstanceId() { }

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        /// <summary>The push token; null, as before the device has registered for messaging.</summary>
        public virtual string Token => null;
    }
}
