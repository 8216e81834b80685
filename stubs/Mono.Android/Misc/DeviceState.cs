// Part of the Android platform stand-in: the state of the stand-in device that, on a phone, the
// hardware and the radio would supply (network, location fix, providers, telephony, identity).
// The device program (stubs/Device) and the tests set it; the platform classes in this folder
// (ConnectivityManager, TelephonyManager, LocationManager, the fused location client, Geocoder,
// Settings.Secure, the SMS provider) read it. Nothing here is decided for the app: a location
// exists only once it is set.
using System;
using System.Collections.Generic;

namespace Android.StandIn
{
    /// <summary>One place known to the stand-in geocoder.</summary>
    public sealed class Place
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>State / province, e.g. what Address.AdminArea reports.</summary>
        public string AdminArea { get; set; }
        public string CountryName { get; set; }
        public string CountryCode { get; set; }
        public string Locality { get; set; }
        public string PostalCode { get; set; }
    }

    /// <summary>The stand-in device's state.</summary>
    public static class DeviceState
    {
        static readonly object gate = new object();

        // ---- network ----

        /// <summary>Whether the device has a data connection.</summary>
        public static bool NetworkConnected { get; set; } = true;

        /// <summary>"WIFI" or "MOBILE": the kind of the connection when connected.</summary>
        public static string NetworkTypeName { get; set; } = "WIFI";

        /// <summary>Wi-Fi network name (SSID, quoted as Android reports it).</summary>
        public static string WifiSsid { get; set; } = "\"StandInWifi\"";

        /// <summary>Mobile radio technology when on mobile data.</summary>
        public static Android.Telephony.NetworkType MobileNetworkType { get; set; } = Android.Telephony.NetworkType.Lte;

        public static string SimOperatorName { get; set; } = "StandIn";

        // ---- telephony / identity ----

        public static Android.Telephony.CallState CallState { get; set; } = Android.Telephony.CallState.Idle;

        /// <summary>Settings.Secure.ANDROID_ID of the device (64-bit hex).</summary>
        public static string AndroidId { get; set; } = "5f3c2a1b9e8d7c60";

        // ---- location ----

        static Android.Locations.Location location;
        static readonly List<Place> places = new List<Place>();

        /// <summary>Location services switched on in the device settings.</summary>
        public static bool LocationEnabled { get; set; } = true;

        /// <summary>Raised (on the caller's thread) when SetLocation or ClearLocation changes the fix.</summary>
        public static event Action<Android.Locations.Location> LocationChanged;

        /// <summary>The device's current fix, or null while none is set (the default).</summary>
        public static Android.Locations.Location Location
        {
            get { lock (gate) return location; }
        }

        /// <summary>Gives the device a position (as a GPS fix would).</summary>
        public static void SetLocation(double latitude, double longitude, string provider = "gps", float accuracy = 10f)
        {
            var l = new Android.Locations.Location(provider)
            {
                Latitude = latitude,
                Longitude = longitude,
                Accuracy = accuracy,
                Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            };
            lock (gate) location = l;
            LocationChanged?.Invoke(l);
        }

        /// <summary>Takes the position away: no fix is known.</summary>
        public static void ClearLocation()
        {
            lock (gate) location = null;
        }

        /// <summary>Teaches the stand-in geocoder a place (what a map service would know).</summary>
        public static void AddPlace(Place place)
        {
            lock (gate) places.Add(place);
        }

        public static void ClearPlaces()
        {
            lock (gate) places.Clear();
        }

        // ---- SMS ----

        /// <summary>One message in the device's SMS inbox.</summary>
        public sealed class StoredSms
        {
            public long Id; public string Address; public long Date; public string Body;
        }

        static readonly List<StoredSms> inbox = new List<StoredSms>();

        /// <summary>An SMS arrives: the inbox keeps it (content://sms/inbox) and the SMS_RECEIVED broadcast for it is returned.</summary>
        public static Android.Content.Intent ReceiveSms(string sender, string body)
        {
            lock (gate) inbox.Add(new StoredSms { Id = inbox.Count + 1, Address = sender, Date = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), Body = body });
            return NewSmsReceivedIntent(sender, body);
        }

        internal static List<StoredSms> Inbox
        {
            get { lock (gate) return new List<StoredSms>(inbox); }
        }

        /// <summary>
        /// An SMS_RECEIVED broadcast intent carrying one message, as the radio would deliver it.
        /// The stand-in's PDUs are not GSM-encoded: each is the text "SENDER\nBODY" (the "pdus"
        /// extra is a string array of them; SmsMessage.CreateFromPdu reads the UTF-8 bytes).
        /// </summary>
        public static Android.Content.Intent NewSmsReceivedIntent(string sender, string body)
        {
            var intent = new Android.Content.Intent(Android.Provider.Telephony.Sms.Intents.SmsReceivedAction);
            var extras = new Android.OS.Bundle();
            extras.PutStringArray("pdus", new[] { sender + "\n" + body });
            extras.PutString("format", "3gpp");
            intent.PutExtras(extras);
            return intent;
        }

        internal static List<byte[]> ReadPdus(Android.Content.Intent intent)
        {
            var list = new List<byte[]>();
            object pdus = intent?.Extras?.Get("pdus");
            if (pdus is string[] texts)
                foreach (var t in texts) list.Add(System.Text.Encoding.UTF8.GetBytes(t ?? ""));
            else if (pdus is byte[][] raw)
                list.AddRange(raw);
            else if (pdus is object[] objs)
                foreach (var o in objs) if (o is byte[] b) list.Add(b);
            return list;
        }

        internal static List<Place> Places
        {
            get { lock (gate) return new List<Place>(places); }
        }
    }
}
