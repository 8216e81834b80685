/*
 * Shows a post-signup screen that loads a promotion page in a WebView and, when that page calls
 * back through a JavaScript bridge, logs the user into the game server. OnCreateView builds the
 * promotion URL from global app settings and passes it to SignUpBonusWebView. That method's "txn"
 * bridge callback runs StartLogin only while the WebView is still on the promotion URL's origin.
 * Server errors come back through OnSFSError, which hides the spinner and shows a red message
 * through ErrorText.
 */
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.View;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Utilities;
using System;

namespace MonoPoker.Fragments.Logins
{
    public class Congrates : LoginFragments
	{
		WeakReference activity;
		ProgressBar progress;
		TextView tvError;
        LinearLayout llcongrats;
        WebView webviewSignup;

        public string Message { get; internal set; }
        public string userMessage { get; internal set; }
        /// <summary>
        /// Session id that StartLogin passes to LobbyController.LoginToSfsServer; it stays empty
        /// unless a caller sets it.
        /// </summary>
        public string NodeSessionId = string.Empty;
        /// <summary>
        /// The setter takes "text##flag". Text before the first "##" is shown, and flag "0" paints
        /// it white while any other flag or no flag paints it red. So "Welcome##0" shows a white
        /// "Welcome", "Bad code" shows red, and an empty string hides the label.
        /// </summary>
        public string ErrorText
        {
            get { return tvError.Text; }
            set
            {
                var commandarray = value.Split("##", StringSplitOptions.None);
                tvError.Text = commandarray[0];
                if(!string.IsNullOrEmpty(value) && commandarray != null  && commandarray.Length >= 2 && commandarray[1] == "0") { tvError.SetTextColor(Android.Graphics.Color.White);}
                else { tvError.SetTextColor(Android.Graphics.Color.Red);}
                if (string.IsNullOrEmpty(tvError.Text)) { tvError.Visibility = ViewStates.Gone; }
                else { tvError.Visibility = ViewStates.Visible; }
            }
        }

        public Congrates()
        {
        }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			activity = new WeakReference(Activity as LoginActivity);
			// Clears NotTouchable on the activity window so the screen accepts touches again.
			Activity.Window.ClearFlags(WindowManagerFlags.NotTouchable);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.old_congrats, container, false);
			view.Post(((LoginActivity)activity.Target).CallFrameTreeObserver);
            LinearLayout.LayoutParams viewParam = new LinearLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);
            var metrics = Resources.DisplayMetrics;
            int width = metrics.WidthPixels;
            int height = metrics.HeightPixels;

            // Fixes the root view's height at 80% of the screen height, so 1920 px becomes 1536
            // px.
            viewParam.Height = (int)(height * 0.8);
            view.LayoutParameters = viewParam;
            llcongrats = view.FindViewById<LinearLayout>(Resource.Id.llcongrats);
            tvError = view.FindViewById<TextView>(Resource.Id.tvError);
			progress = view.FindViewById<ProgressBar>(Resource.Id.progress);
            webviewSignup = view.FindViewById<WebView>(Resource.Id.webview);

            string PromoUrl = string.Format("{0}signup-promotion?platform={1}&token={2}", GlobalApp.Current.WebPageUrl, GlobalApp.Current.CommonApplicationKey, GlobalApp.Current.NodeSessionId);
            // The audit log is added as the "al" parameter only when at least one of the app,
            // device, network or geolocation info flags is on.
            if (GlobalApp.Current.appInfoFlag || GlobalApp.Current.deviceInfoFlag || GlobalApp.Current.networkInfoFlag || GlobalApp.Current.geoLocInfoFlag)
            {
                PromoUrl = PromoUrl + "&al=" + Utilities.Utility.GetAuditLog();
            }
            SignUpBonusWebView(PromoUrl, webviewSignup);

            // Below API 21 the indeterminate spinner is wrapped with DrawableCompat so it can be
            // tinted with the mpolChat colour.
            if ((int)Build.VERSION.SdkInt < 21)
            {
                var wrapDrawable = DrawableCompat.Wrap(progress.IndeterminateDrawable);
                DrawableCompat.SetTint(wrapDrawable, ContextCompat.GetColor(Activity, Resource.Color.mpolChat));
                progress.IndeterminateDrawable = DrawableCompat.Unwrap(wrapDrawable);
            }
            return view;
		}

        /// <summary>
        /// Enables JavaScript and, when url is non-empty, loads it and registers the bridge.
        /// Nothing is loaded for a null or empty url, and exceptions are logged, not thrown.
        /// </summary>
        public void SignUpBonusWebView(string url, WebView Promotion_webview)
        {
            try
            {
                ((LoginActivity)activity.Target)?.RunOnUiThread(() =>
                {
                    progress.Visibility = Android.Views.ViewStates.Visible;
                   
                });
                Promotion_webview.Settings.JavaScriptEnabled = true;
                if (!string.IsNullOrEmpty(url))
                {
                    Promotion_webview.SetWebViewClient(new WebViewClient());
                    Promotion_webview.LoadUrl(url);
                    // Exposes a bridge object to page scripts as "txn". Its callback posts back
                    // onto the WebView's thread before checking the page.
                    Promotion_webview.AddJavascriptInterface(new AdvantageJsInterface(this.Context, Promotion_webview, () =>
                    {
                        Promotion_webview.Post(() =>
                        {
                            // Login starts only if the page now shown has the same scheme, host
                            // and port as the promotion URL, so a page reached by navigating
                            // elsewhere cannot trigger it.
                            if (IsSameOrigin(Promotion_webview.Url, url))
                                StartLogin();
                        });
                    }), "txn");
                    Promotion_webview.Settings.UseWideViewPort = true;
                    Promotion_webview.Settings.CacheMode = CacheModes.NoCache;
                    Promotion_webview.Settings.DomStorageEnabled = true;
                    Promotion_webview.Settings.SetSupportMultipleWindows(true);
                }
                ((LoginActivity)activity.Target)?.RunOnUiThread(() =>
                {
                    progress.Visibility = Android.Views.ViewStates.Gone;

                });

            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "LoadPromotionWebView");
            }
        }

        private static bool IsSameOrigin(string pageUrl, string expectedUrl)
        {
            if (!Uri.TryCreate(pageUrl, UriKind.Absolute, out Uri page) || !Uri.TryCreate(expectedUrl, UriKind.Absolute, out Uri expected))
                return false;
            return string.Equals(page.Scheme, expected.Scheme, StringComparison.OrdinalIgnoreCase)
                && string.Equals(page.Host, expected.Host, StringComparison.OrdinalIgnoreCase)
                && page.Port == expected.Port;
        }

        /// <summary>
        /// Clears any message and stops if the activity reports no network. It then initialises the
        /// SFS client before logging in with NodeSessionId, registers a "login_success" event and
        /// shows the spinner; OnSFSError hides the spinner on failure.
        /// </summary>
        public void StartLogin()
        {
            try
            {
                ErrorText = string.Empty;

                if (!((LoginActivity)activity.Target).isNetworkAvailable())
                    return;

                GlobalApp.Current.initSFSClient();
                LobbyController.Current.LoginToSfsServer(NodeSessionId);
                GlobalApp.Current.RegisterAppsFlyerEvent("login_success", GameApplication.Current.ApplicationContext);

                ((LoginActivity)activity.Target)?.RunOnUiThread(() =>
                {
                    progress.Visibility = ViewStates.Visible;
                });
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "StartLogin");
            }
        }
        public override void OnDestroy()
		{
			base.OnDestroy();
			activity = null;
		}

		public override void OnDetach()
		{
			base.OnDetach();
			activity = null;
		}

		/// <summary>
		/// Appending "##1" makes ErrorText always show the message in red. Once the activity
		/// reference is cleared, nothing is run.
		/// </summary>
		internal override void OnSFSError(string msg)
		{
			((LoginActivity)activity?.Target)?.RunOnUiThread(() =>
			{
				try
				{
					progress.Visibility = ViewStates.Gone;
					ErrorText = msg + "##1";
				}
				catch (Exception e)
				{
					LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, e, "OnSFSError");
				}
			});
		}
	}
}
