/*
 * Loads the Awesome Reels assets from the bundle given to the constructor. The base
 * InitializeAssets runs first, and then each field is looked up by name. The coord loader is also
 * stored in the base class's assetMapCoordLoader field. Single samples, fonts, particle systems,
 * compositions and textures are fetched one by one. Numbered sets are built by the two helpers,
 * which add a 1-based suffix to a shared base name.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels
{
	/// <summary>
	/// Assets shared by the Awesome Reels slots (bundle "HydraAwesomeReelsHD.unity3d"): reel frame and
	/// paybox frames, free-spin and tally banners, big-win and burst particles, and the Awesome Reels
	/// sounds.
	/// Every field stays null until InitializeAssets runs; asset names follow the field names
	/// without their type prefix.
	/// </summary>
	public class HydraAwesomeReelsAssetMap : AssetMap
	{
		private const string _DOC_COORDS = "HydraAwesomeReelsHD_Coords";

		/// <summary>
		/// Loaded from the HydraAwesomeReelsHD_Coords document, the same object as
		/// assetMapCoordLoader.
		/// </summary>
		public CoordLoader coordLoader;

		public AnimatingAEComposition pAEComp_AdditionalFreeSpinsAwardedEnter;
		public AnimatingAEComposition pAEComp_AdditionalFreeSpinsAwardedStay;
		public AnimatingAEComposition pAEComp_CreditsWonEnter;
		public AnimatingAEComposition pAEComp_CreditsWonStay;
		public AnimatingAEComposition pAEComp_FreeSpinsAwardedEnter;
		public AnimatingAEComposition pAEComp_FreeSpinsAwardedStay;
		public AnimatingAEComposition pAEComp_GoldFrame;
		public AnimatingAEComposition pAEComp_RedFrame;
		public AnimatingAEComposition pAEComp_TouchToStartCycle;
		public AnimatingAEComposition pAEComp_TouchToStartExit;
		public AnimatingAEComposition pAEComp_TouchToStartIn;
		public AnimatingAEComposition pAEComp_Winning;
		public AnimatingAEComposition pAEComp_WinningExit;
		public PhantomFont pFont_AwesomeReelsFont;
		public PhantomFont pFont_FreeSpinsFont;
		public PhantomParticleSystem pPart_BigWin;
		public PhantomParticleSystem pPart_BigWinCoinSpray;
		public PhantomParticleSystem pPart_BigWinSparkles;
		public PhantomParticleSystem pPart_BigWinVariation;
		public PhantomParticleSystem pPart_BurstExplode;
		public PhantomParticleSystem pPart_BurstFly;
		public PhantomParticleSystem pPart_MultiplyEffect;
		/// <summary>
		/// Six systems, ReelAnticipation1 to ReelAnticipation6, at indices 0 to 5.
		/// </summary>
		public PhantomParticleSystem[] pParts_ReelAnticipation;
		public PhantomSample pSample_AwesomeBigWinNew2;
		public PhantomSample pSample_AwesomeBonusTriggered;
		public PhantomSample pSample_AwesomeBurstNew2;
		public PhantomSample pSample_AwesomeReplication;
		public PhantomSample pSample_AwesomeRespin;
		public PhantomSample pSample_AwesomeRespin_New;
		public PhantomSample pSample_AwesomeRetrigger;
		public PhantomSample pSample_AwesomeSuperBigWin;
		public PhantomSample pSample_AwesomeWinningNew2;
		public PhantomSample pSample_ExpandingWild;
		public PhantomSample pSample_Reelstop;
		/// <summary>
		/// Indexed by the number of bonus symbols landed minus two.
		/// </summary>
		public PhantomSample[] pSamples_AwesomeAnticipation;
		/// <summary>
		/// Bang-up loops and stingers have four entries each; bonus triggers and hits have five.
		/// </summary>
		public PhantomSample[] pSamples_AwesomeBangupLoop;
		public PhantomSample[] pSamples_AwesomeBangupStinger;
		public PhantomSample[] pSamples_AwesomeBonusTrigger;
		public PhantomSample[] pSamples_AwesomeHit;
		/// <summary>
		/// The game cycles through these four in turn.
		/// </summary>
		public PhantomSample[] pSamples_ReplicationFireball;
		public PhantomTexture pTexture_HelpBackground;
		public PhantomTexture pTexture_ReelFrame;

		public HydraAwesomeReelsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			coordLoader = GetCoordLoader(_DOC_COORDS);
			// Shares the same loader with the base class, so both use one coordinate document.
			assetMapCoordLoader = coordLoader;

			pAEComp_AdditionalFreeSpinsAwardedEnter = GetAeComposition("AdditionalFreeSpinsAwardedEnter_AECompData");
			pAEComp_AdditionalFreeSpinsAwardedStay = GetAeComposition("AdditionalFreeSpinsAwardedStay_AECompData");
			pAEComp_CreditsWonEnter = GetAeComposition("CreditsWonEnter_AECompData");
			pAEComp_CreditsWonStay = GetAeComposition("CreditsWonStay_AECompData");
			pAEComp_FreeSpinsAwardedEnter = GetAeComposition("FreeSpinsAwardedEnter_AECompData");
			pAEComp_FreeSpinsAwardedStay = GetAeComposition("FreeSpinsAwardedStay_AECompData");
			pAEComp_GoldFrame = GetAeComposition("GoldFrame_AECompData");
			pAEComp_RedFrame = GetAeComposition("RedFrame_AECompData");
			pAEComp_TouchToStartCycle = GetAeComposition("TouchToStartCycle_AECompData");
			// Only the touch-to-start cycle is set to loop; the enter and exit compositions play
			// as loaded.
			pAEComp_TouchToStartCycle.SetLoops(true);
			pAEComp_TouchToStartExit = GetAeComposition("TouchToStartExit_AECompData");
			pAEComp_TouchToStartIn = GetAeComposition("TouchToStartIn_AECompData");
			pAEComp_Winning = GetAeComposition("Winning_AECompData");
			pAEComp_WinningExit = GetAeComposition("WinningExit_AECompData");
			// Both fonts come from the "Fonts" group, each named by a prefix ending in an
			// underscore.
			pFont_AwesomeReelsFont = GetPhantomFont("Fonts", "AwesomeReelsFont_");
			pFont_FreeSpinsFont = GetPhantomFont("Fonts", "FreeSpinsFont_");
			pPart_BigWin = GetParticleSystem("BigWin");
			pPart_BigWinCoinSpray = GetParticleSystem("BigWinCoinSpray");
			pPart_BigWinSparkles = GetParticleSystem("BigWinSparkles");
			pPart_BigWinVariation = GetParticleSystem("BigWinVariation");
			pPart_BurstExplode = GetParticleSystem("BurstExplode");
			pPart_BurstFly = GetParticleSystem("BurstFly");
			pPart_MultiplyEffect = GetParticleSystem("MultiplyEffect");
			// Built with CreateParticleSystem, unlike the single systems above, which use
			// GetParticleSystem.
			pParts_ReelAnticipation = GetNumberedParticleSystems("ReelAnticipation", 6);
			// Every sample here is fetched with the flag set to true, the same as in
			// GetNumberedSamples.
			pSample_AwesomeBigWinNew2 = GetPhantomSample("AwesomeBigWinNew2", true);
			pSample_AwesomeBonusTriggered = GetPhantomSample("AwesomeBonusTriggered", true);
			pSample_AwesomeBurstNew2 = GetPhantomSample("AwesomeBurstNew2", true);
			pSample_AwesomeReplication = GetPhantomSample("AwesomeReplication", true);
			pSample_AwesomeRespin = GetPhantomSample("AwesomeRespin", true);
			pSample_AwesomeRespin_New = GetPhantomSample("AwesomeRespin_New", true);
			pSample_AwesomeRetrigger = GetPhantomSample("AwesomeRetrigger", true);
			pSample_AwesomeSuperBigWin = GetPhantomSample("AwesomeSuperBigWin", true);
			pSample_AwesomeWinningNew2 = GetPhantomSample("AwesomeWinningNew2", true);
			pSample_ExpandingWild = GetPhantomSample("ExpandingWild", true);
			pSample_Reelstop = GetPhantomSample("Reelstop", true);
			// Example: "AwesomeHit" with 5 yields AwesomeHit1 to AwesomeHit5, stored at indices 0
			// to 4.
			pSamples_AwesomeAnticipation = GetNumberedSamples("AwesomeAnticipation", 4);
			pSamples_AwesomeBangupLoop = GetNumberedSamples("AwesomeBangupLoop", 4);
			pSamples_AwesomeBangupStinger = GetNumberedSamples("AwesomeBangupStinger", 4);
			pSamples_AwesomeBonusTrigger = GetNumberedSamples("AwesomeBonusTrigger", 5);
			pSamples_AwesomeHit = GetNumberedSamples("AwesomeHit", 5);
			pSamples_ReplicationFireball = GetNumberedSamples("ReplicationFireball", 4);
			// Both textures are looked up by name through GetPhantomTextureFromJSON.
			pTexture_HelpBackground = GetPhantomTextureFromJSON("HelpBackground");
			pTexture_ReelFrame = GetPhantomTextureFromJSON("ReelFrame");
		}

		/// <summary>
		/// Numbered from 1 in the bundle, stored from index 0.
		/// </summary>
		private PhantomSample[] GetNumberedSamples(string sName, int iCount)
		{
			// The array length is the count itself, so callers index from 0 to iCount - 1.
			PhantomSample[] samples = new PhantomSample[iCount];
			for (int i = 0; i < samples.Length; i++)
			{
				// The suffix is i + 1 because the bundle names start at 1; an iCount of 0 gives an
				// empty array.
				samples[i] = GetPhantomSample(sName + (i + 1), true);
			}
			return samples;
		}

		/// <summary>
		/// One system per entry, each drawn by its own sprite.
		/// </summary>
		private PhantomParticleSystem[] GetNumberedParticleSystems(string sName, int iCount)
		{
			PhantomParticleSystem[] systems = new PhantomParticleSystem[iCount];
			for (int i = 0; i < systems.Length; i++)
			{
				// The same 1-based naming as GetNumberedSamples.
				systems[i] = CreateParticleSystem(sName + (i + 1));
			}
			return systems;
		}
	}
}
