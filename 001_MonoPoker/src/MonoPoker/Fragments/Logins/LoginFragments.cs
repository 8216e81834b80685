/*
 * Declares LoginFragments, a support-library fragment whose only member is the empty virtual hook
 * OnSFSError, kept internal to this assembly.
 */
using Android.App;
using Android.OS;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Provider;
using Java.Util;
using Android.Graphics.Drawables;
using Java.Lang;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.entities;
using Android.Views;
using Android.Runtime;
using Com.Appsflyer;
using Com.Prideno.Sdk.Android;
using Com.Prideno.Sdk.Android.Actions.Database;
using Com.Prideno.Sdk.Android.Actions.Rules;
using Dialog1 = Android.Support.V7.App.AlertDialog;
using Android.Support.V7.App;
using AlertDialog = Android.App.AlertDialog;
using static Android.Gms.Common.Apis.GoogleApiClient;
using Android.Gms.Location;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Util;

namespace MonoPoker.Fragments.Logins
{
    public class LoginFragments : Android.Support.V4.App.Fragment 
    {
        /// <summary>
        /// Receives an error message and does nothing with it here; a derived fragment that
        /// overrides it decides how the message is shown or handled.
        /// </summary>
        internal virtual void OnSFSError(string msg)
        {

        }
    }
}
