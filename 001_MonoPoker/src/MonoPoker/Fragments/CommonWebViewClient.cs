using Android.App;
using Android.Graphics;
using Android.Net.Http;
using Android.Runtime;
using Android.Views;
using Android.Webkit;

namespace MonoPoker.Fragments
{
    /// <summary>
    /// Web view client of the cashier and profile pages. The optional loader view is shown while
    /// a page loads and hidden when it has finished or failed. Pages with certificate errors are
    /// not shown.
    /// </summary>
    public class CommonWebViewClient : WebViewClient
    {
        private readonly Activity activity;
        private readonly View loader;

        public CommonWebViewClient(Activity activity, View loader)
        {
            this.activity = activity;
            this.loader = loader;
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            SetLoaderVisibility(ViewStates.Visible);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            SetLoaderVisibility(ViewStates.Gone);
        }

        public override void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl)
        {
            base.OnReceivedError(view, errorCode, description, failingUrl);
            SetLoaderVisibility(ViewStates.Gone);
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            handler.Cancel();
            SetLoaderVisibility(ViewStates.Gone);
        }

        private void SetLoaderVisibility(ViewStates state)
        {
            if (activity != null && loader != null)
            {
                activity.RunOnUiThread(() => { loader.Visibility = state; });
            }
        }
    }
}
