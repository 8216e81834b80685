/*
 * Runs the cashier and banking screens as one landscape activity whose content is a stack of
 * support fragments in a single container: web banking pages plus native buy-chips, payment,
 * transaction and profile screens. Navigation requests come from the launch intent, from fragments
 * calling the public GoTo methods, and from a JavaScript bridge whose "verb&payload" strings
 * ProcessWebCallback routes into goToBankingScreen and goWebView. Screens are found again by tag,
 * either a BankingState name or a page title. State is shared through
 * GlobalApp.Current.CashierModel and GameApplication.Current.CashierActivity, which GoToLobby
 * clears. Connection and permission notices share one banner, ReconnectionHolderTop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.Lang;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using MonoPoker.Controllers;
using MonoPoker.Fragments.Cashier;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Exception = System.Exception;
using Object = Java.Lang.Object;
using String = System.String;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using System.Threading;
using Android.Support.V4.App;
using MonoPoker.Fragments;
using Xamarin.Essentials;
using Org.Json;
using Newtonsoft.Json;
using static Android.Widget.GridLayout;

namespace MonoPoker
{
    /// <summary>
    /// SingleTask keeps one instance, so a relaunch reuses the existing activity and its fragment
    /// stack instead of creating a second cashier. Listing only Locale in ConfigurationChanges
    /// means other configuration changes still recreate the activity, which is why OnResume replays
    /// a payment response saved while state was being saved.
    /// </summary>
    [Activity(Theme = "@style/SplashScreenTheme", Label = "Banking Screen",
        LaunchMode = Android.Content.PM.LaunchMode.SingleTask, WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Landscape, ConfigurationChanges = ConfigChanges.Locale)]
    public class CashierActivity : FragmentActivity, FragmentManager.IOnBackStackChangedListener
    {
        /// <summary>
        /// Sent as the last argument of every LogManager.WriteToFile call in this class, including
        /// those from the nested JavaScript bridge, which reaches this private constant through the
        /// enclosing type.
        /// </summary>
        private const string LogTag = "CASHIER";
        /// <summary>
        /// Loaded once in OnCreate from the app's asset fonts and reused for every banner built by
        /// ShowNetworkAlertBox, so the font files are not parsed again each time a notice is shown.
        /// </summary>
        private Typeface
            typefaceAvanti,
            typefacePaddington,
            typefacePaddingtonBold;
        /// <summary>
        /// Holds the result of ShouldShowRequestPermissionRationale for the camera after the last
        /// permission prompt. It starts true so the first denial path can still offer a retry. When
        /// it is false, Android will no longer show the system prompt, so the camera banner hides
        /// its OK button and ImgCameraAlertButtonOK_Click does not request again.
        /// </summary>
        private bool afterClickPermissionRat = true;
        /// <summary>
        /// Two uses: each value's ToString() is the tag under which a fragment is added, for
        /// example "PAYMENT_METHODS", which FindFragmentByTag later uses to locate and remove it;
        /// and CashierModel.bankingCurrentSection records a value as the current section. Renaming
        /// a member changes its tag string.
        /// </summary>
        public enum BankingState
        {
            NO_SCREEN = 0,
            BANKING_HOME = 1,
            MY_PROFILE = 2,
            KYC = 3,
            CASHIER_HOME = 4,
            SELFIE = 5,
            BUY_CHIPS = 6,
            PAYMENT_METHODS = 7,
            TRANSACTION_PAGE = 8,
            TRANSACTION_RESPONSE_PAGE = 9,
            PAYUS2S = 10,
            PAYUS2SUPI = 11,
            REDEEM_HOME = 12
        }
        /// <summary>
        /// Both views are looked up in FindControls, which OnCreate skips when there is no server
        /// connection. In that case these fields stay null while the activity heads to the lobby.
        /// </summary>
        private FrameLayout flContainer;
        /// <summary>
        /// This single holder shows one banner at a time. Every show clears its children first, and
        /// every dismiss path clears it and sets it to Gone.
        /// </summary>
        private LinearLayout ReconnectionHolderTop;
        public CancellationTokenSource cancelAsyncTask;
        /// <summary>
        /// Set from the "ShowBuyInOption" intent extra in CashierOptions. When true, and billing
        /// data is present, the activity opens straight on the buy-chips screen instead of a
        /// banking page.
        /// </summary>
        public bool cashierBundle = false;
        public bool isdeeplink = false;
        public CancellationTokenSource tokenSource = null;

        /// <summary>
        /// Android creates the activity through this parameterless constructor, and all setup
        /// happens in OnCreate.
        /// </summary>
        public CashierActivity() { }

        /// <summary>
        /// Xamarin uses this constructor to wrap an existing Java instance from its JNI handle. It
        /// does no setup of its own.
        /// </summary>
        public CashierActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The order of steps matters. The global CashierActivity reference is set before the
        /// connection check, because GoToLobby clears it again on the early-exit path. CashierModel
        /// is created before CashierOptions, because the screens it opens read and write that
        /// model.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "OnCreate", "cashier activity", LogTag);
            SetContentView(Resource.Layout.CashierLayout);
            GameApplication.Current.CashierActivity = this;
            // The two SetFlags calls hide the status bar and keep the screen awake while the
            // cashier is open. Each call uses the flag as its own mask, so it sets only that bit.
            Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
            Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);
            typefaceAvanti = Typeface.CreateFromAsset(ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(ApplicationContext.Assets, "fonts/Paddington_Bold_0.ttf");
            // Without a live server connection none of the cashier pages can load, so the activity
            // sends the user back to the lobby and returns before views, the model or any fragment
            // are set up.
            if (Connection.ConnectionState.IsSfsCommNull)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, "OnCreate", "sfs is null", LogTag);
                GoToLobby();
                return;
            }
            FindControls();
            GlobalApp.Current.CashierModel = new CashierModel();
            // NO_SCREEN marks that no section has been shown yet. DismissFragment later overwrites
            // it with the section the user returns to.
            GlobalApp.Current.CashierModel.bankingCurrentSection = BankingState.NO_SCREEN;
            CashierOptions();
        }

        /// <summary>
        /// Picks the first screen from the launch intent. With "ShowBuyInOption" true and non-empty
        /// "data" JSON, a BillingInfo whose code is 200 or 1013 opens buy-chips, and any other code
        /// shows nothing. In every other case ReplaceFragments opens a screen from "ctaData". For
        /// example, ShowBuyInOption true with empty data goes to ReplaceFragments.
        /// </summary>
        public void CashierOptions()
        {
            if (Intent != null)
            {
                cashierBundle = Intent.GetBooleanExtra("ShowBuyInOption", false);
                String billingInfo = Intent.GetStringExtra("data");
                String ctaData = Intent.GetStringExtra("ctaData");
                isdeeplink = Intent.GetBooleanExtra("isdeeplink", false);
                if (cashierBundle && !string.IsNullOrEmpty(billingInfo))
                {
                    // Newtonsoft deserialization throws on malformed JSON, and nothing in this
                    // method catches it. The billing string has to be valid BillingInfo JSON.
                    var billInfo = JsonConvert.DeserializeObject<BillingInfo>(billingInfo);
                    if (billInfo.code == 200 || billInfo.code == 1013)
                    {
                        GoToBuyChips(billInfo);
                    }
                }
                else
                {
                    ReplaceFragments(ctaData, isdeeplink);
                }
                // The listener is registered only when an intent exists. It makes
                // OnBackStackChanged run after every push and pop, which is how fragments flagged
                // with isRefreshNeed get redrawn.
                SetBackStackListerner();
            }
        }

        private void SetBackStackListerner()
        {
            SupportFragmentManager.AddOnBackStackChangedListener(this);
        }

        /// <summary>
        /// Gives the current camera permission state without prompting. It returns true only when
        /// ContextCompat reports Granted.
        /// </summary>
        public bool IsCameraAuthorized()
        {
            var permissions = new String[] { Android.Manifest.Permission.Camera };
            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whatever needs the camera sets this callback before calling RequestCameraPermission. It
        /// runs when access is available: immediately on devices older than API 23, or once a
        /// request-code-100 result comes back granted. The banner's Cancel button sets it to null,
        /// which drops a pending camera action.
        /// </summary>
        public Action onCameraAllowCallback;

        /// <summary>
        /// Devices older than Android 6.0 (API M) grant permissions at install time, so the
        /// callback runs at once with no prompt. On newer devices the prompt is asynchronous and
        /// the answer arrives in OnRequestPermissionsResult under request code 100.
        /// </summary>
        public void RequestCameraPermission()
        {
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                onCameraAllowCallback?.Invoke();
                return;
            }
            string[] PERMISSIONS_CAMERA = { Android.Manifest.Permission.Camera };
            ActivityCompat.RequestPermissions(this, PERMISSIONS_CAMERA, 100);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // Read after the user has answered the prompt. ShouldShowRequestPermissionRationale
            // returns false once the user has chosen not to be asked again, so the denial banner
            // points to system settings instead of offering another prompt.
            afterClickPermissionRat = ShouldShowRequestPermissionRationale(Android.Manifest.Permission.Camera);

            string optionMsg = afterClickPermissionRat ? "To capture photos and videos, allow talrodor access to your camera" : "To open camera app, Give permission under: Settings -> Apps & Notifications -> Talrodor Poker -> Permissions -> Camera -> Allow";
            // 100 matches the request code used in RequestCameraPermission. An empty grantResults
            // array, which occurs when the request is interrupted, matches neither branch and
            // leaves the callback pending.
            if (requestCode == 100)
            {
                // Received permission result for camera permission
                if (grantResults.Length != 0 && grantResults[0] == Permission.Granted)
                {
                    if (onCameraAllowCallback != null) onCameraAllowCallback();
                }
                else if (grantResults.Length != 0 && grantResults[0] == Permission.Denied)
                {
                    // The "camera" banner hides its OK button when afterClickPermissionRat is
                    // false, so the user is left with only the settings instructions and Cancel.
                    ShowNetworkAlertBox(String.Empty, optionMsg, "camera");
                    // Permission request was denied.
                }
            }
        }

        /// <summary>
        /// Sets the flags with OR on top of the current visibility value, so any bits already set
        /// stay set. ImmersiveSticky together with the hide flags keeps the status and navigation
        /// bars hidden and lets them return only briefly after a swipe. The Layout flags let
        /// content draw under the space the bars would take.
        /// </summary>
        public void ImmersiveMode()
        {
            var decorView = Window.DecorView;
            var uiOptions = (int)decorView.SystemUiVisibility;

            uiOptions |= (int)SystemUiFlags.LayoutStable;
            uiOptions |= (int)SystemUiFlags.Fullscreen;
            uiOptions |= (int)SystemUiFlags.LayoutFullscreen;
            uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
            uiOptions |= (int)SystemUiFlags.HideNavigation;
            uiOptions |= (int)SystemUiFlags.LayoutHideNavigation;
            decorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }

        private void FindControls()
        {
            flContainer = FindViewById<FrameLayout>(Resource.Id.flcashContainer);
            ReconnectionHolderTop = FindViewById<LinearLayout>(Resource.Id.ReconnectionHolderTop);
        }

        /// <summary>
        /// Records this activity as the foreground screen for the rest of the app, which reads
        /// GlobalApp.Current.ForegroundActivity and IsGameView. Errors are logged rather than
        /// thrown, so a failure here does not stop the activity from starting.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "OnStart", "cashier activity", LogTag);
            try
            {
                GlobalApp.Current.ForegroundActivity = CurrentActivity.CASHIER_ACTIVITY;
                GlobalApp.Current.IsGameView = false;
                GlobalApp.Current.SetScreenName("cashier");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "OnStart");
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnStop()
        {
            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "OnStop", "cashier activity", LogTag);
            try
            {
                base.OnStop();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "OnStop");
            }
        }

        /// <summary>
        /// Clears GameApplication.Current.CashierActivity, which the GoTo methods check before each
        /// fragment transaction. The catch only covers Java.Lang.Exception, so a managed exception
        /// here would still propagate.
        /// </summary>
        protected override void OnDestroy()
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, "OnDestroy", "cashier activity", LogTag);
                base.OnDestroy();
                System.GC.Collect();
                Java.Lang.Runtime.GetRuntime().Gc();
                GameApplication.Current.CashierActivity = null;
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "OnDestroy");
            }
        }

        /// <summary>
        /// The hardware back key never navigates here. It only shows a toast, and moving between
        /// screens goes through onBackPress, GoToBack or the lobby button instead.
        /// </summary>
        public override void OnBackPressed()
        {
            Toast.MakeText(this, "Press lobby button to return to lobby.", ToastLength.Short).Show();
        }

        /// <summary>
        /// Immersive mode is applied again on every focus change, because the system can show the
        /// bars when focus moves, for example after a dialog or permission prompt. The visibility
        /// handler re-hides the bars whenever they reappear.
        /// </summary>
        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            ImmersiveMode();
            Window.DecorView.SystemUiVisibilityChange += (sender, args) =>
            {
                ImmersiveMode();
            };
        }

        /// <summary>
        /// Adds buy-chips over the current content instead of replacing it, and puts the change on
        /// the back stack so one pop returns to the previous screen. A null billingInfo is passed
        /// through to BuyChipsFragment.newInstance unchanged.
        /// </summary>
        public void GoToBuyChips(BillingInfo billingInfo = null)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, "GoToBuyChips", "Going to buy chips screen", LogTag);
                // The GoTo methods return silently once the activity has been released from
                // GameApplication (after OnDestroy or GoToLobby), so a late call from a fragment
                // does not start a transaction on a finished activity.
                if (GameApplication.Current.CashierActivity == null) return;
                FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
                ft.AddToBackStack(null);
                ft.Add(Resource.Id.flcashContainer, BuyChipsFragment.newInstance(billingInfo), BankingState.BUY_CHIPS.ToString());
                ft.SetTransition((int)FragmentTransit.FragmentFade);
                ft.Commit();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, e, "GoToBuyChips");
            }
        }


        /// <summary>
        /// The caller passes its own fragment, which is hidden rather than removed. It therefore
        /// stays on the stack with its state, and popping the back stack shows it again.
        /// </summary>
        public void GoToPaymentMethods(Android.Support.V4.App.Fragment fragment)
        {
            if (GameApplication.Current.CashierActivity == null) return;
            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "GoToPaymentMethods", "Going to payment mode screen", LogTag);
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            ft.AddToBackStack(null);
            ft.Hide(fragment);
            ft.Add(Resource.Id.flcashContainer, PaymentMethodFragment.newInstance(), BankingState.PAYMENT_METHODS.ToString());
            ft.SetTransition((int)FragmentTransit.FragmentFade);
            ft.Commit();
        }

        /// <summary>
        /// Clears any earlier payment-method and server-to-server payment screens before opening
        /// the transaction page. Each one found is removed and one back-stack entry is popped, so
        /// the stack does not hold entries for screens that are gone. Example: with PAYMENT_METHODS
        /// and PAYUS2S both present, two entries are popped before the new page is pushed.
        /// </summary>
        public void GoToTransaction(Android.Support.V4.App.Fragment fragment)
        {
            if (GameApplication.Current.CashierActivity == null) return;

            var prefragment = SupportFragmentManager.FindFragmentByTag(CashierActivity.BankingState.PAYMENT_METHODS.ToString());
            if (prefragment != null)
            {
                // The remove and the pop are separate asynchronous operations queued on the
                // fragment manager. BackStackEntryCount is read before either has run, so the
                // count still includes the entry being dropped.
                SupportFragmentManager.BeginTransaction().Remove(prefragment).Commit();
                if (SupportFragmentManager.BackStackEntryCount > 0)
                    SupportFragmentManager.PopBackStack();
            }

            var prepayUS2S = SupportFragmentManager.FindFragmentByTag(CashierActivity.BankingState.PAYUS2S.ToString());
            if (prepayUS2S != null)
            {
                SupportFragmentManager.BeginTransaction().Remove(prepayUS2S).Commit();
                if (SupportFragmentManager.BackStackEntryCount > 0)
                    SupportFragmentManager.PopBackStack();
            }

            var prepayUS2Supi = SupportFragmentManager.FindFragmentByTag(CashierActivity.BankingState.PAYUS2SUPI.ToString());
            if (prepayUS2Supi != null)
            {
                SupportFragmentManager.BeginTransaction().Remove(prepayUS2Supi).Commit();
                if (SupportFragmentManager.BackStackEntryCount > 0)
                    SupportFragmentManager.PopBackStack();
            }


            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "GoToTransaction", "Going to transaction screen", LogTag);
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            ft.AddToBackStack(null);
            ft.Hide(fragment);
            ft.Add(Resource.Id.flcashContainer, TransactionFragment.newInstance(), BankingState.TRANSACTION_PAGE.ToString());
            ft.SetTransition((int)FragmentTransit.FragmentFade);
            ft.Commit();
        }
        /// <summary>
        /// Used when the flow goes straight from the payment methods list to the server-to-server
        /// page. Only the PAYMENT_METHODS screen is cleared first, so an earlier transaction screen
        /// stays on the stack.
        /// </summary>
        public void GoToPureS2S(Android.Support.V4.App.Fragment fragment)
        {
            if (GameApplication.Current.CashierActivity == null) return;

            var prefragment = SupportFragmentManager.FindFragmentByTag(CashierActivity.BankingState.PAYMENT_METHODS.ToString());
            if (prefragment != null)
            {
                SupportFragmentManager.BeginTransaction().Remove(prefragment).Commit();
                if (SupportFragmentManager.BackStackEntryCount > 0)
                    SupportFragmentManager.PopBackStack();
            }

            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "GoToPureS2S", "Going to GoToPureS2S screen", LogTag);
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            ft.AddToBackStack(null);
            ft.Hide(fragment);
            ft.Add(Resource.Id.flcashContainer, TransactionPayuFragment.newInstance(), BankingState.PAYUS2S.ToString());
            ft.SetTransition((int)FragmentTransit.FragmentFade);
            ft.Commit();
        }
        /// <summary>
        /// Follows the same pattern as GoToPureS2S, but opens the UPI intent page under the
        /// PAYUS2SUPI tag. IsUpiPayment and ProcessUpiPayment look that page up by type.
        /// OnActivityResult records the outcome of the UPI app it launches.
        /// </summary>
        public void GoToPayuUPIIntent(Android.Support.V4.App.Fragment fragment)
        {
            if (GameApplication.Current.CashierActivity == null) return;

            var prefragment = SupportFragmentManager.FindFragmentByTag(CashierActivity.BankingState.PAYMENT_METHODS.ToString());
            if (prefragment != null)
            {
                SupportFragmentManager.BeginTransaction().Remove(prefragment).Commit();
                if (SupportFragmentManager.BackStackEntryCount > 0)
                    SupportFragmentManager.PopBackStack();
            }

            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "GoToPureS2S", "Going to GoToPureS2S screen", LogTag);
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            ft.AddToBackStack(null);
            ft.Hide(fragment);
            ft.Add(Resource.Id.flcashContainer, TransactionPauUpiIntentFragment.newInstance(), BankingState.PAYUS2SUPI.ToString());
            ft.SetTransition((int)FragmentTransit.FragmentFade);
            ft.Commit();
        }
        /// <summary>
        /// All three intermediate payment screens (PAYUS2S, PAYUS2SUPI and TRANSACTION_PAGE) are
        /// removed before the response page is shown. This keeps the response page from sitting
        /// above a screen that could submit the payment again.
        /// </summary>
        public void GoToTransactionResponse(Android.Support.V4.App.Fragment fragment, TransactionResponseEntity entity)
        {
            if (GameApplication.Current.CashierActivity == null) return;

            var prefragment = SupportFragmentManager.FindFragmentByTag(CashierActivity.BankingState.PAYUS2S.ToString());
            if (prefragment != null)
            {
                SupportFragmentManager.BeginTransaction().Remove(prefragment).Commit();
                if (SupportFragmentManager.BackStackEntryCount > 0)
                    SupportFragmentManager.PopBackStack();
            }

            var payuS2sUpiFragment = SupportFragmentManager.FindFragmentByTag(CashierActivity.BankingState.PAYUS2SUPI.ToString());
            if (payuS2sUpiFragment != null)
            {
                SupportFragmentManager.BeginTransaction().Remove(payuS2sUpiFragment).Commit();
                if (SupportFragmentManager.BackStackEntryCount > 0)
                    SupportFragmentManager.PopBackStack();
            }


            var preftransaction = SupportFragmentManager.FindFragmentByTag(CashierActivity.BankingState.TRANSACTION_PAGE.ToString());
            if (preftransaction != null)
            {
                SupportFragmentManager.BeginTransaction().Remove(preftransaction).Commit();
                if (SupportFragmentManager.BackStackEntryCount > 0)
                    SupportFragmentManager.PopBackStack();
            }


            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "GoToTransactionResponse", "Going to transaction response screen", LogTag);
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            ft.AddToBackStack(null);
            ft.Hide(fragment);
            ft.Add(Resource.Id.flcashContainer, TransactionResponseFragment.newInstance(entity), BankingState.TRANSACTION_RESPONSE_PAGE.ToString());
            ft.SetTransition((int)FragmentTransit.FragmentFade);
            ft.Commit();
        }


        /// <summary>
        /// Reuses the response fragment that is already shown instead of pushing a new one.
        /// Detaching and then re-attaching inside one transaction destroys and rebuilds the
        /// fragment's view, so it renders again from the new pgResponse. Any other fragment type is
        /// ignored.
        /// </summary>
        public void RefreshTransactionScreen(Android.Support.V4.App.Fragment fragment, TransactionResponseEntity entity)
        {
            if (GameApplication.Current.CashierActivity == null) return;

            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "GoToTransactionResponse", "Going to transaction response screen", LogTag);
            if (fragment is TransactionResponseFragment)
            {
                (fragment as TransactionResponseFragment).pgResponse = entity;
                FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
                ft.Detach(fragment);
                ft.Attach(fragment);
                ft.Commit();
            }

        }

        /// <summary>
        /// "Cashier" is the title tag that setdeeplinktab gives the root account page. When that
        /// root exists, any SELFIE and KYC screens above it are removed with their back-stack
        /// entries, and DismissFragment pops one more entry and marks BANKING_HOME as current.
        /// Without a root, the user goes back to the lobby.
        /// </summary>
        public void GoToBack()
        {
            Android.Support.V4.App.Fragment homefragment = SupportFragmentManager.FindFragmentByTag("Cashier");
            if (homefragment != null)
            {
                Android.Support.V4.App.Fragment preselfie = SupportFragmentManager.FindFragmentByTag(CashierActivity.BankingState.SELFIE.ToString());
                if (preselfie != null)
                {
                    SupportFragmentManager.BeginTransaction().Remove(preselfie).Commit();
                    if (SupportFragmentManager.BackStackEntryCount > 0)
                        SupportFragmentManager.PopBackStack();
                }

                Android.Support.V4.App.Fragment preKyc = SupportFragmentManager.FindFragmentByTag(CashierActivity.BankingState.KYC.ToString());
                if (preKyc != null)
                {
                    SupportFragmentManager.BeginTransaction().Remove(preKyc).Commit();
                    if (SupportFragmentManager.BackStackEntryCount > 0)
                        SupportFragmentManager.PopBackStack();
                }

                DismissFragment(CashierActivity.BankingState.BANKING_HOME);
            }
            else
            {
                GoToLobby();
            }

        }

        /// <summary>
        /// The home fragment is looked up before posting to the UI thread, and the posted code uses
        /// that captured result. The thresholds differ because setdeeplinktab puts the "Cashier"
        /// root in place without a back-stack entry, while other first screens are committed with
        /// one. Popping that only entry would leave an empty container, so the lobby is opened
        /// instead.
        /// </summary>
        public void onBackPress()
        {
            Android.Support.V4.App.Fragment homefragment = SupportFragmentManager.FindFragmentByTag("Cashier");

            RunOnUiThread(() =>
            {
                try
                {
                    if (homefragment != null)
                    {
                        if (SupportFragmentManager.BackStackEntryCount > 0)
                        {
                            // "Add#Cash" matches the "Add#Cash " tag that goWebView uses for the
                            // deposit page. PopBackStack(1, 0) pops back to the back-stack entry
                            // whose id is 1 and keeps that entry. The pop that follows then
                            // removes one more.
                            foreach (var item in SupportFragmentManager.Fragments)
                            {
                                if (item.Tag.Contains("Add#Cash"))
                                {
                                    SupportFragmentManager.PopBackStack(1, 0);
                                }
                            }
                            SupportFragmentManager.PopBackStack();
                            ImmersiveMode();
                        }
                        else
                        {
                            // With an empty back stack and the root as the only fragment, there is
                            // nowhere left to go back to, so the user leaves for the lobby. With
                            // more fragments and no back-stack entries, nothing happens.
                            int count = SupportFragmentManager.Fragments.Count;
                            if (count == 1)
                            {
                                GoToLobby();
                            }
                        }
                    }
                    else
                    {
                        if (SupportFragmentManager.BackStackEntryCount > 1)
                        {
                            foreach (var item in SupportFragmentManager.Fragments)
                            {
                                if (item.Tag.Contains("Add#Cash"))
                                {
                                    SupportFragmentManager.PopBackStack(1, 0);
                                }
                            }
                            SupportFragmentManager.PopBackStack();
                        }
                        else
                        {
                            GoToLobby();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "onBackPress");
                }
            });
        }

        /// <summary>
        /// Tears down cashier state before leaving. The shared CashierModel and its buy-chip and
        /// payment models are set to null, and the global activity reference is cleared, so later
        /// GoTo calls become no-ops. MainActivity is then started and this activity finished. When
        /// isBroadcast is true, a deep-link broadcast sends MainActivity to moveToScreen, which
        /// defaults to "contactus".
        /// </summary>
        public void GoToLobby(bool isBroadcast = false, String moveToScreen = "contactus")
        {
            RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.CASHIER, "GoToLobby", "Going back to lobby", LogTag);
                    if (GlobalApp.Current.CashierModel != null)
                    {
                        GlobalApp.Current.CashierModel.currentBuyChipModel = null;
                        GlobalApp.Current.CashierModel.currentPaymentModel = null;
                        GlobalApp.Current.CashierModel = null;
                    }
                    GameApplication.Current.CashierActivity = null;
                    StartActivity(typeof(MainActivity));
                    Finish();
                    if (isBroadcast)
                    {
                        ClsCallToAction.SendDeeplinkingBroadcast("", "", "", "", "tabclick", "", "", moveToScreen, "", "", 500);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "GoToLobby");
                }
            });
        }

        /// <summary>
        /// Pops at most one back-stack entry and records bankingState as the current section. With
        /// an empty back stack only the section changes. A null CashierModel, for example after
        /// GoToLobby, throws here and is logged under the buy-chips tag.
        /// </summary>
        public void DismissFragment(BankingState bankingState)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (SupportFragmentManager.BackStackEntryCount > 0)
                        SupportFragmentManager.PopBackStack();
                    GlobalApp.Current.CashierModel.bankingCurrentSection = bankingState;
                    ImmersiveMode();
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, e, "DismissFragment");
                }
            });
        }
        /// <summary>
        /// Matches the exact, case-sensitive profile names listed below. These open the native
        /// profile screen with Replace and no back-stack entry, so it becomes the root. Every other
        /// value, including null or empty, goes to setdeeplinktab. Example: "kyc" opens
        /// MyAccountProfile, while "KYC" goes on to goToBankingScreen as "kyc", which matches no
        /// case there.
        /// </summary>
        public void ReplaceFragments(String currentTab = "", bool isdeeplink = false)
        {
            try
            {
                if (!string.IsNullOrEmpty(currentTab))
                {
                    string[] myProfileCaseArr = new string[] { "myprofile", "redeem_method", "bank", "profile_pan", "profile_kyc", "profile_selfie","personaldetails", "kyc","docverify" };
                    if (myProfileCaseArr.Contains(currentTab))
                    {
                        FrameLayout fragmentContainer = (FrameLayout)FindViewById(Resource.Id.flcashContainer);
                        FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
                        ft.Replace(Resource.Id.flcashContainer, MyAccountProfile.newInstance(), BankingState.MY_PROFILE.ToString());
                        ft.SetTransition((int)FragmentTransit.FragmentFade);
                        ft.Commit();
                        return;
                    }
                }
                setdeeplinktab(currentTab, isdeeplink);
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, e, "ReplaceFragments");
            }
        }

        /// <summary>
        /// A non-empty tab other than "mystats" is lowercased and passed to goToBankingScreen. The
        /// comparison with "mystats" is case-sensitive. "mystats" and empty tabs both replace the
        /// container with a BankingFragment whose page title is also its tag. For an empty tab that
        /// tag is "Cashier", the root that GoToBack and onBackPress look for.
        /// </summary>
        public void setdeeplinktab(String tab = "", bool isdeeplink = false)
        {
            try
            {
                if (!string.IsNullOrEmpty(tab) && !tab.Equals("mystats"))
                {
                    goToBankingScreen(tab.ToLower(), null, isdeeplink);
                }
                else
                {
                    var url = string.Empty;
                    var title = string.Empty;
                    if (!string.IsNullOrEmpty(tab) && tab.Equals("mystats"))
                    {
                        title = "My Stats";
                        // Cashier URLs all have the form WebPageUrl + cashierUrl + path, followed
                        // by the session token, application key, device id and version as the
                        // token, buy, did and _v query parameters.
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl + "/mystats?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                    }
                    else if (string.IsNullOrEmpty(tab))
                    {
                        title = "Cashier";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl + "/account?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                    }
                    FrameLayout fragmentContainer = (FrameLayout)FindViewById(Resource.Id.flcashContainer);
                    FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
                    Android.Support.V4.App.Fragment temp = BankingFragment.newInstance(url, title, string.Empty);
                    ft.Replace(Resource.Id.flcashContainer, temp, title);
                    ft.SetTransition((int)FragmentTransit.FragmentFade);
                    ft.Commit();
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, e, "setdeeplinktab");
            }
        }

        /// <summary>
        /// When isDisasterPopUpVisibile is true, msg is shown in a message banner that has no
        /// button. When it is false, any banner is cleared and hidden. The null check covers the
        /// case where OnCreate returned before FindControls ran.
        /// </summary>
        public void ShowOrHide_DisasterRecoveryPopup(string msg, bool isDisasterPopUpVisibile)
        {
            RunOnUiThread(() =>
            {
                if (isDisasterPopUpVisibile)
                {
                    ShowNetworkAlertBox(String.Empty, msg, "msg");
                }
                else
                {
                    if (ReconnectionHolderTop != null)
                    {
                        ReconnectionHolderTop.RemoveAllViews();
                        ReconnectionHolderTop.Visibility = ViewStates.Gone;
                    }
                }
            });
        }

        /// <summary>
        /// Clears cached upload data and closes any open file picker, so a document flow does not
        /// continue across the reconnect. The current fragment is told of the retry only if it is
        /// one of the five types checked below. Other fragments, such as the UPI and response
        /// pages, get only the "Reconnecting" banner.
        /// </summary>
        public void OnConnectionRetry()
        {
            RunOnUiThread(() =>
            {
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnConnectionRetry", "Show reconnecting popup", LogTag);
                //Destory payment related activity.
                Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
                GlobalApp.Current.UploadDocEntity = null;//Flushing old data.
                if (GameApplication.Current.FileExplorerActivity != null)
                {
                    GameApplication.Current.FileExplorerActivity.Finish();
                }

                if (currentFragment != null && currentFragment is BankingFragment)
                {
                    (currentFragment as BankingFragment).OnConnectionRetry();
                }
                else if (currentFragment != null && currentFragment is BuyChipsFragment)
                {
                    (currentFragment as BuyChipsFragment).OnConnectionRetry();
                }
                else if (currentFragment != null && currentFragment is PaymentMethodFragment)
                {
                    (currentFragment as PaymentMethodFragment).OnConnectionRetry();
                }
                else if (currentFragment != null && currentFragment is TransactionFragment)
                {
                    (currentFragment as TransactionFragment).OnConnectionRetry();
                }
                else if (currentFragment != null && currentFragment is TransactionPayuFragment)
                {
                    (currentFragment as TransactionPayuFragment).OnConnectionRetry();
                }

                // The "msg" layout has no button, so this banner stays until OnConnectionResume
                // replaces it with the "ok" banner or ShowOrHide_DisasterRecoveryPopup(false)
                // clears it.
                ShowNetworkAlertBox("Connection", "Reconnecting", "msg");
            });
        }

        public void OnConnectionResume()
        {
            RunOnUiThread(() =>
            {
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnConnectionResume", "Show connection resume popup", LogTag);
                ShowNetworkAlertBox("Connection", "Successfully connected to the server.", "ok");
            });
        }

        /// <summary>
        /// Completes the hand-off begun in MyAccountnewJsInterface.cashierResponse. A payment
        /// response that arrived while instance state was being saved was stored instead of being
        /// processed. It is replayed here once the activity is usable again, and the stored copy is
        /// cleared first so it cannot be processed twice.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            GlobalApp.Current.IsAppInBackground = false;
            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "onresume", "deeplink", LogTag);
            if (GlobalApp.Current.isSavedInstanceCalled && !string.IsNullOrEmpty(GlobalApp.Current.pgReponse))
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, "ProcessWebCallback", "Payment process from savedInstanceCalled callback:" + GlobalApp.Current.pgReponse, LogTag);
                GlobalApp.Current.isSavedInstanceCalled = false;
                var response = GlobalApp.Current.pgReponse;
                GlobalApp.Current.pgReponse = string.Empty;
                ProcessWebCallback(response);
            }
            // The saved-state flag is reset even when there was no stored response, so later
            // bridge callbacks are processed immediately instead of being held back.
            GlobalApp.Current.isSavedInstanceCalled = false;
        }



        /// <summary>
        /// Builds a banner from one of three layouts and puts it in the shared holder, replacing
        /// whatever banner was there. "ok" has a dismiss button that can re-check a transaction,
        /// "msg" has no button, and "camera" has OK and Cancel. Every caller in this class passes
        /// one of these three types. All views are touched inside RunOnUiThread, so callers on
        /// background threads can use it.
        /// </summary>
        private void ShowNetworkAlertBox(string title, string message, string alertType)
        {
            RunOnUiThread(() =>
            {
                LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                View addView = null;
                switch (alertType)
                {
                    case "ok":
                        addView = LayoutInflater.Inflate(Resource.Layout.NetworkOkLayout, null);
                        TextView imgButtonOK = addView.FindViewById<TextView>(Resource.Id.imgNetworkAlertButtonOk);
                        imgButtonOK.Click += imgNetworkAlertButtonOK_Click;
                        imgButtonOK.SetTypeface(typefacePaddington, Android.Graphics.TypefaceStyle.Bold);
                        break;
                    case "msg":
                        addView = LayoutInflater.Inflate(Resource.Layout.NetworkMsgLayout, null);
                        break;
                    case "camera":
                        addView = LayoutInflater.Inflate(Resource.Layout.NetworkCameraPermissionLayout, null);
                        TextView imgCameraAlertButtonOK = addView.FindViewById<TextView>(Resource.Id.imgCamerAlertButtonOk);
                        TextView imgCameraAlertButtonCancel = addView.FindViewById<TextView>(Resource.Id.imgCamerAlertButtonCancel);
                        imgCameraAlertButtonCancel.Visibility = ViewStates.Visible;
                        imgCameraAlertButtonOK.Click += ImgCameraAlertButtonOK_Click;
                        imgCameraAlertButtonCancel.Click += ImgCameraAlertButtonCancel_Click; ;
                        imgCameraAlertButtonOK.SetTypeface(typefacePaddington, Android.Graphics.TypefaceStyle.Bold);
                        imgCameraAlertButtonCancel.SetTypeface(typefacePaddington, Android.Graphics.TypefaceStyle.Bold);
                        // After a permanent denial a new request would not show the system prompt,
                        // so only Cancel is left next to the settings instructions.
                        if (!afterClickPermissionRat)
                            imgCameraAlertButtonOK.Visibility = ViewStates.Gone;
                        break;
                }

                addView.LayoutParameters = param;
                TextView txtMessage = addView.FindViewById<TextView>(Resource.Id.txtmsg);
                txtMessage.Text = message;
                txtMessage.SetTypeface(typefaceAvanti, Android.Graphics.TypefaceStyle.Bold);
                // The holder keeps only the newest banner. A "Reconnecting" message shown while a
                // camera notice is up removes the camera notice and its buttons.
                ReconnectionHolderTop.RemoveAllViews();
                ReconnectionHolderTop.AddView(addView);
                ReconnectionHolderTop.Visibility = ViewStates.Visible;

            });
        }

        /// <summary>
        /// Hides the banner first. Then it asks for the camera again only while Android still
        /// allows a prompt. onCameraAllowCallback is kept, so a later grant still runs the pending
        /// camera action.
        /// </summary>
        private void ImgCameraAlertButtonOK_Click(object sender, EventArgs e)
        {
            if (ReconnectionHolderTop != null)
            {
                ReconnectionHolderTop.RemoveAllViews();
                ReconnectionHolderTop.Visibility = ViewStates.Gone;
            }
            if (afterClickPermissionRat)
            {
                RequestCameraPermission();
            }
        }
        /// <summary>
        /// Clearing the callback means a later grant, for example from a prompt started elsewhere,
        /// does not resume the camera action that was cancelled.
        /// </summary>
        private void ImgCameraAlertButtonCancel_Click(object sender, EventArgs e)
        {
            onCameraAllowCallback = null;
            if (ReconnectionHolderTop != null)
            {
                ReconnectionHolderTop.RemoveAllViews();
                ReconnectionHolderTop.Visibility = ViewStates.Gone;
            }
        }


        /// <summary>
        /// Dismisses the reconnect-success banner. If the transaction page is on top and a buy-chip
        /// model is stored, it re-checks that payment using the stored txnId, so a payment
        /// interrupted by the reconnect gets its status fetched again.
        /// </summary>
        private void imgNetworkAlertButtonOK_Click(object sender, EventArgs e)
        {
            if (ReconnectionHolderTop != null)
            {
                ReconnectionHolderTop.RemoveAllViews();
                ReconnectionHolderTop.Visibility = ViewStates.Gone;
            }
            try
            {
                Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
                if (currentFragment != null && currentFragment is TransactionFragment && GlobalApp.Current.CashierModel.currentBuyChipModel != null)
                {
                    TransactionFragment fm = (TransactionFragment)currentFragment;
                    fm.CheckTransactionStatus(GlobalApp.Current.CashierModel.currentBuyChipModel?.data?.txnId.ToString());
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "imgNetworkAlertButtonOK_Click");
            }
        }

        /// <summary>
        /// Handles a forced disconnect. The source is recorded as the cashier activity so the lobby
        /// can react to it, global data is cleared, and GoToLobby then closes this activity.
        /// </summary>
        public void OnUserDisconnect()
        {
            RunOnUiThread(() =>
            {
                LogManager.WriteToFile(LogManager.LogTags.USER_DISCONNECT, "OnUserDisconnect", "User forcefully disconnect.", LogTag);
                GlobalApp.Current.userDisconnect = UserDisconnect.FROM_CASHIER_ACTIVITY;
                Utility.ClearGlobalData();
                LogManager.WriteToFile(LogManager.LogTags.USER_DISCONNECT, "OnUserDisconnect", "Destory cashier and go to lobby", LogTag);
                GlobalApp.Current.SetScreenName("lobbylogout");

                GoToLobby();
            });
        }

        /// <summary>
        /// Follows the same path as OnUserDisconnect, but records the event as a reconnection
        /// failure from the cashier.
        /// </summary>
        public void OnReconnectionFailure()
        {
            RunOnUiThread(() =>
            {
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnReconnectionFailure", "Reconnection attempt failed.", LogTag);
                GlobalApp.Current.ReconnectionFailed = ReconnectionFailure.FROM_CASHIER_ACTIVITY;
                Utility.ClearGlobalData();
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnReconnectionFailure", "Destory cashier and go to lobby", LogTag);
                GlobalApp.Current.SetScreenName("lobbylogout");

                GoToLobby();

            });
        }

        /// <summary>
        /// Handles the result of an external app launched for a UPI payment. The status is the text
        /// between "&amp;Status=" and "&amp;txnRef=" in the "response" extra. For example,
        /// "txnId=1&amp;Status=SUCCESS&amp;txnRef=9" yields "SUCCESS", which sets
        /// isTransactionDone. Every other outcome sets isTransactionCancelled: "FAILURE", any other
        /// status, a missing response, null data or a result that is not Ok.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            try
            {
                if ((int)resultCode == (int)Result.Ok)
                {
                    if (data != null)
                    {
                        var response = data.GetStringExtra("response");
                        var payTMStatus = "failure";
                        if (!String.IsNullOrEmpty(response))
                        {
                            // A response without the "&Status=" marker has only one part after the
                            // split, so index 1 throws. The catch logs it, and neither flag is
                            // set.
                            payTMStatus = response.Split("&Status=")[1].Split("&txnRef=")[0];
                        }

                        if (payTMStatus.ToLower().Contains("success"))
                        {
                            GlobalApp.Current.CashierModel.payuS2SUPI.isTransactionDone = true;
                        }
                        else if (payTMStatus.ToLower().Equals("failure"))
                        {
                            GlobalApp.Current.CashierModel.payuS2SUPI.isTransactionCancelled = true;
                        }
                        else
                        {
                            GlobalApp.Current.CashierModel.payuS2SUPI.isTransactionCancelled = true;
                        }
                    }
                    else
                    {
                        GlobalApp.Current.CashierModel.payuS2SUPI.isTransactionCancelled = true;
                    }
                }
                else
                {
                    GlobalApp.Current.CashierModel.payuS2SUPI.isTransactionCancelled = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "OnActivityResult");
            }
        }

        /// <summary>
        /// The next six methods let other parts of the app check which payment page is on top of
        /// the container and ask it to re-check a transaction. Each one looks at FindFragmentById,
        /// so only the fragment currently in the container counts.
        /// </summary>
        public bool IsUpiPayment()
        {
            Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
            if (currentFragment != null && currentFragment is TransactionPauUpiIntentFragment)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A TransactionResponseFragment on top only counts as pending when
        /// GlobalApp.Current.isTransactionPending is also set.
        /// </summary>
        public bool IsPendingPayment()
        {
            Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
            if (currentFragment != null && currentFragment is TransactionResponseFragment && GlobalApp.Current.isTransactionPending)
            {
                return true;
            }
            return false;
        }

        public void ProcessPendingPayment(string txnId)
        {
            Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
            if (currentFragment != null && currentFragment is TransactionResponseFragment)
            {
                TransactionResponseFragment fm = (TransactionResponseFragment)currentFragment;
                fm.CheckTransactionStatus(txnId);
            }
        }
        public void ProcessUpiPayment(string txnId)
        {
            Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
            if (currentFragment != null && currentFragment is TransactionPauUpiIntentFragment)
            {
                TransactionPauUpiIntentFragment fm = (TransactionPauUpiIntentFragment)currentFragment;
                fm.CheckTransactionStatus(txnId);
            }
        }
        public bool IsWebViewPayment()
        {
            Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
            if (currentFragment != null && currentFragment is TransactionFragment)
            {
                return true;
            }
            return false;
        }

        public void ProcessWebViewPayment(string txnId)
        {
            Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
            if (currentFragment != null && currentFragment is TransactionFragment)
            {
                TransactionFragment fm = (TransactionFragment)currentFragment;
                fm.CheckTransactionStatus(txnId);
            }
        }

        /// <summary>
        /// Exposed to the banking web pages as a JavaScript interface. Pages call cashierResponse
        /// with a "verb&amp;payload" string, and the bridge passes that string to the owning
        /// CashierActivity. The context passed in must be that CashierActivity, because the
        /// callback casts it.
        /// </summary>
        public class MyAccountnewJsInterface : Object
        {
            readonly Context context;
            private WebView _webView;
            private Action afterDeeplinkingCallback;

            /// <summary>
            /// Xamarin needs a handle constructor like the one below to wrap a Java-side instance.
            /// These constructors are not callable from JavaScript, since the attribute only
            /// exposes annotated methods.
            /// </summary>
            [JavascriptInterface]
            public MyAccountnewJsInterface(Context con, WebView webView = null, Action callback = null)
            {
                context = con;
                _webView = webView;
                afterDeeplinkingCallback = callback;
            }

            [JavascriptInterface]
            public MyAccountnewJsInterface(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

            /// <summary>
            /// WebView calls this on its own background thread. The string is processed on the UI
            /// thread. If instance state is being saved it is stored in pgReponse instead, and
            /// OnResume replays it. Only the most recent stored response is kept.
            /// </summary>
            [JavascriptInterface]
            [Java.Interop.Export("cashierResponse")]
            public void cashierResponse(string action)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, "MyAccountnewJsInterface", "cashierResponse called:" + action, LogTag);
                if (GlobalApp.Current.isSavedInstanceCalled)
                {
                    GlobalApp.Current.pgReponse = action;
                }
                else
                {
                    ((CashierActivity)context).RunOnUiThread(() => ((CashierActivity)context).ProcessWebCallback(action));
                }
                
            }   
        }

        /// <summary>
        /// Treats the last entry in SupportFragmentManager.Fragments as the visible screen and
        /// hides it. The profile screen is then added on top with a back-stack entry, so a pop
        /// returns to the hidden screen.
        /// </summary>
        public void goToProfile()
        {
            if (GameApplication.Current.CashierActivity == null) return;
            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "GoToProfile", "Going to my profile screen", LogTag);
            Android.Support.V4.App.Fragment prevFragment = null;
            int count = SupportFragmentManager.Fragments.Count;
            if (count > 0)
            {
                prevFragment = SupportFragmentManager.Fragments[count - 1];
            }
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            ft.AddToBackStack(null);
            if (prevFragment != null)
                ft.Hide(prevFragment);
            ft.Add(Resource.Id.flcashContainer, MyAccountProfile.newInstance(), BankingState.MY_PROFILE.ToString());
            ft.SetTransition((int)FragmentTransit.FragmentFade);
            ft.Commit();
        }

        /// <summary>
        /// Opens a section of the native profile screen. If another screen is visible, the profile
        /// is pushed first and the action waits 500 ms, because the commit runs asynchronously and
        /// the new fragment would not yet be found in the container. With profile already on top,
        /// or an empty container, the action runs at once. With an empty container the action finds
        /// no profile and does nothing.
        /// </summary>
        public void goToProfileScreen(string screen)
        {
            Android.Support.V4.App.Fragment visibleFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
            var millisecond = 0;
            if (visibleFragment != null && !(visibleFragment is MyAccountProfile))
            {
                millisecond = 500;
                goToProfile();
            }

            Action betAction = delegate ()
            {
                 Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
                 // The names are case-sensitive and come from ProcessWebCallback. "kyc" and
                 // "profile_pan" open document verification with a null tag. "profile_kyc" and
                 // "profile_selfie" pass their own name as the sender, and "personalDetails" is
                 // matched with that capitalisation. Unknown names do nothing.
                 switch (screen)
                 {
                    case "kyc":
                    case "profile_pan":
                        if (currentFragment != null && currentFragment is MyAccountProfile)
                        {
                            RunOnUiThread(() =>
                            {
                                (currentFragment as MyAccountProfile).TxtDocumentVerification_Click(null, null);
                            });
                        }
                        break;
                    case "profile_kyc":
                        if (currentFragment != null && currentFragment is MyAccountProfile)
                        {
                            RunOnUiThread(() =>
                            {
                                (currentFragment as MyAccountProfile).TxtDocumentVerification_Click("profile_kyc", null);
                            });
                        }
                        break;
                    case "profile_selfie":
                        if (currentFragment != null && currentFragment is MyAccountProfile)
                        {
                            RunOnUiThread(() =>
                            {
                                (currentFragment as MyAccountProfile).TxtDocumentVerification_Click("profile_selfie", null);
                            });
                        }
                        break;
                    case "bank":
                        if (currentFragment != null && currentFragment is MyAccountProfile)
                        {
                            RunOnUiThread(() =>
                            {
                                (currentFragment as MyAccountProfile).TxtWithdrawMethod_Click(null, null);
                            });
                        }
                        break;
                    case "personalDetails":
                        if (currentFragment != null && currentFragment is MyAccountProfile)
                        {
                            RunOnUiThread(() =>
                            {
                                (currentFragment as MyAccountProfile).TxtPersonalDetails_Click(null, null);
                            });
                        }
                        break;
                    case "profile_mystats":
                        if (currentFragment != null && currentFragment is MyAccountProfile)
                        {
                            RunOnUiThread(() =>
                            {
                                (currentFragment as MyAccountProfile).LoadMyStatsWebView();
                            });
                        }
                        break;
                }
            };
            if (millisecond > 0)
            {
                // The Handler is created on the calling thread's looper, so the delayed action
                // runs on that thread. It still posts each profile call through RunOnUiThread.
                Android.OS.Handler myHandler = new Android.OS.Handler();
                myHandler.PostDelayed(betAction, millisecond);
            }
            else
            {
                betAction?.Invoke();
            }

        }

        /// <summary>
        /// Assumes the top fragment is a BankingFragment and asks it to fetch billing information
        /// for the add-cash flow. With any other fragment type the cast throws, and the catch logs
        /// it.
        /// </summary>
        public void SetAddcashScreen()
        {
            Android.Support.V4.App.Fragment currentFragment = SupportFragmentManager.FindFragmentById(Resource.Id.flcashContainer);
            if (currentFragment != null)
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                        ((BankingFragment)currentFragment).GetBillingInfo();
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "SetAddcashScreen");
                    }
                });
            }
        }

        /// <summary>
        /// Turns a lowercase screen name into a title and URL and pushes a web page through
        /// goWebView. The title becomes the fragment tag, which lets updateFragmentByTag and
        /// setBonusCodeAmount find these pages later, for example "Add Cash". Some names only flag
        /// existing pages or pop the stack. Unknown names do nothing. The last fragment in the
        /// manager's list is treated as the screen to hide.
        /// </summary>
        public void goToBankingScreen(string newScreenName, string txnid = null, bool isdeeplink = false,string bonusCode="",string bonusAmount="",string juspayurl = "")
        {
            Android.Support.V4.App.Fragment prevFragment = null;
            try
            {
                int count = SupportFragmentManager.Fragments.Count;
                if (count > 0)
                {
                    prevFragment = SupportFragmentManager.Fragments[count - 1];
                }
                var url = string.Empty;
                var title = string.Empty;
                var deeplinkingCashierData = string.Empty;
                switch (newScreenName)
                {
                    // Unlike the other pages, add-money adds the appFlyerId and source query
                    // parameters, both empty when unknown. It also passes deep-link bonus JSON
                    // from the global deep-link amount and bonus. For example, with the amount set
                    // to 500 and the bonus "X", the data is {"amount":"500","bonusCode":"X"} when
                    // those globals are strings.
                    case "add-money":
                        string appsflyerId = string.Empty;
                        String id = Constant.getAppsflyerId();
                        if (!String.IsNullOrEmpty(id))
                        {
                            appsflyerId = id;
                        }

                        string source = string.Empty;
                        if (!string.IsNullOrEmpty(GlobalApp.Current.MediaSource))
                        {
                            source = GlobalApp.Current.MediaSource;
                        }

                        var deeplinkBonusData = JsonConvert.SerializeObject(new { amount = GlobalApp.Current.deeplinkingCashierAmount, bonusCode = GlobalApp.Current.deeplinkingCashierBonus });

                        title = "Add Cash";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl + "/add-money?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&appFlyerId=" + appsflyerId + "&source=" + source + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink, deeplinkBonusData);
                        break;
                    case "openaddmoneytnc":
                        title = "Term and Conditions";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl + "/add-money/tnc?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    // The promo page gets the bonusCode and bonusAmount passed by the caller, not
                    // the global deep-link values, so the page can show the promo already chosen
                    // in the web flow.
                    case "openpromocode":
                        
                        deeplinkBonusData = JsonConvert.SerializeObject(new { amount = bonusAmount, bonusCode = bonusCode });
                        title = "Promo Codes/Offers";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl + "/add-money/promocode?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink, deeplinkBonusData);
                        break;
                    case "withdraw":
                    case "redeem":
                        title = "Withdraw";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl+ "/withdraw?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    case "openwithdrawpolicy":
                        title = "Withdrawal Policy";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl + "/withdraw/policy?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    case "openredeemtnc":
                        title = "TDS Policy";
                        // This page is built from WebPageUrl alone, without cashierUrl or any
                        // session parameters.
                        url = GlobalApp.Current.WebPageUrl + @"raf-contest?path=faq/tds";
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    case "scratchcard":
                    case "scratch-card":
                        title = "Scratch Card";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl+ "/account/scratch-card?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    case "releaseunit":
                        title = "Release Unit";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl+ "/account/releaseUnit?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    case "bonushistory":
                    case "bonus":
                        title = "Transaction History";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl+ "/account/history/bonus?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    case "ledger":
                    case "ledgerhistory":
                        title = "Transaction History";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl+ "/account/history/ledger?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    case "history":
                    case "tds":
                    case "purchase":
                    case "openwithdrawhistory":
                        title = "Transaction History";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl+ "/account/history/withdrawHistory?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    case "myticketsmtt":
                    case "mytickets":
                        title = "My Tickets";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl+ "/account/mytickets?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    case "holdamount":
                        title = "Deposit Amount Withheld";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl+ "/withdraw/holdamount?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    // Without a transaction id there is nothing to show, and the method returns
                    // before any fragment changes. Otherwise the root "Cashier" and "Add Cash"
                    // pages are flagged for refresh, so OnBackStackChanged redraws them with the
                    // new balance when the user pops back to them.
                    case "transactionurl":
                        if (string.IsNullOrEmpty(txnid))
                        {
                            return;
                        }
                        updateFragmentByTag("Cashier");
                        updateFragmentByTag("Add Cash");
                        title = "Deposit Status";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl + "/add-money/payment-complete/"+txnid+"?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    case "open_account":
                    case "account":
                        title = "Cashier";
                        url = GlobalApp.Current.WebPageUrl + GlobalApp.Current.cashierUrl+ "/account?token=" + GlobalApp.Current.NodeSessionId + "&buy=" + GlobalApp.Current.CommonApplicationKey + "&did=" + GlobalApp.Current.DeviceId + "&_v=" + GlobalApp.Current.ngAccVersion;
                        goWebView(prevFragment, title, url, isdeeplink);
                        break;
                    // Pushes no page. It only flags the root account page so that it redraws when
                    // it next becomes the top fragment.
                    case "reedemsucess":
                        updateFragmentByTag("Cashier");
                        break;
                    // Copies the chosen promo into the "Add Cash" page, flags it for refresh and
                    // pops the promo page. The pop leads OnBackStackChanged to redraw the add-cash
                    // page with the bonus.
                    case "applyedpromo":
                        setBonusCodeAmount("Add Cash",bonusCode,bonusAmount);
                        break;
                    // Opens the URL sent by the web page under the tag "Add#Cash ", with a
                    // trailing space. onBackPress looks for "Add#Cash" in the tags of all
                    // fragments.
                    case "depositenow":
                        goWebView(prevFragment, "Add#Cash ", juspayurl, isdeeplink);
                        break;
                }
               
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, e, "goToBankingScreen");
            }
        }

        /// <summary>
        /// Every web page gets a back-stack entry. For a deep link, Replace removes all fragments
        /// in the container (a pop brings them back), so the deep-linked page starts alone.
        /// Otherwise Add stacks the page above the hidden previous one. deeplinkData is passed to
        /// the new BankingFragment unchanged.
        /// </summary>
        private void goWebView(Android.Support.V4.App.Fragment fragment, string title, string url, bool isdeeplink,string deeplinkData = "")
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, "goWebView", "Adding new webview title:" + title, LogTag);
                FrameLayout fragmentContainer = (FrameLayout)FindViewById(Resource.Id.flcashContainer);
                FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
                if (fragment != null)
                    ft.Hide(fragment);
                ft.AddToBackStack(null);
                Android.Support.V4.App.Fragment temp = BankingFragment.newInstance(url, title, deeplinkData);
                if (isdeeplink)
                {
                    ft.Replace(Resource.Id.flcashContainer, temp, title);
                }
                else
                {
                    ft.Add(Resource.Id.flcashContainer, temp, title);
                }
                ft.SetTransition((int)FragmentTransit.FragmentFade);
                ft.Commit();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, e, "goWebViewcashier");
            }
        }

        /// <summary>
        /// Queues the CSV download with the system DownloadManager, so it continues after this
        /// screen closes. Empty fileType gives the prefix "report_". For example, "purchase" gives
        /// "purchase_" followed by the 17-digit server timestamp and ".csv". The second
        /// SetNotificationVisibility call replaces the first, so the notification stays visible
        /// after completion. An empty URL does nothing.
        /// </summary>
        public void DownloadFile(string fileType, string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                        var fileName = string.IsNullOrEmpty(fileType) ? "report_" : fileType + "_";
                        fileName += GlobalApp.Current.ServerDateTime.ToString("yyyyMMddHHmmssfff")+".csv";

                        Android.App.DownloadManager dm = (Android.App.DownloadManager)GetSystemService(Context.DownloadService);
                        Android.App.DownloadManager.Request request = new Android.App.DownloadManager.Request(Android.Net.Uri.Parse(url));
                        request.SetDescription("Downloading");
                        request.SetNotificationVisibility(Android.App.DownloadVisibility.Visible);
                        request.SetNotificationVisibility(Android.App.DownloadVisibility.VisibleNotifyCompleted);
                        request.SetDestinationInExternalFilesDir(this, GetFilePath(), fileName);
                        dm.Enqueue(request);
                        
                    }
                    catch (Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.CASHIER, e, "DownloadFile");
                    }
                });
            }
        }

        /// <summary>
        /// Returns the shared external storage root when StorageHelper reports it writable, and
        /// otherwise the app's private files directory path. If StorageHelper throws, an empty
        /// string is returned. DownloadFile passes the result as the directory argument of
        /// SetDestinationInExternalFilesDir.
        /// </summary>
        private string GetFilePath()
        {
            string fileURI = "";
            try
            {
                if (StorageHelper.isExternalStorageAvailableAndWriteable())
                {
                    fileURI = Android.OS.Environment.ExternalStorageDirectory.Path + "/";
                }
                else
                {
                    fileURI = "/data/data/" + PackageName + "/files/";
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, e, "GetFilePath");
            }
            return fileURI;
        }

        /// <summary>
        /// Flags a web page to reload the next time it is on top. The reload happens in
        /// OnBackStackChanged, not here. A missing tag, or a fragment that is not a
        /// BankingFragment, is ignored.
        /// </summary>
        private void updateFragmentByTag(string tag)
        {
            try
            {
                Android.Support.V4.App.Fragment prevfragment = SupportFragmentManager.FindFragmentByTag(tag);
                if (prevfragment != null && prevfragment is BankingFragment)
                {
                    (prevfragment as BankingFragment).isRefreshNeed = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "updateFragmentByTag");
            }
        }
        /// <summary>
        /// The pop runs whether or not the tagged page was found, so applying a promo always closes
        /// the current page.
        /// </summary>
        private void setBonusCodeAmount(string tag,string bonusCode,string bonusAmount)
        {
            try
            {
                Android.Support.V4.App.Fragment prevfragment = SupportFragmentManager.FindFragmentByTag(tag);
                if (prevfragment != null && prevfragment is BankingFragment)
                {
                    (prevfragment as BankingFragment).bonusCode = bonusCode;
                    (prevfragment as BankingFragment).bonusAmount = bonusAmount;
                    (prevfragment as BankingFragment).isRefreshNeed = true;
                }
                SupportFragmentManager.PopBackStack();
                ImmersiveMode();

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "setBonusCodeAmount");
            }
        }

        /// <summary>
        /// Runs after every back-stack push or pop once SetBackStackListerner has registered it.
        /// The last fragment in the list is taken as the screen now showing. A flagged
        /// BankingFragment redraws itself then, which makes refreshes requested by
        /// updateFragmentByTag or setBonusCodeAmount show up when the user returns to that page.
        /// </summary>
        public void OnBackStackChanged()
        {
            Android.Support.V4.App.Fragment prevFragment = null;
            int count = SupportFragmentManager.Fragments.Count;
            if (count > 0)
            {
                prevFragment = SupportFragmentManager.Fragments[count - 1];
            }

            if (prevFragment != null && prevFragment is BankingFragment && (prevFragment as BankingFragment).isRefreshNeed)
            {
                (prevFragment as BankingFragment).RedrawScreen();
            }
        }    

        /// <summary>
        /// Parses strings from the web bridge in the form "verb&amp;payload". The verb is the text
        /// before the first '&amp;', lowercased for matching. Depending on the verb, the payload is
        /// JSON, a transaction id or nothing. Example: "depositenow&amp;{\"mobUrl\":\"u\"}" gives
        /// verb "depositenow" and data equal to the JSON. With no '&amp;', IndexOf returns -1, so
        /// data is the whole string.
        /// </summary>
        public void ProcessWebCallback(string action)
        {
            LogManager.WriteToFile(LogManager.LogTags.CASHIER, "ProcessWebCallback", "process callback:" + action, LogTag);
            var actionPerformed = string.Empty;
            var csvPath = "";
            var dataObj = string.Empty;
            var bonusAmount = string.Empty;
            var bonusCode = string.Empty;
            // Splitting on every '&' means actionvars[1] holds only the payload text up to its
            // first '&'. That is why JSON payloads are read from data, which keeps everything
            // after the first '&'.
            var actionvars = action.Split('&');
            var data = action.Substring(action.IndexOf('&') + 1);//to avoid first word
            // This JSON parse runs before the try block, so a payload that mentions csvPath but is
            // not valid JSON throws to the caller.
            if(!string.IsNullOrEmpty(data) && data.Contains("csvPath"))
            {
                csvPath = (string)Newtonsoft.Json.Linq.JObject.Parse(data)["csvPath"];
            }
            try
            {
                if (!string.IsNullOrEmpty(actionvars[0]))
                {
                    actionPerformed = actionvars[0];
                }

                if (!string.IsNullOrEmpty(actionPerformed))
                {
                    switch (actionPerformed.ToLower())
                    {
                        case "openmyprofile":
                            goToProfileScreen("personalDetails");
                            break;
                        case "openpankyc":
                        case "openpanfrombank":
                            goToProfileScreen("profile_pan");
                            break;
                        case "opendockyc":
                        case "openkycfrombank":
                            goToProfileScreen("profile_kyc");
                            break;
                        case "openselfie":
                            goToProfileScreen("profile_selfie");
                            break;
                        case "openbank":
                            goToProfileScreen("bank");
                            break;
                        // Starts MainActivity and then asks the current MainActivity instance to
                        // join the tournament lobby by configId. If MainActivity is not yet
                        // registered, only the activity switch happens.
                        case "openmtt":
                            if (actionvars.Length > 1 && !String.IsNullOrEmpty(actionvars[1]))
                            {
                                MyTicketData mttTournamentData = JsonConvert.DeserializeObject<MyTicketData>(actionvars[1]);
                                if (mttTournamentData != null)
                                {
                                    int mttConfigId = mttTournamentData.configId;
                                    StartActivity(typeof(MainActivity));
                                    MainActivity ma = GameApplication.Current.MainActivity;
                                    if (ma != null)
                                        ma.JoinMTTLobby(mttConfigId);
                                }
                            }
                            break;
                        case "opensng":
                            if (actionvars.Length > 1 && !String.IsNullOrEmpty(actionvars[1]))
                            {
                                MyTicketData sngTournamentData = JsonConvert.DeserializeObject<MyTicketData>(actionvars[1]);
                                if (sngTournamentData != null)
                                {
                                    // Opens the tournament through the lobby controller as a row
                                    // click with an empty second argument, without starting
                                    // MainActivity here.
                                    int sngConfigId =Convert.ToInt32(sngTournamentData.configId);
                                    LobbyController.Current.onLobbyRowClick(sngConfigId, String.Empty);
                                }
                            }
                            break;
                        // These verbs pass straight to goToBankingScreen. The amount and bonusCode
                        // JSON fields are read only when the payload mentions either one, and a
                        // missing field becomes null. Verbs that goToBankingScreen does not
                        // handle, such as "withdraw" only as a page, still follow its switch;
                        // "history" opens the withdrawal history page.
                        case "withdraw":
                        case "bonushistory":
                        case "openwithdrawhistory":
                        case "history":
                        case "ledgerhistory":
                        case "scratch-card":
                        case "mytickets":
                        case "releaseunit":
                        case "openwithdrawpolicy":
                        case "openaddmoneytnc":
                        case "openpromocode":
                            if (!string.IsNullOrEmpty(data) &&
                                (data.Contains("amount") || data.Contains("bonusCode")))
                            {
                                var jsonObj = Newtonsoft.Json.Linq.JObject.Parse(data);
                                bonusAmount = (string) jsonObj["amount"];
                                bonusCode = (string) jsonObj["bonusCode"];
                                goToBankingScreen(actionPerformed.ToLower(), null, false, bonusCode, bonusAmount);
                            }
                            else
                            {
                                goToBankingScreen(actionPerformed.ToLower(), null, false, "", "");
                            }
                            break;
                        case "openredeemtnc":
                        case "holdamount":
                            goToBankingScreen(actionPerformed.ToLower(), null, false, "", "");
                            break;
                        // Whether add-money opens as a new web page or refreshes the billing info
                        // of the current BankingFragment depends on GlobalApp.Current.isjuspay.
                        case "add-money":
                            if(GlobalApp.Current.isjuspay)
                            {
                                goToBankingScreen(actionPerformed.ToLower(), null, false, "", "");
                            }
                            else
                            {
                                SetAddcashScreen();
                            }
                            
                            break;
                        // Without a mobUrl in the payload nothing happens. Otherwise that URL
                        // opens as the deposit page.
                        case "depositenow":
                            if (!string.IsNullOrEmpty(data) && data.Contains("mobUrl"))
                            {
                                dataObj = (string)Newtonsoft.Json.Linq.JObject.Parse(data)["mobUrl"];
                                goToBankingScreen(actionPerformed.ToLower(), null, false, "","", dataObj);
                            }
                            break;
                        case "gotolobby":
                            GoToLobby();
                            break;
                        // Here the id comes from the second split part, so "transactionurl&abc"
                        // gives "abc". A string without '&' throws on actionvars[1], and the catch
                        // below logs it. goToBankingScreen also returns without changes for an
                        // empty id.
                        case "transactionurl":
                            var txnId = null as string;
                            if (!string.IsNullOrEmpty(actionvars[1]))
                            {
                                txnId = actionvars[1];
                            }
                            goToBankingScreen(actionPerformed.ToLower(), txnId, false, "", "");
                            break;
                        case "reedemsucess":
                            goToBankingScreen("reedemsucess", null, false, "", "");
                            break;
                        case "applyedpromo":

                            if (!string.IsNullOrEmpty(data) &&
                                (data.Contains("amount") || data.Contains("bonusCode")))
                            {
                                var jsonObj = Newtonsoft.Json.Linq.JObject.Parse(data);
                                bonusAmount = (string)jsonObj["amount"];
                                bonusCode = (string)jsonObj["bonusCode"];
                                goToBankingScreen(actionPerformed.ToLower(), null, false, bonusCode, bonusAmount);
                            }
                            break;
                        // These verbs download a CSV instead of navigating. The verb becomes the
                        // file name prefix, and csvPath, parsed earlier from the payload, is the
                        // URL. An empty csvPath makes DownloadFile do nothing.
                        case "purchase":
                        case "tds":
                        case "redeem":
                        case "bonus":
                        case "transactioncsv":
                        case "bonuscsv":       
                            DownloadFile(actionPerformed, csvPath);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, ex, "cashierResponse");
            }
        }
    }
}
