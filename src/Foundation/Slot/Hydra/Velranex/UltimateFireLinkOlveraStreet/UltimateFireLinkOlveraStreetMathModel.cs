/*
 * Builds the math model for one slot game on top of HydraPhantomMathModel by naming every key that
 * the model needs: reel sets for probabilities, per-reel stop weights, a prize value table, and a
 * free-spin award entry. The constructor fills the inherited key lists in a fixed order and then
 * runs InitHardCodedMathVars. Reel position management is set up separately in InitMathVars. That
 * method also gives the cheat reel array its starting values, and it runs its own setup before
 * handing over to the base version.
 */
using Unity.IL2CPP.CompilerServices;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkOlveraStreet
{
    /// <summary>
    /// This is the main model class for the game "Ultimate Fire Link Olvera Street".  It registers the reel, weight, value
    /// and free spin keys that make up the game model.
    /// </summary>
    /// 
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    
    public partial class UltimateFireLinkOlveraStreetMathModel : HydraPhantomMathModel 
    {

        #region Weights
		
        /// <summary>
        /// Each weight key is made of "R", a reel number from 1 to 5, "_Stop_" and a stop index on
        /// that reel. Only some stops have a key, so the indices jump (4, 11, 14 and so on on reel
        /// 1). There are 88 keys in all: 30 for reel 1, 22 for reel 2, 14 for reel 3, 12 for reel 4
        /// and 10 for reel 5.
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
        /// Together with the suffix below, this prefix rebuilds the same pattern as the literal
        /// keys above. For example, "R" + 1 + "_Stop_" + 4 gives "R1_Stop_4", which equals
        /// _STR_WEIGHT_R1_STOP_4. Any literal key that is renamed has to keep this exact spelling
        /// and case to stay equal to the built form.
        /// </summary>
        private const string _STR_WEIGHT_REEL_STOP_PREFIX = "R";
        /// <summary>
        /// The separator placed between the reel number and the stop index. It must match the
        /// "_Stop_" part of every literal key above, including the underscores on both sides.
        /// </summary>
        private const string _STR_WEIGHT_REEL_STOP_SUFFIX = "_Stop_";
		
        // Value Keys
        private const string HOLD_AND_PLAY_PRIZES = "HoldAndPlayPrizes";
		
        #endregion
		
        /// <summary>
        /// Stays null until InitMathVars runs. Each call to InitMathVars then replaces it with a
        /// new array of 40 ints, all zero.
        /// </summary>
        private int[] _ReelsMapping;

        /// <summary>
        /// Public and null after construction. InitMathVars sets it to five entries, the same count
        /// as the reel prefixes R1 to R5 used in the weight keys.
        /// </summary>
        public int[] iCheatReels;

        /// <summary>
        /// Constructor
        /// Initialises a new instance of the <see cref="UltimateFireLinkOlveraStreetMathModel"/> class.
        /// </summary> 
        public UltimateFireLinkOlveraStreetMathModel() : base()
        {
            // Add additional reels for Hold And Play 
            ReelProbKeys.Add("Main");
            // The base() constructor has already run by this point, so the inherited key lists can
            // be used here. Four reel-set names are registered in all, "Main" first, then "Free"
            // and the two Hold And Play sets.
            ReelProbKeys.Add("Free");
            ReelProbKeys.Add("HoldAndPlay");
            ReelProbKeys.Add("HoldAndPlayAuxiliary");
            // The weight keys are added in the same order as the constants are declared: reel by
            // reel, with stop indices rising within each reel. Any code that reads WeightKeys by
            // position depends on this order. A new key for a stop has to be both declared above
            // and added here.
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_4);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_11);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_14);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_15);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_16);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_17);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_18);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_19);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_21);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_23);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_34);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_36);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_38);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_39);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_45);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_49);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_50);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_52);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_56);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_62);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_69);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_70);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_72);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_74);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_76);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_77);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_78);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_89);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_91);
            WeightKeys.Add(_STR_WEIGHT_R1_STOP_93);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_6);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_8);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_9);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_11);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_13);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_19);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_20);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_23);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_25);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_27);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_30);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_31);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_37);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_47);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_48);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_53);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_62);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_63);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_70);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_90);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_92);
            WeightKeys.Add(_STR_WEIGHT_R2_STOP_95);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_8);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_35);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_41);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_42);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_43);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_56);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_57);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_62);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_81);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_91);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_93);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_94);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_95);
            WeightKeys.Add(_STR_WEIGHT_R3_STOP_98);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_2);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_12);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_13);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_45);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_46);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_65);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_70);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_72);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_76);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_92);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_94);
            WeightKeys.Add(_STR_WEIGHT_R4_STOP_99);
            WeightKeys.Add(_STR_WEIGHT_R5_STOP_9);
            WeightKeys.Add(_STR_WEIGHT_R5_STOP_19);
            WeightKeys.Add(_STR_WEIGHT_R5_STOP_44);
            WeightKeys.Add(_STR_WEIGHT_R5_STOP_51);
            WeightKeys.Add(_STR_WEIGHT_R5_STOP_52);
            WeightKeys.Add(_STR_WEIGHT_R5_STOP_57);
            WeightKeys.Add(_STR_WEIGHT_R5_STOP_68);
            WeightKeys.Add(_STR_WEIGHT_R5_STOP_82);
            WeightKeys.Add(_STR_WEIGHT_R5_STOP_84);
            WeightKeys.Add(_STR_WEIGHT_R5_STOP_88);
            // This is the only value key. It is reached through the class name, although the
            // constant is private and could also be used without the prefix.
            ValueKeys.Add(UltimateFireLinkOlveraStreetMathModel.HOLD_AND_PLAY_PRIZES);
            // The same free-spin name is added here and again on the next line, so FreeSpinKeys
            // ends up with two equal entries.
            FreeSpinKeys.Add("FreeSpinsAwarded");
            FreeSpinKeys.Add("FreeSpinsAwarded");

            // This runs last, after every key list above has been filled. Whatever it does
            // therefore sees the full set of reel, weight, value and free-spin keys.
            InitHardCodedMathVars();
        }

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is cheating enabled.
        /// </summary>
        public bool IsCheatingEnabled { get; set; }

        #endregion

        //init the built in reel position management    
        public override void InitMathVars()
        {
            // A fresh array is made on every call, so any values written into the previous one are
            // dropped each time the math variables are set up again.
            _ReelsMapping = new int[40];

            // Four positions are built here. Their first argument runs from 0 to 3, and their
            // second argument is 4 each time. The list is new for each call and is handed to
            // SetReelsDictionary once it is complete.
            List<SlotSymbolPosition> reelPositions = new List<SlotSymbolPosition>();
            reelPositions.Add(new SlotSymbolPosition(0, 4));
            reelPositions.Add(new SlotSymbolPosition(1, 4));
            reelPositions.Add(new SlotSymbolPosition(2, 4));
            reelPositions.Add(new SlotSymbolPosition(3, 4));
            // This is called before base.InitMathVars, so the reel dictionary is in place before
            // the base setup runs.
            SetReelsDictionary(reelPositions);

            // The array is replaced on each call. Values held from an earlier call are lost, and
            // every entry returns to -1.
            iCheatReels = new int[5];

            // The loop is bounded by the array's own length, so it still covers every entry if the
            // size of 5 above is changed.
            for (int i = 0; i < iCheatReels.Length; i++)
            {
                // -1 lies outside any zero-based index, so an entry that was never set cannot be
                // mistaken for stop 0 on that reel.
                iCheatReels[i] = -1;
            }

            // The base version is called only at the end. By then the reel dictionary,
            // _ReelsMapping and iCheatReels are all set, so they are ready for whatever the base
            // setup does with them.
            base.InitMathVars();
        }
    }
}
