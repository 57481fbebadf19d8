namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Math model of the Reel Boost HD games: two reel sets, 0 for base spins and 1 for free
	/// spins, which the game model fills in CreateReelProbs and CreateFreeSpinReelProbs.
	/// </summary>
	public abstract class HydraReelBoostMathClassHD : LegacyMathModel
	{
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;

		protected HydraReelBoostMathClassHD()
		{
			ReelProbs = new int[2][][];
			SavedReelProbs = new int[2][][];
		}
	}
}
