/*
 * Builds and runs one five-reel slot game on the Hydra framework. It loads the game's asset
 * bundle, math model and payline configs, then creates the base and free-spin reel sets (IDs 0 and
 * 1) and five three-reel game-in-game sets (IDs 2 to 6), which are handed to a
 * GoldenPharaohGIGBonus object. After each spin, SetupPostSpinVariables counts symbols 14 and 15
 * on the visible rows. Those counts, together with the symbol-15 landings collected during free
 * spins, decide which bonus tasks (IDs 0 to 5) are queued, and InitBonus and UpdateBonus dispatch
 * on the current ID. ResetSpinBasedVariables clears the per-spin state, and the Calibrate methods
 * swap which of sets 0 and 1 is active and visible.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
	using RENNOTIA.Foundation.Slot.Interpreter;
	using PayoutSys;
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class GoldenPharaohSlotGame : HydraReelSlotGame
	{

		#region PhantomParameters

		// Aescomps
		private PhantomSprite[]						aeComp_Wild;
		/// <summary>
		/// Free-spin counterpart of aeComp_Wild, played for symbol 15 on a paying line while
		/// game-in-game is not active on the current set.
		/// </summary>
		private PhantomSprite[]						aeComp_WildFG;

		/// <summary>
		/// Set once the first winning line of a spin that triggers free spins has been shown in the
		/// base game. StartPaylineCycling then stops re-arming cycling for that spin. InitFSTransIn
		/// and both Calibrate methods clear it.
		/// </summary>
		private bool								fsLineOneShown								= false;
		/// <summary>
		/// Set when a symbol 15 lands on reel 0, 1 or 2 with exactly two counted for the spin. It
		/// lets a later landing on reel 3 replay the current anticipation sample. Cleared every
		/// spin.
		/// </summary>
		private bool								IsPlaySound									= false;
		/// <summary>
		/// Set when symbol 14 lands on reel index 2 with exactly two counted for the spin, so a
		/// landing on reel 3 can play the second sample.
		/// </summary>
		private bool								IsBonusOn2ndreel							= false;
		
		//prog meter calculations
		private long[]								lProgMeterMultipers;
		private const float							_FLOAT_ZERO									= 0.0f; 
		private const float							_FLOAT_ONE									= 1.0f;
		/// <summary>
		/// Index into pSamples_BonusTriggerdGIG that moves forward each time
		/// CheckForGigSymbolLanded plays an escalating sample. It resets to 0 every spin.
		/// </summary>
		private int									iSoundAnticipation							= 0;
		
		// Sprite tile indices.
		private int[]								iJackpotMeterBkg;
		private int[]								iJackpotMeterIcon;
		private int[]								iJackpotMeterFontRect;
		/// <summary>
		/// Symbol index treated as the game-in-game symbol on each reel. All five entries are set
		/// to 15.
		/// </summary>
		private int[]								iGIGSymbolList;

		// Bonus symbol count
		private int									m_nBonusCount								= 0;

		//Golden ScarabCount
		private int									m_nGoldWildCount							= 0;
		/// <summary>
		/// Last result of HaveFreeSpinsConditionsBeenMet, recomputed on every call.
		/// </summary>
		private bool								bWillWeTrigerFreespins						= false;

		// Custom Sprites.
		private PhantomSprite						pSprite_DummyTimer;
		
		// Custom images.
		protected GoldenPharaohAssetMap 			assetMap_GP;		

		// Custom Objects.
		private GoldenPharaohGIGBonus 				gigBonus_GP;

		// Custom Symbol containers.
		public HydraSymbol[]						pSymbols_Main;
		/// <summary>
		/// Free-spin symbol templates are separate instances from pSymbols_Main, so the wild setup
		/// done on symbol 15 here does not change the base set.
		/// </summary>
		public HydraSymbol[]						pSymbols_Free;
		/// <summary>
		/// Twenty-nine templates shared by all five game-in-game reel sets.
		/// </summary>
		public HydraSymbol[]						pSymbols_GIG;
		/// <summary>
		/// One looping particle per reel, embedded as layer 5 of the matching pSprite_BonusHitAnim.
		/// </summary>
		private PhantomSprite[]						pParticleBonus;
		private PhantomSprite						pParticleFGPopup;
		/// <summary>
		/// One hit animation per reel. If a reel shows the symbol on two rows, the sprite is
		/// repositioned and ends up at the last matching row.
		/// </summary>
		private PhantomSprite[]						pSprite_BonusHitAnim;
		private PhantomSprite[]						pSprite_GoldWildHitAnim;
		
		// AE-Comps.
		private PhantomSprite						pSprite_FGPopup;
		private PhantomSprite						pSprite_ReelPlate;
		private PhantomSprite						pSprite_Reel;
		private PhantomSprite						pSprite_ReelFrame;
		private PhantomSprite						pSprite_ReelFG;
		private PhantomSprite						pSprite_FGPressToStart;
		private PhantomSprite						pSprite_FGWonMsg;
		private PhantomSprite						pSprite_FGRemainingBox;
		private PhantomSprite						pSprite_FGRemainingText;
		private PhantomSprite						pSprite_FSRemaningCountText;

		
		
		// Jackpot meter graphics.
		private PhantomSprite[]						pSprite_JackpotMeterBkg;
		private PhantomSprite[]						pSprite_JackpotMeterIcon;
		private PhantomSprite[]						pSprite_JackpotMeterFont;
		private PhantomSprite[]						pSprite_JackpotMeterShine;
		
		/// <summary>
		/// Symbols 15 that landed during free spins, with at most one per reel. Three or more
		/// trigger the game-in-game bonus, and the list is handed to gigBonus_GP.InitBonus.
		/// </summary>
		private List<HydraSymbol> hydraSymbols_GIGsymbols;			
		/// <summary>
		/// Symbols drawn a second time after the normal symbol layer so they sit above it. A symbol
		/// is removed from the list when its pay animation takes its place.
		/// </summary>
		public List<HydraSymbol> pList_SymbolsOnOverlayLayer_SecondLayer;
		public PhantomSprite        				pSprite_GiGOverlay;
		#endregion
		
		#region Phantom Colors
		/// <summary>
		/// Reel plate tints for the base game and for free spins; the Calibrate methods switch
		/// between them.
		/// </summary>
		private PhantomColor						pColor_BaseGameBgColor;
		private PhantomColor						pColor_FGReelPlate;
		#endregion
		
		// If no payline is on any wild symbols, it could potentially stop after being after the duration of a symbol.
		// GoldenPharaoh has a long WILD symbol animation which looks unnatural if slightly interrupted.
		private const float							SymbolBlink									= 500.0f;
		/// <summary>
		/// Updated every frame in UpdateGameObjects but never drawn.
		/// </summary>
		private PhantomSprite                       pSprite_SymbolFadeControl;
		/// <summary>
		/// Indexed by reel set ID 0 to 6; InitReelSets and InitGameInGameSet read each set's
		/// payline shapes from it.
		/// </summary>
		private PaylineConfigData[]					pPaylineConfigDataArray;
		/// <summary>
		/// ResetWinningSymbolsBlinking restores full fade on every entry and then empties the list.
		/// </summary>
		private List<HydraSymbol>				ListOfWiningSymbols;
		/// <summary>
		/// Snapshot of the active set's winning lines taken when game-in-game starts. It is emptied
		/// every spin.
		/// </summary>
		private PhantomArrayList<WinningLineInfo>	winningLines_BeforeGIG;
		
		private NewGameInGame[] mGIG_Reels;
		#region SlotGame Init functions

		/// <summary>
		/// Replaces the base math model with the game's own and loads it through assetMap_GP, so
		/// InitAssetBundles must already have run. One payline config is added per reel set, seven
		/// in total for IDs 0 to 6.
		/// </summary>
		public override void InitMathModel()
		{				
			base.InitMathModel();				
			
			mathModel = new GoldenPharaohMathModel();
			mathModel.SetMathLoader(assetMap_GP.mathLoader_GP);
			mathModel.InitMathVars();
			for(int i = 0; i < 7; i++)
			{
				(mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_GP.paylineConfigData[i]);
			}
			
			// Makes the game route payouts through the payout evaluator; each reel set gets the
			// same flag in InitReelSet.
			UsesPayoutEvaluator = true;
		}

		
		/// <summary>
		/// Wraps a frame generator built on the game's math model in the contracted interpreter.
		/// UpdateGIGFeature casts Interpreter back to this type for its interrupt path. The as-cast
		/// passes null if mathModel is another type.
		/// </summary>
		public override void InitInterpreterData()
		{			
			GoldenPharaohFrameSequenceGenerator tester = new GoldenPharaohFrameSequenceGenerator((mathModel as GoldenPharaohMathModel));
			Interpreter = new ContractedSlotGameInterpreter(tester);					
		}
		
		
		// We must init this stuff before the asset map to make sure the correct number of paylines is selected.
		public override void InitPreAssetVariables()
		{		
			base.InitPreAssetVariables();

			// Five paylines, and every one is bet, so the payline bet count equals the payline
			// count.
			m_iNumberOfPaylines					= 5;
			
			// Initialize the ratio on paylines to bet since this must be done prior to betting.
			// but after the math model has been set.
			m_iPaylinesBetCount						= m_iNumberOfPaylines;
			
			// Ensure the slot's default bet is set.
			m_iBetPerLine							= CONFIG_defaultBetPerLine;


			pList_SymbolsOnOverlayLayer_SecondLayer = new List<HydraSymbol>();
			this.pSprite_DummyTimer = new PhantomSprite();

			// These arrays are indexed by reel but sized 16; only the first five entries are
			// updated and drawn.
			aeComp_Wild								= new PhantomSprite[16];
			aeComp_WildFG							= new PhantomSprite[16];

			// Allocate the size of our symbol arrays.
			pSymbols_Main							= new HydraSymbol[16];
			pSymbols_Free							= new HydraSymbol[16];
			// Sized to match the 29 game-in-game symbol tilemaps loaded in InitSymbolLists.
			pSymbols_GIG							= new HydraSymbol[29];
			pParticleBonus							= new PhantomSprite[16];
			
			ListOfWiningSymbols						= new List<HydraSymbol>();
			winningLines_BeforeGIG					= new PhantomArrayList<WinningLineInfo>();

			// Allocate all the aecomp sprites.
			this.pSprite_ReelPlate					= new PhantomSprite();
			this.pSprite_Reel						= new PhantomSprite();
			this.pSprite_ReelFG						= new PhantomSprite();
			this.pSprite_ReelFrame					= new PhantomSprite();
			this.pSprite_GiGOverlay					= new PhantomSprite();
			this.pSprite_FGPressToStart				= new PhantomSprite();
			this.pSprite_FGWonMsg					= new PhantomSprite();
			this.pSprite_FGPopup					= new PhantomSprite();
			this.pSprite_FGRemainingBox				= new PhantomSprite();
			this.pSprite_FGRemainingText			= new PhantomSprite();
			this.pSprite_FSRemaningCountText		= new PhantomSprite();
			pSprite_JackpotMeterBkg					= new PhantomSprite[4];
			pSprite_BonusHitAnim					= new PhantomSprite[16];
			pSprite_GoldWildHitAnim					= new PhantomSprite[16];
			pSprite_JackpotMeterIcon				= new PhantomSprite[4];
			pSprite_JackpotMeterFont				= new PhantomSprite[4];
			pSprite_JackpotMeterShine				= new PhantomSprite[4];
			m_nBonusCount							= 0;
			iSoundAnticipation						= 0;
			IsPlaySound 							= false;
			pSprite_SymbolFadeControl				= new PhantomSprite();
			pParticleFGPopup						= new PhantomSprite();

			// Initialize colors.
			pColor_BaseGameBgColor					= new PhantomColor(242/255.0f, 93/255.0f, 2/255.0f, 1.0f);
			pColor_FGReelPlate						= new PhantomColor( 232/255.0f,  88/255.0f, 255/255.0f, 1.0f );
			
			UseLegacyInterpreter = true;
		}
		
		/// <summary>
		/// Needs gigBonus_GP from InitReelSets and the celebration manager from InitCelebrations.
		/// If the manager is not a GoldenPharaohCelebrations, the as-cast stores null.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			// Allocate all the list-based objects and load them up.
			this.hydraSymbols_GIGsymbols					= new List<HydraSymbol>();
			// Gives the game-in-game bonus access to the celebration manager it reports wins
			// through.
			gigBonus_GP.SlotCelebrationManager				= (pSlotCelebrationManager as GoldenPharaohCelebrations);
		}

		
		/// <summary>
		/// The Dictionary indexer throws KeyNotFoundException if the game's bundle was not loaded
		/// under this key.
		/// </summary>
		public override void InitAssetBundles( Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight )
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			this.assetMap_GP = new GoldenPharaohAssetMap( pLoadedBundles["GoldenPharaoh.unity3d"], stageWidth, stageHeight );
		}
		/// <summary>
		/// Builds three independent symbol sets: 16 main, 16 free-spin and 29 game-in-game. Each
		/// set takes its size from a single rect (6 or 29).
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
			
			int i							= 0;
			iGIGSymbolList = new int[5];
			int j;
			
			// Our assumption here is that all the symbols are the same size so we will only load in the first two rectangles.
			// If we have more than 1 tile size we can use IndexGetter.GetIndex(iRow, iColumn) to get the appropriately sized rectangles.
			PhantomRect pRect_SymbolNormal	= assetMap_GP.coordLoader_GP.GetNewRect(6);
			PhantomRect pRect_SymbolsGIG	= assetMap_GP.coordLoader_GP.GetNewRect(29);
			
			// Allocate Symbols.
			for( i = 0; i < 16; i++ )
			{
				// Main and free-spin symbols share tilemaps but are separate objects, so per-set
				// flags stay independent.
				HydraSymbol pSymbol			= new HydraSymbol(i, this.assetMap_GP.pAnimTilemaps_Main[i], pRect_SymbolNormal.w, pRect_SymbolNormal.h);
				pSymbols_Main[i]			= pSymbol;
			}
			
			for( i = 0; i < 16; i++ )
			{
				HydraSymbol pSymbol			= new HydraSymbol(i, this.assetMap_GP.pAnimTilemaps_Main[i], pRect_SymbolNormal.w, pRect_SymbolNormal.h);
				pSymbols_Free[i]			= pSymbol;
			}

			for( i = 0; i < 29; i++ )
			{
				HydraSymbol pSymbol			= new HydraSymbol(i, this.assetMap_GP.pAnimTilemaps_GIGSymbols[i], pRect_SymbolsGIG.w, pRect_SymbolsGIG.h);
				pSymbols_GIG[i]				= pSymbol;
			}
			for( j = 0; j < 5; j++ )
			{
				// Every reel treats symbol 15 as the game-in-game symbol.
				iGIGSymbolList[j] =  15;
			}
			
			// Opt in to animators that are specific to our artwork.
			this.pSymbols_Main[0].SetAnimationDuration(this.GetPaylineCycleInterval());

			this.pSymbols_Main[0].SetRenderBehavior(true, true);
			this.pSymbols_Main[0].SetIsScatterSymbol(false);
			this.pSymbols_Main[0].SetWildBehavior(true, false);
			// Symbol 14 is drawn on the second layer so it stays above neighbouring symbols.
			this.pSymbols_Main[14].SetRenderBehavior(true, true);		
			
			// In the free-spin set, symbol 15 takes the wild role and is also drawn on the second
			// layer.
			this.pSymbols_Free[15].SetAnimationDuration(this.GetPaylineCycleInterval());
			this.pSymbols_Free[15].SetRenderBehavior(true, true);		
			this.pSymbols_Free[15].SetWildBehavior(true, true);		
			this.pSymbols_Free[14].SetRenderBehavior(true, true);
		}		
		
		/// <summary>
		/// Each of the four jackpot meters uses a triple of rects for background, icon and text.
		/// For example, meter 2 uses rects 11, 12 and 17.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
					
			int i;
			this.iJackpotMeterBkg			= new int[4];
			this.iJackpotMeterIcon			= new int[4];
			this.iJackpotMeterFontRect		= new int[4];
			
			// these corespond to rectangles in the runtime artwork resource file.
			this.iJackpotMeterBkg[0]		= 7; 
			this.iJackpotMeterBkg[1]		= 9;
			this.iJackpotMeterBkg[2]		= 11;
			this.iJackpotMeterBkg[3]		= 13;

			this.iJackpotMeterIcon[0]		= 8; 
			this.iJackpotMeterIcon[1]		= 10;
			this.iJackpotMeterIcon[2]		= 12;
			this.iJackpotMeterIcon[3]		= 14;

			this.iJackpotMeterFontRect[0]	= 15; 
			this.iJackpotMeterFontRect[1]	= 16;
			this.iJackpotMeterFontRect[2]	= 17;
			this.iJackpotMeterFontRect[3]	= 18;
			
			this.pSprite_ReelPlate			= PhantomSpriteFactory.CreateAnimatingAECompSprite
			(
				this.assetMap_GP.aeComp_ReelPlate, 
				this.assetMap_GP.coordLoader_GP.GetRect(0).Center(), 
				1.0f
			);

			this.pSprite_ReelFrame			= PhantomSpriteFactory.CreateAnimatingAECompSprite
			(
				this.assetMap_GP.aeComp_ReelFrame, 
				this.assetMap_GP.coordLoader_GP.GetRect(0).Center(), 
				1.0f
			);

			// Starts fully faded out; CalibrateFreeSpins shows it and CalibrateNormalSpins hides
			// it again.
			this.pSprite_ReelFG			= PhantomSpriteFactory.CreateAnimatingAECompSprite
			(
				this.assetMap_GP.aeComp_ReelFG, 
				this.assetMap_GP.coordLoader_GP.GetRect(0).Center(), 
				0.0f
			);

			this.pSprite_Reel			= PhantomSpriteFactory.CreateAnimatingAECompSprite
			(
				this.assetMap_GP.aeComp_Reel, 
				this.assetMap_GP.coordLoader_GP.GetRect(0).Center(), 
				1.0f
			);

			// Allocate Jackpot meter graphics.
			for( i = 0; i < 4; i++ )
			{
				// Allocate Jackpot meter graphics.
				this.pSprite_JackpotMeterBkg[i]		= PhantomSpriteFactory.CreateTextureSprite
				(
					this.assetMap_GP.pTexture_JackpotMeter_Bkg[i],							   
					this.assetMap_GP.coordLoader_GP.GetRect(this.iJackpotMeterBkg[i]).Center(),
					1.0f
				);	
				
				this.pSprite_JackpotMeterIcon[i]	= PhantomSpriteFactory.CreateTextureSprite
				(
					this.assetMap_GP.pTexture_JackpotmMeter_Icon[i],
					this.assetMap_GP.coordLoader_GP.GetRect(this.iJackpotMeterIcon[i]).Center(),
					1.0f
				);
				
				this.pSprite_JackpotMeterFont[i]	= PhantomSpriteFactory.CreateFontSprite
				(
					this.assetMap_GP.pFont_Progressive, 
					this.assetMap_GP.coordLoader_GP.GetRect(this.iJackpotMeterFontRect[i]).Center(),
					1.0f, 
					string.Empty,
					1.0f
				);

				// Each meter gets a cloned shine so the four animate independently. Starts are
				// staggered by i times 1000 ms: meter 0 starts now and meter 3 three seconds
				// later.
				this.pSprite_JackpotMeterShine[i]	= PhantomSpriteFactory.CreateAnimatingAECompSprite
				(
					this.assetMap_GP.aeComp_MeterShine.Clone(),
					this.assetMap_GP.coordLoader_GP.GetRect(this.iJackpotMeterBkg[i]).Center(),
					1.0f
				);
				pSprite_JackpotMeterShine[i].QueueStartAnimation( PhantomUtil.PhantomGetTimeMS() + i*1000 );

			}
			
			// Allocate free game graphics.
			pSprite_FGPressToStart			= PhantomSpriteFactory.CreateTextureSprite
			(
				this.assetMap_GP.pTexture_FGPressToStart,
				this.assetMap_GP.coordLoader_GP.GetRect(24).Center(),
				0.0f
			);

			pSprite_FGWonMsg				= PhantomSpriteFactory.CreateTextureSprite
			(
				this.assetMap_GP.pTexture_FGWonInfoText,
				this.assetMap_GP.coordLoader_GP.GetRect(20).Center(),
				0.0f
			);

			pSprite_FGRemainingBox				= PhantomSpriteFactory.CreateTextureSprite
			(
				this.assetMap_GP.pTexture_FGRemainingBox,
				this.assetMap_GP.coordLoader_GP.GetRect(21).Center(),
				0.0f
			);
			pSprite_GiGOverlay					= PhantomSpriteFactory.CreateTextureSprite
			(
				this.assetMap_GP.pTexture_GIG_BlackOverlay,
				this.assetMap_GP.coordLoader_GP.GetRect(0).Center(),
				0.0f
			);

			pSprite_FGRemainingText				= PhantomSpriteFactory.CreateTextureSprite
			(
				this.assetMap_GP.pTexture_FGRemainingText,
				this.assetMap_GP.coordLoader_GP.GetRect(22).Center(),
				0.0f
			);
			pSprite_GiGOverlay.SetScale(100.0f);
			// Fills the per-reel arrays allocated in InitPreAssetVariables, so that method must
			// have run first.
			InitSymbolAeCompsAndParticle();

			pSprite_FSRemaningCountText		= PhantomSpriteFactory.CreateFontSprite
			(
				this.assetMap_GP.pFont_FreeSpinRemaining,
				this.assetMap_GP.coordLoader_GP.GetRect(23).Center(),
				0.0f,
				string.Empty,
				1.0f
			);
			// Hands the plate to the base class field and starts with the base-game tint.
			spriteReelPlate				= pSprite_ReelPlate;
			spriteReelPlate.SetColor(this.pColor_BaseGameBgColor);
		}

		/// <summary>
		/// Builds per-reel animation sprites from cloned compositions so each reel's copy plays and
		/// fades on its own. Looping particles replace fixed layers inside them: layer 9 of the
		/// wild, layer 11 of the free-spin wild and layer 5 of the bonus hit.
		/// </summary>
		void InitSymbolAeCompsAndParticle()
		{
			int i;
			for( i = 0; i < 16; i++ )
			{
				// Allocate Wild anim.
				this.aeComp_Wild[i]		= PhantomSpriteFactory.CreateAnimatingAECompSprite
				(
					this.assetMap_GP.aeComp_Wild.Clone(),
					this.assetMap_GP.coordLoader_GP.GetRect(0).Center(),
					0.0f
				);
				
				this.aeComp_Wild[i].GetAEComp().ReplaceLayerWithPhantomSprite
				(
					9, 
					PhantomSpriteFactory.CreateParticleSprite
					( 
						assetMap_GP.particle_WildLoop.Clone(),
						this.assetMap_GP.coordLoader_GP.GetRect(0).Center(), 
						1.0f, 
						true, 
						true
					),
					false
				);

				this.aeComp_WildFG[i]		= PhantomSpriteFactory.CreateAnimatingAECompSprite
				(
					this.assetMap_GP.aeComp_WildFG.Clone(),
					this.assetMap_GP.coordLoader_GP.GetRect(0).Center(),
					0.0f
				);
				
				this.aeComp_WildFG[i].GetAEComp().ReplaceLayerWithPhantomSprite
				(
					11, 
					PhantomSpriteFactory.CreateParticleSprite
					( 
						assetMap_GP.particle_WildFGLoop.Clone(),
						this.assetMap_GP.coordLoader_GP.GetRect(0).Center(), 
						1.0f, 
						true, 
						true
						),
					false
				);

				this.pParticleBonus[i]		= PhantomSpriteFactory.CreateParticleSprite
				( 
					assetMap_GP.particle_BonusLoop.Clone(),
					this.assetMap_GP.coordLoader_GP.GetRect(0).Center(), 
					1.0f, 
					true, 
					true
				);

				// Reassigned on every pass of the loop without cloning. Only the sprite from the
				// final pass is kept and placed into the popup below.
				this.pParticleFGPopup		= PhantomSpriteFactory.CreateParticleSprite
				( 
					assetMap_GP.particle_FGPopup,
					this.assetMap_GP.coordLoader_GP.GetRect(0).Center(), 
					1.0f, 
					true, 
					true
				);

				this.pSprite_BonusHitAnim[i]		= PhantomSpriteFactory.CreateAnimatingAECompSprite
				(
					assetMap_GP.aeComp_Bonus.Clone(),
					this.assetMap_GP.coordLoader_GP.GetRect(0).Center(),
					0.0f
				);

				this.pSprite_GoldWildHitAnim[i]		= PhantomSpriteFactory.CreateAnimatingAECompSprite
				(
					assetMap_GP.aeComp_GiGHitAnim.Clone(),
					this.assetMap_GP.coordLoader_GP.GetRect(0).Center(),
					0.0f
				);

				this.pSprite_BonusHitAnim[i].GetAEComp().ReplaceLayerWithPhantomSprite
				(
					5, 
					pParticleBonus[i],
					false
				);
				
				
			}
						
			this.pSprite_FGPopup					= PhantomSpriteFactory.CreateAnimatingAECompSprite
			(
				this.assetMap_GP.aeComp_FGPopup,
				this.assetMap_GP.coordLoader_GP.GetRect(0).Center(),
				0.0f
			);

			this.pSprite_FGPopup.GetAEComp().ReplaceLayerWithPhantomSprite
			(
				21,
				pParticleFGPopup ,
				false
			);
		}
		
		
		/// <summary>
		/// Seven configs, one per reel set ID. Sets 0 and 1 share the base/free-spin file, and sets
		/// 2 to 6 share the other.
		/// </summary>
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();

			pPaylineConfigDataArray										= new PaylineConfigData[]
				{
					new PaylineConfigData
					(
						assetMap_GP.GetTextAssetData( "PayConfigGoldenPharaohBaseFG5Lines" )
					),
					new PaylineConfigData
					(
						assetMap_GP.GetTextAssetData( "PayConfigGoldenPharaohBaseFG5Lines" )
					),
					new PaylineConfigData
					(
						assetMap_GP.GetTextAssetData( "PayConfigGoldenPharaoh5Lines" )
					),
					new PaylineConfigData
					(
						assetMap_GP.GetTextAssetData( "PayConfigGoldenPharaoh5Lines" )
					),
					new PaylineConfigData
					(
						assetMap_GP.GetTextAssetData( "PayConfigGoldenPharaoh5Lines" )
					),
					new PaylineConfigData
					(
						assetMap_GP.GetTextAssetData( "PayConfigGoldenPharaoh5Lines" )
					),
					new PaylineConfigData
					(
						assetMap_GP.GetTextAssetData( "PayConfigGoldenPharaoh5Lines" )
					)
				};
		}
		/// <summary>
		/// Builds a three-reel game-in-game set and returns it by list position. This relies on
		/// every set having been added in ID order, so position equals ID.
		/// </summary>
		private HydraReelSet InitGameInGameSet(int iSetID)
		{
			InitReelSet
			(
				iSetID,
				this.m_iBetPerLine,
				this.pSymbols_GIG,
				pPaylineConfigDataArray[iSetID].GetPaylineShapes(),
				pPaylineConfigDataArray[iSetID].GetPaylineColors(),
				(mathModel as GoldenPharaohMathModel).GetReelProbsForSet(iSetID),
				true
			);
			return pListReelSets.At(iSetID);
		}
		/// <summary>
		/// Uses pPaylineConfigDataArray, so InitPaylineConfigData must have run. Sets 0 and 1 are
		/// added first, then sets 2 to 6 are created in order inside the NewGameInGame array. This
		/// keeps list positions equal to IDs.
		/// </summary>
		protected override void InitReelSets()
		{		
			this.InitReelSet
			(
				0,
				this.m_iBetPerLine,
				this.pSymbols_Main,
				pPaylineConfigDataArray[0].GetPaylineShapes(),	
				null,										
				(mathModel as GoldenPharaohMathModel).GetReelProbsForSet(0),
				false
			);
			
			this.InitReelSet
			(
				1,
				this.m_iBetPerLine,
				this.pSymbols_Free,
				pPaylineConfigDataArray[1].GetPaylineShapes(),
				null,
				(mathModel as GoldenPharaohMathModel).GetReelProbsForSet(1),
				false
			);
			
			// Turn on just the first set and turn the others off.
			this.ToggleReelSet(0, true);
			
			
			
			// Initialize this. 
			this.gigBonus_GP													= new GoldenPharaohGIGBonus
			(
				assetMap_GP.pTexture_Gig_MiniReelFrame,
				assetMap_GP.pTexture_Gig_MiniReelMeter,
				assetMap_GP.pFont_MiniReelPay,
				assetMap_GP.pFont_Progressive,
				assetMap_GP.aeComp_PayTable_kind,
				assetMap_GP,
				assetMap_GP.pTexture_GIG_Paytable_WindHighlighter,
				this,
				assetMap_GP.pTexture_GIG_Payline,
				assetMap_GP.aeComp_GiGTriggerAnim,
				assetMap_GP.particle_WildFGLoop,
				assetMap_GP.pTexture_GIG_JackpotText,
				assetMap_GP.pTexture_Jackpot_Icon,
				ShowAsCash
			);

			NewGameInGame[] childGigReelSets =new NewGameInGame[]
			{
				new NewGameInGame
					(InitGameInGameSet(2),
					 mathModel as GoldenPharaohMathModel,
					 gigBonus_GP.SpinCompleteGIG,
					 bInstaSpinsEnabled,
					 1000.0f,
					 gigBonus_GP.HandleGigReelLanded),
				new NewGameInGame
					(InitGameInGameSet(3),
					 mathModel as GoldenPharaohMathModel,
					 gigBonus_GP.SpinCompleteGIG,
					 bInstaSpinsEnabled,
					 1000.0f,
					 gigBonus_GP.HandleGigReelLanded),
				new NewGameInGame
					(InitGameInGameSet(4),
					 mathModel as GoldenPharaohMathModel,
					 gigBonus_GP.SpinCompleteGIG,
					 bInstaSpinsEnabled,
					 1000.0f,
					 gigBonus_GP.HandleGigReelLanded),
				new NewGameInGame
					(InitGameInGameSet(5),
					 mathModel as GoldenPharaohMathModel,
					 gigBonus_GP.SpinCompleteGIG,
					 bInstaSpinsEnabled,
					 1000.0f,
					 gigBonus_GP.HandleGigReelLanded),
				new NewGameInGame
					(InitGameInGameSet(6),
					 mathModel as GoldenPharaohMathModel,
					 gigBonus_GP.SpinCompleteGIG,
					 bInstaSpinsEnabled,
					 1000.0f,
					 gigBonus_GP.HandleGigReelLanded)
			};
			for (int i = 0; i<childGigReelSets.Length; i++)
			{
				// Lets each mini game publish its winning lines.
				childGigReelSets[i].bBroadcastWinningLines = true;
			}
			gigBonus_GP.GIG_Reels = childGigReelSets;
			// Uses rect 29, the same rect that sized the game-in-game symbols.
			gigBonus_GP.Rect_SymSize = assetMap_GP.coordLoader_GP.GetRect(29);
		}
		
		/// <summary>
		/// Builds one reel set and appends it to pListReelSets. IDs 0 and 1 get five reels clipped
		/// to the main rects. Any higher ID gets three reels clipped to the game-in-game rects.
		/// Only ID 0 starts active, visible and broadcasting.
		/// </summary>
		protected void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs, bool isGIGReelSet)
		{					
			int i										= 0;
			// For example, sets 0 and 1 are normal and sets 2 to 6 are game-in-game.
			bool isNormalReelSet							= iSetID <= 1;
			
			// Normal sets have 5 reels, game-in-game sets have 3.
			int numReelsInSet							= isNormalReelSet ? 5 : 3;
			
			// Paylinelines need to be different.
			float paylineThickness						= 9.0f;
			
			GoldenPharaohReelSet reelSet						= new GoldenPharaohReelSet(ShowAsCash);								
			// Landing callbacks come back to HandleReelLandedEvent, which chains the stop of the
			// next reel.
			reelSet.AttachHandleReelLandedEventDelegate	(this.HandleReelLandedEvent);
			reelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
			reelSet.SetReelSetID						(iSetID);
			reelSet.AttachPaylineShapes					(paylines);			
			reelSet.AttachPaylineColors					(paylineColors);
			
			reelSet.SetBetPerLine						(betPerLine);
			// Don't set the numReelsInSet for max or min bets. 
			reelSet.SetPaylinesBetCount					(this.m_iPaylinesBetCount);				
			
			for(i = 0; i < numReelsInSet; i++)
			{
				HydraSlotReel reel						= new HydraSlotReel
				(
					i,
					symbols,
					reelProbs[i],
					3,
					isNormalReelSet ? GetClipRectForReelOnSet(iSetID, i) : GetRectForReelGIG(i),
					true
				);
				
				// Set a bounce distance / time.
				reel.SetBounceHeight						((3.0f/72.0f), (2.0f/72.0f), (1.0f/72.0f));
				
				if( isNormalReelSet )
				{
					// Tell the reel to reveal symbols from a secondary clip rect but not to move between the two.
					reel.SetSecondaryClipRect				( new PhantomRect( 0.0f, GetClipRectForReelOnSet(iSetID, i).y, 1.0f, GetClipRectForReelOnSet(iSetID, i).h  ) );
				}
				else
				{
					reel.SetClipRect						(GetRectForReelGIG(i));
					// Game-in-game reels keep their fixed clip rect instead of scaling it with the
					// global scale.
					reel.SetClipRectTiedToGlobalScale		(false);
				}
				
				reelSet.Add(reel);
			}			
			
			// No paybox drawable is passed, so only lines are drawn for this set.
			GoldenPharaohPaylineRenderer paylineRendererForReelSet = new GoldenPharaohPaylineRenderer
			(
				this.assetMap_HydraBase.paylineDrawable, 
				null
			);
			
			paylineRendererForReelSet.SetPaylineThickness					( paylineThickness );						
			
			reelSet.AttachPaylineRenderer									( paylineRendererForReelSet );
			
			
			// Set the first reel set to be visible on load, turn all the others off.
			if(iSetID == 0)
			{
				reelSet.SetIsActive			(true);
				reelSet.SetIsVisible		(true);
				reelSet.SetDoBroadcastLineInfo(true);
			}	
			else
			{
				reelSet.SetIsActive(false);
				reelSet.SetIsVisible(false);
				reelSet.SetDoBroadcastLineInfo(false);
			}
			
			// Init runs after all reels, renderers and flags are attached.
			reelSet.Init();
			
			reelSet.UsesPayoutEvaluator = true;
			reelSet.SetMathModel(mathModel as GoldenPharaohMathModel);
			// List position follows call order, which other code relies on to look sets up by ID.
			pListReelSets.Add(reelSet);
		}
		
		/// <summary>
		/// Passes gigBonus_GP to the celebrations, so InitReelSets must have created it first.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			this.pSlotCelebrationManager			= new GoldenPharaohCelebrations(ShowAsCash, assetMap_GP,gigBonus_GP);

			// Set the framework up for representing wins with big bangups.
			SetMainBangups();

			// Set the threshold at which we transition the backdrop from black to some other darker color.
			pSlotCelebrationManager.SetThreshold(0, 0.0f);
			pSlotCelebrationManager.SetThreshold(1, 20.0f);

			// Add particle systems that we'll fire off when doing a celebration for a level one win.
			pSlotCelebrationManager.AddMainParticleSystem( assetMap_GP.particle_Coins, 1 );
			
			// Set the initial fade level of the win amounts.
			pSlotCelebrationManager.SetWinAmountFadeLevel(0);			
		}
		#endregion

		#region Collectables functions

		public override bool CollectablesEnabled()
		{
			return true;
		}

		/// <summary>
		/// Sets 0 and 1 use filter 15. Every reel of sets 2 to 6 gets filter 63. Indexing sets 2 to
		/// 6 requires the game-in-game sets to exist.
		/// </summary>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			int filter			= 15;//Collectables don't care what bit is set (only how many are set column-wise)
			collectableInfo.SetReelSetInfo(0, filter, -1);
			collectableInfo.SetReelSetInfo(1, filter, 1);
			for (int i = 2; i <= 6; i++)
			{
				HydraReelSet reels			= pListReelSets[i];
				for (int j = 0; j < reels.GetNumberOfReels(); j++)
				{
					this.pSlotCollectablesManager.filterTableController.ReelFilterAdd(i, j, 63);
				}
			}
		}

		#endregion

		#region Helper functions
		
		/// <summary>
		/// Game-in-game reels 0 to 2 map to rects 26 to 28.
		/// </summary>
		public PhantomRect GetRectForReelGIG(int iReelID)
		{
			return this.assetMap_GP.coordLoader_GP.GetRect(26+iReelID);
		}
		
		/// <summary>
		/// The set ID is not used, so base and free-spin reels share rects 1 to 5; for example,
		/// reel 4 maps to rect 5.
		/// </summary>
		private PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID)
		{
			return this.assetMap_GP.coordLoader_GP.GetRect(1+iReelID);
		}		
		
		/// <summary>
		/// Builds a renderer with paylines 5 units thick and payboxes shown.
		/// </summary>
		private HydraPaylineRenderer GetPaylineRenderer()
		{
			HydraPaylineRendererHD paylineRendererForReelSet = new HydraPaylineRendererHD
			(
				this.assetMap_HydraBase.paylineDrawable, 
				this.assetMap_HydraBase.payboxDrawable
			);
			
			paylineRendererForReelSet.SetPaylineThickness					( 5.0f );						
			paylineRendererForReelSet.SetDisplayPayboxes(true);

			
			return paylineRendererForReelSet;
		}
		
		private void ToggleReelSet(int iSetID, bool isEnabled)
		{
			this.pListReelSets.At(iSetID).SetIsActive(isEnabled);
			this.pListReelSets.At(iSetID).SetIsVisible(isEnabled);
			this.pListReelSets.At(iSetID).SetDoBroadcastLineInfo(isEnabled);
		}

		/// <summary>
		/// ReelID here is a reel set index. The set is also randomized so the mini reels show fresh
		/// symbols when revealed.
		/// </summary>
		public void SetGIGReelEnable(int ReelID)
		{
			this.pListReelSets.At(ReelID).SetIsActive(true);
			this.pListReelSets.At(ReelID).SetIsVisible(true);
			this.pListReelSets.At(ReelID).SetDoBroadcastLineInfo(true);
			this.pListReelSets.At(ReelID).RandomizeReels();
		}

		#endregion Helper functions
	
		#region Audio
		public override PhantomSample GetIntroMusic()
		{
			return this.assetMap_GP.pSample_GameIntro;
		}	
		
		/// <summary>
		/// Counts symbols 14 and 15 right after the spin result is known and before any reel lands,
		/// so the landing sounds can anticipate.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();

			CountBonusSymbolBeforeReelLand();
		}
		#endregion

		#region Payout Functions
		/// <summary>
		/// Adds creditsWon over the current winning lines of active sets only. For example, lines
		/// paying 40 and 25 on the only active set give 65. Sets made inactive, such as the main
		/// set during game-in-game, are left out.
		/// </summary>
		public override long GetTotalWinAmount()
		{
			int i, j;
			long iTotalWonAmt = 0;
			for (j = 0; j < pListReelSets.Size(); j++)
			{
				if (pListReelSets[j].GetIsActive())
				{
					WinningLineInfo line;
					PhantomArrayList<WinningLineInfo> winningLines = pListReelSets[j].GetCurrentWinningLines();
					for( i = 0; i < winningLines.Size(); i++ )
					{
						line		= winningLines[i];
						iTotalWonAmt += line.creditsWon;
					}
				}
			}

			return iTotalWonAmt;
		}

		/// <summary>
		/// The cycle interval equals one full wild animation, using the free-spin wild during free
		/// spins.
		/// </summary>
		public override float GetPaylineCycleInterval()
		{
			if (IsDoingFreeSpins)
			{
				return this.assetMap_GP.aeComp_WildFG.GetAnimationDuration(-1, -1, -1.0f);
			}
			return this.assetMap_GP.aeComp_Wild.GetAnimationDuration(-1, -1, -1.0f);			
		}
		
		/// <summary>
		/// On a base-game spin that triggers free spins, cycling is armed only until the first line
		/// has been shown. Otherwise it is always armed.
		/// </summary>
		protected override void StartPaylineCycling(int iSetID)
		{
			// We will display a detailed explanation of the payline wins...
			if (this.HaveFreeSpinsConditionsBeenMet()  && this.IsDoingFreeSpins == false )
			{
				if(fsLineOneShown == false)
				{				
					pListReelSets[iSetID].SetPaylinesToCycle
					(
						this.GetPaylineCycleInterval()
					);
				}
			}
			// ...and make sure we get them once we land in the free spins set.
			else
			{
				pListReelSets[iSetID].SetPaylinesToCycle
				(
					this.GetPaylineCycleInterval()
				);
			}
		}
		
		
		/// <summary>
		/// Plays wild animations on the current line. A first pass finds the first symbol on the
		/// line that is not 0, 14 or 15, which is taken as the paying symbol. A second pass walks
		/// from the start of the line and animates each 0 or 15, stopping at the first symbol that
		/// is neither a wild nor the paying symbol.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			SlotEventShowWinningLine evt		= e as SlotEventShowWinningLine;
			
			if (this.HaveFreeSpinsConditionsBeenMet()  && this.IsDoingFreeSpins == false && fsLineOneShown == false)
			{
				fsLineOneShown	= true;
			}

			this.ResetWinningSymbolsBlinking();
			HydraReelSet		currentReels		= GetAppropriateReelSet();
			
			float fAnimTime						= PhantomUtil.PhantomGetTimeMS();
			
			// This is where we'll do animations..
			WinningLineInfo result				= evt.winningLines.At(evt.currentShowingIndex);
			int symbolToExclude					= -1;
			for( int j = 0; j < result.GetSymbolsInPayline().Count; j++ )
			{
				int i							= result.GetSymbolsInPayline().At(j).GetIndex();
				if( i == 0 || i == 15 || i == 14) continue;
				else
				{
					symbolToExclude				= i; 
					break;
				}
			}
			// Continuing that example, positions 0 and 1 animate, 7 is passed over and 3 ends the
			// loop. Symbol 14 is not matched here, so it also ends the loop.
			for( int j = 0; j < result.GetSymbolsInPayline().Count; j++ )
			{
				int i							= result.GetSymbolsInPayline().At(j).GetIndex();
				if(i == 0 || i == 15 || i == symbolToExclude)
				{
					HydraSymbol sym				= result.GetSymbolsInPayline().At(j);
					// A reel of -1 means the symbol has no reel position, so there is nothing to
					// place an animation over.
					if( i == 0 && sym.SymbolPosition.reel != -1)
					{
						// Hides the static symbol and takes it off the overlay list so the
						// animation is not drawn over or under it.
						sym.pSprite_Controller.ClearActionsQueue();
						sym.pSprite_Controller.QueueFade(fAnimTime, 0.0f, 0.0f);
						sym.SetSymbolAsDirty();
						this.pList_SymbolsOnOverlayLayer_SecondLayer.Remove(sym);
						this.PlayPayAnimation
						(
							fAnimTime,
							this.aeComp_Wild,
							sym.SymbolPosition.reel,
							result.GetSymbolsInPayline().At(j).GetMidPosition(),
							currentReels
						);
					}
					else if( i == 15 && !this.GetAppropriateReelSet().IsGiGActive && sym.SymbolPosition.reel != -1)
					{
						sym.pSprite_Controller.ClearActionsQueue();
						sym.pSprite_Controller.QueueFade(fAnimTime, 0.0f, 0.0f);
						sym.SetSymbolAsDirty();
						this.pList_SymbolsOnOverlayLayer_SecondLayer.Remove(sym);
						this.PlayPayAnimation
							(
								fAnimTime,
								this.aeComp_WildFG,
								sym.SymbolPosition.reel,
								result.GetSymbolsInPayline().At(j).GetMidPosition(),
								currentReels
							);
					}
				}
				else
				{
					break;
				}
			}
			// Bonus 5 is game-in-game. It receives the line count and index, and a line won by
			// symbol 15 has its symbol animations stopped.
			if( this.GetCurrentBonusID() == 5)
			{
				gigBonus_GP.HandleShowWinningLineGIG( evt.winningLines.Count, evt.currentShowingIndex );
				if( IsGIGSymbol( result.GetWinningSymbol() ) )
				{
					result.StopSymbolAnimations();
				}
			}
		}
		
		/// <summary>
		/// Free-spin wins are also recorded on set 0 before the base class handles them.
		/// </summary>
		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			HydraReelSet freeSpinsReelSet = GetReelSet(0);
			freeSpinsReelSet.AddWinningLine(line);
			
			base.AddFreeSpinWinInfoToRelevantPaylineList(line);
		}
		#endregion
		#region Bonus and Boosting

		private bool IsGIGSymbol( int symbolID )
		{
			return symbolID == 15;
		}
		
		/// <summary>
		/// Plays the trigger sample and, 350 ms later, a hit animation over every visible symbol 14
		/// on the current set's five reels.
		/// </summary>
		private void PlayBonusSymbolAnim()
		{
			float fAnimTime						= PhantomUtil.PhantomGetTimeMS() + 350;			
			assetMap_GP.pSamples_FGTrigger.Play();
			HydraReelSet reelSet				= this.pListReelSets.At( this.GetAppropriateReelSetID() );
			for( int reel = 0; reel < 5; reel++ )
			{
				for( int row = 1; row <= 3; row++ )
				{
					if( reelSet.GetSymbolImageIndexOffReelStrip( reel, row ) == 14 )
					{
						this.pSprite_BonusHitAnim[reel].QueueFade(fAnimTime, 0.0f, 1.0f, 0.0f);
						this.pSprite_BonusHitAnim[reel].SetMidPosition(this.GetSymbolMidPosition(GetAppropriateReelSetID(), reel, row));
						this.pSprite_BonusHitAnim[reel].QueueStartAnimation(fAnimTime);
					}
				}
			}
		}

		/// <summary>
		/// Same as PlayBonusSymbolAnim, but for symbol 15 with the scarab sample and hit sprites.
		/// </summary>
		private void PlayGoldWildShakeAnim()
		{
			float fAnimTime						= PhantomUtil.PhantomGetTimeMS() + 350;			
			assetMap_GP.pSamples_ScarabTrigger.Play();
			HydraReelSet reelSet				= this.pListReelSets.At( this.GetAppropriateReelSetID() );
			for( int reel = 0; reel < 5; reel++ )
			{
				for( int row = 1; row <= 3; row++ )
				{
					if( reelSet.GetSymbolImageIndexOffReelStrip( reel, row ) == 15 )
					{
						this.pSprite_GoldWildHitAnim[reel].QueueFade(fAnimTime, 0.0f, 1.0f, 0.0f);
						this.pSprite_GoldWildHitAnim[reel].SetMidPosition(this.GetSymbolMidPosition(GetAppropriateReelSetID(), reel, row));
						this.pSprite_GoldWildHitAnim[reel].QueueStartAnimation(fAnimTime);
					}
				}
			}
		}
		
		/// <summary>
		/// Places and starts the animation for one reel. Because sprites are indexed by reel, a
		/// second wild on the same reel moves the same sprite.
		/// </summary>
		private void PlayPayAnimation
		(
			float fTime,
			PhantomSprite[] pSprites_ToPlay, 
			int iReel, 
			PhantomPoint pMidPosition, 
			HydraReelSet pSet
		)
		{				
			pSprites_ToPlay[iReel].SetMidPosition(pMidPosition);
			pSprites_ToPlay[iReel].SetFadeLevel(1.0f);
			pSprites_ToPlay[iReel].QueueStartAnimation(fTime);
		}
		
		// Handlers. ----------------------------------------
		protected override void HandleDraggingReels(PhantomPoint mousePos)
		{
			base.HandleDraggingReels(mousePos);
			ReShowBonusSymbols();
			this.pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
			StopSymbolAnimations();
			EndPaylineCycling();
		}
		
		/// <summary>
		/// The two arrays are paired by position, with 18 entries each, and the award thresholds
		/// are in ascending order. Returns true unconditionally.
		/// </summary>
		public bool SetMainBangups()
		{
			// Set the amount in pennies at which each bangup level comes into play.
			// ALL of this depends on the Math Model!

			float[] bangUpMaxDurationArray			= 
				new float[]
			{ 
				350.0f,		// level 1 max duration				// This is arbitrary..
				750.0f,		// level 2 max duration				// And this...
				1050.0f,		// level 3 max duration			// And this...
				1885.0f,		// level 4 max duration			// And this...
				2345.0f,		// level 5 max duration			// And this...
				3355.0f,		// level 6 max duration
				4320.0f,		// level 7 max duration
				6290.0f,		// level 8 max duration
				6810.0f,		// level 9 max duration
				7123.0f,		// level 10 max duration
				8350.0f,		// level 11 max duration
				9800.0f,		// level 12 max duration
				12920.0f,		// level 13 max duration
				14800.0f,		// level 14 max duration
				18260.0f,		// level 15 max duration
				19800.0f,		// level 16 max duration
				29800.0f,		// level 17 max duration
				44800.0f		// level 18 max duration
			};
			
			int[] bangupAwardThresholdArray			= new int[]
			{
				0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 220, 281, 520, 1000, 1500, 3000, 4000, 10000000
			};
			
			pSlotCelebrationManager.InitBaseSamples(assetMap_GP.pSamples_Bangups, null);
			
			pSlotCelebrationManager.SetWinAmountsAndCountupDurations			( bangupAwardThresholdArray, bangUpMaxDurationArray );
			pSlotCelebrationManager.SetPlayTrailingAudioForBangups( true );
			
			return true;
		}
		
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			// Landing of any reel but the set's last requests the stop of the next reel, chaining
			// the stops from left to right. The last reel has nothing after it.
			if( iReelID < this.pListReelSets.At(iSetID).GetNumberOfReels() - 1 )
			{
				this.pListReelSets.At(iSetID).StopReel( iReelID + 1 , 100.0f );
			}
			// Symbol-15 landings are tracked only during free spins, so game-in-game can only
			// start there.
			if (IsDoingFreeSpins)
			{
				CheckForGigSymbolLanded( iSetID, iReelID);
			}
			// Only reels showing symbol 0, 14 or 15 are scanned for symbols that draw on the
			// second layer.
			if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 0) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID, 14) > 0 || GetNumberOfSymbolsOnReel(iSetID, iReelID, 15) > 0 )
			{				
				for (int sigSyms = 1; sigSyms <= 3; sigSyms++)
				{
					HydraSymbol thissym		= this.pListReelSets.At( this.GetAppropriateReelSetID() ).GetHydraSymbolImage(iReelID, sigSyms);
					if (thissym.DoesSymbolRenderOnSecondLayer())
					{
						this.pList_SymbolsOnOverlayLayer_SecondLayer.Add( thissym );
					}
				}
			}
			assetMap_GP.pSample_ReelStop.Play();
			if ( iReelID < this.pListReelSets.At(iSetID).GetNumberOfReels() - 1 )
			{
				float fTime			= 50.0f;
				this.pListReelSets[iSetID].StopReel( iReelID + 1 , fTime );
			}
			
			// Landing sounds use the totals counted before the reels started landing.
			PlayLandingSounds(iReelID, iSetID);
		}
			
		/// <summary>
		/// Picks a sample from the spin's total count of symbol 14 and the reel it lands on. With
		/// 1, only a landing on reel 2 plays sample 0. With 2, reel 2 plays sample 0 and sets the
		/// flag, and reel 3 then plays sample 1. With 3, the sample index is reel minus 2, so reels
		/// 2, 3 and 4 use samples 0, 1 and 2.
		/// </summary>
		private void PlayLandingSounds(int iReelID, int iSetID)
		{
			if( GetNumberOfSymbolsOnReel( iSetID, iReelID, 14 ) > 0)
			{								
				if(m_nBonusCount == 1 )
				{										
					if(iReelID == 2)
					{						
						assetMap_GP.pSamples_Free_Game[0].Play();						
					}
				}
				else if(m_nBonusCount == 2)
				{
					if(iReelID == 2)
					{
						IsBonusOn2ndreel = true;
						assetMap_GP.pSamples_Free_Game[0].Play();
					}
					if(iReelID == 3 && IsBonusOn2ndreel)
					{						
						assetMap_GP.pSamples_Free_Game[1].Play();						
					}
					
				}
				else if(m_nBonusCount == 3)
				{					
					assetMap_GP.pSamples_Free_Game[iReelID - 2].Play();										
				}
				
			}
			
		}
		
		/// <summary>
		/// Runs only when the reel shows exactly one symbol 15. The sample depends on the spin's
		/// total of symbol 15. With more than 2, each landing plays the next sample in sequence;
		/// for example, landings on reels 0, 2 and 4 play samples 0, 1 and 2. With 2, landings on
		/// reels 0 to 2 advance the sequence and set IsPlaySound, and a landing on reel 3 replays
		/// the current sample. Every qualifying symbol is recorded, whether or not a sound plays.
		/// </summary>
		private void CheckForGigSymbolLanded( int reelSetID, int reelID )
		{
			if ( this.pListReelSets.At( reelSetID ).GetNumberOfSymbolsOnReel( reelID, iGIGSymbolList[reelID] ) == 1 )
			{
				int symbolRow				= this.pListReelSets.At( reelSetID ).GetSymbolRowOnReel( reelID, iGIGSymbolList[reelID] );
				
				if(m_nGoldWildCount > 2)
				{	
					assetMap_GP.pSamples_BonusTriggerdGIG[iSoundAnticipation].Play();
					iSoundAnticipation++ ;
				}
				else if ( (reelID == 0 || reelID == 1 || reelID == 2) && m_nGoldWildCount == 2)
				{
					IsPlaySound = true;
					assetMap_GP.pSamples_BonusTriggerdGIG[iSoundAnticipation].Play();					
					iSoundAnticipation++;
				}
				else if(m_nGoldWildCount == 2 && reelID != 4 && IsPlaySound == true)
				{					
					assetMap_GP.pSamples_BonusTriggerdGIG[iSoundAnticipation].Play();
				}
				else if( m_nGoldWildCount == 1 && (reelID == 0 || reelID == 1 || reelID == 2) )
				{
					assetMap_GP.pSamples_BonusTriggerdGIG[0].Play();
				}											
				this.hydraSymbols_GIGsymbols.Add( this.pListReelSets.At( reelSetID ).GetHydraSymbolImage(reelID, symbolRow ) );
			}
		}
		
		/// <summary>
		/// Only exactly three symbol 14 counts as a trigger; two or four return false.
		/// </summary>
		private bool HaveFreeSpinsConditionsBeenMet()
		{	
			if(m_nBonusCount == 3)	
			{
				bWillWeTrigerFreespins	= true;			
			}	
			else
			{
				bWillWeTrigerFreespins	= false;
			}			
			return bWillWeTrigerFreespins;
		}
		
		/// <summary>
		/// Three or more symbols 15 landed during free spins.
		/// </summary>
		private bool WillTriggerGameInGame()
		{
			return hydraSymbols_GIGsymbols.Count>= 3;
		}
		
		/// <summary>
		/// Every set built by InitReelSet is a GoldenPharaohReelSet, so the cast succeeds for sets
		/// 0 and 1.
		/// </summary>
		public GoldenPharaohReelSet GetAppropriateReelSet()
		{
			GoldenPharaohReelSet temp = GetReelSet(GetAppropriateReelSetID()) as GoldenPharaohReelSet;
			return temp;
		}
		/// <summary>
		/// Game-in-game index 0 maps to set 2, and index 4 to set 6.
		/// </summary>
		public HydraReelSet GetAppropriateReelSetForGIG( int GiGID)
		{			
			return GetReelSet(GiGID + 2);
		}
		public int GetAppropriateReelSetID()
		{
			if ( this.IsDoingFreeSpins )
			{
				return 1;
			}
			else		
			{
				return 0;
			}
		}

		/// <summary>
		/// Scans the current set's five reels, rows 1 to 3, and adds to both counters. It relies on
		/// ResetSpinBasedVariables zeroing them, otherwise totals would accumulate across spins.
		/// </summary>
		private int CountBonusSymbolBeforeReelLand()
		{
			HydraReelSet reelSet			= this.pListReelSets.At( this.GetAppropriateReelSetID() );
			int symbolonReelStrip;
			for( int reel = 0; reel < 5; reel++ )
			{
				for( int row = 1; row <= 3; row++ )
				{
					symbolonReelStrip		= reelSet.GetSymbolImageIndexOffReelStrip( reel, row );
					
					if( symbolonReelStrip	== 14 )
					{
						this.m_nBonusCount++;
					}
					
					if (symbolonReelStrip == 15)
					{
						this.m_nGoldWildCount++;
					}
				}			
			}
			
			return m_nBonusCount;
		}

		#endregion
		
		#region Visible Layers

		public override void RenderSymbolsLayer()
		{
			base.RenderSymbolsLayer();
			// Drawn after the base symbol layer, so these symbols appear on top.
			for ( int i = this.pList_SymbolsOnOverlayLayer_SecondLayer.Count - 1; i >= 0; i-- )
			{
				HydraSymbol hs = this.pList_SymbolsOnOverlayLayer_SecondLayer[i];
				hs.Draw(hs.GetRenderTransform());
			}

		}
		
		/// <summary>
		/// Draws one animation of each kind per reel (entries 0 to 4), then the free-spin popup and
		/// the game-in-game bonus above everything else.
		/// </summary>
		public override void RenderGameOverlay()
		{
			for( int i = 0; i < 5; i++ )
			{
				aeComp_Wild[i].Draw();
				aeComp_WildFG[i].Draw();
				pSprite_BonusHitAnim[i].Draw();
				pSprite_GoldWildHitAnim[i].Draw();
			}
			pSprite_FGPopup.Draw();
			this.pSprite_FGPressToStart.Draw();
			gigBonus_GP.Draw();
		}
		
		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();
			
			RenderInfoTexts();
		}

		/// <summary>
		/// Meter i shows jackpot level 3 minus i, so meter 0 shows level 3. The amount is scaled by
		/// bet per line; for example, 500 at a bet of 25 gives 12500 pennies. Bets of 100 or more
		/// change one formatting flag.
		/// </summary>
		public void RenderInfoTexts()
		{
			for(int i=0;i<pSprite_JackpotMeterFont.Length;i++)
			{
				pSprite_JackpotMeterFont[i].SetText( HydraUtil.GetFormattedNumberStringFromPennies( ((mathModel as GoldenPharaohMathModel).GetJackpotWinAmount( 3-i ) * m_iBetPerLine), true, m_iBetPerLine>=100, false, 1, ShowAsCash) );
				
			}
			
		}

		/// <summary>
		/// Draw order sets stacking: the jackpot meters in the symbol overlay layer come before the
		/// symbols, and the game overlay and celebrations come after them.
		/// </summary>
		protected override void RenderGameLayers()
		{
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderSymbolOverlayLayer();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			this.RenderGameOverlay();
			RenderCelebrations();
			RenderChangeBetWarningInterface();
		}
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			this.pSprite_Reel.Draw();
			this.pSprite_ReelFrame.Draw();
			this.pSprite_ReelFG.Draw();
			this.pSprite_FGWonMsg.Draw();
			this.pSprite_FGRemainingBox.Draw();
			this.pSprite_FGRemainingText.Draw();
			this.pSprite_FSRemaningCountText.Draw();
		}

		/// <summary>
		/// Bonus rounds reuse the full game layer stack on top of the base rendering.
		/// </summary>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}
		
		
		
		public override void RenderSymbolOverlayLayer()
		{
			for( int i = 0; i < 4; i++ )
			{
				pSprite_JackpotMeterBkg[i].Draw();
				pSprite_JackpotMeterIcon[i].Draw();
				pSprite_JackpotMeterFont[i].Draw();
				pSprite_JackpotMeterShine[i].Draw();
			}
		}
		
		public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();		
			
			pSprite_ReelFrame.Update();
			pSprite_ReelFG.Update();
			pSprite_Reel.Update();
			
			pSprite_DummyTimer.Update();
			
			for( int i = 0; i < 4; i++ )
			{
				pSprite_JackpotMeterBkg[i].Update();
				pSprite_JackpotMeterIcon[i].Update();
				pSprite_JackpotMeterFont[i].Update();
				pSprite_JackpotMeterShine[i].Update();
			}
		}
		
		// This function is separate from the Win Present Events
		// which start and stop the paylines shimmering animations.
		public void StopSymbolAnimations()
		{
			GetAppropriateReelSet().StopAnimatingLine();
			foreach( PhantomSprite aeCompSprite in aeComp_Wild )			{ aeCompSprite.SetFadeLevel(0.0f); aeCompSprite.ClearActionsQueue(); aeCompSprite.StopAnimation();			}
			foreach( PhantomSprite aeCompSprite in aeComp_WildFG )			{ aeCompSprite.SetFadeLevel(0.0f); aeCompSprite.ClearActionsQueue(); aeCompSprite.StopAnimation();			}
			foreach( PhantomSprite aeCompSprite in pSprite_BonusHitAnim )	{ aeCompSprite.SetFadeLevel(0.0f); aeCompSprite.ClearActionsQueue(); aeCompSprite.StopAnimation();			}
			foreach( PhantomSprite aeCompSprite in pSprite_GoldWildHitAnim ){ aeCompSprite.SetFadeLevel(0.0f); aeCompSprite.ClearActionsQueue(); aeCompSprite.StopAnimation();			}
		}
		
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			for( int i = 0; i < 5; i++ )
			{
				aeComp_Wild[i].Update();
				aeComp_WildFG[i].Update();
				pSprite_BonusHitAnim[i].Update();
				pSprite_GoldWildHitAnim[i].Update();
			}
			pSprite_FGPopup.Update();
			this.pSprite_FGPressToStart.Update();
			this.pSprite_FGWonMsg.Update();
			this.pSprite_FGRemainingBox.Update();
			this.pSprite_FGRemainingText.Update();
			this.pSprite_FSRemaningCountText.Update();
			this.pSprite_SymbolFadeControl.Update();	
		}
		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
		}

		#endregion
		#region Reset Functions
		/// <summary>
		/// Clears all per-spin state. Zeroing the counters matters because
		/// CountBonusSymbolBeforeReelLand only adds to them. The free-spin count text is faded in
		/// during free spins and hidden otherwise.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			this.IsBonusOn2ndreel = false;
			IsPlaySound 	= false;
			iSoundAnticipation = 0;
			foreach( PhantomSprite aeCompSprite in aeComp_Wild )	{ aeCompSprite.SetFadeLevel(0.0f); aeCompSprite.ClearActionsQueue(); aeCompSprite.StopAnimation();			}
			foreach( PhantomSprite aeCompSprite in aeComp_WildFG )	{ aeCompSprite.SetFadeLevel(0.0f); aeCompSprite.ClearActionsQueue(); aeCompSprite.StopAnimation();			}
			this.pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
			winningLines_BeforeGIG.Clear();
			gigBonus_GP.ResetGIGOutroTextures();
			StopSymbolAnimations();
			if(IsDoingFreeSpins)
			{
				(pListReelSets.At(GetAppropriateReelSetID()) as GoldenPharaohReelSet).IsGiGActive = false;
			}
			m_nBonusCount = 0;
			m_nGoldWildCount = 0;
			bWillWeTrigerFreespins = false;
			
			this.SetTextFSCount
			(
				IsDoingFreeSpins ? 1.0f : 0.0f, 
				GetCurrentFreeSpinID().ToString()				
			);
			
			this.hydraSymbols_GIGsymbols.Clear();
		}
		
		/// <summary>
		/// For symbols 0 and 15 on the current set, clears queued actions and queues a fade whose
		/// start is set back by SymbolBlink ms.
		/// </summary>
		private void ReShowBonusSymbols()
		{
			int i, j;
			HydraReelSet reels			= pListReelSets.At(this.GetAppropriateReelSetID());
			for( i = 0; i < 5; i++ )
			{
				for (j = 1; j <= 3; j++)
				{						
					HydraSymbol sym		= reels.GetHydraSymbolImage(i, j);
					if (sym.GetIndex() == 0 || sym.GetIndex() == 15)
					{
						sym.pSprite_Controller.ClearActionsQueue();
						sym.pSprite_Controller.QueueFade(PhantomUtil.PhantomGetTimeMS() - SymbolBlink, 0.0f, 1.0f, 0.0f);
					}
				}						
			}
		}

		
		/// <summary>
		/// Sets the count text and its fade. When no free spins remain, it also queues fade-outs of
		/// the remaining-spins box, label and count.
		/// </summary>
		private void SetTextFSCount(float fadeTo, string currentSpin)
		{
			float currentTime			= PhantomUtil.PhantomGetTimeMS();
			
			pSprite_FSRemaningCountText.SetFadeLevel(fadeTo);
			pSprite_FSRemaningCountText.SetText(currentSpin);
			if ( this.GetCurrentFreeSpinID() == 0 )
			{
				this.pSprite_FGRemainingBox.QueueFade(currentTime, 1.0f, 0.0f, 0.0f);
				this.pSprite_FGRemainingText.QueueFade(currentTime, 1.0f, 0.0f, 0.0f);
				this.pSprite_FSRemaningCountText.QueueFade(currentTime, 1.0f, 0.0f, 0.0f);
			}			
		}

		private int GetCurrentFreeSpinID()
		{
			return this.m_iNumberOfFreeSpins;
		}
		
		private void ResetWinningSymbolsBlinking()
		{
			foreach( HydraSymbol sym in ListOfWiningSymbols )
			{			
				sym.pSprite_Controller.ClearActionsQueue();
				sym.pSprite_Controller.SetFadeLevel(1.0f);
			}
			
			ListOfWiningSymbols.Clear();
		}
		#endregion
		#region Paycharts
		// Paycharts.
		public override void InitPaycharts()
		{
			// The paytable glass is drawn inside rect 19.
			m_pPaychartObject			= this.GetNewHydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect
			(
				this.assetMap_GP.coordLoader_GP.GetRect(19)
			);
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("GoldenPharaoh");
		}
		
		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
			this.assetMap_HydraBase.pSample_Click.Play();
		}
		
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			this.assetMap_HydraBase.pSample_Click.Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			this.assetMap_HydraBase.pSample_Click.Play();
		}
		
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			this.assetMap_HydraBase.pSample_Click.Play();
		}
		
		
		#endregion
		#region Bonus Rounds and Queues
		/// <summary>
		/// During free spins, a fresh trigger queues a retrigger. The count text shows remaining
		/// spins plus the award; for example, 2 remaining plus 5 shows 7. Game-in-game is queued
		/// whenever three or more symbols 15 were collected.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{			
			if(HaveFreeSpinsConditionsBeenMet() && this.IsDoingFreeSpins == true)
			{
				float currentTime				= PhantomUtil.PhantomGetTimeMS();
				pSprite_FGRemainingBox.QueueFade(currentTime, 0.0f, 1.0f, 0.0f);
				pSprite_FGRemainingText.QueueFade(currentTime, 0.0f, 1.0f, 0.0f);
				pSprite_FSRemaningCountText.SetFadeLevel(1.0f);
				pSprite_FSRemaningCountText.SetText((GetCurrentFreeSpinID()  +  GetNumberOfFreeSpinsAwarded(GetAppropriateReelSetID())).ToString());
				AddRetriggerBonusToQueue(theQueue);
			}
			if(WillTriggerGameInGame())
			{
				PlayGoldWildShakeAnim();
				AddGameInGameBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// Queues a payout task with the payline, scatter and bonus-only payout events all turned
		/// off.
		/// </summary>
		private void AddPostPayFreeSpinPayoutEventToQueue(PhantomArrayList<BonusInformation> theQueue)
		{		
			BonusInformation initTransIn					= new BonusInformation();
			initTransIn.eTaskType							= BonusRoundTasks.PAYOUT;
			initTransIn.bAddPaylinePayoutsEvent				= false;
			initTransIn.bAddScatterPayoutsEvent				= false;
			initTransIn.bAddBonusOnlyPayoutEvent			= false;
			AddBonusToQueue( initTransIn,theQueue );
		}

		/// <summary>
		/// A base-game trigger plays the symbol 14 hits and queues trans-in (ID 1),
		/// click-to-continue (2), free spins (0) and a payout task, in that order. When free spins
		/// are running and none remain, trans-out (ID 4) is queued.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			if(HaveFreeSpinsConditionsBeenMet() && this.IsDoingFreeSpins == false)
			{		
				PlayBonusSymbolAnim();
				pSprite_FGWonMsg.QueueFade(PhantomUtil.PhantomGetTimeMS(),0.0f, 1.0f, 0.0f);				
				AddTransIntoFSToQueue(theQueue);
				AddClickToContinueBonusToFreeSpinsQueue(theQueue);
				AddFreeSpinsBonusToQueue(theQueue);
				AddPostPayFreeSpinPayoutEventToQueue(theQueue);
			}
			if(this.IsDoingFreeSpins == true && this.m_iNumberOfFreeSpins == 0)
			{							
				AddTransOutBonusToQueue(theQueue);				
			}
		}
		
		/// <summary>
		/// Dispatches on the queued unique ID. ID 0 is the FREE_SPINS task and has no custom setup
		/// here.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			
			if( this.GetCurrentBonusID() == 1)
			{
				InitFSTransIn();
			}
			else if( this.GetCurrentBonusID() == 2)
			{
				InitFSClickToContinue();			
			}
			else if( this.GetCurrentBonusID() == 3)
			{
				InitFSRetrigger();
			}
			else if( this.GetCurrentBonusID() == 4)
			{
				InitFSTransOut();
			}
			else if( this.GetCurrentBonusID() == 5)
			{
				// Init
				InitGIGFeature();
			}
		}
		
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			if( GetCurrentBonusID() == 1)
			{
				UpdateFSTransIn();
			}
			else if( GetCurrentBonusID() == 2)
			{
				UpdateFSClickToContinue();			
			}
			else if( GetCurrentBonusID() == 3)
			{
				UpdateFSRetrigger();
			}
			else if( GetCurrentBonusID() == 4)
			{
				UpdateFSTransOut();
			}
			else if( GetCurrentBonusID() == 5)
			{
				UpdateGIGFeature();
			}
		}

		/// <summary>
		/// Builds a synthetic winning line from every visible symbol that is either 15 or flagged
		/// as a bonus symbol, depending on bCheckforGIGsymbol. The line is added to the set only
		/// when payline info is to be shown, and it always replaces pBonusInfo.line. The winning
		/// symbol ends up as the last one matched.
		/// </summary>
		protected virtual void SetWinningLinesForBonus( BonusInformation pBonusInfo, int iSetIDToQuery, bool bCheckforGIGsymbol = false )
		{
			PhantomArrayList<HydraSymbol>		symbolsOnWinningLine				= new PhantomArrayList<HydraSymbol>();
			HydraSymbol							symbol								= null;
			int									setID								= iSetIDToQuery;
			
			int									reel, row;
			WinningLineInfo	lineInfo										= new WinningLineInfo();
			lineInfo.winningLineType											= pBonusInfo.line.winningLineType;
			
			for( reel = 0; reel < pListReelSets[setID].GetNumberOfReels(); reel++ )
			{
				for( row = 1; row < pListReelSets[setID].GetNumberOfVisibleRowsForReel(reel) + 1; row++ )
				{
					symbol = pListReelSets[setID].GetHydraSymbolImage( reel, row );
					if( bCheckforGIGsymbol ? IsGIGSymbol( symbol.GetIndex() ) : symbol.IsBonusSymbol() )//Since you can't mix gig and free games, make sure we check for the right GIG symbol.
					{					
						lineInfo.AddSymbolOfInterest( reel, row );
						lineInfo.AddSlotSymbolPositionForWinningSymbol( new SlotSymbolPosition( reel, row ) );
						lineInfo.SetWinningHydraSymbol( symbol );
						lineInfo.AddWinningSymbol( symbol.GetIndex() );
						symbolsOnWinningLine.Add( symbol );
					}					
				}
			}
			
			lineInfo.winningSymbolCount			= symbolsOnWinningLine.Size();
			
			lineInfo.SetSymbolsInPayline( symbolsOnWinningLine );
			if( pBonusInfo.bNeedsToShowPaylineInfo )
			{
				pListReelSets[setID].AddWinningLine( lineInfo );
			}
			pBonusInfo.line										= lineInfo;
		}

		private void AddGameInGameBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{		
			BonusInformation gameInGameBonus				= new BonusInformation();
			gameInGameBonus.eTaskType						= BonusRoundTasks.BONUS;

			gameInGameBonus.iUniqueID						= 5;//unique ID for this bonus. (5 is the GIG bonus, but should be found in the Database and not hard-coded).
			// Both helpers return 0 for ID 5, so the trigger display and exit times are zero.
			gameInGameBonus.fTimeToShowTriggered			= GetTimeToShowTriggeredForBonus(gameInGameBonus.iUniqueID);
			gameInGameBonus.fTimeToTransitionOutOf			= GetTimeToTransitionOutOfForBonus(gameInGameBonus.iUniqueID);
			gameInGameBonus.bNeedsToShowPaylineInfo			= true;
			gameInGameBonus.m_bUsePayoutTaskQueue			= true;
			SetWinningLinesForBonus(gameInGameBonus, GetAppropriateReelSetID(), true);
			AddBonusToQueue					( gameInGameBonus ,theQueue  );
		}
		
		/// <summary>
		/// Only ID 0 gets a 2000 ms trigger display time; every other ID gets 0.
		/// </summary>
		private float GetTimeToShowTriggeredForBonus( int iBonusID )
		{
			float fTime												= 0.0f;
			if( iBonusID == 0 /*Freees*/ )
			{ 
				fTime												= 2000.0f; 
			}
			return fTime;			
		}
		
		private float GetTimeToTransitionOutOfForBonus( int iBonusID )
		{
			float fTime												= 0.0f;
			return fTime;			
		}
		
		
		private void AddTransOutBonusToQueue( PhantomArrayList<BonusInformation> theQueue  )
		{
			// Transition bonus
			BonusInformation transOutBonus					= new BonusInformation();		
			transOutBonus.bHideHUDItems						= false;		
			transOutBonus.bNeedsToShowPaylineInfo			= false;
			transOutBonus.bNeedToShowTriggeredText			= false;
			
			transOutBonus.eTaskType							= BonusRoundTasks.BONUS;
			transOutBonus.iUniqueID							= 4;//unique ID for this bonus. Find from database.	
			transOutBonus.fTimeToShowTriggered				= 0.0f; 
			transOutBonus.fTimeToTransitionOutOf			= 0.0f; 
			transOutBonus.m_bUsePayoutTaskQueue				= false;	
			transOutBonus.line.winningLineType				= WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(transOutBonus,   theQueue  );
		}

		

		
		private void AddTransIntoFSToQueue( PhantomArrayList<BonusInformation> theQueue  )
		{
			// Init bonus
			BonusInformation transInBonus				= new BonusInformation();		
			transInBonus.bHideHUDItems					= false;		
			transInBonus.bNeedsToShowPaylineInfo		= false;
			transInBonus.bNeedToShowTriggeredText		= true;
			
			transInBonus.eTaskType						= BonusRoundTasks.BONUS;
			
			transInBonus.iUniqueID						= 1;//unique ID for this bonus. Find from database.	
			transInBonus.fTimeToShowTriggered			= 0.0f; 
			transInBonus.fTimeToTransitionOutOf			= 0.0f; 

			transInBonus.m_bUsePayoutTaskQueue			= false;		
			
			AddBonusToQueue					(transInBonus, theQueue );
		}
		
		private void AddFreeSpinsBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			// Init bonus
			BonusInformation fsBonus					= new BonusInformation();		
			fsBonus.bHideHUDItems						= false;		
			fsBonus.bNeedsToShowPaylineInfo				= true;
			fsBonus.bNeedToShowTriggeredText			= true;
			
			fsBonus.eTaskType							= BonusRoundTasks.FREE_SPINS;
			
			fsBonus.iUniqueID							= 0;//unique ID for this bonus. Find from database.	
			fsBonus.fTimeToShowTriggered				= 0.0f; 
			fsBonus.fTimeToTransitionOutOf				= 0.0f; 

			fsBonus.m_bUsePayoutTaskQueue				= true;	
			// Always five spins, since GetNumberOfFreeSpinsAwarded ignores its argument.
			fsBonus.iFreeSpinCount						= GetNumberOfFreeSpinsAwarded(GetAppropriateReelSetID());
			fsBonus.line.winningLineType				= WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue				( fsBonus, theQueue  );
		}
		
		private void AddClickToContinueBonusToFreeSpinsQueue( PhantomArrayList<BonusInformation> theQueue  )
		{
			// Transition bonus
			BonusInformation clickBonus						= new BonusInformation();		
			clickBonus.bHideHUDItems						= false;		
			clickBonus.bNeedsToShowPaylineInfo				= false;
			clickBonus.bNeedToShowTriggeredText				= false;
			
			clickBonus.eTaskType							= BonusRoundTasks.BONUS;
			
			clickBonus.iUniqueID							= 2;//unique ID for this bonus. Find from database.	
			clickBonus.fTimeToShowTriggered					= 10.0f; 
			clickBonus.fTimeToTransitionOutOf				= 10.0f; 

			clickBonus.m_bUsePayoutTaskQueue				= false;		
			
			AddBonusToQueue					(clickBonus,  theQueue  );
		}

		
		private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// Init bonus
			BonusInformation reTriggerBonus					= new BonusInformation();		
			reTriggerBonus.bHideHUDItems					= false;		
			reTriggerBonus.bNeedsToShowPaylineInfo			= false;
			reTriggerBonus.bNeedToShowTriggeredText			= true;
			
			reTriggerBonus.eTaskType						= BonusRoundTasks.BONUS;
			
			reTriggerBonus.iUniqueID						= 3;//unique ID for this bonus. Find from database.	
			reTriggerBonus.fTimeToShowTriggered				= 10.0f; 
			reTriggerBonus.fTimeToTransitionOutOf			= 10.0f; 

			reTriggerBonus.m_bUsePayoutTaskQueue			= false;	
			reTriggerBonus.line.winningLineType				= WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(reTriggerBonus, GetAppropriateReelSetID(), false);
			AddBonusToQueue					(reTriggerBonus, theQueue  );
		}
		
		
		private int GetNumberOfFreeSpinsAwarded( int iSetID )
		{
			return 5; //always 5
		}

		/// <summary>
		/// Opens the free-spin popup with its sound and intro music, and shows the press-to-start
		/// prompt. It also clears fsLineOneShown for the coming round.
		/// </summary>
		private void InitFSTransIn()
		{
			float currentTime				= PhantomUtil.PhantomGetTimeMS();
			fsLineOneShown					= false;
			
			pSprite_FGPopup.QueueFade					(currentTime, 0.0f, 1.0f, 0.0f);							
			pSprite_FGPopup.QueueStartAnimation			(currentTime);
			pSprite_FGPopup.QueuePlaySound				(currentTime,this.assetMap_GP.pSample_GiGFGSrollOpen);
			pSprite_FGPressToStart.QueueFade			(currentTime, 0.0f, 1.0f, 0.0f);
			pSprite_FGPopup.QueueFadeInSound 			(currentTime, 0.0f, this.assetMap_GP.pSample_FGGameIntro, true, 100);
		}
		
		private void UpdateFSTransIn()
		{
			CheckPayoutStatus();
		}
		
		private void InitFSClickToContinue()
		{
			
		}
		
		/// <summary>
		/// Polls every update until a mouse release or insta-spin occurs, then fades out the popup,
		/// prompt and message and stops their sounds.
		/// </summary>
		private void UpdateFSClickToContinue()
		{
			float animTime					= PhantomUtil.PhantomGetTimeMS();
			if( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
			{				
				pSprite_FGPopup.QueueFade(animTime,1.0f, 0.0f, 0.0f);
				pSprite_FGPopup.StartAnimation();
				pSprite_FGPressToStart.QueueFade(animTime, 1.0f, 0.0f, 0.0f);
				pSprite_FGWonMsg.QueueFade(animTime, 1.0f, 0.0f, 0.0f);
				assetMap_GP.pSamples_FGTrigger.Stop();
				pSprite_FGPressToStart.QueueFade(animTime, 1.0f, 0.0f, 0.0f);
				assetMap_GP.pSample_GiGFGSrollOpen.Stop();
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Replays the symbol 14 hits and adds another five spins.
		/// </summary>
		private void InitFSRetrigger()
		{
			PlayBonusSymbolAnim();
			AdjustNumberOfFreeSpins( GetNumberOfFreeSpinsAwarded(GetAppropriateReelSetID()), true  );
		}
		
		private void UpdateFSTransOut()
		{
			CheckPayoutStatus();
		}
		
		private void InitFSTransOut()
		{
			
		}

		private void UpdateFSRetrigger()
		{
			CheckPayoutStatus();
		}
		
		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			StopSymbolAnimations();
			EndPaylineCycling();
		}
		/// <summary>
		/// Marks the current set as in game-in-game, which stops symbol 15 from playing the
		/// free-spin wild. It then starts the bonus with the collected symbols and total bet, and
		/// deactivates the main set so GetTotalWinAmount leaves it out. The current winning lines
		/// are copied before play.
		/// </summary>
		private void InitGIGFeature()
		{
			(pListReelSets.At(GetAppropriateReelSetID())as GoldenPharaohReelSet).IsGiGActive = true;
			this.gigBonus_GP.InitBonus( this.hydraSymbols_GIGsymbols, this.GetTotalBetAmount(true) );
			GetReelSet(GetAppropriateReelSetID()).SetIsActive(false);
			winningLines_BeforeGIG = pListReelSets.At(IsDoingFreeSpins ? 1:0).GetCurrentWinningLines().CreateCopy();
		}
		private void UpdateGIGFeature()
		{
			gigBonus_GP.pausedBetweenSpin = IsPausedBetweenFreeSpins();
			// When the active mini set reports cheating, an interrupt typed with that set's ID (2
			// plus the mini-game index) is used to rewrite and replay the frame sequence.
			if (!IsPausedBetweenFreeSpins() && gigBonus_GP.iCurrentActiveGIG != -1 &&
			    pListReelSets.At(2+gigBonus_GP.iCurrentActiveGIG).GetIsCheating())
			{
				InterruptData interrupt = new InterruptData();
				interrupt.type = 2 + gigBonus_GP.iCurrentActiveGIG;
				ContractedSlotGameInterpreter contractedInterpreter = Interpreter as ContractedSlotGameInterpreter;
				contractedInterpreter.InitializeFrameSequenceModification(interrupt, mathModel);
				List<Frame> frames = contractedInterpreter.ModifyFrameSequenceForSpin(interrupt, mathModel);
				InterpreterSpinData spinData = null;
				InterpretFrames(frames, spinData);
				contractedInterpreter.DeinitializeFrameSequenceModification(interrupt, mathModel);
			}
			gigBonus_GP.UpdateBonus();
			gigBonus_GP.Update();
			// Outside free spins, the celebration win meter is reset and its accumulator updated
			// on every update while the bonus runs.
			if (!IsDoingFreeSpins)
			{
				this.pSlotCelebrationManager.ResetWinAmount();
				this.pSlotCelebrationManager.UpdateAccumulator();
			}
			if ( gigBonus_GP.IsFinished() == true)
			{
				GetAppropriateReelSet().StopAnimatingLine();
				//Our bonus win amount is the total amount of credits awarded in GIG
				this.m_i64BonusWinAmount				= gigBonus_GP.TotalWinAmount;
				gigBonus_GP.DeInit();
				if (IsDoingFreeSpins)
				{
					pSlotCelebrationManager.SetFreeSpinsMusic(new PhantomSample());
					this.pSlotCelebrationManager.StartFreeSpinMusic();
				}
				GetReelSet(GetAppropriateReelSetID()).SetIsActive(true);
				//Rollback interrupts set by GIG
				(Interpreter as ContractedSlotGameInterpreter).DeinitializeFrameSequenceModification(new InterruptData(), mathModel);
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// During game-in-game, a mouse release or insta-spin awards all remaining credits at once.
		/// </summary>
		public override void HandleBonusInput()
		{
			if( this.GetCurrentBonusID() == 5)
			{
				if ( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)		
				{
					this.gigBonus_GP.AwardRemainingCredits();
				}
			}
		}

		#endregion
		#region Anything else
		/// <summary>
		/// Clears the wild animations and rebuilds the overlay list. Reels showing symbols 0, 14 or
		/// 15 in set 0 are scanned, and second-layer symbols from the current set are re-added at
		/// full fade.
		/// </summary>
		private void DisableFSWild()
		{
			gigBonus_GP.ResetGIGOutroTextures();
			StopSymbolAnimations();
			pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
			int i				= 0;
			int j				= 1;
			for( i = 0; i < 5; i++ )
			{
				
				if (GetNumberOfSymbolsOnReel(0, i, 0) > 0 || GetNumberOfSymbolsOnReel(0, i, 14) > 0 || GetNumberOfSymbolsOnReel(0, i, 15) > 0 )
				{
					for (j = 1; j <= 3; j++)
					{
						HydraSymbol thissym		= this.pListReelSets.At( this.GetAppropriateReelSetID() ).GetHydraSymbolImage(i, j);
						if(thissym.DoesSymbolRenderOnSecondLayer())
						{
							pList_SymbolsOnOverlayLayer_SecondLayer.Add(thissym);
							thissym.pSprite_Controller.SetFadeLevel(1.0f);
						}
					}
				}
			}
		}
		#region Calibrators
		/// <summary>
		/// Returns to the base game: wild overlays are reset, set 0 is activated and shown, set 1
		/// is hidden and its cycling ended, and the frame and base-game tint are restored.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			
			fsLineOneShown 					= false;
			IsBonusOn2ndreel 				= false;
			float currentTime				= PhantomUtil.PhantomGetTimeMS();
			DisableFSWild();

			pSprite_ReelFG.SetFadeLevel(0.0f);
			
			assetMap_GP.pSample_FGGameIntro.SetFadeOut		(500.0f);
			
			pListReelSets.At(0).SetIsActive					(true);
			pListReelSets.At(0).SetIsVisible				(true);
			pListReelSets.At(0).SetDoBroadcastLineInfo		(true);
			pListReelSets.At(1).EndPaylineCycle				();
			pListReelSets.At(1).SetIsActive					(false);
			pListReelSets.At(1).SetIsVisible				(false);
			pListReelSets.At(1).SetDoBroadcastLineInfo		(false);
			
			pSprite_ReelFrame.QueueFade						(currentTime,0.0f, 1.0f, 0.0f);

			spriteReelPlate.SetColor						(pColor_BaseGameBgColor);
		}
		
		/// <summary>
		/// Enters free spins: set 0's lines are cleared and the set hidden, set 1 is activated and
		/// shown, the remaining-spins box fades in, the frame dims and the free-spin tint is
		/// applied.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			float currentTime				= PhantomUtil.PhantomGetTimeMS();
			fsLineOneShown 					= false;
			IsBonusOn2ndreel 				= false;
			EndPaylineCycling();

			pSprite_ReelFG.SetFadeLevel(1.0f);
						
			pListReelSets.At(0).ClearWinningLines();
			pListReelSets.At(0).SetIsActive					(false);
			pListReelSets.At(0).SetIsVisible				(false);
			pListReelSets.At(0).SetDoBroadcastLineInfo		(false);
			pListReelSets.At(1).SetIsActive					(true);
			pListReelSets.At(1).SetIsVisible				(true);
			pListReelSets.At(1).SetDoBroadcastLineInfo		(true);
			pSprite_FGRemainingBox.QueueFade				(currentTime,0.0f, 1.0f, 0.0f);
			pSprite_FGRemainingText.QueueFade				(currentTime,0.0f, 1.0f, 0.0f);
			
			pSprite_ReelFrame.QueueFade						(currentTime,1.0f, 0.6f, 0.0f);

			spriteReelPlate.SetColor						(pColor_FGReelPlate);
		}
		#endregion
		#endregion
		#region Cheats
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			this.pCheatWindow.AddCustomCheat("Kill FS", CheatKillFS, true);

			// The first frame's reel stops for reels 0 to 4 are set to the five values below.
			int[][][] frameSequence 		= HydraUtil.CreateActiveReelStops(3,5);
			frameSequence[0][0][0]			= 2;
			frameSequence[0][1][0]			= 6;
			frameSequence[0][2][0]			= 15;
			frameSequence[0][3][0]			= 14;
			frameSequence[0][4][0]			= 3;
			
			pCheatWindow.ActivateFreeSpinCheat( frameSequence );
		}

		/// <summary>
		/// Cuts the remaining free spins down to one; it does nothing when none remain.
		/// </summary>
		void CheatKillFS(ButtonEvent e)
		{
			if(FreeSpinsRemain())
			{	
				SetNumberOfFreeSpins(1);
			}
		}
		#endregion
	}
}
