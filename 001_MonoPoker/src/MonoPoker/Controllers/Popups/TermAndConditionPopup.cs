/*
 * Shows a full-screen WebView popup holding terms of use, a refer-a-friend policy fetched from a
 * server, or a leaderboard page. Callers get one shared instance through Instance, which sets the
 * mode flags, and BindView then lays the popup out either as a sign-up dialog with an OK button or
 * as a full panel with a header. In the full panel, outside leaderboard mode, BindView fetches the
 * policy HTML itself. InitializeWebView loads either an HTML string or a URL, and
 * TermAndConditionWebViewClient hides the please-wait overlay once the page finishes. Leaderboard
 * content is loaded only through SetLeaderboard, because BindView skips loading when isleaderboard
 * is set.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using MonoPoker.Utilities;

namespace MonoPoker.Controllers.Popups
{

    public class TermAndConditionPopup : PopupWindow
    {
        /// <summary>
        /// The activity the views were inflated from; Instance compares against it to decide
        /// whether to rebuild.
        /// </summary>
        Activity context;
        public LinearLayout llKnowMore;
        /// <summary>
        /// Chooses LoadUrl over LoadData in InitializeWebView and stops BindView from loading
        /// anything on its own.
        /// </summary>
        internal bool isleaderboard;
        WebView termsAndConditionWebView;
        public LinearLayout termsAndConditionLL;
        public LinearLayout LLPleaseWaitLobbyLeaderBoardAndContest;
        ImageView imgcross;
        public TextView headertxt;
        public LinearLayout llOk;
        public RelativeLayout headerpopup;
        /// <summary>
        /// Selects the compact sign-up dialog with an OK button over the full panel with a header,
        /// and sets the WebView background to transparent rather than white.
        /// </summary>
        internal bool IsSignUp = false;

        /// <summary>
        /// Guarded by padlock; holds the popup that Instance hands out and reconfigures.
        /// </summary>
        private static TermAndConditionPopup instance = null;
        private static readonly object padlock = new object();
        public delegate void TermsoK();
        /// <summary>
        /// Optional callback run after the popup closes, whether by OK, the cross or a failed
        /// policy fetch.
        /// </summary>
        public TermsoK termsoK;
        Typeface typefaceCalibri;

        /// <summary>
        /// Returns the one shared instance, rebound each call to the given activity and flags, so
        /// options from an earlier call never carry over. The view is built again whenever the
        /// activity differs from the one that built it.
        /// </summary>
        public static TermAndConditionPopup Instance(Activity mActivity, bool isSignup = false, bool isleaderboard = false, string policy="")
        {
            // The lock makes check, create and configure one step, so two callers cannot each
            // build their own instance or interleave their settings.
            lock (padlock)
            {
                if (instance == null || instance.context != mActivity)
                {
                    instance = new TermAndConditionPopup(mActivity);
                }

                instance.context = mActivity;
                instance.IsSignUp = isSignup;
                instance.isleaderboard = isleaderboard;
                instance.BindView(policy);
                instance.ScrollToTop();
                return instance;
            }

        }

        /// <summary>
        /// Only inflates the layout and wires the close handlers. Everything that depends on the
        /// mode happens in BindView, which Instance runs after each call.
        /// </summary>
        private TermAndConditionPopup(Activity mActivity)
        {
            this.Width = -1;
            this.Height = -1;

            typefaceCalibri = MonoPoker.Utilities.Utility.getCalibri(mActivity.ApplicationContext);
            ContentView = View.Inflate(mActivity, Resource.Layout.TermsAndCondition, null);

            termsAndConditionLL = ContentView.FindViewById<LinearLayout>(Resource.Id.termsAndConditionLL);
            headerpopup = ContentView.FindViewById<RelativeLayout>(Resource.Id.headerpopup);
            imgcross = ContentView.FindViewById<ImageView>(Resource.Id.imgcross);
            headertxt = ContentView.FindViewById<TextView>(Resource.Id.headertxt);
            headertxt.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

            LLPleaseWaitLobbyLeaderBoardAndContest = ContentView.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitLobbyLeaderBoardAndContest);
            termsAndConditionWebView = ContentView.FindViewById<WebView>(Resource.Id.termsAndConditionWebView);
            llOk = ContentView.FindViewById<LinearLayout>(Resource.Id.llOk);
            // OK and the cross share one close handler.
            llOk.Click += LlOk_Click;
            imgcross.Click += LlOk_Click;
        }

        /// <summary>
        /// Shows the please-wait overlay first; it stays until a page finishes loading in the
        /// WebView client.
        /// </summary>
        private void BindView(string policy="")
        {
            LLPleaseWaitLobbyLeaderBoardAndContest.Visibility = ViewStates.Visible;
            if (IsSignUp)
            {
                // Only on LoginActivity is the sign-up box sized from dimension resources. The
                // same LayoutParams object is given to both views so the overlay matches the box.
                if (context is LoginActivity)
                {
                    float width = context.Resources.GetDimension(Resource.Dimension.TermsAndConditionWidth);
                    float height = context.Resources.GetDimension(Resource.Dimension.TermsAndConditionHeight);

                    RelativeLayout.LayoutParams layoutParams = (RelativeLayout.LayoutParams)termsAndConditionLL.LayoutParameters;
                    layoutParams.Height = (int)height;
                    layoutParams.Width = (int)width;
                    termsAndConditionLL.LayoutParameters = layoutParams;
                    LLPleaseWaitLobbyLeaderBoardAndContest.LayoutParameters = layoutParams;
                }

                // Sign-up look: transparent overlay over a framed background, OK button shown,
                // header hidden.
                LLPleaseWaitLobbyLeaderBoardAndContest.SetBackgroundColor(Color.Transparent);
                termsAndConditionLL.SetBackgroundResource(Resource.Drawable.tournament_time_bg);
                llOk.Visibility = ViewStates.Visible;
                headerpopup.Visibility = ViewStates.Gone;

                // In sign-up mode the policy argument is itself the HTML to show, so no server
                // call is made.
                if (!string.IsNullOrEmpty(policy) && !isleaderboard)
                {
                    InitializeWebView(policy);
                }
            }
            else
            {
                // Full-panel look: centred and filling the parent with no margins or padding,
                // white overlay, OK hidden and a "Terms of Use" header shown; content comes from
                // the server.
                RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(-1, -1);
                layoutParams.AddRule(LayoutRules.CenterInParent);
                layoutParams.SetMargins(0, 0, 0, 0);
                termsAndConditionLL.SetBackgroundResource(Color.Transparent);
                termsAndConditionLL.LayoutParameters = layoutParams;
                termsAndConditionLL.SetPadding(0, 0, 0, 0);
                LLPleaseWaitLobbyLeaderBoardAndContest.SetBackgroundColor(Color.White);
                LLPleaseWaitLobbyLeaderBoardAndContest.LayoutParameters = layoutParams;
                llOk.Visibility = ViewStates.Gone;
                headertxt.Text = "Terms of Use";
                headerpopup.Visibility = ViewStates.Visible;
                if (!isleaderboard)
                {
                    GetReferEarnPolicy();
                }
            }

        }

        /// <summary>
        /// The WebView is reused between showings, so Instance resets its scroll on every call.
        /// </summary>
        public void ScrollToTop()
        {
            termsAndConditionWebView.ScrollTo(0, 0);
        }

        /// <summary>
        /// Builds the request URL from RAFTomcatUrl plus the current player id as a query
        /// parameter. The response string is treated as HTML and handed to InitializeWebView, and
        /// an empty response leaves the page unloaded. Errors thrown while starting the call are
        /// logged and not rethrown.
        /// </summary>
        private void GetReferEarnPolicy()
        {
            try
            {
                string apiresponse = string.Empty;
                string url = $@"{MonoPoker.Global.GlobalApp.Current.RAFTomcatUrl}RAFService/RAFPolicy?userId={MonoPoker.Global.GlobalApp.Current.GetMyPlayerId}";

                ApiCallParameters objApiCallParameters = new ApiCallParameters
                {
                    Url = url,
                    ApiName = "LOBBYCONTROLLER"

                };

                TokenHandler.Current.MakeGetCallJson<string>("", objApiCallParameters,
                    response =>
                    {
                        apiresponse = (response).ToString();
                        if (!string.IsNullOrEmpty(apiresponse))
                        {
                            InitializeWebView(apiresponse);

                        }
                    },
                    (obj, error) =>
                    {
                        // On failure the popup closes as if OK were pressed, blanking the page so
                        // stale content is not shown next time. termsoK is invoked only if set.
                        this.Dismiss();
                        this.termsAndConditionWebView.StopLoading();
                        this.termsAndConditionWebView.LoadUrl("about:blank");
                        this.termsoK?.Invoke();
                    }
                    , "GetReferEarnPolicy");
            }
            catch (Exception ex)
            {

                LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.ReferFriend, ex, "GetReferEarnPolicy");
            }
        }

        /// <summary>
        /// A null or empty url changes nothing. Otherwise the page is loaded and the header
        /// retitled. Whether url is fetched as an address or shown as HTML depends on isleaderboard
        /// from the last Instance call.
        /// </summary>
        public void SetLeaderboard(string url)
        {
            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    InitializeWebView(url);
                    headertxt.Text = "LeaderBoard";
                    headerpopup.Visibility = ViewStates.Visible;
                    llOk.Visibility = ViewStates.Gone;
                    // Keeps exactly one close handler on the cross, however often this is called.
                    imgcross.Click -= LlOk_Click;
                    imgcross.Click += LlOk_Click;
                }
            }
            catch (Exception ex)
            {

                LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.ReferFriend, ex, "GetReferEarnPolicy");
            }
        }

        /// <summary>
        /// Loading about:blank clears the reused WebView so the next showing does not briefly
        /// display the old page; termsoK runs only after that cleanup.
        /// </summary>
        private void LlOk_Click(object sender, EventArgs e)
        {
            this.Dismiss();
            this.termsAndConditionWebView.StopLoading();
            this.termsAndConditionWebView.LoadUrl("about:blank");
            this.termsoK?.Invoke();
        }

        /// <summary>
        /// Installs a new client each time so it carries the current IsSignUp. The WebView is
        /// disabled, non-clickable and non-focusable, making it display-only. The background chosen
        /// here is set again by the client when the page finishes.
        /// </summary>
        public void InitializeWebView(string url)
        {
            try
            {
                termsAndConditionWebView.SetWebViewClient(new TermAndConditionWebViewClient(this, IsSignUp));
                if (!isleaderboard)
                {
                    // The string is passed as HTML content with UTF-8 encoding, not as an address.
                    termsAndConditionWebView.LoadData(url, "text/html;charset=utf-8", "UTF-8");
                }
                else
                {
                    termsAndConditionWebView.LoadUrl(url);
                }
                termsAndConditionWebView.Enabled = false;
                termsAndConditionWebView.Clickable = false;
                termsAndConditionWebView.SetFocusable(ViewFocusability.NotFocusable);
                if (IsSignUp)
                {
                    termsAndConditionWebView.SetBackgroundColor(Color.Transparent);
                }
                else
                {
                    termsAndConditionWebView.SetBackgroundColor(Color.White);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.ReferFriend, ex, "InitializeWebView");
            }
        }

        private void TxtOk_Click(object sender, EventArgs e)
        {
            this.Dismiss();
        }

    }


    /// <summary>
    /// Pins the WebView to the page it was given and finishes loading for the popup.
    /// </summary>
    public class TermAndConditionWebViewClient : WebViewClient
    {
        TermAndConditionPopup popup;
        bool isSignup;
        public TermAndConditionWebViewClient(TermAndConditionPopup popup, bool isSignup)
        {
            this.popup = popup;
            this.isSignup = isSignup;
        }

        public override bool ShouldOverrideKeyEvent(WebView view, KeyEvent e)
        {
            return false;
        }


        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // Returning true blocks every navigation started from the page, such as tapped links,
            // so the view stays on the loaded content.
            return true;
        }



        /// <summary>
        /// Scrolls to the top, reapplies the background for the mode and hides the please-wait
        /// overlay, which is what ends the loading state that BindView began.
        /// </summary>
        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            view.ScrollTo(0, 0);

            if (isSignup)
            {
                view.SetBackgroundColor(Color.Transparent);
            }
            else
            {
                view.SetBackgroundColor(Color.White);
            }

            popup.LLPleaseWaitLobbyLeaderBoardAndContest.Visibility = ViewStates.Gone;
        }

    }

}
