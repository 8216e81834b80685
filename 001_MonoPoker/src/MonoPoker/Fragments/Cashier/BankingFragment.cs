/*
 * Hosts a cashier page in a WebView and, on a separate path, fetches billing and bonus data before
 * handing off to the buy-chips screen. The constructor stores url and title in Arguments and reads
 * amount and bonusCode from optional JSON deeplink data. OnCreate reads url and title back from
 * Arguments, and OnCreateView inflates the layout and calls BindInfo, which looks up views, clears
 * shared cashier selections and calls LoadWebView. GetBillingInfo leads to SendBillingInfoRequest,
 * then ShowBonusCode, then RedirectToBuyChips, which passes the merged BillingInfo to
 * CashierActivity.GoToBuyChips. Alerts and the responsible-gaming popup all share
 * llSubPopUpHolder, and each one clears it before adding its own view.
 */
using System;
using Android.OS;
using Android.Preferences;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using static MonoPoker.Utilities.LogManager;
using MonoPoker.Global;
using Android.Graphics;
using AndroidUri = Android.Net.Uri;
using MonoPoker.Controllers;
using Java.Lang;
using Exception = System.Exception;
using Android.App;
using MonoPoker.Controllers.Popups;
using Android.Text;
using Object = Java.Lang.Object;
using Uri = Android.Net.Uri;

namespace MonoPoker.Fragments.Cashier
{
    public class BankingFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// The framework uses this constructor when it recreates the fragment, so url and title
        /// then come back only through Arguments in OnCreate, while bonusCode and bonusAmount stay
        /// empty.
        /// </summary>
        public BankingFragment()
        {
            
        }

        /// <summary>
        /// url and title go into both fields and the Arguments bundle, but the deeplink values live
        /// only in fields. For example, {"amount":500,"bonusCode":"WELCOME"} sets bonusAmount to
        /// "500" and bonusCode to "WELCOME".
        /// </summary>
        public BankingFragment(string url,string title, string deeplinkData)
        {
            this.url = url;
            this.title = title;
            Bundle args = new Bundle();
            args.PutString("url", url);
            args.PutString("title", title);
            Arguments = args;
            // If deeplinkData is not valid JSON, JObject.Parse throws before any assignment, so
            // the failure is only logged and both bonus fields stay empty.
            try
            {
                if (!string.IsNullOrEmpty(deeplinkData))
                {
                    Newtonsoft.Json.Linq.JObject deeplinkDataJson = Newtonsoft.Json.Linq.JObject.Parse(deeplinkData);
                    if (deeplinkDataJson != null)
                    {
                        // GetValue returns null for an absent key, so a missing key leaves that
                        // field at its empty default.
                        if (deeplinkDataJson.GetValue("amount") != null)
                        {
                            bonusAmount = deeplinkDataJson.GetValue("amount").ToString();
                        }
                        if (deeplinkDataJson.GetValue("bonusCode") != null)
                        {
                            bonusCode = deeplinkDataJson.GetValue("bonusCode").ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogTags.BANKING_HOME, ex, "BankingFragment Constructor");
            }
        }

        public bool isRefreshNeed;


        /// <summary>
        /// These are appended to the page URL as query parameters in LoadWebView, but only for the
        /// two titles checked there.
        /// </summary>
        public string bonusCode = string.Empty;
        public string bonusAmount = string.Empty;
        private string url;
        private string title;
        private string back;
        /// <summary>
        /// These fonts are loaded in OnAttach and again in OnActivityCreated, where the second load
        /// replaces the first, and the popups and alerts use them.
        /// </summary>
        private Typeface typefaceAvanti, typefacePaddington, typefacePaddingtonBold;
        #region UI Variables
        View vwBanking;
        public TextView txtBankingHeader;
        ImageView imgBankingBack;
        LinearLayout llPleaseWaitBanking;
        LinearLayout llSubPopUpHolder;
        LinearLayout llWebViewContainer;
        ProgressBar pcBanking;
        public string headertitle;
        #endregion


        public static BankingFragment newInstance(string url,string title, string deeplinkData)
        {
            return new BankingFragment(url,title, deeplinkData);
        }

        /// <summary>
        /// Reading url and title from Arguments covers the case where the fragment was rebuilt
        /// through the parameterless constructor.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Arguments != null)
            {
                url = Arguments.GetString("url");
                title = Arguments.GetString("title");
            }
        }

        /// <summary>
        /// The layout is inflated without a parent, so match-parent params are set by hand.
        /// BindInfo runs before the view is returned, and since this runs on the UI thread, its
        /// RunOnUiThread block executes at once, so the views and wvCashier are bound when this
        /// method returns.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            LinearLayout.LayoutParams layoutParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            vwBanking = Activity.LayoutInflater.Inflate(Resource.Layout.BankingFragmentLayout, null);
            vwBanking.LayoutParameters = layoutParam;
            LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, "OnCreateView", "Showing cashier home screen", LogManager.LogSubtags.CASHIER.ToString());
            BindInfo();
            return vwBanking;
        }

        /// <summary>
        /// This reloads the same three fonts already loaded in OnAttach.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/Paddington_Bold_0.ttf");
        }

        /// <summary>
        /// Each time the fragment starts, the shared cashier model is set back to the cashier home
        /// section, but only if the model exists.
        /// </summary>
        public override void OnStart()
        {
            if (GlobalApp.Current.CashierModel != null)
            {
                GlobalApp.Current.CashierModel.bankingCurrentSection = CashierActivity.BankingState.CASHIER_HOME;
            }
            base.OnStart();
        }

        /// <summary>
        /// Activity is available here only after base.OnAttach, which is why the font loading
        /// follows that call.
        /// </summary>
        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/Paddington_Bold_0.ttf");
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }
        #region OnSaveInstance Methods
        /// <summary>
        /// Setting the global isSavedInstanceCalled flag lets code elsewhere see that state was
        /// saved. The WebView writes its history into the same bundle, which OnViewStateRestored
        /// reads back.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState) 
        {
            base.OnSaveInstanceState(outState);
            LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, "OnSaveInstanceState", "OnSaveInstanceState called.", LogManager.LogSubtags.CASHIER.ToString());
            GlobalApp.Current.isSavedInstanceCalled = true; 
            if(wvCashier!=null)
                wvCashier.SaveState(outState); 
        }

        /// <summary>
        /// This runs after OnCreateView, so BindInfo has already assigned wvCashier before
        /// RestoreState is called.
        /// </summary>
        public override void OnViewStateRestored(Bundle savedInstanceState)
        { 
            base.OnViewStateRestored(savedInstanceState); 
            wvCashier.RestoreState(savedInstanceState);
        }
         
        public override void OnPause()
        { 
            base.OnPause(); 
        } 


        #endregion
        /// <summary>
        /// Reloads the stored url through LoadWebView, which reapplies the WebView settings and any
        /// bonus parameters.
        /// </summary>
        public void RedrawScreen()
        {
            LoadWebView(url);
        }
         
        /// <summary>
        /// Clearing currentBuyChipModel and currentPaymentModel drops any buy-chips or payment
        /// choice left in the shared model from an earlier visit. Because the block runs
        /// synchronously when called from OnCreateView, an exception inside it reaches the catch
        /// below and is logged.
        /// </summary>
        public void BindInfo()
        {
            try
            {
                Activity.RunOnUiThread(() =>
                {
                    imgBankingBack = vwBanking.FindViewById<ImageView>(Resource.Id.imgBankingTopBack);
                    llPleaseWaitBanking = vwBanking.FindViewById<LinearLayout>(Resource.Id.llPleaseWaitBanking);
                    llSubPopUpHolder = vwBanking.FindViewById<LinearLayout>(Resource.Id.llSubPopUpHolder);
                    txtBankingHeader = vwBanking.FindViewById<TextView>(Resource.Id.txtBankingHeader);
                    llWebViewContainer = vwBanking.FindViewById<LinearLayout>(Resource.Id.llWebViewContainer);
                    pcBanking = vwBanking.FindViewById<ProgressBar>(Resource.Id.pcBanking);
                    // The handler is attached to a view found again on each call, so it is bound
                    // to the current layout.
                    imgBankingBack.Click += imgBankingLobby_Click;

                    if (GlobalApp.Current.CashierModel != null)
                    {
                        GlobalApp.Current.CashierModel.currentBuyChipModel = null;
                        GlobalApp.Current.CashierModel.currentPaymentModel = null;
                    }

                    wvCashier = vwBanking.FindViewById<WebView>(Resource.Id.wvCashier);

                    // '#' characters in the title are shown as spaces, so "Add#Cash" displays as
                    // "Add Cash".
                    txtBankingHeader.Text = title.Replace("#"," ");
                    LoadWebView(url);
                });
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, ex, "BindInfo");
            }
        }

        /// <summary>
        /// Shows the wait overlay and progress bar; the callbacks in SendBillingInfoRequest hide
        /// them again.
        /// </summary>
        public void GetBillingInfo()
        {
            llPleaseWaitBanking.Visibility = ViewStates.Visible;
            pcBanking.Visibility = ViewStates.Visible;
            SendBillingInfoRequest(BankingController.Current.FormatBillingInfoRequest());
        }
        /// <summary>
        /// Both callbacks hide the overlay first. The success callback then branches on
        /// response.code, and the error callback builds an alert message.
        /// </summary>
        public void SendBillingInfoRequest(ApiCallParameters apiCallParameters)
        {
            BankingController.Current.GetBillingInfo(apiCallParameters, (response) => 
            {
                try
                {
                    llPleaseWaitBanking.Visibility = ViewStates.Gone;
                    pcBanking.Visibility = ViewStates.Gone;
                    // Codes 200 and 1013 are both treated as success and continue to the
                    // bonus-code request before navigation happens.
                    if (response.code == 200 || response.code == 1013)
                    {
                        ShowBonusCode(response);
                    }
                    else if (response.code == 1014)
                    {
                        // For code 1014, an excluded player gets the responsible-gaming popup with
                        // the global exclusion time and ctab "se". Any other 1014 response shows
                        // the server message, or a fallback text when that message is empty.
                        if (response.data.responsibleGaming.isExcluded)
                        {
                            ShowResponsibleGamingPopUp(null, GlobalApp.Current.RGExclusionTime, null, "se");
                        }
                        else
                        {
                            ShowAlertBox("", !string.IsNullOrEmpty(response.message) ?response.message :"Please try again .", "ok");
                        }
                    }
                    else
                    {
                        ShowAlertBox("", !string.IsNullOrEmpty(response.message) ?response.message :"Please try again .", "ok");
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, ex, "SendBillingInfoRequest");
                }
            }, (response, msg) => 
            {
                try
                {

                    llPleaseWaitBanking.Visibility = ViewStates.Gone;
                    pcBanking.Visibility = ViewStates.Gone;
                    // A non-null response shows its own message. Without a response, the message
                    // "401" gets a prompt to log in again, and any other message is shown as it
                    // is, or the fallback text if it is empty.
                    if (response != null)
                    {
                        ShowAlertBox("", !string.IsNullOrEmpty(response.message) ? response.message : "Please try again .", "ok");
                    }
                    else if(!string.IsNullOrEmpty(msg) && msg.Equals("401"))
                    {
                        ShowAlertBox("", "Some error occured. Please login again.", "ok");
                    }
                    else
                    {
                        ShowAlertBox("", !string.IsNullOrEmpty(msg) ? msg : "Please try again .", "ok");
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, ex, "SendBillingInfoRequest");
                }
            });
        }
         
        /// <summary>
        /// Stores the first-deposit flag globally before navigating. If the fragment is detached
        /// (Activity is null), navigation is skipped. The host must be a CashierActivity, because
        /// of the cast.
        /// </summary>
        private void RedirectToBuyChips(BillingInfo response)
        {
            GlobalApp.Current.isFirstDepositor = response.data.ftd;
            llPleaseWaitBanking.Visibility = ViewStates.Gone;
            pcBanking.Visibility = ViewStates.Gone;
            if (Activity != null)
            {
                ((CashierActivity)Activity).GoToBuyChips(response);
            }
        }

        /// <summary>
        /// Navigation to buy chips happens whether the bonus request succeeds, returns another code
        /// or fails. Only code 200 merges bonus data into billingInfo; otherwise billingInfo is
        /// passed on unchanged.
        /// </summary>
        public void ShowBonusCode(BillingInfo billingInfo)
        {
            llPleaseWaitBanking.Visibility = ViewStates.Visible;
            pcBanking.Visibility = ViewStates.Visible;
            LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, "ShowBonusCode"
                   , "Sending request to get  bonus code ", LogManager.LogSubtags.CASHIER.ToString());

            BankingController.Current.GetBonusCode(BankingController.Current.FormatGetBonusCodeRequest(), (response) =>
            {
                try
                {
                    if (response.code == 200)
                    {
                        // Amount options are used only when the list is non-empty. They are sorted
                        // with their elements' default ordering and become the default amount
                        // buttons.
                        if (response.data.amountOption != null && response.data.amountOption.Count > 0)
                        { 
                            response.data.amountOption.Sort();
                            billingInfo.data.defaultButtonData = response.data.amountOption;
                        }

                        // Bonus codes and promotion text are copied as received, so a null in the
                        // response replaces whatever billingInfo held.
                        billingInfo.data.bonus_codes = response.data.bonus_codes;
                        billingInfo.data.promotion_text = response.data.promotion_text;
                    }
                    RedirectToBuyChips(billingInfo);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex, "ShowBonusCode");
                }
            }, (response, msg) =>
            {
                try
                {
                    RedirectToBuyChips(billingInfo);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex, "ShowBonusCode");
                }
            });
        }

        /// <summary>
        /// Bonus parameters are added only when title exactly matches "Add Cash" or "Promo
        /// Codes/Offers", since the comparison is ordinal and case-sensitive. For example, url U,
        /// bonusCode "A B" and amount "500" give U&amp;bonusCode=A%20B&amp;amount=500. If neither
        /// bonus value is set, finalUrl equals url. For any other title, finalUrl stays empty and
        /// the plain url loads.
        /// </summary>
        public void LoadWebView(string url)
        {
            string uriparameters = string.Empty;
            string finalUrl = string.Empty;
            if (title.Equals("Add Cash") || title.Equals("Promo Codes/Offers"))
            {

                if (!string.IsNullOrEmpty(bonusCode))
                {
                    uriparameters=uriparameters+"&bonusCode=" + Uri.Encode(bonusCode);
                }
                if (!string.IsNullOrEmpty(bonusAmount))
                {
                    uriparameters=uriparameters+"&amount=" + Uri.Encode(bonusAmount);
                }
                finalUrl = url + uriparameters;
            }
            // The clients and settings are reapplied on every call, so RedrawScreen reconfigures
            // the WebView before reloading.
            wvCashier.SetWebChromeClient(new MyWebChromeClient(Activity));
            wvCashier.SetWebViewClient(new CommonWebViewClient(Activity, null));
            WebSettings webSettings = wvCashier.Settings;
            webSettings.JavaScriptEnabled = true;
            webSettings.AllowFileAccess = true;
            webSettings.SetAppCacheEnabled(true);
            webSettings.DomStorageEnabled = true;
            // The cache path points to a private app directory from GetDir, and CacheModes.Default
            // lets HTTP cache headers decide reuse.
            string cachePath = Context.GetDir("cache", Android.Content.FileCreationMode.Private).CanonicalPath;
            webSettings.SetAppCachePath(cachePath);
            webSettings.CacheMode = CacheModes.Default;
            webSettings.SetSupportMultipleWindows(true);

            wvCashier.VerticalScrollBarEnabled = true;

            // Registering the object under the name "txn" exposes it to page scripts as
            // window.txn.
            wvCashier.AddJavascriptInterface(new CashierActivity.MyAccountnewJsInterface(Context, null,null), "txn");

            webSettings.SetRenderPriority(WebSettings.RenderPriority.High);
            if (!string.IsNullOrEmpty(finalUrl))
            {
                wvCashier.LoadUrl(finalUrl);
            }
            else
            {
                wvCashier.LoadUrl(url);
            }
        }
        internal int _currentCheckPosition = 0;
        /// <summary>
        /// BindInfo assigns this, and LoadWebView and the save and restore overrides all depend on
        /// it being set first.
        /// </summary>
        internal WebView wvCashier;

        /// <summary>
        /// The back arrow hands control to CashierActivity.onBackPress, but only while the fragment
        /// is attached.
        /// </summary>
        private void imgBankingLobby_Click(object sender, EventArgs e)
        {
            if (Activity != null)
            {
                ((CashierActivity)Activity).onBackPress();
            }
        }


        #region ResponsiblePopUp
        /// <summary>
        /// The arguments are passed straight to RgPopup, and its close button is wired to
        /// CloseResponsibleGamingPopup. The holder is cleared first so that only the new popup
        /// shows. If the holder has not been bound yet, nothing is displayed.
        /// </summary>
        public void ShowResponsibleGamingPopUp(string blinds,string validationTime,
           string tab, string ctab)
        {
            Activity.RunOnUiThread(() =>
            {
                try
                {
                    RgPopup rgPopup = new RgPopup();
                    rgPopup.BtnCloseClick = CloseResponsibleGamingPopup;
                    if (llSubPopUpHolder != null)
                    {
                        llSubPopUpHolder.RemoveAllViews();
                        llSubPopUpHolder.AddView(rgPopup.ShowResponsibleGamingPopUp(Activity, typefacePaddington, null, blinds, validationTime, tab, ctab,false));
                        llSubPopUpHolder.Visibility = ViewStates.Visible;
                    }
                    
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, ex, "ShowResponsibleGamingPopUp()");
                }

            });
        }
        /// <summary>
        /// Removes the popup and hides the holder. The null check covers a call made before
        /// BindInfo has looked up the views.
        /// </summary>
        public void CloseResponsibleGamingPopup(bool isExitRoomAndHideRoomSent=true)
        {
            if (llSubPopUpHolder != null)
            { 
                llSubPopUpHolder.RemoveAllViews();
                llSubPopUpHolder.Visibility = ViewStates.Gone;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Hides the wait overlay on the UI thread when a connection retry is signalled, so a
        /// request that never completed does not leave the spinner up.
        /// </summary>
        public void OnConnectionRetry()
        {
            Activity.RunOnUiThread(() =>
            {
                try
                {
                    if (llPleaseWaitBanking != null & pcBanking != null)
                    {
                        llPleaseWaitBanking.Visibility = ViewStates.Gone;
                        pcBanking.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, ex, "OnConnectionRetry");
                }
            });
        }
        /// <summary>
        /// The immersive flags are ORed into the current visibility bits, so flags already set are
        /// kept. ImmersiveSticky makes the system bars reappear only briefly after a swipe.
        /// </summary>
        public void ImmersiveMode()
        {
            View decorView = Activity.Window.DecorView;
            int uiOptions = (int)decorView.SystemUiVisibility;
            uiOptions |= (int)SystemUiFlags.LayoutStable;
            uiOptions |= (int)SystemUiFlags.LayoutHideNavigation;
            uiOptions |= (int)SystemUiFlags.LayoutFullscreen;
            uiOptions |= (int)SystemUiFlags.HideNavigation;
            uiOptions |= (int)SystemUiFlags.Fullscreen;
            uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
            decorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }
        #endregion

        /// <summary>
        /// alertType picks the layout: "ok" shows message as plain text and ignores title.
        /// "responsiblegaming" uses different message and title views and renders message as HTML.
        /// The alert then replaces whatever the shared holder was showing.
        /// </summary>
        private void ShowAlertBox(string title, string message, string alertType)
        {
            Activity.RunOnUiThread(() =>
            {
                var param = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                Android.Views.View alertView = null;

                switch (alertType)
                {
                    case "ok":
                        alertView = Activity.LayoutInflater.Inflate(Resource.Layout.AlertBoxOkLayout, null);

                        TextView txtOk = alertView.FindViewById<TextView>(Resource.Id.imgAlertBoxOkButton);
                        txtOk.Click += imgAlertButtonOK_Click; ;
                        txtOk.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    case "responsiblegaming":
                        alertView = Activity.LayoutInflater.Inflate(Resource.Layout.AlertBoxResponsibleBetting, null);
                        TextView txtOkRg = alertView.FindViewById<TextView>(Resource.Id.imgAlertBoxOkButton);
                        txtOkRg.Click += imgAlertButtonOK_Click; ;
                        txtOkRg.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
               }
                var messageSpanner = Html.FromHtml(message);
                var spanCapable = new SpannableString(messageSpanner);

                alertView.LayoutParameters = param;
                TextView alertMsg = alertView.FindViewById<TextView>(Resource.Id.txtAlertBoxMessage);
                // The responsible-gaming layout uses its own message and title view ids, so
                // alertMsg is looked up again from that layout.
                if (alertType.Equals("responsiblegaming"))
                {
                    alertMsg = alertView.FindViewById<TextView>(Resource.Id.txtArossoMessage);
                    TextView alertTitle = alertView.FindViewById<TextView>(Resource.Id.txtArossoTitle);
                    alertTitle.Text = title;
                    alertTitle.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);
                   
                    alertMsg.SetText(Html.FromHtml(message), TextView.BufferType.Spannable);
                }
                else
                {
                    alertMsg.Text = message;
                }
                alertMsg.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);

                llSubPopUpHolder.RemoveAllViews();
                llSubPopUpHolder.AddView(alertView);
                llSubPopUpHolder.Visibility = ViewStates.Visible;
            });


        }

        /// <summary>
        /// Shared by both alert layouts, this empties and hides the holder, which dismisses
        /// whichever popup is currently shown.
        /// </summary>
        void imgAlertButtonOK_Click(object sender, EventArgs e)
        {
            if (llSubPopUpHolder != null)
            {
                llSubPopUpHolder.RemoveAllViews();
                llSubPopUpHolder.Visibility = ViewStates.Gone;
            }
        }

    }
}
