/*
 * Runs a five-reel, 50-line slot game with two reel sets: set 0 for base spins and set 1, built
 * from the free-spin tile map with mirrored symbols, for free spins. Setup needs _assetMap from
 * InitAssetBundles and mathModel from InitMathModel before the sprite, symbol and reel-set setup
 * that read them, and InitSymbolLists must fill _symbolsGame before InitReelSets uses it. After a
 * spin, AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue queue bonus steps whose
 * unique IDs (0-3 and 5) InitBonus and UpdateBonus send to paired Init/Update methods; these queue
 * timed sprite actions and wait on _sprite_Timer before calling CheckPayoutStatus. Reel callbacks
 * place stacked-wild overlays per reel, HandleShowWinningLine plays pay animations, and
 * ResetSpinBasedVariables hides them and restores symbols before the next spin. CalibrateFreeSpins
 * and CalibrateNormalSpins swap the active reel set and toggle overlay layers to match.
 */
using System.Collections.Generic;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.FireMoon
{
	/// <summary>
	/// Class used for FireMoon game logic.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class FireMoonSlotGame : HydraReelSlotGame
	{
		#region Private Member Variables

		/// <summary>
		/// Size of one symbol cell, read from coordinate rect 7 in InitSymbolLists; its width and
		/// height are passed to every FireMoonSymbol constructor.
		/// </summary>
		private PhantomRect _rect_symbolRect 	= default(PhantomRect);
		/// <summary>
		/// Two symbol tables of 11 entries each: index 0 is built from the main tile map for base
		/// spins, index 1 from the free-spin tile map with mirrored art. The inner index is the
		/// symbol ID used throughout the class (0 is the wild, 10 the bonus/scatter).
		/// </summary>
		private FireMoonSymbol[][] _symbolsGame = new FireMoonSymbol[2][];

		/// <summary>
		/// Per-reel overlays (one slot per reel, five reels) for a landed wild stack of four, three
		/// or two symbols in base spins; OnBounceFinished picks one by stack height and moves it
		/// onto the stack.
		/// </summary>
		private PhantomSprite[] _sprites_WildOverLayFourLand 				= new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayThreeLand 				= new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayTwoLand 				= new PhantomSprite[5];
		
		/// <summary>
		/// Free-spin copies of the landing overlays. InitPhantomSprites queues layers 0-7, 0-5 and
		/// 0-3 of these comps as disabled, so during free spins they are drawn together with the
		/// mirrored copies below and each contributes part of the picture.
		/// </summary>
		private PhantomSprite[] _sprites_WildOverLayFourLand_Free 			= new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayThreeLand_Free 			= new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayTwoLand_Free 			= new PhantomSprite[5];

		/// <summary>
		/// Horizontally mirrored landing overlays, drawn only while IsDoingFreeSpins is true;
		/// CalibrateFreeSpins disables layer 8, 6 or 4 on them and CalibrateNormalSpins enables it
		/// again.
		/// </summary>
		private PhantomSprite[] _sprites_WildOverLayFourLandFlipped 		= new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayThreeLandFlipped 		= new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayTwoLandFlipped 			= new PhantomSprite[5];

		/// <summary>
		/// Particle effects for a landed wild stack, shared by base and free spins;
		/// ResetSpinBasedVariables kills their particles before each spin.
		/// </summary>
		private PhantomSprite[] _sprites_WildOverLayFourLandParticle        = new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayThreeLandParticle       = new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayTwoLandParticle         = new PhantomSprite[5];

		/// <summary>
		/// Wild-stack pay animations started by HandleShowWinningLine when a stacked wild is part
		/// of a winning line; they fade in at once and fade out and stop 2000 ms later.
		/// </summary>
		private PhantomSprite[] _sprites_WildOverLayFourTall_pay 			= new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayThreeTall_pay 			= new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayTwoTall_pay 			= new PhantomSprite[5];

		/// <summary>
		/// Mirrored pay animations, played alongside the unmirrored ones only during free spins.
		/// </summary>
		private PhantomSprite[] _sprites_WildOverLayFourTall_pay_Flipped 	= new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayThreeTall_pay_Flipped 	= new PhantomSprite[5];
		private PhantomSprite[] _sprites_WildOverLayTwoTall_pay_Flipped 	= new PhantomSprite[5];

		/// <summary>
		/// One paybox particle per reel, placed on a winning symbol with IDs 4-9. Its estimated
		/// duration also sets the payline cycle interval in GetPaylineCycleInterval.
		/// </summary>
		private PhantomSprite[] _sprites_Payboxes		 					= new PhantomSprite[5];

		/// <summary>
		/// Text showing the credits won on the line being shown, placed on that line's first
		/// symbol.
		/// </summary>
		private PhantomSprite _sprite_SymbolPayFont = new PhantomSprite();

		/// <summary>
		/// Reel frame animation drawn over the base reel plate in RenderReelPlateLayer.
		/// </summary>
		private PhantomSprite _spriteReelFrameBackground = default(PhantomSprite);
		
		/// <summary>
		/// Free-spin transition animations; created with 0 as their last factory argument and faded
		/// in by the bonus Init methods that use them.
		/// </summary>
		private PhantomSprite _sprite_FreeGameTriggered = default(PhantomSprite);
		private PhantomSprite _sprite_FreeSpinsDone	    = default(PhantomSprite);
		private PhantomSprite _sprite_FreeSpinsRetrigger = default(PhantomSprite);
		/// <summary>
		/// Never drawn; only its action queue is used. Each bonus Init method queues a dummy action
		/// of a set length, and the matching Update method waits for ActionsComplete before calling
		/// CheckPayoutStatus, so that length is how long the step lasts.
		/// </summary>
		private PhantomSprite _sprite_Timer = default(PhantomSprite);

		/// <summary>
		/// Number texts for the free spins awarded, the retrigger count and the total free-spin
		/// win; each is given its position just before it is faded in.
		/// </summary>
		private PhantomSprite _sprite_TransInFont	 = new PhantomSprite();
		private PhantomSprite _sprite_RetriggerFont  = new PhantomSprite();
		private PhantomSprite _sprite_TransOutFont     = new PhantomSprite();
		
		/// <summary>
		/// Two sprites of the same info texture, placed at coordinate mid points 9 and 10; faded in
		/// by InitTransInBBonus and out by InitTransOutBBonus.
		/// </summary>
		private PhantomSprite _sprite_FreeGameInfoText1 = default(PhantomSprite);
		private PhantomSprite _sprite_FreeGameInfoText2 = default(PhantomSprite);

		/// <summary>
		/// Centre point from coordinate mid point 0, used to place the trigger and tally
		/// animations.
		/// </summary>
		private PhantomPoint _point_WorldMid = default(PhantomPoint);

		/// <summary>
		/// Maps reel IDs 0-4 to coordinate rects 2-6. The class attributes turn off IL2CPP array
		/// bounds checks, so a reel ID outside 0-4 is not caught when indexing here.
		/// </summary>
		private readonly int[] _iRectIndices = {2, 3, 4, 5, 6};
		
		/// <summary>
		/// Built in InitAssetBundles; almost every other method reads it, so InitAssetBundles has
		/// to run before them.
		/// </summary>
		private FireMoonAssetMap _assetMap;

		/// <summary>
		/// Built in InitPostAssetVariables with bounds 0 and 13; StartStoryboardMusic uses its next
		/// index to pick a sample from samples_rs.
		/// </summary>
		private RandomWithoutRepeat _random_ReelSpinMusic;
		/// <summary>
		/// Never drawn; its action queue schedules the timed play, stop and fade of game sounds.
		/// </summary>
		private PhantomSprite _sprite_sounds = new PhantomSprite();

		/// <summary>
		/// Set once symbol_02 has played for a winning line, so it plays at most once until
		/// ResetSpinBasedVariables clears it.
		/// </summary>
		private bool _bIsPlayingWomanSymbolSound;
		/// <summary>
		/// Set when a retrigger bonus was queued this spin; AddPostPayBonusRoundsToQueue then skips
		/// queuing the free-spin exit even if the remaining count is 0.
		/// </summary>
		private bool _bHasIncremented;
		private bool _bJustGotOutOfFreeSpins;

		#endregion
		
		#region Public Methods

		public FireMoonSlotGame()
		{
			// do nothing most likely
		}
		
		/// <summary>
		/// Builds the game's asset map from the bundle stored under the key FireMoon.unity3d; if
		/// that key is absent, the Dictionary indexer throws KeyNotFoundException.
		/// </summary>
		public override void InitAssetBundles(	Dictionary<string, 
												PhantomAssetBundle> pLoadedBundles,
												int stageWidth, 
												int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			_assetMap = new FireMoonAssetMap(pLoadedBundles["FireMoon.unity3d"], stageWidth, stageHeight);
		}
		
		/// <summary>
		/// Replaces whatever math model the base set up with a FireMoonMathModel, attaches the
		/// loader from _assetMap and only then calls InitMathVars, so _assetMap must already exist.
		/// </summary>
		public override void InitMathModel()
		{
			base.InitMathModel();
			
			mathModel = new FireMoonMathModel();
			
			mathModel.SetMathLoader(_assetMap.mathLoader_Game);
			
			mathModel.InitMathVars();
		}

		/// <summary>
		/// 50 paylines, and the bet count is set to all of them.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			m_iNumberOfPaylines 	= 50;
			m_iPaylinesBetCount 	= m_iNumberOfPaylines;
		}

		/// <summary>
		/// Creates the music picker after assets are loaded, so StartStoryboardMusic can draw from
		/// it.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			_random_ReelSpinMusic = new RandomWithoutRepeat(0, 13);
		}

		#region Paycharts
		
		/// <summary>
		/// Supplies an on-demand paychart for this game by name.
		/// </summary>
		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("FireMoon");
		}
		
		/// <summary>
		/// HandleOpenPaycharts plays the button-click sample after the base handler instead.
		/// </summary>
		public override void InitPaycharts()
		{
			base.InitPaycharts();

			//Set paychart open sample as null so that we can play our one off click sound.
			m_pPaychartObject.SetPaychartOpenSound(null);
		}

		/// <summary>
		/// Paychart drawing area comes from coordinate rect 8.
		/// </summary>
		public override PhantomRect GetPaychartDrawRect()
		{
			return _assetMap.Coords.GetRect(8);
		}
		
		/// <summary>
		/// Plays the button-click sample after the base handler runs; the three paychart handlers
		/// below do the same.
		/// </summary>
		public override void HandleOpenPaycharts()
		{
			base.HandleOpenPaycharts();
			
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleClosePaycharts(SlotEvent e)
		{
			base.HandleClosePaycharts(e);

			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);

			assetMap_HydraBase.pSample_ButtonClick.Play();
		}
		
		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);

			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		#endregion
	
		/// <summary>
		/// Creates all game sprites from _assetMap. fTime is read once, so all layer disables
		/// queued below share one start time. The reel plate from the base class is replaced by
		/// this game's background animation.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			int i = 0;	
			float fTime = PhantomUtil.PhantomGetTimeMS();

			_sprite_Timer = new PhantomSprite();
			_point_WorldMid = _assetMap.Coords.GetMidPoint(0);
			
			spriteReelPlate	 					= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Bkg_AECompData, _assetMap.Coords.GetMidPoint(0), 1f);
			_spriteReelFrameBackground 			= PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_ReelFrame_AECompData, _assetMap.Coords.GetMidPoint(0), 1f);
			
			// The three font sprites start with empty text; their widths come from coordinate
			// rects 14, 11, 12 and 13.
			_sprite_SymbolPayFont	            = PhantomSpriteFactory.CreateFontSprite(_assetMap._font_SymbolFont, default(PhantomPoint), 0f, string.Empty, _assetMap.Coords.GetRect(14).w);
			
			_sprite_TransInFont					= PhantomSpriteFactory.CreateFontSprite(_assetMap._font_FGFont, default(PhantomPoint), 0f, string.Empty, _assetMap.Coords.GetRect(11).w);
			_sprite_RetriggerFont				= PhantomSpriteFactory.CreateFontSprite(_assetMap._font_FGFont, default(PhantomPoint), 0f, string.Empty, _assetMap.Coords.GetRect(12).w);
			_sprite_TransOutFont				= PhantomSpriteFactory.CreateFontSprite(_assetMap._font_FGFont, default(PhantomPoint), 0f, string.Empty, _assetMap.Coords.GetRect(13).w);

			_sprite_FreeGameTriggered			= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Trans_AECompData, 		_point_WorldMid,  			0f);
			_sprite_FreeSpinsRetrigger			= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Retrigger_AECompData, 	_assetMap.Coords.GetMidPoint(0), 0f);
			_sprite_FreeSpinsDone				= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Tally_AECompData, 		_point_WorldMid, 		   			0f);

			_sprite_FreeGameInfoText1			= PhantomSpriteFactory.CreateTextureSprite(			_assetMap.texture_FGInfotext, 			_assetMap.Coords.GetMidPoint(9),   	0f);
			_sprite_FreeGameInfoText2			= PhantomSpriteFactory.CreateTextureSprite(			_assetMap.texture_FGInfotext, 			_assetMap.Coords.GetMidPoint(10),  	0f);

			// For each of the five reels the overlay sprites are built from separate Clone() calls
			// of the composition and particle data, not from the shared asset-map instances, and
			// start centred on that reel's rect.
			for (i = 0 ; i < 5; i++)
			{
				_sprites_WildOverLayFourLand[i] 			= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack04_Land_AECompData.Clone(), 		GetRectForReel(i).Center(), 0f);
				_sprites_WildOverLayThreeLand[i] 			= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack03_Land_AECompData.Clone(), 		GetRectForReel(i).Center(), 0f);
				_sprites_WildOverLayTwoLand[i] 				= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack02_Land_AECompData.Clone(), 		GetRectForReel(i).Center(), 0f);
				
				_sprites_WildOverLayFourLand_Free[i] 		= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack04_Land_AECompData.Clone(), 		GetRectForReel(i).Center(), 0f);
				_sprites_WildOverLayThreeLand_Free[i] 		= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack03_Land_AECompData.Clone(), 		GetRectForReel(i).Center(), 0f);
				_sprites_WildOverLayTwoLand_Free[i] 		= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack02_Land_AECompData.Clone(), 		GetRectForReel(i).Center(), 0f);

				_sprites_WildOverLayFourTall_pay[i] 		= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack04_Pay_AECompData.Clone(), 		GetRectForReel(i).Center(), 0f);
				_sprites_WildOverLayThreeTall_pay[i] 		= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack03_Pay_AECompData.Clone(), 		GetRectForReel(i).Center(), 0f);
				_sprites_WildOverLayTwoTall_pay[i] 			= PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack02_Pay_AECompData.Clone(), 		GetRectForReel(i).Center(), 0f);

				_sprites_WildOverLayFourLandParticle[i]     = PhantomSpriteFactory.CreateParticleSprite(_assetMap.particle_WildStack_04_Land.Clone(), new PhantomPoint(), 1.0f, true, true);
				_sprites_WildOverLayThreeLandParticle[i]    = PhantomSpriteFactory.CreateParticleSprite(_assetMap.particle_WildStack_03_Land.Clone(), new PhantomPoint(), 1.0f, true, true);
				_sprites_WildOverLayTwoLandParticle[i]      = PhantomSpriteFactory.CreateParticleSprite(_assetMap.particle_WildStack_02_Land.Clone(), new PhantomPoint(), 1.0f, true, true);

				_sprites_WildOverLayFourLandFlipped[i] 			      = PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack04_Land_AECompData.Clone(),  GetRectForReel(i).Center(), 0f);
				_sprites_WildOverLayThreeLandFlipped[i] 			      = PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack03_Land_AECompData.Clone(),  GetRectForReel(i).Center(), 0f);
				_sprites_WildOverLayTwoLandFlipped[i] 			      = PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack02_Land_AECompData.Clone(),  GetRectForReel(i).Center(), 0f);

				_sprites_WildOverLayFourTall_pay_Flipped[i] 		      = PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack04_Pay_AECompData.Clone(), 	 GetRectForReel(i).Center(), 0f);
				_sprites_WildOverLayThreeTall_pay_Flipped[i] 		      = PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack03_Pay_AECompData.Clone(),  GetRectForReel(i).Center(), 0f);
				_sprites_WildOverLayTwoTall_pay_Flipped[i] 			      = PhantomSpriteFactory.CreateAnimatingAECompSprite(	_assetMap.aeComp_Sym_WildStack02_Pay_AECompData.Clone(),  GetRectForReel(i).Center(), 0f);

				// The mirrored land and pay overlays differ from the others only by this
				// horizontal flip, matching the mirrored free-spin symbols.
				_sprites_WildOverLayFourLandFlipped[i].SetHorizontalFlip(true);
				_sprites_WildOverLayThreeLandFlipped[i].SetHorizontalFlip(true);
				_sprites_WildOverLayTwoLandFlipped[i].SetHorizontalFlip(true);

				_sprites_WildOverLayFourTall_pay_Flipped[i].SetHorizontalFlip(true);
				_sprites_WildOverLayThreeTall_pay_Flipped[i].SetHorizontalFlip(true);
				_sprites_WildOverLayTwoTall_pay_Flipped[i].SetHorizontalFlip(true);
				
				_sprites_Payboxes[i]                        = PhantomSpriteFactory.CreateParticleSprite(_assetMap.particle_Paybox.Clone(), new PhantomPoint(), 1.0f, true, true);

				// On the free-spin land copies, layers 0-7 (four-stack), 0-5 (three-stack) and 0-3
				// (two-stack) are queued disabled at creation and left that way;
				// CalibrateFreeSpins gives the unmirrored pay overlays the same treatment.
				_sprites_WildOverLayFourLand_Free[i].QueueDisableAECompLayer(fTime , 0 , true);
				_sprites_WildOverLayFourLand_Free[i].QueueDisableAECompLayer(fTime , 1 , true);
				_sprites_WildOverLayFourLand_Free[i].QueueDisableAECompLayer(fTime , 2 , true);
				_sprites_WildOverLayFourLand_Free[i].QueueDisableAECompLayer(fTime , 3 , true);
				_sprites_WildOverLayFourLand_Free[i].QueueDisableAECompLayer(fTime , 4 , true);
				_sprites_WildOverLayFourLand_Free[i].QueueDisableAECompLayer(fTime , 5 , true);
				_sprites_WildOverLayFourLand_Free[i].QueueDisableAECompLayer(fTime , 6 , true);
				_sprites_WildOverLayFourLand_Free[i].QueueDisableAECompLayer(fTime , 7 , true);

				_sprites_WildOverLayThreeLand_Free[i].QueueDisableAECompLayer(fTime, 0 , true); 
				_sprites_WildOverLayThreeLand_Free[i].QueueDisableAECompLayer(fTime, 1 , true);
				_sprites_WildOverLayThreeLand_Free[i].QueueDisableAECompLayer(fTime, 2 , true);
				_sprites_WildOverLayThreeLand_Free[i].QueueDisableAECompLayer(fTime, 3 , true);
				_sprites_WildOverLayThreeLand_Free[i].QueueDisableAECompLayer(fTime, 4 , true);
				_sprites_WildOverLayThreeLand_Free[i].QueueDisableAECompLayer(fTime, 5 , true);

				_sprites_WildOverLayTwoLand_Free[i].QueueDisableAECompLayer(fTime,   0 , true);
				_sprites_WildOverLayTwoLand_Free[i].QueueDisableAECompLayer(fTime,   1 , true);
				_sprites_WildOverLayTwoLand_Free[i].QueueDisableAECompLayer(fTime,   2 , true);
				_sprites_WildOverLayTwoLand_Free[i].QueueDisableAECompLayer(fTime,   3 , true);
			}
		}

		/// <summary>
		/// Payline shapes and colours come from a text asset loaded by the base asset map.
		/// </summary>
		protected override void InitPaylineConfigData()
		{
			base.InitPaylineConfigData();
			pPaylineConfigData 		= new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_WildHuskies"));
		}
		
		/// <summary>
		/// Builds both symbol tables. mathModel supplies each symbol's pays, so InitMathModel must
		/// have run first. k = 0 uses the main tile maps, k = 1 the free-spin ones.
		/// </summary>
		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();
				
			int i = 0;

			_rect_symbolRect = _assetMap.Coords.GetRect(7);

			for (int k = 0; k < 2; k++)
			{
				bool bUsingMainTileMap = (k == 0);
				_symbolsGame[k] = new FireMoonSymbol[11];

				for (i = 0 ; i < _symbolsGame[k].Length; i++)
				{
					AnimatingTileMap tmp = bUsingMainTileMap ? _assetMap.animTileMap_Main[i] : _assetMap.animTileMap_Free[i];

					FireMoonSymbol newSymbol = new FireMoonSymbol(i, tmp, _rect_symbolRect.w, 
					                                              _rect_symbolRect.h);

					newSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));

					_symbolsGame[k][i] = newSymbol;
				}
											
				// Symbol 0 is set up as the wild; symbol 10 is not wild but is marked as both
				// bonus and scatter.
				_symbolsGame[k][0].SetWildBehavior 					(true, true);
				_symbolsGame[k][0].SetRenderBehavior      			(true, true);
		
				_symbolsGame[k][10].SetWildBehavior 				(false, false);
				_symbolsGame[k][10].SetIsBonusSymbol				(true);
				_symbolsGame[k][10].SetRenderBehavior				(true, true);
			
				_symbolsGame[k][1].SetRenderBehavior               	(true, true);			// Regular 3 Symbols
				_symbolsGame[k][2].SetRenderBehavior               	(true, true);			// Regular 3 Symbols
				_symbolsGame[k][3].SetRenderBehavior               	(true, true);			// Regular 3 Symbols
	
				_symbolsGame[k][1].SetWinningSound                	(_assetMap.sample_symbol_02);
				_symbolsGame[k][2].SetWinningSound                	(_assetMap.sample_symbol_02);	
				_symbolsGame[k][3].SetWinningSound                	(_assetMap.sample_symbol_02);
			
				// Only symbols 0, 1, 2, 3 and 10 get an AE composition animation; symbols 4-9 have
				// none, which is why HandleShowWinningLine checks the animation count and uses
				// paybox particles for 4-9.
				_symbolsGame[k][0].SetAECompAsSymbolAnimation		(_assetMap.aeComp_Sym_Wild_AECompData);				
				_symbolsGame[k][1].SetAECompAsSymbolAnimation		(_assetMap.aeComp_Sym_A_AECompData);				
				_symbolsGame[k][2].SetAECompAsSymbolAnimation    	(_assetMap.aeComp_Sym_B_AECompData);				
				_symbolsGame[k][3].SetAECompAsSymbolAnimation		(_assetMap.aeComp_Sym_C_AECompData);
				_symbolsGame[k][10].SetAECompAsSymbolAnimation  	(_assetMap.aeComp_Sym_Bns_AECompData);
				_symbolsGame[k][10].SetIsScatterSymbol				(true);

				// The free-spin table mirrors its animated symbols, and the bonus symbol's
				// composition shows layer 5 with layer 4 hidden, while the main table shows layer
				// 4 with layer 5 hidden.
				if (!bUsingMainTileMap)
				{
					_symbolsGame[k][0].SetHorizontalFlip				(true);
					_symbolsGame[k][1].SetHorizontalFlip				(true);
					_symbolsGame[k][2].SetHorizontalFlip				(true);
					_symbolsGame[k][3].SetHorizontalFlip				(true);
					_symbolsGame[k][10].SetHorizontalFlip				(true);
					
					// Need to setting bonus symbols disabled by default.
					_symbolsGame[k][10].GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(4, true);
					_symbolsGame[k][10].GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(5, false);
				}
				else
				{
					_symbolsGame[k][10].GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(4, false);
					_symbolsGame[k][10].GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(5, true);
				}
			}
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();
		}
			
		/// <summary>
		/// Builds reel set 0 and then reel set 1, each with its own symbol table and the math
		/// model's reel probabilities for that set; both use the same payline shapes and colours.
		/// </summary>
		protected override void InitReelSets()
		{
			base.InitReelSets();
	
			for (int i = 0; i < 2; i++)
			{
				InitReelSet(i, m_iBetPerLine, _symbolsGame[i], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((FireMoonMathModel)mathModel).GetReelProbsForSet(i));
			}
		}

		/// <summary>
		/// Builds one reel set of five reels, wires the landing, bounce and multiplier callbacks to
		/// this class, and appends it to pListReelSets. reelProbs needs at least five entries, one
		/// per reel.
		/// </summary>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, 
		                          PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);  // Yuck, we pass meaningless stuff down the chain...
				
			HydraReelSet newSet = new HydraReelSet(true);
			HydraSlotReel newReel;
			int i = 0;
			
			// Only set 0 starts active, visible and broadcasting line info; CalibrateFreeSpins and
			// CalibrateNormalSpins swap these flags between the two sets.
			bool bActive = (reelSetID == 0);
				
			newSet.AttachOnBounceFinishedDelegate 	(OnBounceFinished);
			newSet.AttachHandleReelLandedEventDelegate 	(HandleReelLandedEvent);
			newSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

			newSet.SetReelSetID(reelSetID);	
			newSet.AttachPaylineShapes(paylines);															// Every reel set shares the same paylines
			newSet.AttachPaylineColors(paylineColors);
			newSet.SetBetPerLine(betPerLine);
			newSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			// The reel count comes from the first payline's length, while the loop below always
			// adds five reels, so payline shapes are expected to be five long.
			newSet.SetNumberOfReels(paylines[0].Length);
			
			newSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
		
			for (i = 0 ; i < 5; i++)
			{
				newReel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetRectForReel(i), true);	
				newSet.Add(newReel);
			}

			newSet.SetIsActive				(bActive);
			newSet.SetIsVisible				(bActive);
			newSet.SetDoBroadcastLineInfo	(bActive);

			newSet.Init();
				
			pListReelSets.Add(newSet);
		}
		
		/// <summary>
		/// Routes bonus steps by unique ID: 0 trans-in A, 1 trans-in B, 2 trans-out A, 3 trans-out
		/// B, 5 retrigger. ID 4, the free spins round itself, and any other ID go to the base
		/// class. UpdateBonus uses the same mapping.
		/// </summary>
		public override void InitBonus()
		{
			switch(GetCurrentBonusID())
			{
				case 0:
				{
					InitTransInABonus();
					break;
				}
				case 1:
				{
					InitTransInBBonus();
					break;
				}
				case 2:
				{
					InitTransOutABonus();
					break;
				}
				case 3:
				{
					InitTransOutBBonus();
					break;
				}
				case 5:
				{
					InitRetriggerBonus();
					break;		
				}
				default:
				{
					base.InitBonus();
					break;
				}
			}
		}

		/// <summary>
		/// Starts the free-spin trigger animation at once and fades in the number of initial free
		/// spins 1500 ms later. The wait sample is queued with true, and UpdateTransInABonus stops
		/// it when the step ends; the 3000 ms timer is the minimum length of the step.
		/// </summary>
		private void InitTransInABonus()
		{			
			float fTime = PhantomUtil.PhantomGetTimeMS();

			_sprite_FreeGameTriggered.QueueFade(fTime,  0f, 1f, 0f);

			_sprite_TransInFont.SetMidPosition(_assetMap.Coords.GetMidPoint(11));
			_sprite_TransInFont.QueueFade(fTime + 1500f, 0f, 1f, 0f);
			_sprite_TransInFont.SetText(mathModel.GetNumberOfInitialFreeSpins(3).ToString());
			
			_sprite_FreeGameTriggered.QueueStartAnimation(fTime);
			
			_sprite_sounds.QueuePlaySound(fTime, _assetMap.sample_intro_doors);
			_sprite_sounds.QueuePlaySound(fTime, _assetMap.sample_wait, true);
			_sprite_Timer.QueueDummyAction(fTime, 3000f);
		}
		
		/// <summary>
		/// Plays the respin sound, then asks the math model how many extra spins the bonus symbols
		/// on reel set 1 award and adds them. Layer 3 of the retrigger animation is shown when
		/// exactly 1 spin is awarded, layer 4 otherwise; for example 1 spin shows layer 3 and 2
		/// spins show layer 4. Both texts fade in over 300 ms, fade out from 2000 ms over 300 ms,
		/// and the 3000 ms timer ends the step after that.
		/// </summary>
		private void InitRetriggerBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_sounds.QueuePlaySound(fTime, _assetMap.sample_respin);
			int iBonus = mathModel.GetNumberOfRetriggerFreeSpins(GetReelSet(1).GetTotalNumberOfSymbolsOnReels(10, true));

			if ((iBonus == 1))
			{
				_sprite_FreeSpinsRetrigger.QueueDisableAECompLayer(fTime, 4, true);
				_sprite_FreeSpinsRetrigger.QueueDisableAECompLayer(fTime, 3, false);
			}
			else
			{
				_sprite_FreeSpinsRetrigger.QueueDisableAECompLayer(fTime, 3, true);
				_sprite_FreeSpinsRetrigger.QueueDisableAECompLayer(fTime, 4, false);
			}

			AdjustNumberOfFreeSpins(iBonus, true);
			_sprite_RetriggerFont.SetText(iBonus.ToString());

			_sprite_FreeSpinsRetrigger.QueueFade(fTime, 0f, 1f, 300);
			_sprite_RetriggerFont.SetMidPosition(_assetMap.Coords.GetMidPoint(12));
			_sprite_RetriggerFont.QueueFade(fTime, 0f, 1f, 300);

			_sprite_FreeSpinsRetrigger.QueueFade(fTime + 2000f, 1f, 0f, 300);
			_sprite_RetriggerFont.QueueFade(fTime + 2000f, 1f, 0f, 300);

			_sprite_Timer.QueueDummyAction(fTime, 3000f);
		}

		/// <summary>
		/// Fades the trigger animation out over 500 ms and stops it when the fade ends, hides the
		/// spin-count text at once, fades the two info texts in, and starts the free-spin loop
		/// sample with true. The 500 ms timer lets the step end when the fades do.
		/// </summary>
		private void InitTransInBBonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			_sprite_FreeGameTriggered.QueueFade(fTime, 1f, 0f, 500f);
			_sprite_TransInFont.SetFadeLevel(0f);
			
			_sprite_FreeGameTriggered.QueueStopAnimation(fTime + 500f);
			
			_sprite_FreeGameInfoText1.QueueFade(fTime, 0f, 1f, 500f);
			_sprite_FreeGameInfoText2.QueueFade(fTime, 0f, 1f, 500f);

			_sprite_sounds.QueuePlaySound(fTime, _assetMap.sample_pickem);
			_sprite_sounds.QueuePlaySound(fTime, _assetMap.sample_fs_loop, true);
			_sprite_Timer.QueueDummyAction(fTime, 500f);
		}

		/// <summary>
		/// Ends payline cycling on the free-spin set, fades in and starts the tally animation over
		/// 1500 ms, and fades in the total free-spin win 760 ms in over 200 ms. The win is
		/// formatted from pennies, with the third argument true when the bet per line is 100 or
		/// more.
		/// </summary>
		private void InitTransOutABonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			GetReelSet(1).EndPaylineCycle(true);
			
			_sprite_FreeSpinsDone.QueueFade(fTime, 0f, 1f, 1500f);
			_sprite_FreeSpinsDone.QueueStartAnimation(fTime);
	
			_sprite_TransOutFont.SetMidPosition(_assetMap.Coords.GetMidPoint(13));
			_sprite_TransOutFont.QueueFade(fTime + 760 , 0f, 1f, 200f);
			_sprite_TransOutFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100));
			_sprite_Timer.QueueDummyAction(fTime, 1500f);
		}

		/// <summary>
		/// Fades the win text out from 1500 ms over 500 ms, and the tally and info texts from 2000
		/// ms; the free-spin loop fades out over 700 ms from 2000 ms. The timer releases the step
		/// at 2300 ms, while the tally fade runs to 3000 ms and the sound fade to 2700 ms, so those
		/// finish after the step hands off.
		/// </summary>
		private void InitTransOutBBonus()
		{			
			float fTime = PhantomUtil.PhantomGetTimeMS();
						
			_sprite_FreeSpinsDone.QueueFade(fTime + 2000f, 1f, 0f, 1000f);
			_sprite_TransOutFont.QueueFade(fTime + 1500f, 1f, 0f, 500f);
			_sprite_FreeGameInfoText1.QueueFade(fTime + 2000f, 1f, 0f, 0f);
			_sprite_FreeGameInfoText2.QueueFade(fTime + 2000f, 1f, 0f, 0f);

			_sprite_sounds.QueueFadeOutSound(fTime + 2000f, 700f, _assetMap.sample_fs_loop, false);

			_sprite_Timer.QueueDummyAction(fTime, 2300f);
		}
		
		/// <summary>
		/// The step ends only in a frame where the timer is done and either the mouse button is up
		/// or insta-spins is on; with the mouse, a release before the 3000 ms have passed does not
		/// count.
		/// </summary>
		private void UpdateTransInABonus()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
			{
				if (_sprite_Timer.ActionsComplete())
				{
					_sprite_sounds.QueueStopSound(fTime, _assetMap.sample_wait);

					CheckPayoutStatus();
				}
			}
		}
		
		private void UpdateTransInBBonus()
		{
			if (_sprite_Timer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		
		private void UpdateTransOutABonus()
		{
			if (_sprite_Timer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Sets the celebration manager's win-meter flag before handing control back; the cast
		/// assumes pSlotCelebrationManager is the FireMoonCelebrations created in InitCelebrations.
		/// </summary>
		private void UpdateTransOutBBonus()
		{	
			if (_sprite_Timer.ActionsComplete())
			{
				((FireMoonCelebrations)(pSlotCelebrationManager))._bShouldPlayWinmeter = true;

				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Cycling between winning lines waits as long as one paybox particle run is estimated to
		/// last.
		/// </summary>
		public override float GetPaylineCycleInterval()
		{
			return _assetMap.particle_Paybox.GetEstimatedDuration();	
		}

		/// <summary>
		/// Clears the retrigger flag, then checks the reel set in play. Exactly three bonus symbols
		/// in base spins queue trans-in A, the free spins round and trans-out B, in that order;
		/// four or five do not match this test. During free spins, any bonus symbol visible on set
		/// 1 queues a retrigger and sets the flag.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			_bHasIncremented = false;

			HydraReelSet currentReelset = GetReelSet(IsDoingFreeSpins ? 1 : 0);	
			
			// First trans-in, begin entire bonus, end with second trans-out.
			if ((currentReelset.GetTotalNumberOfSymbolsOnReels(10, true) == 3) && (IsDoingFreeSpins == false))
			{
				AddTransInABonusToQueue(theQueue);
				AddFreespinsBonusRoundsToQueue(theQueue);
				AddTransOutBBonusToQueue(theQueue);
			}
			else if (IsDoingFreeSpins && IncrementFreeSpinsTriggerCount() >= 1)
			{
				AddIncrementFreeSpinsBonusToQueue(theQueue);
				_bHasIncremented = true;
			}
		}

		/// <summary>
		/// When free spins have run out, queues trans-out A, unless a retrigger was queued this
		/// spin, which adds more spins.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			
			if (IsDoingFreeSpins && (m_iNumberOfFreeSpins == 0) && !_bHasIncremented)
			{
				AddTransOutABonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// Bonus step 0 stays on its triggered display for the full bonus-symbol animation (all -1
		/// arguments), and its winning line marks the bonus symbols on the reel set in play.
		/// </summary>
		private void AddTransInABonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		    BonusInformation newBonus1 = new BonusInformation();
			newBonus1.eTaskType =  BonusRoundTasks.BONUS;
			newBonus1.iUniqueID = 0;
			newBonus1.fTimeToShowTriggered = _assetMap.aeComp_Sym_Bns_AECompData.GetAnimationDuration(-1, -1, -1.0f);
			newBonus1.fTimeToTransitionOutOf = 0.0f;
			newBonus1.line.winningLineType = WinningLineTypes.BONUS;

			SetWinningLinesForBonus(newBonus1, GetReelSet(GetAppropriateReelSetID()));
			
			AddBonusToQueue(newBonus1, theQueue);
		}
		
		/// <summary>
		/// Bonus step 1 has no hold time; it is queued inside the free spins round's own task
		/// queue, not the main queue.
		/// </summary>
		private void AddTransInBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus2 = new BonusInformation();
			
			newBonus2.eTaskType =  BonusRoundTasks.BONUS;
			newBonus2.iUniqueID = 1;
			newBonus2.fTimeToShowTriggered = 0.0f;
			newBonus2.fTimeToTransitionOutOf = 0.0f;
			newBonus2.line.winningLineType = WinningLineTypes.BONUS;
			
			AddBonusToQueue(newBonus2, theQueue);
		}

		/// <summary>
		/// Builds the free spins round, ID 4, handled by the base class, with a count of 5. It uses
		/// its own payout task queue, which starts with trans-in B. Because bNeedsToShowPaylineInfo
		/// is set first, SetWinningLinesForBonus adds the bonus line to reel set 0's winning lines.
		/// </summary>
		private void AddFreespinsBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus4 = new BonusInformation();

			newBonus4.bNeedsToShowPaylineInfo      = true;
			newBonus4.bNeedToShowFreeSpinsRemainText = true;
			newBonus4.bNeedToShowTriggeredText = true;
			newBonus4.fTimeToShowTriggered = 0.0f;
			newBonus4.fTimeToTransitionOutOf = 0.0f;
			newBonus4.eTaskType = BonusRoundTasks.FREE_SPINS;
			newBonus4.iFreeSpinCount = 5;
			newBonus4.iUniqueID = 4;
			newBonus4.m_bUsePayoutTaskQueue = true;
			newBonus4.line.winningLineType = WinningLineTypes.BONUS;
			AddTransInBBonusToQueue(newBonus4.m_TaskQueue);
			SetWinningLinesForBonus(newBonus4, GetReelSet(0));
			
			AddBonusToQueue(newBonus4, theQueue);
		}
		
		/// <summary>
		/// Bonus step 2 ends free spins; queued post-pay when the free-spin count reaches 0.
		/// </summary>
		private void AddTransOutABonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		    BonusInformation newBonus2 = new BonusInformation();

			newBonus2.eTaskType =  BonusRoundTasks.BONUS;
			newBonus2.iUniqueID = 2;
			newBonus2.fTimeToShowTriggered = 0.0f;
			newBonus2.fTimeToTransitionOutOf = 0.0f;
			
			AddBonusToQueue(newBonus2, theQueue);
		}

		/// <summary>
		/// Bonus step 3 follows the free spins round. The free-spin and mirrored land overlays are
		/// hidden here, when the step is queued on the triggering base spin, not when the step
		/// later runs.
		/// </summary>
		private void AddTransOutBBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
		    BonusInformation newBonus3 = new BonusInformation();
			
			newBonus3.eTaskType =  BonusRoundTasks.BONUS;
			newBonus3.iUniqueID = 3;
			newBonus3.fTimeToShowTriggered = 0.0f;
			newBonus3.fTimeToTransitionOutOf = 0.0f;

	
			for (int i = 0 ; i < _sprites_WildOverLayFourLand_Free.Length; i++)
			{
				_sprites_WildOverLayFourLand_Free[i].SetFadeLevel(0f);
				_sprites_WildOverLayThreeLand_Free[i].SetFadeLevel(0f);
				_sprites_WildOverLayTwoLand_Free[i].SetFadeLevel(0f);
				_sprites_WildOverLayFourLandFlipped[i].SetFadeLevel(0f);
				_sprites_WildOverLayThreeLandFlipped[i].SetFadeLevel(0f);
				_sprites_WildOverLayTwoLandFlipped[i].SetFadeLevel(0f);
			}
			
			AddBonusToQueue(newBonus3, theQueue);
		}

		/// <summary>
		/// Marks the bonus symbols of a reel set on a bonus's line. Each reel's visible rows are
		/// scanned from row 1, and the scan stops at the first bonus symbol, so each reel adds at
		/// most one. With bonus symbols on reels 0, 2 and 4 the line gets three symbols of interest
		/// and winningSymbolCount 3. The line is added to the reel set only if
		/// bNeedsToShowPaylineInfo is already set.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation bonusInformation, HydraReelSet reelSet)
		{
			int i = 0;
			int j = 0;

			PhantomArrayList<HydraSymbol> symbolsOfBonus = new PhantomArrayList<HydraSymbol>();

			for (i = 0 ; i < reelSet.GetNumberOfReels();  i++)
			{				
				for (j = 1 ; j <= reelSet.GetNumberOfVisibleRowsForReel(i); j++)
				{
					HydraSymbol symbol =	reelSet.GetHydraSymbolImage(i, j);
					
					// If this symbol is of Bonus type...
					if (symbol.IsBonusSymbol())
					{
						bonusInformation.line.AddSymbolOfInterest(i, j);
						bonusInformation.line.SetWinningHydraSymbol(symbol);
						
						symbolsOfBonus.Add(symbol);

						break;	
					}
				} 
			}

			bonusInformation.line.winningSymbolCount = symbolsOfBonus.Size();
			bonusInformation.line.SetSymbolsInPayline(symbolsOfBonus);
			bonusInformation.line.iReelSet = reelSet.GetReelSetID();
			
			if (bonusInformation.bNeedsToShowPaylineInfo)
			{
				reelSet.AddWinningLine(bonusInformation.line);
			}
		}

		/// <summary>
		/// Bonus step 5 handles a retrigger; it stays out of the reel set's winning lines because
		/// bNeedsToShowPaylineInfo is false.
		/// </summary>
		private void AddIncrementFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation newBonus = new BonusInformation();

			newBonus.bNeedsToShowPaylineInfo = false;
            newBonus.eTaskType = BonusRoundTasks.BONUS;
            newBonus.iUniqueID = 5;
			// Set to time to change reels.
            newBonus.fTimeToShowTriggered = 1000.0f; 
            newBonus.fTimeToTransitionOutOf = 0.0f;
            // We want to draw the retrigger bonus here to make sense.
            SetWinningLinesForBonus(newBonus, GetReelSet(1));
            AddBonusToQueue(newBonus, theQueue);
		}

		/// <summary>
		/// Counts bonus symbols in every visible row of every reel of set 1 without stopping at the
		/// first per reel, so two on one reel count as 2. The caller only tests the result for at
		/// least 1.
		/// </summary>
		private int IncrementFreeSpinsTriggerCount()
		{
			int iReel = 0;
			int iRow  = 0;
			int iTriggered = 0;

			HydraReelSet freeSpinsSet = GetReelSet(1);

			for (iReel = 0 ; iReel < freeSpinsSet.GetNumberOfReels();  iReel++)
			{				
				for (iRow = 1 ; iRow <= freeSpinsSet.GetNumberOfVisibleRowsForReel(iReel); iRow++)
				{
					if (IsBonusSymbol(freeSpinsSet.GetSymbolImageIndex(iReel, iRow)))
					{
						iTriggered++;
					}
				}
			}

			return iTriggered;
		}
		
		/// <summary>
		/// Advances every overlay, paybox, text and transition sprite once per frame. _sprite_Timer
		/// and _sprite_sounds are updated here too though neither is drawn; the bonus steps wait on
		/// the timer's queue and the sound queue plays the game sounds.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();

			int i = 0;
 					
			for (i = 0 ; i < 5; i++)
			{
				_sprites_WildOverLayFourLand[i].Update();
				_sprites_WildOverLayThreeLand[i].Update();
				_sprites_WildOverLayTwoLand[i].Update();

				_sprites_WildOverLayFourLand_Free[i].Update();
				_sprites_WildOverLayThreeLand_Free[i].Update();
				_sprites_WildOverLayTwoLand_Free[i].Update();

				_sprites_WildOverLayFourTall_pay[i].Update();
				_sprites_WildOverLayThreeTall_pay[i].Update();
				_sprites_WildOverLayTwoTall_pay[i].Update();

				_sprites_WildOverLayFourLandFlipped[i].Update();
				_sprites_WildOverLayThreeLandFlipped[i].Update();
				_sprites_WildOverLayTwoLandFlipped[i].Update();

				_sprites_WildOverLayFourLandParticle[i].Update();
				_sprites_WildOverLayThreeLandParticle[i].Update();
				_sprites_WildOverLayTwoLandParticle[i].Update();

				_sprites_WildOverLayFourTall_pay_Flipped[i].Update();
				_sprites_WildOverLayThreeTall_pay_Flipped[i].Update();
				_sprites_WildOverLayTwoTall_pay_Flipped[i].Update();

			}

			for (i = 0 ; i < _sprites_Payboxes.Length; i++)
			{
				_sprites_Payboxes[i].Update();
			}

			_sprite_Timer.Update();
			_spriteReelFrameBackground.Update();
			
			_sprite_SymbolPayFont.Update();

			//Free spin sprites
			_sprite_FreeGameTriggered.Update();
			_sprite_FreeSpinsRetrigger.Update();
			_sprite_TransInFont.Update();
			_sprite_RetriggerFont.Update();
			_sprite_TransOutFont.Update();
			_sprite_FreeSpinsDone.Update();
			_sprite_FreeGameInfoText1.Update();
			_sprite_FreeGameInfoText2.Update();
			
			_sprite_sounds.Update();
		}

		private void Update1DSpriteArray(PhantomSprite[] pSprite, int iIStart)
		{
			int i = 0;

			for (i = iIStart ; i < pSprite.Length; i++)
			{
				pSprite[i].Update();
			}
		}
		
		/// <summary>
		/// Runs the Update method of the bonus step started by InitBonus, using the same ID
		/// mapping.
		/// </summary>
		public override void UpdateBonus()
		{
			switch(GetCurrentBonusID())
			{
				case 0:
				{
					UpdateTransInABonus();
					break;
				}
				case 1:
				{
					UpdateTransInBBonus();
					break;
				}
				case 2:
				{
					UpdateTransOutABonus();
					break;
				}
				case 3:
				{
					UpdateTransOutBBonus();
					break;
				}
				case 5:
				{
					UpdateRetriggerBonus();
					break;		
				}
				default:
				{
					base.UpdateBonus();
					break;
				}
			}	
		}
		
		/// <summary>
		/// Ends the retrigger step once its 3000 ms timer has finished.
		/// </summary>
		private void UpdateRetriggerBonus()
		{
			if (_sprite_Timer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// When reels 0-3 land, the next reel is told to stop, so reels stop one after another from
		/// left to right. In base spins, one bonus symbol on reel 0 plays h1, then one on reel 2
		/// plays h2, and one on reel 4 plays h3; a bonus on reels 0, 2 and 4 gives all three, while
		/// none on reel 0 gives none. m_nBonusTriggerSoundsPlayed keeps that order and is cleared
		/// each spin.
		/// </summary>
		public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
		{			
			// Call base method to do any regular operations.
			base.HandleReelLandedEvent(iReelSetID, iReelID);

			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet reelSet = GetReelSet(iReelSetID);
			
			if (iReelID < 4)
			{
				reelSet.StopReel(iReelID + 1, 0);
				_assetMap.sample_rstop3.Play();
			}
			
			if ((!IsDoingFreeSpins) && GetNumberOfSymbolsOnReel(iReelSetID, iReelID, 10) == 1 
			    && iReelID == 0)
			{
				_sprite_sounds.QueuePlaySound(fTime, _assetMap.sample_h1);
				m_nBonusTriggerSoundsPlayed = 1;
			}
			
			if ((!IsDoingFreeSpins) && GetNumberOfSymbolsOnReel(iReelSetID, iReelID, 10) == 1 &&  m_nBonusTriggerSoundsPlayed == 1 
			    && iReelID == 2)
			{
				_sprite_sounds.QueuePlaySound(fTime, _assetMap.sample_h2);
				m_nBonusTriggerSoundsPlayed = 2;
			}
			
			if ((!IsDoingFreeSpins) && GetNumberOfSymbolsOnReel(iReelSetID, iReelID, 10) == 1 &&  m_nBonusTriggerSoundsPlayed == 2 
				 && iReelID == 4)
			{
				_sprite_sounds.QueuePlaySound(fTime, _assetMap.sample_h3);
			}

			_assetMap.sample_rstop3.Play();
		}

		/// <summary>
		/// After a reel's bounce, two or more wilds on it are treated as a stack. The four-stack
		/// overlays are the default choice and stay at the reel centre; three- or two-stacks switch
		/// to their own overlays and positions. In base spins pFree_WildSprite stays a new sprite
		/// that nothing draws, so the fade and animation queued on it have no visible effect.
		/// </summary>
		public override void OnBounceFinished(int iReelSetID, int iReelID)
		{
			base.OnBounceFinished(iReelSetID, iReelID);
			float fTime = PhantomUtil.PhantomGetTimeMS();

			HydraReelSet reelSet = GetReelSet(iReelSetID);
			int iNumberOfSybmols = reelSet.GetNumberOfSymbolsOnReel(iReelID, 0);

			if (iNumberOfSybmols > 1)
			{
				PhantomSprite pWildSprite = new PhantomSprite();
				PhantomSprite pFree_WildSprite = new PhantomSprite();
				PhantomSprite pWildParticleSprite = new PhantomSprite();
				PhantomPoint middlePosition = GetRectForReel(iReelID).Center();

				// The symbol in visible row 1 tells whether the stack starts at the top of the
				// reel.
				int iSymbolIndex = reelSet.GetSymbolImageIndex(iReelID, 1);

				if (IsDoingFreeSpins)
				{
					pWildSprite = _sprites_WildOverLayFourLandFlipped[iReelID];
					pFree_WildSprite = _sprites_WildOverLayFourLand_Free[iReelID];
					pWildParticleSprite = _sprites_WildOverLayFourLandParticle[iReelID];
				}
				else
				{
					pWildSprite = _sprites_WildOverLayFourLand[iReelID];
					pWildParticleSprite = _sprites_WildOverLayFourLandParticle[iReelID];	
				}

				_assetMap.sample_wild.Play();
																									
				if (iNumberOfSybmols == 3)
				{ 
					if (IsDoingFreeSpins)
					{
						pWildSprite                     = _sprites_WildOverLayThreeLandFlipped[iReelID];
						pFree_WildSprite                = _sprites_WildOverLayThreeLand_Free[iReelID];
						pWildParticleSprite             = _sprites_WildOverLayThreeLandParticle[iReelID];
					}
					else
					{
						pWildSprite                    = _sprites_WildOverLayThreeLand[iReelID];
						pWildParticleSprite            = _sprites_WildOverLayThreeLandParticle[iReelID];
					}
											
					//The sprite is determined by the position of the first wild
					if (iSymbolIndex == 0)
					{
						middlePosition = reelSet.GetSymbolMidPosition(iReelID, 2);

					}
					else
					{
						middlePosition = reelSet.GetSymbolMidPosition(iReelID, 3);
					}

					_assetMap.sample_wild.Play();
				}
				else if (iNumberOfSybmols == 2)
				{
					if (IsDoingFreeSpins)
					{
						pWildSprite                     = _sprites_WildOverLayTwoLandFlipped[iReelID];
						pFree_WildSprite                = _sprites_WildOverLayTwoLand_Free[iReelID];
						pWildParticleSprite             = _sprites_WildOverLayTwoLandParticle[iReelID];
					}
					else
					{
						pWildSprite                     = _sprites_WildOverLayTwoLand[iReelID];
						pWildParticleSprite             = _sprites_WildOverLayTwoLandParticle[iReelID];
					}
					
					//The sprite is determined by the position of the first wild
					if (iSymbolIndex == 0)
					{				
						middlePosition = reelSet.GetSymbolMidPosition(iReelID, 1);
						middlePosition.y += _assetMap.Coords.GetRect(7).h / 2f;
						
						if (IsDoingFreeSpins)
						{
							_sprites_WildOverLayTwoLandFlipped[iReelID].SetMidPosition(middlePosition);
							_sprites_WildOverLayTwoLand_Free[iReelID].SetMidPosition(middlePosition);
							_sprites_WildOverLayTwoLandParticle[iReelID].SetMidPosition(middlePosition);
						}
						else
						{
							_sprites_WildOverLayTwoLand[iReelID].SetMidPosition(middlePosition);
							_sprites_WildOverLayTwoLandParticle[iReelID].SetMidPosition(middlePosition);
						}
					}
					else
					{
						middlePosition = reelSet.GetSymbolMidPosition(iReelID, 4);
						middlePosition.y -= _assetMap.Coords.GetRect(7).h / 2f;
					}
					
					_assetMap.sample_wild.Play();
				}  
					
				// The chosen overlays fade in at once and start animating; the particle effect
				// starts immediately at the same point.
				pWildSprite.SetMidPosition(middlePosition);
				pWildSprite.QueueFadeFromCurrent(fTime, 1f, 0f);
		    	pWildSprite.QueueStartAnimation(fTime);
	
				pFree_WildSprite.SetMidPosition(middlePosition);
				pFree_WildSprite.QueueFadeFromCurrent(fTime, 1f, 0f);
		    	pFree_WildSprite.QueueStartAnimation(fTime);
				
				pWildParticleSprite.SetMidPosition(middlePosition);
				pWildParticleSprite.StartAnimation();
			}
			
			// During free spins, each reel that lands showing one bonus symbol plays the bonus
			// sound.
			if (IsDoingFreeSpins && (GetNumberOfSymbolsOnReel(iReelSetID, iReelID, 10) == 1 ))
			{
				_sprite_sounds.QueuePlaySound(fTime, _assetMap.sample_bonus);
			}
		}

		/// <summary>
		/// Gives the layer in a symbol's AE composition that holds its particle replacement sprite:
		/// 3 for symbols 0 and 1, 1 for symbols 2, 3 and 10, and 0 for any other ID.
		/// </summary>
		private int GetParticleLayerIDForSymbolAnimation(int iSymbolID)
		{
			switch(iSymbolID)
			{
				case 1:
				{
					return 3;
				}
				case 2:
				{
					return 1;
				}
				case 3:
				{
					return 1;
				}
				case 0:
				{
					return 3;
				}
				case 10:
				{
					return 1;
				}
				default:
				{
					break;
				}
			}

			return 0;
		}

		/// <summary>
		/// Gives a fresh clone of the particle system for symbols 0-3 and 10; other IDs get null,
		/// but callers only reach this for symbols with an AE animation, which are those five.
		/// </summary>
		private PhantomParticleSystem GetParticleSystemForSymbolAnimation(int iSymbolID)
		{
			switch(iSymbolID)
			{
				case 1:
				{
					return _assetMap.particle_SymA.Clone();
				}
				case 2:
				{
					return _assetMap.particle_SymB.Clone();
				}
				case 3:
				{
					return _assetMap.particle_SymC.Clone();
				}
				case 0:
				{
					return _assetMap.particle_Wild.Clone();
				}
				case 10:
				{
					return _assetMap.particle_SymBns.Clone();
				}
				default:
				{
					break;
				}
			}

			return null;
		}

		/// <summary>
		/// For a LINE win, shows the credits won at the line's first symbol, then handles each
		/// winning position from reel 0 onward. iRow is used as the reel index: it pairs with the
		/// payline's row on that reel to form ssp.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			
			int iRow = 0;
			int currentReelSetID = GetAppropriateReelSetID();
			int[] pPaylineStops;
		
			SlotEventShowWinningLine eShowWinningLine = e as SlotEventShowWinningLine;
			SlotSymbolPosition ssp;
			HydraReelSet	reelSet = GetReelSet(currentReelSetID);
			
			WinningLineInfo tempWLI = eShowWinningLine.winningLines.At(eShowWinningLine.currentShowingIndex);
			float fTime = PhantomUtil.PhantomGetTimeMS();

			int womanSymbolCounter = 0;
			
			if (tempWLI.winningLineType == WinningLineTypes.LINE)
			{
				pPaylineStops = reelSet.GetPaylineShape(tempWLI.paylineIndex);
				
				//Set symbol pay sprite to the location of the first winning symbol and show it.
				HydraSymbol newSymbol = tempWLI.GetSymbolsInPayline().At(womanSymbolCounter);
				
				_sprite_SymbolPayFont.SetMidPosition(newSymbol.GetMidPosition());
				_sprite_SymbolPayFont.SetFadeLevel(1.0f);
				_sprite_SymbolPayFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(tempWLI.creditsWon, true, m_iBetPerLine >= 100));
				
				// A line that wins with 3 symbols handles reels 0, 1 and 2 at the rows the payline
				// shape gives for them.
				for (iRow = 0; iRow < tempWLI.winningSymbolCount; iRow++)
				{
					HydraSymbol symbol = tempWLI.GetSymbolsInPayline().At(iRow);
					
					ssp = new SlotSymbolPosition(iRow, pPaylineStops[iRow]);
					
					// For a symbol with an animation on a reel with at most one wild, the particle
					// replacement on its layer is unloaded and replaced with a new clone each time
					// the line is shown, and attached layers are set to animate together.
					if ((symbol.GetAECompSymbolAnimations().Size() > 0) && (reelSet.GetNumberOfSymbolsOnReel(iRow, 0)) <= 1)
					{
						int iLayerToGarbage = GetParticleLayerIDForSymbolAnimation(symbol.GetIndex());
						AnimatingAEComposition tempComp = symbol.GetAECompSymbolAnimations()[0].GetAEComp();
						PhantomAfterEffectsLayer tempLayer = tempComp.GetLayer(iLayerToGarbage);
						PhantomSprite sprite = tempComp.GetLayer(iLayerToGarbage).GetReplacementSprite();

						if (sprite != null && sprite.GetParticleSystem() != null)
						{
							sprite.GetParticleSystem().Unload();
							sprite.nullPointers();
						}

						tempLayer.SetReplacementSprite(PhantomSpriteFactory.CreateParticleSprite(GetParticleSystemForSymbolAnimation(symbol.GetIndex()), new PhantomPoint(), 1.0f, true, true));
	
						tempComp.SetAttachedLayersToAnimateSimultaneously(true);
					}
					
					// A wild that is part of a stack on its reel is hidden and marked dirty so the
					// stack's pay overlay shows instead; ResetSpinBasedVariables makes it visible
					// again.
					if (((tempWLI.GetSymbolsInPayline().At(iRow).GetIndex() == 0) && (reelSet.GetNumberOfSymbolsOnReel(iRow, 0)) > 1))
					{
						tempWLI.GetSymbolsInPayline().At(iRow).SetVisibility(false);
						tempWLI.GetSymbolsInPayline().At(iRow).SetSymbolAsDirty();
					}
					
					//The pay sprites are corresponding to the location of the first wild
					
					//4 Wilds on reel
					if ((reelSet.GetSymbolImageIndex(ssp.reel, ssp.row) == 0) && IsFourTallOnReel(iRow))
					{
						// During free spins both the mirrored and the unmirrored pay overlays
						// play; the unmirrored one has layers 0-7 disabled by CalibrateFreeSpins,
						// so the two combine like the land overlays. Both fade in at once and fade
						// out and stop at 2000 ms.
						if (IsDoingFreeSpins)
						{
							_sprites_WildOverLayFourTall_pay_Flipped[iRow].QueueFade(fTime, 0f, 1f, 0f);
							_sprites_WildOverLayFourTall_pay_Flipped[iRow].StartAnimation();
							_sprites_WildOverLayFourTall_pay_Flipped[iRow].QueueFade(fTime + 2000f, 1f, 0f, 0f);
							_sprites_WildOverLayFourTall_pay_Flipped[iRow].QueueStopAnimation(fTime + 2000f);

							_sprites_WildOverLayFourTall_pay[iRow].QueueFade(fTime, 0f, 1f, 0f);
							_sprites_WildOverLayFourTall_pay[iRow].StartAnimation();
							_sprites_WildOverLayFourTall_pay[iRow].QueueFade(fTime + 2000f, 1f, 0f, 0f);
							_sprites_WildOverLayFourTall_pay[iRow].QueueStopAnimation(fTime + 2000f);
						}
						else
						{
							_sprites_WildOverLayFourTall_pay[iRow].QueueFade(fTime, 0f, 1f, 0f);
							_sprites_WildOverLayFourTall_pay[iRow].StartAnimation();

							_sprites_WildOverLayFourTall_pay[iRow].QueueFade(fTime + 2000f, 1f, 0f, 0f);
							_sprites_WildOverLayFourTall_pay[iRow].QueueStopAnimation(fTime + 2000f);
						}
					}
					else if ((reelSet.GetSymbolImageIndex(ssp.reel, ssp.row) == 0) && IsThreeTallOnReel(iRow))
					{
						// Three- and two-stack pay overlays take their position from the land
						// overlay OnBounceFinished placed on that reel; the four-stack ones keep
						// the reel centre they were created at.
						if (IsDoingFreeSpins)
						{
							_sprites_WildOverLayThreeTall_pay_Flipped[iRow].SetMidPosition(_sprites_WildOverLayThreeLand_Free[iRow].GetMidPosition());
							_sprites_WildOverLayThreeTall_pay_Flipped[iRow].QueueFade(fTime, 0f, 1f, 0f);
							_sprites_WildOverLayThreeTall_pay_Flipped[iRow].StartAnimation();
							_sprites_WildOverLayThreeTall_pay_Flipped[iRow].QueueFade(fTime + 2000f, 1f, 0f, 0f);
							_sprites_WildOverLayThreeTall_pay_Flipped[iRow].QueueStopAnimation(fTime + 2000f);

							_sprites_WildOverLayThreeTall_pay[iRow].SetMidPosition(_sprites_WildOverLayThreeLand_Free[iRow].GetMidPosition());
							_sprites_WildOverLayThreeTall_pay[iRow].QueueFade(fTime, 0f, 1f, 0f);
							_sprites_WildOverLayThreeTall_pay[iRow].StartAnimation();
							_sprites_WildOverLayThreeTall_pay[iRow].QueueFade(fTime + 2000f, 1f, 0f, 0f);
							_sprites_WildOverLayThreeTall_pay[iRow].QueueStopAnimation(fTime + 2000f);
						}
						else
						{
							_sprites_WildOverLayThreeTall_pay[iRow].SetMidPosition(_sprites_WildOverLayThreeLand[iRow].GetMidPosition());
							_sprites_WildOverLayThreeTall_pay[iRow].QueueFade(fTime, 0f, 1f, 0f);
							_sprites_WildOverLayThreeTall_pay[iRow].StartAnimation();
							_sprites_WildOverLayThreeTall_pay[iRow].QueueFade(fTime + 2000f, 1f, 0f, 0f);
							_sprites_WildOverLayThreeTall_pay[iRow].QueueStopAnimation(fTime + 2000f);
						}
					}
					else if ((reelSet.GetSymbolImageIndex(ssp.reel, ssp.row) == 0) && IsTwoTallOnReel(iRow))
					{
						if (IsDoingFreeSpins)
						{					
							_sprites_WildOverLayTwoTall_pay_Flipped[iRow].SetMidPosition(_sprites_WildOverLayTwoLand_Free[iRow].GetMidPosition());
							_sprites_WildOverLayTwoTall_pay_Flipped[iRow].QueueFade(fTime, 0f, 1f, 0f);
							_sprites_WildOverLayTwoTall_pay_Flipped[iRow].StartAnimation();
							_sprites_WildOverLayTwoTall_pay_Flipped[iRow].QueueFade(fTime + 2000f, 1f, 0f, 0f);
							_sprites_WildOverLayTwoTall_pay_Flipped[iRow].QueueStopAnimation(fTime + 2000f);
							
							_sprites_WildOverLayTwoTall_pay[iRow].SetMidPosition(_sprites_WildOverLayTwoLand_Free[iRow].GetMidPosition());
							_sprites_WildOverLayTwoTall_pay[iRow].QueueFade(fTime, 0f, 1f, 0f);
							_sprites_WildOverLayTwoTall_pay[iRow].StartAnimation();
							_sprites_WildOverLayTwoTall_pay[iRow].QueueFade(fTime + 2000f, 1f, 0f, 0f);
							_sprites_WildOverLayTwoTall_pay[iRow].QueueStopAnimation(fTime + 2000f);
						}
						else
						{
							_sprites_WildOverLayTwoTall_pay[iRow].SetMidPosition(_sprites_WildOverLayTwoLand[iRow].GetMidPosition());
							_sprites_WildOverLayTwoTall_pay[iRow].QueueFade(fTime, 0f, 1f, 0f);
							_sprites_WildOverLayTwoTall_pay[iRow].StartAnimation();
							_sprites_WildOverLayTwoTall_pay[iRow].QueueFade(fTime + 2000f, 1f, 0f, 0f);
							_sprites_WildOverLayTwoTall_pay[iRow].QueueStopAnimation(fTime + 2000f);
						}
					}


					// Plays symbol_02 for the first winning symbol with ID 0-3 while a celebration
					// level above 0 is active, at most once per spin.
					if (ShouldPlaySoundOnWomenSymbolPayline(reelSet.GetSymbolImageIndex(ssp.reel, ssp.row)) 
						&& (_bIsPlayingWomanSymbolSound == false) 
						&& (pSlotCelebrationManager.GetCurrentCelebrationLevel() > 0))
					{
							_assetMap.sample_symbol_02.Play();
							_bIsPlayingWomanSymbolSound = true;
					}
			
					// Symbols 4-9 have no AE animation, so a paybox particle marks them instead.
					if (SymbolShouldHavePaybox(reelSet.GetSymbolImageIndex(ssp.reel, ssp.row)))
					{
						PlayPayBoxAnimation(fTime, _sprites_Payboxes, ssp, reelSet);
					}
				}
			}
		}
		
		private void Play1DPayAnimations(float fTime, PhantomSprite[] sprites_pSprites, SlotSymbolPosition slotSymbolPostion_ssp, HydraReelSet reelSet_pSet)
		{
			sprites_pSprites[slotSymbolPostion_ssp.reel].SetMidPosition(reelSet_pSet.GetHydraSymbolImage(slotSymbolPostion_ssp.reel, slotSymbolPostion_ssp.row).GetMidPosition());
			sprites_pSprites[slotSymbolPostion_ssp.reel].StartAnimation();
			sprites_pSprites[slotSymbolPostion_ssp.reel].QueueStopAnimation(fTime + 2000.0f);

			if (sprites_pSprites[slotSymbolPostion_ssp.reel].GetAEComp() != null)
			{
				sprites_pSprites[slotSymbolPostion_ssp.reel].QueueFadeFromCurrent(fTime, 				1f, 1f);
				sprites_pSprites[slotSymbolPostion_ssp.reel].QueueFadeFromCurrent(fTime + 2000f, 	0f,	0f);
			}
		}

		/// <summary>
		/// Counts wilds on the given reel of the reel set in play; the three checks below test for
		/// exactly 4, 3 or 2.
		/// </summary>
		private bool IsFourTallOnReel(int iReel)
		{	
			if (GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), iReel, 0) == 4) return true;
			return false;
		}
		
		private bool IsThreeTallOnReel(int iReel)
		{	
			if (GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), iReel, 0) == 3) return true;
			return false;
		}
		
		private bool IsTwoTallOnReel(int iReel)
		{	
			if (GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), iReel, 0) == 2) return true;
			return false;
		}
		
		/// <summary>
		/// There is one paybox per reel, so a later winning line on the same reel moves it to the
		/// new symbol. It starts at ftime, fades in, and is stopped and faded out at 2000 ms.
		/// </summary>
		private void PlayPayBoxAnimation(float ftime, PhantomSprite[] sprites_PayboxSymbols, SlotSymbolPosition slotSymbolPosition_ssp, HydraReelSet reelSet_pSet)
		{
			sprites_PayboxSymbols[slotSymbolPosition_ssp.reel].SetMidPosition(reelSet_pSet.GetHydraSymbolImage(slotSymbolPosition_ssp.reel, slotSymbolPosition_ssp.row).GetMidPosition());
			sprites_PayboxSymbols[slotSymbolPosition_ssp.reel].QueueStartAnimation(ftime);
			sprites_PayboxSymbols[slotSymbolPosition_ssp.reel].QueueStopAnimation(ftime + 2000.0f);
			sprites_PayboxSymbols[slotSymbolPosition_ssp.reel].QueueFadeFromCurrent(ftime, 1f, 1f);
			sprites_PayboxSymbols[slotSymbolPosition_ssp.reel].QueueFadeFromCurrent(ftime + 2000f, 0f, 0f);
		}

		/// <summary>
		/// True for symbols 0, 1, 2 and 3.
		/// </summary>
		private bool ShouldPlaySoundOnWomenSymbolPayline(int iSymbol)
		{
			bool playSample = false;
			
			if (iSymbol == 0 || iSymbol == 1 || iSymbol == 2 || iSymbol == 3)
			{
				playSample = true;
			}
			
			return playSample;
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 4);
		}

		// Very primitive, but will do for the time being.
		private PhantomRect GetRectForReel(int iReelID)
		{
			// Reel IDs 0-4 give coordinate rects 2-6; for example reel 3 gives rect 5.
			return _assetMap.Coords.GetRect(_iRectIndices[iReelID]);
		}

		private bool SymbolIsBonus(int iSymbolType) 
		{ 
			return (iSymbolType == 10); 
		}

		private bool SymbolIsWild(int iSymbolType) 
		{ 
			return (iSymbolType == 0); 
		}
		
		/// <summary>
		/// True for symbols 4 through 9, the ones InitSymbolLists gives no AE animation.
		/// </summary>
		private bool SymbolShouldHavePaybox(int iSymbolType)
		{
			if (iSymbolType == 4    ||
			    iSymbolType == 5    ||
			    iSymbolType == 6    ||
			    iSymbolType == 7	||
			    iSymbolType == 8	||
			    iSymbolType == 9)
			{
				return true;
			}

			return false;
		}
		
		/// <summary>
		/// Replaces the base celebration manager with FireMoonCelebrations, which later code casts
		/// to. Levels 0, 1 and 2 get thresholds 0, 20 and 30, and levels 1 and 2 get their own
		/// exclamation samples.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			pSlotCelebrationManager = new FireMoonCelebrations(ShowAsCash, _assetMap);
			
            pSlotCelebrationManager.InitBaseSamples(_assetMap.sample_b, _assetMap.samples_stinger);

            pSlotCelebrationManager.InitFreeSpinSamples(_assetMap.sample_fs_loop, _assetMap.sample_fs_rollup_loop, _assetMap.sample_fs_rollup_snap);

            pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
            pSlotCelebrationManager.SetThreshold(0,  0.00f);
            pSlotCelebrationManager.SetThreshold(1,  20.00f);
            pSlotCelebrationManager.SetThreshold(2,  30.00f);
			
			pSlotCelebrationManager.SetWinExclamationSample(_assetMap.sample_Base_2, 1);
			pSlotCelebrationManager.SetWinExclamationSample(_assetMap.sample_Base_3, 2);
		}
		
		/// <summary>
		/// The reel frame is drawn after the base plate so it sits on top of it.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

			_spriteReelFrameBackground.Draw();
		}
		
		/// <summary>
		/// Info texts are drawn first, under the wild overlays. Free spins draw the mirrored land
		/// overlays, the free-spin land copies and the mirrored pay overlays; base spins draw the
		/// plain land overlays. Plain pay overlays and particles are drawn in both modes, and the
		/// pay text last, on top.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			int i = 0;
			
			_sprite_FreeGameInfoText1.Draw();
			_sprite_FreeGameInfoText2.Draw();

			for (i = 0 ; i < 5; i++)
			{
				if (IsDoingFreeSpins)
				{
					_sprites_WildOverLayFourLandFlipped[i].Draw();
					_sprites_WildOverLayThreeLandFlipped[i].Draw();
					_sprites_WildOverLayTwoLandFlipped[i].Draw();

					_sprites_WildOverLayFourLand_Free[i].Draw();
					_sprites_WildOverLayThreeLand_Free[i].Draw();
					_sprites_WildOverLayTwoLand_Free[i].Draw();
					
					_sprites_WildOverLayFourTall_pay_Flipped[i].Draw();
					_sprites_WildOverLayThreeTall_pay_Flipped[i].Draw();
					_sprites_WildOverLayTwoTall_pay_Flipped[i].Draw();
				}
				else
				{
					_sprites_WildOverLayFourLand[i].Draw();
					_sprites_WildOverLayThreeLand[i].Draw();
					_sprites_WildOverLayTwoLand[i].Draw();
				}

				_sprites_WildOverLayFourTall_pay[i].Draw();
				_sprites_WildOverLayThreeTall_pay[i].Draw();
				_sprites_WildOverLayTwoTall_pay[i].Draw();
				
                _sprites_WildOverLayFourLandParticle[i].Draw();
				_sprites_WildOverLayThreeLandParticle[i].Draw();
				_sprites_WildOverLayTwoLandParticle[i].Draw();
			}

			_sprite_SymbolPayFont.Draw();
		}

		private void Draw1DSpriteArray(PhantomSprite[] pSprite, int iIStart, bool bClipSpriteToReel, bool bClipSpriteToSymbol)
		{
			int i = 0;

			for (i = iIStart ; i < pSprite.Length; i++)
			{
				if (bClipSpriteToReel)
				{
					DrawUtils.AddClipRect(GetRectForReel(i));
				}
				else if (bClipSpriteToSymbol)
				{
					var rectSymbol = new PhantomRect();
					DrawUtils.AddClipRect(rectSymbol.CreateRectFromCenterCoord(pSprite[i].GetMidPosition().x, pSprite[i].GetMidPosition().y, _rect_symbolRect.w, _rect_symbolRect.h));
				}

				pSprite[i].Draw();

				DrawUtils.RemoveLastClipRectAdded();
			}
		}

		/// <summary>
		/// Payboxes are drawn on the payline layer, after the base lines; their fade level decides
		/// whether they show.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			base.RenderPaylineLayer();
			
			int i = 0;

			for (i = 0 ; i < _sprites_Payboxes.Length; i++)
			{
				_sprites_Payboxes[i].Draw();
			}
		}

		/// <summary>
		/// All free-spin transition sprites are drawn every frame; only their fade levels keep them
		/// hidden outside their bonus steps.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			// Do Free Spins stuff
			_sprite_FreeGameTriggered.Draw();
			_sprite_FreeSpinsRetrigger.Draw();
			_sprite_TransInFont.Draw();
			_sprite_RetriggerFont.Draw();
			
			_sprite_FreeSpinsDone.Draw();
			_sprite_TransOutFont.Draw();
		}
		
		/// <summary>
		/// Draws the normal game layers during bonus steps so the reels and overlays stay on screen
		/// under the transitions.
		/// </summary>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();

			RenderGameLayers();
		}
		
		/// <summary>
		/// Switches to free spins: randomizes set 1's reels, makes it active, visible and
		/// broadcasting, turns set 0 off and ends its payline cycling. Layers 8, 6 and 4 of the
		/// mirrored overlays are disabled, and the unmirrored pay overlays get the same layer cuts
		/// as the free-spin land copies.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet freeSpinsSet = GetReelSet(1);
			HydraReelSet classicSpins = GetReelSet(0);

			// Randomize the free spins set so the game has some random start.

			freeSpinsSet.RandomizeReels();

			freeSpinsSet.SetIsActive(true);
			freeSpinsSet.SetIsVisible(true);
			freeSpinsSet.SetDoBroadcastLineInfo(true);
			
			classicSpins.SetIsActive(false);
			classicSpins.SetIsVisible(false);
			classicSpins.SetDoBroadcastLineInfo(false);

			classicSpins.EndPaylineCycle(false);
			_sprite_SymbolPayFont.SetFadeLevel(0f);
			
			for (int i = 0 ; i < _sprites_WildOverLayFourLandFlipped.Length; i++)
			{
				_sprites_WildOverLayFourLandFlipped[i].QueueDisableAECompLayer(fTime, 8, true);
				_sprites_WildOverLayThreeLandFlipped[i].QueueDisableAECompLayer(fTime, 6, true);
				_sprites_WildOverLayTwoLandFlipped[i].QueueDisableAECompLayer(fTime, 4, true);
				
				_sprites_WildOverLayFourTall_pay_Flipped[i].QueueDisableAECompLayer(fTime, 8, true);
				_sprites_WildOverLayThreeTall_pay_Flipped[i].QueueDisableAECompLayer(fTime, 6, true);
				_sprites_WildOverLayTwoTall_pay_Flipped[i].QueueDisableAECompLayer(fTime, 4, true);
				
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 0 , true);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 1 , true);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 2 , true);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 3 , true);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 4 , true);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 5 , true);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 6 , true);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 7 , true);
				
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime , 0 , true); 
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 1 , true);
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 2 , true);
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 3 , true);
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 4 , true);
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 5 , true);
				
				_sprites_WildOverLayTwoTall_pay[i].QueueDisableAECompLayer(fTime,  0 , true);
				_sprites_WildOverLayTwoTall_pay[i].QueueDisableAECompLayer(fTime,  1 , true);
				_sprites_WildOverLayTwoTall_pay[i].QueueDisableAECompLayer(fTime,  2 , true);
				_sprites_WildOverLayTwoTall_pay[i].QueueDisableAECompLayer(fTime,  3 , true);
			}
		}

		/// <summary>
		/// Switches back to base spins. Countup duration 2 is set before the base call and is set
		/// back to 8110 by ResetSpinBasedVariables. The loop re-enables layers 8, 6 and 4 and the
		/// pay overlay layers CalibrateFreeSpins disabled; the free-spin land copies keep their
		/// layers disabled. At celebration level 2 the win-meter flag is set.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			_assetMap.fCountupDurations[2] = 32052.0f;
			base.CalibrateNormalSpins();
			
			float fTime = PhantomUtil.PhantomGetTimeMS();
			HydraReelSet freeSpinsSet = GetReelSet(1);
			HydraReelSet classicSpins = GetReelSet(0);
			
			freeSpinsSet.SetIsActive(false);
			freeSpinsSet.SetIsVisible(false);
			freeSpinsSet.SetDoBroadcastLineInfo(false);
			freeSpinsSet.EndPaylineCycle(true);
			
			classicSpins.SetIsActive(true);
			classicSpins.SetIsVisible(true);
			classicSpins.SetDoBroadcastLineInfo(true);

			_sprite_SymbolPayFont.SetFadeLevel(0f);

			for (int i = 0 ; i < _sprites_WildOverLayFourLandFlipped.Length; i++)
			{
				_sprites_WildOverLayFourLand[i].QueueDisableAECompLayer(fTime, 8, false);
				_sprites_WildOverLayThreeLand[i].QueueDisableAECompLayer(fTime, 6, false);
				_sprites_WildOverLayTwoLand[i].QueueDisableAECompLayer(fTime, 4, false);
				
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 8, false);
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 6, false);
				_sprites_WildOverLayTwoTall_pay[i].QueueDisableAECompLayer(fTime, 4, false);		
				
				_sprites_WildOverLayFourLandFlipped[i].QueueDisableAECompLayer(fTime, 8, false);
				_sprites_WildOverLayThreeLandFlipped[i].QueueDisableAECompLayer(fTime, 6, false);
				_sprites_WildOverLayTwoLandFlipped[i].QueueDisableAECompLayer(fTime, 4, false);
				
				_sprites_WildOverLayFourTall_pay_Flipped[i].QueueDisableAECompLayer(fTime, 8, false);
				_sprites_WildOverLayThreeTall_pay_Flipped[i].QueueDisableAECompLayer(fTime, 6, false);
				_sprites_WildOverLayTwoTall_pay_Flipped[i].QueueDisableAECompLayer(fTime, 4, false);

				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 0 , false);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 1 , false);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 2 , false);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 3 , false);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 4 , false);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 5 , false);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 6 , false);
				_sprites_WildOverLayFourTall_pay[i].QueueDisableAECompLayer(fTime, 7 , false);

				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime , 0 , false); 
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 1 , false);
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 2 , false);
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 3 , false);
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 4 , false);
				_sprites_WildOverLayThreeTall_pay[i].QueueDisableAECompLayer(fTime, 5 , false);

				_sprites_WildOverLayTwoTall_pay[i].QueueDisableAECompLayer(fTime,  0 , false);
				_sprites_WildOverLayTwoTall_pay[i].QueueDisableAECompLayer(fTime,  1 , false);
				_sprites_WildOverLayTwoTall_pay[i].QueueDisableAECompLayer(fTime,  2 , false);
				_sprites_WildOverLayTwoTall_pay[i].QueueDisableAECompLayer(fTime,  3 , false);
			}
			
			if (pSlotCelebrationManager.GetCurrentCelebrationLevel() == 2)
			{
				((FireMoonCelebrations)(pSlotCelebrationManager))._bShouldPlayWinmeter = true;
			}
		}

		/// <summary>
		/// Hides all payboxes when payline cycling ends.
		/// </summary>
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();

			for(int i = 0 ; i < _sprites_Payboxes.Length; i++)
			{
				_sprites_Payboxes[i].SetFadeLevel(0.0f);
			}
		}

		/// <summary>
		/// Clears per-spin state before a spin: the bonus sound counter, the woman-symbol and
		/// retrigger flags, and countup durations 1 and 2 (1295 and 8110). Overlays of the current
		/// mode only are hidden, and particles are killed.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			m_nBonusTriggerSoundsPlayed = 0;
			_assetMap.fCountupDurations[1] = 1295f;
			_assetMap.fCountupDurations[2] = 8110.0f;
			_bIsPlayingWomanSymbolSound = false;
			_bHasIncremented = false;
			
			_sprite_SymbolPayFont.SetFadeLevel(0f);
			
			for (int i = 0 ; i < 5; i++)
			{
				_sprites_WildOverLayFourLandParticle[i].KillParticles();
				_sprites_WildOverLayThreeLandParticle[i].KillParticles();
				_sprites_WildOverLayTwoLandParticle[i].KillParticles();
				
				_sprites_WildOverLayFourTall_pay[i].SetFadeLevel(0f);
				_sprites_WildOverLayThreeTall_pay[i].SetFadeLevel(0f);
				_sprites_WildOverLayTwoTall_pay[i].SetFadeLevel(0f);
				
				if (IsDoingFreeSpins)
				{
					_sprites_WildOverLayFourLand_Free[i].SetFadeLevel(0f);
					_sprites_WildOverLayThreeLand_Free[i].SetFadeLevel(0f);
					_sprites_WildOverLayTwoLand_Free[i].SetFadeLevel(0f);
					
					_sprites_WildOverLayFourLandFlipped[i].SetFadeLevel(0f);
					_sprites_WildOverLayThreeLandFlipped[i].SetFadeLevel(0f);
					_sprites_WildOverLayTwoLandFlipped[i].SetFadeLevel(0f);
					
					_sprites_WildOverLayFourTall_pay_Flipped[i].SetFadeLevel(0f);
					_sprites_WildOverLayThreeTall_pay_Flipped[i].SetFadeLevel(0f);
					_sprites_WildOverLayTwoTall_pay_Flipped[i].SetFadeLevel(0f);
				}
				else
				{
					_sprites_WildOverLayFourLand[i].SetFadeLevel(0f);
					_sprites_WildOverLayThreeLand[i].SetFadeLevel(0f);
					_sprites_WildOverLayTwoLand[i].SetFadeLevel(0f);
				}
				
				_sprites_Payboxes[i].KillParticles();
			}
			
			// Walks the reel set in play, makes every symbol visible again after
			// HandleShowWinningLine hid stacked wilds, and unloads the particle replacements it
			// attached.
			HydraReelSetIterator it = new HydraReelSetIterator(GetReelSet(GetAppropriateReelSetID()), false);
			while (it.GetNext())
			{
				it.pSymbol.SetVisibility(true);

				if (it.pSymbol.GetAECompSymbolAnimations().Size() > 0)
				{
					int iLayerToGarbage = GetParticleLayerIDForSymbolAnimation(it.pSymbol.GetIndex());
					AnimatingAEComposition tempComp = it.pSymbol.GetAECompSymbolAnimations()[0].GetAEComp();
					PhantomSprite sprite = tempComp.GetLayer(iLayerToGarbage).GetReplacementSprite();
				
					if (sprite != null && sprite.GetParticleSystem() != null)
					{
						sprite.GetParticleSystem().Unload();
						sprite.nullPointers();
					}
				}
			}
		}

		private void Fade1DSpriteArray(PhantomSprite[] pSprite, int iIStart, float fTime)
		{
			int i = 0;

			for (i = iIStart ; i < pSprite.Length; i++)
			{
				pSprite[i].ClearActionsQueue();
				pSprite[i].QueueStopAnimation(fTime + 2000);
				pSprite[i].QueueFadeFromCurrent(fTime, 0f, 0f);
			}
		}

		/// <summary>
		/// 1 while free spins are running, 0 otherwise; used as the reel set ID throughout.
		/// </summary>
		protected int GetAppropriateReelSetID()
		{
			if (IsDoingFreeSpins) return 1;
			else return 0;
		}	

		#region Fire Moon Full Game Sounds

		/// <summary>
		/// Intro music comes from the asset map.
		/// </summary>
		public override PhantomSample GetIntroMusic()
		{
			return _assetMap.sample_fm_intro;
		}

		/// <summary>
		/// Picks the reel-spin music before the base call so the base starts the chosen sample.
		/// </summary>
		public override void StartStoryboardMusic(float fFadeInTime)
		{		
			m_pSampleStoryBoardMusic = _assetMap.samples_rs[_random_ReelSpinMusic.GetNextIndex()];
	
			base.StartStoryboardMusic(fFadeInTime);
		}		
	
		#endregion

		/// <summary>
		/// Adds test controls: free spins are armed first, then one button per symbol (A-I are IDs
		/// 1-9, then wild 0 and bonus 10) and a button that sets free spins to 1.
		/// </summary>
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			
			CheatTriggerFreeSpins();

			pCheatWindow.AddPickemCheatWindow();

			pCheatWindow.AddPickemCheatButton("A Symbols",          CheatSymbolA,     0, false);
			pCheatWindow.AddPickemCheatButton("B Symbols",          CheatSymbolB,     0, false);
			pCheatWindow.AddPickemCheatButton("C Symbols",          CheatSymbolC,     0, false);
			pCheatWindow.AddPickemCheatButton("D Symbols",          CheatSymbolD,     0, false);
			pCheatWindow.AddPickemCheatButton("E Symbols",          CheatSymbolE,     0, false);
			pCheatWindow.AddPickemCheatButton("F Symbols",          CheatSymbolF,     0, false);
			pCheatWindow.AddPickemCheatButton("G Symbols",          CheatSymbolG,     0, false);			
			pCheatWindow.AddPickemCheatButton("H Symbols",          CheatSymbolH,     0, false);
			pCheatWindow.AddPickemCheatButton("I Symbols",          CheatSymbolI,     0, false);
			pCheatWindow.AddPickemCheatButton("Wild Symbols",       CheatSymbolWild,  0, false);
			pCheatWindow.AddPickemCheatButton("Bonus Symbols",      CheatSymbolBonus, 0, false);
			pCheatWindow.AddCustomCheat		 (" Set Free Spins to 1", CheatSetFreeSpinsToOne, true);
		
		
		}

		/// <summary>
		/// For both reel sets, finds a random stop on each of the five reels that lands symbol 10
		/// and hands these stops to the free-spin trigger control. The stops are computed once,
		/// when the window is built.
		/// </summary>
		private void CheatTriggerFreeSpins()
		{			
			int j = 0;
			int[][][] stops = new int[2][][];
					
			for (int k = 0; k < 2; k++)
			{
				stops[k] = new int[5][];
				
				for(j = 0 ; j < 5; j++)
				{
					stops[k][j]		= new int[1];       
					stops[k][j][0] = GetReelSet(k).GetReel(j).GetRandomReelStopForDesiredLandingSymbol(10);
				}
			}
			
			pCheatWindow.ActivateFreeSpinCheat(stops);
		}
		
		/// <summary>
		/// For the reel set in play, moves each reel to a random stop that lands the given symbol
		/// and tells the set to use those stops. The stops array has room for five reels.
		/// </summary>
		private void CheatSymbol(int iSymbolID)
		{
			int i = 0;
			int[][] stops = new int[5][];
			HydraReelSet set = GetReelSet(GetAppropriateReelSetID());

			// Cheat the Symbols First.
			for(i = 0 ; i < set.GetNumberOfReels(); i++)
			{
				stops[i]    = new int[1];
				stops[i][0] = set.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(iSymbolID);

				set.GetReel(i).SetReelPosition(stops[i][0]);
			}

			set.CheatAllReels(stops);
			set.SetReelsToCheat();
		}

		private void CheatSymbolA(ButtonEvent e)
		{
			CheatSymbol(1);
		}

		private void CheatSymbolB(ButtonEvent e)
		{
			CheatSymbol(2);
		}

		private void CheatSymbolC(ButtonEvent e)
		{
			CheatSymbol(3);
		}

		private void CheatSymbolD(ButtonEvent e)
		{
			CheatSymbol(4);
		}

		private void CheatSymbolE(ButtonEvent e)
		{
			CheatSymbol(5);

		}

		private void CheatSymbolF(ButtonEvent e)
		{
			CheatSymbol(6);
		}

		private void CheatSymbolG(ButtonEvent e)
		{
			CheatSymbol(7);
		}

		private void CheatSymbolH(ButtonEvent e)
		{
			CheatSymbol(8);
		}

		private void CheatSymbolI(ButtonEvent e)
		{
			CheatSymbol(9);
		}

		private void CheatSymbolWild(ButtonEvent e)
		{
			CheatSymbol(0);
		}
		
		private void CheatSymbolBonus(ButtonEvent e)
		{
			CheatSymbol(10);
		}		

		/// <summary>
		/// Has effect only while free spins are running.
		/// </summary>
		private void CheatSetFreeSpinsToOne(ButtonEvent e)
		{
			if(IsDoingFreeSpins)
				SetNumberOfFreeSpins(1);
		}

		#region Private Converters

		/// <summary>
		/// True only for symbol 10, the bonus; used by IncrementFreeSpinsTriggerCount.
		/// </summary>
		private bool IsBonusSymbol(int iSymbolType) 
		{ 
			return iSymbolType == 10; 
		}

		#endregion

		/// <summary>
		/// Leaving free spins has no transition time and no fade time.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0.0f;
		}
		
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0.0f;
		}
		
		#endregion

		#region Trigger for game

		public override void InitBonusTriggered()
		{
			GetCurrentBonusID();
			base.InitBonusTriggered();
			
		}
		
		/// <summary>
		/// In base spins, exactly three bonus symbols counted across all reel sets return the alarm
		/// sample; anything else returns null.
		/// </summary>
		public override PhantomSample GetTriggeredFeatureSample(int triggeringSymbol)
		{
			if (!IsDoingFreeSpins)
			{
				if(GetTotalNumberOfSymbolsOnAllReelSets(10, false) == 3){
					return _assetMap.sample_ProgressiveAlarm_5Sec;
				}
			}			
			return null;
		}

		#endregion
	}
}
