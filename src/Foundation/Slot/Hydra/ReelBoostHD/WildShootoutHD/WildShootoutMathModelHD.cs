/*
 * Game-specific math setup: reel-probability slot 0 is filled from the "Main" table and slot 1
 * from "Free", and the "Free_Spins_Awarded" value table is copied into the free-spin award map
 * before the base class runs its own InitMathVars.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.WildShootoutHD
{
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class WildShootoutMathModelHD : HydraReelBoostMathClassHD
	{
		public WildShootoutMathModelHD()
		{
		}

		protected override void CreateReelProbs()
		{
			this.ReelProbs[0] = this.Loader.GetReelProbs("Main");
		}

		protected override void CreateFreeSpinReelProbs()
		{
			this.ReelProbs[1] = this.Loader.GetReelProbs("Free");
		}

		public override void InitMathVars()
		{
			List<int> valueTable = this.Loader.GetValueTable("Free_Spins_Awarded");
			this.FreeSpinAwardMap = new int[valueTable.Count];
			for (int i = 0; i < valueTable.Count; i++)
			{
				this.FreeSpinAwardMap[i] = valueTable[i];
			}
			// Retriggers get the same array object as the first award, so a change made through
			// either map shows in both.
			this.FreeSpinRetriggerAwardMap = this.FreeSpinAwardMap;
			base.InitMathVars();
		}
	}
}
