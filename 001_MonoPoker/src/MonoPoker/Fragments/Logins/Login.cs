/*
 * Runs the Android login screen. OnCreateView inflates the layout, wires the handlers and fills in
 * the username and password from shared preferences and SecureStorage. A login attempt comes from
 * a button tap or from TryAutoLogin. It checks the network through the host LoginActivity, checks
 * the fields, locks the screen with EnableDisableControls and passes the hashed password to
 * LobbyController.AuthenticateUser, with LoginError as the failure callback. LoginError,
 * OnSFSError and EnableLoginScreen show a message and unlock the screen. The host activity is held
 * in a WeakReference that OnCreate sets and OnDestroy and OnDetach clear, so OnCreate must run
 * before the other members.
 */
using Android.App;
using Android.OS;
using Android.Views;
using System;
using Android.Views.InputMethods;
using MonoPoker.Controllers;
using MonoPoker.Global;
using Android.Graphics;
using MonoPoker.Utilities;
using Android.Views.Animations;
using Android.Content;
using Android.Preferences;
using Android.Graphics.Drawables;
using Random = System.Random;
using Android.Graphics.Drawables.Shapes;
using Newtonsoft.Json.Linq;
using Android.Net;
using Android.Widget;
using Android.Text.Method;
using Android.Text;
using System.Net.NetworkInformation;
using Xamarin.Essentials;


namespace MonoPoker.Fragments.Logins
{
    public class Login : LoginFragments
    {
        Button btnLogin, btnLoginShowPassword;
        TextView btnLoginForgotPass, txtLoginResult, btnLoginSignup, tvLoginWithOtp;
        EditText txtLoginUserName, txtLoginPassword;
        CheckBox chkRememberMe;
        /// <summary>
        /// Set in OnCreate and cleared in OnDestroy and OnDetach; members cast Target to
        /// LoginActivity each time they use it.
        /// </summary>
        WeakReference activity;
        ProgressBar progress;

        ISharedPreferences prefs;
        ImageView imgLoginId, imgPassword;

        int passwordCharacterCount;
        /// <summary>
        /// True while the password is shown as plain text; ImgShowPassword_Click sets it and
        /// HidePassword clears it.
        /// </summary>
        bool showClicked;


        /// <summary>
        /// Setting the text also sets visibility: null or empty hides the label with Gone, so it
        /// takes no layout space, and any other text shows it. Callers set the text colour
        /// separately.
        /// </summary>
        public string ErrorText
        {
            get { return txtLoginResult.Text; }
            set
            {
                txtLoginResult.Text = value;
                if (string.IsNullOrEmpty(txtLoginResult.Text))
                    txtLoginResult.Visibility = ViewStates.Gone;
                else
                    txtLoginResult.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Write-only switch for the username icon: 0 shows the negative icon, 1 shows the positive
        /// one, and 2 or any other value hides it with Invisible, so its space stays in the layout.
        /// </summary>
        int UserIDImageSet
        {
            set
            {
                switch (value)
                {
                    case 0: // visible negative
                        imgLoginId.Visibility = ViewStates.Visible;
                        imgLoginId.SetImageResource(Resource.Drawable.icon_user_name_negative);
                        break;
                    case 1: // visible positive
                        imgLoginId.Visibility = ViewStates.Visible;
                        imgLoginId.SetImageResource(Resource.Drawable.Icon_global_positive);
                        break;
                    case 2://invisible
                    default:
                        imgLoginId.Visibility = ViewStates.Invisible;
                        break;
                }
            }
        }

        /// <summary>
        /// 0 dims the login button to 60% opacity and disables it, 1 restores it; any other value
        /// leaves the button as it is.
        /// </summary>
        int LoginBtnSet
        {
            set
            {
                switch (value)
                {
                    case 0:
                        this.btnLogin.Alpha = 0.6f;
                        this.btnLogin.Enabled = false;
                        break;
                    case 1:
                        this.btnLogin.Alpha = 1.0f;
                        this.btnLogin.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Same 0/1 rule as LoginBtnSet, but Clickable is also switched, because OnCreateView sets
        /// Clickable on this link itself.
        /// </summary>
        int WithOTPSet
        {
            set
            {
                switch (value)
                {
                    case 0:
                        tvLoginWithOtp.Alpha = 0.6f;
                        tvLoginWithOtp.Enabled = false;
                        tvLoginWithOtp.Clickable = false;
                        break;
                    case 1:
                        tvLoginWithOtp.Alpha = 1.0f;
                        tvLoginWithOtp.Enabled = true;
                        tvLoginWithOtp.Clickable = true;
                        break;
                }
            }

        }

        /// <summary>
        /// Same 0/1 rule for the forgot-password link, switching Alpha, Enabled and Clickable
        /// together.
        /// </summary>
        int ForgetPasswordSet
        {
            set
            {
                switch (value)
                {
                    case 0:
                        this.btnLoginForgotPass.Alpha = 0.6f;
                        this.btnLoginForgotPass.Enabled = false;
                        this.btnLoginForgotPass.Clickable = false;
                        break;
                    case 1:
                        this.btnLoginForgotPass.Alpha = 1.0f;
                        this.btnLoginForgotPass.Enabled = true;
                        this.btnLoginForgotPass.Clickable = true;
                        break;
                }
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Stored here because OnCreateView reads activity.Target first thing to open
            // preferences.
            this.activity = new WeakReference(this.Activity as LoginActivity);
            // Clears any NotTouchable flag that an earlier EnableDisableControls(false) left on
            // the activity window, so the new screen accepts touches.
            this.Activity.Window.ClearFlags(WindowManagerFlags.NotTouchable);
        }

        /// <summary>
        /// Hides the keyboard, then returns without any message when LoginActivity reports no
        /// network. Otherwise it restores the links, the button and the progress bar and asks the
        /// activity to open the OTP login flow with the trimmed username.
        /// </summary>
        void LoginWithOtpProvider(object sender, EventArgs e)
        {
            InputMethodManager imm = (InputMethodManager)((LoginActivity)this.activity.Target)?.GetSystemService(Android.Content.Context.InputMethodService);
            imm.HideSoftInputFromWindow(((LoginActivity)this.activity.Target)?.CurrentFocus?.WindowToken, HideSoftInputFlags.NotAlways);


            if (!((LoginActivity)this.activity.Target).isNetworkAvailable())
                return;

            try
            {
                ForgetPasswordSet = 1;
                LoginBtnSet = 1;
                WithOTPSet = 1;

                progress.Visibility = ViewStates.Gone;
                ((LoginActivity)this.activity.Target).CallRecoverAccount(txtLoginUserName.Text.Trim(), OtpViewType.OTPLogin);

            }
            catch (Exception ex)
            {
                // On any exception it shows a generic red message and re-enables the same three
                // controls.
                txtLoginResult.SetTextColor(Color.Red);
                ErrorText = "Some error occurred, please try again.";
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "GetRecoverAccountInfo");
                
                ForgetPasswordSet = 1;
                LoginBtnSet = 1;
                WithOTPSet = 1;
            }

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            prefs = PreferenceManager.GetDefaultSharedPreferences((LoginActivity)this.activity.Target);

            View view = inflater.Inflate(Resource.Layout.PageLogin, container, false);
            // Posted to the view's queue so CallFrameTreeObserver runs after the view is attached.
            view.Post(((LoginActivity)this.activity.Target).CallFrameTreeObserver);

            this.btnLoginForgotPass = view.FindViewById<TextView>(Resource.Id.btnLoginForgotPass);
            this.txtLoginResult = view.FindViewById<TextView>(Resource.Id.txtLoginResult);
            this.tvLoginWithOtp = view.FindViewById<TextView>(Resource.Id.tvLoginWithOtp);
            this.txtLoginUserName = view.FindViewById<EditText>(Resource.Id.txtLoginUserName);
            this.txtLoginPassword = view.FindViewById<EditText>(Resource.Id.txtLoginPassword);
            this.btnLoginSignup = view.FindViewById<TextView>(Resource.Id.btnLoginSignup);
            this.btnLoginSignup.PaintFlags = PaintFlags.UnderlineText;
            this.btnLoginShowPassword = view.FindViewById<Button>(Resource.Id.btnLoginShowPassword);
            // Subscribed before the prefill below, so assigning the saved password also runs
            // TxtPassword_AfterTextChanged.
            this.txtLoginPassword.AfterTextChanged += TxtPassword_AfterTextChanged;
            this.chkRememberMe = view.FindViewById<CheckBox>(Resource.Id.chkRememberMe);
          
            this.imgLoginId = view.FindViewById<ImageView>(Resource.Id.imgLoginId);
            this.imgPassword = view.FindViewById<ImageView>(Resource.Id.imgPassword);

            this.progress = view.FindViewById<ProgressBar>(Resource.Id.progressBarLogin);
            this.progress.Visibility = ViewStates.Gone;
           
            
            this.setFont();
            
            this.txtLoginUserName.SetImeActionLabel("Next", ImeAction.Next);
            this.txtLoginPassword.SetImeActionLabel("Done", ImeAction.Done);

            
            tvLoginWithOtp.PaintFlags = PaintFlags.UnderlineText;

            UserIDImageSet = 2;
            this.imgPassword.Visibility = ViewStates.Invisible;
            this.chkRememberMe.Click += ChkRememberMe_Click;

            this.btnLogin = view.FindViewById<Button>(Resource.Id.btnLogin);
            this.btnLogin.Click += this.btnLogin_Click;

            

            // The signup click handler is attached only after 400 ms, so taps on the signup link
            // before then do nothing.
            Handler handlerRegister = new Handler();
            handlerRegister.PostDelayed(() =>
            {
                this.btnLoginSignup.Click += (sender, e) =>
                {
                    ((LoginActivity)this.activity.Target).LoginToSignUp();
                };
            }, 400);
            // Password recovery opens with an empty username, while the OTP link passes the typed
            // one.
            this.btnLoginForgotPass.Click += (sender, e) =>
            {
                ((LoginActivity)this.activity.Target).CallRecoverAccount(String.Empty, OtpViewType.RecoverPassword);
            };

            this.btnLoginShowPassword.Click += this.ImgShowPassword_Click;
            this.tvLoginWithOtp.Clickable = true;
            this.tvLoginWithOtp.Click += LoginWithOtpProvider;
             
            // The saved-user prefill runs only when the "UserName" key exists. A non-empty
            // "RemUserName", written on each login attempt by GetAuthenticateUser, takes priority
            // over "UserName".
            if (prefs.Contains("UserName"))
            {
                if (string.IsNullOrEmpty(prefs.GetString("RemUserName", null)))
                    this.txtLoginUserName.Text = prefs.GetString("UserName", null);
                else
                    this.txtLoginUserName.Text = prefs.GetString("RemUserName", null);

                // Result waits for the asynchronous SecureStorage read before going on.
                var password = SecureStorage.GetAsync("Password").Result;
                if (!string.IsNullOrEmpty(password))
                    this.txtLoginPassword.Text = password;

                // The "Rememberme" preference sets both the checkbox and the activity's flag. When
                // it is on, the show-password button is disabled, so the filled-in password cannot
                // be toggled visible.
                if (prefs.GetBoolean("Rememberme", false))
                {
                    this.chkRememberMe.Checked = true;
                    ((LoginActivity)this.activity.Target).chkRememberMe = true;
                    this.btnLoginShowPassword.Enabled = false;
                }
                else
                {
                    this.chkRememberMe.Checked = false;
                    ((LoginActivity)this.activity.Target).chkRememberMe = false;
                    this.btnLoginShowPassword.Enabled = true;
                }
                showClicked = false;
            }
            return view;
        }

        private void setFont()
        {
        }

        /// <summary>
        /// An empty field re-enables the toggle. If text is present while remember-me is checked
        /// and the toggle is enabled, the toggle is disabled and the password is forced back to
        /// masked. Example: with remember-me checked and the password shown, typing "a" gives a
        /// length of 1. The button becomes disabled, and ImgShowPassword_Click(null, null) takes
        /// its first branch into HidePassword, so showClicked becomes false.
        /// </summary>
        private void TxtPassword_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            passwordCharacterCount = ((EditText)sender).Length();

            if (passwordCharacterCount == 0)
                btnLoginShowPassword.Enabled = true;
            else
            {
                if (chkRememberMe.Checked && btnLoginShowPassword.Enabled)
                {
                    btnLoginShowPassword.Enabled = false;
                    ImgShowPassword_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Copies the checkbox state into the activity flag, then applies the same toggle rule as
        /// TxtPassword_AfterTextChanged, using the password field's current length.
        /// </summary>
        void ChkRememberMe_Click(object sender, EventArgs e)
        {
            bool isRememberMe = ((CheckBox)sender).Checked;
            ((LoginActivity)this.activity.Target).chkRememberMe = isRememberMe;

            if (this.txtLoginPassword.Text.Length == 0)
                btnLoginShowPassword.Enabled = true;
            else
            {
                if ((this.txtLoginPassword.Text.Length != 0 & isRememberMe) && btnLoginShowPassword.Enabled)
                {
                    btnLoginShowPassword.Enabled = false;
                    ImgShowPassword_Click(null, null);
                }
            }
        }

       
        /// <summary>
        /// A null sender marks an internal call. With the button disabled, that call always hides
        /// the password. A real tap hides it while it is shown (showClicked true) and shows it
        /// otherwise, so taps alternate between the two states.
        /// </summary>
        private void ImgShowPassword_Click(object sender, EventArgs e)
        {
            if (!btnLoginShowPassword.Enabled && sender == null)
            {
                HidePassword();
                return;
            }
            if (showClicked && sender != null)
            {
                HidePassword();
                return;
            }
            // HideReturnsTransformationMethod with ClassText shows the characters. SetSelection
            // puts the cursor back at the end of the text.
            this.txtLoginPassword.TransformationMethod = HideReturnsTransformationMethod.Instance;
            this.txtLoginPassword.InputType = InputTypes.ClassText;
            this.txtLoginPassword.SetSelection(this.txtLoginPassword.Text.Length);
            this.btnLoginShowPassword.SetBackgroundResource(Resource.Drawable.Icon_show_positive);
            showClicked = true;
        }
        private void HidePassword()
        {
            this.txtLoginPassword.InputType = InputTypes.TextVariationPassword;
            this.txtLoginPassword.TransformationMethod = PasswordTransformationMethod.Instance;
            this.txtLoginPassword.SetSelection(this.txtLoginPassword.Text.Length);
            this.btnLoginShowPassword.SetBackgroundResource(Resource.Drawable.Icon_hide_positive);
            showClicked = false;
        }

        /// <summary>
        /// false disables the inputs and links and sets NotTouchable on the whole window, so no
        /// touch reaches any view until a later call passes true. The failure paths in LoginError,
        /// OnSFSError, EnableLoginScreen and GetAuthenticateUser's catch pass true.
        /// </summary>
        private void EnableDisableControls(bool isEnable)
        {
            LoginBtnSet = isEnable ? 1 : 0;

            this.txtLoginUserName.Enabled = isEnable;
            this.txtLoginPassword.Enabled = isEnable;
            this.btnLoginSignup.Enabled = isEnable;
            this.ForgetPasswordSet = isEnable ? 1 : 0;
            this.WithOTPSet = isEnable ? 1 : 0;

            if (!isEnable)
                this.Activity.Window.SetFlags(WindowManagerFlags.NotTouchable, WindowManagerFlags.NotTouchable);
            else
                this.Activity.Window.ClearFlags(WindowManagerFlags.NotTouchable);
        }

        /// <summary>
        /// Logs in without a tap only when a non-empty username and a non-empty stored password
        /// exist and "Rememberme" is true. It then checks the network and calls btnLogin_Click with
        /// null arguments. That handler reads the text fields, so OnCreateView must have filled
        /// them first.
        /// </summary>
        public void TryAutoLogin()
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "TryAutoLogin", "Trying to auto login via notification", "LOBBY");
                prefs = PreferenceManager.GetDefaultSharedPreferences((LoginActivity)this.activity.Target);

                // Each condition is checked in order, and the SecureStorage read runs only when
                // the username checks pass.
                if (prefs.Contains("UserName") && !string.IsNullOrEmpty(prefs.GetString("UserName", null)) && !string.IsNullOrEmpty(SecureStorage.GetAsync("Password").Result) && prefs.GetBoolean("Rememberme", false))
                {
                    if (!((LoginActivity)this.activity.Target).isNetworkAvailable())
                        return;

                    btnLogin_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, ex, "TryAutoLogin");
            }
        }

        /// <summary>
        /// Returns without any message when there is no network. The username is checked before the
        /// password, and each empty field sets its own red message. Only Java.Lang.Exception is
        /// caught here; other exception types leave this method.
        /// </summary>
        public void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                if (!((LoginActivity)this.activity.Target).isNetworkAvailable())
                    return;

                string userName = this.txtLoginUserName.Text.Trim();
                string passWord = this.txtLoginPassword.Text.Trim();

                txtLoginResult.SetTextColor(Color.Red);
                if (string.IsNullOrEmpty(userName))
                    this.ErrorText = "Please enter username/email/mobile!";
                else if (string.IsNullOrEmpty(passWord))
                    this.ErrorText = "Please enter password!";
                else
                {
                    // The progress message is shown in white, replacing the red set above, and the
                    // screen is locked until a callback unlocks it.
                    this.progress.Visibility = ViewStates.Visible;

                    this.ErrorText = "Logging in..";
                    txtLoginResult.SetTextColor(Color.White);

                    this.EnableDisableControls(false);
                    // The trimmed plain password is kept globally, and only its
                    // Utility.sha256_hash result is sent to AuthenticateUser.
                    GlobalApp.Current.DecryptedPassWord = passWord;

                    this.GetAuthenticateUser(userName, Utility.sha256_hash(passWord));
                }
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "btnLogin_Click");
            }
        }

        /// <summary>
        /// Starts authentication and then saves the username as "RemUserName", whatever the
        /// outcome. The next OnCreateView fills in that name. If an exception is thrown, the catch
        /// unlocks the screen and hides the progress bar.
        /// </summary>
        void GetAuthenticateUser(string userName, string password)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "GetAuthenticateUser", "AuthenticateUser", "LOGIN");

                LobbyController.Current.AuthenticateUser(userName, password, LoginError);

                prefs = PreferenceManager.GetDefaultSharedPreferences((LoginActivity)this.activity.Target);
                var prefEditor = prefs.Edit();
                prefEditor.PutString("RemUserName", userName);
                prefEditor.Apply();

            }
            catch (Exception ex)
            {
                this.EnableDisableControls(true);
                progress.Visibility = ViewStates.Gone;
                LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, ex, "GetAuthenticateUser");
            }
        }

        /// <summary>
        /// A non-empty blockString is handled first. "1083" opens CallUserRestrictActivity, and any
        /// other code goes to LoginFailureCallBack as LOGIN_ERROR. The UI changes are then posted
        /// with RunOnUiThread, so they run on the UI thread whichever thread calls back.
        /// </summary>
        public void LoginError(string errorMessage, bool isUserNameRequired = false, string blockString = "")
        {
            try
            {
                if (!string.IsNullOrEmpty(blockString))
                {
                    if (blockString == "1083")
                    {
                        ((LoginActivity)this.activity.Target).CallUserRestrictActivity();
                    }
                    else
                    {
                        ((LoginActivity)this.activity.Target)?.LoginFailureCallBack(blockString, OtherExceptionType.LOGIN_ERROR);
                    }
                }
                ((LoginActivity)this.activity.Target)?.RunOnUiThread(() =>
                {
                    try
                    {

                        // Normal failure shows the message in red and unlocks the screen. When
                        // isUserNameRequired is true, the screen stays locked and the activity
                        // moves on to signup details with the message.
                        if (!isUserNameRequired)
                        {
                            progress.Visibility = ViewStates.Gone;
                            txtLoginResult.SetTextColor(Color.Red);
                            this.ErrorText = !string.IsNullOrEmpty(errorMessage) ? errorMessage : "";
                            this.EnableDisableControls(true);
                        }
                        else
                        {
                            ((LoginActivity)this.activity.Target).LoginToSignUpDetails(!string.IsNullOrEmpty(errorMessage) ? errorMessage : "");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOGIN, ex, "LoginError");
                    }
                });
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOGIN, ex, "LoginError");
            }
        }

        /// <summary>
        /// Unlocks the screen and puts focus on the username field. The default empty message hides
        /// the error label, and the label's colour is left unchanged.
        /// </summary>
        public void EnableLoginScreen(string msg = "")
        {
            ErrorText = msg;
            txtLoginUserName.RequestFocusFromTouch();
            txtLoginUserName.RequestFocus();
            txtLoginUserName.FocusableInTouchMode = true;
            this.progress.Visibility = ViewStates.Gone;
            EnableDisableControls(true);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Dropping the reference here makes later activity.Target reads give null.
            this.activity = null;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            this.activity = null;
        }

        /// <summary>
        /// The null-conditional on both the reference and its Target makes this do nothing after
        /// OnDestroy or OnDetach. Otherwise it shows msg in red and restores focus and controls, on
        /// the UI thread.
        /// </summary>
        internal override void OnSFSError(string msg)
        {
            ((LoginActivity)this.activity?.Target)?.RunOnUiThread(() =>
            {
                try
                {
                    this.ErrorText = msg;
                    txtLoginResult.SetTextColor(Color.Red);
                    txtLoginUserName.RequestFocusFromTouch();
                    txtLoginUserName.RequestFocus();
                    txtLoginUserName.FocusableInTouchMode = true;
                    progress.Visibility = ViewStates.Gone;
                    this.EnableDisableControls(true);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "OnSFSError");
                }
            });

        }
    }
}
