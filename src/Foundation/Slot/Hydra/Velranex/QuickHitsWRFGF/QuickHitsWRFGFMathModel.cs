namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWRFGF
{
	using UnityEngine;
        using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitsWRFGFMathModel : HydraPhantomMathModel {
		private const string REEL_WEIGHT_INFIX = "_Reel_Weights_R";

		private const string SCATTER_PAYS = "QuickHitPays";
		private const string MIXED_SEVEN_PAYS = "MixedSevenPays";
		private const string MIXED_BAR_PAYS = "MixedBarPays";
		private const string FREE_GAME_COUNT = "FreeGameCount";
		private const string PICKEM_PRIZE_COUNTS = "PickemPrizes";
		
		private const int REEL_COUNT = 5;
		private const int MAX_PICKS = 3;
		
		//=== pick-em bonus prize selection
		PhantomPrizeList<PhantomPrize> pplMasterList;
		PhantomPrizeList<PhantomPrize> pplCheatList;
		bool bIsCheatingPrizeList = false;
		int[] iPickedPrizes;
		public int iPicked = 0;
		//===
		
		// these reel names still have to correspond to the phantomResourceIds for reel strips in order for the reel stop generator workflow to generate those reelsets.
		string[] sReelSets = new string[4]{"Main","Free","Fever","Locking"};

		public QuickHitsWRFGFMathModel() {
			for (int reelSetId = 0; reelSetId < sReelSets.Length; reelSetId++) {
				string sReelSet;
				// Keys are registered in the same order as sReelSets, so ReelProbs[i] and the
				// weight names agree for each i.
				ReelProbKeys.Add(sReelSet = sReelSets[reelSetId]);
				
				for (int reel = 0; reel < REEL_COUNT; reel++) {
					// Gives keys such as "Main_Reel_Weights_R0" up to "Locking_Reel_Weights_R4",
					// 20 in all.
					WeightKeys.Add(sReelSet + REEL_WEIGHT_INFIX + reel);
				}
			}

			ValueKeys.Add (SCATTER_PAYS);
			ValueKeys.Add (MIXED_SEVEN_PAYS);
			ValueKeys.Add (MIXED_BAR_PAYS);
			// pickem prizes
			ValueKeys.Add (PICKEM_PRIZE_COUNTS);

			FreeSpinKeys.Add (FREE_GAME_COUNT);
			FreeSpinKeys.Add (FREE_GAME_COUNT);
			
			
		}
		public override void InitMathVars() {
			base.InitMathVars ();

			// pickem prizes setup
			pplMasterList = new PhantomPrizeList<PhantomPrize> ();
			// Prize values 0 to 3 each appear as many times as the PickemPrizes entry gives; 4
			// must match iPickedPrizes' size.
			for (int x=0; x< 4; x++) {
				for (int i=0; i < GetArrayListValueAt(PICKEM_PRIZE_COUNTS, x); i++){
					pplMasterList.Add (new PhantomPrize (x));
				}
			}
		}
		public override int GetNextReelStop (int iReelSetId, int iReel) {
			int iNumStops = ReelProbs[iReelSetId][iReel].Length;
			int offset = -2;
			int iWeightedIndex = GetWeightTable(sReelSets[iReelSetId] + REEL_WEIGHT_INFIX + iReel).GetWeightedRandomID();
			// Moves the weighted stop back two and wraps: with 30 stops, index 1 gives 29 and
			// index 0 gives 28.
			iWeightedIndex = (iWeightedIndex + offset + iNumStops) % iNumStops;
			return (iWeightedIndex);
		}


		public int[] GetQuickHitScatterPays() {
			return GetArrayList(SCATTER_PAYS).ToArray();
		}

		public int[] GetMixedSevenPays() {
			return GetArrayList(MIXED_SEVEN_PAYS).ToArray();
		}
		public int[] GetMixedBarPays() {
			return GetArrayList(MIXED_BAR_PAYS).ToArray();
		}


		// pick em bonus 
		// iPicked is number of picks made to prize found
		public PhantomPrizeList<PhantomPrize> GetPickemPrizeList(){
			// keeps track of how many of each result we have so far
			iPickedPrizes = new int[4];
			
			// reset master list to shuffled list
			pplMasterList.Shuffle(); 
			// clone master list
			PhantomPrizeList<PhantomPrize> pplWorkingList = (bIsCheatingPrizeList ? pplCheatList : pplMasterList).Clone(); 
			
			iPicked = 0;
			// A cheat list is used for one draw only and later calls go back to the master list.
			bIsCheatingPrizeList = false;
	    	
			// keep drawing from this list until there's a full set of one prize
		    PhantomPrize prize;
		    // Stops on the first prize seen MAX_PICKS times; iPicked counts every draw up to and
		    // including it. If no prize reaches 3, the list is returned used up and not reset.
		    while((prize = pplWorkingList.GetNext()) != null){
				iPicked++;
				if(++iPickedPrizes[prize.iPrizeValue] == MAX_PICKS){
				    // Rewinds so the caller plays the same order again from the start.
				    pplWorkingList.Reset();
				    break;
				}
		    }
		    
	    	return pplWorkingList;
		}

		public void SetCheatList(PhantomPrizeList<PhantomPrize> pplCheatListIn){
			bIsCheatingPrizeList = true;
			pplCheatList = pplCheatListIn;
		}

		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols) 
		{	
			return 10;
		}
	}
}    
