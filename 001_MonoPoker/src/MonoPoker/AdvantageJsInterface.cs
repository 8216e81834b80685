/*
 * Bridges JavaScript running in a WebView to the app, and each exported method can be called from
 * page script by its export name. pgResponse and hwResponse forward to the hosting MainActivity.
 * callback parses a JSON object of string pairs and dispatches on its "actiontype" entry: cashier
 * deeplinking, an MTT lobby, loading a contest URL into the held WebView, or only the completion
 * callback. Where a try block surrounds a path, exceptions are logged under the lobby tag instead
 * of going back to the page.
 */
using System;
using Android.Webkit;
using MonoPoker.Utilities;
using Android.Content;
using Android.Runtime;
using Newtonsoft.Json;
using System.Collections.Generic;
using MonoPoker.Global;
using Android.App;

namespace MonoPoker
{
	public class AdvantageJsInterface : Java.Lang.Object
	{
        /// <summary>
        /// The host activity. The pg, hw and contest paths cast it to MainActivity. It stays null
        /// when the runtime handle constructor is used, and those paths then do nothing.
        /// </summary>
        private readonly Context context;
        WebView _webView;
        /// <summary>
        /// Invoked after cashier deeplinking and on "signUpBonusClose". It is optional, so both
        /// call sites use a null-conditional invoke.
        /// </summary>
        Action afterDeeplinkingCallback;

        [JavascriptInterface]
        public AdvantageJsInterface(Context con, WebView webView = null, Action callback = null)
        {
            context = con;
            _webView = webView;
            afterDeeplinkingCallback = callback;
        }

        /// <summary>
        /// Lets the Android runtime wrap an existing Java-side instance; every field keeps its
        /// default.
        /// </summary>
        [JavascriptInterface]
        public AdvantageJsInterface(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        [JavascriptInterface]
        [Java.Interop.Export("pgResponse")]
        public void pgResponse(string response)
        {
            try
            {
                if (context != null)
                {
                    ((MainActivity)context).OpenAdvantageLink(response);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "AdvantageJSResponse");
            }
        }

        [JavascriptInterface]
        [Java.Interop.Export("hwResponse")]
        public void hwResponse()
        {
            try
            {
                if (context != null)
                {
                    ((MainActivity)context).CloseWebView();
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "hwResponse");
            }
        }

        [JavascriptInterface]
        [Java.Interop.Export("callback")]
        public void callback(string action)
        {
            // Expects a flat JSON object whose values are all strings, e.g.
            // {"actiontype":"mtt","configid":"12"}.
            Dictionary<string, string> action1 = JsonConvert.DeserializeObject<Dictionary<string, string>>(action);
            action1.TryGetValue("actiontype", out string actiontype);
            // A missing "actiontype" leaves the value null, which matches no case, so nothing
            // happens; unrecognized values behave the same way.
            switch (actiontype)
            {
                case "cashier":
                    action1.TryGetValue("amount", out string amount);
                    action1.TryGetValue("bonus", out string bonus);
                    Utilities.ClsCallToAction.PerformPushDeeplinking(bonus, amount, string.Empty, string.Empty, "cashier","","","","","");
                    afterDeeplinkingCallback?.Invoke();
                    break;
                case "mtt":
                    action1.TryGetValue("configid", out string configid);
                    Utilities.ClsCallToAction.OpenMttLobbyWindow(configid, string.Empty);
                    break;
                case "contest":
                    try
                    {
                        if (context != null)
                        {
                            action1.TryGetValue("url", out string link);
                            if (!string.IsNullOrEmpty(link) && _webView!=null)
                            {
                                ((Activity)((MainActivity)context)).RunOnUiThread(() =>
                                {
                                    // The audit log is added only when at least one info flag is
                                    // on. It is appended with "&", so the link should already
                                    // carry a query string.
                                    if (GlobalApp.Current.appInfoFlag || GlobalApp.Current.deviceInfoFlag
                                        || GlobalApp.Current.networkInfoFlag || GlobalApp.Current.geoLocInfoFlag)
                                    {
                                        //Pass auditlog in intent link
                                        link = link + "&al=" + Utility.GetAuditLog();
                                    }

                                    // Checked again because the lambda runs later, when the field
                                    // may have changed.
                                    if (_webView != null)
                                    {
                                        _webView.LoadUrl(link);
                                    }
                                });
                              
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "callback()");
                    }
                    break;

                case "signUpBonusClose":
                    afterDeeplinkingCallback?.Invoke();
                    break;
            }

        }
    }
}
