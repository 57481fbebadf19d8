/*
 * Formats credit amounts for display and writes reel contents to the debug log. GetCreditsString
 * takes one of three paths: it converts credits to cents by the denomination and formats them as
 * cash, shortens large values to k or M, or formats plain credits. The int overload widens its
 * arguments and forwards them. DumpReel logs one reel's strip and its four set symbols.
 */
using System;

namespace RENNOTIA.Foundation.Slot {
	public class PhantomSlotUtil {
		public static string GetCreditsString(int ivalue, SlotMachineDenominations m_eCurrentDenomination, bool bShowAsCash, bool bUseAbbreviation, bool usingCurrentDenomination, int betPerLine) {
			return GetCreditsString((long) ivalue, m_eCurrentDenomination, bShowAsCash, bUseAbbreviation, usingCurrentDenomination, (long) betPerLine);
		}
		
		public static string GetCreditsString(long lvalue, SlotMachineDenominations m_eCurrentDenomination, bool bShowAsCash = false, bool bUseAbbreviation = false, bool usingCurrentDenomination = true, long betPerLine = 0) {
			string strcurrency = String.Empty;
			
			// On the cash path, lcurre holds cents once it is multiplied by the denomination's
			// pennies.
			if (bShowAsCash) {
				long lcurre = lvalue;

				if (usingCurrentDenomination) {
					lcurre = lcurre * (long) SlotUtilityFunctions.GetDenomInPennies(m_eCurrentDenomination);
				}

				// Because && binds tighter than ||, full cents formatting is used when the current
				// denomination's enum value is below 8, or, when the denomination is not used,
				// when betPerLine is under 100.
				if (usingCurrentDenomination && (int)m_eCurrentDenomination < 8 || !usingCurrentDenomination && betPerLine < 100) {
					strcurrency = PhantomUtil.GetFormattedFromCents(lcurre, true, bShowAsCash, true);
				} else {
					// The threshold is in cents (1,000,000 is 10,000 dollars), so after dividing
					// by 100 the string has at least five digits.
					if (bUseAbbreviation && lcurre >= 1000000) { //if it is in the millions
						// Divide to get the value in dollars
						lcurre = lcurre / 100;
						
						strcurrency = lcurre.ToString();
						
						if (strcurrency.Length >= 7) {
							int decPointIncrement = 6;
							// Checks the ten-thousands digit, then the hundred-thousands digit,
							// and stops at the first nonzero one. Example: 1,230,000 gives '3' at
							// index 2, so decPointIncrement is 4 and the result is "$1.23M".
							for (int i = strcurrency.Length - 5; decPointIncrement == 6 && i > strcurrency.Length - 7; i--) {
								string testChar = strcurrency.Substring(i, 1);
								if (testChar != "0") {
									decPointIncrement = strcurrency.Length - i - 1;
									// Insert returns a new string, so the result is kept to add
									// the decimal point. The trailing characters are then
									// removed.
									strcurrency = strcurrency.Insert(strcurrency.Length - 6, ".");
								}
							}
							// Example: 1,500,000 gives "1500000". The digit at index 2 is 0 and
							// index 1 is '5', so the point is added and 5 are removed: "1.5M".
							// Where both digits are 0, 6 are removed: "1M".
							strcurrency = strcurrency.Substring(0, strcurrency.Length - (decPointIncrement)) + "M"; 
							
							strcurrency = strcurrency.Insert(0, "$");
						} else if (strcurrency.Length >= 5) {
							int decPointIncrement = 3;
							// Checks the tens digit, then the hundreds digit. Example: 12,340
							// gives '4' at index 3, so 1 character is removed: "$12.34k".
							for (int i = strcurrency.Length - 2; decPointIncrement == 3 && i > strcurrency.Length - 4; i--) {
								string testChar = strcurrency.Substring(i, 1);
								if (testChar != "0") {
									decPointIncrement = strcurrency.Length - i - 1;
									strcurrency = strcurrency.Insert(strcurrency.Length - 3, ".");
								}
							}
							// Example: 12,000 gives "12000", and both checked digits are 0, so 3
							// are removed: "12k". For 12,300, index 2 is '3', so the point is
							// added and 2 are removed: "12.3k".
							strcurrency = strcurrency.Substring(0, strcurrency.Length - (decPointIncrement)) + "k"; 
							
							strcurrency = strcurrency.Insert(0, "$");
						} else {
							strcurrency = PhantomUtil.GetFormattedFromCents(lcurre, true, bShowAsCash, false);
						}	
					} else {
						strcurrency = PhantomUtil.GetFormattedFromCents(lcurre, true, bShowAsCash, false);
					}	
				}
				
			} else if (bUseAbbreviation) {
				strcurrency = lvalue.ToString();
                
                if (strcurrency.Length >= 7) {
					int decPointIncrement = 6;
                    for (int i = strcurrency.Length - 5; decPointIncrement == 6 && i > strcurrency.Length - 7; i--) {
						string testChar = strcurrency.Substring(i, 1);
						if (testChar != "0") {
							decPointIncrement = strcurrency.Length - i - 1;
							strcurrency = strcurrency.Insert(strcurrency.Length - 6, ".");
						}
                    }
					strcurrency = strcurrency.Substring(0, strcurrency.Length - (decPointIncrement)) + "M"; 
				} else if (strcurrency.Length >= 5) {
					int decPointIncrement = 3;
					for (int i = strcurrency.Length - 2; decPointIncrement == 3 && i > strcurrency.Length - 4; i--) {
						string testChar = strcurrency.Substring(i, 1);
						if (testChar != "0") {
							decPointIncrement = strcurrency.Length - i - 1;
							strcurrency = strcurrency.Insert(strcurrency.Length - 3, ".");
						}
					}
					strcurrency = strcurrency.Substring(0, strcurrency.Length - (decPointIncrement)) + "k"; 
				} else {
					strcurrency = PhantomUtil.GetFormattedCreditsString(lvalue);
				}

			} else {
				strcurrency = PhantomUtil.GetFormattedCreditsString(lvalue);
			}
			
			return strcurrency;
		}
		
		/// <summary>
		/// The braces bracket the stop symbol and the four symbols after it; indexes are not
		/// wrapped, so a stop within four places of the strip's end gets no closing brace.
		/// </summary>
		public static void DumpReel(SlotReel slotReel, int reelNumber) {
			// Log reels so we know what they look like
			int reelSymbolCount = slotReel.iReelStrip.Length;
			string reelString = string.Empty;
			PhantomLog.Debug(" Reel " + reelNumber + " has " + reelSymbolCount + "symbols. " + PhantomUtil.PhantomGetTimeMS());
			
			for (int i = 0; i < reelSymbolCount; i++) {
				reelString += slotReel.iReelStrip[i] + " ";
				
				if (i == slotReel.iFinalReelStop) {
					reelString += "{ ";
				}
				if (i == slotReel.iFinalReelStop + 4) {
					reelString += "} ";
				}
			}
			PhantomLog.Debug(reelString + PhantomUtil.PhantomGetTimeMS());
			
			reelString = "Set Symbols {";
			// Reads set symbol positions 1 to 4 from the reel.
			for (int j = 1;j <= 4;j++) {
				reelString += slotReel.GetReelSymbol(j) + " ";
			}
			reelString += "}";
			PhantomLog.Debug(reelString);
		}

	}
}
