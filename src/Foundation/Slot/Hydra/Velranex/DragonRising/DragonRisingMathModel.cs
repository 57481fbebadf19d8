/*
 * Supplies the Dragon Rising reel math. It registers the table names the base model reads, picks
 * each reel stop from a per-reel weight table, and decides on each mystery replacement pass
 * whether envelope symbols may stay on the first reel. SetMysteryReplacementSymbols sets the
 * envelope flag before the base builds replacements, so GetMysteryReplacementSymbol sees that
 * pass's decision. It also fixes free-spin counts and reads the red-envelope prize and scatter
 * pays from value lists.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonRising {
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DragonRisingMathModel : HydraPhantomMathModel
    {
        private const string STR_CONST_MAIN  = "Main";
        private const string STR_CONST_FREE  = "Free";
        private const string STR_CONST_BANK_PROGRESSIVE_WEIGHTS = "RedEnvelopeTriggerWeight";
        private const string STR_CONST_RED_ENVELOPE_JACKPOT_PRIZE_VALUE = "RedEnvelopeJackpotValue";
        private const string STR_CONST_SCATTER_PAY_VALUES = "ScatterPay";

        private bool bWillAddRedEnvelopesToReelStrips = false;

        private string[] strMainWeightedReels = new string[5] {
            "MainWeightedReel1",
            "MainWeightedReel2",
            "MainWeightedReel3",
            "MainWeightedReel4",
            "MainWeightedReel5"
        };

        private string[] strFSWeightedReels = new string[5] {
            "FreeWeightedReel1",
            "FreeWeightedReel2",
            "FreeWeightedReel3",
            "FreeWeightedReel4",
            "FreeWeightedReel5"
        };
        
        // Constructors
        public DragonRisingMathModel ()
        {
            // The keys added here are the same constants that the methods below pass to
            // GetWeightTable, GetArrayList and GetArrayListValueAt.
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_FREE);

            for (int iReelIdx = 0; iReelIdx < 5; iReelIdx++)
            {
                WeightKeys.Add(strMainWeightedReels[iReelIdx]);
                WeightKeys.Add(strFSWeightedReels[iReelIdx]);
            }

            WeightKeys.Add(STR_CONST_BANK_PROGRESSIVE_WEIGHTS);
            
            ValueKeys.Add(STR_CONST_RED_ENVELOPE_JACKPOT_PRIZE_VALUE);
            ValueKeys.Add(STR_CONST_SCATTER_PAY_VALUES);
        }

        public bool IsCheatingEnabled { get; set; }

        public bool WillAddRedEnvelopesToReelStrips
        {
            get
            {
                return bWillAddRedEnvelopesToReelStrips;
            }
            set
            {
                // Outside cheat mode the assigned value is discarded and the trigger weight table
                // is rolled instead, so only cheat mode can force the envelope choice.
                bWillAddRedEnvelopesToReelStrips = IsCheatingEnabled ? value : ShouldWeAddRedEnvelopesToReelStrips();
            }
        }

        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            int reelLength = ReelProbs[iReelSetId][iReel].Length;
            // Reel set 0 uses the main weight tables, and every other set uses the free-spin ones.
            string targetReelKey = ((iReelSetId == 0) ? strMainWeightedReels : strFSWeightedReels)[iReel];

            int iNewStop = GetWeightTable(targetReelKey).GetWeightedRandomID();
            int targetStop = 2;
            // Steps the weighted position back by 2 with wraparound, so the chosen position lands
            // two places after the returned stop. Example: a reel length of 40 and weighted ID 1
            // gives (1 + 40 - 2) % 40 = 39. Adding reelLength keeps the sum non-negative for IDs 0
            // and 1.
            return (iNewStop + reelLength - targetStop) % reelLength;
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            WillAddRedEnvelopesToReelStrips = ShouldWeAddRedEnvelopesToReelStrips();
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            // Only on reel index 0, and only when envelopes were not rolled in, do envelope
            // symbols become their base symbols. Other reels and symbols fall through to the base.
            if (iReel == 0 && !bWillAddRedEnvelopesToReelStrips && SymbolIsAnEnvelope(iClumpIndex))
            {
                return MapEnvelopeSymbolIDToBaseSymbolID(iClumpIndex);
            }

            return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
        }

        public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
        {
            // Always 5, whatever the bonus symbol count.
            return 5;
        }

        public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
        {
            // One extra spin per bonus symbol, so 3 symbols add 3 spins.
            return nBonusSymbols;
        }

        public long GetRedEnvelopePrize()
        {
            // Reads the first entry of the jackpot value list.
            return GetArrayListValueAt(STR_CONST_RED_ENVELOPE_JACKPOT_PRIZE_VALUE, 0);
        }

        public int[] GetScatterSymbolPay()
        {
            return GetArrayList(STR_CONST_SCATTER_PAY_VALUES).ToArray();
        }

        private bool ShouldWeAddRedEnvelopesToReelStrips()
        {
            // Any ID other than 0 from the trigger table means envelopes are added.
            return GetWeightTable(STR_CONST_BANK_PROGRESSIVE_WEIGHTS).GetWeightedRandomID() != 0;
        }

        private bool SymbolIsAnEnvelope(int iSymbolIndex)
        {
            return
                iSymbolIndex == (int)DragonRisingSlotEnums.SYMBOL_H_ENVELOPE_JACK_RIGHT ||
                iSymbolIndex == (int)DragonRisingSlotEnums.SYMBOL_I_ENVELOPE_TEN_RIGHT ||
                iSymbolIndex == (int)DragonRisingSlotEnums.SYMBOL_J_ENVELOPE_NINE_LEFT ||
                iSymbolIndex == (int)DragonRisingSlotEnums.SYMBOL_K_ENVELOPE_NINE_RIGHT;
        }

        private int MapEnvelopeSymbolIDToBaseSymbolID(int iEnvelopeSymbolID)
        {
            switch (iEnvelopeSymbolID)
            {
                // Example: SYMBOL_J_ENVELOPE_NINE_LEFT (10) and SYMBOL_K_ENVELOPE_NINE_RIGHT (11)
                // both become SYMBOL_G (7). IDs that are not envelopes pass through unchanged.
                case (int)DragonRisingSlotEnums.SYMBOL_J_ENVELOPE_NINE_LEFT:
                case (int)DragonRisingSlotEnums.SYMBOL_K_ENVELOPE_NINE_RIGHT:
                    return (int)DragonRisingSlotEnums.SYMBOL_G;
                case (int)DragonRisingSlotEnums.SYMBOL_I_ENVELOPE_TEN_RIGHT:
                    return (int)DragonRisingSlotEnums.SYMBOL_F;
                case (int)DragonRisingSlotEnums.SYMBOL_H_ENVELOPE_JACK_RIGHT:
                    return (int)DragonRisingSlotEnums.SYMBOL_E;
                default:
                    return iEnvelopeSymbolID;
            }
        }
    }
}
