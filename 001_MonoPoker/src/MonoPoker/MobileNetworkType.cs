/*
 * Connection types: mobile data generations, generic mobile, Wi-Fi, VPN, unknown, or not
 * connected.
 */
namespace MonoPoker
{
    public enum MobileNetworkType
    {
        DATA2G,
        DATA3G,
        DATA4G,
        DATA5G,
        MOBILE,
        WIFI,
        UNKNOWN,
        NOT_CONNECTED,
        VPN
    }
}
