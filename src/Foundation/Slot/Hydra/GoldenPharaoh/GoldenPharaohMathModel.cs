/*
 * Defines this game's math on top of GigMathModel. The constructor registers seven reel
 * probability keys in a fixed order, so reel set ids 0 and 1 are Main and Free and 2 to 6 are the
 * GIG sets; it also registers a jackpot prize list and free spin keys. InitMathVars then loads
 * multi-payout data by casting the loader to CombinationMathLoader. SetReelStops draws GIG stops
 * itself, one random stop per reel, and hands Main and Free to the base class. A flag written by
 * SetGIGBonusWillTriggerOnThisSpin reports whether the in-game bonus fires on the current spin.
 */
using RENNOTIA.Foundation.Slot.MathFoundation;
using Assets.Plugins.SG.Foundation.SG.Foundation.Slot.MathFoundation;

namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
	public class GoldenPharaohMathModel : GigMathModel {
			
		/*------------------------*
		 *	PRIVATE MATH VARIABLES
		 *------------------------*/
		private const string STR_CONST_JACKPOT_PRIZE = "JackpotPrize";

		private bool _bGIGBonusWillTriggerOnThisSpin;
	

		/*------------------------*
		 *	CONSTRUCTOR 
		 *------------------------*/ 

		public GoldenPharaohMathModel() {
            // The list position of each key lines up with REEL_SET_MAIN through REEL_SET_GIG5 (0
            // to 6), so keys must stay in this order.
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");
            ReelProbKeys.Add("GIG1");
            ReelProbKeys.Add("GIG2");
            ReelProbKeys.Add("GIG3");
            ReelProbKeys.Add("GIG4");
            ReelProbKeys.Add("GIG5");

            ValueKeys.Add(STR_CONST_JACKPOT_PRIZE);

            FreeSpinKeys.Add("FS_Count");
            FreeSpinKeys.Add("FS_Count");
        }

        public override void InitMathVars()
        {
            base.InitMathVars();

            MultiData = (Loader as CombinationMathLoader).GetMultiPayoutData();
        }

		public bool WillTheGameInGameBonusOccurOnThisSpin()
		{
			return _bGIGBonusWillTriggerOnThisSpin;
		}

		public void SetGIGBonusWillTriggerOnThisSpin(bool bWillTrigger)
		{
			_bGIGBonusWillTriggerOnThisSpin = bWillTrigger;
		}

        public override int[] SetReelStops(int iReelSet)
        {
            // Every id other than 0 or 1 takes the GIG path, so ids 2 to 6 each get one random
            // stop per reel.
            if (iReelSet != 0 && iReelSet != 1)	//	Gig
            {
                int iNumOfReels = ReelProbs[iReelSet].Length;

                int[] iStopPosition = new int[iNumOfReels];

                // When gigSpinCheated is set, preset stops replace the random draw.
                if (gigSpinCheated)
                    return GetCheatedReelStops(iReelSet);

                for (int iCurrReel = 0; iCurrReel < iNumOfReels; iCurrReel++)
                {
                    iStopPosition[iCurrReel] = GetRandomStopForReel(iReelSet, iCurrReel);
                }

                return iStopPosition;
            }
            else                                      //	Main or Free
            {
                return base.SetReelStops(iReelSet);
            }
        }

        public int GetMultiDataIndexForReelSet(int iReelSet)
        {
            // All GIG sets share multi-payout entry 2. For example, reel set 5 returns 2, while 0
            // and 1 pass through unchanged.
            int iIndex = 2;  //// 2 Gig set minipay  // follow multiPayout XML data

            /// all gig set is miniReelPay, 2~6
            if ( 2 <= iReelSet && iReelSet <= 6 )
                return iIndex;

            return iReelSet;
        }
			

        /// override for SG.Lib
        public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
        {
            // nBonusSymbols does not change the result; the award is the first entry of
            // FreeSpinAwardMap for any symbol count.
            return FreeSpinAwardMap[0];
        }


        /// override for SG.Lib
        public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
        {
            // As with the initial award, the retrigger count is the first map entry whatever the
            // number of bonus symbols.
            return FreeSpinRetriggerAwardMap[0];
        }


        public int GetJackpotWinAmount(int iJackpotID)
        {
            // iJackpotID indexes the JackpotPrize value list; ids 0 to 3 line up with
            // JACKPOT_LEVEL_ONE to JACKPOT_LEVEL_FOUR.
            return GetArrayListValueAt(STR_CONST_JACKPOT_PRIZE, iJackpotID);
        }

    }
}
