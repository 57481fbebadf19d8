/*
 * Draws this game's random outcomes from config tables. The constructor registers the reel, weight
 * and value keys by name, and the lookups below use those same strings. On each spin,
 * SetMysteryReplacementSymbols draws the mystery symbols and the trickster upgrade, plus a bonus
 * box prize in the base game. GetMysteryReplacementSymbol, GetUpgradeMysterySymbol and
 * GetBonusBoxResult then read that stored state. The other public methods draw free spins,
 * retrigger spins, wheel values and jackpot values on demand, scaling money by the bet passed in.
 * One-shot cheat setters override the next draw and then clear themselves.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	public class AlreVelMathModel : HydraPhantomMathModel
	{
		//Config constant strings.
		private const string STR_MAIN								= "Main";
		private const string STR_TRICKSTER_FS						= "TricksterFS";
		private const string STR_WOD_FS								= "WheelOfDeathFS";
		private const string STR_MAIN_MYSTERY_WEIGHTS				= "Main_MS_Weights";
		private const string STR_TRICKSTER_MYSTERY_WEIGHTS			= "Trickster_MS_Weights";
		private const string STR_A_UPGRADE_WEIGHTS					= "Trickster_AA_Upgrade_Weights";
		private const string STR_B_UPGRADE_WEIGHTS					= "Trickster_BB_Upgrade_Weights";
		private const string STR_C_UPGRADE_WEIGHTS					= "Trickster_CC_Upgrade_Weights";
		private const string STR_D_UPGRADE_WEIGHTS					= "Trickster_DD_Upgrade_Weights";
		private const string STR_E_UPGRADE_WEIGHTS					= "Trickster_EE_Upgrade_Weights";
		private const string STR_F_UPGRADE_WEIGHTS					= "Trickster_FF_Upgrade_Weights";
		private const string STR_G_UPGRADE_WEIGHTS					= "Trickster_GG_Upgrade_Weights";
		private const string STR_H_UPGRADE_WEIGHTS					= "Trickster_HH_Upgrade_Weights";
		private const string STR_I_UPGRADE_WEIGHTS					= "Trickster_JJ_Upgrade_Weights";
		private const string STR_TRICKSTER_DO_UPGRADE_WEIGHTS		= "Trickster_DoUpgrade_Weights";
		private const string STR_WOD_MYSTERY_WEIGHTS				= "WOD_MS_Weights";
		private const string STR_WOD_FS_MULTIPLIER_WEIGHTS			= "WOD_FS_Multiplier_Weights";
		private const string STR_WOD_2FG_RETRIGGER_WEIGHTS			= "WOD_2FG_Retrigger_Weights";
		private const string STR_WOD_3FG_RETRIGGER_WEIGHTS			= "WOD_3FG_Retrigger_Weights";
		private const string STR_BONUS_BOX_WEIGHTS					= "Bonus_Box_Weights";
		private const string STR_BONUS_BOX_WHEEL_WEIGHTS			= "Bonus_Box_Wheel_Weights";
		private const string STR_BONUS_WH_WHEEL_WEIGHTS				= "Bonus_WH_Wheel_Weights";
		private const string STR_JACKPOT_WEIGHTS					= "Jackpot_Weights";
		private const string STR_WH_SYMBOLS_TO_TRIGGER_WHEEL		= "WH_SymbolsToTriggerWheel";
		private const string STR_BF_SYMBOLS_TO_TRIGGER_BONUS		= "BF_SymbolsToTriggerBonus";
		private const string STR_TRICKSTER_INITIAL_FS				= "Trickster_InitFS";
		private const string STR_WOD_INITIAL_FS						= "WOD_InitFS";
		private const string STR_WOD_FS_MULTIPLIER					= "WOD_FSMultiplier";
		private const string STR_WOD_RETRIGGER_2FG					= "WOD_Retrigger_2FG";
		private const string STR_WOD_RETRIGGER_3FG					= "WOD_Retrigger_3FG";
		private const string STR_WOD_2FG_ADD_SPINS					= "WOD_2FG_AdditionalSpins";
		private const string STR_WOD_3FG_ADD_SPINS					= "WOD_3FG_AdditionalSpins";
		
		private const int iBonusBoxStart							= 0;
		/// <summary>
		/// The constructor builds the value keys Bonus_Box_0 through Bonus_Box_17 from this count.
		/// </summary>
		private const int iBonusBoxCount							= 18;	
		
		private const string STR_BONUS_BOX_NO_INDEX					= "Bonus_Box_";
		private const string STR_BONUS_BOX_WHEEL_VALUE				= "Bonus_Box_Wheel_Value";
		private const string STR_BONUS_WH_WHEEL_VALUE				= "Bonus_WH_Wheel_Value";
		private const string STR_JACKPOT_VALUE						= "Jackpot_Value";





		//Member variables.
		int[]	iMysterySymbol;
		/// <summary>
		/// Mystery symbol for the trickster reel set, copied from iMysterySymbol[1] whenever the
		/// mystery symbols are set.
		/// </summary>
		int		iTricksterSymbol;
		int		iUpgradeSymbol;
		int[] 	iUpgradeInfo;
		int		iNumberOfFreeSpins;
		int		iFreeSpinMultiplier;
		int[]	iFreeSpinInfo;
		int 	iAdditionalRespins;
		long	lBonusType;
		long	lBonusWheelValue;
		long 	lJackpotValue;
		
		int iCheatBaseStackedSymID;
		bool	bCheatDoTricksterSymbolUpgrade;
		int		iCheatTricksterSymbolToUpgradeTo;

		PhantomPickemPrizeList pickValues;

		public AlreVelMathModel ()
		{
			//Set up config value / weight keys.
			lBonusType = -999;
			pickValues = new PhantomPickemPrizeList ();

			ReelProbKeys.Add (STR_MAIN);
			ReelProbKeys.Add (STR_TRICKSTER_FS);
			ReelProbKeys.Add (STR_WOD_FS);
			WeightKeys.Add (STR_MAIN_MYSTERY_WEIGHTS);
			WeightKeys.Add (STR_TRICKSTER_MYSTERY_WEIGHTS);
			WeightKeys.Add (STR_A_UPGRADE_WEIGHTS); 
			WeightKeys.Add (STR_B_UPGRADE_WEIGHTS); 
			WeightKeys.Add (STR_C_UPGRADE_WEIGHTS); 
			WeightKeys.Add (STR_D_UPGRADE_WEIGHTS);
			WeightKeys.Add (STR_E_UPGRADE_WEIGHTS);
			WeightKeys.Add (STR_F_UPGRADE_WEIGHTS);
			WeightKeys.Add (STR_G_UPGRADE_WEIGHTS);
			WeightKeys.Add (STR_H_UPGRADE_WEIGHTS);
			WeightKeys.Add (STR_I_UPGRADE_WEIGHTS);
			WeightKeys.Add (STR_TRICKSTER_DO_UPGRADE_WEIGHTS);
			WeightKeys.Add (STR_WOD_MYSTERY_WEIGHTS);
			WeightKeys.Add (STR_WOD_FS_MULTIPLIER_WEIGHTS);
			WeightKeys.Add (STR_WOD_2FG_RETRIGGER_WEIGHTS);
			WeightKeys.Add (STR_WOD_3FG_RETRIGGER_WEIGHTS);
			WeightKeys.Add (STR_BONUS_BOX_WEIGHTS);
			WeightKeys.Add (STR_BONUS_BOX_WHEEL_WEIGHTS);
			WeightKeys.Add (STR_BONUS_WH_WHEEL_WEIGHTS);
			WeightKeys.Add (STR_JACKPOT_WEIGHTS);
			
			ValueKeys.Add (STR_WH_SYMBOLS_TO_TRIGGER_WHEEL);
			ValueKeys.Add (STR_BF_SYMBOLS_TO_TRIGGER_BONUS);
			ValueKeys.Add (STR_TRICKSTER_INITIAL_FS);
			ValueKeys.Add (STR_WOD_INITIAL_FS);
			ValueKeys.Add (STR_WOD_FS_MULTIPLIER);
			ValueKeys.Add (STR_WOD_RETRIGGER_2FG);
			ValueKeys.Add (STR_WOD_RETRIGGER_3FG);
			ValueKeys.Add (STR_WOD_2FG_ADD_SPINS);
			ValueKeys.Add (STR_WOD_3FG_ADD_SPINS);
			
			// The index drawn from Bonus_Box_Weights in SetupBonusBoxPickem picks one of these
			// keys, so its IDs should fall between 0 and 17.
			for (int i = 0; i < iBonusBoxCount; ++i)
			{
				string iIndex = i.ToString();
				string strBonusBoxIndex = STR_BONUS_BOX_NO_INDEX + iIndex;
				ValueKeys.Add (strBonusBoxIndex);
			}
			ValueKeys.Add (STR_BONUS_BOX_WHEEL_VALUE);
			ValueKeys.Add (STR_BONUS_WH_WHEEL_VALUE);
			ValueKeys.Add (STR_JACKPOT_VALUE);
			
			// -1 means no cheat is pending for the two one-shot overrides.
			iCheatBaseStackedSymID = -1;
			bCheatDoTricksterSymbolUpgrade = false;
			iCheatTricksterSymbolToUpgradeTo = -1;
		}

		public int[] GetUpgradeMysterySymbol()
		{
			// Returns {13, 13} when the trickster symbol is 13. Otherwise it returns the trickster
			// symbol paired with what SetupUpgradeSymbol left for it, which is the trickster
			// symbol itself when no upgrade table applies.
			iUpgradeInfo = new []{13, 13};

			if (iTricksterSymbol != 13)
				iUpgradeInfo = new []{iTricksterSymbol, iUpgradeSymbol};

			return iUpgradeInfo;
		}
		
		public int GetTricksterInitialFreeSpins()
		{
			iNumberOfFreeSpins = 0;

			// Only the first entry of Trickster_InitFS is used; the zero set above is overwritten.
			iNumberOfFreeSpins = GetArrayListValueAt (STR_TRICKSTER_INITIAL_FS, 0);

			return iNumberOfFreeSpins;
		}
		
		public int[] GetWheelOfDeathInitialFreeSpins()
		{
			iNumberOfFreeSpins = 0;
			iFreeSpinMultiplier = 1;
			iFreeSpinInfo = new[]{iNumberOfFreeSpins, iFreeSpinMultiplier};
			
			// One draw indexes both value lists, so the spin count and multiplier stay paired; for
			// example, ID 2 gives WOD_InitFS[2] spins at WOD_FSMultiplier[2].
			int iResult = GetWeightTable (STR_WOD_FS_MULTIPLIER_WEIGHTS).GetWeightedRandomID ();
			iNumberOfFreeSpins = GetArrayListValueAt (STR_WOD_INITIAL_FS, iResult);
			iFreeSpinMultiplier = GetArrayListValueAt (STR_WOD_FS_MULTIPLIER, iResult);
			
			iFreeSpinInfo = new[]{iNumberOfFreeSpins, iFreeSpinMultiplier};
			
			return iFreeSpinInfo;
		}
		
		public int GetWheelOfDeathRespins(int iRespinSymbolsLanded)
		{
			// The 2FG test is an exact match and runs first; the 3FG test is a minimum. For
			// example, if those values are 2 and 3, landing 2 uses the 2FG table, landing 3 or
			// more uses the 3FG table, and landing 1 gives no extra spins.
			iAdditionalRespins = 0;
			
			//Wheel of death retrigger
			if (iRespinSymbolsLanded == GetArrayListValueAt (STR_WOD_RETRIGGER_2FG, 0)) 
			{
				int iResult = GetWeightTable (STR_WOD_2FG_RETRIGGER_WEIGHTS).GetWeightedRandomID ();
				iAdditionalRespins = GetArrayListValueAt (STR_WOD_2FG_ADD_SPINS, iResult);
			}
			else if (iRespinSymbolsLanded >= GetArrayListValueAt (STR_WOD_RETRIGGER_3FG, 0))
			{
				int iResult = GetWeightTable (STR_WOD_3FG_RETRIGGER_WEIGHTS).GetWeightedRandomID ();
				iAdditionalRespins = GetArrayListValueAt (STR_WOD_3FG_ADD_SPINS, iResult);
			}
			else
			{
				iAdditionalRespins = 0;
			}
			
			return iAdditionalRespins;
		}
		
		public PhantomPickemPrizeList GetBonusBoxPickemList()
		{
			return pickValues.Clone();
		}
		
		public long GetBonusBoxResult(long lTotalBet)
		{
			// A positive value means a prize was drawn, and the result is prize times total bet
			// (for example 5 × 200 = 1000); any other value returns -1.
			if (lBonusType > 0)
			{
				lBonusType *= lTotalBet;
				return lBonusType; 
			}
			
			return -1;
		}
		
		public long WheelValueFromBonusWheel(long lBetPerLine)
		{
			lBonusWheelValue = 0;
			int iResult = GetWeightTable (STR_BONUS_WH_WHEEL_WEIGHTS).GetWeightedRandomID ();
			lBonusWheelValue = GetArrayListValueAt (STR_BONUS_WH_WHEEL_VALUE, iResult);
			 
			// Zero or negative entries are returned unscaled; a value of 25 at 10 per line returns
			// 250.
			if (lBonusWheelValue > 0)
			{
				lBonusWheelValue *= lBetPerLine;
			}
			
			return lBonusWheelValue;
		}
		
		public int GetBonusWheelStop()
		{
			// Draws from the same table as WheelValueFromBonusWheel, so a stop can be shown first
			// and valued later through WheelValueFromBonusWheelByWheelStop.
			int iResult = GetWeightTable (STR_BONUS_WH_WHEEL_WEIGHTS).GetWeightedRandomID ();
			return iResult;
		}
		
		public long WheelValueFromBonusWheelByWheelStop(long lBetPerLine, int iBonusWheelStop)
		{
			lBonusWheelValue = 0;
			// iBonusWheelStop indexes Bonus_WH_Wheel_Value directly, so it should come from
			// GetBonusWheelStop.
			lBonusWheelValue = GetArrayListValueAt (STR_BONUS_WH_WHEEL_VALUE, iBonusWheelStop);
			
			if (lBonusWheelValue > 0)
			{
				lBonusWheelValue *= lBetPerLine;
			}
			
			return lBonusWheelValue;		
		}
		
		public long WheelValueFromBonusBox(long lBetPerLine)
		{
			lBonusWheelValue = 0;
			int iResult = GetWeightTable (STR_BONUS_BOX_WHEEL_WEIGHTS).GetWeightedRandomID ();
			// Same draw-then-scale steps as WheelValueFromBonusWheel, but using the bonus box
			// wheel tables.
			lBonusWheelValue = GetArrayListValueAt (STR_BONUS_BOX_WHEEL_VALUE, iResult);
			
			if (lBonusWheelValue > 0)
			{
				lBonusWheelValue *= lBetPerLine;
			}
			
			return lBonusWheelValue;
		}
		

		
		public int GetJackpotWheelStop()
		{
			int iResult = GetWeightTable (STR_JACKPOT_WEIGHTS).GetWeightedRandomID ();
			return iResult;
		}
		
		public long JackpotValueByStop(long lBetPerLine, int iWheelStop)
		{
			lJackpotValue = 0;
			int iResult = iWheelStop;
			lJackpotValue = GetArrayListValueAt (STR_JACKPOT_VALUE, iResult);
			
			// Unlike the wheel values, the jackpot value is multiplied whatever its sign.
			lJackpotValue *= lBetPerLine;
			
			return lJackpotValue;
		}
		
		private void SetupBonusBoxPickem()
		{
			// For example, a draw of 3 selects Bonus_Box_3, and that list's values become the
			// prizes.
			int iResult = GetWeightTable (STR_BONUS_BOX_WEIGHTS).GetWeightedRandomID ();
			string iIndex = iResult.ToString();
			string strBonusBoxIndex = STR_BONUS_BOX_NO_INDEX + iIndex;
			
			pickValues.Clear();
			
			System.Collections.Generic.List<int> result = GetArrayListClone (strBonusBoxIndex);
			
			for (int i = 0; i < result.Count; ++i)
			{
				pickValues.AddPrize (0, result[i]); // not used
			}
			
			// The shuffle comes before the single GetNext, so the chosen prize is random within
			// the box; the loop below runs exactly once.
			pickValues.Shuffle();
			
			int chosenValue = 0;
			
			for (int i = 0; i < 1; ++i)
			{
				chosenValue = pickValues.GetNext().iPrizeType;
			}
			
			// The list is reset after that one draw and before GetBonusBoxPickemList clones it.
			pickValues.Reset();
			
			// Kept for GetBonusBoxResult to scale by the total bet.
			lBonusType = (long)chosenValue;
		}

		private void SetupUpgradeSymbol(int iTricksterSymbol)
		{
			// Defaults to no upgrade: symbols outside ACE_1 to QUEST_9 leave through the default
			// case with iUpgradeSymbol still equal to the trickster symbol.
			iUpgradeSymbol = iTricksterSymbol;
			
			// A pending cheat target replaces any draw and is cleared, so it applies to one spin
			// only.
			if (iCheatTricksterSymbolToUpgradeTo != -1)
			{
				iUpgradeSymbol = iCheatTricksterSymbolToUpgradeTo;
				iCheatTricksterSymbolToUpgradeTo = -1;
				//Done with trickster symbol upgrade cheat.
				return;
			}
			
			// Each of the nine symbols has its own upgrade table. With the upgrade cheat on, the
			// draw repeats while it returns the trickster symbol itself, which forces a real
			// change. The repeat re-enters the same case because iUpgradeSymbol then still equals
			// the original symbol.
			do
			{
			switch (iUpgradeSymbol)
			{
				case AlreVelSymbols.SYM_ACE_1:
					iUpgradeSymbol = GetWeightTable (STR_A_UPGRADE_WEIGHTS).GetWeightedRandomID();
					break;
				case AlreVelSymbols.SYM_KING_2:
					iUpgradeSymbol = GetWeightTable (STR_B_UPGRADE_WEIGHTS).GetWeightedRandomID();
					break;
				case AlreVelSymbols.SYM_QUEEN_3:
					iUpgradeSymbol = GetWeightTable (STR_C_UPGRADE_WEIGHTS).GetWeightedRandomID();
					break;
				case AlreVelSymbols.SYM_JACK_4:
					iUpgradeSymbol = GetWeightTable (STR_D_UPGRADE_WEIGHTS).GetWeightedRandomID();
					break;
				case AlreVelSymbols.SYM_BOARD_5:
					iUpgradeSymbol = GetWeightTable (STR_E_UPGRADE_WEIGHTS).GetWeightedRandomID();
					break;
				case AlreVelSymbols.SYM_CLOWN_6:
					iUpgradeSymbol = GetWeightTable (STR_F_UPGRADE_WEIGHTS).GetWeightedRandomID();
					break;
				case AlreVelSymbols.SYM_STILTS_7:
					iUpgradeSymbol = GetWeightTable (STR_G_UPGRADE_WEIGHTS).GetWeightedRandomID();
					break;
				case AlreVelSymbols.SYM_MIRROR_8:
					iUpgradeSymbol = GetWeightTable (STR_H_UPGRADE_WEIGHTS).GetWeightedRandomID();
					break;
				case AlreVelSymbols.SYM_QUEST_9:
					iUpgradeSymbol = GetWeightTable (STR_I_UPGRADE_WEIGHTS).GetWeightedRandomID();
					break;
				default:
					return;
			}
			//Check for cheats.
			} while (bCheatDoTricksterSymbolUpgrade && iUpgradeSymbol == iTricksterSymbol);
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			//Setup bonus box pickem.
			if(bDoingFreeSpins == false)
			{
				SetupBonusBoxPickem();
			}

			//Setup mystery symbols
			iMysterySymbol = new []{GetWeightTable (STR_MAIN_MYSTERY_WEIGHTS).GetWeightedRandomID (),
								   GetWeightTable (STR_TRICKSTER_MYSTERY_WEIGHTS).GetWeightedRandomID (),
								   GetWeightTable (STR_WOD_MYSTERY_WEIGHTS).GetWeightedRandomID ()};

			//Cheat base stacked mystery symbol.
			if (iCheatBaseStackedSymID != -1) 
			{
				iMysterySymbol [0] = iCheatBaseStackedSymID;
				iMysterySymbol [1] = iCheatBaseStackedSymID;
				iMysterySymbol [2] = iCheatBaseStackedSymID;
				iCheatBaseStackedSymID = -1;
			}

			//Get trickster symbol.
			iTricksterSymbol = iMysterySymbol [1];

			// The upgrade is worked out before the base call, so GetUpgradeMysterySymbol and the
			// replacement symbols describe the same spin.
			SetupUpgradeSymbol (iTricksterSymbol);

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		/// <summary>
		/// One-shot: SetupUpgradeSymbol uses it on the next spin and then resets it to -1.
		/// </summary>
		public void SetTricksterSymbolToUpgradeTo (int iSymbolID)
		{
			iCheatTricksterSymbolToUpgradeTo = iSymbolID;
		}

		/// <summary>
		/// One-shot: the next SetMysteryReplacementSymbols applies it to all three reel sets and
		/// then resets it to -1.
		/// </summary>
		public void SetMysteryStackSymbol (int iSymbolID)
		{
			iCheatBaseStackedSymID = iSymbolID; 
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			//Pickem mystery symbols.
			if ((iClumpIndex == AlreVelSymbols.SYM_MYSTERY_CL13))
			{
				//Base pickem symbol.
				if (iReelSetId == AlreVelSlotGame.BASE_FS)
				{
					return iMysterySymbol[0];
				}
				//Trickster pickem symbol
				else if (iReelSetId == AlreVelSlotGame.TRICKSTER_FS)
				{
					return iMysterySymbol[1];
				}
				else
				{
					return iMysterySymbol[2];
				}
			}
			
			return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
		}

		/// <summary>
		/// Unlike the other two cheat setters, this flag stays set until it is changed again.
		/// </summary>
		public void SetTricksterSymbolUpgradeEnabled (bool bDoSymbolUpgrade)
		{
			bCheatDoTricksterSymbolUpgrade = bDoSymbolUpgrade;
		}
	}
}
