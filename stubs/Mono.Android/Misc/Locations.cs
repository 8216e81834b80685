// Stand-in for the Android.Locations namespace of the Android platform: Location, Address,
// Geocoder, LocationManager and ILocationListener. Positions come only from the stand-in device
// (Android.StandIn.DeviceState.SetLocation); until one is set there is no fix. The geocoder knows
// only the places the device was taught (DeviceState.AddPlace) and answers with the nearest one
// within 100 km, else with no address, as a geocoder that knows no such place.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.StandIn;

namespace Android.Locations
{
    /// <summary>android.location.Location: one fix.</summary>
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }

        public Location(Location l)
        {
            Provider = l.Provider;
            Latitude = l.Latitude;
            Longitude = l.Longitude;
            Accuracy = l.Accuracy;
            Time = l.Time;
            Altitude = l.Altitude;
        }

        protected Location(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual string Provider { get; set; }
        public virtual double Latitude { get; set; }
        public virtual double Longitude { get; set; }
        public virtual double Altitude { get; set; }
        public virtual float Accuracy { get; set; }
        public virtual long Time { get; set; }
        /// <summary>
        /// A fix with accuracy 0 counts as having none here. On Android the flag is set by setting
        /// the accuracy, whatever its value.
        /// </summary>
        public virtual bool HasAccuracy => Accuracy > 0;

        /// <summary>Great-circle distance in metres.</summary>
        public virtual float DistanceTo(Location dest) => (float)Distance(Latitude, Longitude, dest.Latitude, dest.Longitude);

        /// <summary>
        /// This measures on a sphere of radius 6371 km. Android measures on the WGS84 ellipsoid, so
        /// results differ slightly.
        /// </summary>
        internal static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            const double R = 6371000.0;
            double dLat = (lat2 - lat1) * Math.PI / 180, dLon = (lon2 - lon1) * Math.PI / 180;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(lat1 * Math.PI / 180) * Math.Cos(lat2 * Math.PI / 180) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * R * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        public override string ToString() =>
            "Location[" + Provider + " " + Latitude.ToString("F6", System.Globalization.CultureInfo.InvariantCulture) + "," +
            Longitude.ToString("F6", System.Globalization.CultureInfo.InvariantCulture) + " acc=" + Accuracy + "]";
    }

    /// <summary>android.location.Address: one geocoded place.</summary>
    public class Address : Java.Lang.Object
    {
        readonly List<string> lines = new List<string>();

        internal Address() { }

        protected Address(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual double Latitude { get; set; }
        public virtual double Longitude { get; set; }
        /// <summary>
        /// Always true in this stub. On Android it stays false until a latitude is set.
        /// </summary>
        public virtual bool HasLatitude => true;
        public virtual bool HasLongitude => true;
        public virtual string AdminArea { get; set; }
        public virtual string CountryName { get; set; }
        public virtual string CountryCode { get; set; }
        public virtual string Locality { get; set; }
        public virtual string PostalCode { get; set; }
        public virtual int MaxAddressLineIndex => lines.Count - 1;

        public virtual string GetAddressLine(int index) => index >= 0 && index < lines.Count ? lines[index] : null;

        public virtual void SetAddressLine(int index, string line)
        {
            while (lines.Count <= index) lines.Add(null);
            lines[index] = line;
        }
    }

    /// <summary>android.location.Geocoder over the places the stand-in device knows.</summary>
    public sealed class Geocoder : Java.Lang.Object
    {
        const double MaxDistanceMetres = 100000;

        public Geocoder(Android.Content.Context context) { }

        /// <summary>
        /// Always true in this stub. On a device it is false when no geocoder service is installed.
        /// </summary>
        public static bool IsPresent => true;

        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults)
        {
            if (latitude < -90 || latitude > 90) throw new Java.Lang.IllegalArgumentException("latitude == " + latitude);
            if (longitude < -180 || longitude > 180) throw new Java.Lang.IllegalArgumentException("longitude == " + longitude);
            return DeviceState.Places
                .Select(p => new { p, d = Location.Distance(latitude, longitude, p.Latitude, p.Longitude) })
                .Where(x => x.d <= MaxDistanceMetres)
                .OrderBy(x => x.d)
                .Take(Math.Max(0, maxResults))
                .Select(x => ToAddress(x.p))
                .ToList();
        }

        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults) =>
            Task.Run(() => GetFromLocation(latitude, longitude, maxResults));

        static Address ToAddress(Place p)
        {
            var a = new Address
            {
                Latitude = p.Latitude,
                Longitude = p.Longitude,
                AdminArea = p.AdminArea,
                CountryName = p.CountryName,
                CountryCode = p.CountryCode,
                Locality = p.Locality,
                PostalCode = p.PostalCode
            };
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(p.Locality)) parts.Add(p.Locality);
            string region = string.Join(" ", new[] { p.AdminArea, p.PostalCode }.Where(s => !string.IsNullOrEmpty(s)));
            if (region.Length > 0) parts.Add(region);
            if (!string.IsNullOrEmpty(p.CountryName)) parts.Add(p.CountryName);
            a.SetAddressLine(0, string.Join(", ", parts));
            return a;
        }
    }

    /// <summary>android.location.LocationProvider status values (the Availability enum).</summary>
    public enum Availability
    {
        OutOfService = 0,
        TemporarilyUnavailable = 1,
        Available = 2
    }

    /// <summary>android.location.LocationListener.</summary>
    public interface ILocationListener : IJavaObject, IDisposable
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras);
    }

    /// <summary>
    /// android.location.LocationManager over the stand-in device: a registered listener gets the
    /// device's fix (on the main looper) once one exists, and every new fix after that.
    /// </summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";
        public const string ProvidersChangedAction = "android.location.PROVIDERS_CHANGED";

        readonly Dictionary<ILocationListener, string> listeners = new Dictionary<ILocationListener, string>();

        internal LocationManager()
        {
            DeviceState.LocationChanged += OnDeviceLocation;
        }

        static bool Known(string provider) => provider == GpsProvider || provider == NetworkProvider || provider == PassiveProvider;

        public virtual bool IsProviderEnabled(string provider)
        {
            if (!Known(provider)) throw new Java.Lang.IllegalArgumentException("provider doesn't exist: " + provider);
            return DeviceState.LocationEnabled;
        }

        public virtual bool IsLocationEnabled => DeviceState.LocationEnabled;

        public virtual IList<string> AllProviders => new List<string> { PassiveProvider, NetworkProvider, GpsProvider };

        public virtual Location GetLastKnownLocation(string provider)
        {
            if (!Known(provider)) throw new Java.Lang.IllegalArgumentException("provider doesn't exist: " + provider);
            var l = DeviceState.LocationEnabled ? DeviceState.Location : null;
            return l == null ? null : new Location(l) { Provider = provider };
        }

        /// <summary>
        /// minTime and minDistance are ignored here, so every new fix is delivered. Android honours
        /// both.
        /// </summary>
        public virtual void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            if (!Known(provider)) throw new Java.Lang.IllegalArgumentException("provider doesn't exist: " + provider);
            if (listener == null) throw new Java.Lang.IllegalArgumentException("invalid null listener");
            lock (listeners) listeners[listener] = provider;
            var l = DeviceState.Location;
            if (l != null) Deliver(listener, provider, l);
        }

        public virtual void RemoveUpdates(ILocationListener listener)
        {
            lock (listeners) listeners.Remove(listener);
        }

        void OnDeviceLocation(Location l)
        {
            List<KeyValuePair<ILocationListener, string>> now;
            lock (listeners) now = listeners.ToList();
            foreach (var kv in now) Deliver(kv.Key, kv.Value, l);
        }

        void Deliver(ILocationListener listener, string provider, Location l)
        {
            new Handler(Looper.MainLooper).Post(() =>
            {
                bool still;
                lock (listeners) still = listeners.ContainsKey(listener);
                if (still && DeviceState.LocationEnabled)
                    listener.OnLocationChanged(new Location(l) { Provider = provider });
            });
        }
    }
}
