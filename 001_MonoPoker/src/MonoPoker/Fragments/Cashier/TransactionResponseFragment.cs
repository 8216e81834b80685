/*
 * Shows the outcome of a cashier payment, picking a success, pending or failure layout from the
 * status string in a TransactionResponseEntity and filling it with the transaction details.
 * OnCreateView works out the status, sets the app-wide pending flag, drops the transaction id from
 * the shared currentBrowserTxn set, inflates the layout and calls BindInfo. BindInfo looks up the
 * views, wires the buttons and formats amounts, dates and extra messages. CheckTransactionStatus
 * asks BankingController for the status of an id, using the same shared set as a guard, and passes
 * the answer (or null on failure paths) to CashierActivity.RefreshTransactionScreen. The
 * navigation handlers clear the shared buy-chip model and ask CashierActivity to dismiss this
 * screen or return to the lobby.
 */
using System;
using System.Threading;

using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;

using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using MonoPoker.Controllers;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor;
using MonoPoker.Helpers;

namespace MonoPoker.Fragments.Cashier
{
    /// <summary>
    /// Fragment for the final page of the cashier flow; its state comes from pgResponse and from
    /// several GlobalApp.Current fields that other cashier screens also read and write.
    /// </summary>
    public class TransactionResponseFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Keeps the response for OnCreateView; nothing is read from it here, so the status is only
        /// judged once the view is built.
        /// </summary>
        public TransactionResponseFragment(TransactionResponseEntity entity)
        {
            pgResponse = entity;
        }

        /// <summary>
        /// Leaves pgResponse null, which OnCreateView treats like any unknown status: failure
        /// layout, id shown as "0" and amount as 0.00.
        /// </summary>
        public TransactionResponseFragment()
        {
        }

        /// <summary>
        /// Starts as Failed and changes only for an APPROVED, PENDING or cancelled status, so any
        /// other or missing status shows the failure screen.
        /// </summary>
        TransactionStatus currentStatus = TransactionStatus.Failed;
        Typeface typefaceAvanti, typefacePaddington, typefacePaddingtonBold;
        View vwTransaction;
        TextView txtBankingHeader, txtThanks, txtTransactionMsg, txtResponse, 
        btnTryAgain, btnGoToLobby, txtHeader, txtNewJourneyKnowLink, contactUs, txtVipConversionMsg;
        ImageView imgBankingBack, imgBankingLobby;
        /// <summary>
        /// Set by the entity constructor and read by OnCreateView, BindInfo and the know-more click
        /// handler.
        /// </summary>
        public TransactionResponseEntity pgResponse;
        public CancellationTokenSource tokenSource;
        private LinearLayout llPleaseWaitBanking, llSubPopUpHolder;
        private ProgressBar pcBanking;
        /// <summary>
        /// Created in BindInfo, so showDialog and dismissDialog do nothing until the view has been
        /// bound.
        /// </summary>
        private ProgressDialog mProgressDialog;

        /// <summary>
        /// Clears GlobalApp.Current.pgReponse to an empty string before building the fragment for
        /// the given response.
        /// </summary>
        public static TransactionResponseFragment newInstance(TransactionResponseEntity entity)
        {
            GlobalApp.Current.pgReponse = string.Empty;
            return new TransactionResponseFragment(entity);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The layout is inflated without a parent, so these match-parent params are set by
            // hand before the view is returned.
            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(
        ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            // Reset first so the app-wide pending flag is true only while a pending result is on
            // screen.
            GlobalApp.Current.isTransactionPending = false;

            // Comparing the upper-cased status makes the check case-insensitive, so "approved" and
            // "Approved" both pick the success layout.
            if (pgResponse != null && pgResponse.data.transaction_info != null && pgResponse.data.transaction_info.status.ToUpper().Equals("APPROVED"))
            {
                currentStatus = TransactionStatus.Success;
                vwTransaction = Activity.LayoutInflater.Inflate(Resource.Layout.LayoutTransactionSuccess, null);
            }
            else if (pgResponse != null && pgResponse.data.transaction_info != null && pgResponse.data.transaction_info.status.ToUpper().Equals("PENDING"))
            {
                currentStatus = TransactionStatus.Pending;
                GlobalApp.Current.isTransactionPending = true;
                vwTransaction = Activity.LayoutInflater.Inflate(Resource.Layout.LayoutTransactionPending, null);
            }
            else
            {
                // Covers failed, cancelled and unknown statuses alike; cancelled is told apart
                // only by the text that BindInfo sets.
                vwTransaction = Activity.LayoutInflater.Inflate(Resource.Layout.LayoutTransactionFailure, null);
            }

            // Runs after the layout choice, so a status such as "Cancelled" keeps the failure
            // layout but sets currentStatus to Cancelled. BindInfo then swaps in the cancellation
            // header and message.
            if (pgResponse != null && pgResponse.data.transaction_info != null && pgResponse.data.transaction_info.status.ToLower().Equals("cancelled"))
            {
                currentStatus = TransactionStatus.Cancelled;
            }

            // Removing the id from the shared in-flight set lets a later CheckTransactionStatus
            // call for the same id get past its guard and query again.
            var transactionId = pgResponse?.data?.transaction_info?.id;
            if(!string.IsNullOrEmpty(transactionId))
            {
                GlobalApp.Current.currentBrowserTxn.Remove(transactionId);
            }
            
            vwTransaction.LayoutParameters = layoutParams;
            // OnCreateView runs on the UI thread, and RunOnUiThread executes at once there, so
            // binding finishes before the view is returned.
            BindInfo();
            return vwTransaction;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Loads the three fonts from the app assets. OnActivityCreated runs after
            // OnCreateView, so BindInfo styles text with the fonts already loaded in OnAttach.
            typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/Paddington_Bold_0.ttf");
        }

        public override void OnResume()
        {
            base.OnResume();

        }

        public override void OnStart()
        {
            // Records this page as the current cashier section. The null check skips this when no
            // cashier model exists.
            if (GlobalApp.Current.CashierModel != null)
            {
                GlobalApp.Current.CashierModel.bankingCurrentSection = CashierActivity.BankingState.TRANSACTION_RESPONSE_PAGE;
            }
            base.OnStart();
            // Reapplied on every start, because the system bars can come back while the fragment
            // is in the background.
            ImmersiveMode();
        }

        public override void OnAttach(Context activity)
        {
            base.OnAttach(activity);
            // OnAttach runs before OnCreateView, so these are the typefaces BindInfo finds when it
            // checks for non-null fonts.
            typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/Paddington_Bold_0.ttf");
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

        }
        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);

        }
        public override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Finds views, wires click handlers and fills in text according to currentStatus. All work
        /// runs inside one try block, so an exception stops binding at that point and is only
        /// logged, which can leave the screen partly filled.
        /// </summary>
        public void BindInfo()
        {
            Activity.RunOnUiThread(() =>
            {
                try
                {
                    // These views are looked up for every status, so each of the three layouts
                    // must contain these ids.
                    imgBankingBack = vwTransaction.FindViewById<ImageView>(Resource.Id.imgBankingBack);
                    txtBankingHeader = vwTransaction.FindViewById<TextView>(Resource.Id.txtBankingHeader);
                    imgBankingLobby = vwTransaction.FindViewById<ImageView>(Resource.Id.imgBankingLobby);
                    txtThanks = vwTransaction.FindViewById<TextView>(Resource.Id.txtThanks);
                    txtTransactionMsg = vwTransaction.FindViewById<TextView>(Resource.Id.txtTransactionMsg);
                    llPleaseWaitBanking = vwTransaction.FindViewById<LinearLayout>(Resource.Id.llPleaseWaitBanking);
                    pcBanking = vwTransaction.FindViewById<ProgressBar>(Resource.Id.pcBanking);
                    llSubPopUpHolder = vwTransaction.FindViewById<LinearLayout>(Resource.Id.llSubPopUpHolder);

                    // The dialog is tied to the current Activity and reused by showDialog and
                    // dismissDialog during CheckTransactionStatus.
                    mProgressDialog = new Android.App.ProgressDialog(Activity);

                    imgBankingBack.Click += imgBankingBack_Click;
                    imgBankingLobby.Click += imgBankingLobby_Click;

                    // Success path: logs the screen, registers an AppsFlyer event, and for
                    // first-time depositors also registers a UXCam event.
                    if (currentStatus.Equals(TransactionStatus.Success))
                    {
                        LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, "BindInfo", "Showing transaction success screen", "CASHIER");

                        GlobalApp.Current.RegisterAppsFlyerEvent("Transaction_Success", GameApplication.Current.ApplicationContext);
                        if (GlobalApp.Current.isFirstDepositor)
                        {
                            Utility.RegisterUxCamEvent("First_Transaction", null);
                        }

                        // txtResponse and txtVipConversionMsg are looked up only here, so later
                        // code that uses them must check for Success first.
                        txtResponse = vwTransaction.FindViewById<TextView>(Resource.Id.txtResponse);
                        btnGoToLobby = vwTransaction.FindViewById<TextView>(Resource.Id.btnGoToLobby);
                        txtHeader = vwTransaction.FindViewById<TextView>(Resource.Id.txtHeader);
                        txtVipConversionMsg = vwTransaction.FindViewById<TextView>(Resource.Id.txtVipConversionMsg);

                        btnGoToLobby.Click += btnGoToLobby_Click;

                        txtHeader.Text = "Your Total Balance (Real Money + IB + TB)";
                    }
                    else if (currentStatus.Equals(TransactionStatus.Pending))
                    {
                        // The pending layout has a lobby button and header but no balance text, so
                        // txtResponse stays unset for this status.
                        btnGoToLobby = vwTransaction.FindViewById<TextView>(Resource.Id.btnGoToLobby);
                        txtHeader = vwTransaction.FindViewById<TextView>(Resource.Id.txtHeader);

                        btnGoToLobby.Click += btnGoToLobby_Click;
                    }
                    else
                    {
                        // Only the cancelled case rewrites the failure layout's header and
                        // message; a plain failure keeps the layout's own text.
                        if (currentStatus.Equals(TransactionStatus.Cancelled))
                        {
                            txtBankingHeader.Text = "DEPOSITE CANCELLED";
                            txtTransactionMsg.Text = "Your last transaction was cancelled. Please try again.";
                        }

                        LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, "BindInfo", "Showing transaction failure screen", "CASHIER");

                        btnTryAgain = vwTransaction.FindViewById<TextView>(Resource.Id.btnTryAgain);
                        contactUs = vwTransaction.FindViewById<TextView>(Resource.Id.contactUs);
                        // Html.FromHtml produces underlined text so the label looks like a link.
                        contactUs.SetText(Android.Text.Html.FromHtml("<u>Contact Us</u>"), TextView.BufferType.Normal);
                        // Passes true and "contactus" to GoToLobby, unlike the lobby buttons,
                        // which pass false.
                        contactUs.Click += delegate (object sender, EventArgs e) {
                            ((CashierActivity)Activity)?.GoToLobby(true, "contactus");
                        };

                        btnTryAgain.Click += btnTryAgain_Click;
                    }

                    // Fonts are applied only when both typefaces loaded; otherwise the layout's
                    // default fonts stay. typefacePaddingtonBold is not used here.
                    if (typefaceAvanti != null && typefacePaddington != null)
                    {
                        txtBankingHeader.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);
                        txtThanks.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);
                        txtTransactionMsg.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);

                        // Repeats the status split from above, because fields such as txtHeader
                        // and txtResponse are assigned only in the matching branch.
                        if (currentStatus.Equals(TransactionStatus.Success))
                        {
                            txtHeader.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);
                            txtResponse.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);
                            btnGoToLobby.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                            vwTransaction.FindViewById<TextView>(Resource.Id.lblTranId).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.txtTranId).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.lblTranUsername).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.txtUsername).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.lblTranAmount).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.txtTranAmount).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.lblTranDate).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.txtTranDate).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.lblTranTime).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.txtTranTime).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.txtTranTitle).SetTypeface(typefaceAvanti, TypefaceStyle.Bold);
                            txtNewJourneyKnowLink = vwTransaction.FindViewById<TextView>(Resource.Id.txtNewJourneyKnowLink);
                            txtNewJourneyKnowLink.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            // Hidden by default; it is shown later only when the response carries
                            // a non-empty knowMoreLink.
                            txtNewJourneyKnowLink.Visibility = ViewStates.Gone;
                        }
                        else if (currentStatus.Equals(TransactionStatus.Pending))
                        {
                            btnGoToLobby.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                            vwTransaction.FindViewById<TextView>(Resource.Id.lblTranId).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.txtTranId).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.lblTranUsername).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.txtUsername).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.lblTranAmount).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                            vwTransaction.FindViewById<TextView>(Resource.Id.txtTranAmount).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                        }
                        else
                        {
                            btnTryAgain.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        }
                    }

                    // Fills the success details. The extra null checks on pgResponse keep the
                    // Success branch from reading missing data.
                    if (currentStatus.Equals(TransactionStatus.Success) && pgResponse != null && pgResponse.data != null && pgResponse.data.transaction_info != null)
                    {
                        // The shown total is balance plus vipChips formatted with N2, e.g. 1000.5
                        // and 20 give "₹ 1,020.50" under a culture that groups digits with commas.
                        var chipsToAdd = pgResponse.data.balance + pgResponse.data.vipChips;
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtResponse).SetText(Html.FromHtml(string.Format("<b>₹ {0}</b>", chipsToAdd.ToString("N2"))), TextView.BufferType.Spannable);
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtTranId).Text = pgResponse.data.transaction_info.id;
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtUsername).Text = GlobalApp.Current.Username;
                        // Converts the amount to double and shows two decimals with the current
                        // culture's separators.
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtTranAmount).Text = Convert.ToDouble(pgResponse.data.transaction_info.amount).ToString("N2");
                        // Hidden first, so the message appears only when the response carries one,
                        // wrapped as "( message )".
                        txtVipConversionMsg.Visibility = ViewStates.Gone;

                        if (!string.IsNullOrEmpty(pgResponse.data.vipConversionMsg))
                        {
                            txtVipConversionMsg.Text = "( " + pgResponse.data.vipConversionMsg + " )";
                            txtVipConversionMsg.Visibility = ViewStates.Visible;
                        }

                        // Converts the ISO modifiedOn value through the Utility helper. The date
                        // is then shown as day without a leading zero, short month name, comma and
                        // four-digit year, and the time in 12-hour form with seconds and an AM/PM
                        // designator.
                        DateTime dtModifiedDate = Utility.GetIndianDateTimeFromIsoDateTime(pgResponse.data.transaction_info.modifiedOn);
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtTranDate).Text = dtModifiedDate.ToString("d MMM,yyyy");
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtTranTime).Text = dtModifiedDate.ToString("h:mm:ss tt");
                        // The extra-message table and text start hidden and are shown only for
                        // parts of additional_msg that have content.
                        TableLayout tblNewJourneyHolder = vwTransaction.FindViewById<TableLayout>(Resource.Id.txtNewJourneyHolder);
                        tblNewJourneyHolder.Visibility = ViewStates.Gone;
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtNewJourneyMsg).Visibility = ViewStates.Gone;

                        // Each part of additional_msg (text, know-more link, per-day list) is
                        // shown on its own, so any mix of them can appear.
                        if (pgResponse.data.additional_msg != null)
                        {
                            if (!string.IsNullOrEmpty(pgResponse.data.additional_msg.msg))
                            {
                                vwTransaction.FindViewById<TextView>(Resource.Id.txtNewJourneyMsg).SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                                vwTransaction.FindViewById<TextView>(Resource.Id.txtNewJourneyMsg).Text = pgResponse.data.additional_msg.msg;
                                vwTransaction.FindViewById<TextView>(Resource.Id.txtNewJourneyMsg).Visibility = ViewStates.Visible;
                            }

                            if (!string.IsNullOrEmpty(pgResponse.data.additional_msg.knowMoreLink))
                            {
                                txtNewJourneyKnowLink.Visibility = ViewStates.Visible;
                                SetKnowMore();
                            }

                            // Builds one table row per entry in additional_msg.data, made of a
                            // bullet image, "Day N", a colon and the HTML message.
                            if (pgResponse.data.additional_msg.data != null && pgResponse.data.additional_msg.data.Count > 0)
                            {
                                tblNewJourneyHolder.Visibility = ViewStates.Visible;
                                // Dimension resources are read as pixels, which is why the text
                                // sizes below are set with ComplexUnitType.Px.
                                var fontSize = Activity.Resources.GetDimensionPixelSize(Resource.Dimension.txn_success_div_font);
                                TableLayout.LayoutParams tableMainLP = new TableLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                                var bottomMargin = Activity.Resources.GetDimensionPixelSize(Resource.Dimension.txn_pending_tblRow_bottom_margin);
                                for (int i = 0; i < pgResponse.data.additional_msg.data.Count; i++)
                                {
                                    TableRow tableRow = new TableRow(Activity);

                                    TableLayout.LayoutParams tableRowLP = new TableLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                                    // Gives every row the same bottom margin in pixels from the
                                    // dimension resource, spacing the day entries apart.
                                    tableRowLP.SetMargins(0, 0, 0, bottomMargin);
                                    tableRow.LayoutParameters = tableRowLP;

                                    ImageView img = new ImageView(Activity);
                                    img.SetImageResource(Resource.Drawable.ic_bullet_orange);
                                    TableRow.LayoutParams imgParam = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                                    TableRow.LayoutParams dayParam = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                                    TableRow.LayoutParams spaceParam = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                                    TableRow.LayoutParams msgParam = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                                    // Margins here are raw pixels: 10 on the left and right of
                                    // each cell, none above or below.
                                    imgParam.SetMargins(10, 0, 10, 0);
                                    dayParam.SetMargins(10, 0, 10, 0);
                                    spaceParam.SetMargins(10, 0, 10, 0);
                                    msgParam.SetMargins(10, 0, 10, 0);
                                    img.LayoutParameters = imgParam;

                                    TextView dayName = new TextView(Activity);
                                    // The later SetTextColor call with white is the one that takes
                                    // effect.
                                    dayName.SetTextColor(Android.Graphics.Color.Black);
                                    dayName.SetTextSize(ComplexUnitType.Px, fontSize);
                                    dayName.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);
                                    dayName.SetTextColor(Android.Graphics.Color.ParseColor("#FFFFFF"));
                                    // Builds the label from the entry's day value, e.g. day 3
                                    // shows "Day 3".
                                    dayName.Text = "Day " + pgResponse.data.additional_msg.data[i].day;
                                    dayName.LayoutParameters = dayParam;

                                    TextView txtSpace = new TextView(Activity);
                                    txtSpace.SetTextColor(Android.Graphics.Color.Black);
                                    txtSpace.SetTextSize(ComplexUnitType.Px, fontSize);
                                    txtSpace.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                                    txtSpace.LayoutParameters = spaceParam;
                                    txtSpace.SetTextColor(Android.Graphics.Color.ParseColor("#FFFFFF"));
                                    txtSpace.Text = ":";

                                    TextView txtMsg = new TextView(Activity);
                                    txtMsg.SetTextColor(Android.Graphics.Color.Black);
                                    txtMsg.SetTextSize(ComplexUnitType.Px, fontSize);
                                    txtMsg.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                                    txtMsg.SetTextColor(Android.Graphics.Color.ParseColor("#FFFFFF"));
                                    txtMsg.LayoutParameters = msgParam;
                                    // The message is parsed as HTML, so tags in the server text
                                    // show as styling rather than as literal text.
                                    txtMsg.SetText(Html.FromHtml(pgResponse.data.additional_msg.data[i].msg), TextView.BufferType.Spannable);

                                    tableRow.AddView(img);
                                    tableRow.AddView(dayName);
                                    tableRow.AddView(txtSpace);
                                    tableRow.AddView(txtMsg);
                                    tblNewJourneyHolder.AddView(tableRow);
                                }
                            }
                        }

                    }
                    else if (currentStatus.Equals(TransactionStatus.Pending) && pgResponse != null && pgResponse.data != null && pgResponse.data.transaction_info != null)
                    {
                        // Pending shows only id, username and amount; the date, time and
                        // extra-message views are left as in the layout.
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtTranId).Text = pgResponse.data.transaction_info.id;
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtUsername).Text = GlobalApp.Current.Username;
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtTranAmount).Text = Convert.ToDouble(pgResponse.data.transaction_info.amount).ToString("N2");
                    }
                    else
                    {
                        // Failure and cancelled path. Any missing part of the response falls back
                        // to id "0" and amount 0.00, so the screen still fills when pgResponse is
                        // null.
                        var transactionId = pgResponse?.data?.transaction_info?.id;
                        var transactionAmount = pgResponse?.data?.transaction_info?.amount;
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtTranId).Text = string.IsNullOrEmpty(transactionId) ? "0" : transactionId;
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtUsername).Text = GlobalApp.Current.Username;
                        vwTransaction.FindViewById<TextView>(Resource.Id.txtTranAmount).Text = (transactionAmount.HasValue ? transactionAmount.Value : 0).ToString("N2");
                    }

                    // Reapplied after binding so the system bars stay hidden once the new content
                    // is shown.
                    ImmersiveMode();
                }
                catch (Exception ex)
                {
                    // Any exception during binding is logged under the banking tag and then
                    // ignored.
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "BindInfo");
                }
            });
        }

        /// <summary>
        /// Turns the tail of the know-more label into a tap target that opens knowMoreLink. The
        /// span runs from the first capital "C" to the end, e.g. "abc Click" gives indices 4 to 9,
        /// covering "Click". It uses txtNewJourneyKnowLink, which is set only in the success branch
        /// of BindInfo.
        /// </summary>
        private void SetKnowMore()
        {
            var text = txtNewJourneyKnowLink.Text;
            int index1 = text.IndexOf("C");
            int index2 = text.Length;
            SpannableString spannableString = new SpannableString(text);
            MyClickableSpan myClickableSpan = new MyClickableSpan(Activity)
            {
                Click = () =>
                {
                    ClsCallToAction.OpenUrl(pgResponse.data.additional_msg.knowMoreLink);
                }
            };

            // ExclusiveExclusive keeps text inserted at either edge outside the clickable and
            // coloured spans.
            spannableString.SetSpan(myClickableSpan, index1, index2, SpanTypes.ExclusiveExclusive);
            spannableString.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.ParseColor("#FF8C00")), index1, index2, SpanTypes.ExclusiveExclusive);

            // A transparent highlight stops the link area from flashing a background colour when
            // tapped.
            txtNewJourneyKnowLink.SetHighlightColor(Android.Graphics.Color.Transparent);
            txtNewJourneyKnowLink.TextFormatted = spannableString;
            // LinkMovementMethod is what routes taps to the ClickableSpan; without it the coloured
            // text would not respond.
            txtNewJourneyKnowLink.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

        /// <summary>
        /// Clears the shared buy-chip selection and returns to the buy-chips section through
        /// CashierActivity.
        /// </summary>
        void imgBankingBack_Click(object sender, EventArgs e)
        {
            if (GlobalApp.Current.CashierModel != null && GlobalApp.Current.CashierModel.currentBuyChipModel != null)
            {
                GlobalApp.Current.CashierModel.currentBuyChipModel = null;
            }
            if(Activity != null)
            {
                ((CashierActivity)Activity).DismissFragment(CashierActivity.BankingState.BUY_CHIPS);
            }
        }

        /// <summary>
        /// Same as the lobby button: clears the shared buy-chip selection and calls GoToLobby with
        /// false and "contactus".
        /// </summary>
        void imgBankingLobby_Click(object sender, EventArgs e)
        {
            if (GlobalApp.Current.CashierModel != null && GlobalApp.Current.CashierModel.currentBuyChipModel != null)
            {
                GlobalApp.Current.CashierModel.currentBuyChipModel = null;
            }
            if (Activity != null)
            {
                ((CashierActivity)Activity).GoToLobby(false, "contactus");
            }
        }

        void btnGoToLobby_Click(object sender, EventArgs e)
        {
            if (GlobalApp.Current.CashierModel != null && GlobalApp.Current.CashierModel.currentBuyChipModel != null)
            {
                GlobalApp.Current.CashierModel.currentBuyChipModel = null;
            }
            if (Activity != null)
            {
                ((CashierActivity)Activity).GoToLobby(false, "contactus");
            }
        }

        /// <summary>
        /// Returns to buy chips like the back button but leaves currentBuyChipModel in place.
        /// </summary>
        void btnTryAgain_Click(object sender, EventArgs e)
        {
            if(Activity != null)
            {
                ((CashierActivity)Activity).DismissFragment(CashierActivity.BankingState.BUY_CHIPS);
            }
        }

        /// <summary>
        /// ORs the fullscreen, stable-layout, hide-navigation and sticky-immersive flags into the
        /// decor view's current flags, so flags already set are kept. It reads Activity.Window, so
        /// it needs an attached Activity.
        /// </summary>
        public void ImmersiveMode()
        {
            View v = Activity.Window.DecorView;
            int i = (int)v.SystemUiVisibility;
            i |= (int)SystemUiFlags.LayoutFullscreen;
            i |= (int)SystemUiFlags.LayoutStable;
            i |= (int)SystemUiFlags.LayoutHideNavigation;
            i |= (int)SystemUiFlags.Fullscreen;
            i |= (int)SystemUiFlags.HideNavigation;
            i |= (int)SystemUiFlags.ImmersiveSticky;
            v.SystemUiVisibility = (StatusBarVisibility)i;
        }

        /// <summary>
        /// Asks the server for the final status of txnId and hands the result to
        /// CashierActivity.RefreshTransactionScreen. The progress dialog stays up while the request
        /// runs.
        /// </summary>
        public void CheckTransactionStatus(string txnId)
        {
            // An empty id or the "0" placeholder shown on the failure screen cannot be queried, so
            // the failure screen is requested at once.
            if (string.IsNullOrEmpty(txnId) || txnId.Equals("0"))
            {
                RedirectToFailure();
                return;
            }

            // An id already in the shared set is treated as in flight and nothing is sent, which
            // stops repeat requests for the same id. OnCreateView removes the id once a result
            // screen for it is built.
            if (!GlobalApp.Current.currentBrowserTxn.Contains(txnId))
            {
                GlobalApp.Current.currentBrowserTxn.Add(txnId);

                // The dialog is made cancelable by the back key but not by touching outside it.
                showDialog("Processing your payment. Please do not press back/lobby button.", true);

                BankingController.Current.GetPaymentStatus(
                           BankingController.Current.FormatPaymentStatusRequest(txnId),
                           (TransactionResponseEntity response) => {
                               // The null-conditional skips the update when the fragment is no
                               // longer attached.
                               Activity?.RunOnUiThread(() =>
                               {
                                   try
                                   {
                                       dismissDialog();
                                       // Only a 200 code with data counts as an answer; any other
                                       // reply is shown as a failure.
                                       if (response.code == 200 && response.data != null)
                                       {
                                           if (Activity != null)
                                           {
                                               ((CashierActivity)Activity).RefreshTransactionScreen(this, response);
                                           }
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
                           },

                           (TransactionResponseEntity response, String msg) => {
                               // The outer try logs an exception thrown while posting to the UI
                               // thread, such as when Activity is null.
                               try
                               {
                                   Activity.RunOnUiThread(() =>
                                   {
                                       try
                                       {
                                           dismissDialog();
                                           // Every error reply from the status request ends on the
                                           // failure screen after the dialog is dismissed.
                                           RedirectToFailure();
                                       }
                                       catch (Exception ex)
                                       {
                                           LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, ex, "CheckTransactionStatus");
                                       }
                                   });
                               }
                               catch (Exception e)
                               {
                                   LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, e, "CheckTransactionStatus");
                               }
                           }
                       );
            }
        }

        /// <summary>
        /// Passes a null response to RefreshTransactionScreen, the same value the parameterless
        /// constructor leaves in pgResponse. It does nothing when the fragment is detached.
        /// </summary>
        private void RedirectToFailure()
        {
            if (Activity != null)
            {
                ((CashierActivity)Activity).RefreshTransactionScreen(this, null);
            }
        }

        /// <summary>
        /// Posts to the UI thread so it can be called from callbacks. It does nothing before
        /// BindInfo has created mProgressDialog or when the fragment is detached.
        /// </summary>
        private void showDialog(string message, bool cancelable)
        {
            if(Activity != null)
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
                    catch (Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, e, "showDialog");
                    }
                });
            }
            
        }

        /// <summary>
        /// Posts the dismissal to the UI thread and logs any exception from Dismiss, for example
        /// when the dialog's window has already gone.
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
                        {
                            mProgressDialog.Dismiss();
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.BANKING_TRANSACTION_PAGE, e, "dismissDialog");
                    }
                });
            }
        }
    }
}
