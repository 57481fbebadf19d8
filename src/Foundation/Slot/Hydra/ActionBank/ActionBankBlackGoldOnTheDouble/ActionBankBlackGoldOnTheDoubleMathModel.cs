/*
 * Draws the random outcomes for the game's bonus features from weight tables and value lists that
 * the constructor registers by key with the base model. The Action Bank selection comes from a
 * scenario ID split into three base-4 prize types. The jackpot match list is rearranged so that a
 * chosen type is the first to reach three picks. Hot zone wilds come from a 15-flag pattern. Two
 * cheat properties, off at -1, can force the first Action Bank pick or the jackpot winner. The
 * other methods look up weight-table IDs and value lists directly.
 */
using System.Collections.Generic;
using System.Linq;
using Unity.IL2CPP.CompilerServices;
#pragma warning disable 649

namespace RENNOTIA.Foundation.Slot.Hydra.ActionBank.ActionBankBlackGoldOnTheDouble
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ActionBankBlackGoldOnTheDoubleMathModel : HydraPhantomMathModel
	{	
		private const string ACTION_BANK_SCENARIO_WEIGHTS = "ActionBank_ScenarioWeights";
		private const string ACTION_BANK_CREDITS_WEIGHTS = "ActionBank_CreditPrize";
		private const string JACKPOT_SELECT_WEIGHTS = "JackpotMatch_WinSelect";
		private const string HOT_ZONE_PATTERN_WEIGHTS = "HotZone_PatternSelect";
		private const string JACKPOT_VALUES = "JackpotValues";		
		private const string LADDER_PRIZE_VALUES = "LadderPrizes";
		private const string MIXED_BAR_VALUES = "MixedBarPays";

		// Cheats
		private int _iCheatActionBankFeature = -1;
		/// <summary>
		/// At -1 the jackpot winner is drawn at random. Any value above -1 is used directly as the
		/// winning type, so it needs to be from 0 to 4.
		/// </summary>
		private int _iCheatJackpotMatchWinningType = -1;

		public ActionBankBlackGoldOnTheDoubleMathModel()
		{
			// The key constants used by the methods below must match the keys registered here.
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");
			ReelProbKeys.Add("ActionBank");

			WeightKeys.Add(ACTION_BANK_SCENARIO_WEIGHTS);
			WeightKeys.Add(ACTION_BANK_CREDITS_WEIGHTS);
			WeightKeys.Add(JACKPOT_SELECT_WEIGHTS);
			WeightKeys.Add(HOT_ZONE_PATTERN_WEIGHTS);
			
			ValueKeys.Add(JACKPOT_VALUES);
			ValueKeys.Add(LADDER_PRIZE_VALUES);
			ValueKeys.Add(MIXED_BAR_VALUES);
			
			FreeSpinKeys.Add("FSCount");
			FreeSpinKeys.Add("FSCount");
		}

		/// <summary>
		/// A value from 0 to 3 makes GetActionBankSelectionPrizeList redraw until that type comes
		/// first; -1 turns the cheat off.
		/// </summary>
		public int CheatActionBankFeature
		{
			set { _iCheatActionBankFeature = value; }
			get { return _iCheatActionBankFeature; }
		}

		public int CheatJackpotMatchWinningType
		{
			set { _iCheatJackpotMatchWinningType = value; }
			get { return _iCheatJackpotMatchWinningType; }
		}

		public PhantomPickemPrizeList GetActionBankSelectionPrizeList()
		{
			int iFirstFeatureSelected;
			PhantomPickemPrizeList selectionList;
			// When the cheat is set, the whole draw repeats until the first prize type matches.
			// The cheat value must be one that some scenario can yield, or the loop never exits.
			do
			{
				int iSelectionScenario = GetWeightTable(ACTION_BANK_SCENARIO_WEIGHTS).GetWeightedRandomID();
				selectionList = new PhantomPickemPrizeList();
				// Reads the scenario ID as three base-4 digits, lowest digit first. For ID 27 the
				// steps are 27 % 4 = 3, then 6 % 4 = 2, then 1 % 4 = 1, giving types 3, 2 and 1.
				// Digits above the third are dropped, so ID 64 gives 0, 0, 0.
				for( int i = 0; i < 3; ++ i )
				{
					selectionList.AddPrize(0, iSelectionScenario % 4);
					iSelectionScenario /= 4;
				}
				selectionList.Shuffle();

				// CheckNext reads the first prize after the shuffle, and the cheat test compares
				// against that prize.
				iFirstFeatureSelected = selectionList.CheckNext().iPrizeType;

			} while ((_iCheatActionBankFeature > -1) && (iFirstFeatureSelected != _iCheatActionBankFeature));

			return selectionList;
		}

		public PhantomPickemPrizeList GetJackpotMatchPrizeList()
		{
			// When the cheat is set, it replaces the weighted draw outright.
			int iWinningMatch = (_iCheatJackpotMatchWinningType > -1) ? _iCheatJackpotMatchWinningType : GetWeightTable(JACKPOT_SELECT_WEIGHTS).GetWeightedRandomID();
			PhantomPickemPrizeList selectionList = new PhantomPickemPrizeList();

			// Create 15 PhantomPickemPrizes. 3 each for all type
			for ( int i = 0; i < 5; ++i )
			{
				for ( int j = 0; j < 3; ++j )
				{
					selectionList.AddPrize(0, i);
				}
			}
			selectionList.Shuffle();

			// Create a prize tally array and determine how much each prize hit the min 3 for a function
			int[] asPrizeTally = new int[5];
			int iMaxTally = 0;
			int iMaxPrize = 0;
			// Draws picks until one type has three. These GetNext calls move through the list,
			// which is why the list is reset before it is returned.
			while ( iMaxTally < 3 )
			{
				int prizeType = selectionList.GetNext().iPrizeType;
				asPrizeTally[prizeType]++;
				// The test is strictly greater, so on a tie the type that reached the count first
				// keeps the lead. iMaxPrize ends up as the first type to get three picks.
				if (asPrizeTally[prizeType] > iMaxTally)
				{
					iMaxTally = asPrizeTally[prizeType];
					iMaxPrize = prizeType;
				}
			}

			// Swap out special prizes to make sure that the winning prize type is the most in hand.
			for ( int i = 0; i < selectionList.prizes.Count; ++i )
			{
				// Swaps every prize of the first-to-three type with every prize of the winning
				// type. For draws 2, 4, 2, 1, 2 with winner 4, the picks become 4, 2, 4, 1, 4.
				// Nothing changes when the two types are already equal.
				if (selectionList.prizes[i].iPrizeType == iMaxPrize)
				{
					selectionList.prizes[i] = new PhantomPickemPrize(0, iWinningMatch);
				}
				else if (selectionList.prizes[i].iPrizeType == iWinningMatch)
				{
					selectionList.prizes[i] = new PhantomPickemPrize(0, iMaxPrize);
				}
			}

			// Reset the list back to the front
			selectionList.Reset();

			return selectionList;
		}

		public int GetActionBankCreditAward()
		{
			return GetWeightTable(ACTION_BANK_CREDITS_WEIGHTS).GetWeightedRandomID();
		}

		public int GetActionBankFreeGamesLadderPrize(int iLadderLevel)
		{
			return GetArrayListValueAt(LADDER_PRIZE_VALUES, iLadderLevel);
		}

		public List<SlotSymbolPosition> GetHotZoneWildLocations()
		{
			List<SlotSymbolPosition> locations = new List<SlotSymbolPosition>();
			// The pattern ID is turned into 15 flags.
			int iPattern = GetWeightTable(HOT_ZONE_PATTERN_WEIGHTS).GetWeightedRandomID();
			List<bool> bPatternFlags = IntToBoolVector(iPattern, 15, true);
			for ( int i = 0; i < bPatternFlags.Count; ++i )
			{
				if (bPatternFlags[i])
				{
					// Flag i maps to first coordinate i % 5 (0 to 4) and second coordinate i / 5 +
					// 1 (1 to 3). For example, flag 7 gives (2, 2).
					locations.Add(new SlotSymbolPosition(i % 5, (i / 5) + 1));
				}
			}
			return locations;
		}

		public int[] GetMixedBarPayArray()
		{
			// Returns a new array copied from the MIXED_BAR_VALUES list.
			return GetArrayList(MIXED_BAR_VALUES).ToArray();
		}

		public int GetJackpotValue( int iJackpotLevel )
		{
			return GetArrayListValueAt(JACKPOT_VALUES, iJackpotLevel);
		}
	}
}
