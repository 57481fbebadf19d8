/*
 * Supplies this game's random outcomes on top of HydraPhantomMathModel. The constructor registers
 * the reel, weight, free-spin and value table names it reads. Each SetMysteryReplacementSymbols
 * call first rebuilds the fire-surge pick list from fixed and weighted rewards, shuffles it and
 * draws a winning list from it before deferring to the base; callers get clones of both lists.
 * GetNewWildPositions computes where fireballs move, and ShouldDoFireSurgePickem and
 * GetProgressiveJackpotValues each answer a single lookup against the same tables.
 */
using UnityEngine;
using System.Collections.Generic;

using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class BeyondOlympusFireSurgeMathModel : HydraPhantomMathModel
	{
		private const string _STR_REEL_MAIN = "Main";
		private const string _STR_REEL_FREE = "Free";
		private const string _STR_WEIGHT_TRIGGER_FEATURE_PREFIX = "TriggerFeature_1cr_";
		private const string _STR_WEIGHT_TRIGGER_FEATURE_SUFFIX = "fr";
		private const string _STR_WEIGHT_FIREBALL_ADD_TO_PICKEM = "FireballPayChance_1cr";
		private const string _STR_WEIGHT_FIREBALL_SURGE_SIZE = "FireballExplosionSize";
		private const string _STR_WEIGHT_FIREBALL_JP_POOLS = "FireballJackpotPools";
		private const string _STR_WEIGHT_FIREBALL_JP_POOL_PREFIX = "FireballJackpotPool";
		private const string _STR_WEIGHT_FIREBALL_MOVEMENT = "FireballMovementPick";
		private const string _STR_VALUE_NUMBER_FREE_SPINS = "Number_of_Free_Spins";
		private const string _STR_VALUE_PROG_GRAND = "Progressive_Level_1_Reset";
		private const string _STR_VALUE_PROG_MAJOR = "Progressive_Level_2_Reset";
		private const string _STR_VALUE_PROG_MINOR = "Progressive_Level_3_Reset";
		private const string _STR_VALUE_PROG_MINI = "Progressive_Level_4_Reset";
		private const string _STR_VALUE_FIREBALL_PICK_NUMBER = "FireballNumPicks";
		private const string _STR_VALUE_FIREBALL_FIXED_PICKS = "FireballFixedElements_1cr";
		private const string _STR_VALUE_FIREBALL_DIRECTION_0 = "FireballDirection_Offset_0";
		private const string _STR_VALUE_FIREBALL_DIRECTION_1 = "FireballDirection_Offset_1";
		private const string _STR_VALUE_FIREBALL_DIRECTION_2 = "FireballDirection_Offset_2";
		
		/// <summary>
		/// Number of jackpot pool tables, named FireballJackpotPool1 to FireballJackpotPool5.
		/// </summary>
		private const int _INT_NUMBER_FIREBALL_JP_POOLS = 5;
		/// <summary>
		/// Reward codes in the fixed-picks list: 0 asks for a weighted draw, -1 for a jackpot draw,
		/// 10 for a chain reaction; codes 1 to 4 become the prize type of jackpot picks.
		/// </summary>
		private const int _INT_MATH_ENUM_RANDOM_PICK = 0; 
		private const int _INT_MATH_ENUM_JACKPOT = -1;
		private const int _INT_MATH_ENUM_JP_GRAND = 1;
		private const int _INT_MATH_ENUM_JP_MAJOR = 2;
		private const int _INT_MATH_ENUM_JP_MINOR = 3;
		private const int _INT_MATH_ENUM_JP_MINI = 4;
		private const int _INT_MATH_ENUM_CHAIN_REACTION = 10; 
		private PhantomPickemPrizeList _pppFirePickemList;
		private PhantomPickemPrizeList _pppFireWinningList;
		
		public BeyondOlympusFireSurgeMathModel()
		{
			ReelProbKeys.Add(_STR_REEL_MAIN);
			ReelProbKeys.Add(_STR_REEL_FREE);
			int i;
			int j;
			
			// One trigger table per possible fireball count; for example, count 3 gives
			// TriggerFeature_1cr_3fr, the same name ShouldDoFireSurgePickem builds.
			for (i = 1; i <= BeyondOlympusFireSurgeSlotGame._INT_MAX_NUMBER_OF_FIREBALLS_ON_A_REEL; i++)
			{
				WeightKeys.Add(string.Concat(_STR_WEIGHT_TRIGGER_FEATURE_PREFIX, i.ToString(), _STR_WEIGHT_TRIGGER_FEATURE_SUFFIX));
			}
			// JP CATEGORIES 
			for (j = 1; j <= _INT_NUMBER_FIREBALL_JP_POOLS; j++)
			{
				WeightKeys.Add(string.Concat(_STR_WEIGHT_FIREBALL_JP_POOL_PREFIX, j.ToString()));
			}
			// OTHER WEIGHT TABLES 
			WeightKeys.Add(_STR_WEIGHT_FIREBALL_ADD_TO_PICKEM);
			WeightKeys.Add(_STR_WEIGHT_FIREBALL_SURGE_SIZE);
			WeightKeys.Add(_STR_WEIGHT_FIREBALL_JP_POOLS);
			WeightKeys.Add(_STR_WEIGHT_FIREBALL_MOVEMENT);
			
			FreeSpinKeys.Add(_STR_VALUE_NUMBER_FREE_SPINS);
			FreeSpinKeys.Add(_STR_VALUE_NUMBER_FREE_SPINS);
			
			// VALUES KEYS 
			ValueKeys.Add(_STR_VALUE_PROG_GRAND);
			ValueKeys.Add(_STR_VALUE_PROG_MAJOR);
			ValueKeys.Add(_STR_VALUE_PROG_MINOR);
			ValueKeys.Add(_STR_VALUE_PROG_MINI);
			ValueKeys.Add(_STR_VALUE_FIREBALL_PICK_NUMBER);
			ValueKeys.Add(_STR_VALUE_FIREBALL_FIXED_PICKS);
			ValueKeys.Add(_STR_VALUE_FIREBALL_DIRECTION_0);
			ValueKeys.Add(_STR_VALUE_FIREBALL_DIRECTION_1);
			ValueKeys.Add(_STR_VALUE_FIREBALL_DIRECTION_2);
		}
		
		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// Runs on every call, so each call draws a fresh pick list before the base model picks
			// replacement symbols.
			SetupFireSurgePickem();
			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}
		
		private void SetupFireSurgePickem()
		{
			int i, iRewardID;
			int iTypeCode = 0;
			int j, k, l;
			
			
			_pppFirePickemList = new PhantomPickemPrizeList();
			_pppFireWinningList = new PhantomPickemPrizeList();
			// One prize per entry of the fixed-picks list, added in list order before shuffling.
			for (i = 0; i < (GetArrayList(_STR_VALUE_FIREBALL_FIXED_PICKS).Count); i++)
			{
				iRewardID = GetArrayListValueAt(_STR_VALUE_FIREBALL_FIXED_PICKS, i);
				if (iRewardID == _INT_MATH_ENUM_RANDOM_PICK)
				{
					// The weighted draw can itself return -1 or 10, which the checks below then
					// handle like fixed codes.
					iRewardID = GetWeightTable(_STR_WEIGHT_FIREBALL_ADD_TO_PICKEM).GetWeightedRandomID();
				}
				if (iRewardID == _INT_MATH_ENUM_JACKPOT)
				{
					// Two-stage jackpot draw: first a pool, then a level from that pool's table;
					// any level that is not mini, minor or major falls through to grand.
					j = GetWeightTable(_STR_WEIGHT_FIREBALL_JP_POOLS).GetWeightedRandomID();	
					k = GetWeightTable(string.Concat(_STR_WEIGHT_FIREBALL_JP_POOL_PREFIX, j.ToString())).GetWeightedRandomID();	
					if (k == BeyondOlympusFireSurgeSlotGame._INT_PROG_LEVEL_MINI)
					{
						// The prize value is the level's reset amount from the value tables.
						iRewardID = GetArrayListValueAt(_STR_VALUE_PROG_MINI, 0);	
						iTypeCode = _INT_MATH_ENUM_JP_MINI;
					} 
					else if (k == BeyondOlympusFireSurgeSlotGame._INT_PROG_LEVEL_MINOR)
					{
						iRewardID = GetArrayListValueAt(_STR_VALUE_PROG_MINOR, 0);	
						iTypeCode = _INT_MATH_ENUM_JP_MINOR;
					}
					else if (k == BeyondOlympusFireSurgeSlotGame._INT_PROG_LEVEL_MAJOR)
					{
						iRewardID = GetArrayListValueAt(_STR_VALUE_PROG_MAJOR, 0);	
						iTypeCode = _INT_MATH_ENUM_JP_MAJOR;
					}
					else 
					{
						iRewardID = GetArrayListValueAt(_STR_VALUE_PROG_GRAND, 0);	
						iTypeCode = _INT_MATH_ENUM_JP_GRAND;
					}
				}
				else if (iRewardID == _INT_MATH_ENUM_CHAIN_REACTION)
				{
					// Chain reactions carry no value of their own.
					iRewardID = 0; 
					iTypeCode = _INT_MATH_ENUM_CHAIN_REACTION;
				}
				else 
				{
					// Any other code stays as the prize value, with type 0.
					iTypeCode = 0;
				}

				_pppFirePickemList.AddPrize(iRewardID, iTypeCode);
			}
			_pppFirePickemList.Reset();
			_pppFirePickemList.Shuffle();
			
			for (l = 0; l < (GetArrayListValueAt(_STR_VALUE_FIREBALL_PICK_NUMBER, 0)); l++)
			{
				// A chain reaction leaves the counter one lower after the loop's increment, so it
				// uses no pick and grants one more: with 3 picks and one chain reaction, the loop
				// runs 5 times.
				if (_pppFirePickemList.CheckNext().iPrizeType == _INT_MATH_ENUM_CHAIN_REACTION)
				{
					l = l - 2; // APPLY -2 BECAUSE THIS BIT IS NOT INCLUDED IN WIN CALCULATION
				}
				_pppFireWinningList.AddPrize((int)(_pppFirePickemList.CheckNext().iPrizeValue), _pppFirePickemList.GetNext().iPrizeType);
			}
			// Both lists are reset before callers clone them through the getters.
			_pppFirePickemList.Reset();
			_pppFireWinningList.Reset();
		}
		
		public bool ShouldDoFireSurgePickem(int iNumberOfFireballSymbolsOnReels)
		{
			// True only when the table for this count draws ID 1; a count outside 1 to
			// _INT_MAX_NUMBER_OF_FIREBALLS_ON_A_REEL names a table the constructor never
			// registered.
			return (GetWeightTable(string.Concat(_STR_WEIGHT_TRIGGER_FEATURE_PREFIX, iNumberOfFireballSymbolsOnReels.ToString(), _STR_WEIGHT_TRIGGER_FEATURE_SUFFIX)).GetWeightedRandomID() == 1);
		}

		public PhantomPickemPrizeList GetFullFirePickemList()
		{
			return _pppFirePickemList.Clone();
		}

		public PhantomPickemPrizeList GetWinningFirePickemList()
		{
			return _pppFireWinningList.Clone();
		}

	
		/// <summary>
		/// Returns one position per input, in input order. One move ID is drawn for the whole call,
		/// so every fireball reads its row offset from the same column of the direction tables.
		/// </summary>
		public List<SlotSymbolPosition> GetNewWildPositions(List<SlotSymbolPosition> lsspWildPositions)
		{
			int iCurrentRowOffset = 0; 
			SlotSymbolPosition tempSlotSymbolPosition = new SlotSymbolPosition(); 
			SlotSymbolPosition tempSlotSym=new SlotSymbolPosition(); 
			List<SlotSymbolPosition> newSlotSymPos = new List<SlotSymbolPosition>(); 
			
			int iTempMoveId = GetWeightTable(_STR_WEIGHT_FIREBALL_MOVEMENT).GetWeightedRandomID();
			for (int l = 0; l < lsspWildPositions.Count; l++)
			{
				tempSlotSymbolPosition = lsspWildPositions[l]; 
				
				// Rows 1, 2 and 3 use Offset_0, Offset_1 and Offset_2; any other row gets offset
				// 0.
				if (tempSlotSymbolPosition.Clone().row == 1)
				{
					iCurrentRowOffset = GetArrayListValueAt(_STR_VALUE_FIREBALL_DIRECTION_0, iTempMoveId); 
				}
				else if (tempSlotSymbolPosition.Clone().row == 2)
				{
					iCurrentRowOffset = GetArrayListValueAt(_STR_VALUE_FIREBALL_DIRECTION_1, iTempMoveId); 
				}
				else if (tempSlotSymbolPosition.Clone().row == 3)
				{
					iCurrentRowOffset = GetArrayListValueAt(_STR_VALUE_FIREBALL_DIRECTION_2, iTempMoveId); 
				}
				else
				{
					iCurrentRowOffset = 0; 
				}
				
				// Each fireball moves one reel left, and its row drops by the offset. For example,
				// reel 2 row 2 with offset 1 becomes reel 1 row 1, and a fireball on reel 0 gets
				// reel -1, which the fireball mover treats as leaving the reels.
				tempSlotSym.reel = tempSlotSymbolPosition.Clone().reel - 1; 
				tempSlotSym.row = tempSlotSymbolPosition.Clone().row - iCurrentRowOffset; 
				newSlotSymPos.Add(tempSlotSym.Clone()); 
			}
			return newSlotSymPos;
		}
		
		/// <summary>
		/// Takes ids 0 to 3 for grand, major, minor and mini, unlike the 1 to 4 jackpot type codes;
		/// any other id returns 0.
		/// </summary>
		public int GetProgressiveJackpotValues (int iProgressiveJackpotId)
		{
			int iJackpotValue = 0; 
			switch (iProgressiveJackpotId)
			{
				case 0:
					iJackpotValue = GetArrayListValueAt(_STR_VALUE_PROG_GRAND, 0); 
					break;
				case 1:
					iJackpotValue = GetArrayListValueAt(_STR_VALUE_PROG_MAJOR, 0); 
					break;
				case 2:
					iJackpotValue = GetArrayListValueAt(_STR_VALUE_PROG_MINOR, 0); 
					break;
				case 3:
					iJackpotValue = GetArrayListValueAt(_STR_VALUE_PROG_MINI, 0); 
					break;
				default: 
					break; 
			}
			return iJackpotValue; 
		}
	}
}
