/*
 * Shows the confirmation screen after a forgotten password has been changed, with a single OK
 * button that returns to the login flow through LoginActivity.BackToLoginFromRecover. The hosting
 * activity is held in a weak reference that OnDestroy and OnDetach clear to null.
 */
using Android.OS;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using System;

namespace MonoPoker.Fragments.Logins
{
    public class SuccessPasswordChange : LoginFragments
    {
        Button btnOk;
        WeakReference activity;
        internal ForgotPasswordUserInfo currentUserRecoverAccountInfoForgotPass = null;
        internal UserRecoverAccountInfo currentUserRecoverAccountInfoN = null;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = new WeakReference(Activity as LoginActivity);
            // Clears NotTouchable on the activity window so the screen accepts touches again.
            Activity.Window.ClearFlags(Android.Views.WindowManagerFlags.NotTouchable);
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.old_success_pass_change, container, false);
            view.Post(((LoginActivity)activity.Target).CallFrameTreeObserver);
            btnOk = (Button)view.FindViewById(Resource.Id.btnOk);
            var handler = new Handler();
            // The OK click handler is attached only after 400 ms, so taps during that first moment
            // do nothing.
            handler.PostDelayed(() =>
            {
                btnOk.Click += delegate
                {
                    ((LoginActivity)activity.Target).BackToLoginFromRecover();
                };
            }, 400);
            return view;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            activity = null;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            activity = null;
        }

       

        public SuccessPasswordChange() {
            
        }
    }
}
