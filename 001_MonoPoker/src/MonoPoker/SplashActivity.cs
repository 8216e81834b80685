/*
 * Runs the app's launch screen. Once the storage permission is granted, it waits one second,
 * checks connectivity, asks the lobby controller for domain details and then queries the version
 * endpoint, which can offer or require an APK update and then download and install it. If no
 * update stops the launch, a geo-IP check either shows a region-blocked panel, optionally backed
 * by a device location lookup, or moves on to the main or login screen depending on login state.
 * The update download is split between a polling task and a broadcast receiver, which share the
 * stored download id and a finish flag. Lifecycle overrides keep immersive mode, register
 * marketing broadcasts only while resumed, and hand a launch over to an already running session
 * instead of starting a new one.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.Net;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Support.V4.Content;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Com.Appsflyer;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using MonoPoker;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Receivers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using Newtonsoft.Json;

namespace MonoPoker
{
    /// <summary>
    /// Portrait-only, single-instance launcher that clears its task on relaunch. The activity
    /// handles the listed configuration changes itself, so rotation or screen-size changes do not
    /// recreate it and restart the splash flow. The intent filter lets verified https links with
    /// the given host and path prefix open this activity for deep linking.
    /// </summary>
    [Activity(Theme = "@android:style/Theme.NoTitleBar", MainLauncher = true, Icon = "@drawable/icon", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenLayout | ConfigChanges.ScreenSize, ClearTaskOnLaunch = true, LaunchMode = LaunchMode.SingleInstance)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
                    AutoVerify = true,
                    Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
                    DataScheme = "https",
                    DataHost = "talrodor.onelink.me",
                    DataPathPrefix = "/paLO/")]
    public class SplashActivity : Activity
    {
        // Connectivity result read by startNextActivity. DetectNetwork only ever sets it to true,
        // so once raised it stays true for later retries in this instance.
        private bool _networkStatus;
        private RelativeLayout LLSplash;
        private LinearLayout LLDisplayNetworkMessage;
        private LinearLayout LLProgressContainer;
        private ImageView imgRetry;
        private ImageView imgNetworkRetry;
        private ImageView fr_imgLogo;
        private ImageView fr_imgSplashLogo;
        private TextView txtNetworkResult;
        private TextView txtAutoUpdateMessage;
        private TextView txtProgress;
        // Set by the first back press and cleared by a 2000 ms delayed callback; a second press
        // inside that window exits.
        private bool doubleBackToExitPressedOnce;
        private AlertDialog.Builder builder;
        private Typeface typefaceOswald;
        private Typeface typefaceUbuntu;
        private Typeface typefaceCalibri;

        // Raised by GoToLobby when the app is in the background, so OnStart can open the lobby or
        // login screen once the activity is visible again.
        private bool isLobbyActivityNotOpened = false;
        private ISharedPreferences prefs;
        // Geo-IP result, kept only when the server says the user is blocked. GeoLocSharePopup,
        // DisplayAddress and the cancel fallback in FetchUserLocation read its state list and user
        // state.
        private Priridor.entities.GeoData geoIPResponse;
        private TextView tvGeoShareLocMsg1, tvGeoShareLocMsg2, tvGeoShareClickHere;
        // Permission request code for the geo-block location prompt, matched in
        // OnRequestPermissionsResult; the non-geo path of AskLocationPermission uses 101 instead.
        private const int RequestLocationId = 102;
        private LinearLayout GeoLocationHolderTop;
        // Created in the field initializer on the UI thread, so the delayed runnable posted by
        // RunSplash lands on the main looper.
        Handler handler = new Handler();
        // Marketing and deep-link receiver, registered with intentfilter on the local broadcast
        // manager in OnResume and removed in OnPause.
        private AppflyerBroadcastReceiver receiver;
        IntentFilter intentfilter;
        // Prefix for the console trace lines of the launch flow.
        string SCREENLOCK = "SCREENLOCKXXX:";
        // Guards RunSplash so the delayed startup runs at most once per activity instance, even
        // though OnStart, permission results and location cancellation all call it.
        private bool isRunSplashCalled = false;
        // Receives the system download-complete broadcast and calls OnDownloadComplete; registered
        // in OnCreate and unregistered in OnDestroy.
        private DownloadReceiver downloadReceiver;
        private readonly string[] PermissionsLocation = {
          Android.Manifest.Permission.AccessCoarseLocation,
          Android.Manifest.Permission.AccessFineLocation
        };
        // Runtime permissions needed before the splash flow starts; GetWritePermission requests
        // any that are not yet granted under request code 100.
        private readonly string[] permissions = {
            Android.Manifest.Permission.WriteExternalStorage
        };
        // Polling task started by downloadUpdates; it watches the DownloadManager entry until
        // finishDownload is set.
        private Task downlaodTask;
        // Shared by the polling task, OnDownloadTimeout and OnDownloadComplete; it is assigned
        // only when downloadUpdates runs.
        private DownloadManager downloadManager;
        // Stop signal for the polling loop. The loop sets it itself on failure or timeout, and
        // OnDownloadComplete sets it when the system reports the download done.
        private bool finishDownload;
        // Request code compared in OnActivityResult for the play-services recovery result.
        private static int REQUEST_CODE_RECOVER_PLAY_SERVICES = 200;
        // Trimmed server version string of the pending update; used to build the APK file name and
        // to match an APK downloaded earlier.
        private string version;
        // Sets the device identity and app key, then either hands control back to an activity that
        // is already running or builds the splash layout. The rest of startup (permissions,
        // network, version check) begins in OnStart, not here. Any exception is only logged.
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                // A non-empty "Exit" extra means the activity was started only to shut the app
                // down, so it finishes and kills the process.
                string exitFlag = Intent.GetStringExtra("Exit");
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "OnCreate", "Checking exit flag.");
                if (!string.IsNullOrEmpty(exitFlag))
                {
                    Finish();
                    Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                }
                // Keeps the screen on for the whole splash, including a possible update download.
                Window.AddFlags(WindowManagerFlags.KeepScreenOn);
                // Passes this launch, with any deep-link data in its intent, to the AppsFlyer SDK.
                AppsFlyerLib.Instance.SendDeepLinkData(this);

                // The Android ID from secure settings becomes the device id stored globally and
                // written to the phone-config log line.
                GlobalApp.Current.DeviceId = Settings.Secure.GetString(ApplicationContext.ContentResolver, Settings.Secure.AndroidId);
                prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);

                // The receiver and filter are only created here; OnResume and OnPause register and
                // unregister them.
                receiver = new AppflyerBroadcastReceiver();
                intentfilter = new IntentFilter("MarketingEventBroadcastFilter");

                var appManager = new AppManager();
                // Trimming and upper-casing make the comparison ignore padding and case, so "
                // phone " yields the phone key. Any other value yields the tablet key, which later
                // becomes part of the version API path.
                if (appManager.DeviceInfo.Trim().ToUpper() == "PHONE")
                    GlobalApp.Current.ApplicationKey = "monopoker-cash-phone";
                else
                    GlobalApp.Current.ApplicationKey = "monopoker-cash-tab";

                //Check if app is already running
                if (GameApplication.Current.MainActivity != null || GameApplication.Current.GameActivity != null || GameApplication.Current.CashierActivity != null || GameApplication.Current.LoginActivity != null)
                {
                    // A live main, game, cashier or login activity means the process already holds
                    // a session, so this launch must not rerun the splash flow. A pending upload
                    // entity is cleared and any open file explorer is closed.
                    LogManager.WriteToFile(LogManager.LogTags.SPLASH, "OnCreate", "App already running");
                    GlobalApp.Current.UploadDocEntity = null;
                    if (GameApplication.Current.FileExplorerActivity != null)
                        GameApplication.Current.FileExplorerActivity.Finish();

                    // When the splash is not the task root, a plain launcher MAIN intent only
                    // needs to finish, so the existing task comes to the front. Other intents fall
                    // through to the log line and return.
                    if (!IsTaskRoot)
                    {
                        //Check the case:  onCreate on SplashActivity on GameActivity,
                        //after the user terminate the app from the notification center (swap on the notification)
                        //so after re-created the app, it only trigger SplashActivity and not triggered other activities
                        var intentAction = Intent?.Action;
                        if (Intent.HasCategory(Intent.CategoryLauncher) && intentAction != null && intentAction.Equals(Intent.ActionMain))
                        {
                            LogManager.WriteToFile(LogManager.LogTags.SPLASH, "OnCreate", "Closing splash as activity is not root of task.");
                            Finish();
                            return;
                        }
                    }
                    else
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "OnCreate", "Closing splash as other activity foreground.");
                        //If app already open dun really proceed to launch splash again
                        switch (GlobalApp.Current.ForegroundActivity)
                        {
                            case CurrentActivity.GAME_ACTIVITY:
                                StartActivity(typeof(GameActivity));
                                Finish();
                                break;
                            case CurrentActivity.CASHIER_ACTIVITY:
                                StartActivity(typeof(CashierActivity));
                                Finish();
                                break;
                            case CurrentActivity.MAIN_ACTIVITY:
                                StartActivity(typeof(MainActivity));
                                Finish();
                                break;
                            case CurrentActivity.LOGIN_ACTIVITY:
                                StartActivity(typeof(LoginActivity));
                                Finish();
                                break;
                        }
                    }

                    LogManager.WriteToFile(LogManager.LogTags.SPLASH, "OnCreate", $"Phone Config : Device ID = {GlobalApp.Current.DeviceId}, Device name = {Build.Model}, Brand = {Build.Brand}, OS version = {Build.VERSION.Release}");
                    // Returning here skips the layout, view lookups and download receiver
                    // registration below.
                    return;
                }


                // The content view must be set before the FindViewById calls. ImmersiveMode and
                // the fullscreen flag hide the system bars behind the splash.
                SetContentView(Resource.Layout.Splash);
                ImmersiveMode();
                Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
                LLDisplayNetworkMessage = FindViewById<LinearLayout>(Resource.Id.llDisplayNetworkMessage);
                LLProgressContainer = FindViewById<LinearLayout>(Resource.Id.llProgressContainer);
                LLSplash = FindViewById<RelativeLayout>(Resource.Id.RLSplash);
                imgRetry = FindViewById<ImageView>(Resource.Id.imgRetry);

                txtProgress = FindViewById<TextView>(Resource.Id.txtProgress);
                txtNetworkResult = FindViewById<TextView>(Resource.Id.txtNetworkResult);
                txtAutoUpdateMessage = FindViewById<TextView>(Resource.Id.txtAutoUpdateMessage);
                GeoLocationHolderTop = FindViewById<LinearLayout>(Resource.Id.GeoLocationHolderTop);

                imgNetworkRetry = FindViewById<ImageView>(Resource.Id.imgNetworkRetry);
                fr_imgLogo = FindViewById<ImageView>(Resource.Id.FR_IMG_LOGO);
                fr_imgSplashLogo = FindViewById<ImageView>(Resource.Id.fr_imgSplashLogo);

                // Background and logo images come from stored preferences, which
                // SetRemoteSplashConfig updates for later launches.
                Utility.SetSplashImage(LLSplash, prefs);
                Utility.SetLogoImage(fr_imgLogo, prefs);
                // The network-retry button stays hidden until ShowVersionUpdate finds no network.
                imgNetworkRetry.Visibility = ViewStates.Gone;
                imgNetworkRetry.Click += imgNetworkRetry_Click;
                imgRetry.Click += imgRetry_Click;

                // Fonts are loaded once from assets; Calibri is used only by the geo-block panel.
                typefaceOswald = Typeface.CreateFromAsset(ApplicationContext.Assets, "fonts/Oswald-Regular.ttf");
                typefaceUbuntu = Typeface.CreateFromAsset(ApplicationContext.Assets, "fonts/Ubuntu-Regular.ttf");
                typefaceCalibri = Typeface.CreateFromAsset(ApplicationContext.Assets, "fonts/Calibri.otf");

                txtAutoUpdateMessage.SetTypeface(typefaceUbuntu, TypefaceStyle.Normal);
                txtProgress.SetTypeface(typefaceOswald, TypefaceStyle.Normal);

                // Starts the pulsing logo animation and shows the splash layout.
                CheckAppType();

                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "OnCreate", "App launched");
                // Registered before any download can start, so the completion broadcast for an
                // update is not missed.
                downloadReceiver = new DownloadReceiver(OnDownloadComplete);
                RegisterReceiver(downloadReceiver, new IntentFilter(DownloadManager.ActionDownloadComplete));

                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "OnCreate", $"Phone Config : Device ID = {GlobalApp.Current.DeviceId}, Device name = {Build.Model}, Brand = {Build.Brand}, OS version = {Build.VERSION.Release}");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "OnCreate()");
            }
        }

        // Entry point to the network and version flow once permissions are settled. After the
        // once-only guard it clears old log files. Then, 1000 ms later, it starts AppCenter,
        // samples connectivity and calls startNextActivity. Exceptions are logged only.
        private void RunSplash()
        {
            try
            {
                if (!isRunSplashCalled)
                {
                    isRunSplashCalled = true;
                    LogManager.RemoveOldLogFiles();

                    // The delayed runnable already runs on the handler's main looper, so
                    // RunOnUiThread executes its body immediately.
                    handler.PostDelayed(() =>
                    {
                        RunOnUiThread(() =>
                        {
                            Console.WriteLine(SCREENLOCK + "RunSplash called");
                            InitializeInsights();
                            DetectNetwork();
                            startNextActivity();
                        });
                    }, 1000);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "RunSplash()");
            }
        }

        // Makes both logos visible and starts the splash-logo fade: alpha goes from 0 to 1 over
        // 1000 ms on a decelerating curve. Each repeat reverses direction, so the logo pulses, and
        // int.MaxValue repeats keep it going for as long as the splash stays on screen.
        private void CheckAppType()
        {
            fr_imgLogo.Visibility = ViewStates.Visible;
            fr_imgSplashLogo.Visibility = ViewStates.Visible;

            // The using block disposes only the managed wrapper; the view keeps the animation that
            // was started on it.
            using (var alphaAnimation = new AlphaAnimation(0, 1))
            {
                alphaAnimation.Interpolator = new DecelerateInterpolator();
                alphaAnimation.Duration = 1000;
                alphaAnimation.RepeatMode = Android.Views.Animations.RepeatMode.Reverse;
                alphaAnimation.RepeatCount = int.MaxValue;
                fr_imgSplashLogo.StartAnimation(alphaAnimation);
            }
            LLSplash.Visibility = ViewStates.Visible;
        }

        // Shown only when ShowVersionUpdate found no network. It retries the domain request
        // directly, and ShowVersionUpdate checks connectivity again itself.
        private void imgNetworkRetry_Click(object sender, EventArgs e)
        {
            LogManager.WriteToFile(LogManager.LogTags.SPLASH, "imgNetworkRetry_Click", "Again check for internet");
            txtAutoUpdateMessage.Text = "Checking for Update... ";
            imgNetworkRetry.Visibility = ViewStates.Gone;
            LobbyController.Current.GetGamingDomainDetails(ShowVersionUpdate, UpdateFailed, ApplicationContext);
        }

        // Unregisters the download receiver, releases the drawables of the splash tree, and forces
        // managed and Java collections before the base call. Java exceptions are logged.
        protected override void OnDestroy()
        {
            try
            {
                if (downloadReceiver != null)
                    UnregisterReceiver(downloadReceiver);
                Android.Views.View view = FindViewById(Resource.Id.RLSplash);

                if (view != null)
                    unbindDrawables(view);

                System.GC.Collect();
                Java.Lang.Runtime.GetRuntime().Gc();
                base.OnDestroy();
            }
            catch (Java.Lang.Exception je)
            {
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, je, "OnDestroy");
            }
        }

        // Recursively detaches a view tree from its backgrounds. Selected drawable types have
        // their managed wrappers disposed, and each background's callback is cleared so it no
        // longer refers to the view. Every ViewGroup is emptied after its children are processed.
        public void unbindDrawables(Android.Views.View view)
        {
            try
            {
                if (view.Background != null)
                {
                    if (view.Background is ColorDrawable)
                        ((ColorDrawable)view.Background).Dispose();
                    else if (view.Background is AnimationDrawable)
                        ((AnimationDrawable)view.Background).Dispose();
                    else if (view.Background is TransitionDrawable)
                        ((TransitionDrawable)view.Background).Dispose();

                    view.Background.SetCallback(null);
                }

                var isViewGroup = view is ViewGroup;
                var isAdapterView = view is AdapterView;

                // AdapterView is skipped because its RemoveAllViews is unsupported and throws; the
                // adapter owns its children.
                if (isViewGroup && !isAdapterView)
                {
                    // Children are visited before RemoveAllViews, so each nested background is
                    // released first. ChildCount does not change during the recursion because
                    // removal happens only after the loop.
                    for (var f = 0; f < ((ViewGroup)view).ChildCount; f++)
                        unbindDrawables(((ViewGroup)view).GetChildAt(f));

                    ((ViewGroup)view).RemoveAllViews();
                    ((ViewGroup)view).SetBackgroundResource(0);
                }
            }
            catch (Java.Lang.Exception je)
            {
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, je, "unbindDrawables()");
            }
        }

        // A first press with no fragment back stack shows a toast and arms the flag. A second
        // press within 2000 ms, or any press while fragments are stacked, goes to the default back
        // handling.
        public override void OnBackPressed()
        {
            if (doubleBackToExitPressedOnce || FragmentManager.BackStackEntryCount != 0)
            {
                base.OnBackPressed();
                return;
            }
            else
            {
                this.doubleBackToExitPressedOnce = true;
                Toast.MakeText(this, "Press again to exit!", ToastLength.Short).Show();
                new Handler().PostDelayed(() =>
                {
                    doubleBackToExitPressedOnce = false;
                }, 2000);
            }


        }

        // Retry from the network-error view: it samples connectivity again and repeats the branch
        // in startNextActivity.
        private void imgRetry_Click(object sender, EventArgs e)
        {
            LogManager.WriteToFile(LogManager.LogTags.SPLASH, "imgRetry_Click", "Again checking for version update");
            DetectNetwork();
            startNextActivity();
        }

        // With the network flag set, it shows the splash and asks the lobby controller for
        // gaming-domain details, passing ShowVersionUpdate as the success callback and
        // UpdateFailed as the failure callback. Otherwise it shows the network error view with its
        // retry button.
        private void startNextActivity()
        {
            if (_networkStatus)
            {
                LLSplash.Visibility = ViewStates.Visible;
                HideAlert();
                LobbyController.Current.GetGamingDomainDetails(ShowVersionUpdate, UpdateFailed, ApplicationContext);
            }
            else
            {
                ShowNetworkError("Please check your internet connection and try again !");
            }
        }

        // Reached once no update stops the launch. It resets the status text, hides the progress
        // and network panels, and starts the geo-IP check.
        private void ShowSplashView(NetworkEntity networkEntity)
        {
            txtAutoUpdateMessage.Text = "Loading Game";
            txtProgress.Text = "0 %";
            LLSplash.Visibility = ViewStates.Visible;
            LLProgressContainer.Visibility = ViewStates.Gone;
            LLDisplayNetworkMessage.Visibility = ViewStates.Gone;
            Console.WriteLine(SCREENLOCK + "ShowSplashView before ShowGeoValidationPanel");
            ShowGeoValidationPanel();
        }

        // Hides the soft keyboard and asks the geo-IP block endpoint whether the user's region is
        // blocked. The callback passes response.data to OnGeoCallback, or null when the response
        // or its data is missing. A throw while issuing the request skips the check and goes on to
        // the lobby; a throw inside the callback is only logged.
        public void ShowGeoValidationPanel()
        {
            try
            {
                Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
                LobbyController.Current.CommonNodeApiCall<Priridor.entities.GeoData>("api/v1/website/geoIp/block", (response) =>
                {
                    try
                    {
                        var geoIP = response != null && response.data != null ? response.data : null;
                        OnGeoCallback(geoIP);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "GeoIPValidation");
                    }
                }, null, false);
            }
            catch (Exception ex)
            {
                RemoveGeoLocationPopUpAndStartSplashTimer();
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "ShowGeoValidationPanel()");
            }
        }

        // Stores the result only when isBlock is true, then asks for the popup with the
        // share-location button. Otherwise it calls GeoLocSharePopup(false), which goes on to the
        // lobby unless an earlier blocked result is still stored.
        private void OnGeoCallback(Priridor.entities.GeoData geoIP)
        {
            try
            {
                if (geoIP != null && geoIP.isBlock)
                {
                    this.geoIPResponse = geoIP;
                    Console.WriteLine(SCREENLOCK + "GeoLocSharePopup with status 1:" + geoIP.isBlock.ToString());
                    this.GeoLocSharePopup(geoIP.isBlock);
                }
                else
                {
                    Console.WriteLine(SCREENLOCK + "GeoLocSharePopup with status 2:");
                    this.GeoLocSharePopup(false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(SCREENLOCK + "GeoLocSharePopup exception:" + ex.ToString());
                RemoveGeoLocationPopUpAndStartSplashTimer();
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "ShowGeoValidationPanel()");
            }
        }

        // Shows the region-blocked panel when a blocked geo-IP result with a state list is stored;
        // otherwise it removes the panel and goes to the lobby. true shows the share-location
        // button for a first block. false shows access denied with GlobalApp.Current.StateName,
        // used after a location lookup or a cancellation. Any exception also goes on to the lobby.
        public void GeoLocSharePopup(bool value)
        {
            try
            {
                LinearLayout.LayoutParams l_params = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                View view = null;
                if (geoIPResponse != null && geoIPResponse.isBlock && geoIPResponse.blockedStateList != null)
                {
                    Console.WriteLine(SCREENLOCK + "GeoLocSharePopup show popup called");
                    // A fresh view is inflated on each call and the holder is cleared first. The
                    // panel therefore never stacks, and each click handler attaches to a new
                    // TextView.
                    view = LayoutInflater.Inflate(Resource.Layout.geo_share_location, null);
                    view.LayoutParameters = l_params;
                    GeoLocationHolderTop.RemoveAllViews();
                    GeoLocationHolderTop.Visibility = Android.Views.ViewStates.Visible;
                    GeoLocationHolderTop.AddView(view);
                    view.FindViewById<TextView>(Resource.Id.geoMsg1).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                    view.FindViewById<TextView>(Resource.Id.geoMsg2).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                    view.FindViewById<TextView>(Resource.Id.geoShareClickHere).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Bold);
                    view.FindViewById<TextView>(Resource.Id.geoShareClickHereSub).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Bold);
                    tvGeoShareLocMsg1 = view.FindViewById<TextView>(Resource.Id.geoMsg1);
                    tvGeoShareLocMsg2 = view.FindViewById<TextView>(Resource.Id.geoMsg2);
                    tvGeoShareClickHere = view.FindViewById<TextView>(Resource.Id.geoShareClickHere);
                    // Joins the blocked states for the message and turns the last comma into an
                    // ampersand. ["A","B","C"] gives "A,B&C"; a single state has no comma and
                    // stays as it is; an empty list gives an empty string.
                    string states = String.Join(",", geoIPResponse.blockedStateList);

                    int lastIndex = states.LastIndexOf(',');
                    if (lastIndex > 0)
                    {
                        StringBuilder sb = new StringBuilder(states);
                        sb[lastIndex] = '&';
                        states = sb.ToString();
                    }
                    if (value)//show geolocation with click button
                    {
                        Console.WriteLine(SCREENLOCK + "GeoLocSharePopup show popup with button");
                        tvGeoShareClickHere.Visibility = Android.Views.ViewStates.Visible;
                        tvGeoShareLocMsg2.SetTextColor(Android.Graphics.Color.ParseColor("#FFFFFF"));
                        // A joined state list that mentions that particular state by name, in any
                        // case, selects the court-order wording; any other list gets the general
                        // legislation wording.
                        if (states.Trim().ToLower().Contains("gujarat"))
                        {
                            tvGeoShareLocMsg1.Text = $"Due to order of the Hon'ble Gujarat High Court in Sample Gaming Company & Others vs State of Gujarat & Others, we have suspended our services in the state of {states}. We are evaluating the legal implications and appreciate your patience and cooperation.";
                        }
                        else
                        {
                            tvGeoShareLocMsg1.Text = $"Due to state legislations enacting anti-gambling laws, we have suspended our services and support in state of {states}. We are evaluating the legal implications and appreciate your patience and cooperation.";
                        }
                        tvGeoShareLocMsg2.Text = $"If you are not in {states} and still receiving this message, please click below to share your location.";
                        // The tap goes to TvGeoShareClickHere_Click, which checks location
                        // permission before fetching the location.
                        tvGeoShareClickHere.Click += (object sender, EventArgs e) => { TvGeoShareClickHere_Click(); };
                    }
                    else
                    {
                        Console.WriteLine(SCREENLOCK + "GeoLocSharePopup show popup without button");
                        tvGeoShareClickHere.Visibility = Android.Views.ViewStates.Gone;
                        // Same wording choice as in the button case. The second line reports the
                        // located state in amber instead of offering the button.
                        if (states.Trim().ToLower().Contains("gujarat"))
                        {
                            tvGeoShareLocMsg1.Text = $"Due to order of the Hon'ble Gujarat High Court in Sample Gaming Company & Others vs State of Gujarat & Others, we have suspended our services in the state of {states}. We are evaluating the legal implications and appreciate your patience and cooperation.";
                        }
                        else
                        {
                            tvGeoShareLocMsg1.Text = $"Due to state legislations enacting anti-gambling laws, we have suspended our services and support in state of {states}. We are evaluating the legal implications and appreciate your patience and cooperation.";
                        }
                        tvGeoShareLocMsg2.Text = $"Sorry! Access Denied. The location shared is " + GlobalApp.Current.StateName + ".";
                        tvGeoShareLocMsg2.SetTextColor(Android.Graphics.Color.ParseColor("#f9ac03"));
                    }
                }
                else
                {
                    Console.WriteLine(SCREENLOCK + "GeoLocSharePopup RemoveGeoLocationPopUpAndStartSplashTimer called");
                    RemoveGeoLocationPopUpAndStartSplashTimer();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(SCREENLOCK + "GeoLocSharePopup RemoveGeoLocationPopUpAndStartSplashTimer called from ex:" + ex.StackTrace);
                RemoveGeoLocationPopUpAndStartSplashTimer();
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "GeoLocSharePopup()");
            }
        }

        // Switches to the UI thread because callers include network and location callbacks. It
        // clears and hides the geo panel if the layout exists, then continues to GoToLobby; errors
        // are logged.
        public void RemoveGeoLocationPopUpAndStartSplashTimer()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    Console.WriteLine(SCREENLOCK + "RemoveGeoLocationPopUpAndStartSplashTimer enter");
                    if (GeoLocationHolderTop != null)
                    {
                        GeoLocationHolderTop.RemoveAllViews();
                        GeoLocationHolderTop.Visibility = Android.Views.ViewStates.Gone;
                    }
                    GoToLobby();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "RemoveGeoLocationPopUp()");
                }
            });
        }

        // Below API 23, location permission is granted at install time, so the location is fetched
        // directly. From API 23 it fetches when fine location is already granted, and otherwise
        // asks for permission with the geo-block setup (request code 102).
        private void TvGeoShareClickHere_Click()
        {
            // Add check take Location Permission
            if ((int)Build.VERSION.SdkInt < 23)
            {
                FetchUserLocation(true);
            }
            else
            {
                if (GetLocationPreference())
                {
                    FetchUserLocation(true);
                }
                else
                {
                    AskLocationPermission(true);
                }
            }

        }

        // Callback from GeoLocation with the resolved address. A blocked state counts as matched
        // when it appears, trimmed and case-insensitive, inside the first address line. For
        // example, with blocked list ["StateA","StateB"] and a line containing "stateb", StateName
        // becomes "StateB" and the access-denied panel shows. No match stores the admin area and
        // goes to the lobby; a null address or an exception also goes to the lobby.
        private void DisplayAddress(Android.Locations.Address address, Android.Locations.Location location = null)
        {
            try
            {
                if (address != null)
                {
                    //check state is blocked or not
                    if (geoIPResponse.blockedStateList.Any(s => address.GetAddressLine(0).ToLower().Trim().Contains(s.Trim().ToLower())))
                    {
                        // FirstOrDefault keeps the first listed state that matches when several
                        // do.
                        var state = geoIPResponse.blockedStateList.Where(s => address.GetAddressLine(0).ToLower().Trim().Contains(s.Trim().ToLower())).FirstOrDefault();
                        GlobalApp.Current.StateName = state;
                        GeoLocSharePopup(false);
                    }
                    else
                    {
                        GlobalApp.Current.StateName = address.AdminArea.ToString();
                        RemoveGeoLocationPopUpAndStartSplashTimer();
                    }
                }
                else
                {
                    RemoveGeoLocationPopUpAndStartSplashTimer();
                }
            }
            catch (Exception ex)
            {
                RemoveGeoLocationPopUpAndStartSplashTimer();
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "DisplayAddress()");
            }
        }

        // Swaps the splash for the network message panel and slides the message in from the bottom
        // over 500 ms.
        private void ShowNetworkError(string message)
        {
            LLSplash.Visibility = ViewStates.Gone;
            LLDisplayNetworkMessage.Visibility = ViewStates.Visible;

            using (var animation = AnimationUtils.LoadAnimation(this, Resource.Animation.abc_slide_in_bottom))
            {
                animation.Duration = 500;
                txtNetworkResult.Text = message;
                txtNetworkResult.StartAnimation(animation);
            }
        }

        // Success callback of the domain-details request. On the UI thread it rechecks
        // connectivity and queries the version endpoint for this app key and client version. It
        // then branches: reinstall a matching APK already downloaded, offer an optional update,
        // demand a mandatory one, or continue to the splash and geo check. Without network it
        // shows the retry button. Any exception ends in UpdateFailed.
        private void ShowVersionUpdate(SplashImage splashImage)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.SPLASH, "ShowVersionUpdate", "Checking for update..");
                    LLSplash.Visibility = ViewStates.Visible;
                    LLDisplayNetworkMessage.Visibility = ViewStates.Gone;
                    txtAutoUpdateMessage.Visibility = ViewStates.Visible;
                    txtAutoUpdateMessage.Text = "Checking For Update... ";

                    var networkEntity = AppManager.GetDeviceNetwork(this);
                    if (networkEntity.IsNetworkAvailable)
                    {
                        // With key "monopoker-cash-phone" and VersionName "1.2.3", for example,
                        // AppVersion becomes "M1.2.3" and the request path ends in
                        // "/monopoker-cash-phone/M1.2.3".
                        var ClientVersion = PackageManager.GetPackageInfo(PackageName, 0).VersionName;
                        GlobalApp.Current.AppVersion = $"M{ClientVersion}";
                        var appManager = new AppManager();
                        var apiUrl = $"api/v1/website/deviceVersion/{GlobalApp.Current.ApplicationKey}/M{ClientVersion}";

                        var marginImageThreshHoldValue = Resources.GetDimensionPixelSize(Resource.Dimension.margin_image_default_logo);
                        var widthImageThreshHoldValue = Resources.GetDimensionPixelSize(Resource.Dimension.width_image_default_logo);
                        LobbyController.Current.CommonNodeApiCall<Priridor.entities.VersioninfoData>(apiUrl, (versionInfo) =>
                        {
                            // Only a response with data and code 200 counts. Anything else logs
                            // the server message, or "Update Failed" when none is given, and shows
                            // the retry dialog.
                            if (versionInfo != null && versionInfo.data != null && versionInfo.code == 200)
                            {
                                GlobalApp.Current.versioninfoData = versionInfo.data;
                                // The version data is cached in memory, saved as JSON under
                                // "version-key" and passed to the lobby controller before any
                                // update decision.
                                Utility.SetData("version-key", JsonConvert.SerializeObject(versionInfo.data), this);
                                LobbyController.Current.OnVersionSuccess(versionInfo.data);
                                HideAlert();

                                if (versionInfo.data.isNewUpdate)
                                {
                                    version = versionInfo.data.version.Trim();

                                    // The stored file name is the path InstallApk saved earlier.
                                    // If it contains the new version string and the file still
                                    // exists, installation restarts without a download;
                                    // ".../monopoker-update-2.0.1.apk", for example, matches
                                    // version "2.0.1".
                                    var fileName = Utility.GetData("new-version-file-name", "", this);
                                    if (!string.IsNullOrEmpty(fileName) && fileName.Contains(version))
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "ShowVersionUpdate", "Updated version already downloaded:" + fileName);
                                        if (File.Exists(fileName))
                                        {
                                            InstallApk(fileName);
                                            return;
                                        }
                                    }
                                    // Any other stored APK is deleted, and its key cleared, before
                                    // a new download is offered.
                                    ResetUpdates();

                                    // Optional update. OK downloads from the given URL, or shows
                                    // the failure dialog when the URL is empty. "Remind Later"
                                    // starts AppCenter and continues to the splash and geo check.
                                    if (!versionInfo.data.isMandatory)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "ShowVersionUpdate", "Optional update:" + version);
                                        builder = new AlertDialog.Builder(this);
                                        if (!string.IsNullOrEmpty(versionInfo.data.releaseNote))
                                        {
                                            // Backslashes in the release note become spaces. The
                                            // note is then rendered as HTML under a heading inside
                                            // a scroll view, so long notes stay scrollable.
                                            versionInfo.data.releaseNote = versionInfo.data.releaseNote.Replace('\\', ' ');
                                            ScrollView scrollView = new ScrollView(this);
                                            scrollView.FillViewport = true;
                                            TextView txtView = new TextView(this);
                                            txtView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                                                ViewGroup.LayoutParams.WrapContent);
                                            txtView.SetText(Html.FromHtml("<h4>Newer version of this app is available, Would you like to upgrade ?</h4>" + versionInfo.data.releaseNote), TextView.BufferType.Normal);
                                            scrollView.AddView(txtView);

                                            builder.SetView(scrollView)
                                                .SetPositiveButton("OK", (sender, args) =>
                                                {
                                                    if (!string.IsNullOrEmpty(versionInfo.data.url))
                                                        downloadUpdates(versionInfo.data.url);
                                                    else
                                                        UpdateFailed();
                                                }).
                                                SetNegativeButton("Remind Later", (sender, args) =>
                                                {
                                                    InitializeInsights();
                                                    ShowSplashView(networkEntity);
                                                });
                                        }
                                        else {
                                            builder.SetMessage("Newer version of this app is available, Would you like to upgrade?")
                                            .SetPositiveButton("OK", (sender, args) =>
                                            {
                                                if (!string.IsNullOrEmpty(versionInfo.data.url))
                                                    downloadUpdates(versionInfo.data.url);
                                                else
                                                    UpdateFailed();
                                            }).SetNegativeButton("Remind Later", (sender, args) =>
                                            {
                                                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "ShowVersionUpdate", "Skip update");
                                                InitializeInsights();
                                                ShowSplashView(networkEntity);
                                            });
                                        }
                                        // The dialog is not cancelable, so the user must pick a
                                        // button and the flow always continues through one of the
                                        // callbacks.
                                        builder.SetCancelable(false);
                                        builder.Create().Show();
                                    }
                                    else if (versionInfo.data.isMandatory)
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "ShowVersionUpdate", "Mendatory update:" + version);
                                        builder = new AlertDialog.Builder(this);

                                        if (!string.IsNullOrEmpty(versionInfo.data.releaseNote))
                                        {
                                            versionInfo.data.releaseNote = versionInfo.data.releaseNote.Replace('\\', ' ');
                                            ScrollView scrollView = new ScrollView(this);
                                            scrollView.FillViewport = true;
                                            TextView txtView = new TextView(this);
                                            txtView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                                                ViewGroup.LayoutParams.WrapContent);
                                            txtView.SetText(Html.FromHtml("<h3>Newer version of this app is available, Would you like to upgrade ?</h3>" + versionInfo.data.releaseNote), TextView.BufferType.Normal);
                                            scrollView.AddView(txtView);

                                            builder.SetView(scrollView)
                                                .SetPositiveButton("OK", (sender, args) =>
                                                {
                                                    if (!string.IsNullOrEmpty(versionInfo.data.url))
                                                        downloadUpdates(versionInfo.data.url);
                                                    else
                                                        UpdateFailed();
                                                }).SetNegativeButton("Exit", (sender, args) => { ExitApp(); });
                                        }
                                        else
                                        {
                                            builder.SetMessage("Newer version of this app is available, Would you like to upgrade?")
                                           .SetPositiveButton("OK", (sender, args) =>
                                           {
                                               if (!string.IsNullOrEmpty(versionInfo.data.url))
                                                   downloadUpdates(versionInfo.data.url);
                                               else
                                                   UpdateFailed();
                                           }).SetNegativeButton("Exit", (sender, args) => { ExitApp(); });
                                        }
                                        builder.SetCancelable(false);
                                        builder.Create().Show();
                                    }
                                }
                                else
                                {
                                    // No update needed: a leftover APK from an earlier update is
                                    // removed before moving on.
                                    ResetUpdates();
                                    Console.WriteLine(SCREENLOCK + "ShowVersionUpdate with No updated needed2");
                                    LogManager.WriteToFile(LogManager.LogTags.SPLASH, "ShowVersionUpdate", "No updated needed");
                                    InitializeInsights();
                                    ShowSplashView(networkEntity);
                                }
                            }
                            else
                            {
                                var message = versionInfo?.message;
                                if (string.IsNullOrEmpty(message)) message = "Update Failed";

                                LogManager.WriteToFile(LogManager.LogTags.SPLASH, new LogManager.CustomException(message), "ShowVersionUpdate");
                                UpdateFailed();
                            }
                        }, null, false);
                    }
                    else
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "ShowVersionUpdate", "Network not available", "ShowVersionUpdate");

                        txtAutoUpdateMessage.Text = "Network Not Available, Please Retry...";
                        imgNetworkRetry.Visibility = ViewStates.Visible;
                    }
                    // Runs whether or not the network was available.
                    SetRemoteSplashConfig(splashImage);
                }
                catch (Exception ex)
                {
                    var message = !string.IsNullOrEmpty(ex.Message) ? ex.Message : "";
                    LogManager.WriteToFile(LogManager.LogTags.SPLASH, new LogManager.CustomException(message), "ShowVersionUpdate");
                    LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "ShowVersionUpdate()");
                    UpdateFailed();
                }
            });
        }

        // Records the server's splash images in preferences for Utility.SetSplashImage on later
        // launches. Without both a background and a foreground URL, it deletes a previously
        // downloaded local image and resets all splash keys, but only if a local path was stored.
        // With both, each URL that differs from the stored one is saved and raises
        // SplashImageChanged. All edits are applied together at the end.
        private void SetRemoteSplashConfig(SplashImage splashImage)
        {
            try
            {
                var editor = prefs.Edit();
                var splashImageLocalPath = prefs.GetString(Constants.SplashImageLocalPath, "");
                if (splashImage == null || string.IsNullOrEmpty(splashImage.bgImg) || string.IsNullOrEmpty(splashImage.fgImg))
                {
                    if (!string.IsNullOrEmpty(splashImageLocalPath))
                    {
                        var file = new Java.IO.File(splashImageLocalPath);
                        if (file.Exists())
                            file.Delete();
                        editor.PutString(Constants.SplashImageLocalPath, "");
                        editor.PutString(Constants.SplashImageUrl, "");
                        editor.PutBoolean(Constants.SplashImageChanged, false);
                        editor.PutString(Constants.SplashFgImageUrl, "");
                    }

                }
                else if (splashImage != null && !string.IsNullOrEmpty(splashImage.bgImg) && !string.IsNullOrEmpty(splashImage.fgImg))
                {
                    // For example, a stored background of "a.png" and a new one of "b.png" stores
                    // "b.png" and sets the changed flag; equal URLs write nothing and leave the
                    // flag as it was.
                    if (prefs.GetString(Constants.SplashImageUrl, "").Equals("") || !prefs.GetString(Constants.SplashImageUrl, "").Equals(splashImage.bgImg))
                    {
                        editor.PutString(Constants.SplashImageUrl, splashImage.bgImg);
                        editor.PutBoolean(Constants.SplashImageChanged, true);
                    }

                    if (prefs.GetString(Constants.SplashFgImageUrl, "").Equals("") || !prefs.GetString(Constants.SplashFgImageUrl, "").Equals(splashImage.fgImg))
                    {
                        editor.PutString(Constants.SplashFgImageUrl, splashImage.fgImg);
                        editor.PutBoolean(Constants.SplashImageChanged, true);
                    }
                }
                editor.Apply();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "UpdateFailed");
            }
        }

        // Shared failure path for domain, version, download and install errors. On the UI thread
        // it clears the stored download id, drops the held builder and shows a non-cancelable
        // dialog. Try Again rechecks the network and restarts from the domain request; Exit closes
        // the app. isDomain changes only the trailing period of the message.
        private void UpdateFailed(bool isDomain = false)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.SPLASH, "UpdateFailed", "Version update failed");
                    GlobalApp.Current.downloadId = 0;
                    HideAlert();
                    builder = new AlertDialog.Builder(this);
                    var messageText = isDomain ? "Unable to process your request. Please try later." : "Unable to process your request. Please try later";

                    builder.SetMessage(messageText)
                    .SetPositiveButton("Try Again", (sender1, args1) =>
                    {
                        Console.WriteLine(SCREENLOCK + "UpdateFailed startNextActivity");
                        DetectNetwork();
                        startNextActivity();
                    }).SetNegativeButton("Exit", (sender1, args1) => { ExitApp(); });
                    builder.SetCancelable(false);
                    builder.Create().Show();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "UpdateFailed()");
                }
            });
        }

        // Disposes the managed builder wrapper and clears the field, so the next dialog starts
        // from a new builder.
        private void HideAlert()
        {
            if (builder != null)
            {
                builder.Dispose();
                builder = null;
            }
        }

        // Used by every Exit button, including the one in the permission dialog. It releases the
        // builder, forces managed and Java garbage collection, and kills the process by its own
        // pid.
        private void ExitApp()
        {
            LogManager.WriteToFile(LogManager.LogTags.SPLASH, "ExitApp", "Exit application");

            HideAlert();
            GC.Collect(GC.MaxGeneration);
            Java.Lang.Runtime.GetRuntime().Gc();
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            Intent intent = new Intent("android.intent.action.MAIN");
            intent.AddCategory("android.intent.category.HOME");
            intent.AddCategory("android.intent.category.LAUNCHER");
            intent.AddFlags(ActivityFlags.NewTask);
            intent.AddFlags(ActivityFlags.SingleTop);
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.PutExtra("EXIT", true);
            this.StartActivity(intent);

            Finish();
        }

        // Final step of the splash flow. In the foreground it opens MainActivity for a logged-in
        // user, or LoginActivity otherwise, and finishes the splash. In the background it only
        // sets isLobbyActivityNotOpened, so OnStart makes the same choice later.
        // ReconnectionFailed is reset first in both cases.
        private void GoToLobby()
        {
            GlobalApp.Current.ReconnectionFailed = ReconnectionFailure.NOANYACTIVITY;
            Intent intent = null;

            if (GameApplication.Current.IsAppInBackground == false)
            {
                if (GlobalApp.Current.IsLogged)
                {
                    intent = new Intent(this, typeof(MainActivity));
                    StartActivity(intent);
                    Finish();
                }
                else
                {
                    intent = new Intent(this, typeof(LoginActivity));
                    StartActivity(intent);
                    Finish();
                }
            }
            else
                isLobbyActivityNotOpened = true;
        }

        // Sets the flag when the active network is connected, or when the Wi-Fi network info
        // reports Connected; neither check clears it.
        private void DetectNetwork()
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
            NetworkInfo networkInfo = connectivityManager.ActiveNetworkInfo;

            if ((networkInfo != null) && (networkInfo.IsConnected))
            {
                _networkStatus = true;
            }

            // The Wi-Fi state is read separately from the active network, so either source can
            // raise the flag.
            NetworkInfo.State mobile = connectivityManager.GetNetworkInfo(ConnectivityType.Wifi).GetState();

            if (mobile == NetworkInfo.State.Connected)
            {
                _networkStatus = true;
            }
        }

        // Starts AppCenter with Analytics and Crashes only if it is not configured yet, so the
        // several callers in the flow do not start it twice.
        private void InitializeInsights()
        {
            if (AppCenter.Configured == false)
            {
                AppCenter.Start("<appcenter-app-secret>",
                    typeof(Analytics), typeof(Crashes));
            }
        }

        // Starts the APK download through the system DownloadManager and polls its status once per
        // second in a background task. The download id goes to GlobalApp.Current.downloadId, which
        // OnDownloadComplete, OnDownloadTimeout and UpdateFailed also use. Progress reaches the UI
        // through a Progress<T> reporter. Completion is handled by the broadcast receiver; failure
        // and timeout are handled by the loop. Setup exceptions show the retry dialog.
        public void downloadUpdates(string url)
        {

            try
            {
                string filename = "";
                HideAlert();
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Start downloading apk");

                ImmersiveMode();
                ResetUpdates();
                LLProgressContainer.Visibility = ViewStates.Visible;
                txtAutoUpdateMessage.Text = "Downloading Updates...";
                txtProgress.Text = "0 %";
                // Progress<T> captures the synchronization context of the UI thread it is created
                // on, so ProgressChanged runs there and may update views for reports from the
                // polling task.
                Progress<DownloadBytesProgress> progressReporter = new Progress<DownloadBytesProgress>();
                progressReporter.ProgressChanged += (s, args) =>
                {
                    // A non-empty Msg replaces the status text and leaves the percentage alone. An
                    // empty Msg marks a byte-progress report, where PercentComplete times 100 is
                    // truncated; 0.456, for example, shows "45 %".
                    txtAutoUpdateMessage.Text = !string.IsNullOrEmpty(args.Msg) ? args.Msg : "Downloading Updates...";
                    if (string.IsNullOrEmpty(args.Msg))
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", $"percentage:{args.PercentComplete}");
                        txtProgress.Text = ((int)(100 * args.PercentComplete)).ToString() + " %";
                    }
                };

                // Version "2.0.1", for example, gives "monopoker-update-2.0.1.apk".
                // OnDownloadFailed rebuilds the same name to delete a partial file.
                filename = "monopoker-update-" + version + ".apk";
                downloadManager = (DownloadManager)GetSystemService(DownloadService);
                var request = new DownloadManager.Request(Android.Net.Uri.Parse(url));
                // Mobile and Wi-Fi are both allowed. The system notification is hidden because the
                // splash shows its own progress.
                request.SetAllowedNetworkTypes(DownloadNetwork.Mobile | DownloadNetwork.Wifi);
                request.SetNotificationVisibility(DownloadVisibility.Hidden);
                // The file goes to the app's external files directory, with the subdirectory
                // argument taken from GetFilePath.
                request.SetDestinationInExternalFilesDir(this, GetFilePath(), filename);
                request.SetMimeType("*/*");
                GlobalApp.Current.downloadId = downloadManager.Enqueue(request);
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", $"Downloaded start {url} downloadId:{GlobalApp.Current.downloadId}");

                // runningTime counts milliseconds since the last byte progress, in 1000 ms ticks.
                // 60000 ms without progress, i.e. 60 polls, means timeout.
                long runningTime = 0;
                long lastBytesDownloaded = -1;
                long timeout = 60000;

                int ticker = 1000;
                finishDownload = false;

                downlaodTask = new Task(async () =>
                {
                    try
                    {
                        while (!finishDownload)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Checking download progress runningTime:" + runningTime);
                            var query = new DownloadManager.Query();
                            query.SetFilterById(GlobalApp.Current.downloadId);
                            // Each pass queries the entry by its stored id; the cursor is closed
                            // at the end of the pass.
                            var c = this.downloadManager.InvokeQuery(query);
                            if (c.MoveToFirst())
                            {
                                var status = (DownloadStatus)c.GetInt(c.GetColumnIndex(DownloadManager.ColumnStatus));
                                switch (status)
                                {
                                    // A failed download deletes the partial APK, shows the retry
                                    // dialog and stops the loop.
                                    case DownloadStatus.Failed:
                                        OnDownloadFailed();
                                        finishDownload = true;
                                        break;
                                    // Paused and pending entries are tolerated until runningTime
                                    // reaches the timeout. While the download is paused, the
                                    // status line asks the user to check the connection.
                                    case DownloadStatus.Paused:
                                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Download pause.");
                                        if (runningTime >= timeout)
                                        {
                                            LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Timeout.");
                                            OnDownloadTimeout();
                                            finishDownload = true;
                                        }
                                        else if (progressReporter != null)
                                        {
                                            var pgap = new DownloadBytesProgress(url, 0, 100, "Please check internet connection...");
                                            ((IProgress<DownloadBytesProgress>)progressReporter).Report(pgap);
                                        }
                                        break;
                                    case DownloadStatus.Pending:
                                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Download pending.");
                                        if (runningTime >= timeout)
                                        {
                                            LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Timeout.");
                                            OnDownloadTimeout();
                                            finishDownload = true;
                                        }
                                        break;
                                    // A growing byte count resets runningTime, so only a 60 s
                                    // stall times out. If the count reads 500 bytes on two polls
                                    // in a row, for example, the counter rises to 1000 ms instead
                                    // of resetting.
                                    case DownloadStatus.Running:

                                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Download running.");
                                        var bytesSoFar = c.GetLong(c.GetColumnIndex(DownloadManager.ColumnBytesDownloadedSoFar));
                                        if (bytesSoFar > lastBytesDownloaded)
                                        {
                                            lastBytesDownloaded = bytesSoFar;
                                            runningTime = 0;
                                        }
                                        if (runningTime >= timeout)
                                        {
                                            LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Timeout.");
                                            OnDownloadTimeout();
                                            finishDownload = true;
                                        }
                                        else
                                        {
                                            var total = c.GetLong(c.GetColumnIndex(DownloadManager.ColumnTotalSize));
                                            var bytesDownloaded = c.GetLong(c.GetColumnIndex(DownloadManager.ColumnBytesDownloadedSoFar));
                                            // A negative total means the size is not known yet, so
                                            // no progress is reported for that pass.
                                            if (total >= 0 && progressReporter != null)
                                            {
                                                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloding", $"{bytesDownloaded}/{total}");

                                                var pgap = new DownloadBytesProgress(url, bytesDownloaded, total, string.Empty);
                                                ((IProgress<DownloadBytesProgress>)progressReporter).Report(pgap);
                                            }
                                        }

                                        break;
                                    // Success is left to OnDownloadComplete, which sets
                                    // finishDownload; until then the loop keeps polling.
                                    case DownloadStatus.Successful:
                                        break;
                                }
                            }

                            if (c != null)
                                c.Close();
                            // The tick is added before each delay, so runningTime reflects the
                            // waits already taken.
                            if (!finishDownload)
                            {
                                runningTime += ticker;
                                await Task.Delay(ticker);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        var message = !string.IsNullOrEmpty(ex.Message) ? ex.Message : "";
                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, new LogManager.CustomException(message), "downlaodTask");
                    }
                });
                downlaodTask.Start();
            }
            catch (Exception ex)
            {
                var message = !string.IsNullOrEmpty(ex.Message) ? ex.Message : "";
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, new LogManager.CustomException(message), "downloadUpdates");
                UpdateFailed();
            }
        }

        // Removes the stalled entry from DownloadManager by its stored id.
        private void OnDownloadTimeout()
        {
            LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Downloaded timeout.");
            downloadManager.Remove(GlobalApp.Current.downloadId);
        }

        // Deletes the partial APK named after the pending version through AppManager, then shows
        // the retry dialog.
        private void OnDownloadFailed()
        {
            LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Downloaded failed.");
            var appManager = new AppManager();
            var filename = "monopoker-update-" + version + ".apk";
            appManager.DeleteIncompleteUpdatedApk(filename);
            UpdateFailed();
        }

        // Called by the download receiver on the system's completion broadcast. It stops the
        // polling loop, looks up the stored download id, and turns the entry's local URI into a
        // file path. A Successful status leads to installation; any other status, a missing row or
        // an exception goes to OnDownloadFailed.
        private void OnDownloadComplete()
        {
            try
            {
                finishDownload = true;
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Downloaded complete.");

                var query = new DownloadManager.Query();
                query.SetFilterById(GlobalApp.Current.downloadId);
                var c = this.downloadManager.InvokeQuery(query);
                if (c != null && c.MoveToFirst())
                {
                    var status = (DownloadStatus)c.GetInt(c.GetColumnIndex(DownloadManager.ColumnStatus));
                    var uripath = c.GetString(c.GetColumnIndex(DownloadManager.ColumnLocalUri));
                    var localPath = string.Empty;
                    if (uripath != null)
                        localPath = new Java.IO.File(Android.Net.Uri.Parse(uripath).Path).AbsolutePath;
                    if (c != null)
                        c.Close();
                    if (status == DownloadStatus.Successful)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "downloadUpdates", "Downloaded successful.");
                        txtAutoUpdateMessage.Text = "Installing...";
                        txtProgress.Text = "100 %";
                        InstallApk(localPath);
                    }
                    else
                        OnDownloadFailed();
                }
                else
                    OnDownloadFailed();
            }
            catch (Exception ex)
            {
                var message = !string.IsNullOrEmpty(ex.Message) ? ex.Message : "";
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, new LogManager.CustomException(message), "downloadUpdates");
                OnDownloadFailed();
            }
        }

        // Every start re-enters the permission check, which leads to RunSplash once permissions
        // are granted; the once-only guard there prevents a second run. A lobby launch deferred by
        // GoToLobby is completed here.
        protected override void OnStart()
        {
            base.OnStart();
            GetWritePermission(string.Empty);
            ImmersiveMode();
            if (isLobbyActivityNotOpened)
            {
                Console.WriteLine(SCREENLOCK + "OnStart called intent isLobbyActivityNotOpened:" + isLobbyActivityNotOpened);
                Intent intent;
                if (GlobalApp.Current.IsLogged)
                {
                    intent = new Intent(this, typeof(MainActivity));
                    StartActivity(intent);
                    Finish();
                }
                else
                {
                    intent = new Intent(this, typeof(LoginActivity));
                    StartActivity(intent);
                    Finish();
                }
            }
        }

        // Disconnects the location client, if one was created, so it does not stay connected while
        // the splash is hidden.
        protected override void OnStop()
        {
            base.OnStop();
            ImmersiveMode();
            if (GlobalApp.Current.GeoLocation?.mGoogleApiClient != null)
            {
                GlobalApp.Current.GeoLocation.mGoogleApiClient.Disconnect();
            }
        }

        // Pairs with OnResume, so the marketing receiver is registered only while the activity is
        // resumed.
        protected override void OnPause()
        {
            base.OnPause();
            ImmersiveMode();
            LocalBroadcastManager.GetInstance(Android.App.Application.Context).UnregisterReceiver(receiver);
            LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnPause", "reciever unregistered.");
        }

        protected override void OnResume()
        {
            base.OnResume();
            ImmersiveMode();
            LocalBroadcastManager.GetInstance(Android.App.Application.Context).RegisterReceiver(receiver, intentfilter);
            LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnResume", "reciever registered.");
        }

        // Adds hide-navigation, fullscreen, sticky-immersive and stable-layout flags to the
        // current system UI visibility without clearing existing bits. It is reapplied in several
        // lifecycle methods because the system can reset these flags.
        public void ImmersiveMode()
        {
            var decorView = this.Window.DecorView;
            int uiOptions = (int)decorView.SystemUiVisibility;
            uiOptions |= (int)GameIntenFlags.SystemUiFlagHideNavigation;
            uiOptions |= (int)SystemUiFlags.LayoutFullscreen;
            uiOptions |= (int)GameIntenFlags.SystemUiFlagImmersiveSticky;
            uiOptions |= (int)GameIntenFlags.SystemUiFlagFullscreen;
            uiOptions |= (int)GameIntenFlags.SystemUiFlagLayoutHideNavigation;
            uiOptions |= (int)GameIntenFlags.SystemUiFlagLayoutStable;
            decorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }
        // Returns the external storage root with a trailing slash when it is available and
        // writable; otherwise it returns the app's internal files directory under
        // /data/data/<package>/files/.
        private string GetFilePath()
        {
            string GameFolderPath = "";
            string path = "";
            if (StorageHelper.isExternalStorageAvailableAndWriteable())
            {
                GameFolderPath = Android.OS.Environment.ExternalStorageDirectory.Path + "/";
                path = GameFolderPath;
            }
            else
            {
                GameFolderPath = "/data/data/" + this.PackageName + "/files/";
                path = GameFolderPath;
            }
            return path;
        }

        // Deletes the APK recorded under "new-version-file-name" if it still exists, then clears
        // the key; does nothing when no name is stored.
        public void ResetUpdates()
        {
            var oldFileName = Utility.GetData("new-version-file-name", "", this);
            if (!string.IsNullOrEmpty(oldFileName))
            {
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "ResetUpdates", "Delete earlier downloading apk:" + oldFileName);
                if (File.Exists(oldFileName))
                    File.Delete(oldFileName);
                Utility.SetData("new-version-file-name", "", this);
            }
        }

        // Opens the package installer for the given APK on the UI thread and finishes the splash.
        // The path is recorded first, so a later launch can reuse or delete it. An empty path, a
        // missing file or a Java exception leads to UpdateFailed.
        public void InstallApk(string localPath)
        {
            RunOnUiThread(() =>
            {
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "InstallApk", "Opening application installing wizard fileName:" + localPath);
                if (!string.IsNullOrEmpty(localPath) && File.Exists(localPath))
                    try
                    {
                        Utility.SetData("new-version-file-name", localPath, this);
                        Intent intent = new Intent(Intent.ActionView);

                        // From API 24, file URIs cannot be shared with other apps, so a
                        // FileProvider content URI is used with a read grant. Its authority must
                        // match the provider declared in the manifest.
                        if ((int)Build.VERSION.SdkInt >= 24)
                        {
                            var apkFile = new Java.IO.File(localPath);
                            var apkUri = Android.Support.V4.Content.FileProvider.GetUriForFile(this, "com.talrodor.cashApp", apkFile);
                            intent.SetDataAndType(apkUri, "application/vnd.android.package-archive");
                            intent.SetFlags(ActivityFlags.NewTask);
                            intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                        }
                        else
                        {
                            intent.SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(localPath)),"application/vnd.android.package-archive");
                        }

                        StartActivity(intent);
                        Finish();
                    }
                    catch (Java.Lang.Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "InstallApk");
                        UpdateFailed();
                    }
                else
                    UpdateFailed();
            });

        }

        // Gatekeeper for RunSplash. Below API 23, permissions are granted at install, so the
        // splash runs at once. Otherwise it collects the listed permissions not yet granted and
        // either runs the splash or shows a non-cancelable explanation. Continue requests the
        // permissions with code 100; Exit closes the app. An empty msg selects the default
        // explanation.
        private void GetWritePermission(string msg)
        {
            try
            {
                if ((int)Build.VERSION.SdkInt < 23)
                {
                    RunSplash();
                }
                else
                {
                    if (string.IsNullOrEmpty(msg))
                        msg = "App requires additional permissions to operate smoothly. Kindly click on \"Allow\" in next screen to give permissions. App will not collect any personal data without your consent.";

                    List<string> listPermissionsNeeded = new List<string>();

                    foreach (var p in permissions)
                    {
                        if (ContextCompat.CheckSelfPermission(this, p) != Permission.Granted)
                        {
                            listPermissionsNeeded.Add(p);
                        }
                    }
                    Console.WriteLine(SCREENLOCK + "GetWritePermission listPermissionsNeeded.Count:" + listPermissionsNeeded.Count);
                    if (listPermissionsNeeded.Count <= 0)
                    {
                        RunSplash();
                    }
                    else
                    {
                        Console.WriteLine(SCREENLOCK + "GetWritePermission show permission popup");
                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "GetWritePermission", "Ask for permission");
                        AlertDialog.Builder alert = new AlertDialog.Builder(this);
                        alert.SetCancelable(false);
                        alert.SetMessage(msg);
                        alert.SetPositiveButton("Continue", (senderAlert, args) =>
                        {
                            Android.Support.V4.App.ActivityCompat.RequestPermissions(this, listPermissionsNeeded.ToArray(), 100);
                        });
                        alert.SetNegativeButton("Exit", (senderAlert, args) => { ExitApp(); });
                        RunOnUiThread(() =>
                        {
                            alert.Show();
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "GetWritePermission()");
            }
        }

        // Code 100: every result must be granted before the splash runs. The first denial stops
        // the scan and shows the explanation again with a stricter message; an empty result array
        // does nothing. Location code 102: a grant on the first result initializes GeoLocation,
        // and a denial does nothing here. Any other code runs the splash.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            bool allpermission = false;
            switch (requestCode)
            {
                case 100:
                    // For example, [Granted, Denied] ends with the flag false and a new prompt,
                    // while [Granted] ends true.
                    foreach (var gr in grantResults)
                    {
                        if (gr == Permission.Granted)
                        {
                            allpermission = true;
                        }
                        else
                        {
                            allpermission = false;
                            GetWritePermission("App can not proceed until the requisite permissions are given. Kindly ‘Allow’ all permissions for uninterrupted game play.");
                            break;
                        }
                    }
                    Console.WriteLine(SCREENLOCK + "OnRequestPermissionsResult Allowallpermission :" + allpermission);
                    if (allpermission)
                    {
                        RunSplash();
                        LogManager.WriteToFile(LogManager.LogTags.SPLASH, "OnRequestPermissionsResult", "All pemissions granted");
                    }

                    break;
                case RequestLocationId:
                    if ((grantResults.Length > 0) && (grantResults[0] == Permission.Granted))
                    {
                        Console.WriteLine(SCREENLOCK + "OnRequestPermissionsResult location blocking permission granted and GeoLocation.Initialize()");
                        GlobalApp.Current.GeoLocation.Initialize();
                    }
                    break;
                default:
                    RunSplash();
                    break;
            }
        }

        //change state flow to due to Location permission ask in early stage asking on splash screen.
        //Step 1: if location is already permitted, it fetches current state name (based on device lat and lon)
        //Step 2: if location is not permitted, first make a call to ASK_LOCATION_PERMISSION
        private void AskLocationPermission(bool isGeoLocation)
        {
            // true selects the geo-block setup: request code 102, DisplayAddress as the address
            // callback and location-settings code 199. false selects 101, Location_Cancelled as
            // the cancel callback and settings code 198. GeoLocation is created lazily and shared
            // through GlobalApp.Current.
            int Request = RequestLocationId;
            if (!isGeoLocation)
            {
                Request = 101;
            }
            if (GlobalApp.Current.GeoLocation == null)
                GlobalApp.Current.GeoLocation = new Utilities.GeoLocation(this);
            GlobalApp.Current.GeoLocation.isSplash = !isGeoLocation;
            if (isGeoLocation)
            {
                GlobalApp.Current.GeoLocation.OnUserAddress = DisplayAddress;
            }
            else
            {
                GlobalApp.Current.GeoLocation.OnCancelled = Location_Cancelled;
            }
            GlobalApp.Current.GeoLocation.locationSettingRequestCode = isGeoLocation ? 199 : 198;
            GlobalApp.Current.GeoLocation.GetLocationPermissionAsync(Request, true);
        }


        // If permission is granted, FetchUserLocation is called, from which Geolocation class will take care to fetch location
        private void FetchUserLocation(bool isGeoLocation)
        {
            // Same callback setup as AskLocationPermission, for when permission is already held;
            // Initialize then starts the lookup. In the geo path, a cancelled lookup uses the
            // server-reported user state, lower-cased, as StateName and shows the access-denied
            // panel.
            Console.WriteLine(SCREENLOCK + "FetchUserLocation called  GeoLocation:" + (GlobalApp.Current.GeoLocation == null));
            if (GlobalApp.Current.GeoLocation == null)
                GlobalApp.Current.GeoLocation = new Utilities.GeoLocation(this);
            GlobalApp.Current.GeoLocation.isSplash = !isGeoLocation;
            GlobalApp.Current.GeoLocation.locationSettingRequestCode = isGeoLocation ? 199 : 198;
            if (isGeoLocation)
            {
                GlobalApp.Current.GeoLocation.OnUserAddress = DisplayAddress;
                GlobalApp.Current.GeoLocation.OnCancelled = () =>
                {
                    Console.WriteLine(SCREENLOCK + "Location_Cancelled called for geoblock");
                    GlobalApp.Current.StateName = geoIPResponse.userState.ToLower();
                    GeoLocSharePopup(false);
                };
            }
            else
            {
                GlobalApp.Current.GeoLocation.OnCancelled = Location_Cancelled;
            }
            Console.WriteLine(SCREENLOCK + "FetchUserLocation GeoLocation.Initialize() with  isGeoLocation:" + isGeoLocation);
            GlobalApp.Current.GeoLocation.Initialize();
        }


        // 2. Location permission if allowed (handled)
        private bool GetLocationPreference()
        {
            // Checks only fine location; TvGeoShareClickHere_Click uses the result to choose
            // between fetching the location and asking for permission.
            return (CheckSelfPermission(Android.Manifest.Permission.AccessFineLocation) == Permission.Granted);
        }

        // User cancelled the location request; continue with the splash flow
        private void Location_Cancelled()
        {
            // Clears OnCancelled so it cannot fire twice, then calls RunSplash, which has no
            // effect if the splash flow already ran in this instance.
            Console.WriteLine(SCREENLOCK + "Location_Cancelled called");
            GlobalApp.Current.GeoLocation.OnCancelled = null;
            RunSplash();
        }
        //----GEO LOCATION TASK END

        public void OnLocationServiceEnabled()
        {
            // Called once the user has enabled location services from the settings dialog; it
            // requests the location again.
            GlobalApp.Current.GeoLocation.GetLocationAsync();
        }

        protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {
            // Handles the results of the location-settings dialogs and of play-services recovery.
            // Codes 198 and 199 match the locationSettingRequestCode set by the location helpers.
            // For 198 and 200, a cancel removes the location functions and continues as a
            // cancelled request; for 199, only OK is handled.
            base.OnActivityResult(requestCode, resultCode, data);
            Console.WriteLine("onActivityResult()" + requestCode);
            if (requestCode == 198)
            {
                if (resultCode == Result.Ok)
                {
                    OnLocationServiceEnabled();
                }
                else if (resultCode == Result.Canceled)
                {
                    GlobalApp.Current.GeoLocation.RemoveLocationFunctions();
                    Location_Cancelled();
                }
            }

            else if (requestCode == 199)
            {
                if (resultCode == Result.Ok)
                {
                    OnLocationServiceEnabled();
                }
                return;
            }

            else if (requestCode == REQUEST_CODE_RECOVER_PLAY_SERVICES)
            {
                if (resultCode == Result.Ok)
                {
                    // Connects only when the client is neither connecting nor connected, so the
                    // same client is not asked to connect twice.
                    if (!GlobalApp.Current.GeoLocation.mGoogleApiClient.IsConnecting && !GlobalApp.Current.GeoLocation.mGoogleApiClient.IsConnected)
                    {
                        GlobalApp.Current.GeoLocation.mGoogleApiClient.Connect();
                    }
                }
                else if (resultCode == Result.Canceled)
                {
                    GlobalApp.Current.GeoLocation.RemoveLocationFunctions();
                    Location_Cancelled();
                }
            }
        }
    }
}
