/*
 * Reads this game's math tables and draws random pick'em and jackpot-trigger results from them.
 * The constructor registers the table keys, and InitMathVars must run before GetPickemPickList,
 * because that method reads the loaded pick mapping. Pick'em draws come from a cloned weight
 * table, so the shared table keeps all its weights.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DiamondEternityMathModel : HydraPhantomMathModel
	{
		/// <summary>
		/// Maps each pick'em weight ID to a prize group from 0 to 3, which is also the position in
		/// Jackpot_Values.
		/// </summary>
		private int[] ints_PickMapping;
		
		public long _lFinalPrizeValue
		{
			get;
			private set;
		}
		
		public DiamondEternityMathModel() : base() {
			this.ReelProbKeys.Add("Main");
			this.ReelProbKeys.Add("Free");
			
			this.WeightKeys.Add("Pickem_Picks");
			this.WeightKeys.Add("JackpotTrigger");
			
			this.ValueKeys.Add("Diamond_Multiplier");
			this.ValueKeys.Add("Jackpot_Values");
			this.ValueKeys.Add("PickMapping");
			
			this.FreeSpinKeys.Add("FS_Count");
			this.FreeSpinKeys.Add("FS_Count");
		}
		
		public override void InitMathVars()
		{
			base.InitMathVars();
			
			// Loaded after the base class has read the tables named in the constructor.
			ints_PickMapping = GetArrayList("PickMapping").ToArray();
		}
		
		public PhantomPickemPrizeList GetPickemPickList()
		{
			int[] Is = new int[] {3,3,3,3};
			int i;
			PhantomPickemPrizeList list = new PhantomPickemPrizeList();
			PhantomWeightTable pTable = GetWeightTable("Pickem_Picks").Clone();
			
			// Picks continue until any of the four group counters reaches 0, meaning one group has
			// been picked three times. The last prize in the list is always from that group.
			while(0 < Is[0]*Is[1]*Is[2]*Is[3])
			{
				i = pTable.GetWeightedRandomID();
				
				int o = ints_PickMapping[i];
				
				// The drawn ID is removed from the clone, so no ID is drawn twice in one list.
				pTable.RemoveWeight(i);
				
				Is[o]--;
				
				
				// This is overwritten on every pick, so at the end it holds the jackpot value of
				// the group that completed.
				list.Add(new PhantomPickemPrize(_lFinalPrizeValue = GetArrayListValueAt("Jackpot_Values", o), o));
			}
			
			return list;
		}
		
		public int GetDiamondMultiplier()
		{
			return GetArrayListValueAt("Diamond_Multiplier", 0);
		}
		
		public bool ShouldTriggerPickem(int iBonusSymbolsLanded)
		{
			bool retVal = false;
			
			// One trigger draw is made for each bonus symbol, and the result is true if any draw
			// returns ID 1. A count of zero or less gives false.
			while(0 < iBonusSymbolsLanded)
			{
				retVal |= this.GetWeightTable("JackpotTrigger").GetWeightedRandomID() == 1;
				
				iBonusSymbolsLanded--;
			}
			
			return retVal;
		}
		
		public int[] GetJackpotValues()
		{
			return GetArrayList("Jackpot_Values").ToArray();
		}
	}
}
