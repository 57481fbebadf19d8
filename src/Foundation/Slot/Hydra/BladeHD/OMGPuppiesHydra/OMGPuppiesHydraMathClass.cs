/*
 * Supplies the random choices for the dog features: which dog symbol carries a multiplier, the
 * multiplier value, reel stops on the dog reels, and which puppies each wild free-spin trigger
 * adds. SetMysteryReplacementSymbols must run before GetDogForMultiplier or
 * GetMysteryReplacementSymbol, because it fills iDogMultiplierSymbol. The iDog and iIndex fields,
 * stepped by SetDogForMult and SetMultForDog, force the symbol and the multiplier in place of the
 * weight tables. GetMultiplierForDog clears both, so a forced choice holds only until the next
 * multiplier draw.
 */
using Evterex.Hydra.PhantomEngine;
using RENNOTIA.Phantom.Util;
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGPuppiesHydra
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class OMGPuppiesHydraMathClass : HydraPhantomMathModel
    {
        /// <summary>
        /// Index into iDogCheats, where 0 means draw the multiplier from the weight table. It is
        /// declared new, so it hides the inherited member of the same name.
        /// </summary>
        new int iIndex = 0;
        //test values while the txt is nonfunctional also used for mult item
        new int iDog = 0;
        private string[] sDogCheats = new string[]{"None","Wild","Spike","Lady","Coco"};
        /// <summary>
        /// GetMultiplierForDog never returns entry 0, because iIndex 0 selects the weight table
        /// instead.
        /// </summary>
        private int[] iDogCheats = new int[]{1,2,3,5,10,100};

        /// <summary>
        /// Slots 2 and 3 hold the chosen dog for the main and free-spin dog reels, and -1 means
        /// none. The array is null until SetMysteryReplacementSymbols first runs.
        /// </summary>
        protected int[] iDogMultiplierSymbol = null;
        protected int iTallSymbolTracker = -1;
        protected const int DOG_HEIGHT = 4;
        const int MAX_WILD_COUNT = 3;
        const int PUPPIES_TO_ADD = 2;
        /// <summary>
        /// One row per wild count up to MAX_WILD_COUNT, each holding PUPPIES_TO_ADD picks; -1 marks
        /// an unused slot.
        /// </summary>
        int[][] iPuppiesForEachWildFSTrigger ={new int[PUPPIES_TO_ADD],new int[PUPPIES_TO_ADD],new int[PUPPIES_TO_ADD] };
        /// <summary>
        /// SetPuppiesForWildFSTriggerCount shuffles this pool in place, so its order carries over
        /// between calls while its values stay the same.
        /// </summary>
        int[] iPuppyPicks = new int[] { 1, 2, 3 }; //Spike,Lady,Coco

        public OMGPuppiesHydraMathClass()
        {
            WeightKeys.Add("MultiplierSymbol");
            WeightKeys.Add("MultiplierValue");
            WeightKeys.Add("FSMultiplierSymbol");
            WeightKeys.Add("FSMultiplierValue");
            
            ValueKeys.Add("MixedPay");
            ValueKeys.Add("Multiplier");
            ValueKeys.Add("CreditAward");
            //Individual Values    
            FreeSpinKeys.Add("InitialSpins");
            FreeSpinKeys.Add("InitialSpins");
            ReelProbKeys.Add("Main Reels");
            ReelProbKeys.Add("FS Reels");
            //Dog Reels
            ReelProbKeys.Add("Main Dog Reels");
            ReelProbKeys.Add("FS Dog Reels");

            ResetPuppiesForWildFSTrigger();

        }
        public void ResetPuppiesForWildFSTrigger()
        {
            for (int i = 0; i < MAX_WILD_COUNT; i++)
            {
                for (int j = 0; j < PUPPIES_TO_ADD; j++)
                {
                    iPuppiesForEachWildFSTrigger[i][j] = -1;
                }
            }        
        }
        /// <summary>
        /// For each of the first iCount rows, draws PUPPIES_TO_ADD distinct values from iPuppyPicks
        /// with a partial shuffle. An iCount outside 0 to MAX_WILD_COUNT leaves every slot at -1.
        /// </summary>
        public void SetPuppiesForWildFSTriggerCount(int iCount)
        {
            int iLength = iPuppyPicks.Length;
            ResetPuppiesForWildFSTrigger(); 
            if (iCount >= 0 && iCount <= MAX_WILD_COUNT) {
                int iAdjustedLength = iLength;
                int iRand;
                for (int i = 0; i < iCount; ++i) {
                    for (int j = 0; j < PUPPIES_TO_ADD; j++)
                    {                 
                        // The range shrinks cumulatively, to 3 for j = 0 and then 2 for j = 1, so
                        // the value swapped to the end on the first draw can't be drawn again in
                        // the same row.
                        iAdjustedLength = iAdjustedLength - j;
                        iRand = SDRandomSingleton.Instance.IntRange(0, (iAdjustedLength));
                        iPuppiesForEachWildFSTrigger[i][j] = iPuppyPicks[iRand];
                        iPuppyPicks[iRand] = iPuppyPicks[iAdjustedLength - 1];
                        iPuppyPicks[iAdjustedLength - 1] = iPuppiesForEachWildFSTrigger[i][j];
                     }
                    // Restores the full range, so a row can reuse values drawn for other rows.
                    iAdjustedLength = iLength;
                }
            }
        }
        /// <summary>
        /// Returns the field itself, so any change the caller makes alters this object's state.
        /// </summary>
        public int[][] GetPuppiesForWildFSTrigger()
        {
            return iPuppiesForEachWildFSTrigger;
        }

        /// <summary>
        /// Reads the slot filled by SetMysteryReplacementSymbols: 3 in free spins, 2 otherwise.
        /// </summary>
        public int GetDogForMultiplier(bool bDoingFreeSpins)
        {
            int iIndex = (bDoingFreeSpins == true ? 3 : 2);
            return iDogMultiplierSymbol[iIndex];
        }
        public int GetMultiplierForDog(bool bDoingFreeSpins)
        {
            string sKey = (bDoingFreeSpins == true ? "FSMultiplierValue" : "MultiplierValue");
            // Uses the forced value when iIndex is set; clearing iIndex and iDog right after ends
            // both forced choices here.
            int iMult = (iIndex == 0 ? WeightTables[sKey].GetWeightedRandomID() : iDogCheats[iIndex]);
            iIndex = 0;
            iDog = 0;
            // In free spins a result of 100 is redrawn once from the same table, and the redraw is
            // returned whatever it is.
            if(iMult == 100 && bDoingFreeSpins == true){
                 iMult = WeightTables[sKey].GetWeightedRandomID();
            }
            return iMult;
        }
        //new version... 
        public int GetFSMultiplierByDogLanded(int numDogLanded)
        {
            // numDogLanded indexes the table directly here, while GetMixedPay subtracts 1 and
            // range-checks first.
            return ValueTables["Multiplier"][numDogLanded] ;
        }
        public int GetFSScatterPayByDogLanded(int numDogLanded)
        {
            return ValueTables["CreditAward"][numDogLanded];
        }
        public int GetMixedPay(int numDogLanded)
        {
            if (numDogLanded < 1 || numDogLanded > 5) {
                return 0;
            }
            return ValueTables["MixedPay"][numDogLanded - 1];
        }
        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            int iOffset = -1;
            int iLength = ReelProbs[iReelSetId][iReel].Length;
			int iDivider = 1;
            if (iReelSetId == 2 || iReelSetId == 3 ) { iDivider = 4; }
            // Draws a block number r and returns stop r * divider - 1, wrapped into the strip. On
            // a dog reel set with a 20-entry strip, r = 0 gives 19 and r = 1 gives 3; on other
            // sets r = 0 also gives 19.
            return (SDRandomSingleton.Instance.IntRange(0, (int)(iLength/ iDivider)) * iDivider + iOffset + iLength) % iLength;
        }

        // new versions of the math... 
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            // The slots are reset to -1 on every call, and only 2 and 3 get a dog, so reel sets 0
            // and 1 never get a replacement.
            iDogMultiplierSymbol = new int[] { -1, -1, -1, -1 };
            //multipliers
            iDogMultiplierSymbol[2] = (iDog == 0 ? WeightTables["MultiplierSymbol"].GetWeightedRandomID() : iDog - 1);
            iDogMultiplierSymbol[3] = (iDog == 0 ? WeightTables["FSMultiplierSymbol"].GetWeightedRandomID() : iDog - 1);
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            int iDogMultiply = iDogMultiplierSymbol[iReelSetId];
            // Replaces one clump on reel 4 only, matching clump 4(d + 1) - 1 for dog d. For
            // example, d = 0 matches clump 3 and returns 25, and d = 2 matches clump 11 and
            // returns 27; every other clump passes through unchanged.
            if (iReel == 4 && iDogMultiply != -1 && iClumpIndex - 4 * (iDogMultiply + 1) + 1 == 0)
            {
				 return 25 + iDogMultiply;
            }
            return iClumpIndex;
        }
        /// <summary>
        /// Finds the stop one before the first strip entry equal to the dog's symbol value, the
        /// same one-back offset GetNextReelStop uses. Dog 0, or no match, keeps the default of 7,
        /// or 15 on reel 4. Ids above 5 search for value 0, as id 4 does.
        /// </summary>
        public int GetDogReelStop(int iReelSetID, int iReelID, int iDogID){
			int[][] arrReelStripForReelSet = GetReelProbsForSet(iReelSetID);
			int iIndex = 0;
            int iReturnSetTo = 7;
			int iDogType = 0;  
			switch (iDogID)
			{
                case 0:
                    iReturnSetTo = 7;
                    break;
				case 1: 
                    iDogType = 4;
					break;
				case 2:
                    iDogType = 8;
                	break;
				case 3:
                    iDogType = 12;
					break;
				case 4:
                    iDogType = 0;
					break;
				case 5:
                    iDogType = 21;
					break;
			}
			if(iReelID == 4){
                iReturnSetTo= 15;
			}
            if(iDogID != 0)
            {
                iIndex = 0;
                for (; iIndex < arrReelStripForReelSet[iReelID].Length; ++iIndex) {
                     // A match at index 0 wraps to the last index, for example 39 on a 40-entry
                     // strip.
                     if (arrReelStripForReelSet[iReelID][iIndex] == iDogType) { iReturnSetTo = (iIndex - 1 + arrReelStripForReelSet[iReelID].Length) % arrReelStripForReelSet[iReelID].Length; break; }
                }
            }
            return iReturnSetTo;
        }

		public int GetCocoScatterPayout(int iTriggeredNumberOfCoco){
			return GetArrayListValueAt("CreditAward",iTriggeredNumberOfCoco);
		}
		
        /// <summary>
        /// Steps iDog through 0 to 4, wrapping back to 0, and logs the matching sDogCheats entry.
        /// </summary>
        public void SetDogForMult(ButtonEvent e){
            ++iDog;
            if(iDog >= sDogCheats.Length ){ iDog = 0;}
            PhantomLog.Debug(sDogCheats[iDog]);
        }
        /// <summary>
        /// Steps iIndex through 0 to 5, wrapping back to 0, and logs the value with an X.
        /// </summary>
        public void SetMultForDog(ButtonEvent e){
            ++iIndex;
            if(iIndex >= iDogCheats.Length ) {iIndex = 0;}
            PhantomLog.Debug(iDogCheats[iIndex]+"X");
        }

    }
}
