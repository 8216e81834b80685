/*
 * Runs the screen where a user enters a username, e-mail or mobile number, either to recover an
 * account or to log in with a one-time password. The button is enabled only once the trimmed input
 * reaches three characters. A click hides the keyboard, checks the network, locks the controls and
 * posts the input as a form. The otpViewType field picks the endpoint, and on success the result
 * goes to the hosting LoginActivity for the next screen. Every completion path calls SetUIControls
 * to unlock the controls, and failures show a red message through ErrorText. OnCreate must run
 * before OnCreateView, because the latter reads the activity reference that OnCreate sets.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MonoPoker.Priridor.entities;
using Org.Json;
using System.Collections.Generic;
using MonoPoker.Controllers;
using Sfs2X.Entities.Data;
using Newtonsoft.Json;
using Sfs2X.Entities;
using Sfs2X.Requests;
using Sfs2X;
using Sfs2X.Requests.Buddylist;
using Sfs2X.Util;
using Sfs2X.Entities.Invitation;

namespace MonoPoker.Fragments.Logins
{
    public class RecoverAccount : LoginFragments
    {

        #region UI Controls

        TextView btnLoginForgotPass;
        TextView txtforgetpassResult;
        TextView txtforgetpasspopuptitle;
        EditText txtforgetpassuser;
        Button btnforgetpassrecover, btnforgetpasscancel;
        ProgressBar progressBar;

        #endregion

        #region Custom Fields

        /// <summary>
        /// Holds the hosting LoginActivity without keeping it alive; OnDestroy and OnDetach set
        /// this field to null, and the callbacks that read it through ?. then skip their work.
        /// </summary>
        WeakReference activity;
        ImageView imgAccount;
        /// <summary>
        /// After the two-argument constructor this is never null (empty when no user was given);
        /// OnCreateView copies it into the input box.
        /// </summary>
        private string userName;
        /// <summary>
        /// Selects between the recovery flow and the OTP login flow, which changes the title, the
        /// button text, the endpoint called and the next screen.
        /// </summary>
        private OtpViewType otpViewType;
        #endregion

        public RecoverAccount()
        {

        }

        /// <summary>
        /// A null or empty user becomes string.Empty, so the IsNullOrEmpty check in OnCreateView is
        /// the only test needed before prefilling.
        /// </summary>
        public RecoverAccount(string user, OtpViewType otpViewType)
        {
            if (!string.IsNullOrEmpty(user))
            {
                userName = user;
            }
            else
            {
                userName = string.Empty;
            }
            this.otpViewType = otpViewType;
        }

        /// <summary>
        /// Serves both errors and the white progress status; callers set the colour separately,
        /// before or after assigning the text.
        /// </summary>
        public string ErrorText
        {
            get
            {
                return txtforgetpassResult.Text;
            }
            set
            {
                // An empty value sets the label to Gone so it takes no layout space; any other
                // text makes it visible.
                txtforgetpassResult.Text = value;
                if (string.IsNullOrEmpty(txtforgetpassResult.Text))
                {
                    txtforgetpassResult.Visibility = ViewStates.Gone;
                }
                else
                {
                    txtforgetpassResult.Visibility = ViewStates.Visible;
                }
            }
        }
        /// <summary>
        /// Write-only: 0 shows the pin image, 1 shows the mail image, and any other value hides the
        /// image but keeps its space (Invisible).
        /// </summary>
        private int AccountImageSet
        {
            set
            {
                switch (value)
                {
                    case 0:
                        imgAccount.Visibility = ViewStates.Visible;
                        imgAccount.SetImageResource(Resource.Mipmap.PINyellow);
                        break;
                    case 1:
                        imgAccount.Visibility = ViewStates.Visible;
                        imgAccount.SetImageResource(Resource.Mipmap.MailYellow1);
                        break;
                    default:
                        imgAccount.Visibility = ViewStates.Invisible;
                        break;
                }
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The `as` cast makes the reference hold null if the host is not a LoginActivity.
            activity = new WeakReference(Activity as LoginActivity);
            // Clears the NotTouchable window flag so this screen receives touches.
            Activity.Window.ClearFlags(WindowManagerFlags.NotTouchable);
        }

        /// <summary>
        /// The highest point where the fragments are executed
        /// Layout initialized here
        /// </summary>
        /// <param name="inflater"></param>
        /// <param name="container"></param>
        /// <param name="savedInstanceState"></param>
        /// <returns></returns>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.layout_recoveraccount, container, false);
            // Posting defers CallFrameTreeObserver until the view's message queue runs it, rather
            // than calling it during inflation.
            view.Post(new System.Action(
                                                  ((LoginActivity)activity.Target).CallFrameTreeObserver));
            btnforgetpassrecover = view.FindViewById<Button>(Resource.Id.btnforgetpassrecover);
            btnforgetpasscancel = view.FindViewById<Button>(Resource.Id.btnforgetpasscancel);
            txtforgetpassuser = view.FindViewById<EditText>(Resource.Id.txtforgetpassuser);
            txtforgetpassResult = view.FindViewById<TextView>(Resource.Id.txtforgetpassResult);
            btnLoginForgotPass = view.FindViewById<TextView>(Resource.Id.btnLoginForgotPass);
            progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            imgAccount = view.FindViewById<ImageView>(Resource.Id.imgAccount);
            txtforgetpasspopuptitle = view.FindViewById<TextView>(Resource.Id.txtforgetpasspopuptitle);

            btnforgetpassrecover.Click += RecoverBtn_TouchUpInside;

            // A Handler built with no arguments uses the current thread's looper, here the UI
            // thread.
            Handler uiHandler = new Handler();

            // The cancel handler is attached only after 400 ms, so taps on cancel during that
            // window do nothing.
            uiHandler.PostDelayed(delegate
            {
                btnforgetpasscancel.Click += delegate
                {
                    var imm = (InputMethodManager)((LoginActivity)activity.Target)?.GetSystemService(Android.Content.Context.InputMethodService);
                    // Hides the keyboard before handing control back to the login screen.
                    imm.HideSoftInputFromWindow(((LoginActivity)activity.Target)?.CurrentFocus?.WindowToken, HideSoftInputFlags.NotAlways);
                    ((LoginActivity)activity.Target)?.BackToLoginFromRecover();
                };
            }, 400);
            // The value 2 falls to the default case, so the account image starts hidden.
            AccountImageSet = 2;


            // SetViews empties the input and disables the button, so the prefill must come after
            // it.
            SetViews();

            if (!string.IsNullOrEmpty(userName))
            {
                // Setting Text fires the TextChanged handler added in SetViews, so a prefill of
                // "bob" enables the button while "al" leaves it disabled.
                txtforgetpassuser.Text = userName;
            }
            return view;
        }

        /// <summary>
        /// Called when the reset button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecoverBtn_TouchUpInside(object sender, EventArgs e)
        {
            // The keyboard is hidden even when the network check that follows fails.
            var imm = (InputMethodManager)((LoginActivity)activity.Target)?.GetSystemService(Android.Content.Context.InputMethodService);
            imm.HideSoftInputFromWindow(((LoginActivity)activity.Target)?.CurrentFocus?.WindowToken, HideSoftInputFlags.NotAlways);
            // Without a network this returns silently, and no message is shown here.
            if (!((LoginActivity)activity.Target).isNetworkAvailable())
            {
                return;
            }
            // The red colour is set before ErrorText, so the message appears red at once.
            if (string.IsNullOrEmpty(txtforgetpassuser.Text))
            {
                txtforgetpassResult.SetTextColor(Color.Red);
                ErrorText = "Please Enter the Username/E-mail/Mobile No!";
            }
            else
            {
                // Locks the button, cancel and input while the request is in flight; each callback
                // and the catch block call SetUIControls to undo this.
                btnforgetpassrecover.Enabled = false;
                btnforgetpassrecover.Alpha = 0.6f;
                btnforgetpasscancel.Alpha = 0.6f;
                btnforgetpasscancel.Enabled = false;
                txtforgetpassuser.Enabled = false;
                progressBar.Visibility = ViewStates.Visible;
                ErrorText = "Getting Account Details...";
                txtforgetpassResult.SetTextColor(Color.White);
                // The input is trimmed before it is sent, so the OTP branch stores an already
                // trimmed value.
                GetRecoverAccountInfo(txtforgetpassuser.Text.Trim());
            }
        }

        /// <summary>
        /// Requests the account details for the entered user and moves to the next step
        /// </summary>
        /// <param name="value"></param>
        private void GetRecoverAccountInfo(string value)
        {
            // If building or starting the call throws, the catch shows a generic message, logs the
            // exception and unlocks the controls.
            try
            {
                // The controls stay disabled until the callbacks below restore them.
                ForgotPasswordUserInfo objForgotPassInfo = new ForgotPasswordUserInfo();
                //Check screen state
                if (otpViewType != OtpViewType.OTPLogin)
                {
                    Dictionary<string, object> dictionary;
                    dictionary = new Dictionary<string, object>();
                    // The form carries two fields: the entered identifier under "user" and the
                    // application key under "clientName".
                    dictionary.Add("user", value);
                    dictionary.Add("clientName", MonoPoker.Global.GlobalApp.Current.ApplicationKey);
                    ApiCallParameters objnew = new ApiCallParameters()
                    {
                        Url = string.Format("{0}api/v1/user/forgot-password/detect-user", MonoPoker.Global.GlobalApp.Current.NodeAPI),
                        ContentKeyValues = dictionary,
                        ApiName = "LOGIN"
                    };
                    // The first lambda receives the parsed response and the second receives it
                    // with an error string; the final argument labels the call.
                    TokenHandler.Current.MakePostCallForm(objForgotPassInfo, objnew, (obj) =>
                    {
                        // Unlocks the controls before branching, so both success and failure leave
                        // them usable.
                        SetUIControls();
                        // Only a response code of 200 counts as success; any other code falls to
                        // the error branch.
                        if (obj != null && obj.code == 200)
                        {
                            ErrorText = string.Empty;
                            objForgotPassInfo = obj;
                            ((LoginActivity)activity?.Target)?.MoveToSetPassword(objForgotPassInfo, OtpViewType.RecoverPassword);
                        }
                        else
                        {
                            txtforgetpassResult.SetTextColor(Color.Red);
                            // Prefers the server's message; for example, a null obj or an empty
                            // message shows the generic retry text.
                            ErrorText = (obj != null && (!string.IsNullOrEmpty(obj.message))) ? obj.message : "Some error occurred, please try again.";
                        }
                    }, (obj, errormsg) =>
                    {
                        SetUIControls();
                        txtforgetpassResult.SetTextColor(Color.Red);
                        // Precedence: the server message first, then errormsg, then the generic
                        // text when both are empty.
                        ErrorText = (obj != null && (!string.IsNullOrEmpty(obj.message))) ? obj.message : (string.IsNullOrEmpty(errormsg)) ? "Some error occurred, please try again." : errormsg;
                    }, "GetRecoverAccountInfo");
                }
                else
                {
                    // OTP branch: posts the same two form fields to the OTP login endpoint.
                    objForgotPassInfo = new ForgotPasswordUserInfo();
                    Dictionary<string, object> dictionary;
                    dictionary = new Dictionary<string, object>();
                    dictionary.Add("user", value);
                    dictionary.Add("clientName", MonoPoker.Global.GlobalApp.Current.ApplicationKey);
                    ApiCallParameters objOTP = new ApiCallParameters()
                    {
                        Url = string.Format("{0}api/v1/user/login/otp", MonoPoker.Global.GlobalApp.Current.NodeAPI),
                        ContentKeyValues = dictionary,
                        ApiName = "LOGIN"
                    };
                    TokenHandler.Current.MakePostCallForm(objForgotPassInfo, objOTP, (obj) =>
                    {
                        SetUIControls();
                        // Success here also needs a non-empty mobile or email in data; a 200 with
                        // neither is treated as a failure.
                        if (obj != null && obj.code == 200 && (!string.IsNullOrEmpty(obj.data.mobile) || !string.IsNullOrEmpty(obj.data.email)))
                        {
                            ErrorText = string.Empty;
                            objForgotPassInfo = obj;


                            // Stores the identifier in the global Username before moving to the
                            // OTP entry screen.
                            Global.GlobalApp.Current.Username = value.Trim();
                            ((LoginActivity)activity?.Target)?.MoveToSetPasswordLogin(objForgotPassInfo, OtpViewType.OTPLogin);
                        }
                        else
                        {
                            txtforgetpassResult.SetTextColor(Color.Red);
                            // This branch always shows this fixed text and ignores any server
                            // message.
                            ErrorText = "Email or mobile does not exist.";
                        }
                    }, (obj, errormsg) =>
                   {
                       SetUIControls();
                       txtforgetpassResult.SetTextColor(Color.Red);
                       ErrorText = (obj != null && (!string.IsNullOrEmpty(obj.message))) ? obj.message : (string.IsNullOrEmpty(errormsg)) ? "Some error occurred, please try again." : errormsg;
                   }, "GetRecoverAccountInfo");
                }
            }
            catch (Exception e)
            {
                ErrorText = "Some error occurred, please try again.";
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY_CONTROLLER, e, "GetRecoverAccountInfo");
                SetUIControls();
                txtforgetpassResult.SetTextColor(Color.Red);
            }
        }

        /// <summary>
        /// Reverses the locking done in RecoverBtn_TouchUpInside; it is called from every
        /// completion path and from OnSFSError.
        /// </summary>
        private void SetUIControls()
        {
            progressBar.Visibility = ViewStates.Gone;
            btnforgetpassrecover.Enabled = true;
            btnforgetpassrecover.Alpha = 1;
            btnforgetpasscancel.Alpha = 1;
            btnforgetpasscancel.Enabled = true;
            txtforgetpassuser.Enabled = true;
        }

        /// <summary>
        /// Called when the method is called for the ui settings of the forgot password in the fragment
        /// </summary>
        private void SetViews()
        {
            try
            {
                // Setting ErrorText to empty also hides the result label.
                ErrorText = string.Empty;
                txtforgetpassuser.Text = string.Empty;
                txtforgetpassResult.SetTextColor(Color.Red);
                btnforgetpassrecover.Alpha = 0.6f;
                // The button starts disabled, and only the TextChanged rule below enables it.
                btnforgetpassrecover.Enabled = false;
                // Subscribed once per OnCreateView call; below three trimmed characters it also
                // clears any shown message.
                txtforgetpassuser.TextChanged += delegate
                {
                    if (txtforgetpassuser.Text.Trim().Length < 3)
                    {
                        ErrorText = string.Empty;
                        btnforgetpassrecover.Enabled = false;
                        btnforgetpassrecover.Alpha = 0.6f;
                    }
                    else
                    {
                        btnforgetpassrecover.Enabled = true;
                        btnforgetpassrecover.Alpha = 1;
                    }
                };
                // Below API 21 the progress spinner is tinted through DrawableCompat instead of
                // being left untinted.
                if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                {
                    var drawable = DrawableCompat.Wrap(progressBar.IndeterminateDrawable);
                    DrawableCompat.SetTint(drawable, ContextCompat.GetColor(Activity, Resource.Color.DarkGray));
                    progressBar.IndeterminateDrawable = DrawableCompat.Unwrap(drawable);
                }

                // Matches the title and button caption to the flow chosen in the constructor.
                if (otpViewType != OtpViewType.OTPLogin)
                {
                    txtforgetpasspopuptitle.Text = "RECOVER ACCOUNT INFO";
                    btnforgetpassrecover.Text = "RECOVER";
                }
                else
                {
                    txtforgetpasspopuptitle.Text = "LOGIN WITH OTP";
                    btnforgetpassrecover.Text = "PROCEED";
                }
            }
            catch (Exception e)
            {
                // Failures while setting up views are only logged, so the screen still returns its
                // view.
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY_CONTROLLER, e, "SetViews");
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Dropping the reference lets the activity be collected; later callbacks that read it
            // through ?. then do nothing.
            activity = null;
        }
        public override void OnDetach()
        {
            base.OnDetach();
            activity = null;
        }

        #region Server Event Handling

        /// <summary>
        /// Runs on the activity's UI thread; if the activity reference is already cleared, the
        /// error is not shown.
        /// </summary>
        internal override void OnSFSError(string msg)
        {
            ((LoginActivity)activity?.Target)?.RunOnUiThread(() =>
            {
                try
                {
                    // Shows the message first, then unlocks the controls and makes the text red.
                    ErrorText = msg;
                    SetUIControls();
                    txtforgetpassResult.SetTextColor(Color.Red);
                }
                catch (Exception e)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY_CONTROLLER, e, "OnSFSError");
                }
            });
        }
        #endregion
    }
}
