/*
 * Drives the OTP step of a forgot-password flow inside a LoginActivity. OnCreateView finds the
 * views, registers an SMS receiver whose callback fills in the code and clicks OK, wires the OK,
 * Resend and Cancel buttons, and ends with ChangeViewCall, which resets the screen and starts the
 * countdown. OK posts the code to the verify-otp endpoint: on success the activity moves on to
 * password reset, on failure the input is cleared, and when no attempts remain the screen is
 * locked. Resend posts to send-otp with resend=true and restarts the countdown. The resendExhauted
 * and timerExhauted flags, shared by these paths and the timer, decide whether OK may be enabled.
 * The timer ticks on a background thread and updates views through RunOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Receivers;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;


namespace MonoPoker.Fragments.Logins
{
    /// <summary>
    /// Every handler casts the weak activity reference's target to LoginActivity, so the fragment
    /// only works when hosted by that activity.
    /// </summary>
    public class RecoverVerifyOtp : LoginFragments
    {
        EditText enterOtpValue;
        Button btnOtpOk;
        TextView txtverifyotpErrorMsg;
        TextView otpsentText;
        /// <summary>
        /// Set in OnCreate and nulled in OnDestroy and OnDetach; only OTPTimer_Elapsed and
        /// OnSFSError use null-conditional access on it, while the click and API handlers
        /// dereference Target directly.
        /// </summary>
        WeakReference activity;
        TextView txtOtpTimer;
        /// <summary>
        /// A System.Timers.Timer that raises Elapsed on a thread-pool thread every 1000 ms; created
        /// by InitiateOTPTimer and disposed by ClearOTPTimer or OnDestroy.
        /// </summary>
        public Timer OTPTimer;
        TextView txtOtpResend;
        /// <summary>
        /// Local-clock deadline that OTPTimer_Elapsed compares against on every tick.
        /// </summary>
        DateTime otpTimeoutTime;
        /// <summary>
        /// Set when a resend response reports no attempts left; at timeout it decides whether the
        /// screen locks or offers Resend.
        /// </summary>
        bool resendExhauted = false;
        /// <summary>
        /// True only when the countdown ends after resends are exhausted; while true, the
        /// TextChanged handler keeps OK disabled whatever is typed.
        /// </summary>
        bool timerExhauted = false;
        TextView txtverifyotpInfoMsg;
        Button btnOtpCancel;

        /// <summary>
        /// Sent as the "platform" field in both the resend and verify requests.
        /// </summary>
        public string OTPRequest { get; internal set; }
       
        // Constructor
        public RecoverVerifyOtp()
        {
        }
        /// <summary>
        /// Only supplies the message that ChangeNumberText shows; the forgot-password info below
        /// supplies userId and otpExpireTime.
        /// </summary>
        internal UserRecoverAccountInfo currentUserRecoverAccountInfo;
        internal ForgotPasswordUserInfo currentUserRecoverAccountInfoForgotPass;

        /// <summary>
        /// Setting the text also toggles visibility, so a null or empty value hides the label
        /// entirely. Text colour is set separately by callers: white for progress, red for
        /// failures.
        /// </summary>
        public string ErrorText
        {
            get
            {
                return txtverifyotpErrorMsg.Text;
            }
            set
            {
                txtverifyotpErrorMsg.Text = value;

                if (String.IsNullOrEmpty(txtverifyotpErrorMsg.Text))
                {
                    txtverifyotpErrorMsg.Visibility = ViewStates.Gone;
                }else
                {
                    txtverifyotpErrorMsg.Visibility = ViewStates.Visible;
                }
            }
        }

        ImageView imgOtp;
        ProgressBar progressBar;
        /// <summary>
        /// 0 picks the invalid drawable, 1 the valid one, and any other value (callers use 2)
        /// leaves the drawable unchanged; every case sets the icon to Gone.
        /// </summary>
        int OtpImageSet
        {
            set
            {
                switch (value)
                {
                    case 0:
                        imgOtp.Visibility = ViewStates.Gone;
                        imgOtp.SetImageResource(Resource.Drawable.ic_otp_invalid_img);
                        break;
                    case 1:
                        imgOtp.Visibility = ViewStates.Gone;
                        imgOtp.SetImageResource(Resource.Drawable.ic_otp_valid_img);
                        break;
                    default:
                        imgOtp.Visibility = ViewStates.Gone;
                        break;
                }
            }
        }

        /// <summary>
        /// Behaves like ErrorText: an empty value hides the info label, anything else shows it.
        /// </summary>
        public string InfoText
        {
            get
            {
                return txtverifyotpInfoMsg.Text;
            }
            set
            {
                txtverifyotpInfoMsg.Text = value;

                if (String.IsNullOrEmpty(txtverifyotpInfoMsg.Text))
                {
                    txtverifyotpInfoMsg.Visibility = ViewStates.Gone;
                }
                else
                {
                    txtverifyotpInfoMsg.Visibility = ViewStates.Visible;
                }
            }
        }
        /// <summary>
        /// Keeps the host weakly so that pending callbacks do not hold it alive, and clears
        /// NotTouchable so the window accepts touches again.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = new WeakReference((LoginActivity)Activity);
            Activity.Window.ClearFlags(WindowManagerFlags.NotTouchable);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ((LoginActivity)activity.Target).todaysEpoch = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            View view = inflater.Inflate(Resource.Layout.LoginVerifyOtpLayout, container, false);
            // Runs the activity's CallFrameTreeObserver after the inflated view has been attached
            // and laid out.
            view.Post(((LoginActivity)activity.Target).CallFrameTreeObserver);
            enterOtpValue = (EditText)view.FindViewById(Resource.Id.mcharVerifyotpEditTextMcharOtp);
            txtverifyotpErrorMsg = (TextView)view.FindViewById(Resource.Id.mmVerifyotpLabelError);
            otpsentText = (TextView)view.FindViewById(Resource.Id.mcharOtpTextMcharOtp);
            txtOtpTimer = (TextView)view.FindViewById(Resource.Id.mmVerifyotpTimerLabel);
            txtOtpResend = (TextView)view.FindViewById(Resource.Id.mmVerifyotpBtnResend);
            txtverifyotpInfoMsg = (TextView)view.FindViewById(Resource.Id.mmVerifyotpLabelInfo);
            btnOtpOk = (Button)view.FindViewById(Resource.Id.mmVerifyotpBtnOk);
            btnOtpCancel = (Button)view.FindViewById(Resource.Id.mmVerifyotpBtnCancel);
            progressBar = (ProgressBar)view.FindViewById(Resource.Id.pbVerifyotpPbar);
            imgOtp = (ImageView)view.FindViewById(Resource.Id.imgVerifyotpOtpIcon);

            // Resend starts dimmed and disabled, and the posted callback re-enables it after 10000
            // ms (10 seconds).
            ResendBtnEnable(false);
            new Handler().PostDelayed(() =>
            {
                txtOtpResend.Enabled = true;
                txtOtpResend.Alpha = 1f;
            }, 10000);

            // One receiver is kept on the activity and reused; its OTP callback is replaced every
            // time this view is created, so an incoming SMS writes into this instance's fields and
            // goes through the same OK path as manual entry.
            if (((LoginActivity)activity.Target).smsReceiver == null)
            {
                ((LoginActivity)activity.Target).smsReceiver = new SMSReceiver();
            }
            ((LoginActivity)activity.Target).smsReceiver.OnOTPReceived = (string otp) =>
            {
                enterOtpValue.Text = otp;
                btnOtpOk.PerformClick();
            };
            // Value 2 leaves the drawable unchanged, because no case matches it.
            OtpImageSet = 2;
            ((LoginActivity)activity.Target).RegisterReceiver(((LoginActivity)activity.Target).smsReceiver, new IntentFilter("android.provider.Telephony.SMS_RECEIVED"));

            // Resend hides the keyboard, quietly stops if offline, then clears the input and hint,
            // shows "Sending OTP..." in white, disables Resend and stops the countdown before
            // making the request. Any exception shows a red generic error and re-enables controls.
            txtOtpResend.Click += (sender, e) =>
            {
                try
                {
                    InputMethodManager imm = (InputMethodManager)((LoginActivity)activity.Target)?.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(((LoginActivity)activity.Target)?.CurrentFocus?.WindowToken, HideSoftInputFlags.NotAlways);

                    if (!((LoginActivity)activity.Target).isNetworkAvailable())
                    {
                        return;
                    }

                    enterOtpValue.Text = string.Empty;
                    InfoText = string.Empty;
                    ErrorText = "Sending OTP...";
                    ResendBtnEnable(false);
                    OtpImageSet = 2;
                    // Stops the current countdown so that the one ResendHandling starts is the
                    // only timer writing to the label.
                    ClearOTPTimer();
                    txtverifyotpErrorMsg.SetTextColor(Color.White);
                    progressBar.Visibility = ViewStates.Visible;
                    ResendApiCall();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOGIN, ex, "resend otp new number verification");
                    ErrorText = "Some error occurred, please try again.";
                    txtverifyotpErrorMsg.SetTextColor(Color.Red);
                    progressBar.Visibility = ViewStates.Gone;
                    SetClickables(true);
                }
            };

            // Two separate try blocks: the first validates (an empty code shows a red prompt,
            // offline returns early) and its exceptions are only logged, so execution still
            // reaches the second, which shows "Verifying...", disables controls and sends the
            // request.
            btnOtpOk.Click += (sender, e) =>
            {
                try
                {
                InputMethodManager imm = (InputMethodManager)((LoginActivity)activity.Target)?.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(((LoginActivity)activity.Target)?.CurrentFocus?.WindowToken, HideSoftInputFlags.NotAlways);
                
                    if (String.IsNullOrEmpty(enterOtpValue.Text))
                    {
                        enterOtpValue.Text = String.Empty;
                        txtverifyotpErrorMsg.SetTextColor(Color.Red);
                        ErrorText = "Please enter the OTP.";
                        OtpImageSet = 0;
                        return;
                    }
                    else if (!((LoginActivity)activity.Target).isNetworkAvailable())
                    {
                        return;
                    }
                    ErrorText = String.Empty;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOGIN, ex, "verify otp : new number verification1" + ex.ToString());
                }
                try
                {
                    ErrorText = "Verifying...";
                    txtverifyotpErrorMsg.SetTextColor(Color.White);
                    progressBar.Visibility = ViewStates.Visible;
                    SetClickables(false);
                    VerifyOtpApiCall();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOGIN, ex, "VerifyOTPForMobileVerification response");
                    ErrorText = "Some error occurred, please try again.";
                    txtverifyotpErrorMsg.SetTextColor(Color.Red);
                    progressBar.Visibility = ViewStates.Gone;
                    SetClickables(true);
                }

            };
                        
            // The Cancel handler is attached only after 400 ms, so taps in that window do nothing.
            // When it runs, it returns to login through the activity and then stops the countdown.
            Handler h = new Handler();
            h.PostDelayed(() => {
                btnOtpCancel.Click += (sender, e) =>
                {
                    InputMethodManager imm = (InputMethodManager)((LoginActivity)activity.Target)?.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(((LoginActivity)activity.Target)?.CurrentFocus?.WindowToken, HideSoftInputFlags.NotAlways);
                    ((LoginActivity)activity.Target).BackToLoginFromRecover();
                    ClearOTPTimer();
                };
            }, 400);
          
        

                // Called last because it touches views found above; it resets the flags and texts
                // and starts the first countdown.
                ChangeViewCall();
            return view;
        }

        /// <summary>
        /// Posts a form to NodeAPI's forgot-password/send-otp with userId as a string, platform,
        /// resend=true and clientName. A code of 200 is handled on the UI thread by ResendHandling.
        /// Any other result shows the server message or a generic one. The error callback prefers
        /// the server message, then errormsg, then the generic text; for example, a null obj with
        /// an empty errormsg gives "Some error occurred, please try again."
        /// </summary>
        private void ResendApiCall()
        {
            ForgotPasswordUserInfo objRecoverAccount = new ForgotPasswordUserInfo();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("userId", currentUserRecoverAccountInfoForgotPass.data.userId.ToString());
            parameters.Add("platform", OTPRequest);
            parameters.Add("resend", true);
            parameters.Add("clientName", GlobalApp.Current.ApplicationKey);
            var apiCallParams = new ApiCallParameters
            {
                ContentKeyValues = parameters,
                Url = $"{GlobalApp.Current.NodeAPI}api/v1/user/forgot-password/send-otp",
                ApiName = "LOGIN"
            };

            TokenHandler.Current.MakePostCallForm(objRecoverAccount, apiCallParams, (obj) =>
            {
                if (obj != null && obj.code == 200)
                {
                    ((LoginActivity)activity.Target).RunOnUiThread(() =>
                    {
                        try
                        {
                            ResendHandling(obj);
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.LOGIN, ex, "An OTP has been sent new number verification");
                        }
                    });
                }
                else
                {
                    txtverifyotpErrorMsg.SetTextColor(Color.Red);
                    ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : "Some error occurred, please try again.";
                    progressBar.Visibility = ViewStates.Gone;
                    SetClickables(true);
                }
            }, (ForgotPasswordUserInfo obj, string errormsg) =>
            {
                ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : string.IsNullOrEmpty(errormsg) ? "Some error occurred, please try again." : errormsg;
                txtverifyotpErrorMsg.SetTextColor(Color.Red);
                progressBar.Visibility = ViewStates.Gone;
                SetClickables(true);
            }, "btnContinue_resetppfr_Click");
        }

        /// <summary>
        /// Re-enables controls, restarts the countdown, restores the hint and toasts the server
        /// message. When data.attemptLeft is 0 or less, it marks resends exhausted, shows the
        /// message in red and dims Resend as not clickable; otherwise Resend comes back after 10
        /// seconds. Example: attemptLeft 1 re-enables after the delay, attemptLeft 0 exhausts. A
        /// null data counts as not exhausted.
        /// </summary>
        private void ResendHandling(ForgotPasswordUserInfo obj)
        {
            SetClickables(true);
            InitiateOTPTimer();
            InfoText = "If you do not recieve OTP, Click on Resend";
            progressBar.Visibility = ViewStates.Gone;
            ErrorText = string.Empty;
            Toast.MakeText(Activity, obj.message, ToastLength.Short).Show();
            if (obj.data != null && obj.data.attemptLeft <= 0)
            {
                resendExhauted = true;
                txtverifyotpErrorMsg.SetTextColor(Color.Red);
                ErrorText = !string.IsNullOrEmpty(obj.message) ? obj.message : "Resend OTP Exhausted.";
                txtOtpResend.Clickable = false;
                txtOtpResend.Alpha = 0.6f;
            }
            else
            {
                new Handler().PostDelayed(() =>
                {
                    txtOtpResend.Enabled = true;
                    txtOtpResend.Alpha = 1f;
                }, 10000);
            }
        }

        /// <summary>
        /// Sets Enabled together with alpha: 1 when enabled, 0.6 when not.
        /// </summary>
        private void ResendBtnEnable(bool enable)
        {
            float alpha = enable ? 1f : 0.6f;
            txtOtpResend.Enabled = enable;
            txtOtpResend.Alpha = alpha;
        }
        /// <summary>
        /// Posts the trimmed code with userId (sent as is, unlike the resend call's string),
        /// platform and clientName to forgot-password/verify-otp. On code 200 it zeroes the label,
        /// stops the timer and hands the response to the activity's MovetoResetPasswordForgot.
        /// Other results show the message and clear the input.
        /// </summary>
        private void VerifyOtpApiCall()
        {
            ForgotPassVerifyOTPInfo objForgotPassVerifyOTP = new ForgotPassVerifyOTPInfo();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("userId", currentUserRecoverAccountInfoForgotPass.data.userId);
            parameters.Add("code", enterOtpValue.Text.Trim());
            parameters.Add("platform", OTPRequest);
            parameters.Add("clientName", GlobalApp.Current.ApplicationKey);
            var apiCallParams = new ApiCallParameters
            {
                ContentKeyValues = parameters,
                Url = $"{GlobalApp.Current.NodeAPI}api/v1/user/forgot-password/verify-otp",
                ApiName = "LOGIN"
            };

            TokenHandler.Current.MakePostCallForm(objForgotPassVerifyOTP, apiCallParams, (obj) =>
            {
                if (obj != null && obj.code == 200)
                {
                    txtOtpTimer.Text = "00:00";
                    ClearOTPTimer();
                    objForgotPassVerifyOTP = obj;                                      
                    ((LoginActivity)activity.Target).MovetoResetPasswordForgot(objForgotPassVerifyOTP);
                }
                else
                {
                    ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : "Some error occurred, please try again.";
                    txtverifyotpErrorMsg.SetTextColor(Color.Red);
                    progressBar.Visibility = ViewStates.Gone;
                    // Clearing the input fires TextChanged, which disables OK. SetClickables then
                    // keeps it disabled: length 0 is under 6 and timerExhauted is false.
                    enterOtpValue.Text = string.Empty;
                    SetClickables(true);

                }
            }, (ForgotPassVerifyOTPInfo obj, string errormsg) =>
            {
                ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : string.IsNullOrEmpty(errormsg) ? "Some error occurred, please try again." : errormsg;
                txtverifyotpErrorMsg.SetTextColor(Color.Red);
                progressBar.Visibility = ViewStates.Gone;
                // Runs only in the error callback, so an attempts-exhausted lock depends on the
                // server reporting it through that path.
                VerifyOtpExhaustedHandling(obj);
                enterOtpValue.Text = string.Empty;
                SetClickables(true);
            }, "RecoverVerifyOtp >Oncreateview");
        }
        /// <summary>
        /// When data.attemptLeft is 0 or less, it dims the input, disables OK and Resend, passes
        /// the server message to the activity's VerifyOtpToOtpAttempsOver and stops the countdown.
        /// A null obj or null data skips all of this.
        /// </summary>
        private void VerifyOtpExhaustedHandling(ForgotPassVerifyOTPInfo obj)
        {
            if (obj != null && obj.data != null && obj.data.attemptLeft <= 0)
            {
                enterOtpValue.Clickable = false;
                enterOtpValue.Alpha = 0.6f;
                OkBtnEnable(false);
                ResendBtnEnable(false);
                ((LoginActivity)activity.Target).VerifyOtpToOtpAttempsOver(obj.message);
                ClearOTPTimer();
            }
        }
        private void OkBtnEnable(bool enable)
        {
            float alpha = enable ? 1f : 0.6f;
            btnOtpOk.Enabled = enable;
            btnOtpOk.Alpha = alpha;
        }

        /// <summary>
        /// Runs on the timer thread each second and returns at once if the activity reference is
        /// gone. Before the deadline it writes the remaining time as mm:ss from the minutes and
        /// seconds parts; for example, 3 minutes 5 seconds left shows "03:05". The exact deadline
        /// still counts as before.
        /// </summary>
        protected void OTPTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var _time = DateTime.Now;
            var loginActivity = (LoginActivity)activity?.Target;
            if (loginActivity == null)
            {
                return;
            }
            if (DateTime.Compare(_time, otpTimeoutTime) <= 0)
            {
                TimeSpan ts = otpTimeoutTime - DateTime.Now;

                loginActivity.RunOnUiThread(() =>
                {
                    txtOtpTimer.Text = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
                    
                });
               
            }
            else
            {
                // Past the deadline, it zeroes the label and stops the timer on the UI thread
                // before choosing the message.
                loginActivity.RunOnUiThread(() =>
                {
                    txtOtpTimer.Text = "00:00";
                    ClearOTPTimer();
                    // With resends exhausted no new code can arrive, so controls are disabled and
                    // timerExhauted is set. Otherwise the message asks the user to Resend, with
                    // Html.FromHtml rendering the bold tag.
                    if (resendExhauted)
                    {
                        txtverifyotpInfoMsg.SetText(Html.FromHtml("Sorry, OTP Service timed out."), TextView.BufferType.Spannable);
                        timerExhauted = true;
                        SetClickables(false);
                    }else
                    {
                        txtverifyotpInfoMsg.SetText(Html.FromHtml("Sorry, OTP Service timed out. Please click on <b>Resend</b> to try again"), TextView.BufferType.Spannable);
                        timerExhauted = false;
                    }
                    txtverifyotpInfoMsg.Visibility = ViewStates.Visible;
                });
                
            }
        }

        /// <summary>
        /// The countdown defaults to 4 minutes and is replaced by the server's otpExpireTime when
        /// that is positive; for example, otpExpireTime 2 sets the deadline two minutes from now.
        /// The resend path stops any previous timer with ClearOTPTimer before this runs.
        /// </summary>
        protected void InitiateOTPTimer()
        {
            int OTP_TIMEOUT = 4;

            if (currentUserRecoverAccountInfoForgotPass != null && currentUserRecoverAccountInfoForgotPass.data != null && currentUserRecoverAccountInfoForgotPass.data.otpExpireTime > 0)
            {
                OTP_TIMEOUT = currentUserRecoverAccountInfoForgotPass.data.otpExpireTime;
            }

            otpTimeoutTime = DateTime.Now.AddMinutes(OTP_TIMEOUT);
            OTPTimer = new Timer(1000);
            OTPTimer.Elapsed += OTPTimer_Elapsed;
            OTPTimer.Enabled = true;
        }

        /// <summary>
        /// Resets the label and disposes the timer. A second call only resets the label, because
        /// OTPTimer is already null.
        /// </summary>
        protected void ClearOTPTimer()
        {
            txtOtpTimer.Text = "00:00";
            if (OTPTimer != null)
            {
                OTPTimer.Dispose();
                OTPTimer = null;
            }
        }

        /// <summary>
        /// Public reset: clears both flags and all texts, starts the countdown, limits input to 6
        /// characters and leaves OK disabled. The TextChanged handler enables OK only for exactly 6
        /// trimmed characters while the timer is not exhausted; for example, "12345" stays disabled
        /// with the invalid drawable, and "123456" enables OK with the valid one.
        /// </summary>
        public void ChangeViewCall()
        {
            resendExhauted = false;
            timerExhauted = false;
            ErrorText = string.Empty;
            InfoText = string.Empty;
            enterOtpValue.Text = string.Empty;
            txtOtpTimer.Text = "00:00";
            InitiateOTPTimer();
            OtpImageSet = 2;
            InfoText = "If you do not recieve OTP, Click on Resend";
            ChangeNumberText();
            enterOtpValue.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(6) });
            btnOtpOk.Enabled = false;
            btnOtpOk.Alpha = 0.6f;

            enterOtpValue.TextChanged += (sdr, args) =>
            {
                if (enterOtpValue.Text.Trim().Length == 6 && !timerExhauted)
                {
                    btnOtpOk.Enabled = true;
                    btnOtpOk.Alpha = 1f;
                    OtpImageSet = 1;
                }else
                {
                    btnOtpOk.Enabled = false;
                    btnOtpOk.Alpha = 0.6f;
                    OtpImageSet = 0;
                }
            };
            // Below API 21 the progress spinner is tinted through DrawableCompat, because the
            // wrapped drawable must be tinted and then unwrapped back onto the bar.
            if ((int)Build.VERSION.SdkInt < 21)
            {
                Drawable t = DrawableCompat.Wrap(progressBar.IndeterminateDrawable);
                DrawableCompat.SetTint(t, ContextCompat.GetColor(Activity, Resource.Color.progress_fill));
                progressBar.IndeterminateDrawable = (Drawable)DrawableCompat.Unwrap(t);
            }
        }
        /// <summary>
        /// When the message contains '*', everything from the first '*' to the end goes on a new
        /// line after the fixed prefix; for example, "Code sent to ****12" becomes the prefix, a
        /// line break and "****12". A message without '*' is shown verbatim, and a null or empty
        /// one hides the label.
        /// </summary>
        private void ChangeNumberText()
        {
            if (currentUserRecoverAccountInfo != null && !string.IsNullOrEmpty(currentUserRecoverAccountInfo.message))
            {
                var index = currentUserRecoverAccountInfo.message.IndexOf('*');
                if (index != -1)
                {
                    var messageText = "An OTP has been send to";
                    var numberText = currentUserRecoverAccountInfo.message.Substring(index, currentUserRecoverAccountInfo.message.Length - index);
                    otpsentText.Text = messageText + "\n" + numberText;
                }
                else
                {
                    otpsentText.Text = currentUserRecoverAccountInfo.message;
                }
            }
            else
            {
                otpsentText.Visibility = ViewStates.Gone;
            }
        }
        /// <summary>
        /// Applies the requested state to OK, then forces it disabled when the input is shorter
        /// than 6 characters and the timer is not exhausted. For example, enabled=true with "123"
        /// typed still leaves OK dimmed.
        /// </summary>
        private void SetClickables(bool enabled)
        {
            float alpha = enabled ? 1f : 0.6f;
            btnOtpOk.Alpha = alpha;
            btnOtpOk.Enabled = enabled;
            if (enterOtpValue.Text.Length < 6 && !timerExhauted)
            {
                btnOtpOk.Alpha = 0.6f;
                btnOtpOk.Enabled = false;
            }
        }

        /// <summary>
        /// Entry point for a code supplied from outside; it takes the same path as the SMS
        /// callback.
        /// </summary>
        public void VerifyOTP(string otp)
        {
            enterOtpValue.Text = otp;
            btnOtpOk.PerformClick();
        }

        /// <summary>
        /// Disposing the timer stops further ticks, and nulling the reference makes any tick
        /// already queued return early.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            if (OTPTimer != null)
            {
                OTPTimer.Dispose();
                OTPTimer = null;
            }
            activity = null;
        }

        /// <summary>
        /// Drops the activity reference as soon as the fragment leaves its host.
        /// </summary>
        public override void OnDetach()
        {
            base.OnDetach();
            activity = null;
        }
        /// <summary>
        /// Shows a red message on the UI thread and re-enables controls through SetClickables.
        /// Nothing runs once the activity reference is gone, and exceptions are only logged.
        /// </summary>
        internal override void OnSFSError(string msg)
        {
            ((LoginActivity)activity?.Target)?.RunOnUiThread(() =>
            {
                try
                {
                    ErrorText = msg;
                    txtverifyotpErrorMsg.SetTextColor(Color.Red);
                    progressBar.Visibility = ViewStates.Gone;
                    SetClickables(true);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "OnSFSError");
                }
            });
        }
    }
}
