namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD
{
	/// <summary>
	/// The art and sounds shared by the Blade HD games ("HydraBladeHD.unity3d", or
	/// "HydraBladeHDWide.unity3d" on the wide stage).
	/// </summary>
	public class HydraBladeAssetMapHD : AssetMap
	{
		/// <summary>
		/// Rect 0 is the big win area: the big win meter and its count-up both start from it.
		/// </summary>
		public CoordLoader pCoords;

		public PhantomFont pFont_BigWinFont;
		public PhantomFont pFont_Blue;
		public PhantomTexture pTexture_BigWinMeter;
		/// <summary>
		/// The "bonus guaranteed" banner and its sound, shown when the bonus is certain to come.
		/// </summary>
		public PhantomTexture pTexture_BonusGuarantee;
		public PhantomSample pSample_BonusGuarantee;

		public PhantomParticleSystem pParticle_CoinSpray;
		public PhantomParticleSystem pParticle_Jewels;
		public PhantomParticleSystem pParticle_BladeHoG;
		public PhantomParticleSystem pParticle_BladeWinMeter;

		public PhantomSample pSample_Bells;
		public PhantomSample pSample_ReelStop;
		/// <summary>
		/// Big, super and mega win, in that order.
		/// </summary>
		public PhantomSample[] pSample_Coins = new PhantomSample[3];
		/// <summary>
		/// Bangup and stinger index is the celebration's bangup tier - 1 (tiers 1 to 20).
		/// </summary>
		public PhantomSample[] pSamples_BladeBangUps = new PhantomSample[20];
		public PhantomSample[] pSamples_BladeStingers = new PhantomSample[20];
		/// <summary>
		/// Index is the number of bonus symbols landed so far - 1, at most one per reel.
		/// </summary>
		public PhantomSample[] pSamples_BladeBonusTrigs = new PhantomSample[6];
		/// <summary>
		/// One track per index the storyboard music selector returns (0 to 8).
		/// </summary>
		public PhantomSample[] pSamples_BladeReelspin = new PhantomSample[9];

		public HydraBladeAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			pCoords = GetCoordLoader("BladeCoords");

			pFont_BigWinFont = GetPhantomFont("BladeFonts", "BigWinFont_");
			pFont_Blue = GetPhantomFont("BladeFonts", "BlueFont_");
			pTexture_BigWinMeter = GetPhantomTextureFromJSON("BigWinMeter");
			pTexture_BonusGuarantee = GetPhantomTextureFromJSON("BonusGuarantee");
			pSample_BonusGuarantee = GetPhantomSample("BonusGuarantee", true);

			pParticle_CoinSpray = GetParticleSystem("BladeCoinspray");
			pParticle_Jewels = GetParticleSystem("BladeJewels");
			pParticle_BladeHoG = GetParticleSystem("BladeHoG");
			pParticle_BladeWinMeter = GetParticleSystem("BladeWinMeter");

			pSample_Bells = GetPhantomSample("Bells", true);
			pSample_ReelStop = GetPhantomSample("ReelStop", true);

			pSample_Coins[0] = GetPhantomSample("BigWin", true);
			pSample_Coins[1] = GetPhantomSample("SuperBigWin", true);
			pSample_Coins[2] = GetPhantomSample("MegaBigWin", true);

			for (int i = 0; i < pSamples_BladeBangUps.Length; i++)
			{
				pSamples_BladeBangUps[i] = GetPhantomSample("Bangup" + (i + 1), true);
				pSamples_BladeStingers[i] = GetPhantomSample("Stinger" + (i + 1), true);
			}
			for (int i = 0; i < pSamples_BladeBonusTrigs.Length; i++)
			{
				pSamples_BladeBonusTrigs[i] = GetPhantomSample("BonusTrig" + (i + 1), true);
			}
			for (int i = 0; i < pSamples_BladeReelspin.Length; i++)
			{
				pSamples_BladeReelspin[i] = GetPhantomSample("reelspin" + (i + 1), true);
			}
		}
	}
}
