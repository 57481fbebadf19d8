namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
	/// <summary>
	/// The sounds shared by the GPlus Deluxe games ("HydraGPlusDeluxeSounds.unity3d"): bangups,
	/// stingers, big win sounds and the spoken exclamations.
	/// </summary>
	public class HydraGPlusDeluxeSoundAssetMap : AssetMap
	{
		/// <summary>
		/// Index is the celebration's bangup tier - 1 (tiers 1 to 16). No stinger is played for a
		/// single bangup, so stinger 0 stays null.
		/// </summary>
		public PhantomSample[] pSamples_Bangup = new PhantomSample[16];
		public PhantomSample[] pSamples_Stinger = new PhantomSample[16];
		/// <summary>
		/// Amazing, Awesome, Excellent, Fantastic, Impossible, Inconceivable, Incredible,
		/// Magnificent, Outstanding, Terrific, Unbelievable.
		/// </summary>
		public PhantomSample[] pSamples_Exclamations = new PhantomSample[11];

		public PhantomSample pSample_BigWin;
		public PhantomSample pSample_SuperWin;
		public PhantomSample pSample_MegaWin;
		public PhantomSample pSample_BigWinStinger;
		public PhantomSample pSample_SuperWinStinger;
		public PhantomSample pSample_MegaWinStinger;
		public PhantomSample pSample_Fireworks;
		public PhantomSample pSample_StartButton;

		private static readonly string[] EXCLAMATIONS = { "Amazing", "Awesome", "Excellent", "Fantastic", "Impossible", "Inconceivable", "Incredible", "Magnificent", "Outstanding", "Terrific", "Unbelievable" };

		public HydraGPlusDeluxeSoundAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			for (int i = 0; i < pSamples_Bangup.Length; i++)
			{
				pSamples_Bangup[i] = GetPhantomSample("Bangup" + (i + 1), true);
				if (i > 0)
				{
					pSamples_Stinger[i] = GetPhantomSample("Stinger" + (i + 1), true);
				}
			}
			for (int i = 0; i < pSamples_Exclamations.Length; i++)
			{
				pSamples_Exclamations[i] = GetPhantomSample("en_US_" + EXCLAMATIONS[i], true);
			}

			pSample_BigWin = GetPhantomSample("BigWin", true);
			pSample_SuperWin = GetPhantomSample("SuperWin", true);
			pSample_MegaWin = GetPhantomSample("MegaWin", true);
			pSample_BigWinStinger = GetPhantomSample("BigWinStinger", true);
			pSample_SuperWinStinger = GetPhantomSample("SuperWinStinger", true);
			pSample_MegaWinStinger = GetPhantomSample("MegaWinStinger", true);
			pSample_Fireworks = GetPhantomSample("FireworksSequence", true);
			pSample_StartButton = GetPhantomSample("StartButton", true);
		}
	}
}
