/*
 * Adds one game's math to the phantom math model: the table names it reads, the cheat switches for
 * its features, and the draws for base-game mystery wilds, a bonus wheel with a credit wheel and a
 * respin-and-win wheel behind it, four chained pick'em rounds, meteor free spins and moon free
 * spins. Each result is drawn from a named weight table and, where needed, looked up in a named
 * value list through the inherited GetWeightTable, GetArrayList and GetArrayListValueAt.
 * SetMysteryReplacementSymbols clears the per-spin state, and the getters then draw lazily. Later
 * features read flags and awards that earlier calls leave behind, so callers must go from the
 * bonus wheel into the pick'em rounds one to four in order.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex
{
	/// <summary>
	/// These attributes stop IL2CPP builds from emitting null, array-bound and divide-by-zero
	/// checks in this class. The ranges noted below must therefore be kept by the loaded tables and
	/// by callers: at most 20 wild positions, spin indexes below the meteor array length, and at
	/// most three moons per call.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class EvraRexMathModel : HydraPhantomMathModel
    {
        // Amaluna specific string keys
        const string _STR_REEL_SET_MAIN = "Main";
        /// <summary>
        /// These are added to ReelProbKeys in the constructor, one key for the base reels and one
        /// for each free game.
        /// </summary>
        const string _STR_REEL_SET_FREE_METEOR = "FS_1";
        const string _STR_REEL_SET_FREE_MOON = "FS_2";

        /// <summary>
        /// These are weight table names. Each table yields an ID through GetWeightedRandomID, and
        /// that ID is used as a wedge, a bin, a count or a credit amount, depending on the method
        /// that reads it.
        /// </summary>
        const string _STR_WEIGHT_BG_MYSTERY_WILD = "BG_MysteryWild";
        const string _STR_WEIGHT_BG_NUM_OF_WILDS = "BG_NumberOfWilds";
        const string _STR_WEIGHT_BONUS_WHEEL_STOPS = "BonusWheelStops";
        const string _STR_WEIGHT_MYSTERY_WHEEL_STOPS = "MysteryBonus_WheelStops";
        const string _STR_WEIGHT_MYSTERY_CREDITS_BINS = "MysteryBonusCreditsBin";
        const string _STR_WEIGHT_CREDIT_WHEEL_STOPS = "CreditWheelStops";
        const string _STR_WEIGHT_PICKEM_BINS_ROUND_ONE = "PickemBins_RoundOne";
        const string _STR_WEIGHT_PICKEM_BINS_ROUND_TWO = "PickemBins_RoundTwo";
        const string _STR_WEIGHT_PICKEM_BINS_ROUND_THREE = "PickemBins_RoundThree";
        const string _STR_WEIGHT_PICKEM_BINS_ROUND_FOUR = "PickemBins_RoundFour";
        const string _STR_WEIGHT_FREE_METEOR_NUM_OF_WILDS_BINS = "FSOne_NumberOfWildsBins";
        const string _STR_WEIGHT_FREE_MOON_BONUS_AWARD_BINS = "FSTwo_BonusMoonAwardBins";
        const string _STR_WEIGHT_FREE_MOON_BONUS_AWARD_BINS_MAX_MULT = "FSTwo_BonusMoonAwardBins_MaxMult";
        const string _STR_WEIGHT_FREE_MOON_CREDIT_AWARDS_BPL = "FSTwo_CreditAwards_BPL";

        /// <summary>
        /// These are value list names. The bin prefixes below are completed with a bin number, so
        /// one prefix stands for a whole family of lists.
        /// </summary>
        const string _STR_VALUE_SCATTER_PAY_BPL = "ScatterPay_BPL";
        const string _STR_VALUE_BONUS_WHEEL_VALUES = "BonusWheelValues";
        const string _STR_VALUE_MYSTERY_WHEEL_VALUES = "MysteryWheelValues";
        const string _STR_VALUE_MYSTERY_CREDITS_BPL = "MysteryBonusCredits_BPL";
        const string _STR_VALUE_CREDIT_WHEEL_CREDITS_BPL = "CreditWheelCredits_BPL";
        /// <summary>
        /// The constructor appends 0 up to the round's bin count to each prefix. For example, round
        /// one registers names ending in Bin0 through Bin11.
        /// </summary>
        const string _STR_VALUE_PICKEM_AWARDS_ROUND_ONE_BIN_PREFIX = "PickemAwards_RoundOne_Bin";
        const string _STR_VALUE_PICKEM_AWARDS_ROUND_TWO_BIN_PREFIX = "PickemAwards_RoundTwo_Bin";
        const string _STR_VALUE_PICKEM_AWARDS_ROUND_THREE_BIN_PREFIX = "PickemAwards_RoundThree_Bin";
        const string _STR_VALUE_PICKEM_AWARDS_ROUND_FOUR_BIN_PREFIX = "PickemAwards_RoundFour_Bin";
        const string _STR_VALUE_FREE_METEOR_NUM_OF_WILDS_PER_SPIN_BIN_PREFIX = "FSOne_NumberOfWildsPerSpin_Bin";
        const string _STR_VALUE_FREE_METEOR_ENTRY_AWARD = "FSOne_EntryAward";
        const string _STR_VALUE_FREE_METEOR_INITIAL_FS = "FSOne_InitialFreeSpins";
        const string _STR_VALUE_FREE_MOON_BONUS_AWARDS = "FSTwo_BonusMoonAwards";
        const string _STR_VALUE_FREE_MOON_ENTRY_AWARD = "FSTwo_EntryAward";
        const string _STR_VALUE_FREE_MOON_INITIAL_FS = "FSTwo_InitialFreeSpins";

        // Amaluna constants
        const int _INT_NUMBER_PICKEM_BINS_ROUND_ONE = 12;
        /// <summary>
        /// Bin counts per round. Each count must match the number of IDs its pick'em weight table
        /// can return, or a drawn bin names a list that was never registered.
        /// </summary>
        const int _INT_NUMBER_PICKEM_BINS_ROUND_TWO = 30;
        const int _INT_NUMBER_PICKEM_BINS_ROUND_THREE = 30;
        const int _INT_NUMBER_PICKEM_BINS_ROUND_FOUR = 6;

        /// <summary>
        /// This is the number of per-spin wild lists registered for the meteor free game. Bin IDs
        /// from FSOne_NumberOfWildsBins select one of them.
        /// </summary>
        const int _INT_NUMBER_FREE_METEOR_WILDS_PER_SPIN_BINS = 28;

        /// <summary>
        /// Besides serving as the moon multiplier cap name, this value also caps the cheat count of
        /// base mystery wilds in SetupNumberBaseMysteryWilds. The moon draw compares against the
        /// literal 10 instead.
        /// </summary>
        const int _INT_MAX_FREE_MOON_MULTIPLIER = 10;
        
        /// <summary>
        /// These are codes stored in FSTwo_BonusMoonAwards. GetMoonScatterAwards turns -10 to -12
        /// into 1 to 3 free spins and -13 to -15 into 1 to 3 added multiplier. Any other value,
        /// including -16, leads to a credit draw.
        /// </summary>
        const int _INT_MOON_AWARD_ONE_FS = -10;
        const int _INT_MOON_AWARD_TWO_FS = -11;
        const int _INT_MOON_AWARD_THREE_FS = -12;
        const int _INT_MOON_AWARD_ONE_MULT = -13;
        const int _INT_MOON_AWARD_TWO_MULT = -14;
        const int _INT_MOON_AWARD_THREE_MULT = -15;
        const int _INT_MOON_AWARD_CREDITS = -16;

        /// <summary>
        /// The constructor sets the cheat defaults, allocates the cheat arrays and the pick'em
        /// lists, and registers every key this model needs. The allocations must happen before any
        /// getter runs, because SetMysteryReplacementSymbols and the pick'em methods call Clear on
        /// these lists without checking for null.
        /// </summary>
        public EvraRexMathModel() : base()
        {
            // Set some defaults
            _iCheatNumberOfMysteryWildsToPlace = 11;

            // A value of -1 marks each wheel cheat as unset.
            _iCheatBonusWheelWedge = -1;
            _iCheatCreditsWheelWedge = -1;
            _iCheatFeatureWheelWedge = -1;

            // There are three entries each, one for each moon index, so GetMoonScatterAwards reads
            // them for at most three moons.
            _bCheatedMoonGoddess = new bool[3];
            _iCheatedMoonLandings = new int[3];

            // There is one flag for each pick'em round, indexed 0 to 3. When a flag is set, that
            // round returns its cheated list in place of the randomly drawn one.
            _bCheatedPickLevels = new bool[4];

            _sspBaseMysteryWildPositions = new List<SlotSymbolPosition>();

            // Each round keeps two lists. The normal one is refilled by
            // GetShuffledPickemPrizeAward, and the cheated one by the cheat methods. Both live for
            // the whole model and are cleared and refilled, never replaced.
            _pppPickemRoundOne = new PhantomPickemPrizeList();
            _pppCheatedPickemRoundOne = new PhantomPickemPrizeList();

            _pppPickemRoundTwo = new PhantomPickemPrizeList();
            _pppCheatedPickemRoundTwo = new PhantomPickemPrizeList();

            _pppPickemRoundThree = new PhantomPickemPrizeList();
            _pppCheatedPickemRoundThree = new PhantomPickemPrizeList();
            
            _pppPickemRoundFour = new PhantomPickemPrizeList();
            _pppCheatedPickemRoundFour = new PhantomPickemPrizeList();

            // Load all the child specific keys
            ReelProbKeys.Add(_STR_REEL_SET_MAIN);
            // The meteor and moon free games each have their own reel set key.
            ReelProbKeys.Add(_STR_REEL_SET_FREE_METEOR);
            ReelProbKeys.Add(_STR_REEL_SET_FREE_MOON);

            // Main reels keys
            WeightKeys.Add(_STR_WEIGHT_BG_MYSTERY_WILD);
            // These are added in the order the constants are declared. The keys only have to be
            // present, so the order does not matter here.
            WeightKeys.Add(_STR_WEIGHT_BG_NUM_OF_WILDS);
            WeightKeys.Add(_STR_WEIGHT_BONUS_WHEEL_STOPS);
            WeightKeys.Add(_STR_WEIGHT_MYSTERY_WHEEL_STOPS);
            WeightKeys.Add(_STR_WEIGHT_MYSTERY_CREDITS_BINS);
            WeightKeys.Add(_STR_WEIGHT_CREDIT_WHEEL_STOPS);
            WeightKeys.Add(_STR_WEIGHT_PICKEM_BINS_ROUND_ONE);
            WeightKeys.Add(_STR_WEIGHT_PICKEM_BINS_ROUND_TWO);
            WeightKeys.Add(_STR_WEIGHT_PICKEM_BINS_ROUND_THREE);
            WeightKeys.Add(_STR_WEIGHT_PICKEM_BINS_ROUND_FOUR);
            WeightKeys.Add(_STR_WEIGHT_FREE_METEOR_NUM_OF_WILDS_BINS);
            WeightKeys.Add(_STR_WEIGHT_FREE_MOON_BONUS_AWARD_BINS);
            WeightKeys.Add(_STR_WEIGHT_FREE_MOON_BONUS_AWARD_BINS_MAX_MULT);
            WeightKeys.Add(_STR_WEIGHT_FREE_MOON_CREDIT_AWARDS_BPL);

            // This registers the fixed value lists first. The loops below then register every
            // bin-numbered list for the pick'em rounds and the meteor wilds.
            ValueKeys.Add(_STR_VALUE_SCATTER_PAY_BPL);
            ValueKeys.Add(_STR_VALUE_BONUS_WHEEL_VALUES);
            ValueKeys.Add(_STR_VALUE_MYSTERY_WHEEL_VALUES);
            ValueKeys.Add(_STR_VALUE_MYSTERY_CREDITS_BPL);
            ValueKeys.Add(_STR_VALUE_CREDIT_WHEEL_CREDITS_BPL);
            // Round one gives Bin0 to Bin11, rounds two and three give Bin0 to Bin29, round four
            // gives Bin0 to Bin5, and the meteor lists give Bin0 to Bin27.
            for (int i = 0; i < _INT_NUMBER_PICKEM_BINS_ROUND_ONE; i++)
            {
                ValueKeys.Add(_STR_VALUE_PICKEM_AWARDS_ROUND_ONE_BIN_PREFIX + i.ToString());
            }
            for (int i = 0; i < _INT_NUMBER_PICKEM_BINS_ROUND_TWO; i++)
            {
                ValueKeys.Add(_STR_VALUE_PICKEM_AWARDS_ROUND_TWO_BIN_PREFIX + i.ToString());
            }
            for (int i = 0; i < _INT_NUMBER_PICKEM_BINS_ROUND_THREE; i++)
            {
                ValueKeys.Add(_STR_VALUE_PICKEM_AWARDS_ROUND_THREE_BIN_PREFIX + i.ToString());
            }
            for (int i = 0; i < _INT_NUMBER_PICKEM_BINS_ROUND_FOUR; i++)
            {
                ValueKeys.Add(_STR_VALUE_PICKEM_AWARDS_ROUND_FOUR_BIN_PREFIX + i.ToString());
            }
            for (int i = 0; i < _INT_NUMBER_FREE_METEOR_WILDS_PER_SPIN_BINS; i++)
            {
                ValueKeys.Add(_STR_VALUE_FREE_METEOR_NUM_OF_WILDS_PER_SPIN_BIN_PREFIX + i.ToString());
            }
            ValueKeys.Add(_STR_VALUE_FREE_METEOR_ENTRY_AWARD);
            ValueKeys.Add(_STR_VALUE_FREE_METEOR_INITIAL_FS);
            ValueKeys.Add(_STR_VALUE_FREE_MOON_BONUS_AWARDS);
            ValueKeys.Add(_STR_VALUE_FREE_MOON_ENTRY_AWARD);
            ValueKeys.Add(_STR_VALUE_FREE_MOON_INITIAL_FS);
        }

        #region Cheats
        /// <summary>
        /// This master switch controls cheats. Each bCheatForce getter returns false while it is
        /// off, whatever its stored flag holds, but the wedge and count values stay readable.
        /// </summary>
        public bool IsCheatingEnabled { get; set; }

        // Base Game Cheats
        public bool bCheatForceMysteryWildsFeature
        {
            // The setter stores the request even while cheating is disabled. The request takes
            // effect as soon as IsCheatingEnabled becomes true.
            get { return IsCheatingEnabled && _bCheatForceMysteryWilds; }
            set { _bCheatForceMysteryWilds = value; }
        }
        bool _bCheatForceMysteryWilds;

        public int iCheatNumberOfMysteryWildsToPlace
        {
            get { return _iCheatNumberOfMysteryWildsToPlace; }
            set { _iCheatNumberOfMysteryWildsToPlace = value; }
        }
        /// <summary>
        /// This defaults to 11, which is above the cap of 10 checked in
        /// SetupNumberBaseMysteryWilds. Until it is set to 10 or less, a forced feature still uses
        /// the weighted count.
        /// </summary>
        int _iCheatNumberOfMysteryWildsToPlace;

        // Bonus Game Cheats
        public bool bCheatForceBonusWheelWedge { get { return IsCheatingEnabled && _bShouldForceBonusWheelWedge; } set { _bShouldForceBonusWheelWedge = value; } }
        /// <summary>
        /// Values of 8 or more are stored as -1, the unset marker. Negative values are stored
        /// unchanged. For example, setting 9 stores -1 and setting 3 stores 3.
        /// </summary>
        public int iCheatBonusWheelWedge
        {
            get { return _iCheatBonusWheelWedge; }
            set
            {
                // The wheels are treated as having wedges 0 to 7.
                if (value >= 8)
                    _iCheatBonusWheelWedge = -1;
                else
                    _iCheatBonusWheelWedge = value;
            }
        }
        bool _bShouldForceBonusWheelWedge;
        int _iCheatBonusWheelWedge;

        public bool bCheatForceCreditsWheelWedge { get { return IsCheatingEnabled && _bShouldForceCreditsWheelWedge; } set { _bShouldForceCreditsWheelWedge = value; } }
        /// <summary>
        /// This uses the same clamp as the bonus wheel: 8 or more becomes -1.
        /// </summary>
        public int iCheatCreditsWheelWedge
        {
            get { return _iCheatCreditsWheelWedge; }
            set
            {
                if (value >= 8)
                    _iCheatCreditsWheelWedge = -1;
                else
                    _iCheatCreditsWheelWedge = value;
            }
        }
        bool _bShouldForceCreditsWheelWedge;
        int _iCheatCreditsWheelWedge;

        public bool bCheatForceFeaturesWheelWedge { get { return IsCheatingEnabled && _bShouldForceFeatureWheelWedge; } set { _bShouldForceFeatureWheelWedge = value; } }
        /// <summary>
        /// This uses the same clamp: 8 or more becomes -1. It selects the wedge of the
        /// respin-and-win wheel.
        /// </summary>
        public int iCheatFeatureWheelWedge
        {
            get { return _iCheatFeatureWheelWedge; }
            set
            {
                if (value >= 8)
                    _iCheatFeatureWheelWedge = -1;
                else
                    _iCheatFeatureWheelWedge = value;
            }
        }
        bool _bShouldForceFeatureWheelWedge;
        int _iCheatFeatureWheelWedge;
        
        // Free Games Cheats
        public bool[] _bCheatedMoonGoddess;
        /// <summary>
        /// When the matching _bCheatedMoonGoddess entry is set, GetMoonScatterAwards uses this
        /// value in place of the drawn award code. If the value is not one of the free spin or
        /// multiplier codes, it is also used as the credit amount.
        /// </summary>
        public int[] _iCheatedMoonLandings;
        
        // Pick'em
        public bool[] _bCheatedPickLevels;

        #endregion

        #region Mystery Wild Replacements

        /// <summary>
        /// This runs before the base replacement logic and puts every feature back to its unset
        /// state, so the lazy getters draw fresh results this spin. A wedge of -1 means not spun.
        /// An award of -999 matches none of the special values 0, -1 and -2, so no follow-up wheel
        /// or pick'em opens until the bonus wheel is spun.
        /// </summary>
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            ////////////////////
            // Base game only
            ////////////////////
            _bDoBaseMysteryWild = false;

            // The base wild count is set to zero here. It only becomes non-zero through
            // ShouldDoBaseMysteryWild on this spin.
            _iNumberBaseMysteryWilds = 0;
            _sspBaseMysteryWildPositions.Clear();
            
            _iBonusWheelWedge = -1;
            _iBonusWheelAward = -999;

            _iCreditWheelWedge = -1;
            _iCreditWheelAmount = 0;

            _iRespinAndWinWheelWedge = -1;
            _iRespinAndWinWheelAward = -999;

            // Each pick'em list is emptied and each continue flag is closed. Round two can open
            // only after round one has been drawn, round three only after round two, and round
            // four only after round three.
            _pppPickemRoundOne.Clear();
            _bContinueToPickemTwo = false;
            _pppPickemRoundTwo.Clear();
            _bContinueToPickemThree = false;
            _pppPickemRoundThree.Clear();
            _bContinueToPickemFour = false;
            _pppPickemRoundFour.Clear();

            ////////////////
            // Free Game One
            ////////////////
            if (!bDoingFreeSpins)
            {
                // The meteor arrays are sized once per base-game spin from FSOne_InitialFreeSpins.
                // SetupMeteorWilds writes into them, so it needs this allocation from a base-game
                // call first. Calls made during free spins keep the existing arrays.
                _iMeteorWildsPerSpin = new int[GetArrayListValueAt(_STR_VALUE_FREE_METEOR_INITIAL_FS, 0)];
                _tspMeteorWildPositions = new List<SlotSymbolPosition>[GetArrayListValueAt(_STR_VALUE_FREE_METEOR_INITIAL_FS, 0)];

                /////////////////
                // Free Game Two
                /////////////////
                _iMoonMultiplier = 1;
            }

            // The result comes entirely from the base implementation. This override only resets
            // state.
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }
        #endregion

        #region Amaluna Model Methods

        /// <summary>
        /// Placed here as there should not be a reason why it will change.
        /// </summary>
        public int GetJackpotScatterPay(int iNumberOfScatterSymbolsLanded)
        {
            // The scatter count is used directly as the index into ScatterPay_BPL. For example, 3
            // scatters reads element 3, so the list needs an entry at every count that can land.
            return GetArrayListValueAt(_STR_VALUE_SCATTER_PAY_BPL, iNumberOfScatterSymbolsLanded);
        }
        #endregion

        #region Mystery Wilds
        bool _bDoBaseMysteryWild;
        int _iNumberBaseMysteryWilds;
        List<SlotSymbolPosition> _sspBaseMysteryWildPositions;

        /// <summary>
        /// This is called only from ShouldDoBaseMysteryWild, after _bDoBaseMysteryWild is decided.
        /// A false decision always gives zero wilds.
        /// </summary>
        void SetupNumberBaseMysteryWilds()
        {
            if (_bDoBaseMysteryWild)
            {
                _iNumberBaseMysteryWilds = GetWeightTable(_STR_WEIGHT_BG_NUM_OF_WILDS).GetWeightedRandomID();
                // The weighted ID is the wild count itself. A forced count replaces it only when
                // cheats are on and the count is 10 or less. For example, a cheat count of 6
                // places 6 wilds, while the default of 11 keeps the drawn count.
                if (bCheatForceMysteryWildsFeature && _iCheatNumberOfMysteryWildsToPlace <= _INT_MAX_FREE_MOON_MULTIPLIER)
                    _iNumberBaseMysteryWilds = _iCheatNumberOfMysteryWildsToPlace;
            }
            else
                _iNumberBaseMysteryWilds = 0;
        }

        /// <summary>
        /// Returns if the mystery wild replacement symbols should be placed.
        /// </summary>
        /// <returns>bool if the mystery wild replacement symbols should be placed</returns>
        public bool ShouldDoBaseMysteryWild(int iNumberOfWheelSymbolsLanded)
        {
            // The feature is only possible when fewer than three wheel symbols landed. With three
            // or more it is always off, and the cheat cannot turn it on.
            if (iNumberOfWheelSymbolsLanded < 3)
            {
                // Weighted ID 1 turns the feature on. Any other ID leaves the decision to the
                // forced-feature cheat, which is false unless cheats are enabled.
                _bDoBaseMysteryWild = GetWeightTable(_STR_WEIGHT_BG_MYSTERY_WILD).GetWeightedRandomID() == 1 ? true : bCheatForceMysteryWildsFeature;
            }
            else
                _bDoBaseMysteryWild = false;

            // The count is drawn here, so GetNumberBaseMysteryWilds is only meaningful after this
            // call on the same spin.
            SetupNumberBaseMysteryWilds();

            return _bDoBaseMysteryWild;
        }

        /// <summary>
        /// Returns the number of base mystery wilds will be used for each spin.  Always have the same number regardless of the spin.
        /// </summary>
        /// <returns>int number of mystery wilds to use</returns>
        public int GetNumberBaseMysteryWilds()
        {
            return _iNumberBaseMysteryWilds;
        }

        public List<SlotSymbolPosition> GetBaseMysteryWildPositions()
        {
            // The positions 0 to 19 cover a 5-column by 4-row grid. Shuffling them and taking the
            // first N gives N distinct cells. N must not exceed 20.
            int[] iPositions = new int[20];

            for (int i = 0; i < iPositions.Length; i++)
                iPositions[i] = i;

            // Each call reshuffles, so repeated calls on one spin give different positions.
            HydraUtil.Shuffle(iPositions, true);
            _sspBaseMysteryWildPositions.Clear();

            for (int i = 0; i < _iNumberBaseMysteryWilds; i++)
            {
                int t = iPositions[i];
                // This converts a flat index to a column and a 1-based row. For example, 13 gives
                // x = 13 % 5 = 3 and y = 13 / 5 + 1 = 3, so rows run 1 to 4.
                int x = t % 5;
                int y = t / 5 + 1;

                _sspBaseMysteryWildPositions.Add(new SlotSymbolPosition(x, y));
            }

            // The same list instance is returned every time. The next call clears it and refills
            // it, so callers holding the old reference see it change.
            return _sspBaseMysteryWildPositions;
        }

        void SpinWheelBonus()
        {
            // The wedge ID also indexes BonusWheelValues. An award of 0 leads on to the credit
            // wheel, -1 to the respin-and-win wheel, and -2 to pick'em round one.
            _iBonusWheelWedge = bCheatForceBonusWheelWedge ? iCheatBonusWheelWedge : GetWeightTable(_STR_WEIGHT_BONUS_WHEEL_STOPS).GetWeightedRandomID();

            _iBonusWheelAward = GetArrayListValueAt(_STR_VALUE_BONUS_WHEEL_VALUES, _iBonusWheelWedge);
        }
        void SpinCreditWheel()
        {
            // This tests bCheatForceCreditsWheelWedge, so a credit wedge is forced only when
            // IsCheatingEnabled is true.
            _iCreditWheelWedge = bCheatForceCreditsWheelWedge ? iCheatCreditsWheelWedge : GetWeightTable(_STR_WEIGHT_CREDIT_WHEEL_STOPS).GetWeightedRandomID();

            // The credit wedge ID indexes CreditWheelCredits_BPL directly, so that list needs an
            // entry for every wedge the table or the cheat can give.
            _iCreditWheelAmount = GetArrayListValueAt(_STR_VALUE_CREDIT_WHEEL_CREDITS_BPL, _iCreditWheelWedge);
        }
        void SpinRespinAndWinWheel()
        {
            // This tests the gated flag as well, so the feature wedge is forced only when
            // IsCheatingEnabled is true.
            _iRespinAndWinWheelWedge = bCheatForceFeaturesWheelWedge ? iCheatFeatureWheelWedge : GetWeightTable(_STR_WEIGHT_MYSTERY_WHEEL_STOPS).GetWeightedRandomID();

            // A wheel award of -2 here also opens pick'em round one, as checked in
            // GetShuffledPickemPrizeAwardRoundOne.
            _iRespinAndWinWheelAward =
                GetArrayListValueAt(_STR_VALUE_MYSTERY_WHEEL_VALUES, _iRespinAndWinWheelWedge);
        }

        /// <summary>
        /// The wheel is spun lazily, on the first call after the reset, and later calls return the
        /// cached wedge and award until SetMysteryReplacementSymbols runs again.
        /// </summary>
        public int GetWheelBonusWedge()
        {
            if (_iBonusWheelWedge < 0)
                SpinWheelBonus();
            return _iBonusWheelWedge;
        }
        public int GetWheelBonusAward()
        {
            if (_iBonusWheelWedge < 0)
                SpinWheelBonus();
            return _iBonusWheelAward;
        }

        public int GetCreditWheelWedge()
        {
            // This spins only when the bonus award is 0. It never spins the bonus wheel itself, so
            // if it is called before any bonus wheel getter, the award is still -999 and the
            // result is -1 with an amount of 0.
            if (_iBonusWheelAward == 0 && _iCreditWheelWedge < 0)
                SpinCreditWheel();
            return _iCreditWheelWedge;
        }
        public int GetCreditWheelAmount()
        {
            if (_iBonusWheelAward == 0 && _iCreditWheelWedge < 0)
                SpinCreditWheel();
            return _iCreditWheelAmount;
        }

        public int GetRespinAndWinCreditAmount()
        {
            // This draws a new credit bin on every call and caches nothing, so two calls on one
            // spin can return different amounts. It returns 0 unless the bonus wheel awarded -1.
            if (_iBonusWheelAward != -1)
                return 0;

            int iCreditsBinID = GetWeightTable(_STR_WEIGHT_MYSTERY_CREDITS_BINS).GetWeightedRandomID();
            return GetArrayListValueAt(_STR_VALUE_MYSTERY_CREDITS_BPL, iCreditsBinID);
        }

        public int GetRespinAndWinWheelWedge()
        {
            // Like the credit wheel, this needs the bonus wheel spun first, otherwise it returns
            // -1.
            if (_iBonusWheelAward == -1 && _iRespinAndWinWheelWedge < 0)
                SpinRespinAndWinWheel();
            return _iRespinAndWinWheelWedge;
        }
        public int GetRespinAndWinWheelAward()
        {
            if (_iBonusWheelAward == -1 && _iRespinAndWinWheelWedge < 0)
                SpinRespinAndWinWheel();
            return _iRespinAndWinWheelAward;
        }

        /// <summary>
        /// This builds a fresh list with one entry per wheel that was spun. The second argument of
        /// AddPrize carries the wedge. The bonus wheel always comes first, followed by at most one
        /// of the credit wheel (award 0) or the respin-and-win wheel (award -1).
        /// </summary>
        public PhantomPickemPrizeList GetAllWheelStopsAndAwards()
        {
            PhantomPickemPrizeList ppp = new PhantomPickemPrizeList();

            if (_iBonusWheelWedge < 0)
                SpinWheelBonus();

            ppp.AddPrize(_iBonusWheelAward, _iBonusWheelWedge);

            if (_iBonusWheelAward == 0)
            {
                if (_iCreditWheelWedge < 0)
                    SpinCreditWheel();

                ppp.AddPrize(_iCreditWheelAmount, _iCreditWheelWedge);
            }

            if (_iBonusWheelAward == -1)
            {
                if (_iRespinAndWinWheelWedge < 0)
                    SpinRespinAndWinWheel();

                ppp.AddPrize(_iRespinAndWinWheelAward, _iRespinAndWinWheelWedge);
            }

            // The list is rewound before it is cloned, so the caller starts reading at the bonus
            // wheel entry.
            ppp.Reset();

            return ppp.Clone();
        }
        #endregion

        #region Pick'em Bonus Methods
        /// <summary>
        /// These cache the wheel results for the current spin and are shared by the wheel getters
        /// and the round one gate.
        /// </summary>
        int _iBonusWheelWedge;
        int _iBonusWheelAward;
        int _iCreditWheelWedge;
        int _iCreditWheelAmount;
        int _iRespinAndWinWheelWedge;
        int _iRespinAndWinWheelAward;

        PhantomPickemPrizeList _pppPickemRoundOne;
        PhantomPickemPrizeList _pppCheatedPickemRoundOne;
        bool _bContinueToPickemTwo;
        /// <summary>
        /// Cheat method to get the list of award for round one.  
        /// </summary>
        /// <returns>The prize list for the award that was decided.</returns>
        public PhantomPickemPrizeList GetCheatedPickemPrizeListForLevelOne()
        {
            // The cheated list is refilled from a newly drawn bin, just as in the normal round.
            CycleCheatedPickemList(_STR_WEIGHT_PICKEM_BINS_ROUND_ONE, _STR_VALUE_PICKEM_AWARDS_ROUND_ONE_BIN_PREFIX, _pppCheatedPickemRoundOne);

            // After the shuffle, round two opens only when the first prize is type 0, meaning it
            // came from a non-negative table value.
            _bContinueToPickemTwo = _pppCheatedPickemRoundOne.CheckNext().iPrizeType == 0 ? true : false;
            _pppCheatedPickemRoundOne.Reset();
            
            // Unlike rounds two to four, this returns the stored list rather than a clone, so the
            // caller and GetShuffledPickemPrizeAwardRoundOne share one instance.
            return _pppCheatedPickemRoundOne;
        }

        PhantomPickemPrizeList _pppPickemRoundTwo;
        PhantomPickemPrizeList _pppCheatedPickemRoundTwo;
        bool _bContinueToPickemThree;
        /// <summary>
        /// Cheat method to get the list of awards for round two.  
        /// </summary>
        /// <returns>The prize list for the award that was decided.</returns>
        public PhantomPickemPrizeList GetCheatedPickemPrizeListForLevelTwo()
        {
            CycleCheatedPickemList(_STR_WEIGHT_PICKEM_BINS_ROUND_TWO, _STR_VALUE_PICKEM_AWARDS_ROUND_TWO_BIN_PREFIX, _pppCheatedPickemRoundTwo);

            // This sets the round three gate immediately. A later normal round two call recomputes
            // it from this same cheated list if _bCheatedPickLevels[1] is set.
            _bContinueToPickemThree = _pppCheatedPickemRoundTwo.CheckNext().iPrizeType == 0 ? true : false;
            _pppCheatedPickemRoundTwo.Reset();
            return _pppCheatedPickemRoundTwo.Clone();
        }

        PhantomPickemPrizeList _pppPickemRoundThree;
        PhantomPickemPrizeList _pppCheatedPickemRoundThree;
        bool _bContinueToPickemFour;
        /// <summary>
        /// Cheat method to get the list of awards for round three.  
        /// </summary>
        /// <returns>The prize list for the award that was decided.</returns>
        public PhantomPickemPrizeList GetCheatedPickemPrizeListForLevelThree()
        {
            CycleCheatedPickemList(_STR_WEIGHT_PICKEM_BINS_ROUND_THREE, _STR_VALUE_PICKEM_AWARDS_ROUND_THREE_BIN_PREFIX, _pppCheatedPickemRoundThree);

            _bContinueToPickemFour = _pppCheatedPickemRoundThree.CheckNext().iPrizeType == 0 ? true : false;
            _pppCheatedPickemRoundThree.Reset();
            return _pppCheatedPickemRoundThree.Clone();
        }

        PhantomPickemPrizeList _pppPickemRoundFour;
        PhantomPickemPrizeList _pppCheatedPickemRoundFour;
        /// <summary>
        /// Cheat method to get the list of awards for round four.  
        /// </summary>
        /// <returns>The prize list for the award that was decided.</returns>
        public PhantomPickemPrizeList GetCheatedPickemPrizeListForLevelFour()
        {
            // Round four has no further round, so no continue flag is set.
            CycleCheatedPickemList(_STR_WEIGHT_PICKEM_BINS_ROUND_FOUR, _STR_VALUE_PICKEM_AWARDS_ROUND_FOUR_BIN_PREFIX, _pppCheatedPickemRoundFour);

            _pppCheatedPickemRoundFour.Reset();
            return _pppCheatedPickemRoundFour.Clone();
        }
        
        /// <summary>
        /// This fills the given list from one drawn bin. Values below zero become their absolute
        /// value with prize type 1, and other values keep their value with type 0. For example, the
        /// list [25, -40] gives (25, 0) and (40, 1) before shuffling.
        /// </summary>
        void CycleCheatedPickemList(string string_WeightTable, string string_BinPrefix, PhantomPickemPrizeList ppp_Prizes)
        {
            int iBin = GetWeightTable(string_WeightTable).GetWeightedRandomID();

            int iNum = GetArrayList(string_BinPrefix + iBin).Count;
            ppp_Prizes.Clear();

            for (int i = 0; i < iNum; i++)
            {
                int iValue = GetArrayListValueAt(string_BinPrefix + iBin, i);

                if (iValue < 0)
                    ppp_Prizes.AddPrize(iValue * -1, 1);
                else
                    ppp_Prizes.AddPrize(iValue, 0);
            }

            // The list is rewound before shuffling, and callers reset it again after peeking at
            // its first prize.
            ppp_Prizes.Reset();
            ppp_Prizes.Shuffle();
        }

        /// <summary>
        /// Method to get the list of awards for round one.  
        /// </summary>
        /// <returns>The prize list for the award that was decided.</returns>
        public PhantomPickemPrizeList GetShuffledPickemPrizeAwardRoundOne()
        {
            // The bin is drawn before the gate, so a weighted draw is used up even when the round
            // does not open.
            int iBin = GetWeightTable(_STR_WEIGHT_PICKEM_BINS_ROUND_ONE).GetWeightedRandomID();

            int iNum = GetArrayList(_STR_VALUE_PICKEM_AWARDS_ROUND_ONE_BIN_PREFIX + iBin).Count;
            _pppPickemRoundOne.Clear();

            // Round one opens only when the bonus wheel or the respin-and-win wheel awarded -2.
            // Otherwise the caller gets an empty clone and _bContinueToPickemTwo stays false from
            // the reset.
            if (_iBonusWheelAward != -2 && _iRespinAndWinWheelAward != -2)
                return _pppPickemRoundOne.Clone();

            for (int i = 0; i < iNum; i++)
            {
                int iValue = GetArrayListValueAt(_STR_VALUE_PICKEM_AWARDS_ROUND_ONE_BIN_PREFIX + iBin, i);

                if (iValue < 0)
                    _pppPickemRoundOne.AddPrize(iValue * -1, 1);
                else
                    _pppPickemRoundOne.AddPrize(iValue, 0);
            }

            _pppPickemRoundOne.Reset();
            _pppPickemRoundOne.Shuffle();

            // With the level cheated, the gate for round two follows the cheated list that will be
            // returned. The normal list is still built, but it is not returned.
            if (_bCheatedPickLevels[0])
                _bContinueToPickemTwo = _pppCheatedPickemRoundOne.CheckNext().iPrizeType == 0 ? true : false;
            else
                _bContinueToPickemTwo = _pppPickemRoundOne.CheckNext().iPrizeType == 0 ? true : false;

            _pppPickemRoundOne.Reset();
            // Both branches return a clone, so the caller can consume the prizes without moving
            // the stored list.
            return _bCheatedPickLevels[0] ? _pppCheatedPickemRoundOne.Clone() : _pppPickemRoundOne.Clone();
        }

        /// <summary>
        /// Method to get the list of awards for round two.  
        /// </summary>
        /// <returns>The prize list for the award that was decided.</returns>
        public PhantomPickemPrizeList GetShuffledPickemPrizeAwardRoundTwo()
        {
            int iBin = GetWeightTable(_STR_WEIGHT_PICKEM_BINS_ROUND_TWO).GetWeightedRandomID();

            int iNum = GetArrayList(_STR_VALUE_PICKEM_AWARDS_ROUND_TWO_BIN_PREFIX + iBin).Count;
            _pppPickemRoundTwo.Clear();

            // The round opens only when round one's first prize was type 0. Otherwise the list
            // returned is empty.
            if (!_bContinueToPickemTwo)
                return _pppPickemRoundTwo.Clone();

            for (int i = 0; i < iNum; i++)
            {
                int iValue = GetArrayListValueAt(_STR_VALUE_PICKEM_AWARDS_ROUND_TWO_BIN_PREFIX + iBin, i);

                if (iValue < 0)
                    _pppPickemRoundTwo.AddPrize(iValue * -1, 1);
                else
                    _pppPickemRoundTwo.AddPrize(iValue, 0);
            }

            _pppPickemRoundTwo.Reset();
            _pppPickemRoundTwo.Shuffle();

            // The gate for round three follows the same list that is returned: the cheated one
            // when level index 1 is cheated.
            if (_bCheatedPickLevels[1])
                _bContinueToPickemThree = _pppCheatedPickemRoundTwo.CheckNext().iPrizeType == 0 ? true : false;
            else
                _bContinueToPickemThree = _pppPickemRoundTwo.CheckNext().iPrizeType == 0 ? true : false;

            _pppPickemRoundTwo.Reset();
            return _bCheatedPickLevels[1] ? _pppCheatedPickemRoundTwo.Clone() : _pppPickemRoundTwo.Clone();
        }

        /// <summary>
        /// Method to get the list of awards for round three.  
        /// </summary>
        /// <returns>The prize list for the award that was decided.</returns>
        public PhantomPickemPrizeList GetShuffledPickemPrizeAwardRoundThree()
        {
            int iBin = GetWeightTable(_STR_WEIGHT_PICKEM_BINS_ROUND_THREE).GetWeightedRandomID();

            int iNum = GetArrayList(_STR_VALUE_PICKEM_AWARDS_ROUND_THREE_BIN_PREFIX + iBin).Count;
            _pppPickemRoundThree.Clear();

            // The round opens only when round two's first prize was type 0.
            if (!_bContinueToPickemThree)
                return _pppPickemRoundThree.Clone();

            for (int i = 0; i < iNum; i++)
            {
                int iValue = GetArrayListValueAt(_STR_VALUE_PICKEM_AWARDS_ROUND_THREE_BIN_PREFIX + iBin, i);

                if (iValue < 0)
                    _pppPickemRoundThree.AddPrize(iValue * -1, 1);
                else
                {
                    // The flag set in this loop is replaced after the shuffle by the first-prize
                    // check below, so only the first prize decides whether round four opens.
                    _pppPickemRoundThree.AddPrize(iValue, 0);
                    _bContinueToPickemFour = true;
                }
            }

            _pppPickemRoundThree.Reset();
            _pppPickemRoundThree.Shuffle();

            if (_bCheatedPickLevels[2])
                _bContinueToPickemFour = _pppCheatedPickemRoundThree.CheckNext().iPrizeType == 0 ? true : false;
            else
                _bContinueToPickemFour = _pppPickemRoundThree.CheckNext().iPrizeType == 0 ? true : false;

            _pppPickemRoundThree.Reset();
            return _bCheatedPickLevels[2] ? _pppCheatedPickemRoundThree.Clone() : _pppPickemRoundThree.Clone();
        }

        /// <summary>
        /// Method to get the list of awards for round four.  
        /// </summary>
        /// <returns>The prize list for the award that was decided.</returns>
        public PhantomPickemPrizeList GetShuffledPickemPrizeAwardRoundFour()
        {
            int iBin = GetWeightTable(_STR_WEIGHT_PICKEM_BINS_ROUND_FOUR).GetWeightedRandomID();

            int iNum = GetArrayList(_STR_VALUE_PICKEM_AWARDS_ROUND_FOUR_BIN_PREFIX + iBin).Count;
            _pppPickemRoundFour.Clear();

            // The round opens only when round three's first prize was type 0.
            if (!_bContinueToPickemFour)
                return _pppPickemRoundFour.Clone();

            for (int i = 0; i < iNum; i++)
            {
                int iValue = GetArrayListValueAt(_STR_VALUE_PICKEM_AWARDS_ROUND_FOUR_BIN_PREFIX + iBin, i);

                if (iValue < 0)
                    _pppPickemRoundFour.AddPrize(iValue * -1, 1);
                else
                    _pppPickemRoundFour.AddPrize(iValue, 0);
            }

            _pppPickemRoundFour.Reset();
            _pppPickemRoundFour.Shuffle();

            // The normal list is built and shuffled even when the cheated one is returned.
            return _bCheatedPickLevels[3] ? _pppCheatedPickemRoundFour.Clone() : _pppPickemRoundFour.Clone();
        }
        #endregion
        
        #region Free Game One - Meteor
        /// <summary>
        /// Both arrays are sized to the initial meteor free spin count in
        /// SetMysteryReplacementSymbols, one entry for each free spin.
        /// </summary>
        int[] _iMeteorWildsPerSpin;
        List<SlotSymbolPosition>[] _tspMeteorWildPositions;

        public int GetMeteorFreeSpinsEntryAward()
        {
            return GetArrayListValueAt(_STR_VALUE_FREE_METEOR_ENTRY_AWARD, 0);
        }
        public int GetNumberInitialMeteorFreeSpins()
        {
            return GetArrayListValueAt(_STR_VALUE_FREE_METEOR_INITIAL_FS, 0);
        }

        void SetupNumberMeteorWildsPerSpin()
        {
            int iNumMeteorWilds = GetWeightTable(_STR_WEIGHT_FREE_METEOR_NUM_OF_WILDS_BINS).GetWeightedRandomID();

            // One drawn bin gives the wild count for every spin. For example, if bin 4 is drawn,
            // spin i uses element i of FSOne_NumberOfWildsPerSpin_Bin4, so each of these lists
            // must be at least as long as the initial spin count.
            for (int i = 0; i < GetArrayListValueAt(_STR_VALUE_FREE_METEOR_INITIAL_FS, 0); i++)
            {
                _iMeteorWildsPerSpin[i] =
                    GetArrayListValueAt(_STR_VALUE_FREE_METEOR_NUM_OF_WILDS_PER_SPIN_BIN_PREFIX + iNumMeteorWilds, i);
            }
        }

        /// <summary>
        /// This needs SetupNumberMeteorWildsPerSpin to run first, because the counts it reads
        /// decide how many positions each spin gets.
        /// </summary>
        void SetupMeteorWildPositions()
        {
            int[] iPositions = new int[20];

            for (int i = 0; i < iPositions.Length; i++)
                iPositions[i] = i;

            for (int i = 0; i < _iMeteorWildsPerSpin.Length; i++)
            {
                var sspTemp = new List<SlotSymbolPosition>();

                // Each spin reshuffles, so wilds are distinct within one spin but can repeat the
                // same cells on different spins. The mapping is the same as for base wilds, 13
                // giving column 3 and row 3.
                HydraUtil.Shuffle(iPositions, true);
                for (int j = 0; j < _iMeteorWildsPerSpin[i]; j++)
                {
                    int t = iPositions[j];
                    int x = t % 5;
                    int y = t / 5 + 1;

                    sspTemp.Add(new SlotSymbolPosition(x, y));
                }

                _tspMeteorWildPositions[i] = sspTemp;
            }
        }

        /// <summary>
        /// This must be called after a base-game SetMysteryReplacementSymbols has allocated the
        /// arrays. The getters below return those same arrays, not copies.
        /// </summary>
        public void SetupMeteorWilds()
        {
            SetupNumberMeteorWildsPerSpin();
            SetupMeteorWildPositions();
        }
        public int[] GetArrayOfNumberOfMeteorWildsPerSpin()
        {
            return _iMeteorWildsPerSpin;
        }
        public List<SlotSymbolPosition>[] GetMeteorWildPositions()
        {
            return _tspMeteorWildPositions;
        }
        /// <summary>
        /// The spin number is a 0-based index below the initial meteor free spin count.
        /// </summary>
        public List<SlotSymbolPosition> GetMeteorWildPositionThisSpin(int iSpinNumber)
        {
            return _tspMeteorWildPositions[iSpinNumber];
        }
        #endregion

        #region Free Game Two - Moon
        /// <summary>
        /// This is reset to 1 for each new base-game spin and grows as moons award multiplier. It
        /// has no upper bound.
        /// </summary>
        int _iMoonMultiplier;

        public int GetMoonFreeSpinsEntryAward()
        {
            return GetArrayListValueAt(_STR_VALUE_FREE_MOON_ENTRY_AWARD, 0);
        }
        public int GetNumberInitialMoonFreeSpins()
        {
            return GetArrayListValueAt(_STR_VALUE_FREE_MOON_INITIAL_FS, 0);
        }

        public int GetMoonFreeSpinsMultiplier()
        {
            return _iMoonMultiplier;
        }

        /// <summary>
        /// Each landed moon gives one prize. Type 0 is free spins, type 1 is an added multiplier,
        /// and type 2 is credits. The prizes are added in moon order, and the multiplier changes as
        /// the loop goes.
        /// </summary>
        public PhantomPickemPrizeList GetMoonScatterAwards(int iNumberOfMoonsLanded)
        {
            int iBin;
            int iValue;
            PhantomPickemPrizeList ppp = new PhantomPickemPrizeList();

            for (int i = 0; i < iNumberOfMoonsLanded; i++)
            {
                // The max-multiplier table is used once the multiplier reaches 10. The multiplier
                // can still pass 10: for example, 9 plus a three-multiplier award makes 12.
                if (_iMoonMultiplier < 10)
                {
                    iBin = GetWeightTable(_STR_WEIGHT_FREE_MOON_BONUS_AWARD_BINS).GetWeightedRandomID();
                }
                else
                {
                    iBin = GetWeightTable(_STR_WEIGHT_FREE_MOON_BONUS_AWARD_BINS_MAX_MULT).GetWeightedRandomID();
                }

                // The bin indexes FSTwo_BonusMoonAwards, which holds one of the codes -10 to -16.
                // A cheated moon takes its code straight from _iCheatedMoonLandings.
                iValue = _bCheatedMoonGoddess[i] ? _iCheatedMoonLandings[i] : GetArrayListValueAt(_STR_VALUE_FREE_MOON_BONUS_AWARDS, iBin);

                // For example, starting at multiplier 1 with codes -14 and -10, this adds (2, 1),
                // raises the multiplier to 3, and then adds (1, 0).
                if (iValue == _INT_MOON_AWARD_ONE_FS)
                    ppp.AddPrize(1, 0);
                else if (iValue == _INT_MOON_AWARD_TWO_FS)
                    ppp.AddPrize(2, 0);
                else if (iValue == _INT_MOON_AWARD_THREE_FS)
                    ppp.AddPrize(3, 0);
                else if (iValue == _INT_MOON_AWARD_ONE_MULT)
                {
                    ppp.AddPrize(1, 1);
                    _iMoonMultiplier += 1;
                }
                else if (iValue == _INT_MOON_AWARD_TWO_MULT)
                {
                    ppp.AddPrize(2, 1);
                    _iMoonMultiplier += 2;
                }
                else if (iValue == _INT_MOON_AWARD_THREE_MULT)
                {
                    ppp.AddPrize(3, 1);
                    _iMoonMultiplier += 3;
                }
                else
                {
                    // The weighted ID itself is the credit amount. On a cheated moon whose value
                    // is not a spin or multiplier code, that same cheated value is used as the
                    // credits.
                    int iRandomCredit = _bCheatedMoonGoddess[i] ? _iCheatedMoonLandings[i] : GetWeightTable(_STR_WEIGHT_FREE_MOON_CREDIT_AWARDS_BPL).GetWeightedRandomID();
                    ppp.AddPrize(iRandomCredit, 2);
                }

                // Each cheat applies to one landing only and is cleared after use.
                _bCheatedMoonGoddess[i] = false;
            }

            // The list is rewound before it is cloned, so the caller reads the prizes from the
            // first moon.
            ppp.Reset();
            return ppp.Clone();
        }
        #endregion
    }
}
