/*
 * Gets the device position once and turns it into a street address. Initialize checks Google Play
 * services, creates the platform listener, fused request and callback, then connects a
 * GoogleApiClient; OnConnected runs the settings check, which either opens the system settings
 * dialog or calls GetLocationAsync. GetLocationAsync starts both the LocationManager listener and
 * fused updates, and schedules a one-minute timer that hands over the listener's last location.
 * The first source that reports reaches GotLocation, which tears every source down,
 * reverse-geocodes, fills GlobalApp.Current.address and raises OnUserAddress; a failure or a null
 * location raises OnCancelled instead.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common.Apis;
using Android.Gms.Common;
using Android.Gms.Location;
using Android.Locations;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V4.Content;
using Object = Java.Lang.Object;
using static Android.Gms.Common.Apis.GoogleApiClient;
using System.Threading.Tasks;
using MonoPoker.Priridor.entities;
using MonoPoker.Global;
using Android;

namespace MonoPoker.Utilities
{
    public class GeoLocation : Object, IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener
    {
        #region Variable
        /// <summary>
        /// Values are in milliseconds: the fused request uses 5 minutes as interval, 2 minutes as
        /// fastest interval and 1 minute as maximum wait, and the fallback timer fires after 1
        /// minute.
        /// </summary>
        private const long ONE_MINUTE = 60 * 1000;
        private const long FIVE_MINUTES = 5 * 60 * 1000;
        private const long TWO_MINUTES = 2 * 60 * 1000;

        /// <summary>
        /// Passed to StartResolutionForResult, so the activity receives this code in its result
        /// when the settings dialog closes.
        /// </summary>
        public int locationSettingRequestCode = 198;
        /// <summary>
        /// Set to true just before the settings dialog is started; nothing in this class resets it.
        /// </summary>
        public bool IsUserSentToSettings;
        public System.Action<Location> LocationUpdated;
        private readonly string[] PermissionsLocation = { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation };
        public Activity parentActivity;
        public System.Action ShowLoader;
        public System.Action HideLoader;
        public System.Action OnCancelled;
        public System.Action<Android.Locations.Address, Android.Locations.Location> OnUserAddress;
        /// <summary>
        /// When true, GetLocationAsync raises OnCancelled on entry but still goes on to request
        /// updates.
        /// </summary>
        public bool isSplash;
        public Android.Locations.Address address;
        public Android.Locations.Location location;
        public GoogleApiClient mGoogleApiClient;
        public LocationRequest mLocationRequest;
        public FusedLocationProviderClient fusedLocationProviderClient;
        public FusedLocationCallback locationCallback;
        private GPSTracker gPSTracker;
        private GetLastLocationTimer getLastLocation;
        /// <summary>
        /// A null timer means no fallback is pending; RemoveLocationFunctions cancels and clears it
        /// so a later GetLocationAsync can schedule a new one.
        /// </summary>
        private Java.Util.Timer timer;

        string SCREENLOCK = "SCREENLOCKXXX:";
        /// <summary>
        /// Set once OnConnected has run; until then BuildGoogleApiClient creates a fresh client on
        /// every call.
        /// </summary>
        private bool ONConnectedCalled;
        #endregion

        /// <summary>
        /// Only stores the activity; Initialize must run before GetLocationAsync, because the
        /// tracker, fused client and request it uses are created there.
        /// </summary>
        public GeoLocation(Activity parentActivity)
        {
            this.parentActivity = parentActivity;
        }
        /// <summary>
        /// Each part is created only when its field is null, so repeated calls reuse the existing
        /// ones, while a call after RemoveLocationFunctions rebuilds what that method cleared. Both
        /// the tracker and the fused callback are wired to GotLocation, so whichever reports first
        /// wins.
        /// </summary>
        public void Initialize()
        {
            try
            {
                Console.WriteLine(SCREENLOCK + " GL:Initialize called");
                if (CheckGooglePlayServices())
                {
                    if (gPSTracker == null)
                    {
                        gPSTracker = new GPSTracker(parentActivity);
                        gPSTracker.LocationUpdated = GotLocation;
                    }
                    if (mLocationRequest == null)
                    {
                        mLocationRequest = LocationRequest.Create();
                        mLocationRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                        mLocationRequest.SetInterval(FIVE_MINUTES);
                        mLocationRequest.SetFastestInterval(TWO_MINUTES);
                        mLocationRequest.SetMaxWaitTime(ONE_MINUTE);
                    }
                    if (fusedLocationProviderClient == null)
                    {
                        fusedLocationProviderClient = LocationServices.GetFusedLocationProviderClient(parentActivity);
                    }
                    if (locationCallback == null)
                    {
                        locationCallback = new FusedLocationCallback();
                        locationCallback.LocationUpdated = GotLocation;
                    }
                    Console.WriteLine(SCREENLOCK + " GL:Initialize BuildGoogleApiClient fired");
                    BuildGoogleApiClient();
                }
                else
                {
                    OnCancelled?.Invoke();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MAIN_MENU, ex, "LocationSettingRequest");
                OnCancelled?.Invoke();
            }
        }

        /// <summary>
        /// Any result other than Success (missing, outdated or disabled services) is treated as
        /// unavailable, and Initialize then raises OnCancelled.
        /// </summary>
        private bool CheckGooglePlayServices()
        {
            // check for google-play-services availablity
            return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(parentActivity) == ConnectionResult.Success;
        }

        /// <summary>
        /// The builder registers this object for connection callbacks and failures, so the outcome
        /// of Connect arrives asynchronously in OnConnected, OnConnectionSuspended or
        /// OnConnectionFailed.
        /// </summary>
        private void BuildGoogleApiClient()
        {
            // build a google API client for the fused location provider.
            if (mGoogleApiClient == null || !ONConnectedCalled)
            {
                mGoogleApiClient = new GoogleApiClient.Builder(parentActivity)
                    .AddApi(LocationServices.API)
                    .AddConnectionCallbacks(this)
                    .AddOnConnectionFailedListener(this)
                    .Build();
            }

            if (mGoogleApiClient != null)
            {
                mGoogleApiClient.Connect();
                Console.WriteLine(SCREENLOCK + " GL:BuildGoogleApiClient Connect fired");
            }
        }

        /// <summary>
        /// With fine permission already granted and no forced request, location is fetched
        /// directly. Otherwise both coarse and fine permissions are requested under
        /// requestLocationId, and the user's answer goes to the activity's permission result
        /// handler, not back here.
        /// </summary>
        public async Task GetLocationPermissionAsync(int requestLocationId, bool permissionIsnotGranted = false)
        {
            if (!permissionIsnotGranted && parentActivity.CheckSelfPermission(Manifest.Permission.AccessFineLocation) == Permission.Granted)
            {
                await GetLocationAsync();
                return;
            }

            parentActivity.ShouldShowRequestPermissionRationale(Manifest.Permission.AccessFineLocation);
            parentActivity.RequestPermissions(PermissionsLocation, requestLocationId);
        }

        /// <summary>
        /// Runs as async void from OnConnected, so its exceptions are only written to the console
        /// here and do not raise OnCancelled. SetAlwaysShow asks the settings API to show the
        /// dialog whenever the settings need changing.
        /// </summary>
        private async void CheckLocationsettings()
        {
            try
            {
                var builder = new LocationSettingsRequest.Builder().AddLocationRequest(mLocationRequest);
                builder.SetAlwaysShow(true); //this is the key ingredient
                var result = await LocationServices.SettingsApi.CheckLocationSettingsAsync(mGoogleApiClient, builder.Build());

                if (result.Status.StatusCode == CommonStatusCodes.ResolutionRequired)
                {
                    Console.WriteLine(SCREENLOCK + " GL:CheckLocationsettings IsUserSentToSettings :" + IsUserSentToSettings.ToString());
                    IsUserSentToSettings = true;
                    result.Status.StartResolutionForResult(parentActivity, locationSettingRequestCode);
                }
                else
                {
                    // Below API 23 location permission is granted at install, so no runtime check
                    // is made; on 23 and above, without fine permission, nothing is started from
                    // this branch.
                    if ((int)Android.OS.Build.VERSION.SdkInt < 23)
                    {
                        Console.WriteLine(SCREENLOCK + " GL:CheckLocationsettings GetLocationAsync fired");
                        // Not awaited; GetLocationAsync catches its own exceptions and reports
                        // them through OnCancelled.
                        GetLocationAsync();
                    }
                    else
                    {
                        if (ContextCompat.CheckSelfPermission(parentActivity, Manifest.Permission.AccessFineLocation) == Permission.Granted)
                        {
                            Console.WriteLine(SCREENLOCK + " GL:CheckLocationsettings GetLocationAsync fired1");
                            GetLocationAsync();
                        }
                    }
                }
            }

            catch (Exception exx)
            {
                System.Console.WriteLine("CheckLocationsettings Exception :"+ exx.ToString());
            }
        }

        /// <summary>
        /// Starts both location sources and then the fallback timer; the timer is scheduled only
        /// when none is pending and a tracker exists.
        /// </summary>
        public async Task GetLocationAsync()
        {
            try
            {
                Console.WriteLine(SCREENLOCK + " GL:GetLocationAsync isSplash :" + isSplash.ToString());
                if (isSplash)
                {
                    Console.WriteLine(SCREENLOCK + " GL:GetLocationAsync OnCancelled fired :" + isSplash.ToString());
                    OnCancelled?.Invoke();
                }

                Console.WriteLine(SCREENLOCK + " GL:GetLocationAsync RequestLocationUpdatesAsync fired");

                if ((int)Android.OS.Build.VERSION.SdkInt < 23)
                {
                    gPSTracker.getLocation();
                    await fusedLocationProviderClient.RequestLocationUpdatesAsync(mLocationRequest, locationCallback, null);
                }
                else
                {
                    // On API 23+ without fine permission no updates are requested, but the timer
                    // below is still scheduled; after one minute it delivers the tracker's
                    // location, which can be null, and GotLocation then raises OnCancelled.
                    if (ContextCompat.CheckSelfPermission(parentActivity, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted)
                    {
                        gPSTracker.getLocation();
                        await fusedLocationProviderClient.RequestLocationUpdatesAsync(mLocationRequest, locationCallback, null);
                    }
                }
                if (timer == null && gPSTracker != null)
                {
                    getLastLocation = new GetLastLocationTimer(gPSTracker);
                    timer = new Java.Util.Timer();
                    timer.Schedule(getLastLocation, ONE_MINUTE);
                    // The timer task runs on a timer thread, so the result is passed to the UI thread.
                    getLastLocation.LocationUpdated = location => parentActivity.RunOnUiThread(() => GotLocation(location));
                }
            }
            catch (Exception ex)
            {
                HideLoader?.Invoke();
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetLocationAsync");
                OnCancelled?.Invoke();
            }
        }

        /// <summary>
        /// Called by the fused callback, the platform listener or the timer.
        /// RemoveLocationFunctions runs first and detaches every delegate, so updates arriving
        /// later are dropped. The geocoder is asked for at most one result; if it finds none, the
        /// address passed on is null and GlobalApp.Current.address is left unchanged, but
        /// OnUserAddress is still raised. The stored latitude and longitude come from the geocoded
        /// address, not from the raw location.
        /// </summary>
        public async void GotLocation(Location location)
        {
            try
            {
                RemoveLocationFunctions();

                if (location == null)
                {
                    OnCancelled?.Invoke();
                    return;
                }
                var addressList = await new Geocoder(parentActivity)
                        .GetFromLocationAsync(location.Latitude,
                                              location.Longitude, 1);
                var address = addressList.FirstOrDefault();

                if (address != null)
                {
                    GlobalApp.Current.address = new AddressEntity()
                    {
                        lat = address.Latitude.ToString(),
                        lang = address.Longitude.ToString(),
                        state = address.AdminArea,
                        country = address.CountryName,
                        city = address.Locality
                    };
                }

                DisplayAddress(address, location);
            }
            catch (Exception ex)
            {
                HideLoader?.Invoke();
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GotLocation");
                OnCancelled?.Invoke();
            }
        }

        /// <summary>
        /// Stops sources in order: the timer, the platform listener and fused updates, the API
        /// client connection, then the delegates, and finally drops all references. Afterwards
        /// GetLocationAsync needs Initialize to run again, since the tracker and fused client are
        /// null. Exceptions here are only logged.
        /// </summary>
        public void RemoveLocationFunctions()
        {
            try
            {
                if (timer != null)
                {
                    timer.Cancel();
                    timer = null;
                }
                gPSTracker?.stopUsingGPS();
                fusedLocationProviderClient?.RemoveLocationUpdatesAsync(locationCallback);
                if (mGoogleApiClient != null && mGoogleApiClient.IsConnected)
                {
                    mGoogleApiClient.Disconnect();
                }
                if (gPSTracker != null)
                {
                    gPSTracker.LocationUpdated = null;
                }
                if (locationCallback != null)
                {
                    locationCallback.LocationUpdated = null;
                }
                fusedLocationProviderClient = null;
                gPSTracker = null;
                locationCallback = null;
                mGoogleApiClient.Dispose();
                mGoogleApiClient = null;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "RemoveLocationFunctions");
            }
        }

        /// <summary>
        /// Keeps the last address and location on the instance before notifying the listener.
        /// </summary>
        private  void DisplayAddress(Android.Locations.Address address, Location location)
        {
            this.address = address;
            this.location = location;
            OnUserAddress?.Invoke(address, location);
        }

        /// <summary>
        /// Marks the connection as made, which stops BuildGoogleApiClient from rebuilding the
        /// client, and starts the settings check.
        /// </summary>
        public void OnConnected(Bundle connectionHint)
        {
            ONConnectedCalled = true;
            Console.WriteLine(SCREENLOCK + " GL:OnConnected Called isSplash:" + isSplash.ToString());
            CheckLocationsettings();
        }

        /// <summary>
        /// A suspended connection is reported as a cancellation; no reconnect is attempted here.
        /// </summary>
        public void OnConnectionSuspended(int cause)
        {
            OnCancelled?.Invoke();
        }

        public void OnConnectionFailed(ConnectionResult result)
        {
            OnCancelled?.Invoke();
        }
    }

    /// <summary>
    /// Forwards only the first location of each batch; an empty batch is ignored.
    /// </summary>
    public class FusedLocationCallback : LocationCallback
    {
        public Action<Location> LocationUpdated;
        public override void OnLocationAvailability(LocationAvailability locationAvailability)
        {
        }

        public override void OnLocationResult(LocationResult result)
        {
            if (result.Locations.Any())
            {
                var location = result.Locations.First();
                LocationUpdated?.Invoke(result.Locations.First());
            }
        }
    }

    /// <summary>
    /// Runs once on the Java timer thread and passes along whatever location the tracker holds at
    /// that moment, which can be null.
    /// </summary>
    class GetLastLocationTimer : Java.Util.TimerTask
    {
        private GPSTracker gPSTracker;
        public Action<Location> LocationUpdated;

        public GetLastLocationTimer(GPSTracker gPSTracker)
        {
            this.gPSTracker = gPSTracker;
        }

        public override void Run()
        {
            LocationUpdated?.Invoke(gPSTracker.location);
        }
    }

    /// <summary>
    /// Listens to the platform LocationManager and forwards each OnLocationChanged update to
    /// LocationUpdated.
    /// </summary>
    class GPSTracker : Java.Lang.Object, ILocationListener
    {
        Context mContext;
        public bool isGPSEnabled = false;
        bool isNetworkEnabled = false;
        bool canGetLocation = false;
        public Location location;

        protected LocationManager locationManager;

        /// <summary>
        /// RequestLocationUpdates takes time in milliseconds and distance in meters, so updates are
        /// asked for at 1 ms and 1 m granularity.
        /// </summary>
        private static long MIN_DISTANCE_CHANGE_FOR_UPDATES = 1;
        private static long MIN_TIME_BW_UPDATES = 1;
        public Action<Location> LocationUpdated;

        public GPSTracker(Context context)
        {
            this.mContext = context;
        }

        /// <summary>
        /// Registers this object with each enabled provider and seeds location from that provider's
        /// last known fix, network first and then GPS. When GPS is enabled its last fix replaces
        /// the network one even if it is null: with both providers on, a network fix and no GPS
        /// fix, the result is null. If neither provider is enabled, location keeps its earlier
        /// value.
        /// </summary>
        public Location getLocation()
        {
            try
            {
                locationManager = (LocationManager)mContext.GetSystemService(Context.LocationService);

                isGPSEnabled = locationManager.IsProviderEnabled(LocationManager.GpsProvider);
                Android.Util.Log.Debug("isGPSEnabled", "=" + isGPSEnabled);

                isNetworkEnabled = locationManager.IsProviderEnabled(LocationManager.NetworkProvider);
                Android.Util.Log.Debug("isNetworkEnabled", "=" + isNetworkEnabled);

                if (isGPSEnabled || isNetworkEnabled)
                {
                    this.canGetLocation = true;
                    if (isNetworkEnabled)
                    {
                        location = null;
                        locationManager.RequestLocationUpdates(
                            LocationManager.NetworkProvider,
                            MIN_TIME_BW_UPDATES,
                            MIN_DISTANCE_CHANGE_FOR_UPDATES, this);
                        Android.Util.Log.Debug("Network", "Network");
                        if (locationManager != null)
                        {
                            location = locationManager
                                    .GetLastKnownLocation(LocationManager.NetworkProvider);
                        }
                    }
                    if (isGPSEnabled)
                    {
                        location = null;
                        if (location == null)
                        {
                            locationManager.RequestLocationUpdates(
                                LocationManager.GpsProvider, MIN_TIME_BW_UPDATES,
                                MIN_DISTANCE_CHANGE_FOR_UPDATES, this);
                            Android.Util.Log.Debug("GPS Enabled", "GPS Enabled");
                            if (locationManager != null)
                            {
                                location = locationManager
                                        .GetLastKnownLocation(LocationManager.GpsProvider);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "getLocation");
            }

            return location;
        }
        /**
       * Stop using GPS listener
       * Calling this function will stop using GPS in your app
       * */
        public void stopUsingGPS()
        {
            // locationManager is set only by getLocation, so this does nothing if getLocation
            // never ran.
            if (locationManager != null)
            {
                locationManager.RemoveUpdates(this);
            }
        }

        public bool CanGetLocation()
        {
            return this.canGetLocation;
        }

        public void OnLocationChanged(Location location)
        {
            LocationUpdated?.Invoke(location);
        }

        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }
    }
}
