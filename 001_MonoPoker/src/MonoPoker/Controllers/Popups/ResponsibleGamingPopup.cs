/*
 * Shows the responsible-gaming web page in a full-screen popup window. One shared
 * ResponsibleGamingPopup is obtained through Instance. Initilize_ResponsibleGamingPopup stores the
 * tab, builds the request URL from session values held in GlobalApp.Current, inflates the layout
 * and loads the URL into a WebView on the UI thread. The page gets JavaScript, DOM storage and a
 * script bridge object named "txn", and closing is left to whoever subscribes to
 * CloseResponsibleGamingPopup.
 */
using Android.App;
using Android.Content;
using Android.Views;
using System;
using Android.Widget;
using Android.Webkit;
using Android.Runtime;

using MonoPoker.Global;
using MonoPoker.Utilities;
using Android.OS;

namespace MonoPoker.Controllers.Popups
{
    public class ResponsibleGamingPopup : PopupWindow
    {
        private static readonly object padlock = new object();
        private static ResponsibleGamingPopup instance = null;
        private Activity context;
        public  Action<bool> CloseResponsibleGamingPopup;
        public WebView responsibleGaming_webview;
        public ImageView imgResponsibleGamingClose;
        private LinearLayout LLPleaseWaitResponsibleGaming;
        
        /// <summary>
        /// Creates the instance on the first call and returns the same one afterwards, so the tab,
        /// the views and the close callback persist between showings.
        /// </summary>
        public static ResponsibleGamingPopup Instance()
        {
            if (instance == null)
            {
                instance = new ResponsibleGamingPopup();
            }
            return instance;
        }
        /// <summary>
        /// Query value for the tab parameter; it is overwritten on every
        /// Initilize_ResponsibleGamingPopup call before the URL is built.
        /// </summary>
        public string tab=string.Empty;
        // Private constructor (singleton).
        private ResponsibleGamingPopup()
        {
        }

        public void FormatGetResponsibleGaming(out string requestUrlString)
        {
            // Whole seconds since the Unix epoch in UTC, truncated to int; a moment 100.7 seconds
            // after the epoch gives 100.
            var timestamp = (int)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
            // WebPageUrl is used as a plain prefix, so it needs its own trailing separator before
            // "responsibleGaming".
            requestUrlString = string.Format("{0}responsibleGaming?token={1}&uid={2}&platform={3}&timestamp={4}&tab={5}",
                                                                                       GlobalApp.Current.WebPageUrl, GlobalApp.Current.NodeSessionId,
                                                                                        GlobalApp.Current.myPlayerId,
                                                                                       GlobalApp.Current.CommonApplicationKey,timestamp,tab);

            //If App Permissions are allowed then compute audit log and append to requestUrl
            if (GlobalApp.Current.appInfoFlag || GlobalApp.Current.deviceInfoFlag || GlobalApp.Current.networkInfoFlag || GlobalApp.Current.geoLocInfoFlag)
            {
                requestUrlString += "&al=" + Utility.GetAuditLog();
            }
        }
        private void ImgResponsibleGamingClose_Click(object sender, EventArgs e)
        {
            // Only signals the subscriber with true; the popup itself is not dismissed here, and
            // nothing happens when there is no subscriber.
            if (CloseResponsibleGamingPopup != null)
                CloseResponsibleGamingPopup(true);
        }
        /// <summary>
        /// When no tab is passed, the default is the four-letter text "null", so the URL ends with
        /// tab=null rather than an empty value.
        /// </summary>
        public void Initilize_ResponsibleGamingPopup(Activity mActivity,string tab = "null")
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    string requestUrlString = string.Empty;
                    context = mActivity; this.Width = ViewGroup.LayoutParams.MatchParent; this.Height = ViewGroup.LayoutParams.MatchParent;
                    // The tab must be stored before the URL is formatted, because
                    // FormatGetResponsibleGaming reads this field.
                    this.tab = tab;
                    FormatGetResponsibleGaming(out requestUrlString);
                    ContentView = View.Inflate(mActivity, Resource.Layout.webview_layout_responsible_gaming, null);
                    LinearLayout.LayoutParams rl1Params = new LinearLayout.LayoutParams(
                             LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    responsibleGaming_webview = ContentView.FindViewById<WebView>(Resource.Id.webview_responsible_gaming);

                    imgResponsibleGamingClose = ContentView.FindViewById<ImageView>(Resource.Id.imgResponsibleGamingClose);
                    LLPleaseWaitResponsibleGaming = ContentView.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitResponsibleGaming);

                    // The wait panel starts visible and is handed to the web view client together
                    // with the activity.
                    LLPleaseWaitResponsibleGaming.Visibility = ViewStates.Visible;

                    // Removing the handler before adding it keeps exactly one subscription of the
                    // close handler on this image.
                    imgResponsibleGamingClose.Click -= ImgResponsibleGamingClose_Click;
                    imgResponsibleGamingClose.Click += ImgResponsibleGamingClose_Click;


                    responsibleGaming_webview.SetWebViewClient(new ResponsibleGamingWebViewClient(mActivity, LLPleaseWaitResponsibleGaming));
                    responsibleGaming_webview.LoadUrl(requestUrlString);
                    responsibleGaming_webview.Settings.UseWideViewPort = true;                     
                    responsibleGaming_webview.Settings.JavaScriptEnabled = true;
                    responsibleGaming_webview.Settings.CacheMode=CacheModes.NoCache;
                    responsibleGaming_webview.Settings.DomStorageEnabled = true;
                    responsibleGaming_webview.Settings.SetSupportMultipleWindows(true);
                    MonoPoker.AdvantageJsInterface AdvantageJsInterface = new MonoPoker.AdvantageJsInterface(mActivity);
                    // Page scripts can reach the AdvantageJsInterface object under the name "txn".
                    responsibleGaming_webview.AddJavascriptInterface(AdvantageJsInterface, "txn");

                    ContentView.LayoutParameters = rl1Params;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, ex, "ResponsibleGamingPopup Initilize_ResponsibleGamingPopup");

                }
            });
        }
    }
    /// <summary>
    /// Java-side object that the WebView exposes to page scripts; its only state is the context it
    /// was created with.
    /// </summary>
    public class AdvantageJsInterface : Java.Lang.Object
    {
        private readonly Context context;

        /** Instantiate the interface and set the context */
        [JavascriptInterface]
        public AdvantageJsInterface(Context con)
        {
            this.context = con;
        }

        /// <summary>
        /// Handle constructor used by the Xamarin runtime when it wraps an existing Java instance;
        /// it stores no context.
        /// </summary>
        [JavascriptInterface]
        public AdvantageJsInterface(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
