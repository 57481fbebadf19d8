/*
 * Runs a six-reel slot game on the HydraBlade base class. It builds a base-game reel set and a
 * free-spin reel set, plus their symbols, sprites and infotexts, from a game asset map and math
 * model, then reacts to reel-landed, spin and payline events. Each landed reel adds to a
 * bonus-reel counter and may mark the reel as fully wild. AddPrePayBonusRoundsToQueue and
 * AddPostPayBonusRoundsToQueue read those values to queue rounds: a tiger wild animation, a
 * scatter-pay countup, the free-spin transition in, retriggers and the transition out. Each round
 * is an Init/Update pair that schedules timed sprite actions and then polls pSprite_Timer (with
 * iBonusSubstate for the transitions) before handing back through CheckPayoutStatus. A
 * bonus-guarantee floor is applied to the free-spin win, and a debug cheat window writes flags
 * into the math model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LittleRedAndTheWolf
{
	// -------------------------------------------------------------
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	
	public partial class LittleRedAndTheWolfSlotGame : HydraBladeSlotGameHD
	{
		private const	float	_FLOAT0					= 0.0f;
		private const	float	_FLOAT_HALF				= 0.5f;
		private const	float	_FLOAT1					= 1.0f;
		/// <summary>
		/// Durations are in milliseconds, the unit of PhantomUtil.PhantomGetTimeMS that every
		/// queued sprite action here is scheduled against. This one is the delay
		/// HandleReelLandedEvent passes when it stops the next reel.
		/// </summary>
		private const	float	_REEL_STOP_TIME			= 150.0f;
		private const 	float 	_SHORT_DURATION			= 125.0f;
		private const 	float 	_STANDARD_DURATION		= 250.0f;
		private const 	float 	_FADE_DURATION_FOR_WHITE_TRANS		= 500.0f;
		private const 	float 	_FADE_DURATION_FOR_FS_MUSIC			= 500.0f;
		private const 	float 	_1SECOND						= 1000.0f;
		/// <summary>
		/// Length of the free-spin exit when the bonus guarantee fired;
		/// GetTransitionOutOfFreeSpinModeDuration returns 10 ms otherwise.
		/// </summary>
		private const 	float 	_LENGTH_SHOW_BONUS_GUARANTEE 	= 1500.0f;
		
		/// <summary>
		/// Row count of bCombinationsForPlayingTigerAnim. The constants that follow are its row
		/// indexes, and each names the reels whose entry in that row is true.
		/// </summary>
		private const int		_NUMBER_COMBINATIONS_TRIGGER_TIGER_BONUS = 10;
		private const int		_BONUS_TIGER_ON_REELS_345 		= 0;
		private const int		_BONUS_TIGER_ON_REELS_234 		= 1;
		private const int		_BONUS_TIGER_ON_REELS_123 		= 2;
		private const int		_BONUS_TIGER_ON_REELS_012 		= 3;
		private const int		_BONUS_TIGER_ON_REELS_2345 		= 4;
		private const int		_BONUS_TIGER_ON_REELS_1234 		= 5;
		private const int		_BONUS_TIGER_ON_REELS_0123 		= 6;
		private const int		_BONUS_TIGER_ON_REELS_12345 		= 7;
		private const int		_BONUS_TIGER_ON_REELS_01234 		= 8;
		private const int		_BONUS_TIGER_ON_REELS_012345		= 9;
		
		//Phantom Variables
		private PhantomPoint	_CENTER_POINT;	
		/// <summary>
		/// Ten rows of six flags, one flag per reel, filled by InitWinningProgressiveCases. A row
		/// matches when every reel it flags landed fully wild.
		/// </summary>
		private bool[][]		bCombinationsForPlayingTigerAnim;
		
		//Positional Variables
		private const float _BG_PAYLINE_CYCLE_RATE 	= 2000.0f;
		/// <summary>
		/// GetPaylineRenderer passes 40% of the chosen rate to the renderer constructor: 800 ms in
		/// the base game, 300 ms in free spins. UpdateFSTransIn reuses the free-spin value as the
		/// spacing of the touch-to-start blink.
		/// </summary>
		private const float _FS_PAYLINE_CYCLE_RATE		= 750.0f;
		
		private const int _SPINS_BEFORE_CYCLING_INFO_TEXT	= 3;
		
		/// <summary>
		/// Slot 0 of each HydraInfotext rotation holds the game logo; later slots hold banner
		/// sprites, offset by one.
		/// </summary>
		private const int _INFOTEXT_INDEX_FOR_GAME_LOGO = 0;
		
		/// <summary>
		/// Set in UpdateFSTransOut when the free-spin total fell under the guarantee floor, and
		/// cleared in InitFSTransIn. It lengthens the free-spin exit and lets HandleShowWinningLine
		/// show the small guarantee graphic.
		/// </summary>
		private bool							bHasBonusGuarnteeBeenTriggered;
		/// <summary>
		/// Each reel set has its own symbol array, so the base-game wild can use an animated tiger
		/// comp while the free-spin wild keeps its plain animation.
		/// </summary>
		private HydraSymbol[]					pSymbols_BG;
		private HydraSymbol[]					pSymbols_FS;
		private PhantomSprite					pSprite_ReelPlate;
		private PhantomSprite[]					pSprite_CoordLines;
		private PhantomSprite[]					pSprite_CoordLines_Top;
		private PhantomSprite[]					pSprite_ReelBkg;
		/// <summary>
		/// pSprite_Timer, pSprite_Sound and pSprite_BonusHitAnimTimer are never drawn. They only
		/// carry queued dummy actions and sounds, and the Update methods wait by polling their
		/// ActionsComplete.
		/// </summary>
		private PhantomSprite					pSprite_Timer;
		private PhantomSprite					pSprite_Sound;
		/// <summary>
		/// Full-overlay white box that the free-spin transitions fade in and out over the reels.
		/// </summary>
		private PhantomSprite					pSprite_WhiteTransition;
		private NewWinstack						pNewWinstack;
		private PhantomSprite pSprite_WS_BonusTriggerd_Graphic;
		private PhantomSprite pSprite_WS_FreeGamesAwarded_Graphic;
		private PhantomSprite pSprite_WS_TouchToStart_Graphic;
		private PhantomSprite					pSprite_FreeSpinsAwardedCountup;
		private PhantomSprite					pSprite_FS_Retrigger_Cel;
		private PhantomSprite					pSprite_FS_Retrigger_Font;
		
		
		//WINSTACK
		private PhantomSprite[]					pSprites_MiniSymbol;
		private PhantomSprite					pSprite_WinstackPaysTextForPostFS;
		private PhantomSprite 					pSprite_WinstackPaysGraphic;
		//BASEGAME INFOTEXT
		protected HydraInfotext					pInfoText_Base;
		protected HydraInfotext					pInfoText_FreeSpin;
		private PhantomSprite					pSprite_GameLogo;
		private PhantomSprite[]					pSprite_Infotexts_BG;
		private PhantomSprite[]					pSprite_Infotexts_FG;
		
		//BonusSymbolAnimation
		private PhantomSprite[]					pSprite_BonusHitAnims;
		private PhantomSprite					pSprite_ScatterParticle1;
		private PhantomSprite					pSprite_ScatterParticle2;
		private PhantomSprite					pSprite_ReelParticle1;
		private PhantomSprite					pSprite_BonusHitAnimTimer;
		private PhantomSprite pSprite_BonusGuarantee_Large;
		private PhantomSprite pSprite_BonusGuarantee_Small;
		
		/// <summary>
		/// Counts reels, not symbols, that showed at least one bonus symbol this spin. It is reset
		/// in ResetSpinBasedVariables and picks trigger sounds, free-spin awards and the
		/// scatter-pay amount.
		/// </summary>
		private int								iNumBonusSymbolsLanded;
		/// <summary>
		/// Step of the transition state machines: InitFSTransIn and UpdateFSTransIn use 1 to 3,
		/// InitFSTransOut and UpdateFSTransOut use 0 and 1.
		/// </summary>
		private int								iBonusSubstate;
		
		
		// Tiger Animation
		private PhantomSprite					pSprite_TigerBonusAnim;
		private PhantomSprite					pSprite_TigerBonusAnim_Layers;
		/// <summary>
		/// One plate per run length of wild reels. InitTigerBonusAnimation shows only the plate
		/// matching the run, but all four are updated and drawn every frame.
		/// </summary>
		private PhantomSprite 					pSprite_TigerBonus_3ReelPlate;
		private PhantomSprite 					pSprite_TigerBonus_4ReelPlate;
		private PhantomSprite 					pSprite_TigerBonus_5ReelPlate;
		private PhantomSprite 					pSprite_TigerBonus_6ReelPlate;
		
		//Reference Variables
		private LittleRedAndTheWolfAssetMap		assetMap_JW;
		/// <summary>
		/// Typed view of the base mathModel field, assigned in InitMathModel.
		/// </summary>
		private LittleRedAndTheWolfMathModel	mathModel_JW;
		private CoordLoader						coordLoader_JW;
		

		//Wild Symbol
		private bool[]							bIsEntireReelWild;
		
		/************************************************************************************************************************/
		// Cheat Window Stuff
		/************************************************************************************************************************/
	
		private bool							bCheatSet;
		/// <summary>
		/// bCheatButtonClicked records that a reel button was pressed. Set only locks the pickem
		/// buttons and raises bCheatSet once that has happened.
		/// </summary>
		private bool							bCheatButtonClicked;
		
		/// <summary>
		/// Button indexes from GetLastCustomButtonIndex, kept so each cheat handler can relabel its
		/// own button.
		/// </summary>
		private int								_iCHEAT_MysterySymbol;
		private	int								_iCHEAT_FullTigerReelOne;
		private	int								_iCHEAT_FullTigerReelTwo;
		private	int								_iCHEAT_FullTigerReelThree;
		private	int								_iCHEAT_FullTigerReelFour;
		private	int								_iCHEAT_FullTigerReelFive;
		private	int								_iCHEAT_FullTigerReelSix;
		
		//Cheat Picking Pickem Reels vs. FreeSpin Reels
		private int								iCheatReelBin = -1;
		/// <summary>
		/// Either 0 or 1, used as an index into sOpenCheatWindow; Next flips it with XOR.
		/// </summary>
		private int								iOpenCheatWindow = 0;
		private string[]						sOpenCheatWindow = { "Base" , "Free Spins" };
		
		
		//----------------------------------------------- CTOR ---------------------------------------------
		public LittleRedAndTheWolfSlotGame()
		{
		}
		
		//---------------------------------------------- DTOR ----------------------------------------------
		protected override void Dispose()
		{			
			// The winstack is owned by this class and is destroyed after the base cleanup. The
			// null check covers disposal before InitPostAssetVariables created it.
			base.Dispose();
			
			if (pNewWinstack != null)
			{
				pNewWinstack.Destroy();
			}
		}
		
		//-----------------------------------------Initialization-------------------------------------------
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			//PHANTOM VARIABLES
			_CENTER_POINT = new PhantomPoint(); 
			
			//SLOT VARIABLES
			m_iNumberOfPaylines = 100;
			m_iPaylinesBetCount = 100;
			m_iBetPerLine = CONFIG_defaultBetPerLine;
			m_iLinesPerBet = 2;
			m_iNumberOfPaycharts = 6;
			iNumBonusSymbolsLanded = 0;
			// Sized for the six reels that HandleReelLandedEvent indexes by reel id.
			bIsEntireReelWild = new bool[6];
			
			// Builds the table that GetIndexForTigerAnimation reads, so it has to exist before any
			// reel lands.
			InitWinningProgressiveCases();
			
			// Only the arrays are allocated here; InitReelsSprites and InitCoordLines fill them
			// once assets are loaded.
			pSprite_CoordLines = new PhantomSprite[6];
			pSprite_CoordLines_Top = new PhantomSprite[6];
			pSprite_ReelBkg = new PhantomSprite[6];
		}

		public override PhantomSample GetIntroMusic ()
		{
			// Needs assetMap_JW, so InitAssetBundles must have run.
			return assetMap_JW.pSample_Intro;
		}
		
		public override void InitAssetBundles(Dictionary<string,PhantomAssetBundle> pLoadedBundles ,int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);	
			
			// Only the first game-specific bundle is read. Every later Init step reaches assets,
			// coords and maths through assetMap_JW, so this must run before them.
			assetMap_JW = new LittleRedAndTheWolfAssetMap(pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight );
		}
		
		protected override void InitCoords()
		{
			base.InitCoords();
			
			// Cached for InitPhantomSprites, the symbol lists and the tiger helpers, which all
			// read coords through coordLoader_JW.
			coordLoader_JW = assetMap_JW.pCoords;		

			//Set width and height to 0 for symbol overlay
			PhantomRect pReelRect = GetRectForAllReels(numReelSets);
			// The overlay rect moves to the bottom edge of the combined reel area and gets zero
			// height, but keeps the full width. For example, reels spanning y 100 to 500 give y
			// 500 and h 0.
			pReelRect.y = pReelRect.y + pReelRect.h;
			pReelRect.h = 0;
			pList_HydraBladeCoords.ReplaceAt(SYMBOL_OVERLAY_INDEX, pReelRect);
			InitScalingVariables();
			
			// Anchor for full-screen comps and the white box; InitPhantomSprites places sprites on
			// it, so it must be set first.
			_CENTER_POINT = assetMap_JW.pCoords.GetMidPoint(1); //kAll;
		}
		
		public override void InitMathModel()
		{
			base.InitMathModel();
			
			// The base mathModel field is replaced with the game model. mathModel_JW keeps the
			// typed reference that symbol pays, reel strips, free-spin counts and the guarantee
			// are read from. It needs assetMap_JW.pMaths, so asset bundles must be loaded first.
			mathModel = new LittleRedAndTheWolfMathModel(); //<MathModel
			mathModel_JW = mathModel as LittleRedAndTheWolfMathModel;			
			mathModel_JW.SetMathLoader(assetMap_JW.pMaths);
			mathModel_JW.InitMathVars();
		}


		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();	
			
			//PHANTOM SPRITES
			pSprite_BonusHitAnimTimer = new PhantomSprite();
			// Bare sprites with no artwork, used only as action queues for timing and sounds.
			pSprite_Timer = new PhantomSprite();
			pSprite_Sound = new PhantomSprite();
			
			//GAMEBOARD PLATE SPRITES
			pSprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JW.pAEComp_BaseGameBkg, _CENTER_POINT, 1.0f);
			
			// REEL SPRITES
			InitReelsSprites();
			
			//ADD FREE SPINS
			pSprite_FreeSpinsAwardedCountup = PhantomSpriteFactory.CreateFontSprite(assetMap_JW.pFont_TallyFS, coordLoader_JW.GetMidPoint(29), 0, string.Empty, _FLOAT1);
			// The free-spin award count is drawn at 70% scale at coord 29.
			pSprite_FreeSpinsAwardedCountup.SetScale(0.7f);
			
			pSprite_WhiteTransition = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, _CENTER_POINT, 0);
			// The white box is scaled by 100 and starts at fade 0. The free-spin transitions fade
			// it, and RenderGameOverlay draws it above the reels and the tiger plates.
			pSprite_WhiteTransition.SetScale(100);
			
			//ADD FREE SPINS
			pSprite_WS_BonusTriggerd_Graphic = PhantomSpriteFactory.CreateTextureSprite(assetMap_JW.pTexture_BonusTriggered, coordLoader_JW.GetMidPoint(28), 0);
			pSprite_WS_FreeGamesAwarded_Graphic  = PhantomSpriteFactory.CreateTextureSprite(assetMap_JW.pTexture_FSAwarded, coordLoader_JW.GetMidPoint(26), 0);
			pSprite_WS_TouchToStart_Graphic  = PhantomSpriteFactory.CreateTextureSprite(assetMap_JW.pTexture_PressToStart, coordLoader_JW.GetMidPoint(27), 0);

			//GAMELOGO
			pSprite_GameLogo = PhantomSpriteFactory.CreateTextureSprite(assetMap_JW.pTexture_GameLogo, assetMap_JW.pCoords.GetMidPoint(19), 0);
			
			//SCATTER SYMBOL SPRITES
			pSprite_ScatterParticle1 = new PhantomSprite();
			pSprite_ScatterParticle2 = new PhantomSprite();
			// Each sprite takes its own clone of the particle asset. AnimateScatterSymbol clones
			// these sprites again for every hit.
			pSprite_ScatterParticle1.CreateFromParticleSystem(assetMap_JW.pParticle_JW_EMS_UP.Clone());
			pSprite_ScatterParticle2.CreateFromParticleSystem(assetMap_JW.pParticle_JW_EMS_DOWN.Clone());

			//BONUS HIT ANIMATIONS
			pSprite_BonusHitAnims = new PhantomSprite[6];
			// One hit animation per reel, each on its own clone of the bonus comp, so several
			// reels can animate at once without sharing playback state.
			for (int i = 0; i < pSprite_BonusHitAnims.Length; i++)
			{
				pSprite_BonusHitAnims[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JW.pAEComp_SymAnim_Bonus.Clone(), _CENTER_POINT, 0);
			}
			
			// TIGER ANIMATION
			pSprite_TigerBonusAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JW.pAEComp_PicPay_Attach, _CENTER_POINT, 0);
			// The layered tiger comp is not drawn by itself; a clone of it is placed into layer 0
			// of pSprite_TigerBonusAnim below.
			pSprite_TigerBonusAnim_Layers = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JW.pAEComp_PicPay_Anim, _CENTER_POINT, _FLOAT1);
			
			//PARTICLE SPRITES
			pSprite_ReelParticle1 = new PhantomSprite();
			pSprite_ReelParticle1.CreateFromParticleSystem(assetMap_JW.pParticle_ReelFrameSparkle.Clone()); //Reel Sparkles
			
			//RE-TRIGGER
			pSprite_FS_Retrigger_Cel = PhantomSpriteFactory.CreateTextureSprite(assetMap_JW.pTexture_FSRetriggered, coordLoader_JW.GetMidPoint((int)eCoordConstants.kMiscRetrigger), _FLOAT0);
			pSprite_FS_Retrigger_Font = PhantomSpriteFactory.CreateFontSprite(assetMap_JW.pFont_FSRetrig, coordLoader_JW.GetMidPoint((int)eCoordConstants.kFSRetrigger), _FLOAT0, string.Empty, _FLOAT1);
			
			pSprite_FreeSpinsAwardedCountup.SetScale(0.7f);
			
			//WINSTACK
			pSprites_MiniSymbol  = new PhantomSprite[13];

			for (int i = 0; i < pSprites_MiniSymbol.Length; i++)
			{
				// Mini symbol i uses texture i, matching the 13 symbol ids. InitPostAssetVariables
				// hands each sprite to the winstack.
				pSprites_MiniSymbol[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_JW.pTextures_MiniSymbols[i], new PhantomPoint(), 1);
			}
			
			
			

			//TIGER ANIMATION + SYMBOLS
			pSprite_TigerBonus_3ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JW.pAEComp_PicPay_3Reel,  _CENTER_POINT, _FLOAT1);
			pSprite_TigerBonus_4ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JW.pAEComp_PicPay_4Reel,  _CENTER_POINT, _FLOAT1);
			pSprite_TigerBonus_5ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JW.pAEComp_PicPay_5Reel,  _CENTER_POINT, _FLOAT1); 
			pSprite_TigerBonus_6ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JW.pAEComp_PicPay_6Reel,  _CENTER_POINT, _FLOAT1);
			
			// Layers 0 and 1 of each plate comp are replaced with separate clones of the reel
			// sparkle particles, so each plate animates its own particle copies.
			pSprite_TigerBonus_3ReelPlate.GetAEComp().ReplaceLayerWithPhantomSprite(0,pSprite_ReelParticle1.Clone(),false);
			pSprite_TigerBonus_4ReelPlate.GetAEComp().ReplaceLayerWithPhantomSprite(0,pSprite_ReelParticle1.Clone(),false);
			pSprite_TigerBonus_5ReelPlate.GetAEComp().ReplaceLayerWithPhantomSprite(0,pSprite_ReelParticle1.Clone(),false);
			pSprite_TigerBonus_6ReelPlate.GetAEComp().ReplaceLayerWithPhantomSprite(0,pSprite_ReelParticle1.Clone(),false);
			
			pSprite_TigerBonus_3ReelPlate.GetAEComp().ReplaceLayerWithPhantomSprite(1,pSprite_ReelParticle1.Clone(),false);
			pSprite_TigerBonus_4ReelPlate.GetAEComp().ReplaceLayerWithPhantomSprite(1,pSprite_ReelParticle1.Clone(),false);
			pSprite_TigerBonus_5ReelPlate.GetAEComp().ReplaceLayerWithPhantomSprite(1,pSprite_ReelParticle1.Clone(),false);
			pSprite_TigerBonus_6ReelPlate.GetAEComp().ReplaceLayerWithPhantomSprite(1,pSprite_ReelParticle1.Clone(),false);
			
			// The attach comp carries the animated tiger in its layer 0; only the attach sprite is
			// queued and drawn.
			pSprite_TigerBonusAnim.GetAEComp().ReplaceLayerWithPhantomSprite(0,pSprite_TigerBonusAnim_Layers.Clone(),false);
			
			// Bonus Guarantee Sprites
			pSprite_BonusGuarantee_Large = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_Blade.pTexture_BonusGuarantee, coordLoader_JW.GetMidPoint(1), _FLOAT0);
			pSprite_BonusGuarantee_Large.SetScale(2);			
			pSprite_BonusGuarantee_Small = PhantomSpriteFactory.CreateTextureSprite(assetMap_JW.pTexture_BonusGurantee, coordLoader_JW.GetMidPoint((int)eCoordConstants.kBonusGuarantee), _FLOAT0);
			
			pSprite_WinstackPaysTextForPostFS = PhantomSpriteFactory.CreateFontSprite(assetMap_JW.pFont_PayTally, coordLoader_JW.GetMidPoint((int)eCoordConstants.kWinstackPaysText), _FLOAT0, "$15.23", coordLoader_JW.GetRect((int)eCoordConstants.kWinstackPaysText).w);
			pSprite_WinstackPaysGraphic = PhantomSpriteFactory.CreateTextureSprite(assetMap_JW.pTexture_Winstack_Pays, coordLoader_JW.GetMidPoint((int)eCoordConstants.kPlusScatterPays), _FLOAT0);
			
			// COORD LINES
			InitCoordLines();
			
			// INFOTEXTS
			InitJungleWarriorInfotexts();
		}
		
		
		private void InitReelsSprites()
		{
			// Each reel background is centred on its own kReelN rect. The six coords are separate
			// enum entries, so a change in reel count needs an entry and a line here.
			int i = 0;
			
			//BKG REELS
			for (i = 0; i < 6; i++)
			{
				pSprite_ReelBkg[i] = new PhantomSprite();
				pSprite_ReelBkg[i].CreateFromPhantomTexture(assetMap_JW.pTexture_Reel);
				pSprite_ReelBkg[i].SetFadeLevel(_FLOAT1);
			}
			
			pSprite_ReelBkg[0].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel0).Center());
			pSprite_ReelBkg[1].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel1).Center());
			pSprite_ReelBkg[2].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel2).Center());
			pSprite_ReelBkg[3].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel3).Center());
			pSprite_ReelBkg[4].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel4).Center());
			pSprite_ReelBkg[5].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel5).Center());
		}
		
		private void InitCoordLines()
		{
			int i = 0;
			
			// Two coordline sprites per reel from the same texture, each placed on its own coord
			// entry.
			for (i = 0; i < 6; i++)
			{
				//white coordline (behind row 2)
				pSprite_CoordLines[i] = new PhantomSprite();
				pSprite_CoordLines[i].CreateFromPhantomTexture(assetMap_JW.pTexture_CoordLine);
				pSprite_CoordLines[i].SetFadeLevel(_FLOAT1);
				
				//white coordline (behind row 1)
				pSprite_CoordLines_Top[i] = new PhantomSprite();
				pSprite_CoordLines_Top[i].CreateFromPhantomTexture(assetMap_JW.pTexture_CoordLine);
				pSprite_CoordLines_Top[i].SetFadeLevel(_FLOAT1);
			}
			
			pSprite_CoordLines[0].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLine0).Center());
			pSprite_CoordLines[1].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLine1).Center());
			pSprite_CoordLines[2].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLine2).Center());
			pSprite_CoordLines[3].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLine3).Center());
			pSprite_CoordLines[4].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLine4).Center());
			pSprite_CoordLines[5].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLine5).Center());
			
			pSprite_CoordLines_Top[0].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLineTop0).Center());
			pSprite_CoordLines_Top[1].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLineTop1).Center());
			pSprite_CoordLines_Top[2].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLineTop2).Center());
			pSprite_CoordLines_Top[3].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLineTop3).Center());
			pSprite_CoordLines_Top[4].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLineTop4).Center());
			pSprite_CoordLines_Top[5].SetMidPosition(assetMap_JW.pCoords.GetRect((int)eCoordConstants.kCoordLineTop5).Center());
		}
		
		

		protected override HydraPaychart GetNewHydraPaychart()
		{
			//default to on-demand version.		
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}
		
		
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			// The payglass is drawn inside coord rect 0.
			m_pPaychartObject.SetPayglassDrawRect(assetMap_JW.pCoords.GetRect(0));
		}
		
		public override void HandleShowPaycharts(SlotEvent e)
		{
			// Opening the paychart hides the small guarantee graphic and empties the winstack.
			pSprite_BonusGuarantee_Small.SetFadeLevel(0);
			pNewWinstack.Reset(true);
		}
		
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			// Returning hides the post-free-spin scatter pays text and graphic, which would
			// otherwise keep whatever fade level they had.
			pSprite_WinstackPaysTextForPostFS.SetFadeLevel(_FLOAT0);
			pSprite_WinstackPaysGraphic.SetFadeLevel(_FLOAT0);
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
		
		protected override void InitSymbolLists()
		{			
			// Every symbol is sized from coord rect 12, the same rect that clips the wild tiger
			// and offsets the tiger midpoint.
			PhantomRect reelRect = coordLoader_JW.GetRect(12);
			pSymbols_BG = new HydraSymbol[13];
			pSymbols_FS = new HydraSymbol[13];
			
			for (int i = 0; i < 13; i++)
			{
				// Index 12 is the bonus symbol and index 0 the wild; every other index uses its
				// plain animation from pAnim_Symbols.
				if(i == 12)
				{
					pSymbols_BG[i] = new HydraSymbol(i, assetMap_JW.pAnim_Symbols[i], reelRect.w, reelRect.h);
					pSymbols_FS[i] = new HydraSymbol(i, assetMap_JW.pAnim_Symbols[i], reelRect.w, reelRect.h);
					
					pSymbols_BG[i].SetAECompAsSymbolAnimation(assetMap_JW.pAEComp_SymAnim_Bonus);
					pSymbols_FS[i].SetAECompAsSymbolAnimation(assetMap_JW.pAEComp_SymAnim_Bonus);
				}
				else if (i == 0) 
				{
					// Only the base-game wild is built from the animated tiger comp clipped to
					// rect 12, and its symbol-overlay animation is the upper tiger comp. The
					// free-spin wild keeps the plain animation.
					pSymbols_BG[i] = new HydraSymbol(i, assetMap_JW.pAEComp_SymAnim_WildTiger, reelRect.w, reelRect.h);
					pSymbols_FS[i] = new HydraSymbol(i, assetMap_JW.pAnim_Symbols[i], reelRect.w, reelRect.h);
					
					assetMap_JW.pAEComp_SymAnim_WildTiger.CreateRelativeClipRect(coordLoader_JW.GetRect(12));
					assetMap_JW.pAEComp_SymAnim_WildTiger.SetRelativeClipRect(true);
					
					pSymbols_BG[i].SetAECompAsSymbolAnimation(assetMap_JW.pAEComp_SymAnim_Upper_WildTiger);//when on symbol overlay, begin upper tiger animation		
					pSymbols_BG[i].SetWildBehavior(true, false); //no restriction					
					pSymbols_FS[i].SetWildBehavior(true, false); //no restriction		
				}
				else
				{
					pSymbols_BG[i] = new HydraSymbol(i, assetMap_JW.pAnim_Symbols[i] , reelRect.w, reelRect.h);
					pSymbols_FS[i] = new HydraSymbol(i, assetMap_JW.pAnim_Symbols[i] , reelRect.w, reelRect.h);
				}
				
				// Both sets read pays from the same math table, so they differ in strips and wild
				// artwork but not in pays.
				pSymbols_BG[i].SetSymbolPay(mathModel_JW.GetHydraSymbolPays(i));
				pSymbols_FS[i].SetSymbolPay(mathModel_JW.GetHydraSymbolPays(i));
			}
			
			// Symbols 2 and 1 each register the other's index as a tall piece, in both reel sets.
			pSymbols_BG[2].AddTallSymbolPiece(1);
			pSymbols_BG[1].AddTallSymbolPiece(2); 
			
			pSymbols_FS[2].AddTallSymbolPiece(1);
			pSymbols_FS[1].AddTallSymbolPiece(2); 
			
			//Set Wild Behavior.
			pSymbols_BG[0].SetWildBehavior(true, false); //no restriction
			// The bonus symbol is made non-wild and marked as both bonus and scatter.
			// ShouldTriggerFSBonus, GetDummyFSTriggeringWinningLine and GetBonusSymbolMidPosition
			// find it through IsBonusSymbol.
			pSymbols_BG[12].SetWildBehavior(false, false);
			
			//Set the Bonus Symbol Behavior.
			pSymbols_BG[12].SetIsBonusSymbol(true);
			pSymbols_BG[12].SetIsScatterSymbol(true);
			pSymbols_BG[12].SetScattersMustBeAdjacentBehavior(false); //Scatters don't have to be adjacent to one another
			pSymbols_BG[12].SetRenderBehavior(true, true); //render all features
			
			//Set FS Wild Behavior.
			pSymbols_FS[12].SetWildBehavior(false, false);
			
			//Set the Bonus Symbol Behavior.
			pSymbols_FS[12].SetIsBonusSymbol(true);
			pSymbols_FS[12].SetIsScatterSymbol(true);
			pSymbols_FS[12].SetScattersMustBeAdjacentBehavior(false); //Scatters don't have to be adjacent to one another
			pSymbols_FS[12].SetRenderBehavior(true, true); //render all features
			
			pSymbols_FS[0].SetWildBehavior(true, false); //no restriction
		}
		
		protected override void InitReelSets()
		{			
			//init HydraReelSet
			InitReelSet(BASE_GAME_REEL_SET_INDEX, m_iBetPerLine, this.pSymbols_BG, assetMap_JW.pcd_JungleWarrior.GetPaylineShapes(), assetMap_JW.pcd_JungleWarrior.GetPaylineColors(), mathModel_JW.GetReelProbsForSet(0));
			InitReelSet(FREE_SPIN_REEL_SET_INDEX, m_iBetPerLine, this.pSymbols_FS, assetMap_JW.pcd_JungleWarrior.GetPaylineShapes(), assetMap_JW.pcd_JungleWarrior.GetPaylineColors(), mathModel_JW.GetReelProbsForSet(1));
			// With bTestFreeSpins the game starts showing only the free-spin set. Otherwise the
			// base set is switched on again, which InitReelSet already made the only active set.
			if (bTestFreeSpins)
			{
				ToggleReelSet(FREE_SPIN_REEL_SET_INDEX, true);
				ToggleReelSet(BASE_GAME_REEL_SET_INDEX, false);
			}
			else
			{
				ToggleReelSet(BASE_GAME_REEL_SET_INDEX, true);
			}
		}
		
		private void ToggleReelSet(int iSetID, bool isEnabled)
		{
			// A set's active, visible and line-broadcast flags always change together here.
			pListReelSets.At(iSetID).SetIsActive(isEnabled);
			pListReelSets.At(iSetID).SetIsVisible(isEnabled);
			pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
		}
		
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			//init the reel set
			HydraReelSet pReelSet = new HydraReelSet(ShowAsCash);
			// HandleReelLandedEvent receives each reel stop through this delegate.
			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			
			pReelSet.SetReelSetID(iSetID);
			
			pReelSet.AttachPaylineShapes(paylines); //reel set stores references to paylineShapes			
			pReelSet.AttachPaylineColors(paylineColors); //reel set stores references to paylineColors

			pReelSet.SetBetPerLine(betPerLine);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
			pReelSet.AttachPaylineRenderer(GetPaylineRenderer(iSetID));

			// Only the base set starts active, visible and broadcasting line info. The free-spin
			// transitions later swap visibility, and CalibrateFreeSpins and CalibrateNormalSpins
			// swap broadcasting.
			pReelSet.SetIsActive(iSetID == BASE_GAME_REEL_SET_INDEX); //activate a player's reel set
			pReelSet.SetIsVisible(iSetID == BASE_GAME_REEL_SET_INDEX); //visible for base game only
			pReelSet.SetDoBroadcastLineInfo(iSetID == BASE_GAME_REEL_SET_INDEX); //connect the line to the readout.
			
			// One reel is made per row of reelProbs, so the math model's strips fix the reel
			// count. Reel i takes its rect from GetRectForReel, which only knows ids 0 to 5.
			for (int i = 0; i < reelProbs.Length; i++)
			{
				HydraSlotReel pReel = new HydraSlotReel(i, symbols, reelProbs[i], VISIBLE_ROW_COUNT, GetRectForReel(i), true);
				pReel.SetRenderSymbolsOrder(false);
				pReel.SetUseDirectSymbolSizeOption(true);
				pReel.SetReelStopSound(pAssetMap_Blade.pSample_ReelStop);
				pReelSet.Add(pReel);
			}

			//Finalize the reel set.
			pReelSet.Init();
			pListReelSets.Add(pReelSet);
		}
		
		private HydraPaylineRenderer GetPaylineRenderer(int iSetID)
		{
			float fPaylineCycleRate;
			
			// Set 0 gets the base-game rate and any other set gets the free-spin rate.
			if (iSetID == 0)
			{	
				fPaylineCycleRate = GetPaylineCycleIntervals(false);
			}
			else
			{
				fPaylineCycleRate = GetPaylineCycleIntervals(true);
			}
			
			// The renderer gets 40% of the cycle rate in its constructor and the full rate through
			// SetPaylineCycleRate. The shadow offset from GetMaxShadowOffset is always (0, 0).
			HydraPaylineRenderer pPayRend = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null, GetWinningSymbolMaxScale(), fPaylineCycleRate*.4f, pPoint_ReelframeMinCenter, assetMap_JW.pTexture_SymbolShadow, null, null, GetMaxShadowOffset());
			((HydraSymbolScalingPaylineRenderer)pPayRend).SetShouldAllClonedSymbolsAnimate((iSetID == BASE_GAME_REEL_SET_INDEX) ? true : false);
			((HydraSymbolScalingPaylineRenderer)pPayRend).SetPaylineCycleRate(fPaylineCycleRate);
			
			return pPayRend;
		}
		
		public override float GetPaylineCycleInterval()
		{
			// Follows the current mode: 750 ms during free spins, 2000 ms otherwise.
			return GetPaylineCycleIntervals(IsDoingFreeSpins);
		}
		
		private float GetPaylineCycleIntervals(bool isFreeSpin)
		{
			if (isFreeSpin)
			{
				return( _FS_PAYLINE_CYCLE_RATE );
			}
			else
			{
				return( _BG_PAYLINE_CYCLE_RATE );
			}
		}
		
		private PhantomPoint GetMaxShadowOffset()
		{
			return new PhantomPoint(0,0);
		}
		
		private PhantomRect GetRectForReel(int iReelID)
		{
			PhantomRect rectFinal;
			// Ids outside 0 to 5 match no case and return this empty rect.
			rectFinal  = new PhantomRect();
			switch(iReelID)
			{
			case 0:
				rectFinal = assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel0); 
				break;
			case 1:
				rectFinal = assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel1); 
				break;
			case 2:
				rectFinal = assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel2); 
				break;
			case 3:
				rectFinal = assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel3); 
				break;
			case 4:
				rectFinal = assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel4); 
				break;
			case 5:
				rectFinal = assetMap_JW.pCoords.GetRect((int)eCoordConstants.kReel5); 
				break;
			}
			return rectFinal;
		}
		
		private PhantomRect GetRectForAllReels(int iNumberOfReels)
		{
			// Spans from the first reel's top-left corner to the far corner of reel iNumberOfReels
			// - 1. For example, reel 0 at x 100 and the last reel at x 600 with width 90 give a
			// width of 600 + 90 - 100 = 590.
			PhantomRect firstReelRect = GetRectForReel(0);
			PhantomRect secondReelRect = GetRectForReel(iNumberOfReels - 1);
			
			return new PhantomRect(firstReelRect.x, firstReelRect.y, 
								   secondReelRect.x + secondReelRect.w - firstReelRect.x, 
								   secondReelRect.y + secondReelRect.h - firstReelRect.y);			
		}
		
		public override void InitCelebrations()
		{
			// Builds the celebration manager and gives it free-spin music, bang-ups, stingers,
			// particles and the big-win meter assets.
			pSlotCelebrationManager = new LittleRedAndTheWolfCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);
			pSlotCelebrationManager.InitFreeSpinSamples(assetMap_JW.pSample_FreeSpinsMusic, assetMap_JW.pSample_FSBangUp, assetMap_JW.pSample_FSBangUp_EndOverlay);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBangups( pAssetMap_Blade.pSamples_BladeBangUps );
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetStingers( pAssetMap_Blade.pSamples_BladeStingers );
			
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
			pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);
			
			// Both big-win tiers get the same threshold of 30.
			pSlotCelebrationManager.SetThreshold(HydraBladeSlotCelebrationsHD.BIGWIN_ONE, 30.0f);
			pSlotCelebrationManager.SetThreshold(HydraBladeSlotCelebrationsHD.BIGWIN_TWO, 30.0f);
			
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetUsingWinMeter(true);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFont(this.pAssetMap_Blade.pFont_BigWinFont, this.pList_HydraBladeCoords[(int)BonusCoords.PAYOUT_COUNTUP]);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[(int)BonusCoords.BIG_WIN_METER], pList_HydraBladeCoords[(int)BonusCoords.PAYOUT_COUNTUP]);
			
			// The first three coin samples feed the three big-win sound slots in order.
			PhantomSample[] pCoinSamples = pAssetMap_Blade.pSample_Coins;
			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinSounds(pCoinSamples[0], pCoinSamples[1], pCoinSamples[2]);
		}
		
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			
			// Needs the mini symbol sprites made in InitPhantomSprites. Each of the 13 symbol ids
			// is mapped to its sprite, then the stack starts empty.
			pNewWinstack = new NewWinstack(assetMap_JW, ShowAsCash);
			pNewWinstack.MiniSymbolScale = 1;
			//Add mini symbols to pNewWinstack
			for (int i = 0; i < 13; i++)
			{
				pNewWinstack.AddSpriteReplacementForMiniSymbol(i, pSprites_MiniSymbol[i]);
			}
			
			pNewWinstack.Reset(true);
		}
		
		
		public override void StartStoryboardMusic(float fFadeInTime)
		{
			// Starting storyboard music only fades out the intro; stopping it does nothing here.
			FadeOutIntro(fFadeInTime);
		}

		public override void StopStoryboardMusic(float fFadeOutTime) {}
		
		
		/// <summary>
		/// Called through the reel set delegate as each reel lands. Calls come in reel order
		/// because each call is what stops the next reel.
		/// </summary>
		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			HydraReelSet reelSet = GetReelSet(reelSetID);
			
			//Stop the next reel from sliding.
			if (reelID < (reelSet.GetNumberOfReels() - 1))
			{
				// Reels stop in a chain: each landed reel schedules the next one 150 ms later, and
				// the last reel schedules nothing.
				reelSet.StopReel(reelID + 1, _REEL_STOP_TIME);
			}
			
			// Four wild symbols in this reel's visible rows mark it as fully wild for
			// GetIndexForTigerAnimation; fewer leave the flag as it was cleared at spin start.
			if (GetNumberOfSpecificSymbolsOnReel(reelSetID, reelID, (int)eSymbols.kWild) == 4)
			{
				bIsEntireReelWild[reelID] = true;
			}
			
			// The counter rises once per reel, however many bonus symbols that reel shows, so it
			// counts bonus reels.
			if (GetNumberOfSpecificSymbolsOnReel(reelSetID, reelID, (int)eSymbols.kBonus) > 0)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				// All bonus feedback for this reel starts 350 ms after the landing.
				fTime += 350.0f;
				iNumBonusSymbolsLanded++;
				
				// PLAY BONUS WIN SOUND.
				if (ShouldPlayBonusSymbolLandingSound(reelID))
				{
					((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).FadeOutFreeSpinMusic(fTime, 40);
					// The trigger sample is picked by how many bonus reels have landed so far: the
					// third bonus reel plays index 2. Free-spin music fades out at the same moment
					// and fades back in once that sample's duration has passed.
					pSprite_Sound.QueuePlaySound(fTime, this.pAssetMap_Blade.pSamples_BladeBonusTrigs[iNumBonusSymbolsLanded - 1]);
					((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).FadeInFreeSpinMusicWithDelay(fTime, fTime + pAssetMap_Blade.pSamples_BladeBonusTrigs[iNumBonusSymbolsLanded - 1].GetAssetDuration(), false);
				}
				
				// ANIMATE THE SYMBOL
				if (ShouldPlayBonusHitAnimation(reelID))
				{
					AnimateScatterSymbol(reelSetID, reelID, fTime);
				}
			}
			
			// PLAY CHIME CUE
			if (reelID == 5 && !IsDoingFreeSpins && iNumBonusSymbolsLanded >= TIMES_BONUS_NEEDS_TO_BE_LANDED_TO_TRIGGER_FS)
			{
				// Only when the last reel lands in the base game, with enough bonus reels to
				// trigger free spins, a bell is queued 500 ms later.
				pSprite_Sound.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 500, this.pAssetMap_Blade.pSample_Bells);
			}
		}

		private void AnimateScatterSymbol(int reelSetID, int reelID, float fTime)
		{			
			// REPLACE LAYERS IN THE CLIP WITH PARTICLES
			pSprite_BonusHitAnims[reelID].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(4, pSprite_ScatterParticle1.Clone(), false);
			pSprite_BonusHitAnims[reelID].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, pSprite_ScatterParticle2.Clone(), false);
		
			// QUEUE UP ANIMATION
			pSprite_BonusHitAnims[reelID].SetMidPosition(GetBonusSymbolMidPosition(reelSetID, reelID));
			// The hit sprite is centred on the reel's first bonus symbol, fades in and plays at
			// fTime, then fades out once the bonus comp's duration has passed.
			pSprite_BonusHitAnims[reelID].QueueFadeFromCurrent(fTime, 1, 0);
			pSprite_BonusHitAnims[reelID].QueueStartAnimation(fTime);
			
			// ADD FADE AT END
			pSprite_BonusHitAnims[reelID].QueueFadeFromCurrent(fTime + assetMap_JW.pAEComp_SymAnim_Bonus.GetAssetDuration(), 0, 0);
			// The hit timer is pushed to the end of this animation, which keeps
			// AreAnyReelsSpinning true until every queued hit has finished.
			pSprite_BonusHitAnimTimer.QueueDummyAction(fTime + assetMap_JW.pAEComp_SymAnim_Bonus.GetAssetDuration(), 0f);
		}
		
		
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			// RESET THE WINSTACK
			pNewWinstack.Reset(true);
			pSprite_WinstackPaysTextForPostFS.SetFadeLevel(_FLOAT0);
			pSprite_WinstackPaysGraphic.SetFadeLevel(_FLOAT0);
			// RESET BONUS SYMBOLS LANDED
			iNumBonusSymbolsLanded = 0;
			
			// These counters must be back at zero before the first reel lands, because
			// HandleReelLandedEvent only ever adds to them.
			ResetWildLandedData();
			// Clears bCheatSet so a locked pickem cheat does not carry over to the next spin.
			ResetPickem(IsDoingFreeSpins);
			
			//RESET INFOTEXT
			EnableInfoText();
		}
		
		private void EnableInfoText()
		{
			// Exactly one rotation is enabled at a time, chosen by mode.
			if (!IsDoingFreeSpins)
			{
				pInfoText_Base.SetEnabled(true);
				pInfoText_FreeSpin.SetEnabled(false);	
			}
			else
			{
				pInfoText_Base.SetEnabled(false);
				pInfoText_FreeSpin.SetEnabled(true);
			}
		}

		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			
			// The small guarantee graphic is hidden at every spin start; HandleShowWinningLine may
			// bring it back.
			pSprite_BonusGuarantee_Small.SetFadeLevel(_FLOAT0);	
			//RESET INFOTEXT
			EnableInfoText();
		}
		
		public override void HandleSpinEnded(SlotEvent e)
		{
			base.HandleSpinEnded(e);
		}
		
		public override void DoSkillStop()
		{
			//Skillstops Overridden for each game
			base.DoSkillStop();
		}
		
		protected override void HandleShowWinningLine(SlotEvent e)
		{	/* Line-By-Line Read Out Logic */
			base.HandleShowWinningLine(e); 
			
			SlotEventShowWinningLine pEvent = e as SlotEventShowWinningLine;
			
			// Reads the line currently on show from the event's list at currentShowingIndex.
			WinningLineInfo line = pEvent.winningLines.At(pEvent.currentShowingIndex);
			
			// The small guarantee graphic shows only for a BONUS line whose text contains Free,
			// and only after the guarantee fired; any other line hides it. Both infotexts stay off
			// during the read-out, and EnableInfoText turns one back on at the next spin.
			if (line.winningLineType == WinningLineTypes.BONUS && line.text.Contains("Free") && bHasBonusGuarnteeBeenTriggered)
			{
				pSprite_BonusGuarantee_Small.SetFadeLevel(_FLOAT1);
			}
			else
			{
				pSprite_BonusGuarantee_Small.SetFadeLevel(_FLOAT0);	
			}
			
			// Infotext
			pInfoText_Base.SetEnabled(false);
			pInfoText_FreeSpin.SetEnabled(false);
			
		}
		
		protected override bool AreAnyReelsSpinning()
		{
			// Reels count as still spinning while any bonus hit animation is queued, so whatever
			// waits for the reels also waits for the animations.
			return (base.AreAnyReelsSpinning() || AreAllHitAnimationsFinished() == false);
		}
		
		public override void InitBonus()
		{
			base.InitBonus();
			
			// Cheking What kind of type of bonus
			if (GetCurrentBonusID() == 0)
			{// TIGER ANIM
				// Bonus ids come from the entries queued in this class: 0 is the tiger round from
				// AddTigerAnimationBonus, 1 is the scatter pay from AddCycleScatterPayBonus. Other
				// ids get no game-specific init or update here.
				InitTigerBonusAnimation();
			}
			else if (GetCurrentBonusID() == 1)
			{// SCATTER CYCLE/PAY
				InitCycleScatterPay();
			}
		}
		
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			// Runs every frame of any bonus round, before the round-specific update.
			UpdateGameLayers();
			
			// Cheking What kind of type of bonus
			if (GetCurrentBonusID() == 0)
			{// TIGER ANIM
				UpdateTigerBonusAnimation();
			}
			else if (GetCurrentBonusID() == 1)
			{// SCATTER CYCLE/PAY
				UpdateCycleScatterPay();
			}
		}
		
		protected override int GetNumberOfFreeSpinsAwarded()
		{
			// Both awards come from the math model, keyed by the number of bonus reels landed this
			// spin.
			return mathModel_JW.GetNumberOfInitialFreeSpins(iNumBonusSymbolsLanded);
		}
		
		protected override int GetNumberOfRetriggerSpinsAwarded()
		{
			return mathModel_JW.GetNumberOfRetriggerFreeSpins(iNumBonusSymbolsLanded);
		}
		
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
			return 0;
		}
		
		protected override float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			return 0;
		}
		
		private void AddCycleScatterPayBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			// Scatter-pay round with id 1. It skips the payout task queue, and its line type is
			// SCATTER, so HandleShowWinningLine never treats it as the guarantee line.
			BonusInformation theBonus = new BonusInformation();
			theBonus.bHideHUDItems = false;
			theBonus.bNeedsToShowPaylineInfo = false;
			theBonus.bNeedToShowTriggeredText = false;
			theBonus.eTaskType = BonusRoundTasks.BONUS;
			theBonus.iUniqueID = 1;
			theBonus.fTimeToShowTriggered = 0;
			theBonus.fTimeToTransitionOutOf = 0;
			theBonus.m_bUsePayoutTaskQueue = false;
			theBonus.line.winningLineType = WinningLineTypes.SCATTER;
			
			AddBonusToQueue(theBonus,theQueue);
		}
		
		protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddTransInBonusToQueue(theQueue);
			// The entry added by the base method is retyped as a BONUS line.
			theQueue.Last().line.winningLineType = WinningLineTypes.BONUS;
		}
		
		protected override void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddRetriggerBonusToQueue(theQueue);
			// The retrigger entry gets the active set's winning lines; the SetWinningLinesForBonus
			// override also records that set id on the line.
			SetWinningLinesForBonus(theQueue.Last(), GetAppropriateReelSet()); //set pay info with line info
		}
		
		protected override void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddFreeSpinsBonusToQueue(theQueue);
			theQueue.Last().line.winningLineType = WinningLineTypes.BONUS;
			// Clears the cheat lock as free spins are queued.
			ResetPickem(true);
		}
		
		protected void AddTigerAnimationBonus(PhantomArrayList<BonusInformation> theQueue)
		{	/* Tiger Animation Bonus */
			// Tiger round with id 0. It shows payline info and uses a transition-out value of 10.
			BonusInformation tigerAnim = new BonusInformation();
			tigerAnim.eTaskType = BonusRoundTasks.BONUS;
			tigerAnim.iUniqueID = 0;
			tigerAnim.bHideHUDItems = false;
			tigerAnim.bNeedsToShowPaylineInfo = true;
			tigerAnim.fTimeToShowTriggered = 0;
			tigerAnim.fTimeToTransitionOutOf = 10;
			tigerAnim.m_bUsePayoutTaskQueue = false;
			
			
			AddBonusToQueue(tigerAnim,theQueue);
		}
		
		protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			base.SetWinningLinesForBonus(pBonusInfo, iSetIDToQuery);
			
			pBonusInfo.line.iReelSet = iSetIDToQuery;
		}
		
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			// The caller's scatter flag is replaced with IsDoingFreeSpins. Scatters pay through
			// this path only during free spins, while base-game scatter wins are shown by the
			// scatter-pay round.
			base.SetSlotToPayout(bDoPaylinePayouts, IsDoingFreeSpins, bDoBonusOnlyPayout);
		}
		
		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// The free-spin total is summarised as a dummy BONUS line placed on the base reel
			// set's bonus symbols.
			WinningLineInfo pDummyLine = GetDummyFSTriggeringWinningLine(BASE_GAME_REEL_SET_INDEX);
			
			// The scatter offset counts toward the total before the floor is checked. Example: a
			// guarantee of 20 at 5 per line sets a floor of 100, and a 60 win plus a 10 offset
			// gives 70, which is raised to 100 and sets bUseBonusGuarantee.
			m_i64FreeSpinWinAmount += i64BonusGuaranteeOffset;
			
			// APPLY THE BONUS GUARANTEE
			if (m_i64FreeSpinWinAmount < mathModel_JW.GetBonusGuarantee() * m_iBetPerLine)
			{ // triggers a bonus guarantee
				bUseBonusGuarantee = true;
				m_i64FreeSpinWinAmount = mathModel_JW.GetBonusGuarantee() * m_iBetPerLine;
			}
			
			pDummyLine.creditsWon = m_i64FreeSpinWinAmount;
			pDummyLine.text = GetFreeSpinsPaidText(m_i64FreeSpinWinAmount);
			pDummyLine.winningLineType = WinningLineTypes.BONUS;
			pDummyLine.payboxColor = GetColorForBonusPaybox();
			
			pListReelSets.At(BASE_GAME_REEL_SET_INDEX).AddWinningLine(pDummyLine);
		}
		
		private WinningLineInfo GetDummyFSTriggeringWinningLine(int reelSetID)
		{
			PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
			List<SlotSymbolPosition> positions = new List<SlotSymbolPosition>();
			HydraSymbol pSym = null;
			
			WinningLineInfo line = new WinningLineInfo();
			line.winningLineType = WinningLineTypes.BONUS;
			
			// Scans visible rows 1 to the visible count on every reel. Each bonus symbol becomes a
			// symbol of interest and a position, and the winning symbol ends up as the last one
			// found.
			for (int i = 0; i < pListReelSets.At(reelSetID).GetNumberOfReels(); i++)
			{
				for (int k = 1; k < (pListReelSets.At(reelSetID).GetNumberOfVisibleRowsForReel(i) + 1); k++)
				{
					pSym = pListReelSets.At(reelSetID).GetHydraSymbolImage(i, k);
					if (pSym.IsBonusSymbol())
					{
						line.AddSymbolOfInterest(i, k);
						line.SetWinningHydraSymbol(pSym);
						symbols.Add(pSym);
						positions.Add(new SlotSymbolPosition(i, k));
					}
				}
			}
			
			// The count equals the number of bonus symbols found, and is 0 if there are none.
			line.winningSymbolCount = symbols.Size();
			line.SetSymbolsInPayline(symbols);
			line.SetSlotSymbolPositionsForWinningSymbols(positions);
			line.payboxColor = GetColorForBonusPaybox();
			
			return line;
		}
		
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// TIGER ANIM
			if (ShouldTriggerTigerBonusAnimation())
			{
				// Queue order sets play order. The tiger round comes first. In the base game, the
				// scatter pay follows (only with four or more bonus reels), then the transition in
				// and the free-spin award. In free spins, a retrigger is queued instead.
				AddTigerAnimationBonus(theQueue);
			}			
			
			// TRIGGER FS GAME
			if (!bTestFreeSpins)
			{
				// The base-game trigger needs enough bonus reels and is skipped with
				// bTestBaseGameOnly; bTestFreeSpins skips both triggers.
				if (!IsDoingFreeSpins && iNumBonusSymbolsLanded >= TIMES_BONUS_NEEDS_TO_BE_LANDED_TO_TRIGGER_FS && !bTestBaseGameOnly)
				{
					if (iNumBonusSymbolsLanded >= 4)
					{
						AddCycleScatterPayBonus(theQueue);
					}
					
					if (GameDoesDoTransIn() == true)
					{
						AddTransInBonusToQueue(theQueue);
					}
					
					AddFreeSpinsBonusToQueue(theQueue); 
				}
				
				if (IsDoingFreeSpins && GameDoesRetriggerFreeSpins() == true && iNumBonusSymbolsLanded >= TIMES_BONUS_NEEDS_TO_BE_LANDED_TO_TRIGGER_FS)
				{
					// bHasRetriggered stops AddPostPayBonusRoundsToQueue from queuing the exit on
					// a spin that added spins.
					bHasRetriggered = true;
					AddRetriggerBonusToQueue(theQueue);
				}
			}
		}		
		
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{	/* Free Spins Queue */ 
			
			// The exit is queued only after the last free spin, and only if that spin did not
			// retrigger.
			if (!bTestFreeSpins && IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
			{
				if (GameDoesDoTransOut())
				{
					AddTransOutBonusToQueue(theQueue);
				}
			}
		}
		
		protected override bool ShouldTriggerFSBonus()
		{
			// Needs more than two bonus symbols anywhere on the active set. This counts symbols,
			// while iNumBonusSymbolsLanded counts reels.
			return (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) > 2);
		}
		
		private bool ShouldTriggerTigerBonusAnimation()
		{
			// Needs both a matching run of fully wild reels and at least one dummy payline on the
			// active set that holds a paying wild. A wild run that pays nothing plays no
			// animation.
			if (GetIndexForTigerAnimation() < 0)
			{
				return false;
			}
			
			// Set 1 is checked during free spins and set 0 otherwise.
			int iReelSetToCheck = (IsDoingFreeSpins) ? 1 : 0;
			PhantomArrayList<WinningLineInfo> Lines;
			Lines = pListReelSets.At(iReelSetToCheck).GetDummyPaylines(0, 0, IsDoingFreeSpins);
			for (int i = 0; i < Lines.Size(); i++)
			{
				if (Lines[i].ContainsAPayingWildSymbol())
				{
					return true;
				}
			}
			
			return false;
		}
		
		private void InitTigerBonusAnimation()
		{	/*TigerBonusAnimation*/
			// The run length picks the plate: 6, 5, 4 or 3 reels. The plate fades in and plays
			// now; at 91% of the tiger comp's duration its particles are killed, it stops and it
			// fades out. Each branch also clips the tiger comp to that branch's coord rect.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			// 6 Reels
			if (GetIndexForTigerAnimation () == _BONUS_TIGER_ON_REELS_012345)
			{
				pSprite_TigerBonusAnim.GetAEComp().CreateRelativeClipRect(coordLoader_JW.GetRect((int)eCoordConstants.k_012345));
				
				pSprite_TigerBonus_6ReelPlate.SetMidPosition(GetMidpointForTigerAnimation());
				pSprite_TigerBonus_6ReelPlate.QueueFadeFromCurrent(fTime, 1, 0);
				pSprite_TigerBonus_6ReelPlate.QueueStartAnimation(fTime);
				pSprite_TigerBonus_6ReelPlate.QueueKillParticles (fTime + pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f);
				pSprite_TigerBonus_6ReelPlate.QueueStopAnimation(fTime + pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f);
				pSprite_TigerBonus_6ReelPlate.QueueFade(fTime+pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f,1,0,0);
			}
			// 5 Reels
			else if 	(GetIndexForTigerAnimation () == _BONUS_TIGER_ON_REELS_12345 ||
				     	GetIndexForTigerAnimation () == _BONUS_TIGER_ON_REELS_01234 )
			{
				pSprite_TigerBonusAnim.GetAEComp().CreateRelativeClipRect(coordLoader_JW.GetRect((int)eCoordConstants.k_2345));
				
				pSprite_TigerBonus_5ReelPlate.SetMidPosition(GetMidpointForTigerAnimation());
				pSprite_TigerBonus_5ReelPlate.QueueFadeFromCurrent(fTime, 1, 0);
				pSprite_TigerBonus_5ReelPlate.QueueStartAnimation(fTime);
				pSprite_TigerBonus_5ReelPlate.QueueKillParticles (fTime + pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f);
				pSprite_TigerBonus_5ReelPlate.QueueStopAnimation(fTime + pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f);
				pSprite_TigerBonus_5ReelPlate.QueueFade(fTime+pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f,1,0,0);
			}
			// 4 Reels 
			else if	(GetIndexForTigerAnimation () == _BONUS_TIGER_ON_REELS_2345 || 
				     	GetIndexForTigerAnimation () == _BONUS_TIGER_ON_REELS_1234 || 
				     	GetIndexForTigerAnimation () == _BONUS_TIGER_ON_REELS_0123 )
			{				
				pSprite_TigerBonusAnim.GetAEComp().CreateRelativeClipRect(coordLoader_JW.GetRect((int)eCoordConstants.k_1234));
				
				pSprite_TigerBonus_4ReelPlate.SetMidPosition(GetMidpointForTigerAnimation());
				pSprite_TigerBonus_4ReelPlate.QueueFadeFromCurrent(fTime, 1, 0);
				pSprite_TigerBonus_4ReelPlate.QueueStartAnimation(fTime);
				pSprite_TigerBonus_4ReelPlate.QueueKillParticles (fTime + pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f);
				pSprite_TigerBonus_4ReelPlate.QueueStopAnimation(fTime + pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f);
				pSprite_TigerBonus_4ReelPlate.QueueFade(fTime+pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f,1,0,0);
			}
			// 3 Reels
			else if	(GetIndexForTigerAnimation () == _BONUS_TIGER_ON_REELS_345 || 
				     	GetIndexForTigerAnimation () == _BONUS_TIGER_ON_REELS_234 || 
				     	GetIndexForTigerAnimation () == _BONUS_TIGER_ON_REELS_123 ||
				    	GetIndexForTigerAnimation () == _BONUS_TIGER_ON_REELS_012 )
			{			
				pSprite_TigerBonusAnim.GetAEComp().CreateRelativeClipRect(coordLoader_JW.GetRect((int)eCoordConstants.k_123));
				
				pSprite_TigerBonus_3ReelPlate.SetMidPosition(GetMidpointForTigerAnimation());
				pSprite_TigerBonus_3ReelPlate.QueueFadeFromCurrent(fTime, 1, 0);
				pSprite_TigerBonus_3ReelPlate.QueueStartAnimation(fTime);
				pSprite_TigerBonus_3ReelPlate.QueueKillParticles (fTime + pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f);
				pSprite_TigerBonus_3ReelPlate.QueueStopAnimation(fTime + pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f);
				pSprite_TigerBonus_3ReelPlate.QueueFade(fTime+pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration()*0.91f,1,0,0);
			}
			
			// The tiger is centred over the run. pSprite_Timer ends at the tiger comp's full
			// duration, which UpdateTigerBonusAnimation waits for.
			pSprite_TigerBonusAnim.SetMidPosition(GetMidpointForTigerAnimation());
			
			pSprite_TigerBonusAnim.QueueFade(fTime,0,1,0);
			pSprite_TigerBonusAnim.QueueStartAnimation(fTime);
			assetMap_JW.pSample_TigerSnarl.Play();
			assetMap_JW.pSample_WindChime.Play();
			pSprite_Timer.QueueDummyAction(fTime + pSprite_TigerBonusAnim.GetAEComp().GetAssetDuration(), 0);
		}
		
		private void UpdateTigerBonusAnimation()
		{
			// Polled each frame. Once the timer is done, the tiger is hidden and the round hands
			// back through CheckPayoutStatus.
			if(pSprite_Timer.ActionsComplete())
			{
				pSprite_TigerBonusAnim.SetFadeLevel(_FLOAT0);
				CheckPayoutStatus();
			}
		}
		
		private long CalculateBonusGuaranteeOffset()
		{
			// Scatter pay for the number of bonus reels: pay-table entry count - 1 times the total
			// bet, so 4 bonus reels read entry 3. At least one bonus reel must have landed.
			long iOffset = 0;
			int[] pScatterPays = mathModel.GetHydraSymbolPays((int)eSymbols.kBonus);
			iOffset = pScatterPays[(iNumBonusSymbolsLanded-1)] * GetTotalBetAmount(true); 
			
			return iOffset;
		}
		
		private void InitCycleScatterPay()
		{
			//Set up scatter WinningLineInfo for Hydra.
			WinningLineInfo pDummyLine = GetDummyFSTriggeringWinningLine(BASE_GAME_REEL_SET_INDEX);
			
			// The scatter line gets its own paybox colour and the SCATTER type before it is added
			// to the base set.
			pDummyLine.payboxColor = new PhantomColor(0.98f, 0, 0.482f, 1.0f);
			pDummyLine.winningLineType = WinningLineTypes.SCATTER;
			
			pListReelSets.At(BASE_GAME_REEL_SET_INDEX).AddWinningLine(pDummyLine);
			
			// The amount is formatted once and used for both the winstack pays sprite and the dash
			// text. Two of the format flags depend on whether m_iBetPerLine is at least 100.
			string strPaysText = HydraUtil.GetFormattedNumberStringFromPennies(CalculateBonusGuaranteeOffset(), true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 1, ShowAsCash);
			pSprite_WinstackPaysTextForPostFS.QueueChangeText(PhantomUtil.PhantomGetTimeMS(),strPaysText);
			pListReelSets.At(GetAppropriateReelSet()).SetPaylinesToCycle(_FLOAT0);
			pNewWinstack.FadePayText(false,_FLOAT0);			
			
			pSprite_WinstackPaysTextForPostFS.SetFadeLevel(_FLOAT1);
			pSprite_WinstackPaysGraphic.SetFadeLevel(_FLOAT1);
			
			// Also stored as the free-spin win offset; the spoofed countup runs only for a
			// positive amount.
			iFreeSpinWinOffset = CalculateBonusGuaranteeOffset();
			
			float fCountupDuration = _FLOAT0;
			if(iFreeSpinWinOffset > 0)
			{	//when GetAssetDuration is > 0, the countup should instantly take that long to complete.
				((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).DoSpoofFreeSpinOffsetCountup(iFreeSpinWinOffset, GetTotalBetAmount(true), PhantomUtil.PhantomGetTimeMS());
				fCountupDuration = ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).GetSpoofFreeSpinOffsetCountupDuration(GetTotalBetAmount(true), iFreeSpinWinOffset);
			}

			//Infotext
			SlotEventDispatcher.Broadcast(new SlotEventSetDashText ("Scatter Pays: "+strPaysText));
			// The round lasts the longer of the countup and one base payline cycle. A 1200 ms
			// countup still waits 2000 ms; a 2600 ms one waits 2600 ms.
			pSprite_Timer.QueueDummyAction(Mathf.Max((PhantomUtil.PhantomGetTimeMS()+fCountupDuration), (PhantomUtil.PhantomGetTimeMS()+_BG_PAYLINE_CYCLE_RATE)), _FLOAT0);
		}
		
		private void UpdateCycleScatterPay()
		{
			pSlotCelebrationManager.UpdateAccumulator();
			
			// A mouse release or insta-spins ends the round at once. The timer queue is cleared
			// and the offset countup stopped, so nothing fires afterwards.
			bool bSkipping = PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;
			
			if (pSprite_Timer.ActionsComplete() || bSkipping)
			{
				if (bSkipping)
				{
					pSprite_Timer.ClearActionsQueue();
					((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).StopSpoofFreeSpinOffsetCountup();
				}

				// The scatter pays text and graphic are hidden before handing back.
				pSprite_WinstackPaysTextForPostFS.SetFadeLevel(_FLOAT0);
				pSprite_WinstackPaysGraphic.SetFadeLevel(_FLOAT0);
				CheckPayoutStatus();
			}
		}
		
		protected override void InitFSTransIn()
		{
			base.InitFSTransIn();
			
			// The triggering bonus symbols are shown as a line on the base set while the
			// winstack's mini symbols and pay text fade away.
			WinningLineInfo pDummyLine = GetDummyFSTriggeringWinningLine(BASE_GAME_REEL_SET_INDEX);
			
			pDummyLine.payboxColor = new PhantomColor(0.98f, 0, 0.482f, 1.0f);
			pListReelSets.At(BASE_GAME_REEL_SET_INDEX).AddWinningLine(pDummyLine);
			pListReelSets.At(GetAppropriateReelSet()).SetPaylinesToCycle(_FLOAT0);
			
			pNewWinstack.FadeMiniSymbolsArea(false,_FLOAT0);
			pNewWinstack.FadePayText(false, _FLOAT0);
			
			// Resets the guarantee flag for this run of free spins.
			bHasBonusGuarnteeBeenTriggered = false;
			
			pAssetMap_Blade.pSample_Bells.Play();
			
			float fTime = PhantomUtil.PhantomGetTimeMS();	
			
			// Set Bonus Magnifier Offset
			SetBonusGuaranteeOffset(CalculateBonusGuaranteeOffset());
			// The scatter pay is both the guarantee offset and the free-spin win offset. It
			// therefore counts toward the floor checked in AddFreeSpinWinInfoToRelevantPaylineList
			// and UpdateFSTransOut.
			iFreeSpinWinOffset = CalculateBonusGuaranteeOffset();
			// The bonus-triggered graphic fades in over 125 ms. At +1000 ms it fades out, while
			// the awarded graphic and count fade in and the count starts ticking.
			pSprite_WS_BonusTriggerd_Graphic.QueueFadeFromCurrent(fTime, 1 , _SHORT_DURATION);
			
			// ADD 1 SECOND FADE
			fTime += _1SECOND;
			
			pSprite_WS_BonusTriggerd_Graphic.QueueFadeFromCurrent(fTime, 0 , _SHORT_DURATION);
			pSprite_WS_FreeGamesAwarded_Graphic.QueueFadeFromCurrent(fTime, 1 , _SHORT_DURATION);
			pSprite_FreeSpinsAwardedCountup.QueueFade(fTime, 0 , 1 , _SHORT_DURATION);

			CountupFreeSpinsWon(fTime);
			
			// The timer ends at +1000 ms, when the count starts rather than when it finishes, so
			// substate 1 can begin prompting while numbers still tick.
			pSprite_Timer.QueueDummyAction(fTime, _FLOAT0);	
			
			iBonusSubstate = 1;
		}

		protected override void UpdateFSTransIn()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			pSlotCelebrationManager.UpdateAccumulator();
			
			// Substate 1 waits for the intro timer, then loops the touch-to-start prompt until the
			// player skips.
			if (pSprite_Timer.ActionsComplete() && iBonusSubstate == 1)
			{
				//Cue up transition next.  Handle skipping.
				bool bSkipping = PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;
				
				// Each time the previous blink has finished, another is queued: fade in over 500
				// ms, fade out 750 ms later, then 750 ms more before the next blink.
				if (pSprite_WS_TouchToStart_Graphic.ActionsComplete() && bSkipping == false)
				{
					pSprite_WS_TouchToStart_Graphic.QueueFade(fTime, _FLOAT0 , _FLOAT1 , _FADE_DURATION_FOR_WHITE_TRANS);
					fTime += _FS_PAYLINE_CYCLE_RATE;
					pSprite_WS_TouchToStart_Graphic.QueueFade(fTime, _FLOAT1 , _FLOAT0 , _FADE_DURATION_FOR_WHITE_TRANS);
					fTime += _FS_PAYLINE_CYCLE_RATE;
					pSprite_WS_TouchToStart_Graphic.QueueDummyAction(fTime, _FLOAT0);	
				}
				
				if (bSkipping)
				{
					pSprite_WhiteTransition.QueueFadeFromCurrent(fTime,_FLOAT1 , _FADE_DURATION_FOR_WHITE_TRANS);			
					// The blink block did not run in this branch, so fTime still equals now and
					// the music timer gets zero delay while the white box fades in over 500 ms.
					HydraTime.StartTimer(fTime-PhantomUtil.PhantomGetTimeMS(),false,-1,PlayFSLoopMusic);
					fTime += _FADE_DURATION_FOR_WHITE_TRANS;
					pSprite_Timer.QueueDummyAction(fTime, _FLOAT0);	
					
					iBonusSubstate = 2;
				}
				
			}
			else if (pSprite_Timer.ActionsComplete() && iBonusSubstate == 2)
			{	//Show freespins graphic with free spins text countup
				
				// Substate 2 runs once the screen is white. It hands back through
				// CheckPayoutStatus, shows the free-spin set, clears the prompt and count, and
				// fades the white out. Substate 3 has no branch here, so later calls do nothing in
				// this method.
				pNewWinstack.Reset(true);
				
				CheckPayoutStatus();
				
				EnableInfoText();
				
				// SHUT OFF REEL SET
				pListReelSets.At(BASE_GAME_REEL_SET_INDEX).SetIsVisible(false);
				pListReelSets.At(FREE_SPIN_REEL_SET_INDEX).SetIsVisible(true);

				pSprite_WS_TouchToStart_Graphic.ClearActionsQueue();
				pSprite_WS_TouchToStart_Graphic.QueueFadeFromCurrent(fTime, _FLOAT0 , _SHORT_DURATION);
				pSprite_WS_FreeGamesAwarded_Graphic.QueueFadeFromCurrent(fTime, _FLOAT0 , _SHORT_DURATION);	
				pSprite_FreeSpinsAwardedCountup.ClearActionsQueue();
				pSprite_FreeSpinsAwardedCountup.QueueFadeFromCurrent(fTime, _FLOAT0 , _SHORT_DURATION);
				pSprite_WhiteTransition.QueueFadeFromCurrent(fTime,_FLOAT0 , _FADE_DURATION_FOR_WHITE_TRANS);	
				fTime += _FADE_DURATION_FOR_WHITE_TRANS;	
				pSprite_Timer.QueueDummyAction(fTime, _FLOAT0);
				
				pInfoText_FreeSpin.SetEnabled(true);
				// The free-spin rotation restarts at the logo.
				pInfoText_FreeSpin.ResetToFirstFrame();
				
				iBonusSubstate = 3;
			}
		}
		
		public override void InitInfotexts()
		{
			// Needs pSprite_GameLogo and the banner sprites from InitPhantomSprites. Slot 0 is the
			// logo and base slot i uses banner i - 1, so the loop runs one past the texture count.
			pInfoText_Base = new HydraInfotext(0, 3);
			pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
			for (int i = 0; i < assetMap_JW.pTexture_Infotexts_BG.Length + 1; i++) //BG Infotexts
			{
				if (i == _INFOTEXT_INDEX_FOR_GAME_LOGO)
				{
					pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprite_GameLogo, ShowInfotext, HideInfotext);
				}
				else
				{
					pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprite_Infotexts_BG[i - 1], ShowInfotext, HideInfotext);
				}
			}
			
			// The free-spin rotation has the same number of slots, but every slot after the logo
			// shows the single free-spin banner.
			pInfoText_FreeSpin = new HydraInfotext(0, 3);
			pInfoText_FreeSpin.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
			for (int i = 0; i < assetMap_JW.pTexture_Infotexts_BG.Length + 1; i++)
			{
				if (i == _INFOTEXT_INDEX_FOR_GAME_LOGO)
				{
					pInfoText_FreeSpin.AddInfotextSpriteAndTransitionDelegates(pSprite_GameLogo, ShowInfotext, HideInfotext);
				}
				else
				{
					pInfoText_FreeSpin.AddInfotextSpriteAndTransitionDelegates(pSprite_Infotexts_FG[0], ShowInfotext, HideInfotext);
				}
			}
		}
		
		/// <summary>
		/// Five base banners and one free-spin banner, all placed at coord 20.
		/// </summary>
		private void InitJungleWarriorInfotexts()
		{
			int i = 0;
			//Background sprites
			pSprite_Infotexts_BG = new PhantomSprite[5];
			pSprite_Infotexts_FG = new PhantomSprite[1];
			
			for (i = 0; i < 5; i++)
			{
				pSprite_Infotexts_BG[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_JW.pTexture_Infotexts_BG[i], assetMap_JW.pCoords.GetMidPoint(20), 0);
			}
			
			for (i = 0; i < 1; i++)
			{
				pSprite_Infotexts_FG[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_JW.pTexture_Infotexts_FS[i], assetMap_JW.pCoords.GetMidPoint(20), 0);
			}
		}
		
		private float ShowInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			float fTime = fStartTime;
			
			// Fades in over 150 ms but reports 200 ms, so the rotation holds 50 ms after the fade
			// ends.
			pSprite.QueueFade(fTime, _FLOAT0 , _FLOAT1, 150.0f);
			fTime += 200.0f;
			
			return fTime - fStartTime;
		}
		
		private float HideInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
		{
			float fTime = fStartTime;
			// Pending actions are dropped first, so a hide starts from the current fade level; it
			// reports the full 400 ms.
			pSprite.ClearActionsQueue();
			pSprite.QueueFade(fTime, 1, 0, 400.0f);
			fTime += 400.0f;
			return fTime - fStartTime;
		}
		
		private void PlayFSLoopMusic()
		{
			// Run by the HydraTime timer started in UpdateFSTransIn when the player skips the
			// prompt.
			pSlotCelebrationManager.StartFreeSpinMusic();
		}
		
		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();

			// Stops free-spin payline cycling so the retrigger banner is not drawn over cycling
			// lines.
			pListReelSets[FREE_SPIN_REEL_SET_INDEX].EndPaylineCycle();
			pInfoText_FreeSpin.SetEnabled(true);
			
			//stop all the animations on symbols
			int i;
			int j;
			HydraReelSet pReelSetToQuery = pListReelSets.At(GetAppropriateReelSet());
			
			// Stops symbol animation on rows 1 to the visible count of reels 0 to 5 of the active
			// set.
			for (i = 0; i < 6; i++)
			{
				HydraSlotReel pReelToQuery = pReelSetToQuery.GetReel(i);
				for (j = 1; j <= pReelToQuery.iVisibleRowCount; j++)
				{
					pReelToQuery.GetReelSymbol(j).StopAnimation();
				}
			}
			
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// Shows the retrigger award for this spin's bonus reels. Banner and number fade in
			// over 250 ms, hold for 3 s, then fade out, and pSprite_Timer ends when the fade-out
			// starts.
			pSprite_FS_Retrigger_Font.SetText(GetNumberOfRetriggerSpinsAwarded().ToString());
			pSprite_FS_Retrigger_Font.QueueFadeFromCurrent(fTime, _FLOAT1 , _STANDARD_DURATION);
			pSprite_FS_Retrigger_Cel.QueueFadeFromCurrent(fTime, _FLOAT1 , _STANDARD_DURATION);
			fTime += _1SECOND*3;
			pSprite_FS_Retrigger_Cel.QueueFadeFromCurrent(fTime, _FLOAT0 , _STANDARD_DURATION);
			pSprite_FS_Retrigger_Font.QueueFadeFromCurrent(fTime, _FLOAT0 , _STANDARD_DURATION);
			pSprite_Timer.QueueDummyAction(fTime, _FLOAT0);

			if (pSprite_Timer.ActionsComplete())
			{
				pInfoText_FreeSpin.SetEnabled(true);
			}
		}
		
		protected override void UpdateFSRetrigger()
		{
			base.UpdateFSRetrigger();
			
			// The round hands back once the retrigger timer has finished.
			if (pSprite_Timer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		
		protected override void InitFSTransOut()
		{
			// Payline cycling and both renderers are reset, and the free-spin music fades over 500
			// ms while the white box fades in; substate 0 waits for that.
			pListReelSets[FREE_SPIN_REEL_SET_INDEX].EndPaylineCycle();
			pListReelSets[FREE_SPIN_REEL_SET_INDEX].GetPaylineRenderer().Reset();
			pListReelSets[BASE_GAME_REEL_SET_INDEX].GetPaylineRenderer().Reset();
			pSlotCelebrationManager.StopFreeSpinMusic(_FADE_DURATION_FOR_FS_MUSIC);
			float fTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_WhiteTransition.QueueFadeFromCurrent(fTime,_FLOAT1 , _FADE_DURATION_FOR_WHITE_TRANS);	
			fTime += _FADE_DURATION_FOR_WHITE_TRANS;	
			pSprite_Timer.QueueDummyAction(fTime, _FLOAT0);
			
			iBonusSubstate = 0;
		}

		protected override void UpdateFSTransOut()
		{
			// Substate 0 runs once the screen is white: it shows the base set, fades the white out
			// over 500 ms and moves to substate 1.
			if (pSprite_Timer.ActionsComplete() && iBonusSubstate == 0)
			{
				
				pNewWinstack.Reset(true);
				
				// SHUT OFF REEL SET
				pListReelSets.At(BASE_GAME_REEL_SET_INDEX).SetIsVisible(true);
				pListReelSets.At(FREE_SPIN_REEL_SET_INDEX).SetIsVisible(false);
				
				float fTime = PhantomUtil.PhantomGetTimeMS();				
				pSprite_WhiteTransition.QueueFade(fTime, _FLOAT1 , _FLOAT0 , _FADE_DURATION_FOR_WHITE_TRANS);
				fTime += _FADE_DURATION_FOR_WHITE_TRANS;
				pSprite_Timer.QueueDummyAction(fTime, _FLOAT0);
				
				//Reenable the mainline infotexts
				EnableInfoText();
				
				iBonusSubstate = 1;
			}
			
			// Substate 1 runs once the white fade-out has finished.
			if (pSprite_Timer.ActionsComplete() && iBonusSubstate == 1)
			{
				
				//Audit the Bonus Magnifier
				if(m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < (mathModel_JW.GetBonusGuarantee() * m_iBetPerLine))
				{
					// Same floor test as in AddFreeSpinWinInfoToRelevantPaylineList, on the win
					// plus the offset. When the total is under the floor, the large graphic shows
					// with a bell and is queued to hide after the 1500 ms exit that this flag now
					// selects.
					bHasBonusGuarnteeBeenTriggered = true;
					
					float fTime = PhantomUtil.PhantomGetTimeMS();
					
					// SHOW BONUS GUARANTEE GRAPHIC
					pSprite_BonusGuarantee_Large.SetFadeLevel(_FLOAT1);
					pSprite_BonusGuarantee_Large.QueueFadeFromCurrent(fTime + GetTransitionOutOfFreeSpinModeDuration(), _FLOAT0, _FLOAT0);
					pSprite_Sound.QueuePlaySound(fTime, this.assetMap_JW.pSample_BoxingBell);
				}	
				
				EnableInfoText();
				CheckPayoutStatus();
				
				// ENABLE REGULAR INFOTEXT
				pInfoText_Base.SetEnabled(true);
				// The base rotation restarts at the logo.
				pInfoText_Base.ResetToFirstFrame();
			}
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return (bHasBonusGuarnteeBeenTriggered) ? _LENGTH_SHOW_BONUS_GUARANTEE : 10f;
		}
		
		protected float CountupFreeSpinsWon(float fTime)
		{	//Count up with a formula
			// The step between numbers depends on the award: 125 ms up to 10 spins, 83.33 ms up to
			// 15, 62.5 ms up to 20, and 25 ms above. The tick plays on every step up to 10, every
			// second step up to 20, every sixth step up to 100, and never above 100, since no mode
			// flag is set there.
			float fRate;
			int iSlowCountup = 0;
			int iVerySlowCountup = 1;
			int iMediumCountup = 2;
			int iFastCountup = 3;
			bool[] bCountupModeArray = new bool[4];
			
			if(GetNumberOfFreeSpinsAwarded() <= 10)
			{
				fRate = _SHORT_DURATION; 
				bCountupModeArray[iSlowCountup] = true;
			}
			else if(GetNumberOfFreeSpinsAwarded() <= 15)
			{
				fRate = 83.33f; 
				bCountupModeArray[iVerySlowCountup] = true;
			}
			else if(GetNumberOfFreeSpinsAwarded() <= 20)
			{
				fRate = 62.5f;  
				bCountupModeArray[iMediumCountup] = true;
			}
			else if(GetNumberOfFreeSpinsAwarded() <= 100)
			{
				fRate = 25.0f; 
				bCountupModeArray[iFastCountup] = true;
			}
			else 
			{
				fRate = 25.0f; 
			}
			
			//countup spins
			for (int i = 1; i <= GetNumberOfFreeSpinsAwarded(); i++, fTime += fRate)
			{
				// Example: 15 spins step every 83.33 ms, so numbers 1 to 15 span about 1167 ms
				// with ticks on 2, 4 and so on up to 14. The returned time is one step after the
				// last number.
				pSprite_FreeSpinsAwardedCountup.QueueChangeText(fTime, i.ToString());
				if(bCountupModeArray[iSlowCountup])
				{
					pSprite_FreeSpinsAwardedCountup.QueuePlaySound(fTime,assetMap_HydraBase.pSample_menuup);
				}
				else if (bCountupModeArray[iVerySlowCountup]||bCountupModeArray[iMediumCountup])
				{
					if(i%2 == 0)
					{
						pSprite_FreeSpinsAwardedCountup.QueuePlaySound(fTime,assetMap_HydraBase.pSample_menuup);						
					}
				}
				else if (bCountupModeArray[iFastCountup])
				{
					if(i%6 == 0)
					{
						pSprite_FreeSpinsAwardedCountup.QueuePlaySound(fTime,assetMap_HydraBase.pSample_menuup);						
					}
				}
			}
			
			return fTime;
		}
		
		private bool ShouldPlayBonusHitAnimation(int reelID)
		{ // Prevent/allow symbol animations
			// Reel 4 animates only if at least two bonus reels have landed, counting itself; reel
			// 5 needs three. A lone bonus on reel 5 counts 1 and does not animate, while bonuses
			// on reels 0 and 4 give 2 and reel 4 animates. Reels 0 to 3 always pass.
			return (!((reelID == 4 && iNumBonusSymbolsLanded < 2) || (reelID == 5 && iNumBonusSymbolsLanded < 3)));
		}
		
		private bool ShouldPlayBonusSymbolLandingSound(int reelID)
		{ // Whether or not to play the 'zoop' sound
			// Same rule as ShouldPlayBonusHitAnimation, kept as its own check for the landing
			// sound.
			return (!((reelID == 4 && iNumBonusSymbolsLanded < 2) || (reelID == 5 && iNumBonusSymbolsLanded < 3)));
		}
		
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			//base line infotext should be disabled
			pListReelSets[BASE_GAME_REEL_SET_INDEX].SetDoBroadcastLineInfo(false);
			pListReelSets[FREE_SPIN_REEL_SET_INDEX].SetDoBroadcastLineInfo(true);
			
			//reset winstack
			pNewWinstack.Reset(true);	
			// Ends base-game payline cycling when free spins begin.
			pListReelSets[BASE_GAME_REEL_SET_INDEX].EndPaylineCycle(true);
		}
		
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			//Reset the bonus payments.
			pListReelSets[BASE_GAME_REEL_SET_INDEX].SetDoBroadcastLineInfo(true);
			pListReelSets[FREE_SPIN_REEL_SET_INDEX].SetDoBroadcastLineInfo(false);
			
			// Clears the free-spin win offset before base play resumes.
			ClearFreeSpinWinOffset();
			
			pNewWinstack.Fade(true, 0);
			
			// The winstack is cleared only when free spins won nothing, so a free-spin total stays
			// on show after returning.
			if (this.m_i64FreeSpinWinAmount <= 0)
			{
				pNewWinstack.Reset(true);
			}
		}
		
		
		//---------------------------------------------------
		// Cheat Window Stuffs
		//---------------------------------------------------
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			// One stop entry per reel for each of the two reel sets: index 0 for the base strips,
			// index 1 for the free-spin strips.
			int[][][] rotatedReelStops = HydraUtil.CreateActiveReelStops(2, 6);
			
			//base reels start stops
			rotatedReelStops[0][0][0] = 43;
			rotatedReelStops[0][1][0] = 64;
			rotatedReelStops[0][2][0] = 111;
			rotatedReelStops[0][3][0] = 28;
			rotatedReelStops[0][4][0] = 41;
			rotatedReelStops[0][5][0] = 67;
			
			//free spins reels start stops
			rotatedReelStops[1][0][0] = 187;
			rotatedReelStops[1][1][0] = 37;
			rotatedReelStops[1][2][0] = 219;
			rotatedReelStops[1][3][0] = 198;
			rotatedReelStops[1][4][0] = 97;
			rotatedReelStops[1][5][0] = 40;

			pCheatWindow.ActivateFreeSpinCheat(rotatedReelStops);
			pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins, true);
			pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false); //this cheat doesn't have a reset method.

			pCheatWindow.AddPickemCheatWindow();
			// Two pickem windows with six reel buttons each, base game first, then free spins. The
			// event id a handler receives is the button index within its window.
			for (int i = 1; i <= 6; i++)
			{
				pCheatWindow.AddPickemCheatButton("Reel " + i, CheatBaseWild, (int)eReelSet.kBaseSet, false);
			}
			
			pCheatWindow.AddPickemCheatWindow();
			for (int i = 1; i <= 6; i++)
			{
				pCheatWindow.AddPickemCheatButton("Reel " + i, CheatFSWilds, (int)eReelSet.kFreeSpinSet, false);
			}			
			

			
			// Next, Set and Reset are added with event id -1 and the final flag true, after both
			// windows.
			pCheatWindow.AddPickemCheatButton("Next", Next, -1, true);
			pCheatWindow.AddPickemCheatButton("Set", Set, -1, true);
			pCheatWindow.AddPickemCheatButton("Reset", ResetButton, -1, true);
			pCheatWindow.AddPickemPickedText(sOpenCheatWindow[iOpenCheatWindow]);

			// ADDED Slot Cheats
			pCheatWindow.AddCustomCheat("Set Mystery Symbol",CheatMysterySymbol,true);
			// Each custom cheat's button index is read right after it is added, so the handler can
			// relabel that exact button.
			_iCHEAT_MysterySymbol = pCheatWindow.GetLastCustomButtonIndex();	
			
			pCheatWindow.AddCustomCheat("Set Full Tiger Reel One",CheatFullTigerReelOne,true);
			_iCHEAT_FullTigerReelOne = pCheatWindow.GetLastCustomButtonIndex();	

			pCheatWindow.AddCustomCheat("Set Full Tiger Reel Two",CheatFullTigerReelTwo,true);
			_iCHEAT_FullTigerReelTwo = pCheatWindow.GetLastCustomButtonIndex();	

			pCheatWindow.AddCustomCheat("Set Full Tiger Reel Three",CheatFullTigerReelThree,true);
			_iCHEAT_FullTigerReelThree = pCheatWindow.GetLastCustomButtonIndex();	

			pCheatWindow.AddCustomCheat("Set Full Tiger Reel Four",CheatFullTigerReelFour,true);
			_iCHEAT_FullTigerReelFour = pCheatWindow.GetLastCustomButtonIndex();	
			
			// This button has an empty handler; it takes a custom button slot between the
			// reel-four and reel-five cheats.
			pCheatWindow.AddCustomCheat("Cheat Placeholder", CheatDummyPlaceholder, true);			
			
			pCheatWindow.AddCustomCheat("Set Full Tiger Reel Five",CheatFullTigerReelFive,true);
			_iCHEAT_FullTigerReelFive = pCheatWindow.GetLastCustomButtonIndex();	
			
			pCheatWindow.AddCustomCheat("Set Full Tiger Reel Six",CheatFullTigerReelSix,true);
			_iCHEAT_FullTigerReelSix = pCheatWindow.GetLastCustomButtonIndex();	
		}	
		
		private void CheatDummyPlaceholder(ButtonEvent e)
		{
			
		}
		
		private void CheatKillBankRoll(ButtonEvent e)
		{
			//Set credits to Max total bet amount.
			this.m_iCredits = GetMaxTotalBetAmount(true);
		}
		
		private void CheatBaseWild(ButtonEvent e)
		{
			// The base game holds one reel at a time. A press first un-highlights the previous
			// button, found by turning the stored bit back into an index, then stores 1 <<
			// (numReelSets - id - 1). With numReelSets at 6, button 0 stores 32, and 5 - log2(32)
			// = 0 gives button 0 back.
			if (!IsDoingFreeSpins)
			{
				bCheatButtonClicked = true;
				
				if (iCheatReelBin != -1)
				{
					pCheatWindow.ToggleButtonGreen((int)eReelSet.kBaseSet, 5 - (int)(Math.Log(iCheatReelBin) / Math.Log(2)));
				}
				iCheatReelBin = 1 << (numReelSets - e.eventID - 1);
				
				pCheatWindow.ToggleButtonGreen((int)eReelSet.kBaseSet, e.eventID);
			}
		}
		
		private void CheatFSWilds(ButtonEvent e)
		{
			if (IsDoingFreeSpins)
			{
				bCheatButtonClicked = true;
				// In free spins XOR toggles each reel's bit, so several reels can be chosen and a
				// second press removes one.
				iCheatReelBin ^= (1 << (numReelSets - e.eventID - 1));
				
				pCheatWindow.ToggleButtonGreen((int)eReelSet.kFreeSpinSet, e.eventID);
			}
		}
		
		protected override void Set(ButtonEvent e)
		{
			// Locks the pickem buttons only after a reel button was pressed, and only once until
			// Reset.
			if (!bCheatSet && bCheatButtonClicked)
			{
				SetAllButtonsActive(false);
				
				bCheatSet = true;
			}
		}
		
		private void ResetButton(ButtonEvent e)
		{
			// Reset works only after Set, and it also requires a new reel press before Set can
			// lock again.
			if (bCheatSet)
			{
				ResetPickem(IsDoingFreeSpins);
				
				bCheatButtonClicked = false;
			}
		}
		
		private void ResetPickem(bool bDoingFreeSpins)
		{
			bCheatSet = false;
			
			if (bDoingFreeSpins)
			{
			}
		}
		
		private void SetAllButtonsActive(bool bActive, int iActiveWindow = -1)
		{
			for (int i = 0; i < numReelSets; i++)
			{
				// An iActiveWindow of -1 means the cheat window's current window.
				pCheatWindow.SetPickemButtonActive((iActiveWindow == -1 ? pCheatWindow.GetActiveWindow() : iActiveWindow), i, bActive);
			}
		}
		
		private void Cheat_KillFreeSpins(ButtonEvent e)
		{
			// Leaves one free spin remaining.
			SetNumberOfFreeSpins(1);
		}
		
		protected override void Next(ButtonEvent e)
		{
			// Replaces the picked-window label and flips iOpenCheatWindow, so the label alternates
			// between Base and Free Spins.
			this.pCheatWindow.RemovePickemPickedText(-1);
			
			base.Next(e);
			this.pCheatWindow.AddPickemPickedText(sOpenCheatWindow[(iOpenCheatWindow ^= 1)]);
		}

		private void CheatMysterySymbol(ButtonEvent e)
		{
			// Each press steps the math model's mystery symbol. Values 0 and 2 are stepped over,
			// and anything past 11 returns to -1, which restores the default label. Starting from
			// -1, presses show 1, 3, 4 and so on up to 11, then the default label.
			mathModel_JW.iCheatMysterySymbol++;
			if((mathModel_JW.iCheatMysterySymbol == 0) || (mathModel_JW.iCheatMysterySymbol == 2)) // skip 2 wild wolf due to picktigerreels
			{
				mathModel_JW.iCheatMysterySymbol++;
			}
			if (mathModel_JW.iCheatMysterySymbol > 11) 
            { 
				mathModel_JW.iCheatMysterySymbol=-1;
			}
			if (mathModel_JW.iCheatMysterySymbol != -1) 
            { 
				switch (mathModel_JW.iCheatMysterySymbol)
				{ 
				case 0: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "WILD WOLF");break;
				case 1: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "LITTLE RED");break;
				case 3: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "HUNTER");break;
				case 4: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "HOUSE");break;
				case 5: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "BASKET");break;
				case 6: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "AXE");break;
				case 7: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "PIE");break;
				case 8: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "SPADE");break;
				case 9: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "HEART");break;
				case 10: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "DIAMOND");break;
				case 11: pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "CLUB");break;
				} 
			} else { 
				pCheatWindow.SetCheatText(_iCHEAT_MysterySymbol, "Set Mystery Symbol");
			}
		}
		
		private void CheatFullTigerReelOne(ButtonEvent e)
		{
			// Toggles between -1 and 0: -1 becomes 0 and the label reads True, while 0 becomes 1,
			// which folds back to -1 and restores the label. The other five reel handlers follow
			// the same rule with their own model field.
			mathModel_JW.iCheatFullTigerReelOne++;
			if (mathModel_JW.iCheatFullTigerReelOne >0) 
            { 
				mathModel_JW.iCheatFullTigerReelOne=-1;
			}
			if (mathModel_JW.iCheatFullTigerReelOne != -1) 
            {
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelOne, "True");
			} else { 
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelOne, "Set Full Tiger Reel One");
			}
		}
		
		private void CheatFullTigerReelTwo(ButtonEvent e)
		{
			mathModel_JW.iCheatFullTigerReelTwo++;
			if (mathModel_JW.iCheatFullTigerReelTwo >0) 
            { 
				mathModel_JW.iCheatFullTigerReelTwo=-1;
			}
			if (mathModel_JW.iCheatFullTigerReelTwo != -1) 
            {
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelTwo, "True");
			} else { 
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelTwo, "Set Full Tiger Reel Two");
			}
		}
		
		private void CheatFullTigerReelThree(ButtonEvent e)
		{
			mathModel_JW.iCheatFullTigerReelThree++;
			if (mathModel_JW.iCheatFullTigerReelThree >0) 
            { 
				mathModel_JW.iCheatFullTigerReelThree=-1;
			}
			if (mathModel_JW.iCheatFullTigerReelThree != -1) 
            {
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelThree, "True");
			} else { 
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelThree, "Set Full Tiger Reel Three");
			}
		}

		private void CheatFullTigerReelFour(ButtonEvent e)
		{
			mathModel_JW.iCheatFullTigerReelFour++;
			if (mathModel_JW.iCheatFullTigerReelFour >0) 
            { 
				mathModel_JW.iCheatFullTigerReelFour=-1;
			}
			if (mathModel_JW.iCheatFullTigerReelFour != -1) 
            {
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelFour, "True");
			} else { 
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelFour, "Set Full Tiger Reel Four");
			}
		}
		
		private void CheatFullTigerReelFive(ButtonEvent e)
		{
			mathModel_JW.iCheatFullTigerReelFive++;
			if (mathModel_JW.iCheatFullTigerReelFive >0) 
            { 
				mathModel_JW.iCheatFullTigerReelFive=-1;
			}
			if (mathModel_JW.iCheatFullTigerReelFive != -1) 
            {
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelFive, "True");
			} else { 
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelFive, "Set Full Tiger Reel Five");
			}
		}
		private void CheatFullTigerReelSix(ButtonEvent e)
		{
			mathModel_JW.iCheatFullTigerReelSix++;
			if (mathModel_JW.iCheatFullTigerReelSix >0) 
            { 
				mathModel_JW.iCheatFullTigerReelSix=-1;
			}
			if (mathModel_JW.iCheatFullTigerReelSix != -1) 
            {
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelSix, "True");
			} else { 
				pCheatWindow.SetCheatText(_iCHEAT_FullTigerReelSix, "Set Full Tiger Reel Six");
			}
		}		
		
		public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);
			
			// Copies the global cheating flag into the game model whenever cheating is toggled,
			// once a model exists.
			if (mathModel != null)
			{
				((LittleRedAndTheWolfMathModel)mathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
		
		//-------------------------Rendering---------------------------	
		
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			UpdateSprites();
		}
		
		protected override void UpdateSprites()
		{
			// The three timer sprites are updated here alongside the visible ones, and the bonus
			// Update methods poll their ActionsComplete.
			pSprite_ReelPlate.Update();
			pInfoText_Base.Update();
			pInfoText_FreeSpin.Update();
			pNewWinstack.Update();
			pSprite_FreeSpinsAwardedCountup.Update();
			pSprite_WS_BonusTriggerd_Graphic.Update();
			pSprite_WS_FreeGamesAwarded_Graphic.Update();
			pSprite_WS_TouchToStart_Graphic.Update();
			
			pSprite_Timer.Update();
			pSprite_Sound.Update();
			pSprite_BonusHitAnimTimer.Update();
			
			pSprite_WhiteTransition.Update();
			
			UpdateAllSpritesInArray(pSprite_ReelBkg);
			
			UpdateAllSpritesInArray(pSprite_BonusHitAnims);
			
			pSprite_TigerBonusAnim.Update();
			pSprite_TigerBonus_3ReelPlate.Update();
			pSprite_TigerBonus_4ReelPlate.Update();
			pSprite_TigerBonus_5ReelPlate.Update();
			pSprite_TigerBonus_6ReelPlate.Update();
			
			pSprite_FS_Retrigger_Cel.Update();
			pSprite_FS_Retrigger_Font.Update();
			
			pSprite_BonusGuarantee_Large.Update();
			pSprite_BonusGuarantee_Small.Update();
			
			pSprite_WinstackPaysTextForPostFS.Update();
			pSprite_WinstackPaysGraphic.Update();
		}
		
		private void UpdateAllSpritesInArray(PhantomSprite[] pSprites)
		{
			for (int i = 0; i < pSprites.Length; i++)
			{
				pSprites[i].Update();
			}
		}
		
		
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			// Draw order on the plate layer: plate, reel backgrounds, then both infotext
			// rotations.
			pSprite_ReelPlate.Draw();
			
			RenderReelSprites();
			
			pInfoText_Base.Draw();
			pInfoText_FreeSpin.Draw();
		}
		
		public override void RenderSymbolOverlayLayer()
		{
			// Coordlines are drawn before the base symbol overlay, and the bonus hit animations
			// after it, so they sit above the symbols.
			RenderCoordLines();
			
			base.RenderSymbolOverlayLayer();
			
			for (int i = 0; i < pSprite_BonusHitAnims.Length; i++)
			{
				pSprite_BonusHitAnims[i].Draw();
			}
			
		}
		
		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();
			
			// The winstack is drawn under the free-spin award graphics, the scatter pays sprites
			// and the small guarantee graphic.
			pNewWinstack.Draw();
			pSprite_WS_BonusTriggerd_Graphic.Draw();
			pSprite_WS_FreeGamesAwarded_Graphic.Draw();
			pSprite_WS_TouchToStart_Graphic.Draw();
			
			pSprite_FreeSpinsAwardedCountup.Draw();
			
			pSprite_WinstackPaysTextForPostFS.Draw();
			pSprite_WinstackPaysGraphic.Draw();
			
			pSprite_BonusGuarantee_Small.Draw();
		}
		
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			// TIGER ANIMATION	
			pSprite_TigerBonusAnim.Draw();
			
			
			pSprite_TigerBonus_3ReelPlate.Draw();
			pSprite_TigerBonus_4ReelPlate.Draw();
			pSprite_TigerBonus_5ReelPlate.Draw();
			pSprite_TigerBonus_6ReelPlate.Draw();
			
			// The white box covers the tiger and its plates, while the retrigger banner and the
			// large guarantee graphic are drawn over it.
			pSprite_WhiteTransition.Draw();
			pSprite_FS_Retrigger_Cel.Draw();
			pSprite_FS_Retrigger_Font.Draw();
			
			pSprite_BonusGuarantee_Large.Draw();
		}
		
		
		
		private void RenderCoordLines()
		{
			for (int i = 0; i < 6; i++)
			{
				pSprite_CoordLines[i].Draw();
				pSprite_CoordLines_Top[i].Draw();
			}
		}
		
		private void RenderReelSprites()
		{
			for (int i = 0; i < 6; i++)
			{
				pSprite_ReelBkg[i].Draw();
			}
		}


		//----------------------------------
		
		private int GetNumberOfSpecificSymbolsOnReel(int iSetID, int iReelID, int iSymbolIndex)
		{
			int iNumFound = 0;
			
			HydraSymbol pSym = null;
			
			// Visible rows are read from 1 to the visible count; the result is how many match the
			// index, 0 if none do.
			for (int k = 1; k < (pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID) + 1); k++)
			{
				pSym = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, k);
				if (pSym.GetIndex() == iSymbolIndex)
				{
					iNumFound++;
				}
			}
			
			return iNumFound;
		}
		
		private PhantomPoint GetBonusSymbolMidPosition(int iSetID, int iReelID)
		{
			HydraSymbol pSym;
			PhantomPoint pBonusMidPoint = new PhantomPoint(0, 0);
			
			// Returns the midpoint of the first bonus symbol from the top, or (0, 0) when the reel
			// shows none.
			for (int i = 1; i < pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReelID) + 1; i++)
			{
				pSym = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, i);
				
				if (pSym.IsBonusSymbol())
				{
					pBonusMidPoint = pListReelSets.At(iSetID).GetReel(iReelID).GetSymbolMidPosition(i);
					break;
				}
			}
			
			return pBonusMidPoint;
		}
		
		private bool AreAllHitAnimationsFinished()
		{
			// True once the last queued hit animation has run its full comp duration.
			return pSprite_BonusHitAnimTimer.ActionsComplete();
		}
		
		private void ResetWildLandedData()
		{
			for (int i = 0; i < bIsEntireReelWild.Length; i++)
			{
				bIsEntireReelWild[i] = false;
			}
		}
		
		private void InitWinningProgressiveCases()
		{
			bCombinationsForPlayingTigerAnim = new bool [_NUMBER_COMBINATIONS_TRIGGER_TIGER_BONUS][]; 
			// Rows 0 to 3 are three-reel runs, 4 to 6 four-reel runs, 7 and 8 five-reel runs, and
			// 9 all six reels. Order matters because GetIndexForTigerAnimation keeps the last
			// matching row.
			bCombinationsForPlayingTigerAnim[0] = new bool[] {false,false,false,true ,true ,true};
			bCombinationsForPlayingTigerAnim[1] = new bool[] {false,false,true ,true ,true ,false};
			bCombinationsForPlayingTigerAnim[2] = new bool[] {false,true ,true ,true ,false,false};
			bCombinationsForPlayingTigerAnim[3] = new bool[] {true ,true ,true ,false,false,false};
			bCombinationsForPlayingTigerAnim[4] = new bool[] {false,false,true ,true ,true ,true};
			bCombinationsForPlayingTigerAnim[5] = new bool[] {false,true ,true ,true ,true ,false};
			bCombinationsForPlayingTigerAnim[6] = new bool[] {true ,true ,true ,true ,false,false};
			bCombinationsForPlayingTigerAnim[7] = new bool[] {false,true ,true ,true ,true ,true};
			bCombinationsForPlayingTigerAnim[8] = new bool[] {true ,true ,true ,true ,true ,false};
			bCombinationsForPlayingTigerAnim[9] = new bool[] {true ,true ,true ,true ,true ,true};
		}
		
		private int GetIndexForTigerAnimation()
		{
			int i;
			int j;
			int indexReturned = -1;
			
			// Every row is tested and the last match is kept, so the longest run wins. A row
			// matches when every reel it flags is fully wild; other reels may be wild too. Wild
			// reels 1 to 4 match rows 1, 2 and 5, and row 5 is returned. With no match the result
			// is -1.
			for (i = 0; i < _NUMBER_COMBINATIONS_TRIGGER_TIGER_BONUS; i++)
			{
				for (j = 0; j < 6; j++)
				{
					// A flagged reel that is not fully wild ends the row; reaching reel 5 without
					// a break counts as a match.
					if (bCombinationsForPlayingTigerAnim[i][j] && bCombinationsForPlayingTigerAnim[i][j] != bIsEntireReelWild[j])
					{
						break;
					}
					else if(j==5)
					{
						indexReturned = i;
					}
				}
			}
			return indexReturned;
		}
		
		private PhantomPoint GetMidpointForTigerAnimation()
		{
			int firstReelOfCombination = 0;
			int secondReelOfCombination = 0;
			
			switch(GetIndexForTigerAnimation())
			{
			case _BONUS_TIGER_ON_REELS_345:
				firstReelOfCombination = 3;
				secondReelOfCombination = 5;
				break;
			case _BONUS_TIGER_ON_REELS_234:
				firstReelOfCombination = 2;
				secondReelOfCombination = 4;
				break;
			case _BONUS_TIGER_ON_REELS_123:
				firstReelOfCombination = 1;
				secondReelOfCombination = 3;
				break;
			case _BONUS_TIGER_ON_REELS_012:
				firstReelOfCombination = 0;
				secondReelOfCombination = 2;
				break;
			case _BONUS_TIGER_ON_REELS_2345:
				firstReelOfCombination = 2;
				secondReelOfCombination = 5;
				break;
			case _BONUS_TIGER_ON_REELS_1234:
				firstReelOfCombination = 1;
				secondReelOfCombination = 4;
				break;
			case _BONUS_TIGER_ON_REELS_0123:
				firstReelOfCombination = 0;
				secondReelOfCombination = 3;
				break;
			case _BONUS_TIGER_ON_REELS_12345:
				firstReelOfCombination = 1;
				secondReelOfCombination = 5;
				break;
			case _BONUS_TIGER_ON_REELS_01234:
				firstReelOfCombination = 0;
				secondReelOfCombination = 4;
				break;
			case _BONUS_TIGER_ON_REELS_012345:
				firstReelOfCombination = 0;
				secondReelOfCombination = 5;
				break;
			}
			
			PhantomPoint pointReturned;
			// The anchor is the centre of the run's middle reel, rounded down, moved right by half
			// of rect 12's width when the run has an even reel count. Reels 2 to 5 give middle
			// reel 3 and an odd difference, so the point shifts toward reel 4; reels 3 to 5 centre
			// on reel 4. With no match both ends stay 0, and reel 0's centre is used.
			int medianReelOfCombination = ((secondReelOfCombination - firstReelOfCombination)/2) + firstReelOfCombination;
			
			pointReturned = GetRectForReel(medianReelOfCombination).Center();
			
			if ((firstReelOfCombination - secondReelOfCombination) % 2 != 0)
			{
				pointReturned.x += coordLoader_JW.GetRect(12).w / 2;
			}
			
			return pointReturned;
		}
		public override bool CollectablesEnabled() 
		{ 
			return true;  
		}		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(BASE_GAME_REEL_SET_INDEX, 24, -1);
			collectableInfo.SetReelSetInfo(FREE_SPIN_REEL_SET_INDEX, 24, 92);
		}
	}
}
