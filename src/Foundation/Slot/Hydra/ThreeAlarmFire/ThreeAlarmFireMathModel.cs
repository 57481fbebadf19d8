namespace RENNOTIA.Foundation.Slot.Hydra.ThreeAlarmFire {
	/// <summary>
	/// Math model adding the bar mixed pay, special jackpot line pay and per-reel weight tables.
	/// </summary>
	public class ThreeAlarmFireMathModel : HydraPhantomMathModel {
		private const string STR_CONST_MAIN = "Main";
		private const string STR_CONST_BAR_MIXED_PAY = "AnyBarMixedPay";
		private const string STR_CONST_SPECIAL_JP_LINE_PAY = "SpecialJackpotLinePay";
		
		/// <summary>
		/// One weight table key per reel, indexed by reel id 0..2.
		/// </summary>
		private string[] str_WeightedReels = new string[]{"WeightedReel1", "WeightedReel2", "WeightedReel3"};
		
		public ThreeAlarmFireMathModel() : base() {
			int i = 0;

			ReelProbKeys.Add(STR_CONST_MAIN);
			ValueKeys.Add(STR_CONST_BAR_MIXED_PAY); 
			ValueKeys.Add(STR_CONST_SPECIAL_JP_LINE_PAY); 
			
			for(i=0; i<3; i++){
				WeightKeys.Add(str_WeightedReels[i]);
			}
		}
		
		// Overrides SuperMethod
		public override int GetNextReelStop(int iReelSetId, int iReel) {
			// Stop comes from the reel's weight table, not uniform strip position, then is shifted
			// back by 2 and wrapped.
			int iNumSymbols = ReelProbs[iReelSetId][iReel].Length;
				
			//Get Weighted Random
			string strReelType = str_WeightedReels[iReel];
			int iResult = GetWeightTable(strReelType).GetWeightedRandomID();

			//Since iResults always stop at symbolH we need to rearrange how we decide where symbol H will be stopping
			// Symbol E holds the position of symbol H since [iResults]
			int pos = 2;
			return ((iResult + iNumSymbols - pos) % iNumSymbols);
		}
		
		public int[] GetBarMixedPay(){
			return GetArrayList(STR_CONST_BAR_MIXED_PAY).ToArray();
		}
		
		public int[] GetSpecialJackpotLinePay(){
			return GetArrayList(STR_CONST_SPECIAL_JP_LINE_PAY).ToArray();
		}
	}
}
