/*
 * Supplies the game's random outcomes. Stops for the main reel set come from the base model, while
 * reel sets 1 to 5 draw each reel's stop from a per-reel weight table loaded by name and shift it
 * back two positions. The constructor registers the reel probability keys, the wheel stop weight
 * table and the wheel prize list. InitMathVars must run before any spin on sets 1 to 5, because
 * pwtReelWeights stays null until then. Symbols H to L found in a pay window become the reel set
 * indices to spin next, and cheat requests on those sets are routed through SetReelStops.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.HotShotBlazingSevensProgressiveVideoCashWheel
{
    using UnityEngine;
    using System.Collections.Generic;

    public class HotShotBlazingSevensProgressiveVideoCashWheelMathModel : HydraPhantomMathModel
    {
        // Weight Tables
        protected PhantomWeightTable[][][] pwtReelWeights;
        /// <summary>
        /// Set by SetCheatedReels when a reel set above 0 is cheated; SetReelStops then returns
        /// cheated stops for any reel set above 0, even when SpinIsCheated is false.
        /// </summary>
        private bool bCheatGIGs = false;

        #region Strings
        private const string STR_CONST_MAIN = "Main";
        private const string STR_CONST_B7S = "BlazingSevens";
        private const string STR_CONST_DL = "DiamondLine";
        private const string STR_CONST_DJ = "DoubleJP";
        private const string STR_CONST_TJ = "TripleJP";
        private const string STR_CONST_B7X = "B7X";
        
        private const string STR_CONST_WHEELSTOP_WEIGHTS= "WheelStopWeights";
        private const string STR_CONST_WHEEL_PRIZE_VALUES= "WheelPrizeValues";

        private const string STR_CONST_BASE_SEVENS_MIXED_PAY = "BaseSevensMixedPay";
        private const string STR_CONST_BASE_BARS_MIXED_PAY = "BaseBarMixedPay";

        private const string STR_CONST_B7_SEVENS_MIXED_PAY = "BlazingSevens_SevensMixedPay";
        private const string STR_CONST_B7_BARS_MIXED_PAY = "BlazingSevens_BarMixedPay";

        private const string STR_CONST_DL_BLAZING_SEVENS_DL_PAY = "DiamondLine_BlazingSevenDiamondLinePay";
        private const string STR_CONST_DL_SEVENS_DL_PAY = "DiamondLine_SevenDiamondLinePay";
        private const string STR_CONST_DL_SEVENS_MIXED_PAY = "DiamondLine_SevensMixedPay";
        private const string STR_CONST_DL_BARS_MIXED_PAY = "DiamondLine_BarMixedPay";

        private const string STR_CONST_DJ_TJ_SEVENS_MIXED_PAY = "DoubleAndTripleJPSevensMixedPay";
        private const string STR_CONST_DJ_TJ_BARS_MIXED_PAY = "DoubleAndTripleJPBarMixedPay";
        private const string STR_CONST_DJ_AND_TJ_ANY_SYMBOL_PAY = "DoubleAndTripleJPAnySymbolMixedPay";

        private const string STR_CONST_B7X_BARS_MIXED_PAY = "B7XBarsMixedPay";

        private string[] strBlazingSevensWeightedReels  = { "BlazingSevensWeightedReel1", "BlazingSevensWeightedReel2", "BlazingSevensWeightedReel3" };
        private string[] strDiamondLineWeightedReels    = { "DiamondLineWeightedReel1", "DiamondLineWeightedReel2", "DiamondLineWeightedReel3" };
        private string[] strDoubleJPWeightedReels       = { "DoubleJPWeightedReel1", "DoubleJPWeightedReel2", "DoubleJPWeightedReel3" };
        private string[] strTripleJPWeightedReels       = { "TripleJPWeightedReel1", "TripleJPWeightedReel2", "TripleJPWeightedReel3" };
        private string[] strB7XWeightedReels            = { "B7XWeightedReel1", "B7XWeightedReel2", "B7XWeightedReel3" };

        /// <summary>
        /// Rows are indexed by reel set id and read by InitReelStopWeights, which loads one weight
        /// table per name. Each row must hold three names because that loop reads reels 0 to 2.
        /// </summary>
        private string[][] strReelWeights = new string[6][];
        #endregion

        public HotShotBlazingSevensProgressiveVideoCashWheelMathModel() : base()
        {
            // Keys are added in the order of the REEL_SET_ constants, Main through B7X (0 to 5).
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_B7S);
            ReelProbKeys.Add(STR_CONST_DL);
            ReelProbKeys.Add(STR_CONST_DJ);
            ReelProbKeys.Add(STR_CONST_TJ);
            ReelProbKeys.Add(STR_CONST_B7X);

            strReelWeights[0] = strB7XWeightedReels;
            strReelWeights[1] = strBlazingSevensWeightedReels;
            strReelWeights[2] = strDiamondLineWeightedReels;
            strReelWeights[3] = strDoubleJPWeightedReels;
            strReelWeights[4] = strTripleJPWeightedReels;
            strReelWeights[5] = strB7XWeightedReels;

            // Registers the wheel stop weight table and the prize value list under the names that
            // GetNextWheelStop, GetWheelPrizeValues and GetPrizeForWheelStop read later.
            WeightKeys.Add(STR_CONST_WHEELSTOP_WEIGHTS);
            ValueKeys.Add(STR_CONST_WHEEL_PRIZE_VALUES);
        }

        public override void InitMathVars()
        {
            base.InitMathVars();
            // Runs after the base setup and fills pwtReelWeights, which GetRandomStopForReel reads
            // for every reel set above 0.
            InitReelStopWeights();
        }

        /// <summary>
        /// Returns one reel set index for each matching symbol, scanning reel by reel and row by
        /// row, so duplicates are kept: a window showing SYMBOL_J twice and SYMBOL_L once gives two
        /// 3s and one 5. A window with none of H to L gives an empty list.
        /// </summary>
        public List<int> AdjustActiveSetsForGIGs(PayWindow pPayWindow)
        {
            int iReel, iRow;
            
            List<int> activeSetIndices = new List<int>();

            for (iReel = 0; iReel < pPayWindow.Window.Length; iReel++)
            {
                for (iRow = 0; iRow < pPayWindow.Window[iReel].Length; iRow++)
                {
                    // The > 0 test drops the -1 that is returned for every symbol outside H to L.
                    if (MapGigSymbolToGigReelSet(pPayWindow.Window[iReel][iRow]) > 0)
                    {
                        activeSetIndices.Add(MapGigSymbolToGigReelSet(pPayWindow.Window[iReel][iRow]));
                    }
                }
            }


            return activeSetIndices;
        }

        private int MapGigSymbolToGigReelSet(int iSymbolID)
        {
            // H to L (7 to 11) map to 1 to 5, the same values as REEL_SET_BLAZING_SEVENS through
            // REEL_SET_B_SEVEN_X.
            switch (iSymbolID)
            {
                case HotShotBlazingSevensProgressiveVideoCashWheelSlotEnums.SYMBOL_H:
                    return 0x01;

                case HotShotBlazingSevensProgressiveVideoCashWheelSlotEnums.SYMBOL_I:
                    return 0x02;

                case HotShotBlazingSevensProgressiveVideoCashWheelSlotEnums.SYMBOL_J:
                    return 0x03;

                case HotShotBlazingSevensProgressiveVideoCashWheelSlotEnums.SYMBOL_K:
                    return 0x04;

                case HotShotBlazingSevensProgressiveVideoCashWheelSlotEnums.SYMBOL_L:
                    return 0x05;

                default:
                    break;
            }
            return -1;
        }

        public override void SetCheatedReels(int iReelSetID, int[][] iCheatStops)
        {
            // Only reel sets above 0 raise the flag; a cheat on the main set goes through the base
            // class alone.
            if (iReelSetID > 0)
            {
                bCheatGIGs = true;
            }

            base.SetCheatedReels(iReelSetID, iCheatStops);
        }

        /// <summary>
        /// This function sets the slot reel stop positions
        /// </summary>
        /// <param name="iReelSet">Index of the reel set to generate stops for.</param>
        public override int[] SetReelStops(int iReelSet)
        {
            int iReel;
            // The reel count comes from the chosen set's probability data, so the main set and the
            // three-reel sets each get an array of their own size.
            int iReelCount = ReelProbs[iReelSet].Length;
            int[] iReelStops = new int[iReelCount];

            // Cheated stops are returned whole and skip the random draw entirely.
            if( SpinIsCheated || ( bCheatGIGs && iReelSet > 0 ) )
                return GetCheatedReelStops(iReelSet);

            for (iReel = 0; iReel < iReelCount; iReel++)
            {
                iReelStops[iReel] = GetRandomStopForReel(iReelSet, iReel);
            }

            return iReelStops;
        }

        protected override int GetRandomStopForReel(int iReelSetId, int iReel)
        {
            // Reel set 0 falls through to the base draw; every other set uses its loaded weight
            // table.
            if (iReelSetId > 0)
            {
                int iStopIndex = 0;
                int iStopOffset = 0;

                int iReelLength = ReelProbs[iReelSetId][iReel].Length;

                iStopIndex = pwtReelWeights[0][iReelSetId][iReel].GetWeightedRandomID();

                iStopOffset = 2;

                // Adding the reel length before the modulo keeps the result non-negative, because
                // C#'s % keeps the dividend's sign. With 20 stops, ID 1 gives (1 - 2 + 20) % 20 =
                // 19 and ID 5 gives 3.
                return (iStopIndex - iStopOffset + iReelLength) % iReelLength;
            }

            return base.GetRandomStopForReel(iReelSetId, iReel);
        }

        public int[] GetWheelPrizeValues()
        {
            return GetArrayList(STR_CONST_WHEEL_PRIZE_VALUES).ToArray();
        }

        public int GetPrizeForWheelStop(int iStop)
        {
            return GetArrayListValueAt(STR_CONST_WHEEL_PRIZE_VALUES, iStop);
        }

        /// <summary>
        /// Returns a weighted random stop ID; GetPrizeForWheelStop reads the prize list at a given
        /// stop.
        /// </summary>
        public int GetNextWheelStop()
        {
            return GetWeightTable(STR_CONST_WHEELSTOP_WEIGHTS).GetWeightedRandomID();
        }

        private void InitReelStopWeights()
        {
            int iBonusMapIndex = 0;
            int iReel = 0;

            // The outer level holds one entry, so every lookup goes through pwtReelWeights[0]. The
            // middle level has REEL_SET_COUNT entries, and each holds three reel tables.
            pwtReelWeights = new PhantomWeightTable[1][][];
            pwtReelWeights[iBonusMapIndex] = new PhantomWeightTable[HotShotBlazingSevensProgressiveVideoCashWheelSlotEnums.REEL_SET_COUNT][];

            for(iBonusMapIndex = 0; iBonusMapIndex < HotShotBlazingSevensProgressiveVideoCashWheelSlotEnums.REEL_SET_COUNT; iBonusMapIndex++)
            {
                pwtReelWeights[0][iBonusMapIndex] = new PhantomWeightTable[3];
                for(iReel = 0; iReel < 3; iReel++)
                {
                    // Each table is fetched by the name stored at the same reel set and reel in
                    // strReelWeights.
                    pwtReelWeights[0][iBonusMapIndex][iReel] = Loader.GetWeightTable(strReelWeights[iBonusMapIndex][iReel]);
                }
            }
        }
    }
}
