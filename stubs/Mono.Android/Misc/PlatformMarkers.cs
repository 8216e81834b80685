// Stand-in for Android platform and Google Play services namespaces that the code only imports
// (`using` lines) and calls nothing in: Android.Telephony.Euicc, Android.Net.Wifi.Aware (platform),
// Android.Gms.Tasks, Android.Gms.Extensions (Play services Tasks binding). Each holds one type,
// with no members, that gives the namespace.
namespace Android.Telephony.Euicc
{
    /// <summary>android.telephony.euicc.EuiccManager (no member is called).</summary>
    public class EuiccManager : Java.Lang.Object
    {
        EuiccManager() { }
    }
}

namespace Android.Net.Wifi.Aware
{
    /// <summary>android.net.wifi.aware.WifiAwareManager (no member is called).</summary>
    public class WifiAwareManager : Java.Lang.Object
    {
        WifiAwareManager() { }
    }
}

namespace Android.Gms.Tasks
{
    /// <summary>com.google.android.gms.tasks.OnSuccessListener (no member is called).</summary>
    public interface IOnSuccessListener : Android.Runtime.IJavaObject, System.IDisposable
    {
    }
}

namespace Android.Gms.Extensions
{
    /// <summary>Xamarin's Play services task extensions (no member is called).</summary>
    public static class TasksExtensions
    {
    }
}
