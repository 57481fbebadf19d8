namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.HotHotSuperRespin
{
	/// <summary>
	/// The art and sounds of the HD Hot Hot Super Respin games ("HydraHotHotSuperRespinHD.unity3d", or
	/// the "Wide" bundle on the wide stage). Coord rect 0 is the reel frame, rects 1 to 5 the reels.
	/// </summary>
	public class HydraHotHotSuperRespinAssetMapHD : AssetMap
	{
		private const int NUM_REELS = 5;
		private const int NUM_ROWS = 4;

		public CoordLoader pCoordLoader_HydraHotHotSuperRespinHD;

		public PhantomTexture pTexture_ReelFrame;
		public PhantomTexture pTexture_Retrigger;
		/// <summary>
		/// The frame drawn around a locked run of 1 to 4 symbols on one reel.
		/// </summary>
		public PhantomTexture pTexture_OrangeFrame1Tall;
		public PhantomTexture pTexture_OrangeFrame2Tall;
		public PhantomTexture pTexture_OrangeFrame3Tall;
		public PhantomTexture pTexture_OrangeFrame4Tall;

		public PhantomParticleSystem pParticleSystem_BigWinAwarded;
		public PhantomParticleSystem pParticleSystem_FlameyAppearsAndLoops;
		public PhantomParticleSystem pParticleSystem_FlameyExits;
		public PhantomParticleSystem pParticleSystem_HHSR_Transition;
		public PhantomParticleSystem pParticleSystem_TouchToStart;
		public PhantomParticleSystem pParticleSystem_ZeusAnticipationFrame;
		/// <summary>
		/// One per bonus symbol landed (first, second, third).
		/// </summary>
		public PhantomParticleSystem[] pParticleSystem_BonusLanding = new PhantomParticleSystem[3];
		/// <summary>
		/// Fire over a locked run: single cells per reel and row, taller runs per reel. Each entry is
		/// its own clone so the reels burn independently.
		/// </summary>
		public PhantomParticleSystem[][] pParticleSystem_FireReels1Tall = new PhantomParticleSystem[NUM_REELS][];
		public PhantomParticleSystem[] pParticleSystem_FireReels2Tall = new PhantomParticleSystem[NUM_REELS];
		public PhantomParticleSystem[] pParticleSystem_FireReels3Tall = new PhantomParticleSystem[NUM_REELS];
		public PhantomParticleSystem[] pParticleSystem_FireReels4Tall = new PhantomParticleSystem[NUM_REELS];

		/// <summary>
		/// Bonus trigger sound by reel the bonus symbol lands on (reels 0 to 2).
		/// </summary>
		public PhantomSample[] pSamples_BonusTriggers = new PhantomSample[3];
		/// <summary>
		/// Landing sound by number of locked symbols - 1.
		/// </summary>
		public PhantomSample[] pSamples_LockableLandingSound = new PhantomSample[4];
		public PhantomSample pSample_Anticipation_Enhanced;
		public PhantomSample pSample_Anticipation_Enhanced_End;
		public PhantomSample pSample_CharacterFlame;
		public PhantomSample pSample_CharacterSpinv5;
		public PhantomSample pSample_FlameForReel25;
		public PhantomSample pSample_hhp_poof;
		public PhantomSample pSample_HHSR_RESPIN_05_sec;
		public PhantomSample pSample_HHSR_RESPIN_11_sec;
		public PhantomSample pSample_HHSR_RESPIN_16_sec;
		public PhantomSample pSample_HHSR_RESPIN_END;

		public HydraHotHotSuperRespinAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			pCoordLoader_HydraHotHotSuperRespinHD = GetCoordLoader("HHSR_UnityScreenCoords");

			pTexture_ReelFrame = GetPhantomTextureFromJSON("ReelFrame");
			pTexture_Retrigger = GetPhantomTextureFromJSON("Retrigger");
			pTexture_OrangeFrame1Tall = GetPhantomTextureFromJSON("OrangeFrame1Tall");
			pTexture_OrangeFrame2Tall = GetPhantomTextureFromJSON("OrangeFrame2Tall");
			pTexture_OrangeFrame3Tall = GetPhantomTextureFromJSON("OrangeFrame3Tall");
			pTexture_OrangeFrame4Tall = GetPhantomTextureFromJSON("OrangeFrame4Tall");

			pParticleSystem_BigWinAwarded = GetParticleSystem("BigWinAwarded");
			pParticleSystem_FlameyAppearsAndLoops = GetParticleSystem("FlameyAppearsAndLoops");
			pParticleSystem_FlameyExits = GetParticleSystem("FlameyExits");
			pParticleSystem_HHSR_Transition = GetParticleSystem("HHSR_Transition");
			pParticleSystem_TouchToStart = GetParticleSystem("TouchToStart");
			pParticleSystem_ZeusAnticipationFrame = GetParticleSystem("ZeusAnticipationFrame");
			for (int i = 0; i < pParticleSystem_BonusLanding.Length; i++)
			{
				pParticleSystem_BonusLanding[i] = GetParticleSystem("BonusLanding").Clone();
			}
			for (int reel = 0; reel < NUM_REELS; reel++)
			{
				pParticleSystem_FireReels1Tall[reel] = new PhantomParticleSystem[NUM_ROWS];
				for (int row = 0; row < NUM_ROWS; row++)
				{
					pParticleSystem_FireReels1Tall[reel][row] = GetParticleSystem("FireReels1Tall").Clone();
				}
				pParticleSystem_FireReels2Tall[reel] = GetParticleSystem("FireReels2Tall").Clone();
				pParticleSystem_FireReels3Tall[reel] = GetParticleSystem("FireReels3Tall").Clone();
				pParticleSystem_FireReels4Tall[reel] = GetParticleSystem("FireReels4Tall").Clone();
			}

			for (int i = 0; i < pSamples_BonusTriggers.Length; i++)
			{
				pSamples_BonusTriggers[i] = GetPhantomSample("BonusTrigger" + (i + 1) + "v2", true);
			}
			for (int i = 0; i < pSamples_LockableLandingSound.Length; i++)
			{
				pSamples_LockableLandingSound[i] = GetPhantomSample("HHSR_KING_CLUMP_HIT_" + (i + 1), true);
			}
			pSample_Anticipation_Enhanced = GetPhantomSample("Anticipation_Enhanced", true);
			pSample_Anticipation_Enhanced_End = GetPhantomSample("Anticipation_Enhanced_End", true);
			pSample_CharacterFlame = GetPhantomSample("CharacterFlame", true);
			pSample_CharacterSpinv5 = GetPhantomSample("CharacterSpinv5", true);
			pSample_FlameForReel25 = GetPhantomSample("FlameForReel2-5", true);
			pSample_hhp_poof = GetPhantomSample("hhp_poof", true);
			pSample_HHSR_RESPIN_05_sec = GetPhantomSample("HHSR_RESPIN_05_sec", true);
			pSample_HHSR_RESPIN_11_sec = GetPhantomSample("HHSR_RESPIN_11_sec", true);
			pSample_HHSR_RESPIN_16_sec = GetPhantomSample("HHSR_RESPIN_16_sec", true);
			pSample_HHSR_RESPIN_END = GetPhantomSample("HHSR_RESPIN_END", true);
		}
	}
}
