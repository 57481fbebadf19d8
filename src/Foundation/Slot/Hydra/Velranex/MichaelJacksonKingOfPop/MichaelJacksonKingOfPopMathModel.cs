/*
 * Picks and reports the random outcomes a spin needs beyond the reels: a wheel result and, in the
 * base game, one of two wild features. HandleSpinStarted must run first on each spin. It clears
 * the previous spin's lists, draws the wheel stops, then draws a feature ID that chooses either
 * two wild reels or a set of scattered wild positions. The getters hand those stored results to
 * other code, and optional override arguments and properties can replace the random picks. Every
 * table is looked up by a string key that the constructor registers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonKingOfPop {

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MichaelJacksonKingOfPopMathModel : HydraPhantomMathModel {

        private const string _STR_MAIN = "Main";
        private const string _STR_SMOOTH_CRIMINAL = "SmoothCriminalFS";
        private const string _STR_BEAT_IT = "BeatItFS";
		
        private const string _STR_MOONWALK_WILD_WEIGHT = "MoonwalkWildsWeight";
        private const string _STR_MAIN_WHEEL_WEIGHT = "MainWheelWeights";
        private const string _STR_MULT_WHEEL_WEIGHT = "MultiplierWheelWeights";
        private const string _STR_MOONWALK_WILD_POSITION_WEIGHT = "MoonWalkWildPositionWeights";
        private const string _STR_BASE_FEATURE_WEIGHT = "BaseWildFeatureWeight";
        private const string _STR_STACKED_WILD_CONFIG_WEIGHT = "StackedWildConfig";

        private const string _STR_MAIN_WHEEL_VALUE = "MainWheelValues";
        private const string _STR_MULT_WHEEL_VALUE = "MultiplierWheelValues";
        private const string _STR_SMOOTH_CRIMINAL_WILD_CONFIG_SEQUENCE = "SCWildConfigSequence";
        private const string _STR_ONE_OR_MORE_MOONWALK_WILD_PAYLINE_MULT = "OneOrMoreMoonwalkWildMultipler";
        private const string _STR_SMOOTH_CRIMINAL_FS_AWARDED = "SmoothCriminalFSAwarded";
        private const string _STR_BEAT_IT_FS_AWARDED = "BeatItFSAwarded";
        private const string _STR_MAIN_WHEEL_PRIZE_TYPE = "MainWheelPrizeType";
		
		private List<SlotSymbolPosition> _symbolPositionsForMoonwalkWilds;
		private List<int> _iReelIDsForBaseGameWildReels;
		private List<int> _iReelIDsForSmoothCriminalWildReels;
        private MichaelJacksonKingOfPopWheelPrize _wheelPrizeForSpin;
		
		/// <summary>
		/// Override values accepted for the two-reel wild config. Each has exactly two of its low
		/// five bits set (20 is 10100, 5 is 00101), so decoding it names two different reels.
		/// </summary>
		private List<int> _iAllowedCheatWildReelConfigs = new List<int>() {20, 12, 10, 9, 6, 5};
		/// <summary>
		/// -1 means no override. Any value not in _iAllowedCheatWildReelConfigs is ignored, and the
		/// weighted draw is used instead.
		/// </summary>
		private int _iCheatBaseWildReelConfig = -1;
		
        private	int _iBaseFeatureID;
        /// <summary>
        /// Drawn in SetupWheelOutcomes at spin start, then read or replaced by GetWheelPrizes. The
        /// multiplier stop is -1 when the main stop's prize type is not 1.
        /// </summary>
        private int _iNextMainWheelStop, _iNextMultiplierWheelStop;
		
        /// <summary>
        /// Registers the name of every table this class looks up, so lookups by these constants
        /// match what the inherited key lists hold.
        /// </summary>
        public MichaelJacksonKingOfPopMathModel () : base () {
            ReelProbKeys.Add(_STR_MAIN);
            ReelProbKeys.Add(_STR_SMOOTH_CRIMINAL);
            ReelProbKeys.Add(_STR_BEAT_IT);
			
			WeightKeys.Add(_STR_MOONWALK_WILD_WEIGHT);
			WeightKeys.Add(_STR_MAIN_WHEEL_WEIGHT);
			WeightKeys.Add(_STR_MULT_WHEEL_WEIGHT);
			WeightKeys.Add(_STR_MOONWALK_WILD_POSITION_WEIGHT);
			WeightKeys.Add(_STR_BASE_FEATURE_WEIGHT);
			WeightKeys.Add(_STR_STACKED_WILD_CONFIG_WEIGHT);
			
			ValueKeys.Add(_STR_MAIN_WHEEL_VALUE);
			ValueKeys.Add(_STR_MULT_WHEEL_VALUE);
			ValueKeys.Add(_STR_SMOOTH_CRIMINAL_WILD_CONFIG_SEQUENCE);
			ValueKeys.Add(_STR_ONE_OR_MORE_MOONWALK_WILD_PAYLINE_MULT);
			ValueKeys.Add(_STR_SMOOTH_CRIMINAL_FS_AWARDED);
			ValueKeys.Add(_STR_BEAT_IT_FS_AWARDED);
			ValueKeys.Add(_STR_MAIN_WHEEL_PRIZE_TYPE);
			
			_symbolPositionsForMoonwalkWilds	= new List<SlotSymbolPosition>();
			_iReelIDsForBaseGameWildReels		= new List<int>();
			_iReelIDsForSmoothCriminalWildReels	= new List<int>();
        }
		
		/// <summary>
		/// Only 1 or 2 take effect in HandleSpinStarted. -1, 0 and larger values leave the weighted
		/// draw in place.
		/// </summary>
		private int _iCheatBaseFeatureID = -1;
				
		public	int	iCheatBaseWildReelConfig
		{
			get { return _iCheatBaseWildReelConfig; }
			set { _iCheatBaseWildReelConfig = value; }
		}
		
		public	int	iCheatBaseFeatureID
		{
			get { return _iCheatBaseFeatureID; }
			set { _iCheatBaseFeatureID = value; }
		}
		
		/// <summary>
		/// Resets the per-spin state and decides this spin's outcomes. e is cast to
		/// SlotEventSpinStarted, so it must be that type.
		/// </summary>
		public override void HandleSpinStarted (SlotEvent e) {
            base.HandleSpinStarted(e);
            _symbolPositionsForMoonwalkWilds.Clear();
			_iReelIDsForBaseGameWildReels.Clear();
			_iReelIDsForSmoothCriminalWildReels.Clear();
			
			SetupWheelOutcomes();
			
			// Free spins always get feature 0, which matches neither switch case, so no base-game
			// wild feature runs during them.
			_iBaseFeatureID = ((e as SlotEventSpinStarted).bFreeSpin) ? 0 : GetWeightTable(_STR_BASE_FEATURE_WEIGHT).GetWeightedRandomID();
			
			if ((_iCheatBaseFeatureID > 0) && (_iCheatBaseFeatureID < 3))
				_iBaseFeatureID = iCheatBaseFeatureID;
			
			switch (_iBaseFeatureID)
			{
				case 1:
					// Feature 1 makes two reels wild, using an allowed override config or a draw
					// from the stacked-wild weight table.
					int iConfig = ((_iCheatBaseWildReelConfig > 0) && (_iAllowedCheatWildReelConfigs.IndexOf(_iCheatBaseWildReelConfig) >= 0)) ? _iCheatBaseWildReelConfig : GetWeightTable(_STR_STACKED_WILD_CONFIG_WEIGHT).GetWeightedRandomID();
					SetupBaseGameWildReels(iConfig);
					break;
				case 2:
					// Feature 2 fills the position list that was cleared above with scattered
					// wilds.
					CreateMoonwalkWildSymbolPositionList();
					break;
			}
		}
		
		/// <summary>
		/// Returns 1 when the line holds no such wild. For one or more it returns the first table
		/// value, so a count above one gives the same result.
		/// </summary>
		public int GetPaylineMultiplierForMoonwalkWilds(int iNumberOfMoonwalkWildsInPayline) {
			return (iNumberOfMoonwalkWildsInPayline < 1) ? 1 : GetArrayListValueAt(_STR_ONE_OR_MORE_MOONWALK_WILD_PAYLINE_MULT, 0);
		}
		
		/// <summary>
		/// An override list replaces the stored one only if it holds 2 to 5 positions and none of
		/// them is on reel 0; otherwise the positions drawn for the spin are returned. The list is
		/// kept by reference, so the next HandleSpinStarted clears the caller's list.
		/// </summary>
		public List<SlotSymbolPosition> GetMoonwalkWildSymbolPositions(List<SlotSymbolPosition> cheatSymbolPositions = null) {
			if ((cheatSymbolPositions != null) && (cheatSymbolPositions.Count > 1) && (cheatSymbolPositions.Count <= 5))
			{
				if (cheatSymbolPositions.FindAll(x => x.reel == 0).Count == 0)
					_symbolPositionsForMoonwalkWilds = cheatSymbolPositions;
			}
			return _symbolPositionsForMoonwalkWilds;
		}
		
		public List<int> GetBaseGameWildReelIDs() {
			return _iReelIDsForBaseGameWildReels;
		}
		
		/// <summary>
		/// A main-stop override redraws the multiplier stop only when the new main stop has prize
		/// type 1 and no multiplier override is given. A multiplier override is used only when the
		/// main stop has prize type 1.
		/// </summary>
		public MichaelJacksonKingOfPopWheelPrize GetWheelPrizes(int iCheatMainWheelStop = -1, int iCheatMultiplierWheelStop = -1)
		{
			if (iCheatMainWheelStop >= 0) {
				_iNextMainWheelStop = iCheatMainWheelStop;
				if ((iCheatMultiplierWheelStop == -1) && (GetArrayListValueAt(_STR_MAIN_WHEEL_PRIZE_TYPE, _iNextMainWheelStop) == 1))
					_iNextMultiplierWheelStop = GetWeightTable(_STR_MULT_WHEEL_WEIGHT).GetWeightedRandomID();
			}
			
			if ((iCheatMultiplierWheelStop >= 0) && (GetArrayListValueAt(_STR_MAIN_WHEEL_PRIZE_TYPE, _iNextMainWheelStop) == 1))
				_iNextMultiplierWheelStop = iCheatMultiplierWheelStop;
			
			int iMainWheelValue = GetArrayListValueAt(_STR_MAIN_WHEEL_VALUE, _iNextMainWheelStop);
			int iMainWheelPrizeType = GetArrayListValueAt(_STR_MAIN_WHEEL_PRIZE_TYPE, _iNextMainWheelStop);
			// Only prize type 1 uses the multiplier wheel; every other type multiplies by 1.
			int iMultiplierWheelValue = (iMainWheelPrizeType == 1) ? GetArrayListValueAt(_STR_MULT_WHEEL_VALUE, _iNextMultiplierWheelStop) : 1;
			// A negative prize type gives -1. Otherwise the product is taken as a long so it
			// cannot overflow int; for example, a main value of 500 with multiplier 3 gives 1500.
			long lWheelPrizeValue = ((iMainWheelPrizeType < 0) ? -1 : ((long)iMainWheelValue * iMultiplierWheelValue));
			
            // The full value and prize-type tables go into the result along with the chosen stops
            // and values.
            _wheelPrizeForSpin = new MichaelJacksonKingOfPopWheelPrize(lWheelPrizeValue, _iNextMainWheelStop, _iNextMultiplierWheelStop, iMainWheelValue, iMainWheelPrizeType, iMultiplierWheelValue, 
																		GetArrayList(_STR_MAIN_WHEEL_VALUE).ToArray(), GetArrayList(_STR_MAIN_WHEEL_PRIZE_TYPE).ToArray(), GetArrayList(_STR_MULT_WHEEL_VALUE).ToArray());
			
			return _wheelPrizeForSpin;
		}
		
		public int GetNumberOfFreeSpins(bool bDoingSmoothCriminalFreeSpins)
		{
			// Reads the first value of one of the two award tables.
			return GetArrayListValueAt(bDoingSmoothCriminalFreeSpins ? _STR_SMOOTH_CRIMINAL_FS_AWARDED : _STR_BEAT_IT_FS_AWARDED, 0);
		}
		
		public List<int> GetSmoothCriminalWildReelIDsForSpin(int iSpinNumber)
		{
			// iSpinNumber counts from 1, so spin 1 reads index 0 of the sequence.
			int iConfig = GetArrayListValueAt(_STR_SMOOTH_CRIMINAL_WILD_CONFIG_SEQUENCE, iSpinNumber - 1);
			
			List<bool> listReelIDs = IntToBoolVector(iConfig, 5, true);
			// The first and last true entries become the two wild reels. A config with one set bit
			// gives the same reel twice, and a config with none gives -1 twice.
			_iReelIDsForSmoothCriminalWildReels = new List<int>() {listReelIDs.IndexOf(true), listReelIDs.LastIndexOf(true)};
			
			return _iReelIDsForSmoothCriminalWildReels;
		}
		
		public int GetFreeSpinMultiplier()
		{
			return 25;
		}
		
		private void SetupBaseGameWildReels(int iConfig)
		{
			List<bool> listReelIDs = IntToBoolVector(iConfig, 5, true);
			_iReelIDsForBaseGameWildReels = new List<int>() {listReelIDs.IndexOf(true), listReelIDs.LastIndexOf(true)};
		}
		
		private void CreateMoonwalkWildSymbolPositionList()
		{
			int i = 0, iPositionID = -1;
			// The drawn ID is used directly as the number of wilds to place.
			int iTotalMoonwalkWilds = GetWeightTable(_STR_MOONWALK_WILD_WEIGHT).GetWeightedRandomID();
			PhantomWeightTable weightTable = Loader.GetWeightTable(_STR_MOONWALK_WILD_POSITION_WEIGHT);
			
			for (i = 0; i < iTotalMoonwalkWilds; i++)
			{
				iPositionID = weightTable.GetWeightedRandomID();
				_symbolPositionsForMoonwalkWilds.Add(new SlotSymbolPosition(GetReelFromPosID(iPositionID), GetRowFromPosID(iPositionID)));
				// Removing the chosen ID keeps later draws in this loop from repeating a position.
				weightTable.RemoveWeight(iPositionID);
			}
		}
		
		/// <summary>
		/// Position IDs run reel-first across a 5-reel by 3-row grid. ID 13 gives reel 13 % 5 = 3
		/// and row (2 % 3) + 1 = 3, so rows come out as 1 to 3.
		/// </summary>
		private int GetReelFromPosID(int iPos) {
			return iPos % 5;
		}
		
		private int GetRowFromPosID(int iPos) {
			return ((iPos / 5) % 3) + 1;
		}
		
		/// <summary>
		/// Draws the main stop, and draws a multiplier stop only when that stop's prize type is 1.
		/// </summary>
		private void SetupWheelOutcomes()
		{
			_iNextMainWheelStop = GetWeightTable(_STR_MAIN_WHEEL_WEIGHT).GetWeightedRandomID();
			
			if (GetArrayListValueAt(_STR_MAIN_WHEEL_PRIZE_TYPE, _iNextMainWheelStop) == 1) {
				_iNextMultiplierWheelStop = GetWeightTable(_STR_MULT_WHEEL_WEIGHT).GetWeightedRandomID();
			} else {
				_iNextMultiplierWheelStop = -1;
			}
		}
    }
}
