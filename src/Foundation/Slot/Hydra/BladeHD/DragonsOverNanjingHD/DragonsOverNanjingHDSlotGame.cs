/*
 * Runs a six-reel, four-row slot with three reel sets: set 0 is the dragon set, set 1 the base
 * game and set 2 the free-spin game, and the class switches which sets are active and visible as
 * play moves between modes. Reel-landed events drive the game: base and free-spin landings count
 * reels with bonus symbols and queue hit sounds and animations. Dragon-set landings lock full
 * dragon columns, may request a respin of the unlocked dragon reels, and finally check the landed
 * reels against a table of ten progressive cases. A matching case queues bonus 98, whose update
 * walks iBonusSubstate through 2, 3 and 4 to fly dragons out, play the award celebration and add
 * the progressive win. Timed effects are queued on sprites against PhantomGetTimeMS, and
 * image-less timer sprites hold spin end, the dragon respin and bonus states until their queues
 * empty; with insta-spins on, many queues are skipped and landed events fire at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using SimpleJson;


namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsOverNanjingHD
{
	/// <summary>
	/// IL2CPP code generation for this class leaves out null, array-bounds and divide-by-zero
	/// checks, so a null sprite or an index past the end of one of the six-element sprite arrays is
	/// not turned into a managed exception here.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	
	public class DragonsOverNanjingHDSlotGame : HydraBladeSlotGameHD
	{
		//Stuff for progressives to work
		protected DragonsOverNanjingPaylineConfig paylineConfig;

		//Constants
		private const float                      BG_PaylineCycleRate           = 1000f;
                /// <summary>
                /// Payline cycle rates are in milliseconds: 1000 between highlighted paylines in
                /// the base game and 500 during free spins. GetPaylineCycleIntervals picks one of
                /// them, and InitReelSet also gives each renderer 0.4 of the chosen value.
                /// </summary>
                private const float                                      FS_PaylineCycleRate           = 500f;
		/// <summary>
		/// Six reels by four rows; iNumberOfReels also bounds the gray-out and unlock loops, and
		/// iNumberOfReels * iNumberOfRows gives the 24 positions passed to the collectables setup.
		/// </summary>
		private const int iNumberOfReels               = 6;
		/// <summary>
		/// Ten progressive cases. The same value also serves as the base coord index for the
		/// progressive fonts (10 to 19), as the modulus for the dragon cheat state, and as the
		/// largest free-spin award that still uses the slowest countup step.
		/// </summary>
		private const int iNumberOfProgressives        = 10;
		private const int iNumberOfRows                = 4;
		/// <summary>
		/// The visible progressive group rotates after this many spins: SpinActiveReels increments
		/// the counter and the next non-dragon reel landing compares it against this value.
		/// </summary>
		private const int iSpinsBeforeSwitchingProgressive = 3;
		/// <summary>
		/// Four groups of progressive displays, showing one, two, three and four values, rotate
		/// through iCurrentProgressiveIndex 0 to 3.
		/// </summary>
		private const int iNumberOfProgressiveLevels	= 4;
		/// <summary>
		/// Named float values reused as fade levels (0, 0.5, 1) and as zero or full durations
		/// throughout the queued sprite actions.
		/// </summary>
		private const float _FLOAT0 = 0f;
		private const float _FLOAT_HALF = 0.5f;
		private const float _FLOAT1 = 1f;
		/// <summary>
		/// Durations are in milliseconds and are added to times taken from
		/// PhantomUtil.PhantomGetTimeMS when actions are queued.
		/// </summary>
		private const float _SHORT_DURATION = 125f;
		private const float _REEL_STOP_TIME = 250f;
		private const float _STANDARD_DURATION = 250f;
		private const float _DRAGON_FADE_DURATION = 500f;
		private const float _MOVE_WILD_DRG_DURATION = 750f;
		private const float _1SECOND_DURATION = 1000f;
		/// <summary>
		/// Fly-out length; UpdateBonusDragonBoost fades the loops of non-winning reels only after
		/// it, and FlyDragonOut hides the fly-out sprites at its end.
		/// </summary>
		private const float _DRAGON_FLY_OUT_DURATION = 2340.0f;
		/// <summary>
		/// Fly-in length; FlyDragonInAndLoop swaps from fly-in to loop sprites after it and parks a
		/// dummy action on pSprite_DummyTimer there, which holds back the dragon respin until the
		/// fly-in is done.
		/// </summary>
		private const float _DRAGON_FLY_IN_DURATION = 2000.0f;
		/// <summary>
		/// How long the dragon celebration stays visible after it starts in the progressive award
		/// sequence.
		/// </summary>
		private const float _DRAGON_CELEBRATION_DURATION = 6667f;
		/// <summary>
		/// Top-bar progressive fonts draw at half scale; their draw width is divided by this factor
		/// so the scaled text still fits its rect, e.g. a rect 100 wide gives a draw width of 200
		/// that the 0.5 scale brings back to 100.
		/// </summary>
		private const float _SCALING_FACTOR_FOR_SMALL_PROG_FONT = _FLOAT_HALF;
		private const float _SCALING_FACTOR_FOR_BIG_PROG_FONT = 1.3f;
		/// <summary>
		/// Case indexes into winningProgressivesCases: 7 and 8 count as high tier and 9 as top tier
		/// when choosing award sounds in UpdateBonusDragonBoost; case 9 is also the value shown on
		/// the single level 1 progressive.
		/// </summary>
		private const int iThresholdForHighTierProg = 7;
		private const int iThresholdForTopTierProg = 9;

		//Winning progressive cases
		private bool[][] winningProgressivesCases;

		//Assest map
		private DragonsOverNanjingHDAssetMap assetMap_DON;

		//Coordinate Loader
		private CoordLoader cl_DON;

		//Sprite Variables
		private PhantomSprite pSprite_XX_ReelPlate;
		/// <summary>
		/// Faded in by GrayOutGame while a dragon respin is set up and faded out again when the
		/// respin resolves.
		/// </summary>
		private PhantomSprite pSprite_XX_BlackOutOverlay;
		/// <summary>
		/// The two reel frames crossfade in FadeToFreeSpinReelPlate and FadeBackToBaseReelPlate;
		/// the base frame starts fully visible and the free-spin frame hidden.
		/// </summary>
		private PhantomSprite pSprite_BG_ReelFrame;
		private PhantomSprite pSprite_FS_ReelFrame;
		private PhantomSprite pSprite_INF_WS_Text_BonusTriggerd;
		private PhantomSprite pSprite_INF_WS_Text_FreeSpinsAwarded;
		private PhantomSprite pSprite_INF_WS_Text_Touch2Start;
		/// <summary>
		/// Text sprite stepped through 1, 2, 3 and so on by CountupFreeSpinsWon during the
		/// free-spin trans-in.
		/// </summary>
		private PhantomSprite pSprite_WS_FreeSpinsAwardedCountup_Font;
		private PhantomSprite pSprite_FS_Retrigger_Cel;
		private PhantomSprite pSprite_FS_Retrigger_Font;
		/// <summary>
		/// Replaced with a new sprite built from the winning case's composition each time the
		/// dragon boost celebrates, so every case plays its own animation.
		/// </summary>
		private PhantomSprite pSprite_Prog_Celebration;
		private PhantomSprite pSprite_Prog_Celebration_TextFont;
		private PhantomSprite pSprite_Dragon_Celebration;
		/// <summary>
		/// Rebuilt in HandleShowWinningLine for the current winning case; it starts as an empty
		/// sprite so it can be updated and drawn before any award exists.
		/// </summary>
		private PhantomSprite pSprite_WS_Dragon_Award;
		/// <summary>
		/// One cloned hit animation per reel, so several reels can play their bonus hit at the same
		/// time.
		/// </summary>
		private PhantomSprite[] pSprite_BonusHitAnim;
		/// <summary>
		/// Level 1 shows one progressive value, level 2 two, level 3 three and level 4 four; only
		/// the group at iCurrentProgressiveIndex is faded in at any time.
		/// </summary>
		private PhantomSprite pSprite_Level1_Progressive;
		private PhantomSprite[] pSprite_Level2_Progressives;
		private PhantomSprite[] pSprite_Level3_Progressives;
		private PhantomSprite[] pSprite_Level4_Progressives;
		private PhantomSprite pSprite_Level1_Progressive_Font;
		private PhantomSprite[] pSprite_Level2_Progressives_Font;
		private PhantomSprite[] pSprite_Level3_Progressives_Font;
		private PhantomSprite[] pSprite_Level4_Progressives_Font;
		/// <summary>
		/// Glow drawn over each dragon-set reel while it spins; PositionDragonOverlaySprites places
		/// it every frame from the symbols on that reel.
		/// </summary>
		private PhantomSprite[] pSprite_OverlaySpinningDragon;
		/// <summary>
		/// Per-reel dragon animations indexed by reel number, played in the order hit, fly-in,
		/// loop, fly-out; each glow array is tinted with that reel's color from
		/// pColor_Dragon_Color_Set.
		/// </summary>
		private PhantomSprite[] pSprite_Dragon_HitAnim;
		private PhantomSprite[] pSprite_Dragon_FlyIn;
		private PhantomSprite[] pSprite_Dragon_Loop;
		private PhantomSprite[] pSprite_Dragon_FlyOut;
		private PhantomSprite[] pSprite_Dragon_FlyIn_Glow;
		private PhantomSprite[] pSprite_Dragon_Loop_Glow;
		private PhantomSprite[] pSprite_Dragon_FlyOut_Glow;
		/// <summary>
		/// Three pieces of the free-spin wild dragon: a tinted background and two compositions
		/// centred on iCurrentReelForFSWildDragon. All three are moved together and drawn only
		/// during free spins.
		/// </summary>
		private PhantomSprite[] pSprite_FS_WildDrg_Pieces;
		/// <summary>
		/// Sprites with no image used only as timers or sound carriers: queued dummy actions or
		/// sounds mark when a sequence ends, and callers poll ActionsComplete to move on.
		/// </summary>
		private PhantomSprite pSprite_DummyTimer;
		private PhantomSprite pSprite_DummySoundSprite;
		/// <summary>
		/// These two timers feed AreAllHitAnimationsFinished, so the spin counts as still running
		/// until neither has queued actions.
		/// </summary>
		private PhantomSprite pSprite_DragonAnimTimer;
		private PhantomSprite pSprite_BonusHitAnimTimer;
	
		//Symbol variables
		private HydraSymbol[]  pSymbols_XX_Symbols;
		/// <summary>
		/// Five symbols for the dragon reel set; their static images follow the 16 regular ones in
		/// pAnim_Grey_Static_Symbols.
		/// </summary>
		private HydraSymbol[]  pSymbols_DRG_Symbols;

		//Number of bonus symbols that landed
		private int iNumBonusSymbolsLanded = 0;

		//Counter for switching progressive - when the counter reaches 'iSpinsBeforeSwitchingProgressive' the progressive is switched and the counter is reset to 0
		private int iSpinCountForSwitchingProgressive = 0;

		//Index of which progressive is currently being shown
		private int iCurrentProgressiveIndex = 0;

		//Various bonus substates
		private int iBonusSubstate = 0;

		//Index of which reel the Wild Dragon is currently on
		private int iCurrentReelForFSWildDragon;

		//winning progressive index
		private int iCurrentWinningProgNumber = 0;

		//Fun dragon related shit
		private int   iDragonCheatState;
		/// <summary>
		/// iDragonBoostRespinHitCount indexes the respin hit sounds and is reset each spin;
		/// iDragonCheatState above is -1 when no cheat is picked and 0 to 9 selects the level
		/// forced on the next spin.
		/// </summary>
		private int   iDragonBoostRespinHitCount                    = 0;
		/// <summary>
		/// One flag per reel of the dragon set, true once that reel has landed a full column and
		/// been locked; CountNumberOfDragonsLanded, GetLastReelInDRGSetNotLocked and
		/// GetHighestWinningProgressive all read it.
		/// </summary>
		private bool[] dragonLandedData_ForDragonReelSet;
		/// <summary>
		/// Set when insta-spins must defer unlocking the dragon reels until the current batch of
		/// landed events has finished.
		/// </summary>
		private bool  bUnlockDragonReels                              = false;
		/// <summary>
		/// True from a full dragon column landing until the respin-or-finish decision, so a respin
		/// is requested only when this pass added a new dragon.
		/// </summary>
		private bool  bNewDragonLanded                                = false;
		/// <summary>
		/// Requests a respin of the unlocked dragon reels; CheckToSpinDragonReels acts on it once
		/// pSprite_DummyTimer is idle, and while it is set UpdateSpinningReelsState does not end
		/// the spin.
		/// </summary>
		private bool  bSpinDragonSet                                  = false;
	        /// <summary>
	        /// Colors indexed by reel, filled by InitDragonColorSet before any sprite is built,
	        /// because the glow sprites and the wild dragon background read it.
	        /// </summary>
	        private PhantomColor[] pColor_Dragon_Color_Set               = null;
		//For when the freeSpins end and you need to highlight the wins triggered by freespins
		private PhantomArrayList<WinningLineInfo>       pWinningLinesBeforeFreeSpins                  = new PhantomArrayList<WinningLineInfo>();

		public DragonsOverNanjingHDSlotGame() : base()
		{
	
		}

		public override PhantomSample GetIntroMusic()
		{
			return assetMap_DON.pSample_Intro;
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The game's asset map is built from the bundle keyed "DragonsOverNanjingHD.unity3d";
			// Dictionary indexing throws KeyNotFoundException when that key is absent.
			assetMap_DON = new DragonsOverNanjingHDAssetMap(pLoadedBundles["DragonsOverNanjingHD.unity3d"], stageWidth, stageHeight);
		}

		//Initialized before anything is loaded
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			// Six paychart pages, 40 paylines all bet, a feature bet of 10 and one line per bet
			// unit.
			m_iNumberOfPaycharts = 6;
			m_iNumberOfPaylines = 40;
			m_iPaylinesBetCount = 40;
			m_iFeatureBet = 10;
			m_iLinesPerBet = 1;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

			iNumBonusSymbolsLanded = 0;
			iSpinCountForSwitchingProgressive = 0;
			iCurrentProgressiveIndex = 0;
			iCurrentWinningProgNumber = 0;
			// One landed flag per dragon-set reel, six in all.
			dragonLandedData_ForDragonReelSet = new bool[6];
			// Reads the rate for the current mode, which is 1000 ms unless free spins are already
			// running.
			SetBasePaylineCycleRate(GetPaylineCycleInterval());

			// Must run before InitPhantomSprites, because the glow sprites and
			// pSprite_FS_WildDrg_Pieces[0] index pColor_Dragon_Color_Set.
			InitWinningProgressiveCases();

			// The wild dragon starts on reel 1 until MoveWildDragon reads a position from the math
			// model at the first free spin.
			iCurrentReelForFSWildDragon = 1;

			InitDragonColorSet();

			iDragonBoostRespinHitCount = 0;
			
			// The method does nothing while mathModel is still null.
			SetTextOnProgressivesAtTopOfScreen();
		}

		public override float GetPaylineCycleInterval()
		{
			return GetPaylineCycleIntervals(IsDoingFreeSpins);
		}

		/// <summary>
		/// Free spins use 500 ms between paylines, the base game 1000 ms.
		/// </summary>
		private float GetPaylineCycleIntervals(bool isFreeSpin)
		{
			if (isFreeSpin) {
			    return FS_PaylineCycleRate;
			
			}

			return BG_PaylineCycleRate;
		
		}
		
		protected override void InitCoords()
		{
			base.InitCoords();
			cl_DON = assetMap_DON.coordLoader;
			
			// Need to account for extra reel for drag spin
			PhantomRect reelsSetRect = GetRectForAllReels(iNumberOfReels);
			// Moves the rect to the bottom edge of the whole reel area and gives it zero height,
			// e.g. y 100 with height 400 becomes y 500 with height 0, before it replaces entry 1
			// of pList_HydraBladeCoords.
			reelsSetRect.y += reelsSetRect.h;
			reelsSetRect.h = 0.0f;
			pList_HydraBladeCoords.ReplaceAt(1, reelsSetRect);

			InitScalingVariables();
		}

		//Paycharts are the pages of payback information that can be accessed from the main game screen with the 'i' button
		public override void InitPaycharts()
		{
			m_pPaychartObject = new HydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f));
			for(int i = 0; i < m_iNumberOfPaycharts; i++)
			{
				// Paychart pages are compositions 20 to 25, one per page, built fully visible at
				// scale 1.
				m_pPaychartObject.AddPaychartPageSprite(CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[20+i], _FLOAT1, _FLOAT1));
			}
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help); 
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			// Each help handler plays the second sample of its sound array after the base handler
			// has run.
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		//The name of these functions are confusing; Phantom textures are just renderable images
		public override void InitPhantomTextures()
		{
			// The reel plate drawable is an empty 0x0 texture; the visible plate is
			// pSprite_XX_ReelPlate, drawn in RenderReelPlateLayer.
			reelPlateDrawable = new PhantomTexture(new Texture2D(0,0));
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// Blank sprites used as timers and sound carriers, plus the two celebration sprites
			// that are later replaced with real compositions.
			pSprite_DummySoundSprite = new PhantomSprite();
			pSprite_DummyTimer = new PhantomSprite();
			pSprite_BonusHitAnimTimer = new PhantomSprite();
			pSprite_DragonAnimTimer = new PhantomSprite();
			pSprite_Prog_Celebration = new PhantomSprite();
			pSprite_WS_Dragon_Award = new PhantomSprite(); //Start with no animation

			//How to create PhantomSprites, simple versions
			pSprite_XX_ReelPlate = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[19], _FLOAT1);
			pSprite_XX_BlackOutOverlay = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[55]);
			// The base frame starts visible and the free-spin frame hidden, matching the base game
			// at start.
			pSprite_BG_ReelFrame = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[16], _FLOAT1);
			pSprite_FS_ReelFrame = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[17]);
			// The numeric argument is the coord index whose midpoint places the sprite; these
			// trans-in texts start hidden.
			pSprite_INF_WS_Text_BonusTriggerd = CreatePhantomSpriteFromTexture(assetMap_DON.pTexture_WS_INF_Text_BonusTriggerd, 6,0);
			pSprite_INF_WS_Text_FreeSpinsAwarded = CreatePhantomSpriteFromTexture(assetMap_DON.pTexture_WS_INF_Text_FreeSpinsAwarded, 4,0);
			pSprite_INF_WS_Text_Touch2Start = CreatePhantomSpriteFromTexture(assetMap_DON.pTexture_WS_INF_Text_Touch2Start, 5,0);
			pSprite_WS_FreeSpinsAwardedCountup_Font = CreatePhantomSpriteFromFont(pAssetMap_Blade.pFont_BigWinFont, 2,0);
			pSprite_BonusHitAnim = new PhantomSprite[6];
			for(int i = 0; i < pSprite_BonusHitAnim.Length; i++){
				// Each reel gets its own clone of composition 26 rather than sharing one
				// composition between six sprites.
				pSprite_BonusHitAnim[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[26].Clone());
			}
			// Level 1 starts visible, matching iCurrentProgressiveIndex 0; every other progressive
			// group starts at fade 0.
			pSprite_Level1_Progressive = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[27], _FLOAT1);
			pSprite_Level1_Progressive_Font = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, iNumberOfProgressives, _FLOAT1, _SCALING_FACTOR_FOR_SMALL_PROG_FONT); 
			// The draw width is the coord rect width divided by 0.5, offsetting the half-scale
			// font.
			pSprite_Level1_Progressive_Font.SetDrawWithinWidth(cl_DON.GetRect(iNumberOfProgressives).w / _SCALING_FACTOR_FOR_SMALL_PROG_FONT);
			pSprite_Level1_Progressive_Font.SetFadeLevel(_FLOAT1);
			// Shows case 9's payout times bet per line, formatted from pennies.
			pSprite_Level1_Progressive_Font.SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForTopTierProg) * m_iBetPerLine));
			pSprite_Level2_Progressives = new PhantomSprite[2];
			pSprite_Level2_Progressives_Font = new PhantomSprite[2];
			for(int i = 0; i < pSprite_Level2_Progressives.Length; i++){
				pSprite_Level2_Progressives[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[28+i]);
			}
			// Level 2 fonts sit on coords 11 and 12, level 3 on 13 to 15 and level 4 on 16 to 19,
			// each sized the same way as the level 1 font.
			pSprite_Level2_Progressives_Font[0] = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, iNumberOfProgressives+1,0, _SCALING_FACTOR_FOR_SMALL_PROG_FONT); pSprite_Level2_Progressives_Font[0].SetDrawWithinWidth(cl_DON.GetRect(iNumberOfProgressives+1).w / _SCALING_FACTOR_FOR_SMALL_PROG_FONT);
			pSprite_Level2_Progressives_Font[1] = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, iNumberOfProgressives+2,0, _SCALING_FACTOR_FOR_SMALL_PROG_FONT); pSprite_Level2_Progressives_Font[1].SetDrawWithinWidth(cl_DON.GetRect(iNumberOfProgressives+2).w / _SCALING_FACTOR_FOR_SMALL_PROG_FONT);
			pSprite_Level3_Progressives = new PhantomSprite[3];
			pSprite_Level3_Progressives_Font = new PhantomSprite[3];
			for(int i = 0; i < pSprite_Level3_Progressives.Length; i++){
				pSprite_Level3_Progressives[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[30+i]);
			}
			pSprite_Level3_Progressives_Font[0] = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, iNumberOfProgressives+3,0, _SCALING_FACTOR_FOR_SMALL_PROG_FONT); pSprite_Level3_Progressives_Font[0].SetDrawWithinWidth(cl_DON.GetRect(iNumberOfProgressives+3).w / _SCALING_FACTOR_FOR_SMALL_PROG_FONT);
			pSprite_Level3_Progressives_Font[1] = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, iNumberOfProgressives+4,0, _SCALING_FACTOR_FOR_SMALL_PROG_FONT); pSprite_Level3_Progressives_Font[1].SetDrawWithinWidth(cl_DON.GetRect(iNumberOfProgressives+4).w / _SCALING_FACTOR_FOR_SMALL_PROG_FONT);
			pSprite_Level3_Progressives_Font[2] = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, iNumberOfProgressives+5,0, _SCALING_FACTOR_FOR_SMALL_PROG_FONT); pSprite_Level3_Progressives_Font[2].SetDrawWithinWidth(cl_DON.GetRect(iNumberOfProgressives+5).w / _SCALING_FACTOR_FOR_SMALL_PROG_FONT);
			pSprite_Level4_Progressives = new PhantomSprite[4];
			pSprite_Level4_Progressives_Font = new PhantomSprite[4];
			for(int i = 0; i < pSprite_Level4_Progressives.Length; i++){
				pSprite_Level4_Progressives[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[33+i]);
			}
			pSprite_Level4_Progressives_Font[0] = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, iNumberOfProgressives+6,0, _SCALING_FACTOR_FOR_SMALL_PROG_FONT); pSprite_Level4_Progressives_Font[0].SetDrawWithinWidth(cl_DON.GetRect(iNumberOfProgressives+6).w / _SCALING_FACTOR_FOR_SMALL_PROG_FONT);
			pSprite_Level4_Progressives_Font[1] = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, iNumberOfProgressives+7,0, _SCALING_FACTOR_FOR_SMALL_PROG_FONT); pSprite_Level4_Progressives_Font[1].SetDrawWithinWidth(cl_DON.GetRect(iNumberOfProgressives+7).w / _SCALING_FACTOR_FOR_SMALL_PROG_FONT);
			pSprite_Level4_Progressives_Font[2] = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, iNumberOfProgressives+8,0, _SCALING_FACTOR_FOR_SMALL_PROG_FONT); pSprite_Level4_Progressives_Font[2].SetDrawWithinWidth(cl_DON.GetRect(iNumberOfProgressives+8).w / _SCALING_FACTOR_FOR_SMALL_PROG_FONT);
			pSprite_Level4_Progressives_Font[3] = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, iNumberOfProgressives+9,0, _SCALING_FACTOR_FOR_SMALL_PROG_FONT); pSprite_Level4_Progressives_Font[3].SetDrawWithinWidth(cl_DON.GetRect(iNumberOfProgressives+9).w / _SCALING_FACTOR_FOR_SMALL_PROG_FONT);
			pSprite_OverlaySpinningDragon = new PhantomSprite[6];

			for(int i = 0; i < pSprite_OverlaySpinningDragon.Length; i++){
				pSprite_OverlaySpinningDragon[i] = new PhantomSprite();
				// Each reel's glow uses its own texture and starts invisible until SpinActiveReels
				// fades the glows in.
				pSprite_OverlaySpinningDragon[i].CreateFromPhantomTexture(assetMap_DON.pTexture_SYM_Overlay_Dragonglows[i]);
				pSprite_OverlaySpinningDragon[i].SetFadeLevel(0.0f);
			}

			//How to create PhantomSprites, complex versions
			pSprite_Dragon_HitAnim = new PhantomSprite[6];
			// Hit and fly-in sprites come from per-reel compositions, loop sprites from
			// compositions 43 to 48 and fly-out sprites from 49 to 54, one per reel.
			for(int i = 0; i < pSprite_Dragon_HitAnim.Length; i++){
				pSprite_Dragon_HitAnim[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeComp_Dragon_HitAnim[i]);
			}
			
			pSprite_Dragon_FlyIn = new PhantomSprite[6];
			for(int i = 0; i < pSprite_Dragon_FlyIn.Length; i++){
				pSprite_Dragon_FlyIn[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeComp_Dragon_FlyIn[i]);
			}
			
			pSprite_Dragon_Loop = new PhantomSprite[6];
			for(int i = 0; i < pSprite_Dragon_Loop.Length; i++){
				pSprite_Dragon_Loop[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[43+i]);
			}

			pSprite_Dragon_FlyOut = new PhantomSprite[6];
			for(int i = 0; i < pSprite_Dragon_FlyOut.Length; i++){
				pSprite_Dragon_FlyOut[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[49+i]);
			}

			pSprite_Dragon_FlyIn_Glow = new PhantomSprite[6];
			for(int i = 0; i < pSprite_Dragon_FlyIn_Glow.Length; i++){
				// Each glow gets its own clone of a shared composition and is tinted with its
				// reel's color, so pColor_Dragon_Color_Set must already be filled.
				pSprite_Dragon_FlyIn_Glow[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[70].Clone());
				pSprite_Dragon_FlyIn_Glow[i].SetColor(pColor_Dragon_Color_Set[i]);
				pSprite_Dragon_FlyIn_Glow[i].SetFadeLevel(0f);
			}

			pSprite_Dragon_Loop_Glow = new PhantomSprite[6];
			for(int i = 0; i < pSprite_Dragon_Loop_Glow.Length; i++){
				pSprite_Dragon_Loop_Glow[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[71].Clone());
				pSprite_Dragon_Loop_Glow[i].SetColor(pColor_Dragon_Color_Set[i]);
				pSprite_Dragon_Loop_Glow[i].SetFadeLevel(0f);
			}

			pSprite_Dragon_FlyOut_Glow = new PhantomSprite[6];
			for(int i = 0; i < pSprite_Dragon_FlyOut_Glow.Length; i++){
				pSprite_Dragon_FlyOut_Glow[i] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[72].Clone());
				pSprite_Dragon_FlyOut_Glow[i].SetColor(pColor_Dragon_Color_Set[i]);
				pSprite_Dragon_FlyOut_Glow[i].SetFadeLevel(0f);
			}

			pSprite_FS_Retrigger_Cel = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[56]);

			// The retrigger count font sits on coord 34 and is stretched 1.4 times vertically.
			pSprite_FS_Retrigger_Font = CreatePhantomSpriteFromFont(pAssetMap_Blade.pFont_BigWinFont, 34); pSprite_FS_Retrigger_Font.SetYScale(1.4f);

			// The celebration amount uses the 1.3 scale, with its draw width divided by the same
			// factor.
			pSprite_Prog_Celebration_TextFont = CreatePhantomSpriteFromFont(assetMap_DON.pFont_ProgressiveRed, 33, 0f, _SCALING_FACTOR_FOR_BIG_PROG_FONT); 
			pSprite_Prog_Celebration_TextFont.SetDrawWithinWidth(cl_DON.GetRect(33).w / _SCALING_FACTOR_FOR_BIG_PROG_FONT);                                                                                             

			pSprite_Dragon_Celebration = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[73]);

			pSprite_FS_WildDrg_Pieces = new PhantomSprite[3];
			// The background piece is tinted with the color of the reel the wild dragon is on and
			// recolored whenever it moves.
			pSprite_FS_WildDrg_Pieces[0] = CreatePhantomSpriteFromTexture(assetMap_DON.pTexture_GrayScale_WildDrg_Background, 21, _FLOAT1);
			pSprite_FS_WildDrg_Pieces[0].SetColor(pColor_Dragon_Color_Set[iCurrentReelForFSWildDragon]);
			pSprite_FS_WildDrg_Pieces[1] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[67], _FLOAT1);
			pSprite_FS_WildDrg_Pieces[1].SetMidPosition(GetRectForReel(iCurrentReelForFSWildDragon).Center());
			pSprite_FS_WildDrg_Pieces[2] = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[68].Clone(), _FLOAT1);
			pSprite_FS_WildDrg_Pieces[2].SetMidPosition(GetRectForReel(iCurrentReelForFSWildDragon).Center());
			// Piece 2 starts animating here and keeps running; during the dragon boost it is faded
			// out and back in rather than restarted. The pieces are then attached to reel set 2's
			// renderer, which must already exist.
			pSprite_FS_WildDrg_Pieces[2].StartAnimation();
			((DragonsOverNanjingHDScalingPaylineRenderer)pListReelSets.At(2).GetPaylineRenderer()).AttatchFSWildDrgPieces(pSprite_FS_WildDrg_Pieces);
		}

		public override void InitMathModel()
		{
			base.InitMathModel();
			// The game's own math model replaces the one from the base, then loads its data
			// through the asset map's math loader before InitMathVars.
			mathModel = new DragonsOverNanjingHDMathModel();
			mathModel.SetMathLoader(assetMap_DON.mathLoader);
			mathModel.InitMathVars();
		}
	
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
	
			//Sample how to initialize symbols
			PhantomRect symbRect = cl_DON.GetRect(43); //which sprite/texture corrisponds to this symbol

			// Sixteen regular symbols, all sized from coord rect 43.
			pSymbols_XX_Symbols = new HydraSymbol[16];

			// One counter walks pAnim_Grey_Static_Symbols across both loops, so regular symbols
			// take images 0 to 15 and dragon symbols images 16 to 20.
			int iGetStaticImageLoopCounter = 0;
			for(int i = 0; i < pSymbols_XX_Symbols.Length; i++)
			{
				HydraSymbol symbol = new HydraSymbol((i), assetMap_DON.pAnim_Grey_Static_Symbols[iGetStaticImageLoopCounter++], symbRect.w, symbRect.h); //Create the symbol
				// Symbol i lands with composition i; GrayOutGame later restores landing animations
				// by the same symbol index.
				symbol.SetAECompAsSymbolAnimation(assetMap_DON.aeCompAnimations[i]); //Set the sprite that will be played when the symbol lands
				// Symbol 15 pays from the free-spin scatter table instead of the regular symbol
				// pays.
				if(i == 15)
					symbol.SetSymbolPay(((DragonsOverNanjingHDMathModel)mathModel).GetFreeSpinScatterPayArray());
				else
					symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
				pSymbols_XX_Symbols[i] = symbol;
			}

			// Dragon symbols get an image only, with no landing animation and no pays.
			pSymbols_DRG_Symbols = new HydraSymbol[5];
			for(int i = 0 ; i < pSymbols_DRG_Symbols.Length ; i++)
			{
				HydraSymbol symbol = new HydraSymbol((i), assetMap_DON.pAnim_Grey_Static_Symbols[iGetStaticImageLoopCounter++], symbRect.w, symbRect.h); //Create the symbol
				pSymbols_DRG_Symbols[i] = symbol;
			}

			//set up special symbols
			pSymbols_XX_Symbols[15].SetIsBonusSymbol(true);
			// Symbol 15 is the bonus and scatter symbol and is not wild; HandleFSWildDragon
			// changes copies of it only on the wild dragon reel during free spins.
			pSymbols_XX_Symbols[15].SetIsScatterSymbol(true);
			pSymbols_XX_Symbols[15].SetWildBehavior(false, false);

			// Symbols 0 and 1 name each other as pieces and are both wild, forming a two-piece
			// tall wild; symbols 2, 3, 4 and 5 each name the other three, forming one four-piece
			// tall symbol.
			pSymbols_XX_Symbols[0].AddTallSymbolPiece(1);
			pSymbols_XX_Symbols[1].AddTallSymbolPiece(0);
			pSymbols_XX_Symbols[0].SetWildBehavior(true, false);
			pSymbols_XX_Symbols[1].SetWildBehavior(true, false);

			pSymbols_XX_Symbols[2].AddTallSymbolPiece(3);
			pSymbols_XX_Symbols[2].AddTallSymbolPiece(4);
			pSymbols_XX_Symbols[2].AddTallSymbolPiece(5);

			pSymbols_XX_Symbols[3].AddTallSymbolPiece(2);
			pSymbols_XX_Symbols[3].AddTallSymbolPiece(4);
			pSymbols_XX_Symbols[3].AddTallSymbolPiece(5);

			pSymbols_XX_Symbols[4].AddTallSymbolPiece(2);
			pSymbols_XX_Symbols[4].AddTallSymbolPiece(3);
			pSymbols_XX_Symbols[4].AddTallSymbolPiece(5);	
               
			pSymbols_XX_Symbols[5].AddTallSymbolPiece(2);
			pSymbols_XX_Symbols[5].AddTallSymbolPiece(3);
			pSymbols_XX_Symbols[5].AddTallSymbolPiece(4);

			pSymbols_XX_Symbols[0].IsAdjustableSymbol();
			pSymbols_XX_Symbols[1].IsAdjustableSymbol();	
			pSymbols_XX_Symbols[2].IsAdjustableSymbol();	
			pSymbols_XX_Symbols[3].IsAdjustableSymbol();	
			pSymbols_XX_Symbols[4].IsAdjustableSymbol();	
			pSymbols_XX_Symbols[5].IsAdjustableSymbol();	
		}

		// Feature bet included only for free spin awards
		public override bool DoesScatterIncludeFeatureBet()
		{
			return true;
		}
	
		protected override void InitReelSets()
		{
			base.InitReelSets();
	
			// sample of how to initialize the paylines for X
			paylineConfig = new DragonsOverNanjingPaylineConfig();


			// Set 0 is the dragon set built from the five dragon symbols; sets 1 and 2 share the
			// regular symbols but use their own reel strips from the math model. The rest of the
			// class addresses the sets by these indexes, so the call order matters.
			InitReelSet(0, m_iBetPerLine, pSymbols_DRG_Symbols, paylineConfig.GetPaylineShapes(), paylineConfig.GetPaylineColors(), ((DragonsOverNanjingHDMathModel)mathModel).GetReelProbsForSet(0));
			InitReelSet(1, m_iBetPerLine, pSymbols_XX_Symbols, paylineConfig.GetPaylineShapes(), paylineConfig.GetPaylineColors(), ((DragonsOverNanjingHDMathModel)mathModel).GetReelProbsForSet(1));
			InitReelSet(2, m_iBetPerLine, pSymbols_XX_Symbols, paylineConfig.GetPaylineShapes(), paylineConfig.GetPaylineColors(), ((DragonsOverNanjingHDMathModel)mathModel).GetReelProbsForSet(2));
			//sample how to manipulate the sets
			pListReelSets[0].SetIsActive(true); 
			// The dragon and base sets start active and visible; the free-spin set stays hidden
			// until CalibrateFreeSpins.
			pListReelSets[0].SetIsVisible(true); 
			pListReelSets[0].SetDoBroadcastLineInfo(true);

			pListReelSets[1].SetIsActive(true); 
			pListReelSets[1].SetIsVisible(true); 
			pListReelSets[1].SetDoBroadcastLineInfo(true);
	
			pListReelSets[2].SetIsActive(false); 
			pListReelSets[2].SetIsVisible(false); 
			pListReelSets[2].SetDoBroadcastLineInfo(true);
		}

		//Makes a single reelset
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			//Create the reel set
			HydraReelSet pSet = new HydraReelSet(true);
			// Every set reports landings to HandleReelLandedEvent, which routes by set ID.
			pSet.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);
			pSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
			pSet.AttachPaylineShapes(paylines);
			pSet.AttachPaylineColors(paylineColors);
			pSet.SetReelSetID(iSetID);
			pSet.SetBetPerLine(betPerLine);
			pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			pSet.SetUseConstantPaylineCycleRate(true);

			//Make the individual reels based on 'reelProbs' and the symbol info passed in
			int iReel;
			for(iReel = 0; iReel < reelProbs.Length; iReel++)
			{
				// Each reel gets four rows and its screen rect from GetRectForReel, which has
				// rects for reel indexes 0 to 5 only.
				HydraSlotReel pReel = new HydraSlotReel(iReel, symbols, reelProbs[iReel], iNumberOfRows, GetRectForReel(iReel));
				pSet.Add(pReel);
			}

			//Get the rect for each symbol on the winstack so we know where to place them
			if(iSetID == 1)
			{
				// Only the base set builds the winstack, with one mini reel per reel at coords 37
				// onward and winning symbol areas at coords 26 onward.
				int iSymb;
				PhantomArrayList<PhantomRect> pRectList = new PhantomArrayList<PhantomRect>();
				PhantomArrayList<PhantomRect> pSymbRectList = new PhantomArrayList<PhantomRect>();
				for(iSymb = 0; iSymb < pSet.GetNumberOfReels(); iSymb ++)
				{
					pRectList.Add(cl_DON.GetRect((37+iSymb)));
					pSymbRectList.Add(cl_DON.GetRect(26+iSymb));
				}

				//Calculate and create the black box where the winstack info is displayed
				PhantomRect pRect = cl_DON.GetRect(37);
				PhantomRect pRectForBox;
				pRectForBox = new PhantomRect();
				pRectForBox.x = pRect.x;
				pRectForBox.y = pRect.y;
				// The black box takes the position and width of the first mini reel rect and a
				// quarter of its height.
				pRectForBox.h = pRect.h/4;
				pRectForBox.w = pRect.w;
				
				pWinstack = new DragonsOverNanjingHDWinstack(assetMap_DON.pTexture_WS_MiniReelFrame, cl_DON.GetRect(35), 0.9f);
				pWinstack.InitGrid(assetMap_HydraBase.pTexture_whiteBox, pRectForBox.Clone(), pRectList, 4, assetMap_DON.pTilemap_WS_miniReelTextTextures, _FLOAT1, cl_DON.GetRect(7), 0, 1, 2);
				pWinstack.InitWinningSymbolArea(pSymbRectList, _FLOAT1);
				pWinstack.InitPaysArea(pAssetMap_Blade.pFont_Blue, cl_DON.GetRect(1), _FLOAT_HALF, assetMap_DON.pTexture_WS_INF_Text_Pays, cl_DON.GetRect(2));
				pWinstack.InitLineText(pAssetMap_Blade.pFont_Blue, cl_DON.GetRect(8), 0.4f);
				pWinstack.InitBonusGuaranteeComponents(pAssetMap_Blade.pTexture_BonusGuarantee, cl_DON.GetRect(6), 0.25f);
				// Mini symbol tilemaps are set for all 16 regular symbols, indexes 0 to 15
				// inclusive.
				for(iSymb = 0; iSymb <= 15; iSymb++)
				{
	 				pWinstack.SetWinstackAnimatingTilemapForSymbol(iSymb, assetMap_DON.pAnim_WS_MiniSymbols[iSymb].Clone(), iSymb);
				}
			}

			//Here, we create the renderer for the symbols. Because we are using Scaling renderer, we need to give it additional info.
			float iFrameTime;
			// The base set uses the base cycle rate and sets 0 and 2 the free-spin rate; the
			// renderer gets 0.4 of it as its frame time, 400 ms or 200 ms.
			if(iSetID == 1)
				iFrameTime = GetPaylineCycleIntervals(false);
			else
				iFrameTime = GetPaylineCycleIntervals(true);

			PhantomTexture pTex = assetMap_DON.pTexture_WS_SYM_Shadow;
			// Shadow scale is 10 divided by coord 0's width and height, e.g. a rect 50 wide gives
			// an x scale of 0.2.
			float width = (10f / cl_DON.GetNewRect(0).w);
			float height = (10f / cl_DON.GetNewRect(0).h);
			PhantomPoint shadowSpriteScale = new PhantomPoint(width, height);

			DragonsOverNanjingHDScalingPaylineRenderer renderer = new DragonsOverNanjingHDScalingPaylineRenderer(GetGlobalReelframeScale, pWinstack, GetWinningSymbolMaxScale(), iFrameTime *0.4f, pPoint_ReelframeMinCenter, pTex, null, null, shadowSpriteScale, (DragonsOverNanjingHDMathModel)mathModel, cl_DON);
			renderer.SetShouldAllClonedSymbolsAnimate(true);
			renderer.SetPaylineCycleRate(iFrameTime);
			pSet.AttachPaylineRenderer(renderer);
			if(iSetID == 2)
			{
				pSet.SetEncouragementMessage("Bonus Reels in Play!");
			}
			//These sets are not active at first, they become active at the appropriate time
			pSet.SetIsActive(false);
			// Every set starts inactive, hidden and not broadcasting; InitReelSets switches the
			// wanted sets on after all three exist.
			pSet.SetIsVisible(false);
			pSet.SetDoBroadcastLineInfo(false);
			pSet.Init();

			//See 'PhantomArrayList' - expensive copy (I don't remember the trade offs), but it uses array.copyto which is faster than a typical copy
			pListReelSets.Add(pSet);
		}

		public override void InitCelebrations()
		{
			// Builds the game's celebration manager and configures free-spin music, particles and
			// the big-win meter on it; the casts require the manager to derive from
			// HydraBladeSlotCelebrationsHD or they throw.
			pSlotCelebrationManager = new DragonsOverNanjingHDCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);

			pSlotCelebrationManager.InitFreeSpinSamples(assetMap_DON.pSample_FS_Music, assetMap_DON.pSample_FS_Bangup, assetMap_DON.pSample_FS_Stinger);
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(1000.0f);

			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinSounds(pAssetMap_Blade.pSample_Coins[0], pAssetMap_Blade.pSample_Coins[1], pAssetMap_Blade.pSample_Coins[2]);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetUsingWinMeter(true);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords.At(17));
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetWinMeterFlashPositions(pList_HydraBladeCoords.At(22), pList_HydraBladeCoords.At(23));
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords.At(16), pList_HydraBladeCoords.At(17));
		}

		//There is collectability - testmode collecting feature is different.
		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
		    base.SetupCollectablesInfo(collectableInfo);
		
		    // Registers each reel set with 24 positions (six reels by four rows) and a third value
		    // per set: -1 for the base set, 98 for the free-spin set and 0 for the dragon set.
		    collectableInfo.SetReelSetInfo(1, iNumberOfReels * iNumberOfRows, -1);
			collectableInfo.SetReelSetInfo(2, iNumberOfReels * iNumberOfRows, 98);
			collectableInfo.SetReelSetInfo(0, iNumberOfReels * iNumberOfRows, 0);
		
			// Adds a filter entry with value 63 for each of the six reels of set 0.
			pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 0 , 63);
		        pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 1 , 63);
		        pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 2 , 63);
		        pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 3 , 63);
		        pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 4 , 63);
		        pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 5 , 63);
		}
	
		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();
			// A cheat state of 0 or more forces that progressive level in the math model before
			// the reels spin.
			if(iDragonCheatState >= 0)
			    ((DragonsOverNanjingHDMathModel)mathModel).CheatProgLevel(iDragonCheatState);
		}
	
		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			// Snaps the wild dragon pieces to the current wild reel with zero duration, so an
			// unfinished move ends in place.
			QueueMovePhantomSprites(pSprite_FS_WildDrg_Pieces, PhantomUtil.PhantomGetTimeMS(), GetRectForReel(iCurrentReelForFSWildDragon).Center());
			((DragonsOverNanjingHDMathModel)mathModel).DisableDragonCheating();
			// The dragon cheat lasts one spin: it is disabled and cleared after each spin and the
			// prompt text is restored.
			iDragonCheatState = -1;
			pCheatWindow.RemovePickemPickedText(-1);	
			pCheatWindow.AddPickemPickedText("Advance State to Activate Cheat");
		}
	
		private void SetTextOnProgressivesAtTopOfScreen()
		{
			// Fonts map to case payouts from the top down: level 1 shows case 9, level 2 cases 8
			// and 7, level 3 cases 6 to 4 and level 4 cases 3 to 0, each multiplied by bet per
			// line.
			if(mathModel != null)
			{
                    pSprite_Level1_Progressive_Font.SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForTopTierProg) * m_iBetPerLine));
                    pSprite_Level2_Progressives_Font[0].SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForTopTierProg-1) * m_iBetPerLine));
				pSprite_Level2_Progressives_Font[1].SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForHighTierProg) * m_iBetPerLine));
				pSprite_Level3_Progressives_Font[0].SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForHighTierProg-1) * m_iBetPerLine));
				pSprite_Level3_Progressives_Font[1].SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForHighTierProg-2) * m_iBetPerLine));
				pSprite_Level3_Progressives_Font[2].SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForHighTierProg-3) * m_iBetPerLine));
				pSprite_Level4_Progressives_Font[0].SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForHighTierProg-4) * m_iBetPerLine));
				pSprite_Level4_Progressives_Font[1].SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForHighTierProg-5) * m_iBetPerLine));
				pSprite_Level4_Progressives_Font[2].SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForHighTierProg-6) * m_iBetPerLine));
				pSprite_Level4_Progressives_Font[3].SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iThresholdForHighTierProg-7) * m_iBetPerLine));
			}
		}
	
		private void SwitchProgressives()
		{
			// Fades in the group at iCurrentProgressiveIndex and fades out the group before it
			// over 125 ms, wrapping so index 0 hides level 4; e.g. index 2 shows level 3 and hides
			// level 2.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if(iCurrentProgressiveIndex == 0)
			{
				// Level 1 fades go straight to the sprite and queue even with insta-spins, while
				// QueueFadePhantomSprites skips its arrays in that mode.
				pSprite_Level1_Progressive.QueueFadeFromCurrent(fTime, _FLOAT1, _SHORT_DURATION);
				pSprite_Level1_Progressive_Font.QueueFadeFromCurrent(fTime, _FLOAT1, _SHORT_DURATION);
				QueueFadePhantomSprites(pSprite_Level4_Progressives, 
					fTime, 0, _SHORT_DURATION); QueueFadePhantomSprites(pSprite_Level4_Progressives_Font, fTime, 0, _SHORT_DURATION);
			}
			if(iCurrentProgressiveIndex == 1)
			{
				QueueFadePhantomSprites(pSprite_Level2_Progressives, 
					fTime, _FLOAT1, _SHORT_DURATION); QueueFadePhantomSprites(pSprite_Level2_Progressives_Font, fTime, _FLOAT1, _SHORT_DURATION);
				pSprite_Level1_Progressive.QueueFade(fTime, _FLOAT0, _SHORT_DURATION);
				pSprite_Level1_Progressive_Font.QueueFade(fTime, _FLOAT0, _SHORT_DURATION);
			}
			if(iCurrentProgressiveIndex == 2)
			{
				QueueFadePhantomSprites(pSprite_Level3_Progressives, 
					fTime, _FLOAT1, _SHORT_DURATION); QueueFadePhantomSprites(pSprite_Level3_Progressives_Font, fTime, _FLOAT1, _SHORT_DURATION);
				QueueFadePhantomSprites(pSprite_Level2_Progressives, 
					fTime, _FLOAT0, _SHORT_DURATION); QueueFadePhantomSprites(pSprite_Level2_Progressives_Font, fTime, _FLOAT0, _SHORT_DURATION);
			}
			if(iCurrentProgressiveIndex == 3)
			{
				QueueFadePhantomSprites(pSprite_Level4_Progressives, 
					fTime, _FLOAT1, _SHORT_DURATION); QueueFadePhantomSprites(pSprite_Level4_Progressives_Font, fTime, _FLOAT1, _SHORT_DURATION);
				QueueFadePhantomSprites(pSprite_Level3_Progressives, 
					fTime, _FLOAT0, _SHORT_DURATION); QueueFadePhantomSprites(pSprite_Level3_Progressives_Font, fTime, _FLOAT0, _SHORT_DURATION);
			}
		}

		private void HandleDragonReel(int reelID)
		{
			// Handles one landed reel of the dragon set: decides whether it is a full dragon
			// column, then at or past the last unlocked reel chooses between requesting a respin,
			// ending the feature, or finishing with all six.
			HydraSlotReel reel1 = GetReelSet(0).GetReel(reelID);
			int i; int j;
			int numberOfDragonSymbols = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Any substate other than 1, the running respin, is reset to 0 at each dragon-set
			// landing.
			if(iBonusSubstate != _FLOAT1)
			    iBonusSubstate = 0;
			// Walks rows 1 to 4 from the top; each matching row adds one, every row counts on the
			// wild dragon reel during free spins, and the first non-matching row fades that reel's
			// glow and stops the walk.
			for(j = 1; j <= iNumberOfRows; j++){
			    if(reel1.GetReelSymbol(j).GetIndex() == numberOfDragonSymbols || (reelID == iCurrentReelForFSWildDragon && IsDoingFreeSpins))
					    numberOfDragonSymbols++;
			    else {
					    if(!bInstaSpinsEnabled)
					    	pSprite_OverlaySpinningDragon[reelID].QueueFadeFromCurrent(fTime, _FLOAT0, _DRAGON_FADE_DURATION);
					    break;
			    }
			}
			// All four rows matched: the reel is recorded, locked so later respins skip it, and
			// flagged as a new landing.
			if(numberOfDragonSymbols == iNumberOfRows){
			    //A reel of dragons has landed
				dragonLandedData_ForDragonReelSet[reelID] = true;
				reel1.SetReelLocked(true);
				bNewDragonLanded = true;

				//Fade in dragon hit animation
				if(reelID != iCurrentReelForFSWildDragon || !IsDoingFreeSpins)
				{
				    // The wild dragon reel during free spins gets no hit animation or sound; any
				    // other reel shows the hit at its centre and fades it out one second later.
				    if(!bInstaSpinsEnabled){
						pSprite_Dragon_HitAnim[reelID].SetMidPosition(GetRectForReel(reelID).Center());
						pSprite_Dragon_HitAnim[reelID].QueueFadeFromCurrent(fTime, _FLOAT1, _SHORT_DURATION);
						pSprite_Dragon_HitAnim[reelID].QueueStartAnimation(fTime);
					}
					PlayDragonHitSounds(fTime);
					//Fade out dragon hit animation
					if(!bInstaSpinsEnabled){
						fTime += _1SECOND_DURATION;
						pSprite_Dragon_HitAnim[reelID].QueueFadeFromCurrent(fTime, _FLOAT0, _SHORT_DURATION);
						// The dummy action at the fade-out time keeps AreAnyReelsSpinning true
						// until the hit animation ends.
						pSprite_DragonAnimTimer.QueueDummyAction(fTime); 
						// During a respin each landing also queues a cymbal and, two seconds
						// later, the level 2 loop unless that loop is already playing.
						if(iBonusSubstate == _FLOAT1){
							pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_DON.pSample_Cymbal_Crash);
							if(!assetMap_DON.pSample_DrgBoost_Loop_Lvl2.IsPlaying())
								pSprite_DummyTimer.QueuePlaySound(fTime + _DRAGON_FLY_IN_DURATION, assetMap_DON.pSample_DrgBoost_Loop_Lvl2);
						}
					}
				}
			}
			// Respin case: this reel is at or past the last unlocked reel, at least two reels hold
			// dragons, and this pass added one. E.g. with dragons on reels 4 and 5, reel 3 is the
			// last unlocked, so the decision runs when reel 3 lands.
			if(reelID >= GetLastReelInDRGSetNotLocked() && CountNumberOfDragonsLanded() >= 2 && bNewDragonLanded){
				bNewDragonLanded = false;
				GrayOutGame(true, fTime);
				// Substate 1 marks a running respin; ShouldTriggerDragonBoostBonus reads it when
				// bonuses are queued after the spin.
				iBonusSubstate = 1;
				int iDragonCounter = 0;
				pSprite_DummySoundSprite.QueueFadeInSound(fTime, _FLOAT1*10, assetMap_DON.pSample_DrgBoost_ReSpin_Loop, true, 100);
				//Play flying animations of dragons
				for(j = 0; j < dragonLandedData_ForDragonReelSet.Length; j++){
					// Only reels whose fly-in and loop are both hidden start a fly-in, so dragons
					// already looping from an earlier pass are not restarted.
					if(dragonLandedData_ForDragonReelSet[j] == true && pSprite_Dragon_FlyIn[j].GetFadeLevel() == _FLOAT0 && 
					   pSprite_Dragon_Loop[j].GetFadeLevel() == _FLOAT0)
					{
						FlyDragonInAndLoop(j, fTime);
						iDragonCounter++;
						// When the started fly-ins reach the landed count, the fly sound plays and
						// later timing moves past the 2000 ms fly-in; free-spin music fades out
						// unless all six reels are full.
						if(!bInstaSpinsEnabled && iDragonCounter == CountNumberOfDragonsLanded()){
							pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_DON.pSample_Drg_Fly_In_Out);
							fTime += _DRAGON_FLY_IN_DURATION;
							if(CountNumberOfDragonsLanded() != 6 && IsDoingFreeSpins)
							{
	                        	        pSlotCelebrationManager.FadeOutFreeSpinMusic(_FLOAT0);
							}
						}
					}
				}
				// With fewer than six dragons the unlocked reels respin; four or more also queue
				// the level 3 respin sound unless it is playing.
				if(CountNumberOfDragonsLanded() != 6){
					bSpinDragonSet = true;
						if(!bInstaSpinsEnabled && CountNumberOfDragonsLanded() >= 4 && !assetMap_DON.pSample_DrgBoost_ReSpinLvl3.IsPlaying())
							pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_DON.pSample_DrgBoost_ReSpinLvl3);
				}
			}else if(reelID >= GetLastReelInDRGSetNotLocked() && (bNewDragonLanded == false || CountNumberOfDragonsLanded() < 2) || CountNumberOfDragonsLanded() == 6){
				if(CountNumberOfDragonsLanded() > 0)
				{
					QueueFadePhantomSprites(pSprite_OverlaySpinningDragon, fTime, _FLOAT0, _DRAGON_FADE_DURATION);
				}
				// The respin sounds were only started with two or more dragons, so only then are
				// they faded and stopped and the no-hit sound played.
				if(CountNumberOfDragonsLanded() >= 2){
					pSprite_DummySoundSprite.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(),_FLOAT1*10, assetMap_DON.pSample_DrgBoost_ReSpin_Loop, false);
					assetMap_DON.pSample_DrgBoost_Loop_Lvl2.Stop();
					pSprite_OverlaySpinningDragon[reelID].QueueStopSound(fTime + _DRAGON_FLY_IN_DURATION + (float)10, assetMap_DON.pSample_DrgBoost_Loop_Lvl2);	
					assetMap_DON.pSample_DrgBoost_ReSpin_No_Hit.Play();
				}
				if(!bInstaSpinsEnabled)
				    pSprite_DummyTimer.QueueStopSound(fTime, assetMap_DON.pSample_DrgBoost_ReSpinLvl3);
				bNewDragonLanded = false;
				GrayOutGame(false, fTime);
				// No matching case: loops fade out, the timer holds the spin 500 ms longer, and
				// the reels unlock at once or, with insta-spins, after the landed-event loop
				// finishes via bUnlockDragonReels.
				if(GetHighestWinningProgressive() < 0){
					FadeOutAllDragonLoopAnimations(fTime);
					fTime += _DRAGON_FADE_DURATION;
					if(!bInstaSpinsEnabled)
					    pSprite_DragonAnimTimer.QueueDummyAction(fTime);
					iBonusSubstate = 4;
					if(!bInstaSpinsEnabled)
					    UnlockAllDragonReels();
					else
					    bUnlockDragonReels = true;
					ResetDragonLandedData();
					if(IsDoingFreeSpins)
					{
					    pSlotCelebrationManager.FadeInFreeSpinMusic(0f);
					}
				}	
				// Returning here means the six-dragon block below runs only after the respin
				// branch, that is when the sixth dragon arrived as a new landing.
				return;
			}
			// All six full: the hit-all sound plays, glows fade and the gray-out lifts; no respin
			// is requested because the respin branch leaves bSpinDragonSet unset at six.
			if(CountNumberOfDragonsLanded() == 6){
				pSprite_DummySoundSprite.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), _FLOAT1*10, assetMap_DON.pSample_DrgBoost_ReSpin_Loop, false);
				assetMap_DON.pSample_DrgBoost_Loop_Lvl2.Stop();
				pSprite_OverlaySpinningDragon[reelID].QueueStopSound(fTime + _DRAGON_FLY_IN_DURATION + (float)10, assetMap_DON.pSample_DrgBoost_Loop_Lvl2);		
				assetMap_DON.pSample_DrgBoost_ReSpin_Hit_All.Play();
				QueueFadePhantomSprites(pSprite_OverlaySpinningDragon, fTime, 10, _DRAGON_FADE_DURATION);
				bNewDragonLanded = false;
				GrayOutGame(false, fTime);
			}
		}
	
		//Instant spins require custom logic to work
		public override void InstaSpinReels(bool bBroadcastSpinStarted)
		{
			// Free spins and unpaid spins are both flagged as free in the spin-start event.
			if(bBroadcastSpinStarted)
				SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || (! PaidForSpin()), GetTotalFeatureBet(), m_iLinesPerBet));
	
			SpinActiveReels();
			// Fires every reel's landed event in order straight after spinning, so all landing
			// logic for active sets runs inside this call.
			for(int iSet = 0; iSet < pListReelSets.Size(); iSet++)
			{
				if(pListReelSets[iSet].GetIsActive())
				{
					for(int iReel = 0; iReel < pListReelSets[iSet].GetNumberOfReels(); iReel++)
					{
	                       pListReelSets[iSet].HandleReelLandedEvent(iReel);
					}
				}
			}
			// Deferred unlocks happen only after every landed event, so locked flags stay fixed
			// while the loop is still delivering dragon-set landings.
			if(bUnlockDragonReels)
			{
				UnlockAllDragonReels();
				bUnlockDragonReels = false;
			}
	
			SetupPostSpinVariables();
		}
	
		private void PlayDragonHitSounds(float fTime)
		{
			// During a respin each landing plays the next respin hit sound and advances the count;
			// otherwise the sound follows the number of dragon reels landed, capped at the last
			// sample, e.g. the second full reel plays pSample_Drg_Hits[1].
			if(iBonusSubstate == _FLOAT1)
			{
				if(!bInstaSpinsEnabled)
					pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_DON.pSample_ReSpinDragon_Hits[iDragonBoostRespinHitCount]);
				iDragonBoostRespinHitCount++;
			}else{
				if(!bInstaSpinsEnabled)
				{
					if(CountNumberOfDragonsLanded() < (assetMap_DON.pSample_Drg_Hits.Length))
						pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_DON.pSample_Drg_Hits[(CountNumberOfDragonsLanded() - 1)]);
					else
						pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_DON.pSample_Drg_Hits[(assetMap_DON.pSample_Drg_Hits.Length - 1)]);
				}
			}
		}
	
		public virtual void StopNextReel(HydraReelSet pSet, int iReelID)
		{
			// Stops reel iReelID after 250 ms, or if it is locked moves on to the next reel,
			// recursing until an unlocked reel or the end of the set; e.g. with reel 3 locked, the
			// landing of reel 2 stops reel 4.
			if(iReelID <= (pSet.GetNumberOfReels() - _FLOAT1))
			{
				if(!pSet.GetReel(iReelID).GetIsReelLocked()){
					pSet.StopReel(iReelID, _REEL_STOP_TIME);
				}else{
					StopNextReel(pSet, iReelID + 1);
				}
			}
		}
	
		
		private void HandleFSWildDragon()
		{
			// Rewrites the wild dragon reel of the current set: symbol 15 becomes wild and stops
			// being a scatter, every other symbol gets SetWildBehavior(true, true), and each is
			// marked dirty. Rows run from 0 to iVisibleRowCount inclusive.
			int iSymbol;
			HydraSlotReel reel1 = GetReelSet(GetAppropriateReelSet()).GetReel(iCurrentReelForFSWildDragon);
			for(iSymbol = 0; iSymbol <= reel1.iVisibleRowCount; iSymbol++){
				if(reel1.GetReelSymbol(iSymbol).GetIndex() == 15)
				{
					reel1.GetReelSymbol(iSymbol).SetWildBehavior(true, false);
					reel1.GetReelSymbol(iSymbol).SetIsScatterSymbol(false);
					reel1.GetReelSymbol(iSymbol).SetSymbolAsDirty();
				}else{
					reel1.GetReelSymbol(iSymbol).SetWildBehavior(true, true);
					reel1.GetReelSymbol(iSymbol).SetSymbolAsDirty();
				}
			}
		}

		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			HydraReelSet reelSet = GetReelSet(reelSetID);
			// Runs on the landing of reel 5, the last reel, so every free-spin reel has stopped
			// before the wild rewrite.
			if(IsDoingFreeSpins && reelID == 5){
				//The animation for the wild dragon is far too overlayed to play nicely with reel slow downs
				//so didn't do reel slowdowns like you would normally. 
				HandleFSWildDragon();
			}
			// The next unlocked reel is stopped before routing, so the chain continues for every
			// set.
			StopNextReel(reelSet, reelID + 1);
			// Dragon-set landings go only through HandleDragonReel and skip bonus counting and
			// progressive rotation.
			if(reelSetID == 0){
				HandleDragonReel(reelID);
				return;
			}
			// The counter reaches 3 only after three SpinActiveReels calls; the first non-dragon
			// landing then resets it, so the group advances once per three spins and wraps after
			// index 3.
			if(iSpinCountForSwitchingProgressive == iSpinsBeforeSwitchingProgressive)
			{
				iSpinCountForSwitchingProgressive = 0;
				iCurrentProgressiveIndex++;
				if(iCurrentProgressiveIndex >= iNumberOfProgressiveLevels)
					iCurrentProgressiveIndex = 0;
				SwitchProgressives();
			}

			// Counts one per reel that holds any bonus symbol, not per symbol; the wild dragon
			// reel during free spins is not counted.
			if(GetNumberOfBonusSymbolsOnReel(reelSetID, reelID) > 0)
			{
			    if(!IsDoingFreeSpins || reelID != iCurrentReelForFSWildDragon){
					iNumBonusSymbolsLanded++;
					// The trigger sound plays first; the hit animation starts 350 ms later at the
					// bonus symbol, and the timer holds the spin until the composition's full
					// duration has passed.
					if(ShouldPlayBonusHitAnimation(reelID)){
						float time = PhantomUtil.PhantomGetTimeMS();
						PlayBonusTriggerSounds(time);
						time += 350f;
	                    if(!bInstaSpinsEnabled)
	                    {
						pSprite_BonusHitAnim[reelID].SetMidPosition(GetBonusSymbolMidPosition(reelSetID, reelID));
						pSprite_BonusHitAnim[reelID].QueueFadeFromCurrent(time, _FLOAT1, _FLOAT0);
						pSprite_BonusHitAnim[reelID].QueueStartAnimation(time);
						pSprite_BonusHitAnim[reelID].QueueFadeFromCurrent(time + assetMap_DON.aeCompAnimations[26].GetAnimationDuration(), _FLOAT0, _FLOAT0);
						pSprite_BonusHitAnimTimer.QueueDummyAction(time + assetMap_DON.aeCompAnimations[26].GetAnimationDuration(), _FLOAT1);
	                    }
					}else{
						pAssetMap_Blade.pSample_ReelStop.Play();
	                }
				}else{
					pAssetMap_Blade.pSample_ReelStop.Play();
	            }
			}else{
				pAssetMap_Blade.pSample_ReelStop.Play();
	        }
			if(!bInstaSpinsEnabled)
			{
				// Bells play when the last reel lands in the base game with three or more bonus
				// reels.
				if(reelID == iNumberOfReels - 1 && IsDoingFreeSpins == false && iNumBonusSymbolsLanded >= 3)
				{
					pSprite_DummyTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), pAssetMap_Blade.pSample_Bells);
				}
			}
		}
	
		private void PlayBonusTriggerSounds(float fTime)
		{
			// Sounds follow the bonus reel count, from the free-spin or base array; once the count
			// reaches the array length the last sample repeats, e.g. the third bonus reel plays
			// element 2 when the array is longer.
			int maxNumHitSoundIndex = (IsDoingFreeSpins ? assetMap_DON.pSample_FS_Bonus_Trigs.Length : assetMap_DON.pSample_Bonus_Trigs.Length);
			if(!bInstaSpinsEnabled)
			{
				if(iNumBonusSymbolsLanded < maxNumHitSoundIndex)
				{
					if(IsDoingFreeSpins){
						pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_DON.pSample_FS_Bonus_Trigs[(iNumBonusSymbolsLanded - 1)]);
					}else{			
					     pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_DON.pSample_Bonus_Trigs[(iNumBonusSymbolsLanded - 1)]);	
	                    }
				}else{
					if(IsDoingFreeSpins)
						pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_DON.pSample_FS_Bonus_Trigs[(maxNumHitSoundIndex - 1)]);
		                    else{
					    pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_DON.pSample_Bonus_Trigs[(maxNumHitSoundIndex - 1)]);	
		                    } 
				}
			}
		}
	
		protected override void ResetSpinBasedVariables()
		{
			// Per-spin reset: counters clear, the current progressive group is shown again, dragon
			// reels unlock and landed flags clear.
			base.ResetSpinBasedVariables();
			iNumBonusSymbolsLanded = 0;
			iDragonBoostRespinHitCount = 0;
			iCurrentWinningProgNumber = 0;
			if(!bInstaSpinsEnabled)
				 HideUnhideCurrentProgressive(1f);
			UnlockAllDragonReels();
			ResetDragonLandedData();
			// Outside free spins the saved pre-free-spin lines are dropped, so they affect only
			// the total computed when free spins have just ended.
			if(!IsDoingFreeSpins)
            {
				pWinningLinesBeforeFreeSpins.Clear();
            }
			if(!bInstaSpinsEnabled)
			{
				pSprite_WS_Dragon_Award.SetFadeLevel(_FLOAT0);
			 	pSprite_WS_Dragon_Award.StopAnimation();
			}
		}
	
		protected override void HandleShowWinningLine(SlotEvent e)
		{

			// In the base game each shown line first hides the award sprite; a bonus line whose
			// text contains "Bonus" rebuilds it from composition 74 plus the winning case, e.g.
			// case 7 uses composition 81.
			if(!bInstaSpinsEnabled && !IsDoingFreeSpins)
            {
				pSprite_WS_Dragon_Award.SetFadeLevel(_FLOAT0);
				pSprite_WS_Dragon_Award.StopAnimation();
				SlotEventShowWinningLine show = (e as SlotEventShowWinningLine);
				WinningLineInfo line = show.winningLines.At(show.currentShowingIndex);
				if(line.winningLineType == WinningLineTypes.BONUS)
				{
					if(line.text.Contains("Bonus"))
					{
					pSprite_WS_Dragon_Award = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[74+iCurrentWinningProgNumber], _FLOAT1);
				        pSprite_WS_Dragon_Award.StartAnimation();
					}
				}
            }
		}

		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			// Progressive values scale with bet per line, so the top texts are refreshed on every
			// bet change.
			base.SetBetPerLine(lNewBetPerLineAmount);
			SetTextOnProgressivesAtTopOfScreen();
			MakeWinstackInvisible();
		}

		public override void SetBetPerLineAmounts(PhantomArrayList<long> amountsArray, long newDefaultBetPerLine)
		{
			base.SetBetPerLineAmounts(amountsArray, newDefaultBetPerLine);
			SetTextOnProgressivesAtTopOfScreen();
		}

		public override void DoPlayRepeatBet()
		{
			base.DoPlayRepeatBet();
			SetTextOnProgressivesAtTopOfScreen();
		}
	
		public override void FadeToFreeSpinReelPlate(float fDuration)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Crossfades the base frame from 1 to 0 and the free-spin frame from 0 to 1 over
			// fDuration; nothing is queued with insta-spins.
			if(!bInstaSpinsEnabled)
			{
				pSprite_BG_ReelFrame.QueueFade(fTime, _FLOAT1, _FLOAT0, fDuration);
				pSprite_FS_ReelFrame.QueueFade(fTime, _FLOAT0, _FLOAT1, fDuration);
			}
		}
	
		public override void FadeBackToBaseReelPlate(float fDuration)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if(!bInstaSpinsEnabled)
			{
				pSprite_BG_ReelFrame.QueueFade(fTime, _FLOAT0, _FLOAT1, fDuration);
				pSprite_FS_ReelFrame.QueueFade(fTime, _FLOAT1, _FLOAT0, fDuration);
			}
		}
	
		public override void SpinActiveReels()
		{
			// Spin the correct sets, check to make sure they are not active first
			if(pListReelSets.At(0).GetIsActive() == false)
				pListReelSets.At(0).SetIsActive(true);
			// Set 0 is always reactivated, set 1 only outside free spins and set 2 only during
			// them; sets already active are left alone.
			if(pListReelSets.At(1).GetIsActive() == false && !IsDoingFreeSpins)
				pListReelSets.At(1).SetIsActive(true);
			if(pListReelSets.At(2).GetIsActive() == false && IsDoingFreeSpins)
				pListReelSets.At(2).SetIsActive(true);
			
			// The wild dragon moves before the reels spin, so this spin's landings use the new
			// position.
			if(IsDoingFreeSpins)
			    MoveWildDragon();

			for(int i = 0; i < pListReelSets.Size() ; i++){
				// The insta-spin flag is copied into every set, active or not.
				pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
				if(pListReelSets[i].GetIsActive() == true){
					pListReelSets[i].SpinAllReels(fFirstReelSpinDuration, mathModel);
				} 
			}
			// Drives the progressive rotation checked in HandleReelLandedEvent.
			iSpinCountForSwitchingProgressive ++;
			//fade in dragon reel glow anims
			QueueFadePhantomSprites(pSprite_OverlaySpinningDragon, PhantomUtil.PhantomGetTimeMS(), _FLOAT1, _STANDARD_DURATION);
			RecordSlotAnalyticsThisSpin();
		}
	
		protected override int GetAppropriateReelSet()
		{
	        	// Free spins use set 2, otherwise set 1; the dragon set 0 is never returned here.
	        	if(IsDoingFreeSpins) {
	            return 2;
	        	}
			return 1;
		}
	
		protected override float GetWinningSymbolMaxScale()
		{
			return 1.05f;
		}
	
		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// The incoming line is not used; a bonus line is built from the scatter positions on
			// set 1 and carries the free-spin total as its win and its text.
			WinningLineInfo bonusLine = GetDummyFSTriggeringWinningLine(1);
			bonusLine.creditsWon = m_i64FreeSpinWinAmount;
			bonusLine.text = GetFreeSpinsPaidText(m_i64FreeSpinWinAmount);
			bonusLine.winningLineType = WinningLineTypes.BONUS;
			pListReelSets.At(1).AddWinningLine(bonusLine);
		}
	
		protected override void SetRenderTransformForSymbolDrawing()
		{
			RenderTransform transform = new RenderTransform();
			transform.angle = _FLOAT0;
			transform.color = new PhantomColor(_FLOAT1, _FLOAT1, _FLOAT1, _FLOAT1);
			transform.scale = GetGlobalReelframeScale();
			// Only sets 1 and 2 get the scaled transform; the dragon set is left as it is.
			for(int iIndex = 1; iIndex < 3; iIndex++)
			{
				if(pListReelSets[iIndex].GetIsActive())
					pListReelSets[iIndex].SetRenderTransformForSymbols(transform);
			}
		}
		
			protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return _FLOAT0;
		}
		
		public override void CalibrateFreeSpins()
		{
	        // Saves set 1's lines from the triggering spin before switching sets, so
	        // GetTotalWinAmount can leave them out after free spins end.
	        pWinningLinesBeforeFreeSpins = pListReelSets.At(1).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false).CreateCopy();
	        pListReelSets[1].SetIsActive(false);
	        pListReelSets[1].SetIsVisible(false);
	        pListReelSets[2].RandomizeReels();
	        pListReelSets[2].SetIsActive(true);
	        pListReelSets[2].SetIsVisible(true);
			ClearWinningLines();
	    }
		
		public override void CalibrateNormalSpins()
		{
			// Restores the base set, stops payline cycling on the free-spin set and hides it.
			pListReelSets[1].SetIsActive(true);
			pListReelSets[1].SetIsVisible(true);
			pListReelSets[2].EndPaylineCycle();
			pListReelSets[2].SetIsActive(false);
			pListReelSets[2].SetIsVisible(false);
			MakeWinstackVisible();
		}
		
		//Used to calculate and broadcast how much you won
	    public override long GetTotalWinAmount()
	    {
	        // Sums creditsWon over every active set's current lines, skipping lines already paid
	        // before free spins; e.g. lines of 20 and 30 credits where the 20 matches a saved line
	        // give 30.
	        long iTotal = 0;
			for(int j = 0; j < pListReelSets.Size(); j++)
			{
		        	if(pListReelSets[j].GetIsActive()){
					int i;
					PhantomArrayList<WinningLineInfo> currentWinningLines = pListReelSets[j].GetCurrentWinningLines();
					for(i = 0; i < currentWinningLines.Size(); i++){
						WinningLineInfo info;
						info = currentWinningLines[i];
						if(!LineExistsInLinesBeforeFreeSpins(info)){
					    	iTotal += info.creditsWon;
			    		        }
					}
			        }
			}
		return iTotal;
	    }

		//Feeling lazy, probably could clean up a bit
		private bool LineExistsInLinesBeforeFreeSpins(WinningLineInfo pInfo)
		{
			// During free spins nothing counts as a duplicate; otherwise a line matches on
			// paylineIndex alone, and bonus lines never match.
			bool bRetVal = false;
			
			if(IsDoingFreeSpins)
				return false;

			for(int i = 0; !bRetVal && i < pWinningLinesBeforeFreeSpins.Size(); i++)
			{
				if(pWinningLinesBeforeFreeSpins.At(i).paylineIndex == pInfo.paylineIndex && pInfo.winningLineType != WinningLineTypes.BONUS)
				{
					bRetVal = true;
				}
			}
			
			return bRetVal;
		}
	
		protected override PhantomSprite GetGlobalReelframeScalingSprite()
		{
			return new PhantomSprite();
		}

		protected override bool AreAnyReelsSpinning()
		{
			// The spin also counts as running while either hit animation timer still has queued
			// actions.
			return base.AreAnyReelsSpinning() || !AreAllHitAnimationsFinished();
		}
	
		protected override void HandleWinningSpin(long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);
			// A winning base-game spin fades out the current progressive group.
			if(!IsDoingFreeSpins)
                 	    HideUnhideCurrentProgressive(_FLOAT0);
		}
	
		public override void ClearWinningLines()
		{
			base.ClearWinningLines();
			if(pWinstack != null && !IsDoingFreeSpins)
			{
			        // With fewer than three bonus reels the award sprite is hidden and the current
			        // progressive group shown again; a free-spin trigger leaves both as they are.
			        if(iNumBonusSymbolsLanded < 3)
			        {
				    pSprite_WS_Dragon_Award.SetFadeLevel(_FLOAT0);
				    HideUnhideCurrentProgressive(_FLOAT1);
			        }
			}
		}
	
		//Used for pickem stuff
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			// Before the base payout, each payline of the current set is added to the winstack
			// with its symbol positions and win.
			PhantomArrayList<WinningLineInfo> paylines = pListReelSets[GetAppropriateReelSet()].GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			if(pWinstack != null)
			{
				for(int i = 0; i < paylines.Size(); i++){
					PhantomArrayList<SlotSymbolPosition> symbols = GetSlotSymbolPositionsForPayline(paylines[i].paylineIndex);
					pWinstack.AddPaylineInformationForPaylineIndex(0, paylines[i].paylineIndex, symbols, paylines[i], paylines[i].winningSymbolCount, m_iBetPerLine);
				}
			}

			base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
		}
	
	#region Cheat Menu
	        protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			// Reel stops for three sets of six reels; sets 1 and 2 get fixed first-row stops for
			// the free-spin cheat.
			int[][][] cheatReelNumbers = HydraUtil.CreateActiveReelStops(3,6);
			cheatReelNumbers[1][0][0] = 14;
			cheatReelNumbers[1][1][0] = 71;
			cheatReelNumbers[1][2][0] = 9;
			cheatReelNumbers[1][3][0] = 53;
			cheatReelNumbers[1][4][0] = 16;
	        	cheatReelNumbers[1][5][0] = 13;

			cheatReelNumbers[2][0][0] = 53;
			cheatReelNumbers[2][1][0] = 20;
			cheatReelNumbers[2][2][0] = 46;
			cheatReelNumbers[2][3][0] = 34;
			cheatReelNumbers[2][4][0] = 57;
                    	cheatReelNumbers[2][5][0] = 06;

			pCheatWindow.ActivateFreeSpinCheat(cheatReelNumbers);
			pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins, true);
		
			pCheatWindow.AddPickemCheatWindow();
			// The first pickem window steps the forced progressive level; the second toggles six
			// reel buttons for the final dragon cheat and pages with Next and Prev.
			pCheatWindow.AddPickemCheatButton("Advance Dragon State", AdvanceDragonCheatState, 0, false);
			
			pCheatWindow.AddPickemCheatWindow();
			for(int i = 1; i<=6; i++)
				pCheatWindow.AddPickemCheatButton("R_"+i, CheatFinalDragonReelState, 1, false);
			pCheatWindow.AddPickemCheatButton("Next", Next, -1, true);
			pCheatWindow.AddPickemCheatButton("Prev", Prev, -1, true);
	
			// -1 means no level is forced, which PreSpinCleanUp checks before each spin.
			iDragonCheatState = -1;
			pCheatWindow.AddPickemPickedText("Advance State to Activate Cheat");
		}

		private void CheatFinalDragonReelState(ButtonEvent e)
		{
	        ((DragonsOverNanjingHDMathModel)mathModel).ToggleFinalDragonCheat(e.eventID);
	        pCheatWindow.RemovePickemPickedText(-1);
	        // The text shows bits 0 to 5 of iCheatFinal, lowest first, e.g. a state of 5 shows
	        // 101000.
	        int state = ((DragonsOverNanjingHDMathModel)mathModel).iCheatFinal;
	        pCheatWindow.AddPickemPickedText((((state >> 0) & 1)).ToString() + (((state >> 1) & 1)) + (((state >> 2) & 1)) + 
	                                    (((state >> 3) & 1)) + (((state >> 4) & 1)) + (((state >> 5) & 1)));
	    }
	
		private void AdvanceDragonCheatState(ButtonEvent e)
		{
			// Cycles through levels 0 to 9 and wraps; from -1 the first press gives 0.
			iDragonCheatState = ((iDragonCheatState+1) % iNumberOfProgressives);
		    pCheatWindow.RemovePickemPickedText(-1);
	        pCheatWindow.AddPickemPickedText(iDragonCheatState.ToString());
		}
		
		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			// While reels spin the remaining free spins are set to 0, otherwise to 1.
			if(AreAnyReelsSpinning()){
				SetNumberOfFreeSpins(0); // prevent the game from going into free spin state
			}else{
				SetNumberOfFreeSpins(1);
			}
		}
	#endregion 

	#region Bonus
		public override void InitBonus()
		{
			base.InitBonus();

			//Dragon boost stuff
			if(GetCurrentBonusID() == 98)
			{
				// Bonus 98 is the dragon boost queued by AddDragonBoostBonusToQueue.
				InitBonusDragonBoost();
			}
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			// Layers update on every bonus frame; the dragon boost advances only while 98 is the
			// current bonus.
			UpdateGameLayers();

			//Dragon boost stuff
			if(GetCurrentBonusID() == 98)
			{
				UpdateBonusDragonBoost();
			}
		}
	
		//Mostly just used for logic
		protected override int GetNumberOfFreeSpinsAwarded()
		{
			// Awards depend on the count of reels that landed bonus symbols, not on the number of
			// symbols.
			return mathModel.GetNumberOfInitialFreeSpins(iNumBonusSymbolsLanded);
		}
	
		protected override int GetNumberOfRetriggerSpinsAwarded()
		{
			return mathModel.GetNumberOfRetriggerFreeSpins(iNumBonusSymbolsLanded);
		}
	
		//Knowing all this information, the bonus spots get added to the queue to be played at the end of spins
		//Bonus ID's were up to whoever was making the game - kind of confusing
		protected override bool GameDoesClickToContinue()
		{
			return false;
		}
		
		protected override bool GameDoesRetriggerFreeSpins()
		{
			return true;
		}

		protected override bool GameDoesDoTransIn()
		{
			return true;
		}

		protected override bool GameDoesDoTransOut()
		{
			return true;
		}

		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			// IDs 95 and 93 return 10; every other ID returns 0.
			if(iBonusID == 95)
				return 10;
			else if(iBonusID == 93)
				return 10; 
			return 0;
		}
	
		protected override float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			return 0;
		}		
		
		protected override bool ShouldTriggerFSBonus()
		{
		    //Trigger fs if there are 3 or more dots
		    return(GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) > 2);
		}
		
		protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		    base.AddTransInBonusToQueue(theQueue);
		    // Trans-in, retrigger and free-spin entries are all marked as bonus lines; the
		    // retrigger also gets winning lines from the current set.
		    theQueue.Last().line.winningLineType = WinningLineTypes.BONUS;
		    theQueue.Last().line.paylineIndex = -2; //Negative payline indexes are tricky
		}
		
		protected override void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		    base.AddRetriggerBonusToQueue(theQueue);
		    theQueue.Last().line.winningLineType = WinningLineTypes.BONUS;
		    // SetWinningLinesForBonus is overridden below to record which set the line came from.
		    SetWinningLinesForBonus(theQueue.Last(), GetAppropriateReelSet());
		}
		
		
		protected override void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		    base.AddFreeSpinsBonusToQueue(theQueue);
		    theQueue.Last().line.winningLineType = WinningLineTypes.BONUS;
		}
		
		
		//May generalize this later if needed
		protected void AddDragonBoostBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		    // Bonus 98 is built by hand: HUD kept, payline info shown, 10 for both trigger and
		    // transition times, no payout task queue; its line is also added to the current set as
		    // a bonus win.
		    BonusInformation info = new BonusInformation();
		    info.eTaskType = BonusRoundTasks.BONUS;
		    info.iUniqueID = 98; //Unique id that is set by the game
		    info.bHideHUDItems = false;
		    info.bNeedsToShowPaylineInfo = true;
		    info.fTimeToShowTriggered = 10;
		    info.fTimeToTransitionOutOf = 10;
		    info.m_bUsePayoutTaskQueue = false;
		    info.line.winningLineType = WinningLineTypes.BONUS;
		    pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(info.line);

		    AddBonusToQueue(info, theQueue);
		}

		protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			base.SetWinningLinesForBonus(pBonusInfo, iSetIDToQuery);
		    pBonusInfo.line.iReelSet = iSetIDToQuery; 
		}
		
	        //Overrides a function where you can control the order that bonus rounds are played
	        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// A dragon boost is queued only when a respin ran this spin and the landed dragons
			// match a case; bTestBaseGameOnly suppresses it.
			if(ShouldTriggerDragonBoostBonus())
			{
				if(!bTestBaseGameOnly){
				    AddDragonBoostBonusToQueue(theQueue);
				}
			}
		}
	
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// A base-game spin with three or more bonus reels queues the trans-in and then the
			// free spins.
			if(!bTestBaseGameOnly && !IsDoingFreeSpins && iNumBonusSymbolsLanded >= 3)
			{
				if(GameDoesDoTransIn())
					AddTransInBonusToQueue(theQueue);
				AddFreeSpinsBonusToQueue(theQueue);
			}
			if(IsDoingFreeSpins)
			{
				// A retrigger also needs three or more bonus reels and sets bHasRetriggered.
				if(GameDoesRetriggerFreeSpins() && iNumBonusSymbolsLanded >= 3)
				{
					bHasRetriggered = true;
					AddRetriggerBonusToQueue(theQueue);
				}
				// Trans-out is queued only when the spins have run out and no retrigger happened.
				if(m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
				{
					if(GameDoesDoTransOut())
						AddTransOutBonusToQueue(theQueue);
				}
			}
		}

	#region Different Bonus Types
		void InitBonusDragonBoost()
		{
			if(IsDoingFreeSpins)
            {
					pSlotCelebrationManager.FadeOutFreeSpinMusic(_FLOAT0);
            }
			// The winning case is read at bonus start, after all dragon landings, and its index
			// picks the payout, sounds and celebration compositions.
			iCurrentWinningProgNumber = GetHighestWinningProgressive();
			iBonusSubstate = 2;
		}
		
		private void UpdateBonusDragonBoost()
		{
			#region SubState 2
			if(iBonusSubstate == 2)
			{
				// Substate 2 waits until every reel in the winning case has finished its loop
				// (last frame or empty queue), counting the free-spin wild reel as done; loops are
				// stopped as they finish.
				int totalDragons = 0;
				int totalDragonsFinishedAnim = 0;
				int i;

				for(i = 0; i < winningProgressivesCases[iCurrentWinningProgNumber].Length; i++)
				{
					if(winningProgressivesCases[iCurrentWinningProgNumber][i])
					{
			   			totalDragons++;
						if(pSprite_Dragon_Loop[i].GetCurrentTile() == (pSprite_Dragon_Loop[i].GetAEComp().GetLayer(0).GetFrameCount()-1) 
							|| pSprite_Dragon_Loop[i].ActionsComplete())
						{
							pSprite_Dragon_Loop[i].StopAnimation();
							pSprite_Dragon_Loop_Glow[i].StopAnimation();
							totalDragonsFinishedAnim++;
						}else if(i == iCurrentReelForFSWildDragon && IsDoingFreeSpins)
						{
						    totalDragonsFinishedAnim++;
						}
					}
				}
				if(totalDragons == totalDragonsFinishedAnim)
					iBonusSubstate = 3;
			}
			#endregion
			else if(iBonusSubstate == 3)
			{
				int i;
				float time = PhantomUtil.PhantomGetTimeMS();
				
				// Substate 3: winning reels fly out now, the others fade their loops after the
				// 2340 ms fly-out, then the award sequence is queued.
				for(i = 0; i < winningProgressivesCases[iCurrentWinningProgNumber].Length; i++)
				{
					if(winningProgressivesCases[iCurrentWinningProgNumber][i])
			   			FlyDragonOut(i);
					else{
						pSprite_Dragon_Loop[i].QueueFadeFromCurrent(time + _DRAGON_FLY_OUT_DURATION, _FLOAT0, _DRAGON_FADE_DURATION);
						pSprite_Dragon_Loop_Glow[i].QueueFadeFromCurrent(time + _DRAGON_FLY_OUT_DURATION, _FLOAT0, _DRAGON_FADE_DURATION);
					}
				}

				// Cases 7 and above play the higher-award effect at once, even with insta-spins.
				if(iCurrentWinningProgNumber >= iThresholdForHighTierProg)
				{
					assetMap_DON.pSample_Higher_Progressive_Award_SoundEffect.Play();
				}
				
				if(!bInstaSpinsEnabled)
				{
					assetMap_DON.pSample_Drg_Fly_In_Out.Play();
					// From time t: sounds and dragon celebration at t+3340, progressive
					// celebration at t+8007, amount text at about t+8840, text out at about
					// t+13007, celebration out at about t+13674, and the timer runs 1000 ms past
					// that.
					time += _DRAGON_FLY_OUT_DURATION;
					time += _DRAGON_FADE_DURATION;
					time += _DRAGON_FADE_DURATION;
					// Case 9 plays the top-award sounds, 7 and 8 the high-award sounds, and lower
					// cases the medium award.
					if(iCurrentWinningProgNumber >= iThresholdForTopTierProg){
						pSprite_DummyTimer.QueuePlaySound(time, assetMap_DON.pSample_Higher_Progressive_Fireworks);
						pSprite_DummyTimer.QueuePlaySound(time, assetMap_DON.pSample_Progressive_Award_Top);
						pSprite_DummyTimer.QueuePlaySound(time, assetMap_DON.pSample_Higher_Progressive_Whistle);
					}else if(iCurrentWinningProgNumber >= iThresholdForHighTierProg){
						pSprite_DummyTimer.QueuePlaySound(time, assetMap_DON.pSample_Higher_Progressive_Fireworks);
						pSprite_DummyTimer.QueuePlaySound(time, assetMap_DON.pSample_Progressive_Award_High);
						pSprite_DummyTimer.QueuePlaySound(time, assetMap_DON.pSample_Higher_Progressive_Whistle);
					} else {
						pSprite_DummyTimer.QueuePlaySound(time, assetMap_DON.pSample_Progressive_Award_Med);
					}
					pSprite_Dragon_Celebration.QueueFadeFromCurrent(time, _FLOAT1, _FLOAT0);
					pSprite_Dragon_Celebration.QueueStartAnimation(time);
					pSprite_Dragon_Celebration.QueueFadeFromCurrent(time + _DRAGON_CELEBRATION_DURATION, _FLOAT0, _FLOAT0);
					time += 4667f;

					// The celebration composition is 57 plus the case index, e.g. case 9 uses
					// composition 66; a new sprite replaces the previous one.
					pSprite_Prog_Celebration = CreatePhantomSpriteFromAEComp(assetMap_DON.aeCompAnimations[57+iCurrentWinningProgNumber]); 
					pSprite_Prog_Celebration.QueueFadeFromCurrent(time, _FLOAT1, _FLOAT0); pSprite_Prog_Celebration.QueueStartAnimation(time);
					time += 833.3333f;

					pSprite_Prog_Celebration_TextFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(((DragonsOverNanjingHDMathModel)mathModel).GetProgressivePayOut(iCurrentWinningProgNumber) * m_iBetPerLine));
					pSprite_Prog_Celebration_TextFont.QueueFadeFromCurrent(time, _FLOAT1, _SHORT_DURATION);
					time += 4166.6665f;
					pSprite_Prog_Celebration_TextFont.QueueFadeFromCurrent(time, _FLOAT0, _SHORT_DURATION);
					time += 666.6667f;
					pSprite_Prog_Celebration.QueueFadeFromCurrent(time, _FLOAT0, _SHORT_DURATION);
					// Brings back the wild dragon piece that FlyDragonOut hid during free spins.
					if(IsDoingFreeSpins)
					    pSprite_FS_WildDrg_Pieces[2].QueueFadeFromCurrent(time, _FLOAT1, _FLOAT0);
					pSprite_DummyTimer.QueueDummyAction(time, _1SECOND_DURATION);
				}
				// The win is added in this same pass, even when insta-spins skip the presentation.
				m_i64BonusWinAmount += m_iBetPerLine * ((DragonsOverNanjingHDMathModel)mathModel).GetProgAmmountWon();
				iBonusSubstate = 4;
			}else if(iBonusSubstate == 4 && pSprite_DummyTimer.ActionsComplete()){
				pSprite_DummySoundSprite.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(),_FLOAT1*10, assetMap_DON.pSample_DrgBoost_ReSpin_Loop, false);
				assetMap_DON.pSample_DrgBoost_Loop_Lvl2.Stop();
				UnlockAllDragonReels();
				ResetDragonLandedData();
				// Free-spin music fades back in only when set 2 has at most one current winning
				// line.
				if(IsDoingFreeSpins && pListReelSets[2].GetCurrentWinningLines().Size() <= _FLOAT1)
				{
				    pSlotCelebrationManager.FadeInFreeSpinMusic(_FLOAT0);
				}
				CheckPayoutStatus();
			}
		}
	#endregion
		#region Bonus States
		#region Triggered State
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			MakeWinstackVisible();
		}
		
		//Init is called first, then update runs until update returns true. Then you go into the next round, init gets called and update runs, etc.
		protected override void InitFSTransIn()
		{
			base.InitFSTransIn();
			// Hides the award sprite and current progressive group before the trans-in texts show.
			pSprite_WS_Dragon_Award.SetFadeLevel(_FLOAT0);
			HideUnhideCurrentProgressive(_FLOAT0);
			float defaultAnimationTime = PhantomUtil.PhantomGetTimeMS();
			SetFreeSpinWinOffset();
			if(!bInstaSpinsEnabled)
				pSprite_DummyTimer.QueuePlaySound(defaultAnimationTime, pAssetMap_Blade.pSample_Bells);
			// The bonus-triggered text fades in even with insta-spins; the rest of the sequence is
			// skipped in that mode.
			pSprite_INF_WS_Text_BonusTriggerd.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT1, _SHORT_DURATION);
			defaultAnimationTime += _1SECOND_DURATION;
			if(!bInstaSpinsEnabled)
			{
			pSprite_INF_WS_Text_BonusTriggerd.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT0, _SHORT_DURATION);
			pSprite_INF_WS_Text_FreeSpinsAwarded.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT1, _SHORT_DURATION);
			pSprite_WS_FreeSpinsAwardedCountup_Font.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT1, _SHORT_DURATION);
			// The dummy action sits at the end of the countup, so UpdateFSTransIn waits for the
			// countup to finish.
			defaultAnimationTime = CountupFreeSpinsWon(defaultAnimationTime);
			pSprite_DummyTimer.QueueDummyAction(defaultAnimationTime);
			}
		}

		protected override void UpdateFSTransIn()
		{
			float defaultAnimationTime = PhantomUtil.PhantomGetTimeMS();
			if(pSprite_DummyTimer.ActionsComplete())
			{
				// A mouse release or insta-spins ends the screen; otherwise the touch-to-start
				// text keeps blinking.
				bool shouldQuickMoveOn = PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;
				
				//Make it so touch to start appears and disappears randomly off to the side
				if(shouldQuickMoveOn == false && pSprite_INF_WS_Text_Touch2Start.ActionsComplete())
				{
					// Each blink fades in over 500 ms, fades out from 750 ms and ends with a dummy
					// action at 1500 ms; a new blink is queued only when ActionsComplete, so
					// blinks never overlap.
					pSprite_INF_WS_Text_Touch2Start.QueueFade(defaultAnimationTime, _FLOAT0, _FLOAT1, _DRAGON_FADE_DURATION);
					defaultAnimationTime += _MOVE_WILD_DRG_DURATION;
					pSprite_INF_WS_Text_Touch2Start.QueueFade(defaultAnimationTime, _FLOAT1, _FLOAT0, _DRAGON_FADE_DURATION);
					defaultAnimationTime += _MOVE_WILD_DRG_DURATION;
					pSprite_INF_WS_Text_Touch2Start.QueueDummyAction(defaultAnimationTime);
					((DragonsOverNanjingHDWinstack)pWinstack).MakePayAeraAndMiniSymbolsInvisible();
				}

				//Fade everything out and go to next bonus/spin state
				if(shouldQuickMoveOn)
				{
					if(!bInstaSpinsEnabled)
					{
						assetMap_DON.pSample_Press_TouchToStart.Play();
						pSlotCelebrationManager.StartFreeSpinMusic(); //Let player jam along

						// Clearing the queues drops any pending blink or countup steps before the
						// fade-outs are queued.
						pSprite_INF_WS_Text_Touch2Start.ClearActionsQueue();
						pSprite_INF_WS_Text_Touch2Start.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT0, _SHORT_DURATION);
						pSprite_INF_WS_Text_FreeSpinsAwarded.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT0, _SHORT_DURATION);
						pSprite_WS_FreeSpinsAwardedCountup_Font.ClearActionsQueue();
						pSprite_WS_FreeSpinsAwardedCountup_Font.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT0, _SHORT_DURATION);

						MakeWinstackInvisible();
					}
					CheckPayoutStatus();
					((DragonsOverNanjingHDWinstack)pWinstack).MakePayAeraAndMiniSymbolsVisible();
				}
				
			}
		}
		#endregion

		#region FreespinAnims
		public override void ClearOverlaysAndSetSymbolTypes()
		{
    			base.ClearOverlaysAndSetSymbolTypes();
			// The dragon set is switched off here; SpinActiveReels switches it back on at the next
			// spin.
			pListReelSets.At(0).SetIsActive(false); //Dragon reelset is not active
		}
		protected float CountupFreeSpinsWon(float defaultAnimationTime)
		{
			// Step by spins awarded: up to 10 at 125 ms with a tick every step, up to 15 at 83.33
			// ms and up to 20 at 62.5 ms ticking on even steps, up to 50 at 25 ms ticking every
			// sixth step, above 50 at 25 ms with no tick.
			int fasterThanSeventyCase = 0; int fasterThanOneHundredCase = 1; int fasterThanOneHundredFiftyCase = 2; int fasterThanTwoHundredCase = 3;
			bool[] cases = new bool[4];
			float countupIncrementTime;
			if(GetNumberOfFreeSpinsAwarded() <= iNumberOfProgressives)
			{
				countupIncrementTime = _SHORT_DURATION;
				cases[fasterThanSeventyCase] = true;
			}
			else if(GetNumberOfFreeSpinsAwarded() <= 15)
			{
				countupIncrementTime = 83.33f;
				cases[fasterThanOneHundredCase] = true;
			}else if(GetNumberOfFreeSpinsAwarded() <= 20)
			{
				countupIncrementTime = 62.5f;
				cases[fasterThanOneHundredFiftyCase] = true;
			}else if(GetNumberOfFreeSpinsAwarded() <= 50)
			{
				countupIncrementTime = 25f;
				cases[fasterThanTwoHundredCase] = true;
			}else{
				countupIncrementTime = 25f;
			}
			// Each step sets the text to i before time advances, so the return is start plus
			// awards times step; e.g. 12 spins end at start + 999.96 ms, ticking on steps 2, 4, 6,
			// 8, 10 and 12.
			for(int i = 1; i <= GetNumberOfFreeSpinsAwarded(); defaultAnimationTime += countupIncrementTime, i++)
			{
				pSprite_WS_FreeSpinsAwardedCountup_Font.QueueChangeText(defaultAnimationTime, i.ToString());
				if(cases[fasterThanSeventyCase])
					pSprite_WS_FreeSpinsAwardedCountup_Font.QueuePlaySound(defaultAnimationTime, assetMap_HydraBase.pSample_menuup);
				else
				{
					if(cases[fasterThanOneHundredCase] || cases[fasterThanOneHundredFiftyCase])
					{
						if(i % 2 == 0){
							pSprite_WS_FreeSpinsAwardedCountup_Font.QueuePlaySound(defaultAnimationTime, assetMap_HydraBase.pSample_menuup);
						}
					}else if(cases[fasterThanTwoHundredCase] && i % 6 == 0){
						pSprite_WS_FreeSpinsAwardedCountup_Font.QueuePlaySound(defaultAnimationTime, assetMap_HydraBase.pSample_menuup);
					}
				}
			}
			return defaultAnimationTime;
		}
		#endregion
		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();
			float defaultAnimationTime = PhantomUtil.PhantomGetTimeMS();
			if(!bInstaSpinsEnabled)
			{
			// Shows the retrigger count and celebration for 3000 ms, then fades both over 250 ms;
			// the timer marks the end for UpdateFSRetrigger.
			pSprite_FS_Retrigger_Font.SetText(GetNumberOfRetriggerSpinsAwarded().ToString());
			pSprite_FS_Retrigger_Font.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT1, _STANDARD_DURATION);
			pSprite_FS_Retrigger_Cel.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT1, _STANDARD_DURATION);
			defaultAnimationTime += 3000.0f;
			pSprite_FS_Retrigger_Cel.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT0, _STANDARD_DURATION);
			pSprite_FS_Retrigger_Font.QueueFadeFromCurrent(defaultAnimationTime, _FLOAT0, _STANDARD_DURATION);
			pSprite_DummyTimer.QueueDummyAction(defaultAnimationTime);
			}
		}
	
		protected override void UpdateFSRetrigger()
		{
			base.UpdateFSRetrigger();
			if(pSprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		
		protected override void InitFSTransOut()
		{
			// Trans-out stops the free-spin music, plays the exit sound and holds one second
			// through the timer.
			if(!bInstaSpinsEnabled)  
			{
				pSlotCelebrationManager.StopFreeSpinMusic(_FLOAT0);
				assetMap_DON.pSample_BonusTRANSOut.Play();
				pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _1SECOND_DURATION);
			}
		}
		
		protected override void UpdateFSTransOut()
		{
			if(pSprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		#endregion
		#endregion

		protected override void UpdateSprites()
		{
			// Every sprite is updated each frame whether drawn or not, so queued fades, moves and
			// sounds advance while hidden.
			pSprite_XX_ReelPlate.Update();
			pSprite_XX_BlackOutOverlay.Update();
			pSprite_BG_ReelFrame.Update();
			pSprite_FS_ReelFrame.Update();
			pSprite_Level1_Progressive.Update();
			UpdatePhantomSprites(pSprite_Level2_Progressives);
			UpdatePhantomSprites(pSprite_Level3_Progressives);
			UpdatePhantomSprites(pSprite_Level4_Progressives);
			pSprite_Level1_Progressive_Font.Update();
			UpdatePhantomSprites(pSprite_Level2_Progressives_Font);
			UpdatePhantomSprites(pSprite_Level3_Progressives_Font);
			UpdatePhantomSprites(pSprite_Level4_Progressives_Font);
			pSprite_INF_WS_Text_BonusTriggerd.Update();
			pSprite_INF_WS_Text_FreeSpinsAwarded.Update();
			pSprite_INF_WS_Text_Touch2Start.Update();
			pSprite_WS_FreeSpinsAwardedCountup_Font.Update();
			pSprite_WS_Dragon_Award.Update();
			pSprite_DummyTimer.Update();
			pSprite_DummySoundSprite.Update();
			pSprite_BonusHitAnimTimer.Update();
			pSprite_DragonAnimTimer.Update();
			UpdatePhantomSprites(pSprite_BonusHitAnim);
			UpdatePhantomSprites(pSprite_OverlaySpinningDragon);
			UpdatePhantomSprites(pSprite_Dragon_HitAnim);
			UpdatePhantomSprites(pSprite_Dragon_FlyIn_Glow);
			UpdatePhantomSprites(pSprite_Dragon_Loop_Glow);
			UpdatePhantomSprites(pSprite_Dragon_FlyOut_Glow);
			UpdatePhantomSprites(pSprite_Dragon_FlyIn);
			UpdatePhantomSprites(pSprite_Dragon_Loop);
			UpdatePhantomSprites(pSprite_Dragon_FlyOut);
			UpdatePhantomSprites(pSprite_FS_WildDrg_Pieces);
			pSprite_FS_Retrigger_Cel.Update();
			pSprite_FS_Retrigger_Font.Update();
			pSprite_Prog_Celebration.Update();
			pSprite_Prog_Celebration_TextFont.Update();
			pSprite_Dragon_Celebration.Update();	
		}
	
		public override void UpdateGame()
		{
			base.UpdateGame();
			// The dragon respin check runs every frame after the base update.
			CheckToSpinDragonReels();
		}


#region Rendering
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			// Drawn back to front: plate, base frame, free-spin frame, then the blackout overlay
			// above the frames.
			pSprite_XX_ReelPlate.Draw();
			pSprite_BG_ReelFrame.Draw();
			pSprite_FS_ReelFrame.Draw();
			pSprite_XX_BlackOutOverlay.Draw();
		}
		
		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();
			pSprite_Level1_Progressive.Draw();
			DrawPhantomSprites(pSprite_Level2_Progressives);
			DrawPhantomSprites(pSprite_Level3_Progressives);
			DrawPhantomSprites(pSprite_Level4_Progressives);
			pSprite_Level1_Progressive_Font.Draw();
			DrawPhantomSprites(pSprite_Level2_Progressives_Font);
			DrawPhantomSprites(pSprite_Level3_Progressives_Font);
			DrawPhantomSprites(pSprite_Level4_Progressives_Font);
			pSprite_INF_WS_Text_BonusTriggerd.Draw();
			pSprite_INF_WS_Text_FreeSpinsAwarded.Draw();
			pSprite_INF_WS_Text_Touch2Start.Draw();
			pSprite_WS_FreeSpinsAwardedCountup_Font.Draw();
			pSprite_WS_Dragon_Award.Draw();
			// The winstack is drawn only in the base game.
			if(!IsDoingFreeSpins)
				pWinstack.Draw();
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			//Lots of overlays
			DrawPhantomSprites(pSprite_BonusHitAnim); 
			// Spinning glows sit under the hit animations, then fly-in, loop, the wild pieces
			// during free spins, and fly-out on top.
			RenderDragonOverlaySprites();
			DrawPhantomSprites(pSprite_Dragon_HitAnim);
			DrawPhantomSprites(pSprite_Dragon_FlyIn_Glow);
			DrawPhantomSprites(pSprite_Dragon_FlyIn);
			DrawPhantomSprites(pSprite_Dragon_Loop_Glow);
			DrawPhantomSprites(pSprite_Dragon_Loop);
			if(IsDoingFreeSpins)
				DrawPhantomSprites(pSprite_FS_WildDrg_Pieces);
			DrawPhantomSprites(pSprite_Dragon_FlyOut_Glow);
			DrawPhantomSprites(pSprite_Dragon_FlyOut);	
		}
		
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pSprite_FS_Retrigger_Cel.Draw();
			pSprite_FS_Retrigger_Font.Draw();
			pSprite_Dragon_Celebration.Draw();
			pSprite_Prog_Celebration.Draw();
			pSprite_Prog_Celebration_TextFont.Draw();
		}
		
		//The things that are drawn in the symbol area before the reels render are passed into the function
		private void RenderDragonOverlaySprites()
		{
			// Glows are clipped to the full six-reel area, so glows moved beyond it are cut at its
			// edge; the free-spin wild reel gets no glow.
			DrawUtils.SetClipRect(GetRectForAllReels(iNumberOfReels));
			PositionDragonOverlaySprites(pListReelSets.At(0));
			for(int i = 0; i < pSprite_OverlaySpinningDragon.Length; i++){
				if(!IsDoingFreeSpins || i != iCurrentReelForFSWildDragon){
					pSprite_OverlaySpinningDragon[i].Draw();
			    	pSprite_OverlaySpinningDragon[i].Draw();
				}
			}
			DrawUtils.UnSetClipRect();
		}
#endregion

#region Convenience Functions
		//These functions are convenience functions that create sprites
		private PhantomSprite CreatePhantomSpriteFromAEComp(AnimatingAEComposition aeComp, float fade = 0, float scale = 1)
		{
			// Composition sprites are placed at (0.5, 0.5) until callers move them, and default to
			// fade 0, so they start hidden.
			PhantomSprite sprite = new PhantomSprite();;
			sprite.CreateFromAnimatingAEComposition(aeComp);
			sprite.SetMidPosition(new PhantomPoint(0.5f,0.5f));
			sprite.SetScale(scale);
			sprite.SetFadeLevel(fade);
			return sprite;
		}

		private PhantomSprite CreatePhantomSpriteFromTexture(PhantomTexture tex, int coord, float fade = 0, float scale = 1)
		{
			PhantomSprite sprite = new PhantomSprite();
			sprite.CreateFromPhantomTexture(tex);
			// Texture and font sprites are centred on a coord loader point given by index.
			sprite.SetMidPosition(cl_DON.GetMidPoint(coord));
			sprite.SetScale(scale);
			sprite.SetFadeLevel(fade);
			return sprite;
		}

		private PhantomSprite CreatePhantomSpriteFromFont(PhantomFont pFont, int coord, float fade = 0, float scale = 1)
		{
			PhantomSprite sprite = new PhantomSprite();
			// Font sprites start with empty text until SetText or QueueChangeText.
			sprite.CreateFromText(string.Empty, pFont);
			sprite.SetMidPosition(cl_DON.GetMidPoint(coord));
			sprite.SetFadeLevel(fade);
			sprite.SetScale(scale);
			return sprite;
		}

		private void DrawPhantomSprites(PhantomSprite[] pSprites)
		{
			for(int i = 0; i < pSprites.Length; i++)
			{
				pSprites[i].Draw();
			}
		}

		private void UpdatePhantomSprites(PhantomSprite[] pSprites)
		{
			for(int i = 0; i < pSprites.Length; i++)
			{
				pSprites[i].Update();
			}
		}

		private void QueueFadePhantomSprites(PhantomSprite[] pSprites, float startTime, float endFade, float duration)
		{
			// Fades are skipped with insta-spins; QueueMovePhantomSprites below still queues
			// moves.
			if(!bInstaSpinsEnabled)
			{
				for(int i = 0; i < pSprites.Length; i++)
				{
					pSprites[i].QueueFadeFromCurrent(startTime, endFade, duration);
				}
			}
		}
	
		private void QueueMovePhantomSprites(PhantomSprite[] pSprites, float startTime, PhantomPoint endPos, float duration = 0)
		{
			for(int i = 0; i < pSprites.Length; i++)
			{
				pSprites[i].QueueMove(startTime, endPos, duration);
			}
		}
#endregion
	
#region Convenience Functions - Game Specific
		//Grabs the symbols in a winning payline - only used for pickem
		private PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(int iPaylineIndex)
		{
			PhantomArrayList<SlotSymbolPosition> pResults = new PhantomArrayList<SlotSymbolPosition>();
			// Negative indexes, such as the -2 on trans-in lines, give an empty list; otherwise
			// one position per reel with the row taken from the payline shape.
			if(iPaylineIndex > -1)
			{
				int[][] pPaylines = paylineConfig.GetPaylineShapes();
				int[] pPayline = pPaylines[iPaylineIndex];
				for(int i = 0 ; i < pPayline.Length ; i ++)
				{
				    pResults.Add(new SlotSymbolPosition(i, pPayline[i]));
				}
			}
			
			return pResults;
		}

		private PhantomPoint GetBonusSymbolMidPosition(int iSetID, int iReelID)
		{
			HydraSymbol pSymbol;
			PhantomPoint vResult = new PhantomPoint(0, 0);
			// Scans rows 1 to the visible count and returns the first bonus symbol's midpoint, or
			// (0, 0) if there is none.
			for(int i = 1; i < pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReelID) + _FLOAT1; i++)
			{
				pSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, i);
				if(pSymbol.IsBonusSymbol()){
					vResult = pListReelSets.At(iSetID).GetReel(iReelID).GetSymbolMidPosition(i);
					break;
				}
			}
			return vResult;
		}

		private PhantomRect GetRectForReel(int iReelID)
		{
			PhantomRect pRect;
			pRect = new PhantomRect();
			// Reels 0 to 5 map to coord rects 20 to 25; any other index gets an empty rect.
			switch(iReelID)
			{
				case 0:
				pRect = cl_DON.GetRect(20);
				
				break;
				case 1:
				pRect = cl_DON.GetRect(21);
				break;
				case 2:
				pRect = cl_DON.GetRect(22);
				break;
				case 3:
				pRect = cl_DON.GetRect(23);
				break;
				case 4:
				pRect = cl_DON.GetRect(24);
				break;
				case 5:
				pRect = cl_DON.GetRect(25);
				break;
			}
			return pRect;
		}
		
		private PhantomRect GetRectForAllReels(int iNumberOfReels)
		{
			// Spans from reel 0's top-left to the last reel's bottom-right; e.g. reel 0 at x 100
			// and reel 5 at x 600 with width 80 give a width of 580.
			PhantomRect pRect1 = GetRectForReel(0);
			PhantomRect pRect2 = GetRectForReel(iNumberOfReels - 1);
			return new PhantomRect(pRect1.x, pRect1.y, pRect2.x + pRect2.w - pRect1.x, pRect2.y + pRect2.h - pRect1.y);
		}
		
		private bool ShouldPlayBonusHitAnimation(int reelID)
		{
			// Reel 4 plays the hit only with two or more bonus reels counted, reel 5 only with
			// three or more; reels 0 to 3 always play it.
			return !((reelID == 4 && iNumBonusSymbolsLanded < 2) || (reelID == 5 && iNumBonusSymbolsLanded < 3));
		}
		
		private bool AreAllHitAnimationsFinished()
		{
		    return (pSprite_BonusHitAnimTimer.ActionsComplete() && pSprite_DragonAnimTimer.ActionsComplete());
		}

		private bool ShouldTriggerDragonBoostBonus()
		{
			// Needs both a running respin (substate 1) and a matching progressive case.
			return iBonusSubstate == 1 && GetHighestWinningProgressive() >= 0;
		}
		
		//Can change with what is needed for overlration anims, etc. Special Case win line for unique presentation per game
		private WinningLineInfo GetDummyFSTriggeringWinningLine(int reelSetID)
		{
			PhantomArrayList<HydraSymbol> symbolsInLine = new PhantomArrayList<HydraSymbol>();
			HydraSymbol symbol = null;
			int iSetID = reelSetID; HydraReelSet pSet = pListReelSets.At(iSetID); int i, j;
			WinningLineInfo line = new WinningLineInfo();
			line.winningLineType = WinningLineTypes.BONUS;
			// Collects every bonus symbol in the set over rows 1 to the visible count; the last
			// one found becomes the winning symbol and the total becomes winningSymbolCount.
			for(i = 0; i < pSet.GetNumberOfReels(); i++){
				for(j = 1; j < pSet.GetNumberOfVisibleRowsForReel(i)+1; j++){
					symbol = pSet.GetHydraSymbolImage(i, j);
					if(symbol.IsBonusSymbol())
					{
						line.AddSymbolOfInterest(i, j); line.SetWinningHydraSymbol(symbol);
						symbolsInLine.Add(symbol);
					}
				}
			}
			line.winningSymbolCount = symbolsInLine.Size();
			line.SetSymbolsInPayline(symbolsInLine);
			line.payboxColor = GetColorForBonusPaybox();
			return line;
		}	
		
		private void HideUnhideCurrentProgressive(float fadeLevel)
		{
			if(!bInstaSpinsEnabled)
			{
			// Fades only the group at iCurrentProgressiveIndex to fadeLevel over 125 ms; nothing
			// is queued with insta-spins.
			switch (iCurrentProgressiveIndex)
			{
			case 0:
				pSprite_Level1_Progressive.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), fadeLevel, _SHORT_DURATION);
				pSprite_Level1_Progressive_Font.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), fadeLevel, _SHORT_DURATION);
				break;
			case 1:
				QueueFadePhantomSprites(pSprite_Level2_Progressives, PhantomUtil.PhantomGetTimeMS(), fadeLevel, _SHORT_DURATION);
				QueueFadePhantomSprites(pSprite_Level2_Progressives_Font, PhantomUtil.PhantomGetTimeMS(), fadeLevel, _SHORT_DURATION);
				break;
			case 2:
				QueueFadePhantomSprites(pSprite_Level3_Progressives, PhantomUtil.PhantomGetTimeMS(), fadeLevel, _SHORT_DURATION);
				QueueFadePhantomSprites(pSprite_Level3_Progressives_Font, PhantomUtil.PhantomGetTimeMS(), fadeLevel, _SHORT_DURATION);
				break;
			case 3:
				QueueFadePhantomSprites(pSprite_Level4_Progressives, PhantomUtil.PhantomGetTimeMS(), fadeLevel, _SHORT_DURATION);
				QueueFadePhantomSprites(pSprite_Level4_Progressives_Font, PhantomUtil.PhantomGetTimeMS(), fadeLevel, _SHORT_DURATION);
				break;
			}
			}
		}

		private void PositionDragonOverlaySprites(HydraReelSet pSet)
		{
			// For each dragon-set reel, scans rows 0 to 5: symbol index 0 adds 1.5 symbol heights
			// to its mid y, index 3 subtracts them, a later row overrides earlier ones, and no
			// match moves the glow to (-1, -1). E.g. mid y 200 and height 100 give 350.
			for(int i = 0; i < pSprite_OverlaySpinningDragon.Length; i++){
				int j;
				HydraSlotReel reel1 = pSet.GetReel(i);
				PhantomPoint spritePos;
				spritePos = new PhantomPoint();
				bool foundUpRightCase = false;
				//Matching the sprites atop the dragons that are landing
				for(j = 0; j <= iNumberOfRows + 1; j++){
					if(reel1.GetReelSymbol(j).GetIndex() == 0)
					{
						spritePos = reel1.GetSymbolMidPosition(j);
						spritePos.y += (1.5f * reel1.fSlotSymbolHeight);
						foundUpRightCase = true;
					}else if(reel1.GetReelSymbol(j).GetIndex() == 3)
					{
						spritePos = reel1.GetSymbolMidPosition(j);
						spritePos.y -= (1.5f * reel1.fSlotSymbolHeight);
						foundUpRightCase = true;
					}
				}
				if(foundUpRightCase)
				{
			    	pSprite_OverlaySpinningDragon[i].SetMidPosition(spritePos);
				}else{
					pSprite_OverlaySpinningDragon[i].SetMidPositionXY(-_FLOAT1, -_FLOAT1);
			    }
		    }
		}
	
		private void CheckToSpinDragonReels()
		{
			// Acts only when a respin is requested and the fly-ins have ended, with the timer
			// idle.
			if(bSpinDragonSet && pSprite_DummyTimer.ActionsComplete()){
				pListReelSets.At(0).SetIsActive(true);
				int i;
				//Begin dragon reel spin
				for(i = 0; i < dragonLandedData_ForDragonReelSet.Length; i++){
					if(dragonLandedData_ForDragonReelSet[i] == false){
						// Glows return only over reels that are not yet full.
						pSprite_OverlaySpinningDragon[i].QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), _FLOAT1, _SHORT_DURATION);
					}
				}
				bSpinDragonSet = false;
				// Spins the dragon set with 2500 as its spin duration; landings come back through
				// HandleReelLandedEvent.
				pListReelSets.At(0).SpinAllReels(2500f, mathModel);
				if(bInstaSpinsEnabled)
				{
					// With insta-spins the landed events for unlocked dragon reels fire at once;
					// locked reels are skipped.
					i = 0;
					//Stop reels that didn't lock
					for(int iReel = 0; iReel < pListReelSets[i].GetNumberOfReels(); iReel++)
					{
						if(!pListReelSets[i].GetHydraSlotReel(iReel).GetIsReelLocked())
						{
							pListReelSets[i].HandleReelLandedEvent(iReel);
						}
					}
					//Locked dragon reels behave so that they don't broadcast an event - this causes a problem
					if(bUnlockDragonReels)
					{
						UnlockAllDragonReels();
						bUnlockDragonReels = false;
					}
				}
			}
		}
	
		public override void UpdateSpinningReelsState()
		{
			// The spin ends only when no reel or hit timer is busy and no dragon respin is
			// pending; cleanup, the ended event, the payout state and CheckPayoutStatus follow in
			// that order.
			if(!AreAnyReelsSpinning() && bSpinDragonSet == false)
			{
				PostSpinCleanup();
				SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());
				if(!bInstaSpinsEnabled)
					StopStoryboardMusic(250f);
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				ClearWinningLines();
				CheckPayoutStatus();
			}
		}
	
		private int CountNumberOfDragonsLanded()
		{
			int retVal = 0;
			foreach(bool b in dragonLandedData_ForDragonReelSet)
			{
				if(b == true)
					retVal++;
			}
			return retVal;
		}
	
		private int GetLastReelInDRGSetNotLocked()
		{
			int i;
			// Returns the highest index not yet landed, or -1 when all six have landed; e.g. flags
			// set on reels 4 and 5 give 3.
			int lastReelInDRGSetNotLocked = -1;
			for(i = 0; i < dragonLandedData_ForDragonReelSet.Length; i++){
				if(dragonLandedData_ForDragonReelSet[i] == false){
					lastReelInDRGSetNotLocked = i;
				}
			}
			return lastReelInDRGSetNotLocked;
		}
	
		private void UnlockAllDragonReels()
		{
	        // Unlocks all six reels of set 0 so they spin again.
	        for(int i = 0; i < iNumberOfReels; i++){
	            HydraSlotReel reel = GetReelSet(0).GetReel(i);
	            reel.SetReelLocked(false);
	        }
		}
	
		private void ResetDragonLandedData()
		{
			for(int i = 0; i < dragonLandedData_ForDragonReelSet.Length; i++){
				dragonLandedData_ForDragonReelSet[i] = false;
			}
		}
	
		private void FlyDragonInAndLoop(int reel, float fTime)
		{
			// Queues nothing with insta-spins or for the free-spin wild reel; otherwise hides the
			// reel glow, plays fly-in and its glow for 2000 ms, then swaps to loop and loop glow
			// on the same spot.
			if(!bInstaSpinsEnabled)
			{
			if(reel != iCurrentReelForFSWildDragon || !IsDoingFreeSpins)
			{
				pSprite_OverlaySpinningDragon[reel].QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
				pSprite_Dragon_FlyIn[reel].SetMidPosition(GetRectForReel(reel).Center());
				pSprite_Dragon_FlyIn[reel].QueueFadeFromCurrent(fTime, _FLOAT1, _FLOAT0);
				pSprite_Dragon_FlyIn[reel].QueueStartAnimation(fTime);
				pSprite_Dragon_FlyIn_Glow[reel].SetMidPosition(GetRectForReel(reel).Center());
				pSprite_Dragon_FlyIn_Glow[reel].QueueFadeFromCurrent(fTime, _FLOAT1, _FLOAT0);
		        pSprite_Dragon_FlyIn_Glow[reel].QueueStartAnimation(fTime);
				fTime += _DRAGON_FLY_IN_DURATION;
				pSprite_Dragon_FlyIn[reel].QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
				pSprite_Dragon_FlyIn_Glow[reel].QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
				pSprite_Dragon_Loop[reel].SetMidPosition(GetRectForReel(reel).Center());
				pSprite_Dragon_Loop[reel].QueueFadeFromCurrent(fTime, _FLOAT1, _FLOAT0); pSprite_Dragon_Loop[reel].QueueStartAnimation(fTime);
				pSprite_Dragon_Loop_Glow[reel].SetMidPosition(GetRectForReel(reel).Center());
				pSprite_Dragon_Loop_Glow[reel].QueueFadeFromCurrent(fTime, _FLOAT1, _FLOAT0); pSprite_Dragon_Loop_Glow[reel].QueueStartAnimation(fTime);
				// The dummy action at loop start is what CheckToSpinDragonReels waits on before
				// respinning.
				pSprite_DummyTimer.QueueDummyAction(fTime);
			}
			}
		}
	
		private void FlyDragonOut(int reel)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// On the free-spin wild reel the wild piece hides instead of a loop.
			if(reel == iCurrentReelForFSWildDragon && IsDoingFreeSpins)
			{
				pSprite_FS_WildDrg_Pieces[2].QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
			}else{
				pSprite_Dragon_Loop[reel].QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
				pSprite_Dragon_Loop_Glow[reel].QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
			}
			pSprite_Dragon_FlyOut[reel].SetMidPosition(GetRectForReel(reel).Center());
			pSprite_Dragon_FlyOut[reel].QueueFadeFromCurrent(fTime, _FLOAT1, _FLOAT0); pSprite_Dragon_FlyOut[reel].QueueStartAnimation(fTime);
			pSprite_Dragon_FlyOut_Glow[reel].SetMidPosition(GetRectForReel(reel).Center());
			pSprite_Dragon_FlyOut_Glow[reel].QueueFadeFromCurrent(fTime, _FLOAT1, 0); pSprite_Dragon_FlyOut_Glow[reel].QueueStartAnimation(fTime);
			// Fly-out and its glow play for 2340 ms and are then hidden; this runs even with
			// insta-spins.
			fTime += _DRAGON_FLY_OUT_DURATION;
			pSprite_Dragon_FlyOut[reel].QueueFadeFromCurrent(fTime, _FLOAT0, 0);
			pSprite_Dragon_FlyOut_Glow[reel].QueueFadeFromCurrent(fTime, _FLOAT0, 0);
		}
	
		private void FadeOutAllDragonLoopAnimations(float fTime)
		{
			if(!bInstaSpinsEnabled)
			{
			for(int i = 0; i < pSprite_Dragon_Loop.Length; i++){
			// Each loop and loop glow fades from its current level to 0 over 500 ms.
			pSprite_Dragon_Loop[i].QueueFade(fTime, pSprite_Dragon_Loop[i].GetFadeLevel(), _FLOAT0, _DRAGON_FADE_DURATION); 
			pSprite_Dragon_Loop_Glow[i].QueueFade(fTime, pSprite_Dragon_Loop_Glow[i].GetFadeLevel(), _FLOAT0, _DRAGON_FADE_DURATION);
			}
			}
		}
	
		private void GrayOutGame(bool grayOut, float fTime)
		{
			// Gray-out clears the landing animations of every symbol on the current base or
			// free-spin set and fades the overlay in over 250 ms; restoring reattaches each
			// symbol's composition by symbol index and fades the overlay out.
			if(!bInstaSpinsEnabled)
			{
				for(int i = 0; i < iNumberOfReels;i++){
					int j;
					HydraSlotReel reel = GetReelSet(GetAppropriateReelSet()).GetReel(i);
					for(j = 0; j <= reel.iVisibleRowCount; j++){
						if(grayOut){
							reel.GetReelSymbol(j).ClearListOfAECompsAsSymbolsAnimations();
							pSprite_XX_BlackOutOverlay.QueueFadeFromCurrent(fTime, _FLOAT1, _STANDARD_DURATION);
						}else{
							reel.GetReelSymbol(j).SetAECompAsSymbolAnimation(assetMap_DON.aeCompAnimations[reel.GetReelSymbol(j).GetIndex()]);
							pSprite_XX_BlackOutOverlay.QueueFadeFromCurrent(fTime, _FLOAT0, _STANDARD_DURATION);
					}
				}
			}
			}
		}
	        //Too lazy for shaders. Just make colored versions of what you need
	        private void InitDragonColorSet()
	        {
	            // Colors are indexed by reel; the wild dragon background takes the color of the
	            // reel it is on.
	            pColor_Dragon_Color_Set = new PhantomColor[6];
	            pColor_Dragon_Color_Set[0] = new PhantomColor(217f/255f, 1f/255f, 1f/255f, 1f); //Red
	            pColor_Dragon_Color_Set[1] = new PhantomColor(1f/255f, 86f/255f, 178f/255f, 1f); //Blue
	            pColor_Dragon_Color_Set[2] = new PhantomColor(5f/255f, 120f/255f, 0f, 1f); //Green
	            pColor_Dragon_Color_Set[3] = new PhantomColor(130f/255f, 0f, 164f/255f, 1f); //Purple
	            pColor_Dragon_Color_Set[4] = new PhantomColor(0f, 207f/255f, 210f/255f, 1f); //Teal
	            pColor_Dragon_Color_Set[5] = new PhantomColor(248/255f, 123f/255f, 0f, 1f); //Orange
	        }
	
	        private void MoveWildDragon()
	        {
	            int prevWildDragonPosition = iCurrentReelForFSWildDragon;
	            // The new reel comes from the math model; the old one is kept so the background
	            // can shift from its color.
	            iCurrentReelForFSWildDragon = ((DragonsOverNanjingHDMathModel)mathModel).GetReelNumberWildDragonOn();
	            if(!bInstaSpinsEnabled)
	            {
	                QueueMovePhantomSprites(pSprite_FS_WildDrg_Pieces, PhantomUtil.PhantomGetTimeMS(), GetRectForReel(iCurrentReelForFSWildDragon).Center(), _MOVE_WILD_DRG_DURATION);
	                // The pieces move to the new reel centre over 750 ms while the background
	                // shifts from the old reel's color to the new one.
	                pSprite_FS_WildDrg_Pieces[0].QueueColorShift(PhantomUtil.PhantomGetTimeMS(), pColor_Dragon_Color_Set[prevWildDragonPosition], pColor_Dragon_Color_Set[iCurrentReelForFSWildDragon], _MOVE_WILD_DRG_DURATION);
	            }
	        }

		private void InitWinningProgressiveCases()
		{
			// Ten cases in rising order: 0 to 3 are runs of three adjacent reels from reels 3 to 5
			// down to 0 to 2, 4 to 6 are runs of four, 7 and 8 runs of five, and 9 all six reels.
			winningProgressivesCases = new bool[iNumberOfProgressives][];
			winningProgressivesCases[0] = new bool[] {false, false, false, true, true, true}; //Case with 4 dragons starting from reel 4
			winningProgressivesCases[1] = new bool[] {false, false, true, true, true, false};
			winningProgressivesCases[2] = new bool[] {false, true, true, true, false, false};
			winningProgressivesCases[3] = new bool[] {true, true, true, false, false, false};
			winningProgressivesCases[4] = new bool[] {false, false, true, true, true, true}; //Case with 4 dragons starting from reel 3 and includes last reel
			winningProgressivesCases[5] = new bool[] {false, true, true, true, true, false};
			winningProgressivesCases[6] = new bool[] {true, true, true, true, false, false};
			winningProgressivesCases[7] = new bool[] {false, true, true, true, true, true}; //Case with 5 dragons starting from reel 2
			winningProgressivesCases[8] = new bool[] {true, true, true, true, true, false};
			winningProgressivesCases[9] = new bool[] {true, true, true, true, true, true};
		}

		private int GetHighestWinningProgressive()
		{
			int i;
			int iWinningCaseIndex = -1;
			// A case matches when every reel it needs has landed, ignoring the rest; later matches
			// overwrite earlier ones, so the highest index wins and -1 means none. E.g. dragons on
			// reels 1 to 5 match cases 0, 1, 2, 4, 5 and 7, returning 7.
			for(i = 0; i < iNumberOfProgressives; i++)
			{
				for(int j = 0; j < 6; j++)
				{
					if(winningProgressivesCases[i][j])
					{
						if(winningProgressivesCases[i][j] != dragonLandedData_ForDragonReelSet[j]){
							break;	
						}	
					}
					if(j == 5){
						iWinningCaseIndex = i;
					}
				}
			}
			return iWinningCaseIndex;
		}
#endregion

	}
	
}
