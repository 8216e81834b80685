// Stand-in for Android.Webkit (WebView, WebViewClient, WebChromeClient, WebSettings, CookieManager, JavascriptInterface)
// of the Android platform (Mono.Android). A WebView fetches nothing: it records what it was asked to load, runs the
// client's page callbacks on the UI thread, and keeps the script interfaces so the device can call them as a page would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }

    public enum CacheModes { Default = -1, Normal = 0, CacheElseNetwork = 1, NoCache = 2, CacheOnly = 3 }
    public enum MixedContentHandling { AlwaysAllow = 0, NeverAllow = 1, CompatibilityMode = 2 }
    public enum ClientError { Unknown = -1, HostLookup = -2, UnsupportedAuthScheme = -3, Authentication = -4, ProxyAuthentication = -5, Connect = -6, Io = -7, Timeout = -8, RedirectLoop = -9, UnsupportedScheme = -10, FailedSslHandshake = -11, BadUrl = -12, File = -13, FileNotFound = -14, TooManyRequests = -15 }
    public enum LayoutAlgorithm { Normal = 0, SingleColumn = 1, NarrowColumns = 2, TextAutosizing = 3 }
    public enum ZoomDensity { Far = 150, Medium = 100, Close = 75 }

    public abstract class WebSettings : Java.Lang.Object
    {
        public enum RenderPriority { Normal = 0, High = 1, Low = 2 }
        public enum PluginState { On = 0, OnDemand = 1, Off = 2 }
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool DatabaseEnabled { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool AllowFileAccess { get; set; } = true;
        public bool AllowContentAccess { get; set; } = true;
        public bool AllowFileAccessFromFileURLs { get; set; }
        public bool AllowUniversalAccessFromFileURLs { get; set; }
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; } = true;
        public bool LoadsImagesAutomatically { get; set; } = true;
        public bool BlockNetworkImage { get; set; }
        public bool MediaPlaybackRequiresUserGesture { get; set; } = true;
        public bool SaveFormData { get; set; }
        public bool SavePassword { get; set; }
        public CacheModes CacheMode { get; set; } = CacheModes.Default;
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 10; Phone) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/83.0 Mobile Safari/537.36";
        public int TextZoom { get; set; } = 100;
        public string DefaultTextEncodingName { get; set; } = "UTF-8";
        public MixedContentHandling MixedContentMode { get; set; }
        public LayoutAlgorithm LayoutAlgorithm { get; set; }
        public bool SupportMultipleWindows { get; private set; }
        public bool SupportZoom { get; private set; } = true;
        public RenderPriority Priority { get; private set; }
        public PluginState Plugins { get; private set; }
        public bool AppCacheEnabled { get; private set; }
        public string AppCachePath { get; private set; }
        public void SetSupportMultipleWindows(bool b) { SupportMultipleWindows = b; }
        public void SetSupportZoom(bool b) { SupportZoom = b; }
        public void SetRenderPriority(RenderPriority p) { Priority = p; }
        public void SetPluginState(PluginState s) { Plugins = s; }
        public void SetAppCacheEnabled(bool b) { AppCacheEnabled = b; }
        public void SetAppCachePath(string p) { AppCachePath = p; }
        public void SetGeolocationEnabled(bool b) { }
        public void SetDefaultZoom(ZoomDensity z) { }
        public void SetEnableSmoothTransition(bool b) { }
        /// <summary>
        /// This is a fixed string, whereas Android returns the user agent of the device's WebView.
        /// </summary>
        public static string GetDefaultUserAgent(Context context) { return "Mozilla/5.0 (Linux; Android 10; Phone) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/83.0 Mobile Safari/537.36"; }
    }
    sealed class WebSettingsImpl : WebSettings { }

    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }
        bool IsForMainFrame { get; }
        bool HasGesture { get; }
        string Method { get; }
        IDictionary<string, string> RequestHeaders { get; }
        bool IsRedirect { get; }
    }
    sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        public WebResourceRequest(string url, bool gesture) { Url = Android.Net.Uri.Parse(url); HasGesture = gesture; }
        public Android.Net.Uri Url { get; }
        public bool IsForMainFrame { get { return true; } }
        public bool HasGesture { get; }
        public string Method { get { return "GET"; } }
        public IDictionary<string, string> RequestHeaders { get; } = new Dictionary<string, string>();
        public bool IsRedirect { get { return false; } }
    }

    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, System.IO.Stream data) { MimeType = mimeType; Encoding = encoding; Data = data; }
        public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> headers, System.IO.Stream data) : this(mimeType, encoding, data) { StatusCode = statusCode; ReasonPhrase = reasonPhrase; }
        public string MimeType { get; }
        public string Encoding { get; }
        public System.IO.Stream Data { get; }
        public int StatusCode { get; } = 200;
        public string ReasonPhrase { get; } = "OK";
    }

    public abstract class WebResourceError : Java.Lang.Object
    {
        public abstract ClientError ErrorCode { get; }
        public abstract Java.Lang.ICharSequence DescriptionFormatted { get; }
        public string Description { get { return DescriptionFormatted?.ToString(); } }
    }
    sealed class WebResourceErrorImpl : WebResourceError
    {
        readonly ClientError code; readonly string text;
        public WebResourceErrorImpl(ClientError c, string t) { code = c; text = t; }
        public override ClientError ErrorCode { get { return code; } }
        public override Java.Lang.ICharSequence DescriptionFormatted { get { return new Java.Lang.String(text); } }
    }

    public class SslErrorHandler : Handler
    {
        internal SslErrorHandler() { }
        public bool? Proceeded { get; private set; }
        public virtual void Proceed() { Proceeded = true; }
        public virtual void Cancel() { Proceeded = false; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }
        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) { return false; }
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) { return ShouldOverrideUrlLoading(view, request.Url?.ToString()); }
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void OnLoadResource(WebView view, string url) { }
        public virtual void OnPageCommitVisible(WebView view, string url) { }
        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            if (request.IsForMainFrame) OnReceivedError(view, error.ErrorCode, error.Description, request.Url?.ToString());
        }
        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse) { }
        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error) { handler.Cancel(); }
        public virtual bool ShouldOverrideKeyEvent(WebView view, KeyEvent e) { return false; }
        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) { return null; }
        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, string url) { return null; }
        public virtual void DoUpdateVisitedHistory(WebView view, string url, bool isReload) { }
        public virtual void OnScaleChanged(WebView view, float oldScale, float newScale) { }
    }

    public class JsResult : Java.Lang.Object
    {
        internal JsResult() { }
        public bool? Confirmed { get; private set; }
        public void Confirm() { Confirmed = true; }
        public void Cancel() { Confirmed = false; }
    }
    public class JsPromptResult : JsResult
    {
        public string Result { get; private set; }
        public void Confirm(string result) { Result = result; Confirm(); }
    }
    public interface IValueCallback { void OnReceiveValue(Java.Lang.Object value); }
    public class ConsoleMessage : Java.Lang.Object
    {
        public ConsoleMessage(string message, string sourceId, int lineNumber) { text = message; SourceId = sourceId; LineNumber = lineNumber; }
        readonly string text;
        public string Message() { return text; }
        public string SourceId { get; }
        public int LineNumber { get; }
    }
    public class GeolocationPermissions : Java.Lang.Object
    {
        public interface ICallback { void Invoke(string origin, bool allow, bool retain); }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public class FileChooserParams : Java.Lang.Object { }
        public interface ICustomViewCallback { void OnCustomViewHidden(); }
        public WebChromeClient() { }
        protected WebChromeClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
        public virtual void OnReceivedTitle(WebView view, string title) { }
        public virtual void OnReceivedIcon(WebView view, Bitmap icon) { }
        public virtual bool OnJsAlert(WebView view, string url, string message, JsResult result) { return false; }
        public virtual bool OnJsConfirm(WebView view, string url, string message, JsResult result) { return false; }
        public virtual bool OnJsPrompt(WebView view, string url, string message, string defaultValue, JsPromptResult result) { return false; }
        public virtual bool OnJsBeforeUnload(WebView view, string url, string message, JsResult result) { return false; }
        public virtual bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg) { return false; }
        public virtual void OnCloseWindow(WebView window) { }
        public virtual bool OnConsoleMessage(ConsoleMessage consoleMessage) { return false; }
        public virtual void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback) { }
        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) { return false; }
        public virtual void OnShowCustomView(View view, ICustomViewCallback callback) { }
        public virtual void OnHideCustomView() { }
    }

    public interface IDownloadListener { void OnDownloadStart(string url, string userAgent, string contentDisposition, string mimetype, long contentLength); }
    public class DownloadEventArgs : EventArgs
    {
        public DownloadEventArgs(string url, string ua, string cd, string mime, long len) { Url = url; UserAgent = ua; ContentDisposition = cd; Mimetype = mime; ContentLength = len; }
        public string Url { get; } public string UserAgent { get; } public string ContentDisposition { get; } public string Mimetype { get; } public long ContentLength { get; }
    }

    public class WebBackForwardList : Java.Lang.Object
    {
        internal WebBackForwardList(int size, int current) { Size = size; CurrentIndex = current; }
        public int Size { get; }
        public int CurrentIndex { get; }
    }

    /// <summary>A web view: Url/history/data kept, page callbacks run, nothing fetched.</summary>
    public class WebView : AbsoluteLayoutBase
    {
        public class HitTestResult : Java.Lang.Object
        {
            internal HitTestResult(HitTestResultType type, string extra) { Type = type; Extra = extra; }
            public HitTestResultType Type { get; }
            public string Extra { get; }
        }
        public enum HitTestResultType { Unknown = 0, Anchor = 1, Phone = 2, Geo = 3, Email = 4, Image = 5, ImageAnchor = 6, SrcAnchor = 7, SrcImageAnchor = 8, EditText = 9 }

        readonly WebSettings settings = new WebSettingsImpl();
        readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object>();
        readonly List<string> history = new List<string>();
        int index = -1;
        string lastLinkUrl;

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public WebSettings Settings { get { return settings; } }
        public WebViewClient WebViewClient { get; private set; }
        public WebChromeClient WebChromeClient { get; private set; }
        public void SetWebViewClient(WebViewClient client) { WebViewClient = client; }
        public void SetWebChromeClient(WebChromeClient client) { WebChromeClient = client; }
        IDownloadListener downloadListener;
        public void SetDownloadListener(IDownloadListener l) { downloadListener = l; }
        public event EventHandler<DownloadEventArgs> Download;

        public string Url { get { return index >= 0 ? history[index] : null; } }
        public string OriginalUrl { get { return Url; } }
        public string Title { get; private set; }
        public int Progress { get; private set; }
        /// <summary>The HTML given by LoadData/LoadDataWithBaseURL, if that is what is shown.</summary>
        public string Data { get; private set; }
        public string DataBaseUrl { get; private set; }
        /// <summary>The body of the last PostUrl.</summary>
        public byte[] PostData { get; private set; }
        public IDictionary<string, string> AdditionalHeaders { get; private set; }
        public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces { get { return interfaces; } }
        public IList<string> EvaluatedScripts { get; } = new List<string>();

        public void LoadUrl(string url) { LoadUrl(url, null); }
        public void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            if (url == null) return;
            // A javascript: url is only recorded in EvaluatedScripts without its 11-character
            // prefix. It is never run and leaves history and Data untouched, whereas Android runs
            // the script in the current page.
            if (url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase)) { EvaluatedScripts.Add(url.Substring(11)); return; }
            AdditionalHeaders = additionalHttpHeaders;
            Data = null; PostData = null;
            Commit(url);
        }
        public void PostUrl(string url, byte[] postData) { PostData = postData; Data = null; Commit(url); }
        public void LoadData(string data, string mimeType, string encoding) { Data = data; DataBaseUrl = null; Commit("data:" + (mimeType ?? "text/html") + "," + data); }
        /// <summary>
        /// historyUrl is ignored here. The history entry is baseUrl, or about:blank when baseUrl is
        /// null or empty, whereas Android records historyUrl as the entry.
        /// </summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Data = data; DataBaseUrl = baseUrl;
            Commit(string.IsNullOrEmpty(baseUrl) ? "about:blank" : baseUrl);
        }

        void Commit(string url)
        {
            if (index < history.Count - 1) history.RemoveRange(index + 1, history.Count - index - 1);
            history.Add(url);
            index = history.Count - 1;
            RunPage(url, false);
        }

        int loadGeneration;
        /// <summary>Started now, finished on the UI thread (progress 100, title = url) unless stopped first.</summary>
        void RunPage(string url, bool reload)
        {
            int gen = ++loadGeneration;
            Progress = 10;
            UiThread.Post(() =>
            {
                if (gen != loadGeneration) return;
                WebViewClient?.OnPageStarted(this, url, null);
                WebViewClient?.DoUpdateVisitedHistory(this, url, reload);
                UiThread.Post(() =>
                {
                    if (gen != loadGeneration) return;
                    Progress = 100;
                    Title = url;
                    WebChromeClient?.OnProgressChanged(this, 100);
                    WebChromeClient?.OnReceivedTitle(this, Title);
                    WebViewClient?.OnPageFinished(this, url);
                }, 0);
            }, 0);
        }

        /// <summary>The page navigates (a link or a redirect): ShouldOverrideUrlLoading decides, else the url loads.</summary>
        public bool Navigate(string url, bool userGesture)
        {
            lastLinkUrl = url;
            var c = WebViewClient;
            if (c != null && c.ShouldOverrideUrlLoading(this, new WebResourceRequest(url, userGesture))) return false;
            if (c == null && !(url.StartsWith("http:") || url.StartsWith("https:") || url.StartsWith("file:") || url.StartsWith("about:") || url.StartsWith("data:")))
            {
                Context?.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
                return false;
            }
            Data = null; PostData = null;
            Commit(url);
            return true;
        }
        /// <summary>The page fails to load (the device can make a page fail): the error callbacks run.</summary>
        public void FailLoad(ClientError code, string description)
        {
            loadGeneration++;
            var url = Url;
            WebViewClient?.OnReceivedError(this, new WebResourceRequest(url, false), new WebResourceErrorImpl(code, description));
        }
        /// <summary>The page opens a link in a new window (window.open / target=_blank).</summary>
        public bool OpenWindow(string url, bool userGesture)
        {
            lastLinkUrl = url;
            if (WebChromeClient == null || !settings.SupportMultipleWindows) return Navigate(url, userGesture);
            return WebChromeClient.OnCreateWindow(this, false, userGesture, new Message());
        }
        /// <summary>The page's script calls a [JavascriptInterface] method of an interface added under <paramref name="name"/>.</summary>
        public object CallJavascriptInterface(string name, string method, params object[] args)
        {
            Java.Lang.Object target;
            if (!interfaces.TryGetValue(name, out target)) throw new InvalidOperationException("no javascript interface named " + name);
            var m = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (args?.Length ?? 0) && x.GetCustomAttributes(true).Any(a => a is JavascriptInterfaceAttribute || a.GetType().Name == "ExportAttribute"));
            if (m == null) throw new MissingMethodException(target.GetType().FullName, method);
            var ps = m.GetParameters();
            var conv = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++) conv[i] = args[i] == null || ps[i].ParameterType.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], ps[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
            try { return m.Invoke(target, conv); } catch (TargetInvocationException e) { throw e.InnerException; }
        }
        /// <summary>The page shows a confirm() box: the chrome client's OnJsConfirm; null if it did not handle it.</summary>
        public JsResult JsConfirm(string message)
        {
            var r = new JsResult();
            return WebChromeClient != null && WebChromeClient.OnJsConfirm(this, Url, message, r) ? r : null;
        }
        public JsResult JsAlert(string message)
        {
            var r = new JsResult();
            return WebChromeClient != null && WebChromeClient.OnJsAlert(this, Url, message, r) ? r : null;
        }
        /// <summary>The page starts a download.</summary>
        public void StartDownload(string url, string mimetype, long length)
        {
            downloadListener?.OnDownloadStart(url, settings.UserAgentString, null, mimetype, length);
            Download?.Invoke(this, new DownloadEventArgs(url, settings.UserAgentString, null, mimetype, length));
        }

        /// <summary>
        /// The result comes from the last url given to Navigate or OpenWindow, typed SrcAnchor.
        /// Android instead reports what lies under the last touch.
        /// </summary>
        public HitTestResult GetHitTestResult() { return new HitTestResult(lastLinkUrl != null ? HitTestResultType.SrcAnchor : HitTestResultType.Unknown, lastLinkUrl); }

        public void Reload() { if (Url != null) RunPage(Url, true); }
        public void StopLoading() { loadGeneration++; }
        public bool CanGoBack() { return index > 0; }
        public bool CanGoForward() { return index < history.Count - 1; }
        public bool CanGoBackOrForward(int steps) { int i = index + steps; return i >= 0 && i < history.Count; }
        public void GoBack() { if (CanGoBack()) { index--; RunPage(Url, false); } }
        public void GoForward() { if (CanGoForward()) { index++; RunPage(Url, false); } }
        public void GoBackOrForward(int steps) { if (CanGoBackOrForward(steps)) { index += steps; RunPage(Url, false); } }
        public void ClearHistory() { if (index >= 0) { var u = history[index]; history.Clear(); history.Add(u); index = 0; } }
        public void ClearCache(bool includeDiskFiles) { }
        public void ClearFormData() { }
        public void ClearSslPreferences() { }
        public void ClearMatches() { }
        public void OnPause() { }
        public void OnResume() { }
        public void PauseTimers() { }
        public void ResumeTimers() { }
        public void Destroy() { loadGeneration++; interfaces.Clear(); }
        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) { interfaces[interfaceName] = obj; }
        public void RemoveJavascriptInterface(string interfaceName) { interfaces.Remove(interfaceName); }
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            EvaluatedScripts.Add(script);
            // The callback always gets the string "null", whatever the script, whereas Android
            // passes the script's result serialised as JSON.
            if (resultCallback != null) UiThread.Post(() => resultCallback.OnReceiveValue(new Java.Lang.String("null")), 0);
        }
        public WebBackForwardList SaveState(Bundle outState)
        {
            outState?.PutStringArrayList("WEBVIEW_HISTORY", history.ToList());
            outState?.PutInt("WEBVIEW_INDEX", index);
            return new WebBackForwardList(history.Count, index);
        }
        public WebBackForwardList RestoreState(Bundle inState)
        {
            var h = inState?.GetStringArrayList("WEBVIEW_HISTORY");
            if (h == null) return null;
            history.Clear(); history.AddRange(h);
            index = inState.GetInt("WEBVIEW_INDEX", history.Count - 1);
            if (Url != null) RunPage(Url, false);
            return new WebBackForwardList(history.Count, index);
        }
        public WebBackForwardList CopyBackForwardList() { return new WebBackForwardList(history.Count, index); }
        public static void SetWebContentsDebuggingEnabled(bool enabled) { }
        public void SetInitialScale(int scale) { }
        public void SetLayerType(LayerType type) { }
        public bool ZoomIn() { return false; }
        public bool ZoomOut() { return false; }
        public float Scale { get { return 1f; } }
        public int ContentHeight { get { return Height; } }
    }

    /// <summary>WebView's base (a ViewGroup, as on Android).</summary>
    public abstract class AbsoluteLayoutBase : Android.Widget.AbsoluteLayout
    {
        protected AbsoluteLayoutBase(Context context) : base(context) { }
        protected AbsoluteLayoutBase(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsoluteLayoutBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    /// <summary>Cookies per host, kept in memory.</summary>
    public class CookieManager : Java.Lang.Object
    {
        static readonly CookieManager instance = new CookieManager();
        readonly Dictionary<string, Dictionary<string, string>> jar = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        public static CookieManager Instance { get { return instance; } }
        public bool AcceptCookie { get; private set; } = true;
        public void SetAcceptCookie(bool accept) { AcceptCookie = accept; }
        public void SetAcceptThirdPartyCookies(WebView w, bool accept) { }
        static string Host(string url) { try { return new System.Uri(url).Host; } catch (UriFormatException) { return url; } }
        public void SetCookie(string url, string value)
        {
            if (!AcceptCookie || value == null) return;
            // Only the leading name=value pair is kept. Domain, Path, Expires and other attributes
            // are dropped, where Android honours them.
            var kv = value.Split(';')[0];
            int eq = kv.IndexOf('=');
            if (eq <= 0) return;
            Dictionary<string, string> d;
            if (!jar.TryGetValue(Host(url), out d)) jar[Host(url)] = d = new Dictionary<string, string>();
            d[kv.Substring(0, eq).Trim()] = kv.Substring(eq + 1).Trim();
        }
        public void SetCookie(string url, string value, IValueCallback callback) { SetCookie(url, value); callback?.OnReceiveValue(Java.Lang.Boolean.True); }
        public string GetCookie(string url)
        {
            Dictionary<string, string> d;
            return jar.TryGetValue(Host(url), out d) && d.Count > 0 ? string.Join("; ", d.Select(kv => kv.Key + "=" + kv.Value)) : null;
        }
        public bool HasCookies { get { return jar.Values.Any(d => d.Count > 0); } }
        public void RemoveAllCookie() { jar.Clear(); }
        public void RemoveAllCookies(IValueCallback callback) { jar.Clear(); callback?.OnReceiveValue(Java.Lang.Boolean.True); }
        /// <summary>
        /// This does nothing here, while Android removes the cookies that have no expiry.
        /// </summary>
        public void RemoveSessionCookie() { }
        public void RemoveSessionCookies(IValueCallback callback) { callback?.OnReceiveValue(Java.Lang.Boolean.True); }
        public void Flush() { }
    }
    public class CookieSyncManager : Java.Lang.Object
    {
        static readonly CookieSyncManager instance = new CookieSyncManager();
        public static CookieSyncManager CreateInstance(Context c) { return instance; }
        public static CookieSyncManager Instance { get { return instance; } }
        public void Sync() { }
        public void StartSync() { }
        public void StopSync() { }
    }

    public class WebStorage : Java.Lang.Object
    {
        static readonly WebStorage instance = new WebStorage();
        public static WebStorage Instance { get { return instance; } }
        public void DeleteAllData() { }
        public interface IQuotaUpdater { void UpdateQuota(long newQuota); }
    }
    public class WebViewDatabase : Java.Lang.Object
    {
        public static WebViewDatabase GetInstance(Context c) { return new WebViewDatabase(); }
        public void ClearFormData() { }
        public void ClearHttpAuthUsernamePassword() { }
    }
    public static class URLUtil
    {
        public static bool IsValidUrl(string url) { return url != null && (url.StartsWith("http://") || url.StartsWith("https://") || url.StartsWith("file://") || url.StartsWith("content://") || url.StartsWith("about:") || url.StartsWith("data:") || url.StartsWith("javascript:")); }
        public static bool IsNetworkUrl(string url) { return url != null && (url.StartsWith("http://") || url.StartsWith("https://")); }
        public static bool IsHttpsUrl(string url) { return url != null && url.StartsWith("https://"); }
        /// <summary>
        /// contentDisposition and mimeType are ignored. Android takes the name from
        /// Content-Disposition and the extension from the MIME type where it can.
        /// </summary>
        public static string GuessFileName(string url, string contentDisposition, string mimeType) { var n = url?.Split('?')[0].Split('/').LastOrDefault(); return string.IsNullOrEmpty(n) ? "downloadfile.bin" : n; }
    }
    public class MimeTypeMap : Java.Lang.Object
    {
        static readonly MimeTypeMap single = new MimeTypeMap();
        public static MimeTypeMap Singleton { get { return single; } }
        /// <summary>
        /// Only these eight extensions are known, so any other gives null. Android's table is far
        /// larger.
        /// </summary>
        static readonly Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "pdf", "application/pdf" }, { "jpg", "image/jpeg" }, { "jpeg", "image/jpeg" }, { "png", "image/png" }, { "txt", "text/plain" }, { "html", "text/html" }, { "doc", "application/msword" }, { "zip", "application/zip" } };
        public string GetMimeTypeFromExtension(string ext) { string m; return ext != null && map.TryGetValue(ext, out m) ? m : null; }
        public string GetExtensionFromMimeType(string mime) { return map.FirstOrDefault(kv => kv.Value == mime).Key; }
        public static string GetFileExtensionFromUrl(string url) { var n = url?.Split('?')[0]; int dot = n?.LastIndexOf('.') ?? -1; return dot >= 0 && dot > n.LastIndexOf('/') ? n.Substring(dot + 1) : ""; }
        public bool HasExtension(string ext) { return ext != null && map.ContainsKey(ext); }
    }
}
