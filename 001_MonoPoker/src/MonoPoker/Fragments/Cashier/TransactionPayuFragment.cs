/*
 * Drives the one-time-password step of a cashier payment. Creating the view binds the widgets,
 * starts a five-minute countdown, holds the resend link off for ten seconds and registers an SMS
 * receiver that fills in the code and presses submit. Submit and resend both go through
 * BankingController.payuOtpSendVerify with resend flag "0" or "1"; their callbacks update the
 * error text, the attempt-exhaustion flags and the enabled state of the controls. A verified code
 * clears the timer and requests payment status once per transaction id, tracked in GlobalApp's
 * currentBrowserTxn list, then hands the result to CashierActivity. Back and lobby share one
 * cancel path that asks for confirmation unless verification attempts are exhausted, and both read
 * request data from CashierModel.payus2SEntity.
 */
using System;
using System.Threading;
using System.Timers;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using MonoPoker.Global;
using MonoPoker.Receivers;
using MonoPoker.Controllers;
using MonoPoker.Utilities;
using MonoPoker.Priridor.entities;

using Android.Support.V4.App;

namespace MonoPoker.Fragments.Cashier
{
    /// <summary>
    /// Fragment shown while the cashier is in the PAYUS2S banking section; it must be hosted by a
    /// CashierActivity, since every navigation call casts Activity to that type.
    /// </summary>
    public class TransactionPayuFragment : Fragment
    {
        /// <summary>
        /// Root view inflated in OnCreateView; BindInfo looks up every widget from it, so it must
        /// exist before BindInfo runs.
        /// </summary>
        private View vwTransaction;


        private ImageView imgBankingBack;
        private ImageView imgBankingLobby;
        private TextView txtBankingHeader;
        private TextView txtBankUrl;
        private LinearLayout llSubPopUpHolder;


        /// <summary>
        /// Overlay shown by loaderRun(true) while an OTP request is pending and hidden again by
        /// loaderRun(false) in each callback or error path.
        /// </summary>
        private LinearLayout llPayuPleaseWaitBanking;

        private ProgressBar payuBanking;
        private TextView btnSubmit;
        private TextView txtResendOtp;
        private TextView txtError;
        private TextView txtTimerOtp;
        private EditText txtOTP;
        /// <summary>
        /// Ticks once a second on a thread-pool thread; null whenever no countdown is running,
        /// which is what ClearOTPTimer relies on.
        /// </summary>
        public System.Timers.Timer OTPTimer;
        /// <summary>
        /// Deadline for the current code, set in InitiateOTPTimer to the current server (or UTC)
        /// time plus five minutes.
        /// </summary>
        private DateTime otpTimeoutTime;
        private SMSReceiver smsReceiver;
        /// <summary>
        /// Handler field that is not posted to in this class; the delayed resend re-enables use new
        /// Handler instances instead.
        /// </summary>
        Handler handler = new Handler();
        /// <summary>
        /// Chooses where RedirectUser goes: true sends the user to the lobby, false back to the
        /// buy-chips screen.
        /// </summary>
        private bool isLobbyButtonPressed;
        /// <summary>
        /// Set once the verify callback reports zero attempts left; from then on cancelling and
        /// dismissing alerts skip confirmation and redirect directly.
        /// </summary>
        private bool payuOtpVerifyExhausted;
        /// <summary>
        /// Set once the resend callback reports zero attempts left; when the countdown then expires
        /// the bank link is also dimmed and made unclickable.
        /// </summary>
        private bool payuOtpResendExhausted;

        private Typeface typefaceAvanti;
        private Typeface typefacePaddington;
        /// <summary>
        /// Only touched by OnConnectionRetry, which cancels it and drops the reference.
        /// </summary>
        public CancellationTokenSource tokenSource;
        /// <summary>
        /// Created once in BindInfo and reused by showDialog and dismissDialog; both do nothing if
        /// it is still null.
        /// </summary>
        private Android.App.ProgressDialog mProgressDialog;

        private bool bankRefLinkClicked;

        public TransactionPayuFragment()
        {
        }
        /// <summary>
        /// Factory with no arguments; the fragment needs no bundle because all transaction data
        /// comes from GlobalApp.Current.CashierModel.
        /// </summary>
        public static TransactionPayuFragment newInstance()
        {
            TransactionPayuFragment fragment = new TransactionPayuFragment();
            return fragment;
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Negative one in both dimensions is MATCH_PARENT, so the inflated screen fills its
            // container.
            ViewGroup.LayoutParams layoutParams = new LinearLayout.LayoutParams(-1, -1);

            // Inflates with a null parent, which is why the layout parameters are set by hand on
            // the next line.
            vwTransaction = Activity.LayoutInflater.Inflate(Resource.Layout.lobby_transaction, null);
            vwTransaction.LayoutParameters = layoutParams;
            LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, "OnCreateView", "Showing cashier home screen", "CASHIER");
            BindInfo();
            return vwTransaction;
        }
        /// <summary>
        /// Fonts are loaded here, after OnCreateView, so they are ready before ShowAlertBox can use
        /// them.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/" + "PaddingtonSC.ttf");
        }
        public override void OnStart()
        {
            // Records the current cashier section each time the fragment becomes visible, so the
            // activity knows the OTP screen is active.
            GlobalApp.Current.CashierModel.bankingCurrentSection = CashierActivity.BankingState.PAYUS2S;
            base.OnStart();
        }
        /// <summary>
        /// Wires up the whole OTP screen; it is called from OnCreateView, so the countdown and the
        /// SMS receiver start as soon as the view exists.
        /// </summary>
        public void BindInfo()
        {
            // Runs everything on the UI thread because it touches views and creates Handlers,
            // which need a looper.
            Activity.RunOnUiThread(() =>
            {
                imgBankingBack = vwTransaction.FindViewById<ImageView>(Resource.Id.imgBankingBack);
                txtBankingHeader = vwTransaction.FindViewById<TextView>(Resource.Id.txtBankingHeader);
                imgBankingLobby = vwTransaction.FindViewById<ImageView>(Resource.Id.imgBankingLobby);
                llSubPopUpHolder = vwTransaction.FindViewById<LinearLayout>(Resource.Id.llSubPopUpHolder);
                txtBankUrl = vwTransaction.FindViewById<TextView>(Resource.Id.txtBankUrl);
                // OTP Screen

                btnSubmit = vwTransaction.FindViewById<TextView>(Resource.Id.payu_submit);
                txtResendOtp = vwTransaction.FindViewById<TextView>(Resource.Id.payuOtp_resend);
                txtOTP = vwTransaction.FindViewById<EditText>(Resource.Id.payu_txtOtp);
                txtError = vwTransaction.FindViewById<TextView>(Resource.Id.payu_txtError);
                txtTimerOtp = vwTransaction.FindViewById<TextView>(Resource.Id.payu_timer);

                // OTP Screen Ends

                llPayuPleaseWaitBanking = vwTransaction.FindViewById<LinearLayout>(Resource.Id.llPayuPleaseWaitBanking);
         
                payuBanking = vwTransaction.FindViewById<ProgressBar>(Resource.Id.payuBanking);

                // Invisible rather than Gone keeps the space for the error line reserved, so the
                // layout does not jump when an error appears.
                txtError.Visibility = ViewStates.Invisible;
                mProgressDialog = new Android.App.ProgressDialog(Activity);
                CloseKeyboard();

                // Resend is held off for ten seconds (10000 ms) after the screen opens; the same
                // delay is reapplied after each successful resend.
                txtResendOtp.Enabled = false;
                new Handler().PostDelayed(() =>
                {
                    txtResendOtp.Enabled = true;
                }, 10000);

                // Must run after the widgets are found, because OTPTimerStart writes to txtError,
                // btnSubmit and txtTimerOtp.
                OTPTimerStart();

                imgBankingBack.Click += imgBankingBack_Click;
                imgBankingLobby.Click += imgBankingLobby_Click;
                txtBankUrl.Click += txtBankUrl_Click;

                // start otp
                btnSubmit.Click += btnSubmit_Click;
                txtResendOtp.Click += txtResendOtp_Click;
                // txtOTP_Click is bound to TextChanged, so submit enablement is re-evaluated on
                // every keystroke, not on a click.
                txtOTP.TextChanged += txtOTP_Click;

                // Reuses an existing receiver if BindInfo runs again on the same instance; the
                // callback below is reassigned either way.
                if (smsReceiver == null)
                {
                    smsReceiver = new SMSReceiver();
                }
                // An incoming code is written into the field and submitted straight away, which
                // sends it through the same btnSubmit_Click path as a manual submit.
                smsReceiver.OnOTPReceived = (otp) =>
                {
                    txtOTP.Text = otp;
                    btnSubmit.PerformClick();
                };

                // Listens for the system SMS_RECEIVED broadcast; the null-conditional skips
                // registration if the fragment is no longer attached.
                Activity?.RegisterReceiver(smsReceiver, new IntentFilter("android.provider.Telephony.SMS_RECEIVED"));
                // end otp
            });
        }

        /// <summary>
        /// Resets the screen for a fresh code: clears the error, re-enables submit, shows 05:00 and
        /// starts a new five-minute timer; callers clear any old timer first.
        /// </summary>
        public void OTPTimerStart()
        {
            txtError.Text = string.Empty;
            btnSubmit.Clickable = true;
            btnSubmit.Alpha = 1f;
            txtTimerOtp.Text = "05:00";
            InitiateOTPTimer();
        }
        /// <summary>
        /// Timer callback, run off the UI thread every second; it computes the remaining time and
        /// pushes either the countdown or the expired state to the UI thread.
        /// </summary>
        protected void OTPTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DateTime serverDateTime = GlobalApp.Current.ServerDateTime;
            // Prefers the app's server clock and falls back to UtcNow only while the server time
            // is still DateTime.MinValue, i.e. not yet known.
            DateTime curDate = GlobalApp.Current.ServerDateTime == DateTime.MinValue ? DateTime.UtcNow : GlobalApp.Current.ServerDateTime;
            // Still within the deadline, including the exact expiry instant, so the countdown
            // keeps being shown.
            if (DateTime.Compare(curDate, otpTimeoutTime) <= 0)
            {
                TimeSpan ts = otpTimeoutTime - curDate;
                Activity.RunOnUiThread(() =>
                {
                    // Formats the remaining time as mm:ss; for example 2 minutes 13 seconds
                    // elapsed leaves 2:47, shown as "02:47".
                    txtTimerOtp.Text = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
                });
            }
            else
            {
                // Past the deadline: shows 00:00, dims submit and stops the timer, so this branch
                // runs once per countdown.
                Activity.RunOnUiThread(() =>
                {
                    txtTimerOtp.Text = "00:00";
                    btnSubmit.Clickable = false;
                    btnSubmit.Alpha = 0.6f;
                    txtError.Text = "OTP has expired.";
                    txtError.Visibility = ViewStates.Visible;
                    // With both the code expired and resends used up, the bank link is disabled
                    // too.
                    if (payuOtpResendExhausted)
                    {
                        txtBankUrl.Clickable = false;
                        txtBankUrl.Alpha = 0.6f;
                    }
                    ClearOTPTimer();
                });
            }
        }

        /// <summary>
        /// Uses the same clock choice as OTPTimer_Elapsed, so the deadline and the countdown are
        /// measured against the same source.
        /// </summary>
        protected void InitiateOTPTimer()
        {
            DateTime serverDateTime = GlobalApp.Current.ServerDateTime;
            DateTime curDate = GlobalApp.Current.ServerDateTime == DateTime.MinValue ? DateTime.UtcNow : GlobalApp.Current.ServerDateTime;
            otpTimeoutTime = curDate.AddMinutes(5);
            // Interval of 1000 ms gives one countdown update per second; the elapsed event keeps
            // firing until ClearOTPTimer disposes the timer.
            OTPTimer = new System.Timers.Timer(1000);
            OTPTimer.Elapsed += OTPTimer_Elapsed;
            OTPTimer.Enabled = true;
        }

        /// <summary>
        /// Disposes the timer and nulls the field, so calling it twice, or with no timer running,
        /// is harmless.
        /// </summary>
        protected void ClearOTPTimer()
        {
            if (OTPTimer != null)
            {
                OTPTimer.Dispose();
                OTPTimer = null;
            }
        }

        /// <summary>
        /// Clicking the bank link stops the countdown and asks CashierActivity to open the
        /// transaction screen in place of this one.
        /// </summary>
        public void txtBankUrl_Click(object sender, EventArgs e)
        {
            if (Activity != null)
            {
                ClearOTPTimer();
                ((CashierActivity)Activity).GoToTransaction(this);
            }
        }

        /// <summary>
        /// Submit is enabled only for more than three trimmed characters while the timer is not at
        /// 00:00; "1234" enables it, "123" or any text after expiry disables it.
        /// </summary>
        public void txtOTP_Click(object sender, EventArgs e)
        {
            if (txtOTP.Text.Trim().Length > 3 && !txtTimerOtp.Text.Equals("00:00"))
            {
                btnSubmit.Enabled = true;
                btnSubmit.Alpha = 1f;
            }
            else
            {
                btnSubmit.Enabled = false;
                btnSubmit.Alpha = 0.6f;
            }
        }
        /// <summary>
        /// Both submit and resend hide the keyboard and show the loader before calling the API; the
        /// loader is hidden again in the matching callback.
        /// </summary>
        public void btnSubmit_Click(object sender, EventArgs e)
        {
            CloseKeyboard();
            loaderRun(true);
            verifyOtpApi();
        }

        public void txtResendOtp_Click(object sender, EventArgs e)
        {
            CloseKeyboard();
            loaderRun(true);
            CallOtpReSendApi();
        }


        /// <summary>
        /// true shows the wait overlay and progress bar; false removes them with Gone, so they take
        /// no space.
        /// </summary>
        public void loaderRun(bool view)
        {
            if (view)
            {
                llPayuPleaseWaitBanking.Visibility = ViewStates.Visible;
                payuBanking.Visibility = ViewStates.Visible;
            }
            else
            {
                llPayuPleaseWaitBanking.Visibility = ViewStates.Gone;
                payuBanking.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Requests a new code by sending resend flag "1" with an empty OTP; the response arrives
        /// in payuOtpSendCallBack.
        /// </summary>
        public void CallOtpReSendApi()
        {
            try
            {
                txtError.Visibility = ViewStates.Invisible;
                txtOTP.Text = string.Empty;

                // Reference id, post URL and txn id all come from the stored payus2SEntity, so
                // that entity must be populated before this screen opens.
                string refId = GlobalApp.Current.CashierModel.payus2SEntity.metaData.referenceId;
                string otpPostUrl = GlobalApp.Current.CashierModel.payus2SEntity.result.otpPostUrl;
                string resendOtp = "1";
                string txnId = GlobalApp.Current.CashierModel.payus2SEntity.metaData.txnId;

                // Resend and verify share this controller call; only the flag, the OTP argument
                // and the callback differ.
                BankingController.Current.payuOtpSendVerify(refId, otpPostUrl, resendOtp, string.Empty, txnId, payuOtpSendCallBack);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "TransactionPayuFragment : otpSendApi");
            }
        }

        /// <summary>
        /// Verifies the typed code with resend flag "0"; the response arrives in
        /// payuOtpVerifyCallBck.
        /// </summary>
        public void verifyOtpApi()
        {
            try
            {
                txtError.Visibility = ViewStates.Invisible;
                // A blank or whitespace-only entry never reaches the API; the error is shown and
                // the loader hidden here, because no callback will run.
                if (!string.IsNullOrEmpty(txtOTP.Text.Trim()))
                {
                    string refId = GlobalApp.Current.CashierModel.payus2SEntity.metaData.referenceId;
                    string otpPostUrl = GlobalApp.Current.CashierModel.payus2SEntity.result.otpPostUrl;
                    string resendOtp = "0";
                    string txnId = GlobalApp.Current.CashierModel.payus2SEntity.metaData.txnId;
                    string otp = txtOTP.Text.Trim();

                    BankingController.Current.payuOtpSendVerify(refId, otpPostUrl, resendOtp, otp, txnId, payuOtpVerifyCallBck);
                }
                else
                {
                    txtError.Text = "Please enter otp first.";
                    txtError.Visibility = ViewStates.Visible;
                    loaderRun(false);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "TransactionPayuFragment : otpVerifyApi");
            }
        }

        /// <summary>
        /// Handles the verify response: success starts the status check, failure either shows the
        /// message or locks the screen when no attempts remain, and any other status shows the
        /// server message if there is one.
        /// </summary>
        public void payuOtpVerifyCallBck(PayuOtpEntity response)
        {
            try
            {
                loaderRun(false);
                // Cleared here so a later cancel defaults to going back to buy chips unless the
                // lobby button sets it again.
                isLobbyButtonPressed = false;
                // The entered code is cleared after every verify response, so the next attempt
                // needs a fresh entry.
                txtOTP.Text = string.Empty;
                txtError.Visibility = ViewStates.Invisible;

                // A null response or a missing metaData or result block is treated as a service
                // error and shown as a generic retry message.
                if (response != null && response.data.metaData != null && response.data.result != null)
                {
                    // Status is compared after trimming and lowering case, so "Success" and "
                    // SUCCESS " both count as success.
                    if (response.data.metaData.submitOtp != null && response.data.metaData.submitOtp.status.Trim().ToLower().Equals("success"))
                    {
                        CheckTransactionStatus(response.data.metaData.txnId);
                    }
                    else if (response.data.metaData.submitOtp != null && response.data.metaData.submitOtp.status.Trim().ToLower().Equals("failed"))
                    {
                        // Zero or fewer attempts left locks the screen: submit and the OTP field
                        // are disabled and the exhausted flag makes later cancels skip
                        // confirmation.
                        if (response.data.metaData.submitOtp.attemptsLeft <= 0)
                        {
                            payuOtpVerifyExhausted = true;
                            btnSubmit.Enabled = false;
                            btnSubmit.Alpha = 0.6f;
                            txtOTP.Enabled = false;
                            // Uses the "ok" alert, whose button runs imgAlertButtonNo_Click; with
                            // payuOtpVerifyExhausted set, that handler goes on to redirect the
                            // user.
                            ShowAlertBox("", response.data.metaData.message != string.Empty ? response.data.metaData.message : "Your attempt has been exhausted.", "ok");
                        }
                        else
                        {
                            // Attempts remain, so the server message (or a default) is shown and
                            // the user can type another code.
                            txtError.Text = !string.IsNullOrEmpty(response.data.metaData.message) ? response.data.metaData.message : "Please try again.";
                            txtError.Visibility = ViewStates.Visible;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(response.data.metaData.message))
                        {
                            txtError.Text = response.data.metaData.message;
                            txtError.Visibility = ViewStates.Visible;
                        }
                    }
                }
                else
                {
                    // Reached when the response or its metaData or result block is missing.
                    txtError.Text = "Please try after sometime.";
                    txtError.Visibility = ViewStates.Visible;
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "TransactionPayuFragment : payuOtpVerifyCallBck");
            }
        }

        /// <summary>
        /// Handles the resend response: success restarts the countdown and the ten-second resend
        /// delay, otherwise the message is shown; a separate check then handles exhausted resends.
        /// </summary>
        public void payuOtpSendCallBack(PayuOtpEntity response)
        {
            try
            {
                loaderRun(false);
                txtOTP.Text = string.Empty;
                txtError.Visibility = ViewStates.Invisible;
                // The same shape check as in the verify callback; a malformed response only shows
                // the generic message.
                if (response != null && response.data.metaData != null && response.data.result != null)
                {
                    if (response.data.metaData.resendOtp != null && response.data.metaData.resendOtp.status.Trim().ToLower().Equals("success"))
                    {
                        // The old timer is disposed before OTPTimerStart creates a new one, so
                        // only one countdown ticks at a time.
                        ClearOTPTimer();
                        OTPTimerStart();

                        // The ten-second hold on resend is reapplied after each successful resend.
                        txtResendOtp.Enabled = false;
                        new Handler().PostDelayed(() =>
                        {
                            txtResendOtp.Enabled = true;
                        }, 10000);

                        Toast.MakeText(Activity, "OTP sent successfully.", ToastLength.Short).Show();
                    }
                    else
                    {
                        // Any status other than success shows the server message, or a retry
                        // prompt if that message is null or empty.
                        txtError.Text = !string.IsNullOrEmpty(response.data.metaData.message) ? response.data.metaData.message : "Please try again.";
                        txtError.Visibility = ViewStates.Visible;
                    }

                    // Runs after either branch above, so when attempts left reach zero its text
                    // replaces whatever that branch wrote, even after a successful resend.
                    if (response.data.metaData.resendOtp != null && response.data.metaData.resendOtp.attemptsLeft <= 0)
                    {
                        txtError.Text = response.data.metaData.message != string.Empty ? response.data.metaData.message : "Resend OTP Exhausted.";
                        txtError.Visibility = ViewStates.Visible;
                        txtResendOtp.Clickable = false;
                        txtResendOtp.Alpha = 0.6f;
                        payuOtpResendExhausted = true;
                    }
                }
                else
                {
                    txtError.Text = "Please try after sometime.";
                    txtError.Visibility = ViewStates.Visible;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "TransactionPayuFragment : payuOtpSendCallBack");
            }
        }

        /// <summary>
        /// Hides the soft keyboard only when the OTP field has focus, then always reapplies
        /// immersive mode; any exception is logged.
        /// </summary>
        protected void CloseKeyboard()
        {
            try
            {
                if (txtOTP != null)
                {
                    if (txtOTP.IsFocused)
                    {
                        InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(txtOTP.WindowToken, 0);
                    }
                }
                // Showing or hiding the keyboard can bring back the system bars, so immersive mode
                // is reapplied each time.
                ImmersiveMode();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "CloseKeyboard");
            }
        }
        /// <summary>
        /// Dismisses the shared progress dialog on the UI thread; does nothing if the fragment is
        /// detached or the dialog was never created.
        /// </summary>
        private void dismissDialog()
        {
            if (Activity != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    try
                    {
                        if (mProgressDialog != null)
                            mProgressDialog.Dismiss();
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "dismissDialog");
                    }
                });
            }
        }
        /// <summary>
        /// Stops the countdown and resolves the payment: an empty or "0" id goes straight to the
        /// failure screen, any other id is queried once via GetPaymentStatus.
        /// </summary>
        public void CheckTransactionStatus(string txnId)
        {
            // The timer is stopped first so that the expired state cannot appear while the payment
            // is being resolved.
            ClearOTPTimer();
            // An empty id or "0" means there is no transaction to query, so the user is sent
            // straight to the failure screen.
            if (string.IsNullOrEmpty(txnId) || txnId.Equals("0"))
            {
                RedirectToFailure();
            }
            else
            {
                // The shared list acts as a guard: an id already present causes no second status
                // request and no redirect from this call.
                if (!GlobalApp.Current.currentBrowserTxn.Contains(txnId))
                {
                    GlobalApp.Current.currentBrowserTxn.Add(txnId);

                    // Shows a progress dialog that the back button can still dismiss but a touch
                    // outside cannot.
                    showDialog("Processing your payment. Please do not press back/lobby button.", true);
                    // Two callbacks follow: the first handles a response (code 200 with data goes
                    // to the response screen, anything else to failure), the second handles an
                    // error and always goes to failure.
                    BankingController.Current.GetPaymentStatus(BankingController.Current.FormatPaymentStatusRequest(txnId),
                        response =>
                        {
                            Activity.RunOnUiThread(() =>
                            {
                                try
                                {
                                    dismissDialog();
                                    // Only HTTP-style code 200 with a data block counts as a
                                    // result; anything else is treated as a failed payment.
                                    if (response.code == 200 && response.data != null)
                                    {
                                        if (Activity != null)
                                            ((CashierActivity)Activity).GoToTransactionResponse(this, response);

                                    }
                                    else
                                    {
                                        RedirectToFailure();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "CheckTransactionStatus");
                                }
                            });
                        }, (response, msg) =>
                        {
                            try
                            {
                                // The error callback also hops to the UI thread, because
                                // dismissing the dialog and navigating both touch views.
                                Activity.RunOnUiThread(() =>
                                {
                                    try
                                    {
                                        dismissDialog();
                                        RedirectToFailure();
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
                        });
                }
            }
        }

        /// <summary>
        /// Passing a null response tells CashierActivity to show the failure outcome.
        /// </summary>
        private void RedirectToFailure()
        {
            if (Activity != null)
                ((CashierActivity)Activity).GoToTransactionResponse(this, null); // if status api failes in some case or incorrect id user is redirected to failure
        }

        /// <summary>
        /// Configures and shows the shared progress dialog on the UI thread; touches outside never
        /// close it, and cancelable controls the back button.
        /// </summary>
        private void showDialog(string message, bool cancelable)
        {
            if (Activity != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    try
                    {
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

        /// <summary>
        /// Back and lobby differ only in the flag they set before the shared cancel path, which
        /// decides the final destination in RedirectUser.
        /// </summary>
        private void imgBankingBack_Click(object sender, EventArgs e)
        {
            isLobbyButtonPressed = false;
            CancelTransaction();
        }

        private void imgBankingLobby_Click(object sender, EventArgs e)
        {
            isLobbyButtonPressed = true;
            CancelTransaction();
        }

        /// <summary>
        /// With verification attempts exhausted there is nothing left to cancel, so the user is
        /// redirected at once; otherwise a yes/no confirmation is shown.
        /// </summary>
        private void CancelTransaction()
        {
            if (payuOtpVerifyExhausted)
            {
                PostTransactionStatus();
            }
            else
            {
                ShowAlertBox("", "Are you sure you want to cancel transaction?", "confirm");
            }
        }

        /// <summary>
        /// Stops the countdown and redirects; the loader shown here is hidden again at the start of
        /// RedirectUser.
        /// </summary>
        private void PostTransactionStatus()
        {
            ClearOTPTimer();
            loaderRun(true);
            RedirectUser();
        }

        /// <summary>
        /// Drops the pending buy-chip model so the cashier does not reuse it, then navigates to the
        /// lobby or back to buy chips depending on isLobbyButtonPressed.
        /// </summary>
        private void RedirectUser()
        {
            loaderRun(false);
            // The null checks let this run even if the cashier model or the buy-chip model has
            // already been cleared.
            if (GlobalApp.Current.CashierModel != null && GlobalApp.Current.CashierModel.currentBuyChipModel != null)
            {
                GlobalApp.Current.CashierModel.currentBuyChipModel = null;
            }

            // Lobby navigation passes false and "contactus" to GoToLobby; the back path dismisses
            // this fragment and returns to BUY_CHIPS.
            if (isLobbyButtonPressed) // Redirect to Lobby
            {
                if (Activity != null)
                    ((CashierActivity)Activity).GoToLobby(false, "contactus");
            }
            else // Redirect to Recharge Page.
            {
                if (Activity != null)
                    ((CashierActivity)Activity).DismissFragment(CashierActivity.BankingState.BUY_CHIPS);
            }
        }
        /*Invoking alert box */

        private void ShowAlertBox(string title, string message, string alertType)
        {
            // Builds an in-layout alert in llSubPopUpHolder rather than a system dialog; "confirm"
            // has Yes/No buttons, "ok" has one button wired to the No handler, and the title
            // argument is not used.
            Activity.RunOnUiThread(() =>
            {
                ViewGroup.LayoutParams layoutParams = new LinearLayout.LayoutParams(-1, -1);
                View vwAlert = null;
                // The alert type picks the layout and button handlers; only "confirm" and "ok" are
                // passed within this class.
                switch (alertType)
                {
                    case "confirm":
                        {
                            vwAlert = Activity.LayoutInflater.Inflate(Resource.Layout.alert_confirm_box, null);

                            TextView btnYes = vwAlert.FindViewById<TextView>(Resource.Id.alert_yes);
                            btnYes.Click += imgAlertButtonYes_Click;
                            btnYes.Text = "Yes";

                            TextView btnNo = vwAlert.FindViewById<TextView>(Resource.Id.alert_no);
                            btnNo.Click += imgAlertButtonNo_Click;
                            btnNo.Text = "No";

                            btnYes.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                            btnNo.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        }
                        break;
                    case "ok":
                        {
                            vwAlert = Activity.LayoutInflater.Inflate(Resource.Layout.alert_ok_box, null);

                            TextView btnOk = vwAlert.FindViewById<TextView>(Resource.Id.alert_okay);
                            btnOk.Click += imgAlertButtonNo_Click;
                            btnOk.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        }
                        break;
                }

                vwAlert.LayoutParameters = layoutParams;

                TextView txtMessage = vwAlert.FindViewById<TextView>(Resource.Id.alert_text);
                txtMessage.Text = message;
                txtMessage.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);

                // Clearing the holder first keeps at most one alert on screen at a time.
                llSubPopUpHolder.RemoveAllViews();
                llSubPopUpHolder.AddView(vwAlert);
                llSubPopUpHolder.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>
        /// Yes closes the alert and any progress dialog, then redirects; the redirect sits in
        /// finally, so it runs even if closing the alert throws.
        /// </summary>
        void imgAlertButtonYes_Click(object sender, EventArgs e)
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
                PostTransactionStatus();
            }
        }

        /// <summary>
        /// No (and the single OK button) only closes the alert, unless verification attempts are
        /// exhausted, in which case the user is redirected as well.
        /// </summary>
        void imgAlertButtonNo_Click(object sender, EventArgs e)
        {
            if (llSubPopUpHolder != null)
            {
                llSubPopUpHolder.RemoveAllViews();
                llSubPopUpHolder.Visibility = ViewStates.Gone;
            }
            if (payuOtpVerifyExhausted)
            {
                PostTransactionStatus();
            }
        }

        /// <summary>
        /// Keeps the screen full-screen with the status and navigation bars hidden; the sticky flag
        /// lets the bars reappear briefly on a swipe and then hide again.
        /// </summary>
        public void ImmersiveMode()
        {
            View decorView = Activity.Window.DecorView;
            // Starts from the current flags and ORs the new ones in, so flags set elsewhere are
            // kept.
            int uiOptions = (int)decorView.SystemUiVisibility;
            uiOptions |= (int)Android.Views.SystemUiFlags.LayoutStable;
            uiOptions |= (int)Android.Views.SystemUiFlags.LayoutFullscreen;
            uiOptions |= (int)Android.Views.SystemUiFlags.LayoutHideNavigation;
            uiOptions |= (int)Android.Views.SystemUiFlags.Fullscreen;
            uiOptions |= (int)Android.Views.SystemUiFlags.HideNavigation;
            uiOptions |= (int)Android.Views.SystemUiFlags.ImmersiveSticky;
            decorView.SystemUiVisibility = (Android.Views.StatusBarVisibility)uiOptions;
        }

        /// <summary>
        /// Cancels any pending token and hides the loader on the UI thread, returning the screen to
        /// an idle state after a connection retry.
        /// </summary>
        public void OnConnectionRetry()
        {
            Activity.RunOnUiThread(() =>
            {
                try
                {
                    // A token that was already cancelled is left in place; only an active one is
                    // cancelled and then dropped.
                    if (tokenSource != null)
                    {
                        if (!tokenSource.IsCancellationRequested)
                        {
                            tokenSource.Cancel();
                            tokenSource = null;
                        }
                    }
                    loaderRun(false);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "OnConnectionRetry in TransactionPayuFragment");
                }
            });
        }
    }
}
