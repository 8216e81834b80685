// Part of the device stand-in (see Device.cs): the system settings, where the person grants the
// app a runtime permission it declares without the app asking ("grant READ_PHONE_STATE"), and the
// device's position ("location LAT LON [STATE]": a GPS fix, and the place the geocoder answers for it).
using System.Globalization;
using Android.App;
using Android.StandIn;

namespace DeviceHost
{
    public partial class Device
    {
        public string Grant(string permission)
        {
            if (string.IsNullOrWhiteSpace(permission)) return "usage: grant PERMISSION (e.g. READ_PHONE_STATE)";
            var name = permission.Contains('.') ? permission.Trim() : "android.permission." + permission.Trim().ToUpperInvariant();
            return Host.GrantPermission(name) ? null : "the settings list no " + name + " for this app";
        }

        public string Location(string rest)
        {
            var p = rest.Split(new[] { ' ' }, 3);
            if (p.Length < 2 || !double.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double lat) || !double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double lon))
                return "usage: location LAT LON [STATE]";
            if (p.Length > 2)
                DeviceState.AddPlace(new Place { Latitude = lat, Longitude = lon, AdminArea = p[2].Trim(), CountryName = "India", CountryCode = "IN" });
            Host.Post(() => DeviceState.SetLocation(lat, lon));
            return null;
        }
    }
}
