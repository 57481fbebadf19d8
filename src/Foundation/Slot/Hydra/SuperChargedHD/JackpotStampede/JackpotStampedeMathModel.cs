/*
 * Extends the Hydra math model with per-reel-set spin multipliers, fixed cashout multipliers and a
 * one-shot multiplier cheat. The constructor registers the table names the loader must supply.
 * InitWeightTables and InitValueTables then read those tables, and afterwards GetSpinMultiplier
 * and GetCashoutMultiplier serve values for reel sets 1 to 3.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.SuperChargedHD.JackpotStampede
{
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	public class JackpotStampedeMathModel : HydraPhantomMathModel 
	{
		string[] sProbNames = { "Main", "TopLeft", "TopMid", "TopRight", "Free", "TopLeft", "TopMid", "TopRight" };
		/// <summary>
		/// Indexed by reel set 1 to 3; index 0 is never assigned.
		/// </summary>
		PhantomWeightTable[] pwtSpinMultiplier; 
		PhantomWeightTable[] pwtFSSpinMultiplier; 

		int[] iCashoutValueMultiplier; 

		const string STR_CONST_SPIN_MULTIPLIER_PREFIX = "AddMultiplierBoost_";
		const string STR_CONST_FS_SPIN_MULTIPLIER_PREFIX = "FS_AddMultiplierBoost_";

		const string STR_CONST_CASH_OUT1 = "Cashout_1"; 
		const string STR_CONST_CASH_OUT2 = "Cashout_2"; 
		const string STR_CONST_CASH_OUT3 = "Cashout_3"; 
		const string STR_CONST_FS_AWARDED = "FS_Count"; 
		const string STR_CONST_RETRIGGER_AWARDED = "FS_Count"; 

		/// <summary>
		/// Reel sets are numbered from 1, so the loops run from 1 to this count inclusive and build
		/// key names AddMultiplierBoost_1 to AddMultiplierBoost_3 and their FS_ forms.
		/// </summary>
		const int INT_SUPER_CHARGED_REEL_COUNT = 3; 

		int[] iCheatMultiplier; 
		bool _CheatNextSpin; 
		public bool IsCheatingEnabled { get; set; }
		/// <summary>
		/// Reads true only while cheating is enabled and a cheat is armed. Setting it changes only
		/// the armed flag, so a cheat armed while cheating is disabled waits until
		/// IsCheatingEnabled becomes true.
		/// </summary>
		bool bNextSpinCheating { get { return IsCheatingEnabled && _CheatNextSpin;}  set { _CheatNextSpin = value; } }
		public JackpotStampedeMathModel() : base()
		{			
			foreach( string strName in sProbNames )
				ReelProbKeys.Add( strName );
			
			for(int i = 1; i <= INT_SUPER_CHARGED_REEL_COUNT; i++)
			{
				WeightKeys.Add(STR_CONST_SPIN_MULTIPLIER_PREFIX + i);
				WeightKeys.Add(STR_CONST_FS_SPIN_MULTIPLIER_PREFIX + i);
			}

			FreeSpinKeys.Add(STR_CONST_FS_AWARDED); 
			FreeSpinKeys.Add(STR_CONST_RETRIGGER_AWARDED); 

			ValueKeys.Add(STR_CONST_CASH_OUT1); 
			ValueKeys.Add(STR_CONST_CASH_OUT2); 
			ValueKeys.Add(STR_CONST_CASH_OUT3); 

			iCheatMultiplier = new int[4];
		}

		public override void InitWeightTables()
		{		
			base.InitWeightTables();

			pwtSpinMultiplier = new PhantomWeightTable[4];
			pwtFSSpinMultiplier = new PhantomWeightTable[4];
			for(int i = 1; i <= INT_SUPER_CHARGED_REEL_COUNT; i++)
			{
				pwtSpinMultiplier [i] = Loader.GetWeightTable (STR_CONST_SPIN_MULTIPLIER_PREFIX + i);
				pwtFSSpinMultiplier [i] = Loader.GetWeightTable (STR_CONST_FS_SPIN_MULTIPLIER_PREFIX + i);
			}
		}

		public override void InitValueTables()
		{
			base.InitValueTables ();


			iCashoutValueMultiplier = new int[3];
			// Each cashout multiplier is the first entry of its value table.
			iCashoutValueMultiplier[0] = Loader.GetValueTable(STR_CONST_CASH_OUT1)[0];
			iCashoutValueMultiplier[1] = Loader.GetValueTable(STR_CONST_CASH_OUT2)[0];
			iCashoutValueMultiplier[2] = Loader.GetValueTable(STR_CONST_CASH_OUT3)[0];

		}

		/// <summary>
		/// Maps reel set 1, 2 or 3 to cashout entries 0, 1 or 2; any other value returns 0.
		/// </summary>
		public int GetCashoutMultiplier(int iReelSet)
		{
			int iCashoutMultiplier = 0; 

			switch(iReelSet)
			{
				case 1: //First reel set
					iCashoutMultiplier = iCashoutValueMultiplier[0];
					break; 
				case 2: //Second
					iCashoutMultiplier = iCashoutValueMultiplier[1];
					break;
				case 3:	//Third
					iCashoutMultiplier = iCashoutValueMultiplier[2];
					break;
			}
			return iCashoutMultiplier; 
		}

		public void CheatSpinMultiplier( int iMult, int iReelSet)
		{
			iCheatMultiplier[iReelSet] = iMult; 			
			bNextSpinCheating = true; 
		}

		
		/// <summary>
		/// When a cheat is armed, returns the stored cheat value for the requested reel set once
		/// and then disarms it, so only the next call, whichever reel set it asks for, sees it.
		/// Otherwise it draws a weighted random ID from that reel set's free-spin or base table.
		/// Example: after CheatSpinMultiplier(5, 2) with cheating enabled, GetSpinMultiplier(false,
		/// 2) returns 5, and the following call draws from pwtSpinMultiplier.
		/// </summary>
		public int GetSpinMultiplier(bool bDoingFreeSpins, int iReelSet)
		{
			int iMult = 1; 
			if(bNextSpinCheating)
			{
				iMult = iCheatMultiplier [iReelSet];
				bNextSpinCheating = false; 
			}
			else if(bDoingFreeSpins)
			{
				iMult = pwtFSSpinMultiplier [iReelSet].GetWeightedRandomID();				
			}
			else
			{
				iMult = pwtSpinMultiplier [iReelSet].GetWeightedRandomID ();				
			}
			return iMult; 
		}
	}
}
