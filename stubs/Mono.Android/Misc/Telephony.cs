// Stand-in for the Android.Telephony namespace of the Android platform: TelephonyManager (the stand-in
// device's radio state from Android.StandIn.DeviceState), its enums, and SmsMessage.
using System;
using System.Text;
using Android.Runtime;
using Android.StandIn;

namespace Android.Telephony
{
    /// <summary>TelephonyManager.NETWORK_TYPE_* as Xamarin binds them.</summary>
    public enum NetworkType
    {
        Unknown = 0,
        Gprs = 1,
        Edge = 2,
        Umts = 3,
        Cdma = 4,
        Evdo0 = 5,
        EvdoA = 6,
        OneXrtt = 7,
        Hsdpa = 8,
        Hsupa = 9,
        Hspa = 10,
        Iden = 11,
        EvdoB = 12,
        Lte = 13,
        Ehrpd = 14,
        Hspap = 15,
        Gsm = 16,
        TdScdma = 17,
        Iwlan = 18,
        Nr = 20
    }

    /// <summary>TelephonyManager.DATA_* connection states.</summary>
    public enum DataConnectionStatus
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Suspended = 3
    }

    /// <summary>TelephonyManager.CALL_STATE_*.</summary>
    public enum CallState
    {
        Idle = 0,
        Ringing = 1,
        Offhook = 2
    }

    /// <summary>android.telephony.TelephonyManager over the stand-in device.</summary>
    public class TelephonyManager : Java.Lang.Object
    {
        public const string ActionPhoneStateChanged = "android.intent.action.PHONE_STATE";
        public const string ExtraState = "state";
        public static readonly string ExtraStateIdle = "IDLE";
        public static readonly string ExtraStateRinging = "RINGING";
        public static readonly string ExtraStateOffhook = "OFFHOOK";

        internal TelephonyManager() { }

        static bool OnMobileData =>
            DeviceState.NetworkConnected && string.Equals(DeviceState.NetworkTypeName, "MOBILE", StringComparison.OrdinalIgnoreCase);

        public virtual DataConnectionStatus DataState => OnMobileData ? DataConnectionStatus.Connected : DataConnectionStatus.Disconnected;

        public virtual NetworkType NetworkType => OnMobileData ? DeviceState.MobileNetworkType : NetworkType.Unknown;

        public virtual string SimOperatorName => DeviceState.SimOperatorName ?? "";

        /// <summary>
        /// This is the SIM's operator again. Android reports the registered network's operator,
        /// which can differ when roaming.
        /// </summary>
        public virtual string NetworkOperatorName => DeviceState.SimOperatorName ?? "";

        public virtual CallState CallState => DeviceState.CallState;
    }

    /// <summary>
    /// android.telephony.SmsMessage. The stand-in device's PDUs are not GSM-encoded: a PDU is the
    /// UTF-8 text "SENDER\nBODY" (see Android.StandIn.DeviceState.SmsPdu).
    /// </summary>
    public class SmsMessage : Java.Lang.Object
    {
        SmsMessage(string from, string body)
        {
            OriginatingAddress = from;
            DisplayOriginatingAddress = from;
            MessageBody = body;
            DisplayMessageBody = body;
            // This is the time of decoding. Android instead reports the service centre timestamp
            // carried in the PDU.
            TimestampMillis = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public static SmsMessage CreateFromPdu(byte[] pdu) => CreateFromPdu(pdu, "3gpp");

        public static SmsMessage CreateFromPdu(byte[] pdu, string format)
        {
            if (pdu == null) return null;
            string text = Encoding.UTF8.GetString(pdu);
            int nl = text.IndexOf('\n');
            return nl < 0 ? new SmsMessage(null, text) : new SmsMessage(text.Substring(0, nl), text.Substring(nl + 1));
        }

        public virtual string OriginatingAddress { get; }
        public virtual string DisplayOriginatingAddress { get; }
        public virtual string MessageBody { get; }
        public virtual string DisplayMessageBody { get; }
        public virtual long TimestampMillis { get; }
    }
}
