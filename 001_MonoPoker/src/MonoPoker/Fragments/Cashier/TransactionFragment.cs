using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using Android.App;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using String = System.String;

namespace MonoPoker.Fragments.Cashier
{
    /// <summary>
    /// Payment page of a gateway that is paid in a web view: the PayU card-authentication (ACS)
    /// page, a checkout URL, or the gateway form posted from the payment data. When the gateway
    /// sends the browser to the callback URL, or the socket reports the transaction, the result
    /// is asked from the server (payment status); only that answer decides the result screen.
    /// </summary>
    public class TransactionFragment : Android.Support.V4.App.Fragment
    {
        private View vwTransaction;
        private LinearLayout llSubPopUpHolder;
        private LinearLayout llPleaseWaitBanking;
        private ImageView imgBankingBack;
        private ImageView imgBankingLobby;
        private ProgressBar pcBanking;
        private TextView txtBankingHeader;
        private WebView wvTransaction;

        Typeface typefaceAvanti, typefacePaddington;
        bool isLobbyButtonPressed = false;
        bool isPageFailed = false;
        ProgressDialog mProgressDialog;
        /// <summary>
        /// Cancelled and dropped in OnConnectionRetry.
        /// </summary>
        public CancellationTokenSource tokenSource;
        /// <summary>
        /// Set only while the state is saved; OnResume then shows it.
        /// </summary>
        TransactionResponseEntity transactionResponseEntity;

        public TransactionFragment() { }

        public static TransactionFragment newInstance()
        {
            return new TransactionFragment();
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
        }

        public override void OnStart()
        {
            // The section is set before base.OnStart.
            GlobalApp.Current.CashierModel.bankingCurrentSection = CashierActivity.BankingState.TRANSACTION_PAGE;
            base.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
            // A result that came while the state was saved is shown now.
            if (GlobalApp.Current.isSavedInstanceCalled && transactionResponseEntity != null)
            {
                GlobalApp.Current.isSavedInstanceCalled = false;
                RedirectToFinalScreen(transactionResponseEntity);
            }
            else
            {
                // Cleared in both branches, so once the fragment is resumed results go straight to
                // the result screen.
                GlobalApp.Current.isSavedInstanceCalled = false;
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Set before the state is saved, so a result that arrives after this is held by
            // RedirectToFinalScreen rather than changing fragments after the state is saved, which
            // the fragment manager refuses with an exception.
            GlobalApp.Current.isSavedInstanceCalled = true;
            base.OnSaveInstanceState(outState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            LinearLayout.LayoutParams rel_bnk = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            // Inflated with no parent, so the match-parent layout params are set by hand on the
            // next line.
            vwTransaction = Activity.LayoutInflater.Inflate(Resource.Layout.File_Banking_Transaction, null);
            vwTransaction.LayoutParameters = rel_bnk;
            LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, "OnCreateView", "Showing transaction page", "CASHIER");
            BindInfo();
            return vwTransaction;
        }

        public void BindInfo()
        {
            try
            {
                llSubPopUpHolder = vwTransaction.FindViewById<LinearLayout>(Resource.Id.llSubPopUpHolder);
                llPleaseWaitBanking = vwTransaction.FindViewById<LinearLayout>(Resource.Id.llPleaseWaitBanking);
                imgBankingBack = vwTransaction.FindViewById<ImageView>(Resource.Id.imgBankingBack);
                imgBankingLobby = vwTransaction.FindViewById<ImageView>(Resource.Id.imgBankingLobby);
                txtBankingHeader = vwTransaction.FindViewById<TextView>(Resource.Id.txtBankingHeader);
                pcBanking = vwTransaction.FindViewById<ProgressBar>(Resource.Id.pcBanking);
                wvTransaction = vwTransaction.FindViewById<WebView>(Resource.Id.wvTransaction);

                // One dialog per view; showDialog and dismissDialog reuse it.
                mProgressDialog = new ProgressDialog(Activity);
                imgBankingLobby.Click += imgBankingLobby_Click;
                imgBankingBack.Click += imgBankingBack_Click;

                WebSettings webSettings = wvTransaction.Settings;
                // JavaScript is needed because the gateway form page submits itself from its
                // onload handler.
                webSettings.JavaScriptEnabled = true;
                webSettings.DomStorageEnabled = true;
                // Pages are never served from the cache.
                webSettings.CacheMode = CacheModes.NoCache;
                // The client checks every page start for the callback URL.
                wvTransaction.SetWebViewClient(new TransactionWebViewClient(this));

                // The loader is shown before loading; the web view client hides it when a page
                // finishes or has a certificate error.
                loaderRun(true);
                LoadPaymentPage();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "BindInfo");
            }
        }

        /// <summary>
        /// PayU S2S cards that need the bank's page get the ACS page the gateway sent; other
        /// gateways get their checkout URL, or their form posted to the action URL.
        /// </summary>
        private void LoadPaymentPage()
        {
            PaymentData payment = GlobalApp.Current.CashierModel?.currentPaymentModel?.data;
            Payus2sEntity payuS2S = GlobalApp.Current.CashierModel?.payus2SEntity;
            // The gateway type is compared ignoring case. The ACS page comes before a checkout
            // URL, which comes before the posted form.
            if (payment != null && payment.pgType != null && payment.pgType.ToLower().Equals("payu_s2s")
                && payuS2S != null && payuS2S.result != null && !string.IsNullOrEmpty(payuS2S.result.acsTemplate))
            {
                // The ACS template is loaded with otpPostUrl as its base URL, so relative links
                // and form actions in it resolve against that address.
                wvTransaction.LoadDataWithBaseURL(payuS2S.result.otpPostUrl, payuS2S.result.acsTemplate, "text/html", "UTF-8", null);
            }
            else if (payment != null && !string.IsNullOrEmpty(payment.razorpayCheckoutUrl))
            {
                wvTransaction.LoadUrl(payment.razorpayCheckoutUrl);
            }
            else if (payment != null && !string.IsNullOrEmpty(payment.action))
            {
                // The generated form likewise uses the action URL as its base.
                wvTransaction.LoadDataWithBaseURL(payment.action, BuildGatewayForm(payment), "text/html", "UTF-8", null);
            }
            else
            {
                // With no page to open, this flag makes closing the alert leave the screen.
                isPageFailed = true;
                ShowAlertBox("", "Unable to open the payment page. Please try again.", "ok");
            }
        }

        /// <summary>
        /// An HTML page that posts the gateway's form fields (and the card details typed in the
        /// cashier, if any) to the gateway's action URL as soon as it is loaded.
        /// </summary>
        private static string BuildGatewayForm(PaymentData payment)
        {
            var fields = new List<KeyValuePair<string, string>>();
            // Gateway fields come first, in the order formFields yields them, then the card
            // fields.
            if (payment.formFields != null)
            {
                foreach (var field in payment.formFields)
                {
                    fields.Add(new KeyValuePair<string, string>(field.Key, Convert.ToString(field.Value)));
                }
            }
            if (payment.formAutoFill != null)
            {
                // Card fields are added only when formAutoFill is set.
                fields.Add(new KeyValuePair<string, string>("ccnum", payment.formAutoFill.ccnum));
                fields.Add(new KeyValuePair<string, string>("ccname", payment.formAutoFill.ccname));
                fields.Add(new KeyValuePair<string, string>("ccexpmon", payment.formAutoFill.ccexpmon));
                fields.Add(new KeyValuePair<string, string>("ccexpyr", payment.formAutoFill.ccexpyr));
                fields.Add(new KeyValuePair<string, string>("ccvv", payment.formAutoFill.ccvv));
            }
            StringBuilder html = new StringBuilder();
            // document.forms[0] is the single form written below, so it is posted as soon as the
            // page loads.
            html.Append("<html><body onload=\"document.forms[0].submit();\">");
            html.AppendFormat("<form method=\"post\" action=\"{0}\">", WebUtility.HtmlEncode(payment.action));
            foreach (var field in fields)
            {
                // Null values are left out of the form; an empty string is still posted.
                if (field.Value == null)
                    continue;
                // Names and values are HTML-encoded so quotes or angle brackets cannot break out
                // of the attribute; for example, a"b is written as a&quot;b.
                html.AppendFormat("<input type=\"hidden\" name=\"{0}\" value=\"{1}\"/>", WebUtility.HtmlEncode(field.Key), WebUtility.HtmlEncode(field.Value));
            }
            html.Append("</form></body></html>");
            return html.ToString();
        }

        /// <summary>
        /// The gateway has sent the browser back to the callback URL: the payment is over on the
        /// gateway's side, and its result is asked from the server.
        /// </summary>
        internal void OnGatewayReturned()
        {
            var txnId = GlobalApp.Current.CashierModel?.currentBuyChipModel?.data?.txnId;
            // Without a txnId an empty string is passed, which sends the user to the result screen
            // with no data.
            CheckTransactionStatus(txnId.HasValue ? txnId.Value.ToString() : string.Empty);
        }

        internal bool IsCallbackUrl(string url)
        {
            string callbackUrl = GlobalApp.Current.CashierModel?.currentPaymentModel?.data?.callbackUrl;
            // This is a prefix match that ignores case, so the callback URL followed by a query
            // string or extra path still counts. An empty callback URL never matches.
            return !string.IsNullOrEmpty(callbackUrl) && !string.IsNullOrEmpty(url) && url.StartsWith(callbackUrl, StringComparison.OrdinalIgnoreCase);
        }

        public void loaderRun(bool view)
        {
            // Safe to call before BindInfo has found the views, or after it failed.
            if (llPleaseWaitBanking == null || pcBanking == null)
                return;
            llPleaseWaitBanking.Visibility = view ? ViewStates.Visible : ViewStates.Gone;
            pcBanking.Visibility = view ? ViewStates.Visible : ViewStates.Gone;
        }

        public void CheckTransactionStatus(string txnId)
        {
            // No transaction to ask about: the result screen shows no data.
            if (String.IsNullOrEmpty(txnId) || txnId.Equals("0"))
            {
                RedirectToFinalScreen(null);
                return;
            }

            // Each transaction is asked about once per session.
            if (!GlobalApp.Current.currentBrowserTxn.Contains(txnId))
            {
                // Recorded before the request, so a second report of the same transaction, from
                // the redirect or the socket, does nothing.
                GlobalApp.Current.currentBrowserTxn.Add(txnId);
                Activity?.RunOnUiThread(() =>
                {
                    // The web view stops loading the callback page, because the result comes from
                    // the server and not from that page.
                    wvTransaction?.StopLoading();
                    loaderRun(false);
                });
                showDialog("Processing your payment. Please do not press back/lobby button.", true);
                BankingController.Current.GetPaymentStatus(BankingController.Current.FormatPaymentStatusRequest(txnId), response =>
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        try
                        {
                            dismissDialog();
                            // Only a 200 answer with data is passed on; anything else reaches the
                            // result screen as null.
                            RedirectToFinalScreen(response != null && response.code == 200 && response.data != null ? response : null);
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "CheckTransactionStatus");
                        }
                    });
                }, (response, msg) =>
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        try
                        {
                            dismissDialog();
                            // A failed request also ends on the result screen, with no data.
                            RedirectToFinalScreen(null);
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "CheckTransactionStatus");
                        }
                    });
                });
            }
        }

        private void RedirectToFinalScreen(TransactionResponseEntity entity)
        {
            if (!GlobalApp.Current.isSavedInstanceCalled)
            {
                // When the fragment is detached the result is dropped.
                if (Activity != null)
                {
                    ((CashierActivity)Activity).GoToTransactionResponse(this, entity);
                }
            }
            else
            {
                transactionResponseEntity = entity;
            }
        }

        private void showDialog(string message, bool cancelable)
        {
            Activity?.RunOnUiThread(() =>
            {
                try
                {
                    if (mProgressDialog != null)
                    {
                        mProgressDialog.SetCanceledOnTouchOutside(false);
                        // The back key may cancel it when asked, but a touch outside never does.
                        mProgressDialog.SetCancelable(cancelable);
                        mProgressDialog.SetMessage(message);
                        mProgressDialog.Show();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "showDialog");
                }
            });
        }

        private void dismissDialog()
        {
            Activity?.RunOnUiThread(() =>
            {
                try
                {
                    mProgressDialog?.Dismiss();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "dismissDialog");
                }
            });
        }

        private void imgBankingBack_Click(object sender, EventArgs e)
        {
            // The flag decides where RedirectUser goes after Yes.
            isLobbyButtonPressed = false;
            ShowAlertBox("", "Are you sure you want to cancel transaction?", "confirm");
        }

        private void imgBankingLobby_Click(object sender, EventArgs e)
        {
            isLobbyButtonPressed = true;
            ShowAlertBox("", "Are you sure you want to cancel transaction?", "confirm");
        }

        /// <summary>
        /// Leaves the page without a result: to the lobby, or back to buying chips.
        /// </summary>
        private void RedirectUser()
        {
            loaderRun(false);
            if (GlobalApp.Current.CashierModel != null && GlobalApp.Current.CashierModel.currentBuyChipModel != null)
            {
                // The current purchase is dropped whichever way the user leaves, even when the
                // fragment is no longer attached.
                GlobalApp.Current.CashierModel.currentBuyChipModel = null;
            }
            if (Activity == null)
                return;
            if (isLobbyButtonPressed)
            {
                ((CashierActivity)Activity).GoToLobby(false, "contactus");
            }
            else
            {
                ((CashierActivity)Activity).DismissFragment(CashierActivity.BankingState.BUY_CHIPS);
            }
        }

        /// <summary>
        /// alertType "confirm" asks Yes/No; "ok" shows one button.
        /// </summary>
        private void ShowAlertBox(String title, String message, String alertType)
        {
            Activity?.RunOnUiThread(() =>
            {
                loaderRun(false);
                LinearLayout.LayoutParams rel_bnk = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                View alertView = null;
                // Any type other than "confirm" gets the single OK layout, whose button shares
                // No's handler.
                switch (alertType)
                {
                    case "confirm":
                        alertView = Activity.LayoutInflater.Inflate(Resource.Layout.StoreWithdrawrequests_Cancel_HistoryChips, null);
                        TextView yes = alertView.FindViewById<TextView>(Resource.Id.imgAlertButtonYes);
                        yes.Click += imgAlertButtonYes_Click;
                        yes.Text = "Yes";
                        TextView no = alertView.FindViewById<TextView>(Resource.Id.imgAlertButtonNo);
                        no.Click += imgAlertButtonNo_Click;
                        no.Text = "No";
                        yes.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        no.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    default:
                        alertView = Activity.LayoutInflater.Inflate(Resource.Layout.Banking_SubPopUp_Chips, null);
                        TextView ok = alertView.FindViewById<TextView>(Resource.Id.txtChipsOK);
                        ok.Click += imgAlertButtonNo_Click;
                        ok.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                }
                alertView.LayoutParameters = rel_bnk;
                TextView txtMsgLogOut = alertView.FindViewById<TextView>(Resource.Id.txtMsgLogOut);
                txtMsgLogOut.Text = message;
                txtMsgLogOut.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);
                // Only one alert is held at a time; a new one replaces the old.
                llSubPopUpHolder.RemoveAllViews();
                llSubPopUpHolder.AddView(alertView);
                llSubPopUpHolder.Visibility = ViewStates.Visible;
            });
        }

        private void CloseAlertBox()
        {
            if (llSubPopUpHolder != null)
            {
                llSubPopUpHolder.RemoveAllViews();
                llSubPopUpHolder.Visibility = ViewStates.Gone;
            }
        }

        private void imgAlertButtonYes_Click(object sender, EventArgs e)
        {
            try
            {
                CloseAlertBox();
                dismissDialog();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "imgAlertButtonYes_Click");
            }
            finally
            {
                // The user leaves even if closing the alert or the dialog threw.
                RedirectUser();
            }
        }

        private void imgAlertButtonNo_Click(object sender, EventArgs e)
        {
            CloseAlertBox();
            // A page that could not be opened leaves the screen once the alert is closed.
            if (isPageFailed)
            {
                RedirectUser();
            }
        }

        public void OnConnectionRetry()
        {
            Activity?.RunOnUiThread(() =>
            {
                try
                {
                    // A cancelled source is dropped, so the next wait needs a new one.
                    if (tokenSource != null && !tokenSource.IsCancellationRequested)
                    {
                        tokenSource.Cancel();
                        tokenSource = null;
                    }
                    loaderRun(false);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "OnConnectionRetry in TransactionFragment");
                }
            });
        }

        private class TransactionWebViewClient : WebViewClient
        {
            private readonly TransactionFragment fragment;

            public TransactionWebViewClient(TransactionFragment fragment)
            {
                this.fragment = fragment;
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                // Checked at page start so the callback page is stopped rather than waited for;
                // the loader is not shown for it.
                if (fragment.IsCallbackUrl(url))
                {
                    fragment.OnGatewayReturned();
                    return;
                }
                fragment.loaderRun(true);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                // Hidden for every finished page, the callback page included.
                fragment.loaderRun(false);
            }

            public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
            {
                // A page with a certificate error is not loaded; the loader is hidden and the view
                // keeps what it showed.
                handler.Cancel();
                fragment.loaderRun(false);
            }
        }
    }
}
