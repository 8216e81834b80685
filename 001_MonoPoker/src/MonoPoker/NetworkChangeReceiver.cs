/*
 * Tracks changes in the device's connection type. The receiver classifies the current connection
 * with NetworkUtil and compares its name with the last one stored on GlobalApp. It raises
 * IsNetworkSwitch the first time the two differ, and from then on stops updating until that flag
 * is cleared elsewhere. NetworkUtil scans the connected networks, names Wi-Fi directly, and for
 * mobile data asks the telephony service for a 2G, 3G or 4G class.
 */
using System;


using Android.Content;
using Android.Net;
using MonoPoker.Global;
using MonoPoker.Utilities;
using Android.Telephony;


namespace MonoPoker
{
    [BroadcastReceiver]
    public class NetworkChangeReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                var status = NetworkUtil.GetConnectivityStatus(context);
                string new_value = status.ToString();
                // The whole check is skipped while a switch is flagged, so the stored value keeps
                // the type seen before the switch.
                if (GlobalApp.Current != null && !GlobalApp.Current.IsNetworkSwitch)
                {
                    // The first broadcast finds no stored value and only records one. For example,
                    // a stored "WIFI" followed by "DATA4G" sets the flag.
                    if (!string.IsNullOrEmpty(GlobalApp.Current.OldValueOfMobileNetwork) && GlobalApp.Current.OldValueOfMobileNetwork != new_value)
                    {
                        GlobalApp.Current.IsNetworkSwitch = true;
                    }
                    GlobalApp.Current.OldValueOfMobileNetwork = new_value;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.USER_DISCONNECT, ex, "OnReceive");
            }
        }
    }


    public class NetworkUtil
    {
        public NetworkUtil()
        {
        }

        /// <summary>
        /// Returns NOT_CONNECTED when the service is unavailable, when nothing is connected, or
        /// when an exception is logged.
        /// </summary>
        public static MobileNetworkType GetConnectivityStatus(Context context)
        {
            MobileNetworkType mobileNetworkType = MobileNetworkType.NOT_CONNECTED;

            try
            {
                var cm = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
                if (cm != null)
                {
                    NetworkInfo[] activeNetwork = cm.GetAllNetworkInfo();
                    if (activeNetwork != null)
                    {
                        // Every connected entry overwrites the result, so when several are
                        // connected the last one in the array decides.
                        for (int i = 0; i < activeNetwork.Length; i++)
                        {
                            if (activeNetwork[i].GetState() == NetworkInfo.State.Connected)
                            {
                                // Type names are compared in upper case, and any connected type
                                // other than WIFI or MOBILE counts as UNKNOWN.
                                if (activeNetwork[i].TypeName.ToUpper() == "WIFI")
                                {
                                    mobileNetworkType = MobileNetworkType.WIFI;
                                }
                                else if (activeNetwork[i].TypeName.ToUpper() == "MOBILE")
                                {
                                    mobileNetworkType = GetSubNetworkType();
                                }
                                else
                                {
                                    mobileNetworkType = MobileNetworkType.UNKNOWN;
                                }
                            }
                        }
                    }
                }
                return mobileNetworkType;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.USER_DISCONNECT, ex, "GetConnectivityStatus");
            }
            return mobileNetworkType;
        }

        /// <summary>
        /// Maps a ConnectivityType to the app's enum. Types other than Mobile, Vpn and Wifi stay
        /// MOBILE.
        /// </summary>
        public static MobileNetworkType GetSubNetworkTypeOfMobile(ConnectivityType subNetworkType)
        {
            MobileNetworkType mobileNetworkType = MobileNetworkType.MOBILE;
            try
            {
                switch (subNetworkType)
                {
                    case ConnectivityType.Mobile:
                        mobileNetworkType = GetSubNetworkType();
                        break;
                    case ConnectivityType.Vpn:
                        mobileNetworkType = MobileNetworkType.VPN;
                        break;
                    case ConnectivityType.Wifi:
                        mobileNetworkType = MobileNetworkType.WIFI;
                        break;

                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.USER_DISCONNECT, ex, "GetSubNetworkTypeOfMobile");
            }
            return mobileNetworkType;
        }

        public static MobileNetworkType GetSubNetworkType()
        {
            MobileNetworkType subNetworkType = MobileNetworkType.MOBILE;
            try
            {
                // Uses the application context instead of a caller's context, so the method needs
                // no argument.
                TelephonyManager tm = (TelephonyManager)Android.App.Application.Context.GetSystemService(Context.TelephonyService);


                // Without an active data connection the result stays MOBILE.
                if (tm.DataState == Android.Telephony.DataConnectionStatus.Connected)
                {
                    switch (tm.NetworkType)
                    {
                        case NetworkType.Gprs:
                        case NetworkType.Edge:
                        case NetworkType.Cdma:
                        case NetworkType.OneXrtt:
                        case NetworkType.Iden:
                            subNetworkType = MobileNetworkType.DATA2G;
                            break;
                        case NetworkType.Ehrpd:
                        case NetworkType.Evdo0:
                        case NetworkType.EvdoA:
                        case NetworkType.EvdoB:
                        case NetworkType.Hsdpa:
                        case NetworkType.Hspa:
                        case NetworkType.Hspap:
                        case NetworkType.Hsupa:
                        case NetworkType.Umts:
                            subNetworkType = MobileNetworkType.DATA3G;
                            break;
                        case NetworkType.Lte:
                            subNetworkType = MobileNetworkType.DATA4G;
                            break;
                        // Network types not listed above also stay MOBILE.
                        default:
                            break;
                    }
                }
                return subNetworkType;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.USER_DISCONNECT, ex, "GetSubNetworkTypeOfMobile");
            }
            return subNetworkType;
        }

    }


}
