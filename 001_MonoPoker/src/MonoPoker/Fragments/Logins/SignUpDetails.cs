using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MonoPoker.Fragments.Logins
{
    /// <summary>
    /// Sign-up step for an account that has no user name yet (none, or a "guest#" name): the
    /// player chooses one, the server stores it for the session NodeSessionId, and the sign-up
    /// goes on to the Congrates screen.
    /// </summary>
    public class SignUpDetails : LoginFragments
    {
        WeakReference activity;
        EditText txtSignUpUserName;
        Button btnSignUpSubmit;
        TextView txtSignUpError, tvSignUpTermCondition;
        ProgressBar progressSignUp;

        public string NodeSessionId = string.Empty;

        public string ErrorText
        {
            get { return txtSignUpError.Text; }
            set
            {
                txtSignUpError.Text = value;
                txtSignUpError.Visibility = string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public SignUpDetails()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = new WeakReference(Activity as LoginActivity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.SignUpDetailsLayout, container, false);
            view.Post(((LoginActivity)activity.Target).CallFrameTreeObserver);
            txtSignUpUserName = view.FindViewById<EditText>(Resource.Id.txtSignUpUserName);
            btnSignUpSubmit = view.FindViewById<Button>(Resource.Id.btnSignUpSubmit);
            txtSignUpError = view.FindViewById<TextView>(Resource.Id.txtSignUpError);
            tvSignUpTermCondition = view.FindViewById<TextView>(Resource.Id.tvSignUpTermCondition);
            progressSignUp = view.FindViewById<ProgressBar>(Resource.Id.progressSignUp);

            Typeface typefaceCalibri = Utility.getCalibri(Activity.ApplicationContext);
            txtSignUpUserName.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            btnSignUpSubmit.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            txtSignUpError.SetTextColor(Color.Red);
            progressSignUp.Visibility = ViewStates.Gone;
            ErrorText = string.Empty;

            btnSignUpSubmit.Click += BtnSignUpSubmit_Click;
            tvSignUpTermCondition.Click += TvSignUpTermCondition_Click;
            return view;
        }

        private void TvSignUpTermCondition_Click(object sender, EventArgs e)
        {
            ((LoginActivity)activity?.Target)?.SignupDetailsToTandC();
        }

        private void BtnSignUpSubmit_Click(object sender, EventArgs e)
        {
            string userName = txtSignUpUserName.Text.Trim();
            // 4 to 16 letters, digits or underscores.
            if (string.IsNullOrEmpty(userName))
            {
                ErrorText = "Please enter a username.";
                return;
            }
            if (!Regex.IsMatch(userName, "^[A-Za-z0-9_]{4,16}$"))
            {
                ErrorText = "Username should have 4 to 16 letters, digits or underscores.";
                return;
            }
            if (!((LoginActivity)activity.Target).isNetworkAvailable())
                return;

            ErrorText = string.Empty;
            EnableControls(false);
            ApiCallParameters callParams = new ApiCallParameters()
            {
                Url = string.Format("{0}api/v1/user/update-username", GlobalApp.Current.NodeAPI),
                ApiName = "LOGIN",
                ContentKeyValues = new Dictionary<string, object>() { { "userName", userName } },
                CustomHeader = new KeyValuePair<string, object>("token", NodeSessionId)
            };
            TokenHandler.Current.MakePostCallForm(new commonresponse(), callParams, new Action<commonresponse>((obj) =>
            {
                if (obj != null && obj.code == 200)
                {
                    GlobalApp.Current.Username = userName;
                    ((LoginActivity)activity?.Target)?.UserNameToCongrates(NodeSessionId, obj.message, userName);
                }
                else
                {
                    EnableControls(true);
                    ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : "Some error occurred, please try again.";
                }
            }), new Action<commonresponse, string>((obj, errormsg) =>
            {
                EnableControls(true);
                ErrorText = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : "Some error occurred, please try again.";
            }), "SignUpDetails");
        }

        private void EnableControls(bool isEnable)
        {
            ((LoginActivity)activity?.Target)?.RunOnUiThread(() =>
            {
                btnSignUpSubmit.Enabled = isEnable;
                txtSignUpUserName.Enabled = isEnable;
                progressSignUp.Visibility = isEnable ? ViewStates.Gone : ViewStates.Visible;
            });
        }

        internal override void OnSFSError(string msg)
        {
            ((LoginActivity)activity?.Target)?.RunOnUiThread(() =>
            {
                try
                {
                    EnableControls(true);
                    ErrorText = msg;
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOGIN, e, "SignUpDetails OnSFSError");
                }
            });
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            activity = null;
        }
    }
}
