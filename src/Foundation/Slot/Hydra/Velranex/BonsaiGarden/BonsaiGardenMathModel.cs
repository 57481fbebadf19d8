/*
 * Extends the Hydra math model with one wild reel per spin. Before mystery replacement symbols are
 * set, a reel is drawn from the Wild_Reel weight table or taken from a one-shot cheat value. That
 * reel's mystery symbols become symbol 0, and every other reel keeps its clump index. It also
 * registers the main and free reel tables and reads a free-spin multiplier.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BonsaiGarden
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class BonsaiGardenMathModel : HydraPhantomMathModel
    {
		public const string MAIN_REELS			= "Main";
		public const string FREE_REELS 			= "Free";

        private const string WILD_REEL_TABLE = "Wild_Reel";

        private const string FSMULTIPLIER_VALUE = "FSMultiplier";

        /// <summary>
        /// iWildReel holds this spin's chosen reel; iCheatWildReel is -1 whenever no cheat is
        /// pending.
        /// </summary>
        private int iWildReel;
        private int iCheatWildReel;

		public BonsaiGardenMathModel()
		{
			ReelProbKeys.Add(MAIN_REELS);
			ReelProbKeys.Add(FREE_REELS);
			
			FreeSpinKeys.Add("FSCount");
			FreeSpinKeys.Add("FSCount");
            
            WeightKeys.Add(WILD_REEL_TABLE);

            ValueKeys.Add(FSMULTIPLIER_VALUE);

            iCheatWildReel = -1;
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            // A pending cheat value of 0 or more replaces the weighted draw. iWildReel is set
            // before the base call runs.
            iWildReel = iCheatWildReel > -1 ? iCheatWildReel : GetWeightTable(WILD_REEL_TABLE).GetWeightedRandomID();

            // Resetting to -1 makes a cheat last for exactly one spin.
            iCheatWildReel = -1;
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        public int GetWildReel()
        {
            return iWildReel;
        }

        public void SetCheatWildReel(int iWildReel)
        {
            this.iCheatWildReel = iWildReel;
        }

        public int GetFSMultiplier()
        {
            // Returns only the first entry of the FSMultiplier value list.
            return GetArrayListValueAt(FSMULTIPLIER_VALUE, 0);
        }

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            // For example, with iWildReel 2, reel 2 gets symbol 0 while reel 4 with clump index 5
            // gets 5.
            int iMysterySymbol = iReel == iWildReel ? 0 : iClumpIndex;

            return iMysterySymbol;
        }
	}
}
