/*
 * Runs the reel math for a slot with free spins and a Hold and Play feature, on top of
 * HydraPhantomMathModel. The constructor registers the reel-set, weight-table and value-list keys
 * the base class works from. InitMathVars then seeds a 40-cell reel mapping and caches the normal
 * free-spin options. On each SetReelProbs call, Main and Free strips are copied with every -1 stop
 * replaced by a weighted pick. Hold and Play strips are copied from the auxiliary reel that
 * _ReelsMapping assigns to each cell. TriggerHoldAndPlayFeature rebuilds that mapping and
 * GetRandomStopForReel follows it, so InitMathVars must run before either.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet
{
    using System.Collections.Generic;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// IL2CPP builds of this class skip null, array-bounds and divide-by-zero checks, so a bad
    /// index into _ReelsMapping, iCheatReels or the pattern arrays below is not caught at runtime
    /// there.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class UltimateFireLinkChinaStreetMathModel : HydraPhantomMathModel
    {
        #region Constants

        /// <summary>
        /// The multiplier table keys are these prefixes plus a group index from 0 to 4, for example
        /// "Normal_FS_Mult_" + 2 gives "Normal_FS_Mult_2"; the constructor and GetWildMultiplier
        /// must build them the same way.
        /// </summary>
        private const string _STR_CONST_NORMAL_FS_MULT_PREFIX = "Normal_FS_Mult_";
        private const string _STR_CONST_MYSTERY_FS_MULT_PREFIX = "Mystery_FS_Mult_";
        private const string _STR_CONST_MYSTERY_FS_OPTIONS = "Mystery_FS_Options";

        /// <summary>
        /// Each key names a one-based reel and a stop on its strip. GetClumpSymbol rebuilds the
        /// same text from the prefix and suffix at the end of this block, so every -1 stop on the
        /// Main or Free strips needs a matching entry here. For example, reel index 0 and stop 4
        /// give "R1_Stop_4".
        /// </summary>
        private const string _STR_WEIGHT_R1_STOP_4 = "R1_Stop_4";
        private const string _STR_WEIGHT_R1_STOP_11 = "R1_Stop_11";
        private const string _STR_WEIGHT_R1_STOP_14 = "R1_Stop_14";
        private const string _STR_WEIGHT_R1_STOP_15 = "R1_Stop_15";
        private const string _STR_WEIGHT_R1_STOP_16 = "R1_Stop_16";
        private const string _STR_WEIGHT_R1_STOP_17 = "R1_Stop_17";
        private const string _STR_WEIGHT_R1_STOP_18 = "R1_Stop_18";
        private const string _STR_WEIGHT_R1_STOP_19 = "R1_Stop_19";
        private const string _STR_WEIGHT_R1_STOP_21 = "R1_Stop_21";
        private const string _STR_WEIGHT_R1_STOP_23 = "R1_Stop_23";
        private const string _STR_WEIGHT_R1_STOP_34 = "R1_Stop_34";
        private const string _STR_WEIGHT_R1_STOP_36 = "R1_Stop_36";
        private const string _STR_WEIGHT_R1_STOP_38 = "R1_Stop_38";
        private const string _STR_WEIGHT_R1_STOP_39 = "R1_Stop_39";
        private const string _STR_WEIGHT_R1_STOP_45 = "R1_Stop_45";
        private const string _STR_WEIGHT_R1_STOP_49 = "R1_Stop_49";
        private const string _STR_WEIGHT_R1_STOP_50 = "R1_Stop_50";
        private const string _STR_WEIGHT_R1_STOP_52 = "R1_Stop_52";
        private const string _STR_WEIGHT_R1_STOP_56 = "R1_Stop_56";
        private const string _STR_WEIGHT_R1_STOP_62 = "R1_Stop_62";
        private const string _STR_WEIGHT_R1_STOP_69 = "R1_Stop_69";
        private const string _STR_WEIGHT_R1_STOP_70 = "R1_Stop_70";
        private const string _STR_WEIGHT_R1_STOP_72 = "R1_Stop_72";
        private const string _STR_WEIGHT_R1_STOP_74 = "R1_Stop_74";
        private const string _STR_WEIGHT_R1_STOP_76 = "R1_Stop_76";
        private const string _STR_WEIGHT_R1_STOP_77 = "R1_Stop_77";
        private const string _STR_WEIGHT_R1_STOP_78 = "R1_Stop_78";
        private const string _STR_WEIGHT_R1_STOP_89 = "R1_Stop_89";
        private const string _STR_WEIGHT_R1_STOP_91 = "R1_Stop_91";
        private const string _STR_WEIGHT_R1_STOP_93 = "R1_Stop_93";

        private const string _STR_WEIGHT_R2_STOP_6 = "R2_Stop_6";
        private const string _STR_WEIGHT_R2_STOP_8 = "R2_Stop_8";
        private const string _STR_WEIGHT_R2_STOP_9 = "R2_Stop_9";
        private const string _STR_WEIGHT_R2_STOP_11 = "R2_Stop_11";
        private const string _STR_WEIGHT_R2_STOP_13 = "R2_Stop_13";
        private const string _STR_WEIGHT_R2_STOP_19 = "R2_Stop_19";
        private const string _STR_WEIGHT_R2_STOP_20 = "R2_Stop_20";
        private const string _STR_WEIGHT_R2_STOP_23 = "R2_Stop_23";
        private const string _STR_WEIGHT_R2_STOP_25 = "R2_Stop_25";
        private const string _STR_WEIGHT_R2_STOP_27 = "R2_Stop_27";
        private const string _STR_WEIGHT_R2_STOP_30 = "R2_Stop_30";
        private const string _STR_WEIGHT_R2_STOP_31 = "R2_Stop_31";
        private const string _STR_WEIGHT_R2_STOP_37 = "R2_Stop_37";
        private const string _STR_WEIGHT_R2_STOP_47 = "R2_Stop_47";
        private const string _STR_WEIGHT_R2_STOP_48 = "R2_Stop_48";
        private const string _STR_WEIGHT_R2_STOP_53 = "R2_Stop_53";
        private const string _STR_WEIGHT_R2_STOP_62 = "R2_Stop_62";
        private const string _STR_WEIGHT_R2_STOP_63 = "R2_Stop_63";
        private const string _STR_WEIGHT_R2_STOP_70 = "R2_Stop_70";
        private const string _STR_WEIGHT_R2_STOP_90 = "R2_Stop_90";
        private const string _STR_WEIGHT_R2_STOP_92 = "R2_Stop_92";
        private const string _STR_WEIGHT_R2_STOP_95 = "R2_Stop_95";

        private const string _STR_WEIGHT_R3_STOP_8 = "R3_Stop_8";
        private const string _STR_WEIGHT_R3_STOP_35 = "R3_Stop_35";
        private const string _STR_WEIGHT_R3_STOP_41 = "R3_Stop_41";
        private const string _STR_WEIGHT_R3_STOP_42 = "R3_Stop_42";
        private const string _STR_WEIGHT_R3_STOP_43 = "R3_Stop_43";
        private const string _STR_WEIGHT_R3_STOP_56 = "R3_Stop_56";
        private const string _STR_WEIGHT_R3_STOP_57 = "R3_Stop_57";
        private const string _STR_WEIGHT_R3_STOP_62 = "R3_Stop_62";
        private const string _STR_WEIGHT_R3_STOP_81 = "R3_Stop_81";
        private const string _STR_WEIGHT_R3_STOP_91 = "R3_Stop_91";
        private const string _STR_WEIGHT_R3_STOP_93 = "R3_Stop_93";
        private const string _STR_WEIGHT_R3_STOP_94 = "R3_Stop_94";
        private const string _STR_WEIGHT_R3_STOP_95 = "R3_Stop_95";
        private const string _STR_WEIGHT_R3_STOP_98 = "R3_Stop_98";

        private const string _STR_WEIGHT_R4_STOP_2 = "R4_Stop_2";
        private const string _STR_WEIGHT_R4_STOP_12 = "R4_Stop_12";
        private const string _STR_WEIGHT_R4_STOP_13 = "R4_Stop_13";
        private const string _STR_WEIGHT_R4_STOP_45 = "R4_Stop_45";
        private const string _STR_WEIGHT_R4_STOP_46 = "R4_Stop_46";
        private const string _STR_WEIGHT_R4_STOP_65 = "R4_Stop_65";
        private const string _STR_WEIGHT_R4_STOP_70 = "R4_Stop_70";
        private const string _STR_WEIGHT_R4_STOP_72 = "R4_Stop_72";
        private const string _STR_WEIGHT_R4_STOP_76 = "R4_Stop_76";
        private const string _STR_WEIGHT_R4_STOP_92 = "R4_Stop_92";
        private const string _STR_WEIGHT_R4_STOP_94 = "R4_Stop_94";
        private const string _STR_WEIGHT_R4_STOP_99 = "R4_Stop_99";

        private const string _STR_WEIGHT_R5_STOP_9 = "R5_Stop_9";
        private const string _STR_WEIGHT_R5_STOP_19 = "R5_Stop_19";
        private const string _STR_WEIGHT_R5_STOP_44 = "R5_Stop_44";
        private const string _STR_WEIGHT_R5_STOP_51 = "R5_Stop_51";
        private const string _STR_WEIGHT_R5_STOP_52 = "R5_Stop_52";
        private const string _STR_WEIGHT_R5_STOP_57 = "R5_Stop_57";
        private const string _STR_WEIGHT_R5_STOP_68 = "R5_Stop_68";
        private const string _STR_WEIGHT_R5_STOP_82 = "R5_Stop_82";
        private const string _STR_WEIGHT_R5_STOP_84 = "R5_Stop_84";
        private const string _STR_WEIGHT_R5_STOP_88 = "R5_Stop_88";

        /// <summary>
        /// Joined as prefix + (reel index + 1) + suffix + stop, so reel index 2 with stop 41 yields
        /// "R3_Stop_41".
        /// </summary>
        private const string _STR_WEIGHT_REEL_STOP_PREFIX = "R";
        private const string _STR_WEIGHT_REEL_STOP_SUFFIX = "_Stop_";

        /// <summary>
        /// Value-list keys: the awarded-spins and multiplier-index lists are read in pairs at the
        /// same position.
        /// </summary>
        private const string _STR_CONST_HOLD_AND_PLAY_PRIZES = "HoldAndPlayPrizes";
        private const string _STR_CONST_NORMAL_FS_AWARDED = "NormalFreeSpinsAwarded";
        private const string _STR_CONST_NORMAL_FS_MULT_INDEX = "NormalFreeSpinsMultiplierIndex";

        private const string _STR_CONST_MYSTERY_FS_AWARDED = "MysteryFreeSpinsAwarded";
        private const string _STR_CONST_MYSTERY_FS_MULT_INDEX = "MysteryFreeSpinsMultiplierIndex";
        #endregion

        /// <summary>
        /// A forced symbol for each of the five reel indices, applied by GetClumpSymbol only while
        /// IsCheatingEnabled is set; -1 leaves that reel to its weight tables.
        /// </summary>
        public int[] iCheatReels;

        public UltimateFireLinkChinaStreetMathModel()
        {
            // Set the reel prob keys (in order as listed)
            this.ReelProbKeys.Add("Main");
            // The list positions become reel-set ids: Main 0, Free 1, HoldAndPlay 2 and
            // HoldAndPlayAuxiliary 3. SetReelProbs and GetRandomStopForReel use those numbers
            // directly, so reordering these calls changes which strips they read.
            this.ReelProbKeys.Add("Free");
            this.ReelProbKeys.Add("HoldAndPlay");
            this.ReelProbKeys.Add("HoldAndPlayAuxiliary");

            // Mystery free spins options weight table
            this.WeightKeys.Add(_STR_CONST_MYSTERY_FS_OPTIONS);

            // Normal/Mystery FS multiplier keys
            for (int i = 0; i < 5; i++)
            {
                // Registers groups 0 to 4 for both modes, so GetWildMultiplier has a table only
                // for group indices in that range.
                this.WeightKeys.Add(_STR_CONST_NORMAL_FS_MULT_PREFIX + i);
                this.WeightKeys.Add(_STR_CONST_MYSTERY_FS_MULT_PREFIX + i);
            }

            // Main game weight keys
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_4);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_11);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_14);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_15);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_16);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_17);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_18);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_19);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_21);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_23);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_34);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_36);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_38);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_39);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_45);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_49);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_50);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_52);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_56);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_62);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_69);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_70);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_72);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_74);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_76);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_77);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_78);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_89);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_91);
            this.WeightKeys.Add(_STR_WEIGHT_R1_STOP_93);

            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_6);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_8);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_9);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_11);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_13);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_19);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_20);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_23);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_25);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_27);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_30);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_31);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_37);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_47);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_48);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_53);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_62);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_63);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_70);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_90);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_92);
            this.WeightKeys.Add(_STR_WEIGHT_R2_STOP_95);

            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_8);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_35);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_41);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_42);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_43);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_56);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_57);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_62);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_81);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_91);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_93);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_94);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_95);
            this.WeightKeys.Add(_STR_WEIGHT_R3_STOP_98);

            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_2);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_12);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_13);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_45);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_46);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_65);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_70);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_72);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_76);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_92);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_94);
            this.WeightKeys.Add(_STR_WEIGHT_R4_STOP_99);

            this.WeightKeys.Add(_STR_WEIGHT_R5_STOP_9);
            this.WeightKeys.Add(_STR_WEIGHT_R5_STOP_19);
            this.WeightKeys.Add(_STR_WEIGHT_R5_STOP_44);
            this.WeightKeys.Add(_STR_WEIGHT_R5_STOP_51);
            this.WeightKeys.Add(_STR_WEIGHT_R5_STOP_52);
            this.WeightKeys.Add(_STR_WEIGHT_R5_STOP_57);
            this.WeightKeys.Add(_STR_WEIGHT_R5_STOP_68);
            this.WeightKeys.Add(_STR_WEIGHT_R5_STOP_82);
            this.WeightKeys.Add(_STR_WEIGHT_R5_STOP_84);
            this.WeightKeys.Add(_STR_WEIGHT_R5_STOP_88);

            // The prize list is indexed by raw symbol id, so entries 10 to 27 are the ones
            // GetHoldAndPlaySymbolPrize reads for the Hold and Play symbols.
            this.ValueKeys.Add(_STR_CONST_HOLD_AND_PLAY_PRIZES);

            // Entry i of an awarded list pairs with entry i of the matching multiplier-index list.
            // Normal options use i from 0 to 4; the mystery option index comes from the
            // Mystery_FS_Options table.
            this.ValueKeys.Add(_STR_CONST_NORMAL_FS_AWARDED);
            this.ValueKeys.Add(_STR_CONST_MYSTERY_FS_AWARDED);

            this.ValueKeys.Add(_STR_CONST_NORMAL_FS_MULT_INDEX);
            this.ValueKeys.Add(_STR_CONST_MYSTERY_FS_MULT_INDEX);
        }

        /// <summary>
        /// Gates iCheatReels; while false, GetClumpSymbol ignores every forced symbol.
        /// </summary>
        public bool IsCheatingEnabled { get; set; }

        /// <summary>
        /// Forty cells, 5 × 8, each holding the auxiliary reel index that a Hold and Play reel
        /// copies and draws from. SetReelsDictionary fills cells 0 to 19 with values 2 to 9 and
        /// cells 20 to 39 with 0 or 1.
        /// </summary>
        int[] _ReelsMapping;

        public override void InitMathVars()
        {
            this._ReelsMapping = new int[5 * 8];

            // Four default positions seed the mapping before any real trigger, so the Hold and
            // Play strips are complete from the first SetReelProbs call. Four is also the smallest
            // count TriggerHoldAndPlayFeature accepts, and it selects the j_4 pattern.
            var lInitialHoldAndPlaySymbolsPositions = new List<SlotSymbolPosition>();
            lInitialHoldAndPlaySymbolsPositions.Add(new SlotSymbolPosition(0, 4));
            lInitialHoldAndPlaySymbolsPositions.Add(new SlotSymbolPosition(1, 4));
            lInitialHoldAndPlaySymbolsPositions.Add(new SlotSymbolPosition(2, 4));
            lInitialHoldAndPlaySymbolsPositions.Add(new SlotSymbolPosition(3, 4));

            this.SetReelsDictionary(lInitialHoldAndPlaySymbolsPositions);

            // Allocated before base.InitMathVars but filled only after it returns, once per normal
            // option index 0 to 4.
            _NormalPossibleFreeSpinsConfigurations = new int[5][];

            // Every entry starts at -1, so no reel is forced until a caller sets one.
            this.iCheatReels = new int[5];
            for (int i = 0; i < this.iCheatReels.Length; i++)
            {
                this.iCheatReels[i] = -1;
            }

            base.InitMathVars();

            for (int i = 0; i < 5; i++)
            {
                // Each option is { spins awarded, multiplier index }, matching FREESPIN_INDEX 0
                // and MULTIPLIER_INDEX 1 in the enums class. These reads come after
                // base.InitMathVars, so the value lists are read only after the base
                // initialization has run.
                this._NormalPossibleFreeSpinsConfigurations[i] = new int[] { this.GetArrayListValueAt(_STR_CONST_NORMAL_FS_AWARDED, i), this.GetArrayListValueAt(_STR_CONST_NORMAL_FS_MULT_INDEX, i) };
            }
        }

        protected override void SetReelProbs(bool bDoingFreeSpins)
        {
            // Called before the strips are rebuilt, so whatever it sets is in place before the
            // copy loops read SavedReelProbs.
            this.SetMysteryReplacementSymbols(bDoingFreeSpins);

            //Process resized Main and Free reels
            for (int iReelSourceIndex = 0; iReelSourceIndex < 2; iReelSourceIndex++)
            {
                // Reel sets 0 and 1 (Main and Free) are copied stop by stop from the saved strips.
                // GetClumpSymbol is called for each stop, so a saved -1 gets a fresh weighted
                // symbol on every call while other stops copy unchanged.
                for (int reel = 0; reel < SavedReelProbs[iReelSourceIndex].Length; reel++)
                {
                    for (int stop = 0; stop < SavedReelProbs[iReelSourceIndex][reel].Length; stop++)
                    {
                        this.ReelProbs[iReelSourceIndex][reel][stop] = this.GetClumpSymbol(SavedReelProbs[iReelSourceIndex][reel][stop], iReelSourceIndex, reel, stop);
                    }
                }
            }

            //'Hold and Play' reel is built from the mapped 'Hold and Play Auxiliary' reels
            {
                //hold and play and auxliary reel offsets
                int iReelSourceIndex = 2;
                // Loop bounds come from set 2's saved strips, so every auxiliary reel the mapping
                // names must be at least as long as the Hold and Play reel that uses it.
                for (int reel = 0; reel < SavedReelProbs[iReelSourceIndex].Length; reel++)
                {
                    for (int stop = 0; stop < SavedReelProbs[iReelSourceIndex][reel].Length; stop++)
                    {
                        // Stop s of Hold and Play reel k is taken from auxiliary reel
                        // _ReelsMapping[k]; if cell 0 maps to 9, reel 0 is a copy of auxiliary
                        // reel 9.
                        this.ReelProbs[iReelSourceIndex][reel][stop] = SavedReelProbs[iReelSourceIndex + 1][this._ReelsMapping[reel]][stop];
                    }
                }
            }
        }

        protected override int GetRandomStopForReel(int iReelSetId, int iReel)
        {
            // Hold and Play stops are drawn from the auxiliary set and mapped reel, the same
            // source SetReelProbs copied from, so the weights line up with the strip contents.
            if (iReelSetId == 2)
            {
                iReelSetId = 3;
                iReel = this._ReelsMapping[iReel];
            }

            //get the appropriate weighted table and return the weighted random stop
            {
                string sCurrSetKey = this.ReelProbKeys[iReelSetId];
                WeightedReelInfo pReelWeights;
                // If the set has no weight entry, control falls to base.GetNextReelStop instead of
                // a weighted draw.
                if ((pReelWeights = this.ReelWeights[sCurrSetKey]) != null)
                {
                    int iNumSymsInReel = this.ReelProbs[iReelSetId][iReel].Length;
                    int iRowOffset = pReelWeights.RowOffset;
                    // Adding the strip length before the modulo keeps a negative offset in range.
                    // With 10 stops, id 2 and offset -3: (2 - 3 + 10) % 10 = 9. With id 8 and
                    // offset 4: (8 + 4 + 10) % 10 = 2. The length used is that of the auxiliary
                    // reel when set 2 was redirected.
                    return (pReelWeights.Weights[iReel].GetWeightedRandomID() + iRowOffset + iNumSymsInReel) % iNumSymsInReel;
                }
            }

            return base.GetNextReelStop(iReelSetId, iReel);
        }

        public bool TriggerHoldAndPlayFeature(List<SlotSymbolPosition> InitialHoldAndPlaySymbolsPositions)
        {
            // Fewer than four positions returns false and leaves the current mapping unchanged.
            // For the chosen pattern to fill the cells exactly, positions must be distinct and
            // have rows 1 to 4 and reels 0 to 4.
            if (InitialHoldAndPlaySymbolsPositions.Count >= 4)
            {
                this.SetReelsDictionary(InitialHoldAndPlaySymbolsPositions);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the hold and play prize
        /// </summary>
        public int GetHoldAndPlaySymbolPrize(int iSymbolId)
        {
            // The symbol id is the list index itself, so SYM_HOLD_PLAY_1 (10) reads entry 10.
            return this.GetArrayListValueAt(_STR_CONST_HOLD_AND_PLAY_PRIZES, iSymbolId);
        }

        int[][] _NormalPossibleFreeSpinsConfigurations;
        /// <summary>
        /// Returns the model's own array, so a caller that edits it changes the cached options for
        /// every later caller.
        /// </summary>
        public int[][] GetPossibleNormalFreeSpinsConfigurations()
        {
            return _NormalPossibleFreeSpinsConfigurations;
        }

        /// <summary>
        /// Draws a new option index on each call and returns a fresh { spins awarded, multiplier
        /// index } pair read from the two mystery lists at that index.
        /// </summary>
        public int[] GetMysteryFreeSpinsConfigurations()
        {
            var iIndex = GetWeightTable(_STR_CONST_MYSTERY_FS_OPTIONS).GetWeightedRandomID();
            return new int[] { this.GetArrayListValueAt(_STR_CONST_MYSTERY_FS_AWARDED, iIndex), this.GetArrayListValueAt(_STR_CONST_MYSTERY_FS_MULT_INDEX, iIndex) };
        }

        /// <summary>
        /// Returns the weighted id drawn from the group's table, not a value looked up through it.
        /// The group index must be 0 to 4, for example Mystery_FS_Mult_3 when bDoingNormalFreeSpin
        /// is false and the group is 3.
        /// </summary>
        public int GetWildMultiplier(bool bDoingNormalFreeSpin, int iWildMultiplierGroupIndex)
        {
            if (bDoingNormalFreeSpin)
            {
                return GetWeightTable(_STR_CONST_NORMAL_FS_MULT_PREFIX + iWildMultiplierGroupIndex).GetWeightedRandomID();
            }

            return GetWeightTable(_STR_CONST_MYSTERY_FS_MULT_PREFIX + iWildMultiplierGroupIndex).GetWeightedRandomID();
        }

        /// <summary>
        /// A saved stop of -1 (SYM_MYST) marks a position to resolve, and any other value is
        /// returned as is. iReelSetId is not read, so one reel's forced symbol and weight tables
        /// serve both Main and Free strips.
        /// </summary>
        int GetClumpSymbol(int iClumpIndex, int iReelSetId, int iReel, int iStop)
        {
            if (iClumpIndex == -1)
            {
                if (IsCheatingEnabled)
                {
                    if (this.iCheatReels[iReel] != -1)
                    {
                        return this.iCheatReels[iReel];
                    }
                }

                // Looks up the table for this exact reel and stop, so the constants at the top
                // must list every stop where the saved strips hold -1.
                return GetWeightTable(_STR_WEIGHT_REEL_STOP_PREFIX + (iReel + 1) + _STR_WEIGHT_REEL_STOP_SUFFIX + iStop).GetWeightedRandomID();
            }

            return iClumpIndex;
        }
        void SetReelsDictionary(List<SlotSymbolPosition> initialHoldAndPlaySymbolsPositions)
        {
            int iReelsMappingCounter = 0;
            int iSymbolCounter = 0;
            int iInitialHoldAndPlaySymbolsCount = initialHoldAndPlaySymbolsPositions.Count;

            int[] arrayToShuffle;

            // Filler patterns for cells 20 to 39, chosen by trigger count: each has 20 minus that
            // count entries (j_4 has 16, j_10 has 10), exactly enough for the cells that are not
            // triggers.
            int[] j_4 = new int[] { 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int[] j_5 = new int[] { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int[] j_6 = new int[] { 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int[] j_7 = new int[] { 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int[] j_8 = new int[] { 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int[] j_9 = new int[] { 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int[] j_10 = new int[] { 0, 0, 1, 1, 1, 1, 1, 1, 1, 1 };

            // One group of five for each block of cells, written in the order c6, c5, c4, c3 to
            // cells 0-4, 5-9, 10-14 and 15-19. The literals 2 and 3 equal SYM_GUITAR and
            // SYM_TACOS. Shuffling moves values within a block but keeps each block's counts.
            int[] m_c3 = new int[] { 2, 2, 2, 3, 3 };
            int[] m_c4 = new int[] { UltimateFireLinkChinaStreetSlotEnums.SYM_ACE, UltimateFireLinkChinaStreetSlotEnums.SYM_ACE, UltimateFireLinkChinaStreetSlotEnums.SYM_KING, UltimateFireLinkChinaStreetSlotEnums.SYM_KING, UltimateFireLinkChinaStreetSlotEnums.SYM_KING };
            int[] m_c5 = new int[] { UltimateFireLinkChinaStreetSlotEnums.SYM_QUEEN, UltimateFireLinkChinaStreetSlotEnums.SYM_JACK, UltimateFireLinkChinaStreetSlotEnums.SYM_JACK, UltimateFireLinkChinaStreetSlotEnums.SYM_JACK, UltimateFireLinkChinaStreetSlotEnums.SYM_JACK };
            int[] m_c6 = new int[] { UltimateFireLinkChinaStreetSlotEnums.SYM_TEN, UltimateFireLinkChinaStreetSlotEnums.SYM_TEN, UltimateFireLinkChinaStreetSlotEnums.SYM_NINE, UltimateFireLinkChinaStreetSlotEnums.SYM_NINE, UltimateFireLinkChinaStreetSlotEnums.SYM_NINE };

            var m_listHoldAndPlayHitSymbols = new List<int>();

            HydraUtil.Shuffle(m_c6, true);
            for (int i = 0; i < 5; i++)
            {
                this._ReelsMapping[iReelsMappingCounter++] = m_c6[i];
            }

            HydraUtil.Shuffle(m_c5, true);
            for (int i = 0; i < 5; i++)
            {
                this._ReelsMapping[iReelsMappingCounter++] = m_c5[i];
            }

            HydraUtil.Shuffle(m_c4, true);
            for (int i = 0; i < 5; i++)
            {
                this._ReelsMapping[iReelsMappingCounter++] = m_c4[i];
            }

            HydraUtil.Shuffle(m_c3, true);
            for (int i = 0; i < 5; i++)
            {
                this._ReelsMapping[iReelsMappingCounter++] = m_c3[i];
            }

            // Counts 5 to 10 pick their own pattern; 4, and any count over 10, keep j_4.
            arrayToShuffle = j_4;
            if (iInitialHoldAndPlaySymbolsCount == 5)
            {
                arrayToShuffle = j_5;
            }
            else if (iInitialHoldAndPlaySymbolsCount == 6)
            {
                arrayToShuffle = j_6;
            }
            else if (iInitialHoldAndPlaySymbolsCount == 7)
            {
                arrayToShuffle = j_7;
            }
            else if (iInitialHoldAndPlaySymbolsCount == 8)
            {
                arrayToShuffle = j_8;
            }
            else if (iInitialHoldAndPlaySymbolsCount == 9)
            {
                arrayToShuffle = j_9;
            }
            else if (iInitialHoldAndPlaySymbolsCount == 10)
            {
                arrayToShuffle = j_10;
            }

            HydraUtil.Shuffle(arrayToShuffle, true);

            for (int i = 0; i < iInitialHoldAndPlaySymbolsCount; i++)
            {
                int iReel = initialHoldAndPlaySymbolsPositions[i].reel;
                int iRow = initialHoldAndPlaySymbolsPositions[i].row;
                //add it to the list ids to pick
                m_listHoldAndPlayHitSymbols.Add(20 + (iRow - 1) * 5 + iReel);
            }

            iSymbolCounter = 0;
            // Continues from cell 20, where the group loops stopped. Trigger cells get 0, and
            // every other cell takes the next shuffled pattern entry in order.
            while (iReelsMappingCounter < _ReelsMapping.Length)
            {
                if (m_listHoldAndPlayHitSymbols.Contains(iReelsMappingCounter))
                {
                    this._ReelsMapping[iReelsMappingCounter++] = 0;
                }
                else
                {
                    this._ReelsMapping[iReelsMappingCounter++] = arrayToShuffle[iSymbolCounter++];
                }
            }
        }
    }
}
