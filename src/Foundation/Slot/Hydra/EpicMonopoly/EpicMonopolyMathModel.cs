#pragma warning disable 114
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly {
	/// <summary>
	/// Math model for EpicMonopoly.
	/// </summary>
	/// <status>New</status>
	public class EpicMonopolyMathModel : HydraPhantomMathModel {
		/// <summary>
		/// Registers the table keys this model reads; the order of ReelProbKeys and the repeated
		/// "Small" entries are kept as registered, one per reel set after Main and Free.
		/// </summary>
		public EpicMonopolyMathModel() : base () {
			// Normal reels
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");
			
			// Small Reels
			ReelProbKeys.Add("Small");
			ReelProbKeys.Add("Small");
			ReelProbKeys.Add("Small");
			
			// Board Tiles
			ValueKeys.Add(sPropertyValsPrefix + 1);
			WeightKeys.Add(sPropertyMultPrefix + 1);
			// Property 1 is added above on its own, so the loop starts at iPropertyMultStart (2)
			// and runs to iPropertyCount (9), giving keys _1 to _9.
			for(int i = iPropertyMultStart; i <= iPropertyCount; ++i) {
				WeightKeys.Add(sPropertyMultPrefix + i);
				ValueKeys.Add(sPropertyValsPrefix + i);
			}
			
			// Board Tile specific weights
			WeightKeys.Add("WW_RollAgain");
			
			// Free Parking Tile
			WeightKeys.Add("FreeParkingValue");
			
			// Railroad Tile
			WeightKeys.Add("RR_RollAgain");
			WeightKeys.Add("RRMultiplier");
			
			// GO! Tile
			WeightKeys.Add("GO_Val");
			
			// Just Visiting Tile
			WeightKeys.Add("JustVisitingVal");
			
			// Board Chance and Community Chest
			WeightKeys.Add("BoardChance_RollAgain");
			WeightKeys.Add("BoardChance_PickChoice");
			WeightKeys.Add("CC_LowVal");
			WeightKeys.Add("CC_MidVal");
			WeightKeys.Add("CC_AwardAllVal");
			
			// BoardTax Tile Value
			WeightKeys.Add("BoardTaxValue");
			
			// EC Tile Value
			WeightKeys.Add("ECVal");
			
			// Epic Chance Stuff.
			WeightKeys.Add("EpicChanceMajorPrize");
			WeightKeys.Add("FeatureChoice");
			WeightKeys.Add("EpicChanceMultiplier");
			WeightKeys.Add("EpicMultiplierMain");
			WeightKeys.Add("EpicMultiplierMini");
			WeightKeys.Add("EpicReelsMainIndex");
			WeightKeys.Add("EpicReelsMini_Index");
			
			// Wheel Bonus
			WeightKeys.Add("WheelBonusStop");
			
			// Board Tile Values
			ValueKeys.Add("BoardValues");
			
			// WW Tile Values
			ValueKeys.Add("WW_Vals");
			
			// RR Tile Values
			ValueKeys.Add("RR_Vals");
			
			// BC Values
			ValueKeys.Add("BoardChance_RollAgainValue");
			ValueKeys.Add("BoardChanceVals");
			ValueKeys.Add("RollAgainLimit");
			
			// WheelBonus Values
			ValueKeys.Add("WheelBonusValue");
			ValueKeys.Add("Wheel_201_ReplacementValue");
			ValueKeys.Add("Wheel_202_ReplacementValue");
			
			// FreeSpins Retriggers
			ValueKeys.Add("FreeSpinRetriggers");
			
			// Chance Pick List
			ValueKeys.Add("ChanceShuffleTable");
			ValueKeys.Add("EpicChancePick");
			
			// Community Chest List
			ValueKeys.Add("CommunityChestShuffleTable");
			
			// Property Shuffle Table
			ValueKeys.Add("PropertyShuffleTable");

			// done with constructor.
		}

		private int iFeatureState = 0;
		
		public int GetFeatureState() {
			return iFeatureState;
		}
		
		private int iEpicWildBinRep = 0;
		private int iReelSet = 0;
		private int iReel = 0;
		private string sRelevantAccessor;
		
		/// <summary>
		/// Clears all five reel sets to no wild reels and multiplier 1, so stale values from an
		/// earlier spin never leak into the next one.
		/// </summary>
		public void ResetMidSpinVariables() {
			// reset all to false and to clear away any old arrays that are still around from miss-use of this model.
			for(iReelSet = 0; iReelSet < 5; iReelSet++) {
				for(iReel = 0; iReel < 5; iReel++) {
					bEpicWildReelArray[iReelSet][iReel] = false;
				}
				iEpicMult[iReelSet] = 1;
			}
		}

		/// <summary>
		/// The reset runs first so only the branch chosen by SetFeatureState leaves non-default
		/// arrays; state 0 keeps everything cleared.
		/// </summary>
		public void SetupMidSpinBonus(int iBonusToForce) {
			ResetMidSpinVariables();
			switch(SetFeatureState(iBonusToForce)) {
				case 0: {
					break;
				}
				case 1: {
					bool bFeatureTriggered = SetEpicWildArrays();
					// State 1 drops back to 0 when every drawn bitmask was 0, so callers see no
					// feature when no wild reel was set.
					iFeatureState = bFeatureTriggered ? 1 : 0;
					break;
				}
				case 2: {
					SetMultipliersForSets();
					break;
				}
			}
		}

		public int[] GetMultipliersForSets() {
			return iEpicMult;
		}

		public bool[][] GetEpicWildArrays() {
			return bEpicWildReelArray;
		}
		
		private int SetFeatureState(int iBonusToForce) {
			// 3 means draw the feature from the "FeatureChoice" weights; any other value is forced
			// as given and also stored as the state.
			return iFeatureState = (iBonusToForce == 3) ? GetWeightTable("FeatureChoice").GetWeightedRandomID() : iBonusToForce;
		}
		
		public bool SetEpicWildArrays() {
			bool bValuesSet = false;
			// Set 1 is the free spin reels and never gets wilds; set 0 draws from the main table,
			// sets 2 to 4 from the mini table.
			for(iReelSet = 0; iReelSet < 5; iReelSet++) {
				if(iReelSet == 1) {
					for(iReel = 0; iReel < 5; iReel++) {
						bEpicWildReelArray[iReelSet][iReel] = false;
					}
				} else {
					sRelevantAccessor = iReelSet == 0 ? "EpicReelsMainIndex" : "EpicReelsMini_Index";
					// The drawn ID is a bitmask with bit n marking reel n wild, e.g. 5 (binary
					// 00101) makes reels 0 and 2 wild.
					bool bContinue = !(0 == (iEpicWildBinRep = GetWeightTable(sRelevantAccessor).GetWeightedRandomID()));
					// A mask of 0 skips the loop, leaving that set all false from the earlier
					// reset.
					for(iReel = 0; bContinue && iReel < 5; iReel++) {
						bValuesSet = true;
						bEpicWildReelArray[iReelSet][iReel] = !((iEpicWildBinRep & (1 << iReel)) == 0);
					}
				}
			}
			return bValuesSet;
		}
		
		private bool SetMultipliersForSets() {
			// Only acts in state 2; set 1 stays at 1 and the others take the drawn weight ID
			// directly as their multiplier.
			if(iFeatureState == 2) {
				for(iReelSet = 0; iReelSet < 5; iReelSet++) {
					if(iReelSet == 1) { // this is the free spin reels we do not modifier them here!
						iEpicMult[iReelSet] = 1;
					} else {
						sRelevantAccessor = iReelSet == 0 ? "EpicMultiplierMain" : "EpicMultiplierMini";
						iEpicMult[iReelSet] = GetWeightTable(sRelevantAccessor).GetWeightedRandomID();
					}
				}
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Return the next stop index for the wheel bonus round!
		/// </summary>
		/// <returns>The then index.</returns>
		public int GetNextWheelStopID() {
			return GetWeightTable("WheelBonusStop").GetWeightedRandomID();
		}
		
		private List<int> palWheelStopValues;
		/// <summary>
		/// Given a stop index return the value/replaced value for that wheel stop.
		/// </summary>
		/// <returns>The then for wheel stop.</returns>
		/// <param name="iStop">I stop.</param>
		public int GetPrizeForWheelStop(int iStop) {
			// Returns the stored value, which may be -201 or -202, while the slot is overwritten
			// with its replacement for later hits on the same stop; ResetWheel restores the
			// defaults.
			int iRetVal = palWheelStopValues[iStop];
			int iSetVal = iRetVal;
			if(iRetVal == -201) {
				iSetVal = GetArrayList("Wheel_201_ReplacementValue")[0];
			} else if(iRetVal == -202) {
				iSetVal = GetArrayList("Wheel_202_ReplacementValue")[0];
			}
			palWheelStopValues[iStop] = iSetVal;
			return iRetVal;
		}
		
		/// <summary>
		/// Reset the wheel to all its default values.
		/// </summary>
		public void ResetWheel() {
			// Takes a clone so the replacements done in GetPrizeForWheelStop never change the
			// shared "WheelBonusValue" table.
			palWheelStopValues = GetArrayListClone("WheelBonusValue");
		}
		
		private List<int> palChancePickList;
		/// <summary>
		/// Return the chance pick list for this tile set.
		/// </summary>
		/// <returns>The chance pick list.</returns>
		public List<int> GetChancePickList() {
			int iMult = GetWeightTable("EpicChanceMultiplier").GetWeightedRandomID();
			int iMajor = GetWeightTable("EpicChanceMajorPrize").GetWeightedRandomID();
			// Starts from a clone of the pick table, then overwrites slots 3 and 4 with the drawn
			// multiplier and major prize before shuffling.
			palChancePickList = GetArrayListClone("EpicChancePick");
			// A major prize ID of 0 maps to -110; every other ID maps to -25.
			iMajor = iMajor == 0 ? -110 : -25;
			palChancePickList[CHANCE_MULT] = iMult;
			palChancePickList[CHANCE_SPECIAL] = iMajor;
			HydraUtil.Shuffle(palChancePickList, true);
			return palChancePickList;
		}
		
		/// <summary>
		/// Get the number xxxyyy where xxx is property colour then yyy is the property level
		/// </summary>
		/// <returns>The type from board location.</returns>
		public int GetLocationTypeFromBoardLocation(int iLocation) {
			return GetArrayList("BoardValues")[iLocation];
		}
		
		/// <summary>
		/// Get Whether or not a board location is a property or not!
		/// </summary>
		/// <returns><c>true</c>, if is board location property, <c>false</c> otherwise.</returns>
		/// <param name="iLocation">I location.</param>
		public bool GetIsBoardLocationAProperty(int iLocation) {
			// Property entries are positive; GO is 0 and special tiles are negative.
			return 0 < GetArrayList("BoardValues")[iLocation];
		}
		
		/// <summary>
		/// Roll of the dice.
		/// </summary>
		/// <returns>The roll of dice.</returns>
		public int[] GetRollOfDice() {
			int[] iDieRoll = new int[2];
			// The upper bound of 7 is exclusive, so each die lands on 1 to 6.
			iDieRoll[0] = SDRandomSingleton.Instance.IntRange(1,7);
			iDieRoll[1] = SDRandomSingleton.Instance.IntRange(1,7);
			return iDieRoll;
		}
		
		private int iTimesAroundBoard = 0;
		
		/// <summary>
		/// Resets the times around the board.
		/// </summary>
		/// <returns>The times around the board.</returns>
		public int ResetTimesAroundTheBoard() {
			// Sets the count to 3; GetExtraRollModifier gives -3 until this reaches 0.
			iTimesAroundBoard = 3;
			return iTimesAroundBoard;
		}
		
		/// <summary>
		/// Decrements the extra times around board.
		/// </summary>
		/// <returns>The extra times around board.</returns>
		public int DecrementExtraTimesAroundBoard() {
			// Not clamped, so more GO landings than the reset count push it below 0, and the extra
			// roll modifier is -3 again for any nonzero count.
			iTimesAroundBoard--;
			return iTimesAroundBoard;
		}
		
		private PhantomArrayList<int[]> palBoardPrizePickList;
		
		/// <summary>
		/// Gets the pick list from board location will return a list that is shuffled in some form matching how the game looks.
		/// </summary>
		/// <returns>The pick list from board location.</returns>
		public PhantomArrayList<int[]> GetPickListFromBoardLocation(int iLocation) {
			// each row contains the prize and then the modifier to the tile.
			int iRelatedType = GetLocationTypeFromBoardLocation(iLocation);
			// Each row is {prize, modifier}; negative values pick a special tile by absolute
			// value.
			if(iRelatedType == 0) {
				// this is the GO Tile
				palBoardPrizePickList = GetValueForGo();
			} else if(iRelatedType > 0) {
				// this is a plain old board property.
				palBoardPrizePickList = GetPropertyPickList(iRelatedType);
			} else if(0 > iRelatedType) {
				// this is a spectial tile all of which have none-positive values.
				switch(Mathf.Abs(iRelatedType)) {
					case 1: {
						// Community Chest.
						palBoardPrizePickList = GetCommunityChestPickList();
						break;
					}
					case 2:
					case 5:
					case 6: {
						// Tax, Just Visiting, EC.
						palBoardPrizePickList = GetCreditsOnlyValue(Mathf.Abs(iRelatedType));
						break;
					}
					case 3: {
						// Rail Road Values.
						palBoardPrizePickList = GetRailRoadPickList();
						break;
					}
					case 4: {
						palBoardPrizePickList = GetBoardChancePickList();
						break;
					}
					case 7: {
						palBoardPrizePickList = GetFreeParkingValue();
						break;
					}
					case 8: {
						palBoardPrizePickList = GetWaterWorksValue();
						break;
					}
					case 9: {
						palBoardPrizePickList = GetGoToJail();
						break;
					}
				}
			}
			// The list is shuffled in place, and the caller gets a new list holding the same row
			// arrays.
			ShufflePrizeList(palBoardPrizePickList);
			return ClonePrizeList(palBoardPrizePickList);
		}
		
		/// <summary>
		/// Indexed by the tile code's absolute value, so only 2, 5 and 6 hold table keys.
		/// </summary>
		private readonly string[] sCreditsOnlyLocationIds = {"", "", "BoardTaxValue", "", "", "JustVisitingVal", "ECVal"};
		private readonly string[] sCommunityChestCardIds = {"CC_LowVal", "CC_MidVal", "CC_AwardAllVal"};
		/// <summary>
		/// Lines up with sCommunityChestCardIds; entry 0 is never read because card 0 takes
		/// GetExtraRollModifier instead.
		/// </summary>
		private readonly int[] iCommunityChestModifiers = {-3, 0, -1}; // 0 and -1 are extra rolls in the right order and -3 is GOJ
		private readonly string sPropertyMultPrefix = "PropertyValMultiplier_";
		private readonly string sPropertyValsPrefix = "PropertyVals_";
		private int[] iPrizeModifierPair = new int[2]; // to minimize the amount of times we are making new array is called.

		private int iPropertyCount = 9;
		private int iPropertyMultStart = 2;
		
		/// <summary>
		/// Gets the property row id, the property row id is the necessary id for all properties. Row Option,
		/// will represent the various values automatically if its present otherwise its going to be 0 plain and simple
		/// </summary>
		/// <returns>The property row.</returns>
		/// <param name="iPropertyID">I property I.D.</param>
		private PhantomArrayList<int[]> GetPropertyPickList(int iPropertyID) {
			PhantomArrayList<int[]> palRetVal = new PhantomArrayList<int[]>();
			List<int> palTemp_Vals = GetArrayList(sPropertyValsPrefix + iPropertyID);
			int iValCount = palTemp_Vals.Count;
			int iSetMult = GetWeightTable(sPropertyMultPrefix + iPropertyID).GetWeightedRandomID();
			for(int i = 0; i < iValCount; ++i) {
				iPrizeModifierPair = new int[2];
				int iCurrentVal = palTemp_Vals[i];
				// A value of 0 marks the multiplier slot: its prize becomes the drawn multiplier
				// and its modifier -2.
				iPrizeModifierPair[0] = iCurrentVal == 0 ? iSetMult : iCurrentVal;
				iPrizeModifierPair[1] = iCurrentVal == 0 ? -2 : 0;
				palRetVal.Add(iPrizeModifierPair);
			}
			return palRetVal;
		}
		
		/// <summary>
		/// Gets the value for go, also decrements the iTimesAroundBoard value!
		/// </summary>
		/// <returns>The value for go.</returns>
		private PhantomArrayList<int[]> GetValueForGo() {
			PhantomArrayList<int[]> palRetVal = new PhantomArrayList<int[]>();
			iPrizeModifierPair = new int[2];
			iPrizeModifierPair[0] = GetWeightTable("GO_Val").GetWeightedRandomID();
			iPrizeModifierPair[1] = -5;
			palRetVal.Add(iPrizeModifierPair);
			// Landing on GO uses up one extra time around the board, so later extra roll modifiers
			// may turn to 0.
			DecrementExtraTimesAroundBoard();
			return palRetVal;
		}
		
		/// <summary>
		/// Gets the community chest pick list. 
		/// </summary>
		/// <returns>The community chest pick list.</returns>
		private PhantomArrayList<int[]> GetCommunityChestPickList() {
			PhantomArrayList<int[]> palRetVal = new PhantomArrayList<int[]>();
			for(int i = 0; i < 3; ++i) {
				iPrizeModifierPair = new int[2];
				iPrizeModifierPair[0] = GetWeightTable(sCommunityChestCardIds[i]).GetWeightedRandomID();
				iPrizeModifierPair[1] = i == 0 ? GetExtraRollModifier() : iCommunityChestModifiers[i];
				palRetVal.Add(iPrizeModifierPair);
			}
			return palRetVal;
		}
		
		/// <summary>
		/// Gets the credits only value, these options are special positions such as tax, just visiting, and other special tiles
		/// that only award credit values.
		/// </summary>
		/// <returns>The credits only value.</returns>
		private PhantomArrayList<int[]> GetCreditsOnlyValue(int iCreditsLocation) {
			PhantomArrayList<int[]> palRetVal = new PhantomArrayList<int[]>();
			iPrizeModifierPair = new int[2];
			iPrizeModifierPair[0] = GetWeightTable(sCreditsOnlyLocationIds[iCreditsLocation]).GetWeightedRandomID();
			iPrizeModifierPair[1] = 0; // this is hardcoded for the sake of it.
			palRetVal.Add(iPrizeModifierPair);
			return palRetVal;
		}
		
		/// <summary>
		/// Gets the rail road pick list.
		/// </summary>
		/// <returns>The rail road pick list.</returns>
		private PhantomArrayList<int[]> GetRailRoadPickList() {
			PhantomArrayList<int[]> palRetVal = new PhantomArrayList<int[]>();
			List<int> palRailVals = GetArrayList("RR_Vals");
			iPrizeModifierPair = new int[2];
			int iIndex = GetWeightTable("RR_RollAgain").GetWeightedRandomID();
			int iMult = GetWeightTable("RRMultiplier").GetWeightedRandomID();
			for(int i = 0; i < 4; ++i) {
				iPrizeModifierPair = new int[2];
				// Three fixed values from "RR_Vals" plus a fourth row holding the drawn multiplier
				// with modifier -2.
				iPrizeModifierPair[0] = i == 3 ? iMult : palRailVals[i];
				// Only the row matching the drawn "RR_RollAgain" ID carries the extra roll
				// modifier; an ID of 3 or above marks none.
				iPrizeModifierPair[1] = i == 3 ? -2 : (iIndex == i) ? GetExtraRollModifier() : 0; // -2 is wild card award all!
				palRetVal.Add(iPrizeModifierPair);
			}
			return palRetVal;
		}
		
		/// <summary>
		/// Gets the board chance pick list.
		/// </summary>
		/// <returns>The board chance pick list.</returns>
		private PhantomArrayList<int[]> GetBoardChancePickList() {
			PhantomArrayList<int[]> palRetVal = new PhantomArrayList<int[]>();
			List<int> palChanceList = GetArrayList("BoardChanceVals");
			for(int i = 0; i < 2; ++i) {
				iPrizeModifierPair = new int[2];
				iPrizeModifierPair[0] = palChanceList[i];
				iPrizeModifierPair[1] = 0;
				palRetVal.Add(iPrizeModifierPair);
			}
			int[] iPetChanceValues = new int[2];
			// A drawn 0 gives a pick choice row with modifier -4; any other ID gives the roll
			// again value with the extra roll modifier.
			if(GetWeightTable("BoardChance_RollAgain").GetWeightedRandomID() == 0) {
				int iRetVal = GetWeightTable("BoardChance_PickChoice").GetWeightedRandomID();
				switch(iRetVal) {
					case 0:
					case 1:
					case 2:
						// Choice IDs outside 0 to 2 leave the prize at 0.
						iPetChanceValues[0] = iRetVal;
						break;
				}
				iPetChanceValues[1] = -4;
			} else {
				iPetChanceValues[0] = GetArrayList("BoardChance_RollAgainValue")[0];
				iPetChanceValues[1] = GetExtraRollModifier();
			}
			palRetVal.Add(iPetChanceValues);
			return palRetVal;
		}
		
		/// <summary>
		/// Gets the free parking value.
		/// </summary>
		/// <returns>The free parking value.</returns>
		private PhantomArrayList<int[]> GetFreeParkingValue() {
			PhantomArrayList<int[]> palRetVal = new PhantomArrayList<int[]>();
			iPrizeModifierPair = new int[2];
			iPrizeModifierPair[0] = GetWeightTable("FreeParkingValue").GetWeightedRandomID();
			iPrizeModifierPair[1] = -3;
			palRetVal.Add(iPrizeModifierPair);
			return palRetVal;
		}
		
		/// <summary>
		/// Gets the water works value.
		/// </summary>
		/// <returns>The water works value.</returns>
		private PhantomArrayList<int[]> GetWaterWorksValue() {
			PhantomArrayList<int[]> palRetVal = new PhantomArrayList<int[]>();
			iPrizeModifierPair = new int[2];
			int iRetVal = GetWeightTable("WW_RollAgain").GetWeightedRandomID();
			for(int i = 0; i < 3; ++i) {
				iPrizeModifierPair = new int[2];
				iPrizeModifierPair[0] = GetArrayList("WW_Vals")[i];
				// The row matching the drawn "WW_RollAgain" ID gets the extra roll modifier;
				// others get 0.
				iPrizeModifierPair[1] = i == iRetVal ? GetExtraRollModifier() : 0;
				palRetVal.Add(iPrizeModifierPair);
			}
			return palRetVal;
		}
		
		/// <summary>
		/// Gets the go to jail value.
		/// </summary>
		/// <returns>The go to jail values.</returns>
		private PhantomArrayList<int[]> GetGoToJail() {
			PhantomArrayList<int[]> palRetVal = new PhantomArrayList<int[]>();
			iPrizeModifierPair = new int[2];
			iPrizeModifierPair[0] = 0;
			iPrizeModifierPair[1] = -6;
			palRetVal.Add(iPrizeModifierPair);
			return palRetVal;
		}
		
		/// <summary>
		/// Gets the extra roll modifier, this value is -3 while iTimesAroundBoard is not 0, otherwise 0.
		/// </summary>
		/// <returns>The extra roll modifier.</returns>
		private int GetExtraRollModifier() {
			return iTimesAroundBoard == 0 ? 0 : -3;
		}
		
		#region Prize_List Utility Functions
		/// <summary>
		/// Clones the prize list.
		/// </summary>
		/// <returns>The prize list.</returns>
		/// <param name="palListToClone">Pal list to clone.</param>
		private PhantomArrayList<int[]> ClonePrizeList(PhantomArrayList<int[]> palListToClone) {
			PhantomArrayList<int[]> palRetVal = new PhantomArrayList<int[]>();
			int iCount = palListToClone.Count;
			for(int i = 0; i < iCount; ++i) {
				palRetVal.Add(palListToClone.At(i));
			}
			return palRetVal;
		}
		
		/// <summary>
		/// Shuffles the prize list.
		/// </summary>
		/// <param name="palListToShuffle">Pal list to shuffle.</param>
		private void ShufflePrizeList(PhantomArrayList<int[]> palListToShuffle) {
			// Forty passes of Shuffle; lists of one row stay unchanged.
			int iShuffleCount = 40; // we are shuffling a lot before its showed off to the player.
			for(int i = 0; i < iShuffleCount; ++i) {
				palListToShuffle.Shuffle();
			}
		}
		#endregion Prize_List Utility Functions
		
		private const int REEL_COUNT = 5; // needed for the board setups!
		private const int CHANCE_PICK_COUNT = 5;
		private const int CHANCE_MULT = 3;
		private const int CHANCE_SPECIAL = 4;
		private const int CHANCE_ROLLS = 0;
		
		private const int BOARD_PROPERTY_MULT_LOCATION = 5; // this is the set vals location for board locations.
		private const int MULTIPLIER_CODE = -1;
		
		// shuffled prize lists.
		private const int PRIZE = 0;
		private const int MODIFIER = 1;
		
		// card prize values/multipliers
		private const int CARD_MULTIPLIER_VALUE = 0; // valid for all card multipliers
		private bool[][] bEpicWildReelArray = { new bool[REEL_COUNT], new bool[REEL_COUNT], new bool[REEL_COUNT], new bool[REEL_COUNT], new bool[REEL_COUNT] };
		private int[] iEpicMult = { 0, 0, 0, 0, 0 };
	}
}
