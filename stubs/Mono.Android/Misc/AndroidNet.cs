// Stand-in for the Android.Net namespace of the Android platform: Uri (parsed and built for real),
// ConnectivityManager / NetworkInfo reporting the stand-in device's network (Android.StandIn.DeviceState),
// and Android.Net.Wifi's WifiManager / WifiInfo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Runtime;
using Android.StandIn;

namespace Android.Net
{
    /// <summary>android.net.Uri: an RFC 2396 URI reference, immutable.</summary>
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string text;
        string scheme, authority, path, query, fragment, ssp;

        protected Uri(string text)
        {
            this.text = text ?? throw new Java.Lang.NullPointerException("uriString");
            Split();
        }

        protected Uri(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static readonly Uri Empty = new Uri("");

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromFile(Java.IO.File file)
        {
            if (file == null) throw new Java.Lang.NullPointerException("file");
            return new Builder().Scheme("file").Authority("").Path(file.AbsolutePath).Build();
        }

        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new Uri(scheme + ":" + Encode(ssp) + (fragment == null ? "" : "#" + Encode(fragment)));

        void Split()
        {
            string rest = text;
            int hash = rest.IndexOf('#');
            if (hash >= 0) { fragment = rest.Substring(hash + 1); rest = rest.Substring(0, hash); }
            int colon = rest.IndexOf(':');
            int firstDelim = rest.IndexOfAny(new[] { '/', '?' });
            if (colon > 0 && (firstDelim < 0 || colon < firstDelim))
            {
                scheme = rest.Substring(0, colon);
                rest = rest.Substring(colon + 1);
            }
            ssp = rest;
            bool hierarchical = scheme == null || rest.StartsWith("/");
            if (!hierarchical) return;
            int q = rest.IndexOf('?');
            if (q >= 0) { query = rest.Substring(q + 1); rest = rest.Substring(0, q); }
            if (rest.StartsWith("//"))
            {
                rest = rest.Substring(2);
                int slash = rest.IndexOf('/');
                authority = slash < 0 ? rest : rest.Substring(0, slash);
                rest = slash < 0 ? "" : rest.Substring(slash);
            }
            path = rest;
        }

        public virtual string Scheme => scheme;
        public virtual bool IsHierarchical => scheme == null || ssp.StartsWith("/");
        public virtual bool IsOpaque => !IsHierarchical;
        public virtual bool IsAbsolute => scheme != null;
        public virtual bool IsRelative => scheme == null;
        public virtual string SchemeSpecificPart => Decode(ssp);
        public virtual string EncodedSchemeSpecificPart => ssp;
        public virtual string Authority => Decode(authority);
        public virtual string EncodedAuthority => authority;
        public virtual string Path => Decode(path);
        public virtual string EncodedPath => path;
        public virtual string Query => Decode(query);
        public virtual string EncodedQuery => query;
        public virtual string Fragment => Decode(fragment);
        public virtual string EncodedFragment => fragment;

        public virtual string Host
        {
            get
            {
                if (authority == null) return null;
                string a = authority;
                int at = a.LastIndexOf('@');
                if (at >= 0) a = a.Substring(at + 1);
                int colon = a.LastIndexOf(':');
                if (colon >= 0 && !a.EndsWith("]")) a = a.Substring(0, colon);
                return Decode(a);
            }
        }

        public virtual int Port
        {
            get
            {
                if (authority == null) return -1;
                int colon = authority.LastIndexOf(':');
                return colon >= 0 && int.TryParse(authority.Substring(colon + 1), out int p) ? p : -1;
            }
        }

        public virtual IList<string> PathSegments =>
            (path ?? "").Split('/').Where(s => s.Length > 0).Select(Decode).ToList();

        public virtual string LastPathSegment => PathSegments.LastOrDefault();

        IEnumerable<KeyValuePair<string, string>> QueryPairs()
        {
            if (string.IsNullOrEmpty(query)) yield break;
            foreach (var part in query.Split('&'))
            {
                int eq = part.IndexOf('=');
                string k = eq < 0 ? part : part.Substring(0, eq);
                string v = eq < 0 ? "" : part.Substring(eq + 1);
                yield return new KeyValuePair<string, string>(Decode(k), Decode(v.Replace('+', ' ')));
            }
        }

        public virtual string GetQueryParameter(string key)
        {
            // An opaque URI throws Java.Lang.RuntimeException here, while Android throws
            // UnsupportedOperationException with this message, so a catch for that narrower type
            // will not catch it in this stub.
            if (IsOpaque) throw new Java.Lang.RuntimeException("This isn't a hierarchical URI.");
            foreach (var kv in QueryPairs())
                if (kv.Key == key) return kv.Value;
            return null;
        }

        /// <summary>
        /// Unlike Android, which throws for an opaque URI, this method and QueryParameterNames have
        /// no hierarchical check and return an empty list.
        /// </summary>
        public virtual IList<string> GetQueryParameters(string key) =>
            QueryPairs().Where(kv => kv.Key == key).Select(kv => kv.Value).ToList();

        public virtual ICollection<string> QueryParameterNames =>
            QueryPairs().Select(kv => kv.Key).Distinct().ToList();

        public virtual bool GetBooleanQueryParameter(string key, bool defaultValue)
        {
            var v = GetQueryParameter(key);
            if (v == null) return defaultValue;
            v = v.ToLowerInvariant();
            return v != "false" && v != "0";
        }

        public virtual Builder BuildUpon()
        {
            var b = new Builder().Scheme(scheme);
            if (IsOpaque) return b.OpaquePart(ssp).EncodedFragment(fragment);
            return b.EncodedAuthority(authority).EncodedPath(path).EncodedQuery(query).EncodedFragment(fragment);
        }

        public override string ToString() => text;

        public override bool Equals(object obj) => obj is Uri u && u.text == text;

        public override int GetHashCode() => text.GetHashCode();

        public int DescribeContents() => 0;

        public void WriteToParcel(Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) => dest.WriteString(text);

        const string Unreserved = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_-!.~'()*";

        /// <summary>Percent-encodes everything but the unreserved characters (and those in allow).</summary>
        public static string Encode(string s) => Encode(s, null);

        public static string Encode(string s, string allow)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                char c = (char)b;
                if (b < 0x80 && (Unreserved.IndexOf(c) >= 0 || (allow != null && allow.IndexOf(c) >= 0))) sb.Append(c);
                else sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        public static string Decode(string s)
        {
            if (s == null) return null;
            if (s.IndexOf('%') < 0) return s;
            try { return System.Uri.UnescapeDataString(s); }
            catch (UriFormatException) { return s; }
        }

        /// <summary>android.net.Uri.Builder.</summary>
        public sealed class Builder : Java.Lang.Object
        {
            string scheme, opaque, authority, path, query, fragment;

            public Builder Scheme(string value) { scheme = value; return this; }
            public Builder OpaquePart(string value) { opaque = value; return this; }
            public Builder EncodedOpaquePart(string value) { opaque = value; return this; }
            public Builder Authority(string value) { opaque = null; authority = Encode(value, "@:[]"); return this; }
            public Builder EncodedAuthority(string value) { opaque = null; authority = value; return this; }
            public Builder Path(string value) { opaque = null; path = Encode(value, "/"); return this; }
            public Builder EncodedPath(string value) { opaque = null; path = value; return this; }
            public Builder Query(string value) { opaque = null; query = Encode(value, "=&"); return this; }
            public Builder EncodedQuery(string value) { opaque = null; query = value; return this; }
            public Builder Fragment(string value) { fragment = Encode(value); return this; }
            public Builder EncodedFragment(string value) { fragment = value; return this; }
            public Builder ClearQuery() { query = null; return this; }

            public Builder AppendPath(string segment)
            {
                opaque = null;
                string p = path ?? "";
                if (!p.EndsWith("/")) p += "/";
                path = p + Encode(segment);
                return this;
            }

            public Builder AppendEncodedPath(string segments)
            {
                opaque = null;
                string p = path ?? "";
                if (!p.EndsWith("/") && !segments.StartsWith("/")) p += "/";
                path = p + segments;
                return this;
            }

            public Builder AppendQueryParameter(string key, string value)
            {
                opaque = null;
                string pair = Encode(key) + "=" + Encode(value);
                query = string.IsNullOrEmpty(query) ? pair : query + "&" + pair;
                return this;
            }

            public Uri Build()
            {
                var sb = new StringBuilder();
                if (scheme != null) sb.Append(scheme).Append(':');
                if (opaque != null)
                {
                    sb.Append(opaque);
                }
                else
                {
                    if (authority != null) sb.Append("//").Append(authority);
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (authority != null && !path.StartsWith("/")) sb.Append('/');
                        sb.Append(path);
                    }
                    if (query != null) sb.Append('?').Append(query);
                }
                if (fragment != null) sb.Append('#').Append(fragment);
                return new Uri(sb.ToString());
            }

            public override string ToString() => Build().ToString();
        }
    }

    /// <summary>android.net.ConnectivityManager.TYPE_* values as Xamarin binds them.</summary>
    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
        MobileMms = 2,
        MobileSupl = 3,
        MobileDun = 4,
        MobileHipri = 5,
        Wimax = 6,
        Bluetooth = 7,
        Dummy = 8,
        Ethernet = 9,
        Vpn = 17
    }

    /// <summary>android.net.NetworkInfo: a snapshot of one network interface.</summary>
    public class NetworkInfo : Java.Lang.Object
    {
        readonly State state;

        internal NetworkInfo(ConnectivityType type, ConnectivityType subtype, bool connected)
        {
            Type = type;
            Subtype = subtype;
            state = connected ? State.Connected : State.Disconnected;
        }

        /// <summary>NetworkInfo.State.</summary>
        public sealed class State : Java.Lang.Object
        {
            readonly string name;
            State(string name) { this.name = name; }
            public static readonly State Connecting = new State("CONNECTING");
            public static readonly State Connected = new State("CONNECTED");
            public static readonly State Suspended = new State("SUSPENDED");
            public static readonly State Disconnecting = new State("DISCONNECTING");
            public static readonly State Disconnected = new State("DISCONNECTED");
            public static readonly State Unknown = new State("UNKNOWN");
            public override string ToString() => name;
        }

        public virtual ConnectivityType Type { get; }
        public virtual ConnectivityType Subtype { get; }
        public virtual string TypeName => Type == ConnectivityType.Wifi ? "WIFI" : "MOBILE";
        public virtual string SubtypeName => Type == ConnectivityType.Wifi ? "" : DeviceState.MobileNetworkType.ToString().ToUpperInvariant();
        public virtual State GetState() => state;
        public virtual bool IsConnected => state == State.Connected;
        public virtual bool IsConnectedOrConnecting => state == State.Connected || state == State.Connecting;
        /// <summary>
        /// This is always true in this stub, even with the device offline, whereas Android reports
        /// whether connecting to this network is possible at all.
        /// </summary>
        public virtual bool IsAvailable => true;

        public override string ToString() => "[type: " + TypeName + "[" + SubtypeName + "], state: " + state + "]";
    }

    /// <summary>android.net.ConnectivityManager over the stand-in device's network.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>CONNECTIVITY_ACTION broadcast, sent when the connection changes.</summary>
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";
        public const string ExtraNoConnectivity = "noConnectivity";

        internal ConnectivityManager() { }

        static bool IsWifi => string.Equals(DeviceState.NetworkTypeName, "WIFI", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// This stub returns only a mobile entry and a Wi-Fi entry, at most one of them connected,
        /// whereas Android lists every network type the device supports.
        /// </summary>
        public virtual NetworkInfo[] GetAllNetworkInfo()
        {
            bool up = DeviceState.NetworkConnected;
            return new[]
            {
                new NetworkInfo(ConnectivityType.Mobile, ConnectivityType.Mobile, up && !IsWifi),
                new NetworkInfo(ConnectivityType.Wifi, ConnectivityType.Wifi, up && IsWifi)
            };
        }

        public virtual NetworkInfo GetNetworkInfo(ConnectivityType networkType) =>
            GetAllNetworkInfo().FirstOrDefault(i => i.Type == networkType);

        /// <summary>The connected network's info, or null when the device is offline.</summary>
        public virtual NetworkInfo ActiveNetworkInfo => GetAllNetworkInfo().FirstOrDefault(i => i.IsConnected);
    }
}

namespace Android.Net.Wifi
{
    /// <summary>android.net.wifi.WifiInfo.</summary>
    public class WifiInfo : Java.Lang.Object
    {
        internal WifiInfo() { }

        /// <summary>The SSID in quotes, or "&lt;unknown ssid&gt;" when not on Wi-Fi.</summary>
        public virtual string SSID =>
            DeviceState.NetworkConnected && string.Equals(DeviceState.NetworkTypeName, "WIFI", StringComparison.OrdinalIgnoreCase)
                ? DeviceState.WifiSsid : "<unknown ssid>";
    }

    /// <summary>android.net.wifi.WifiManager.</summary>
    public class WifiManager : Java.Lang.Object
    {
        internal WifiManager() { }

        public virtual WifiInfo ConnectionInfo => new WifiInfo();

        /// <summary>
        /// In this stub this is true only while the device's current network is Wi-Fi, whereas on
        /// Android Wi-Fi can be enabled while not connected.
        /// </summary>
        public virtual bool IsWifiEnabled => string.Equals(DeviceState.NetworkTypeName, "WIFI", StringComparison.OrdinalIgnoreCase);
    }
}

namespace Android.Net.Http
{
    /// <summary>android.net.http.SslError: one certificate error a WebView reports.</summary>
    public class SslError : Java.Lang.Object
    {
        public const int SslNotyetvalid = 0;
        public const int SslExpired = 1;
        public const int SslIdmismatch = 2;
        public const int SslUntrusted = 3;
        public const int SslDateInvalid = 4;
        public const int SslInvalid = 5;

        public SslError(int error, string url)
        {
            PrimaryError = error;
            Url = url;
        }

        public virtual int PrimaryError { get; }
        public virtual string Url { get; }

        public override string ToString() => "primary error: " + PrimaryError + " url: " + Url;
    }
}
