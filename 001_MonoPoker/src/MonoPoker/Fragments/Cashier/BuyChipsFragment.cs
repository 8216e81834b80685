/*
 * Runs the cashier's add-money screen. It inflates the layout and fills the amount and promo
 * fields from the supplied billing info and from one-shot deep-link values. It builds up to six
 * preset amount buttons and a list of selectable bonus-code rows. Picking a row and typing in the
 * promo field are kept in step by RefreshBonusCode, through the shared selectedCode, tag and
 * autoBonusCodeSelected state. The add-cash button checks the amount against the billing limits,
 * then GetBuyChipDetails and SendBuyChipRequest ask BankingController for purchase details, store
 * them on the global cashier model and move on to payment methods, while terms and alerts appear
 * as overlays inside llSubPopUpHolder.
 */
using Newtonsoft.Json;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Models;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace MonoPoker.Fragments.Cashier
{
    /// <summary>
    /// Holds the view references and the selection state for one add-money screen. BindInfo fills
    /// every view field, so the handlers and helpers below assume it has already run.
    /// </summary>
    public class BuyChipsFragment : Android.Support.V4.App.Fragment
    {
        Typeface typefaceAvanti;
        Typeface typefacePaddington;
        Typeface typefacePaddingtonBold;
        View vwBuyChips;
        TextView txtBuyChipBankingHeader, btnAddCash, txt_bonuserror, txtBuyChipTermConditions, txtError, lblBuyChipsMinAgeMsg;
        EditText txtChooseAnotherAmount, txtPromoCode;
        ImageView imgBuyChipBankingBack, imgBuyChipBankingLobby;
        BillingInfo currentBillingInfo;
        LinearLayout llPleaseWaitBanking, llSubPopUpHolder, layout_addcashsecond, layout_addcashfirst;
        ProgressBar pcBanking;
        /// <summary>
        /// The code last applied from a bonus row, trimmed. The promo TextChanged handler compares
        /// the field against it, so text that equals it does not start another refresh.
        /// </summary>
        string selectedCode = string.Empty;
        /// <summary>
        /// Preset amounts for the quick buttons. ShowBonusCode replaces them with the server's list
        /// when that list is non-null, and changeButtonView shows at most six of them.
        /// </summary>
        List<int> defaultButtonData = new List<int> { 100, 200, 500, 1000, 2000, 5000 };
        public System.Threading.CancellationTokenSource tokenSource;
        /// <summary>
        /// Tag of the bonus row last clicked, a 1-based count string set in DisplayBonusCodeInfo.
        /// It keeps its value when RefreshBonusCode later runs with a null sender, which is how
        /// typing a code can unselect the row picked before.
        /// </summary>
        string tag = string.Empty;

        /// <summary>
        /// /Bonus Code global view
        /// </summary>
        private bool autoBonusCodeSelected;
        /// <summary>
        /// Spinner and text view of the terms overlay. They are reassigned each time
        /// txtBuyChipTermConditions_Click inflates that overlay, and GetBankingTermConditions and
        /// DisplayBankingTerms use them.
        /// </summary>
        ProgressBar pcTerms;
        TextView txtTerms;
        LinearLayout llBonusCode;
        ProgressBar pcBonusCodeInfo;
        ProgressBar pbBonusDynamicCodeInfo;
        System.Threading.CancellationTokenSource bonusCodesTokenSource;
        /// <summary>
        /// The last row built and the last radio button visited. RefreshBonusCode reassigns objRb
        /// for every row it walks, so neither field marks the selected code.
        /// </summary>
        LinearLayout llRow;
        RadioButton objRb;

        /// <summary>
        /// Leaves currentBillingInfo null. BindInfo skips its prefill in that case, but
        /// ShowBonusCode throws on its first access and logs it, so no buttons or bonus rows are
        /// built.
        /// </summary>
        public BuyChipsFragment()
        {

        }

        /// <summary>
        /// Keeps the billing info that supplies the prefilled values, the amount limits, the preset
        /// amounts and the bonus codes.
        /// </summary>
        public BuyChipsFragment(BillingInfo billingInfo)
        {
            currentBillingInfo = billingInfo;
        }

        public static BuyChipsFragment newInstance(BillingInfo billingInfo)
        {
            BuyChipsFragment fragment = new Fragments.Cashier.BuyChipsFragment(billingInfo);
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Inflates with no parent and then sets match-parent params by hand, because inflating
        /// without a root ignores the layout's own root params. RunOnUiThread runs its delegate at
        /// once when already on the UI thread, so BindInfo has wired the views by the time the view
        /// is returned.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            LinearLayout.LayoutParams layoutParams = new
             LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            vwBuyChips = ((Activity)Activity).LayoutInflater.Inflate(Resource.Layout.fragment_new_buychip, null);
            vwBuyChips.LayoutParameters = layoutParams;
            LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, "OnCreateView", "Showing buy chip screen", "CASHIER");
            BindInfo();
            return vwBuyChips;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // OnAttach has already loaded these three typefaces before OnCreateView runs, and that
            // earlier load is what lets BindInfo find them non-null. Here they are loaded a second
            // time.
            typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/Paddington_Bold_0.ttf");
        }

        public override void OnStart()
        {

            // Records on the shared cashier model that the buy-chips section is showing, but only
            // when that model exists.
            if (GlobalApp.Current.CashierModel != null)
            {
                GlobalApp.Current.CashierModel.bankingCurrentSection = CashierActivity.BankingState.BUY_CHIPS;
            }
            // Re-applies the fullscreen flags each time the fragment becomes visible.
            ImmersiveMode();
            base.OnStart();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/Paddington_Bold_0.ttf");
        }

        //BuyInfo ---Start


        public void BindInfo()
        {
            // The whole setup runs inside one try. An exception at any step, for example in
            // SetTermsAndCondition, skips every later step (the promo listener, the fonts, the
            // header and the bonus setup), and the exception is only logged.
            Activity?.RunOnUiThread(delegate ()
            {
                try
                {
                    imgBuyChipBankingBack = vwBuyChips.FindViewById<ImageView>(Resource.Id.imgBuyChipBankingBack);
                    imgBuyChipBankingLobby = vwBuyChips.FindViewById<ImageView>(Resource.Id.imgBuyChipBankingLobby);
                    txtBuyChipBankingHeader = vwBuyChips.FindViewById<TextView>(Resource.Id.txtBuyChipBankingHeader);
                    txtChooseAnotherAmount = vwBuyChips.FindViewById<EditText>(Resource.Id.txtChooseAnotherAmount);
                    txtPromoCode = vwBuyChips.FindViewById<EditText>(Resource.Id.txtPromoCode);
                    llPleaseWaitBanking = vwBuyChips.FindViewById<LinearLayout>(Resource.Id.llPleaseWaitBanking);
                    llSubPopUpHolder = vwBuyChips.FindViewById<LinearLayout>(Resource.Id.llSubPopUpHolder);
                    pcBanking = vwBuyChips.FindViewById<ProgressBar>(Resource.Id.pcBanking);
                    // Uses the same view id as lblBuyChipsMinAgeMsg two lines below, so both
                    // fields refer to one TextView.
                    txtBuyChipTermConditions = vwBuyChips.FindViewById<TextView>(Resource.Id.lblBuyChipsMinAgeMsg);
                    txtError = vwBuyChips.FindViewById<TextView>(Resource.Id.txtError);
                    lblBuyChipsMinAgeMsg = vwBuyChips.FindViewById<TextView>(Resource.Id.lblBuyChipsMinAgeMsg);
                    pbBonusDynamicCodeInfo = vwBuyChips.FindViewById<ProgressBar>(Resource.Id.pbBonusDynamicCodeInfo);
                    llBonusCode = vwBuyChips.FindViewById<LinearLayout>(Resource.Id.llBonusCode);
                    txt_bonuserror = vwBuyChips.FindViewById<TextView>(Resource.Id.txt_bonuserror);
                    btnAddCash = vwBuyChips.FindViewById<TextView>(Resource.Id.btnAddBankingBuyChipsCardInfo);

                    layout_addcashfirst = vwBuyChips.FindViewById<LinearLayout>(Resource.Id.layout_addcashfirst);
                    layout_addcashsecond = vwBuyChips.FindViewById<LinearLayout>(Resource.Id.layout_addcashsecond);

                    // Handlers are attached once per BindInfo call. BindInfo runs from
                    // OnCreateView, so a recreated view gets fresh views and fresh handlers.
                    btnAddCash.Click += btnAddCash_Click;
                    imgBuyChipBankingLobby.Click += imgBuyChipBankingLobby_Click;
                    imgBuyChipBankingBack.Click += imgBuyChipBankingBack_Click;
                    // Prefills from earlier billing info: the amount only when it is positive, and
                    // the bonus code only when it is non-empty. The promo text is set before the
                    // TextChanged listener is attached, so setting it does not call
                    // RefreshBonusCode.
                    if (currentBillingInfo != null && currentBillingInfo.data != null)
                    {
                        if (currentBillingInfo.data.amount > 0)
                        {
                            txtChooseAnotherAmount.Text = currentBillingInfo.data.amount.ToString();
                        }

                        if (!string.IsNullOrEmpty(currentBillingInfo.data.bonusCode))
                        {
                            txtPromoCode.Text = currentBillingInfo.data.bonusCode;
                        }
                    }
                    // Caps the amount field at eight characters and keeps both fields on one line.
                    txtChooseAnotherAmount.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(8) });
                    txtChooseAnotherAmount.SetSingleLine(true);
                    txtPromoCode.SetSingleLine(true);
                    ImmersiveMode();

                    SetTermsAndCondition();
                    txtPromoCode.TextChanged += TxtPromoCode_TextChanged;

                    // Fonts are applied only when both the Avanti and the Paddington typefaces
                    // loaded, and otherwise the layout's default fonts stay.
                    if (typefaceAvanti != null && typefacePaddington != null)
                    {
                        txtBuyChipBankingHeader.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                        txtChooseAnotherAmount.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                        txtPromoCode.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                        txtBuyChipTermConditions.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                        lblBuyChipsMinAgeMsg.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                        txtError.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                        btnAddCash.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                    }


                    txtBuyChipBankingHeader.Text = "ADD MONEY";
                    // The bonus list stays hidden unless ShowBonusCode finds at least one code.
                    llBonusCode.Visibility = ViewStates.Gone;
                    ShowBonusCode();
                    // A deep-link amount overrides the prefilled amount and re-enables the field.
                    // It is then cleared on GlobalApp so it applies to one screen only.
                    if (!string.IsNullOrEmpty(GlobalApp.Current.deeplinkingCashierAmount))
                    {
                        txtChooseAnotherAmount.Enabled = true;
                        txtChooseAnotherAmount.Visibility = ViewStates.Visible;
                        txtChooseAnotherAmount.SetBackgroundResource(Resource.Drawable.edittext_bg);
                        txtChooseAnotherAmount.SetTextColor(Color.ParseColor("#FFFFFF"));
                        txtChooseAnotherAmount.Text = string.Empty;
                        txtChooseAnotherAmount.Text = GlobalApp.Current.deeplinkingCashierAmount;

                        GlobalApp.Current.deeplinkingCashierAmount = string.Empty;
                    }
                    // A deep-link bonus code is also cleared after use. By this point the
                    // TextChanged listener is attached, so this assignment fires
                    // TxtPromoCode_TextChanged, which refreshes the bonus rows against the new
                    // code.
                    if (!string.IsNullOrEmpty(GlobalApp.Current.deeplinkingCashierBonus))
                    {
                        txtPromoCode.Text = GlobalApp.Current.deeplinkingCashierBonus;
                        GlobalApp.Current.deeplinkingCashierBonus = string.Empty;
                    }

                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex, "BindInfo");
                }

            });
        }

        /// <summary>
        /// Labels the buttons named btn_addcash1 to btn_addcash6, found by resource name, stopping
        /// at whichever comes first: the end of the list or six buttons. For example, a list of
        /// four amounts fills buttons 1 to 4 and leaves 5 and 6 as the layout defines them. Each
        /// call adds another Click handler to the same buttons.
        /// </summary>
        private void changeButtonView(List<int> amountOption)
        {
            string layoutId = string.Empty;
            for (int i = 0; i < amountOption.Count() & i < 6; i++)
            {
                layoutId = "btn_addcash" + (i + 1);
                int resId = Activity.Resources.GetIdentifier(layoutId, "id", Activity.PackageName);
                var btnValue = vwBuyChips.FindViewById<Android.Widget.Button>(resId);
                btnValue.Text = (amountOption[i]).ToString();
                btnValue.Visibility = ViewStates.Visible;


                btnValue.Click += Buttonholderview_Click;
            }
        }


        /// <summary>
        /// Copies the button's label into the amount field and moves the cursor to the end, so the
        /// amount submitted is exactly the text the button showed.
        /// </summary>
        private void Buttonholderview_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                var btnValue = sender as Button;

                txtChooseAnotherAmount.Text = btnValue.Text;
                txtChooseAnotherAmount.SetSelection(txtChooseAnotherAmount.Text.Length);
            }
        }

        /// <summary>
        /// Refreshes the rows only for a non-empty code that differs from selectedCode. Clearing
        /// the field, or the text RefreshBonusCode writes itself, is ignored, and this stops the
        /// refresh from re-entering through this handler.
        /// </summary>
        private void TxtPromoCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtPromoCode.Text) && selectedCode != txtPromoCode.Text)
            {
                RefreshBonusCode(null);
            }
        }

        /// <summary>
        /// Turns the 17 characters that start at the first capital 'T' of the label into an orange
        /// link that opens the terms overlay. For example, if that 'T' is at index 9, both spans
        /// cover indexes 9 to 25. If the label has no 'T', or fewer than 17 characters follow it,
        /// Substring throws and the catch in BindInfo takes over.
        /// </summary>
        private void SetTermsAndCondition()
        {
            var strTermsandcondition = txtBuyChipTermConditions.Text;
            var termsandconditionIndex = strTermsandcondition.IndexOf("T");
            var text = strTermsandcondition.Substring(termsandconditionIndex, 17);
            var tacSpannableStr = new SpannableString(strTermsandcondition);
            MyClickableSpan tacClickableSpan = new MyClickableSpan(Activity) { Click = () => txtBuyChipTermConditions_Click(null, null) };
            tacSpannableStr.SetSpan(tacClickableSpan, termsandconditionIndex, termsandconditionIndex + 17, SpanTypes.ExclusiveExclusive);
            tacSpannableStr.SetSpan(new ForegroundColorSpan(Color.ParseColor("#FF8C00")), termsandconditionIndex, termsandconditionIndex + 17, SpanTypes.ExclusiveExclusive);
            // The transparent highlight hides the tap highlight. LinkMovementMethod is what lets
            // the clickable span receive taps at all.
            txtBuyChipTermConditions.SetHighlightColor(Color.Transparent);
            txtBuyChipTermConditions.TextFormatted = tacSpannableStr;
            txtBuyChipTermConditions.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

        /// <summary>
        /// Hides the keyboard, replaces whatever is in the overlay holder with the terms layout and
        /// starts loading the terms text. The holder must already be bound by BindInfo.
        /// </summary>
        private void txtBuyChipTermConditions_Click(object sender, EventArgs e)
        {
            if (llSubPopUpHolder != null)
            {
                llSubPopUpHolder.RemoveAllViews();
            }

            CloseKeyboard();

            LinearLayout.LayoutParams layoutParams = new
            LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            View view = ((Activity)Activity).LayoutInflater.Inflate(Resource.Layout.layout_aboutus_termsclubrules, null);
            view.LayoutParameters = layoutParams;

            llSubPopUpHolder.AddView(view);
            llSubPopUpHolder.Visibility = ViewStates.Visible;
            txtTerms = view.FindViewById<TextView>(Resource.Id.txt_termscondition);
            var btn_cross = view.FindViewById<TextView>(Resource.Id.btnterms_cross);
            txtTerms.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
            btn_cross.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);

            // The close button cancels a pending tokenSource and empties the overlay. A new lambda
            // is attached on each open because each open inflates a fresh view.
            btn_cross.Click += ((crossSender, crossArgs) =>
            {

                if (tokenSource != null && !tokenSource.IsCancellationRequested)
                {
                    tokenSource.Cancel();
                    tokenSource = null;
                }


                if (llSubPopUpHolder != null)
                {
                    llSubPopUpHolder.RemoveAllViews();
                    llSubPopUpHolder.Visibility = ViewStates.Gone;
                }



            });

            // Cleared so that no earlier text shows while the request runs behind the spinner.
            txtTerms.Text = string.Empty;
            pcTerms = view.FindViewById<ProgressBar>(Resource.Id.pcTerms);
            GetBankingTermConditions();

        }

        /// <summary>
        /// Shows the spinner and requests the purchase terms page. A 200 response with a non-empty
        /// page_description_new is displayed. Any other response, and any error, falls back to
        /// GetDefaultTermConditions, so both paths end in DisplayBankingTerms.
        /// </summary>
        public void GetBankingTermConditions()
        {
            pcTerms.Visibility = ViewStates.Visible;

            BankingController.Current.GetPageDataRequest(BankingController.Current.FormatGetPageDataRequest("terms-purchase"),
                      (response) => DisplayBankingTerms(response.code == 200 && response.data != null && !string.IsNullOrEmpty(response.data.page_description_new) ? response.data.page_description_new : GetDefaultTermConditions()),
                      (response, nsg) => DisplayBankingTerms(GetDefaultTermConditions()));

        }

        /// <summary>
        /// Renders the HTML into the terms view. An empty string leaves the view blank but still
        /// hides the spinner.
        /// </summary>
        public void DisplayBankingTerms(string rules)
        {

            if (!string.IsNullOrEmpty(rules))
            {
                txtTerms.SetText(Android.Text.Html.FromHtml(rules), TextView.BufferType.Spannable);
            }
            pcTerms.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Fallback terms as one HTML string. Each &lt;br/&gt;&lt;br/&gt; pair becomes a blank line
        /// once DisplayBankingTerms renders it with Html.FromHtml.
        /// </summary>
        public string GetDefaultTermConditions()
        {
            return string.Empty
                + "1. By accepting the terms & conditions you categorically state that you are not from states of Assam or Orissa. <br/><br/>"
                + "2. By accepting the terms of use you agree that your purchase at Talrodor.com is solely for the purpose of buying Game Chips on our site to play Online Games only.<br/><br/>"
                + "3. Players will receive the game chips instantly into your Talrodor account as soon as the transaction is approved & no refund/claim/dispute will be entertained if you lose the chips while playing the online games at talrodor.com<br/><br/>"
                + "4. Players can view their Game Chips balance in the “My Accounts” section of the website after logging in. Game chips can be used to play any online game being offered by Talrodor.com <br/><br/>"
                + "5. Locked Bonus Chips credited to your account, in addition to your purchase amount, can be unlocked as per Talrodor.com Loyalty Points Program. The same is subject to change as per the discretion of the company. <br/><br/>"
                + "6. At Talrodor.com, we have a customer friendly withdrawal policy. Withdrawal can be requested anytime by the players as per the company’s withdrawal Policy. Players are requested to go through the policy in detail before making any withdrawal request. <br/><br/>"
                + "7. By acceptance of these Terms & Conditions you acknowledge that you wish to receive Promotional Calls/E-Mails/SMS offers from www.Talrodor.com. <br/><br/>";
        }

        /// <summary>
        /// Builds one row for each bonus code with a non-empty bonus_code, in ascending order. Each
        /// row holds a radio button at child 0 and a label at child 1, and RefreshBonusCode relies
        /// on that order. A promotion text view is added after the rows when promotion_text is
        /// non-empty. Rows are appended, so calling this twice duplicates them.
        /// </summary>
        public void DisplayBonusCodeInfo()
        {
            try
            {
                int pad = Resources.GetDimensionPixelSize(Resource.Dimension.padding_level_1);
                int smallSpace = Resources.GetDimensionPixelSize(Resource.Dimension.smallSpace);
                int spacing = Resources.GetDimensionPixelSize(Resource.Dimension.radio_button_padding_top);
                int fonsize = Resources.GetDimensionPixelSize(Resource.Dimension.font_size_large);

                float mDpToPx = Resources.DisplayMetrics.Density;
                // Scales the left-margin dimension by the display density, with +0.5 rounding. For
                // example, a dimension of 10 px at density 2.0 gives (int)(20 + 0.5) = 20 px.
                int mMarginInPx = (int)(Resources.GetDimensionPixelSize(Resource.Dimension.radio_button_padding_left) * mDpToPx + 0.5f);
                // A single params instance is shared by every row, and radioButtonParent by every
                // radio button and label, so changing one changes them all.
                LinearLayout.LayoutParams rowLayoutParam = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent)
                {
                    LeftMargin = 0,
                    BottomMargin = smallSpace,
                    TopMargin = smallSpace


                };

                LinearLayout.LayoutParams radioButtonParent = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent
                    , LinearLayout.LayoutParams.WrapContent)
                {
                    Gravity = GravityFlags.Left | GravityFlags.Center
                };
                radioButtonParent.LeftMargin = mMarginInPx;
                var orderedBonusCodes = currentBillingInfo.data.bonus_codes.OrderBy(b => b.order);
                // A 1-based counter of the rows actually built. Skipped empty codes do not advance
                // it, so tags stay contiguous, and RefreshBonusCode finds the clicked row by this
                // tag.
                int code = 0;
                foreach (var bonuscode in orderedBonusCodes)
                {
                    if (!string.IsNullOrEmpty(bonuscode.bonus_code))
                    {
                        code++;
                        llRow = new LinearLayout(Activity)
                        {
                            LayoutParameters = rowLayoutParam
                        };

                        // The radio button carries no text of its own; the code and message sit in
                        // the label beside it.
                        RadioButton rb = new RadioButton(new Android.Views.ContextThemeWrapper(Activity, Resource.Style.MyRadioButton), null, 0)
                        {
                            LayoutParameters = radioButtonParent
                        };
                        rb.SetButtonDrawable(Resource.Drawable.checkbox_state_selector);
                        rb.SetPadding(spacing, 0, 0, 0);
                        rb.SetText("", TextView.BufferType.Spannable);
                        rb.Checked = false;
                        rb.Tag = code.ToString();
                        rb.Click += RbCode_Click;
                        rb.SetTextSize(Android.Util.ComplexUnitType.Px, fonsize);

                        TextView tv = new TextView(Activity)
                        {
                            LayoutParameters = radioButtonParent
                        };
                        tv.SetTextColor(Color.ParseColor("#FFFFFF"));
                        // The label reads as the bold code, then ' | ', then the message.
                        // RefreshBonusCode splits the rendered text on '|' to read the code back.
                        // For example, code WELCOME with message 10% extra renders as "WELCOME |
                        // 10% extra", and the code part trims to WELCOME.
                        tv.SetText(Html.FromHtml(String.Format("<b style=font-size:20px;'>{0}</b><span style='font -size:16px;'> | {1}</span>", bonuscode.bonus_code, bonuscode.msg)), TextView.BufferType.Spannable);
                        llBonusCode.SetBackgroundResource(Resource.Drawable.edittext_bg);


                        llRow.AddView(rb);
                        llRow.AddView(tv);
                        llRow.SetPadding(pad, pad, pad, pad);
                        llBonusCode.AddView(llRow);
                    }
                }
                // This text view is not a ViewGroup, so RefreshBonusCode passes over it when
                // walking the rows.
                if (!string.IsNullOrEmpty(currentBillingInfo.data.promotion_text))
                {
                    TextView tv = new TextView(Activity)
                    {
                        LayoutParameters = radioButtonParent,
                    };

                    tv.SetPadding(smallSpace, smallSpace, smallSpace, smallSpace);
                    tv.SetTextColor(Color.ParseColor("#ffffff"));
                    tv.Text = currentBillingInfo.data.promotion_text;
                    tv.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                    llBonusCode.AddView(tv);
                }





            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex, "DisplayBonusCodeInfo");
            }

        }

        /// <summary>
        /// A row click passes its radio button as the sender, and RefreshBonusCode reads the row's
        /// tag from it.
        /// </summary>
        private void RbCode_Click(object sender, EventArgs e)
        {
            RefreshBonusCode(sender);
        }

        /// <summary>
        /// Walks every row and restyles it. The row whose tag matches tag is toggled: if it was
        /// auto-selected and its code equals selectedCode it is unchecked, and the promo field is
        /// cleared when it still holds that code; otherwise, on a click, it is checked, its code is
        /// written into the promo field and it turns green. Every other row is unchecked and left
        /// bold only. With a null sender (a code typed by hand), no row gets selected, and a row
        /// selected earlier is unchecked because its code still equals selectedCode.
        /// </summary>
        private void RefreshBonusCode(object sender)
        {
            Toast toast = null;
            Toast toast1 = null;

            try
            {
                if (sender != null)
                {
                    var rb = sender as RadioButton;
                    tag = rb.Tag.ToString();
                }

                var count = llBonusCode.ChildCount;
                var selectedCount = 0;
                for (var i = 0; i <= (count - 1); i++)
                {
                    var _row = llBonusCode.GetChildAt(i);

                    if (_row is ViewGroup)
                    {
                        var _rbtn = (_row as ViewGroup).GetChildAt(0);
                        var _txv = (_row as ViewGroup).GetChildAt(1);

                        if ((_rbtn is RadioButton && _txv is TextView))
                        {
                            objRb = _rbtn as RadioButton;
                            var objTv = (_txv as TextView);
                            var bonuscode = currentBillingInfo.data.bonus_codes[selectedCount];
                            // The first split part is the code plus the space before '|'. len
                            // therefore spans the code and that space, which is the part that gets
                            // bold, and green when selected.
                            var splitData = objTv.Text.Split('|');
                            var len = splitData[0].Length;
                            selectedCount++;
                            if (objRb.Tag.ToString().Equals(tag))
                            {
                                if (autoBonusCodeSelected && splitData[0].ToString().Trim().Equals(selectedCode))
                                {
                                    objRb.Checked = false;
                                    var ss = new SpannableString(objTv.Text);
                                    var normal = new StyleSpan(TypefaceStyle.Bold);
                                    ss.SetSpan(normal, 0, len, SpanTypes.InclusiveInclusive);
                                    objTv.SetText(ss, TextView.BufferType.Spannable);

                                    // The promo field is cleared only while it still holds the
                                    // applied code, so a code the user typed is kept.
                                    if (txtPromoCode.Text.Equals(selectedCode))
                                    {
                                        txtPromoCode.Text = string.Empty;
                                        if (toast1 != null)
                                        {
                                            toast1.Cancel();
                                        }
                                        toast1 = Toast.MakeText(Activity, " Bonus Code Removed ", ToastLength.Short);
                                        toast1.SetGravity(GravityFlags.Center, 0, 0);
                                        toast1.Show();
                                    }
                                    // Resetting the flag means the next click on this row selects
                                    // it again instead of removing it.
                                    autoBonusCodeSelected = false;
                                }
                                else if (sender != null)
                                {
                                    autoBonusCodeSelected = true;
                                    objRb.Checked = true;
                                    // The chained assignment sets selectedCode before the field
                                    // text, so the TextChanged event raised by this line sees
                                    // equal values and does not call back into this method.
                                    txtPromoCode.Text = selectedCode = splitData[0].ToString().Trim();
                                    var ss = new SpannableString(objTv.Text);
                                    var normal = new StyleSpan(TypefaceStyle.Bold);
                                    var colorScheme = new ForegroundColorSpan(Color.ParseColor("#228B22"));
                                    ss.SetSpan(normal, 0, len, SpanTypes.InclusiveInclusive);
                                    ss.SetSpan(colorScheme, 0, len, SpanTypes.InclusiveInclusive);
                                    objTv.SetText(ss, TextView.BufferType.Spannable);

                                    if (toast != null)
                                    {
                                        toast.Cancel();
                                    }
                                    toast = Toast.MakeText(Activity, " Bonus Code Applied ", ToastLength.Short);
                                    toast.SetGravity(GravityFlags.Center, 0, 0);
                                    toast.Show();
                                }

                            }
                            else
                            {
                                // Rows whose tag does not match are unchecked and restyled bold,
                                // with no colour.
                                objRb.Checked = false;
                                var ss = new SpannableString(objTv.Text);
                                var normal = new StyleSpan(TypefaceStyle.Bold);
                                ss.SetSpan(normal, 0, len, SpanTypes.InclusiveInclusive);
                                objTv.SetText(ss, TextView.BufferType.Spannable);
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex.Message, "Bonus code radio button click", "CASHIER");
            }

        }
        //BuyInfo--- End

        private void imgBuyChipBankingBack_Click(object sender, EventArgs e)
        {
            // Cancels and nulls any pending token source, and the null stops a later check from
            // cancelling it twice. The keyboard is then hidden and the host goes back; the cast
            // requires the host to be a CashierActivity.
            if (tokenSource != null && !tokenSource.IsCancellationRequested)
            {
                tokenSource.Cancel();
                tokenSource = null;
            }


            if (bonusCodesTokenSource != null && !bonusCodesTokenSource.IsCancellationRequested)
            {
                bonusCodesTokenSource.Cancel();
                bonusCodesTokenSource = null;
            }
            if (Activity != null)
            {
                CloseKeyboard();
                ((CashierActivity)Activity).GoToBack();
            }

        }

        private void imgBuyChipBankingLobby_Click(object sender, EventArgs e)
        {
            // Does the same cleanup as the back button, then asks the hosting CashierActivity to
            // open the lobby.
            if (tokenSource != null && !tokenSource.IsCancellationRequested)
            {
                tokenSource.Cancel();
                tokenSource = null;
            }



            if (bonusCodesTokenSource != null && !bonusCodesTokenSource.IsCancellationRequested)
            {
                bonusCodesTokenSource.Cancel();
                bonusCodesTokenSource = null;
            }
            if (Activity != null)
            {
                CloseKeyboard();
                ((CashierActivity)Activity).GoToLobby(false, "contactus");
            }
        }

        /// <summary>
        /// Validates before any request is made. Text that does not parse, or parses to zero, gives
        /// the valid-amount error. A value outside minAmt to maxAmt, inclusive, gives the range
        /// error: with minAmt 100 and maxAmt 50000, 50 and 60000 are rejected while 100 and 50000
        /// pass. A negative amount is not zero, so it reaches the range check. The error label is
        /// hidden first so that an old message does not remain.
        /// </summary>
        private void btnAddCash_Click(object sender, EventArgs e)
        {
            try
            {

                CloseKeyboard();
                txtError.Visibility = ViewStates.Invisible;
                string bonusCode = txtPromoCode.Text.Trim();

                double buyChipsAmount = 0;

                // TryParse leaves buyChipsAmount at 0 on failure, which is what routes bad text
                // into the zero check.
                double.TryParse(txtChooseAnotherAmount.Text.Trim(), out buyChipsAmount);

                if (buyChipsAmount == 0)
                {
                    txtError.Text = "Please select or enter any valid amount.";
                    txtError.Visibility = ViewStates.Visible;
                    return;
                }
                else
                {
                    if (buyChipsAmount < currentBillingInfo.data.minAmt || buyChipsAmount > currentBillingInfo.data.maxAmt)
                    {

                        txtError.Text = string.Format("Amount should be less than {0} or greater than {1}", currentBillingInfo.data.maxAmt, currentBillingInfo.data.minAmt);
                        txtError.Visibility = ViewStates.Visible;
                        return;
                    }
                }
                // The amount goes out as the double's string form, for example "500", together
                // with the trimmed promo code.
                GetBuyChipDetails(buyChipsAmount.ToString(), bonusCode);

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex, "btnAddCash_Click");
            }
        }

        /// <summary>
        /// Cancels pending token sources, shows the wait overlay and sends the request. The overlay
        /// stays up until one of the callbacks in SendBuyChipRequest hides it.
        /// </summary>
        protected void GetBuyChipDetails(string amount, string bonuscode)
        {

            try
            {
                if (tokenSource != null && !tokenSource.IsCancellationRequested)
                {
                    tokenSource.Cancel();
                    tokenSource = null;
                }

                if (bonusCodesTokenSource != null && !bonusCodesTokenSource.IsCancellationRequested)
                {
                    bonusCodesTokenSource.Cancel();
                    bonusCodesTokenSource = null;
                }

                llPleaseWaitBanking.Visibility = ViewStates.Visible;
                pcBanking.Visibility = ViewStates.Visible;
                LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, "SendBuyChipRequest", "Sending buy chip request for amount:" + amount, "CASHIER");
                SendBuyChipRequest(BankingController.Current.FormatBuyChipInfoRequest(amount, bonuscode));

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex, "GetBuyChipDetails");
            }

        }

        /// <summary>
        /// On a 200 response with data, the amount and the bonus code are read again from the
        /// fields rather than from the request. They are written onto the response, which is stored
        /// as currentBuyChipModel before the host opens payment methods with this fragment. Any
        /// other successful response only shows its message, if it has one.
        /// </summary>
        public void SendBuyChipRequest(ApiCallParameters apiCallParameters)
        {

            BankingController.Current.GetBuyChipInfo(apiCallParameters,
               (response) =>
               {
                   try
                   {
                       llPleaseWaitBanking.Visibility = ViewStates.Gone;
                       pcBanking.Visibility = ViewStates.Gone;
                       if (response.code == 200 && response.data != null)
                       {
                           double buyChipsAmount;
                           string bonusCode = txtPromoCode.Text.Trim();
                           double.TryParse(txtChooseAnotherAmount.Text.Trim(), out buyChipsAmount);
                           response.data.amount = buyChipsAmount;
                           response.data.bonusCode = bonusCode;
                           GlobalApp.Current.CashierModel.currentBuyChipModel = response;
                           if (Activity != null)
                           {
                               ((CashierActivity)Activity).GoToPaymentMethods(this);
                           }

                       }
                       else if (!string.IsNullOrEmpty(response.message))
                       {
                           txtError.Text = response.message;
                           txtError.Visibility = ViewStates.Visible;
                       }
                   }
                   catch (Exception ex)
                   {
                       LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex, "SendBuyChipRequest");
                   }
               },
               (response, msg) =>
               {
                   try
                   {
                       llPleaseWaitBanking.Visibility = ViewStates.Gone;
                       pcBanking.Visibility = ViewStates.Gone;
                       if (response != null)
                       {
                           ShowAlertBox("", !string.IsNullOrEmpty(response.message) ? response.message : "Please try again .", "ok");

                       }
                       else if (!string.IsNullOrEmpty(msg) && msg.Equals("401"))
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
                       LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex, "SendBuyChipRequest");
                   }

               }
           );


        }
        /// <summary>
        /// Cancels pending work and hides every spinner this fragment controls, on the UI thread.
        /// Each view is null-checked because this can run before BindInfo, and any exception is
        /// swallowed.
        /// </summary>
        public void OnConnectionRetry()
        {
            Activity.RunOnUiThread(() =>
            {
                try
                {
                    if (tokenSource != null && !tokenSource.IsCancellationRequested)
                    {
                        tokenSource.Cancel();
                        tokenSource = null;
                    }

                    if (bonusCodesTokenSource != null && !bonusCodesTokenSource.IsCancellationRequested)
                    {
                        bonusCodesTokenSource.Cancel();
                        bonusCodesTokenSource = null;
                    }
                    if (llPleaseWaitBanking != null && pcBanking != null)
                    {
                        llPleaseWaitBanking.Visibility = ViewStates.Gone;
                        pcBanking.Visibility = ViewStates.Gone;
                    }

                    if (pcBonusCodeInfo != null)
                    {
                        pcBonusCodeInfo.Visibility = ViewStates.Gone;
                    }

                }
                catch (Exception)
                {

                }


            });
        }

        /// <summary>
        /// Hides the soft keyboard for whichever of the two fields has focus, then re-applies
        /// immersive mode.
        /// </summary>
        protected void CloseKeyboard()
        {
            if (txtChooseAnotherAmount != null)
            {
                if (txtChooseAnotherAmount.IsFocused)
                {
                    InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(txtChooseAnotherAmount.WindowToken, 0);
                }
            }

            if (txtPromoCode != null)
            {
                if (txtPromoCode.IsFocused)
                {
                    InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(txtPromoCode.WindowToken, 0);
                }
            }
            ImmersiveMode();
        }

        /// <summary>
        /// Replaces any overlay in llSubPopUpHolder with an alert. Only the "ok" type inflates a
        /// layout; any other type leaves view null, the next line throws, and the catch logs it.
        /// </summary>
        private void ShowAlertBox(string title, string message, string alertType)
        {
            ((Activity)Activity).RunOnUiThread(() =>
            {
                try
                {
                    LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    View view = null;
                    if (alertType == "ok")
                    {
                        view = ((Activity)Activity).LayoutInflater.Inflate(Resource.Layout.layout_serverunavailable, null);

                        var text = view.FindViewById<TextView>(Resource.Id.lblcontinueok);
                        text.Click += imgAlertButtonOK_Click;
                        text.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
                    }
                    view.LayoutParameters = layoutParams;

                    TextView tv = view.FindViewById<TextView>(Resource.Id.txtErrorMsg);
                    tv.Text = message;
                    tv.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);
                    llSubPopUpHolder.RemoveAllViews();
                    llSubPopUpHolder.AddView(view);
                    llSubPopUpHolder.Visibility = ViewStates.Visible;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex, "ShowAlertBox");
                }

            });
        }

        /// <summary>
        /// Dismisses the alert by emptying and hiding the overlay holder.
        /// </summary>
        private void imgAlertButtonOK_Click(object sender, EventArgs e)
        {
            if (llSubPopUpHolder != null)
            {
                llSubPopUpHolder.RemoveAllViews();
                llSubPopUpHolder.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// ORs the fullscreen, hide-navigation and sticky-immersive flags into the decor view's
        /// current flags, so any flags already set are kept. It reads Activity.Window, so it must
        /// only run while the fragment is attached.
        /// </summary>
        public void ImmersiveMode()
        {
            var decorView = Activity.Window.DecorView;
            var uiOptions = (int)decorView.SystemUiVisibility;

            uiOptions |= (int)SystemUiFlags.LayoutStable;
            uiOptions |= (int)SystemUiFlags.LayoutHideNavigation;
            uiOptions |= (int)SystemUiFlags.LayoutFullscreen;
            uiOptions |= (int)SystemUiFlags.HideNavigation;
            uiOptions |= (int)SystemUiFlags.Fullscreen;
            uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
            decorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }
        /// <summary>
        /// Swaps in the server's preset amounts when they are given. It shows the bonus list when
        /// at least one code exists and the no-bonus error text otherwise, then labels the preset
        /// buttons. DisplayBonusCodeInfo catches its own exceptions, so a failure while building
        /// rows does not stop the buttons from being set up.
        /// </summary>
        public void ShowBonusCode()
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, "ShowBonusCode", "Sending request to get  bonus code ", "CASHIER");

                if (currentBillingInfo.data.defaultButtonData != null)
                {
                    defaultButtonData = currentBillingInfo.data.defaultButtonData;
                }
                if (currentBillingInfo.data.bonus_codes != null && currentBillingInfo.data.bonus_codes.Count > 0)
                {
                    llBonusCode.Visibility = ViewStates.Visible;
                    DisplayBonusCodeInfo();
                }
                else
                {
                    txt_bonuserror.Visibility = ViewStates.Visible;
                }
                changeButtonView(defaultButtonData);


            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, ex, "ShowBonusCode");
            }
        }
    }
}
