using UnityEngine;
using System.Collections.Generic;
using Phantom;
using RENNOTIA.Foundation.Slot.Hydra;
using Assets.Plugins.SG.Foundation.SG.Foundation.Slot.MathFoundation;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    /// <summary>
    /// Main MathModel that controls the flow of spin operation for the FireBallIIAfterBurn game.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public partial class FireBallIIAfterBurnMathModel : GigMathModel
    {
        #region GIG weight
        // Weight table keys
        private const string _STR_WEIGHT_FS_WHEEL_WEDGE = "FS_Wheel_Wedge";
        private const string _STR_WEIGHT_CREDIT_WHEEL_WEDGE = "Credit_Wheel_Wedge";
        private const string _STR_WEIGHT_JACKPOT_WHEEL_WEDGE = "Jackpot_Wheel_Wedge";
        private const string _STR_WEIGHT_FREE_GAMES_MULTIPLIER = "FreeGamesMultiplier";
        private const string _STR_WEIGHT_FIREBALL_PICK = "Fireball_Pick";
        private const string _STR_WEIGHT_BG_MYSTERY_PATTERN = "BG_Mystery_Pattern";
        private const string _STR_WEIGHT_FS_MYSTERY_PATTERN = "FS_Mystery_Pattern";

        // Value table keys
        private const string _STR_VALUE_FS_WHEEL_AWARDS = "FSWheel_Awards";
        private const string _STR_VALUE_CREDITWHEEL_AWARDS = "CreditWheel_Awards";
        private const string _STR_VALUE_JACKPOTWHEEL_AWARDS = "JackpotWheel_Awards";
        private const string _STR_VALUE_JACKPOT_AWARDS = "Jackpot_Awards";
        #endregion

        #region Cheats for Velranex
        // mystery settings 
        private int[] _iMysterySymbolArray;

        // cheat for Choose your wedge
        private int[] _iCheatFSWedge;
        private int[] _iCheatJackpotWedge;
        private int[] _iCheatCreditWedge;
        private bool _bCheatFSWedge;
        private bool _bCheatJackpotWedge;
        private bool _bCheatCreditWedge;

        // Index of the wheel the player cheated on so far
        private int _iCheatedFireBallBonusIndex;

        // List of indices of the fireballs the player cheated on in serial order so far
        private List<int> _iFireBallCheatedBonuses;

        // Cheated mystery symbols, one per reel.
        private int[] _iCheatedMysteryIndex;

        // Number of gig pays to evaluate on every gig spin
        private const int NUM_GIG_SETS = 5;
        #endregion

        // Special symbol picked for each launched fireball
        private int[] _iFireballFeatures;

        // Free games multiplier
        private int _iFSMultiplier;


        #region Initiliazers

        /// <summary>
        /// Registers the reel probability, weight and value tables this model reads. Every key
        /// passed later to GetWeightTable or GetArrayList must be added here.
        /// </summary>
        public FireBallIIAfterBurnMathModel()
        {
            // Add supported ReelSets to Reel Probablities
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");
            ReelProbKeys.Add("Blazing_7s");
            ReelProbKeys.Add("Diamond_Line");
            ReelProbKeys.Add("Double_JP_Triple_B7");
            ReelProbKeys.Add("Triple_JP_Triple_B7");
            ReelProbKeys.Add("B7_7X_Pay");

            // Weight table keys
            WeightKeys.Add(_STR_WEIGHT_FS_WHEEL_WEDGE);
            WeightKeys.Add(_STR_WEIGHT_CREDIT_WHEEL_WEDGE);
            WeightKeys.Add(_STR_WEIGHT_JACKPOT_WHEEL_WEDGE);
            WeightKeys.Add(_STR_WEIGHT_FREE_GAMES_MULTIPLIER);
            WeightKeys.Add(_STR_WEIGHT_FIREBALL_PICK);
            WeightKeys.Add(_STR_WEIGHT_BG_MYSTERY_PATTERN);
            WeightKeys.Add(_STR_WEIGHT_FS_MYSTERY_PATTERN);

            // Value table keys
            ValueKeys.Add(_STR_VALUE_FS_WHEEL_AWARDS);
            ValueKeys.Add(_STR_VALUE_CREDITWHEEL_AWARDS);
            ValueKeys.Add(_STR_VALUE_JACKPOTWHEEL_AWARDS);
            ValueKeys.Add(_STR_VALUE_JACKPOT_AWARDS);
            
            // -1 in slot 0 means no mystery cheat is set, so the weighted mystery pattern is used.
            // All five entries are sized to match the five reels.
            _iCheatedMysteryIndex = new int[] { -1, -1, -1, -1, -1 };
            _iFireBallCheatedBonuses = new List<int>();
            CurrentGiGSpinIndex = new List<int>();
        }

        #endregion Initiliazers

        #region Accessors

        public List<int> CurrentGiGSpinIndex { get; set; }
        #endregion Accessors

        /// <summary>
        /// Get an array of mystery symbols, one for each gig
        /// </summary>
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            // Update mystery symbols
            _iMysterySymbolArray = GetMysterySymbols(bDoingFreeSpins);
            // Clears the fireball picks from the previous spin before the base class runs. Nothing
            // stale can then be read if no fireball lands this spin.
            ResetVariables();
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        public override void InitMathVars()
        {
            base.InitMathVars();
            MultiData = (Loader as CombinationMathLoader).GetMultiPayoutData();
        }

        /// <summary>
        /// Returns the math symbol ID used to replace the mystery symbol on a base game reel set.
        /// </summary>
        /// <param name="iClumpIndex"></param>
        /// <param name="iReelSetId"></param>
        /// <param name="iReel"></param>
        /// <returns></returns>
        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            if (iReelSetId == (int)FireballIIAfterburnSlotEnums.REEL_SET_MAIN || iReelSetId == (int)FireballIIAfterburnSlotEnums.REEL_SET_FREE)
            {
                // For main and free games, replace the mystery by the mystery symbol if there is no clump there.
                if (iClumpIndex == (int)FireballIIAfterburnSlotEnums.SYMBOL_MYSTERY)
                {
                    // Only slot 0 is checked as the flag, because the iCheatMysterySymbol setter
                    // always fills all five slots with the same value.
                    if (_iCheatedMysteryIndex[0] != -1)
                    {
                        return _iCheatedMysteryIndex[iReel];
                    }
                    else
                    {
                        return _iMysterySymbolArray[iReel];
                    }
                }
                else // Otherwise, set the mystery to the clump index.
                {
                    return iClumpIndex;
                }
            }

            // For any other reelset, skip the mystery symbol replacement
            return iClumpIndex;
        }

        /// <summary>
        /// Get multi data index based on the reel set ID
        /// </summary>
        /// <param name="iReelSet"></param>
        /// <returns></returns>
        public int GetMultiDataIndexForReelSet(int iReelSet)
        {
            // The free reel set shares multi-payout entry 0 with main. Gig sets shift down by one,
            // so REEL_SET_GIG1 (2) maps to 1 and REEL_SET_GIG5 (6) maps to 5.
            if (iReelSet == (int)FireballIIAfterburnSlotEnums.REEL_SET_FREE)
            {
                return 0;
            }
            else if (iReelSet >= (int)FireballIIAfterburnSlotEnums.REEL_SET_GIG1)
            {
                return iReelSet - 1;
            }

            return iReelSet;
        }

        public bool GetGiGIsCheated()
        {
            return gigSpinCheated;
        }


        #region Gig reelsets helper methods

        /// <summary>
        /// Custom method to set the stops on gig reels
        /// </summary>
        /// <param name="iReelSet"></param>
        /// <returns></returns>
        public override int[] SetReelStops(int iReelSet)
        {
            // Only gig reel sets take this path. Main and free use the base class, which applies
            // mystery replacement and its own stop logic.
            if (iReelSet != (int)FireballIIAfterburnSlotEnums.REEL_SET_MAIN && iReelSet != (int)FireballIIAfterburnSlotEnums.REEL_SET_FREE)
            {
                // There is one stop per reel, so the stop count equals the number of reels in
                // ReelProbs for this set.
                int iStopCount = ReelProbs[iReelSet].Length;
                int[] reelStops = new int[iStopCount];

                // set Cheat in the frame here
                if (gigSpinCheated)
                {
                    // A cheated gig spin returns the cheated stops in full, and the random stops
                    // below are skipped.
                    return GetCheatedReelStops(iReelSet);
                }

                // Gig reel set, spin normally
                for (int i = 0; i < iStopCount; ++i)
                {
                    reelStops[i] = GetRandomStopForReel(iReelSet, i);
                }

                return reelStops;
            }

            return base.SetReelStops(iReelSet);
        }

        #endregion


        #region Velranex helper methods

        /// <summary>
        /// Sets the cheated values for the free spin wheel
        /// </summary>
        /// <param name="bCheatWheel"></param>
        /// <param name="iCheatWedge"></param>
        public void SetFreeSpinWheelCheat(bool bCheatWheel, int[] iCheatWedge)
        {
            _bCheatFSWedge = bCheatWheel;
            _iCheatFSWedge = iCheatWedge;
        }

        /// <summary>
        /// Sets the cheated values for the jackpot wheel
        /// </summary>
        /// <param name="bCheatWheel"></param>
        /// <param name="iCheatWedge"></param>
        public void SetJackpotWheelCheat(bool bCheatWheel, int[] iCheatWedge)
        {
            _bCheatJackpotWedge = bCheatWheel;
            _iCheatJackpotWedge = iCheatWedge;
        }

        /// <summary>
        /// Sets the cheated values for the credit wheel
        /// </summary>
        /// <param name="bCheatWheel"></param>
        /// <param name="iCheatWedge"></param>
        public void SetCreditWheelCheat(bool bCheatWheel, int[] iCheatWedge)
        {
            _bCheatCreditWedge = bCheatWheel;
            _iCheatCreditWedge = iCheatWedge;
        }
        #endregion

        #region Fireball bonus accessors

        /// <summary>
        /// Gets the special symbol picked for each launched fireball.
        /// </summary>
        /// <returns></returns>
        public int[] GetFireballBonusFeatures()
        {
            return _iFireballFeatures;
        }

        #endregion

        #region Bonus Wheel Methods

        /// <summary>
        /// Files a jackpot wheel request.
        /// </summary>
        public PhantomPickemPrize[] GetJackpotWheelPrizes(int iNumberOfWheelSpins)
        {
            PhantomPickemPrize[] rgPrizes = new PhantomPickemPrize[iNumberOfWheelSpins];
            for (int i = 0; i < rgPrizes.Length; ++i)
            {
                // Without the cheat, the wedge is always a weighted draw. With the cheat, entry i
                // of the cheat array selects the wedge for spin i, and -1 falls back to a weighted
                // draw. The cheat array must hold at least iNumberOfWheelSpins entries.
                int iWheelWedgeIndex = (_bCheatJackpotWedge == false ? GetWeightTable(_STR_WEIGHT_JACKPOT_WHEEL_WEDGE).GetWeightedRandomID() : (_iCheatJackpotWedge[i] > -1 ? _iCheatJackpotWedge[i] : GetWeightTable(_STR_WEIGHT_JACKPOT_WHEEL_WEDGE).GetWeightedRandomID()));

                // The wedge index is also the position in the award list, so the weight table and
                // the award list must stay the same length and in the same order.
                int iPayout = GetArrayListValueAt(_STR_VALUE_JACKPOTWHEEL_AWARDS, iWheelWedgeIndex);
                rgPrizes[i] = new PhantomPickemPrize(iPayout, iWheelWedgeIndex);
            }

            return rgPrizes;
        }

        /// <summary>
        /// Files a credit wheel request.
        /// </summary>
        public PhantomPickemPrize[] GetCreditWheelPrizes(int iNumberOfWheelSpins)
        {
            PhantomPickemPrize[] rgPrizes = new PhantomPickemPrize[iNumberOfWheelSpins];
            for (int i = 0; i < rgPrizes.Length; ++i)
            {
                // Same rule as the jackpot wheel: a cheat entry of -1 for spin i falls back to a
                // weighted draw, and the array must cover every spin.
                int iWheelWedgeIndex = (_bCheatCreditWedge == false ? GetWeightTable(_STR_WEIGHT_CREDIT_WHEEL_WEDGE).GetWeightedRandomID() : (_iCheatCreditWedge[i] > -1 ? _iCheatCreditWedge[i] : GetWeightTable(_STR_WEIGHT_CREDIT_WHEEL_WEDGE).GetWeightedRandomID()));

                int iPayout = GetArrayListValueAt(_STR_VALUE_CREDITWHEEL_AWARDS, iWheelWedgeIndex);
                rgPrizes[i] = new PhantomPickemPrize(iPayout, iWheelWedgeIndex);
            }

            return rgPrizes;
        }

        /// <summary>
        /// Files a free spin wheel request.
        /// </summary>
        public PhantomPickemPrize[] GetFreeSpinWheelPrizes(int iNumberOfWheelSpins)
        {
            PhantomPickemPrize[] rgPrizes = new PhantomPickemPrize[iNumberOfWheelSpins];
            for (int i = 0; i < rgPrizes.Length; ++i)
            {
                // Same rule as the other wheels: a cheat entry of -1 for spin i falls back to a
                // weighted draw, and the array must cover every spin.
                int iWheelWedgeIndex = (_bCheatFSWedge == false ? GetWeightTable(_STR_WEIGHT_FS_WHEEL_WEDGE).GetWeightedRandomID() : (_iCheatFSWedge[i] > -1 ? _iCheatFSWedge[i] : GetWeightTable(_STR_WEIGHT_FS_WHEEL_WEDGE).GetWeightedRandomID()));

                int iPayout = GetArrayListValueAt(_STR_VALUE_FS_WHEEL_AWARDS, iWheelWedgeIndex);
                rgPrizes[i] = new PhantomPickemPrize(iPayout, iWheelWedgeIndex);
            }

            return rgPrizes;
        }

        #endregion

        #region Wheel Value Methods

        /// <summary>
        /// Get all credit wheel values
        /// </summary>
        /// <returns></returns>
        public int[] GetCreditWheelValues()
        {
            return GetArrayList(_STR_VALUE_CREDITWHEEL_AWARDS).ToArray();
        }

        /// <summary>
        /// Get all jackpot wheel values
        /// </summary>
        /// <returns></returns>
        public int[] GetJPWheelValues()
        {
            return GetArrayList(_STR_VALUE_JACKPOTWHEEL_AWARDS).ToArray();
        }

        /// <summary>
        /// Gets the list of jackpot values.
        /// </summary>
        /// <returns></returns>
        public List<int> GetJackpotValues()
        {
            return GetArrayList(_STR_VALUE_JACKPOT_AWARDS);
        }

        /// <summary>
        /// Get FS wheel value
        /// </summary>
        /// <returns></returns>
        public int[] GetFGWheelValues()
        {
            return GetArrayList(_STR_VALUE_FS_WHEEL_AWARDS).ToArray();
        }

        #endregion

        #region FG Multiplier Methods

        /// <summary>
        /// returns free games multiplier for current free spin.
        /// </summary>
        public int GetFSMultiplier()
        {
            return _iFSMultiplier;
        }

        #endregion

        #region Set Methods
        
        // Cheated mystery symbol, applied to every reel.
        public int iCheatMysterySymbol
        {
            get
            {
                return _iCheatedMysteryIndex[0];
            }
            set
            {
                // A fresh array is built with one value per reel, so every reel gets the same
                // mystery symbol. Setting -1 turns the cheat off.
                _iCheatedMysteryIndex = new int[]{value, value, value, value, value};
            }
        }

        #endregion

        #region Cheat Methods

        /// <summary>
        /// Sets the cheat for next fireball bonus in line
        /// </summary>
        public void CheatFireBallBonusIndex()
        {
            // Cycles through the eight special-symbol picks, 0 to 7, wrapping from 7 back to 0.
            _iCheatedFireBallBonusIndex += 1;
            if (_iCheatedFireBallBonusIndex == 8)
            {
                _iCheatedFireBallBonusIndex = 0;
            }
        }

        /// <summary>
        /// Gets the current cheat fireball index
        /// </summary>
        /// <returns></returns>
        public int GetFireBallCurrentCheatIndex()
        {
            return _iCheatedFireBallBonusIndex;
        }

        /// <summary>
        /// Adds the cheated bonus index to the list which needs to supplied at bonus symbol setup time
        /// </summary>
        public void AddFireBallCheatedIndex()
        {
            _iFireBallCheatedBonuses.Add(_iCheatedFireBallBonusIndex);
        }

        /// <summary>
        /// Removes the last cheat added.
        /// </summary>
        public void RemoveLastAddedFireBallBonus()
        {
            if (_iFireBallCheatedBonuses.Count > 0)
            {
                _iFireBallCheatedBonuses.RemoveAt(_iFireBallCheatedBonuses.Count-1);
            }
        }
        
        /// <summary>
        /// Gets the cheated indices.
        /// </summary>
        /// <returns></returns>
        public List<int> GetFireBallCheatedIndex()
        {
            return _iFireBallCheatedBonuses;
        }

        /// <summary>
        /// Resets all the cheats
        /// </summary>
        public void ResetFireBallCheats()
        {
            _iFireBallCheatedBonuses.Clear();
        }

        /// <summary>
        /// Checks whether the frame is the gig spin result the cheat applies to.
        /// </summary>
        public override bool FindGigRelevantGigSpinResult(Frame frame)
        {
            FireBallIIAfterBurnSpinFrame spinFrame = frame as FireBallIIAfterBurnSpinFrame;
            // Only the first queued gig spin index is matched. CurrentGiGSpinIndex must not be
            // empty when a frame of the right reel set reaches this check.
            if (spinFrame != null && spinFrame.ReelSetId == GigReelSetToCheat && spinFrame.GiGSpinIndex == CurrentGiGSpinIndex[0])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets Mystery symbol for base game and free spin game.
        /// </summary>
        private int[] GetMysterySymbols(bool bDoingFreeSpins)
        {
            // Set number of symbols we need to generate (5 reels, Single mystery symbol)
            int[] iMysterySymbols = new int[5];

            // Combination for symbols for all 5 reels. Base 9. Range: 0-8
            int iMysteryPattern;

            // The weighted ID packs all five reel symbols as base-9 digits, so it must stay below
            // 9^5 = 59049.
            if (bDoingFreeSpins)
            {
                iMysteryPattern = GetWeightTable(_STR_WEIGHT_FS_MYSTERY_PATTERN).GetWeightedRandomID();
            }
            else
            {
                iMysteryPattern = GetWeightTable(_STR_WEIGHT_BG_MYSTERY_PATTERN).GetWeightedRandomID();
            }

            // Convert to base 9.
            for (int i = 4; i >= 0; --i)
            {
                // Each digit 0-8 becomes symbol -1 to 7, and -1 is SYMBOL_MYSTERY. For example,
                // pattern 9 gives reel 1 digit 1, which becomes symbol 0, and all other reels get
                // digit 0, which becomes -1.
                iMysterySymbols[i] = iMysteryPattern / (int)Mathf.Pow(9, i) - 1; // -1 to offside 0-8 to -1 - 7
                // Digits are taken from the highest power down, so reel 4 uses the 9^4 place and
                // reel 0 uses the units place.
                iMysteryPattern %= (int)Mathf.Pow(9, i);
            }

            return iMysterySymbols;
        }

        /// <summary>
        /// Returns array of 5 slots {wild, a1, a2, a3, bb} which holds the number of fireball symbols won for the corresponding special symbol
        /// </summary>
        public int[] SetupFireballFeatures(int iNumberOfFireballsLanded)
        {
            // Get random symbols for each fireball.
            int[] iSpecialSymbolKeys = new int[iNumberOfFireballsLanded];
            int[] num_special_symbols = new int[5];
            int iCurrentSpecialSymbol;
            bool hasSetFreeSpinMultipler = false;

            for (int i = 0; i < iSpecialSymbolKeys.Length; ++i)
            {
                // Get a random special symbol.
                iCurrentSpecialSymbol = GetWeightTable(_STR_WEIGHT_FIREBALL_PICK).GetWeightedRandomID();
                // Cheat picks are used in the order they were queued. Once fireball i has no
                // queued pick, it keeps its weighted draw.
                if (_iFireBallCheatedBonuses.Count > i)
                {
                    iCurrentSpecialSymbol = _iFireBallCheatedBonuses[i];
                }
                iSpecialSymbolKeys[i] = iCurrentSpecialSymbol;

                // Count special symbol win.
                if (iCurrentSpecialSymbol < 5)
                {
                    num_special_symbols[iCurrentSpecialSymbol]++;

                }
                
                // Check if need to set free game multiplier
                if (!hasSetFreeSpinMultipler && iCurrentSpecialSymbol == (int)FireballIIAfterburnSlotEnums.SYMBOL_BONUS && ActiveSets[0] != (int)FireballIIAfterburnSlotEnums.REEL_SET_FREE)
                {
                    SetFSMultiplier();
                    hasSetFreeSpinMultipler = true;
                }
            }
                        
            // Fireball game features based on the launched fireball break down.
            _iFireballFeatures = iSpecialSymbolKeys;

            return num_special_symbols;
        }

        /// <summary>
        /// Sets the free spin multiplier.
        /// </summary>
        private void SetFSMultiplier()
        {
            // The weighted ID itself is the multiplier value.
            _iFSMultiplier = GetWeightTable(_STR_WEIGHT_FREE_GAMES_MULTIPLIER).GetWeightedRandomID();
        }

        private void ResetVariables()
        {
            _iFireballFeatures = null;
        }
        

        #endregion

    }
}
