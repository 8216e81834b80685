using Android.App;
using Android.Graphics;
using Android.Net.Http;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace MonoPoker.Controllers.Popups
{
    /// <summary>
    /// Web view client of the responsible-gaming page: the please-wait layout is shown while a
    /// page loads and hidden once it has finished or failed. Pages with certificate errors are
    /// not shown.
    /// </summary>
    public class ResponsibleGamingWebViewClient : WebViewClient
    {
        private readonly Activity activity;
        private readonly LinearLayout LLPleaseWaitResponsibleGaming;

        public ResponsibleGamingWebViewClient(Activity activity, LinearLayout LLPleaseWaitResponsibleGaming)
        {
            this.activity = activity;
            this.LLPleaseWaitResponsibleGaming = LLPleaseWaitResponsibleGaming;
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            SetPleaseWait(ViewStates.Visible);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            SetPleaseWait(ViewStates.Gone);
        }

        public override void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl)
        {
            base.OnReceivedError(view, errorCode, description, failingUrl);
            SetPleaseWait(ViewStates.Gone);
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            handler.Cancel();
            SetPleaseWait(ViewStates.Gone);
        }

        private void SetPleaseWait(ViewStates state)
        {
            if (activity != null && LLPleaseWaitResponsibleGaming != null)
            {
                activity.RunOnUiThread(() => { LLPleaseWaitResponsibleGaming.Visibility = state; });
            }
        }
    }
}
