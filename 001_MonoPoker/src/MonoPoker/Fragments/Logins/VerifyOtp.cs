/*
 * Runs the one-time-password screen of the login flow, in two modes: a phone sign-up check and a
 * username login check. OnCreateView finds the views, sets the labels for the mode and wires the
 * SMS auto-fill, Resend, Verify and Back handlers, then calls ChangeViewCall to reset the screen
 * and start the expiry countdown. Verify posts the code. In phone mode it first registers the
 * user, and both modes then call GetSignUpUserTokenAsync to exchange the code for a token. That
 * token either opens the sign-up details step or logs in to the game server. Server callbacks, a
 * System.Timers tick and delayed Handler posts all share the view fields and the two exhausted
 * flags.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Timers;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using MonoPoker.Receivers;

namespace MonoPoker.Fragments.Logins
{
    /// <summary>
    /// Fragment hosted by LoginActivity; every reach back into the activity casts the weakly held
    /// Target, so hosting it in any other activity type throws InvalidCastException in OnCreate.
    /// </summary>
    public class VerifyOtp : LoginFragments
    {
        private EditText txtVerifyOtp;
        /// <summary>
        /// Weak reference to the host LoginActivity, so pending network or timer callbacks do not
        /// keep the activity alive. It is nulled in OnDestroy and OnDetach; only the timer tick and
        /// OnSFSError read it with ?. and quietly do nothing once it is null.
        /// </summary>
        private System.WeakReference activity;
        private TextView txtVerifyOtpResult, txtVerifyOtpTimer, btnToLoginAndSignup, tvSwitchOtherView, txtVerifyOtpResend, txtVerifyOtpBack, txtVerifyOtpErrorMsg, txtVerifyOtpInfoMsg;
        private ProgressBar progressBar;
        private Button btnVerifyOtp;

        /// <summary>
        /// System.Timers.Timer ticking every 1000 ms on a thread-pool thread, which is why
        /// OTPTimer_Elapsed marshals every view change through RunOnUiThread.
        /// </summary>
        public Timer OTPTimer;
        /// <summary>
        /// Local wall-clock moment the current code expires; set by InitiateOTPTimer and compared
        /// against DateTime.Now on each tick.
        /// </summary>
        private DateTime otpTimeoutTime;
        /// <summary>
        /// Read only by InitiateOTPTimer, as the fallback source of the expiry minutes when
        /// signUpUserOtpVerify has none.
        /// </summary>
        internal ForgotPasswordUserInfo currentUserRecoverAccountInfoForgotPass;
        /// <summary>
        /// Server reply from the previous step, set by the caller. The verify and resend paths read
        /// its data (mobile, signupcode, userId, otprequest, userName) directly, so it must be
        /// assigned before either is used; ChangeViewCall and InitiateOTPTimer tolerate null.
        /// </summary>
        internal ForgotPassVerifyOTPInfo signUpUserOtpVerify;
        /// <summary>
        /// Set when a successful resend reports no attempts left; decides whether the timeout
        /// message offers Resend or locks the screen.
        /// </summary>
        bool resendExhauted = false;
        /// <summary>
        /// Set only when the timer runs out after resends were exhausted; the TextChanged handler
        /// then keeps Verify disabled even for a full 6-digit code.
        /// </summary>
        bool timerExhauted = false;
        public VerifyOtp() { }
        /// <summary>
        /// The mode picks labels in OnCreateView and the endpoints used by Verify and Resend; the
        /// parameterless constructor leaves the enum at its default.
        /// </summary>
        public VerifyOtp(OtpViewType otpViewType)
        {
            Otpviewtype = otpViewType;
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Captured before OnCreateView runs, which dereferences activity.Target on its first
            // line.
            activity = new WeakReference((LoginActivity)Activity);
            // Removes the not-touchable window flag so the screen accepts input again.
            Activity.Window.ClearFlags(WindowManagerFlags.NotTouchable);
        }
        /// <summary>
        /// Setting an empty string hides the error line. Any other text shows it and forces red, so
        /// callers that want a white progress message (such as "Verifying...") must set the colour
        /// after assigning the text.
        /// </summary>
        public String ErrorText
        {
            get { return txtVerifyOtpErrorMsg.Text; }
            set
            {
                txtVerifyOtpErrorMsg.Text = value;
                if (string.IsNullOrEmpty(txtVerifyOtpErrorMsg.Text))
                    txtVerifyOtpErrorMsg.Visibility = ViewStates.Gone;
                else
                {
                    txtVerifyOtpErrorMsg.SetTextColor(Color.Red);
                    txtVerifyOtpErrorMsg.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Unlike ErrorText this never changes colour, so the line keeps whatever colour was set
        /// last: white from the timeout message, red from OnSFSError.
        /// </summary>
        public String InfoText
        {
            get { return txtVerifyOtpInfoMsg.Text; }
            set
            {
                txtVerifyOtpInfoMsg.Text = value;
                if (string.IsNullOrEmpty(txtVerifyOtpInfoMsg.Text))
                    txtVerifyOtpInfoMsg.Visibility = ViewStates.Gone;
                else
                    txtVerifyOtpInfoMsg.Visibility = ViewStates.Visible;
            }
        }

        public OtpViewType Otpviewtype { get; internal set; }

        /// <summary>
        /// The activity stamps the current time as milliseconds since the Unix epoch; for example
        /// 2.5 seconds past the epoch would give 2500.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ((LoginActivity)activity.Target).todaysEpoch = (long)(DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalMilliseconds;
            ((LoginActivity)activity.Target).AskPermission();
            // The tree-observer callback is posted so it runs after the inflated view has been
            // attached and laid out.
            View view = inflater.Inflate(Resource.Layout.VerifyOTP, container, false);
            view.Post(((LoginActivity)activity.Target).CallFrameTreeObserver);

            txtVerifyOtp = (EditText)view.FindViewById(Resource.Id.txtVerifyOtp);
            txtVerifyOtpResult = (TextView)view.FindViewById(Resource.Id.txtVerifyOtpResult);
            txtVerifyOtpTimer = (TextView)view.FindViewById(Resource.Id.txtVerifyOtpTimer);
            txtVerifyOtpResend = (TextView)view.FindViewById(Resource.Id.txtVerifyOtpResend);
            txtVerifyOtpBack = (TextView)view.FindViewById(Resource.Id.txtVerifyOtpBack);
            btnToLoginAndSignup = (TextView)view.FindViewById(Resource.Id.btnToLoginAndSignup);
            tvSwitchOtherView = (TextView)view.FindViewById(Resource.Id.tvSwitchOtherView);
            txtVerifyOtpErrorMsg = (TextView)view.FindViewById(Resource.Id.txtVerifyOtpErrorMsg);
            txtVerifyOtpInfoMsg = (TextView)view.FindViewById(Resource.Id.txtVerifyOtpInfoMsg);
            btnVerifyOtp = (Button)view.FindViewById(Resource.Id.btnVerifyOtp);
            progressBar = (ProgressBar)view.FindViewById(Resource.Id.verifyOtpprogressBar);
            txtVerifyOtpBack.PaintFlags = PaintFlags.UnderlineText;
            btnToLoginAndSignup.PaintFlags = PaintFlags.UnderlineText;
            // Resend starts greyed and disabled and is re-enabled by a Handler post 10000 ms
            // later. ChangeViewCall disables it again synchronously below, but this delayed post
            // still fires afterwards and turns it back on.
            txtVerifyOtpResend.Enabled = false;
            txtVerifyOtpResend.Alpha = 0.6f;

            new Handler().PostDelayed(delegate
            {
                txtVerifyOtpResend.Enabled = true;
                txtVerifyOtpResend.Alpha = 1f;
            }, 10000);

            // Only the two known modes relabel the controls; any other value keeps the layout's
            // own text.
            if (Otpviewtype == OtpViewType.VerifyuserName)
            {
                btnToLoginAndSignup.Text = "Sign Up Now";
                btnVerifyOtp.Text = "Login";
                tvSwitchOtherView.Text = "New to CardHub?";
            }
            else if (Otpviewtype == OtpViewType.VerifyPhone)
            {
                btnVerifyOtp.Text = "Verify";
                btnToLoginAndSignup.Text = "LOGIN";
                tvSwitchOtherView.Text = "Already have an account?";
            }

            // One SMSReceiver lives on the activity and is reused across fragment instances, but
            // its callback is replaced on every view creation so it writes into this instance's
            // views.
            if (((LoginActivity)activity.Target).smsReceiver == null)
            {
                ((LoginActivity)activity.Target).smsReceiver = new SMSReceiver();
            }

            ((LoginActivity)activity.Target).smsReceiver.OnOTPReceived = (otp) =>
             {
                 // An OTP read from an incoming SMS is typed in and submitted at once, following
                 // the same path as a manual Verify tap.
                 txtVerifyOtp.Text = otp;
                 btnVerifyOtp.PerformClick();
             };

            ((LoginActivity)activity.Target).RegisterReceiver(((LoginActivity)activity.Target).smsReceiver, new Android.Content.IntentFilter(Android.Provider.Telephony.Sms.Intents.SmsReceivedAction));

            // Resend clears the entry, timer text and messages, disables Resend and the Verify
            // button, and stops the running countdown before the request. ReSendOTP's callbacks
            // then restore the controls and start a fresh countdown on success.
            txtVerifyOtpResend.Click += (object sender, EventArgs e) =>
            {
                try
                {
                    // With no network the handler returns before changing any state.
                    if (!((LoginActivity)activity.Target).isNetworkAvailable())
                        return;
                    txtVerifyOtp.Text = string.Empty;
                    InfoText = string.Empty;
                    txtVerifyOtpTimer.Text = "00:00";
                    ErrorText = "Sending OTP...";
                    txtVerifyOtpErrorMsg.SetTextColor(Color.White);
                    progressBar.Visibility = ViewStates.Visible;
                    ResendBtnEnable(false);
                    SetClickables(false);
                    ClearOTPTimer();

                    txtVerifyOtpErrorMsg.SetTextColor(Color.Red);
                    progressBar.Visibility = ViewStates.Gone;
                    ErrorText = string.Empty;
                    // The branch taken inside ReSendOTP depends on Otpviewtype, not on which
                    // labels are showing.
                    ReSendOTP(Otpviewtype);

                }
                catch (Exception exp)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOGIN, exp, "resend otp new number verification");
                    txtVerifyOtpErrorMsg.SetTextColor(Color.Red);
                    progressBar.Visibility = ViewStates.Gone;
                    ErrorText = "Some error occurred, please try again.";
                    SetClickables(true);
                }
            };

            // The first try only validates. An exception inside it is logged and control still
            // falls through to the request below; an empty code or a missing network returns
            // early.
            btnVerifyOtp.Click += (object sender, EventArgs e) =>
            {
                try
                {
                    InputMethodManager imm = (InputMethodManager)((LoginActivity)activity.Target)?.GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(((LoginActivity)activity.Target)?.CurrentFocus?.WindowToken, HideSoftInputFlags.NotAlways);
                    if (string.IsNullOrEmpty(txtVerifyOtp.Text))
                    {
                        txtVerifyOtp.Text = string.Empty;
                        ErrorText = "Please enter the OTP.";
                        return;
                    }
                    else if (!((LoginActivity)activity.Target).isNetworkAvailable())
                        return;
                    else
                    {
                        ErrorText = string.Empty;
                    }
                }
                catch (Exception exp)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOGIN, exp, "verify otp : new number verification1");
                }
                try
                {
                    // The status text is set before the colour because the ErrorText setter forces
                    // red.
                    ErrorText = "Verifying...";
                    txtVerifyOtpErrorMsg.SetTextColor(Color.White);
                    progressBar.Visibility = ViewStates.Visible;
                    SetClickables(false);

                    // Acts both as the object the register call fills and as the carrier passed on
                    // to GetSignUpUserTokenAsync.
                    ForgotPassVerifyOTPInfo currentUserRecoverAccountInfo = new ForgotPassVerifyOTPInfo();

                    // Phone mode registers the user first. The register response supplies the
                    // userId and temporary code that the token call needs.
                    if (Otpviewtype == OtpViewType.VerifyPhone)
                    {
                        string pinId = Constant.getAppsflyerId();

                        Dictionary<string, object> content = new Dictionary<string, object>();
                        content.Add("otp", txtVerifyOtp.Text.Trim().ToString());
                        content.Add("mobile", signUpUserOtpVerify.data.mobile);
                        content.Add("signupCode", signUpUserOtpVerify.data.signupcode);
                        content.Add("clientName", Global.GlobalApp.Current.ApplicationKey);
                        content.Add("deviceId", Global.GlobalApp.Current.DeviceId);
                        // The media source and the id from Constant.getAppsflyerId are sent only
                        // when they are non-empty; an empty value leaves its key out.
                        if (!string.IsNullOrEmpty(Global.GlobalApp.Current.MediaSource))
                            content.Add("source", Global.GlobalApp.Current.MediaSource);

                        if (!string.IsNullOrEmpty(pinId))
                            content.Add("appFlyerId", pinId);

                        txtVerifyOtpErrorMsg.SetTextColor(Color.Red);
                        ErrorText = string.Empty;
                        ApiCallParameters callParams = new ApiCallParameters()
                        {
                            ContentKeyValues = content,
                            Url = string.Format("{0}api/v1/user/register", GlobalApp.Current.NodeAPI),
                            ApiName = "LOGIN"
                        };

                        TokenHandler.Current.MakePostCallForm(currentUserRecoverAccountInfo, callParams, new Action<ForgotPassVerifyOTPInfo>((obj) =>
                         {
                             if (obj != null && obj.code == 200)
                             {
                                 // After a successful register the countdown is stopped, because
                                 // the token exchange follows directly.
                                 txtVerifyOtpTimer.Text = "00:00";
                                 ClearOTPTimer();

                                 if (obj != null && obj.data != null && string.IsNullOrEmpty(obj.data.userName))
                                 {
                                     GlobalApp.Current.Username = obj.data.userName;
                                 }
                                 Utility.RegisterUxCamEvent("Signup", null);

                                 // Both branches copy the same four values. The data object is
                                 // created only if the register call left it null, so the token
                                 // call always gets a populated data.
                                 if (currentUserRecoverAccountInfo.data != null)
                                 {
                                     currentUserRecoverAccountInfo.data.systemCode = txtVerifyOtp.Text.Trim();
                                     currentUserRecoverAccountInfo.data.mobile = signUpUserOtpVerify.data.mobile;
                                     currentUserRecoverAccountInfo.data.userId = obj.data.userId;
                                     currentUserRecoverAccountInfo.data.tempotp = obj.data.tempotp;
                                 }
                                 else
                                 {
                                     currentUserRecoverAccountInfo.data = new ForgotPassVerifyOTPData();
                                     currentUserRecoverAccountInfo.data.systemCode = txtVerifyOtp.Text.Trim();
                                     currentUserRecoverAccountInfo.data.mobile = signUpUserOtpVerify.data.mobile;
                                     currentUserRecoverAccountInfo.data.userId = obj.data.userId;
                                     currentUserRecoverAccountInfo.data.tempotp = obj.data.tempotp;
                                 }
                                 // The progress bar and disabled controls stay as they are;
                                 // GetSignUpUserTokenAsync takes over the outcome from here.
                                 GetSignUpUserTokenAsync(currentUserRecoverAccountInfo);
                             }
                             else
                             {
                                 // A reply that is not code 200 re-enables the controls and clears
                                 // the entry so a new code can be typed. The server message is
                                 // shown when present, otherwise a generic one.
                                 ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : "Some error occurred, please try again.";
                                 progressBar.Visibility = ViewStates.Gone;
                                 SetClickables(true);
                                 txtVerifyOtp.Text = string.Empty;
                                 InfoText = string.Empty;
                             }
                         }), new Action<ForgotPassVerifyOTPInfo, string>((obj, errormsg) =>
                         {
                             ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : string.IsNullOrEmpty(errormsg) ? "Some error occurred, please try again." : errormsg;
                             progressBar.Visibility = ViewStates.Gone;
                             SetClickables(true);
                             // When the server reports zero or fewer attempts left, Verify and
                             // Resend are made unclickable and the activity moves to its
                             // attempts-over screen; the countdown is stopped so no timeout
                             // message follows.
                             if (obj != null && obj.data != null && obj.data.attemptLeft <= 0)
                             {
                                 btnVerifyOtp.Clickable = false;
                                 txtVerifyOtpResend.Clickable = false;
                                 btnVerifyOtp.Alpha = 0.6f;
                                 txtVerifyOtpResend.Alpha = 0.6f;
                                 ((LoginActivity)activity.Target).VerifyOtpToOtpAttempsOver(obj.message);
                                 ClearOTPTimer();
                             }
                             txtVerifyOtp.Text = string.Empty;
                             InfoText = string.Empty;
                         }), "VerifyOtp > OnCreateView");
                    }
                    else
                    {
                        // The username mode skips registration and sends the typed code as the
                        // temporary code together with the userId from the previous step.
                        currentUserRecoverAccountInfo.data = new ForgotPassVerifyOTPData();
                        currentUserRecoverAccountInfo.data.tempotp = txtVerifyOtp.Text.Trim();
                        currentUserRecoverAccountInfo.data.userId = signUpUserOtpVerify.data.userId;
                        GetSignUpUserTokenAsync(currentUserRecoverAccountInfo);
                    }
                }
                catch (Exception exp)
                {
                    SetClickables(true);
                    ErrorText = "Some error occurred, please try again.";
                    progressBar.Visibility = ViewStates.Visible;
                    txtVerifyOtpErrorMsg.SetTextColor(Color.Red);
                    LogManager.WriteToFile(LogManager.LogTags.LOGIN, exp, "VerifyOTPForMobileVerification response");
                }
            };

            Handler handler = new Handler();
            handler.PostDelayed(delegate
            {
                txtVerifyOtpBack.Click += (object sender, EventArgs e) =>
                {
                    InputMethodManager imm = (InputMethodManager)((LoginActivity)activity.Target)?.GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(((LoginActivity)activity.Target)?.CurrentFocus?.WindowToken, HideSoftInputFlags.NotAlways);
                    ((LoginActivity)activity.Target).GoToLogin();
                    ClearOTPTimer();
                };
            }, 400);

            ChangeViewCall();
            return view;
        }

        /// <summary>
        /// Exchanges the user id and the temporary code for a session token by posting them, with
        /// device and app details, to the login verifyOtp endpoint. The parameter must have
        /// non-null data, or the first Add throws before any request.
        /// </summary>
        private void GetSignUpUserTokenAsync(ForgotPassVerifyOTPInfo objcurrentUserAccountInfo)
        {
            ForgotPassVerifyOTPInfo currentSignUpUserTokenInfo = new ForgotPassVerifyOTPInfo();
            Dictionary<string, object> content = new Dictionary<string, object>();
            content.Add("userId", objcurrentUserAccountInfo.data.userId.ToString());
            content.Add("platform", "mobile");
            content.Add("code", objcurrentUserAccountInfo.data.tempotp);
            content.Add("clientName", GlobalApp.Current.ApplicationKey);
            content.Add("deviceName", Android.OS.Build.Manufacturer + "_" + Android.OS.Build.Model);
            content.Add("osVersion", Android.OS.Build.VERSION.Release);
            content.Add("appVersion", GlobalApp.Current.AppVersion);

            // The device id is sent only when it is non-empty.
            if (!string.IsNullOrEmpty(GlobalApp.Current.DeviceId))
                content.Add("deviceId", GlobalApp.Current.DeviceId);

            progressBar.Visibility = ViewStates.Visible;
            ApiCallParameters callParams = new ApiCallParameters()
            {
                Url = string.Format("{0}api/v1/user/login/verifyOtp", GlobalApp.Current.NodeAPI),
                ApiName = "LOGIN",
                ContentKeyValues = content
            };
            // This call is reached from both Verify branches, so its error handling covers both
            // modes.
            TokenHandler.Current.MakePostCallForm(currentSignUpUserTokenInfo, callParams, new Action<ForgotPassVerifyOTPInfo>((obj) =>
            {
                if (obj != null && obj.data != null && obj.code == 200)
                {
                    GlobalApp.Current.Username = obj.data.userName;
                    // The numeric user id from the reply becomes both UserId and myPlayerId;
                    // Convert.ToInt32 throws if the id is not numeric.
                    GlobalApp.Current.UserId = GlobalApp.Current.myPlayerId = Convert.ToInt32(obj.data.userId);
                    // The spinner stays visible on success; nothing in this branch hides it again.
                    progressBar.Visibility = ViewStates.Visible;
                    // No username, or a username containing "guest#" in any case, sends the user
                    // to the sign-up details step with the token; for example "Guest#42"
                    // lowercases to "guest#42" and matches. A real username initialises the game
                    // client and logs it in with the token.
                    if (string.IsNullOrEmpty(GlobalApp.Current.Username) || (!string.IsNullOrEmpty(GlobalApp.Current.Username) && GlobalApp.Current.Username.ToLower().Contains("guest#")))
                    {
                        ((LoginActivity)activity.Target).VerifyOtpToSignUpDetails(obj.data.token);
                    }
                    else
                    {
                        GlobalApp.Current.initSFSClient();
                        LobbyController.Current.LoginToSfsServer(obj.data.token);
                    }
                }
                else
                {
                    // A reply without data or without code 200 is treated as a failure: controls
                    // come back, the entry is cleared and the message shown.
                    progressBar.Visibility = ViewStates.Gone;
                    SetClickables(true);
                    txtVerifyOtp.Text = string.Empty;
                    ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : "Some error occurred, please try again.";
                }
            }), new Action<ForgotPassVerifyOTPInfo, string>((obj, errormsg) =>
            {
                progressBar.Visibility = ViewStates.Gone;
                SetClickables(true);
                txtVerifyOtp.Text = string.Empty;
                ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : string.IsNullOrEmpty(errormsg) ? "Some error occurred, please try again." : errormsg;
                // Code 1083 hands control to the activity's restriction screen and returns before
                // the attempts check below.
                if (obj != null && obj.code == 1083)
                {
                    ((LoginActivity)activity.Target).CallUserRestrictActivity();
                    return;
                }
                // At zero or fewer attempts left the code entry itself is also locked, besides
                // Verify and Resend, before moving to the attempts-over screen.
                if (obj != null && obj.data != null && obj.data.attemptLeft <= 0)
                {
                    btnVerifyOtp.Clickable = false;
                    txtVerifyOtpResend.Clickable = false;
                    txtVerifyOtp.Clickable = false;
                    btnVerifyOtp.Alpha = 0.6f;
                    txtVerifyOtpResend.Alpha = 0.6f;
                    txtVerifyOtp.Alpha = 0.6f;
                    ((LoginActivity)activity.Target).VerifyOtpToOtpAttempsOver(obj.message);
                    ClearOTPTimer();
                }
            }), "GetSignUpUserTokenAsync");
        }

        /// <summary>
        /// Requests a new code, choosing the endpoint by mode: the enum's zero value uses the login
        /// sendOtp call with the user id and the stored otprequest; every other value uses the
        /// register send-otp call with the mobile number and sign-up code.
        /// </summary>
        public void ReSendOTP(OtpViewType otpview)
        {
            if (otpview == 0)
            {
                // The otpRequest placeholder in this log line is always filled with an empty
                // string.
                LogManager.WriteToFile(LogManager.LogTags.OtpLogin, "ReSendOTP", string.Format("Resending OTP for userName:{0},otpRequest:{1}", signUpUserOtpVerify.data.userName, ""), "LOBBY");

                ForgotPassVerifyOTPInfo currentCheckLoginVerifyOTPInfo = new ForgotPassVerifyOTPInfo();
                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add("userId", signUpUserOtpVerify.data.userId);
                content.Add("platform", signUpUserOtpVerify.data.otprequest);
                content.Add("resend", true);
                content.Add("clientName", GlobalApp.Current.ApplicationKey);
                ApiCallParameters callParams = new ApiCallParameters()
                {
                    Url = string.Format("{0}api/v1/user/login/sendOtp", GlobalApp.Current.NodeAPI),
                    ApiName = "LOGIN",
                    ContentKeyValues = content
                };
                // On success the countdown restarts from the full expiry and the server message is
                // shown as a toast.
                TokenHandler.Current.MakePostCallForm(currentCheckLoginVerifyOTPInfo, callParams, new Action<ForgotPassVerifyOTPInfo>((obj) =>
                {
                    if (obj != null && obj.code == 200)
                    {
                        SetClickables(true);
                        progressBar.Visibility = ViewStates.Gone;
                        // Resend is disabled right after a successful send. It is enabled again
                        // 10000 ms later, unless the server reports the resends used up.
                        txtVerifyOtpResend.Enabled = false;
                        txtVerifyOtpResend.Alpha = 0.6f;
                        InitiateOTPTimer();
                        Toast.MakeText(Activity, obj.message, ToastLength.Short).Show();
                        // Zero or fewer attempts left marks resends as exhausted, shows the server
                        // text or a fallback, and makes Resend unclickable; that flag later
                        // decides what happens at timeout.
                        if (obj.data != null && obj.data.attemptLeft <= 0)
                        {
                            resendExhauted = true;
                            ErrorText = !string.IsNullOrEmpty(obj.message) ? obj.message : "Resend OTP Exhausted.";
                            txtVerifyOtpResend.Clickable = false;
                            txtVerifyOtpResend.Alpha = 0.6f;
                        }
                        else
                        {
                            resendExhauted = false;

                            new Handler().PostDelayed(delegate
                            {
                                txtVerifyOtpResend.Enabled = true;
                                txtVerifyOtpResend.Alpha = 1f;
                            }, 10000);
                        }

                    }
                    else
                    {
                        SetClickables(true);
                        ResendBtnEnable(true);
                        progressBar.Visibility = ViewStates.Gone;
                        // A failed resend makes Resend usable again so the user can retry at once.
                        ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : "Some error occurred, please try again.";
                    }
                }), new Action<ForgotPassVerifyOTPInfo, string>((obj, errormsg) =>
                {
                    // The transport or error callback restores the same controls as a failed
                    // reply, preferring the server message over errormsg and errormsg over the
                    // generic text.
                    ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : string.IsNullOrEmpty(errormsg) ? "Some error occurred, please try again." : errormsg;
                    SetClickables(true);
                    ResendBtnEnable(true);
                    progressBar.Visibility = ViewStates.Gone;
                }), "ReSendOTP");
            }
            else
            {
                ForgotPassVerifyOTPInfo currentCheckLoginVerifyOTPInfo = new ForgotPassVerifyOTPInfo();
                Dictionary<string, object> content = new Dictionary<string, object>();
                content.Add("mobile", signUpUserOtpVerify.data.mobile);
                content.Add("resend", true);
                content.Add("signupCode", signUpUserOtpVerify.data.signupcode);
                content.Add("clientName", GlobalApp.Current.ApplicationKey);
                content.Add("deviceId", GlobalApp.Current.DeviceId);
                ApiCallParameters callParams = new ApiCallParameters()
                {
                    Url = string.Format("{0}api/v1/user/register/send-otp", GlobalApp.Current.NodeAPI),
                    ApiName = "LOGIN",
                    ContentKeyValues = content
                };
                TokenHandler.Current.MakePostCallForm(currentCheckLoginVerifyOTPInfo, callParams, new Action<ForgotPassVerifyOTPInfo>((obj) =>
                {
                    // Same flow as the other branch, except that Resend is disabled only on the
                    // non-exhausted path, just before its 10-second re-enable.
                    if (obj != null && obj.code == 200)
                    {
                        SetClickables(true);
                        progressBar.Visibility = ViewStates.Gone;
                        InitiateOTPTimer();
                        Toast.MakeText(Activity, obj.message, ToastLength.Short).Show();
                        if (obj.data != null && obj.data.attemptLeft <= 0)
                        {
                            resendExhauted = true;
                            ErrorText = !string.IsNullOrEmpty(obj.message) ? obj.message : "Resend OTP Exhausted.";
                            txtVerifyOtpResend.Clickable = false;
                            txtVerifyOtpResend.Alpha = 0.6f;
                        }
                        else
                        {
                            txtVerifyOtpResend.Enabled = false;
                            txtVerifyOtpResend.Alpha = 0.6f;

                            new Handler().PostDelayed(delegate
                            {
                                txtVerifyOtpResend.Enabled = true;
                                txtVerifyOtpResend.Alpha = 1f;
                            }, 10000);
                        }
                    }
                    else
                    {
                        SetClickables(true);
                        ResendBtnEnable(true);
                        progressBar.Visibility = ViewStates.Gone;
                        ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : "Some error occurred, please try again.";
                    }
                }), new Action<ForgotPassVerifyOTPInfo, string>((obj, errormsg) =>
                {
                    ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : string.IsNullOrEmpty(errormsg) ? "Some error occurred, please try again." : errormsg;
                    SetClickables(true);
                    ResendBtnEnable(true);
                    progressBar.Visibility = ViewStates.Gone;
                }), "ReSendOTP");
            }
        }

        /// <summary>
        /// Runs on a timer thread once per second. While now is at or before the expiry it shows
        /// the remaining mm:ss; for example 1 minute 5.7 seconds left shows "01:05". After the
        /// expiry it stops the timer and updates the screen on the UI thread.
        /// </summary>
        protected void OTPTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Both branches compute with DateTime.Now against a local expiry time, so the display
            // follows the device clock.
            if (DateTime.Compare(DateTime.Now, otpTimeoutTime) <= 0)
            {
                TimeSpan ts = otpTimeoutTime - DateTime.Now;
                ((Activity)activity?.Target)?.RunOnUiThread(new Action(() =>
                {
                    txtVerifyOtpTimer.Text = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
                }));
            }
            else
            {
                ((Activity)activity?.Target)?.RunOnUiThread(new Action(() =>
                {
                    txtVerifyOtpTimer.Text = "00:00";
                    ClearOTPTimer();
                    // Disables Verify and also clears any typed code, so an expired code cannot be
                    // submitted.
                    verifyBtnDisable(false);
                    txtVerifyOtpInfoMsg.SetTextColor(Color.White);
                    // If resends were already exhausted the screen is locked through
                    // timerExhauted; otherwise the message tells the user to press Resend.
                    if (resendExhauted)
                    {
                        timerExhauted = true;
                        txtVerifyOtpInfoMsg.SetText(Html.FromHtml("Sorry, OTP Service timed out."), TextView.BufferType.Spannable);
                        VerifyBtnEnable(false);
                    }
                    else
                    {
                        timerExhauted = false;
                        txtVerifyOtpInfoMsg.SetText(Html.FromHtml("Sorry, OTP Service timed out. Please click on <b>Resend</b> to try again"), TextView.BufferType.Spannable);
                    }
                    txtVerifyOtpInfoMsg.Visibility = ViewStates.Visible;
                }));
            }
        }

        /// <summary>
        /// Starts the countdown. It takes expiry minutes from the previous step's reply or the
        /// forgot-password info, whichever first has a positive value, and otherwise uses 4. For
        /// example otpExpireTime = 2 sets the expiry two minutes ahead, and the first tick shows
        /// "01:59".
        /// </summary>
        protected void InitiateOTPTimer()
        {
            int otptimer = 4;

            if (signUpUserOtpVerify != null && signUpUserOtpVerify.data != null && signUpUserOtpVerify.data.otpExpireTime > 0)
            {
                otptimer = signUpUserOtpVerify.data.otpExpireTime;
            }
            else if (currentUserRecoverAccountInfoForgotPass != null && currentUserRecoverAccountInfoForgotPass.data != null && currentUserRecoverAccountInfoForgotPass.data.otpExpireTime > 0)
            {
                otptimer = currentUserRecoverAccountInfoForgotPass.data.otpExpireTime;
            }

            otpTimeoutTime = DateTime.Now.AddMinutes(otptimer);

            // The interval is in milliseconds, so the display refreshes about once per second.
            OTPTimer = new Timer(1000);
            OTPTimer.Elapsed += OTPTimer_Elapsed;
            OTPTimer.Enabled = true;
        }

        /// <summary>
        /// Dispose stops further ticks. Nulling the field makes repeat calls no-ops, so the many
        /// call sites (success, attempts over, back, destroy) can call it freely.
        /// </summary>
        protected void ClearOTPTimer()
        {
            if (OTPTimer != null)
            {
                OTPTimer.Dispose();
                OTPTimer = null;
            }
        }

        /// <summary>
        /// Resets the screen to its starting state: flags cleared, messages empty, Resend disabled,
        /// the previous step's message shown, a new countdown started and Verify disabled until a
        /// full code is typed. Each call adds one more TextChanged handler to the entry.
        /// </summary>
        public void ChangeViewCall()
        {
            resendExhauted = false;
            timerExhauted = false;
            ResendBtnEnable(false);
            ErrorText = string.Empty;
            txtVerifyOtpErrorMsg.SetTextColor(Color.Red);
            InfoText = string.Empty;
            txtVerifyOtp.Text = string.Empty;
            txtVerifyOtpTimer.Text = "00:00";
            InitiateOTPTimer();
            InfoText = string.Empty;
            ChangeNumberText();
            // The input is capped at 6 characters, matching the exact length the TextChanged check
            // requires.
            txtVerifyOtp.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(6) });
            btnVerifyOtp.Enabled = false;
            btnVerifyOtp.Alpha = 0.6f;
            txtVerifyOtp.TextChanged += (sender, e) =>
            {
                // Verify turns on only for exactly 6 non-blank characters while the screen is not
                // locked by timerExhauted; "12345" keeps it disabled, and "123456" enables it.
                if (txtVerifyOtp.Text.Trim().Length == 6 && !timerExhauted)
                {
                    btnVerifyOtp.Enabled = true;
                    btnVerifyOtp.Alpha = 1;
                }
                else
                {
                    btnVerifyOtp.Enabled = false;
                    btnVerifyOtp.Alpha = 0.6f;
                }
            };

            // On API levels below 21 the progress spinner is tinted manually, through
            // DrawableCompat, with the orange button colour.
            if ((int)Android.OS.Build.VERSION.SdkInt < 21)
            {
                var wrapDrawable = DrawableCompat.Wrap(progressBar.IndeterminateDrawable);
                DrawableCompat.SetTint(wrapDrawable, ContextCompat.GetColor(Activity, Resource.Color.orange_button_color));
                progressBar.IndeterminateDrawable = DrawableCompat.Unwrap(wrapDrawable);
            }
        }

        private void ResendBtnEnable(bool enable)
        {
            float alpha = enable ? 1f : 0.6f;
            txtVerifyOtpResend.Enabled = enable;
            txtVerifyOtpResend.Alpha = alpha;
        }

        private void VerifyBtnEnable(bool enable)
        {
            float alpha = enable ? 1f : 0.6f;
            btnVerifyOtp.Enabled = enable;
            btnVerifyOtp.Alpha = alpha;
        }

        private void ChangeNumberText()
        {
            // Shows the server message from the previous step, or blanks the line when there is
            // none.
            if (signUpUserOtpVerify != null && !string.IsNullOrEmpty(signUpUserOtpVerify.message))
            {
                txtVerifyOtpResult.Text = signUpUserOtpVerify.message;
            }
            else
            {
                txtVerifyOtpResult.Text = string.Empty;
            }
        }

        /// <summary>
        /// Despite the name only the Verify button changes, and a code shorter than 6 characters
        /// keeps it disabled even when enabled is true; for example enabled = true with "123" typed
        /// leaves it at 0.6 alpha and disabled.
        /// </summary>
        private void SetClickables(bool enabled)
        {
            float alpha = enabled ? 1f : 0.6f;
            btnVerifyOtp.Alpha = alpha;
            btnVerifyOtp.Enabled = enabled;
            if (txtVerifyOtp.Text.Length < 6)
            {
                btnVerifyOtp.Alpha = 0.6f;
                btnVerifyOtp.Enabled = false;
            }
        }

        /// <summary>
        /// Unlike VerifyBtnEnable this also clears the typed code, which fires TextChanged and
        /// re-applies the 6-character rule.
        /// </summary>
        private void verifyBtnDisable(bool enabled)
        {
            float alpha = enabled ? 1f : 0.6f;
            btnVerifyOtp.Alpha = alpha;
            btnVerifyOtp.Enabled = enabled;
            txtVerifyOtp.Text = string.Empty;
        }

        /// <summary>
        /// Public entry that fills in a code and submits it through the same click handler as a
        /// manual tap.
        /// </summary>
        public void VerifyOTP(string otp)
        {
            txtVerifyOtp.Text = otp;
            btnVerifyOtp.PerformClick();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Stopping the timer here keeps ticks from posting UI updates after the fragment is
            // gone.
            ClearOTPTimer();
            activity = null;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // After detaching, the ?.-guarded readers of activity do nothing; code that reads
            // activity.Target directly expects the fragment to still be attached.
            activity = null;
        }

        /// <summary>
        /// Called through the base fragment type with an error from the game server; on the UI
        /// thread it hides the spinner, re-enables Verify under the 6-digit rule and shows the
        /// message in red on the info line.
        /// </summary>
        internal override void OnSFSError(string msg)
        {
            ((Activity)activity?.Target)?.RunOnUiThread(new Action(() =>
            {
                try
                {
                    progressBar.Visibility = ViewStates.Gone;
                    SetClickables(true);
                    InfoText = msg;
                    txtVerifyOtpInfoMsg.SetTextColor(Color.Red);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "OnSFSError");
                }
            }));
        }
    }
}
