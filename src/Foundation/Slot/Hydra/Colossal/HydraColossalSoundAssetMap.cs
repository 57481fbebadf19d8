/*
 * Loads the slot game's sound effects by asset name from the bundle given to the constructor,
 * which passes it on to the AssetMap base. InitializeAssets, an override of the AssetMap hook,
 * fetches each sample through GetPhantomSample and stores it in a public field or array slot, so
 * other code reads the sounds from this object once that method has run. Some arrays are laid out
 * to match game values: the stinger array is indexed by award count, and the exclamation array
 * shares its index order with the exclamation textures of the graphics map.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.Hydra.Colossal
{
    /// <summary>
    /// Loads the sound samples used by the game.
    /// </summary>
    public class HydraColossalSoundAssetMap : AssetMap
    {
		/// <summary>
		/// Sixteen bang-up samples, filled in order from Bangup1 at index 0 to Bangup16 at index
		/// 15. Names from index 5 on carry longer suffixes and are passed exactly as written.
		/// </summary>
		public PhantomSample[] pSamples_Bangup = new PhantomSample[16];
		public PhantomSample[] pSamples_BonusTrigger = new PhantomSample[5];
		public PhantomSample pSample_BigWinStinger;
		public PhantomSample pSample_Anticipation;
		public PhantomSample pSample_MegaWinStinger;
		public PhantomSample pSample_BigWin;
		public PhantomSample pSample_MegaWin;
		public PhantomSample pSample_SuperWin;
		/// <summary>
		/// Indexed by stinger count minus one: a count of 2 reads index 1 and a count of 16 reads
		/// index 15. Each slot gets its own GetPhantomSample call, even where several slots load
		/// the same name.
		/// </summary>
		public PhantomSample[] pSamples_Stinger = new PhantomSample[16];
		public PhantomSample pSample_StartButton;
		/// <summary>
		/// Eleven spoken exclamations in alphabetical order, from Amazing at 0 to Unbelievable at
		/// 10. pTexture_Texts in the graphics map uses the same order, so one index picks the same
		/// word for both sound and text.
		/// </summary>
		public PhantomSample[] pSamples_Exclamations = new PhantomSample[11];

		public PhantomSample pSample_SuperWinStinger;
		public PhantomSample pSample_TropyAward;
		public PhantomSample pSample_Fireworks;
		public PhantomSample pSample_BonusTallyScreen;
		public PhantomSample pSample_BonusTransfer;
		public PhantomSample pSample_Heatshield_End;
		public PhantomSample pSample_Heatshield;
		public PhantomSample pSample_SuperWild;
		public PhantomSample psample_Wild_Short;

		public PhantomSample pSample_GroupReelStop;

		public PhantomSample pSample_ReelSpin1;
		public PhantomSample pSample_ReelSpin2;
		public PhantomSample pSample_ReelSpin3;
		public PhantomSample pSample_ReelSpin4;
		public PhantomSample pSample_ReelSpin5;
		public PhantomSample pSample_ReelSpin6;
		public PhantomSample pSample_ReelSpin7;
		public PhantomSample pSample_ReelSpin8;
		public PhantomSample pSample_ReelSpin9;

		/// <summary>
		/// Holds the same nine objects as pSample_ReelSpin1 to pSample_ReelSpin9, so a reel-spin
		/// sound can be chosen by index. Every slot is null until InitializeAssets copies the
		/// references in.
		/// </summary>
		public PhantomSample[] pSample_ReelSpinSamples = new PhantomSample[9];

        public CoordLoader coordLoader_HydraColossal;

        public HydraColossalSoundAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

		/// <summary>
		/// The steps run in a fixed order. The reel-spin array copy at the end must stay after the
		/// nine single reel-spin loads, because it copies whatever references those fields hold at
		/// that moment and would store nulls if it were moved above them.
		/// </summary>
		protected override void InitializeAssets()
		{
			pSamples_Bangup[0] = GetPhantomSample("Bangup1", true);
			pSamples_Bangup[1] = GetPhantomSample("Bangup2", true);
			pSamples_Bangup[2] = GetPhantomSample("Bangup3", true);
			pSamples_Bangup[3] = GetPhantomSample("Bangup4", true);
			pSamples_Bangup[4] = GetPhantomSample("Bangup5", true);
			pSamples_Bangup[5] = GetPhantomSample("Bangup6Tempo140", true);
			pSamples_Bangup[6] = GetPhantomSample("Bangup7Tempo143", true);
			pSamples_Bangup[7] = GetPhantomSample("Bangup8Tempo147", true);
			pSamples_Bangup[8] = GetPhantomSample("Bangup9Tempo147", true);
			pSamples_Bangup[9] = GetPhantomSample("Bangup10Tempo159", true);
			pSamples_Bangup[10] = GetPhantomSample("Bangup11_7_743Tempo155", true);
			pSamples_Bangup[11] = GetPhantomSample("Bangup12_10_838Tempo155", true);
			pSamples_Bangup[12] = GetPhantomSample("Bangup13_15_486Tempo155", true);
			pSamples_Bangup[13] = GetPhantomSample("Bangup14_19_742Tempo155", true);
			pSamples_Bangup[14] = GetPhantomSample("Bangup15_31_561Tempo152", true);
			pSamples_Bangup[15] = GetPhantomSample("Bangup16_46_561Tempo152", true);

			pSamples_Stinger[0] = null; //this is an error, numbers of stingers awarded are 2-16
			// Indices 1 to 9 cover counts 2 to 10 and all load Stinger2to10. Indices 10 to 13 load
			// Stinger11to14, so a count of 12 reads index 11. Indices 14 and 15 each load their
			// own asset.
			pSamples_Stinger[1] = GetPhantomSample("Stinger2to10", true);
			pSamples_Stinger[2] = GetPhantomSample("Stinger2to10", true);
			pSamples_Stinger[3] = GetPhantomSample("Stinger2to10", true);
			pSamples_Stinger[4] = GetPhantomSample("Stinger2to10", true);
			pSamples_Stinger[5] = GetPhantomSample("Stinger2to10", true);
			pSamples_Stinger[6] = GetPhantomSample("Stinger2to10", true);
			pSamples_Stinger[7] = GetPhantomSample("Stinger2to10", true);
			pSamples_Stinger[8] = GetPhantomSample("Stinger2to10", true);
			pSamples_Stinger[9] = GetPhantomSample("Stinger2to10", true);
			pSamples_Stinger[10] = GetPhantomSample("Stinger11to14", true);
			pSamples_Stinger[11] = GetPhantomSample("Stinger11to14", true);
			pSamples_Stinger[12] = GetPhantomSample("Stinger11to14", true);
			pSamples_Stinger[13] = GetPhantomSample("Stinger11to14", true);
			pSamples_Stinger[14] = GetPhantomSample("Stinger15", true);
			pSamples_Stinger[15] = GetPhantomSample("Stinger16", true);

			pSamples_Exclamations[0] = GetPhantomSample("en_US_Amazing", true);
			pSamples_Exclamations[1] = GetPhantomSample("en_US_Awesome", true);
			pSamples_Exclamations[2] = GetPhantomSample("en_US_Excellent", true);
			pSamples_Exclamations[3] = GetPhantomSample("en_US_Fantastic", true);
			pSamples_Exclamations[4] = GetPhantomSample("en_US_Impossible", true);
			pSamples_Exclamations[5] = GetPhantomSample("en_US_Inconceivable", true);
			pSamples_Exclamations[6] = GetPhantomSample("en_US_Incredible", true);
			pSamples_Exclamations[7] = GetPhantomSample("en_US_Magnificent",true);
			pSamples_Exclamations[8] = GetPhantomSample("en_US_Outstanding", true);
			pSamples_Exclamations[9] = GetPhantomSample("en_US_Terrific", true);
            pSamples_Exclamations[10] = GetPhantomSample("en_US_Unbelievable", true);

			pSample_BigWinStinger = GetPhantomSample("BigWinStinger", true);
			pSample_MegaWinStinger = GetPhantomSample("MegaWinStinger", true);
			pSample_BigWin = GetPhantomSample("REVISEDBigWinwFX", true);
			pSample_MegaWin = GetPhantomSample("REVISEDMegaWinwFX", true);
			pSample_SuperWin = GetPhantomSample("REVISEDSuperWinwFX", true);
			pSample_SuperWinStinger = GetPhantomSample("SuperWinStinger", true);

			pSample_Fireworks = GetPhantomSample("FireworksSequence", true);
			pSample_BonusTallyScreen = GetPhantomSample("BONUS_TALLY_SCREEN", true);
			pSample_BonusTransfer = GetPhantomSample("BonusTransfer", true);
			pSample_Heatshield_End = GetPhantomSample("HEATSHIELD_END", true);
			pSample_Heatshield = GetPhantomSample("HEATSHIELD_GREEN", true);
			pSample_SuperWild = GetPhantomSample("SUPERWILD", true);
			psample_Wild_Short = GetPhantomSample("WILD_SHORT", true);
			pSample_Anticipation = GetPhantomSample("anticipation", true);
			pSample_GroupReelStop = GetPhantomSample("REELSTOP_GRP_REELS",true);

			pSample_ReelSpin1 = GetPhantomSample("reelspin1", true);
			pSample_ReelSpin2 = GetPhantomSample("reelspin2", true);
			pSample_ReelSpin3 = GetPhantomSample("reelspin3", true);
			pSample_ReelSpin4 = GetPhantomSample("reelspin4", true);
			pSample_ReelSpin5 = GetPhantomSample("reelspin5", true);
			pSample_ReelSpin6 = GetPhantomSample("reelspin6", true);
			pSample_ReelSpin7 = GetPhantomSample("reelspin7", true);
			pSample_ReelSpin8 = GetPhantomSample("reelspin8", true);
			pSample_ReelSpin9 = GetPhantomSample("reelspin9", true);

			// Copies references rather than reloading, so each array slot and its matching field
			// point at one sample object.
			pSample_ReelSpinSamples[0] = pSample_ReelSpin1;
			pSample_ReelSpinSamples[1] = pSample_ReelSpin2;
			pSample_ReelSpinSamples[2] = pSample_ReelSpin3;
			pSample_ReelSpinSamples[3] = pSample_ReelSpin4;
			pSample_ReelSpinSamples[4] = pSample_ReelSpin5;
			pSample_ReelSpinSamples[5] = pSample_ReelSpin6;
			pSample_ReelSpinSamples[6] = pSample_ReelSpin7;
			pSample_ReelSpinSamples[7] = pSample_ReelSpin8;
            pSample_ReelSpinSamples[8] = pSample_ReelSpin9;
		}
	}
}
