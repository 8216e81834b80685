/*
 * Formats a card-number EditText as the user types and shows an icon for the detected card type.
 * OnTextChanged strips spaces, looks up the card type, and uses it to set a length limit, an
 * InputFilterLengthFilter and the trailing drawable. AfterTextChanged then reformats matching text
 * through CreditCardUtil and cuts it to that shared limit, which stays zero until OnTextChanged
 * has set it.
 */
using System;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Widget;
using Java.Lang;
using Math = System.Math;
using MonoPoker.PG;
using MonoPoker.Utilities;

namespace MonoPoker.Fragments.Cashier
{
	public class CardNumberTextWatcher : Java.Lang.Object, ITextWatcher
    {
		private EditText _edt;
		private Context _context;
		/// <summary>
		/// Maximum formatted length: digits plus room for group separators. OnTextChanged writes it
		/// and AfterTextChanged truncates to it.
		/// </summary>
		int limit;

		public CardNumberTextWatcher(EditText edt, Context context)
		{
			this._edt = edt;
			this._context = context;
		}
		public void AfterTextChanged(IEditable s)
		{ 
			if (s.Length() > 0 && Regex.IsMatch(s.ToString(), CreditCardUtil.CODE_PATTERN))
			{
				string number = CreditCardUtil.formatNumbersAsCode(CreditCardUtil.NormalizeCardNumber(s.ToString()));
				// The listener is detached while Text is rewritten, because otherwise setting Text
				// would call this watcher again from inside itself.
				_edt.RemoveTextChangedListener(this);
				if (number.Length > limit)
				{
					_edt.Text = number.Substring(0, limit);
					// Moves the cursor to the end of the kept text, so typing continues after the
					// last character.
					_edt.SetSelection(limit);
				}
				else
				{
					_edt.Text = number; 
					_edt.SetSelection(number.Length);
				} 
				_edt.AddTextChangedListener(this);
			}
		}

		public void BeforeTextChanged(ICharSequence arg0, int start, int count, int after)
		{ 
		}

		public void OnTextChanged(ICharSequence s, int start, int before, int count)
		{
			string perString = "";

			if (s.ToString().Contains(" "))
			{
				perString = s.ToString().Replace(" ", "");
			}
			else
			{
				perString = s.ToString();
			}


			try
			{
				CardTypeInfo cardTypeInfo = CreditCardUtil.findCardType(perString);
				CardType cardType = cardTypeInfo.Type;
				if (cardType != CardType.Unknown)
				{
					// The group count comes from the digits typed so far, not the card's full
					// length: 9 digits give Ceiling(2.25) = 3.
					var number_group_count = global::System.Math.Ceiling(perString.Length / 4.00);
					string drawableName = cardType.ToString().ToLower();

					if (cardType.ToString().ToLower().Equals("visa"))
					{
						drawableName = "ic_visa";
					}
					else if (cardType.ToString().ToLower().Equals("master"))
					{
                        drawableName = "ic_master_card";
					}
					else if (cardType.ToString().ToLower().Equals("maestro"))
					{
                        drawableName = "ic_maestro_card";
					}
					else if (cardType.ToString().ToLower().Equals("rupay"))
					{
                        drawableName = "ic_rupay";
					}

					// Example: a type with Length 16 and 9 typed digits gives a limit of 16 + 3 =
					// 19.
					limit = cardTypeInfo.Length + (int)number_group_count;

					if (cardType.ToString().ToLower().Equals("visa") || cardType.ToString().ToLower().Equals("rupay") || cardType.ToString().ToLower().Equals("mastercard"))
					{
						_edt.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(limit) });
					}
					else
					{
						_edt.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(limit) });
					}

					// GetIdentifier returns 0 when no drawable has that name, so the icon changes
					// only when the resource exists.
					int resId = _context.Resources.GetIdentifier(drawableName, "drawable", _context.PackageName);

					if (resId > 0)
					{
						_edt.SetCompoundDrawablesWithIntrinsicBounds(null, null, _context.Resources.GetDrawable(resId), null);
					}

				}
				else
				{
					// Unknown types get a fixed allowance of 4 characters beyond the reported
					// length.
					limit = cardTypeInfo.Length + 4;

					_edt.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(limit) });

					var resId = _context.Resources.GetIdentifier("ic_blank_card", "drawable", _context.PackageName);
					if (resId > 0)
					{
						_edt.SetCompoundDrawablesWithIntrinsicBounds(null, null, _context.Resources.GetDrawable(resId), null);
					}
					else
					{
						_edt.SetCompoundDrawablesWithIntrinsicBounds(null, null, null, null);
					}
				} 
			}
			catch (System.Exception ex)
			{
				// A failed lookup is logged and the icon cleared, and limit keeps its previous
				// value.
				LogManager.WriteToFile(LogManager.LogTags.BANKING_CREDIT_DEBIT, ex, "OnTextChanged");
				_edt.SetCompoundDrawables(null, null, null, null);
			}

		}

     
    }
}
