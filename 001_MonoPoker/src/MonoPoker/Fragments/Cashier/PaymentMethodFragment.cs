/*
 * Lets a player choose how to pay for a chip purchase whose details are already held in
 * GlobalApp.Current.CashierModel.currentBuyChipModel. OnCreateView inflates the layout, and
 * BindInfo wires five collapsible sections (credit card, debit card, net banking, wallet, UPI),
 * then expands the one matching the recorded last payment mode, or a default. Each Continue
 * handler checks its own inputs and the amount limit, then calls GetPaymentMehtod. On success that
 * stores the response in CashierModel.currentPaymentModel and hands control to CashierActivity,
 * going through PayU_s2s_Flow when the gateway type is payu_s2s. Alerts and the bonus code popup
 * share llSubPopUpHolder, and llPleaseWaitBanking with pcBanking serve as the busy indicator
 * around every request; the back and lobby buttons set isBackClicked, which redirectingUser reads
 * after the user confirms.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.PG;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace MonoPoker.Fragments.Cashier
{
	/// <summary>
	/// Support-library fragment shown by CashierActivity. Every view reference below is looked up
	/// once in BindInfo, and every payment value is read from the shared CashierModel rather than
	/// kept locally.
	/// </summary>
	public class PaymentMethodFragment : Android.Support.V4.App.Fragment
	{
		private Typeface typefaceAvanti;
		private Typeface typefacePaddington;
		private View vwCheckout;
		/// <summary>
		/// Each holder cancels this and sets it to null, and only when it is not already cancelled:
		/// the back button, the lobby button, the bonus popup close button and OnConnectionRetry.
		/// </summary>
		public CancellationTokenSource tokenSource;

		private ImageView imgBankingBack;
		private ImageView imgBankingLobby;

		private ImageView imgCreditCard;
		private ImageView imgNetBanking;
		private ImageView imgDebitCard;
		private ImageView imgOnlineWallet;
		private ImageView imgUPI;

		private TextView lbltxtPayableAmount;
		private TextView txtPayableAmount;
		private TextView txtCreditCard;
		private TextView txtDebitCard;
		private TextView txtNetBanking;
		private TextView txtOnlineWallet;
		private TextView txtUPI;
		private TextView txtUPIinfo;
		private LinearLayout llPleaseWaitBanking;
		private LinearLayout pnlCreditCard;
		private LinearLayout pnlDebitCard;
		private LinearLayout pnlNetBanking;
		private LinearLayout llSubPopUpHolder;
		private LinearLayout pnlOnlineWallet;
		private LinearLayout pnlUPI;
		private RelativeLayout rlCreditCard;
		private RelativeLayout rlDebitCard;
		private RelativeLayout rlNetBanking;
		private RelativeLayout rlOnlineWallet;
		private RelativeLayout rlUPI;
		private ProgressBar pcBanking;

		private TextView txtBankingHeader;
		private TextView btnCreditCardContinue;
		private TextView btnDebitCardContinue;
		private TextView btnNetBankingContinue;
		private TextView btnOnlineWalletContinue;
		private TextView btnUPIContinue;

		private Spinner spNetBanking;
		private Spinner spOnlineWallet;
		private ArrayAdapter netBankingAdapter;
		private ArrayAdapter onlineWalletAdapter;
		private EditText txtUPIAddress;
		private LinearLayout llBonusCodes;
		private TextView tvBonusCodes;
		/// <summary>
		/// Set to the section's mode string whenever a section expands, and sent with the bonus
		/// code request. Collapsing a section leaves the last expanded value in place.
		/// </summary>
		private string currentSelectedPaymentMode;
		/// <summary>
		/// Set to true by the back button and false by the lobby button; redirectingUser reads it
		/// after the user confirms cancelling, to pick where to go.
		/// </summary>
		private bool isBackClicked;

		/// <summary>
		/// The debit card fields below are found inside pnlDebitCard using the same resource ids as
		/// the credit card fields, so searching within each panel is the only thing that keeps the
		/// two sets apart.
		/// </summary>
		TextView erCreditCardNumber;
		TextView lblCreditCardExpiryDate;
		TextView erCreditCardExpiryDate;
		TextView lblCreditCardCVV;
		TextView erCreditCardCVV;
		TextView erCreditCardHolderName;
		EditText txtCreditCardNumber;
		EditText txtCreditCardMonth;
		EditText txtCreditCardYear;
		EditText txtCreditCardCVV;
		EditText txtCreditCardHolderName;
		TextView erDebitCardNumber;
		TextView lblDebitCardExpiryDate;
		TextView erDebitCardExpiryDate;
		TextView lblDebitCardCVV;
		TextView erDebitCardCVV;
		TextView erDebitCardHolderName;
		EditText txtDebitCardNumber;
		EditText txtDebitCardMonth;
		EditText txtDebitCardYear;
		EditText txtDebitCardCVV;
		EditText txtDebitCardHolderName;

		TableRow trOnlineWallet1;
		TableRow trOnlineWallet2;
		/// <summary>
		/// Wallets that have at least one icon URL, filled by BindOnlineWallet; position i in this
		/// list drives wallet tile i+1.
		/// </summary>
		List<WalletList> iconList;
		Context mContext;

		public PaymentMethodFragment()
		{

		}

		public static PaymentMethodFragment newInstance()
		{
			PaymentMethodFragment fragment = new PaymentMethodFragment();
			return fragment;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		/// <summary>
		/// The layout is inflated without a parent, so match-parent layout params are set by hand.
		/// BindInfo is posted through RunOnUiThread, and because this runs on the UI thread it
		/// binds before the view is returned.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			vwCheckout = Activity.LayoutInflater.Inflate(Resource.Layout.fragment_paymentmethods, null);
			vwCheckout.LayoutParameters = lp;
            LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, "OnCreateView", "Showing payment method screen", "CASHIER");
			BindInfo();
			return vwCheckout;
		}

		/// <summary>
		/// Loads both fonts again from the application assets after the activity is created;
		/// BindInfo has already run by this point, using the fonts loaded in OnAttach.
		/// </summary>
		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);

			typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
			typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
		}

		public override void OnResume()
		{
			base.OnResume();
		}

		/// <summary>
		/// Records PAYMENT_METHODS as the current cashier section in the shared model, then
		/// reapplies the immersive flags each time the fragment starts.
		/// </summary>
		public override void OnStart()
		{
			GlobalApp.Current.CashierModel.bankingCurrentSection = CashierActivity.BankingState.PAYMENT_METHODS;
			base.OnStart();
			ImmersiveMode();
		}

        /// <summary>
        /// OnAttach runs before OnCreateView, so both typefaces are normally set by the time
        /// BindInfo checks them for null.
        /// </summary>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            typefaceAvanti = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddington = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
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
		/// Finds every view, attaches handlers, applies fonts and fills the amount and bank
		/// spinner, then preselects a section. All of it runs inside a single try. If any step
		/// throws, the exception is logged and every step after it is skipped, so views further
		/// down may remain unbound or unwired.
		/// </summary>
		public void BindInfo()
		{
			Activity.RunOnUiThread(() =>
			{
				try
				{
					imgBankingBack = vwCheckout.FindViewById<ImageView>(Resource.Id.imgBankingBack);
					imgBankingLobby = vwCheckout.FindViewById<ImageView>(Resource.Id.imgBankingLobby);
					txtBankingHeader = vwCheckout.FindViewById<TextView>(Resource.Id.txtBankingHeader);
					llPleaseWaitBanking = vwCheckout.FindViewById<LinearLayout>(Resource.Id.llPleaseWaitBanking);
					pcBanking = vwCheckout.FindViewById<ProgressBar>(Resource.Id.pcBanking);
					llSubPopUpHolder = vwCheckout.FindViewById<LinearLayout>(Resource.Id.llSubPopUpHolder);

					lbltxtPayableAmount = vwCheckout.FindViewById<TextView>(Resource.Id.lbltxtPayableAmount);
					txtPayableAmount = vwCheckout.FindViewById<TextView>(Resource.Id.txtPayableAmount);

					rlCreditCard = vwCheckout.FindViewById<RelativeLayout>(Resource.Id.rlCreditCard);
					txtCreditCard = vwCheckout.FindViewById<TextView>(Resource.Id.txtCreditCard);
					imgCreditCard = vwCheckout.FindViewById<ImageView>(Resource.Id.imgCreditCard);
					pnlCreditCard = vwCheckout.FindViewById<LinearLayout>(Resource.Id.pnlCreditCard);
					btnCreditCardContinue = vwCheckout.FindViewById<TextView>(Resource.Id.btnCreditCardContinue);
					txtCreditCardNumber = pnlCreditCard.FindViewById<EditText>(Resource.Id.txtCreditCardNumber);
					txtCreditCardMonth = pnlCreditCard.FindViewById<EditText>(Resource.Id.txtCreditCardMonth);
					txtCreditCardYear = pnlCreditCard.FindViewById<EditText>(Resource.Id.txtCreditCardYear);
					txtCreditCardCVV = pnlCreditCard.FindViewById<EditText>(Resource.Id.txtCreditCardCVV);
					txtCreditCardHolderName = pnlCreditCard.FindViewById<EditText>(Resource.Id.txtCreditCardHolderName);
					erCreditCardNumber = pnlCreditCard.FindViewById<TextView>(Resource.Id.erCreditCardNumber);
					lblCreditCardExpiryDate = pnlCreditCard.FindViewById<TextView>(Resource.Id.lblCreditCardExpiryDate);
					erCreditCardExpiryDate = pnlCreditCard.FindViewById<TextView>(Resource.Id.erCreditCardExpiryDate);
					lblCreditCardCVV = pnlCreditCard.FindViewById<TextView>(Resource.Id.lblCreditCardCVV);
					erCreditCardCVV = pnlCreditCard.FindViewById<TextView>(Resource.Id.erCreditCardCVV);
					erCreditCardHolderName = pnlCreditCard.FindViewById<TextView>(Resource.Id.erCreditCardHolderName);
					// Each card number field gets its own CardNumberTextWatcher, bound to that
					// field and the activity.
					txtCreditCardNumber.AddTextChangedListener(new CardNumberTextWatcher(txtCreditCardNumber, Activity));
					// Error labels start Invisible rather than Gone, so they keep their space and
					// showing an error later does not push the fields around.
					erCreditCardHolderName.Visibility = ViewStates.Invisible;
					erCreditCardNumber.Visibility = ViewStates.Invisible;
					erCreditCardExpiryDate.Visibility = ViewStates.Invisible;
					erCreditCardCVV.Visibility = ViewStates.Invisible;

					rlDebitCard = vwCheckout.FindViewById<RelativeLayout>(Resource.Id.rlDebitCard);
					txtDebitCard = vwCheckout.FindViewById<TextView>(Resource.Id.txtDebitCard);
					imgDebitCard = vwCheckout.FindViewById<ImageView>(Resource.Id.imgDebitCard);
					pnlDebitCard = vwCheckout.FindViewById<LinearLayout>(Resource.Id.pnlDebitCard);
					btnDebitCardContinue = vwCheckout.FindViewById<TextView>(Resource.Id.btnDebitCardContinue);
					// Same ids as the credit card panel, but the lookup is scoped to pnlDebitCard.
					txtDebitCardNumber = pnlDebitCard.FindViewById<EditText>(Resource.Id.txtCreditCardNumber);
					txtDebitCardMonth = pnlDebitCard.FindViewById<EditText>(Resource.Id.txtCreditCardMonth);
					txtDebitCardYear = pnlDebitCard.FindViewById<EditText>(Resource.Id.txtCreditCardYear);
					txtDebitCardCVV = pnlDebitCard.FindViewById<EditText>(Resource.Id.txtCreditCardCVV);
					txtDebitCardHolderName = pnlDebitCard.FindViewById<EditText>(Resource.Id.txtCreditCardHolderName);
					erDebitCardNumber = pnlDebitCard.FindViewById<TextView>(Resource.Id.erCreditCardNumber);
					lblDebitCardExpiryDate = pnlDebitCard.FindViewById<TextView>(Resource.Id.lblCreditCardExpiryDate);
					erDebitCardExpiryDate = pnlDebitCard.FindViewById<TextView>(Resource.Id.erCreditCardExpiryDate);
					lblDebitCardCVV = pnlDebitCard.FindViewById<TextView>(Resource.Id.lblCreditCardCVV);
					erDebitCardCVV = pnlDebitCard.FindViewById<TextView>(Resource.Id.erCreditCardCVV);
					erDebitCardHolderName = pnlDebitCard.FindViewById<TextView>(Resource.Id.erCreditCardHolderName);
					txtDebitCardNumber.AddTextChangedListener(new CardNumberTextWatcher(txtDebitCardNumber, Activity));
					erDebitCardHolderName.Visibility = ViewStates.Invisible;
					erDebitCardNumber.Visibility = ViewStates.Invisible;
					erDebitCardExpiryDate.Visibility = ViewStates.Invisible;
					erDebitCardCVV.Visibility = ViewStates.Invisible;

					rlNetBanking = vwCheckout.FindViewById<RelativeLayout>(Resource.Id.rlNetBanking);
					txtNetBanking = vwCheckout.FindViewById<TextView>(Resource.Id.txtNetBanking);
					imgNetBanking = vwCheckout.FindViewById<ImageView>(Resource.Id.imgNetBanking);
					pnlNetBanking = vwCheckout.FindViewById<LinearLayout>(Resource.Id.pnlNetBanking);
					spNetBanking = vwCheckout.FindViewById<Spinner>(Resource.Id.spNetBanking);
					btnNetBankingContinue = vwCheckout.FindViewById<TextView>(Resource.Id.btnNetBankingContinue);

					rlOnlineWallet = vwCheckout.FindViewById<RelativeLayout>(Resource.Id.rlOnlineWallet);
					txtOnlineWallet = vwCheckout.FindViewById<TextView>(Resource.Id.txtOnlineWallet);
					imgOnlineWallet = vwCheckout.FindViewById<ImageView>(Resource.Id.imgOnlineWallet);
					pnlOnlineWallet = vwCheckout.FindViewById<LinearLayout>(Resource.Id.pnlOnlineWallet);
					spOnlineWallet = vwCheckout.FindViewById<Spinner>(Resource.Id.spOnlineWallet);
					btnOnlineWalletContinue = vwCheckout.FindViewById<TextView>(Resource.Id.btnOnlineWalletContinue);
					trOnlineWallet1 = vwCheckout.FindViewById<TableRow>(Resource.Id.trOnlineWallet1);
					trOnlineWallet2 = vwCheckout.FindViewById<TableRow>(Resource.Id.trOnlineWallet2);

					rlUPI = vwCheckout.FindViewById<RelativeLayout>(Resource.Id.rlUPI);
					txtUPI = vwCheckout.FindViewById<TextView>(Resource.Id.txtUPI);
					txtUPIinfo = vwCheckout.FindViewById<TextView>(Resource.Id.txtUPIinfo);
					imgUPI = vwCheckout.FindViewById<ImageView>(Resource.Id.imgUPI);
					pnlUPI = vwCheckout.FindViewById<LinearLayout>(Resource.Id.pnlUPI);
					txtUPIAddress = vwCheckout.FindViewById<EditText>(Resource.Id.txtUPIAddress);
					btnUPIContinue = vwCheckout.FindViewById<TextView>(Resource.Id.btnUPIContinue);

					imgBankingBack.Click += imgBankingBack_Click;
					imgBankingLobby.Click += imgBankingLobby_Click;

					// Every panel starts Gone. The section click handlers test for Gone to decide
					// whether to expand, so the first tap on a section opens it.
					pnlCreditCard.Visibility = ViewStates.Gone;
					btnCreditCardContinue.Click += btnCreditCardContinue_Click;
					rlCreditCard.Click += rlCreditCard_Click;

					pnlDebitCard.Visibility = ViewStates.Gone;
					btnDebitCardContinue.Click += btnDebitCardContinue_Click;
					rlDebitCard.Click += rlDebitCard_Click;

					pnlNetBanking.Visibility = ViewStates.Gone;
					spNetBanking.ItemSelected += spNetBanking_ItemSelected;
					btnNetBankingContinue.Click += btnNetBankingContinue_Click;
					rlNetBanking.Click += rlNetBanking_Click;

					pnlOnlineWallet.Visibility = ViewStates.Gone;
					// The wallet adapter is built before BindOnlineWallet runs, so the spinner
					// already has its items when BindOnlineWallet selects the first tile's wallet.
					// Adapter positions follow walletList order, because GetOnlineWalletList
					// copies the names in that order.
					onlineWalletAdapter = new ArrayAdapter(Activity, Resource.Layout.cashier_spinner_item, GetOnlineWalletList());
					onlineWalletAdapter.SetDropDownViewResource(Resource.Layout.cashier_spinner_dropdown_item);
					spOnlineWallet.Adapter = onlineWalletAdapter;
					spOnlineWallet.ItemSelected += spOnlineWallet_ItemSelected;
					btnOnlineWalletContinue.Click += btnOnlineWalletContinue_Click;
					rlOnlineWallet.Click += rlOnlineWallet_Click;

					llBonusCodes = vwCheckout.FindViewById<LinearLayout>(Resource.Id.llBonusCodes);
					tvBonusCodes = vwCheckout.FindViewById<TextView>(Resource.Id.tvBonusCodes);

					BindOnlineWallet();

					pnlUPI.Visibility = ViewStates.Gone;
					llBonusCodes.Visibility = ViewStates.Gone;
					btnUPIContinue.Click += btnUPIContinue_Click;
					rlUPI.Click += rlUPI_Click;
					llBonusCodes.Click += llBonusCodes_Click;

					txtBankingHeader.Text = "CHOOSE PAYMENT METHOD";

					// Fonts are applied only when both loaded; if either is missing, every view
					// keeps its layout default.
					if (typefaceAvanti != null && typefacePaddington != null)
					{
						txtBankingHeader.SetTypeface(typefacePaddington, TypefaceStyle.Bold);

						lbltxtPayableAmount.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtPayableAmount.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtCreditCard.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtDebitCard.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtNetBanking.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtOnlineWallet.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtUPI.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtUPIinfo.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);

						btnCreditCardContinue.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
						btnDebitCardContinue.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
						btnNetBankingContinue.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
						btnOnlineWalletContinue.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
						btnUPIContinue.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
						tvBonusCodes.SetTypeface(typefacePaddington, TypefaceStyle.Bold);

						txtCreditCardNumber.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtCreditCardMonth.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtCreditCardYear.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtCreditCardCVV.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtCreditCardHolderName.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						erCreditCardNumber.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						lblCreditCardExpiryDate.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						erCreditCardExpiryDate.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						lblCreditCardCVV.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						erCreditCardCVV.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						erCreditCardHolderName.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);

						txtDebitCardNumber.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtDebitCardMonth.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtDebitCardYear.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtDebitCardCVV.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						txtDebitCardHolderName.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						erDebitCardNumber.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						lblDebitCardExpiryDate.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						erDebitCardExpiryDate.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						lblDebitCardCVV.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						erDebitCardCVV.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
						erDebitCardHolderName.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
					}

					// Without purchase data, the amount, bonus row, bank spinner and section
					// preselection are all left untouched.
					if (GlobalApp.Current != null && GlobalApp.Current.CashierModel != null &&
						GlobalApp.Current.CashierModel.currentBuyChipModel != null &&
						GlobalApp.Current.CashierModel.currentBuyChipModel.data != null)
					{
						// The amount is rendered as bold HTML prefixed with the rupee sign, and
						// the spannable buffer keeps that formatting.
						txtPayableAmount.SetText(Html.FromHtml(string.Format("<b>₹ {0}</b>", GlobalApp.Current.CashierModel.currentBuyChipModel.data.amount)), TextView.BufferType.Spannable);

						// The bonus code row appears only when the purchase carries a non-empty
						// bonus code.
						if (!string.IsNullOrEmpty(GlobalApp.Current.CashierModel.currentBuyChipModel.data.bonusCode))
						{
							llBonusCodes.Visibility = ViewStates.Visible;
						}
						else
						{
							llBonusCodes.Visibility = ViewStates.Gone;
						}

						// The bank adapter is created here because GetNetBankingList reads
						// bankList from the purchase data. Its first entry is the "Select Bank"
						// prompt, followed by the bank names sorted by name.
						netBankingAdapter = new ArrayAdapter(Activity, Resource.Layout.cashier_spinner_item, GetNetBankingList());
						netBankingAdapter.SetDropDownViewResource(Resource.Layout.cashier_spinner_dropdown_item);
						spNetBanking.Adapter = netBankingAdapter;

						// A null buyChipsLimit gives a null method, which falls through to the
						// default choice below. A non-null limit with a null lastPaymentMode also
						// gives a null method.
						string lastPaymentMethod = GlobalApp.Current.CashierModel.currentBuyChipModel.data.buyChipsLimit?.lastPaymentMode?.Trim().ToLower();
						// Stays 0 when there is no buyChipsLimit; it is compared only in the net
						// banking branch below.
						int lastBankId = 0;
						if (GlobalApp.Current.CashierModel.currentBuyChipModel.data.buyChipsLimit != null)
						{
							lastBankId = GlobalApp.Current.CashierModel.currentBuyChipModel.data.buyChipsLimit.lastBankId;
						}
						string lastVpa = GlobalApp.Current.CashierModel.currentBuyChipModel.data.buyChipsLimit?.lastVpa;

						//CredoPay UPI is not enabled, hide UPI option
						if (GlobalApp.Current.CashierModel.currentBuyChipModel.data.upiStatus == 0)
						{
							rlUPI.Visibility = ViewStates.Gone;
							pnlUPI.Visibility = ViewStates.Gone;
						}

						txtUPIAddress.Visibility = GlobalApp.Current.CashierModel.currentBuyChipModel.data.upiStatus == 1 && GlobalApp.Current.CashierModel.currentBuyChipModel.data.upiIntent && CheckUPIAppInstalled() ? ViewStates.Gone : ViewStates.Visible;

						// The recorded mode picks the section to open. An unrecognised mode, or
						// "upi" while upiStatus is not 1, falls back to the same default as no
						// mode: UPI when it is enabled, otherwise credit card.
						if (!string.IsNullOrEmpty(lastPaymentMethod))
						{
							if (lastPaymentMethod.Equals("net_banking"))
							{
								// The section handlers ignore sender and args, so passing null for
								// both is enough to open a section from code.
								rlNetBanking_Click(null, null);

								// bank_id is a string and lastBankId an int, so the match is made
								// on the int's text. For example, lastBankId 12 matches a bank_id
								// of "12" but not "012".
								if (GlobalApp.Current.CashierModel.currentBuyChipModel.data.bankList != null &&
									GlobalApp.Current.CashierModel.currentBuyChipModel.data.bankList.Any(b => lastBankId.ToString().Equals(b.bank_id)))
								{
									var bankDetail = GlobalApp.Current.CashierModel.currentBuyChipModel.data.bankList.Where(b => lastBankId.ToString().Equals(b.bank_id)).FirstOrDefault();
									if (bankDetail != null)
									{
										// The index is taken in the name-sorted order that
										// GetNetBankingList uses, and the +1 skips the prompt at
										// position 0. For example, with sorted banks [A, B, C] and
										// the last bank B, idx is 1 and the spinner selects
										// position 2. Passing false selects without animation.
										var idx = GlobalApp.Current.CashierModel.currentBuyChipModel.data.bankList.OrderBy(b => b.bank_name).ToList().LastIndexOf(bankDetail);
										if (idx >= 0)
										{
											spNetBanking.SetSelection((idx + 1), false);
										}
									}
								}
							}
							else if (lastPaymentMethod.Equals("credit_card"))
							{
								rlCreditCard_Click(null, null);
							}
							else if (lastPaymentMethod.Equals("debit_card"))
							{
								rlDebitCard_Click(null, null);
							}
							else if (lastPaymentMethod.Equals("wallet"))
							{
								rlOnlineWallet_Click(null, null);
							}
							else if (lastPaymentMethod.Equals("upi") && GlobalApp.Current.CashierModel.currentBuyChipModel.data.upiStatus == 1)
							{
								rlUPI_Click(null, null);
								// Puts the last used VPA back into the address field after the UPI
								// section opens.
								txtUPIAddress.Text = lastVpa;
							}
							else
							{
								if (GlobalApp.Current.CashierModel.currentBuyChipModel.data.upiStatus == 1)
								{
									rlUPI_Click(null, null);
								}
								else
								{
									rlCreditCard_Click(null, null);
								}
							}
						}
						else
						{
							if (GlobalApp.Current.CashierModel.currentBuyChipModel.data.upiStatus == 1)
							{
								rlUPI_Click(null, null);
							}
							else
							{
								rlCreditCard_Click(null, null);
							}
						}
					}
					
					// Reapplies full-screen flags after the section expand above.
					ImmersiveMode();

				}
				catch (System.Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, ex, "BindInfo");
				}
			});
		}

		/// <summary>
		/// Fills at most four fixed wallet tiles, each made of a container, image, text and radio
		/// button whose ids are built by name (llonlineWallet1..4 and the others) and resolved with
		/// Resources.GetIdentifier. When two or fewer wallets have icons, the second row of tiles
		/// is hidden. The first tile is checked and its wallet selected in the spinner; tiles with
		/// no wallet are made Invisible.
		/// </summary>
		private void BindOnlineWallet()
		{
			try
			{
				iconList = GetWalletList().Where(a => !string.IsNullOrEmpty(a.iconMobile) || !string.IsNullOrEmpty(a.iconTab)).ToList();
				if(iconList.Count() <= 2)
				{
					trOnlineWallet2.Visibility = ViewStates.Gone;
				}
				// Only the first four entries of iconList get tiles. Any further wallets can be
				// reached only through the spinner.
				for (var i = 0; i < 4; i++)
				{
					string tagId = "llonlineWallet" + (i + 1).ToString();
					string imgTagId = "imgViewWallet" + (i + 1).ToString();
					string txtTagId = "txt_OnlineWallet" + (i + 1).ToString();
					string radioBtntagId = "radioBtnWallet" + (i + 1).ToString();
					// GetIdentifier returns 0 when no id has that name, so renaming a tile id in
					// the layout makes these lookups fail; the resulting exception is caught and
					// logged below.
					int resIdTag = Resources.GetIdentifier(tagId, "id", Activity.PackageName);
					LinearLayout llOnlineWallet = vwCheckout.FindViewById<LinearLayout>(resIdTag);
					if (i < iconList.Count)
					{
						if (iconList[i] != null)
						{
							int resIdImgTag = Resources.GetIdentifier(imgTagId, "id", Activity.PackageName);
							int resIdTxtTag = Resources.GetIdentifier(txtTagId, "id", Activity.PackageName);
							int resIdRadioTxtTag = Resources.GetIdentifier(radioBtntagId, "id", Activity.PackageName);

							ImageView img_OnlineWallet = vwCheckout.FindViewById<ImageView>(resIdImgTag);
							TextView txt_OnlineWallet = vwCheckout.FindViewById<TextView>(resIdTxtTag);
							RadioButton radioBtn_OnlineWallet = vwCheckout.FindViewById<RadioButton>(resIdRadioTxtTag);
							// Preselects the first tile. The spinner moves to that wallet's
							// position in the full walletList, which in turn fires
							// spOnlineWallet_ItemSelected, and its radio button is checked.
							if(i == 0)
							{
								int? index = this.GetIndexOfOnlineWallet(iconList[i].name);
								spOnlineWallet.SetSelection(index.Value);
								radioBtn_OnlineWallet.Checked = true;
							}
							// Tags have the form "n#name", where n is the 1-based tile number, for
							// example "2#name"; SelectRadioButton splits the tag on '#' to get
							// both parts back.
							img_OnlineWallet.Tag = (i + 1).ToString() + "#" + iconList[i].name;
							img_OnlineWallet.Click += Img_OnlineWallet_Click;

							txt_OnlineWallet.Tag = (i + 1).ToString() + "#" + iconList[i].name;
							txt_OnlineWallet.Click += Txt_OnlineWallet_Click;

							radioBtn_OnlineWallet.Tag = (i + 1).ToString() + "#" + iconList[i].name;
							radioBtn_OnlineWallet.Click += Radio_OnlineWallet_Click;

							string imgPath = string.Empty;
							string walletName = iconList[i].name;

							// For these two application keys the iconTab URL is used; for any
							// other key it is iconMobile.
							if (GlobalApp.Current.ApplicationKey == "miravo-freeroll-tab" || GlobalApp.Current.ApplicationKey == "miravo-cash-tab")
							{
								imgPath = iconList[i].iconTab;
							}
							else
							{
								imgPath = iconList[i].iconMobile;
							}

							if (!string.IsNullOrEmpty(imgPath))
							{
								// Memory and network caches are both bypassed, so the icon is
								// downloaded each time the tiles are bound. On success the tile
								// and image are shown. On error the image is hidden and the wallet
								// name is shown as text instead.
								Picasso.Get().Load(imgPath).MemoryPolicy(MemoryPolicy.NoCache)
										.NetworkPolicy(NetworkPolicy.NoCache).Into(img_OnlineWallet, () =>
										{
											llOnlineWallet.Visibility = ViewStates.Visible;
											img_OnlineWallet.Visibility = ViewStates.Visible;
										}, (Java.Lang.Exception Exc) =>
										{
											img_OnlineWallet.Visibility = ViewStates.Gone;
											if (typefaceAvanti != null)
											{
												txt_OnlineWallet.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
											}
											txt_OnlineWallet.Text = walletName;
											txt_OnlineWallet.Visibility = ViewStates.Visible;
										});
							}
							else
							{
								// A wallet kept in iconList can still lack the URL for this key,
								// for example iconTab set but iconMobile empty; in that case the
								// name is shown as text instead of an image.
								img_OnlineWallet.Visibility = ViewStates.Gone;
								if (typefaceAvanti != null)
								{
									txt_OnlineWallet.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
								}
								txt_OnlineWallet.Text = walletName;
								txt_OnlineWallet.Visibility = ViewStates.Visible;
							}
						}
						else
						{
							// Invisible keeps the empty tile's space, so the remaining tiles stay
							// in their grid positions.
							llOnlineWallet.Visibility = ViewStates.Invisible;
						}
					}
					else
					{
						llOnlineWallet.Visibility = ViewStates.Invisible;
					}
				}
			}
			catch (System.Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.ONLINEWALLET, ex, "BindOnlineWallet");
			}
		}

		/// <summary>
		/// The image, text and radio handlers all pass the same "n#name" tag to SelectRadioButton,
		/// so a tap anywhere on a tile has the same effect.
		/// </summary>
		private void Img_OnlineWallet_Click(object sender, System.EventArgs e)
		{
			string bank_walletname = ((sender as ImageView).Tag).ToString();
			this.SelectRadioButton(bank_walletname);
		}

		private void Radio_OnlineWallet_Click(object sender, System.EventArgs e)
		{
			string bank_walletname = ((sender as RadioButton).Tag).ToString();
			this.SelectRadioButton(bank_walletname);
		}

        /// <summary>
        /// Moves the spinner to the tagged wallet's index in walletList, then checks the radio
        /// whose 1-based number matches the tag and unchecks the other three. A tag without '#'
        /// throws on arr[1]; the exception is logged and nothing changes.
        /// </summary>
        public void SelectRadioButton(string tag)
        {
			try
			{
				string[] arr = tag.Split('#');
				string radioBtnId = arr[0];
				string bankWalletName = arr[1];
				int? selIndex = this.GetIndexOfOnlineWallet(bankWalletName);
				if (selIndex.HasValue)
				{
					spOnlineWallet.SetSelection(selIndex.Value);
				}
				// j runs 1 to 4, matching the tile numbers carried in the tags and in the
				// radioBtnWallet ids.
				for (var j = 1; j <= 4; j++)
				{
					string tagId2 = "radioBtnWallet" + j.ToString();
					int resIdTag2 = Resources.GetIdentifier(tagId2, "id", Activity.PackageName);
					RadioButton radio1 = vwCheckout.FindViewById<RadioButton>(resIdTag2);
					if (Convert.ToInt32(radioBtnId) == j)
						radio1.Checked = true;
					else
						radio1.Checked = false;
				}
			}
			catch (System.Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "SelectRadioButton");
			}
		}

		private void Txt_OnlineWallet_Click(object sender, System.EventArgs e)
		{
			string tag = ((sender as TextView).Tag).ToString();
			this.SelectRadioButton(tag);
		}

		/// <summary>
		/// CollapsePanel first closes every other section but leaves this one alone, so the Gone
		/// check reads this panel's own state and the tap toggles it. Only expanding updates
		/// currentSelectedPaymentMode.
		/// </summary>
		private void rlCreditCard_Click(object sender, EventArgs e)
		{
			this.ImmersiveMode();
			this.CloseKeyboard();
			this.CollapsePanel("cc");

			if (pnlCreditCard.Visibility == ViewStates.Gone)
			{
				imgCreditCard.SetImageResource(Resource.Drawable.cashier_down_arrow_thick);
				MonoPoker.Utilities.ViewAnimationUtils viewAnimationUtils = new MonoPoker.Utilities.ViewAnimationUtils();
				viewAnimationUtils.expand(pnlCreditCard);

				currentSelectedPaymentMode = "credit_card";
			}
			else
			{
				imgCreditCard.SetImageResource(Resource.Drawable.cashier_right_arrow_thick);
				MonoPoker.Utilities.ViewAnimationUtils viewAnimationUtils = new MonoPoker.Utilities.ViewAnimationUtils();
				viewAnimationUtils.collapse(pnlCreditCard);
			}
		}

		/// <summary>
		/// Hides all old errors, then runs every check before returning, so several error labels
		/// can show at once. After that, the detected card type must be in GetCreditCardList and
		/// the amount must not exceed creditCardLimit; only then is the payment request sent.
		/// </summary>
		private void btnCreditCardContinue_Click(object sender, EventArgs e)
		{
			this.CloseKeyboard();

			erCreditCardHolderName.Visibility = ViewStates.Invisible;
			erCreditCardNumber.Visibility = ViewStates.Invisible;
			erCreditCardExpiryDate.Visibility = ViewStates.Invisible;
			erCreditCardCVV.Visibility = ViewStates.Invisible;

			bool isValid = true;

			string ccNum = string.Empty;
			string ccHolderName = string.Empty;
			string ccCVV = string.Empty;
			string ccMonth = string.Empty;
			string ccYear = string.Empty;

			if (string.IsNullOrEmpty(txtCreditCardNumber.Text.Trim()))
			{
				isValid = false;
				erCreditCardNumber.Text = "Please enter credit card number.";
				erCreditCardNumber.Visibility = ViewStates.Visible;
			}

			ccNum = txtCreditCardNumber.Text.Trim();

			// The card type is detected from the normalised number, and that type decides both
			// which checks apply and whether the card is allowed.
			var vactCardType = CreditCardUtil.findCardType(CreditCardUtil.NormalizeCardNumber(ccNum));
			var cardType = vactCardType.Type;

			// For maestro the CVV and expiry may be left empty; the holder name and number checks
			// still apply.
			if (cardType != CardType.maestro)
			{
				if (string.IsNullOrEmpty(txtCreditCardCVV.Text.Trim()))
				{
					isValid = false;
					erCreditCardCVV.Text = "Invalid CVV.";
					erCreditCardCVV.Visibility = ViewStates.Visible;
				}

				if (string.IsNullOrEmpty(txtCreditCardMonth.Text.Trim()) || string.IsNullOrEmpty(txtCreditCardYear.Text.Trim()))
				{
					isValid = false;
					erCreditCardExpiryDate.Text = "Please enter credit expiry date.";
					erCreditCardExpiryDate.Visibility = ViewStates.Visible;
				}
			}
			if (string.IsNullOrEmpty(txtCreditCardHolderName.Text.Trim()))
			{
				isValid = false;
				erCreditCardHolderName.Text = "Please enter credit card holder name.";
				erCreditCardHolderName.Visibility = ViewStates.Visible;
			}
			ccHolderName = txtCreditCardHolderName.Text.Trim();
			ccCVV = txtCreditCardCVV.Text.Trim();
			ccMonth = txtCreditCardMonth.Text.Trim();
			ccYear = txtCreditCardYear.Text.Trim();
			// The year is formatted only when something was entered. Month and year are then
			// joined with '/' before being parsed into the value checked below.
			if (!string.IsNullOrEmpty(ccYear))
			{
				ccYear = CreditCardUtil.formatExpiryDate(ccYear);
			}
			var expiryDate = CreditCardUtil.cardExpiryVal(ccMonth + "/" + ccYear);

			var ccLen = (CreditCardUtil.NormalizeCardNumber(ccNum)).Length;
			// An unknown type, or fewer than 12 digits after normalisation, marks the number as
			// invalid. This overwrites the "please enter" message when the field was empty.
			if (cardType == CardType.Unknown || ccLen < 12)
			{
				isValid = false;
				erCreditCardNumber.Text = "Please enter valid credit card number.";
				erCreditCardNumber.Visibility = ViewStates.Visible;
			}
			// Expiry is validated when either part is filled in, maestro included; a half-filled
			// date therefore fails here.
			if (!string.IsNullOrEmpty(txtCreditCardMonth.Text.Trim()) || !string.IsNullOrEmpty(txtCreditCardYear.Text.Trim()))
			{
				if (!CreditCardUtil.validateCardExpiry(expiryDate))
				{
					isValid = false;
					erCreditCardExpiryDate.Text = "Please enter valid expiry date.";
					erCreditCardExpiryDate.Visibility = ViewStates.Visible;
				}
			}

			//Validate CVV digits as per card type i.e. 3 or 4
			if (cardType != CardType.Unknown && !CreditCardUtil.validateCardCVC(ccCVV, cardType))
			{
				if (!string.IsNullOrEmpty(txtCreditCardCVV.Text.Trim()))
				{
					isValid = false;
					erCreditCardCVV.Text = "Invalid CVV.";
					erCreditCardCVV.Visibility = ViewStates.Visible;
				}
			}
			
			if (!isValid)
			{
				return;
			}

			// The lowercased CardType name is compared with the lowercased allowed names. A type
			// that passes the field checks but is not in the list, such as maestro, gets this
			// alert instead.
			var cardList = GetCreditCardList();
			if (!cardList.Any(c => c.ToLower().Equals(cardType.ToString().ToLower())))
			{
				this.ShowAlertBox("", "Please enter allowed credit card only.", "ok");
				return;
			}

			var amount = GlobalApp.Current.CashierModel.currentBuyChipModel.data.amount;
			var limit = GlobalApp.Current.CashierModel.currentBuyChipModel.data.buyChipsLimit.creditCardLimit;
			// The amount may equal the limit. For example, amount 5000 with limit 5000 proceeds,
			// while 5001 shows the alert.
			if (amount > limit)
			{
				this.ShowAlertBox("", "Amount should be less than or equal to " + limit + ".", "ok");
				return;
			}			

			// The card type's enum name is passed along and upper-cased inside GetPaymentMehtod.
			GetPaymentMehtod(GlobalApp.Current.CashierModel.currentBuyChipModel.data.txnId, "credit_card", cardType.ToString());
		}

		private void rlDebitCard_Click(object sender, EventArgs e)
		{
			this.ImmersiveMode();
			this.CloseKeyboard();
			this.CollapsePanel("dc");

			if (pnlDebitCard.Visibility == ViewStates.Gone)
			{
				imgDebitCard.SetImageResource(Resource.Drawable.cashier_down_arrow_thick);
				MonoPoker.Utilities.ViewAnimationUtils viewAnimationUtils = new MonoPoker.Utilities.ViewAnimationUtils();
				viewAnimationUtils.expand(pnlDebitCard);

				currentSelectedPaymentMode = "debit_card";
			}
			else
			{
				imgDebitCard.SetImageResource(Resource.Drawable.cashier_right_arrow_thick);
				MonoPoker.Utilities.ViewAnimationUtils viewAnimationUtils = new MonoPoker.Utilities.ViewAnimationUtils();
				viewAnimationUtils.collapse(pnlDebitCard);
			}
		}

		/// <summary>
		/// Works the same way as the credit card handler, but reads the debit panel's fields,
		/// checks against GetDebitCardList (which also allows maestro and rupay) and uses
		/// debitCardLimit.
		/// </summary>
		private void btnDebitCardContinue_Click(object sender, EventArgs e)
		{
			this.CloseKeyboard();

			erDebitCardHolderName.Visibility = ViewStates.Invisible;
			erDebitCardNumber.Visibility = ViewStates.Invisible;
			erDebitCardExpiryDate.Visibility = ViewStates.Invisible;
			erDebitCardCVV.Visibility = ViewStates.Invisible;

			bool isValid = true;

			string ccNum = string.Empty;
			string ccHolderName = string.Empty;
			string ccCVV = string.Empty;
			string ccMonth = string.Empty;
			string ccYear = string.Empty;

			if (string.IsNullOrEmpty(txtDebitCardNumber.Text.Trim()))
			{
				isValid = false;
				erDebitCardNumber.Text = "Please enter debit card number.";
				erDebitCardNumber.Visibility = ViewStates.Visible;
			}

			ccNum = txtDebitCardNumber.Text.Trim();
			ccHolderName = txtDebitCardHolderName.Text.Trim();

			var vactCardType = CreditCardUtil.findCardType(CreditCardUtil.NormalizeCardNumber(ccNum));

			var cardType = vactCardType.Type;

			if (cardType != CardType.maestro)
			{
				if (string.IsNullOrEmpty(txtDebitCardCVV.Text.Trim()))
				{
					isValid = false;
					erDebitCardCVV.Text = "Invalid CVV.";
					erDebitCardCVV.Visibility = ViewStates.Visible;
				}

				if (string.IsNullOrEmpty(txtDebitCardMonth.Text.Trim()) || string.IsNullOrEmpty(txtDebitCardYear.Text.Trim()))
				{
					isValid = false;
					erDebitCardExpiryDate.Text = "Please enter expiry date.";
					erDebitCardExpiryDate.Visibility = ViewStates.Visible;
				}
			}

			if (string.IsNullOrEmpty(txtDebitCardHolderName.Text.Trim()))
			{
				isValid = false;
				erDebitCardHolderName.Text = "Please enter debit card holder name.";
				erDebitCardHolderName.Visibility = ViewStates.Visible;
			}

			ccCVV = txtDebitCardCVV.Text.Trim();
			ccMonth = txtDebitCardMonth.Text.Trim();
			ccYear = txtDebitCardYear.Text.Trim();

			if (!string.IsNullOrEmpty(ccYear))
			{
				ccYear = CreditCardUtil.formatExpiryDate(ccYear);
			}
			var expiryDate = CreditCardUtil.cardExpiryVal(ccMonth + "/" + ccYear);

			var ccLen = (CreditCardUtil.NormalizeCardNumber(ccNum)).Length;
			if (cardType == CardType.Unknown || ccLen < 12)
			{
				isValid = false;
				erDebitCardNumber.Text = "Please enter valid debit card number.";
				erDebitCardNumber.Visibility = ViewStates.Visible;
			}

			if (!string.IsNullOrEmpty(txtDebitCardMonth.Text.Trim()) || !string.IsNullOrEmpty(txtDebitCardYear.Text.Trim()))
			{
				if (!CreditCardUtil.validateCardExpiry(expiryDate))
				{
					isValid = false;
					erDebitCardExpiryDate.Text = "Please enter valid expiry date.";
					erDebitCardExpiryDate.Visibility = ViewStates.Visible;
				}
			}

			//Validate CVV digits as per card type i.e. 3 or 4
			if (cardType != CardType.Unknown && !CreditCardUtil.validateCardCVC(ccCVV, cardType))
			{
				if (!string.IsNullOrEmpty(txtDebitCardCVV.Text.Trim()))
				{
					isValid = false;
					erDebitCardCVV.Text = "Invalid CVV.";
					erDebitCardCVV.Visibility = ViewStates.Visible;
				}
			}

			if (!isValid)
			{
				return;
			}

			var cardList = GetDebitCardList();
			if (!cardList.Any(c => c.ToLower().Equals(cardType.ToString().ToLower())))
			{
				this.ShowAlertBox("", "Please enter allowed debit card only.", "ok");
				return;
			}

			var amount = GlobalApp.Current.CashierModel.currentBuyChipModel.data.amount;
			var limit = GlobalApp.Current.CashierModel.currentBuyChipModel.data.buyChipsLimit.debitCardLimit;
			if (amount > limit)
			{
				this.ShowAlertBox("", "Amount should be less than or equal to " + limit + ".", "ok");
				return;
			}

			GetPaymentMehtod(GlobalApp.Current.CashierModel.currentBuyChipModel.data.txnId, "debit_card", cardType.ToString());
		}

		/// <summary>
		/// Same toggle as the other sections. Expanding sets the mode to "net_banking", which is
		/// also the mode string GetPaymentMehtod receives from btnNetBankingContinue.
		/// </summary>
		private void rlNetBanking_Click(object sender, EventArgs e)
		{
			this.ImmersiveMode();
			this.CloseKeyboard();
			this.CollapsePanel("net");

			if (pnlNetBanking.Visibility == ViewStates.Gone)
			{
				imgNetBanking.SetImageResource(Resource.Drawable.cashier_down_arrow_thick);
				MonoPoker.Utilities.ViewAnimationUtils viewAnimationUtils = new MonoPoker.Utilities.ViewAnimationUtils();
				viewAnimationUtils.expand(pnlNetBanking);

				currentSelectedPaymentMode = "net_banking";
			}
			else
			{
				imgNetBanking.SetImageResource(Resource.Drawable.cashier_right_arrow_thick);
				MonoPoker.Utilities.ViewAnimationUtils viewAnimationUtils = new MonoPoker.Utilities.ViewAnimationUtils();
				viewAnimationUtils.collapse(pnlNetBanking);
			}
		}

		/// <summary>
		/// Position 0 is the "Select Bank" prompt, so a bank must be chosen first. The chosen name
		/// is read from a freshly built GetNetBankingList at the spinner position and matched
		/// case-insensitively against bankList to find its bank_id. If nothing matches,
		/// bankIdSelected stays empty and is sent that way.
		/// </summary>
		private void btnNetBankingContinue_Click(object sender, EventArgs e)
		{
			string bankIdSelected = string.Empty;
			string bankNameSelected = string.Empty;

			if (spNetBanking.SelectedItemPosition == 0)
			{
				this.ShowAlertBox("", "Please select one bank.", "ok");
				return;
			}

			if (GlobalApp.Current.CashierModel.currentBuyChipModel != null)
			{
				bankNameSelected = GetNetBankingList()[spNetBanking.SelectedItemPosition].ToLower();

				if (GlobalApp.Current.CashierModel.currentBuyChipModel.data.bankList != null &&
					GlobalApp.Current.CashierModel.currentBuyChipModel.data.bankList.Any(c => c.bank_name.ToLower().Equals(bankNameSelected.Trim().ToLower())))
				{
					bankIdSelected = GlobalApp.Current.CashierModel.currentBuyChipModel.data.bankList.Where(c => c.bank_name.ToLower().Equals(bankNameSelected.Trim().ToLower())).FirstOrDefault().bank_id;
				}

				var amount = GlobalApp.Current.CashierModel.currentBuyChipModel.data.amount;
				// Net banking uses its own limit from buyChipsLimit; an amount equal to the limit
				// is allowed.
				var limit = GlobalApp.Current.CashierModel.currentBuyChipModel.data.buyChipsLimit.netBanking;
				if (amount > limit)
				{
					this.ShowAlertBox("", "Amount should be less than or equal to " + limit + ".", "ok");
					return;
				}
				GetPaymentMehtod(GlobalApp.Current.CashierModel.currentBuyChipModel.data.txnId, "net_banking", "", bankIdSelected);
			}
		}

		/// <summary>
		/// Selecting a bank only reapplies the immersive flags.
		/// </summary>
		private void spNetBanking_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
		{
			this.ImmersiveMode();
		}

		/// <summary>
		/// Same toggle pattern; expanding records "wallet" as the current mode.
		/// </summary>
		private void rlOnlineWallet_Click(object sender, EventArgs e)
		{
			this.ImmersiveMode();
			this.CloseKeyboard();
			this.CollapsePanel("wallet");

			if (pnlOnlineWallet.Visibility == ViewStates.Gone)
			{
				imgOnlineWallet.SetImageResource(Resource.Drawable.cashier_down_arrow_thick);
				MonoPoker.Utilities.ViewAnimationUtils viewAnimationUtils = new MonoPoker.Utilities.ViewAnimationUtils();
				viewAnimationUtils.expand(pnlOnlineWallet);
				currentSelectedPaymentMode = "wallet";
			}
			else
			{
				imgOnlineWallet.SetImageResource(Resource.Drawable.cashier_right_arrow_thick);
				MonoPoker.Utilities.ViewAnimationUtils viewAnimationUtils = new MonoPoker.Utilities.ViewAnimationUtils();
				viewAnimationUtils.collapse(pnlOnlineWallet);
			}
		}

		/// <summary>
		/// The spinner position indexes GetWalletList directly, because the spinner's adapter was
		/// built from the same walletList in the same order. The limit comes from the selected
		/// wallet itself rather than from buyChipsLimit.
		/// </summary>
		private void btnOnlineWalletContinue_Click(object sender, EventArgs e)
		{
			if (GlobalApp.Current.CashierModel.currentBuyChipModel != null)
			{
				var selectedWallet = GetWalletList()[spOnlineWallet.SelectedItemPosition];

				var amount = GlobalApp.Current.CashierModel.currentBuyChipModel.data.amount;
				var limit = selectedWallet.limit;
				if (amount > limit)
				{
					this.ShowAlertBox("", "Amount should be less than or equal to " + limit + ".", "ok");
					return;
				}
				GetPaymentMehtod(GlobalApp.Current.CashierModel.currentBuyChipModel.data.txnId, "wallet", "", "", selectedWallet.name);
			}
		}

		/// <summary>
		/// Keeps the tile radios in step with the spinner, whether the user picked a wallet there
		/// or SelectRadioButton or BindOnlineWallet set it. Names are compared case-insensitively.
		/// A wallet with no tile (beyond four, or without icons) leaves all four radios unchecked.
		/// </summary>
		private void spOnlineWallet_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
		{
			this.ImmersiveMode();

			string selectedWalletName = GetOnlineWalletList()[spOnlineWallet.SelectedItemPosition].ToLower();
			for (var i = 0; i < 4; i++)
			{
				// Guards against this firing before BindOnlineWallet has filled iconList, and
				// against slots with no wallet.
				if (iconList != null && i < iconList.Count && iconList[i] != null)
				{
					string radioBtnTagId = "radioBtnWallet" + (i + 1).ToString();
					int resIdRadioTag = Resources.GetIdentifier(radioBtnTagId, "id", Activity.PackageName);
					RadioButton radioBtn_OnlineWallet = vwCheckout.FindViewById<RadioButton>(resIdRadioTag);
					if (iconList[i].name.ToLower() == selectedWalletName.ToLower())
						radioBtn_OnlineWallet.Checked = true;
					else
						radioBtn_OnlineWallet.Checked = false;
				}
			}
		}

		/// <summary>
		/// Clears the popup holder, shows the busy indicator, and asks the controller for the
		/// benefits of the purchase's bonus code with the amount and the currently selected mode. A
		/// 200 reply with benefits opens the popup; a 200 reply with no benefits just hides the
		/// busy indicator; any other reply shows its message or a retry prompt.
		/// </summary>
		private void llBonusCodes_Click(object sender, EventArgs e)
		{
			if (llSubPopUpHolder != null)
			{
				llSubPopUpHolder.RemoveAllViews();
			}
			this.CloseKeyboard();

			llPleaseWaitBanking.Visibility = ViewStates.Visible;
			pcBanking.Visibility = ViewStates.Visible;

			BankingController.Current.GetBonusCodeRequest(BankingController.Current.FormatBonusCodeRequest(GlobalApp.Current.CashierModel.currentBuyChipModel.data.amount, GlobalApp.Current.CashierModel.currentBuyChipModel.data.bonusCode, currentSelectedPaymentMode), (Priridor.entities.PaymentBonusCodeEntity response) =>
			{
				try
				{
					llPleaseWaitBanking.Visibility = ViewStates.Gone;
					pcBanking.Visibility = ViewStates.Gone;
					if (response.code == 200 && response.data != null)
					{
						if (response.data.bonusBenifits != null && response.data.bonusBenifits.Count > 0)
						{
							ShowBonusCodeBenefits(response.data.bonusBenifits);
						}

					}
					else
					{
						this.ShowAlertBox("", !string.IsNullOrEmpty(response.message) ? response.message : "Please try again .", "ok");
					}
				}
				catch (System.Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, ex, "GetBonusCodeRequest");
				}

			},
				(Priridor.entities.PaymentBonusCodeEntity response, string msg) =>
				{
					try
					{
						llPleaseWaitBanking.Visibility = ViewStates.Gone;
						pcBanking.Visibility = ViewStates.Gone;

						if (response != null)
						{
							this.ShowAlertBox("", !string.IsNullOrEmpty(response.message) ? response.message : "Please try again .", "ok");
						}
						else
						{
							if (!string.IsNullOrEmpty(msg) && msg.Equals("401"))
							{
								this.ShowAlertBox("", "Some error occured. Please login again.", "ok");
							}
							else
							{
								this.ShowAlertBox("", !string.IsNullOrEmpty(msg) ? msg : "Please try again .", "ok");
							}
						}
					}
					catch (System.Exception ex)
					{
						LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, ex, "GetBonusCodeRequest");
					}
				});
		}

		/// <summary>
		/// Builds a 1-based numbered HTML list. For example, benefits with msg "a" and "b" give "1.
		/// a &lt;br/&gt;2. b &lt;br/&gt;". The list is shown in a popup in llSubPopUpHolder whose
		/// close button also cancels tokenSource.
		/// </summary>
		private void ShowBonusCodeBenefits(List<MonoPoker.Priridor.entities.BonusBenifit> bonusBenifits)
		{
			string bonusBenifitString = string.Empty;

			for (var i = 1; i <= bonusBenifits.Count; i++)
				bonusBenifitString += i.ToString() + ". " + bonusBenifits[i - 1].msg + " <br/>";

			LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			View holder_fetLobbyBonusCodeBenifits = Activity.LayoutInflater.Inflate(Resource.Layout.fet_lobby_bonus_codes_benefits, null);

			TextView bonusCodeBenifits = holder_fetLobbyBonusCodeBenifits.FindViewById<TextView>(Resource.Id.txtBonusCodeBenifits);
			ProgressBar progressWaitAcceptFriendTournamentInvite = holder_fetLobbyBonusCodeBenifits.FindViewById<ProgressBar>(Resource.Id.progressWaitAcceptFriendTournamentInvite);
			TextView btnClose = holder_fetLobbyBonusCodeBenifits.FindViewById<TextView>(Resource.Id.btnClose);

			bonusCodeBenifits.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
			btnClose.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);

			btnClose.Click += (object sender, EventArgs e) =>
			{
				if (tokenSource != null && tokenSource.IsCancellationRequested == false)
				{
					tokenSource.Cancel();
					tokenSource = null;
				}
				if (llSubPopUpHolder != null)
				{
					this.llSubPopUpHolder.RemoveAllViews();
					this.llSubPopUpHolder.Visibility = ViewStates.Gone;
				}
			};

			progressWaitAcceptFriendTournamentInvite.Visibility = ViewStates.Gone;

			holder_fetLobbyBonusCodeBenifits.LayoutParameters = lp;

			llSubPopUpHolder.AddView(holder_fetLobbyBonusCodeBenifits);
			llSubPopUpHolder.Visibility = ViewStates.Visible;

			// The text is set after the view is added to the holder; FromHtml turns each <br/>
			// into a line break.
			bonusCodeBenifits.SetText(Android.Text.Html.FromHtml(bonusBenifitString), TextView.BufferType.Spannable);
		}

		/// <summary>
		/// Called from outside the fragment. It cancels any pending token and hides the busy
		/// indicator; the null checks cover calls that arrive before BindInfo has found those
		/// views.
		/// </summary>
		public void OnConnectionRetry()
		{
			Activity.RunOnUiThread(() =>
			{
				try
				{
					if (tokenSource != null && tokenSource.IsCancellationRequested == false)
					{
						tokenSource.Cancel();
						tokenSource = null;
					}
					if (llPleaseWaitBanking != null && pcBanking != null)
					{
						llPleaseWaitBanking.Visibility = ViewStates.Gone;
						pcBanking.Visibility = ViewStates.Gone;
					}
				}
				catch (System.Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, ex, "OnConnectionRetry in PaymentMethodFragment");
				}
			});
		}

		/// <summary>
		/// The alert type picks the layout and the button wiring. "ok" only closes the popup.
		/// "confirm" shows Yes/No, and Yes goes on to redirectingUser. "transFailed" closes and
		/// also sends the cashier back to the buy chips step. RemoveAllViews first means a new
		/// alert replaces whatever popup is showing.
		/// </summary>
		private void ShowAlertBox(string title, string message, string alertType)
		{
			Activity.RunOnUiThread(() =>
			{
				this.CloseKeyboard();

				// Overall linear layout is Match-Parent in Width and Height
				LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

				View alertView = null;

				switch (alertType)
				{
					case "ok":
						alertView = Activity.LayoutInflater.Inflate(Resource.Layout.stxapp_alert_ok, null);

						TextView txtAlertButtonOK = alertView.FindViewById<TextView>(Resource.Id.txtAlertButtonOK);
						txtAlertButtonOK.Click += imgAlertButtonOK_Click;
						txtAlertButtonOK.SetTypeface(typefacePaddington, TypefaceStyle.Bold);

						break;

					case "confirm":
						alertView = Activity.LayoutInflater.Inflate(Resource.Layout.stxapp_alert_confirm, null);
						TextView txtAlertButtonYes = alertView.FindViewById<TextView>(Resource.Id.txtAlertButtonYes);
						txtAlertButtonYes.Click += imgAlertButtonYes_Click;
						txtAlertButtonYes.Text = "Yes";

						TextView txtAlertButtonNo = alertView.FindViewById<TextView>(Resource.Id.txtAlertButtonNo);
						txtAlertButtonNo.Click += imgAlertButtonOK_Click;
						txtAlertButtonNo.Text = "No";

						txtAlertButtonYes.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
						txtAlertButtonNo.SetTypeface(typefacePaddington, TypefaceStyle.Bold);
						break;

					case "transFailed":
						alertView = Activity.LayoutInflater.Inflate(Resource.Layout.stxapp_alert_ok, null);
						TextView imgTransFailedOK = alertView.FindViewById<TextView>(Resource.Id.txtAlertButtonOK);
						imgTransFailedOK.Click += imgTransFailedOK_Click;
						imgTransFailedOK.SetTypeface(typefacePaddington, TypefaceStyle.Bold);

						break;

					default:
						break;
				}
				alertView.LayoutParameters = lp;

				TextView txtAlertMessage = alertView.FindViewById<TextView>(Resource.Id.txtAlertMessage);
				txtAlertMessage.Text = message;

				// Setting the font face
				txtAlertMessage.SetTypeface(typefaceAvanti, TypefaceStyle.Bold);


				// Adding the Overall UI to LL SubPopUpHolder
				llSubPopUpHolder.RemoveAllViews();
				llSubPopUpHolder.AddView(alertView);
				llSubPopUpHolder.Visibility = ViewStates.Visible;
			});
		}

		/// <summary>
		/// After a failed payment request, OK takes the cashier back to BUY_CHIPS.
		/// </summary>
		private void imgTransFailedOK_Click(object sender, System.EventArgs e)
		{
			if (llSubPopUpHolder != null)
			{
				this.llSubPopUpHolder.RemoveAllViews();
				this.llSubPopUpHolder.Visibility = ViewStates.Gone;
			}
			if (this.Activity != null)
			{
				(this.Activity as CashierActivity).DismissFragment(CashierActivity.BankingState.BUY_CHIPS);
			}
		}

		/// <summary>
		/// Shared by the "ok" button and the confirm dialog's No button; it only removes and hides
		/// the popup.
		/// </summary>
		private void imgAlertButtonOK_Click(object sender, System.EventArgs e)
		{
			if (llSubPopUpHolder != null)
			{
				this.llSubPopUpHolder.RemoveAllViews();
				this.llSubPopUpHolder.Visibility = ViewStates.Gone;
			}
		}

		/// <summary>
		/// Yes on the cancel confirmation: closes the popup and hands off to redirectingUser, which
		/// hides the busy indicator again.
		/// </summary>
		private void imgAlertButtonYes_Click(object sender, System.EventArgs e)
		{
			if (llSubPopUpHolder != null)
			{
				this.llSubPopUpHolder.RemoveAllViews();
				this.llSubPopUpHolder.Visibility = ViewStates.Gone;
			}

			llPleaseWaitBanking.Visibility = ViewStates.Visible;
			pcBanking.Visibility = ViewStates.Visible;

			this.redirectingUser();
		}

		/// <summary>
		/// Drops the purchase by clearing currentBuyChipModel in the shared model. A cancel that
		/// started from the back button returns to BUY_CHIPS; one from the lobby button calls
		/// GoToLobby(false, "contactus").
		/// </summary>
		public void redirectingUser()
		{
			llPleaseWaitBanking.Visibility = ViewStates.Gone;
			pcBanking.Visibility = ViewStates.Gone;

			if (GlobalApp.Current.CashierModel != null && GlobalApp.Current.CashierModel.currentBuyChipModel != null)
			{
				GlobalApp.Current.CashierModel.currentBuyChipModel = null;
			}

			if (isBackClicked)
			{
				if (this.Activity != null)
				{
					(this.Activity as CashierActivity).DismissFragment(CashierActivity.BankingState.BUY_CHIPS);
				}
			}
			else
			{
				if (this.Activity != null)
				{
					(this.Activity as CashierActivity).GoToLobby(false, "contactus");
				}
			}
		}


		/// <summary>
		/// ORs the full-screen, hide-navigation and sticky-immersive flags into the current decor
		/// flags, so any other flags already set are kept. It is reapplied after keyboard hides and
		/// section toggles throughout this file.
		/// </summary>
		public void ImmersiveMode()
		{
			var v = Activity.Window.DecorView;
		    var vis = (int)v.SystemUiVisibility;
            vis |= (int)SystemUiFlags.LayoutStable;
            vis |= (int)SystemUiFlags.LayoutHideNavigation;
            vis |= (int)SystemUiFlags.LayoutFullscreen;
            vis |= (int)SystemUiFlags.HideNavigation;
            vis |= (int)SystemUiFlags.Fullscreen;
            vis |= (int)SystemUiFlags.ImmersiveSticky;
			v.SystemUiVisibility = (StatusBarVisibility)vis;
		}

		/// <summary>
		/// Back and lobby differ only in the isBackClicked value they set; both first ask for
		/// confirmation through the "confirm" alert.
		/// </summary>
		private void imgBankingBack_Click(object sender, EventArgs e)
		{
			this.CloseKeyboard();

			if (tokenSource != null && tokenSource.IsCancellationRequested == false)
			{
				tokenSource.Cancel();
				tokenSource = null;
			}
			isBackClicked = true;

			ShowAlertBox("", "Are you sure you want to cancel transaction?", "confirm");
		}

		private void imgBankingLobby_Click(object sender, EventArgs e)
		{
			this.CloseKeyboard();

			if (tokenSource != null && tokenSource.IsCancellationRequested == false)
			{
				tokenSource.Cancel();
				tokenSource = null;
			}
			isBackClicked = false;

			ShowAlertBox("", "Are you sure you want to cancel transaction?", "confirm");
		}

		/// <summary>
		/// Names are compared case-insensitively against CardType enum names in the Continue
		/// handlers.
		/// </summary>
		public List<string> GetCreditCardList()
		{
			var list = new List<string>();
			list.Add("VISA");
			list.Add("MASTER");
			return list;
		}

		public List<string> GetDebitCardList()
		{
			var list = new List<string>();
			list.Add("VISA");
			list.Add("MASTER");
			list.Add("MAESTRO");
			list.Add("RUPAY");
			return list;
		}

		/// <summary>
		/// Wallet names in walletList order. Because the wallet spinner uses this list, spinner
		/// positions equal walletList indexes, which GetWalletList and GetIndexOfOnlineWallet rely
		/// on. Any exception is logged and whatever names were collected are returned, possibly
		/// none.
		/// </summary>
		public List<string> GetOnlineWalletList()
		{
			List<string> list = new List<string>();
			try
			{
				if (GlobalApp.Current.CashierModel.currentBuyChipModel.data.walletList != null)
				{
					foreach (var item in GlobalApp.Current.CashierModel.currentBuyChipModel.data.walletList)
					{
						list.Add(item.name);
					}
				}
			}
			catch (System.Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, ex, "GetOnlineWalletList");
			}
			return list;
		}

		/// <summary>
		/// Returns the model's own list object when it exists, so callers index the same sequence
		/// the spinner shows.
		/// </summary>
		public List<WalletList> GetWalletList()
		{
			List<WalletList> list = new List<WalletList>();
			if (GlobalApp.Current.CashierModel.currentBuyChipModel.data.walletList != null)
			{
				list = GlobalApp.Current.CashierModel.currentBuyChipModel.data.walletList;
			}
			return list;
		}

		/// <summary>
		/// Returns null only when walletList is null; otherwise FindIndex gives the first exact,
		/// case-sensitive name match, or -1 when there is none.
		/// </summary>
		public int? GetIndexOfOnlineWallet(string selectedWallet)
		{
			int? index = null;
			if (GlobalApp.Current.CashierModel.currentBuyChipModel.data.walletList != null)
			{
				index = GlobalApp.Current.CashierModel.currentBuyChipModel.data.walletList.FindIndex(w => w.name.Equals(selectedWallet));
			}
			return index;
		}

		/// <summary>
		/// Position 0 is the "Select Bank" prompt, followed by names sorted with OrderBy's default
		/// string ordering. BindInfo's preselection offset and btnNetBankingContinue's lookup both
		/// assume this exact layout.
		/// </summary>
		public List<string> GetNetBankingList()
		{
			var list = new List<string>();
			list.Add("Select Bank");

			if (GlobalApp.Current.CashierModel.currentBuyChipModel.data.bankList != null)
			{
				var bankList = GlobalApp.Current.CashierModel.currentBuyChipModel.data.bankList.OrderBy(b => b.bank_name).ToList();
				foreach (var item in bankList)
				{
					list.Add(item.bank_name);
				}
			}
			return list;
		}

		#region PaymentMethods

		/// <summary>
		/// Hides the soft keyboard for whichever input currently has focus, checking each field one
		/// by one, then reapplies the immersive flags.
		/// </summary>
		protected void CloseKeyboard()
		{
			if (txtUPIAddress != null && txtUPIAddress.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtUPIAddress.WindowToken, 0);
			}

			if (txtCreditCardHolderName != null && txtCreditCardHolderName.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtCreditCardHolderName.WindowToken, 0);
			}

			if (txtCreditCardNumber != null && txtCreditCardNumber.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtCreditCardNumber.WindowToken, 0);
			}

			if (txtCreditCardMonth != null && txtCreditCardMonth.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtCreditCardMonth.WindowToken, 0);
			}

			if (txtCreditCardYear != null && txtCreditCardYear.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtCreditCardYear.WindowToken, 0);
			}

			if (txtCreditCardCVV != null && txtCreditCardCVV.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtCreditCardCVV.WindowToken, 0);
			}

			if (txtDebitCardHolderName != null && txtDebitCardHolderName.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtDebitCardHolderName.WindowToken, 0);
			}

			if (txtDebitCardNumber != null && txtDebitCardNumber.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtDebitCardNumber.WindowToken, 0);
			}

			if (txtDebitCardMonth != null && txtDebitCardMonth.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtDebitCardMonth.WindowToken, 0);
			}

			if (txtDebitCardYear != null && txtDebitCardYear.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtDebitCardYear.WindowToken, 0);
			}

			if (txtDebitCardCVV != null && txtDebitCardCVV.IsFocused)
			{
				var inputMethodManager = (InputMethodManager)(Activity.GetSystemService(Context.InputMethodService));
				inputMethodManager.HideSoftInputFromWindow(txtDebitCardCVV.WindowToken, 0);
			}

			this.ImmersiveMode();
		}

		/// <summary>
		/// Shows the busy indicator and sends the request with the card type upper-cased. On a 200
		/// reply with data, card modes get the entered card details copied into formAutoFill, the
		/// whole response is stored as currentPaymentModel, and a pgType of payu_s2s runs
		/// PayU_s2s_Flow while any other type opens the transaction screen. Every error path uses
		/// the "transFailed" alert, which returns to buy chips.
		/// </summary>
		protected void GetPaymentMehtod(long txn_id, string payment_mode, string cardtype = "", string bankcode = "", string walletType = "", string upiAddress = "")
		{
			llPleaseWaitBanking.Visibility = ViewStates.Visible;
			pcBanking.Visibility = ViewStates.Visible;
			MonoPoker.Controllers.BankingController.Current.GetPaymentMehtodRequest(MonoPoker.Controllers.BankingController.Current.FormatPaymentMethodRequest(txn_id, payment_mode, cardtype.ToUpper(), bankcode, walletType, upiAddress), (Priridor.entities.PaymentEntity response) =>
			{
				try
				{
					llPleaseWaitBanking.Visibility = ViewStates.Gone;
					pcBanking.Visibility = ViewStates.Gone;
					if (response.code == 200 && response.data != null)
					{
						if (response.data.formAutoFill != null)
						{
							// The paymentMode in the response, not the mode that was sent, decides
							// which panel's fields are copied. The number is stored normalised;
							// the other fields are trimmed text.
							if (response.data.paymentMode.ToLower().Equals("credit_card") || response.data.paymentMode.ToLower().Equals("debit_card"))
							{
								if (response.data.paymentMode.ToLower().Equals("credit_card"))
								{
									response.data.formAutoFill.ccvv = txtCreditCardCVV.Text.Trim();
									response.data.formAutoFill.ccnum = CreditCardUtil.NormalizeCardNumber(txtCreditCardNumber.Text.Trim());
									response.data.formAutoFill.ccexpmon = txtCreditCardMonth.Text.Trim();
									response.data.formAutoFill.ccexpyr = txtCreditCardYear.Text.Trim();
									response.data.formAutoFill.ccname = txtCreditCardHolderName.Text.Trim();
								}
								else
								{
									response.data.formAutoFill.ccvv = txtDebitCardCVV.Text.Trim();
									response.data.formAutoFill.ccnum = CreditCardUtil.NormalizeCardNumber(txtDebitCardNumber.Text.Trim());
									response.data.formAutoFill.ccexpmon = txtDebitCardMonth.Text.Trim();
									response.data.formAutoFill.ccexpyr = txtDebitCardYear.Text.Trim();
									response.data.formAutoFill.ccname = txtDebitCardHolderName.Text.Trim();
								}
							}
						}

						// Stored before the hand-off, because PayU_s2s_Flow and the next screens
						// read the payment data from the shared model.
						GlobalApp.Current.CashierModel.currentPaymentModel = response;

						if (GlobalApp.Current.CashierModel.currentPaymentModel.data.pgType.ToLower().Equals("payu_s2s"))
						{
							PayU_s2s_Flow();
						}
						else
						{
							if (this.Activity != null)
							{
								(this.Activity as CashierActivity).GoToTransaction(this);
							}
						}
					}
					else
					{
						this.ShowAlertBox("", !string.IsNullOrEmpty(response.message) ? response.message : "Please try again .", "transFailed");
					}
				}
				catch (System.Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, ex, "SendPaymentMethodRequest");
				}
			},
				(Priridor.entities.PaymentEntity response, string msg) =>
				{
					try
					{
						llPleaseWaitBanking.Visibility = ViewStates.Gone;
						pcBanking.Visibility = ViewStates.Gone;
						if (response != null)
						{
							this.ShowAlertBox("", !string.IsNullOrEmpty(response.message) ? response.message : "Please try again .", "transFailed");
						}
						else
						{
							if (!string.IsNullOrEmpty(msg) && msg.Equals("401"))
							{
								this.ShowAlertBox("", "Some error occured. Please login again.", "transFailed");
							}
							else
							{
								this.ShowAlertBox("", !string.IsNullOrEmpty(msg) ? msg : "Please try again .", "transFailed");
							}
						}
					}
					catch (System.Exception ex)
					{
						LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, ex, "SendPaymentMethodRequest");
					}
				});
		}

		/// <summary>
		/// Builds the gateway form fields with payuS2SContext and posts them to the URL in
		/// data.action. The response is then passed to pgCapture with "initiate" before it is
		/// checked. Card modes go to the pure S2S or transaction screen depending on enrolment and
		/// BIN support; "upi" goes to the UPI intent screen. The busy indicator is hidden only
		/// inside these two branches.
		/// </summary>
		private async void PayU_s2s_Flow()
		{
			List<KeyValuePair<string, string>> contentKeyValues;
			MonoPoker.Controllers.BankingController.Current.payuS2SContext(GlobalApp.Current.CashierModel.currentPaymentModel.data, out contentKeyValues);

			llPleaseWaitBanking.Visibility = ViewStates.Visible;
			pcBanking.Visibility = ViewStates.Visible;

			String PayuApi = GlobalApp.Current.CashierModel.currentPaymentModel.data.action;
			if (
				GlobalApp.Current.CashierModel.currentPaymentModel.data.paymentMode.ToLower().Equals("credit_card")
				|| GlobalApp.Current.CashierModel.currentPaymentModel.data.paymentMode.ToLower().Equals("debit_card")
			)
			{
				Payus2sEntity responseObj = new Payus2sEntity();

				Payus2sEntity response = await MonoPoker.Controllers.BankingController.Current.getPayuS2S(contentKeyValues, PayuApi, responseObj);

				MonoPoker.Controllers.BankingController.Current.pgCapture(contentKeyValues, response, PayuApi, "initiate");

				llPleaseWaitBanking.Visibility = ViewStates.Gone;
				pcBanking.Visibility = ViewStates.Gone;

				// All of binData, metaData, result and a non-empty acsTemplate are needed; if any
				// is missing, the metaData message or a retry prompt is shown.
				if (response != null
					&& response.binData != null
					&& response.metaData != null
					&& response.result != null
					&& !string.IsNullOrEmpty(response.result.acsTemplate)
				   )
				{
					// The template is decoded with Utility.DecodeFrom64 and written back into the
					// response, so later screens read the decoded template from payus2SEntity.
					String ACSTemplate = Utility.DecodeFrom64(response.result.acsTemplate);
					response.result.acsTemplate = ACSTemplate;

					GlobalApp.Current.CashierModel.payus2SEntity = response;

					// The "Enrolled" comparison is exact and case-sensitive. Any other status
					// shows the metaData message, or a retry prompt when there is none.
					if (GlobalApp.Current.CashierModel.payus2SEntity.metaData.txnStatus.Equals("Enrolled")
						&& GlobalApp.Current.CashierModel.payus2SEntity.result.acsTemplate != null
					   )
					{
						// pureS2SSupported from the BIN data chooses between the pure S2S screen
						// and the general transaction screen.
						if (GlobalApp.Current.CashierModel.payus2SEntity.binData.pureS2SSupported)
						{
							if (this.Activity != null)
							{
								(this.Activity as CashierActivity).GoToPureS2S(this);
							}
						}
						else
						{
							if (this.Activity != null)
							{
								(this.Activity as CashierActivity).GoToTransaction(this);
							}
						}
					}
					else
					{
						String errMsg = response.metaData != null && response.metaData.message != null ? (GlobalApp.Current.CashierModel.payus2SEntity.metaData.message).ToString() : "Please try again later.";
						this.ShowAlertBox("", errMsg, "transFailed");
					}

				}
				else
				{
					String errMsg = response != null && response.metaData != null && response.metaData.message != null ? response.metaData.message.ToString() : "Please try again later.";
					this.ShowAlertBox("", errMsg, "transFailed");
				}
			}
			else if (GlobalApp.Current.CashierModel.currentPaymentModel.data.paymentMode.ToLower().Equals("upi"))
			{
				PayuS2SUPI responseObj = new Priridor.entities.PayuS2SUPI();

				Priridor.entities.PayuS2SUPI response = await BankingController.Current.getPayuS2S(contentKeyValues, PayuApi, responseObj);
				BankingController.Current.pgCapture(contentKeyValues, response, PayuApi, "initiate");

				llPleaseWaitBanking.Visibility = ViewStates.Gone;
				pcBanking.Visibility = ViewStates.Gone;

				// A status of "1" after trimming, together with a non-null reference id, merchant
				// name, merchant VPA and amount, is required before the response is stored in
				// payuS2SUPI and the intent screen opens.
				if (response != null
					&& response.status != null
					&& response.status.Trim().Equals("1")
					&& response.referenceId != null
					&& response.merchantName != null
					&& response.merchantVpa != null
					&& response.amount != null
				   )
				{
					GlobalApp.Current.CashierModel.payuS2SUPI = response;
					if (this.Activity != null)
					{
						(this.Activity as CashierActivity).GoToPayuUPIIntent(this);
					}
				}
				else
				{
					String errMsg = response != null && response.message != null ? response.message.ToString() : "Please try again later.";
					this.ShowAlertBox("", errMsg, "transFailed");
				}
			}
		}

		#endregion

		/// <summary>
		/// Same toggle pattern; expanding records "upi" as the current mode.
		/// </summary>
		private void rlUPI_Click(object sender, EventArgs e)
		{
			this.ImmersiveMode();
			this.CloseKeyboard();
			this.CollapsePanel("upi");

			if (pnlUPI.Visibility == ViewStates.Gone)
			{
				imgUPI.SetImageResource(Resource.Drawable.cashier_down_arrow_thick);
				MonoPoker.Utilities.ViewAnimationUtils viewAnimationUtils = new MonoPoker.Utilities.ViewAnimationUtils();
				viewAnimationUtils.expand(pnlUPI);
				currentSelectedPaymentMode = "upi";
			}
			else
			{
				imgUPI.SetImageResource(Resource.Drawable.cashier_right_arrow_thick);
				MonoPoker.Utilities.ViewAnimationUtils viewAnimationUtils = new MonoPoker.Utilities.ViewAnimationUtils();
				viewAnimationUtils.collapse(pnlUPI);
			}
		}

		private void btnUPIContinue_Click(object sender, EventArgs e)
		{
			this.CloseKeyboard();

			//This will not be applicable in CredoPay UPI intent flow
			string vpaAddress = string.Empty;
			if (txtUPIAddress.Visibility == ViewStates.Visible)
			{
				vpaAddress = txtUPIAddress.Text.Trim();
				if (vpaAddress.Length == 0)
				{
					this.ShowAlertBox("", "Please enter valid VPA.", "ok");
					return;
				}

				string vpaPattern = "^(\\w|\\-|\\.){2,}@\\w+$";
				Regex regex = new Regex(vpaPattern);

				if (!regex.IsMatch(vpaAddress))
				{
					this.ShowAlertBox("", "VPA is not in proper format.", "ok");
					return;
				}
			}

			// UPI uses upiLimit, and an amount equal to the limit is allowed.
			var amount = GlobalApp.Current.CashierModel.currentBuyChipModel.data.amount;
			var limit = GlobalApp.Current.CashierModel.currentBuyChipModel.data.buyChipsLimit.upiLimit;
			if (amount > limit)
			{
				this.ShowAlertBox("", "Amount should be less than or equal to " + limit + ".", "ok");
				return;
			}
			
			GetPaymentMehtod(GlobalApp.Current.CashierModel.currentBuyChipModel.data.txnId, "upi", "", "", "", vpaAddress);
		}

		/// <summary>
		/// Hides every panel except the one named, at once and without animation, and resets each
		/// hidden panel's arrow. The named panel is left as it is so the calling handler can toggle
		/// it. Keys are "cc", "dc", "net", "wallet" and "upi", matched case-insensitively; any
		/// other string collapses all five.
		/// </summary>
		private void CollapsePanel(string method)
		{
			//for credit card
			if (!method.ToLower().Equals("cc"))
			{
				pnlCreditCard.Visibility = ViewStates.Gone;
				imgCreditCard.SetImageResource(Resource.Drawable.cashier_right_arrow_thick);
			}

			//for debit card
			if (!method.ToLower().Equals("dc"))
			{
				pnlDebitCard.Visibility = ViewStates.Gone;
				imgDebitCard.SetImageResource(Resource.Drawable.cashier_right_arrow_thick);
			}

			//for net banking
			if (!method.ToLower().Equals("net"))
			{
				pnlNetBanking.Visibility = ViewStates.Gone;
				imgNetBanking.SetImageResource(Resource.Drawable.cashier_right_arrow_thick);
			}

			//for wallet
			if (!method.ToLower().Equals("wallet"))
			{
				pnlOnlineWallet.Visibility = ViewStates.Gone;
				imgOnlineWallet.SetImageResource(Resource.Drawable.cashier_right_arrow_thick);
			}

			//for UPI
			if (!method.ToLower().Equals("upi"))
			{
				pnlUPI.Visibility = ViewStates.Gone;
				imgUPI.SetImageResource(Resource.Drawable.cashier_right_arrow_thick);
			}
		}

		private bool CheckUPIAppInstalled()
		{
			try
			{
				var uriBuilder = Android.Net.Uri.Parse("upi://pay")
									.BuildUpon()
									.AppendQueryParameter("pa", "test@upi")
									.AppendQueryParameter("pn", "test")
									.AppendQueryParameter("tr", "123")
									.AppendQueryParameter("am", "100")
									.Build();

				var payNowIntent = new Intent(Intent.ActionView);
				payNowIntent.SetData(uriBuilder);

				return Utility.isCallable(Activity.ApplicationContext, payNowIntent);
			}
			catch (System.Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, ex, "CheckUPIAppInstalled in PaymentMethodFragment");
			}
			return false;
		}
	}
}
