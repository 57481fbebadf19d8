/*
 * Supplies this game's free-spin rules to the shared Hydra math model. The constructor registers
 * the main and free reel probability keys, one method turns a bonus symbol count into an initial
 * award, and retriggers always give five spins whatever the count.
 */
using UnityEngine;
using UnityEngine.UI;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.NileLotus
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class NileLotusMathModel : HydraPhantomMathModel
	{
     // Reels
		private const string STR_CONST_REEL_PROB_MAIN	= 	"Main";
		private const string STR_CONST_REEL_PROB_FREE	= 	"Free";
	
		public NileLotusMathModel()
		{
			ReelProbKeys.Add(STR_CONST_REEL_PROB_MAIN);
			ReelProbKeys.Add(STR_CONST_REEL_PROB_FREE);
		}
		
		public override int GetNumberOfInitialFreeSpins( int nBonusSymbols )
		{
			// Example: 3 bonus symbols give 5 spins and 6 give 20, while 0, a negative count or
			// more than 7 give none.
			switch( nBonusSymbols )
			{
			case 1:
			case 2:
			case 3:
			case 4:
				return 5;
			case 5:
			case 6:
			case 7:
				return 20;
			default:
				return 0;
			}
		}
		
		public override int GetNumberOfRetriggerFreeSpins( int nBonusSymbols )
		{
			return 5;
		}
	}
}
