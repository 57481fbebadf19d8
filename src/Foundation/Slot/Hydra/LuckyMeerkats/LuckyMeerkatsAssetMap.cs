/*
 * Loads the Lucky Meerkats slot game's animated compositions, textures, fonts, particle systems
 * and sound samples by name, and stores each one in a public field that the rest of the game
 * reads. The constructor hands the bundle and stage size to the base AssetMap. The overridden
 * InitializeAssets hook runs the base work first, then sets the coordinate loader and math loader,
 * then fills the graphics fields, and fills the sound fields last. Related compositions and sound
 * variants are grouped into arrays whose slot numbers are fixed by the assignments below. Some
 * compositions get loop, frame-rate, clip or playback settings straight after loading. IL2CPP
 * options on the class remove the generated null, array-bounds and divide-by-zero checks, so any
 * index used on these arrays must stay within the sizes allocated here.
 */
using System;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	
public partial class LuckyMeerkatsAssetMap : AssetMap
{
	private const float 	_STANDARD_FRAMERATE = 16.0f;
	/// <summary>
	/// Every composition name passed to GetAeComposition in InitGraphics ends with this same text,
	/// written out in full inside each name string.
	/// </summary>
	private const string	CONST_STR_AE_POST	= "_AECompData";
	
	//	----------------------------------------------------------------------
	//	pubilc members ( auto generated code )
	//	----------------------------------------------------------------------
		public	MathLoader							ml_LuckyMeerkats;
		/// <summary>
		/// Eleven symbol compositions, filled in slot order 0 to 10 by InitGraphics. The wilds come
		/// first (plain at 0, x2 at 1) and the bonus symbol is last at 10, so any index used to
		/// pick a symbol's animation has to follow this order.
		/// </summary>
		public	AnimatingAEComposition[]	pAEComp_SymbolAnim;
		/// <summary>
		/// Five crate compositions. InitGraphics puts the glowing box at slot 2, and that is the
		/// only slot it sets to loop.
		/// </summary>
		public	AnimatingAEComposition[]	pAEComp_PickACrate;
		/// <summary>
		/// Twenty-one slots, but InitGraphics assigns only slot 0 and slots 4 through 20, in
		/// scattered order. Slots 1, 2 and 3 are left at the array default of null after it runs,
		/// so reading them gives null.
		/// </summary>
		public	AnimatingAEComposition[]	pAEComp_LuckyMeerkats;
		/// <summary>
		/// Eight slots, all filled by InitGraphics. Slot 2 is assigned before slot 1 there, but
		/// only the index matters to readers, not the order of assignment.
		/// </summary>
		public	AnimatingAEComposition[]	pAEComp_DaringDive;
		/// <summary>
		/// Twenty slots, every one filled by InitGraphics in scattered order. Ten of them are
		/// clipped to the single rectangle read from Coords, and several are set to loop.
		/// </summary>
		public	AnimatingAEComposition[]	pAEComp_HowHighCanYouFly;
		/// <summary>
		/// Eleven slots, all filled by InitGraphics. Slots 0 and 1 are the two set to loop.
		/// </summary>
		public	AnimatingAEComposition[]	pAEComp_CantTouchThis;
		/// <summary>
		/// Twenty slots, all filled. Slot 6 is configured through a local variable before it is
		/// stored. Slots 10 to 15 hold the croc multiplier compositions in rising order by name:
		/// 3x, 4x, 5x, 7x, 8x, 10x.
		/// </summary>
		public	AnimatingAEComposition[]	pAEComp_MotoMadness;
		/// <summary>
		/// Thirteen slots. InitGraphics fills 1 to 12 and leaves slot 0 at null.
		/// </summary>
		public	AnimatingAEComposition[]	pAEComp_WhaleBelly;
		/// <summary>
		/// Single compositions, each loaded once. Of this group, only the pond and big-win
		/// compositions are set to loop in InitGraphics.
		/// </summary>
		public	AnimatingAEComposition    pAEComp_BG_Background;
		public	AnimatingAEComposition    pAEComp_Marquees;
		public	AnimatingAEComposition    pAEComp_Bonus_Background;
		public	AnimatingAEComposition    pAEComp_Whale_Background;
		public	AnimatingAEComposition    pAEComp_Moto_Background;
		public	AnimatingAEComposition    pAEComp_Bonus_Pond;
		public	AnimatingAEComposition    pAEComp_InfoText_Logo;
		public	AnimatingAEComposition    pAEComp_InfoText_Logo_Disappear;
		public	AnimatingAEComposition    pAEComp_InfoText_AllWins2x;
		public	AnimatingAEComposition    pAEComp_Bonus_Multiplier;
		public	AnimatingAEComposition    pAEComp_Anticipation;
		public	AnimatingAEComposition    pAEComp_BigWin;
		/// <summary>
		/// Each texture field is filled once in InitGraphics from a named entry through
		/// GetPhantomTextureFromJSON. No further settings are applied to any of them.
		/// </summary>
		public	PhantomTexture        pTexture_PickACrate;
		public	PhantomTexture        pTexture_MeerkatsAwarded;
		public	PhantomTexture        pTexture_WhaleCollect;
		public	PhantomTexture        pTexture_WhaleInfo_Pick;
		public	PhantomTexture        pTexture_WhaleInfo_Again;
		public	PhantomTexture        pTexture_TreeMask;
		public	PhantomTexture        pTexture_Bonus_Wild2x;
		public	PhantomTexture        pTexture_Bonus_Wild2x_Tally;
		public	PhantomTexture        pTexture_Bonus_Croc;
		public	PhantomTexture        pTexture_MM_Croc_Mask;
		/// <summary>
		/// Three info-text textures in a fixed order: 0 is the wild text, 1 the five-lucky-meerkats
		/// text, 2 the winning-combinations text.
		/// </summary>
		public	PhantomTexture[]      pTextures_InfoText;
		/// <summary>
		/// Every font is loaded from the same first argument, Fonts1. Fonts differ only by the
		/// second-argument name, and each of those names ends with an underscore.
		/// </summary>
		public	PhantomFont	        pFont_BigWin;
		public	PhantomFont	        pFont_Bonus;
		public	PhantomFont	        pFont_Crate_Color;
		public	PhantomFont	        pFont_Crate_Grey;
		public	PhantomFont	        pFont_Crate_InfoText;
		public	PhantomFont	        pFont_HT_Tally;
		public	PhantomFont	        pFont_InfoText;
		public	PhantomFont	        pFont_Meters_Red;
		public	PhantomFont	        pFont_Meters_Yellow;
		public	PhantomFont	        pFont_MM_BigWin;
		public	PhantomFont	        pFont_MM_Tally;
		public	PhantomFont	        pFont_Winstack_Large;
		public	PhantomFont	        pFont_Winstack_Medium;
		public	PhantomFont	        pFont_Winstack_Medium_Grey;
		/// <summary>
		/// There is one font field for each of the multipliers X2, X3 and X4 and no field for any
		/// other value. Code that chooses a font by multiplier has only these three to pick from.
		/// </summary>
		public	PhantomFont	        pFont_Winstack_Multiplier_X2;
		public	PhantomFont	        pFont_Winstack_Multiplier_X3;
		public	PhantomFont	        pFont_Winstack_Multiplier_X4;
		public	PhantomFont	        pFont_Winstack_Small;
		public	PhantomFont	        pFont_Winstack_Small_Grey;
		/// <summary>
		/// Two particle systems, each loaded by name in InitGraphics. No further setup is done on
		/// them.
		/// </summary>
		public	PhantomParticleSystem pParticle_BigWin;
		public	PhantomParticleSystem pParticle_InfoText;
		/// <summary>
		/// Each single sample field is loaded once in InitSounds using the field name without its
		/// prefix. Every GetPhantomSample call passes true as its second argument.
		/// </summary>
		public	PhantomSample				sample_AnticipationSpinREVISED;
		public	PhantomSample				sample_BigWinBangup_Loop;
		public	PhantomSample				sample_BigWinBangup_Stinger;
		public	PhantomSample				sample_BigWinCompositeFade;
		/// <summary>
		/// Array fields hold numbered or named variants of one sound. Each array is sized exactly
		/// to the number of entries InitSounds writes into it.
		/// </summary>
		public	PhantomSample[]				samples_Birdy;
		public	PhantomSample				sample_BirdyRingUpREV;
		public	PhantomSample				sample_BonusAnim;
		public	PhantomSample				sample_BonusMusic;
		public	PhantomSample				sample_BonusPickingTune;
		public	PhantomSample				sample_BonusTransition;
		/// <summary>
		/// Five entries. The first two load plain names; slots 2 to 4 load the REV-suffixed names.
		/// </summary>
		public	PhantomSample[]				samples_BonusTrigger;
		public	PhantomSample				sample_BonusTriggeredHooray;
		public	PhantomSample				sample_BreakItDown;
		/// <summary>
		/// Nine variants whose names are not numbered. The slot order is exactly the order in
		/// InitSounds.
		/// </summary>
		public	PhantomSample[]				samples_BurrowBounce;
		public	PhantomSample				sample_BurrowHitshort;
		public	PhantomSample				sample_BurrowSplash;
		public	PhantomSample				sample_CantTouchThis;
		public	PhantomSample				sample_CratePick;
		/// <summary>
		/// Three slots, each loaded with the identical name CratePopUps through three separate
		/// calls.
		/// </summary>
		public	PhantomSample[]				samples_CratePopUps;
		public	PhantomSample				sample_CrocBoingWithMultiplier;
		/// <summary>
		/// Slot numbers do not follow the numerals in the names. For example, slot 1 loads
		/// CrocMeerkatBounce10, and no CrocMeerkatBounce3 is loaded, so index n is not bounce n+1.
		/// </summary>
		public	PhantomSample[]				samples_CrocMeerkatBounce;
		public	PhantomSample				sample_CrocMouthPlugSnareRoll;
		public	PhantomSample				sample_CrocPopUp;
		public	PhantomSample				sample_CrowdBoo;
		public	PhantomSample				sample_CrowdWow;
		public	PhantomSample				sample_CrowdYay;
		public	PhantomSample[]				samples_DangleNEW;
		public	PhantomSample[]				samples_DiveJudge;
		public	PhantomSample[]				samples_DiveScore;
		public	PhantomSample				sample_DiverBadDiveTakeoff;
		public	PhantomSample				sample_DiverDrumRoll;
		public	PhantomSample				sample_DiverEndFanfare;
		public	PhantomSample				sample_DiverEndFanfareREV2;
		public	PhantomSample				sample_DiverGoodDiveTakeoff;
		public	PhantomSample				sample_DiverMusic;
		public	PhantomSample				sample_DiverSplashCrash;
		public	PhantomSample				sample_Double;
		public	PhantomSample				sample_FinalBonusTallyScreenFINAL;
		public	PhantomSample				sample_HammerBurrowPop;
		public	PhantomSample				sample_HammerEndFanfare;
		/// <summary>
		/// Ten entries, not all named as verses. Slot 0 is Hammertime, slot 1 the outro, and the
		/// numbered verses sit at slots 4, 5, 7 and 9.
		/// </summary>
		public	PhantomSample[]				samples_HammerMusicVerse;
		public	PhantomSample				sample_HighFlyJetPackLemming;
		public	PhantomSample				sample_HighFlySpaceRiseAgain;
		public	PhantomSample				sample_HighFlySpacewFX;
		public	PhantomSample				sample_HighFlyStart3;
		public	PhantomSample				sample_HighFlySynthPortUp1;
		public	PhantomSample				sample_HighFlySynthPortUp2;
		public	PhantomSample				sample_HighPayAnim;
		public	PhantomSample				sample_HowHighBangup_Loop;
		public	PhantomSample				sample_HowHighBangup_Stinger;
		public	PhantomSample				sample_HowHighFanfarewVox;
		public	PhantomSample				sample_LM_GameIntro;
		public	PhantomSample[]				samples_LimbEntrance;
		public	PhantomSample[]				samples_LimbJumpOff;
		public	PhantomSample				sample_LogoPoof;
		public	PhantomSample				sample_LogoWildREV2;
		public	PhantomSample[]				samples_MeerKatPullUp;
		public	PhantomSample				sample_MeerkatChange;
		public	PhantomSample				sample_MeerkatEnter3;
		public	PhantomSample				sample_MeerkatJumpShort;
		public	PhantomSample				sample_MeerkatScrabble;
		public	PhantomSample				sample_MeerkatsAwardedReveal;
		public	PhantomSample[]				samples_MeerkoDancePose;
		public	PhantomSample[]				samples_MeerkoDance;
		public	PhantomSample				sample_MeerkoDanceSPIN;
		public	PhantomSample				sample_MeerkoDivingBoard;
		public	PhantomSample				sample_MeerkoFall1;
		public	PhantomSample				sample_MeerkoFall2;
		public	PhantomSample				sample_MeerkoLimbJump;
		public	PhantomSample				sample_MeerkoMotoJumpREV;
		public	PhantomSample				sample_MeerkoMotoPeelout;
		public	PhantomSample				sample_MeerkoMusicRadioMix;
		public	PhantomSample				sample_MeerkoRiseAgain;
		public	PhantomSample				sample_MeerkoSpaceRiseAgain;
		public	PhantomSample				sample_MeerkoTheMagnifAppears;
		public	PhantomSample				sample_MeerkoWinAnimation;
		public	PhantomSample				sample_MotoChomp;
		public	PhantomSample				sample_MotoChutePhew;
		public	PhantomSample				sample_MotoCreditAward;
		/// <summary>
		/// Four entries whose order differs from the name numbers: slot 1 loads MotoCrocBounce4,
		/// and slots 2 and 3 load 2 and 3.
		/// </summary>
		public	PhantomSample[]				samples_MotoCrocBounce;
		public	PhantomSample				sample_MotoCycleSpinning;
		public	PhantomSample				sample_MotoDrumRoll;
		public	PhantomSample				sample_MotoFanfare;
		public	PhantomSample				sample_MotoFlameoutUhOhInterlude;
		public	PhantomSample				sample_MotoLanding;
		public	PhantomSample				sample_MotoMotoFallREV;
		public	PhantomSample				sample_MotoMultiplierLoopdLoop;
		public	PhantomSample				sample_MotoRampLights;
		/// <summary>
		/// Sixteen greeting variants, in alphabetical order by loaded name.
		/// </summary>
		public	PhantomSample[]				samples_Pop;
		public	PhantomSample				sample_Quadruple;
		/// <summary>
		/// Nine entries where slot n loads ReelSpin with the number n+1, so slot 0 is ReelSpin1 and
		/// slot 8 is ReelSpin9.
		/// </summary>
		public	PhantomSample[]				samples_ReelSpin;
		public	PhantomSample				sample_ScatterAnim;
		public	PhantomSample				sample_SpaceCreditFlash;
		public	PhantomSample				sample_SpaceshipCreditReveal;
		public	PhantomSample				sample_SpaceshipEnterAndExit;
		public	PhantomSample				sample_Triple;
		public	PhantomSample				sample_TwoXMultiplier;
		public	PhantomSample				sample_TwoxWildZIP;
		public	PhantomSample				sample_Upsadaisy;
		public	PhantomSample				sample_VOHowHighCanHeFly;
		public	PhantomSample				sample_VOMeerkoTheMagnificent;
		public	PhantomSample				sample_VOMeerkosDaringDive;
		public	PhantomSample				sample_VOMotoMadness;
		public	PhantomSample				sample_WHALETUNEFINAL;
		public	PhantomSample				sample_WaterSplash;
		public	PhantomSample				sample_WhaleAppearsREV;
		public	PhantomSample				sample_WhaleGulp;
		public	PhantomSample				sample_WhaleMatchPoof;
		public	PhantomSample				sample_WhaleMatchStrike;
		public	PhantomSample				sample_WhalePick1;
		public	PhantomSample				sample_WhalePickCollect;
		public	PhantomSample				sample_WhaleTally;
		public	PhantomSample				sample_WhistlingWindLoop;
		public	PhantomSample				sample_lmngs_bangup_loop;
		public	PhantomSample				sample_lmngs_bangup_stinger;
		public	PhantomSample				sample_reelstop;
	
	//	----------------------------------------------------------------------
	//	constructors
	//	----------------------------------------------------------------------
		public LuckyMeerkatsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) 
		{
		}

		
	/// <summary>
	/// Called through the base AssetMap's initialization path rather than directly. It fills every
	/// field declared above and sets the two loader references.
	/// </summary>
	protected override void	InitializeAssets()		
	{
		// Runs first, so whatever the base sets up is in place before the lookups below call
		// GetCoordLoader, GetMathLoader and the other getters.
		base.InitializeAssets();

		// Assigned before InitGraphics runs. InitGraphics is the only step here that reads a
		// rectangle through Coords.
		assetMapCoordLoader	= GetCoordLoader("LuckyMeerKats_COORDS");
		// Stored in the class's own field so game code can reach the math loader from this asset
		// map.
		ml_LuckyMeerkats = GetMathLoader();

		// Graphics are loaded before sounds. The two methods write disjoint sets of fields.
		InitGraphics();
		// Loads every PhantomSample field and sample array declared above. Nothing else in this
		// class writes to them.
		InitSounds();
	}
	
	/// <summary>
	/// Each sound is looked up once by name. Each array is allocated at its exact size and then
	/// filled slot by slot. Adding a variant means raising the array size along with adding its
	/// assignment, or the new index will fall outside the array.
	/// </summary>
	private void InitSounds()
	{
		sample_AnticipationSpinREVISED = GetPhantomSample("AnticipationSpinREVISED", true);
		sample_BigWinBangup_Loop = GetPhantomSample("BigWinBangup_Loop", true);
		sample_BigWinBangup_Stinger = GetPhantomSample("BigWinBangup_Stinger", true);
		sample_BigWinCompositeFade = GetPhantomSample("BigWinCompositeFade", true);
		// Size 3, filled at 0, 1 and 2 from Birdy1 to Birdy3.
		samples_Birdy = new PhantomSample[3];
		 samples_Birdy[0] = GetPhantomSample("Birdy1", true);
		 samples_Birdy[1] = GetPhantomSample("Birdy2", true);
		 samples_Birdy[2] = GetPhantomSample("Birdy3", true);
		sample_BirdyRingUpREV = GetPhantomSample("BirdyRingUpREV", true);
		sample_BonusAnim = GetPhantomSample("BonusAnim", true);
		sample_BonusMusic = GetPhantomSample("BonusMusic", true);
		sample_BonusPickingTune = GetPhantomSample("BonusPickingTune", true);
		sample_BonusTransition = GetPhantomSample("BonusTransition", true);
		// Size 5 matches the five assignments that follow, from index 0 to 4.
		samples_BonusTrigger = new PhantomSample[5];
		 samples_BonusTrigger[0] = GetPhantomSample("BonusTrigger1", true);
		 samples_BonusTrigger[1] = GetPhantomSample("BonusTrigger2", true);
		 samples_BonusTrigger[2] = GetPhantomSample("BonusTrigger3REV", true);
		 samples_BonusTrigger[3] = GetPhantomSample("BonusTrigger4REV", true);
		 samples_BonusTrigger[4] = GetPhantomSample("BonusTrigger5REV", true);
		sample_BonusTriggeredHooray = GetPhantomSample("BonusTriggeredHooray", true);
		sample_BreakItDown = GetPhantomSample("BreakItDown", true);
		// Size 9 for the nine burrow-bounce voice variants, in slots 0 to 8.
		samples_BurrowBounce = new PhantomSample[9];
		 samples_BurrowBounce[0] = GetPhantomSample("BurrowBounceOw", true);
		 samples_BurrowBounce[1] = GetPhantomSample("BurrowBounceOof", true);
		 samples_BurrowBounce[2] = GetPhantomSample("BurrowBounceAh1", true);
		 samples_BurrowBounce[3] = GetPhantomSample("BurrowBounceOuch2", true);
		 samples_BurrowBounce[4] = GetPhantomSample("BurrowBounceMmHigh", true);
		 samples_BurrowBounce[5] = GetPhantomSample("BurrowBounceAh", true);
		 samples_BurrowBounce[6] = GetPhantomSample("BurrowBounceDoh", true);
		 samples_BurrowBounce[7] = GetPhantomSample("BurrowBounceMm", true);
		 samples_BurrowBounce[8] = GetPhantomSample("BurrowBounceOuch", true);
		sample_BurrowHitshort = GetPhantomSample("BurrowHitshort", true);
		sample_BurrowSplash = GetPhantomSample("BurrowSplash", true);
		sample_CantTouchThis = GetPhantomSample("CantTouchThis", true);
		sample_CratePick = GetPhantomSample("CratePick", true);
		// All three slots request the same name. Whether they end up as separate sample objects
		// depends on GetPhantomSample.
		samples_CratePopUps = new PhantomSample[3];
		 samples_CratePopUps[0] = GetPhantomSample("CratePopUps", true);
		 samples_CratePopUps[1] = GetPhantomSample("CratePopUps", true);
		 samples_CratePopUps[2] = GetPhantomSample("CratePopUps", true);
		sample_CrocBoingWithMultiplier = GetPhantomSample("CrocBoingWithMultiplier", true);
		// Slot numbers follow the order of these lines, not the numerals in the names.
		samples_CrocMeerkatBounce = new PhantomSample[9];
		 samples_CrocMeerkatBounce[0] = GetPhantomSample("CrocMeerkatBounce1", true);
		 samples_CrocMeerkatBounce[1] = GetPhantomSample("CrocMeerkatBounce10", true);
		 samples_CrocMeerkatBounce[2] = GetPhantomSample("CrocMeerkatBounce2", true);
		 samples_CrocMeerkatBounce[3] = GetPhantomSample("CrocMeerkatBounce4", true);
		 samples_CrocMeerkatBounce[4] = GetPhantomSample("CrocMeerkatBounce5", true);
		 samples_CrocMeerkatBounce[5] = GetPhantomSample("CrocMeerkatBounce6", true);
		 samples_CrocMeerkatBounce[6] = GetPhantomSample("CrocMeerkatBounce7", true);
		 samples_CrocMeerkatBounce[7] = GetPhantomSample("CrocMeerkatBounce8", true);
		 samples_CrocMeerkatBounce[8] = GetPhantomSample("CrocMeerkatBounce9", true);
		sample_CrocMouthPlugSnareRoll = GetPhantomSample("CrocMouthPlugSnareRoll", true);
		sample_CrocPopUp = GetPhantomSample("CrocPopUp", true);
		sample_CrowdBoo = GetPhantomSample("CrowdBoo", true);
		sample_CrowdWow = GetPhantomSample("CrowdWow", true);
		sample_CrowdYay = GetPhantomSample("CrowdYay", true);
		// Three three-entry arrays in a row, each filled from names numbered 1 to 3 in slots 0 to
		// 2.
		samples_DangleNEW = new PhantomSample[3];
		 samples_DangleNEW[0] = GetPhantomSample("DangleNEW1", true);
		 samples_DangleNEW[1] = GetPhantomSample("DangleNEW2", true);
		 samples_DangleNEW[2] = GetPhantomSample("DangleNEW3", true);
		samples_DiveJudge = new PhantomSample[3];
		 samples_DiveJudge[0] = GetPhantomSample("DiveJudge1", true);
		 samples_DiveJudge[1] = GetPhantomSample("DiveJudge2", true);
		 samples_DiveJudge[2] = GetPhantomSample("DiveJudge3", true);
		samples_DiveScore = new PhantomSample[3];
		 samples_DiveScore[0] = GetPhantomSample("DiveScore1", true);
		 samples_DiveScore[1] = GetPhantomSample("DiveScore2", true);
		 samples_DiveScore[2] = GetPhantomSample("DiveScore3", true);
		sample_DiverBadDiveTakeoff = GetPhantomSample("DiverBadDiveTakeoff", true);
		sample_DiverDrumRoll = GetPhantomSample("DiverDrumRoll", true);
		sample_DiverEndFanfare = GetPhantomSample("DiverEndFanfare", true);
		sample_DiverEndFanfareREV2 = GetPhantomSample("DiverEndFanfareREV2", true);
		sample_DiverGoodDiveTakeoff = GetPhantomSample("DiverGoodDiveTakeoff", true);
		sample_DiverMusic = GetPhantomSample("DiverMusic", true);
		sample_DiverSplashCrash = GetPhantomSample("DiverSplashCrash", true);
		sample_Double = GetPhantomSample("Double", true);
		sample_FinalBonusTallyScreenFINAL = GetPhantomSample("FinalBonusTallyScreenFINAL", true);
		sample_HammerBurrowPop = GetPhantomSample("HammerBurrowPop", true);
		sample_HammerEndFanfare = GetPhantomSample("HammerEndFanfare", true);
		// Ten slots in the listed order. Index 0 is Hammertime and index 9 is HammerMusicVerse4.
		samples_HammerMusicVerse = new PhantomSample[10];
		 samples_HammerMusicVerse[0] = GetPhantomSample("Hammertime", true);
		 samples_HammerMusicVerse[1] = GetPhantomSample("HammerMusicOutro", true);
		 samples_HammerMusicVerse[2] = GetPhantomSample("HammerMusicWhoas", true);
		 samples_HammerMusicVerse[3] = GetPhantomSample("HammerMusicCantTouchThis", true);
		 samples_HammerMusicVerse[4] = GetPhantomSample("HammerMusicVerse1", true);
		 samples_HammerMusicVerse[5] = GetPhantomSample("HammerMusicVerse2", true);
		 samples_HammerMusicVerse[6] = GetPhantomSample("HammerMusicBreakdown", true);
		 samples_HammerMusicVerse[7] = GetPhantomSample("HammerMusicVerse3", true);
		 samples_HammerMusicVerse[8] = GetPhantomSample("HammerMusicHoHo", true);
		 samples_HammerMusicVerse[9] = GetPhantomSample("HammerMusicVerse4", true);
		sample_HighFlyJetPackLemming = GetPhantomSample("HighFlyJetPackLemming", true);
		sample_HighFlySpaceRiseAgain = GetPhantomSample("HighFlySpaceRiseAgain", true);
		sample_HighFlySpacewFX = GetPhantomSample("HighFlySpacewFX", true);
		sample_HighFlyStart3 = GetPhantomSample("HighFlyStart3", true);
		sample_HighFlySynthPortUp1 = GetPhantomSample("HighFlySynthPortUp1", true);
		sample_HighFlySynthPortUp2 = GetPhantomSample("HighFlySynthPortUp2", true);
		sample_HighPayAnim = GetPhantomSample("HighPayAnim", true);
		sample_HowHighBangup_Loop = GetPhantomSample("HowHighBangup_Loop", true);
		sample_HowHighBangup_Stinger = GetPhantomSample("HowHighBangup_Stinger", true);
		sample_HowHighFanfarewVox = GetPhantomSample("HowHighFanfarewVox", true);
		sample_LM_GameIntro = GetPhantomSample("LM_GameIntro", true);
		// Both limb arrays have five slots, and each slot n loads the name numbered n+1.
		samples_LimbEntrance = new PhantomSample[5];
		 samples_LimbEntrance[0] = GetPhantomSample("LimbEntrance1", true);
		 samples_LimbEntrance[1] = GetPhantomSample("LimbEntrance2", true);
		 samples_LimbEntrance[2] = GetPhantomSample("LimbEntrance3", true);
		 samples_LimbEntrance[3] = GetPhantomSample("LimbEntrance4", true);
		 samples_LimbEntrance[4] = GetPhantomSample("LimbEntrance5", true);
		samples_LimbJumpOff = new PhantomSample[5];
		 samples_LimbJumpOff[0] = GetPhantomSample("LimbJumpOff1", true);
		 samples_LimbJumpOff[1] = GetPhantomSample("LimbJumpOff2", true);
		 samples_LimbJumpOff[2] = GetPhantomSample("LimbJumpOff3", true);
		 samples_LimbJumpOff[3] = GetPhantomSample("LimbJumpOff4", true);
		 samples_LimbJumpOff[4] = GetPhantomSample("LimbJumpOff5", true);
		sample_LogoPoof = GetPhantomSample("LogoPoof", true);
		sample_LogoWildREV2 = GetPhantomSample("LogoWildREV2", true);
		samples_MeerKatPullUp = new PhantomSample[3];
		 samples_MeerKatPullUp[0] = GetPhantomSample("MeerKatPullUp1", true);
		 samples_MeerKatPullUp[1] = GetPhantomSample("MeerKatPullUp2", true);
		 samples_MeerKatPullUp[2] = GetPhantomSample("MeerKatPullUp3", true);
		sample_MeerkatChange = GetPhantomSample("MeerkatChange", true);
		sample_MeerkatEnter3 = GetPhantomSample("MeerkatEnter3", true);
		sample_MeerkatJumpShort = GetPhantomSample("MeerkatJumpShort", true);
		sample_MeerkatScrabble = GetPhantomSample("MeerkatScrabble", true);
		sample_MeerkatsAwardedReveal = GetPhantomSample("MeerkatsAwardedReveal", true);
		// Five poses. Slots 3 and 4 load the Bang and Cmon2 names instead of a fourth and fifth
		// numbered pose.
		samples_MeerkoDancePose = new PhantomSample[5];
		 samples_MeerkoDancePose[0] = GetPhantomSample("MeerkoDancePose1", true);
		 samples_MeerkoDancePose[1] = GetPhantomSample("MeerkoDancePose2", true);
		 samples_MeerkoDancePose[2] = GetPhantomSample("MeerkoDancePose3", true);
		 samples_MeerkoDancePose[3] = GetPhantomSample("MeerkoDanceBang", true);
		 samples_MeerkoDancePose[4] = GetPhantomSample("MeerkoDanceCmon2", true);
		sample_MeerkoDanceSPIN = GetPhantomSample("MeerkoDanceSPIN", true);
		// Six dance vocal variants loaded into slots 0 to 5.
		samples_MeerkoDance = new PhantomSample[6];
		 samples_MeerkoDance[0] = GetPhantomSample("MeerkoDanceUh", true);
		 samples_MeerkoDance[1] = GetPhantomSample("MeerkoDanceUh2", true);
		 samples_MeerkoDance[2] = GetPhantomSample("MeerkoDanceUhHuh", true);
		 samples_MeerkoDance[3] = GetPhantomSample("MeerkoDanceWhoo", true);
		 samples_MeerkoDance[4] = GetPhantomSample("MeerkoDanceWhoo2", true);
		 samples_MeerkoDance[5] = GetPhantomSample("MeerkoDanceYeah", true);
		sample_MeerkoDivingBoard = GetPhantomSample("MeerkoDivingBoard", true);
		sample_MeerkoFall1 = GetPhantomSample("MeerkoFall1", true);
		sample_MeerkoFall2 = GetPhantomSample("MeerkoFall2", true);
		sample_MeerkoLimbJump = GetPhantomSample("MeerkoLimbJump", true);
		sample_MeerkoMotoJumpREV = GetPhantomSample("MeerkoMotoJumpREV", true);
		sample_MeerkoMotoPeelout = GetPhantomSample("MeerkoMotoPeelout", true);
		sample_MeerkoMusicRadioMix = GetPhantomSample("MeerkoMusicRadioMix", true);
		sample_MeerkoRiseAgain = GetPhantomSample("MeerkoRiseAgain", true);
		sample_MeerkoSpaceRiseAgain = GetPhantomSample("MeerkoSpaceRiseAgain", true);
		sample_MeerkoTheMagnifAppears = GetPhantomSample("MeerkoTheMagnifAppears", true);
		sample_MeerkoWinAnimation = GetPhantomSample("MeerkoWinAnimation", true);
		sample_MotoChomp = GetPhantomSample("MotoChomp", true);
		sample_MotoChutePhew = GetPhantomSample("MotoChutePhew", true);
		sample_MotoCreditAward = GetPhantomSample("MotoCreditAward", true);
		// Four slots. Slot 1 takes MotoCrocBounce4, which moves 2 and 3 to slots 2 and 3.
		samples_MotoCrocBounce = new PhantomSample[4];
		 samples_MotoCrocBounce[0] = GetPhantomSample("MotoCrocBounce1", true);
		 samples_MotoCrocBounce[1] = GetPhantomSample("MotoCrocBounce4", true);
		 samples_MotoCrocBounce[2] = GetPhantomSample("MotoCrocBounce2", true);
		 samples_MotoCrocBounce[3] = GetPhantomSample("MotoCrocBounce3", true);
		sample_MotoCycleSpinning = GetPhantomSample("MotoCycleSpinning", true);
		sample_MotoDrumRoll = GetPhantomSample("MotoDrumRoll", true);
		sample_MotoFanfare = GetPhantomSample("MotoFanfare", true);
		sample_MotoFlameoutUhOhInterlude = GetPhantomSample("MotoFlameoutUhOhInterlude", true);
		sample_MotoLanding = GetPhantomSample("MotoLanding", true);
		sample_MotoMotoFallREV = GetPhantomSample("MotoMotoFallREV", true);
		sample_MotoMultiplierLoopdLoop = GetPhantomSample("MotoMultiplierLoopdLoop", true);
		sample_MotoRampLights = GetPhantomSample("MotoRampLights", true);
		// Sixteen slots, filled 0 to 15 with the greeting names.
		samples_Pop = new PhantomSample[16];
		 samples_Pop[0] = GetPhantomSample("PopHello", true);
		 samples_Pop[1] = GetPhantomSample("PopHello2", true);
		 samples_Pop[2] = GetPhantomSample("PopHey", true);
		 samples_Pop[3] = GetPhantomSample("PopHey3", true);
		 samples_Pop[4] = GetPhantomSample("PopHeyHey", true);
		 samples_Pop[5] = GetPhantomSample("PopHeyThere", true);
		 samples_Pop[6] = GetPhantomSample("PopHi", true);
		 samples_Pop[7] = GetPhantomSample("PopHi3", true);
		 samples_Pop[8] = GetPhantomSample("PopHi4", true);
		 samples_Pop[9] = GetPhantomSample("PopHi5", true);
		 samples_Pop[10] = GetPhantomSample("PopHiThere", true);
		 samples_Pop[11] = GetPhantomSample("PopHowAreYa", true);
		 samples_Pop[12] = GetPhantomSample("PopHowDo", true);
		 samples_Pop[13] = GetPhantomSample("PopHowYaDoin", true);
		 samples_Pop[14] = GetPhantomSample("PopWhatsUp", true);
		 samples_Pop[15] = GetPhantomSample("PopYo", true);
		sample_Quadruple = GetPhantomSample("Quadruple", true);
		// Nine slots: ReelSpin1 at index 0 through ReelSpin9 at index 8.
		samples_ReelSpin = new PhantomSample[9];
		 samples_ReelSpin[0] = GetPhantomSample("ReelSpin1", true);
		 samples_ReelSpin[1] = GetPhantomSample("ReelSpin2", true);
		 samples_ReelSpin[2] = GetPhantomSample("ReelSpin3", true);
		 samples_ReelSpin[3] = GetPhantomSample("ReelSpin4", true);
		 samples_ReelSpin[4] = GetPhantomSample("ReelSpin5", true);
		 samples_ReelSpin[5] = GetPhantomSample("ReelSpin6", true);
		 samples_ReelSpin[6] = GetPhantomSample("ReelSpin7", true);
		 samples_ReelSpin[7] = GetPhantomSample("ReelSpin8", true);
		 samples_ReelSpin[8] = GetPhantomSample("ReelSpin9", true);
		sample_ScatterAnim = GetPhantomSample("ScatterAnim", true);
		sample_SpaceCreditFlash = GetPhantomSample("SpaceCreditFlash", true);
		sample_SpaceshipCreditReveal = GetPhantomSample("SpaceshipCreditReveal", true);
		sample_SpaceshipEnterAndExit = GetPhantomSample("SpaceshipEnterAndExit", true);
		sample_Triple = GetPhantomSample("Triple", true);
		sample_TwoXMultiplier = GetPhantomSample("TwoXMultiplier", true);
		sample_TwoxWildZIP = GetPhantomSample("TwoxWildZIP", true);
		sample_Upsadaisy = GetPhantomSample("Upsadaisy", true);
		sample_VOHowHighCanHeFly = GetPhantomSample("VOHowHighCanHeFly", true);
		sample_VOMeerkoTheMagnificent = GetPhantomSample("VOMeerkoTheMagnificent", true);
		sample_VOMeerkosDaringDive = GetPhantomSample("VOMeerkosDaringDive", true);
		sample_VOMotoMadness = GetPhantomSample("VOMotoMadness", true);
		sample_WHALETUNEFINAL = GetPhantomSample("WHALETUNEFINAL", true);
		sample_WaterSplash = GetPhantomSample("WaterSplash", true);
		sample_WhaleAppearsREV = GetPhantomSample("WhaleAppearsREV", true);
		sample_WhaleGulp = GetPhantomSample("WhaleGulp", true);
		sample_WhaleMatchPoof = GetPhantomSample("WhaleMatchPoof", true);
		sample_WhaleMatchStrike = GetPhantomSample("WhaleMatchStrike", true);
		sample_WhalePick1 = GetPhantomSample("WhalePick1", true);
		sample_WhalePickCollect = GetPhantomSample("WhalePickCollect", true);
		sample_WhaleTally = GetPhantomSample("WhaleTally", true);
		sample_WhistlingWindLoop = GetPhantomSample("WhistlingWindLoop", true);
		sample_lmngs_bangup_loop = GetPhantomSample("lmngs_bangup_loop", true);
		sample_lmngs_bangup_stinger = GetPhantomSample("lmngs_bangup_stinger", true);
		// Last sound loaded. After this line every sample field and array declared above has been
		// assigned.
		sample_reelstop = GetPhantomSample("reelstop", true);
	}
	
	/// <summary>
	/// Loads particles, fonts, textures and compositions in that order. It configures some
	/// compositions immediately after each lookup. Per-bonus arrays are allocated at a fixed size
	/// and filled by explicit index, so the index, not the line order, decides where each
	/// composition lives.
	/// </summary>
	private void InitGraphics()
	{
		//	font initializations
		pParticle_BigWin = GetParticleSystem("LM_Big_Win");
		// Both particle systems are plain lookups by name, with no extra settings.
		pParticle_InfoText = GetParticleSystem("LM_Big_Win_Infotext_Money");
		// All fonts come from Fonts1, with a distinct second-argument name each.
		pFont_BigWin = GetPhantomFont("Fonts1", "BigWinFont_");
		pFont_Bonus = GetPhantomFont("Fonts1", "Bonus_Tally_");
		pFont_Crate_Color = GetPhantomFont("Fonts1", "Crate_AwardsFontLargeFG_");
		pFont_Crate_Grey = GetPhantomFont("Fonts1", "Crate_Grey_outFontLargeFG_");
		pFont_Crate_InfoText = GetPhantomFont("Fonts1", "Crate_InfotextFontLargeFG_");
		pFont_HT_Tally = GetPhantomFont("Fonts1", "HT_Tally_");
		pFont_InfoText = GetPhantomFont("Fonts1", "InfotextFontLarge_");
		pFont_Meters_Red = GetPhantomFont("Fonts1", "Meters_Tally_Red_");
		pFont_Meters_Yellow = GetPhantomFont("Fonts1", "Meters_Tally_Yellow_");
		pFont_MM_BigWin = GetPhantomFont("Fonts1", "MM_BigWin_");
		pFont_MM_Tally = GetPhantomFont("Fonts1", "MM_Tally_");
		pFont_Winstack_Large = GetPhantomFont("Fonts1", "WinstackFontLargeFG_");
		pFont_Winstack_Medium = GetPhantomFont("Fonts1", "WinstackFont_MediumFG_");
		pFont_Winstack_Medium_Grey = GetPhantomFont("Fonts1", "WinstackFontMediumFG_NonSelected_");
		pFont_Winstack_Multiplier_X2 = GetPhantomFont("Fonts1", "WinstackFontMultiplierX2FG_");
		pFont_Winstack_Multiplier_X3 = GetPhantomFont("Fonts1", "WinstackFontMultiplierX3FG_");
		pFont_Winstack_Multiplier_X4 = GetPhantomFont("Fonts1", "WinstackFontMultiplierX4FG_");
		pFont_Winstack_Small = GetPhantomFont("Fonts1", "WinstackFontSmallFG_");
		pFont_Winstack_Small_Grey = GetPhantomFont("Fonts1", "WinstackNonSelectedFontSmallFG_");
		
		//	texture images for UI
		
		pTexture_PickACrate = GetPhantomTextureFromJSON("Infotext_Pick_A_Crate");
		// Texture lookups go through JSON-described entries by name. Each field gets exactly one
		// image.
		pTexture_MeerkatsAwarded = GetPhantomTextureFromJSON("Infotext_Meerkats_Awarded");
		pTexture_WhaleCollect = GetPhantomTextureFromJSON("WhaleBonus_Collect");
		pTexture_WhaleInfo_Pick = GetPhantomTextureFromJSON("WhaleBonus_Title01");
		pTexture_WhaleInfo_Again = GetPhantomTextureFromJSON("WhaleBonus_Title02");
		pTexture_TreeMask = GetPhantomTextureFromJSON("Tree_Mask");
		pTexture_Bonus_Wild2x = GetPhantomTextureFromJSON("Bonus_2x_Multiplier");
		pTexture_Bonus_Wild2x_Tally = GetPhantomTextureFromJSON("Bonus_2x_Multiplier_EndTally");
		pTexture_Bonus_Croc = GetPhantomTextureFromJSON("Bonus_Croc_01");
		pTexture_MM_Croc_Mask = GetPhantomTextureFromJSON("Motor_Madness_Layout_02");

		// Allocated at size 3, matching the three assignments that follow.
		pTextures_InfoText = new PhantomTexture[3];
		
		pTextures_InfoText[0] = GetPhantomTextureFromJSON("Infotext_wild");
		pTextures_InfoText[1] = GetPhantomTextureFromJSON("Infotext_5LuckyMeerkats");
		pTextures_InfoText[2] = GetPhantomTextureFromJSON("Infotext_Winning_combinations");
		
		//	ae composition initializations
		
		//	ae only with simple initialization		
		pAEComp_BG_Background = GetAeComposition("BG_background_AECompData");
		// Simple compositions that need no extra configuration except the loop settings below.
		pAEComp_Marquees = GetAeComposition("Marquee_FRM_AECompData");
		pAEComp_Bonus_Background = GetAeComposition("Bkg_LuckyMeerkat_Bonus_AECompData");
		pAEComp_Whale_Background = GetAeComposition("Bkg_Whale_Bonus_AECompData");
		pAEComp_Moto_Background = GetAeComposition("Bkg_MotoMadness_AECompData");
		pAEComp_Bonus_Pond = GetAeComposition("LMBonus_Pond_Animation_AECompData");
		// The pond animation is set to loop with the same arguments, true and -1, used for every
		// looping composition in this method.
		pAEComp_Bonus_Pond.SetLoopFlag(true, -1);
		pAEComp_InfoText_Logo = GetAeComposition("Infotext_LuckyMeerkats_AECompData");
		pAEComp_InfoText_Logo_Disappear = GetAeComposition("Infotext_LuckyMeerkats_Disappears_AECompData");
		pAEComp_InfoText_AllWins2x = GetAeComposition("Infotext_Wilds_2x_AECompData");
		pAEComp_Bonus_Multiplier = GetAeComposition("LMBonus_Multipliers_AECompData");
		pAEComp_Anticipation = GetAeComposition("Bonus_Anticpation_AECompData");

		// The big-win composition is loaded and then set to loop, like the pond.
		pAEComp_BigWin = GetAeComposition("Big_Win_Animation_AECompData");
		pAEComp_BigWin.SetLoopFlag(true, -1);

		//	ae with more detailed initialization ( has arrays )
		
		pAEComp_PickACrate = new AnimatingAEComposition[5];
		// Five slots filled 0 to 4 in order. Only slot 2 gets a setting.
		pAEComp_PickACrate[0] = GetAeComposition("Pick_A_Crate_AECompData");
		pAEComp_PickACrate[1] = GetAeComposition("Pick_A_Crate_BoxAnimation_AECompData");
		pAEComp_PickACrate[2] = GetAeComposition("Pick_A_Crate_BoxGlowing_AECompData");
			// The glowing-box composition loops; the other crate compositions are left as loaded.
			pAEComp_PickACrate[2].SetLoopFlag(true, -1);
		pAEComp_PickACrate[3] = GetAeComposition("Pick_A_Crate_BoxOpening_AECompData");
		pAEComp_PickACrate[4] = GetAeComposition("Pick_A_Crate_Box_Grey_AECompData");
		
		// Allocated at 21 slots. The assignments skip indices 1 to 3 and are made out of numeric
		// order, for example 17 before 10 and 9 after 11.
		pAEComp_LuckyMeerkats = new AnimatingAEComposition[21];
		pAEComp_LuckyMeerkats[0] = GetAeComposition("LMBonus_Money_AECompData");
		pAEComp_LuckyMeerkats[4] = GetAeComposition("LMBonus_Mystery_Bonus_Animation_AECompData");
		pAEComp_LuckyMeerkats[5] = GetAeComposition("Meerkat_ArmsFlapping_Bonus_AECompData");
		pAEComp_LuckyMeerkats[6] = GetAeComposition("Meerkat_ArmsFlapping_FlyingUp_AECompData");
			// The flying-up and flying-down compositions are both forced to a frame rate of 60,
			// whatever rate they loaded with.
			pAEComp_LuckyMeerkats[6].SetFrameRate(60);
		pAEComp_LuckyMeerkats[7] = GetAeComposition("Meerkat_ArmsFlapping_FlyingDown_AECompData");
			pAEComp_LuckyMeerkats[7].SetFrameRate(60);
		pAEComp_LuckyMeerkats[8] = GetAeComposition("Meerkat_Jumping_Down_Bonus_AECompData");
		pAEComp_LuckyMeerkats[17] = GetAeComposition("Meerkat_Jumping_ToWater_AECompData");
			// Playback is set from frame 0 to frame 22 at rate 30, with false in the fourth
			// argument.
			pAEComp_LuckyMeerkats[17].SetPlaybackInfo(0, 22, 30, false, 0, 0,  0);
		pAEComp_LuckyMeerkats[10] = GetAeComposition("Meerkat_Flying_Across_01_AECompData");
		pAEComp_LuckyMeerkats[11] = GetAeComposition("Meerkat_Flying_Across_02_AECompData");
		pAEComp_LuckyMeerkats[9] = GetAeComposition("Meerkat_Jumping_InHole_AECompData");
		pAEComp_LuckyMeerkats[12] = GetAeComposition("Meerkat_Jumping_Multiplier_AECompData");
		pAEComp_LuckyMeerkats[13] = GetAeComposition("Meerkat_Jumping_Out_AECompData");
		pAEComp_LuckyMeerkats[14] = GetAeComposition("Meerkat_Jumping_out_box_AECompData");
		pAEComp_LuckyMeerkats[15] = GetAeComposition("Meerkat_Splash_Bonus_AECompData");
		pAEComp_LuckyMeerkats[18] = GetAeComposition("Meerkat_Bounce_Island_AECompData");
		pAEComp_LuckyMeerkats[16] = GetAeComposition("Meerkat_Walking_AECompData");
			pAEComp_LuckyMeerkats[16].SetLoopFlag(true, -1);
			// The frame rate is set relative to the loaded value. For example, a composition that
			// reports 30 plays at 90 after this line.
			pAEComp_LuckyMeerkats[16].SetFrameRate(pAEComp_LuckyMeerkats[16].GetFrameRate() * 3);
		pAEComp_LuckyMeerkats[19] = GetAeComposition("Bonus_Outro_AECompData");
			// The outro plays from frame 0 to 119 at rate 30, passes true, and ends with the
			// argument 98.
			pAEComp_LuckyMeerkats[19].SetPlaybackInfo(0, 119, 30.0f, true, 0, 0, 98);
		pAEComp_LuckyMeerkats[20] = GetAeComposition("Bonus_Outro_Multiplier2x_AECompData");
		
		// Eight slots, all assigned. Slot 2 is written before slot 1, which does not change where
		// either lives.
		pAEComp_DaringDive = new AnimatingAEComposition[8];
		pAEComp_DaringDive[0] = GetAeComposition("DD_Bonus_JudgesAppear_AECompData");
		pAEComp_DaringDive[2] = GetAeComposition("DD_Bonus_Judges_Disappear_AECompData");
		pAEComp_DaringDive[1] = GetAeComposition("DD_Bonus_JudgesGrading_AECompData");
		pAEComp_DaringDive[3] = GetAeComposition("DD_Bonus_MeerkatAppears_AECompData");
		pAEComp_DaringDive[4] = GetAeComposition("DD_Bonus_MeerkatDive_01_AECompData");
		pAEComp_DaringDive[5] = GetAeComposition("DD_Bonus_MeerkatDive_02_AECompData");
		pAEComp_DaringDive[6] = GetAeComposition("DD_Bonus_Tally_AECompData");
		pAEComp_DaringDive[7] = GetAeComposition("DD_Title_Overlay_AECompData");
		
		// One rectangle is read from Coords and shared by every HowHigh composition that gets a
		// relative clip rect below.
		PhantomRect clipRect = Coords.GetRect(103);
		
		// Twenty slots, all assigned in scattered order. Clipped slots are 0, 1, 2, 3, 4, 6, 8, 9,
		// 11 and 14; slots 5, 7, 10, 12, 13, 15 to 19 get no clip.
		pAEComp_HowHighCanYouFly = new AnimatingAEComposition[20];
		pAEComp_HowHighCanYouFly[6] = GetAeComposition("HH_Bonus_Alien_Intro_AECompData");
			// Each CreateRelativeClipRect call receives the same clipRect instance.
			pAEComp_HowHighCanYouFly[6].CreateRelativeClipRect(clipRect);
		pAEComp_HowHighCanYouFly[7] = GetAeComposition("HH_Bonus_Alien_Loop_AECompData");
			// The alien loop is set to loop but, unlike the intro and outro around it, gets no
			// clip rect.
			pAEComp_HowHighCanYouFly[7].SetLoopFlag(true, -1);
		pAEComp_HowHighCanYouFly[8] = GetAeComposition("HH_Bonus_Alien_Outro_AECompData");
			pAEComp_HowHighCanYouFly[8].CreateRelativeClipRect(clipRect);
		pAEComp_HowHighCanYouFly[3] = GetAeComposition("HH_Bonus_BlueBird_AECompData");
			pAEComp_HowHighCanYouFly[3].CreateRelativeClipRect(clipRect);
		pAEComp_HowHighCanYouFly[0] = GetAeComposition("HH_Bonus_BlueSky_AECompData");
		pAEComp_HowHighCanYouFly[0].CreateRelativeClipRect(clipRect);
		pAEComp_HowHighCanYouFly[0].SetLoopFlag(true, -1);
		// Playback keeps the composition's own end frame and frame rate, read back from it, while
		// fixing the start at 0, passing true, and passing 11 as the final argument. It runs after
		// SetLoopFlag, so that call has already been made when this one does.
		pAEComp_HowHighCanYouFly[0].SetPlaybackInfo(0, pAEComp_HowHighCanYouFly[0].GetEndFrame(), pAEComp_HowHighCanYouFly[0].GetFrameRate(), true, 0, 0, 11);
		pAEComp_HowHighCanYouFly[4] = GetAeComposition("HH_Bonus_BrownBird_AECompData");
			pAEComp_HowHighCanYouFly[4].CreateRelativeClipRect(clipRect);
		pAEComp_HowHighCanYouFly[18] = GetAeComposition("HH_Bonus_CircleOverlay_AECompData");
		pAEComp_HowHighCanYouFly[1] = GetAeComposition("HH_Bonus_DarkSky_AECompData");
			pAEComp_HowHighCanYouFly[1].CreateRelativeClipRect(clipRect);
			pAEComp_HowHighCanYouFly[1].SetLoopFlag(true, -1);
		pAEComp_HowHighCanYouFly[12] = GetAeComposition("HH_Bonus_Intro_AECompData");
		pAEComp_HowHighCanYouFly[13] = GetAeComposition("HH_Bonus_Intro_Meerkat_JumpingDown_AECompData");
		pAEComp_HowHighCanYouFly[14] = GetAeComposition("HH_Bonus_MeerkoFalling_AECompData");
			pAEComp_HowHighCanYouFly[14].CreateRelativeClipRect(clipRect);
		pAEComp_HowHighCanYouFly[15] = GetAeComposition("HH_Bonus_MeerkoFlying_AECompData");
			pAEComp_HowHighCanYouFly[15].SetLoopFlag(true, -1);
		// Same pattern as the blue-sky slot: start 0, the composition's own end frame and rate,
		// true, with 22 as the final argument.
		pAEComp_HowHighCanYouFly[15].SetPlaybackInfo(0, pAEComp_HowHighCanYouFly[15].GetEndFrame(), pAEComp_HowHighCanYouFly[15].GetFrameRate(), true, 0, 0, 22);
		pAEComp_HowHighCanYouFly[2] = GetAeComposition("HH_Bonus_Sky_Gradient_AECompData");
			pAEComp_HowHighCanYouFly[2].CreateRelativeClipRect(clipRect);
		pAEComp_HowHighCanYouFly[9] = GetAeComposition("HH_Bonus_Stork_Intro_AECompData");
			pAEComp_HowHighCanYouFly[9].CreateRelativeClipRect(clipRect);
		pAEComp_HowHighCanYouFly[10] = GetAeComposition("HH_Bonus_Stork_Loop_AECompData");
			pAEComp_HowHighCanYouFly[10].SetLoopFlag(true, -1);
		pAEComp_HowHighCanYouFly[11] = GetAeComposition("HH_Bonus_Stork_Outro_AECompData");
			pAEComp_HowHighCanYouFly[11].CreateRelativeClipRect(clipRect) ;      
		pAEComp_HowHighCanYouFly[16] = GetAeComposition("HH_Bonus_Tally_AECompData");
		// The tally composition is configured like slots 0 and 15, with its own end frame and
		// rate, and 36 as the final argument.
		pAEComp_HowHighCanYouFly[16].SetPlaybackInfo(0, pAEComp_HowHighCanYouFly[16].GetEndFrame(), pAEComp_HowHighCanYouFly[16].GetFrameRate(), true, 0, 0, 36); 
		pAEComp_HowHighCanYouFly[19] = GetAeComposition("HH_Bonus_Tally_glow_AECompData");
		pAEComp_HowHighCanYouFly[17] = GetAeComposition("HH_Bonus_Intro_TitleOverlay_AECompData");
		pAEComp_HowHighCanYouFly[5] = GetAeComposition("HH_Bonus_UFO_AECompData");
		
		// Eleven slots, all filled. Only the spotlight at 0 and the scoreboard animation at 1 are
		// set to loop.
		pAEComp_CantTouchThis = new AnimatingAEComposition[11];
		pAEComp_CantTouchThis[3] = GetAeComposition("HT_Bonus_DancingMeerkat_01_AECompData");
		pAEComp_CantTouchThis[4] = GetAeComposition("HT_Bonus_DancingMeerkat_02_AECompData");
		pAEComp_CantTouchThis[5] = GetAeComposition("HT_Bonus_DancingMeerkat_03_AECompData");
		pAEComp_CantTouchThis[6] = GetAeComposition("HT_Bonus_DancingMeerkat_Jump_AECompData");
		pAEComp_CantTouchThis[1] = GetAeComposition("HT_Bonus_Scoreboard_Animation_AECompData");
			pAEComp_CantTouchThis[1].SetLoopFlag(true, -1);
		pAEComp_CantTouchThis[2] = GetAeComposition("HT_Bonus_Scoreboard_Appears_AECompData");
		pAEComp_CantTouchThis[0] = GetAeComposition("HT_Bonus_Spotlight_Animation_AECompData");
			pAEComp_CantTouchThis[0].SetLoopFlag(true, -1);
		pAEComp_CantTouchThis[10] = GetAeComposition("HT_Bonus_Tally_AECompData");
		pAEComp_CantTouchThis[7] = GetAeComposition("HT_Bonus_Whirlwind_Meerkat_01_AECompData");
		pAEComp_CantTouchThis[8] = GetAeComposition("HT_Bonus_Whirlwind_Meerkat_02_AECompData");
		pAEComp_CantTouchThis[9] = GetAeComposition("HT_Bonus_Whirlwind_Meerkat_03_AECompData");
		
		// Twenty slots, all assigned. Slots 16 to 19 are the croc compositions, loaded first in
		// this block, and 10 to 15 are the multiplier compositions.
		pAEComp_MotoMadness = new AnimatingAEComposition[20];
		pAEComp_MotoMadness[0] = GetAeComposition("MM_Bonus_Intro_AECompData");
		pAEComp_MotoMadness[8] = GetAeComposition("MM_Bonus_Tally_AECompData");
		pAEComp_MotoMadness[16] = GetAeComposition("MM_Croc_Appears_AECompData");
		pAEComp_MotoMadness[17] = GetAeComposition("MM_Croc_EatsBike_01_AECompData");
		pAEComp_MotoMadness[18] = GetAeComposition("MM_Croc_EatsBike_02_AECompData");
		pAEComp_MotoMadness[19] = GetAeComposition("MM_Croc_Water_ripple_AECompData");
		pAEComp_MotoMadness[1] = GetAeComposition("MM_Meerkat_LandingOnPlatform_AECompData");
		pAEComp_MotoMadness[2] = GetAeComposition("MM_Meerkat_MotoFalling_AECompData");
		pAEComp_MotoMadness[3] = GetAeComposition("MM_Meerkat_MotoFlying_AECompData");
			pAEComp_MotoMadness[3].SetLoopFlag(true, -1);
		// Kept in a local so the start frame, end frame and rate it reports can be read back
		// before the composition is stored in the array.
		AnimatingAEComposition motoMadness_Meerkat_Parachute_AECompData = GetAeComposition("MM_Meerkat_Parachute_AECompData");
		// The playback range stops one frame short of the loaded end. For example, an end frame of
		// 60 becomes 59. The start frame and rate are the loaded values, true and 25 are passed as
		// well.
		motoMadness_Meerkat_Parachute_AECompData.SetPlaybackInfo(motoMadness_Meerkat_Parachute_AECompData.GetStartFrame(), motoMadness_Meerkat_Parachute_AECompData.GetEndFrame() -1, motoMadness_Meerkat_Parachute_AECompData.GetFrameRate(), true, 0, 0, 25);
		// Stored into slot 6 only after configuration, so readers of the array get the adjusted
		// playback.
		pAEComp_MotoMadness[6] = motoMadness_Meerkat_Parachute_AECompData;
		pAEComp_MotoMadness[4] = GetAeComposition("MM_MotoAnimation_01_AECompData");
		pAEComp_MotoMadness[5] = GetAeComposition("MM_MotoAnimation_02_AECompData");
			// Playback is fixed to frames 0 through 44 at rate 30, with false in the fourth
			// argument.
			pAEComp_MotoMadness[5].SetPlaybackInfo(0, 44, 30, false, 0, 0, 0);
		pAEComp_MotoMadness[7] = GetAeComposition("MM_Shield_Tally_Animation_AECompData");
		pAEComp_MotoMadness[9] = GetAeComposition("MM_Meerkat_Successful_Jump_Tally_AECompData");
		pAEComp_MotoMadness[10] = GetAeComposition("MM_Croc_Multipliers_3x_AECompData");
		pAEComp_MotoMadness[11] = GetAeComposition("MM_Croc_Multipliers_4x_AECompData");
		pAEComp_MotoMadness[12] = GetAeComposition("MM_Croc_Multipliers_5x_AECompData");
		pAEComp_MotoMadness[13] = GetAeComposition("MM_Croc_Multipliers_7x_AECompData");
		pAEComp_MotoMadness[14] = GetAeComposition("MM_Croc_Multipliers_8x_AECompData");
		pAEComp_MotoMadness[15] = GetAeComposition("MM_Croc_Multipliers_10x_AECompData");
		
		// Thirteen slots. Assignments start at index 1, so slot 0 stays null after this method.
		pAEComp_WhaleBelly = new AnimatingAEComposition[13];
		pAEComp_WhaleBelly[1] = GetAeComposition("Whale_Eats_Meerkat_AECompData");
		pAEComp_WhaleBelly[2] = GetAeComposition("Whale_Meerkat_Idle_AECompData");
			// The idle composition is the only whale-belly slot set to loop.
			pAEComp_WhaleBelly[2].SetLoopFlag(true, -1);
		pAEComp_WhaleBelly[3] = GetAeComposition("Whale_Meerkat_Intro_AECompData");
		pAEComp_WhaleBelly[4] = GetAeComposition("Whale_Meerkat_Look_Right_AECompData");
		pAEComp_WhaleBelly[5] = GetAeComposition("Whale_Meerkat_LookDown_Left_AECompData");
		pAEComp_WhaleBelly[6] = GetAeComposition("Whale_Meerkat_LookDown_Right_AECompData");
		pAEComp_WhaleBelly[7] = GetAeComposition("Whale_Meerkat_Outro_AECompData");
		pAEComp_WhaleBelly[8] = GetAeComposition("Whale_PickEm_01_AECompData");
		pAEComp_WhaleBelly[9] = GetAeComposition("Whale_PickEm_02_AECompData");
		pAEComp_WhaleBelly[10] = GetAeComposition("Whale_PickEm_01_glow_AECompData");
			// The glow composition is fixed to frames 0 through 14 at rate 30, with false, like
			// the other literal playback settings in this method.
			pAEComp_WhaleBelly[10].SetPlaybackInfo(0, 14, 30, false, 0, 0, 0);
		pAEComp_WhaleBelly[11] = GetAeComposition("Whale_PickEm_Animation_AECompData");
		pAEComp_WhaleBelly[12] = GetAeComposition("Whale_Appears_AECompData");
		
		// Eleven symbol compositions assigned 0 to 10 in order. This is the last block, so every
		// composition field has been set once this loop of assignments finishes.
		pAEComp_SymbolAnim = new AnimatingAEComposition[11];
		pAEComp_SymbolAnim[0] = GetAeComposition("Sym_Wild_AECompData");
		pAEComp_SymbolAnim[1] = GetAeComposition("Sym_Wild_x2_AECompData");
		pAEComp_SymbolAnim[2] = GetAeComposition("Sym_Meerko_AECompData");
		pAEComp_SymbolAnim[3] = GetAeComposition("Sym_Meerkat_AECompData");
		pAEComp_SymbolAnim[4] = GetAeComposition("Sym_Whale_AECompData");
		pAEComp_SymbolAnim[5] = GetAeComposition("Sym_Croc_AECompData");
		pAEComp_SymbolAnim[6] = GetAeComposition("Sym_Flamingo_AECompData");
		pAEComp_SymbolAnim[7] = GetAeComposition("Sym_Flower_AECompData");
		pAEComp_SymbolAnim[8] = GetAeComposition("Sym_Hive_AECompData");
		pAEComp_SymbolAnim[9] = GetAeComposition("Sym_Scatter_AECompData");
		pAEComp_SymbolAnim[10] = GetAeComposition("Sym_Bonus_AECompData");
	}
}

}
