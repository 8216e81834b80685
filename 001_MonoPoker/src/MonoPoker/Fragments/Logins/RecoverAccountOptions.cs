/*
 * Lets a user pick whether a one-time password goes to their email or their phone, then asks the
 * server to send it. OnCreateView inflates the layout, wires the checkbox and button handlers and
 * calls ShowResetPasswordPanel, which fills the choices from userRecoverAccountInfo. The continue
 * button locks the controls, records the chosen channel and posts to a forgot-password or a login
 * send-otp endpoint, depending on Otpviewtype. On success the response goes to LoginActivity; on
 * failure SetUIControls unlocks the controls and ErrorText shows the message. The host activity is
 * held only through a WeakReference, which is cleared on detach and destroy.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using MonoPoker.Priridor.entities;
using MonoPoker.Controllers;
using MonoPoker.Utilities;

namespace MonoPoker.Fragments.Logins
{
    public class RecoverAccountOptions : LoginFragments
    {
        TextView txtOtpResult, txtResetPassUser;
        TextView btnLoginSignup, btnOtpCancel;
        Button btnOtpOk;
        /// <summary>
        /// Host LoginActivity, held weakly and cast from Target at each use; set to null in
        /// OnDetach and OnDestroy.
        /// </summary>
        WeakReference activity;
        CheckBox chkEmail_resetppfr, chkPhone_resetppfr;
        ProgressBar progressBar;

        /// <summary>
        /// Channel name ("email" or "mobile") and its address or number, plus the user name, cached
        /// at click time so the send-otp callback can copy them into the response.
        /// </summary>
        string otpRequest;
        string otpUserName;
        string otpValue;
        /// <summary>
        /// LoginNewOtp sends through the login sendOtp endpoint, and ShowResetPasswordPanel may
        /// send automatically; any other value uses the forgot-password endpoint.
        /// </summary>
        public OtpViewType Otpviewtype;
        public int otpUserId;
        /// <summary>
        /// Source of the userName, email, mobile and userId used throughout; read in OnCreateView,
        /// so it has to be assigned before the view is created.
        /// </summary>
        internal ForgotPasswordUserInfo userRecoverAccountInfo;
        internal UserRecoverAccountInfo userLoginAccountInfo;
        public RecoverAccountOptions()
        {
        }
        public RecoverAccountOptions(OtpViewType otpViewType)
        {
            Otpviewtype = otpViewType;
        }
        /// <summary>
        /// Assigning an empty or null string collapses the label (Gone) rather than leaving a blank
        /// gap; any other text makes it visible. Needs the view to exist.
        /// </summary>
        public string ErrorText
        {
            get { return txtOtpResult.Text; }
            set { txtOtpResult.Text = value;
                if (string.IsNullOrEmpty(txtOtpResult.Text))
                {
                    txtOtpResult.Visibility = ViewStates.Gone;
                    return;
                }
                txtOtpResult.Visibility = ViewStates.Visible;
            }
        }
        /// <summary>
        /// Same show/hide rule as ErrorText, applied to the masked user name label.
        /// </summary>
        public string UserNameText
        {
            get { return txtResetPassUser.Text; }
            set
            {
                txtResetPassUser.Text = value;
                if (string.IsNullOrEmpty(txtResetPassUser.Text))
                {
                    txtResetPassUser.Visibility = ViewStates.Gone;
                    return;
                }
                txtResetPassUser.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// OnCreate, called only once, use for initialize your classes
        /// </summary>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // If the host is not a LoginActivity, the cast gives null and Target is null.
            activity = new WeakReference(Activity as LoginActivity);

            // Clears NotTouchable so the window accepts touches while this fragment is shown.
            Activity.Window.ClearFlags(WindowManagerFlags.NotTouchable);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_resetppfr, container, false);
            // Runs the activity's CallFrameTreeObserver after the view has been attached and laid
            // out.
            view.Post(((LoginActivity)activity.Target).CallFrameTreeObserver);
            btnOtpOk = view.FindViewById<Button>(Resource.Id.btnOtpOk);
            btnOtpCancel = view.FindViewById<TextView>(Resource.Id.btnOtpCancel);
            txtOtpResult = view.FindViewById<TextView>(Resource.Id.txtOtpResult);
            btnLoginSignup = view.FindViewById<TextView>(Resource.Id.btnLoginSignup);
            txtResetPassUser = view.FindViewById<TextView>(Resource.Id.txtResetPassUser);
            progressBar = view.FindViewById<ProgressBar>(Resource.Id.pbar);
            chkEmail_resetppfr = view.FindViewById<CheckBox>(Resource.Id.chk_email_resetppfr);
            chkPhone_resetppfr = view.FindViewById<CheckBox>(Resource.Id.chk_phone_resetppfr);


            chkEmail_resetppfr.SetTypeface(((LoginActivity)activity.Target).typefaceAvantiBold, TypefaceStyle.Bold);
            chkPhone_resetppfr.SetTypeface(((LoginActivity)activity.Target).typefaceAvantiBold, TypefaceStyle.Bold);

            chkEmail_resetppfr.CheckedChange += chkEmail_resetppfr_CheckedChange;
            chkPhone_resetppfr.CheckedChange += chkPhone_resetppfr_CheckedChange;


            btnOtpOk.Click += btnContinue_resetppfr_Click;

            // The Cancel handler is only attached after 400 ms, so taps on Cancel in that first
            // interval do nothing.
            var mHandler = new Handler();
            mHandler.PostDelayed(() =>
            {
                btnOtpCancel.Click += (object sender, EventArgs e) =>
                {
                    ((LoginActivity)activity.Target).BackToLoginFromRecover();
                };
            }, 400);

            btnLoginSignup.Clickable = true;
            // Assigning PaintFlags replaces every existing flag with just UnderlineText.
            btnLoginSignup.PaintFlags = PaintFlags.UnderlineText;

            btnOtpCancel.Clickable = true;
            btnOtpCancel.PaintFlags = PaintFlags.UnderlineText;

            var mHandler3 = new Handler();
            mHandler3.PostDelayed(() =>
            {
                // Also attached after a 400 ms delay; the link opens the verify-number flow.
                btnLoginSignup.Click += (object sender, EventArgs e) =>
                {
                    ((LoginActivity)activity.Target).VerifyOtpToVerifyNumber();
                };
            }, 400);

            // Runs last because it reads and changes the checkboxes and progress bar found above.
            ShowResetPasswordPanel();
            return view;
        }

        /// <summary>
        /// With both boxes visible they act as a pair: checking phone unchecks email and unchecking
        /// phone checks email. The nested CheckedChange on email then sets phone to the value it
        /// already has, so no further event fires and the loop stops.
        /// </summary>
        private void chkPhone_resetppfr_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (chkEmail_resetppfr.Visibility == ViewStates.Visible)
            {
                chkEmail_resetppfr.Checked = !chkPhone_resetppfr.Checked;
            }
            ErrorText = string.Empty;
        }

        /// <summary>
        /// Mirror of the phone handler; also clears any shown error once the user changes the
        /// selection.
        /// </summary>
        private void chkEmail_resetppfr_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (chkPhone_resetppfr.Visibility == ViewStates.Visible)
            {
                chkPhone_resetppfr.Checked = !chkEmail_resetppfr.Checked;
            }
            ErrorText = string.Empty;
        }

        /// <summary>
        /// Handles reset password panel UI logic.
        /// Shows /hides email/phone checkboxes based on the available info
        /// Send otp is triggered if email/phone is hidden
        /// </summary>
        private void ShowResetPasswordPanel()
        {
            try
            {
                // The user name line is shown when there is an email, or when both a user name and
                // a mobile exist.
                if ((!string.IsNullOrEmpty(userRecoverAccountInfo.data.userName) &&
                    !string.IsNullOrEmpty(userRecoverAccountInfo.data.mobile)) ||
                    !string.IsNullOrEmpty(userRecoverAccountInfo.data.email))
                {
                    string userName = userRecoverAccountInfo.data.userName ?? string.Empty;
                    // Keeps the first two characters and masks the rest: "alice" becomes "al***".
                    if (userName.Length >= 2)
                    {
                        string maskUsername = new string('*', userName.Length - 2);
                        UserNameText = "Username : " + userName.Substring(0, 2) + maskUsername;
                    }
                    else if (userName.Length == 1)
                    {
                        string maskusername = new string('*', 1);
                        UserNameText = "Username : " + userName.Substring(0, 1) + maskusername;
                    }
                }

                // Each channel with no value is hidden, so only the available choices remain.
                if (!string.IsNullOrEmpty(userRecoverAccountInfo.data.email))
                { chkEmail_resetppfr.Text = userRecoverAccountInfo.data.email; }
                else
                { chkEmail_resetppfr.Visibility = ViewStates.Gone; }
                if (!string.IsNullOrEmpty(userRecoverAccountInfo.data.mobile))
                { chkPhone_resetppfr.Text = userRecoverAccountInfo.data.mobile; }
                else
                { chkPhone_resetppfr.Visibility = ViewStates.Gone; }

                // Email is checked by default when shown; otherwise phone is checked, even if
                // phone was hidden too.
                if (chkEmail_resetppfr.Visibility == ViewStates.Visible)
                { chkEmail_resetppfr.Checked = true; }
                else
                { chkPhone_resetppfr.Checked = true; }

                // With at most one channel available there is nothing to choose. Mobile is used if
                // present, otherwise email, also when both are empty.
                if (string.IsNullOrEmpty(userRecoverAccountInfo.data.mobile) || string.IsNullOrEmpty(userRecoverAccountInfo.data.email))
                {
                    string sendotpto;
                    if (!string.IsNullOrEmpty(userRecoverAccountInfo.data.mobile) )
                    {
                        sendotpto = "mobile";
                    }
                    else
                    {
                        sendotpto = "email";
                    }
                    // Only the login-with-OTP flow sends at once, without the Continue tap; this
                    // path does not lock the controls.
                    if (Otpviewtype == OtpViewType.LoginNewOtp)
                    {
                        SendLoginOTP(sendotpto);
                    }
                }
                // Below API 21 the indeterminate drawable is tinted through DrawableCompat: wrap,
                // tint with the yellowpoker colour, then unwrap back onto the bar.
                if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                {
                    var drawable = Android.Support.V4.Graphics.Drawable.DrawableCompat.Wrap(progressBar.IndeterminateDrawable);
                    Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(drawable, ContextCompat.GetColor(Activity, Resource.Color.yellowpoker));
                    progressBar.IndeterminateDrawable = Android.Support.V4.Graphics.Drawable.DrawableCompat.Unwrap(drawable);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null userRecoverAccountInfo, is logged here, and the
                // panel may stay partly filled.
                LogManager.WriteToFile(LogManager.LogTags.SIGNUP, ex, "ShowResetPasswordPanel");
            }

        }

        private void btnContinue_resetppfr_Click(object sender, EventArgs e)
        {
            ForgotPasswordUserInfo otpUserData = null;
            ErrorText = string.Empty;
            txtOtpResult.SetTextColor(Color.Red);

            // These two branches only set the message and do not return; only the both-unchecked
            // check below stops the click.
            if (!chkEmail_resetppfr.Checked && chkPhone_resetppfr.Visibility == ViewStates.Gone)
            { ErrorText = "Please select any checkboxes ."; }

            else if (!chkPhone_resetppfr.Checked && chkEmail_resetppfr.Visibility == ViewStates.Gone)
            { ErrorText = "Please select any checkboxes ."; }

            if (!chkEmail_resetppfr.Checked && !chkPhone_resetppfr.Checked)
            {
                ErrorText = "Please select any checkboxes .";
                return;
            }

            // With no network the click ends here, before any control is locked.
            if (!((LoginActivity)activity.Target).isNetworkAvailable())
                return;
            // Locks the inputs and dims both buttons while the request runs; SetUIControls undoes
            // all of this.
            ErrorText = "Please wait ..";
            txtOtpResult.SetTextColor(Color.White);
            progressBar.Visibility = ViewStates.Visible;
            txtOtpResult.Enabled = false;
            btnOtpCancel.Alpha = 0.6f;
            btnOtpCancel.Enabled = false;

            btnOtpOk.Enabled = false;
            btnOtpOk.Alpha = 0.6f;
            chkEmail_resetppfr.Enabled = false;
            chkPhone_resetppfr.Enabled = false;

            otpUserName = userRecoverAccountInfo.data.userName;
            otpUserId = userRecoverAccountInfo.data.userId;

            // Email wins if both boxes are checked. The mobile path also calls AskPermission
            // before sending.
            if (chkEmail_resetppfr.Checked)
            {
                otpRequest = "email";
                otpValue = userRecoverAccountInfo.data.email;
            }
            else
            {
                otpRequest = "mobile";
                ((LoginActivity)activity.Target).AskPermission();
                otpValue = userRecoverAccountInfo.data.mobile;
            }

            try
            {
                // Every view type except LoginNewOtp goes to the forgot-password send-otp
                // endpoint.
                if (Otpviewtype != OtpViewType.LoginNewOtp)
                {
                    LogManager.WriteToFile(LogManager.LogTags.FORGOT_PASSWORD, "btnContinue_resetppfr_Click", string.Format("Sending OTP for userName:{0},otpRequest:{1}", userRecoverAccountInfo.data.userName, otpRequest), "LOBBY");
                    otpUserData = new ForgotPasswordUserInfo();

                    string api_url = string.Format("{0}api/v1/user/forgot-password/send-otp", Global.GlobalApp.Current.NodeAPI);
                    System.Collections.Generic.Dictionary<string, object> loginContentKeyValues = new System.Collections.Generic.Dictionary<string, object>();
                    // userId is sent here as a string, while SendLoginOTP sends the raw value.
                    loginContentKeyValues.Add("userId", userRecoverAccountInfo.data.userId.ToString());
                    loginContentKeyValues.Add("platform", otpRequest);
                    loginContentKeyValues.Add("resend", false);
                    loginContentKeyValues.Add("clientName", Global.GlobalApp.Current.ApplicationKey);
                    ApiCallParameters loginParams = new ApiCallParameters()
                    {
                        ContentKeyValues = loginContentKeyValues,
                        Url = api_url,
                        ApiName = "LOGIN"
                    };

                    TokenHandler.Current.MakePostCallForm<ForgotPasswordUserInfo>(otpUserData, loginParams, (obj) =>
                    {
                        // Only code 200 counts as success. The cached name, userId and otpValue
                        // are written into the response; when email was chosen the address goes
                        // into the mobile field.
                        if (obj != null && obj.code == 200)
                        {
                            obj.data.userName = otpUserName;
                            obj.data.mobile = otpValue;
                            obj.data.userId = otpUserId;

                            // If the activity is gone the result is dropped and the controls stay
                            // locked.
                            var loginActivity = activity?.Target as LoginActivity;
                            if (loginActivity == null)
                                return;
                            // RecoverPassword moves to the forgot-password OTP screen; the other
                            // types pass their view type on to the new-mobile OTP flow.
                            if (Otpviewtype == OtpViewType.RecoverPassword)
                            {
                                loginActivity.MoveToRecoverOtpVerifyForgotPass(obj, otpRequest);
                            }
                            else
                            {
                                loginActivity.OtpForNewMobileForgotPass(obj, Otpviewtype, otpRequest);
                            }
                        }
                        else
                        {
                            // A reply without code 200 unlocks the controls and shows the server
                            // message, or a generic one if it has none.
                            SetUIControls();
                            ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : "Some error occurred, please try again.";
                        }
                    }, (obj, errormsg) =>
                    {
                        // On a failed call the message comes from the response first, then
                        // errormsg, then the generic text.
                        SetUIControls();
                        ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : string.IsNullOrEmpty(errormsg) ?
                            "Some error occurred, please try again." : errormsg;
                    }, "btnContinue_resetppfr_Click");
                }
                else
                {
                    SendLoginOTP(otpRequest);
                }
            }
            catch (Exception ex)
            {
                // An exception while building or starting the request is logged, and the controls
                // are unlocked so the user can retry.
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "GetRecoverAccountInfo");
                ErrorText = "Some error occurred, please try again.";
                SetUIControls();
            }

        }

        /// <summary>
        /// Used both from ShowResetPasswordPanel and from the Continue click. The login sendOtp
        /// endpoint gets the userId, the channel in sendotpto and resend=false.
        /// </summary>
        public void SendLoginOTP(string sendotpto)
        {
            LogManager.WriteToFile(LogManager.LogTags.OtpLogin, "btnContinue_resetppfr_Click", string.Format("Sending OTP for userName:{0},otpRequest:{1}", userRecoverAccountInfo.data.userName, otpRequest), "LOBBY");

            ForgotPassVerifyOTPInfo Login_with_otpUserData = new ForgotPassVerifyOTPInfo();

            System.Collections.Generic.Dictionary<string, object> loginContentKeyValues = new System.Collections.Generic.Dictionary<string, object>();
            loginContentKeyValues.Add("userId", userRecoverAccountInfo.data.userId);
            loginContentKeyValues.Add("platform", sendotpto);
            loginContentKeyValues.Add("resend", false);
            loginContentKeyValues.Add("clientName", Global.GlobalApp.Current.ApplicationKey);
            ApiCallParameters loginParams = new ApiCallParameters()
            {
                Url = string.Format("{0}api/v1/user/login/sendOtp", Global.GlobalApp.Current.NodeAPI),
                ApiName = "LOGIN",
                ContentKeyValues = loginContentKeyValues
            };

            TokenHandler.Current.MakePostCallForm<ForgotPassVerifyOTPInfo>(Login_with_otpUserData, loginParams, (obj) =>
            {

                if (obj != null && obj.code == 200)
                {
                    // The response data is filled for the next screen: userId as a string, and the
                    // chosen address (email or number) in the mobile field.
                    obj.data.userId = userRecoverAccountInfo.data.userId.ToString();
                    if (sendotpto != "email")
                    {
                        obj.data.mobile = !string.IsNullOrEmpty(userRecoverAccountInfo.data.mobile.ToString()) ? userRecoverAccountInfo.data.mobile.ToString() : string.Empty;


                    }
                    else
                    {
                        obj.data.mobile = !string.IsNullOrEmpty(userRecoverAccountInfo.data.email.ToString()) ? userRecoverAccountInfo.data.email.ToString() : string.Empty;

                    }

                    // The channel is stored in the response so the OTP screen knows where the code
                    // went; the call is skipped if the activity is gone.
                    obj.data.otprequest = sendotpto;
                    ((LoginActivity)activity?.Target)?.OtpForLoginWithOtp(obj, Otpviewtype,null);

                }
                else
                {
                    // A reply without code 200 unlocks the controls and shows the server message
                    // or the generic fallback.
                    SetUIControls();
                    ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : "Some error occurred, please try again.";
                }

            }, (obj, errormsg) =>
            {
                // The colour is set to red again after the unlock, so the message shows as an
                // error even when the send was started automatically.
                SetUIControls();
                txtOtpResult.SetTextColor(Color.Red);
                ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : string.IsNullOrEmpty(errormsg) ?
                            "Some error occurred, please try again." : errormsg;

            }, "SendLoginOTP");
        }


        /// <summary>
        /// Undoes the lock from the Continue click: hides the progress bar, re-enables the
        /// checkboxes and buttons at full opacity, and leaves the result text red for the next
        /// message.
        /// </summary>
        private void SetUIControls()
        {
            txtOtpResult.SetTextColor(Color.Red);

            progressBar.Visibility = ViewStates.Gone;
            txtOtpResult.Enabled = true;
            btnOtpCancel.Enabled = true;
            txtOtpResult.Alpha = 1;
            btnOtpCancel.Alpha = 1f;
            chkEmail_resetppfr.Enabled = true;
            chkPhone_resetppfr.Enabled = true;

            btnOtpOk.Enabled = true;
            btnOtpOk.Alpha = 1;
        }

        /// <summary>
        /// Clearing the reference makes the callbacks that use activity?.Target drop late results
        /// instead of reaching a detached activity.
        /// </summary>
        public override void OnDetach()
        {
            base.OnDetach();
            activity = null;
        }

        /// <summary>
        /// Also cleared here, in case OnDestroy runs without a preceding OnDetach.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            activity = null;
        }
    }
}
