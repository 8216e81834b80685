// Stand-in for the game's REST hosts (the appInitData host, the "Node" API, the Tomcat
// PokerService/pokerrest API and the refer-a-friend service), all served by one HttpListener on
// 127.0.0.1 under path prefixes: "/" is the appInitData host, "/node/", "/tomcat/" and "/raf/" the
// others (appInitData hands these out as the app's base URLs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server.Rest
{
    /// <summary>One request as the handlers see it: query, body fields and headers merged for lookup.</summary>
    public class Req
    {
        public string Method;
        /// <summary>"root", "node", "tomcat" or "raf".</summary>
        public string Host;
        /// <summary>Path after the host prefix, without leading slash, e.g. "api/v1/user/login".</summary>
        public string Path;
        public Dictionary<string, string> Route = new Dictionary<string, string>();
        public Dictionary<string, string> Query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public JObject Body = new JObject();
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public string RemoteAddress;

        public string Token { get { return Header("token"); } }
        public string Header(string name) { return Headers.TryGetValue(name, out var v) ? v : null; }

        /// <summary>A request value: route segment, then body field, then query string.</summary>
        public string this[string key]
        {
            get
            {
                if (Route.TryGetValue(key, out var r)) return r;
                var t = Body[key];
                if (t != null && t.Type != JTokenType.Null) return t.Type == JTokenType.String ? (string)t : t.ToString(Formatting.None);
                return Query.TryGetValue(key, out var q) ? q : null;
            }
        }

        public int Int(string key, int def = 0) { return int.TryParse(this[key], out int v) ? v : def; }
        public decimal Dec(string key, decimal def = 0) { return decimal.TryParse(this[key], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal v) ? v : def; }
        public bool Bool(string key) { var v = this[key]; return v != null && (v.Equals("true", StringComparison.OrdinalIgnoreCase) || v == "1"); }

        /// <summary>The audit header "al" the app adds when the server's flags ask for it (location under li).</summary>
        public JObject Audit
        {
            get
            {
                var al = Header("al");
                if (string.IsNullOrEmpty(al)) return null;
                try { return JObject.Parse(al); } catch { return null; }
            }
        }
    }

    /// <summary>What a handler returns: a JSON body with a status code (200 unless set).</summary>
    public class Reply
    {
        public int Status = 200;
        public string ContentType = "application/json";
        public string Body;
        /// <summary>A file's bytes (images, the APK), sent instead of Body when set.</summary>
        public byte[] Bytes;
        public static Reply Json(JToken body) { return new Reply { Body = body.ToString(Formatting.None) }; }
        public static Reply Code(int status, string text = "") { return new Reply { Status = status, ContentType = "text/plain", Body = text }; }
    }

    public class Route
    {
        public string Method;   // GET, POST, DELETE or * for any
        public string Host;
        public string[] Segments;
        public Func<Req, Reply> Handler;

        public bool Match(Req r)
        {
            if (Method != "*" && !string.Equals(Method, r.Method, StringComparison.OrdinalIgnoreCase)) return false;
            if (Host != r.Host) return false;
            var parts = r.Path.Trim('/').Split('/');
            if (parts.Length != Segments.Length) return false;
            var values = new Dictionary<string, string>();
            for (int i = 0; i < parts.Length; i++)
            {
                var s = Segments[i];
                if (s.StartsWith("{") && s.EndsWith("}")) values[s.Substring(1, s.Length - 2)] = Uri.UnescapeDataString(parts[i]);
                else if (!string.Equals(s, parts[i], StringComparison.OrdinalIgnoreCase)) return false;
            }
            foreach (var kv in values) r.Route[kv.Key] = kv.Value;
            return true;
        }
    }

    public class RestServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly List<Route> routes = new List<Route>();
        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }
        /// <summary>Every request handled, for the device's log and for tests ("GET node api/v1/...").</summary>
        public event Action<string> RequestLogged;

        public RestServer(int port = 0)
        {
            Port = port == 0 ? FreePort() : port;
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Add(string method, string host, string path, Func<Req, Reply> handler)
        {
            routes.Add(new Route { Method = method, Host = host, Segments = path.Trim('/').Split('/'), Handler = handler });
        }

        public void Start()
        {
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            Task.Run(Loop);
        }

        async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch { break; }
                _ = Task.Run(() => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            Reply reply;
            Req req = null;
            try
            {
                req = Parse(ctx.Request);
                var route = routes.FirstOrDefault(r => r.Match(req));
                reply = route == null ? Reply.Code(404, "not found") : route.Handler(req) ?? Reply.Code(404, "not found");
            }
            catch (Exception e)
            {
                reply = Reply.Code(500, e.Message);
            }
            try
            {
                RequestLogged?.Invoke((req?.Method ?? "?") + " " + (req?.Host ?? "?") + " " + (req?.Path ?? ctx.Request.RawUrl) + " -> " + reply.Status);
            }
            catch { }
            try
            {
                var bytes = reply.Bytes ?? Encoding.UTF8.GetBytes(reply.Body ?? "");
                ctx.Response.StatusCode = reply.Status;
                ctx.Response.ContentType = reply.ContentType + "; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.OutputStream.Close();
            }
            catch { }
        }

        static readonly string[] Hosts = { "node", "tomcat", "raf" };

        static Req Parse(HttpListenerRequest hr)
        {
            var req = new Req { Method = hr.HttpMethod.ToUpperInvariant(), RemoteAddress = hr.RemoteEndPoint?.Address.ToString() };
            var path = hr.Url.AbsolutePath.TrimStart('/');
            req.Host = "root";
            foreach (var h in Hosts)
            {
                if (path.StartsWith(h + "/", StringComparison.OrdinalIgnoreCase)) { req.Host = h; path = path.Substring(h.Length + 1); break; }
            }
            req.Path = path.TrimEnd('/');
            var q = HttpUtility.ParseQueryString(hr.Url.Query);
            foreach (string k in q.AllKeys) if (k != null) req.Query[k] = q[k];
            foreach (string k in hr.Headers.AllKeys) req.Headers[k] = hr.Headers[k];

            if (hr.HasEntityBody)
            {
                byte[] raw;
                using (var ms = new MemoryStream()) { hr.InputStream.CopyTo(ms); raw = ms.ToArray(); }
                var ct = hr.ContentType ?? "";
                var text = Encoding.UTF8.GetString(raw);
                if (ct.Contains("multipart/form-data")) ParseMultipart(req, raw, ct);
                else if (text.TrimStart().StartsWith("{"))
                {
                    try { req.Body = JObject.Parse(text); } catch { }
                }
                else
                {
                    var f = HttpUtility.ParseQueryString(text);
                    foreach (string k in f.AllKeys) if (k != null) req.Body[k] = f[k];
                }
            }
            return req;
        }

        static void ParseMultipart(Req req, byte[] raw, string contentType)
        {
            var b = contentType.Split(';').Select(p => p.Trim()).FirstOrDefault(p => p.StartsWith("boundary="));
            if (b == null) return;
            var boundary = "--" + b.Substring(9).Trim('"');
            // latin1 keeps one char per byte, so file bytes survive the split
            var text = Encoding.Latin1.GetString(raw);
            foreach (var part in text.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int sep = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (sep < 0) continue;
                var head = part.Substring(0, sep);
                var body = part.Substring(sep + 4);
                if (body.EndsWith("\r\n")) body = body.Substring(0, body.Length - 2);
                var disp = head.Split('\n').FirstOrDefault(l => l.TrimStart().StartsWith("Content-Disposition", StringComparison.OrdinalIgnoreCase));
                if (disp == null) continue;
                string name = Attr(disp, "name"), file = Attr(disp, "filename");
                if (name == null) continue;
                if (file != null) req.Files[name] = Encoding.Latin1.GetBytes(body);
                else req.Body[name] = Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(body));
            }
        }

        static string Attr(string header, string attr)
        {
            foreach (var p in header.Split(';'))
            {
                var t = p.Trim();
                if (t.StartsWith(attr + "=", StringComparison.OrdinalIgnoreCase)) return t.Substring(attr.Length + 1).Trim('"');
            }
            return null;
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch { }
        }
    }
}
