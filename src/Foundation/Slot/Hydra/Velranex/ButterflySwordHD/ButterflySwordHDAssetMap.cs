/*
 * Loads named textures, fonts, particle systems, compositions, a symbol tile map, sound samples,
 * and coordinate, math and payline data for one reel game from an asset bundle, and keeps them in
 * public fields for other game code to read. The constructor only forwards its arguments to
 * AssetMap. All loading happens in the InitializeAssets override: it fills textures, fonts and
 * particles itself, then calls InitMathCoordPaylines, InitializeSymbolList, InitVariables and
 * InitSounds in that order. InitializeAssets allocates the wild animation array that
 * InitializeSymbolList later fills, so that allocation must stay ahead of the call. The
 * class-level IL2CPP options turn off generated null, array-bounds and divide-by-zero checks, so
 * the fixed array sizes and loop counts below have to be kept in step by hand.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflySwordHD
{
	//	This is to work on the Il2Cpp version of the game
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class ButterflySwordHDAssetMap : AssetMap
	{
		/// <summary>
		/// File name of this game's asset bundle. Nothing in this class reads it; the bundle itself
		/// reaches the class through the constructor.
		/// </summary>
		public const string		BFS_UNITY_BUNDLE					= "ButterflySwordHD.unity3d";

		/// <summary>
		/// Nine sample names that InitSounds loads, in order, into pSamples_Bangups, so index 0
		/// gets "Set3_BG_CR1" and index 8 gets "Set3_BG_CR9". Its length must stay equal to the
		/// loop count of 9 there. As an instance field initializer it runs before the base
		/// constructor, so it is already set whenever InitializeAssets is reached.
		/// </summary>
		private string[]		STR_JVFD_BANGUPS					= {"Set3_BG_CR1", "Set3_BG_CR2", "Set3_BG_CR3", "Set3_BG_CR4", "Set3_BG_CR5", "Set3_BG_CR6", "Set3_BG_CR7", "Set3_BG_CR8", "Set3_BG_CR9"}; 

		/// <summary>
		/// Name passed to GetCoordLoader in InitMathCoordPaylines.
		/// </summary>
		private const string	BFS_COORDS							= "ButterflySword_Coords";
		/// <summary>
		/// Name of the text asset whose data InitMathCoordPaylines hands to the PaylineConfigData
		/// constructor.
		/// </summary>
		private const string	BFS_PAYLINES						= "PaylineConfiguration_30_Lines_5x3";

		private const int		NUMBER_OF_ALPHA_SHEETS				= 2;
		private const int		NUMBER_OF_NON_ALPHA_SHEETS			= 1;
		private const int		NUMBER_OF_NON_FONT_SHEETS			= 1;

		/// <summary>
		/// These three are set together in InitMathCoordPaylines and stay null until
		/// InitializeAssets has called it.
		/// </summary>
		public MathLoader					pMathLoader;								
		public CoordLoader					pCoordLoader;		
		public PaylineConfigData			paylineConfigData;
	

		//PhantomAeComposition
		public AnimatingAEComposition					pAnim_CardOpening;					// Card Animation for the Pick Me screen
		public AnimatingAEComposition					pAnim_PickCard_Glow;				// Card Animation for the Pick Me screen 
		/// <summary>
		/// Seventeen entries, one per tile index of the symbol name list in InitializeSymbolList.
		/// All of them are built over the same PhantomTileMap, and entry i uses tile index i.
		/// </summary>
		public AnimatingTileMap[]                       pAnimTilemap_BG_Symbols;
		public AnimatingAEComposition					pAEComp_FSPick_BG;
		public AnimatingAEComposition					pAEComp_PickCard_Winner;
		public AnimatingAEComposition					pAEComp_PickCard_Match_Suit_Shine;
		public AnimatingAEComposition					pAEComp_FSPickWild_Bounce;
		/// <summary>
		/// Allocated with 17 slots in InitializeAssets and indexed by BFSGameElementType values
		/// cast to int. Only the five FS_SYMBOL_WILD_1X to FS_SYMBOL_WILD_5X slots are filled, so
		/// every other slot stays null.
		/// </summary>
		public AnimatingAEComposition[]					pAEComp_WildAnimFG;
		public AnimatingAEComposition					pAEComp_BG_PickCard;
		public AnimatingAEComposition					pAEComp_FS_PressToStart;
		public AnimatingAEComposition					pAEComp_FS_PressToStartShine;
		public AnimatingAEComposition					pAEComp_FS_Outro;
		public AnimatingAEComposition					pAEComp_FS_BG_PressToStart;
		public AnimatingAEComposition					pAEComp_FS_BG_PressToStartShine;
		public AnimatingAEComposition					pAEComp_FSPickCard_SelectedWild_Shine;
		public AnimatingAEComposition					pAEComp_FSPickCard_LockingWildText_Shine; // Shine on the text
		public AnimatingAEComposition					pAEComp_FSPickCard_LockingWildText;
		public AnimatingAEComposition					pAEComp_BG_FSPickCard_Intro;
		public AnimatingAEComposition					pAEComp_BG_FSPickCard;
		public AnimatingAEComposition					pAEComp_BG_FSPickCard_ReelPlate;
		public AnimatingAEComposition					pAEComp_PickCard_Match;				// Flashing Matched Card animation
		public AnimatingAEComposition					pAEComp_BG_ReelPlate;
		public AnimatingAEComposition					pAEComp_FG_ReelPlate;
		public AnimatingAEComposition					pAEComp_BG_ReelFrame;
		public AnimatingAEComposition					pAEComp_FG_ReelFrame;		
		public AnimatingAEComposition					pAEComp_BGFSSym_PaylineMatchAnim;
		public AnimatingAEComposition					pAEComp_BGSym_Scatter_LandingAnim;
		public AnimatingAEComposition					pAEComp_BGSym_Scatter_HitAnim;
		public AnimatingAEComposition					pAEComp_BGSym_Wlid_NormalAnim;
		public AnimatingAEComposition					pAEComp_BGFSSym_Wild_StackAnim;
		public AnimatingAEComposition					pAEComp_BGFS_FiveOfaKind;
		public AnimatingAEComposition					pAEComp_BGFS_BigWinIntro;
		public AnimatingAEComposition					pAEComp_BGFS_BigWinLoop;
		public AnimatingAEComposition					pAEComp_BGFS_BigWinoutro;
		public AnimatingAEComposition					pAEComp_BGFS_PreCogAnim;
		
		//PhantomParticle
		public PhantomParticleSystem					pParticle_PickCard_Match;			// Glittering gold plate for the Pick me Match
		public PhantomParticleSystem					pParticle_WildStack;
		public PhantomParticleSystem					pParticle_PreCogParticle;			// Butterflly PreCog Particle effect
		public PhantomParticleSystem					pParticle_PaylineMatchAnim;			// Symbol Payline Match Particle

		//PhantomFont
		public PhantomFont     							pFont_Progressive;                      // Progressives Font for the Jackpot display
		public PhantomFont								pFont_FS_Count;							// Second Chance Pick font count
		public PhantomFont								pFont_Outro;							// Font for the Outro font win screen
		public PhantomFont								pFont_JackPotFont;						// Font for the PickCard Values

		public PhantomTexture     						pTextures_PickCard_InfoMessage;
		public PhantomTexture     						pTextures_FGLine;					// Frame Line for the Free Games
		public PhantomTexture     						pTextures_PickCard_IconJackpotText;
		/// <summary>
		/// In this and the next two arrays, index i holds the art for the (i+1)x wild; for example,
		/// index 2 holds FS_Sym_3XWild, LW_10FGWins3 and LW_FGWinsSA3X.
		/// </summary>
		public PhantomTexture[]								pTextures_PickCard_MultiplierWild_BG;
		public PhantomTexture[]								pTextures_PickCard_MultiplierWild_10;
		public PhantomTexture[]								pTextures_PickCard_MultiplierWild_X;
		/// <summary>
		/// Both suit arrays use the order Heart, Spade, Diamond, Club at indices 0 to 3, the same
		/// order as pTexturePickMatchSuits and pTextures_PickCard_Suit_Icons, so one suit index
		/// works across all of them.
		/// </summary>
		public PhantomTexture[]								pTextures_PickCard_SuitIconsRoyal_ForFlipAecomp;
		public PhantomTexture[]								pTextures_PickCard_SuitIconsNormal_ForFlipAecomp;
		/// <summary>
		/// Both number arrays hold 13 ranks from Ace at index 0 to King at index 12. A rank with
		/// value n, counting Ace as 1, sits at index n-1, so a 7 is at index 6 and a 10 at index 9.
		/// </summary>
		public PhantomTexture[]								pTextures_PickCard_NumbersBlack_ForFlipAecomp;
		public PhantomTexture[]								pTextures_PickCard_NumbersRed_ForFlipAecomp;
		public PhantomTexture[]								pTextures_PickCard_Suit_Icons;
		/// <summary>
		/// Despite the suit name, this array holds the four jackpot tier icons Maxi, Mega, Major
		/// and Minor, in the same order as pTextures_PickCard_Jackpot_Icons.
		/// </summary>
		public PhantomTexture[]								pTextures_PickCard_Suit_IconsOutro;
		public PhantomTexture[]								pTextures_PickCard_Jackpot_Icons;
		public PhantomTexture     						pTextures_PickCard_Chances_Two;
		public PhantomTexture     						pTextures_PickCard_Chances_One;
		public PhantomTexture     						pTextures_PickCard_OutroFontBkg;
		public PhantomTexture     						pTextures_PickCard_OutroWon;
		public PhantomTexture     						pTextures_PickCard_OutroCong;
		public PhantomTexture[]							pTexturePickMatchSuits;  
		/// <summary>
		/// Two-by-two grid of meter icons. Maxi sits at [0,0], Mega at [1,0], Major at [0,1] and
		/// Minor at [1,1], so the second index picks the pair and the first index picks the icon
		/// within it.
		/// </summary>
		public PhantomTexture[,]						pTextures_JackpotMeter;
		/// <summary>
		/// Five slots that each get a separate lookup of the same texture name.
		/// </summary>
		public PhantomTexture[]							pTextures_FSPickWildShadow;	
		public PhantomTexture[]							pTextures_FSPickWild_MultiplierText;	
		/// <summary>
		/// Holds a PhantomTexture, not a composition, and is filled from
		/// "LockingWild_BlackOverlay".
		/// </summary>
		public PhantomTexture     						pAEComp_FSPickCard_Fade_Glow;
		public PhantomTexture     						pTextures_LastFG;						// Last Free Game


		//  SOUND MAP
		// Progressives
		public PhantomSample pSample_ProgressiveAlarm;          		//The BIG alarm

		// Looping BG music
		public PhantomSample pSample_FSPick_Intro_Feature1;				//Transition Intro #1                             
		public PhantomSample pSample_FSPick_Intro_Feature2;				//Transition Intro #2                             
		public PhantomSample pSample_FSPick_Outro_SFX;                  //Outro Sound Effect                              
		/// <summary>
		/// Loads the same clip name as pSample_PressSpinToStartFG. Only that other field gets
		/// SetLoops(true) in InitSounds.
		/// </summary>
		public PhantomSample pSample_FS_PressSpinToStartWait_Loop;      //Press Spin to Start Loop

		// Sounds
		public PhantomSample[] pSamples_Bangups;
		public PhantomSample pSample_ReelStop1_4;				    	// Reel 1-4
		public PhantomSample pSample_ReelStop5;				    		// Reel 5
		public PhantomSample pSample_GameIntro;			        		// Running Shadow Sound 
		public PhantomSample pSample_BFS_5aK_01;                        // 5 a kind sound sweetener
		/// <summary>
		/// This array and the two locking wild arrays each get five separate loads of one clip
		/// name, so every slot has its own sample object.
		/// </summary>
		public PhantomSample[] pSample_WildStack;                       // Wild expansion
		/// <summary>
		/// Slots 0 and 1 load distinct ant clips, while slots 2, 3 and 4 all load "BFS_Ant3_01".
		/// </summary>
		public PhantomSample[] pSample_BFS_Ant;                         // Ant walk sound
		public PhantomSample pSample_BFS_BigWin_01;         			// Celebration_BigWin_Outro
		public PhantomSample pSample_BFS_PreCog_Butterfly; 				// butterfly landing Odd and Eve
		
		//FG 
		public PhantomSample pSample_FGLoop;							// lockApwWild Loop
		public PhantomSample pSample_FGOutro;							// FSOutro
		public PhantomSample pSample_FG_CreditBangup;					// FGBangupSound
		public PhantomSample pSample_FG_CreditStopStinger;				// FG_CreditStop
		public PhantomSample pSample_PressSpinToStartFG;				// "PressSpinToStartFG",

		//Locking Wild
		public PhantomSample pSample_PickCardIntro;						// Transition to the intro
		public PhantomSample[] pSample_LockingWildMultiplier;			// LockingWildMultiplier1,
		public PhantomSample[] pSample_LockWildNoFlame;					// LockAPlayWildNoFlame, 

		//// GumdropPickMe
		public PhantomSample pSample_Pick_Loop;                         //(Loop) JackpotPickMe Loop
		public PhantomSample pSample_CardFlip;                          //A card is flipped revealing the wild multiplier and icon			
		public PhantomSample pSample_Pick_Outro_Winner;					// We have a winner sound 

		/// <summary>
		/// Only passes the bundle and stage size to AssetMap; no field is assigned here, so every
		/// asset field stays null until InitializeAssets runs.
		/// </summary>
		public ButterflySwordHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Fills every asset field. The helper calls at the end depend on arrays allocated earlier
		/// in this method, so new loads that use those arrays must go after the allocations.
		/// </summary>
		protected override void InitializeAssets()
		{
			//Create our dynamic textures
			pTextures_JackpotMeter = new PhantomTexture[2,2]; 
			// Must be allocated before InitializeSymbolList runs, because that method writes five
			// wild compositions into it by enum index.
			pAEComp_WildAnimFG = new AnimatingAEComposition[17];

			//Maximum
			pTextures_JackpotMeter[0,0] = GetPhantomTextureFromJSON("BG_ProgMeter_MaxiIcon");
			//Mega
			pTextures_JackpotMeter[1,0] = GetPhantomTextureFromJSON("BG_ProgMeter_MegaIcon");
			//Major
			pTextures_JackpotMeter[0,1] = GetPhantomTextureFromJSON("BG_ProgMeter_MajorIcon");
			//Minor
			pTextures_JackpotMeter[1,1] = GetPhantomTextureFromJSON("BG_ProgMeter_MinorIcon");

			// All four fonts come from the same "Fonts1" source and differ only in the second name
			// passed.
			pFont_Progressive = GetPhantomFont("Fonts1", "ProgMetersFont_");
			pFont_FS_Count = GetPhantomFont("Fonts1", "FSRemainingFont_");
			pFont_Outro = GetPhantomFont("Fonts1", "FSYouWin_TallyFont_");
			pFont_JackPotFont = GetPhantomFont("Fonts1", "JackpotCardFont_");

			// Fills a field with a composition-style name using a plain texture lookup.
			pAEComp_FSPickCard_Fade_Glow = GetPhantomTextureFromJSON("LockingWild_BlackOverlay");

			// Five slots filled by five separate lookups of the one highlighter texture.
			pTextures_FSPickWildShadow = new PhantomTexture[5];
			pTextures_FSPickWildShadow[0] = GetPhantomTextureFromJSON("FS_WildMultiplier_Highlighter");
			pTextures_FSPickWildShadow[1] = GetPhantomTextureFromJSON("FS_WildMultiplier_Highlighter");
			pTextures_FSPickWildShadow[2] = GetPhantomTextureFromJSON("FS_WildMultiplier_Highlighter");
			pTextures_FSPickWildShadow[3] = GetPhantomTextureFromJSON("FS_WildMultiplier_Highlighter");
			pTextures_FSPickWildShadow[4] = GetPhantomTextureFromJSON("FS_WildMultiplier_Highlighter");

			// Index i holds the (i+1)x multiplier text, so M1x is at index 0 and M5x at index 4.
			pTextures_FSPickWild_MultiplierText = new PhantomTexture[5];
			pTextures_FSPickWild_MultiplierText[0] = GetPhantomTextureFromJSON("FSSym_TextWildM1x");
			pTextures_FSPickWild_MultiplierText[1] = GetPhantomTextureFromJSON("FSSym_TextWildM2x");
			pTextures_FSPickWild_MultiplierText[2] = GetPhantomTextureFromJSON("FSSym_TextWildM3x");
			pTextures_FSPickWild_MultiplierText[3] = GetPhantomTextureFromJSON("FSSym_TextWildM4x");
			pTextures_FSPickWild_MultiplierText[4] = GetPhantomTextureFromJSON("FSSym_TextWildM5x");

			pTextures_LastFG = GetPhantomTextureFromJSON("LastFSRemaining_Info");

			pParticle_PickCard_Match = GetParticleSystem("CardMatchAnim");
			// Only the CardMatch and PreCog particle systems get SetLoopFlag(true); WildStack and
			// PaylineMatch keep whatever looping the lookup gives them.
			pParticle_PickCard_Match.SetLoopFlag(true);

			pParticle_WildStack = GetParticleSystem("WildStackAnim");
			pParticle_PreCogParticle = GetParticleSystem("PreCogAnim");
			pParticle_PreCogParticle.SetLoopFlag(true);
			pParticle_PaylineMatchAnim = GetParticleSystem("PaylineMatchAnim");
			

			pTextures_PickCard_InfoMessage = GetPhantomTextureFromJSON("Jackpot_InfoJackMessage");

			pTextures_FGLine = GetPhantomTextureFromJSON("FS_ReelFrameLine");
			pTextures_PickCard_IconJackpotText = GetPhantomTextureFromJSON("Jackpot_IconJackText");

			// Suit order here is Heart, Spade, Diamond, Club, matching the other suit arrays.
			pTexturePickMatchSuits = new PhantomTexture[4]; 
			pTexturePickMatchSuits[0] = GetPhantomTextureFromJSON("Jackpot_WinnerHEART");
			pTexturePickMatchSuits[1] = GetPhantomTextureFromJSON("Jackpot_WinnerSPADE");
			pTexturePickMatchSuits[2] = GetPhantomTextureFromJSON("Jackpot_WinnerDIAMOND");
			pTexturePickMatchSuits[3] = GetPhantomTextureFromJSON("Jackpot_WinnerCLUB");

			pTextures_PickCard_Chances_Two = GetPhantomTextureFromJSON("Jackpot_Info2ChancesToWin");	
			pTextures_PickCard_Chances_One = GetPhantomTextureFromJSON("Jackpot_InfoPickOneMoreCard");	
			pTextures_PickCard_OutroFontBkg = GetPhantomTextureFromJSON("CJ_FontBkg");
			pTextures_PickCard_OutroWon = GetPhantomTextureFromJSON("CJ_WONGtext");
			pTextures_PickCard_OutroCong = GetPhantomTextureFromJSON("CJ_CONGtext");

			pTextures_PickCard_Suit_Icons = new PhantomTexture[4]; 
			pTextures_PickCard_Suit_Icons[0] = GetPhantomTextureFromJSON("Jackpot_InfoHeart");
			pTextures_PickCard_Suit_Icons[1] = GetPhantomTextureFromJSON("Jackpot_InfoSpade");
			pTextures_PickCard_Suit_Icons[2] = GetPhantomTextureFromJSON("Jackpot_InfoDiamond");
			pTextures_PickCard_Suit_Icons[3] = GetPhantomTextureFromJSON("Jackpot_InfoClub");

			// Tier order Maxi, Mega, Major, Minor, the same as the jackpot icon array filled next.
			pTextures_PickCard_Suit_IconsOutro = new PhantomTexture[4]; 
			pTextures_PickCard_Suit_IconsOutro[0] = GetPhantomTextureFromJSON("CJ_MaxiIcon");
			pTextures_PickCard_Suit_IconsOutro[1] = GetPhantomTextureFromJSON("CJ_MegaIcon");
			pTextures_PickCard_Suit_IconsOutro[2] = GetPhantomTextureFromJSON("CJ_MajorIcon");
			pTextures_PickCard_Suit_IconsOutro[3] = GetPhantomTextureFromJSON("CJ_MinorIcon");

			pTextures_PickCard_Jackpot_Icons = new PhantomTexture[4]; 
			pTextures_PickCard_Jackpot_Icons[0] = GetPhantomTextureFromJSON("Jackpot_InfoMaxi");
			pTextures_PickCard_Jackpot_Icons[1] = GetPhantomTextureFromJSON("Jackpot_InfoMega");
			pTextures_PickCard_Jackpot_Icons[2] = GetPhantomTextureFromJSON("Jackpot_InfoMajor");
			pTextures_PickCard_Jackpot_Icons[3] = GetPhantomTextureFromJSON("Jackpot_InfoMinor");

			// Suit arrays get 4 slots and rank arrays get 13; the sizes must match the fills and
			// name lists below.
			pTextures_PickCard_SuitIconsRoyal_ForFlipAecomp = new PhantomTexture[4]; 
			pTextures_PickCard_SuitIconsNormal_ForFlipAecomp = new PhantomTexture[4]; 
			pTextures_PickCard_NumbersBlack_ForFlipAecomp = new PhantomTexture[13]; 
			pTextures_PickCard_NumbersRed_ForFlipAecomp = new PhantomTexture[13];

			pTextures_PickCard_SuitIconsRoyal_ForFlipAecomp[0] = GetPhantomTextureFromJSON("Card_largeSuit_Heart");
			pTextures_PickCard_SuitIconsRoyal_ForFlipAecomp[1] = GetPhantomTextureFromJSON("Card_largeSuit_Spades");
			pTextures_PickCard_SuitIconsRoyal_ForFlipAecomp[2] = GetPhantomTextureFromJSON("Card_largeSuit_Diamond");
			pTextures_PickCard_SuitIconsRoyal_ForFlipAecomp[3] = GetPhantomTextureFromJSON("Card_largeSuit_Club");

			pTextures_PickCard_SuitIconsNormal_ForFlipAecomp[0] = GetPhantomTextureFromJSON("Card_NornalSuit_Heart");
			pTextures_PickCard_SuitIconsNormal_ForFlipAecomp[1] = GetPhantomTextureFromJSON("Card_NormalSuit_Spades");
			pTextures_PickCard_SuitIconsNormal_ForFlipAecomp[2] = GetPhantomTextureFromJSON("Card_NormalSuit_Diamond");
			pTextures_PickCard_SuitIconsNormal_ForFlipAecomp[3] = GetPhantomTextureFromJSON("Card_NormalSuit_Club");

			// Rank order from A through 10 to K. The position in this list becomes the index in
			// the black number array.
			string[] textureNamesBlack={
				"Card_NumberBlack_A",
				"Card_NumberBlack_2",
				"Card_NumberBlack_3",
				"Card_NumberBlack_4",
				"Card_NumberBlack_5",
				"Card_NumberBlack_6",
				"Card_NumberBlack_7",
				"Card_NumberBlack_8",
				"Card_NumberBlack_9",
				"Card_NumberBlack_10",
				"Card_NumberBlack_J",
				"Card_NumberBlack_Q",
				"Card_NumberBlack_K"

			};

			// Must list the red ranks in the same order and at the same length as the black list,
			// so one rank index selects the same rank in both colours.
			string[] textureNamesRed={
				"Card_NumberRed_A",
				"Card_NumberRed_2",
				"Card_NumberRed_3",
				"Card_NumberRed_4",
				"Card_NumberRed_5",
				"Card_NumberRed_6",
				"Card_NumberRed_7",
				"Card_NumberRed_8",
				"Card_NumberRed_9",
				"Card_NumberRed_10",
				"Card_NumberRed_J",
				"Card_NumberRed_Q",
				"Card_NumberRed_K"

			};

			// The bound is the target array's length, so each name list must have at least 13
			// entries. A longer list would have its extra names silently ignored.
			for(int i = 0; i<pTextures_PickCard_NumbersBlack_ForFlipAecomp.Length; i ++)
			{    
				pTextures_PickCard_NumbersBlack_ForFlipAecomp[i] = GetPhantomTextureFromJSON(textureNamesBlack[i]);
			}

			for(int i = 0; i<pTextures_PickCard_NumbersRed_ForFlipAecomp.Length; i ++)
			{    
				pTextures_PickCard_NumbersRed_ForFlipAecomp[i] = GetPhantomTextureFromJSON(textureNamesRed[i]);
			}
			// Three five-slot arrays, one entry per multiplier from 1x to 5x.
			pTextures_PickCard_MultiplierWild_BG = new PhantomTexture[5];
			pTextures_PickCard_MultiplierWild_10 = new PhantomTexture[5];
			pTextures_PickCard_MultiplierWild_X = new PhantomTexture[5];


			pTextures_PickCard_MultiplierWild_BG[0] = GetPhantomTextureFromJSON("FS_Sym_1XWild");
			pTextures_PickCard_MultiplierWild_BG[1] = GetPhantomTextureFromJSON("FS_Sym_2XWild");
			pTextures_PickCard_MultiplierWild_BG[2] = GetPhantomTextureFromJSON("FS_Sym_3XWild");
			pTextures_PickCard_MultiplierWild_BG[3] = GetPhantomTextureFromJSON("FS_Sym_4XWild");
			pTextures_PickCard_MultiplierWild_BG[4] = GetPhantomTextureFromJSON("FS_Sym_5XWild");

			pTextures_PickCard_MultiplierWild_10[0] = GetPhantomTextureFromJSON("LW_10FGWins1");
			pTextures_PickCard_MultiplierWild_10[1] = GetPhantomTextureFromJSON("LW_10FGWins2");
			pTextures_PickCard_MultiplierWild_10[2] = GetPhantomTextureFromJSON("LW_10FGWins3");
			pTextures_PickCard_MultiplierWild_10[3] = GetPhantomTextureFromJSON("LW_10FGWins4");
			pTextures_PickCard_MultiplierWild_10[4] = GetPhantomTextureFromJSON("LW_10FGWins5");

			pTextures_PickCard_MultiplierWild_X[0] = GetPhantomTextureFromJSON("LW_FGWinsSA1X");
			pTextures_PickCard_MultiplierWild_X[1] = GetPhantomTextureFromJSON("LW_FGWinsSA2X");
			pTextures_PickCard_MultiplierWild_X[2] = GetPhantomTextureFromJSON("LW_FGWinsSA3X");
			pTextures_PickCard_MultiplierWild_X[3] = GetPhantomTextureFromJSON("LW_FGWinsSA4X");
			pTextures_PickCard_MultiplierWild_X[4] = GetPhantomTextureFromJSON("LW_FGWinsSA5X");

			// Generate Math Coords and Payline Maps
			InitMathCoordPaylines();        
			// Must run after pAEComp_WildAnimFG is allocated above. InitMathCoordPaylines runs
			// just before it and does not touch that array.
			InitializeSymbolList();
			InitVariables();
			InitSounds();
		
		} // InitializeAssets

		/// <summary>
		/// Sets the coordinate loader from the BFS_COORDS name, the math loader with no name, and
		/// the payline data parsed from the BFS_PAYLINES text asset.
		/// </summary>
		private void InitMathCoordPaylines()
		{
			pCoordLoader    = GetCoordLoader(BFS_COORDS);
			pMathLoader     = GetMathLoader();
			paylineConfigData = new PaylineConfigData(GetTextAssetData(BFS_PAYLINES));

		}

		private void InitializeSymbolList()
		{
			// List order sets the tile index. Wild is 0, the clan symbols are 1 to 4, the card
			// ranks A to 9 are 5 to 10, Scatter is 11, and the five multiplier wilds are 12 to 16,
			// giving 17 names in total.
			string[] STR_BFS_BG_TILEMAP_REMAPNAME =
			{
				"BG_Sym_Wild",                  // BFSGameElementType.BG_SYMBOL_WILD,
				"BG_Sym_Sword",                 // BFSGameElementType.BG_SYMBOL_CLAN_B,
				"BG_Sym_EyesofBatle",           // BFSGameElementType.BG_SYMBOL_CLAN_C,
				"BG_Sym_ButterflyGuard",        // BFSGameElementType.BG_SYMBOL_CLAN_D,
				"BG_Sym_YinYang",               // BFSGameElementType.BG_SYMBOL_CLAN_E,
				"BG_Sym_A",                     // BFSGameElementType.BG_SYMBOL_PLAYING_A,
				"BG_Sym_K",                     // BFSGameElementType.BG_SYMBOL_PLAYING_K,
				"BG_Sym_Q",                     // BFSGameElementType.BG_SYMBOL_PLAYING_Q,
				"BG_Sym_J",                     // BFSGameElementType.BG_SYMBOL_PLAYING_J,
				"BG_Sym_10",                    // BFSGameElementType.BG_SYMBOL_PLAYING_TEN,
				"BG_Sym_9",                     // BFSGameElementType.BG_SYMBOL_PLAYING_NINE,
				"BG_Sym_Scatter",               // BFSGameElementType.BG_SYMBOL_SCATTER,
				"FS_Sym_1XWild",                // BFSGameElementType.BG_SYMBOL_WILD_1X,
				"FS_Sym_2XWild",                // BFSGameElementType.BG_SYMBOL_WILD_2X,
				"FS_Sym_3XWild",                // BFSGameElementType.BG_SYMBOL_WILD_3X,
				"FS_Sym_4XWild",                // BFSGameElementType.BG_SYMBOL_WILD_4X,
				"FS_Sym_5XWild",                // BFSGameElementType.BG_SYMBOL_WILD_5X,
			};
			int i = 0;
			// Builds one tile map from the whole name list. Every AnimatingTileMap below shares it
			// and differs only by tile index.
			PhantomTileMap tileMap = GetPhantomTileMap(STR_BFS_BG_TILEMAP_REMAPNAME);

			// The size 17 equals the name count above; adding a symbol means changing this size
			// and the loop bound together.
			pAnimTilemap_BG_Symbols = new AnimatingTileMap[17];

			for(i =0;i < 17 ;i++)
			{
				// Entry i shows tile i of the shared map, so pAnimTilemap_BG_Symbols[11] shows
				// BG_Sym_Scatter. Every other argument is the same constant for all entries.
				pAnimTilemap_BG_Symbols[i] = new AnimatingTileMap(tileMap, null, i, 0, 0, 0f, false, 0f, 0, 0);
			}

			// The cast enum values must fall between 0 and 16 to fit the 17 slots allocated in
			// InitializeAssets.
			pAEComp_WildAnimFG[(int)BFSGameElementType.FS_SYMBOL_WILD_1X] = GetAeComposition("FSSym_1xWild_Anim_AECompData");
			pAEComp_WildAnimFG[(int)BFSGameElementType.FS_SYMBOL_WILD_2X] = GetAeComposition("FSSym_2xWild_Anim_AECompData");
			pAEComp_WildAnimFG[(int)BFSGameElementType.FS_SYMBOL_WILD_3X] = GetAeComposition("FSSym_3xWild_Anim_AECompData");
			pAEComp_WildAnimFG[(int)BFSGameElementType.FS_SYMBOL_WILD_4X] = GetAeComposition("FSSym_4xWild_Anim_AECompData");            
			pAEComp_WildAnimFG[(int)BFSGameElementType.FS_SYMBOL_WILD_5X] = GetAeComposition("FSSym_5xWild_Anim_AECompData");       
		}

		/// <summary>
		/// Loads the pick, free game, reel plate, reel frame, symbol and celebration compositions,
		/// and sets looping or layer options on a few of them right after each lookup.
		/// </summary>
		private void InitVariables()
		{
			pAEComp_FSPickWild_Bounce = GetAeComposition("LockingWild_Selected_PopsIn_Anim_AECompData");
			// Only three compositions get SetAttachedLayersToAnimateSimultaneously(true): this
			// one, the payline match animation and the card match animation.
			pAEComp_FSPickWild_Bounce.SetAttachedLayersToAnimateSimultaneously (true);

			pAnim_CardOpening = GetAeComposition("CardJackpot_CardReveal_Anim_AECompData");
			pAnim_PickCard_Glow = GetAeComposition("CardJackpot_CardGlow_Anim_AECompData");
			// SetLoopFlag(true, -1f) is applied to five compositions: card glow, big win loop,
			// pre-cog, card match and suit icon shine. The rest keep their loaded settings.
			pAnim_PickCard_Glow.SetLoopFlag(true, -1f);

			pAEComp_FS_BG_PressToStart = GetAeComposition("Background_FS_PressToStart_AECompData");
			pAEComp_FS_PressToStartShine = GetAeComposition("FreeSpin_PressToStart_ShineAnim_AECompData");
			pAEComp_FS_PressToStart = GetAeComposition("FreeSpin_PressToStart_AECompData");
			pAEComp_FS_Outro = GetAeComposition("FreeSpin_YouWin_Credits_AECompData");

			pAEComp_BG_PickCard = GetAeComposition("CardJackpot_Screen_AECompData");
			pAEComp_FSPickCard_SelectedWild_Shine = GetAeComposition("LockingWild_SelectedWild_ShineAnim_AECompData");
			pAEComp_FSPickCard_LockingWildText_Shine = GetAeComposition("LockingWild_Message_ShineAnim_AECompData");
			// Filled from a composition named for both the intro and the outro transition.
			pAEComp_BG_FSPickCard_Intro = GetAeComposition("Transition_Intro_Outro_Anim_AECompData");
			pAEComp_FSPickCard_LockingWildText = GetAeComposition("LockingWild_MessageAnim_AECompData");
			pAEComp_BG_FSPickCard = GetAeComposition("Background_FS_LockingWText_Bkg_AECompData");
			pAEComp_BG_FSPickCard_ReelPlate = GetAeComposition("Background_FS_WildPick_Bkg_AECompData");

			pAEComp_BG_ReelPlate = GetAeComposition("Background_BG_Bkg_AECompData");
			pAEComp_FG_ReelPlate = GetAeComposition("Background_FS_Bkg_AECompData");
			pAEComp_BG_ReelFrame = GetAeComposition("Reelframe_BaseGame_AECompData");
			pAEComp_FG_ReelFrame = GetAeComposition("Reelframe_FreeGame_AECompData");

			pAEComp_BGFSSym_PaylineMatchAnim = GetAeComposition("Sym_Payline_MatchAnim_AECompData");
			pAEComp_BGFSSym_PaylineMatchAnim.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_BGSym_Scatter_LandingAnim = GetAeComposition("BGSym_Scatter_LandingAnim_AECompData");
			pAEComp_BGSym_Scatter_HitAnim = GetAeComposition("BGSym_Scatter_HitAnim_AECompData");
			pAEComp_BGSym_Wlid_NormalAnim = GetAeComposition("BGSym_WildNormal_Pay_AECompData");
			pAEComp_BGFSSym_Wild_StackAnim = GetAeComposition("BGSym_WildStack_Anim_AECompData");
			pAEComp_BGFS_FiveOfaKind = GetAeComposition("Celebration_5OfAkind_AECompData");
			pAEComp_BGFS_BigWinIntro = GetAeComposition("Celebration_BigWin_Intro_AECompData");
			pAEComp_BGFS_BigWinLoop = GetAeComposition("Celebration_BigWin_Loop_AECompData");
			// Only the loop part of the big win sequence is set to loop; the intro and outro
			// compositions keep their loaded settings.
			pAEComp_BGFS_BigWinLoop.SetLoopFlag(true, -1f);
			pAEComp_BGFS_BigWinoutro = GetAeComposition("Celebration_BigWin_Outro_AECompData");
			pAEComp_BGFS_PreCogAnim = GetAeComposition("PreCog_Anim_AECompData");
			pAEComp_BGFS_PreCogAnim.SetLoopFlag(true, -1f);

			pAEComp_PickCard_Match = GetAeComposition("CardJackpot_CardMatch_Anim_AECompData");
			pAEComp_PickCard_Match.SetAttachedLayersToAnimateSimultaneously (true);
			// This composition gets both layer options: its layers animate together, and it loops.
			pAEComp_PickCard_Match.SetLoopFlag(true, -1f);

			pAEComp_PickCard_Match_Suit_Shine = GetAeComposition("CardJackpot_Winner_SuitIconGlow_Anim_AECompData");
			pAEComp_PickCard_Match_Suit_Shine.SetLoopFlag(true, -1f);


			pAEComp_FSPick_BG = GetAeComposition("LockingWild_Screen_Layout_AECompData");

			pAEComp_PickCard_Winner = GetAeComposition("CardJackpot_WINNERtext_Anim_AECompData");
		}

		/// <summary>
		/// Loads every sound sample. The five arrays are allocated before any slot is written, and
		/// every load passes true as the second argument.
		/// </summary>
		private void InitSounds()
		{
			pSample_ProgressiveAlarm = GetPhantomSample("ProgressiveAlarm", true);
			pSample_FSPick_Intro_Feature1 = GetPhantomSample("BFS_IntroTransition_FX_01", true);
			pSample_FSPick_Intro_Feature2 = GetPhantomSample("BFS_IntroTransition_FX_02", true);
			pSample_FSPick_Outro_SFX = GetPhantomSample("BFS_CurtainTransition_01", true);
			pSample_FS_PressSpinToStartWait_Loop = GetPhantomSample("BFS_Wait_01", true);

			// Array sizes must match their fills: 9 for the bangup names and 5 for the wild stack,
			// locking wild and ant arrays.
			pSamples_Bangups = new PhantomSample[9];
			pSample_WildStack = new PhantomSample[5]; 
			pSample_LockingWildMultiplier = new PhantomSample[5];
			pSample_LockWildNoFlame = new PhantomSample[5];
			pSample_BFS_Ant = new PhantomSample[5];

			// The three card pick sounds are loaded as single samples, not arrays.
			pSample_Pick_Loop = GetPhantomSample("BFS_Pick_Loop_03", true);
			pSample_CardFlip = GetPhantomSample("BFS_CardFlip_01", true);
			pSample_Pick_Outro_Winner = GetPhantomSample("BFS_Pick_Outro_Winner_02", true);

			// Reels one to four share one stop sound, and reel five has its own.
			pSample_ReelStop1_4 = GetPhantomSample("ST_BG_ReelStop1_4", true);
			pSample_ReelStop5 = GetPhantomSample("ST_BG_ReelStop5", true);
			pSample_GameIntro = GetPhantomSample("BFS_GameIntro", true);
			pSample_BFS_5aK_01 = GetPhantomSample("BFS_5aK_01", true);

			// 5 Ant Sound to Represent the Ant Count on the Locking Wild
			pSample_BFS_Ant[0] = GetPhantomSample("BFS_Ant1_01", true);
			// Slots 0 and 1 load distinct clips, while slots 2, 3 and 4 all load "BFS_Ant3_01".
			pSample_BFS_Ant[1] = GetPhantomSample("BFS_Ant2_01", true);
			pSample_BFS_Ant[2] = GetPhantomSample("BFS_Ant3_01", true);
			pSample_BFS_Ant[3] = GetPhantomSample("BFS_Ant3_01", true);
			pSample_BFS_Ant[4] = GetPhantomSample("BFS_Ant3_01", true);

			// Fills the five slots of three arrays in one pass, loading the same clip name into
			// every slot of each array.
			for(int i = 0; i < 5; ++i)
			{
				pSample_WildStack[i] = GetPhantomSample("WildStack",true);
				pSample_LockingWildMultiplier[i] = GetPhantomSample("BFS_LockingWildMultiplier_01",true);
				pSample_LockWildNoFlame[i] = GetPhantomSample("BFS_LockWildNoFlame_01",true);
			}

			// From here on each field is a single sample loaded by its own clip name.
			pSample_BFS_BigWin_01 = GetPhantomSample("BFS_BigWin_01",true);
			pSample_FGLoop = GetPhantomSample("BFS_FGLoop_01",true);
			pSample_FGOutro = GetPhantomSample("BFS_OutroTransition_05",true);
			pSample_PickCardIntro = GetPhantomSample("BFS_PickIntro_02",true);
			// Loads the same "BFS_Wait_01" clip as pSample_FS_PressSpinToStartWait_Loop, but only
			// this field is then set to loop.
			pSample_PressSpinToStartFG = GetPhantomSample("BFS_Wait_01",true);
			pSample_PressSpinToStartFG.SetLoops(true);
			// The free game credit count-up sound and its stop sound are loaded as a pair.
			pSample_FG_CreditBangup = GetPhantomSample("BFS_CreditRackSync_01",true);
			pSample_FG_CreditStopStinger = GetPhantomSample("BFS_CreditRackStop_01",true);
			pSample_BFS_PreCog_Butterfly = GetPhantomSample("BFS_PreCog_Butterfly_01",true);
			// The count of 9 must equal the length of STR_JVFD_BANGUPS and of pSamples_Bangups.
			for (int i = 0; i < 9; i++)
			{				
				pSamples_Bangups[i] = GetPhantomSample(STR_JVFD_BANGUPS[i], true);
			}
			
		}
	}
}
