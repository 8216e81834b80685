/*
 * Lets a user who has passed OTP verification for a forgotten password choose a new one and submit
 * it to the node API. SetViews keeps OK disabled until the fields hold at least eight characters.
 * The OK click validates the entries, locks the form and calls GetRecoverAccountInfo, whose
 * callbacks either hand the reply to LoginActivity.ShowPasswordChangeSuccessfullForgotPass or
 * unlock the form with an error. forgotpassverifyOTPInfo must be set before OK is pressed, because
 * it supplies the user id and the code.
 */
using Android.OS;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.Content;
using Android.Views.InputMethods;
using Android.Widget;

namespace MonoPoker.Fragments.Logins
{

    public class ResetPassword : LoginFragments
    {
        internal UserRecoverAccountInfo userRecoverAccountInfo = null;
        /// <summary>
        /// Result of the earlier OTP verification. Its data.userId and data.systemCode are sent in
        /// the change request.
        /// </summary>
        internal ForgotPassVerifyOTPInfo forgotpassverifyOTPInfo = null;
        TextView txtforgetpassResult;
        EditText enterConfirmpassword;
        EditText enterPassword;
        Button btnOk;
        Button btnCancel;
        ProgressBar progressBar = null;
        WeakReference activity;


        /// <summary>
        /// Setting text also toggles visibility: empty hides the result label and anything else
        /// shows it. Each caller sets the colour separately.
        /// </summary>
        public string ErrorText {
            get { return txtforgetpassResult.Text; }
            set
            {
                txtforgetpassResult.Text = value;
                if (string.IsNullOrEmpty(txtforgetpassResult.Text))
                    txtforgetpassResult.Visibility = Android.Views.ViewStates.Gone;
                else
                    txtforgetpassResult.Visibility = Android.Views.ViewStates.Visible;
            }
        }

        public ResetPassword()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = new WeakReference(Activity as LoginActivity);
            Activity.Window.ClearFlags(Android.Views.WindowManagerFlags.NotTouchable);
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.old_reset_pass, container, false);
            view.Post(((LoginActivity)activity.Target).CallFrameTreeObserver);

            btnOk = (Button)view.FindViewById(Resource.Id.btnOk);
            btnCancel = (Button)view.FindViewById(Resource.Id.btnCancel);
            enterConfirmpassword = (EditText)view.FindViewById(Resource.Id.user_confirm_password);
            enterPassword = (EditText)view.FindViewById(Resource.Id.user_password);
            txtforgetpassResult = (TextView)view.FindViewById(Resource.Id.user_login_result);
            progressBar = (ProgressBar)view.FindViewById(Resource.Id.forgot_password_progressBar);
            // OK is wired at once, but Cancel is wired only after a 400 ms delay, so Cancel taps
            // in that window do nothing.
            btnOk.Click += (RecoverBtn_TouchUpInside);
            btnCancel.Enabled = true;
            var handler = new Handler();
            handler.PostDelayed(() =>
            {
                // Disables Cancel on the first tap so repeated taps cannot navigate back more than
                // once.
                btnCancel.Click += delegate {
                    btnCancel.Enabled = false;
                    ((LoginActivity)activity.Target).BackToLoginFromRecover();
                };
            }, 400);
            SetViews();
            return view;
        }

        /// <summary>
        /// Hides the keyboard and returns silently without network. It then checks, in order, that
        /// the new password is not blank, the confirmation is not blank and the two match exactly,
        /// and the first failed check sets a message and returns. Only when all pass is the form
        /// locked, the spinner shown and the request sent; exceptions are logged.
        /// </summary>
        private void RecoverBtn_TouchUpInside(object sender, EventArgs e)
        {
            try
            {
                InputMethodManager inputManager = ((LoginActivity)activity.Target).GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager;
                inputManager.HideSoftInputFromWindow(((LoginActivity)activity.Target).CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                if (!((LoginActivity)activity.Target).isNetworkAvailable())
                    return;
                
                if (string.IsNullOrEmpty(enterPassword.Text))
                {
                    ErrorText = "New password can not be blank.";
                    return;
                }
                if (string.IsNullOrEmpty(enterConfirmpassword.Text))
                {
                    ErrorText = "Confirm passwrod can not be blank";
                    return;
                }
                if (!enterConfirmpassword.Text.Equals(enterPassword.Text))
                {
                    ErrorText = "New  and confirm password does not match.";
                    return;
                }

                // SetClickables(false) disables both buttons and both fields and dims the buttons
                // to 0.6 alpha while the request is pending.
                btnOk.Clickable = false;
                SetClickables(false);
                progressBar.Visibility = Android.Views.ViewStates.Visible;

                // Shown in white as a status line; the callbacks switch the label back to red when
                // they report an error.
                ErrorText = "Getting Account Details...";
                txtforgetpassResult.SetTextColor(Color.White);
                GetRecoverAccountInfo(forgotpassverifyOTPInfo);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "RecoverBtn_TouchUpInside");
            }
        }

        /// <summary>
        /// Builds a form post with userId, the hashed passwords, the OTP system code and the client
        /// name, and sends it through TokenHandler to api/v1/user/forgot-password/change on the
        /// node API. A null objForgotPassVerify or null data throws while the parameters are built.
        /// That exception is caught by the outer handler, which shows the generic error and unlocks
        /// the form.
        /// </summary>
        private void GetRecoverAccountInfo(ForgotPassVerifyOTPInfo objForgotPassVerify)
        {
            try
            {
                ForgotPasswordUserInfo objForgotPassVerifyOTP = new ForgotPasswordUserInfo();
                Dictionary<string, object> ContentParams = new Dictionary<string, object>();
                ContentParams.Add("userId", objForgotPassVerify.data.userId.ToString());
                // The entry is trimmed before hashing with Utility.sha256_hash, so leading and
                // trailing spaces are not part of the value sent.
                ContentParams.Add("newPassword", Utility.sha256_hash(enterPassword.Text.Trim()));
                ContentParams.Add("confirmPassword", Utility.sha256_hash(enterPassword.Text.Trim()));
                ContentParams.Add("code", objForgotPassVerify.data.systemCode);
                ContentParams.Add("clientName", GlobalApp.Current.ApplicationKey);


                ApiCallParameters apiCallParameters = new ApiCallParameters();
                apiCallParameters.ContentKeyValues = ContentParams;
                apiCallParameters.Url = string.Format("{0}api/v1/user/forgot-password/change", GlobalApp.Current.NodeAPI);
                apiCallParameters.ApiName = "LOGIN";
                // The first callback receives a parsed reply. The second receives a failure,
                // possibly with a reply object and an error string.
                TokenHandler.Current.MakePostCallForm<ForgotPasswordUserInfo>(objForgotPassVerifyOTP, apiCallParameters, (obj) =>
                {
                    try
                    {
                        // Only a 200 code counts as success. Any other reply unlocks the form and
                        // shows the server's message, or a generic one if it sent none.
                        if (obj != null && obj.code == 200)
                        {
                            objForgotPassVerifyOTP = obj;
                            ((LoginActivity)activity.Target)?.ShowPasswordChangeSuccessfullForgotPass(objForgotPassVerifyOTP);
                        }
                        else
                        {
                            txtforgetpassResult.SetTextColor(Color.Red);
                            SetClickables(true);
                            ErrorText = (obj != null && !string.IsNullOrEmpty(obj.message)) ? obj.message : "Some error occurred, please try again.";
                        }
                    }
                    catch (Exception ex)
                    {
                        btnOk.Clickable = true;
                        ErrorText = "Some error occurred, please try again.";
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "GetRecoverAccountInfo");
                        txtforgetpassResult.SetTextColor(Color.Red);
                        progressBar.Visibility = Android.Views.ViewStates.Gone;
                        SetClickables(true);
                    }
                }, (obj, errormsg) =>
                {
                    try
                    {
                        txtforgetpassResult.SetTextColor(Color.Red);
                        SetClickables(true);
                        // The message is chosen in order: the reply's message if present, else
                        // errormsg if non-empty, else the generic text.
                        ErrorText = ((obj != null && !string.IsNullOrEmpty(obj.message)) ? obj.message : (string.IsNullOrEmpty(errormsg) ? "Some error occurred, please try again." : errormsg));
                    }
                    catch (Exception ex)
                    {
                        btnOk.Clickable = true;
                        ErrorText = "Some error occurred, please try again.";
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "GetRecoverAccountInfo");
                        txtforgetpassResult.SetTextColor(Color.Red);
                        progressBar.Visibility = Android.Views.ViewStates.Gone;
                        SetClickables(true);
                    }
                }, "GetRecoverAccountInfo");
                progressBar.Visibility = Android.Views.ViewStates.Gone;
                btnOk.Clickable = true;
            }
            catch (Exception ex)
            {
                btnOk.Clickable = true;
                ErrorText = "Some error occurred, please try again.";
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "GetRecoverAccountInfo");
                txtforgetpassResult.SetTextColor(Color.Red);
                progressBar.Visibility = Android.Views.ViewStates.Gone;
                SetClickables(true);
            }
        }

        /// <summary>
        /// Enables or disables both buttons and both fields, with alpha 1 or 0.6. OK stays disabled
        /// and dimmed while either trimmed field is shorter than 8 characters, so
        /// SetClickables(true) with password "abc" leaves only Cancel and the fields active.
        /// </summary>
        private void SetClickables(bool enabled)
        {
            float alpha = enabled ? 1f : 0.6f;
            btnOk.Alpha = alpha;
            btnCancel.Alpha = alpha;
            btnOk.Enabled = enabled;
            btnCancel.Enabled = enabled;
            enterPassword.Enabled = enabled;
            enterConfirmpassword.Enabled = enabled;
            if (enterPassword.Text.Trim().Length < 8)
            {
                btnOk.Enabled = false;
                btnOk.Alpha = 0.6f;
            }
            if (enterConfirmpassword.Text.Trim().Length < 8)
            {
                btnOk.Enabled = false;
                btnOk.Alpha = 0.6f;
            }
        }

        /// <summary>
        /// Clears the message, starts OK disabled and dimmed, and attaches the length checks that
        /// decide when OK becomes usable.
        /// </summary>
        private void SetViews()
        {
            ErrorText = string.Empty;
            txtforgetpassResult.SetTextColor(Color.Red);
            btnOk.Alpha = 0.6f;
            btnOk.Enabled = false;
            // Each handler checks only its own field. Under 8 trimmed characters shows the
            // minimum-length message and disables OK, 8 or more clears the message and enables OK,
            // and an empty field disables OK with no message. Matching the two fields is left to
            // the OK click.
            enterPassword.TextChanged += delegate
            {
                if (enterPassword.Text.Trim().Length < 8)
                {
                    ErrorText = "Confirm Password should be 8 character long minimum.";
                    btnOk.Enabled = false;
                    btnOk.Alpha = 0.6f;
                }
                else
                {
                    ErrorText = string.Empty;
                    btnOk.Enabled = true;
                    btnOk.Alpha = 1f;
                }
                if (enterPassword.Text.Trim().Length == 0)
                {
                    ErrorText = string.Empty;
                    btnOk.Enabled = false;
                    btnOk.Alpha = 0.6f;
                }
            };

            enterConfirmpassword.TextChanged += delegate
            {
                if (enterConfirmpassword.Text.Trim().Length < 8)
                {
                    ErrorText = "Confirm Password should be 8 character long minimum.";
                    btnOk.Enabled = false;
                    btnOk.Alpha = 0.6f;
                }
                else
                {
                    ErrorText = string.Empty;
                    btnOk.Enabled = true;
                    btnOk.Alpha = 1f;
                }
                if (enterConfirmpassword.Text.Trim().Length == 0)
                {
                    ErrorText = string.Empty;
                    btnOk.Enabled = false;
                    btnOk.Alpha = 0.6f;
                }
            };

            
            // Below API 21 the spinner drawable is tinted with the mpolChat colour through
            // DrawableCompat.
            if ((int)Build.VERSION.SdkInt < 21)
            {
                var wrapDrawable = DrawableCompat.Wrap(progressBar.IndeterminateDrawable);
                DrawableCompat.SetTint(wrapDrawable, ContextCompat.GetColor(Activity, Resource.Color.mpolChat));
                progressBar.IndeterminateDrawable = DrawableCompat.Unwrap(wrapDrawable);
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            activity = null;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            activity = null;
        }

        /// <summary>
        /// Runs on the UI thread only while the activity reference is still set. It unlocks the
        /// form, hides the spinner and shows msg in red.
        /// </summary>
        internal override void OnSFSError(string msg)
        {
            ((LoginActivity)activity?.Target)?.RunOnUiThread(() =>
            {
                try
                {
                    btnOk.Clickable = true;
                    ErrorText = msg;
                    txtforgetpassResult.SetTextColor(Color.Red);
                    progressBar.Visibility = Android.Views.ViewStates.Gone;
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
