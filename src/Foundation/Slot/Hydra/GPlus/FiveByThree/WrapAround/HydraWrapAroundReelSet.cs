/*
 * Evaluates wrap-around paylines: each payline shape within the bet count is tried once for every
 * start offset, one offset per active payline color, reading its rows from reels shifted by that
 * offset. Each result is reported under an index that packs the shape and the offset together, and
 * the color lookups unpack the offset to choose a color for each starting reel.
 */
using SmartMath;
using Game.Util;
using Game.Core;
using Game.Engine;
using Game.Core.Communication;
using Game.Foundation.Communication;

using Game.Common;
using Com.HitItRich.EGM;
using RENNOTIA.Foundation.Slot.Impl;
using RENNOTIA.Foundation.Slot.Hydra.Impl;
using RENNOTIA.GPlus.FiveByThree.Slot.Spin;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround
{
    public class HydraWrapAroundReelSet : HydraReelSet
    {
        public HydraWrapAroundReelSet(bool bShowAsCash = true) : base(bShowAsCash)
        {
        }
        /// <summary>
        /// Take 5 symbols per shape and offset 2: symbol k reads reel (k + 2) % 5, which gives
        /// reels 2, 3, 4, 0 and 1, and shape 7 of 20 is reported as 7 + 2 * 20 = 47. Shapes at or
        /// past the bet count are skipped.
        /// </summary>
        public override void DoPaylinePayouts()
        {
            this.bDoingPaylinePayouts = true;
            {
                for (int j = 0; j < this.pActivePaylineColors.Length; ++j)
                {
                    for(int i = 0; i < this.pActivePaylinesShapes.Length; ++i)
                    {
                        if(i < this.m_iPaylinesBetCount)
                        {
                            PhantomArrayList<HydraSymbol> hydraSymbols = new PhantomArrayList<HydraSymbol>();
                            for(int k = 0; k < this.pActivePaylinesShapes[i].Length; ++k)
                            {
                                int iReelID = (k + j) % this.pActivePaylinesShapes[i].Length;
                                hydraSymbols.Add(GetHydraSymbolImage(iReelID, this.pActivePaylinesShapes[i][k]));
                            }
                            SetPaylinePayout(hydraSymbols, i + j  * pActivePaylinesShapes.Length);
                        }
                    }
                }
            }
            // The results are resorted and the lookup cache is cleared only after every offset has
            // been evaluated.
            this.pCurrentWinningLines = this.ReSortWinningLines(this.pCurrentWinningLines);            
            this.symbols_DoPaylinePayoutLookup.Clear();
            this.bDoingPaylinePayouts = false;
        }
        public virtual int GetPaylineColorIndex(WinningLineInfo payline)
        {
            // Reverses the packing done in DoPaylinePayouts: index 47 with 20 shapes gives color
            // 2, which is the start offset.
            int ret = payline.paylineIndex / this.pActivePaylinesShapes.Length;  
            return ret;
        }

        public override PhantomColor GetPaylineColor(WinningLineInfo payline)
        {
            int ret = payline.paylineIndex / this.pActivePaylinesShapes.Length;
            return this.pActivePaylineColors[ret];
        }
    }
}
