namespace RENNOTIA.Foundation.Slot.Hydra.Blade
{
	/// <summary>
	/// Assets shared by the Blade family (bundle "HydraBlade.unity3d"): win meter and big-win
	/// art, fonts and particles, the bang-up, stinger and reel-spin music, and the trigger sounds.
	/// Games that do not derive from HydraBladeSlotGame (Speed Spins) get their Blade celebrations
	/// from CreateBladeCelebrations after InitCoords. Every field stays null until
	/// InitializeAssets runs.
	/// </summary>
	public class HydraBladeAssetMap : AssetMap
	{
		/// <summary>
		/// HydraBladeSlotGame picks reel-spin tracks with a RandomWithoutRepeat over 0 to 9.
		/// </summary>
		private const int _REEL_SPIN_TRACK_COUNT = 10;

		private const int _BANG_UP_COUNT = 4;

		private const int _STINGER_COUNT = 4;

		private const int _LIGHT_BEAM_COUNT = 2;

		private const int _WIN_METER_GLOW_COUNT = 2;

		public PhantomTexture pTexture_BigWinMeter;
		public PhantomTexture pTexture_BonusGuarantee;
		public PhantomTexture pTexture_WinMeterFlash;
		public PhantomTexture[] pTexture_WinMeterGlow;
		public PhantomTexture[] pTexture_LightBeams;

		public PhantomFont pFont_BigWinFont;
		public PhantomFont pFont_Meter;

		public PhantomParticleSystem pParticle_CoinSpray;
		public PhantomParticleSystem pParticle_Jewels;

		public PhantomSample pSample_Bells;
		public PhantomSample pSample_ReelStop;
		public PhantomSample pSample_BTriggerNewBB3EQ1;
		public PhantomSample pSample_BTriggerNewBB3EQ6;
		public PhantomSample[] pSamples_BladeBangUps;
		public PhantomSample[] pSamples_BladeStingers;
		public PhantomSample[] pSamples_BladeReelspin;

		/// <summary>
		/// Celebration rectangles in screen fractions, filled by InitCoords; the indexes are the
		/// ones HydraBladeSlotGame uses in its own coordinate list.
		/// </summary>
		private PhantomArrayList<PhantomRect> pList_BladeCoords;

		public HydraBladeAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			pTexture_BigWinMeter = GetPhantomTextureFromJSON("BigWinMeter");
			pTexture_BonusGuarantee = GetPhantomTextureFromJSON("BonusGuarantee");
			pTexture_WinMeterFlash = GetPhantomTextureFromJSON("WinMeterFlash");
			pTexture_WinMeterGlow = GetNumberedTextures("WinMeterGlow", _WIN_METER_GLOW_COUNT);
			pTexture_LightBeams = GetNumberedTextures("LightBeam", _LIGHT_BEAM_COUNT);

			pFont_BigWinFont = GetPhantomFont("Fonts", "BigWinFont_");
			pFont_Meter = GetPhantomFont("Fonts", "MeterFont_");

			pParticle_CoinSpray = GetParticleSystem("CoinSpray");
			pParticle_Jewels = GetParticleSystem("Jewels");

			pSample_Bells = GetPhantomSample("BELLS", true);
			pSample_ReelStop = GetPhantomSample("REELSTOP", true);
			pSample_BTriggerNewBB3EQ1 = GetPhantomSample("BTriggerNewBB3EQ1", true);
			pSample_BTriggerNewBB3EQ6 = GetPhantomSample("BTriggerNewBB3EQ6", true);
			pSamples_BladeBangUps = GetNumberedSamples("BladeBangUp", _BANG_UP_COUNT);
			pSamples_BladeStingers = GetNumberedSamples("BladeStinger", _STINGER_COUNT);
			pSamples_BladeReelspin = GetNumberedSamples("BladeReelspin", _REEL_SPIN_TRACK_COUNT);
		}

		/// <summary>
		/// Fills the celebration rectangles; must run before CreateBladeCelebrations.
		/// </summary>
		public void InitCoords()
		{
			pList_BladeCoords = new PhantomArrayList<PhantomRect>();
			for (int i = 0; i < 26; ++i)
			{
				pList_BladeCoords.Add(new PhantomRect(0, 0, 0, 0));
			}

			// Win meter flash (22, 23) and glow (24, 25) positions, as HydraBladeSlotGame sets them.
			pList_BladeCoords[22] = new PhantomRect(0.38125f, 0.7027778f, 0.2375f, 0.12638889f);
			pList_BladeCoords[23] = new PhantomRect(0.3203125f, 0.5888889f, 0.3546875f, 0.1875f);
			pList_BladeCoords[24] = new PhantomRect(0.34140626f, 0.6263889f, 0.3171875f, 0.2611111f);
			pList_BladeCoords[25] = new PhantomRect(0.25625f, 0.47083333f, 0.4875f, 0.4f);
		}

		/// <summary>
		/// The Blade celebrations as HydraBladeSlotGame builds them, for a game that places its own
		/// win meter (pRect_WinMeter) and big-win countup (pRect_BigWin). The win-meter fonts,
		/// glow and flash are set up only with the in-game dashboard.
		/// </summary>
		public HydraBladeSlotCelebrations CreateBladeCelebrations(bool bUsingInGameDashboard, bool bShowingCash, bool bCountupFreeSpinsInstantly,
			PhantomRect pRect_WinMeter, PhantomRect pRect_BigWin, HydraBaseAssetMap assetMap_HydraBase)
		{
			HydraBladeSlotCelebrations celebrations = new HydraBladeSlotCelebrations(bShowingCash, bCountupFreeSpinsInstantly);
			celebrations.SetBangups(pSamples_BladeBangUps);
			celebrations.SetStingers(pSamples_BladeStingers);
			celebrations.AddMainParticleSystem(pParticle_CoinSpray, 3);
			celebrations.AddMainParticleSystem(pParticle_Jewels, 4);
			celebrations.SetUsingWinMeter(bUsingInGameDashboard);
			celebrations.InitBigWinBeams(pTexture_LightBeams, new PhantomPoint(0.36953124f, 0.4652778f));
			celebrations.InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox);

			if (bUsingInGameDashboard)
			{
				celebrations.InitWinFonts(pFont_Meter, pFont_Meter, pRect_WinMeter, pRect_WinMeter);
				celebrations.SetBigWinFont(pFont_BigWinFont, pRect_BigWin);
				celebrations.SetWinMeterFlashPositions(pList_BladeCoords[22], pList_BladeCoords[23]);
				celebrations.SetWinMeterGlowPositions(pList_BladeCoords[24], pList_BladeCoords[25]);
				celebrations.InitBigWinMeterGlowAndFlash(pTexture_WinMeterGlow, pTexture_WinMeterFlash);
				celebrations.AddBigWinMeterBackgroundTextureAndCountupRect(pTexture_BigWinMeter, pRect_BigWin, pRect_BigWin);
			}
			return celebrations;
		}

		/// <summary>
		/// Numbered from 1 in the bundle, stored from index 0.
		/// </summary>
		private PhantomSample[] GetNumberedSamples(string sName, int iCount)
		{
			PhantomSample[] samples = new PhantomSample[iCount];
			for (int i = 0; i < samples.Length; i++)
			{
				samples[i] = GetPhantomSample(sName + (i + 1), true);
			}
			return samples;
		}

		private PhantomTexture[] GetNumberedTextures(string sName, int iCount)
		{
			PhantomTexture[] textures = new PhantomTexture[iCount];
			for (int i = 0; i < textures.Length; i++)
			{
				textures[i] = GetPhantomTextureFromJSON(sName + (i + 1));
			}
			return textures;
		}
	}
}
