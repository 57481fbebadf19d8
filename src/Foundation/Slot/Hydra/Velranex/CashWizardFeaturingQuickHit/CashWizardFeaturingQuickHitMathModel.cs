/// <summary>
/// Cash Wizard Featuring Quick Hit math model.
/// </summary>

using UnityEngine;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWizardFeaturingQuickHit;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWizardFeaturingQuickHit
{
	/// <summary>
	/// Five serves both as the reel count and as the number of pick prize types, so the types run 0
	/// to 4. The pick list, the per-type counters and the Pick_Prize_Count, Pick_Multipliers and
	/// Pick_Spins lookups all depend on it.
	/// </summary>
	public class CashWizardFeaturingQuickHitMathModel : HydraPhantomMathModel 
	{
		public const string MAIN_REELS 				= "Main"; 
		public const string FREE_REELS 				= "Free"; 
		public const string MAIN_REEL_WEIGHT_PREFIX	= "Main_Reel_Weights_R_"; 
		public const string FREE_REEL_WEIGHT_PREFIX	= "Free_Reel_Weights_R_"; 
		public const string WHEEL_WEIGHTS			= "Wheel_Weights"; 

		public const string MIXED_PAY_LEAF = "Mixed_Leaf";
		public const string MIXED_PAY_BAR = "Mixed_Bar";
		public const string SCATTER_PAY = "Scatter";
		public const string COUNT_BY_TYPE = "Pick_Prize_Count";
		public const string WHEEL_PRIZES = "Wheel_Values";
		public const string PICK_MULTIPLIERS = "Pick_Multipliers";
		public const string PICK_SPINS = "Pick_Spins";
		
		public const int REEL_COUNT 		= 5; 

		private PhantomPrizeList<CashWizardFeaturingQuickHitWheelPrize> pplWheelPrizeList;
		private PhantomPrizeList<CashWizardFeaturingQuickHitPickemPrize> pplMasterList;
		private PhantomPrizeList<CashWizardFeaturingQuickHitPickemPrize> pplSlaveList;
		/// <summary>
		/// A single empty wheel list is shared by every ordinary pick prize. Only the final prize
		/// built in GetPrizeList carries real wheel spins.
		/// </summary>
		private PhantomPrizeList<CashWizardFeaturingQuickHitWheelPrize> EMPTY_LIST = new PhantomPrizeList<CashWizardFeaturingQuickHitWheelPrize>();
		private PhantomPrizeList<CashWizardFeaturingQuickHitPickemPrize> pplCheatList = new PhantomPrizeList<CashWizardFeaturingQuickHitPickemPrize>();
		private List<int> pplWheelCheatList = new List<int>();
		/// <summary>
		/// Holds per-type pick counts for one GetPrizeList call and is zeroed at the start of each
		/// call.
		/// </summary>
		private int[] iPrizeCounter;
		private const int MAX_PICKS = 11;
		int iWheelTotalPrize;
		private int iMultiplierPrize;
		public bool bIsCheating;

		public CashWizardFeaturingQuickHitMathModel()
		{
			ReelProbKeys.Add(MAIN_REELS);
			ReelProbKeys.Add(FREE_REELS);
			
			for (int i = 0; i < REEL_COUNT; i++) 
			{
				WeightKeys.Add(MAIN_REEL_WEIGHT_PREFIX + i); 
				WeightKeys.Add(FREE_REEL_WEIGHT_PREFIX + i); 
			} 
			
			WeightKeys.Add(WHEEL_WEIGHTS);

			ValueKeys.Add(MIXED_PAY_LEAF); 
			ValueKeys.Add(MIXED_PAY_BAR); 
			ValueKeys.Add(SCATTER_PAY);
			ValueKeys.Add(COUNT_BY_TYPE);
			ValueKeys.Add(WHEEL_PRIZES);
			ValueKeys.Add(PICK_MULTIPLIERS);
			ValueKeys.Add(PICK_SPINS);
			
			iPrizeCounter = new int[REEL_COUNT];
		}

		/// <summary>
		/// Each cheat pick becomes a prize of that type with that type's multiplier. The wheel
		/// positions are consumed by index in SetWheelPrizeList, so the list needs at least as many
		/// entries as the tripled type's spin count.
		/// </summary>
		public void SetCheatVars(List<int> lPicks, List<int> lSpins)
		{
			foreach(int iWheelSpin in lSpins)
			{
				pplWheelCheatList.Add(iWheelSpin);
			}

			foreach(int iPick in lPicks)
			{
				pplCheatList.Add( new CashWizardFeaturingQuickHitPickemPrize(EMPTY_LIST, GetArrayListValueAt(PICK_MULTIPLIERS, iPick), iPick) );
			}
		}

		/// <summary>
		/// Runs at the end of every GetPrizeList, so queued cheats apply to one prize list only.
		/// </summary>
		public void ClearCheatVars()
		{
			pplCheatList.Clear();
			pplWheelCheatList.Clear();
		}

		public override void InitMathVars()
		{
			base.InitMathVars();
			InitPrizeLists();
		}

		private void InitPrizeLists()
		{
			pplWheelPrizeList = new PhantomPrizeList<CashWizardFeaturingQuickHitWheelPrize> ();
			pplMasterList = new PhantomPrizeList<CashWizardFeaturingQuickHitPickemPrize> ();
			pplSlaveList = new PhantomPrizeList<CashWizardFeaturingQuickHitPickemPrize> ();

			// Adds Pick_Prize_Count[type] copies of each type's prize, so those counts set how
			// likely each type is to be tripled.
			for(int iSym = 0; iSym < REEL_COUNT; iSym++)
			{
				for(int iCount = 0; iCount < GetArrayListValueAt(COUNT_BY_TYPE, iSym); iCount++)
				{
					pplMasterList.Add(new CashWizardFeaturingQuickHitPickemPrize(EMPTY_LIST, GetArrayListValueAt(PICK_MULTIPLIERS, iSym), iSym));
				}
			}
		}

		/// <summary>
		/// Gets the next reel stop
		/// </summary>
		/// <returns>The next stop pos.</returns>
		public override int GetNextReelStop(int iReelSetId, int iReel) 
		{ 
			int iAdjHelper = -2; 
			int iRealLength = ReelProbs[iReelSetId][iReel].Length; 

			string sPrefix = iReelSetId == CashWizardFeaturingQuickHitSlotEnums.REELSET_Base 
				? MAIN_REEL_WEIGHT_PREFIX 
				: FREE_REEL_WEIGHT_PREFIX; 

			// Shifts the weighted pick back two stops and wraps it. On a 30-stop strip, ID 0 gives
			// 28 and ID 5 gives 3.
			return (GetWeightTable(sPrefix + iReel).GetWeightedRandomID() + iRealLength + iAdjHelper) % iRealLength; 
		} 

		/// <summary>
		/// Gets the next prize list.
		/// </summary>
		/// <returns>The next prize list.</returns>
		public PhantomPrizeList<CashWizardFeaturingQuickHitPickemPrize> GetPrizeList()
		{
			int iPickSym = -1;
            pplMasterList.Shuffle (); 
            pplSlaveList.Clear();
			ResetPrizeCounters();
			
			// Cheating stays on only while cheat picks are queued. An empty cheat list turns the
			// flag off for good until it is set again.
			bIsCheating &= !pplCheatList.IsEmpty();
			// Picks stop at the first third hit of any type. With five types, eleven picks cannot
			// all stay at two or fewer per type, because that allows at most ten. The loop
			// therefore always ends on a third hit, and iPickSym holds the tripled type.
			for(int iPick = 0; iPick < MAX_PICKS; iPick++)
			{
				CashWizardFeaturingQuickHitPickemPrize cwfqhppTemp = bIsCheating ? pplCheatList.GetNext() : pplMasterList.GetNext();

				iPickSym = (int)cwfqhppTemp.iPrizeValue;

				iPrizeCounter[iPickSym]++;
				// Only the first two hits of each type go to the revealed list. The third hit is
				// represented by the closing prize added after the loop.
				if(iPrizeCounter[iPickSym] < 3)
				{
					pplSlaveList.Add(cwfqhppTemp);
				}
				else
					break ;
			}

			// The multiplier must be set before SetWheelPrizeList, which scales every wheel value
			// by it.
			iMultiplierPrize = GetArrayListValueAt(PICK_MULTIPLIERS, iPickSym);
			SetWheelPrizeList(iPickSym);
			// The last entry carries the tripled type, its multiplier and a copy of the wheel
			// spins, so later changes to the working wheel list do not alter it.
			pplSlaveList.Add(new CashWizardFeaturingQuickHitPickemPrize(pplWheelPrizeList.Clone(), iMultiplierPrize, iPickSym));
			pplMasterList.Reset();
			ClearCheatVars();

			return pplSlaveList.Clone();
		}

		private void ResetPrizeCounters()
		{
			for(int iVal = 0; iVal < iPrizeCounter.Length; iVal++)
			{
				iPrizeCounter[iVal] = 0;
			}
		}

		/// <summary>
		/// Sets the wheel prize list.
		/// </summary>
		/// <param name="iType">I type.</param>
		private void SetWheelPrizeList(int iType)
		{
			int iSpinTot = GetArrayListValueAt(PICK_SPINS, iType);
			int iWheelPos;
			int iPrizeValue;
			iWheelTotalPrize = 0;
			pplWheelPrizeList.Clear();
			// The spin count comes from Pick_Spins for the tripled type. For example, a multiplier
			// of 3 with wheel values 10 and 20 gives a total of 90.
			for(int iSpin = 0; iSpin < iSpinTot; ++iSpin)
			{
				iWheelPos = bIsCheating ? pplWheelCheatList[iSpin] : GetWeightTable(WHEEL_WEIGHTS).GetWeightedRandomID();
				iWheelTotalPrize += (iPrizeValue = GetArrayListValueAt(WHEEL_PRIZES, iWheelPos)) * iMultiplierPrize;
				pplWheelPrizeList.Add(new CashWizardFeaturingQuickHitWheelPrize(iWheelPos, iPrizeValue));
			}
		}

		/// <summary>
		/// Gets the wheel prize total.
		/// </summary>
		/// <returns>The wheel prize total.</returns>
		public int GetWheelPrizeTotal()
		{
			return iWheelTotalPrize;
		}

		public int GetMixedLeafPay(int iCount)
		{
			return GetArrayListValueAt(MIXED_PAY_LEAF, iCount);
		}

		public int GetMixedBarPay(int iCount)
		{
			return GetArrayListValueAt(MIXED_PAY_BAR, iCount);
		}

		public int GetScatterPay(int iCount)
		{
			return GetArrayListValueAt(SCATTER_PAY, iCount);
		}

		/// <summary>
		/// Determines number of initial free spins to award
		/// </summary>
		/// <returns>The number of initial free spins.</returns>
		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			// Twelve spins are awarded whatever the bonus symbol count.
			return 12;
		}
		
		/// <summary>
		/// Determines number of retrigger free spins to award
		/// </summary>
		/// <returns>The number of retrigger free spins.</returns>
		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			// A retrigger awards the same count as the initial trigger.
			return GetNumberOfInitialFreeSpins(nBonusSymbols);
		}
	}
}
