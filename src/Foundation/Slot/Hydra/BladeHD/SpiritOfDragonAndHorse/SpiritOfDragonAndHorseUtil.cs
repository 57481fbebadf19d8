/*
 * Formats a penny amount as a dollar string. When abbreviation is requested and the whole-dollar
 * figure has at least seven digits, it shortens the amount to millions; with five or six digits it
 * shortens to thousands, keeping at most the requested number of decimal digits. Otherwise it
 * passes the amount to HydraUtil's cent formatter, with a flag chosen by the bet per line.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public static class SpiritOfDragonAndHorseUtil
	{
		/// <summary>
		/// Both abbreviated branches trim decimals the same way. cutIndex starts at the dot, so the
		/// dot is dropped when every kept digit is zero. Each nonzero digit, or every digit when
		/// showDecimal is set, moves the cut past itself, so a trailing zero is kept only if a
		/// later digit is kept.
		/// </summary>
		public static string GetMoneyStringFromPennies(long number, bool bAbbreviate, bool showDecimal, int significantDigitsAfterDecimal, long m_iBetPerLine)
		{
			double pennies = (double)number;
			string result = string.Empty;
			// Whole dollars, rounded, with no separators. Its length picks the branch below. Zero
			// gives an empty string and falls through to the unabbreviated formatting.
			result = (pennies / 100f).ToString("#");
			if (result.Length >= 7 && bAbbreviate)
			{
				// One million pennies is ten thousand dollars, so this count is millions of
				// dollars in hundredths. Passing it as cents makes the formatter's decimals read
				// as fractions of a million. For example, 250,000,000 pennies gives 250, which is
				// expected to show as 2.50.
				long cents = number / 1000000L;
				result = HydraUtil.GetFormattedFromCents(cents, true, false, true);
				int cutIndex = result.IndexOf(".");
				int i = result.IndexOf(".") + 1;
				while (i < result.IndexOf(".") + significantDigitsAfterDecimal + 1)
				{
					if (result[i] != '0' || showDecimal)
					{
						cutIndex = i + 1;
					}
					i++;
				}
				result = "$" + result.Substring(0, cutIndex) + "M";
			}
			else if (result.Length >= 5 && bAbbreviate)
			{
				// A dot is inserted three digits from the end to give thousands. For example,
				// "12345" becomes "12.345", and with one significant digit the result is "$12.3k".
				result = result.Substring(0, result.Length - 3) + "." + result.Substring(result.Length - 3, 3);
				int cutIndex = result.IndexOf(".");
				int i = result.IndexOf(".") + 1;
				while (i < result.IndexOf(".") + significantDigitsAfterDecimal + 1)
				{
					if (result[i] != '0' || showDecimal)
					{
						cutIndex = i + 1;
					}
					i++;
				}
				result = "$" + result.Substring(0, cutIndex) + "k";
			}
			else if (m_iBetPerLine < 100L)
			{
				result = HydraUtil.GetFormattedFromCents((long)pennies, true, true, true);
			}
			else
			{
				result = HydraUtil.GetFormattedFromCents((long)pennies, true, true, false);
			}
			return result;
		}
	}
}
