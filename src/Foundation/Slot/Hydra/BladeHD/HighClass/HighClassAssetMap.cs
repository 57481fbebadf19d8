/*
 * Loads every visual and audio asset this slot game uses from an asset bundle and holds them in
 * public fields that other code reads: After Effects compositions, symbol tile maps, textures,
 * particle systems, fonts and sound samples, plus the math and coordinate loaders. The constructor
 * only hands the bundle and stage size to AssetMap; the loading happens in InitializeAssets, which
 * calls the base version first, then the two loaders, then the private Setup methods. Many arrays
 * are parallel by index, most often a five-tier order running Mini, Minor, Major, Grand, Mega, so
 * entries with the same index belong to the same tier.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	/// <summary>
	/// For IL2CPP builds these attributes drop null, array-bounds and divide-by-zero checks for
	/// this class, so the fixed-count loops below must stay within the sizes their arrays are
	/// given.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class HighClassAssetMap : AssetMap
	{
		// FONTS
		public PhantomFont pFontRetriggerCount;
		/// <summary>
		/// All four fonts are set in SetUpFonts from the "Fonts1" sheet, each with its own glyph
		/// prefix.
		/// </summary>
		public PhantomFont pFontJackpotValues;
		public PhantomFont pWinnerFont;
		public PhantomFont pBonusWheelFont;
		//TEXTURES
		public PhantomTexture pTexture_Retrigger_CountBox;
		/// <summary>
		/// Every texture field is filled in SetupTextures by looking up a name with
		/// GetPhantomTextureFromJSON.
		/// </summary>
		public PhantomTexture pTexture_PickCard_FeatureText;
		public PhantomTexture pTexture_PickCard_FSText;
		public PhantomTexture pTexture_PickCard;
		public PhantomTexture pTexture_PickCard_HighRisk;
		public PhantomTexture pTexture_SymbolWatch;
		public PhantomTexture pTexture_SymbolRing;
		public PhantomTexture pTexture_SymbolEarRing;
		public PhantomTexture pTexture_SingleReel;
		public PhantomTexture pTexture_SymbolNudgeZoomMan;
		public PhantomTexture pTexture_SymbolNudgeZoomLady;
		public PhantomTexture pTexture_SymbolNudge_Man;
		public PhantomTexture pTexture_SymbolNudge_Man_Part_1;
		public PhantomTexture pTexture_SymbolNudge_Man_Part_2;
		public PhantomTexture pTexture_SymbolNudge_Man_Part_3;
		public PhantomTexture pTexture_SymbolNudge_Man_Part_4;
		public PhantomTexture pTexture_SymbolNudge_Lady_Part_1;
		public PhantomTexture pTexture_SymbolNudge_Lady_Part_2;
		public PhantomTexture pTexture_SymbolNudge_Lady_Part_3;
		public PhantomTexture pTexture_SymbolNudge_Lady_Part_4;
		public PhantomTexture pTexture_PickCard_SelectABonus;
		/// <summary>
		/// Filled in the order 5X, 10X, 8X; each field gets its own name, so that order has no
		/// effect.
		/// </summary>
		public PhantomTexture pTexture_Text_5X,pTexture_Text_8X,pTexture_Text_10X;
		//PARTICLE FXS
		public PhantomParticleSystem pParticle_Retrigger_BonusNumber;
		/// <summary>
		/// Particle fields and arrays are filled in SetupParticles.
		/// </summary>
		public PhantomParticleSystem pParticle_Retrigger_BG;
		public PhantomParticleSystem pParticle_FSMultiplier;
		public PhantomParticleSystem pParticle_FSIntroOutro;
		public PhantomParticleSystem pParticle_ReelAnticipation;
		public PhantomParticleSystem pParticle_Nudge_Man;
		public PhantomParticleSystem pParticle_Nudge_Lady;
		public PhantomParticleSystem pParticle_Picture_Pay_Nudge_Man;
		public PhantomParticleSystem pParticle_Picture_Pay_Nudge_Lady;
		public PhantomParticleSystem pParticle_BonusBG_Rays;
		/// <summary>
		/// Both arrays get five entries in the green-to-red colour order, index-paired with
		/// ae_Wheel_Wheels.
		/// </summary>
		public PhantomParticleSystem[] pParticle_BonusWheels;
		public PhantomParticleSystem[] pParticle_BonusWheelsSpin;
		public PhantomParticleSystem pParticle_LuckyPickTransition;
		/// <summary>
		/// Its length comes from the four-name list local to SetupParticles, so it holds four
		/// systems.
		/// </summary>
		public PhantomParticleSystem[] pParticle_WheelHoop;
		//Doc Key
		private const string _DOC_COORDS = "HighClass_Coords";
		//Needed Components
		public CoordLoader coordLoader;
		/// <summary>
		/// Both loaders are assigned in InitializeAssets before any Setup method runs; coordLoader
		/// reads the document named by _DOC_COORDS.
		/// </summary>
		public MathLoader mathLoader;
		//AnimatingTileMaps
		public AnimatingTileMap[] pAnims_BaseSymbols;
		/// <summary>
		/// Both arrays hold 25 entries, and an index here is the position of the symbol name in
		/// SetupSymbols.
		/// </summary>
		public AnimatingTileMap[] pAnims_FreeSymbols;
		//AE_Composition
		public AnimatingAEComposition ae_Overlay_Retrigger;
		public AnimatingAEComposition ae_RandomSelection;
		public AnimatingAEComposition ae_Bkg_LuckyPick;
		public AnimatingAEComposition ae_Overlay_CoinSpin;
		/// <summary>
		/// Filled in SetupTextures with the five progressive meter names, index 0 Mini up to 4
		/// Mega.
		/// </summary>
		private string[] jackpotFilenames = new string[5];
		public AnimatingAEComposition[] ae_Wheel_Wheels;
		public AnimatingAEComposition[] ae_Wheel_Frame_Appears;
		public AnimatingAEComposition[] ae_Wheel_Frame_Glows;
		/// <summary>
		/// Five wheel colours, loaded in the same loop as symCoinBounceFilenames and indexed by its
		/// length, so both lists must keep five entries.
		/// </summary>
		private string[] wheelFilenames = new string[]{ "Wheel_Wheel_Green_AECompData", "Wheel_Wheel_Purple_AECompData", "Wheel_Wheel_Blue_AECompData", "Wheel_Wheel_Yellow_AECompData", "Wheel_Wheel_Red_AECompData"};
		/// <summary>
		/// Appear and glow names are paired by index; the loop is bounded by this list's length, so
		/// wheelFrameGlowFilenames must be at least as long.
		/// </summary>
		private string[] wheelFrameAppearFilenames = new string[]{ "Wheel_Frame1_Appear_AECompData", "Wheel_Frame2_Appear_AECompData", "Wheel_Frame3_Appear_AECompData", "Wheel_Frame4_Appear_AECompData"};
		/// <summary>
		/// Tier order Mini, Minor, Major, Grand, Mega, matching ae_Sym_Land_Coins and
		/// pTextures_ProgressiveMeters by index.
		/// </summary>
		private string[] symCoinBounceFilenames = new string[]{ "BGSym_MiniCoin_BounceAnim_AECompData", "BGSym_MinorCoin_BounceAnim_AECompData", "BGSym_MajorCoin_BounceAnim_AECompData", "BGSym_GrandCoin_BounceAnim_AECompData", "BGSym_MegaCoin_BounceAnim_AECompData"};
		public AnimatingAEComposition[] ae_Sym_CoinBounces;
		private string[] wheelFrameGlowFilenames = new string[]{ "Wheel_Frame1_Glow_AECompData", "Wheel_Frame2_Glow_AECompData", "Wheel_Frame3_Glow_AECompData", "Wheel_Frame4_Glow_AECompData"};
		public AnimatingAEComposition[] ae_Sym_Land_Coins;
		public AnimatingAEComposition ae_Bkg_BaseGame_FreeGame_Frame;
		public AnimatingAEComposition ae_Bkg_BG_Background;
		public AnimatingAEComposition ae_Bkg_FS_BG_Background;
		public AnimatingAEComposition ae_Sym_Bonus_Land;
		public AnimatingAEComposition ae_Sym_Bonus_Trigger;
		public AnimatingAEComposition ae_Sym_Wild;
        public AnimatingAEComposition ae_Sym_Man_Nudge;
        public AnimatingAEComposition ae_Bonus_BG_Rays;
		public AnimatingAEComposition ae_Sym_Wild_TextOnly;
        public AnimatingAEComposition ae_Sym_Man_Nudge_Face;
        public AnimatingAEComposition ae_Sym_Lady_Nudge;
        public AnimatingAEComposition ae_Sym_Lady_Nudge_Face;
        public AnimatingAEComposition ae_Overlay_BonusWheelTransition;
		public AnimatingAEComposition[] ae_Picture_Pay_Nudge_Man;
        public AnimatingAEComposition[] ae_Picture_Pay_Nudge_Lady;
		public AnimatingAEComposition ae_Overlay_Winner;
		public AnimatingAEComposition ae_Overlay_LuckyPickTransition;
		public AnimatingAEComposition ae_PickCard_IdleAnimation;
		public AnimatingAEComposition ae_PickCard_SelectAnimation;
		public AnimatingAEComposition ae_FG_Bonus_Landing;
		public AnimatingAEComposition ae_FG_Bonus_Trigger;
		/// <summary>
		/// Twenty-one names; SetupSounds loads entry i into pSample_GPlusDelux_Bangups[i], and
		/// entry 0 is also the source for the stingers.
		/// </summary>
		string [] sSoundFilenames_BangUps_GPlusDelux = new string []{"G_LiquidBangup1_Rev1","G_LiquidBangup2_Rev1","G_LiquidBangup3","G_LiquidBangup4",
																	 "G_LiquidBangup5","G_LiquidBangup6","G_LiquidBangup7","G_LiquidBangup8",
																	 "G_LiquidBangup9","G_LiquidBangup10","G_LiquidBangup11","G_LiquidBangup12",
																	 "G_LiquidBangup13Shortened","G_LiquidBangup14Shortened",
																	 "Liquid_25_30X_Rev2NoVO","Liquid_30_40X_Rev3NoVO",
																	 "Liquid_40_50x_Rev2NoVO","Liquid_50_75x_Rev2NoVO",
																	 "Liquid_75_100x_Rev2NoVO","Liquid_100_200x_Rev2NoVO",
																	 "Liquid_200x_Rev2NoVO"};
		/// <summary>
		/// Each single sample starts as a new PhantomSample so the field holds an object before
		/// SetupSounds replaces it with the loaded sample.
		/// </summary>
		public PhantomSample pSample_HighClassReelStop = new PhantomSample();
		public PhantomSample pSample_HighClassSpinMusicIntro = new PhantomSample();
		public PhantomSample pSample_HighClassBaseGameMusicLoop = new PhantomSample();
		/// <summary>
		/// Both arrays have 21 slots to match sSoundFilenames_BangUps_GPlusDelux.
		/// </summary>
		public PhantomSample[] pSample_GPlusDelux_Bangups = new PhantomSample[21];
		/// <summary>
		/// Slots 0, 1 and 14 to 20 are left null in SetupSounds, so readers must check for null
		/// before playing a stinger.
		/// </summary>
		public PhantomSample[] pSample_GPlusDelux_Stingers = new PhantomSample[21];
		public PhantomSample pSample_RR_AnticipationWithSparkles = new PhantomSample();
		/// <summary>
		/// Five slots; the SetupSounds loop bounded by this length also fills pSample_CoinTrigger
		/// and pSample_GemMove, which must therefore be at least as long.
		/// </summary>
		public PhantomSample[] pSample_Bonus_Consecutive = new PhantomSample[5];
        public PhantomSample pSample_3ReelPicturePay = new PhantomSample();
        public PhantomSample pSample_45ReelPicturePay = new PhantomSample();
		public PhantomSample pSample_RetriggerCountIncrease = new PhantomSample();
		public PhantomSample pSample_BellMedium1 = new PhantomSample();
		public PhantomSample pSample_CoinsMoveOutToReel = new PhantomSample();
		public PhantomSample pSample_HighClass_FSIntroLoop = new PhantomSample();
		public PhantomSample pSample_HighClass_FSMusicLoop2 = new PhantomSample();
		public PhantomSample pSample_PickFinal = new PhantomSample();
		public PhantomSample pSample_PickLight = new PhantomSample();
		public PhantomSample pSample_RORProgSpinMusic1 = new PhantomSample();
		public PhantomSample pSample_RORProgSpinMusicIntro = new PhantomSample();
		public PhantomSample pSample_RORWinCredits = new PhantomSample();
		public PhantomSample pSample_RR_CoinUpgrade = new PhantomSample();
		public PhantomSample pSample_TransDiamond = new PhantomSample();
		public PhantomSample pSample_TransCoins = new PhantomSample();
		public PhantomSample pSample_WedgeActivate = new PhantomSample();
		public PhantomSample[] pSample_CoinTrigger = new PhantomSample[5];
		public PhantomSample[] pSample_GemMove = new PhantomSample[5];
		public PhantomSample[] pSample_RORWinProgressives = new PhantomSample[5];
		/// <summary>
		/// Eight slots, loaded from HC_Randomize1 through HC_Randomize8.
		/// </summary>
		public PhantomSample[] pSample_HC_Randomize = new PhantomSample[8];
		public PhantomSample pSample_HC_Multiplier5x = new PhantomSample();
		public PhantomSample pSample_HC_Multiplier8x = new PhantomSample();
		public PhantomSample pSample_HC_Multiplier10x = new PhantomSample();

		//Textures
		public PhantomTexture[] pTextures_ProgressiveMeters = new PhantomTexture[5];
		/// <summary>
		/// Six slots each, filled in SetupTextures by index from two parallel name lists.
		/// </summary>
		public PhantomTexture[] pTexture_PickCard_NoOfFSText = new PhantomTexture[6];
		public PhantomTexture[] pTexture_PickCard_LowerPart1 = new PhantomTexture[6];

		/// <summary>
		/// The body is empty, and no asset is loaded until InitializeAssets runs; the stage size
		/// and the true flag go unchanged to AssetMap.
		/// </summary>
		public HighClassAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}
		//AECOMPOSITIONS
		private void SetupAEComps()
		{
           // Three picture-pay compositions per figure; the name is built from 3+i, so i = 0, 1, 2
           // loads the Reel3, Reel4 and Reel5 data.
           ae_Picture_Pay_Nudge_Man = new AnimatingAEComposition[3];
            for(int i = 0; i < ae_Picture_Pay_Nudge_Man.Length; i++)
            {
                ae_Picture_Pay_Nudge_Man [i] = GetAeComposition ("BG_SymHigh_Man_PicturePay_Reel" + (3+i) + "_AECompData");
				ae_Picture_Pay_Nudge_Man [i].SetAttachedLayersToAnimateSimultaneously (true);
            }
            // Same three-reel pattern as the man array, using the Woman file names.
            ae_Picture_Pay_Nudge_Lady = new AnimatingAEComposition[3];
            for(int i = 0; i < ae_Picture_Pay_Nudge_Lady.Length; i++)
            {
                ae_Picture_Pay_Nudge_Lady [i] = GetAeComposition ("BG_SymHigh_Woman_PicturePay_Reel" + (3+i) + "_AECompData");
				ae_Picture_Pay_Nudge_Lady [i].SetAttachedLayersToAnimateSimultaneously (true);
            }
			// Frame and the base-game and free-spin backgrounds; none of them gets simultaneous
			// layer animation or a loop flag here.
			ae_Bkg_BaseGame_FreeGame_Frame = GetAeComposition("ReelFrame_BaseGame_FreeGame_AECompData");
			ae_Bkg_BG_Background = GetAeComposition("Background_BG_Bkg_AECompData");
			ae_Bkg_FS_BG_Background = GetAeComposition("Background_FS_Bkg_AECompData");

			ae_Sym_Bonus_Land = GetAeComposition("BGSym_Bonus_Landing_Anim_AECompData");
			ae_Sym_Bonus_Trigger = GetAeComposition("BGSym_Bonus_Trigger_Anim_AECompData");
			ae_Sym_Wild = GetAeComposition("BGSym_Wild_NormalPay_Anim_AECompData");
			// Only some compositions call SetAttachedLayersToAnimateSimultaneously(true) straight
			// after loading; the others keep whatever the loader sets.
			ae_Sym_Man_Nudge  = GetAeComposition("BG_SymHigh_Nudge1_ManAnim_AECompData");
			ae_Sym_Man_Nudge.SetAttachedLayersToAnimateSimultaneously(true);
			ae_Bonus_BG_Rays = GetAeComposition("BGSym_Bonus_ReelRays_EFX_AECompData");
			ae_Bonus_BG_Rays.SetAttachedLayersToAnimateSimultaneously(true);
			ae_Sym_Wild_TextOnly = GetAeComposition("BGSym_Wild_CoinPay_Anim_AECompData");
			// Five landing animations in tier order, index 0 Mini to 4 Mega.
			ae_Sym_Land_Coins = new AnimatingAEComposition[5];
			ae_Sym_Land_Coins[0] = GetAeComposition("BGSym_MiniCoin_LandingAnim_AECompData");
			ae_Sym_Land_Coins[1] = GetAeComposition("BGSym_MinorCoin_LandingAnim_AECompData");
			ae_Sym_Land_Coins[2] = GetAeComposition("BGSym_MajorCoin_LandingAnim_AECompData");
			ae_Sym_Land_Coins[3] = GetAeComposition("BGSym_GrandCoin_LandingAnim_AECompData");
			ae_Sym_Land_Coins[4] = GetAeComposition("BGSym_MegaCoin_LandingAnim_AECompData");
			ae_Sym_Man_Nudge_Face = GetAeComposition("BG_SymHigh_Close1_ManAnim_AECompData");
			ae_Sym_Man_Nudge_Face.SetAttachedLayersToAnimateSimultaneously(true);
            ae_Sym_Lady_Nudge = GetAeComposition("BG_SymHigh_Nudge2_WomanAnim_AECompData");
            ae_Sym_Lady_Nudge.SetAttachedLayersToAnimateSimultaneously(true);
            ae_Sym_Lady_Nudge_Face = GetAeComposition("BG_SymHigh_Close2_WomanAnim_AECompData");
            ae_Sym_Lady_Nudge_Face.SetAttachedLayersToAnimateSimultaneously(true);
            // These arrays are sized before the loops that fill them: four frames, five wheels and
            // five coin bounces.
            ae_Wheel_Frame_Appears = new AnimatingAEComposition[4];
            ae_Wheel_Frame_Glows = new AnimatingAEComposition[4];
            ae_Wheel_Wheels = new AnimatingAEComposition[5];
            ae_Sym_CoinBounces = new AnimatingAEComposition[5];
            // The bound is symCoinBounceFilenames.Length (5) and it also indexes wheelFilenames
            // and ae_Wheel_Wheels; for example i = 4 loads the red wheel and the Mega coin bounce.
            for(int i = 0; i < symCoinBounceFilenames.Length; i++)
            {
                ae_Wheel_Wheels[i] = GetAeComposition(wheelFilenames[i]);
                ae_Sym_CoinBounces[i] = GetAeComposition(symCoinBounceFilenames[i]);
					// Only coin bounces and frame glows get SetLoopFlag(true, -1f); wheels and
					// frame appears are not given a loop flag here.
					ae_Sym_CoinBounces [i].SetLoopFlag (true, -1f);
            }
            // Bounded by the appear list (4), and the same index fills the glow array, so frame
            // n's appear and glow share an index.
            for(int i = 0; i < wheelFrameAppearFilenames.Length; i++)
            {
                ae_Wheel_Frame_Appears[i] = GetAeComposition(wheelFrameAppearFilenames[i]);
                ae_Wheel_Frame_Glows[i] = GetAeComposition(wheelFrameGlowFilenames[i]);
					ae_Wheel_Frame_Glows [i].SetLoopFlag (true, -1f);
            }
			// Overlay compositions for the coin spin, bonus wheel transition and winner screens.
			ae_Overlay_CoinSpin = GetAeComposition("Overlay_CoinSpin_AECompData");
			ae_Overlay_BonusWheelTransition = GetAeComposition("Overlay_BonusWheelTransition_AECompData");
			ae_Overlay_Winner = GetAeComposition("Overlay_Winner_AECompData");
			// The lucky pick transition loads the PickCard_Transition data and, unlike the
			// overlays above it, animates its attached layers together.
			ae_Overlay_LuckyPickTransition = GetAeComposition("PickCard_Transition_AECompData");
			ae_Overlay_LuckyPickTransition.SetAttachedLayersToAnimateSimultaneously(true);
			ae_Bkg_LuckyPick = GetAeComposition("Background_PickCard_Bkg_AECompData");
			// Pick card background, idle glow loop, select animation and the highlight used for
			// random selection.
			ae_PickCard_IdleAnimation = GetAeComposition("PickCard_GlowLoop_Anim_AECompData");
			ae_PickCard_SelectAnimation = GetAeComposition("PickCard_Select_Anim_AECompData");
			ae_RandomSelection = GetAeComposition("PickCard_HighLight_Anim_AECompData");
			// Free-game bonus wild landing and trigger animations, separate from the base-game
			// bonus ones above.
			ae_FG_Bonus_Landing = GetAeComposition("FGSym_BonusWild_Landing_Anim_AECompData");
			ae_FG_Bonus_Trigger = GetAeComposition("FGSym_BonusWild_Trigger_Anim_AECompData");
			// Retrigger text overlay; its layers animate together.
			ae_Overlay_Retrigger = GetAeComposition("FS_Retrigger_Text_Anim_AECompData");
			ae_Overlay_Retrigger.SetAttachedLayersToAnimateSimultaneously(true);
		}
		
		/// <summary>
		/// Builds one base-game and one free-spin AnimatingTileMap for each of 25 symbols, wrapping
		/// the same PhantomTileMap in both.
		/// </summary>
		private void SetupSymbols()
		{
			// The index is the symbol id: 0 wild, 1-4 High1 A-D, 5-8 High2 A-D, 9-11 mid, 12-16
			// low, 17 diamond bonus, 18 grey coin, 19-23 progressives Mini to Mega, 24 free-game
			// bonus wild.
			string[] symbolNames = {
				"BG_Sym_Wild",
				"BG_Sym_High1_A",
				"BG_Sym_High1_B",
				"BG_Sym_High1_C",
				"BG_Sym_High1_D",
				"BG_Sym_High2_A",
				"BG_Sym_High2_B",
				"BG_Sym_High2_C",
				"BG_Sym_High2_D",
				"BG_Sym_Mid1",
				"BG_Sym_Mid2",
				"BG_Sym_Mid3",
				"BG_Sym_Low1",
				"BG_Sym_Low2",
				"BG_Sym_Low3",
				"BG_Sym_Low4",
				"BG_Sym_Low5",
				"BG_Sym_DiamondBonus",
				"BG_Sym_GreyCoin",
				"BG_Sym_MiniProg",
				"BG_Sym_MinorProg",
				"BG_Sym_MajorProg",
				"BG_Sym_GrandProg",
				"BG_Sym_MegaProg",
				"FG_Sym_BonusWild",
			};
			// The fixed size of 25 must match the name count and the loop bound below.
			pAnims_BaseSymbols = new AnimatingTileMap[25];
			pAnims_FreeSymbols = new AnimatingTileMap[25];
			
			for (int i = 0; i < 25; i++)
			{
				PhantomTileMap animatingTileMap;

				// GetPhantomTileMap takes an array of names, so each symbol is passed as a
				// one-element array.
				string[] symbol = new string[] { symbolNames[i] };
				animatingTileMap = GetPhantomTileMap(symbol);

				// Both arrays hold separate AnimatingTileMap objects built over one
				// PhantomTileMap, with identical constructor arguments.
				pAnims_BaseSymbols[i] = new AnimatingTileMap(animatingTileMap, null, 0, 0, 0, 0, false, 0, 0, 0);
				pAnims_FreeSymbols[i] = new AnimatingTileMap(animatingTileMap, null, 0, 0, 0, 0, false, 0, 0, 0);
			}
		}

		/// <summary>
		/// Looks up every texture by name; pick card texts come from two six-entry lists, and the
		/// other textures are loaded one name at a time.
		/// </summary>
		private void SetupTextures()
		{
			//Bkg_LuckyPick Related Symbols
			string[] pickCardNoFSTextures = new string[]
			{
				"Pick_15FS_Text",
				"Pick_5FS_Text",
				"Pick_2FS_Text",
				"Pick_7FS_Text",
				"Pick_10FS_Text",
				"Pick_QFS_Text"
			};
			// Parallel to pickCardNoFSTextures: slot i of the pick card gets one free-spin text
			// and one lower-part texture.
			string[] pickCardNoBonusTextures = new string[]
			{
				"Pick_Woman_Icon",
				"Pick_2WR_Text",
				"Pick_3WR_Text",
				"Pick_5-8-10XWR_Text",
				"Pick_Man_Icon",
				"Pick_QWR_Text"
			};
			// Six is the length of both name lists and both target arrays; for example i = 2 loads
			// Pick_2FS_Text and Pick_3WR_Text.
			for(var i=0; i<6; i++)
			{
				pTexture_PickCard_NoOfFSText[i] = GetPhantomTextureFromJSON(pickCardNoFSTextures[i]);
				pTexture_PickCard_LowerPart1[i] = GetPhantomTextureFromJSON(pickCardNoBonusTextures[i]);
			}
			pTexture_PickCard_FeatureText = GetPhantomTextureFromJSON("Pick_Feature_Text");
			
			//ProgressiveMeters
			jackpotFilenames[0] = "ProgMeter_Mini";
			jackpotFilenames[1] = "ProgMeter_Minor";
			jackpotFilenames[2] = "ProgMeter_Major";
			jackpotFilenames[3] = "ProgMeter_Grand";
			jackpotFilenames[4] = "ProgMeter_Mega";
			// Loaded through jackpotFilenames, so meter index 0 to 4 follows the same Mini-to-Mega
			// order as the coin arrays.
			pTextures_ProgressiveMeters [0] = GetPhantomTextureFromJSON (jackpotFilenames [0]);
			pTextures_ProgressiveMeters [1] = GetPhantomTextureFromJSON (jackpotFilenames [1]);
			pTextures_ProgressiveMeters [2] = GetPhantomTextureFromJSON (jackpotFilenames [2]);
			pTextures_ProgressiveMeters [3] = GetPhantomTextureFromJSON (jackpotFilenames [3]);
			pTextures_ProgressiveMeters [4] = GetPhantomTextureFromJSON (jackpotFilenames [4]);
			// Several textures reuse the symbol names from SetupSymbols (Mid1-3 and High1/High2
			// A-D), so the nudge parts are the same art as those symbols.
			pTexture_SymbolWatch = GetPhantomTextureFromJSON ("BG_Sym_Mid1");
			pTexture_SymbolRing= GetPhantomTextureFromJSON ("BG_Sym_Mid2");
			pTexture_SymbolEarRing= GetPhantomTextureFromJSON ("BG_Sym_Mid3");
			pTexture_SingleReel= GetPhantomTextureFromJSON ("Reel_01");
            pTexture_SymbolNudgeZoomMan = GetPhantomTextureFromJSON("BG_Sym_CloseHigh1");
            pTexture_SymbolNudgeZoomLady = GetPhantomTextureFromJSON("BG_Sym_CloseHigh2");
            pTexture_SymbolNudge_Man = GetPhantomTextureFromJSON("BG_Sym_HighMan");
            pTexture_SymbolNudge_Man_Part_1 = GetPhantomTextureFromJSON("BG_Sym_High1_A");
			pTexture_SymbolNudge_Man_Part_2 = GetPhantomTextureFromJSON("BG_Sym_High1_B");
			pTexture_SymbolNudge_Man_Part_3 = GetPhantomTextureFromJSON("BG_Sym_High1_C");
			pTexture_SymbolNudge_Man_Part_4 = GetPhantomTextureFromJSON("BG_Sym_High1_D");
			pTexture_SymbolNudge_Lady_Part_1 = GetPhantomTextureFromJSON("BG_Sym_High2_A");
			pTexture_SymbolNudge_Lady_Part_2 = GetPhantomTextureFromJSON("BG_Sym_High2_B");
			pTexture_SymbolNudge_Lady_Part_3 = GetPhantomTextureFromJSON("BG_Sym_High2_C");
			pTexture_SymbolNudge_Lady_Part_4 = GetPhantomTextureFromJSON("BG_Sym_High2_D");
			// Pick card frame, free-spin text and select-a-bonus text; the high-risk frame follows
			// separately.
			pTexture_PickCard = GetPhantomTextureFromJSON("PickCard_Frame01");
			pTexture_PickCard_FSText = GetPhantomTextureFromJSON("Pick_FreeSpin_Text");
			pTexture_PickCard_SelectABonus = GetPhantomTextureFromJSON("PickCard_SelectABonus_Text");
			//PickCard HighRisk Texture
			pTexture_PickCard_HighRisk = GetPhantomTextureFromJSON("PickHighRisk_Frame1");
			//Texture for x5,x8,10x Coin Collection
			pTexture_Text_5X = GetPhantomTextureFromJSON("HC_Multiplayer_5X");
			// The multiplier texts are assigned as 5X, 10X, 8X; order does not matter because each
			// has its own field.
			pTexture_Text_10X = GetPhantomTextureFromJSON("HC_Multiplayer_10X");
			pTexture_Text_8X = GetPhantomTextureFromJSON("HC_Multiplayer_8X");
			//Retrigger Box Texture
			pTexture_Retrigger_CountBox = GetPhantomTextureFromJSON("FS_AdditionalBonus_InputBox");
		}

		/// <summary>
		/// The local wheelFrameAppearFilenames and symCoinBounceFilenames hide the fields of the
		/// same name, so inside this method they hold particle names, not composition names.
		/// </summary>
		private void SetupParticles()
		{
			string[] wheelFrameAppearFilenames = new string[]{ "WheelFrameJackPot_1", "WheelFrameJackPot_2", "WheelFrameJackPot_3", "WheelFrameJackPot_4"};
			string[] symCoinBounceFilenames = new string[]{ "Mini_BWTransitionGreen", "Minor_BWTransitionPink", "Major_BWTransitionBlue", "Grand_BWTransitionYellow", "Mega_BWTransitionRed"};
			string[] symCoinFilenames = new string[]{ "BonusWheelGreen", "BonusWheelPurple", "BonusWheelBlue", "BonusWheelYellow", "BonusWheelRed"};
			pParticle_ReelAnticipation = GetParticleSystem("ReelFrame_Anticipation");
			pParticle_Nudge_Man = GetParticleSystem("HighSym_Nudge1Coin");
			pParticle_Nudge_Lady = GetParticleSystem("HighSym_Nudge2Coin");
			pParticle_BonusBG_Rays = GetParticleSystem ("BonusSparkle_Rays");
			// Only the bonus rays system calls ActivateNewStyleClipping after loading.
			pParticle_BonusBG_Rays.ActivateNewStyleClipping ();
			pParticle_Picture_Pay_Nudge_Man = GetParticleSystem("HighSym_PicturePay_ManCoin");
			pParticle_Picture_Pay_Nudge_Lady = GetParticleSystem("HighSym_PicturePay_WomanCoin");
			// Five transition systems, index-matched to the tiers through the local name list
			// (Mini green up to Mega red).
			pParticle_BonusWheels = new PhantomParticleSystem[5];
			for(int i = 0; i < 5; i++)
			{
				pParticle_BonusWheels[i] = GetParticleSystem(symCoinBounceFilenames[i]);
			}
			// Five spin systems in the same green-to-red order as the wheel compositions.
			pParticle_BonusWheelsSpin = new PhantomParticleSystem[5];
			for(int i = 0; i < 5; i++)
			{
				pParticle_BonusWheelsSpin[i] = GetParticleSystem(symCoinFilenames[i]);
			}
			//BonusWheel Transition Effect / LuckyPick
			pParticle_LuckyPickTransition = GetParticleSystem("PickCard_Transition");
			//Coin Frane Hoops
			pParticle_WheelHoop = new PhantomParticleSystem[wheelFrameAppearFilenames.Length];
			// Four hoop systems, one per wheel frame, bounded by the local name list.
			for(int i = 0; i < pParticle_WheelHoop.Length; i++)
			{
				pParticle_WheelHoop[i] = GetParticleSystem(wheelFrameAppearFilenames[i]);
			}
			// Free-spin intro/outro coins, the multiplier effect and the retrigger background and
			// number effects.
			pParticle_FSIntroOutro = GetParticleSystem("FS_CoinTransition");
			pParticle_FSMultiplier = GetParticleSystem("MultiplayerFire");
			pParticle_Retrigger_BG = GetParticleSystem("FSRetrigger");
			//BonusNumber
			pParticle_Retrigger_BonusNumber = GetParticleSystem("BonusNumber");
		}
		
		/// <summary>
		/// All fonts come from the same "Fonts1" sheet; the second argument selects each font's
		/// glyph prefix.
		/// </summary>
		private void SetUpFonts()
		{
			pFontRetriggerCount = GetPhantomFont("Fonts1", "FSTallyFont_");
			pFontJackpotValues = GetPhantomFont("Fonts1", "ProgMeterTallyFont_");
			pWinnerFont = GetPhantomFont("Fonts1", "WinnerTallyFont_");
			pBonusWheelFont = GetPhantomFont("Fonts1", "BonusWheel_");
		}
		
		/// <summary>
		/// Every sample is requested with true as the second argument; the counter i is declared
		/// once and reused by both loops.
		/// </summary>
		private void SetupSounds()
		{
			int i = 0;
			pSample_HighClassSpinMusicIntro = GetPhantomSample ("HighClass_FSMusicEnd2",true);
			pSample_HighClassBaseGameMusicLoop = GetPhantomSample ("HC_BaseGameContinuous", true);

			pSample_HighClassReelStop = GetPhantomSample("ReelStopBB3v2", true);
			pSample_RR_AnticipationWithSparkles = GetPhantomSample("RR_AnticipationWithSparkles", true);
			pSample_RetriggerCountIncrease = GetPhantomSample("HC_RetriggerText", true);
			pSample_3ReelPicturePay = GetPhantomSample("HC_PicturePay3", true);
			pSample_45ReelPicturePay = GetPhantomSample("HC_PicturePay45", true);
			pSample_BellMedium1 = GetPhantomSample("BellMedium1", true);
			pSample_CoinsMoveOutToReel = GetPhantomSample("CoinsMoveOutToReel", true);
			pSample_HighClass_FSIntroLoop = GetPhantomSample("HighClass_FSIntroLoop", true);
			pSample_HighClass_FSMusicLoop2 = GetPhantomSample("HighClass_FSMusicLoop2", true);
			pSample_PickFinal = GetPhantomSample("PickFinal", true);
			pSample_PickLight = GetPhantomSample("PickLight", true);
			pSample_RORProgSpinMusic1 = GetPhantomSample("RORProgSpinMusic1", true);
			pSample_RORProgSpinMusicIntro = GetPhantomSample("RORProgSpinMusicIntro", true);
			pSample_RORWinCredits = GetPhantomSample("RORWinCredits", true);
			// Five progressive win samples; indices 3 and 4 both load RORWinProgressiveHigh, so
			// the top two tiers play the same sound.
			pSample_RORWinProgressives[0] = GetPhantomSample("RORWinProgressive", true);
			pSample_RORWinProgressives[1] = GetPhantomSample("RORWinProgressive2", true);
			pSample_RORWinProgressives[2] = GetPhantomSample("RORWinProgressive3", true);
			pSample_RORWinProgressives[3] = GetPhantomSample("RORWinProgressiveHigh", true);
			pSample_RORWinProgressives[4] = GetPhantomSample("RORWinProgressiveHigh", true);
			pSample_RR_CoinUpgrade = GetPhantomSample("RR_CoinUpgrade", true);
			pSample_TransDiamond = GetPhantomSample("TransDiamond", true);
			pSample_TransCoins= GetPhantomSample("TransCoins", true);
			pSample_WedgeActivate = GetPhantomSample("WedgeActivate", true);
			//G-PlusDelux Bangups
			pSample_GPlusDelux_Bangups[0] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Bangups[1] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[1], true);
			pSample_GPlusDelux_Bangups[2] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[2], true);
			pSample_GPlusDelux_Bangups[3] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[3], true);
			pSample_GPlusDelux_Bangups[4] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[4], true);
			pSample_GPlusDelux_Bangups[5] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[5], true);
			pSample_GPlusDelux_Bangups[6] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[6], true);
			pSample_GPlusDelux_Bangups[7] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[7], true);
			pSample_GPlusDelux_Bangups[8] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[8], true);
			pSample_GPlusDelux_Bangups[9] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[9], true);
			pSample_GPlusDelux_Bangups[10] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[10], true);
			pSample_GPlusDelux_Bangups[11] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[11], true);
			pSample_GPlusDelux_Bangups[12] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[12], true);
			pSample_GPlusDelux_Bangups[13] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[13], true);
			pSample_GPlusDelux_Bangups[14] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[14], true);
			pSample_GPlusDelux_Bangups[15] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[15], true);
			pSample_GPlusDelux_Bangups[16] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[16], true);
			pSample_GPlusDelux_Bangups[17] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[17], true);
			pSample_GPlusDelux_Bangups[18] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[18], true);
			pSample_GPlusDelux_Bangups[19] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[19], true);
			pSample_GPlusDelux_Bangups[20] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[20], true);
			//G-PlusDelux Stingers
			pSample_GPlusDelux_Stingers[0] = null;
			pSample_GPlusDelux_Stingers[1] = null;
			pSample_GPlusDelux_Stingers[2] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[3] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[4] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[5] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[6] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[7] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[8] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[9] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[10] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[11] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[12] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[13] = GetPhantomSample(sSoundFilenames_BangUps_GPlusDelux[0], true);
			pSample_GPlusDelux_Stingers[14] = null;
			pSample_GPlusDelux_Stingers[15] = null;
			pSample_GPlusDelux_Stingers[16] = null;
			pSample_GPlusDelux_Stingers[17] = null;
			pSample_GPlusDelux_Stingers[18] = null;
			pSample_GPlusDelux_Stingers[19] = null;
			pSample_GPlusDelux_Stingers[20] = null;
			// Names end in i+1, so i = 0 loads RR_Trigger1, CoinTrigger1 and GemMove1; the bound
			// of 5 covers all three arrays.
			for (i = 0; i < pSample_Bonus_Consecutive.Length; i++)
			{
				pSample_Bonus_Consecutive [i] = GetPhantomSample ("RR_Trigger" + (i + 1), true);
				pSample_CoinTrigger[i] = GetPhantomSample ("CoinTrigger" + (i + 1), true);
				pSample_GemMove[i] = GetPhantomSample("GemMove" + (i + 1), true);
			}
			// Loads HC_Randomize1 to HC_Randomize8 into slots 0 to 7.
			for (i = 0; i < pSample_HC_Randomize.Length; i++)
			{
				pSample_HC_Randomize [i] = GetPhantomSample ("HC_Randomize" + (i + 1), true);
			}
			pSample_HC_Multiplier5x = GetPhantomSample ("HC_Multiplier2x", true); //-5X
			pSample_HC_Multiplier8x = GetPhantomSample ("HC_Multiplier3x", true);//-8X
			pSample_HC_Multiplier10x = GetPhantomSample ("HC_Multiplier5x", true);//-10X
		}

		/// <summary>
		/// The base version runs first, then the loaders; in the shown code no Setup method reads a
		/// field another one sets, so their relative order does not change what each loads.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			mathLoader = GetMathLoader();
			coordLoader = GetCoordLoader  (_DOC_COORDS);// All coords come from this doc
			SetupAEComps();
			SetupSymbols();
			SetupTextures();
			SetupParticles();
			SetUpFonts();
			SetupSounds();
		}

	}


}
