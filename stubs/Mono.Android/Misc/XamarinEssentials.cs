// Stand-in for Xamarin.Essentials (NuGet 1.8.1 needs the Android workload): the device
// information the code reads (DeviceInfo.Manufacturer / Model / Platform), taken from the platform
// stand-in's Android.OS.Build as Essentials does on Android; and the Platform class the code
// imports with `using static` (no member of it is called).
namespace Xamarin.Essentials
{
    /// <summary>Xamarin.Essentials.DevicePlatform.</summary>
    public readonly struct DevicePlatform : System.IEquatable<DevicePlatform>
    {
        readonly string name;

        DevicePlatform(string name) { this.name = name; }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public bool Equals(DevicePlatform other) => name == other.name;
        public override bool Equals(object obj) => obj is DevicePlatform p && Equals(p);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name ?? "";
        public static bool operator ==(DevicePlatform a, DevicePlatform b) => a.Equals(b);
        public static bool operator !=(DevicePlatform a, DevicePlatform b) => !a.Equals(b);
    }

    /// <summary>Xamarin.Essentials.DeviceInfo.</summary>
    public static class DeviceInfo
    {
        public static string Manufacturer => global::Android.OS.Build.Manufacturer;
        public static string Model => global::Android.OS.Build.Model;
        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    /// <summary>Xamarin.Essentials.Platform. Only imported (`using static`); nothing of it is called.</summary>
    public static class Platform
    {
    }
}
