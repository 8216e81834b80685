// Part of the device stand-in (see Device.cs): the system settings, where the person grants the
// app a runtime permission it declares without the app asking ("grant READ_PHONE_STATE").
using Android.App;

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
    }
}
