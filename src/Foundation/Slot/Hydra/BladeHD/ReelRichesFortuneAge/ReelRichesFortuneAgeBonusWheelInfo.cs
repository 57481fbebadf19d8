/*
 * Supplies per-reel (index 0–4) display data for the bonus wheel: colors, coin symbol ids, layer
 * ids, screen points looked up by anchor id through the asset map's coordLoader, and animation
 * compositions. At construction it builds a label for each of the 42 wedges of every reel's wheel
 * by reading that reel's strip from the math model. A stop whose strip value equals the reel's
 * jackpot value reads "JACKPOT", certain other values read "<tier> UP", and the rest read "CR "
 * plus the credit prize. The math model must already have loaded its wheel strips when this object
 * is created, because the constructor reads them at once.
 */
using UnityEngine;
using Phantom.Graphing;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
    public class ReelRichesFortuneAgeBonusWheelInfo
    {
        /// <summary>
        /// Label strips are sized from this constant and not from the math model, so each wheel
        /// strip must hold at least 42 entries or initialization throws out of range;
        /// GetNextWheelStop also wraps at this count.
        /// </summary>
        private const int NUM_WEDGES = 42;
        private ReelRichesFortuneAgeAssetMap pAssetMap;
        private ReelRichesFortuneAgeMathModel pMathModel;
        private string[][] pArray_BonusWheelTextStrips;

        /// <summary>
        /// All per-reel arrays below are indexed by reelId 0–4, so a reelId outside that range
        /// throws.
        /// </summary>
        private PhantomColor[] pReelColors = new PhantomColor[] { new PhantomColor(0.0f, 1.0f, 0.0f, 1.0f), new PhantomColor(1.0f, 0.0f, 1.0f, 1.0f), new PhantomColor(0.0f, 1.0f, 1.0f, 1.0f), new PhantomColor(1.0f, 1.0f, 0.0f, 1.0f), new PhantomColor(1.0f, 0.0f, 0.0f, 1.0f) };
        private int[] pCoinSymbolIds = new int[] { 13, 14, 15, 16, 17 };
        private int[] pJackpotLayerIds = new int[] { 12, 11, 10, 9, 8 };
        /// <summary>
        /// Strip value that marks a jackpot stop on each reel, e.g. reel 0 is a jackpot where its
        /// strip holds 0 and reel 2 where it holds 18.
        /// </summary>
        private int[] pJackpotValueOnWheelStrips = new int[] { 0, 9, 18, 27, 36 };
        private int[] pHighlightJackpotLayerIds = new int[] { 5, 4, 3, 2, 1 };


        public ReelRichesFortuneAgeBonusWheelInfo(ReelRichesFortuneAgeAssetMap assetMap, ReelRichesFortuneAgeMathModel mathModel)
        {
            pAssetMap = assetMap;
            pMathModel = mathModel;
            InitializeWheelStripTextArray();
        }

        public PhantomColor GetColorForReel(int reelId)
        {
            return pReelColors[reelId];
        }

        public int GetCoinSymbolIdForReel(int reelId)
        {
            return pCoinSymbolIds[reelId];
        }

        public int GetTallyBoxLayerId(int reelId)
        {
            return pJackpotLayerIds[reelId];
        }

        public int[] GetHighlightTallyBoxLayerIds()
        {
            return pHighlightJackpotLayerIds;
        }

        /// <summary>
        /// coin is 1-based (1–4), so coin 1 maps to anchor 70 and coin 0 throws.
        /// </summary>
        public PhantomPoint GetCoinTriggerMidPoint(int coin)
        {
            int[] anchorIds = new int[] { 70, 71, 72, 73 };
            return pAssetMap.coordLoader.GetMidPoint(anchorIds[coin-1]);
        }

        /// <summary>
        /// total (1–4) selects the anchor row and currentCount (1-based) the slot within it, e.g.
        /// total 3 with currentCount 2 gives anchor 86; any other total returns a default point.
        /// </summary>
        public PhantomPoint GetCoinToFrameMidPoint(int total, int currentCount)
        {
            PhantomPoint midPoint;
            int[] one_coint_anchorIds = new int[] { 82 };
            int[] two_coint_anchorIds = new int[] { 83, 84 };
            int[] three_coint_anchorIds = new int[] { 85, 86, 87 };
            int[] four_coint_anchorIds = new int[] { 88, 89, 90, 91 };

            switch(total)
            {
                case 1:
                    midPoint = pAssetMap.coordLoader.GetMidPoint(one_coint_anchorIds[currentCount-1]);
                    break;
                case 2:
                    midPoint = pAssetMap.coordLoader.GetMidPoint(two_coint_anchorIds[currentCount-1]);
                    break;
                case 3:
                    midPoint = pAssetMap.coordLoader.GetMidPoint(three_coint_anchorIds[currentCount-1]);
                    break;
                case 4:
                    midPoint = pAssetMap.coordLoader.GetMidPoint(four_coint_anchorIds[currentCount-1]);
                    break;
                default:
                    midPoint = new PhantomPoint();
                    break;
            }
            return midPoint;
        }

        public AnimatingAEComposition GetCoinBounceAEForReel(int reelId)
        {
            return pAssetMap.ae_Sym_CoinBounces[reelId];
        }

        /// <summary>
        /// numCoins is 1-based, so one coin uses the first composition.
        /// </summary>
        public AnimatingAEComposition GetFrameAppearAEForCoins(int numCoins)
        {
            return pAssetMap.ae_Wheel_Frame_Appears[numCoins - 1];
        }

        public AnimatingAEComposition GetFrameGlowAEForCoins(int numCoins)
        {
            return pAssetMap.ae_Wheel_Frame_Glows[numCoins - 1];
        }

        public PhantomPoint GetTallyBoxFontMidPoint(int reelId)
        {
            int[] anchorIds = new int[] { 15, 16, 17, 18, 19 };
            return pAssetMap.coordLoader.GetMidPoint(anchorIds[reelId]);
        }

        public PhantomPoint GetHighLightTallyBoxMidPoint(int reelId)
        {
            int[] anchorIds = new int[] { 77, 78, 79, 80, 81 };
            return pAssetMap.coordLoader.GetMidPoint(anchorIds[reelId]);
        }

        /// <summary>
        /// Compares the raw strip value at this stop with the reel's jackpot value from
        /// pJackpotValueOnWheelStrips.
        /// </summary>
        public bool IsWheelStopAJackpot(int reelId, int wheelStop)
        {
            int[] wheelStrip = pMathModel.GetWheelStripArray(reelId);
            return (wheelStrip[wheelStop] == pJackpotValueOnWheelStrips[reelId] ? true : false);
        }

        /// <summary>
        /// Returns an index into the jackpot names (1–4) for strip values that upgrade to a higher
        /// tier, or -1 otherwise, e.g. reel 1 with strip value 15 returns 3, labelled "GRAND UP";
        /// reel 4 and any other reel always return -1.
        /// </summary>
        public int GetWheelStopUpgradeNextJackpot(int reelId, int wheelStop)
        {
            int nextJackpot = -1;
            int[] wheelStrip = pMathModel.GetWheelStripArray(reelId);
            int currentWheelStrip = wheelStrip[wheelStop];
            switch(reelId)
            {
                case 0:
                    if (currentWheelStrip == 4) nextJackpot = 1;
                    else if (currentWheelStrip == 5) nextJackpot = 2;
                    else if (currentWheelStrip == 6) nextJackpot = 3;
                    else if (currentWheelStrip == 7) nextJackpot = 4;
                    break;
                case 1:
                    if (currentWheelStrip == 14) nextJackpot = 2;
                    else if (currentWheelStrip == 15) nextJackpot = 3;
                    else if (currentWheelStrip == 16) nextJackpot = 4;
                    break;
                case 2:
                    if (currentWheelStrip == 24) nextJackpot = 3;
                    else if (currentWheelStrip == 25) nextJackpot = 4;
                    break;
                case 3:
                    if (currentWheelStrip == 34) nextJackpot = 4;
                    break;
                default:
                    break;
            }
            return nextJackpot;
        }

        public int GetNumberOfWedgesOnWheel()
        {
            return NUM_WEDGES;
        }

        /// <summary>
        /// Wraps past the last wedge, so stop 41 is followed by 0.
        /// </summary>
        public int GetNextWheelStop(int wheelStop)
        {
            int nextWheelStop = wheelStop + 1;
            if (nextWheelStop >= NUM_WEDGES)
                nextWheelStop = 0;
            return nextWheelStop;
        }

        public string[] GetBonusWheelTextStrip(int reelId)
        {
            return pArray_BonusWheelTextStrips[reelId];
        }

        public string GetWheelStopPrizeText(int reelId, int wheelStop)
        {
            return pArray_BonusWheelTextStrips[reelId][wheelStop];
        }

        /// <summary>
        /// Fills the five 42-entry label strips once; later getters return these stored strings, so
        /// a strip changed after construction is not reflected.
        /// </summary>
        private void InitializeWheelStripTextArray()
        {
            string[] jackpotNames = new string[] { "MINI", "MINOR", "MAJOR", "GRAND", "MEGA" };

            pArray_BonusWheelTextStrips = new string[5][];
            for(int i = 0; i < 5; i++)
                pArray_BonusWheelTextStrips[i] = new string[NUM_WEDGES];

            for (int i = 0; i < 5; i++)
            {
                for( int j = 0; j < NUM_WEDGES; j++)
                {
                    // The jackpot check runs first, so a jackpot stop never gets upgrade or credit
                    // text.
                    if (IsWheelStopAJackpot(i, j))
                    {
                        pArray_BonusWheelTextStrips[i][j] = "JACKPOT";
                    }
                    else
                    {
                        // Stops that are neither a jackpot nor an upgrade fall through to the
                        // credit prize from the math model.
                        int nextJackpot = GetWheelStopUpgradeNextJackpot(i, j);
                        if(nextJackpot != -1)
                            pArray_BonusWheelTextStrips[i][j] = jackpotNames[nextJackpot] + " UP";
                        else
                            pArray_BonusWheelTextStrips[i][j] = "CR " + pMathModel.GetPrizeForWheelStop(i, j);
                    }
                }
            }
        }
    }
}
