// Stand-in for the Google Play services client libraries the code calls (Xamarin.GooglePlayServices
// Base/Basement, Location, Analytics): GoogleApiAvailability, GoogleApiClient, Status, the fused
// location provider and the location-settings check, GoogleAnalytics. The stand-in device has Play
// services; the fused provider reports the device's own fix (Android.StandIn.DeviceState) and
// nothing while the device has none; the settings check reports whether location is switched on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.StandIn;

namespace Android.Gms.Common
{
    /// <summary>com.google.android.gms.common.ConnectionResult.</summary>
    public class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
        public const int ServiceVersionUpdateRequired = 2;
        public const int ServiceDisabled = 3;
        public const int ResolutionRequired = 6;
        public const int NetworkError = 7;
        public const int InternalError = 8;
        public const int Canceled = 13;

        public ConnectionResult(int statusCode) { ErrorCode = statusCode; }

        public virtual int ErrorCode { get; }
        public virtual bool IsSuccess => ErrorCode == Success;
        /// <summary>
        /// This is always false in this stub, even for ResolutionRequired, whereas Play services
        /// gives a resolution whenever the result carries a pending intent.
        /// </summary>
        public virtual bool HasResolution => false;
        public virtual string ErrorMessage => IsSuccess ? null : "error " + ErrorCode;
    }

    /// <summary>com.google.android.gms.common.GoogleApiAvailability.</summary>
    public class GoogleApiAvailability : Java.Lang.Object
    {
        GoogleApiAvailability() { }

        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        /// <summary>The stand-in device has Play services installed and up to date.</summary>
        public virtual int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        public virtual bool IsUserResolvableError(int errorCode) =>
            errorCode == ConnectionResult.ServiceMissing || errorCode == ConnectionResult.ServiceVersionUpdateRequired || errorCode == ConnectionResult.ServiceDisabled;
    }
}

namespace Android.Gms.Common.Apis
{
    /// <summary>com.google.android.gms.common.api.Api: names one API of Play services.</summary>
    public sealed class Api : Java.Lang.Object
    {
        internal Api(string name) { Name = name; }
        internal string Name { get; }
    }

    /// <summary>com.google.android.gms.common.api.CommonStatusCodes.</summary>
    public class CommonStatusCodes : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ResolutionRequired = 6;
        public const int NetworkError = 7;
        public const int InternalError = 8;
        public const int Timeout = 15;
        public const int Canceled = 16;
    }

    /// <summary>com.google.android.gms.common.api.Result.</summary>
    public interface IResult : IJavaObject, IDisposable
    {
        Statuses Status { get; }
    }

    /// <summary>com.google.android.gms.common.api.ResultCallback.</summary>
    public interface IResultCallback : IJavaObject, IDisposable
    {
        void OnResult(Java.Lang.Object result);
    }

    /// <summary>
    /// com.google.android.gms.common.api.Status (bound by Xamarin as Statuses). A status that
    /// needs a resolution starts, for the caller's activity, the screen that asks the person to
    /// resolve it; the answer comes back to that activity's OnActivityResult with the request code.
    /// </summary>
    public class Statuses : Java.Lang.Object, IResult
    {
        readonly Func<Activity, int, Intent> resolution;

        public Statuses(int statusCode) : this(statusCode, null) { }

        internal Statuses(int statusCode, Func<Activity, int, Intent> resolution)
        {
            StatusCode = statusCode;
            this.resolution = resolution;
        }

        public virtual int StatusCode { get; }
        public virtual bool IsSuccess => StatusCode == CommonStatusCodes.Success;
        public virtual bool HasResolution => resolution != null;
        public virtual string StatusMessage => null;
        Statuses IResult.Status => this;

        public virtual void StartResolutionForResult(Activity activity, int requestCode)
        {
            if (resolution == null)
                throw new Java.Lang.IllegalStateException("no resolution");
            activity.StartActivityForResult(resolution(activity, requestCode), requestCode);
        }
    }

    /// <summary>
    /// com.google.android.gms.common.api.GoogleApiClient. Connect connects asynchronously on the
    /// main looper and then calls the connection callbacks, as Play services does.
    /// </summary>
    public class GoogleApiClient : Java.Lang.Object
    {
        readonly List<Api> apis;
        readonly List<IConnectionCallbacks> callbacks;
        readonly List<IOnConnectionFailedListener> failedListeners;
        readonly object gate = new object();
        int generation;
        bool connecting, connected;

        GoogleApiClient(List<Api> apis, List<IConnectionCallbacks> callbacks, List<IOnConnectionFailedListener> failed)
        {
            this.apis = apis;
            this.callbacks = callbacks;
            failedListeners = failed;
        }

        /// <summary>GoogleApiClient.ConnectionCallbacks.</summary>
        public interface IConnectionCallbacks : IJavaObject, IDisposable
        {
            void OnConnected(Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        /// <summary>GoogleApiClient.OnConnectionFailedListener.</summary>
        public interface IOnConnectionFailedListener : IJavaObject, IDisposable
        {
            void OnConnectionFailed(ConnectionResult result);
        }

        public virtual bool IsConnected { get { lock (gate) return connected; } }
        public virtual bool IsConnecting { get { lock (gate) return connecting; } }

        /// <summary>
        /// In this stub a connect never fails, so the OnConnectionFailed listeners are never
        /// called, whereas Play services reports failed connections to them.
        /// </summary>
        public virtual void Connect()
        {
            int g;
            lock (gate)
            {
                if (connected || connecting) return;
                connecting = true;
                g = ++generation;
            }
            new Handler(Looper.MainLooper).Post(() =>
            {
                lock (gate)
                {
                    if (g != generation || !connecting) return;
                    connecting = false;
                    connected = true;
                }
                foreach (var c in callbacks.ToList()) c.OnConnected(null);
            });
        }

        public virtual void Disconnect()
        {
            lock (gate)
            {
                connecting = false;
                connected = false;
                generation++;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Disconnect();
            base.Dispose(disposing);
        }

        internal bool HasApi(Api api) => apis.Contains(api);

        /// <summary>GoogleApiClient.Builder.</summary>
        public class Builder : Java.Lang.Object
        {
            readonly List<Api> apis = new List<Api>();
            readonly List<IConnectionCallbacks> callbacks = new List<IConnectionCallbacks>();
            readonly List<IOnConnectionFailedListener> failed = new List<IOnConnectionFailedListener>();

            public Builder(Context context)
            {
                if (context == null) throw new Java.Lang.NullPointerException("Null context is not permitted.");
            }

            public virtual Builder AddApi(Api api) { apis.Add(api); return this; }
            public virtual Builder AddConnectionCallbacks(IConnectionCallbacks listener) { callbacks.Add(listener); return this; }
            public virtual Builder AddOnConnectionFailedListener(IOnConnectionFailedListener listener) { failed.Add(listener); return this; }

            public virtual GoogleApiClient Build()
            {
                if (apis.Count == 0) throw new Java.Lang.IllegalStateException("must call addApi() to add at least one API");
                return new GoogleApiClient(apis.ToList(), callbacks.ToList(), failed.ToList());
            }
        }
    }
}

namespace Android.Gms.Location
{
    using Android.Gms.Common.Apis;
    using Location = Android.Locations.Location;

    /// <summary>com.google.android.gms.location.LocationRequest.</summary>
    public sealed class LocationRequest : Java.Lang.Object
    {
        public const int PriorityHighAccuracy = 100;
        public const int PriorityBalancedPowerAccuracy = 102;
        public const int PriorityLowPower = 104;
        public const int PriorityNoPower = 105;

        LocationRequest() { }

        public static LocationRequest Create() => new LocationRequest();

        public int Priority { get; private set; } = PriorityBalancedPowerAccuracy;
        public long Interval { get; private set; } = 3600000;
        public long FastestInterval { get; private set; } = 600000;
        public long MaxWaitTime { get; private set; }

        public LocationRequest SetPriority(int priority) { Priority = priority; return this; }
        public LocationRequest SetInterval(long millis) { Interval = millis; return this; }
        public LocationRequest SetFastestInterval(long millis) { FastestInterval = millis; return this; }
        public LocationRequest SetMaxWaitTime(long millis) { MaxWaitTime = millis; return this; }
    }

    /// <summary>com.google.android.gms.location.LocationAvailability.</summary>
    public sealed class LocationAvailability : Java.Lang.Object
    {
        internal LocationAvailability(bool available) { IsLocationAvailable = available; }
        public bool IsLocationAvailable { get; }
    }

    /// <summary>com.google.android.gms.location.LocationResult.</summary>
    public sealed class LocationResult : Java.Lang.Object
    {
        internal LocationResult(IList<Location> locations) { Locations = locations; }
        public IList<Location> Locations { get; }
        public Location LastLocation => Locations.LastOrDefault();
    }

    /// <summary>com.google.android.gms.location.LocationCallback.</summary>
    public class LocationCallback : Java.Lang.Object
    {
        public virtual void OnLocationAvailability(LocationAvailability locationAvailability) { }
        public virtual void OnLocationResult(LocationResult result) { }
    }

    /// <summary>
    /// com.google.android.gms.location.FusedLocationProviderClient over the stand-in device: a
    /// registered callback gets the device's fix (on the main looper, or the looper given) once
    /// one exists and location is on, and every new fix after that.
    /// </summary>
    public class FusedLocationProviderClient : Java.Lang.Object
    {
        /// <summary>
        /// The registrations are static, so they are shared by every client instance. A callback
        /// registered through one client can be removed through any other.
        /// </summary>
        static readonly Dictionary<LocationCallback, Looper> callbacks = new Dictionary<LocationCallback, Looper>();

        static FusedLocationProviderClient()
        {
            DeviceState.LocationChanged += l =>
            {
                List<KeyValuePair<LocationCallback, Looper>> now;
                lock (callbacks) now = callbacks.ToList();
                foreach (var kv in now) Deliver(kv.Key, kv.Value, l);
            };
        }

        internal FusedLocationProviderClient() { }

        public virtual Task RequestLocationUpdatesAsync(LocationRequest request, LocationCallback callback, Looper looper)
        {
            if (request == null || callback == null) throw new Java.Lang.NullPointerException();
            looper = looper ?? Looper.MainLooper;
            lock (callbacks) callbacks[callback] = looper;
            var l = DeviceState.Location;
            if (l != null) Deliver(callback, looper, l);
            return Task.CompletedTask;
        }

        public virtual Task RemoveLocationUpdatesAsync(LocationCallback callback)
        {
            if (callback != null)
                lock (callbacks) callbacks.Remove(callback);
            return Task.CompletedTask;
        }

        /// <summary>The device's last fix, or null when it has none or location is off.</summary>
        public virtual Task<Location> GetLastLocationAsync() =>
            Task.FromResult(DeviceState.LocationEnabled && DeviceState.Location != null ? new Location(DeviceState.Location) { Provider = "fused" } : null);

        static void Deliver(LocationCallback callback, Looper looper, Location l)
        {
            new Handler(looper).Post(() =>
            {
                bool still;
                lock (callbacks) still = callbacks.ContainsKey(callback);
                if (!still || !DeviceState.LocationEnabled) return;
                callback.OnLocationResult(new LocationResult(new List<Location> { new Location(l) { Provider = "fused" } }));
            });
        }
    }

    /// <summary>com.google.android.gms.location.LocationSettingsRequest.</summary>
    public sealed class LocationSettingsRequest : Java.Lang.Object
    {
        LocationSettingsRequest(IList<LocationRequest> requests, bool alwaysShow)
        {
            Requests = requests;
            AlwaysShow = alwaysShow;
        }

        internal IList<LocationRequest> Requests { get; }
        internal bool AlwaysShow { get; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly List<LocationRequest> requests = new List<LocationRequest>();
            bool alwaysShow;

            public Builder AddLocationRequest(LocationRequest request) { requests.Add(request); return this; }
            public Builder AddAllLocationRequests(ICollection<LocationRequest> list) { requests.AddRange(list); return this; }
            public Builder SetAlwaysShow(bool show) { alwaysShow = show; return this; }
            public LocationSettingsRequest Build() => new LocationSettingsRequest(requests.ToList(), alwaysShow);
        }
    }

    /// <summary>com.google.android.gms.location.LocationSettingsResult.</summary>
    public sealed class LocationSettingsResult : Java.Lang.Object, IResult
    {
        internal LocationSettingsResult(Statuses status) { Status = status; }
        public Statuses Status { get; }
    }

    /// <summary>com.google.android.gms.location.SettingsApi.</summary>
    public interface ISettingsApi : IJavaObject, IDisposable
    {
        Task<LocationSettingsResult> CheckLocationSettingsAsync(GoogleApiClient client, LocationSettingsRequest locationSettingsRequest);
    }

    sealed class SettingsApi : Java.Lang.Object, ISettingsApi
    {
        /// <summary>
        /// Success when location is switched on; otherwise RESOLUTION_REQUIRED with a resolution
        /// that asks the person to switch it on (LocationSettingsActivity).
        /// </summary>
        public Task<LocationSettingsResult> CheckLocationSettingsAsync(GoogleApiClient client, LocationSettingsRequest request)
        {
            if (client == null || !client.IsConnected)
                return Task.FromResult(new LocationSettingsResult(new Statuses(CommonStatusCodes.Canceled)));
            if (DeviceState.LocationEnabled)
                return Task.FromResult(new LocationSettingsResult(new Statuses(CommonStatusCodes.Success)));
            return Task.FromResult(new LocationSettingsResult(new Statuses(CommonStatusCodes.ResolutionRequired,
                (activity, code) => new Intent(activity, typeof(LocationSettingsActivity)))));
        }
    }

    /// <summary>
    /// The screen Play services shows for the RESOLUTION_REQUIRED status of the location-settings
    /// check: it asks the person to switch device location on. OK switches it on and returns
    /// Result.Ok; "No thanks" or back returns Result.Canceled.
    /// </summary>
    [Activity(Label = "Location settings")]
    public class LocationSettingsActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetResult(Result.Canceled);
            new AlertDialog.Builder(this)
                .SetMessage("Turn on device location? The app asks for your location.")
                .SetCancelable(true)
                .SetPositiveButton("OK", (s, e) =>
                {
                    DeviceState.LocationEnabled = true;
                    SetResult(Result.Ok);
                    Finish();
                })
                .SetNegativeButton("No thanks", (s, e) =>
                {
                    SetResult(Result.Canceled);
                    Finish();
                })
                .SetOnCancelListener((s, e) => Finish())
                .Show();
        }
    }

    /// <summary>com.google.android.gms.location.LocationServices.</summary>
    public static class LocationServices
    {
        public static readonly Api API = new Api("LocationServices.API");

        public static ISettingsApi SettingsApi { get; } = new SettingsApi();

        public static FusedLocationProviderClient GetFusedLocationProviderClient(Activity activity) => new FusedLocationProviderClient();

        public static FusedLocationProviderClient GetFusedLocationProviderClient(Context context) => new FusedLocationProviderClient();
    }
}

namespace Android.Gms.Analytics
{
    /// <summary>
    /// com.google.android.gms.analytics.GoogleAnalytics: a plain stand-in that records the calls
    /// (Calls) and sends nothing.
    /// </summary>
    public class GoogleAnalytics : Java.Lang.Object
    {
        static GoogleAnalytics instance;

        public static readonly List<string> Calls = new List<string>();

        GoogleAnalytics() { }

        public static GoogleAnalytics GetInstance(Context context)
        {
            lock (Calls) return instance ?? (instance = new GoogleAnalytics());
        }

        public virtual void DispatchLocalHits()
        {
            lock (Calls) Calls.Add("DispatchLocalHits");
        }
    }
}
