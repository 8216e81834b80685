/*
 * Runs an Android screen where a signed-in player changes their password. OnAttach stores the
 * context, OnCreate loads the fonts, and OnCreateView builds the form. The change button is
 * enabled only while all three fields hold text. On click the trimmed inputs are checked locally,
 * and only if they pass are both passwords SHA-256 hashed and posted to the node API with the
 * session token. A 200 reply clears the remembered password and sends a SmartFox logout, while a
 * failure shows the server's message in the same error label that the local checks use.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Utilities;
using Sfs2X.Requests;
using Xamarin.Essentials;

namespace MonoPoker.Fragments
{
    public class ChangePasswordFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Root of the inflated layout, kept so every view lookup in OnCreateView goes through it.
        /// </summary>
        View view;

        private LinearLayout llPleaseWaitAccount;
        private ProgressBar pcAccount;

        TextView txtErrorConfPassword;

        public LinearLayout LLPleaseWaitLobby;
        public LinearLayout LLPleaseWaitLobbyLeaderBoardAndContest;
        public LinearLayout LLPleaseWaitLobbyGeoLocation;

        public LinearLayout LLTournamentTab;
        public LinearLayout LLRingTab;

        ProgressBar ProgressBarWait;

        Typeface typefaceAvantiBold;
        Typeface typefacePaddingtonBold;
        private Typeface typefacenunitosanssemibold;
        private Typeface typefacenunitosansregular;

        /// <summary>
        /// Set in OnAttach and read by ChangePassword to open the default shared preferences, so a
        /// password change depends on the fragment having been attached first.
        /// </summary>
        Context mContext;

        LinearLayout LLRightPleaseWaitLobby;

        public System.Timers.Timer verifyOTPTimer;

        /// <summary>
        /// The two Nunito Sans typefaces are loaded here, before OnCreateView runs, because
        /// OnCreateView applies them to the heading, the three fields and the button.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            typefacenunitosanssemibold = Typeface.CreateFromAsset(Context.Assets, "fonts/NunitoSans-SemiBold.ttf");
            typefacenunitosansregular = Typeface.CreateFromAsset(Context.Assets, "fonts/NunitoSans-Regular.ttf");
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            view = inflater.Inflate(Resource.Layout.fragment_change_password, container, false);
            GlobalApp.Current.IsGameView = false;
            // Runs before the account loader views are looked up, so on a first creation those
            // fields are still null and the null checks in HideLoaders skip them.
            HideLoaders();

            var tvMainHeading = view.FindViewById<TextView>(Resource.Id.TVMainHeading);
            tvMainHeading.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);
            llPleaseWaitAccount = view.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitAccount);
            pcAccount = view.FindViewById<ProgressBar>(Resource.Id.PCAccount);

            txtErrorConfPassword = view.FindViewById<TextView>(Resource.Id.TVErrorConfPassword);

            var EdtOldPassword = view.FindViewById<EditText>(Resource.Id.EdtOldPassword);
            var EdtNewPassword = view.FindViewById<EditText>(Resource.Id.EdtNewPassword);
            var EdtConfirmPassword = view.FindViewById<EditText>(Resource.Id.EdtConfirmPassword);

            EdtOldPassword.SetImeActionLabel("Next", ImeAction.Next);
            EdtNewPassword.SetImeActionLabel("Next", ImeAction.Next);
            EdtConfirmPassword.SetImeActionLabel("Done", ImeAction.Done);

            var btnChangePassword = view.FindViewById<Button>(Resource.Id.BtnChangePassword);
            txtErrorConfPassword.Visibility = ViewStates.Invisible;

            EdtOldPassword.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            EdtNewPassword.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            EdtConfirmPassword.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);

            // These locals are captured by the three TextChanged closures below, so each handler
            // sees the latest text of all three fields, not only its own.
            string oldText = string.Empty;
            string newText = string.Empty;
            string confirmText = string.Empty;


            // The button starts dimmed and disabled because all fields are empty when the view is
            // built.
            btnChangePassword.Alpha = 0.5f;
            btnChangePassword.Enabled = false;
            btnChangePassword.SetTextColor(Color.ParseColor("#ffffff"));
            btnChangePassword.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);
            // The three handlers differ only in which captured string they update. Each recomputes
            // the button state from all three strings, so it does not matter which field is typed
            // in last.
            EdtOldPassword.TextChanged += delegate (object sender, TextChangedEventArgs e)
            {
                oldText = e.Text.ToString();

                // Example: old "a", new "b", confirm "" disables the button. Typing "c" into
                // confirm enables it, even though the passwords differ, because only emptiness is
                // checked here.
                if (!string.IsNullOrEmpty(oldText) && !string.IsNullOrEmpty(newText) && !string.IsNullOrEmpty(confirmText))
                {
                    btnChangePassword.Alpha = 1.0f;
                    btnChangePassword.SetBackgroundResource(Resource.Drawable.BorderAppTheamSky);
                    btnChangePassword.Enabled = true;
                    btnChangePassword.SetTextColor(Color.ParseColor("#ffffff"));
                }
                else
                {
                    btnChangePassword.Alpha = 0.5f;
                    btnChangePassword.Enabled = false;
                    btnChangePassword.SetTextColor(Color.ParseColor("#ffffff"));
                }
            };
            EdtNewPassword.TextChanged += delegate (object sender, TextChangedEventArgs e)
            {
                newText = e.Text.ToString();
                if (!string.IsNullOrEmpty(oldText) && !string.IsNullOrEmpty(newText) && !string.IsNullOrEmpty(confirmText))
                {
                    btnChangePassword.Alpha = 1.0f;
                    btnChangePassword.SetBackgroundResource(Resource.Drawable.BorderAppTheamSky);
                    btnChangePassword.Enabled = true;
                    btnChangePassword.SetTextColor(Color.ParseColor("#ffffff"));
                }
                else
                {
                    btnChangePassword.Alpha = 0.5f;
                    btnChangePassword.Enabled = false;
                    btnChangePassword.SetTextColor(Color.ParseColor("#ffffff"));
                }

            };
            EdtConfirmPassword.TextChanged += delegate (object sender, TextChangedEventArgs e)
            {
                confirmText = e.Text.ToString();
                if (!string.IsNullOrEmpty(oldText) && !string.IsNullOrEmpty(newText) && !string.IsNullOrEmpty(confirmText))
                {
                    btnChangePassword.Alpha = 1.0f;
                    btnChangePassword.SetBackgroundResource(Resource.Drawable.BorderAppTheamSky);
                    btnChangePassword.Enabled = true;
                    btnChangePassword.SetTextColor(Color.ParseColor("#ffffff"));
                }
                else
                {
                    btnChangePassword.Alpha = 0.5f;
                    btnChangePassword.Enabled = false;
                    btnChangePassword.SetTextColor(Color.ParseColor("#ffffff"));
                }
            };

            // Text is trimmed only at click time. The enabling checks above use untrimmed text, so
            // a field holding only spaces enables the button but reaches validation as empty.
            btnChangePassword.Click += ((obj, ea) => btnChangePassword_Click(obj, ea, EdtOldPassword.Text.Trim(), EdtNewPassword.Text.Trim(), EdtConfirmPassword.Text.Trim()));

            return view;
        }

        /// <summary>
        /// Checks run in a fixed order and only the first failure is shown. Blank old, new and
        /// confirm fields are checked first, then a minimum length of 8, then the confirmation
        /// match, and last whether the old and new passwords are equal.
        /// </summary>
        private void btnChangePassword_Click(object sender, EventArgs e, string oldPassword, string newPassword, string conPassword)
        {
            if (txtErrorConfPassword != null)
                txtErrorConfPassword.Visibility = ViewStates.Invisible;

            string showValidationMessage = string.Empty;

            if (string.IsNullOrEmpty(oldPassword)) showValidationMessage = "Old password can not be blank";
            else if (string.IsNullOrEmpty(newPassword)) showValidationMessage = "New password can not be blank";
            else if (string.IsNullOrEmpty(conPassword)) showValidationMessage = "Confirm password can not be blank";
            else if (!String.IsNullOrEmpty(newPassword))
            {
                // Length is measured after trimming, so "  abc1234  " counts as 7 characters and
                // is rejected.
                if (newPassword.Length < 8)
                {
                    showValidationMessage = "Passsword must be minimum eight characters in length.";
                }
                else if (newPassword != conPassword)
                {
                    showValidationMessage = "Confirm Password should be same as new Password.";
                }
                else if (oldPassword.Equals(newPassword))
                {
                    showValidationMessage = "Old and New Password cannot be same.";
                }
            }

            // An empty message means every check passed, so the else branch is where the request
            // is sent.
            if (!string.IsNullOrEmpty(showValidationMessage) && txtErrorConfPassword != null)
            {
                txtErrorConfPassword.Text = showValidationMessage;
                txtErrorConfPassword.Visibility = ViewStates.Visible;
            }
            else
            {
                // Only SHA-256 hashes of the trimmed passwords leave this method, and
                // ChangePassword receives these hashes, not the typed text.
                var oldPasswordHash = Utility.sha256_hash(oldPassword);
                var newPasswordHash = Utility.sha256_hash(newPassword);

                ChangePassword(oldPasswordHash, newPasswordHash, false);
            }
        }

        /// <summary>
        /// The forgotPassword flag is not read in this method. The request is posted asynchronously
        /// through TokenHandler, and the outcome is handled only in the two callbacks.
        /// </summary>
        async void ChangePassword(string oldPasssword, string newPassword, bool forgotPassword)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(mContext);
            pcAccount.Visibility = ViewStates.Visible;
            llPleaseWaitAccount.Visibility = ViewStates.Visible;
            HideLoaders();

            // The user id and client name come from the GlobalApp singleton, so that state must be
            // set up before this screen is used.
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            requestBody.Add("userId", GlobalApp.Current.GetMyPlayerId);
            requestBody.Add("currentPassword", oldPasssword);
            requestBody.Add("newPassword", newPassword);
            // The new hash is also sent as the confirmation because btnChangePassword_Click has
            // already checked that the new and confirm passwords match.
            requestBody.Add("confirmPassword", newPassword);
            requestBody.Add("clientName", GlobalApp.Current.ApplicationKey);

            string url = string.Format("{0}api/v1/user/changePassword", GlobalApp.Current.NodeAPI);
            var apiData = new Dictionary<string, object>();
            // The node session id is attached as a "token" header, and TokenType marks it as a
            // node session token for TokenHandler.
            var apiParams = new ApiCallParameters()
            {
                ContentKeyValues = requestBody,
                Url = url,
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                ApiName = "LOGIN",
                TokenType = TOKENTYPE.NODESESSION,
                TokenKey = "token"
            };

            TokenHandler.Current.MakePostCallForm(apiData, apiParams,
            (result) =>
            {

                // When the reply has no "code" key the value defaults to 10000, so a missing code
                // is treated like any other non-200 reply and nothing happens.
                var code = (int)result.TryValueFromKeyInteger("code", 10000);

                if (result != null && code == 200)
                {
                    GlobalApp.Current.IsPasswordChanged = true;

                    // The stored password and remember-me flag are removed only when a user name
                    // was saved, which stops the old password from being auto-filled at the next
                    // login. Commit writes the change synchronously.
                    ISharedPreferencesEditor editor = prefs.Edit();
                    if (prefs.Contains("UserName"))
                    {
                        editor.Remove("Password");
                        SecureStorage.Remove("Password");
                        editor.Remove("Rememberme");
                        editor.Commit();
                    }

                    // After a successful change the SmartFox session is ended with a logout
                    // request, so the player has to sign in again with the new password.
                    var logoutRequest = new LogoutRequest();
                    GlobalApp.Current.sfsclient.smartfox.Send(logoutRequest);
                }
            },
                (obj, error) =>
            {
                // The server's "message" field is shown in the same label the local validation
                // uses.
                if (txtErrorConfPassword != null)
                {

                    var message = obj.TryValueFromKeyString("message");
                    txtErrorConfPassword.Text = message;
                    txtErrorConfPassword.Visibility = ViewStates.Visible;
                }

            }, "ChangePassword");
        }

        /// <summary>
        /// Every loader field is null-checked, so this can run before the views are bound or when a
        /// layout does not contain them.
        /// </summary>
        public void HideLoaders()
        {
            HideRoomJoinLoader();

            if (LLRightPleaseWaitLobby != null)
            {
                LLRightPleaseWaitLobby.Visibility = ViewStates.Gone;
            }

            if (pcAccount != null)
            {
                pcAccount.Visibility = ViewStates.Gone;
            }

            if (llPleaseWaitAccount != null)
            {
                llPleaseWaitAccount.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Hides only the lobby wait panel and the progress bar, and is also called as the first
        /// step of HideLoaders.
        /// </summary>
        public void HideRoomJoinLoader()
        {
            if (LLPleaseWaitLobby != null)
            {
                LLPleaseWaitLobby.Visibility = ViewStates.Gone;
            }

            if (ProgressBarWait != null)
            {
                ProgressBarWait.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Keeps the attaching context for the shared preferences lookup in ChangePassword.
        /// </summary>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            mContext = context;
        }
    }
}
