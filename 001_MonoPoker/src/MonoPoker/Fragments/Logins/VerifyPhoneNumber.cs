/*
 * Collects a mobile number of up to 10 characters and an optional sign-up code, then posts them to
 * the node API's register send-otp endpoint through TokenHandler.Current.MakePostCallForm. The Get
 * OTP button's enabled state is recomputed from the trimmed number length and the terms checkbox
 * on text change, focus change, keyboard dismissal and checkbox clicks. ErrorText and ProgressText
 * drive their views' visibility from their text. On a 200 reply the result is handed to
 * LoginActivity.OtpForNewMobile; failures show a message and SetControls re-enables input. The
 * host activity is reached through a WeakReference that OnCreate sets and OnDestroy and OnDetach
 * clear.
 */
using Android.App;
using Android.OS;
using Android.Views;
using System;
using Android.Widget;
using MonoPoker.Helpers;
using Android.Content;
using MonoPoker.Global;
using System.Runtime;
using System.Collections.Generic;
using MonoPoker.Controllers;
using MonoPoker.Priridor.entities;
using Newtonsoft.Json;
using Android.Support.V4.App;
using MonoPoker.Utilities;
using Android.Text;
using Android.Text.Style;
using Android.Views.InputMethods;
using Android.Webkit;
using MonoPoker.Fragments.Cashier;
using Android.Graphics;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.Content;
using Android.Text.Method;
using System.Security.Cryptography;
using Android.Text.Format;
using System.Threading.Tasks;

namespace MonoPoker.Fragments.Logins
{
	public class VerifyPhoneNumber : LoginFragments
	{
		private EditFeildWithSoftKeyEvent etVerifyNumber, etSignUpCode;
		private TextView btnToLogin,tvResult, tvHavesignupcode, tvTermCondition, tvStatus; 
		private CheckBox termConditionChkbox;
		private Button btnGetOtp;
		private ProgressBar progressBar;
		/// <summary>
		/// Set in OnCreate and cast back to LoginActivity at each use, so OnCreate must run before
		/// OnCreateView and the click handlers.
		/// </summary>
		private WeakReference activity;
		private LinearLayout llSignUpCode, llStatus;
		private ImageView imgSignUpCode, imgVerifyNumber;
		public OtpViewType Otpviewtype;
		public VerifyPhoneNumber()
		{
			
		}

		/// <summary>
		/// A non-empty value shows tvResult and clears ProgressText, so an error and a status line
		/// are not shown together; an empty value hides tvResult.
		/// </summary>
		public string ErrorText
		{
			get { return this.tvResult.Text; }
			set
			{
				this.tvResult.Text = value;
				if (string.IsNullOrEmpty(this.tvResult.Text))
				{
					this.tvResult.Visibility = ViewStates.Gone;
				}
				else
				{
					ProgressText = string.Empty;
					this.tvResult.Visibility = ViewStates.Visible;
				}
			}
		}

		/// <summary>
		/// Visibility is applied to the whole llStatus row, not only to tvStatus.
		/// </summary>
		public string ProgressText
		{
			get { return this.tvStatus.Text; }
			set
			{
				this.tvStatus.Text = value;
				if (string.IsNullOrEmpty(this.tvStatus.Text))
				{
					this.llStatus.Visibility = ViewStates.Gone;
				}
				else
				{
					this.llStatus.Visibility = ViewStates.Visible;
				}
			}
		}

		/// <summary>
		/// Write-only: 0 shows the error icon, 1 the verified icon, and any other value hides the
		/// icon while keeping its layout space (Invisible, not Gone).
		/// </summary>
		int SignUpCodeImageSet
		{
			set
			{
				switch (value)
				{
					case 0:
						imgSignUpCode.Visibility = ViewStates.Visible;
						imgSignUpCode.SetImageResource(Resource.Drawable.ic_error);
						break;
					case 1:
						imgSignUpCode.Visibility = ViewStates.Visible;
						imgSignUpCode.SetImageResource(Resource.Drawable.ic_verified);
						break;
					default:
						imgSignUpCode.Visibility = ViewStates.Invisible;
						break;
				}
			}
		}

		int VerifyPhoneImageSet
		{
			set
			{
				switch (value)
				{
					case 0:
						imgVerifyNumber.Visibility = ViewStates.Visible;
						imgVerifyNumber.SetImageResource(Resource.Drawable.ic_error);
						break;
					case 1:
						imgVerifyNumber.Visibility = ViewStates.Visible;
						imgVerifyNumber.SetImageResource(Resource.Drawable.ic_verified);
						break;
					default:
						imgVerifyNumber.Visibility = ViewStates.Invisible;
						break;
				}
			}
		}


		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The explicit cast throws InvalidCastException if the fragment is hosted by any
			// activity other than LoginActivity.
			activity = new WeakReference((LoginActivity)this.Activity);
			this.Activity.Window.ClearFlags(WindowManagerFlags.Fullscreen);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = LayoutInflater.From((LoginActivity)this.activity.Target)
								.Inflate(Resource.Layout.VerifyPhoneLayout, container, false);
			// Queues the activity's CallFrameTreeObserver to run later on the UI thread rather
			// than during inflation.
			view.Post(((LoginActivity)this.activity.Target).CallFrameTreeObserver);
			etVerifyNumber = (EditFeildWithSoftKeyEvent)view.FindViewById(Resource.Id.etVerifyNumber);
			etSignUpCode = (EditFeildWithSoftKeyEvent)view.FindViewById(Resource.Id.etSignUpCode);
			btnToLogin = (TextView)view.FindViewById(Resource.Id.btnToLogin);
			tvResult = (TextView)view.FindViewById(Resource.Id.tvResult);
			tvHavesignupcode = (TextView)view.FindViewById(Resource.Id.tvHavesignupcode);
			tvTermCondition = (TextView)view.FindViewById(Resource.Id.tvTermCondition);
			termConditionChkbox = (CheckBox)view.FindViewById(Resource.Id.termConditionChkbox);
			btnGetOtp = (Button)view.FindViewById(Resource.Id.btnGetOtp);
			llSignUpCode = (LinearLayout)view.FindViewById(Resource.Id.llSignUpCode);
			llStatus = (LinearLayout)view.FindViewById(Resource.Id.llStatus);
			progressBar = (ProgressBar)view.FindViewById(Resource.Id.progressBar);
			imgVerifyNumber = (ImageView)view.FindViewById(Resource.Id.imgVerifyNumber);
			imgSignUpCode = (ImageView)view.FindViewById(Resource.Id.imgSignUpCode);
			tvStatus = (TextView)view.FindViewById(Resource.Id.tvStatus);

			// Caps input at 10 characters, so the length checks of 10 below mean the field is
			// full.
			etVerifyNumber.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(10) });
			SetFont();
			btnToLogin.PaintFlags = PaintFlags.UnderlineText;
			btnToLogin.Text = "Login Now";
			tvHavesignupcode.Clickable = true;

			// Passing 2 falls to the default case, so both status icons start hidden.
			SignUpCodeImageSet = 2;
			VerifyPhoneImageSet = 2;

			// Runs before the TextChanged handler is attached, so clearing the number here
			// triggers no handler.
			ChangeViewCall();
			tvHavesignupcode.SetText(Html.FromHtml(((LoginActivity)activity.Target).GetString(Resource.String.signupcode)), TextView.BufferType.Normal);

			etVerifyNumber.TextChanged += (sender, e) =>
			{
				// For example "9876543210" with the box checked enables the button at full
				// opacity; nine characters disable it at alpha 0.6.
				if (etVerifyNumber.Text.Trim().Length == 10 && termConditionChkbox.Checked)
				{
					btnGetOtp.Enabled = true;
					btnGetOtp.Alpha = 1;
				}
				else
				{
					btnGetOtp.Enabled = false;
					btnGetOtp.Alpha = 0.6f;
				}
			};

			tvHavesignupcode.Click += (sender, e) => {
				tvHavesignupcode.Visibility = ViewStates.Gone;
				llSignUpCode.Visibility = ViewStates.Visible;
			};

			btnGetOtp.Click += async (sender, e) => ///Verify Phone click 
			{
				try
				{
					// If the activity is gone, imm is null and the next call throws, which ends in
					// the catch block below.
					InputMethodManager imm = (InputMethodManager)((LoginActivity)activity.Target)?.GetSystemService(Context.InputMethodService);
					imm.HideSoftInputFromWindow(((LoginActivity)activity.Target)?.CurrentFocus?.WindowToken, HideSoftInputFlags.ImplicitOnly);
					ErrorText = string.Empty;
					// Without a network nothing else happens: the error was just cleared and the
					// controls keep their state.
					if (((LoginActivity)activity.Target).isNetworkAvailable())
					{
						btnGetOtp.Enabled = false; btnGetOtp.Alpha = 0.6f;
						etVerifyNumber.Enabled = false;

						// With the length filter this rejects entries of 0 to 9 characters and
						// re-enables input before returning.
						if (etVerifyNumber.Text.Trim().Length < 10)
						{
							ErrorText = "Mobile number should have maximum 10 character.";

							btnGetOtp.Enabled = true;
							etVerifyNumber.Enabled = true;
							return;
						}
						ProgressText = "Verifying...";
						tvResult.SetTextColor(Color.White);
						progressBar.Visibility = ViewStates.Visible;
						// Passed in as the instance the reply is parsed into.
						ForgotPassVerifyOTPInfo requestchallenge = new ForgotPassVerifyOTPInfo();

						// The sign-up code is sent as an empty string when none was typed.
						Dictionary<string, object> ContentKeyValues = new Dictionary<string, object>();
						ContentKeyValues.Add("mobile", etVerifyNumber.Text.Trim());
						ContentKeyValues.Add("resend", false);
						ContentKeyValues.Add("signupCode", etSignUpCode.Text.Trim());
						ContentKeyValues.Add("clientName", GlobalApp.Current.ApplicationKey);
						ContentKeyValues.Add("deviceId", GlobalApp.Current.DeviceId); 
						ApiCallParameters callParameters = new ApiCallParameters()
						{
							Url = string.Format("{0}api/v1/user/register/send-otp", GlobalApp.Current.NodeAPI),
							ApiName = "LOGIN",
							ContentKeyValues = ContentKeyValues
						};
						TokenHandler.Current.MakePostCallForm(requestchallenge,
							callParameters,
							(ForgotPassVerifyOTPInfo obj) =>
							{
								// Only code 200 moves on to the OTP step; any other code here just
								// clears the status and restores the controls, with no message.
								if (obj.code == 200)
								{
									if(obj.data != null)
									{
										obj.data.mobile = etVerifyNumber.Text.Trim();
										obj.message = obj.message;
										obj.data.tempotp = obj.data.tempotp;
										obj.data.signupcode = etSignUpCode.Text.Trim();
									}
									else
									{
										// When the reply has no data, a fresh object is created so
										// the entered number and sign-up code still reach
										// OtpForNewMobile; tempotp keeps its default.
										obj.data = new ForgotPassVerifyOTPData();
										obj.data.mobile = etVerifyNumber.Text.Trim();
										obj.message = obj.message;
										obj.data.tempotp = obj.data.tempotp;
										obj.data.signupcode = etSignUpCode.Text.Trim();
									}

									((LoginActivity)activity?.Target)?.OtpForNewMobile(obj, OtpViewType.VerifyPhone, null);
								}
								else
								{
									ProgressText = string.Empty;
									SetControls();
								}
							},
							(ForgotPassVerifyOTPInfo obj, string errormsg) => {
								ProgressText = string.Empty;
								// Prefers the server's message when the reply has a non-200 code,
								// and falls back to the transport error text.
								if (obj != null && obj.code != 200 && !string.IsNullOrEmpty(obj.message))
								{
									ErrorText = obj.message;
								}
								else if (!string.IsNullOrEmpty(errormsg))
								{
									ErrorText = errormsg;
								}
								SetControls();
								// A reply with code 1015 leaves the phone icon as it was; any
								// other non-null reply marks the number with the error icon.
								if (obj != null && obj.code != 1015)
								{
									VerifyPhoneImageSet = 0;
								}
							},
							"VerifyPhoneNumber > OnCreateView"
							);
					}
				}
				catch (Exception ex)
				{
					// Any exception in the click handler is logged and shown as a generic red
					// error, and the controls are restored.
					ErrorText = "Some error occurred, please try again.";
					LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "Mobile number Verification");
					tvResult.SetTextColor(Color.Red);
					SetControls();
				}
			};
			// Set in code after the handlers above, so the button stays disabled until the number
			// is typed.
			termConditionChkbox.Checked = true;
			termConditionChkbox.Click += (s, e) => {
				CheckBoxClick();
			};
			// The login link handler is attached after 400 ms, so taps in that first interval do
			// nothing.
			Handler newHandler = new Handler();
			newHandler.PostDelayed(() => {
				btnToLogin.Click += (sender, e) =>
				{
					((LoginActivity)activity.Target).GoToLogin();
				};
			}, 400);
			etSignUpCode.EditorAction += HandleEditorAction;
			etVerifyNumber.EditorAction += HandleEditorAction;
			// Dismissing the keyboard on the number field is treated as losing focus, which also
			// updates the phone icon.
			etVerifyNumber.OnKeyBoardGone += () =>
			{
				etVerifyNumber.ClearFocus();
				OnFocusRemoveStatusChange(false);
			};
			etSignUpCode.OnKeyBoardGone += () =>
			{
				etSignUpCode.ClearFocus();
			};
			etSignUpCode.FocusChange += (object sender, View.FocusChangeEventArgs e) =>
			{
			};
			// Gaining focus updates only the button; losing focus also updates the icon.
			etVerifyNumber.FocusChange += (object sender, View.FocusChangeEventArgs e) =>
			{
				OnFocusRemoveStatusChange(e.HasFocus);
			};
			string genderLabel = ((LoginActivity)activity.Target).GetString(Resource.String.login_tncandpp);
			SpannableString genderStringFemale = new SpannableString(genderLabel);
			// The string resource must contain "T&Cs"; otherwise IndexOf returns -1 and both spans
			// below get an invalid range.
			int SpanFemLength = genderLabel.IndexOf("T&Cs");
			Color.ParseColor(this.Resources.GetString(Resource.Color.black_26h));
			Color mFexBtnTextColor = Color.ParseColor(this.Resources.GetString(Resource.Color.login_theme));
			var clickableSpanOneFemale = new MyClickableSpan(this.Activity) { Click = () => {
					this.ErrorText = string.Empty;
					this.ProgressText = "Loading..";
					((LoginActivity)activity.Target).SignupDetailsToTandC();
					this.ProgressText = string.Empty;
				}};
			// The clickable and coloured spans cover exactly the four characters of "T&Cs".
			genderStringFemale.SetSpan(clickableSpanOneFemale, SpanFemLength, SpanFemLength + 4, SpanTypes.ExclusiveExclusive);
			genderStringFemale.SetSpan(new ForegroundColorSpan(mFexBtnTextColor), SpanFemLength, SpanFemLength + 4, SpanTypes.ExclusiveExclusive);
			tvTermCondition.SetHighlightColor(Color.Transparent);
			tvTermCondition.TextFormatted = genderStringFemale;
			// LinkMovementMethod lets the ClickableSpan receive taps; the transparent highlight
			// removes the tap highlight.
			tvTermCondition.MovementMethod = LinkMovementMethod.Instance;
			return view;
		}

		/// <summary>
		/// Treats a checkbox click as focus loss so both the button and the phone icon reflect the
		/// new checked state.
		/// </summary>
		void CheckBoxClick()
		{
			OnFocusRemoveStatusChange(false);
		}

		public override void OnStart()
		{
			base.OnStart();
		}

		/// <summary>
		/// Restores input after a failure: red error colour, spinner hidden, button and number
		/// field enabled. Callers clear ProgressText themselves.
		/// </summary>
		void SetControls()
		{
			this.tvResult.SetTextColor(Color.Red);
			this.progressBar.Visibility = ViewStates.Gone;
			this.btnGetOtp.Enabled = true;
			this.etVerifyNumber.Enabled = true;
			this.btnGetOtp.Alpha = 1f;
		}

		void SetFont()
		{

		}

		/// <summary>
		/// Example: 10 characters with the box unchecked disables the button and, when unfocused,
		/// shows the verified icon; 7 characters disable it and hide the icon.
		/// </summary>
		void OnFocusRemoveStatusChange(bool hasfocus)
		{
			if (etVerifyNumber.Text.Trim().Length == 10)
			{
				if (termConditionChkbox.Checked)
				{
					btnGetOtp.Enabled = true;
					btnGetOtp.Alpha = 1;
				}
				else
				{
					btnGetOtp.Enabled = false;
					btnGetOtp.Alpha = 0.6f;
				}
				if (!hasfocus)
				{
					VerifyPhoneImageSet = 1;
				}
			}
			else
			{
				btnGetOtp.Enabled = false;
				btnGetOtp.Alpha = 0.6f;
				if (!hasfocus)
				{
					VerifyPhoneImageSet = 2;
				}
			}
		}

		/// <summary>
		/// Resets the form to an empty number with the button disabled; below API 21 the spinner is
		/// tinted white through DrawableCompat.
		/// </summary>
		public void ChangeViewCall()
		{
			btnGetOtp.Enabled = false;
			btnGetOtp.Alpha = 0.6f;
			etVerifyNumber.Text = string.Empty;
			ErrorText = string.Empty;

			if ((int)Build.VERSION.SdkInt < 21)
			{
				var drawable = DrawableCompat.Wrap(progressBar.IndeterminateDrawable);
				DrawableCompat.SetTint(drawable, ContextCompat.GetColor(this.Activity, Resource.Color.mono_white));
				progressBar.IndeterminateDrawable = (Android.Graphics.Drawables.Drawable)DrawableCompat.Unwrap(drawable);
			}
		}

		/// <summary>
		/// Only the Done action is consumed: both fields lose focus and the keyboard is hidden
		/// using the window token of progressBar, a view in the same window. Other actions stay
		/// unhandled.
		/// </summary>
		void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			e.Handled = false;
			if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
			{
				etVerifyNumber.Focusable = false;
				etVerifyNumber.FocusableInTouchMode = true;
				etSignUpCode.Focusable = false;
				etSignUpCode.FocusableInTouchMode = true;
				e.Handled = true;

				InputMethodManager imm = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
				imm.HideSoftInputFromWindow(this.progressBar.WindowToken, HideSoftInputFlags.None);
			}
		}

		/// <summary>
		/// OnSFSError reaches the activity through null-conditional access, so after this it does
		/// nothing.
		/// </summary>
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

		/// <summary>
		/// Marshals to the UI thread before touching views; if the activity reference is already
		/// cleared, the message is dropped.
		/// </summary>
		internal override void OnSFSError(string msg)
		{
			((Activity)(LoginActivity)activity?.Target)?.RunOnUiThread(new Action(() =>
			{
				try
				{
					ErrorText = msg;
					this.tvResult.SetTextColor(Color.Red);
					this.SetControls();
				}
				catch (Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "OnSFSError");
				}
			}));
		}
	}
}
