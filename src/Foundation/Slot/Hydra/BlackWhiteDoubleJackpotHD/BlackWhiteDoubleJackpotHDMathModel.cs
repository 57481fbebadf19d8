using UnityEngine;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.MathFoundation;
using RENNOTIA.Foundation.Slot.MathFoundation.WeightTable;

namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
{
    public class BlackWhiteDoubleJackpotHDMathModel : HydraPhantomMathModel
    {
        //Key Constants for Number Value allocations or missing keys
		private const string STR_CONST_MAIN = "Main";
		private const string STR_CONST_SEVENS_MIXED_PAY = "SevensMixedPay";
		private const string STR_CONST_BAR_MIXED_PAY = "BarMixedPay";
		private const string STR_CONST_BARS_AND_SEVENS_MIXED_PAY = "BarsAndSevensMixedPay";
		private const string STR_CONST_LINE_5_JACKPOT_PAY = "JackpotLine5Pay";

		private static string[] str_WeightedReels = new string[] 
		{
		    "WeightedReel1",
		    "WeightedReel2",
		    "WeightedReel3"
		};

        /// <summary>
        /// Constructor Setup Lists.
        /// </summary>
		public BlackWhiteDoubleJackpotHDMathModel()
		{	
			//-----------------------------------	
            //Reel prob list
            int iLoopy = 0;
			ReelProbKeys.Add(STR_CONST_MAIN);	
		
            //-----------------------------------	
            // WeightTable list
            for (iLoopy = 0; iLoopy < (int)BlackWhiteDoubleJackpotHDSlotEnums.NUM_REELS ; iLoopy++ )
            {
                // Adds one weight table key per reel; NUM_REELS must not be more than the length
                // of str_WeightedReels (3).
                WeightKeys.Add(str_WeightedReels[iLoopy]);
            }
            
            //-----------------------------------	
            // Pay table value
            ValueKeys.Add(STR_CONST_SEVENS_MIXED_PAY);
		    ValueKeys.Add(STR_CONST_BAR_MIXED_PAY);
            ValueKeys.Add(STR_CONST_BARS_AND_SEVENS_MIXED_PAY);
            ValueKeys.Add(STR_CONST_LINE_5_JACKPOT_PAY);
		
		}//End of function BlackWhiteDoubleJackpotHDMathModel
		
        /// <summary>
        /// Returns the reel stops for a reel in a reel set.
        /// </summary>
        /// <param name="iReelSetId"></param>
        /// <param name="iReel"></param>
        /// <returns></returns>
        protected override int GetRandomStopForReel(int iReelSetId, int iReel)
        {
            string strWeightedReelKey = str_WeightedReels[ iReel ];
        		
		    // Weighted Reel plate
		    // Find the number of stops in the reel
		    int iReelLength = (ReelProbs[iReelSetId])[iReel].Length;
               
		    // Get a weighted stop for the reel
		    int iStop = GetWeightTable ( strWeightedReelKey ).GetWeightedRandomID();
		
		    // The weighted id is moved up by three rows, and adding the reel length before the
		    // modulo keeps the result from going negative; with a length of 22, id 1 gives (1 - 3
		    // + 22) % 22 = 20.
		    int iRowsOnReel = 3;	
		    // Add stops
		    // Need to add 3 rows so that we can get the stops below.
		    int iFinalStop = (iStop - iRowsOnReel + iReelLength) % iReelLength;
            return iFinalStop;
        }//End of function GetRandomStopForReel
		

		/// <summary>
		/// Returns the sevens mixed pay.
		/// </summary>
		/// <returns>The sevens mixed pay.</returns>
		public int[] GetSevensMixedPay() 
        {
			return GetArrayList(STR_CONST_SEVENS_MIXED_PAY).ToArray();
		}//End of function GetSevensMixedPay

        /// <summary>
        /// Gets the bar mixed pay.
        /// </summary>
        /// <returns>The bar mixed pay.</returns>
        public int[] GetBarMixedPay()
        {
            return GetArrayList(STR_CONST_BAR_MIXED_PAY).ToArray();
        }//End of function GetBarMixedPay

        /// <summary>
        /// Gets the bas and sevens mixed pay.
        /// </summary>
        /// <returns>The bas and sevens mixed pay.</returns>
        public int[] GetBasAndSevensMixedPay()
        {
            return GetArrayList(STR_CONST_BARS_AND_SEVENS_MIXED_PAY).ToArray();
        }//End of function GetBasAndSevensMixedPay

        /// <summary>
        /// Gets the line5 jackpot mixed pay.
        /// 52 Pay is just a LOGO on line 5
        /// </summary>
        /// <returns>The line5 jackpot mixed pay.</returns>
        public int[] GetLine5JackpotMixedPay()
        {
            return GetArrayList(STR_CONST_LINE_5_JACKPOT_PAY).ToArray();
        }//End of function GetLine5JackpotMixedPay
    }//End of Class BlackWhiteDoubleJackpotHDMathModel
}//End of Namespace RENNOTIA.Foundation.Slot.Hydra.BlackWhiteDoubleJackpotHD
