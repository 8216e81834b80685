/*
 * Holds one card type's matching pattern, display format, number length, CVC length, type and
 * Luhn-check flag, all set by the constructor and writable afterwards.
 */
using System;

namespace MonoPoker.PG

{
	public class CardTypeInfo
	{
		public CardTypeInfo(string pattern, string format, int length, int cvcLength, CardType type, bool luhn)
		{
			Pattern = pattern;
			Format = format;
			Length = length;
			CvcLength = cvcLength;
			Type = type;
			Luhn = luhn;
		}

		public string Pattern { get; set; }

		public string Format { get; set; }

		public int Length { get; set; }

		public int CvcLength { get; set; }

		public CardType Type { get; set; }

		public bool Luhn { get; set; }
	}
}
