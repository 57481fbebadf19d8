/*
 * Extends the weighted math model with this game's tables: the constructor registers the
 * reel-probability, weight and value-list keys with the base model, and the methods draw from
 * them. Each SetMysteryReplacementSymbols pass first rolls the progressive pick level, the
 * envelope trigger and the clump choice. Those stored results then steer
 * GetMysteryReplacementSymbol, ShouldWeTriggerProgressivePickem, GetSymbolToReveal and the pick
 * script. GetJackpotMatchingPickScript turns the pick weights into a shuffled prize pool and cuts
 * it into a reveal sequence.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuDaoLe
{
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public partial class FuDaoLeMathModel : HydraPhantomMathModel
    {
        private const string STR_CONST_BANKPROGRESSIVE_PRIZE_VALUES = "BankProgressivePrizeValues";
        private const string STR_CONST_BANK_PROGRESSIVE_WEIGHTS = "BankProgressiveWeight";
        private const string STR_CONST_BASE_CLUMP_CHOICE = "BaseClumpChoice";
        private const string STR_CONST_BONUS_SYMBOL_PAY = "BonusSymbolPay";
        private const string STR_CONST_FREE = "Free";
        private const string STR_CONST_FS_CLUMP_CHOICE = "FSClumpChoice";
        private const string STR_CONST_MAIN = "Main";
        private const string STR_CONST_PROGRESSIVE_LEVEL_WEIGHT = "ProgressiveLevelWeight";
        private const string STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES = "ProgressivePickPrizeValues";
        private const string STR_CONST_PROGRESSIVE_PICK_WEIGHTS = "ProgressivePickWeights";
        /// <summary>
        /// Matches the five per-reel weight table names below, which GetNextReelStop indexes by
        /// reel.
        /// </summary>
        private const int NUM_REELS = 5;
        /// <summary>
        /// Holds -1 until the first SetMysteryReplacementSymbols pass; GetSymbolToReveal returns it
        /// as is.
        /// </summary>
        private int iClumpChoice = -1;
        /// <summary>
        /// A value of 0 means no progressive pick, which is exactly what
        /// ShouldWeTriggerProgressivePickem tests.
        /// </summary>
        private int iPickProgLevel = 0;
        private bool bWillTriggerEnvelopeFeature = false;
        private readonly string[] strMainWeightedReels = new string[] { "MainWeightedReel1", "MainWeightedReel2", "MainWeightedReel3", "MainWeightedReel4", "MainWeightedReel5" };
        private readonly string[] strFSWeightedReels = new string[] { "FSWeightedReel1", "FSWeightedReel2", "FSWeightedReel3", "FSWeightedReel4", "FSWeightedReel5" };

        public FuDaoLeMathModel()
        {
            // Weights keys
            this.ReelProbKeys.Add(STR_CONST_MAIN);
            this.ReelProbKeys.Add(STR_CONST_FREE);

            for (int i = 0; i < NUM_REELS; i++)
            {
                this.WeightKeys.Add(this.strMainWeightedReels[i]);
                this.WeightKeys.Add(this.strFSWeightedReels[i]);
            }

            this.WeightKeys.Add(STR_CONST_BASE_CLUMP_CHOICE);
            this.WeightKeys.Add(STR_CONST_FS_CLUMP_CHOICE);
            this.WeightKeys.Add(STR_CONST_PROGRESSIVE_PICK_WEIGHTS);
            this.WeightKeys.Add(STR_CONST_BANK_PROGRESSIVE_WEIGHTS);
            this.WeightKeys.Add(STR_CONST_PROGRESSIVE_LEVEL_WEIGHT);

            // Value list keys
            this.ValueKeys.Add(STR_CONST_BANKPROGRESSIVE_PRIZE_VALUES);
            this.ValueKeys.Add(STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES);
            this.ValueKeys.Add(STR_CONST_BONUS_SYMBOL_PAY);
        }

        public long GetBankProgressivePrize()
        {
            return base.GetArrayListValueAt(STR_CONST_BANKPROGRESSIVE_PRIZE_VALUES, 1);
        }

        /// <summary>
        /// Reel set 0 draws from the main per-reel table, and any other id from the free-spin one.
        /// The weighted stop is shifted back two positions with wraparound: on a 40-stop reel, 5
        /// gives 3 and 0 gives (0 + 40 - 2) % 40 = 38. Adding numReelStops keeps the result
        /// non-negative for draws of 0 and 1.
        /// </summary>
        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            int numReelStops = base.ReelProbs[iReelSetId][iReel].Length;

            string weightTableKey = (iReelSetId == 0) ? this.strMainWeightedReels[iReel] : this.strFSWeightedReels[iReel];

            int iStop = this.GetWeightTable(weightTableKey).GetWeightedRandomID();
            int iOffset = 2; // we need to offset (2) rows from the top so the result land (1) from the bottom
            return ((iStop + numReelStops - iOffset) % numReelStops);
        }

        public long GetProgressivePrizeValue(int iProgressiveLevel)
        {
            return base.GetArrayListValueAt(STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES, iProgressiveLevel);
        }

        /// <summary>
        /// Any nonzero draw triggers, and every call rolls again.
        /// </summary>
        public bool ShouldWeTriggerEnvelopeFeature()
        {
            return this.GetWeightTable(STR_CONST_BANK_PROGRESSIVE_WEIGHTS).GetWeightedRandomID() != 0;
        }

        public bool ShouldWeTriggerProgressivePickem()
        {
            return this.iPickProgLevel != 0;
        }

        /// <summary>
        /// The level, envelope flag and clump choice are set before the base call, so any
        /// GetMysteryReplacementSymbol call made during it sees this pass's values. Free spins use
        /// their own clump table.
        /// </summary>
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            this.SetProgLevel();
            this.WillTriggerEnvelopeFeature = this.ShouldWeTriggerEnvelopeFeature();

            string strWeightTableKey = (bDoingFreeSpins) ? STR_CONST_FS_CLUMP_CHOICE : STR_CONST_BASE_CLUMP_CHOICE;
            this.iClumpChoice = this.GetWeightTable(strWeightTableKey).GetWeightedRandomID();

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        public int[] GetBonusSymbolPay()
        {
            return GetArrayList(STR_CONST_BONUS_SYMBOL_PAY).ToArray();
        }

        /// <summary>
        /// Each prize index from 1 up is added as many times as its pick weight, tagged with that
        /// index as its type. With weights 3, 2 and 4 for indexes 1 to 3, the pool holds nine
        /// prizes. The pool is shuffled before GenerateResultScript reads it in order.
        /// </summary>
        public PhantomPickemPrizeList GetJackpotMatchingPickScript()
        {
            PhantomPickemPrizeList ppplGen = new PhantomPickemPrizeList();
            // 0 is the "0" value, so we can ignore that
            for (int i = 1; i < GetArrayList(STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES).Count; ++i)
            {
                int numToAdd = GetWeightTable(STR_CONST_PROGRESSIVE_PICK_WEIGHTS).GetWeightForUniqueID(i);

                for (int j = 0; j < numToAdd; ++j)
                {
                    ppplGen.AddPrize(GetArrayListValueAt(STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES, i), i);
                }
            }

            // Randomize order of award list so the exact order of the prize isn't known
            //	(otherwise, it would tell you what prize would come next)
            ppplGen.Shuffle();

            return GenerateResultScript(ppplGen);
        }

        /// <summary>
        /// On reel 0, unless the envelope feature was rolled, envelope clump symbols become their
        /// base symbols, so with no feature this override never returns an envelope id there.
        /// </summary>
        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            if ((iReel == 0) && !bWillTriggerEnvelopeFeature && SymbolIsAnEnvelope(iClumpIndex))
            {
                return MapEnvelopeSymbolIDToBaseSymbolID(iClumpIndex);
            }

            return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
        }

        /// <summary>
        /// Takes prizes in pool order while their type has been taken fewer than twice. A prize
        /// whose type already has two is skipped, unless the rolled level also has two; in that
        /// case the level's prize is added as its third match and the list ends. With level 2 and
        /// types 1, 2, 1, 2, 3, 1, the result is 1, 2, 1, 2, 3, 2. Prize types and the level must
        /// stay below 5.
        /// </summary>
        private PhantomPickemPrizeList GenerateResultScript(PhantomPickemPrizeList ppplGen)
        {
            int[] iPickedAwards = new int[5];
            PhantomPickemPrizeList prizeList = new PhantomPickemPrizeList();

            for (int i = 0; i < ppplGen.prizes.Count; ++i)
            {
                PhantomPickemPrize award = ppplGen.GetNext();
                if (iPickedAwards[award.iPrizeType] < 2)
                {
                    prizeList.Add(award);
                    ++iPickedAwards[award.iPrizeType];
                }
                else
                {
                    if (iPickedAwards[this.iPickProgLevel] == 2)
                    {
                        prizeList.AddPrize(GetArrayListValueAt(STR_CONST_PROGRESSIVE_PICK_PRIZE_VALUES, iPickProgLevel), iPickProgLevel);
                        break;
                    }
                }
            }

            return prizeList;
        }

        public bool WillTriggerEnvelopeFeature
        {
            get
            {
                return bWillTriggerEnvelopeFeature;
            }
            set
            {
                this.bWillTriggerEnvelopeFeature = ShouldWeTriggerEnvelopeFeature();
            }
        }

        public int GetSymbolToReveal()
        {
            return iClumpChoice;
        }

        /// <summary>
        /// The setter overrides the roll, and the next SetMysteryReplacementSymbols pass overwrites
        /// it again.
        /// </summary>
        public int ProgressiveLevel
        {
            get { return this.iPickProgLevel; }
            set { this.iPickProgLevel = value; }
        }

        private void SetProgLevel()
        {
            this.iPickProgLevel = this.GetWeightTable(STR_CONST_PROGRESSIVE_LEVEL_WEIGHT).GetWeightedRandomID();
        }

        private bool SymbolIsAnEnvelope(int iSymbolIndex)
        {
            if (iSymbolIndex == 0x10 || iSymbolIndex == 0x11 || iSymbolIndex == 0x12 || iSymbolIndex == 0x13)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps 0x10 to 0xD and 0x11 to 0xE, and both 0x12 and 0x13 to 0xF; other ids pass through
        /// unchanged.
        /// </summary>
        private int MapEnvelopeSymbolIDToBaseSymbolID(int iEnvelopeSymbolID)
        {
            switch (iEnvelopeSymbolID)
            {
                case 0x12:
                    return 0xF;
                case 0x11:
                    return 0xE;
                case 0x10:
                    return 0xD;

                case 0x13:
                    return 0xF;
                default:
                    return iEnvelopeSymbolID;
            }
        }
    }
}
