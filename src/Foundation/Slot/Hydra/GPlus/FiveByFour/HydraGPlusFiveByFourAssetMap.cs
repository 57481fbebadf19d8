namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByFour
{
	/// <summary>
	/// The art of the five-by-four GPlus games ("HydraGPlusFiveByFourSlim.unity3d"): the free spin
	/// words and numbers, five-of-a-kind banners and the big win panels.
	/// </summary>
	public class HydraGPlusFiveByFourAssetMap : AssetMap
	{
		public PhantomTileMap pTileMap_BigWin;
		public PhantomTileMap pTileMap_SuperBigWin;
		public PhantomTileMap pTileMap_CreditsWon;
		/// <summary>
		/// One frame per digit shown on the five-of-a-kind and free spin counters.
		/// </summary>
		public PhantomTileMap pTileMap_FiveOfAKindNumbers;
		public PhantomTileMap pTileMap_FreeSpinNumbers;

		public AnimatingTileMap pAnimTileMap_MegaBigWin;
		public AnimatingTileMap pAnimTileMap_AwardedText;
		public AnimatingTileMap pAnimTileMap_ClickToStart;
		public AnimatingTileMap pAnimTileMap_FiveOfAKindPlural;
		public AnimatingTileMap pAnimTileMap_FiveOfAKindSingle;
		public AnimatingTileMap pAnimTileMap_FreeSpinsText;
		public AnimatingTileMap pAnimTileMap_Retrigger;

		public HydraGPlusFiveByFourAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			pTileMap_BigWin = GetPhantomTileMap("BigWin_");
			pTileMap_SuperBigWin = GetPhantomTileMap("SuperBigWin_");
			pTileMap_CreditsWon = GetPhantomTileMap("CreditsWon_");
			pTileMap_FiveOfAKindNumbers = GetPhantomTileMap("FOAK_");
			pTileMap_FreeSpinNumbers = GetPhantomTileMap("FreeSpinNumbers_");

			pAnimTileMap_MegaBigWin = CreateAnimation("MegaBigWin_", true);
			pAnimTileMap_AwardedText = CreateAnimation("Awarded_", false);
			pAnimTileMap_ClickToStart = CreateAnimation("ClickToStart_", true);
			pAnimTileMap_FiveOfAKindPlural = CreateAnimation("FiveOfAKindPlural_", false);
			pAnimTileMap_FiveOfAKindSingle = CreateAnimation("FiveOfAKindSingle_", false);
			pAnimTileMap_FreeSpinsText = CreateAnimation("FreeSpins_", false);
			pAnimTileMap_Retrigger = CreateAnimation("Retrigger_", false);
		}

		/// <summary>
		/// Plays every frame of the tile map found by the prefix, at 16 frames a second.
		/// </summary>
		private AnimatingTileMap CreateAnimation(string sFramePrefix, bool bLoops)
		{
			PhantomTileMap tileMap = GetPhantomTileMap(sFramePrefix);
			int iLastFrame = (tileMap != null) ? tileMap.GetNumFrames() - 1 : 0;
			return new AnimatingTileMap(tileMap, 0, iLastFrame, 16f, bLoops);
		}
	}
}
