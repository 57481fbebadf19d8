/*
 * Wraps the main reel set to look up the visible symbol at a given reel and sub-reel, and to test
 * whether that symbol is one of the fifteen game-in-game symbols. The test goes through the same
 * lookup, so both methods read the same reel, sub-reel and symbol position.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots 
{	
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LightningJackpotsTools
	{
        /// <summary>
        /// Set once in the constructor and read by every lookup.
        /// </summary>
        private HydraReelSet _reelSet_Main;

	    public LightningJackpotsTools(HydraReelSet reelSet_Main)
	 	{
            _reelSet_Main = reelSet_Main;
		}
        /*
        ** IsTargetSymbolAGameInGameSymbol - Function that identifies jackpots.
        **  
        */
		public bool IsTargetSymbolAGameInGameSymbol(int iReel, int iSubReel)
		{
            bool bIsAGIGSymbol = false;
            // The symbol's index is compared below against the enum values, cast to int.
            int iSymbolAtLocation = GetBaseReelSetSymbolAt(iReel, iSubReel).GetIndex();

			// The fifteen cases cover minor, major and grand at 11X through 15X; any other index
			// falls through and returns false.
			switch (iSymbolAtLocation)
			{
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_MINOR_11X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_MINOR_12X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_MINOR_13X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_MINOR_14X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_MINOR_15X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_MAJOR_11X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_MAJOR_12X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_MAJOR_13X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_MAJOR_14X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_MAJOR_15X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_GRAND_11X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_GRAND_12X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_GRAND_13X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_GRAND_14X:
                    case (int)HydraSlotTypes.BASEGAMEREELSYMBOLS.GIG_GRAND_15X:
                        bIsAGIGSymbol = true;
                        break;
            }
            return bIsAGIGSymbol;
        }
		
        public HydraSymbol GetBaseReelSetSymbolAt(int iReel, int iSubReel)
        {
            // Casts the reel with "as" to a stacked reel, then always reads position 1 of the
            // chosen sub-reel's symbols.
            return (_reelSet_Main.GetReel(iReel) as HydraStackedSlotReel).GetSubReel(iSubReel).GetReelSymbol(1);
        }
    }
}
