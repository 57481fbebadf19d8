using System.Collections.Generic;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.MathFoundation;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;

namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
{
    public class BlackWhiteDoubleJackpotHDPayoutEvaluator : CombinationPayoutEvaluator
    {
		/// <summary>
		/// The fifth payline, counting from zero, is the only line that pays combination 0 at its
		/// own value.
		/// </summary>
		private const int CONST_INT_JACKPOT_PAYLINE = 4;
        private const int CONST_INT_JACKPOT_PAY_COMBO = 0;

        /// <summary>
        /// Initializes a new instance of the BlackWhiteDoubleJackpotHDPayoutEvaluator class with the passed in CombinationMathLoader
        /// </summary>
        /// <param name="loader">slot data loader.</param>
        /// <param name="paylineConfigData">payline configuration data.</param>
        public BlackWhiteDoubleJackpotHDPayoutEvaluator(CombinationMathLoader loader, List<PaylineConfigData> paylineConfigData) : base(loader, paylineConfigData)
        {
        }//End of function BlackWhiteDoubleJackpotHDPayoutEvaluator

        /// <summary>
        /// Line pays are independent of the central jackpot symbol
        /// Item:       STM_1275: 52 center must replace the payline symbol
        /// </summary>
        /// <param name="iPossiblePayCombos">The i possible pay combos.</param>
        /// <param name="iPayline">The i payline.</param>
        /// <param name="bIsPatternPay">if set to <c>true</c> [b is pattern pay].</param>
        /// <returns></returns>
		protected override long GetPayForPayline(List<int> iPossiblePayCombos, int iPayline, bool bIsPatternPay = false)
		{	
			long highestPayForPayline = 0;			
			// An empty list pays zero and leaves TrackedPayCombination as it was.
			if(iPossiblePayCombos.Count == 0)
			{
				return highestPayForPayline;
			}//End of if then 

            foreach (int iPayCombo in iPossiblePayCombos)
            {
				long currentPayLocal = LinePayValues[iPayCombo];
                
				// Combination 0 ends the loop at once, even if a combination seen earlier would
				// pay more.
				if(iPayline == CONST_INT_JACKPOT_PAYLINE && iPayCombo == CONST_INT_JACKPOT_PAY_COMBO)
				{
					highestPayForPayline = currentPayLocal;
					TrackedPayCombination = iPayCombo;
					break;					
                }
				else if (iPayline != CONST_INT_JACKPOT_PAYLINE && iPayCombo == CONST_INT_JACKPOT_PAY_COMBO)
				{
					// On any other line, combination 0 is paid and tracked as combination 1, so
					// LinePayValues must have at least two entries.
					highestPayForPayline = LinePayValues[iPayCombo + 1];
					TrackedPayCombination = (iPayCombo + 1);
					break;					
				}
				else if(currentPayLocal > highestPayForPayline)
				{
					// Only a strictly higher pay replaces the current one, so among equal pays the
					// first one seen is kept.
					highestPayForPayline = currentPayLocal;
					TrackedPayCombination = iPayCombo;
                }//End of if then 
			}//Next iPayCombo 	

			return highestPayForPayline;
		}//End of function GetPayForPayline

	}//End of Class BlackWhiteDoubleJackpotHDPayoutEvaluator
}//End of Namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
