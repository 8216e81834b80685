/*
 * Runs the sign-in flow that comes before the lobby. One activity swaps a chain of LoginFragments
 * (phone verification, OTP entry, sign-up details, login, account recovery and password reset)
 * into a single frame and tracks the visible one in CurrentFragment. OnCreate loads fonts, refills
 * app-wide values in GlobalApp from shared preferences, and picks the first screen based on
 * whether a login has ever succeeded. The internal navigation methods each build a new fragment,
 * give it the data it needs and pass it to ReplaceFragment or ReplaceFragmentForward.
 * LoginSuccessfullCallBack and LoginFailureCallBack handle login outcomes on the UI thread, either
 * opening MainActivity or showing an error or an account-blocking popup.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;
using MonoPoker.Fragments;
using MonoPoker.Fragments.Logins;
using MonoPoker.Global;
using MonoPoker.Receivers;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Security.Cryptography;
using Xamarin.Essentials;
using static Android.Views.Gravity;
using static Android.Views.View;
using static MonoPoker.Utilities.AppManager;
using static MonoPoker.Utilities.LogManager;

namespace MonoPoker
{
    /// <summary>
    /// Lets implicit intents that carry this custom action in the default category resolve to this
    /// activity.
    /// </summary>
    [IntentFilter(new[] { "com.talrodor.poker.free.MESSAGE" }, Categories = new[] { "android.intent.category.DEFAULT" })]
    public class LoginActivity : AppCompatActivity
	{
		// These fonts are loaded from the app assets in OnCreate. They are internal, so other
		// classes in the assembly, such as the fragments, can reuse these instances.
		internal Typeface typefaceUbuntu;
		internal Typeface typefaceOswald;
		internal Typeface typefaceAvanti;
        internal Typeface typefaceAvantiBold;
        internal Typeface typefacePaddington;
        internal Typeface typefacePaddingtonBold;
        internal Typeface typefaceDigital;
        internal Typeface typefaceCalibri;
        internal Typeface typefaceCards;

        // Holds the default shared preferences. OnActivityResult and LoginSuccessfullCallBack
        // reassign it to the same default store before editing.
        ISharedPreferences prefs;
         
        // Holds the fragment currently shown in the frame. The replace methods remove it before
        // storing the new one, and the login callbacks cast it to decide which screen gets an
        // error. It stays null if GlobalApp already reported a login when FindControls ran.
        LoginFragments CurrentFragment;

        ProgressBar ProgressBarWait;
        LinearLayout LLPleaseWaitLobby;
        // ExitPopupHolderTop hosts the exit confirmation from OnBackPressed. PopUpHolderTop hosts
        // the account-blocking popup from LoginFailureCallBack.
        LinearLayout upperParent, PopUpHolderTop, ExitPopupHolderTop;
        RelativeLayout lobbyMain;
        Button btnYes, btnNo;
        // Each fragment field keeps the latest instance of its screen. OnRequestPermissionsResult
        // reads verifyOtp and recoverVerifyOtp to pass them an OTP parsed from SMS.
        // LoginFailureCallBack uses login after BackToLoginFromRecover.
        VerifyPhoneNumber verifyPhoneNumber;
        internal Login login;
        SignUpDetails signUpDetails;
        public Congrates congrates;
        VerifyOtp verifyOtp;
        // The reset-password and sign-up-details transitions unregister this receiver. This class
        // does not assign it.
        internal SMSReceiver smsReceiver;
        RecoverVerifyOtp recoverVerifyOtp;
        RecoverAccount recoverAccount;
        // Global layout listener on lobbyMain. CallMainTreeObserver detaches and disposes the
        // previous listener before adding a new one, so only one stays attached.
        MainLayoutListener mainLayoutListener;
        TextView txtTitle, txtMsg, txtInfoMsg, txtDispute;
        // Blocking details parsed from the login error JSON. It is kept in a field because the
        // dispute click handler reads its Token later, after LoginFailureCallBack has returned.
        AccountBlockingModel objAccountinfo;
        // The last network snapshot taken by isNetworkAvailable. It is static, so all instances of
        // the activity share it.
        static NetworkEntity networkEntity;
        // Lower bound for the SMS date filter in OnRequestPermissionsResult. At its default of 0
        // the filter becomes date>0, so only the three-row limit narrows which inbox messages are
        // searched.
        public long todaysEpoch;
        // LoginSuccessfullCallBack uses this to decide whether the username and password are kept.
        // OnStart uses it to decide whether auto-login is tried.
        public bool chkRememberMe;
        // OnResume registers this receiver with LocalBroadcastManager for the filter's action and
        // OnPause unregisters it, so it only gets those broadcasts while the activity is resumed.
        AppflyerBroadcastReceiver receiver;
        IntentFilter intentfilter;
        // One popup is shared by the invalid-OTP, attempt-limit, info and no-internet messages.
        // SetInvalidOtpPopUp replaces it, and isNetworkAvailable treats null as no popup being
        // open.
        InvalidOtp invalidOtp;

        protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
            LogManager.WriteToFile(LogTags.LOGIN, "OnCreate", "OnCreate called", "LOGIN");
            // Keeps the soft keyboard hidden when the window first appears, even if a text field
            // takes focus.
            this.Window.SetSoftInputMode(SoftInput.StateHidden);
            prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            SetContentView(Resource.Layout.loginformnew);
            ProgressBarWait = FindViewById<ProgressBar>(Resource.Id.progress);
            LLPleaseWaitLobby = FindViewById<LinearLayout>(Resource.Id.lLPleaseWaitLobby);
            // Publishes this instance through GameApplication. OnDestroy clears the reference
            // again.
            GameApplication.Current.LoginActivity = this;
            receiver = new AppflyerBroadcastReceiver();
            intentfilter = new IntentFilter("MarketingEventBroadcastFilter");
			// Each font file is read from assets once per activity creation. typefaceCalibri must
			// exist before OnBackPressed or the blocking popup styles text with it.
			typefaceCalibri = Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/Calibri.otf");
			typefaceAvanti = Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/AvantiPro_0.ttf");
			typefaceUbuntu = Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/Ubuntu-Regular.ttf");
			typefaceOswald = Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/Oswald-Regular.ttf");
            typefaceAvantiBold = Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/Paddington_Bold_0.ttf");
            typefaceDigital = Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/digital.ttf");
            typefaceCards = Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/cards21.ttf");
            // The splash background and the logo are chosen from values stored in preferences, so
            // prefs must be assigned first.
            Utility.SetSplashImage(FindViewById<RelativeLayout>(Resource.Id.rLmain), prefs);
            Utility.SetLogoImage(FindViewById<ImageView>(Resource.Id.imgLogo), prefs);
            // Must follow the prefs assignment because it reads and writes the same store.
            SetPartnerID();
            // FindControls commits the first fragment asynchronously, so that fragment's lifecycle
            // runs after RestoreGlobalData below has filled GlobalApp.
            FindControls();
            RestoreGlobalData();
            // Wallet info is requested only when no copy is held yet, so recreating the activity
            // does not ask again.
            if (GlobalApp.Current.pokerWalletInfo == null)
                LobbyController.Current.GetPokerWalletInfo();
        }

        // Refills GlobalApp values that can be empty when this activity starts. Each block acts
        // only when its value is null or empty, so values already in memory are kept. Cached
        // domain and version JSON is fed through the same LobbyController success handlers that a
        // live API reply would reach.
        void RestoreGlobalData()
        {
            // The lobby filter is always rebuilt with defaults, unlike every value below. Cash
            // uses the config-view defaults, while sit-and-go and tourney use the room-view
            // defaults.
            GlobalApp.Current.lobbyfilter = new Priridor.entities.LobbyFilter();
            GlobalApp.Current.lobbyfilter.cashFilter.ResetToDefaultForConfigView();
            GlobalApp.Current.lobbyfilter.sngFilter.ResetToDefaultForRoomView();
            GlobalApp.Current.lobbyfilter.tourneyFilter.ResetToDefaultForRoomView();

            #region Domain Data
            if (GlobalApp.Current.domainData == null)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN, "RestoreGlobalData", "Restoring domain data", "LOGIN");
                // Utility.GetData returns an empty string when nothing is cached. In that case
                // deserialization is skipped and domainData stays null.
                var DomainData = Utility.GetData("domain-key", string.Empty, this);
                if (!string.IsNullOrEmpty(DomainData))
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN, "RestoreGlobalData", "domain data:" + DomainData, "LOGIN");
                    // If the stored text is not valid JSON for GamingDomainInfo, JsonConvert
                    // throws. OnCreate has no catch for this.
                    GlobalApp.Current.domainData = JsonConvert.DeserializeObject<Priridor.entities.GamingDomainInfo>(DomainData);
                    LobbyController.Current.OnDomainApiSuccess(GlobalApp.Current.domainData);
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN, "RestoreGlobalData", "Restored domain data", "LOGIN");
                }
            }
            #endregion

            #region Version Info Data
            if (GlobalApp.Current.versioninfoData == null)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN, "RestoreGlobalData", "Restoring versioninfoData", "LOGIN");
                // Follows the same pattern as the domain block: the cached text is deserialized
                // and then passed to OnVersionSuccess.
                var VersioninfoData = Utility.GetData("version-key", string.Empty, this);
                if (!string.IsNullOrEmpty(VersioninfoData))
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN, "RestoreGlobalData", "versioninfoData:" + VersioninfoData, "LOGIN");
                    GlobalApp.Current.versioninfoData = JsonConvert.DeserializeObject<Priridor.entities.VersioninfoData>(VersioninfoData);
                    LobbyController.Current.OnVersionSuccess(GlobalApp.Current.versioninfoData);
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN, "RestoreGlobalData", "Restored versioninfoData", "LOGIN");
                }
            }
            #endregion

            #region Application Key
            if (string.IsNullOrEmpty(GlobalApp.Current.ApplicationKey))
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN, "RestoreGlobalData", "Restoring application key", "LOGIN");
                AppManager appmanager = new AppManager();
                // DeviceInfo is compared after trimming and upper-casing, so " phone " matches.
                // Any other value gets the tab key.
                if (appmanager.DeviceInfo.Trim().ToUpper() == "PHONE")
                    GlobalApp.Current.ApplicationKey = "monopoker-cash-phone";
                else
                    GlobalApp.Current.ApplicationKey = "monopoker-cash-tab";
            }
            #endregion

            #region AppVersion
            if (string.IsNullOrEmpty(GlobalApp.Current.AppVersion))
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN, "RestoreGlobalData", "Restoring AppVersion", "LOGIN");
                // Flags 0 asks only for basic package info. The version name gets an "M" prefix,
                // so a version name of 2.3.1 becomes M2.3.1.
                var pInfo = PackageManager.GetPackageInfo(PackageName, 0);
                GlobalApp.Current.AppVersion = "M" + pInfo.VersionName;
            }
            #endregion

            #region DeviceId
            if (string.IsNullOrEmpty(GlobalApp.Current.DeviceId))
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN, "RestoreGlobalData", "Restoring DeviceId", "LOGIN");
                // Uses the Android secure setting AndroidId as the device id.
                GlobalApp.Current.DeviceId = Android.Provider.Settings.Secure.GetString(ApplicationContext.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
            }
            #endregion

            #region Media Source
            if (string.IsNullOrEmpty(GlobalApp.Current.MediaSource))
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN, "RestoreGlobalData", "Restoring MediaSource", "LOGIN");
                // If no media source is stored, this stays empty, so the lookup repeats on every
                // creation.
                GlobalApp.Current.MediaSource = Utility.GetData("media-source", string.Empty, this);
            }
            #endregion
        }

        // Opens the OTP screen of the forgot-password path and passes it the account info and the
        // OTP request value.
        internal void MoveToRecoverOtpVerifyForgotPass(Priridor.entities.ForgotPasswordUserInfo currentUserRecoverAccountInfo, string otpRequest)
        {
            recoverVerifyOtp = new RecoverVerifyOtp();
            recoverVerifyOtp.currentUserRecoverAccountInfoForgotPass = currentUserRecoverAccountInfo;
            recoverVerifyOtp.OTPRequest = otpRequest;
            ReplaceFragment(recoverVerifyOtp);
        }

        // Does the same steps as ReplaceFragment, but with slide-left enter animations;
        // BackToLoginFromRecover and VerifyOtpToVerifyNumber use it. The new fragment is added
        // under the tag "fragment" in one transaction, and the old one is removed in a second.
        // Both commits are asynchronous.
        void ReplaceFragmentForward(LoginFragments fragment)
        {
            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.SetCustomAnimations(Resource.Animation.slide_left_in_new, Resource.Animation.slide_out_from_right, Resource.Animation.slide_left_in_new, Resource.Animation.slide_out_from_right);
            transaction.Add(Resource.Id.frameLayout, fragment, "fragment");
            transaction.Commit();
            // When no fragment was tracked, for example when GlobalApp already reported a login at
            // creation, there is nothing to remove and the new fragment is simply added.
            if (CurrentFragment != null)
            {
                var oldtransaction = SupportFragmentManager.BeginTransaction();
                oldtransaction.Remove(CurrentFragment);
                oldtransaction.SetTransition(Android.Support.V4.App.FragmentTransaction.TransitFragmentClose);
                oldtransaction.Commit();
                CurrentFragment = null;
            }
            CurrentFragment = fragment;
        }

        // Used for the forward steps of the flow, with slide-right enter and exit animations.
        // CallFrameTreeObserver looks up the "fragment" tag set here to detect the Congrates
        // screen.
        void ReplaceFragment(LoginFragments fragment)
        {
            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.SetCustomAnimations(Resource.Animation.slide_right_in_new, Resource.Animation.slide_right_out_new, Resource.Animation.slide_left_in_new, Resource.Animation.slide_out_from_right);
            transaction.Add(Resource.Id.frameLayout, fragment, "fragment");
            transaction.Commit();
            if (CurrentFragment != null)
            {
                var oldtransaction = SupportFragmentManager.BeginTransaction();
                oldtransaction.Remove(CurrentFragment);
                oldtransaction.SetTransition(Android.Support.V4.App.FragmentTransaction.TransitFragmentClose);
                oldtransaction.Commit();
                CurrentFragment = null;
            }
            CurrentFragment = fragment;
        }

        // Copies the stored sign-up flag into GlobalApp and fires the First_Install analytics
        // event once. The isFirstInstall flag defaults to true, is written as false on the first
        // run, and Apply saves it asynchronously.
        void SetPartnerID()
        {
            GlobalApp.Current.AppSignUp = prefs.GetBoolean("signup", false);

            bool isFirstInstall = prefs.GetBoolean("isFirstInstall", true);

            ISharedPreferencesEditor editor = prefs.Edit();
            if (isFirstInstall)
            {
                editor.PutBoolean("isFirstInstall", false);
                GlobalApp.Current.RegisterAppsFlyerEvent("First_Install", this.ApplicationContext);
            }
            editor.Apply();
        }

        // Opens VerifyOtp in the given view mode and hands it the OTP verification info.
        // otpRequest is accepted but not passed to the fragment.
        internal void OtpForNewMobile(Priridor.entities.ForgotPassVerifyOTPInfo currentUserRecoverAccountInfo, OtpViewType otpViewType, string otpRequest = null)
        {
            verifyOtp = new VerifyOtp(otpViewType);
            verifyOtp.signUpUserOtpVerify = currentUserRecoverAccountInfo;
            ReplaceFragment(verifyOtp);
        }
        // Follows the same steps as OtpForNewMobile for the login-with-OTP path.
        internal void OtpForLoginWithOtp(Priridor.entities.ForgotPassVerifyOTPInfo currentUserRecoverAccountInfo, OtpViewType otpViewType, string otpRequest = null)
        {
            verifyOtp = new VerifyOtp(otpViewType);
            verifyOtp.signUpUserOtpVerify = currentUserRecoverAccountInfo;
            ReplaceFragment(verifyOtp);
        }

        // Uses the same VerifyOtp screen, but hands it forgot-password info through a different
        // field.
        internal void OtpForNewMobileForgotPass(Priridor.entities.ForgotPasswordUserInfo currentUserRecoverAccountInfo, OtpViewType otpViewType, string otpRequest = null)
        {
            verifyOtp = new VerifyOtp(otpViewType);
            verifyOtp.currentUserRecoverAccountInfoForgotPass = currentUserRecoverAccountInfo;
            ReplaceFragment(verifyOtp);
        }

        // Starts sign-up with a fresh phone-number screen.
        internal void LoginToSignUp()
        {
            verifyPhoneNumber = new VerifyPhoneNumber();
            ReplaceFragment(verifyPhoneNumber);
        }

        // Requests both SMS permissions with request code 100, but only when READ_SMS is not yet
        // granted. If it is already granted, nothing happens here and no SMS scan is triggered.
        internal void AskPermission()
        {
            string[] PERMISSIONS = {
                Android.Manifest.Permission.ReadSms, Android.Manifest.Permission.ReceiveSms
            };
            
            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadSms) != (int)Android.Content.PM.Permission.Granted)
            {
                Android.Support.V4.App.ActivityCompat.RequestPermissions(this, PERMISSIONS, 100);
            }
            
        }


        // Scans recent SMS for an OTP after READ_SMS is granted under code 100. Only
        // grantResults[0] is checked, which belongs to ReadSms, the first entry of the request
        // array.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            try
            {
                if (requestCode == 100 && grantResults.Length > 0 && grantResults[0] == Android.Content.PM.Permission.Granted)
                {
                    List<Priridor.entities.SMSEntity> sMSEntity = new List<Priridor.entities.SMSEntity>();

                    Android.Net.Uri uri = Android.Net.Uri.Parse("content://sms/inbox");

                    // Builds the SQL filter as text. For example, a todaysEpoch of 1700000000000
                    // gives date>1700000000000.
                    string where = "date>" + todaysEpoch.ToString();
                    // In the projection, index 1 is address, 2 is date and 3 is body, matching the
                    // GetString calls below. The sort string ends in "limit 3", so at most the
                    // three newest matching messages are read.
                    var cur = ContentResolver.Query(uri, new string[] { "_id", "address", "date", "body", "type" }, where, null, "date desc limit 3");
                    // MoveToFirst is called before Count is checked. With zero rows, the do-while
                    // never runs and the list stays empty.
                    cur.MoveToFirst();
                    if (cur.Count > 0)
                    {
                        do
                        {
                            sMSEntity.Add(new Priridor.entities.SMSEntity() { senderId = cur.GetString(1), datetime = cur.GetString(2), txt = cur.GetString(3) });
                        } while (cur.MoveToNext());
                    }
                    string otpPass = string.Empty;
                    foreach (Priridor.entities.SMSEntity z in sMSEntity)
                    {
                        otpPass = z.txt;
                        // Only messages whose lower-cased text contains the fixed keyword are
                        // searched for a code.
                        if (otpPass.ToLower().Contains("talrodor"))
                        {
                            // The body is split on single spaces. A token counts as the OTP when
                            // it is longer than 3 characters and parses as an int: "code 482913
                            // is" gives 482913, while "123", "12ab" and "482913." are skipped.
                            // Every matching token is passed on.
                            foreach (var i in otpPass.Split(' '))
                            {
                                int x = 0;
                                if (i.Length > 3 && int.TryParse(i, out x))
                                {
                                    // Each OTP fragment that has been created gets the code; the
                                    // two fields are checked separately.
                                    if (verifyOtp != null)
                                        verifyOtp.VerifyOTP(i);
                                    if (recoverVerifyOtp != null)
                                        recoverVerifyOtp.VerifyOTP(i);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading or parsing SMS is only written to the console, so the
                // user can still type the code by hand.
                System.Console.WriteLine("isNetworkAvailable:" + ex.Message);
            }

        }


        // Creates a fresh Login and shows it with the backward animation. LoginFailureCallBack
        // also calls this when the visible screen is not Login.
        internal void BackToLoginFromRecover()
        {
            login = new Login();
            ReplaceFragmentForward(login);
        }

        // Opens account recovery for the given user in the given OTP view mode.
        internal void CallRecoverAccount(string user, OtpViewType otpViewType)
        {
            recoverAccount = new RecoverAccount(user, otpViewType);
            ReplaceFragment(recoverAccount);
        }

        // Fetches the terms page once and caches it as HTML in GlobalApp, so later calls show the
        // cached copy without a request. The reply counts as a success only if it is non-null with
        // code 200. Any other reply or a failed call shows a short retry toast and leaves the
        // cache empty.
        void ShowTerms()
        {
            if (string.IsNullOrEmpty(GlobalApp.Current.TermsAndCondition))
            {
                Priridor.entities.TermsConditionInfo model = new Priridor.entities.TermsConditionInfo();
                // The URL is the node API base plus a fixed terms-of-use path. The base is
                // expected to end with a slash, because none is added.
                ApiCallParameters parameters = new ApiCallParameters()
                {
                    Url = string.Format("{0}api/v1/cms/pageInfo/terms-of-use?app=mono", GlobalApp.Current.NodeAPI),
                    ApiName = "LOGIN"
                };
                TokenHandler.Current.MakeGetCallForm<Priridor.entities.TermsConditionInfo>(model, parameters, (obj) =>
                {
                    try
                    {
                        if (obj != null && obj.code == 200)
                        {
                            // Wraps the page body in a style block that makes headings, paragraphs
                            // and links white and removes body padding.
                            var startCss = "<style> h1,p,a{color:white;} body{padding:0px;margin:0px; height: 100%;width: 100%;} div{ overflow: hidden!important; height: 100 %;width: 100 %;}</style>";
                            var startBody = "<body><div>";
                            var endBody = "</div></body>";
                            GlobalApp.Current.TermsAndCondition = startCss + startBody + obj.data.page_description + endBody;
                            TermsAndCondition();
                        }
                        else
                            Toast.MakeText(this, "Please try after sometimes", ToastLength.Short).Show();
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogTags.LOGIN, ex, "ShowTerms()");
                    }
                }, (obj, errormsg) =>
                {
                    try
                    {
                        Toast.MakeText(this, "Please try after sometimes", ToastLength.Short).Show();
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogTags.LOGIN, ex, "ShowTerms()");
                    }
                }, "ShowTerms");
            }
            else
                TermsAndCondition();
        }

        // Shows the cached HTML in a popup centred over the whole window. Outside touch, focus and
        // a transparent background are set after ShowAtLocation.
        void TermsAndCondition()
        {
            TermAndConditionPopup popup = TermAndConditionPopup.Instance(this, true, false, GlobalApp.Current.TermsAndCondition);
            popup.ShowAtLocation(this.Window.DecorView, GravityFlags.Center, 0, 0);
            popup.OutsideTouchable = true;
            popup.Focusable = true;
            popup.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Color.Transparent));
        }

        // Opens the recovery options screen. otpViewType is passed both to the constructor and to
        // Otpviewtype.
        internal void MoveToSetPassword(Priridor.entities.ForgotPasswordUserInfo userRecoverAccountInfo, OtpViewType otpViewType)
        {
            RecoverAccountOptions recoverAccountOptions = new RecoverAccountOptions(otpViewType);
            recoverAccountOptions.userRecoverAccountInfo = userRecoverAccountInfo;
            recoverAccountOptions.Otpviewtype = otpViewType;
            ReplaceFragment(recoverAccountOptions);
        }
        // Builds exactly the same RecoverAccountOptions screen as MoveToSetPassword.
        internal void MoveToSetPasswordLogin(Priridor.entities.ForgotPasswordUserInfo userRecoverAccountInfo, OtpViewType otpViewType)
        {
            RecoverAccountOptions recoverAccountOptions = new RecoverAccountOptions(otpViewType);
            recoverAccountOptions.userRecoverAccountInfo = userRecoverAccountInfo;
            recoverAccountOptions.Otpviewtype = otpViewType;
            ReplaceFragment(recoverAccountOptions);
        }

        // Precondition: smsReceiver must currently be registered with this activity, because
        // Android's UnregisterReceiver throws if it is not, and no catch surrounds the call.
        internal void MovetoResetPassword(Priridor.entities.UserRecoverAccountInfo currentUserRecoverAccountInfoN)
        {
            this.UnregisterReceiver(smsReceiver);
            ResetPassword resetPassword = new ResetPassword();
            resetPassword.userRecoverAccountInfo = currentUserRecoverAccountInfoN;
            ReplaceFragment(resetPassword);
        }
        // Has the same precondition as MovetoResetPassword, but hands the forgot-password
        // verification info to ResetPassword.
        internal void MovetoResetPasswordForgot(Priridor.entities.ForgotPassVerifyOTPInfo currentUserRecoverAccountForgotPassword)
        {
            this.UnregisterReceiver(smsReceiver);
            ResetPassword resetPassword = new ResetPassword();
            resetPassword.forgotpassverifyOTPInfo = currentUserRecoverAccountForgotPassword;
            ReplaceFragment(resetPassword);
        }

        // Shows the success screen with the recovered account info.
        internal void ShowPasswordChangeSuccessfull(Priridor.entities.UserRecoverAccountInfo currentUserRecoverAccountInfoN)
        {
            SuccessPasswordChange successPasswordChange = new SuccessPasswordChange();
            successPasswordChange.currentUserRecoverAccountInfoN = currentUserRecoverAccountInfoN;
            ReplaceFragment(successPasswordChange);
        }
        // Shows the same success screen, but fills the forgot-password field instead.
        internal void ShowPasswordChangeSuccessfullForgotPass(Priridor.entities.ForgotPasswordUserInfo currentUserRecoverAccountInfoN)
        {
            SuccessPasswordChange successPasswordChange = new SuccessPasswordChange();
            successPasswordChange.currentUserRecoverAccountInfoForgotPass = currentUserRecoverAccountInfoN;
            ReplaceFragment(successPasswordChange);
        }

        // Builds a new invalid-OTP popup and shows it at once.
        internal void VerifyOtpToInvalidOtp()
        {
            SetInvalidOtpPopUp(POPUP_TYPE.INVALID_OTP);
            invalidOtp.Show();
        }

        // Shows the attempt-limit popup with the server's message as its error text.
        internal void VerifyOtpToOtpAttempsOver(string errorMessage)
        {
            SetInvalidOtpPopUp(POPUP_TYPE.VERIFY_OTP_ATTEMPTS_OVER,errorMessage);
            invalidOtp.Show();
        }

        // Congrates gets the node session and both messages before it is shown.
        // CallFrameTreeObserver always centres this screen.
        internal void UserNameToCongrates(string nodesession, string message, string usermsg)
        {
            congrates = new Congrates();
            congrates.NodeSessionId = nodesession;
            congrates.Message = message;
            congrates.userMessage = usermsg;
            ReplaceFragment(congrates);
        }

        // Only shows the terms popup; the current fragment stays in place.
        internal void SignupDetailsToTandC()
        {
            ShowTerms();
        }

        // Unlike BackToLoginFromRecover, this enters Login with the forward animation.
        internal void GoToLogin()
        {
            login = new Login();
            ReplaceFragment(login);
        }

        // Returns to phone verification with the backward animation.
        internal void VerifyOtpToVerifyNumber()
        {
            verifyPhoneNumber = new VerifyPhoneNumber();
            ReplaceFragmentForward(verifyPhoneNumber);
        }

        // Here NodeSessionId is set after ReplaceFragment. Because the transaction commits
        // asynchronously, a call on the UI thread still assigns it before the fragment's lifecycle
        // callbacks run.
        internal void VerifyOtpToSignUpDetails(string nodesessionid)
        {
            this.UnregisterReceiver(smsReceiver);
            signUpDetails = new SignUpDetails();
            ReplaceFragment(signUpDetails);
            signUpDetails.NodeSessionId = nodesessionid;
        }

        // Sets the session before the transaction, so no SMS receiver is unregistered on this
        // path.
        internal void LoginToSignUpDetails(string nodesessionid)
        {
            signUpDetails = new SignUpDetails();
            signUpDetails.NodeSessionId = nodesessionid;
            ReplaceFragment(signUpDetails);
        }

        // Always creates a new InvalidOtp of the given type and stores it in the shared field;
        // callers show it. Error defaults to an empty string for types that carry no server
        // message.
        void SetInvalidOtpPopUp(POPUP_TYPE pOPUP_TYPE, string Error = "")
        {
            invalidOtp = new InvalidOtp(this, pOPUP_TYPE);
            invalidOtp.ErrorMessage = Error;
            // On close, the handler detaches itself, dismisses, disposes and nulls the field. The
            // next isNetworkAvailable call then sees no popup and may open a new one.
            invalidOtp.OnClose += new Action(() =>
            {
                try
                {
                    if (invalidOtp != null)
                    {
                        invalidOtp.OnClose = null;
                        invalidOtp.Dismiss();
                        invalidOtp.Dispose();
                        invalidOtp = null;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("isNetworkAvailable:" + ex.Message);
                }
            });
        }

        // Returns true only when a network is reported. Without one it opens the disconnection
        // popup, or calls TextAnimaion on the popup already open instead of stacking a second one.
        // When the network is back, any open popup of any type is dismissed. Exceptions are logged
        // and the result is false.
        public bool isNetworkAvailable()
        {
            bool state = false;
            try
            {
                networkEntity = GetDeviceNetwork(this.ApplicationContext);
                if (!networkEntity.IsNetworkAvailable)
                {
                    if (invalidOtp == null)
                    {
                        SetInvalidOtpPopUp(POPUP_TYPE.INTERNET_DISCONNECTION);
                        invalidOtp.Show();
                    }
                    else
                        invalidOtp.TextAnimaion();
                }
                else
                {
                    state = true;
                    if (invalidOtp != null)
                    {
                        invalidOtp.Dismiss();
                        invalidOtp.Dispose();
                        invalidOtp = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogTags.LOGIN, ex, "isNetworkAvailable()");
            }
            return state;
        }

        // Replaces the default back action. base is not called, so back never finishes the
        // activity or pops a fragment; it inflates a yes/no confirmation into ExitPopupHolderTop.
        public override void OnBackPressed()
        {
            try
            {
                LinearLayout.LayoutParams relativeParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                View view = null;
                view = LayoutInflater.Inflate(Resource.Layout.back_pressed, null);
                view.LayoutParameters = relativeParams;
                view.FindViewById<TextView>(Resource.Id.title).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Bold);
                view.FindViewById<TextView>(Resource.Id.title).SetTextColor(Color.White);
                btnYes = view.FindViewById<Button>(Resource.Id.btnYes);
                btnNo = view.FindViewById<Button>(Resource.Id.btnNo);
                // Removing before adding ensures each button holds its handler only once.
                btnNo.Click -= BtnNo_Click;
                btnNo.Click += BtnNo_Click;
                btnYes.Click -= BtnYes_Click;
                btnYes.Click += BtnYes_Click;
                // If the holder view was not found, the confirmation is built but never shown.
                if (ExitPopupHolderTop != null)
                {
                    ExitPopupHolderTop.RemoveAllViews();
                    ExitPopupHolderTop.Visibility = ViewStates.Visible;
                    ExitPopupHolderTop.AddView(view);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogTags.LOGIN, ex, "OnBackPressed()");
            }
        }

        // Closes the confirmation and hides its holder, so the screen behind is usable again.
        private void BtnNo_Click(object sender, EventArgs e)
        {
            if (ExitPopupHolderTop != null)
            {
                ExitPopupHolderTop.RemoveAllViews();
                ExitPopupHolderTop.Visibility = ViewStates.Gone;
            }
        }

        // Drops the activity references kept in GameApplication and asks both the .NET and Java
        // runtimes to collect. It then starts SplashActivity with the string extra Exit="true" and
        // finishes this activity.
        private void BtnYes_Click(object sender, EventArgs e)
        {
            try
            {
                LogManager.WriteToFile(LogTags.LOGIN, "BtnYes_Click", "Attemping to close the app.", "LOBBY");
                GC.Collect(GC.MaxGeneration);
                Java.Lang.Runtime.GetRuntime().Gc();
                GameApplication.Current.MainActivity = null;
                GameApplication.Current.GameActivity = null;
                GameApplication.Current.CashierActivity = null;
                GC.Collect(GC.MaxGeneration);
                Java.Lang.Runtime.GetRuntime().Gc();
                Intent intent = new Intent();
                intent.SetClass(this, typeof(SplashActivity));
                intent.PutExtra("Exit", "true");
                StartActivity(intent);
                Finish();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogTags.LOGIN, ex, "BtnYes_Click()");
            }
        }

        // Any OK result for a request other than 10000 marks the guide as shown. For 10000, the
        // account name is read from the authAccount extra, and an empty value returns early.
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode != 10000 && resultCode == Result.Ok)
            {
                prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                ISharedPreferencesEditor editor = prefs.Edit();
                editor.PutBoolean("IsGuideShown", true);
                editor.Apply();
            }
            else if (requestCode == 10000 && resultCode == Result.Ok)
            {
                string googleEmail = data.GetStringExtra("authAccount");
                if (string.IsNullOrEmpty(googleEmail)) return;
            }
        }

        // Passes an error to the visible fragment. A null or empty msg falls back to the default
        // connection text.
        public void ClearLoginForm(string msg = "")
        {
            if (CurrentFragment != null)
            {
                CurrentFragment.OnSFSError(string.IsNullOrEmpty(msg) ? "Unable to connect to server. Please try again!" : msg);
            }
        }

        // Everything runs on the UI thread. With code LOGIN_ERROR and non-empty text, errorMessage
        // must be AccountBlockingModel JSON and opens the blocking popup. Otherwise it is plain
        // text shown by the Login fragment, switching to Login first if needed. If no exception
        // occurs, a visible VerifyOtp also gets the text and the node session is cleared.
        public void LoginFailureCallBack(string errorMessage, int errorCode)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogTags.LOGIN_LOGOUT, "LoginFailureCallBack", "Login failure due to " + errorMessage, "LOBBY");
                    if (!string.IsNullOrEmpty(errorMessage) && errorCode == OtherExceptionType.LOGIN_ERROR)
                    {
                        View CashierPopup = LayoutInflater.Inflate(Resource.Layout.user_blocking_online, null);
                        objAccountinfo = new AccountBlockingModel();
                        objAccountinfo = JsonConvert.DeserializeObject<AccountBlockingModel>(errorMessage);
                        txtTitle = (TextView)CashierPopup.FindViewById(Resource.Id.txtTitle);
                        txtMsg = (TextView)CashierPopup.FindViewById(Resource.Id.txtMessage);
                        txtInfoMsg = (TextView)CashierPopup.FindViewById(Resource.Id.txtInfoMessage);
                        txtDispute = (TextView)CashierPopup.FindViewById(Resource.Id.txtRaisedisputemsg);
                        // Type is compared case-insensitively with BlockerErrorType entries by
                        // position: 0 gives the temporary message, 1 the permanent one, and 2 the
                        // timed one with Validity on a new line. Any other type keeps the inflated
                        // text. Reading an index past the end throws into the catch below.
                        if (objAccountinfo.Type.ToLower() == objAccountinfo.BlockerErrorType[0].ToLower())
                        {
                            txtMsg.Text = Priridor.common.Constants.temporaryMsg;
                        }
                        else if (objAccountinfo.Type.ToLower() == objAccountinfo.BlockerErrorType[1].ToLower())
                        {
                            txtMsg.Text = Priridor.common.Constants.permanentMsg;
                        }
                        else if (objAccountinfo.Type.ToLower() == objAccountinfo.BlockerErrorType[2].ToLower())
                        {
                            txtMsg.Text = Priridor.common.Constants.fortimeMsg + "\n" + objAccountinfo.Validity;
                        }

                        // When ShowDisputeOption is 1, the existing link text is underlined. A
                        // click then shows the loader, makes the blocking Token the session and
                        // calls the dispute API.
                        if (objAccountinfo.ShowDisputeOption == 1)
                        {
                            txtDispute.SetText(Android.Text.Html.FromHtml("<u>" + txtDispute.Text + "</u>"), TextView.BufferType.Normal);
                            txtDispute.Click += delegate
                            {
                                ShowRoomJoinLoader();
                                GlobalApp.Current.NodeSessionId = objAccountinfo.Token;
                                CallDispute();
                            };
                        }
                        // When ShowDisputeOption is 0 on a non-temporary block, the link is
                        // replaced with a plain black "under process" note.
                        if (objAccountinfo.ShowDisputeOption == 0 && objAccountinfo.Type.ToLower() != objAccountinfo.BlockerErrorType[0].ToLower())
                        {
                            txtDispute.SetTextColor(Color.ParseColor("#000000"));
                            txtDispute.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            txtDispute.SetText(Android.Text.Html.FromHtml("Your request is under process."), TextView.BufferType.Normal);
                        }
                        // For temporary blocks the dispute line is hidden but still takes its
                        // space, since it is set Invisible rather than Gone.
                        if (objAccountinfo.Type.ToLower() == objAccountinfo.BlockerErrorType[0].ToLower())
                        {
                            txtDispute.Visibility = ViewStates.Invisible;
                        }
                        Button btnCashierClose = (Button)CashierPopup.FindViewById(Resource.Id.btnPopupClose);
                        // Closing hides the popup, then re-enables the visible Login screen, or
                        // goes back to a new Login if another screen is showing.
                        btnCashierClose.Click += delegate
                        {
                            LogManager.WriteToFile(LogTags.LOGIN_LOGOUT, "LoginFailureCallBack", "CaptureUser Api called", "LOBBY");
                            if (PopUpHolderTop != null)
                            {
                                PopUpHolderTop.RemoveAllViews();
                                PopUpHolderTop.Visibility = ViewStates.Gone;
                            }
                            if (CurrentFragment is Login loginFragment)
                            {
                                if (loginFragment != null)
                                    loginFragment.EnableLoginScreen();
                            }
                            else {
                                BackToLoginFromRecover();
                            }
                        };
                        if (PopUpHolderTop != null)
                        {
                            PopUpHolderTop.RemoveAllViews();
                            // A semi-transparent black backdrop. Clickable makes the holder take
                            // touches, so they do not reach the form behind it.
                            PopUpHolderTop.SetBackgroundColor(Color.ParseColor("#80000000"));
                            PopUpHolderTop.Clickable = true;
                            PopUpHolderTop.AddView(CashierPopup);
                            PopUpHolderTop.Visibility = ViewStates.Visible;
                        }
                    }
                    else
                    {
                        Login loginFragment = CurrentFragment as Login;
                        if (loginFragment != null)
                        {
                            loginFragment?.LoginError(errorMessage);
                        }
                        else {
                            BackToLoginFromRecover();
                            // The new Login is only committed asynchronously. The 500 ms delay
                            // gives it time to attach before LoginError runs, and login?. covers a
                            // null field.
                            new Handler().PostDelayed(() => login?.LoginError(errorMessage), 500);
                        }
                    }
                    // Runs after either branch above, so an OTP screen that caused the failure
                    // shows the message as well.
                    var loginFragment1 = CurrentFragment as VerifyOtp;
                    if (loginFragment1 != null)
                    {
                        loginFragment1.ChangeViewCall();
                        loginFragment1.ErrorText = errorMessage;
                    }

                    // Clears the session in memory and in preferences, so a retry starts without a
                    // stale session.
                    GlobalApp.Current.NodeSessionId = string.Empty;
                    LobbyController.Current.RemoveNodeSessionIdFromPreference();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogTags.LOGIN, ex, "LoginFailureCallBack()");
                    // If parsing or the popup fails, only a visible Login screen gets a generic
                    // message; other screens show nothing.
                    Login loginFragment = CurrentFragment as Login;
                    if (loginFragment != null)
                    {
                        loginFragment?.LoginError("Login failed, please try again later.");
                    }
                }
            });
        }

        // Opens the restriction screen and finishes this activity, so back does not return to
        // login.
        public void CallUserRestrictActivity()
        {
            Intent intent = new Intent(this, typeof(UserRestrictActivity));
            StartActivity(intent);
            Finish();
        }

        // Requests server time before switching threads, and only when GlobalApp.Current exists.
        // On the UI thread IsFreshLogin is always set. The remaining steps run only when
        // isLoggedIn is true.
        public void LoginSuccessfullCallBack(bool isLoggedIn)
        {
            if (GlobalApp.Current != null)
                Utility.GetServerTime();
            RunOnUiThread(() =>
            {
                
                try
                {
                    GlobalApp.Current.IsFreshLogin = true;
                    prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                    ISharedPreferencesEditor editor = prefs.Edit();
                    if (isLoggedIn)
                    {
                        GlobalApp.Current.SendFirebaseAnalyticsEvent("login", new Dictionary<string, string> { { "method", GlobalApp.Current.Username } });
                        LogManager.WriteToFile(LogTags.LOGIN_LOGOUT, "LoginSuccessfullCallBack", "Login success userName:" + GlobalApp.Current.Username, "LOGIN");
                        GlobalApp.Current.IsPasswordChanged = false;
                        // Credentials are kept only when remember-me is on and the user did not
                        // just register. The username goes to preferences, the password to
                        // SecureStorage, and any "Password" preference entry is removed. Wait
                        // blocks until the secure write ends, and a null password is stored as
                        // empty.
                        if (chkRememberMe && !GlobalApp.Current.isRegisterNow)
                        {
                            editor.PutString("UserName", GlobalApp.Current.Username);
                            editor.Remove("Password");
                            SecureStorage.SetAsync("Password", GlobalApp.Current.DecryptedPassWord ?? string.Empty).Wait();
                            editor.PutBoolean("Rememberme", true);
                            editor.Apply();
                        }
                        else
                        {
                            // Otherwise the stored username and password are cleared and
                            // remember-me is turned off, so OnStart will not try auto-login later.
                            editor.PutString("UserName", string.Empty);
                            editor.Remove("Password");
                            SecureStorage.Remove("Password");
                            editor.PutBoolean("Rememberme", false);
                            editor.Apply();
                        }
                        LobbyController.Current.AddNodeSessionIdToPreference();
                        GlobalApp.Current.RegisterGoogleAnalyticsEvent("UX", "User-Name " + GlobalApp.Current.Username, string.Empty);
                        // MainActivity opens only while OnStart's foreground mark still names this
                        // activity. The session token travels in a Bundle under "data". If the
                        // mark differs, the login is recorded but no navigation happens.
                        if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOGIN_ACTIVITY)
                        {
                            Intent i = new Intent(this, typeof(MainActivity));
                            Bundle bundle = new Bundle();
                            bundle.PutBoolean("isLogin", true);
                            bundle.PutString("token", GlobalApp.Current.NodeSessionId);
                            i.PutExtra("data", bundle);
                            StartActivity(i);
                            Finish();
                        }
                        // The first success sets IsLoginSuccessfully. From then on FindControls
                        // starts at Login instead of phone verification.
                        if (!prefs.GetBoolean("IsLoginSuccessfully", false))
                            Utility.PreservVariableInSharedPrefrence(this.ApplicationContext, "IsLoginSuccessfully", true);
                    }
                }
                catch (Java.Lang.Exception ex)
                {
                    LogManager.WriteToFile(LogTags.LOGIN_LOGOUT, ex, "LoginSuccessfullCallBack");
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogTags.LOGIN, ex, "LoginSuccessfullCallBack");
                }
            });
        }
        // Makes a GET call to the dispute URL, using the session set from the blocking token. The
        // reply updates txtDispute on the UI thread: it is disabled and turned black, and shows
        // the server message when data is present or a generic error otherwise.
        public void CallDispute()
        {
            LobbyController.Current.CommonNodeApiCall<string>(GlobalApp.Current.raisedisputeUrl, (obj) =>
            {
                RunOnUiThread(() =>
                {
                    HideLoaders();
                    txtDispute.SetTextColor(Color.ParseColor("#000000"));
                    txtDispute.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    LogManager.WriteToFile(LogTags.LOGIN_LOGOUT, "LoginFailureCallBack", "Dispute Api called", "LOBBY");
                    txtDispute.Enabled = false;
                    if (obj != null && obj.data != null)
                    {
                        txtDispute.SetText(Android.Text.Html.FromHtml(obj.message), TextView.BufferType.Normal);
                    }
                    else {
                        txtDispute.SetText("Some error occured while processing your request.", TextView.BufferType.Normal);
                    }
                });
            }, null, isGetCall: true);
        }
        // Shows the wait overlay and spinner; it marshals to the UI thread itself, so any thread
        // may call it.
        void ShowRoomJoinLoader()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    LLPleaseWaitLobby.Visibility = ViewStates.Visible;
                    ProgressBarWait.Visibility = ViewStates.Visible;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogTags.LOGIN_LOGOUT, ex, "ShowRoomJoinLoader()");
                }

            });
        }

        // The null checks let this run even if the views were not found. It does not marshal to
        // the UI thread itself.
        public void HideLoaders()
        {
            if (ProgressBarWait != null)
            {
                ProgressBarWait.Visibility = ViewStates.Gone;
            }
            if (LLPleaseWaitLobby != null)
            {
                LLPleaseWaitLobby.Visibility = ViewStates.Gone;
            }
        }

        // ORs the fullscreen, hide-navigation, stable-layout and sticky-immersive flags into the
        // current flags, so flags already set stay set.
        public void ImmersiveMode()
        {
            View decorView = this.Window.DecorView;
            int uiOptions = (int)decorView.SystemUiVisibility;
            uiOptions |= (int)SystemUiFlags.LayoutStable;
            uiOptions |= (int)SystemUiFlags.LayoutHideNavigation;
            uiOptions |= (int)SystemUiFlags.LayoutFullscreen;
            uiOptions |= (int)SystemUiFlags.HideNavigation;
            uiOptions |= (int)SystemUiFlags.Fullscreen;
            uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
            decorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }


        // HideSoftInputFlags.NotAlways hides the keyboard unless it was opened in forced mode.
        // Nothing happens when no view has focus.
        private void HideKeyboardAll()
        {
            try
            {
                InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                if (inputManager != null && this.CurrentFocus != null)
                    inputManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogTags.LOGIN, ex, "HideKeyboardAll()");
            }
        }

        // Marks this as the foreground activity, which LoginSuccessfullCallBack checks before
        // navigating. Auto-login is tried only when the user did not log out, remember-me is on
        // and Login is the visible screen.
        protected override void OnStart()
        {
            base.OnStart();
            try
            {
                LogManager.WriteToFile(LogTags.LOGIN, "OnStart", string.Empty, string.Empty);
                GlobalApp.Current.ForegroundActivity = CurrentActivity.LOGIN_ACTIVITY;
                GlobalApp.Current.IsGameView = false;
                GlobalApp.Current.IsPasswordChanged = false;
                Login login = CurrentFragment as Login;
                if (!GlobalApp.Current.islogout && chkRememberMe && login != null)
                    login.TryAutoLogin();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogTags.LOGIN, ex, "OnStart()");
            }
        }

        // Pairs with OnPause, so the marketing receiver is registered only while the activity is
        // resumed.
        protected override void OnResume()
        {
            base.OnResume();
            LocalBroadcastManager.GetInstance(Android.App.Application.Context).RegisterReceiver(this.receiver, this.intentfilter);
        }

        protected override void OnPause()
        {
            base.OnPause();
            LocalBroadcastManager.GetInstance(Android.App.Application.Context).UnregisterReceiver(this.receiver);
        }

        // Only base.OnStop is wrapped, so a failure there is logged instead of crashing.
        protected override void OnStop()
        {
            try
            {
                base.OnStop();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogTags.LOGIN, ex, "OnStop()");
            }
        }
        // Clears the global reference set in OnCreate after requesting collection. Only Java
        // exceptions are caught here.
        protected override void OnDestroy()
        {
            try
            {
                base.OnDestroy();
                GC.Collect();
                Java.Lang.Runtime.GetRuntime().Gc();
                GameApplication.Current.LoginActivity = null;
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogTags.LOGIN, ex, "OnDestroy()");
            }
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
        }

        #region New Changes For Whosale
        // Looks up the popup holders and layout roots. Only when no login is active does it
        // restore user settings and add the first fragment without animation or tag:
        // VerifyPhoneNumber until a login has ever succeeded, and Login after that. A pending
        // password-change flag shows the INFO popup once and is reset.
        public void FindControls()
        {
            GlobalApp.Current.IsGameView = false;
            ExitPopupHolderTop = (LinearLayout)FindViewById(Resource.Id.LL_Popup_holder_top);
            PopUpHolderTop = (LinearLayout)FindViewById(Resource.Id.progressbarholder);
            upperParent = (LinearLayout)FindViewById(Resource.Id.upperparent);
            lobbyMain = (RelativeLayout)FindViewById(Resource.Id.rLmain);
            if (!GlobalApp.Current.IsLogged)
            {
                Utility.RestoreUserSettings();
                if (!prefs.GetBoolean("IsLoginSuccessfully", false))
                {
                    verifyPhoneNumber = new VerifyPhoneNumber();
                    var transaction = SupportFragmentManager.BeginTransaction();
                    transaction.Add(Resource.Id.frameLayout, verifyPhoneNumber);
                    transaction.Commit();
                    CurrentFragment = verifyPhoneNumber;
                }
                else {
                    login = new Login();
                    var transaction = SupportFragmentManager.BeginTransaction();
                    transaction.Add(Resource.Id.frameLayout, login);
                    transaction.Commit();
                    CurrentFragment = login;
                }
            }

            if (GlobalApp.Current.IsPasswordChanged)
            {
                GlobalApp.Current.IsPasswordChanged = false;
                SetInvalidOtpPopUp(POPUP_TYPE.INFO);
                invalidOtp.Show();
            }

            CallMainTreeObserver();
        }

        public void CallFrameTreeObserver()
        {
            // Decides whether the form frame fits. The needed height is the frame height plus the
            // 16dp margin twice: a 1000 px frame with a 48 px margin needs 1096 px, so on a 1080
            // px root it is top-aligned with a top margin instead of centred. GetDimension returns
            // pixels, which are truncated to int.
            int fragmentHeight = (int)Resources.GetDimension(Resource.Dimension.margin_fragment_16dp) * (int)2 + (int)(FindViewById<FrameLayout>(Resource.Id.frameLayout).Height);
            System.Console.WriteLine("Fragment height:" + FindViewById<FrameLayout>(Resource.Id.frameLayout).Height.ToString());
            int totalHeight = (int)(lobbyMain.Height);

            int[] locationInWindow = new int[2];
            FindViewById<FrameLayout>(Resource.Id.frameLayout).GetLocationInWindow(locationInWindow);
            int[] location = new int[2];
            FindViewById<FrameLayout>(Resource.Id.frameLayout).GetLocationOnScreen(location);
            RelativeLayout.LayoutParams relativeParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            // Looks up the tagged fragment, so the Congrates screen is always centred even when it
            // is taller than the root.
            bool is_Recover_online = (SupportFragmentManager.FindFragmentByTag("fragment") is Congrates);
            if (fragmentHeight > totalHeight && !is_Recover_online)
            {
                relativeParams.TopMargin = (int)Resources.GetDimension(Resource.Dimension.margin_fragment_16dp);
                FindViewById<FrameLayout>(Resource.Id.frameLayout).LayoutParameters = relativeParams;
            }
            else
            {
                relativeParams.AddRule(LayoutRules.CenterInParent);
                FindViewById<FrameLayout>(Resource.Id.frameLayout).LayoutParameters = relativeParams;
            }
                    
            
        }

        // Attaches a fresh MainLayoutListener to lobbyMain's tree observer. Any earlier listener
        // is removed and disposed first, so layout passes are not handled twice.
        private void CallMainTreeObserver()
        {
            Android.Views.ViewTreeObserver viewTreeObserver = lobbyMain.ViewTreeObserver;
            if (mainLayoutListener != null)
            {
                lobbyMain.ViewTreeObserver.RemoveOnGlobalLayoutListener(mainLayoutListener);
                mainLayoutListener.Dispose(); mainLayoutListener = null;
            }
            mainLayoutListener = new MainLayoutListener(lobbyMain, upperParent);
            viewTreeObserver.AddOnGlobalLayoutListener(mainLayoutListener);
        }
        #endregion
    }
}
