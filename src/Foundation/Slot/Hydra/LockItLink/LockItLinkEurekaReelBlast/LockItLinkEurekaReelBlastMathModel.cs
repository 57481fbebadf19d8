/*
 * Sets up the math for a shape-based reel feature with dynamite and jackpot symbols. The
 * constructor registers the reel strip, weight, value and free-spin keys that the base model works
 * with. The public getters read prizes from those value tables. GetActiveDynamiteReelSets turns
 * each requested shape into one of two reel sets through a weighted pick. It then rewrites the
 * last strip of each newly chosen set in place, through SetJackpotReplacements and
 * GetReplacementSymbol, so the changed symbols stay in the shared ReelProbs arrays.
 * IsCheatingEnabled and CheatJackpotIndex switch those rewrites over to fixed symbol swaps.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
    using System.Collections.Generic;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// These options turn off IL2CPP's null, array bounds and divide-by-zero checks for this class.
    /// Callers must therefore keep shape numbers and reel set IDs within the loaded tables.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LockItLinkEurekaReelBlastMathModel :
        HydraPhantomMathModel
    {
        public const string _STR_WEIGHT_SHAPE_4_REEL_PICK = "Shape_4_Reel_Pick";
        public const string _STR_WEIGHT_SHAPE_6_REEL_PICK = "Shape_6_Reel_Pick";
        public const string _STR_WEIGHT_SHAPE_8_REEL_PICK = "Shape_8_Reel_Pick";
        public const string _STR_WEIGHT_SHAPE_9_REEL_PICK = "Shape_9_Reel_Pick";
        public const string _STR_WEIGHT_SHAPE_10_REEL_PICK = "Shape_10_Reel_Pick";
        public const string _STR_WEIGHT_SHAPE_12_REEL_PICK = "Shape_12_Reel_Pick";
        public const string _STR_WEIGHT_SHAPE_15_REEL_PICK = "Shape_15_Reel_Pick";
        /// <summary>
        /// The prefix and suffix constants below build per-shape keys at run time. They must match
        /// the literal keys above, so shape 6 yields "Shape_6_Reel_Pick".
        /// </summary>
        public const string _STR_WEIGHT_SHAPE_REEL_PICK_PREFIX = "Shape_";
        public const string _STR_WEIGHT_SHAPE_REEL_PICK_SUFFIX = "_Reel_Pick";
        public const string _STR_WEIGHT_SHAPE_4_MINI_REPLACEMENT = "Shape_4_Mini_Replacement";
        public const string _STR_WEIGHT_SHAPE_4_JACKPOT_REPLACEMENT = "Shape_4_Jackpot_Replacement";
        public const string _STR_WEIGHT_SHAPE_6_MINI_REPLACEMENT = "Shape_6_Mini_Replacement";
        public const string _STR_WEIGHT_SHAPE_6_MINOR_REPLACEMENT = "Shape_6_Minor_Replacement";
        public const string _STR_WEIGHT_SHAPE_6_JACKPOT_REPLACEMENT = "Shape_6_Jackpot_Replacement";
        public const string _STR_WEIGHT_SHAPE_8_MINI_REPLACEMENT = "Shape_8_Mini_Replacement";
        public const string _STR_WEIGHT_SHAPE_8_MINOR_REPLACEMENT = "Shape_8_Minor_Replacement";
        public const string _STR_WEIGHT_SHAPE_8_JACKPOT_REPLACEMENT = "Shape_8_Jackpot_Replacement";
        public const string _STR_WEIGHT_SHAPE_9_MINOR_REPLACEMENT = "Shape_9_Minor_Replacement";
        public const string _STR_WEIGHT_SHAPE_9_JACKPOT_REPLACEMENT = "Shape_9_Jackpot_Replacement";
        public const string _STR_WEIGHT_SHAPE_10_MINOR_REPLACEMENT = "Shape_10_Minor_Replacement";
        public const string _STR_WEIGHT_SHAPE_10_JACKPOT_REPLACEMENT = "Shape_10_Jackpot_Replacement";
        public const string _STR_WEIGHT_SHAPE_12_MINOR_REPLACEMENT = "Shape_12_Minor_Replacement";
        public const string _STR_WEIGHT_SHAPE_12_JACKPOT_REPLACEMENT = "Shape_12_Jackpot_Replacement";
        public const string _STR_WEIGHT_SHAPE_15_JACKPOT_REPLACEMENT = "Shape_15_Jackpot_Replacement";
        public const string _STR_WEIGHT_SHAPE_MINI_PREFIX = "Shape_";
        public const string _STR_WEIGHT_SHAPE_MINI_SUFFIX = "_Mini_Replacement";
        public const string _STR_WEIGHT_SHAPE_MINOR_PREFIX = "Shape_";
        public const string _STR_WEIGHT_SHAPE_MINOR_SUFFIX = "_Minor_Replacement";
        public const string _STR_WEIGHT_SHAPE_JACKPOT_PREFIX = "Shape_";
        public const string _STR_WEIGHT_SHAPE_JACKPOT_SUFFIX = "_Jackpot_Replacement";
        public const string _STR_VALUE_DYNAMITE_FEATURE_AWARDS = "Dynamite_Feature_Awards";
        public const string _STR_VALUE_SHAPE_1_AWARD = "Shape_1_Award";
        public const string _STR_VALUE_SHAPE_2_AWARD = "Shape_2_Award";
        public const string _STR_VALUE_SHAPE_3_AWARD = "Shape_3_Award";
        public const string _STR_VALUE_JACKPOT_VALUES = "Jackpot_Values";
        public const string _STR_VALUE_FS_COUNT = "FS_Count";
        public const string _STR_VALUE_SHAPE_AWARD_PREFIX = "Shape_";
        public const string _STR_VALUE_SHAPE_AWARD_SUFFIX = "_Award";

        /// <summary>
        /// Holds the cheat jackpot selection. It is only read back through CheatJackpotIndex, which
        /// hides it while cheating is off.
        /// </summary>
        private int _iJackpotIndex;


        public LockItLinkEurekaReelBlastMathModel()
            : base()
        {
            // The insertion order sets each key's position. Main, Free and Dynamite take positions
            // 0 to 2, and the Shape_N_1/Shape_N_2 pairs take 3 to 16, which are the reel set IDs
            // returned by GetActiveDynamiteReelSets.
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");
            ReelProbKeys.Add("Dynamite");
            ReelProbKeys.Add("Shape_4_1");
            ReelProbKeys.Add("Shape_4_2");
            ReelProbKeys.Add("Shape_6_1");
            ReelProbKeys.Add("Shape_6_2");
            ReelProbKeys.Add("Shape_8_1");
            ReelProbKeys.Add("Shape_8_2");
            ReelProbKeys.Add("Shape_9_1");
            ReelProbKeys.Add("Shape_9_2");
            ReelProbKeys.Add("Shape_10_1");
            ReelProbKeys.Add("Shape_10_2");
            ReelProbKeys.Add("Shape_12_1");
            ReelProbKeys.Add("Shape_12_2");
            ReelProbKeys.Add("Shape_15_1");
            ReelProbKeys.Add("Shape_15_2");

            WeightKeys.Add(_STR_WEIGHT_SHAPE_4_REEL_PICK);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_6_REEL_PICK);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_8_REEL_PICK);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_9_REEL_PICK);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_10_REEL_PICK);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_12_REEL_PICK);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_15_REEL_PICK);

            // Mini tables exist only for shapes 4, 6 and 8, and Minor tables only for shapes 6, 8,
            // 9, 10 and 12. SetJackpotReplacements checks WeightKeys before drawing from either,
            // while every listed shape has a Jackpot table.
            WeightKeys.Add(_STR_WEIGHT_SHAPE_4_MINI_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_4_JACKPOT_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_6_MINI_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_6_MINOR_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_6_JACKPOT_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_8_MINI_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_8_MINOR_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_8_JACKPOT_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_9_MINOR_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_9_JACKPOT_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_10_MINOR_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_10_JACKPOT_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_12_MINOR_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_12_JACKPOT_REPLACEMENT);
            WeightKeys.Add(_STR_WEIGHT_SHAPE_15_JACKPOT_REPLACEMENT);

            ValueKeys.Add(_STR_VALUE_DYNAMITE_FEATURE_AWARDS);
            ValueKeys.Add(_STR_VALUE_SHAPE_1_AWARD);
            ValueKeys.Add(_STR_VALUE_SHAPE_2_AWARD);
            ValueKeys.Add(_STR_VALUE_SHAPE_3_AWARD);
            ValueKeys.Add(_STR_VALUE_JACKPOT_VALUES);

            FreeSpinKeys.Add(_STR_VALUE_FS_COUNT);
            FreeSpinKeys.Add(_STR_VALUE_FS_COUNT);
        }

        public bool IsCheatingEnabled { get; set; }
        public int CheatJackpotIndex
        {
            // Reads -1 whenever cheating is off. The setter also stores -1 while cheating is off,
            // so a value set before IsCheatingEnabled becomes true is lost and must be set again.
            get { return IsCheatingEnabled ? _iJackpotIndex : -1; }
            set { _iJackpotIndex = IsCheatingEnabled ? value : -1; }
        }

        public int GetNonReelSetDynamiteCreditPrize(int iShape)
        {
            // Builds the key from the shape number and reads element 0. For example, iShape 2
            // reads "Shape_2_Award"[0].
            return GetArrayListValueAt(_STR_VALUE_SHAPE_AWARD_PREFIX + iShape + _STR_VALUE_SHAPE_AWARD_SUFFIX, 0);
        }

        /// <summary>
        /// Returns one reel set ID per recognised shape, in input order. Each new ID also has its
        /// last reel strip rewritten with jackpot replacements.
        /// </summary>
        public List<int> GetActiveDynamiteReelSets(List<int> ints_Shapes)
        {
            List<int> intlist_ShapeSets = new List<int>();
            int iPick;

            bool bIsDuplicate = false;
            for(int i = 0; i < ints_Shapes.Count; ++i)
            {
                // Draws from "Shape_N_Reel_Pick". A result of 1 selects the Shape_N_1 set, and any
                // other result selects Shape_N_2.
                iPick = GetReelSetPick(ints_Shapes[i]);

                switch(ints_Shapes[i])
                {
                    case 4:
                        if(iPick == 1)
                        {
                            // Shape 4 maps to ID 3 or 4. Each case below follows the same pattern,
                            // up to shape 15, which maps to 15 or 16.
                            intlist_ShapeSets.Add(3);
                        }
                        else
                        {
                            intlist_ShapeSets.Add(4);
                        }
                        break;

                    case 6:
                        if (iPick == 1)
                        {
                            intlist_ShapeSets.Add(5);
                        }
                        else
                        {
                            intlist_ShapeSets.Add(6);
                        }
                        break;

                    case 8:
                        if (iPick == 1)
                        {
                            intlist_ShapeSets.Add(7);
                        }
                        else
                        {
                            intlist_ShapeSets.Add(8);
                        }
                        break;

                    case 9:
                        if (iPick == 1)
                        {
                            intlist_ShapeSets.Add(9);
                        }
                        else
                        {
                            intlist_ShapeSets.Add(10);
                        }
                        break;

                    case 10:
                        if (iPick == 1)
                        {
                            intlist_ShapeSets.Add(11);
                        }
                        else
                        {
                            intlist_ShapeSets.Add(12);
                        }
                        break;

                    case 12:
                        if (iPick == 1)
                        {
                            intlist_ShapeSets.Add(13);
                        }
                        else
                        {
                            intlist_ShapeSets.Add(14);
                        }
                        break;

                    case 15:
                        if (iPick == 1)
                        {
                            intlist_ShapeSets.Add(15);
                        }
                        else
                        {
                            intlist_ShapeSets.Add(16);
                        }
                        break;

                    // Unlisted shapes add nothing to the list, but still draw a reel pick above.
                    default:
                        break;
                }

                // Compares the newest entry with every earlier entry; Count-1 excludes the entry
                // itself. This keeps a reel set that is already chosen from being rewritten a
                // second time. For example, shapes [4, 4] with picks 1 and 1 give [3, 3], and only
                // the first 3 is rewritten.
                if(i > 0)
                {
                    int iToTest = intlist_ShapeSets[i];
                    for(int j = 0; j < intlist_ShapeSets.Count-1; ++j)
                    {
                        if (iToTest == intlist_ShapeSets[j])
                        {
                            bIsDuplicate = true;
                            break;
                        }
                    }
                }

                if(!bIsDuplicate)
                {
                    SetJackpotReplacements(intlist_ShapeSets[i], ints_Shapes[i], iPick);
                }

                // Reset on each pass so that one duplicate does not suppress replacements for
                // later shapes.
                bIsDuplicate = false;
            }

            return intlist_ShapeSets;
        }

        /// <summary>
        /// Reads the dynamite award table at the index given by the symbol ID, so the symbol IDs
        /// double as positions in that table.
        /// </summary>
        public int GetDynamiteCreditPrize(int iSymbolID)
        {
            return GetArrayListValueAt(_STR_VALUE_DYNAMITE_FEATURE_AWARDS, iSymbolID);
        }

        public int[] GetJackpotPrizesForMeter()
        {
            // Copies the jackpot values into a new array, so changes the caller makes to the array
            // do not reach the table.
            return GetArrayList(_STR_VALUE_JACKPOT_VALUES).ToArray();
        }

        ////////////
        // PRIVATE
        ////////////

        private int GetReelSetPick(int iShape)
        {
            return GetWeightTable(_STR_WEIGHT_SHAPE_REEL_PICK_PREFIX + iShape + _STR_WEIGHT_SHAPE_REEL_PICK_SUFFIX).GetWeightedRandomID();
        }

        /// <summary>
        /// Only the last strip of the reel set is changed, and the change is made in place. The
        /// mini and minor symbols are drawn once for the whole strip, while the jackpot table is
        /// drawn again at every stop.
        /// </summary>
        private void SetJackpotReplacements(int iReelSetID, int iShape, int iReelSetTypePick)
        {
            int iStops = ReelProbs[iReelSetID][ReelProbs[iReelSetID].Length-1].Length;

            // -1 marks "no table for this shape". No symbol ID in the strip is expected to equal
            // -1, so that replacement never fires.
            int iMiniReplaceMentSymbol = -1;
            int iMinorReplacementSymbol = -1;

            if (WeightKeys.Contains(_STR_WEIGHT_SHAPE_MINI_PREFIX + iShape + _STR_WEIGHT_SHAPE_MINI_SUFFIX))
            {
                iMiniReplaceMentSymbol = GetWeightTable(_STR_WEIGHT_SHAPE_MINI_PREFIX + iShape + _STR_WEIGHT_SHAPE_MINI_SUFFIX).GetWeightedRandomID();
            }

            if (WeightKeys.Contains(_STR_WEIGHT_SHAPE_MINOR_PREFIX + iShape + _STR_WEIGHT_SHAPE_MINOR_SUFFIX))
            {
                iMinorReplacementSymbol = GetWeightTable(_STR_WEIGHT_SHAPE_MINOR_PREFIX + iShape + _STR_WEIGHT_SHAPE_MINOR_SUFFIX).GetWeightedRandomID();
            }

            for (int i = 0; i < iStops; ++i)
            {
                ReelProbs[iReelSetID][ReelProbs[iReelSetID].Length - 1][i] = GetReplacementSymbol(
                    iMiniReplaceMentSymbol,
                    iMinorReplacementSymbol,
                    ReelProbs[iReelSetID][ReelProbs[iReelSetID].Length - 1][i],
                    iShape
                    );
            }
        }

        /// <summary>
        /// The cheat branch ignores the mini and minor picks and the jackpot table entirely. It
        /// applies only the fixed swap chosen by CheatJackpotIndex.
        /// </summary>
        private int GetReplacementSymbol(int iMiniReplacementSymbol, int iMinorReplacementSymbol, int iSymbol, int iShape)
        {
            if (IsCheatingEnabled && CheatJackpotIndex > -1)
            {
                // We want loads of jackpots on each reel - we can do this!
                switch(CheatJackpotIndex)
                {
                    case 0:
                        // Index 0 affects shape 15 only, turning symbol 52 into 56.
                        if (iShape == 15 && iSymbol == 52)
                        {
                            iSymbol = 56;
                        }
                        break;
                        
                    case 1:
                        // Index 1 affects shapes 10 and 12, turning symbols 46 and 40 into 55.
                        if (iShape == 10 || iShape == 12)
                        {
                            if (iSymbol == 46 || iSymbol == 40)
                            {
                                iSymbol = 55;
                            }
                        }
                        break;

                    case 2:
                        // Indexes 2 and 3 share this symbol set. They differ only in the result:
                        // 54 for index 2 and 53 for index 3.
                        if (iShape != 10 || iShape != 12 || iShape != 15)
                        {
                            if (iSymbol == 34 || iSymbol == 28 || iSymbol == 22 || iSymbol == 16)
                            {
                                iSymbol = 54;
                            }
                        }
                        break;

                    case 3:
                        if (iShape != 10 || iShape != 12 || iShape != 15)
                        {
                            if (iSymbol == 34 || iSymbol == 28 || iSymbol == 22 || iSymbol == 16)
                            {
                                iSymbol = 53;
                            }
                        }
                        break;
                }
                
            }
            else
            {
                // Mini takes precedence: a symbol that matches both picks becomes 53.
                if (iMiniReplacementSymbol == iSymbol)
                {
                    iSymbol = 53;
                }
                else if (iMinorReplacementSymbol == iSymbol)
                {
                    iSymbol = 54;
                }

                // Drawn for every stop. Any non-negative result replaces the symbol, overriding a
                // mini or minor swap made just above, while a negative result leaves the symbol
                // unchanged.
                int iRandomWildReplacement = GetWeightTable(_STR_WEIGHT_SHAPE_JACKPOT_PREFIX + iShape + _STR_WEIGHT_SHAPE_JACKPOT_SUFFIX).GetWeightedRandomID();
                if (iRandomWildReplacement > -1)
                {
                    iSymbol = iRandomWildReplacement;
                }
            }

            return iSymbol;
        }
    }
}
