using System;
using System.Threading;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using String = System.String;

namespace MonoPoker.Fragments.Cashier
{
    public class TransactionPauUpiIntentFragment : Android.Support.V4.App.Fragment
    {
        //Variable are Initial If Block
        private View vwTransaction;
        /// <summary>
        /// ShowAlertBox empties this container and refills it with one popup at a time; the Yes, No
        /// and OK handlers empty it and hide it again.
        /// </summary>
        private LinearLayout llSubPopUpHolder;
        private LinearLayout llPleaseWaitBanking;
        private ImageView imgBankingBack;
        private ImageView imgBankingLobby;
        private ProgressBar pcBanking;
        private WeakReference activity;
        private TextView txtBankingHeader;

        //Variable are Initail Info Block
        private TextView txtAmount;

        //Variable are Banking Transaction Block
        private TextView txtTimer;

        TextView txtOtherPayments;
        Typeface typefaceAvanti, typefacePaddington;
        /// <summary>
        /// Ticks every 1000 ms on a thread-pool thread, so every UI change made from its handler is
        /// posted through RunOnUiThread; ClearOTPTimer sets it back to null once it is stopped.
        /// </summary>
        public System.Timers.Timer OTPTimer;
        TimeSpan ts;
        public System.Timers.Timer waitTimer;
        /// <summary>
        /// Set by whichever header icon opened the confirm popup; RedirectUser reads it to choose
        /// the lobby over the buy-chips screen.
        /// </summary>
        bool isLobbyButtonPressed = false;
        bool isUpiPaymentFailed = false;
        /// <summary>
        /// Set when a tick sees a cancelled transaction, so that the OK button then goes on to
        /// PostTransactionStatus.
        /// </summary>
        bool isUpiPaymentCancelled = false;
        /// <summary>
        /// Set when the countdown passes TimeoutTime, so that the OK button then requests the
        /// payment status.
        /// </summary>
        bool isTimeOut = false;
        /// <summary>
        /// Deadline fixed once by InitiateOTPTimer at five minutes after the start time; every tick
        /// measures the remaining time against it.
        /// </summary>
        DateTime TimeoutTime;
        ProgressDialog mProgressDialog;
        /// <summary>
        /// In this class it is read only by OnConnectionRetry, which cancels it and drops it.
        /// </summary>
        public CancellationTokenSource tokenSource;

        /// <summary>
        /// Holds a status result that arrived after OnSaveInstanceState, so OnResume can deliver it
        /// once the fragment is active again.
        /// </summary>
        TransactionResponseEntity transactionResponseEntity;

        /// <summary>
        /// A public parameterless constructor lets the framework recreate the fragment; newInstance
        /// adds no arguments.
        /// </summary>
        public TransactionPauUpiIntentFragment() { }

        public static TransactionPauUpiIntentFragment newInstance()
        {
            return new TransactionPauUpiIntentFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // The fonts are loaded here, once the activity exists, because ShowAlertBox applies
            // them to every popup it builds.
            typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
        }

        public override void OnStart()
        {
            // Each time the fragment starts, it records in the shared cashier model that the
            // current banking section is PAYUS2SUPI.
            GlobalApp.Current.CashierModel.bankingCurrentSection = CashierActivity.BankingState.PAYUS2SUPI;
            base.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
            // If a result was parked while the state was saved, it is replayed now that fragment
            // changes can be committed again. The flag is cleared on both branches so that later
            // results go straight through RedirectToFinalScreen.
            if (GlobalApp.Current.isSavedInstanceCalled && transactionResponseEntity != null)
            {
                GlobalApp.Current.isSavedInstanceCalled = false;
                RedirectToFinalScreen(transactionResponseEntity);
            }
            else
            {
                GlobalApp.Current.isSavedInstanceCalled = false;
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // After this point a fragment transaction would throw, so the flag makes
            // RedirectToFinalScreen store its result instead of navigating.
            GlobalApp.Current.isSavedInstanceCalled = true;
            base.OnSaveInstanceState(outState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            LinearLayout.LayoutParams rel_bnk = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            // Inflated with no parent, so no layout params come from the XML root; the MatchParent
            // params are set by hand on the next line.
            vwTransaction = Activity.LayoutInflater.Inflate(Resource.Layout.File_Banking_Payus2SUPI, null);
            vwTransaction.LayoutParameters = rel_bnk;
            LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, "OnCreateView", "Showing cashier home screen", "CASHIER");
            BindInfo();

            return vwTransaction;
        }

        //Initial section block
        public void BindInfo()
        {
            try
            {
                llSubPopUpHolder = (LinearLayout)vwTransaction.FindViewById(Resource.Id.llSubPopUpHolder);
                llPleaseWaitBanking = (LinearLayout)vwTransaction.FindViewById(Resource.Id.llPleaseWaitBanking);
                imgBankingBack = (ImageView)vwTransaction.FindViewById(Resource.Id.imgBankingBack);
                txtBankingHeader = (TextView)vwTransaction.FindViewById(Resource.Id.txtBankingHeader);
                imgBankingLobby = (ImageView)vwTransaction.FindViewById(Resource.Id.imgBankingLobby);
                txtAmount = (TextView)vwTransaction.FindViewById(Resource.Id.txtAmount);
                txtTimer = (TextView)vwTransaction.FindViewById(Resource.Id.txtTimer);
                pcBanking = (ProgressBar)vwTransaction.FindViewById(Resource.Id.pcBanking);

                if (GlobalApp.Current != null && GlobalApp.Current.CashierModel != null && GlobalApp.Current.CashierModel.payuS2SUPI != null)
                {
                    // Shown only when the whole model chain exists; an amount of " 500 " becomes
                    // "₹ 500".
                    txtAmount.Text = "₹ " + GlobalApp.Current.CashierModel.payuS2SUPI.amount.Trim();
                }
                // Created before the timer and the intent start, because showDialog and
                // dismissDialog skip their work while it is null.
                mProgressDialog = new ProgressDialog(Activity);

                imgBankingLobby.Click += imgBankingLobby_Click;
                imgBankingBack.Click += imgBankingBack_Click;

                // Order matters: the deadline and timer start first, the overlay covers the
                // screen, and only then is the payment app chooser launched.
                InitiateOTPTimer();
                loaderRun(true);
                UpiIntentFlow();
            }
            catch (Exception ex)
            {
                // Any failure while binding, such as a missing view, is only logged, and the
                // screen stays partly set up.
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "BindInfo");
            }
        }

        protected void OTPTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var cTimeNow = GlobalApp.Current.ServerDateTime;
            // Uses the server clock when it has been set and falls back to device UTC time while
            // it is still DateTime.MinValue, matching how InitiateOTPTimer set the deadline.
            DateTime cTime = GlobalApp.Current.ServerDateTime == DateTime.MinValue ? DateTime.UtcNow : GlobalApp.Current.ServerDateTime;

            // The cancel flag is cleared before the UI work is queued, so the next tick does not
            // raise the same alert again; the return skips the countdown update.
            if (GlobalApp.Current.CashierModel.payuS2SUPI.isTransactionCancelled)
            {
                GlobalApp.Current.CashierModel.payuS2SUPI.isTransactionCancelled = false;
                isUpiPaymentCancelled = true;
                Activity.RunOnUiThread(() =>
                {
                    try
                    {
                        loaderRun(false);
                        ClearOTPTimer();
                        ShowAlertBox("", "Your Last Transaction was cancelled", "ok");
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "OTPTimer_Elapsed");
                    }
                }
            );
                return;
            }

            // A negative or zero value means the current time is at or before the deadline, so the
            // countdown is still running.
            int nRes = DateTime.Compare(cTime, TimeoutTime);

            // The remaining time; with 3 min 7 s left the timer label shows "03:07".
            ts = TimeoutTime - cTime;
            if (GlobalApp.Current.CashierModel.payuS2SUPI.isTransactionDone)
            {
                GlobalApp.Current.CashierModel.payuS2SUPI.isTransactionDone = false;
                // More than 60 s left means the status check can wait a full minute and still come
                // before the deadline. With 150 s left, onSuccessfulyPaid schedules it 60 s later
                // and the countdown keeps ticking. With 30 s left, the check runs at once and the
                // timer is cleared.
                if (ts.TotalSeconds > 60)
                {
                    onSuccessfulyPaid();
                }
                else
                {
                    GetTransactionStatus();
                    return;
                }
            }

            if (nRes <= 0)
            {
                Activity.RunOnUiThread(() =>
                {
                    txtTimer.Text = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
                });
            }
            else
            {
                //OTP timer expired!

                Activity.RunOnUiThread(() =>
                {
                    loaderRun(false);
                    txtTimer.Text = "00:00";
                    ClearOTPTimer();
                    // isTimeOut makes the OK button on this alert request the transaction status.
                    isTimeOut = true;
                    ShowAlertBox("", "Its taking longer than usual to fetch the details. Please click on 'OK' to know the transaction status.", "ok");
                });
            }
        }

        protected void InitiateOTPTimer()
        {
            var cTimeNow = GlobalApp.Current.ServerDateTime;
            DateTime cTime = GlobalApp.Current.ServerDateTime == DateTime.MinValue ? DateTime.UtcNow : GlobalApp.Current.ServerDateTime;

            // Five minutes from the start; for example, a start at T gives a deadline of T+5:00,
            // and the first tick shows about "04:59".
            TimeoutTime = cTime.AddMinutes(5);

            OTPTimer = new System.Timers.Timer();
            OTPTimer.Elapsed += new System.Timers.ElapsedEventHandler(OTPTimer_Elapsed);
            OTPTimer.Interval = 1000;
            // Enabling the timer starts the one-second ticks; Elapsed fires repeatedly because
            // AutoReset keeps its default of true.
            OTPTimer.Enabled = true;
        }

        protected void ClearOTPTimer()
        {
            // Touches a view, so it must run on the UI thread; every caller in this class does so
            // through RunOnUiThread or a click handler.
            txtTimer.Text = "00:00";
            if ((OTPTimer != null))
            {
                // Removing a new delegate with the same target and method detaches the original
                // handler. Setting the field to null makes later calls skip this block.
                OTPTimer.Elapsed -= new System.Timers.ElapsedEventHandler(OTPTimer_Elapsed);
                OTPTimer.Dispose();
                OTPTimer = null;
            }
        }

        public void loaderRun(bool view)
        {
            // Shows or hides the please-wait panel and its spinner together.
            if (view == true)
            {
                llPleaseWaitBanking.Visibility = ViewStates.Visible;
                pcBanking.Visibility = ViewStates.Visible;
            }
            else
            {
                llPleaseWaitBanking.Visibility = ViewStates.Gone;
                pcBanking.Visibility = ViewStates.Gone;
            }
        }

        protected void UpiIntentFlow()
        {
            try
            {
                string merchantVpa = GlobalApp.Current.CashierModel.payuS2SUPI.merchantVpa;
                string merchantName = GlobalApp.Current.CashierModel.payuS2SUPI.merchantName;
                string reffId = GlobalApp.Current.CashierModel.payuS2SUPI.referenceId;
                string merchantTransactionAmount = GlobalApp.Current.CashierModel.payuS2SUPI.amount;
                // A fixed display name is used as a fallback, so only the VPA, the reference id
                // and the amount can stop the intent from being built.
                if (string.IsNullOrEmpty(merchantName))
                {
                    merchantName = "Northwind Gaming";
                }

                // If any of these is empty, no app is launched; the overlay and the countdown keep
                // running until the timeout alert appears.
                if (!string.IsNullOrEmpty(merchantVpa) && !string.IsNullOrEmpty(merchantName) && !string.IsNullOrEmpty(reffId) && !string.IsNullOrEmpty(merchantTransactionAmount))
                {
                    
                    var uri = Android.Net.Uri.Parse("upi://pay").BuildUpon()
                    .AppendQueryParameter("pa", merchantVpa)
                    .AppendQueryParameter("pn", merchantName)
                    .AppendQueryParameter("tr", reffId)
                    .AppendQueryParameter("am", merchantTransactionAmount).Build();

                    var upiPayIntent = new Intent(Intent.ActionView);
                    upiPayIntent.SetData(uri);
                    var chooser = Intent.CreateChooser(upiPayIntent, "Pay with");
                    // ResolveActivity returns null when no installed app can handle the chooser
                    // intent, so StartActivityForResult is called only when there is a target; 21
                    // is the request code it carries.
                    if (chooser.ResolveActivity(Activity.PackageManager) != null)
                    {
                        StartActivityForResult(chooser, 21);
                    }
                    else
                    {
                        Toast.MakeText(Activity, "No UPI app found, please install one to continue.", ToastLength.Short).Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "UpiIntentFlow");
            }
        }

        public void onSuccessfulyPaid()
        {
            try
            {
                Activity?.RunOnUiThread(() =>
                {
                    // The Handler is created inside RunOnUiThread and so binds to the main looper;
                    // the status check runs there 60000 ms later.
                    new Android.OS.Handler().PostDelayed(() =>
                    {
                        GetTransactionStatus();

                    }, 60000);

                });
            }
            catch (Exception ex)
            {

                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "onSuccessfulyPaid");
            }
        }

        private void PostTransactionStatus()
        {
            try
            {
                // Stops the countdown and shows the loader before RedirectUser navigates away from
                // a cancelled payment.
                ClearOTPTimer();
                loaderRun(true);
                RedirectUser();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "PostTransactionStatus");
            }
        }

        private void GetTransactionStatus()
        {
            Activity?.RunOnUiThread(() =>
            {
                try
                {
                    ClearOTPTimer();
                    loaderRun(false);
                    // Each step of the chain may be null; a missing id becomes an empty string,
                    // which CheckTransactionStatus treats as having no transaction.
                    var txnId = GlobalApp.Current.CashierModel?.currentBuyChipModel?.data?.txnId;
                    CheckTransactionStatus(txnId.HasValue ? txnId.Value.ToString() : string.Empty);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "GetTransactionStatus");
                }
            });
        }

        public void CheckTransactionStatus(string txnId)
        {
            // An id of "0" or an empty id has nothing to look up, so the response screen is opened
            // with a null result.
            if (txnId.Equals("0") || String.IsNullOrEmpty(txnId))
            {
                RedirectToFinalScreen(null);
                return;
            }
            
            // The shared list records every id already queried, so a second call with the same id,
            // for example from both the timer and the OK button, sends no new request.
            if (!GlobalApp.Current.currentBrowserTxn.Contains(txnId))
            {
                GlobalApp.Current.currentBrowserTxn.Add(txnId);

                // The cancelable argument is true, so the user can dismiss this dialog with back;
                // touching outside it does not dismiss it.
                showDialog("Processing your payment. Please do not press back/lobby button.", true);
                BankingController.Current.GetPaymentStatus(
                    request: BankingController.Current.FormatPaymentStatusRequest(txnId),
                    fxnSuccessCallBack: response =>
                    {
                        Activity?.RunOnUiThread(() =>
                        {
                            try
                            {
                                dismissDialog();
                                // Only a 200 code with data counts as a result; any other response
                                // passes null to the response screen.
                                if (response.code == 200 && response.data != null)
                                {
                                    RedirectToFinalScreen(response);
                                }
                                else
                                {
                                    RedirectToFinalScreen(null);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "CheckTransactionStatus");
                            }
                        });

                        return; 
                    },
                    fxnErrorCallback: (response, msg) =>
                    {
                        try
                        {
                            Activity?.RunOnUiThread(() =>
                            {
                                try
                                {
                                    dismissDialog();

                                    // Network or server errors also end on the response screen,
                                    // with a null result.
                                    RedirectToFinalScreen(null);
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "CheckTransactionStatus");
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "CheckTransactionStatus");
                        }

                        return;
                    }
                );
            }
        }

        private void RedirectToFinalScreen(TransactionResponseEntity entity)
        {
            // Navigates only while the state is unsaved and the fragment is still attached;
            // otherwise the entity is stored, null included, for OnResume.
            if (!GlobalApp.Current.isSavedInstanceCalled)
            {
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
            if (Activity != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    try
                    {
                        // Both dialog helpers post to the UI thread, so they can be called from
                        // the banking callbacks or the timer thread.
                        if (mProgressDialog != null)
                        {
                            mProgressDialog.SetCanceledOnTouchOutside(false);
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
        }

        private void dismissDialog()
        {
            if (Activity != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    try
                    {
                        if (mProgressDialog != null)
                        {
                            mProgressDialog.Dismiss();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "dismissDialog");
                    }
                });
            }
        }

        //Banking Header Alert Message start
        private void imgBankingBack_Click(object sender, EventArgs e)
        {
            // The back icon leads, on Yes, to the buy-chips screen instead of the lobby.
            isLobbyButtonPressed = false;
            ShowAlertBox("", "Are you sure you want to cancel transaction?", "confirm");
        }

        private void imgBankingLobby_Click(object sender, EventArgs e)
        {
            // The lobby icon leads, on Yes, to the lobby, which opens with the "contactus"
            // argument.
            isLobbyButtonPressed = true;
            ShowAlertBox("", "Are you sure you want to cancel transaction?", "confirm");
        }

        private void RedirectUser()
        {
            loaderRun(false);
            ClearOTPTimer();
            if (GlobalApp.Current.CashierModel != null && GlobalApp.Current.CashierModel.currentBuyChipModel != null)
            {
                // Drops the pending buy-chip model so that no later screen reuses this
                // transaction.
                GlobalApp.Current.CashierModel.currentBuyChipModel = null;
            }

            if (isLobbyButtonPressed)
            {
                if (Activity != null)
                {
                    ((CashierActivity)Activity).GoToLobby(false, "contactus");
                }
            }
            else
            {
                if (Activity != null)
                {
                    ((CashierActivity)Activity).DismissFragment(CashierActivity.BankingState.BUY_CHIPS);
                }
            }
        }

        private void ShowAlertBox(String title, String message, String alertType)
        {
            // Runs on the UI thread because the timer thread calls it; it hides the loader so that
            // the popup is not covered.
            Activity?.RunOnUiThread(() =>
            {
                loaderRun(false);
                LinearLayout.LayoutParams rel_bnk = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                View View = null;
                // "confirm" builds a Yes/No popup and "ok" builds a single-button popup.
                switch (alertType)
                {
                    case "confirm":
                        View = Activity.LayoutInflater.Inflate(Resource.Layout.StoreWithdrawrequests_Cancel_HistoryChips, null);
                        TextView yes = View.FindViewById<TextView>(Resource.Id.imgAlertButtonYes);
                        yes.Click += imgAlertButtonYes_Click;
                        yes.Text = "Yes";
                        TextView No = View.FindViewById<TextView>(Resource.Id.imgAlertButtonNo);
                        No.Click += imgAlertButtonNo_Click;
                        No.Text = "No";
                        yes.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        No.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                    case "ok":
                        View = Activity.LayoutInflater.Inflate(Resource.Layout.Banking_SubPopUp_Chips, null);
                        TextView ok = View.FindViewById<TextView>(Resource.Id.txtChipsOK);
                        // OK shares the No handler, which checks the timeout and cancel flags to
                        // decide what follows.
                        ok.Click += imgAlertButtonNo_Click;
                        ok.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        break;
                }

                View.LayoutParameters = rel_bnk;
                // Both layouts must contain txtMsgLogOut, since the message is set after the
                // switch.
                TextView txtMsgLogOut = View.FindViewById<TextView>(Resource.Id.txtMsgLogOut);
                txtMsgLogOut.Text = message;
                txtMsgLogOut.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);
                // Any earlier popup is removed first, so only one is shown at a time.
                llSubPopUpHolder.RemoveAllViews();
                llSubPopUpHolder.AddView(View);
                llSubPopUpHolder.Visibility = ViewStates.Visible;
            });
        }

        private void imgAlertButtonYes_Click(object sender, EventArgs e)
        {
            try
            {
                if (llSubPopUpHolder != null)
                {
                    llSubPopUpHolder.RemoveAllViews();
                    llSubPopUpHolder.Visibility = ViewStates.Gone;
                }
                dismissDialog();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "imgAlertButtonYes_Click");
            }
            finally
            {
                // Sits in finally so that the loader and the redirect run even if clearing the
                // popup throws.
                loaderRun(true);
                RedirectUser();
            }
        }

        private void imgAlertButtonNo_Click(object sender, EventArgs e)
        {
            if (llSubPopUpHolder != null)
            {
                llSubPopUpHolder.RemoveAllViews();
                llSubPopUpHolder.Visibility = ViewStates.Gone;
            }
            
            // On a plain "No" from the confirm popup neither flag is set, so the popup just closes
            // and the countdown goes on.
            if (isTimeOut)
            {
                GetTransactionStatus();
            }

            // After a cancellation the OK button leaves the screen through PostTransactionStatus.
            if (isUpiPaymentCancelled)
            {
                PostTransactionStatus();
            }
        }

        public void ImmersiveMode()
        {
            View v = Activity.Window.DecorView;
            // Adds the immersive flags by OR onto the current visibility, so bits that are already
            // set stay set.
            int oldVisibility = (int)v.SystemUiVisibility;
            int newVisibility = oldVisibility;
            newVisibility |= (int)SystemUiFlags.LayoutStable;
            newVisibility |= (int)SystemUiFlags.Fullscreen;
            newVisibility |= (int)SystemUiFlags.LayoutFullscreen;
            newVisibility |= (int)SystemUiFlags.HideNavigation;
            newVisibility |= (int)SystemUiFlags.ImmersiveSticky;
            newVisibility |= (int)SystemUiFlags.LayoutHideNavigation;
            v.SystemUiVisibility = (StatusBarVisibility)newVisibility;
        }

        public void OnConnectionRetry()
        {
            Activity.RunOnUiThread(() =>
            {
                try
                {
                    // A source that has already been cancelled is left untouched and is not
                    // cleared; in either case the loader is hidden afterwards.
                    if (tokenSource != null && !tokenSource.IsCancellationRequested)
                    {
                        tokenSource.Cancel();
                        tokenSource = null;
                    }
                    loaderRun(false);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "OnConnectionRetry in TransactionPayuFragment");
                }
            }
            );
        }
    }
}
