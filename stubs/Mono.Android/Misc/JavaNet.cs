// Stand-in for the java.net classes of the Android platform (Mono.Android's Java.Net namespace)
// that the code calls: URL, URLConnection / HttpURLConnection (a real HTTP request through the
// .NET HttpClient), MalformedURLException.
using System;
using System.Net.Http;
using Android.Runtime;

namespace Java.Net
{
    /// <summary>java.net.MalformedURLException.</summary>
    public class MalformedURLException : Java.IO.IOException
    {
        public MalformedURLException() { }
        public MalformedURLException(string message) : base(message) { }
    }

    /// <summary>java.net.URL: an absolute URL.</summary>
    public class URL : Java.Lang.Object
    {
        readonly System.Uri uri;

        public URL(string spec)
        {
            if (spec == null || !System.Uri.TryCreate(spec, UriKind.Absolute, out uri))
                throw new MalformedURLException(spec == null ? "null" : "no protocol: " + spec);
            // Only these three schemes are accepted in this stub, while java.net.URL also accepts
            // others such as jar: and ftp:.
            if (uri.Scheme != "http" && uri.Scheme != "https" && uri.Scheme != "file")
                throw new MalformedURLException("unknown protocol: " + uri.Scheme);
        }

        public string Protocol => uri.Scheme;
        public string Host => uri.Host;
        public int Port => uri.IsDefaultPort ? -1 : uri.Port;
        public string Path => uri.AbsolutePath;
        public string Query => uri.Query.Length > 0 ? uri.Query.Substring(1) : null;

        /// <summary>A connection to this URL; nothing is sent until Connect or a read.</summary>
        public virtual URLConnection OpenConnection()
        {
            return uri.Scheme == "file" ? new URLConnection(this) : new HttpURLConnection(this);
        }

        internal System.Uri Uri => uri;

        public override string ToString() => uri.OriginalString;
    }

    /// <summary>java.net.URLConnection; for file: URLs it reads the file.</summary>
    public class URLConnection : Java.Lang.Object
    {
        protected URL url;
        protected bool connected;
        System.IO.Stream input;

        protected internal URLConnection(URL url) { this.url = url; }

        public URL URL => url;
        public bool DoInput { get; set; } = true;
        public bool DoOutput { get; set; }
        public int ConnectTimeout { get; set; }
        public int ReadTimeout { get; set; }
        public bool UseCaches { get; set; } = true;

        public virtual void Connect()
        {
            if (connected) return;
            try
            {
                input = System.IO.File.OpenRead(url.Uri.LocalPath);
            }
            catch (System.IO.IOException e)
            {
                throw new Java.IO.FileNotFoundException(e.Message);
            }
            connected = true;
        }

        public virtual System.IO.Stream InputStream
        {
            get
            {
                if (!DoInput) throw new Java.Net.ProtocolException("Cannot read from URLConnection if doInput=false (call setDoInput(true))");
                Connect();
                return input;
            }
        }
    }

    /// <summary>java.net.ProtocolException.</summary>
    public class ProtocolException : Java.IO.IOException
    {
        public ProtocolException(string message) : base(message) { }
    }

    /// <summary>java.net.HttpURLConnection: one HTTP request over the .NET HttpClient.</summary>
    public class HttpURLConnection : URLConnection
    {
        static readonly HttpClient client = new HttpClient();
        HttpResponseMessage response;

        protected internal HttpURLConnection(URL url) : base(url) { }

        public string RequestMethod { get; set; } = "GET";

        public override void Connect()
        {
            if (connected) return;
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(RequestMethod), url.Uri);
                using (var cts = new System.Threading.CancellationTokenSource())
                {
                    // Both timeouts are summed into one deadline that covers only sending and the
                    // response headers. HttpURLConnection applies them separately, and its read
                    // timeout applies to each read of the body.
                    if (ConnectTimeout + ReadTimeout > 0)
                        cts.CancelAfter(ConnectTimeout + ReadTimeout);
                    response = client.Send(request, HttpCompletionOption.ResponseHeadersRead, cts.Token);
                }
            }
            catch (HttpRequestException e)
            {
                throw new Java.IO.IOException(e.Message);
            }
            catch (OperationCanceledException)
            {
                throw new Java.Net.SocketTimeoutException("timeout");
            }
            connected = true;
        }

        public virtual int ResponseCode
        {
            get
            {
                Connect();
                return (int)response.StatusCode;
            }
        }

        public override System.IO.Stream InputStream
        {
            get
            {
                if (!DoInput) throw new ProtocolException("Cannot read from URLConnection if doInput=false (call setDoInput(true))");
                Connect();
                if ((int)response.StatusCode >= 400)
                    throw new Java.IO.FileNotFoundException(url.ToString());
                return response.Content.ReadAsStream();
            }
        }

        public virtual void Disconnect()
        {
            response?.Dispose();
        }
    }

    /// <summary>java.net.SocketTimeoutException.</summary>
    public class SocketTimeoutException : Java.IO.IOException
    {
        public SocketTimeoutException(string message) : base(message) { }
    }
}
