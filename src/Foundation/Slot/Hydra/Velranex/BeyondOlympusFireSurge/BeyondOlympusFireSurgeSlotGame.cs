namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
	/// <summary>
	/// A concrete implementation of the HydraReelSlotGame which implements the
	/// specific settings and decisions that were unique to the BeyondOlympusFireSurge game.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
 	public partial class BeyondOlympusFireSurgeSlotGame : HydraReelSlotGame {
		/// <summary>
		/// All the game's assets are loaded into this friendly structure.
		/// </summary>
		private BeyondOlympusFireSurgeAssetMap _assetMap_BOFS;

		/// <summary>
		/// Object that holds all the variables and deals with the fireball movement.
		/// </summary>
		private BeyondOlympusFireSurgeFireballMove _fireballMoveObj;

		/// <summary>
		/// Array to hold all symbols for both base and freeGame reel sets
		/// </summary>
		private HydraSymbol[][] _symbols_SymbolSet;

		/// <summary>
		/// Sprite for the Reel frame - Base Game Composition
		/// </summary>
		private PhantomSprite _sprite_BGReelFrame;

		/// <summary>
		/// Sprite for the Reel frame - Free Spin Game Composition
		/// </summary>
		private PhantomSprite _sprite_FGReelFrame;

		/// <summary>
		/// Sprite for the Reel frame - Active
		/// </summary>
		private PhantomSprite _sprite_ActiveReelFrame;

		/// <summary>
		/// Sprite for the Reel frame Background - Base Game
		/// </summary>
		private PhantomSprite _sprite_BGReelFrameBkg;

		/// <summary>
		/// Sprite for the Reel frame Background - Free Spin Game
		/// </summary>
		private PhantomSprite _sprite_FGReelFrameBkg;

		/// <summary>
		/// Sprite for the Reel frame Background - Active
		/// </summary>
		private PhantomSprite _sprite_ActiveReelFrameBkg;

		/// <summary>
		/// Sprite for the BG to Fg animation.
		/// </summary>
		private PhantomSprite _sprite_FreeSpinTransAnim;

		/// <summary>
		/// Sprite for the BG to Fg animation after the one-time intro animation.
		/// </summary>
		private PhantomSprite _sprite_FreeSpinTransLoopAnim;

		/// <summary>
		/// Background sprite for the free spin intro.
		/// </summary>
		private PhantomSprite _sprite_FreeSpinIntroBG;

		/// <summary>
		/// Sprite for the press to start prompt.
		/// </summary>
		private PhantomSprite _sprite_PressToStart;

		/// <summary>
		/// Sprite for the FG free games retrigger sequence.
		/// </summary>
		private PhantomSprite _sprite_FreeGameRetriggerBanner;

		/// <summary>
		/// Sprite for the Fire Surge Logo sequence.
		/// </summary>
		private PhantomSprite _sprite_FireSurgeLogo;

		/// <summary>
		/// Sprite for the Jackpot Meters.
		/// </summary>
		private PhantomSprite _sprite_JackpotMeterBKGLeft, _sprite_JackpotMeterBKGRight, _sprite_JackpotMeterGrand, _sprite_JackpotMeterMajor,
		_sprite_JackpotMeterMini, _sprite_JackpotMeterMinor;

		/// <summary>
		/// Sprite for the Progressvie meter font.
		/// </summary>
		private PhantomSprite _sprite_JackpotMeterFontLeft, _sprite_JackpotMeterFontRight;

		/// <summary>
		/// Sprite for the Fire particle on the top of screen.
		/// </summary>
		private PhantomSprite _sprite_NormalTopFireParticle;

		/// <summary>
		/// Sprite for the Fire orange particle on the top of screen when Pickem is triggered.
		/// </summary>
		private PhantomSprite _sprite_TopFirePickemTriggerParticle;

		/// <summary>
		/// Dummy timer used to drive bonus events.
		/// </summary>
		private PhantomSprite _sprite_DummyBonusTimer;

		/// <summary>
		/// Dummy timer used to cycle pay lines during a picked reward.
		/// </summary>
		private PhantomSprite _sprite_DummyPayLineCyclicTimer;

		/// <summary>
		/// Contains all sprites that have been created by the initSprite event and need to be updated
		/// and drawn on an update/draw frame.
		/// </summary>
		private System.Collections.Generic.List<PhantomSprite> _sprites_CreatedSpriteList;

		/// <summary>
		/// Contains all the symbols that need to be animating for a payline.
		/// </summary>
		private System.Collections.Generic.List<PhantomSprite> _sprites_PaylineSymbolsSpriteList;

		/// <summary>
		/// Contains all the symbol overlay animations that is going to be shown on screen for a payline.
		/// </summary>
		private System.Collections.Generic.List<PhantomSprite> _sprites_PaylineSymbolOverlaySpriteList;

		/// <summary>
		/// Contains all the symbols have fireballs on them.
		/// </summary>
		private System.Collections.Generic.List<PhantomSprite> _sprites_SymbolsBelowFireballSpriteList;

		/// <summary>
		/// Contains all the zeus symbol overlay animation.
		/// </summary>
		private PhantomSprite[] _sprites_ZeusSymbolOverlay;

		/// <summary>
		/// Contains all the shield symbol overlay animation.
		/// </summary>
		private PhantomSprite[] _sprites_ShieldSymbolOverlay;

		/// <summary>
		/// Contains all the harp symbol overlay animation.
		/// </summary>
		private PhantomSprite[] _sprites_HarpSymbolOverlay;

		/// <summary>
		/// Contains all the hera symbol overlay animation.
		/// </summary>
		private PhantomSprite[] _sprites_HeraSymbolOverlay;

		/// <summary>
		/// Contains all the pegasus symbol overlay animation.
		/// </summary>
		private PhantomSprite[] _sprites_PegasusSymbolOverlay;

		/// <summary>
		/// Contains all the scatter symbol overlay animation.
		/// </summary>
		private PhantomSprite[] _sprites_ScatterSymbolOverlay;

		/// <summary>
		/// Contains all the harp symbol overlay animation.
		/// </summary>
		private PhantomSprite[] _sprites_HarpSymParticleSpriteOverlay;

		/// <summary>
		/// Color for the Payline color base game
		/// </summary>
		private PhantomColor _color_BaseGameLineRendererColor;

		/// <summary>
		/// Color for the Payline color free game
		/// </summary>
		private PhantomColor _color_FreeGameLineRendererColor;

		/// <summary>
		/// Common vector to store the video's mid-point.
		/// </summary>
		public static PhantomPoint point_ScreenMidPoint;

		/// <summary>
		/// Queue FIFO to store all winning lines to display.
		/// </summary>
		private PhantomArrayList<WinningLineInfo> _winningLines_DummyLinesList;

		/// <summary>
		/// Dummy payout acumulator.
		/// </summary>
		private long _lDummyPayoutOffset;

		/// <summary>
		/// Free Spin payout acumulator.
		/// </summary>
		private long _lFreeSpinWinAmount;

		/// <summary>
		/// Int array to hold all the progressive jackpot prize values
		/// </summary>
		private int[] _iArrayProgressivePrizeValues;

		/// <summary>
		/// Counter to switch the jackpot displays at the top meters.
		/// </summary>
		private int _iProgressiveJackPotSwitchCounter;

		/// <summary>
		/// Bool to check if the grand and minor jackpots set are active
		/// </summary>
		private bool _bIsGrandAndMinorJackpotSetActive;

		/// <summary>
		/// A list of reel fireball objects for looping animation for invisible rows.
		/// </summary>
		private BeyondOlympusFireSurgeFireball[] _fireballObjects_InvisibleRows;

		/// <summary>
		/// Object that holds all the variables and deals with the Pickem Bonus.
		/// </summary>
		private HydraPickemBonus _pickemBonus_Pickem;

		/// <summary>
		/// Object responsible for managing the AssetBundle contents for pickem bonus.
		/// </summary>
		private IPickemBonusMediaController _pickemBonusMediaController_Controller;

		/// <summary>
		/// Triggers the Picken feature.
		/// </summary>
		private bool _bShouldTriggerPickem;

		/// <summary>
		/// Triggers the FreeSpin feature.
		/// </summary>
		private bool _bShouldTriggerFreeSpin;

		/// <summary>
		/// Cheat triggering Pickem feature.
		/// </summary>
		private bool _bCheat_TriggerPickem;

		/// <summary>
		/// Id for the cheat button to trigger the Pickem feature.
		/// </summary>
		private int _iCheat_TriggerPickemId;

		/// <summary>
		/// Cheat to force pick selections.
		/// </summary>
		private bool _bCheat_PickemPickDataFromMath;

		/// <summary>
		/// Id for the cheat button to force pick selections.
		/// </summary>
		private int _iCheat_PickemPickMathDataId;

		/// <summary>
		/// Cheat to Force Grand Jackpot in pickem
		/// </summary>
		private bool _bCheat_PickemPickForceGrandJackpot;

		/// <summary>
		/// Id for the cheat button to force Grand Jackpot.
		/// </summary>
		private int _iCheat_PickemPickForceGrandJackpotId;

		/// <summary>
		/// Cheat to Force Major Jackpot in pickem
		/// </summary>
		private bool _bCheat_PickemPickForceMajorJackpot;

		/// <summary>
		/// Id for the cheat button to force Major Jackpot.
		/// </summary>
		private int _iCheat_PickemPickForceMajorJackpotId;

		/// <summary>
		/// Cheat to Force Minor Jackpot in pickem
		/// </summary>
		private bool _bCheat_PickemPickForceMinorJackpot;

		/// <summary>
		/// Id for the cheat button to force Minor Jackpot.
		/// </summary>
		private int _iCheat_PickemPickForceMinorJackpotId;

		/// <summary>
		/// Cheat to Force Mini Jackpot in pickem
		/// </summary>
		private bool _bCheat_PickemPickForceMiniJackpot;

		/// <summary>
		/// Id for the cheat button to force Mi Jackpot.
		/// </summary>
		private int _iCheat_PickemPickForceMiniJackpotId;

		/// <summary>
		/// Handles object construction.
		/// </summary>
		public BeyondOlympusFireSurgeSlotGame() {
		}

		/// <summary>
		/// Initializes variables that are needed before the asset map is instantiated.
		/// The majority of typical class instantiations should happen here.
		/// </summary>
		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();

			m_iNumberOfPaylines = 50; //for the outcome generator
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

			_sprites_CreatedSpriteList = new System.Collections.Generic.List<PhantomSprite>();

			point_ScreenMidPoint = new PhantomPoint(0.5f, 0.5f);

			_sprites_PaylineSymbolsSpriteList = new System.Collections.Generic.List<PhantomSprite>();
			_sprites_PaylineSymbolOverlaySpriteList = new System.Collections.Generic.List<PhantomSprite>();

			_color_BaseGameLineRendererColor = new PhantomColor(60.0f/255.0f, 211.0f/255.0f, 1f, 1f);
			_color_FreeGameLineRendererColor = new PhantomColor(223.0f/255.0f, 49.0f/255.0f, 1f, 1f);

			_sprite_DummyBonusTimer = new PhantomSprite();
			AddSpriteToUpdateList(_sprite_DummyBonusTimer);

			_sprite_DummyPayLineCyclicTimer = new PhantomSprite();
			AddSpriteToUpdateList(_sprite_DummyPayLineCyclicTimer);

			_sprites_SymbolsBelowFireballSpriteList = new System.Collections.Generic.List<PhantomSprite>();
		}

		/// <summary>
		/// Shortcut for instantiating the BeyondOlympusFireSurgeAssetMap.
		/// 
		/// Sets the game's asset bundle map before it is used, this is set to 
		/// the subclass's counterpart, so this method is not intended to be overridden.
		/// </summary>
		public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			//setup our asset map instance so it's usable from now on, call immediately
			_assetMap_BOFS = new BeyondOlympusFireSurgeAssetMap(pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
		}

		/// <summary>
		/// Initializes the MathModel member by instantiating the BeyondOlympusFireSurgeMathModel.
		/// 
		/// Right after we instantiate the MathModel, we ask it to read the math data and store
		/// the values that we will need later.
		/// </summary>
		public override void InitMathModel() {
			base.InitMathModel();

			mathModel = new BeyondOlympusFireSurgeMathModel();
			((BeyondOlympusFireSurgeMathModel)mathModel).SetMathLoader(_assetMap_BOFS.MathLoader_BOFS);
			mathModel.InitMathVars();

			iSymbolPay = new int[11][];

			// These arrays are replaced by the math model's pay table just below. Symbols 0 to 10
			// with 5 pays each is the assumed shape.
			for(int i=0; i<11; i++) {
				iSymbolPay[i] = new int[5];
			}
			
			iSymbolPay = mathModel.GetHydraSymbolPayArray();
		}

		/// <summary>
		/// Initializes the static PaylineConfigData from a TextAsset found in the
		/// AssetMap.
		/// 
		/// This method is intended to be run during initialization after the AssetMap is loaded.
		/// </summary>
		public override void InitPaylineRenderer() {
			base.InitPaylineRenderer();
			pPaylineConfigData = new PaylineConfigData(_assetMap_BOFS.GetTextAssetData("BeyondOlympusFireSurgePaylineConfig"));
		}

		/// <summary>
		/// Instantiates and initializes the ReelSets and HydraSlotReels for this game.
		/// 
		/// This method takes the asset map's animations and creates HydraSymbols out of them
		/// to create one large contiguous set of symbols in which we can then tell the reels about.
		/// </summary>
		protected override void InitSymbolLists() {
			
			int iSymbolIndex = 0;
			int i;
			HydraSymbol tSymbol;
			AnimatingComposition tAnimation;
			PhantomRect dimensions = _assetMap_BOFS.Coords.GetRect(6);

			//setup base and free game symbols
			_symbols_SymbolSet = new HydraSymbol[2][];
			for (i = 0; i < 2; i++) {
				_symbols_SymbolSet[i] = new HydraSymbol[11];

				for (iSymbolIndex = 0; iSymbolIndex < 11; iSymbolIndex++) {
					// Both symbol sets use the same indices. Index 0 is wild, index 10 is the
					// scatter and bonus, and only indices 0 to 5 and 10 animate.
					tAnimation = _assetMap_BOFS.AnimTileMaps_Symbols[i][iSymbolIndex];
					tSymbol = new HydraSymbol(iSymbolIndex, tAnimation, dimensions.w, dimensions.h);
					
					tSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(iSymbolIndex));

					tSymbol.SetAnimationEnabled(false);
					switch (iSymbolIndex) {
						case 0:
							tSymbol.SetWildBehavior(true, true);
							tSymbol.SetAnimationEnabled(true);
							break;
						case 10:
							tSymbol.SetIsBonusSymbol(true);
							tSymbol.SetRenderBehavior(true, true);
							tSymbol.SetAnimationEnabled(true);
							tSymbol.SetIsScatterSymbol(true);
							break;
						case 1:
							tSymbol.SetAnimationEnabled(true);
							break;
						case 4:
							tSymbol.SetAnimationEnabled(true);
							break;
						case 5:
							tSymbol.SetAnimationEnabled(true);
							break;
						case 2:
							tSymbol.SetAnimationEnabled(true);
							break;
						case 3:
							tSymbol.SetAnimationEnabled(true);
							break;
						default:
							break;
					}

					_symbols_SymbolSet[i][iSymbolIndex] = tSymbol;
				}
			}
		}

		/// <summary>
		/// Initializes the ReelSets for this game, instantiating the HydraReelSet and HydraSlotReels, assigning
		/// the symbols, reel shapes, payline shapes/colors, payline renderer and celebration manager.
		/// 
		/// This method should only be called after InitSymbolLists, since the symbols need to be instantiated already
		/// and it is also recommended that the asset map is loaded already.
		/// </summary>
		protected override void InitReelSets() {
			InitReelSet(0, 
					m_iBetPerLine, 
					_symbols_SymbolSet[0], 
					pPaylineConfigData.GetPaylineShapes(), 
					pPaylineConfigData.GetPaylineColors(), 
					((BeyondOlympusFireSurgeMathModel)mathModel).GetReelProbsForSet(0)
					);
			InitReelSet(1, 
					m_iBetPerLine, 
					_symbols_SymbolSet[1], 
					pPaylineConfigData.GetPaylineShapes(), 
					pPaylineConfigData.GetPaylineColors(), 
					((BeyondOlympusFireSurgeMathModel)mathModel).GetReelProbsForSet(1)
					);

			SetAppropriateReelSet(0);
		}

		/// <summary>
		/// Initializes a single HydraReelSet for this game. The set of symbols that are passed in are passed onto each reel
		/// to create the correct symbol occurances when a reel stops.
		/// </summary>
		/// <param name="reelSetID">New id for the reelset</param>
		/// <param name="betPerLine">Bet per line for this ReelSet</param>
		/// <param name="symbols">HydraSymbols to be passed to each HydraSlotReel</param>
		/// <param name="paylines">Payline shapes to be passed to the HydraReelSet for winning lines</param>
		/// <param name="paylineColors">Colors for the paylines to be renered on the HydraReelSet</param>
		/// <param name="reelProbs">Reel stop probabilities for each reel in the set</param>
		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {

			int iReel;
			HydraReelSet tReelSet = new HydraReelSet(true);
			tReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			//need to override these 2 methods so we can check for a wild being on the reel and propigating the line ourselves
			tReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			tReelSet.resortWinningLines = DoResortWinningLines;
			
			tReelSet.SetReelSetID(reelSetID);
			tReelSet.AttachPaylineShapes(paylines);
			tReelSet.AttachPaylineColors(paylineColors);
			tReelSet.SetBetPerLine(betPerLine);
			tReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			tReelSet.SetUsePaylineColorOnMessageText(false);

			for (iReel = 0; iReel < 5; iReel++) {
				HydraSlotReel tReel = new HydraSlotReel(iReel,
						symbols,
						reelProbs[iReel],
						3,
						GetRectForReel(reelSetID, iReel),
						true);
				tReel.SetBounceHeight(0.041666668f, 0.027777778f, 0.013888889f);
				tReel.SetSecondaryClipRect(GetRectForAllReels(reelSetID));
				tReelSet.Add(tReel);
			}

			HydraPaylineRendererHD tRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, null);
			tRenderer.SetPaylineThickness(8.0f);
			tReelSet.AttachPaylineRenderer(tRenderer);

			// The encouragement text appears only on the free game reel set, or on the base set
			// while testing free spins.
			if (reelSetID == 1 || bTestFreeSpins) {
				tReelSet.SetEncouragementMessage("Bonus Reels in Play!");
			} else {
				tReelSet.SetEncouragementMessage(string.Empty);
			}
			
			tReelSet.Init();
			pListReelSets.Add(tReelSet);
		}

		/// <summary>
		/// Initializes the celebration manager object, passing it all the appropriately loaded
		/// AnimatedSprite resource, at which we can setup the threshold values and animated sprite 
		/// importance to bonus round down the line.
		/// </summary>
		public override void InitCelebrations() {
			base.InitCelebrations();

			//replace with game specific implementation, this is important to keep some variables
			//such as partimeter animations in sync with the sound effect clips
			pSlotCelebrationManager = new BeyondOlympusFireSurgeCelebrations(ShowAsCash);

			pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_BOFS.sample_FreeGameLoopingSound, null, null);

			pSlotCelebrationManager.InitBaseSamples(_assetMap_BOFS.samples_BangupSounds, null);

			//don't let a sound cut out because you increased bet (numbers roll up again)
			pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);

			((BeyondOlympusFireSurgeCelebrations)pSlotCelebrationManager).SetBangups(_assetMap_BOFS.samples_BangupSounds);


			pSlotCelebrationManager.SetThreshold(1, 81.0f);
		
			((BeyondOlympusFireSurgeCelebrations)pSlotCelebrationManager).SetBigWinSample(_assetMap_BOFS.samples_BangupSounds[17]);
			((BeyondOlympusFireSurgeCelebrations)pSlotCelebrationManager).AddMainParticleSystem(_assetMap_BOFS.particle_BigWinCelebration, 1);

			pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2500.0f, _assetMap_BOFS.sample_BigWinCoinLoopSound);
			pSlotCelebrationManager.SetForceStopLoopingParticleSample(true, 1);

			pSlotCelebrationManager.FreeSpinVolumeDuringCountup = 0.0f;
		}

		/// <summary>
		/// Initializes the important PhantomSprite objects used in this game, such as
		/// bonus messages, special overlay symbols, and various transitions.
		/// </summary>
		public override void InitPhantomSprites() {
			base.InitPhantomSprites();

			//assign our reel plate layers to a sprite
			spriteReelPlate = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_BGReelPlate, false, point_ScreenMidPoint, 1f, false);
			spriteFreeSpinReelPlate = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_FGReelPlate, false, point_ScreenMidPoint, 1f, false);

			_sprite_BGReelFrame = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_BGReelFrame, false, point_ScreenMidPoint, 1f, false);
			_sprite_FGReelFrame = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_FGReelFrame, false, point_ScreenMidPoint, 1f, false);
			_sprite_BGReelFrameBkg = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_BGReelFrameBkg, false, point_ScreenMidPoint, 1f, false);
			_sprite_FGReelFrameBkg = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_FGReelFrameBkg, false, point_ScreenMidPoint, 1f, false);
			_sprite_ActiveReelFrame = _sprite_BGReelFrame;
			_sprite_ActiveReelFrameBkg = _sprite_BGReelFrameBkg;
			AddSpriteToUpdateList(_sprite_ActiveReelFrame);
			AddSpriteToUpdateList(_sprite_ActiveReelFrameBkg);
			SetAppropriateReelPlate(0);

			_sprites_ZeusSymbolOverlay = new PhantomSprite[5];
			_sprites_ShieldSymbolOverlay = new PhantomSprite[5];
			_sprites_HarpSymbolOverlay = new PhantomSprite[5];
			_sprites_HeraSymbolOverlay = new PhantomSprite[5];
			_sprites_PegasusSymbolOverlay = new PhantomSprite[5];
			_sprites_ScatterSymbolOverlay = new PhantomSprite[5];
			_sprites_HarpSymParticleSpriteOverlay = new PhantomSprite[5];
			PhantomPoint tSpriteBottomPosition = pListReelSets[0].GetReel(2).GetSymbolMidPosition(2);
			PhantomRect tSymbolSize = _assetMap_BOFS.Coords.GetRect(6);
			for (int i = 0; i < 5; i++) {
				_sprites_ZeusSymbolOverlay[i] = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_ZeusSymAnim, true, point_ScreenMidPoint, 1f, false);
				_sprites_ShieldSymbolOverlay[i] = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_ShieldSymAnim, true, point_ScreenMidPoint, 1f, false);
				_sprites_HarpSymbolOverlay[i] = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_HarpSymAnim.Clone(), true, point_ScreenMidPoint, 1f, false);
				_sprites_HeraSymbolOverlay[i] = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_HeraSymAnim, true, point_ScreenMidPoint, 1f, false);
				_sprites_PegasusSymbolOverlay[i] = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_PegasusSymAnim, true, point_ScreenMidPoint, 1f, false);
				_sprites_ScatterSymbolOverlay[i] = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_ScatterSymAnim, true, point_ScreenMidPoint, 1f, false);
				_sprites_ScatterSymbolOverlay[i].GetAEComp().GetLayer(3).SetAnchorClipRect(new PhantomRect(tSpriteBottomPosition.x - (tSymbolSize.w / 2.0f), tSpriteBottomPosition.y - tSymbolSize.h, tSymbolSize.w, 0.98f));
				_sprites_HarpSymParticleSpriteOverlay[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_BOFS.particle_HarpSymParticle.Clone(), default(PhantomPoint), 1f, true, true);
			}
			_sprite_FreeSpinTransAnim = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_FreeSpinIntroAnim, true, point_ScreenMidPoint, 0f, false);
			_sprite_FreeSpinTransLoopAnim = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_FreeSpinIntroLoopAnim.Clone(), true, point_ScreenMidPoint, 0f, false);
			//FreeSpinIntroLoopAnim has kde animation layers which shows "free" text at 9 below which we dont need.
			_sprite_FreeSpinTransLoopAnim.GetAEComp().GetLayer(9).SetDisabled(true);
			_sprite_FreeGameRetriggerBanner = CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_FreeSpinIntroLoopAnim.Clone(), true, point_ScreenMidPoint, 0f, false);
			_sprite_FreeGameRetriggerBanner.GetAEComp().GetLayer(7).SetDisabled(true);
			_sprite_FreeGameRetriggerBanner.GetAEComp().GetLayer(8).SetDisabled(true);
			_sprite_FreeSpinIntroBG = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, point_ScreenMidPoint, 0);
			PhantomRect tRectFreeSpinBackground = _assetMap_BOFS.Coords.GetRect(0);
			_sprite_FreeSpinIntroBG.SetDesiredDimensions(tRectFreeSpinBackground.w, tRectFreeSpinBackground.h);
			AddSpriteToUpdateList(_sprite_FreeSpinIntroBG);

			_sprite_JackpotMeterBKGLeft = PhantomSpriteFactory.CreateTextureSprite(_assetMap_BOFS.texture_JackpotMeterBKG, _assetMap_BOFS.Coords.GetMidPoint(7), 1);
			_sprite_JackpotMeterBKGRight = PhantomSpriteFactory.CreateTextureSprite(_assetMap_BOFS.texture_JackpotMeterBKG, _assetMap_BOFS.Coords.GetMidPoint(9), 1);
			_sprite_JackpotMeterGrand = PhantomSpriteFactory.CreateTextureSprite(_assetMap_BOFS.texture_JackpotMeterGrand, _assetMap_BOFS.Coords.GetMidPoint(8), 1);
			_sprite_JackpotMeterMajor = PhantomSpriteFactory.CreateTextureSprite(_assetMap_BOFS.texture_JackpotMeterMajor, _assetMap_BOFS.Coords.GetMidPoint(10), 1);
			_sprite_JackpotMeterMinor = PhantomSpriteFactory.CreateTextureSprite(_assetMap_BOFS.texture_JackpotMeterMinor, _assetMap_BOFS.Coords.GetMidPoint(8), 1);
			_sprite_JackpotMeterMini = PhantomSpriteFactory.CreateTextureSprite(_assetMap_BOFS.texture_JackpotMeterMini, _assetMap_BOFS.Coords.GetMidPoint(10), 1);

			float tProgressiveFontMaxWidth = _assetMap_BOFS.Coords.GetRect(7).w;
			_sprite_JackpotMeterFontLeft = PhantomSpriteFactory.CreateFontSprite(_assetMap_BOFS.font_JackpotMeterFont, _assetMap_BOFS.Coords.GetMidPoint(7), 1, string.Empty, 1);
			_sprite_JackpotMeterFontLeft.SetDrawWithinWidth(tProgressiveFontMaxWidth);
			_sprite_JackpotMeterFontRight = PhantomSpriteFactory.CreateFontSprite(_assetMap_BOFS.font_JackpotMeterFont, _assetMap_BOFS.Coords.GetMidPoint(9), 1, string.Empty, 1);
			_sprite_JackpotMeterFontRight.SetDrawWithinWidth(tProgressiveFontMaxWidth);
			SetProgressiveMetersAtTopOfScreen(true);

			_sprite_PressToStart = PhantomSpriteFactory.CreateTextureSprite(_assetMap_BOFS.texture_PressToStart, _assetMap_BOFS.Coords.GetMidPoint(11), 0f);
			AddSpriteToUpdateList(_sprite_PressToStart);

			_fireballMoveObj = new BeyondOlympusFireSurgeFireballMove(_assetMap_BOFS);
			_fireballMoveObj.InitializeFireball();
			InitializeInvisibleRowsFireballs();

			_sprite_NormalTopFireParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_BOFS.particle_NormalTopParticle, _assetMap_BOFS.Coords.GetMidPoint(35), 1f, true, true);
			_sprite_NormalTopFireParticle.StartAnimation();
			_sprite_TopFirePickemTriggerParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_BOFS.particle_PickemTriggerTopParticle, _assetMap_BOFS.Coords.GetMidPoint(35), 1f, true, true);

			// Creating the buttons for player input.
			HydraPhantomButtonPalette tButtonPallet = new HydraPhantomButtonPalette();
			for (int i = 0; i < 12; ++i) {
				PhantomRect tButtonRect = GetPickemButtonRect(i);
				HydraPhantomButton tButtonObject = new HydraPhantomButton(tButtonRect, tButtonRect.Center(), null, null, null, null);
				tButtonObject.SetEventID(i);
				tButtonPallet.AddButton(tButtonObject, false);
			}
			_pickemBonusMediaController_Controller = new BeyondOlympusFireSurgeMediaController(_assetMap_BOFS, assetMap_HydraBase,
			                                         OnPickemLoaded, StartDummyForPickemPayout, StopDummyPayout, OnPickemComplete);

			// Creating the pickem controller.
			_pickemBonus_Pickem = new HydraPickemBonus(_pickemBonusMediaController_Controller, tButtonPallet, bInstaSpinsEnabled, bInstaSpinsEnabled);

			_sprite_FireSurgeLogo = PhantomSpriteFactory.CreateTextureSprite(_assetMap_BOFS.texture_FireSurgeLogo, _assetMap_BOFS.Coords.GetMidPoint(31), 1f);
		}

		/// <summary>
		/// Initializes any important variables that are dependent on the asset map being loaded.
		/// 
		/// This method should be called after InitAssetMap. Some examples include initializing
		/// PhantomSprites with AnimatedSprite resources, and giving the MathModel an IMathLoader 
		/// to parse.
		/// </summary>
		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();
			_bIsGrandAndMinorJackpotSetActive = true;
			_iArrayProgressivePrizeValues = new int[4];
			for (int i = 0; i < 4; i++) {
				_iArrayProgressivePrizeValues[i] = ((BeyondOlympusFireSurgeMathModel)mathModel).GetProgressiveJackpotValues(i);
			}
			SetTextOnProgressiveMetersAtTopOfScreen();
			SetFireballsOnReelOnLoad(0);
			((BeyondOlympusFireSurgeMediaController)_pickemBonusMediaController_Controller).SetPickemJackpotValues(_iArrayProgressivePrizeValues);
		}

		/// <summary>
		/// Simple helper method to return the asset map's game intro music sample.
		/// </summary>
		/// <returns>The intro music sample.</returns>
		public override PhantomSample GetIntroMusic() {
			return _assetMap_BOFS.sample_GameIntroSound;
		}

		/// <summary>
		/// Creates the paychart object, loading its pages on demand from the game's paychart folder.
		/// </summary>
		protected override HydraPaychart GetNewHydraPaychart() {
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}

		/// <summary>
		/// Pulls assets from the asset bundles and sets up the paychart.
		/// 
		/// This example game only contains a single pay chart, so this is called immediately. There
		/// are provisions for games that need multiple pay charts (you just call this method on different
		/// paychart valued asset bundles).
		/// </summary>
		public override void InitPaycharts() {
			base.InitPaycharts();
			m_pPaychartObject.SetPayglassDrawRect(_assetMap_BOFS.Coords.GetRect(30));
			m_pPaychartObject.SetPaychartOpenSound(null);
		}

		public override void HandleShowPaycharts(SlotEvent e) {
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleNextPaychart(SlotEvent e) {
			base.HandleNextPaychart(e);
			
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e) {
			base.HandlePreviousPaychart(e);
			
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e) {
			base.HandleReturnToGamePaychart(e);
			
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		#region Collection methods

		/// <summary>
		/// Returns if the Collectable submenu is enabled for this game.
		/// </summary>
		/// <returns></returns>
		public override bool CollectablesEnabled() {
			return true;
		}

		/// <summary>
		/// Sets up the CollectableSlotInfo object stored in SlotGame.
		/// 
		/// We pass in information such as the reel set's id, and
		/// the max collect value. This will tell the Collections submenu how to
		/// create pages of symbols based on the information.
		/// </summary>
		/// <param name="collectableInfo">The object where we define this game's information.</param>
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
			base.SetupCollectablesInfo(collectableInfo);
			collectableInfo.SetReelSetInfo(0, 15, -1);
		    collectableInfo.SetReelSetInfo(1, 15, 101);
		}

		#endregion

		/// <summary>
		/// Instantiates the cheat window after creating queries from the MathModel to find land on 
		/// symbols and determine what reel stops they will land.
		/// </summary>
		protected override void InitCheatWindow() {
			base.InitCheatWindow();

			//CreateDefaultCheatWindow is deprecated, so call our own
			int i,j;
			HydraReelSet tReelSet;
			int[][][] tFreeSpinStops = new int[2][][];
			for(i=0; i<2; i++) {
				tFreeSpinStops[i] = new int[5][];
				for(j=0; j<5; j++) {
					tFreeSpinStops[i][j] = new int[1];
				}
			}
			
			tReelSet = pListReelSets.At(0);
			tFreeSpinStops[0][0][0] = tReelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol((int)BeyondOlympusFireSurgeSymbols.SCATTER);
			tFreeSpinStops[0][1][0] = tReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol((int)BeyondOlympusFireSurgeSymbols.SCATTER);
			tFreeSpinStops[0][2][0] = tReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol((int)BeyondOlympusFireSurgeSymbols.SCATTER);
			tFreeSpinStops[0][3][0] = tReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol((int)BeyondOlympusFireSurgeSymbols.SCATTER);
			tFreeSpinStops[0][4][0] = tReelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol((int)BeyondOlympusFireSurgeSymbols.SCATTER);
			
			pCheatWindow.ActivateFreeSpinCheat(tFreeSpinStops);

			pCheatWindow.AddCustomCheat("Kill Free Spins", HandleKillFreeSpinsCheat, true);
            pCheatWindow.AddCustomCheat("Find Fireballs", HandleFindFireBallsCheat, true);
            pCheatWindow.AddCustomCheat("Find Olympus Symbols", HandleFindOlympussymbolsCheat, true);
            pCheatWindow.AddCustomCheat("Trigger Pickem", Cheat_PickemFeature, true);
            _iCheat_TriggerPickemId = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Pickem Picks From Math", Cheat_PickemPickMathData, true);
            _iCheat_PickemPickMathDataId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Pickem Force Grand", Cheat_PickemForcePickemJackpot, true);
            _iCheat_PickemPickForceGrandJackpotId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Pickem Force Major", Cheat_PickemForcePickemJackpot, true);
            _iCheat_PickemPickForceMajorJackpotId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("", null, true);
            pCheatWindow.AddCustomCheat("Pickem Force Minor", Cheat_PickemForcePickemJackpot, true);
            _iCheat_PickemPickForceMinorJackpotId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Pickem Force Mini", Cheat_PickemForcePickemJackpot, true);
            _iCheat_PickemPickForceMiniJackpotId = pCheatWindow.GetLastCustomButtonIndex();

			CheatRefreshButtons();
		}

		private void HandleKillFreeSpinsCheat(ButtonEvent tEvent) {
			if(AreAnyReelsSpinning()) {
				SetNumberOfFreeSpins(0);
			} else {
				SetNumberOfFreeSpins(1);
			}
		}

		/// <summary>
		/// Find Fireball Cheat trigger to test pickem.
		/// </summary>
		private void HandleFindFireBallsCheat(ButtonEvent tEvent) {
            HydraReelSet tReelSet = GetAppropriateReelSet();
            int r;
            int[][] iFireBallAndBonusSymbolStop = new int[5][];
            for (r = 0; r < 5; ++r) {
                // Stops in those arrays and not reel positions.
                iFireBallAndBonusSymbolStop[r] = new int[1];
            }

            for (r = 0; r < 5; ++r) {
                iFireBallAndBonusSymbolStop[r][0] = tReelSet.GetReel(r).GetRandomReelStopForDesiredLandingSymbol((int)BeyondOlympusFireSurgeSymbols.FIREBALL);
                tReelSet.GetReel(r).SetReelPosition(iFireBallAndBonusSymbolStop[r][0]);
            }
            GetAppropriateReelSet().CheatAllReels(iFireBallAndBonusSymbolStop);
            GetAppropriateReelSet().SetReelsToCheat();
        }

		/// <summary>
		/// Find Olympus Symbols Cheat trigger to test on reel image updates.
		/// </summary>
		private void HandleFindOlympussymbolsCheat(ButtonEvent tEvent) {
            HydraReelSet tReelSet = GetAppropriateReelSet();
            int r;
            int[][] iFireBallAndBonusSymbolStop = new int[5][];
            for (r = 0; r < 5; ++r) {
                // Stops in those arrays and not reel positions.
                iFireBallAndBonusSymbolStop[r] = new int[1];
            }

            for (r = 0; r < 5; ++r) {
                iFireBallAndBonusSymbolStop[r][0] = tReelSet.GetReel(r).GetRandomReelStopForDesiredLandingSymbol((int)BeyondOlympusFireSurgeSymbols.SCATTER);
                tReelSet.GetReel(r).SetReelPosition(iFireBallAndBonusSymbolStop[r][0]);
            }
            GetAppropriateReelSet().CheatAllReels(iFireBallAndBonusSymbolStop);
            GetAppropriateReelSet().SetReelsToCheat();
		}

        /// <summary>
        /// Cheat triggering the pickem feature.
        /// </summary>
        private void Cheat_PickemFeature(ButtonEvent tEvent) {
            // Turning the pickem trigger on or off clears every pick cheat, and those cheats do
            // nothing unless the trigger cheat is on.
            _bCheat_TriggerPickem = !_bCheat_TriggerPickem;
            _bCheat_PickemPickDataFromMath = false;
            _bCheat_PickemPickForceGrandJackpot = false;
            _bCheat_PickemPickForceMajorJackpot = false;
            _bCheat_PickemPickForceMinorJackpot = false;
            _bCheat_PickemPickForceMiniJackpot = false;
            CheatRefreshButtons();
        }

        /// <summary>
        /// Cheat picking selections contained in the math file.
        /// </summary>
        private void Cheat_PickemPickMathData(ButtonEvent tEvent) {
            if (!_bCheat_TriggerPickem) {
                return;
            }
            _bCheat_PickemPickDataFromMath = false;
            _bCheat_PickemPickForceGrandJackpot = false;
            _bCheat_PickemPickForceMajorJackpot = false;
            _bCheat_PickemPickForceMinorJackpot = false;
            _bCheat_PickemPickForceMiniJackpot = false;
            _bCheat_PickemPickDataFromMath = !_bCheat_PickemPickDataFromMath;
            CheatRefreshButtons();
        }

        /// <summary>
        /// Cheat buttons that force pickem jackpot wins.
        /// </summary>
        private void Cheat_PickemForcePickemJackpot(ButtonEvent tEvent) {
            if (!_bCheat_TriggerPickem) {
                return;
            }
            // The cheat window's event id is one higher than the index from
            // GetLastCustomButtonIndex, so 1 is subtracted before the ids are compared.
            int iCheatButtonId = tEvent.eventID - 1;
            _bCheat_PickemPickDataFromMath = false;
            _bCheat_PickemPickForceGrandJackpot = false;
            _bCheat_PickemPickForceMajorJackpot = false;
            _bCheat_PickemPickForceMinorJackpot = false;
            _bCheat_PickemPickForceMiniJackpot = false;

            if (iCheatButtonId == _iCheat_PickemPickForceGrandJackpotId) {
                _bCheat_PickemPickForceGrandJackpot = true;
            } else if (iCheatButtonId == _iCheat_PickemPickForceMajorJackpotId) {
                _bCheat_PickemPickForceMajorJackpot = true;
            } else if (iCheatButtonId == _iCheat_PickemPickForceMinorJackpotId) {
                _bCheat_PickemPickForceMinorJackpot = true;
            } else if (iCheatButtonId == _iCheat_PickemPickForceMiniJackpotId) {
                _bCheat_PickemPickForceMiniJackpot = true;
            }

            CheatRefreshButtons();
        }

        /// <summary>
        /// Cheat button controller that change color depending on their 'toggling' state
        /// </summary>
        private void CheatRefreshButtons() {

            if (_bCheat_TriggerPickem) {
                pCheatWindow.SetCheatTextColor(_iCheat_TriggerPickemId, true);
            } else {
                pCheatWindow.SetCheatTextColor(_iCheat_TriggerPickemId, false);
            }

            if (_bCheat_PickemPickDataFromMath) {
                pCheatWindow.SetCheatTextColor(_iCheat_PickemPickMathDataId, true);
            } else {
                pCheatWindow.SetCheatTextColor(_iCheat_PickemPickMathDataId, false);
            }

            if (_bCheat_PickemPickForceGrandJackpot) {
                pCheatWindow.SetCheatTextColor(_iCheat_PickemPickForceGrandJackpotId, true);
            } else {
                pCheatWindow.SetCheatTextColor(_iCheat_PickemPickForceGrandJackpotId, false);
            }

            if (_bCheat_PickemPickForceMajorJackpot) {
                pCheatWindow.SetCheatTextColor(_iCheat_PickemPickForceMajorJackpotId, true);
            } else {
                pCheatWindow.SetCheatTextColor(_iCheat_PickemPickForceMajorJackpotId, false);
            }

            if (_bCheat_PickemPickForceMinorJackpot) {
                pCheatWindow.SetCheatTextColor(_iCheat_PickemPickForceMinorJackpotId, true);
            } else {
                pCheatWindow.SetCheatTextColor(_iCheat_PickemPickForceMinorJackpotId, false);
            }

            if (_bCheat_PickemPickForceMiniJackpot) {
                pCheatWindow.SetCheatTextColor(_iCheat_PickemPickForceMiniJackpotId, true);
            } else {
                pCheatWindow.SetCheatTextColor(_iCheat_PickemPickForceMiniJackpotId, false);
            }
        }

		/// <summary>
		/// Overridden to call the protected base method to check for collisions on the reel
		/// for the symbols being dragged by the user through touch input.
		/// </summary>
		protected override void HandleDraggingReels(PhantomPoint mousePos) {
			// Dragging the reels is disabled during the pickem.
			if(GetCurrentBonusID() == (int)BonusIDs.FRD_PICKEM){
				return;
			}

			base.HandleDraggingReels(mousePos);
			ResetsecondaryClipRectToNormal();
			// Outside a spin and outside free spins, dragging clears the fireballs, because the
			// symbols under them are about to change.
			if(!(m_eGameState == GameStates.SPINNING_REELS) && !(IsDoingFreeSpins)) {
				ClearFireballsOnReel();
			}
			ResetFireballLoopAnimationForInvisibleRows();
			ResetFireballStaticSymFadeLevelForLandedFireballs();
		}

		/// <summary>
		/// Callback method to be called whenever a HydraSlotReel lands on the reel set. This method
		/// passes an integer to each landed reel. It is important to note that the order of reel stops
		/// will be out of order from reels 0-4.
		/// </summary>
		/// <param name="iSetID">The ReelSet id broadcasting the event.</param>
		/// <param name="iReelID">The reel id in the set that landed.</param>
		public override void HandleReelLandedEvent(int iSetID, int iReelID) {
			base.HandleReelLandedEvent(iSetID, iReelID);

			HydraReelSet tReelSet = GetReelSet(iSetID);
		    int iFireBallCount = -1;
		    HydraSymbol tSymbol;
		    var tAppropriateReelSet = GetAppropriateReelSet();
	    	// Each landed reel stops the reel to its right, so reels always finish in order from 0
	    	// to 4 no matter which reel the engine stops first. Reel 4 has no neighbour to stop.
	    	if (iReelID < 4){
	    		pListReelSets.At(iSetID).StopReel(iReelID + 1);
	    	}
	    	HydraSlotReel tHydraSlotReel = GetAppropriateReelSet().GetReel(iReelID);
		    HydraSymbol tFirstScatterSymbol = tHydraSlotReel.GetReelSymbol(1);
	    	HydraSymbol tSecondScatterSymbol = tHydraSlotReel.GetReelSymbol(3);
		    // A scatter in row 1 or 3 widens this reel's secondary clip to the full-screen rect,
		    // so its overlay can draw past the reel bounds. ResetsecondaryClipRectToNormal
		    // restores the clip on the next spin.
		    if(tFirstScatterSymbol.GetIndex() == (int)BeyondOlympusFireSurgeSymbols.SCATTER || tSecondScatterSymbol.GetIndex() == (int)BeyondOlympusFireSurgeSymbols.SCATTER) {
		    	tHydraSlotReel.SetSecondaryClipRect(_assetMap_BOFS.Coords.GetRect(0));
		    }

			if(iReelID > 0) {
				_assetMap_BOFS.sample_ReelStopSound.Stop();
			} 

			for (int iReelRow = 1; iReelRow < 4; iReelRow++) {
				if(tReelSet.GetSymbolImageIndex(iReelID, iReelRow) == (int)BeyondOlympusFireSurgeSymbols.FIREBALL) {
					_assetMap_BOFS.samples_FireBallLandingSound[iReelID].Play();
					if (!IsDoingFreeSpins) {
						_assetMap_BOFS.samples_ScatterSymbolLandingSound[iReelID].Play();
					}
				} else {
					_assetMap_BOFS.sample_ReelStopSound.Play();
				}
				if (tReelSet.GetSymbolImageIndex(iReelID, iReelRow) == (int)BeyondOlympusFireSurgeSymbols.SCATTER) {
					switch (iReelID) {
						case 0:
						case 1:
						case 2:
							_assetMap_BOFS.samples_ScatterSymbolLandingSound[iReelID].Play();
							break;
						case 3:
							// The scatter landing sound on reel 3 plays only when more scatters
							// are still possible. With exactly two on screen, it is skipped when
							// reel 4 already shows one scatter.
							if(GetTotalNumberOfBonusSymbolsOnReels(iSetID) > 1) {
								if(GetTotalNumberOfBonusSymbolsOnReels(iSetID) == 2){
									if(GetNumberOfBonusSymbolsOnReel(iSetID, iReelID+1) != 1) 
										_assetMap_BOFS.samples_ScatterSymbolLandingSound[iReelID].Play();
								}else{
									_assetMap_BOFS.samples_ScatterSymbolLandingSound[iReelID].Play();
								}
							}
							break;
						case 4:
							// On the last reel the scatter sound plays only when the total reaches
							// three or more, which is the free spin trigger count used in
							// PostSpinCleanup.
							if(GetTotalNumberOfBonusSymbolsOnReels(iSetID) > 2) {
								_assetMap_BOFS.samples_ScatterSymbolLandingSound[iReelID].Play();
							}
							break;
						default:
							break;
					}
				}
			}
			
			//Checking and adding fireball for animation on top.
			for (int iReelRow = 1; iReelRow < 4; iReelRow++) {
			    if (tReelSet.GetSymbolImageIndex(iReelID, iReelRow) == (int)BeyondOlympusFireSurgeSymbols.FIREBALL) {
					_fireballMoveObj.CreateFireballOnReel(tReelSet.GetSymbolMidPosition(iReelID, iReelRow), iReelID, iReelRow);
				}
			}

			//Showing landing fireball animation if the reel landed has fireball symbol.
			for (int iReelRow = 1; iReelRow < 4; iReelRow++) {
				// A fireball is created for every landed fireball symbol before this loop runs.
				// The static symbol underneath is then hidden, so only the fireball animation
				// shows. ResetFireballStaticSymFadeLevelForLandedFireballs brings these symbols
				// back.
				iFireBallCount = _fireballMoveObj.ReelPositionContainsFireball(new SlotSymbolPosition(iReelID, iReelRow));
				if(iFireBallCount != -1) {
					_fireballMoveObj.PlayFireballLandingAnimationOnReel(iReelID, tReelSet.GetSymbolMidPosition(iReelID, iReelRow), iFireBallCount);
					tSymbol= tAppropriateReelSet.GetReel(iReelID).GetReelSymbol(iReelRow);
	            	tSymbol.pSprite_Controller.SetFadeLevel(0);//0 turns invisible
				}
			}
			//Showing looping animation for symbol row 0 and 4
			PlayFireballLoopAnimationForInvisibleRows(tReelSet, iReelID);
		}

		protected override void PostSpinCleanup() {
			base.PostSpinCleanup();
			int iReelID, iReelRow;
			int iFireBallCount = -1;
			HydraSymbol tHydraSymbol;
            var tAppropriateReelSet = GetAppropriateReelSet();
			// Every visible position that holds an active fireball has its symbol swapped to type
			// 0. The old image gets its alpha back before the swap, and the new image is hidden
			// and tracked so it can be restored on the next spin.
			for (iReelID = 0; iReelID < 5; iReelID++) {
				for (iReelRow = 1; iReelRow < 4; iReelRow++) {
					iFireBallCount = _fireballMoveObj.ReelPositionContainsFireball(new SlotSymbolPosition(iReelID, iReelRow));
					if (iFireBallCount != -1) {
						tHydraSymbol = tAppropriateReelSet.GetHydraSymbolImage(iReelID, iReelRow);
						tHydraSymbol.pSprite_Controller.SetFadeLevel(1);//1 means normal alpha
						tAppropriateReelSet.SetSymbolType(iReelID, iReelRow, 0);
						tHydraSymbol = tAppropriateReelSet.GetHydraSymbolImage(iReelID, iReelRow);
						tHydraSymbol.pSprite_Controller.SetFadeLevel(0);
						_sprites_SymbolsBelowFireballSpriteList.Add(tHydraSymbol.pSprite_Controller);
					}
				}
			}

		    int numberOfFireballs = _fireballMoveObj.GetActiveFireballCount();
		    if(numberOfFireballs > 0) {
				// The pickem cheat forces the trigger only when at least one fireball is active.
				// With no fireballs, the pickem never triggers, even with the cheat on.
				_bShouldTriggerPickem = _bCheat_TriggerPickem || ((BeyondOlympusFireSurgeMathModel)mathModel).ShouldDoFireSurgePickem(numberOfFireballs);
			} else {
				_bShouldTriggerPickem = false;
			}
			// Free spins trigger on three or more bonus symbols in the reel set currently in play.
			_bShouldTriggerFreeSpin = GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSetId()) >= 3;
		}

		/// <summary>
		/// Resets symbol animation stuff and clip rects.
		/// </summary>
		protected override void ResetSpinBasedVariables() {
			base.ResetSpinBasedVariables();

			ResetPaylineSymbolAnimation();

			//magic irregular rect to prevent overlapping symols on the same reel when creating an outcome
			ResetsecondaryClipRectToNormal();

			// The top meters show two jackpot tiers at a time and swap pairs every third spin:
			// after spins 1 and 2 the counter is 1 and 2, spin 3 reaches 3, flips the pair and
			// resets to 0.
			_iProgressiveJackPotSwitchCounter++;
			if(_iProgressiveJackPotSwitchCounter >= 3) {
				_bIsGrandAndMinorJackpotSetActive = !_bIsGrandAndMinorJackpotSetActive;
				SetProgressiveMetersAtTopOfScreen(_bIsGrandAndMinorJackpotSetActive);
				_iProgressiveJackPotSwitchCounter = 0;
			}

			ClearFireballsOnReel();

			ResetFireballLoopAnimationForInvisibleRows();
			ResetFireballStaticSymFadeLevelForLandedFireballs();

			//Initializing reelset on spin engage.
			_bShouldTriggerPickem = false;
			_bShouldTriggerFreeSpin = false;
			// The fireball move state is seeded from the free game reel set at the start of each
			// free spin, after the fireballs have been cleared above.
			if (IsDoingFreeSpins) {
				// Copy reel info for the fireball algorithm
				HydraReelSet tReelSet = GetAppropriateReelSet();
				_fireballMoveObj.InitFireballMove(tReelSet, ((BeyondOlympusFireSurgeMathModel)mathModel));
			}
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddPrePayBonusRoundsToQueue(theQueue);

			// Queue order sets the playback order. The scatter celebration runs only for a pure
			// free spin trigger in the base game. The dummy payout runs before either feature. The
			// pickem goes before the free spin transition, so a spin that triggers both plays the
			// pickem first.
			if (_bShouldTriggerFreeSpin && !_bShouldTriggerPickem && !IsDoingFreeSpins) {
				AddFreeSpinFeatureTriggerToQueue(theQueue);
			}

			if (_bShouldTriggerPickem || _bShouldTriggerFreeSpin) {
				if (!IsDoingFreeSpins) {
					AddPrePayDummyPayout(theQueue);
				}
			}

			if (_bShouldTriggerPickem) {
				AddPickemBonusToQueue(theQueue);
			}
			
			if(_bShouldTriggerFreeSpin){
				// Scatters landing during free spins add spins through the retrigger banner. They
				// do not start a new transition.
				if(IsDoingFreeSpins){
					AddRetriggerBonusToQueue(theQueue);
				}else{
					AddFreeSpinTransitionToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue);
				} 
			}
		}

		/// <summary>
		/// Sets all variables back to base game, such as slides, fades, paylines, and symbol animations.
		/// </summary>
		public override void CalibrateNormalSpins() {
			base.CalibrateNormalSpins();
			SetAppropriateReelSet(0);
			SetAppropriateReelPlate(0);
			pSlotCelebrationManager.StopFreeSpinMusic(500);
			_fireballMoveObj.ClearActiveFireballList();
			SetFireballsOnReelOnLoad(0);

			ResetPaylineSymbolAnimation();
			ResetFireballLoopAnimationForInvisibleRows();
			PlayAllReelFireballLoopAnimationForInvisibleRows(GetAppropriateReelSet());
		}
		
		/// <summary>
		/// Returns all variables to the Free Game version, such as slide, fade, paylines, and symbol animations
		/// </summary>
		public override void CalibrateFreeSpins() {
			base.CalibrateFreeSpins();

			// A win paid out ahead of the feature by the dummy payout is carried into the free
			// spin total. Without this, the free spin summary would leave it out.
			iFreeSpinWinOffset += _lDummyPayoutOffset;
			pSlotCelebrationManager.ResetWinOffset();

			SetAppropriateReelSet(1);
			SetAppropriateReelPlate(1);
			
			_fireballMoveObj.ClearActiveFireballList();
			SetFireballsOnReelOnLoad(1);

			ResetPaylineSymbolAnimation();
			ResetFireballLoopAnimationForInvisibleRows();
			PlayAllReelFireballLoopAnimationForInvisibleRows(GetAppropriateReelSet());
		}

		/// <summary>
		/// Overridden to animate the current symbols on screen and to start the payline renderer animation.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e) {
			base.HandleShowWinningLine(e);

			SlotEventShowWinningLine tEvent = e as SlotEventShowWinningLine;
			WinningLineInfo tLineInfo = tEvent.winningLines.At(tEvent.currentShowingIndex);
			int i;
			HydraSymbol tSymbol;
			float iCurrentTime = PhantomUtil.PhantomGetTimeMS();

			ResetPaylineSymbolAnimation();

			for(i=0; i<tLineInfo.winningSymbolCount; i++) {
				tSymbol = tLineInfo.GetSymbolsInPayline().At(i);
				AnimatePaylineSymbols(tSymbol, GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller, iCurrentTime, tSymbol.GetAnimationEnabled());
			}
		}

		/// <summary>
		/// Overrides the amount of time to show each payline for. Lower number if payline cycle are too long.
		/// </summary>
		public override float GetPaylineCycleInterval() {
			
			return 3000;
		}

		/// <summary>
		/// Overridden to stop the payline renderer animation.
		/// </summary>
		protected override void EndPaylineCycling() {
			base.EndPaylineCycling();
			ResetPaylineSymbolAnimation();
		}

		/// <summary>
		/// Updates the wheels display info for it's new BPL.
		/// </summary>
		public override void SetBetPerLine(long lNewBetPerLineAmount) {
			base.SetBetPerLine(lNewBetPerLineAmount);
			SetTextOnProgressiveMetersAtTopOfScreen();
		}
		

		/// <summary>
		/// Updates the wheels display info for a new bpl for a repeat bet round
		/// </summary>
		public override void DoPlayRepeatBet() {
			base.DoPlayRepeatBet();
			SetTextOnProgressiveMetersAtTopOfScreen();
		}

		/// <summary>
		/// Shows the avaialble BPL costs to the user in a game's native format.
		/// </summary>
		public override void SetBetPerLineAmounts(PhantomArrayList<long> amountsArray, long newDefaultBetPerLine) {
			base.SetBetPerLineAmounts(amountsArray, newDefaultBetPerLine);
			SetTextOnProgressiveMetersAtTopOfScreen();
		}

		public override void DoSkillStop() {
			base.DoSkillStop();

			// The skill stop jumps the active fireballs to their end state only during the
			// fireball move in free spins while spins remain.
			if(_fireballMoveObj.bDoingFireballMoveFeature) {
				if (m_bDoingSkillStop) {
					if (IsDoingFreeSpins) {
						if(m_iNumberOfFreeSpins > 0) {
							_fireballMoveObj.SetActiveFireballStateForSkillStop();
						}
					}
				}
			}		
		}

		#region Update methods

		/// <summary>
		/// A copy of the SlotGame's normal update, minus the paylineUpdate stuff, we do not want
		/// the paylines to update so we can keep going on the spinning rells.
		/// </summary>
		public override void UpdateSlot() {
			// During the fireball move with insta spins on, the base slot update is skipped and
			// only objects, sounds, celebrations and info text are updated, so the payline cycle
			// cannot start while fireballs are moving.
			if(bInstaSpinsEnabled && _fireballMoveObj.bDoingFireballMoveFeature) {
				UpdateGameObjects();
				PhantomSample.UpdateAllSounds();
				if(pSlotCelebrationManager != null) {
					pSlotCelebrationManager.Update();
				}
				UpdateInfotext();
			} else {
				base.UpdateSlot();
			}
		}

		/// <summary>
		/// Custom handler to update all the game's PhantomSprites.
		/// </summary>
		public override void UpdateGameObjects() {
			base.UpdateGameObjects();

			int i;
			for(i=0; i< _sprites_CreatedSpriteList.Count; i++) {
				if(_sprites_CreatedSpriteList[i] != null) {
					if(!_sprites_CreatedSpriteList[i].ActionsComplete()) {
						_sprites_CreatedSpriteList[i].Update();
					}
				}
			}

			_fireballMoveObj.Update();
			if(_fireballMoveObj.bDoingFireballMoveFeature) {
				_fireballMoveObj.UpdateFireballMove();
			}

			for(i = 0; i < 10; ++i) {
				_fireballObjects_InvisibleRows[i].Update();
			}

			_sprite_NormalTopFireParticle.Update();
			_sprite_TopFirePickemTriggerParticle.Update();
        }

		/// <summary>
		/// Custom handler to update the paylines renederer, but not start the payline cycle.
		/// </summary>
		public override void UpdatePaylineLayer() {
			base.UpdatePaylineLayer();
            GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller.Update();
            GetAppropriateReelSet().GetPaylineRenderer().UpdatePaylines();
		}
		#endregion

		#region Render methods

		/// <summary>
		/// Custom renderer to handle the draw of additional reel plates
		/// and fireball reel over overlay.
		/// </summary>
		public override void RenderReelPlateLayer() {
			base.RenderReelPlateLayer();
			_sprite_ActiveReelFrame.Draw();
			_sprite_NormalTopFireParticle.Draw();
			_sprite_TopFirePickemTriggerParticle.Draw();
			_sprite_JackpotMeterBKGLeft.Draw();
			_sprite_JackpotMeterBKGRight.Draw();
			_sprite_JackpotMeterGrand.Draw();
			_sprite_JackpotMeterMajor.Draw();
			_sprite_JackpotMeterMini.Draw();
			_sprite_JackpotMeterMinor.Draw();
			_sprite_JackpotMeterFontLeft.Draw();
			_sprite_JackpotMeterFontRight.Draw();
			_sprite_FireSurgeLogo.Draw();
		}

		/// <summary>
		/// Overriden to draw only preset sprites, since this we are doing heavy overriding on the 
		/// Layers we need to draw.
		/// </summary>
		protected override void RenderGameLayers() {
			RenderReelPlateLayer();
			RenderCelebrationWinMeters(); // This is the winning amount at the bottom of screen
			RenderGameLogoAndInfoBanners();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
			RenderCelebrationsOverlayLayer();
			RenderChangeBetWarningInterface();
			RenderBorderLayer();
		}

		/// <summary>
		/// Custom renderer to draw the reel frame background.
		/// </summary>
		public override void RenderPreSymbolLayer() {
			base.RenderPreSymbolLayer();
			_sprite_ActiveReelFrameBkg.Draw();
		}

		/// <summary>
		/// Draws the game layers after the base bonus round.
		/// </summary>
		public override void RenderBonusRound() {
			base.RenderBonusRound();
			RenderGameLayers();
		}

		/// <summary>
		/// Renders the symbol overlay sprites over the viewing area and also renders the
		/// fireball animation over all the reel symbols.
		/// </summary>
		public override void RenderSymbolOverlayLayer() {
            base.RenderSymbolOverlayLayer();
			int i;
			for (i = 0; i < _sprites_PaylineSymbolOverlaySpriteList.Count; i++) {
				_sprites_PaylineSymbolOverlaySpriteList[i].Draw();
			}
			_fireballMoveObj.Draw();

			for(i = 0; i < 10; i++) {
				DrawUtils.AddClipRect(GetRectForAllReels(GetAppropriateReelSetId()));
				_fireballObjects_InvisibleRows[i].Draw();
				DrawUtils.RemoveLastClipRectAdded();
			}
		}

		#endregion

		/// <summary>
		/// Overridden to render the presentational portion of the jump in free games, overlaying
		/// the reels to provide a greater experience for the user.
		/// </summary>
		public override void RenderGameOverlay() {
			base.RenderGameOverlay();
			
			_sprite_FreeSpinIntroBG.Draw();
			_sprite_FreeSpinTransAnim.Draw();
			_sprite_FreeSpinTransLoopAnim.Draw();
			_sprite_PressToStart.Draw();
			_sprite_FreeGameRetriggerBanner.Draw();

			
			// The pickem draws over the game overlay only while it is the current bonus.
			if(GetCurrentBonusID() == (int)BonusIDs.FRD_PICKEM) {
				_pickemBonus_Pickem.Draw();
			}
		}

		#region Queue Methods

		private void AddFreeSpinFeatureTriggerToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation tBonus = new BonusInformation();
			tBonus.eTaskType = BonusRoundTasks.BONUS;
			tBonus.iUniqueID = (int)BonusIDs.FRD_FS_FEATURE_TRIGGER;
			tBonus.fTimeToShowTriggered = 0f;
			tBonus.fTimeToTransitionOutOf = 0f;
			tBonus.line.winningLineType = WinningLineTypes.BONUS;
			AddBonusToQueue(tBonus, theQueue);
		}

		private void AddPrePayDummyPayout(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation tBonus = new BonusInformation();
			tBonus.eTaskType = BonusRoundTasks.BONUS;
			tBonus.iUniqueID = (int)BonusIDs.FRD_DUMMY_PAYOUT;
			tBonus.fTimeToShowTriggered = 0f;
			tBonus.fTimeToTransitionOutOf = 0f;
			tBonus.line.winningLineType = WinningLineTypes.BONUS;
			AddBonusToQueue(tBonus, theQueue);
		}

		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation tBonus = new BonusInformation();
			tBonus.bHideHUDItems = false;
			tBonus.bNeedsToShowPaylineInfo = true;
			tBonus.bNeedToShowTriggeredText = true;
			tBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
			tBonus.iUniqueID = (int)BonusIDs.FRD_FREEGAMES;
			tBonus.fTimeToShowTriggered = 0f;
			tBonus.fTimeToTransitionOutOf = 0f;
			tBonus.m_bUsePayoutTaskQueue = true;
			tBonus.iFreeSpinCount = mathModel.GetNumberOfInitialFreeSpins(GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSetId()));
			tBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			SetWinningLinesForBonus(tBonus, GetAppropriateReelSetId());
			AddBonusToQueue(tBonus, theQueue);
		}

		private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation tBonus = new BonusInformation();
			tBonus.bHideHUDItems = false;
			tBonus.bNeedsToShowPaylineInfo = false;
			tBonus.bNeedToShowTriggeredText = true;
			tBonus.eTaskType = BonusRoundTasks.BONUS;
			tBonus.iUniqueID = (int)BonusIDs.FRD_RETRIGGER;
			tBonus.fTimeToShowTriggered = 0f;
			tBonus.fTimeToTransitionOutOf = 0f;
			tBonus.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(tBonus, theQueue);
		}

		private void AddFreeSpinTransitionToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation tBonus = new BonusInformation();
			tBonus.eTaskType = BonusRoundTasks.BONUS;
			tBonus.iUniqueID = (int)BonusIDs.FRD_FS_TRANS_IN;
			tBonus.fTimeToShowTriggered = 0f;
			tBonus.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(tBonus, theQueue);
		}

		private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation tBonus = new BonusInformation();
			tBonus.eTaskType = BonusRoundTasks.BONUS;
			tBonus.iUniqueID = (int)BonusIDs.FRD_PICKEM;
			tBonus.fTimeToShowTriggered = 2000;
			tBonus.fTimeToTransitionOutOf = 0f;
			SetTopFireAnimation(true);
			AddBonusToQueue(tBonus, theQueue);
		}
		
		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery) {
			PhantomArrayList<HydraSymbol> tLandedSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol tSymbol = null;
			int iSetID = iSetIDToQuery;
			int i, j;
			WinningLineInfo tLine = new WinningLineInfo();
			tLine.winningLineType = pBonusInfo.line.winningLineType;

			//collect all bonus symbols
			for(i=0; i<pListReelSets[iSetID].GetNumberOfReels(); i++) {
				for(j=1; j<pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(i)+1; j++) {
					tSymbol = pListReelSets[iSetID].GetHydraSymbolImage(i, j);
					if(tSymbol.IsBonusSymbol()) {
						tLine.SetWinningHydraSymbol(tSymbol);
						tLandedSymbols.Add(tSymbol);
					}
				}
			}

			tLine.winningSymbolCount = tLandedSymbols.Size();
			tLine.SetSymbolsInPayline(tLandedSymbols);

			if(pBonusInfo.bNeedsToShowPaylineInfo) {
				pListReelSets[iSetID].AddWinningLine(tLine);
			}

			pBonusInfo.line = tLine;
		}

		#endregion

		#region Bonus methods

		/// <summary>
		/// Custom {@code InitBonus implementation.}, initilizing the current bonus. Call 
		/// the parent implementation first so this doesn't happen for ALL bonuses.
		/// </summary>
		public override void InitBonus() {
			base.InitBonus();

			if(GetCurrentBonusID() == (int)BonusIDs.FRD_DUMMY_PAYOUT) {
				InitDummyPayoutBonus();
			} else if(GetCurrentBonusID() == (int)BonusIDs.FRD_RETRIGGER) {
				InitFSRetrigger();
			} else if(GetCurrentBonusID() == (int)BonusIDs.FRD_FS_TRANS_IN) {
				InitFSTransIn();
			} else if(GetCurrentBonusID() == (int)BonusIDs.FRD_FS_FEATURE_TRIGGER) {
				InitFSFeatureTrigger();
			} else if(GetCurrentBonusID() == (int)BonusIDs.FRD_PICKEM) {
				InitPickemBonus();
			}
		}

		/// <summary>
		/// Custom {@code UpdateBonus implementation.}, updates the current bonus. Call 
		/// the parent implementation first so this doesn't happen for ALL bonuses.
		/// </summary>
		public override void UpdateBonus() {
			base.UpdateBonus();
			
			UpdateGameLayers();
			pSlotCelebrationManager.UpdateAccumulator();

			if(GetCurrentBonusID() == (int)BonusIDs.FRD_DUMMY_PAYOUT) {
				UpdateDummyPayoutBonus();
			} else if(GetCurrentBonusID() == (int)BonusIDs.FRD_RETRIGGER) {
				UpdateFSRetrigger();
			} else if(GetCurrentBonusID() == (int)BonusIDs.FRD_FS_TRANS_IN) {
				UpdateFSTransIn();
			} else if(GetCurrentBonusID() == (int)BonusIDs.FRD_FS_FEATURE_TRIGGER) {
				UpdateFreeSpinFeatureTrigger();
			} else if (GetCurrentBonusID() == (int)BonusIDs.FRD_PICKEM) {
				_pickemBonus_Pickem.Update();
			}
		}

		private void InitDummyPayoutBonus() {
			HydraSymbol tSymbol;
			float totalWait = 0f;
			float offset;
			float fTimeMS;
			fTimeMS = PhantomUtil.PhantomGetTimeMS();
			_winningLines_DummyLinesList = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			_lDummyPayoutOffset = 0;
			if (_winningLines_DummyLinesList.Size() > 0) {
				int iLineCounter;
				for (iLineCounter = 0; iLineCounter < _winningLines_DummyLinesList.Size(); iLineCounter++) {
					_lDummyPayoutOffset += _winningLines_DummyLinesList.At(iLineCounter).creditsWon;
				}
				if(_lDummyPayoutOffset > 0) {
					// The feature loop sound fades out for the length of the count-up and fades
					// back in when the count-up ends, but only when a pickem follows.
					if(_bShouldTriggerPickem) {
						_sprite_DummyBonusTimer.QueueFadeOutSound(fTimeMS, 500, _assetMap_BOFS.sample_FireSurgeFeatureLoopingSound, true);
					}
					totalWait = StartDummyPayout(_lDummyPayoutOffset, true);
					if(_bShouldTriggerPickem) {
						_sprite_DummyBonusTimer.QueueFadeInSound(fTimeMS + totalWait, 500, _assetMap_BOFS.sample_FireSurgeFeatureLoopingSound, true, 100);
					}
					// The dummy bonus runs for the longer of the count-up time and one 3000 ms
					// cycle per dummy line. For example, 4 lines last at least 12000 ms.
					offset = UnityEngine.Mathf.Max(totalWait, GetPaylineCycleInterval() * _winningLines_DummyLinesList.Size());
					WinningLineInfo tLineInfo = _winningLines_DummyLinesList.PopFront();
					tLineInfo.SetAllWinningSymbolsToAnimate();
					ResetPaylineSymbolAnimation();
					for (iLineCounter = 0; iLineCounter < tLineInfo.winningSymbolCount; iLineCounter++) {
						tSymbol = tLineInfo.GetSymbolsInPayline().At(iLineCounter);
						AnimatePaylineSymbols(tSymbol, GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller, fTimeMS, tSymbol.GetAnimationEnabled());
					}
					CreateDummyPayline(tLineInfo);
					_sprite_DummyBonusTimer.QueueDummyAction(fTimeMS, offset);
					_sprite_DummyPayLineCyclicTimer.QueueDummyAction(fTimeMS, GetPaylineCycleInterval());
				}
			}
		}

		private void UpdateDummyPayoutBonus() {
			if (PhantomUtil.IsMouseButtonUp() || _sprite_DummyBonusTimer.ActionsComplete() || bInstaSpinsEnabled) {
				_winningLines_DummyLinesList.Clear();
				_sprite_DummyPayLineCyclicTimer.ClearActionsQueue();
				_sprite_DummyBonusTimer.ClearActionsQueue();
				ResetPaylineSymbolAnimation();
				if(!_assetMap_BOFS.sample_FireSurgeFeatureLoopingSound.IsPlaying() && _bShouldTriggerPickem) {
					_sprite_DummyBonusTimer.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS(), 500, _assetMap_BOFS.sample_FireSurgeFeatureLoopingSound, true, 100);
				}
				if(_lDummyPayoutOffset > 0) {
					// Stopping early pays any credits still counting up at once.
					StopDummyPayout();//this will pay out the remaining credits over the fire feature loop
				}
				CheckPayoutStatus();
			} else if (_sprite_DummyPayLineCyclicTimer.ActionsComplete() && !(_sprite_DummyBonusTimer.ActionsComplete())) {
				HydraSymbol tSymbol;
				WinningLineInfo tLineInfo;
				float fTimeMS = PhantomUtil.PhantomGetTimeMS();
				// When the dummy line queue runs out before the bonus timer ends, it is refilled
				// from the reel set so the lines keep cycling.
				if (_winningLines_DummyLinesList.Size() == 0) {
					_winningLines_DummyLinesList = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
				}
				if (_winningLines_DummyLinesList.Size() > 0) {
					fTimeMS = PhantomUtil.PhantomGetTimeMS();
					tLineInfo = _winningLines_DummyLinesList.PopFront();
					tLineInfo.SetAllWinningSymbolsToAnimate();
					ResetPaylineSymbolAnimation();
					for (int iLineCounter = 0; iLineCounter < tLineInfo.winningSymbolCount; iLineCounter++) {
						tSymbol = tLineInfo.GetSymbolsInPayline().At(iLineCounter);
						AnimatePaylineSymbols(tSymbol, GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller, fTimeMS, tSymbol.GetAnimationEnabled());
					}
					CreateDummyPayline(tLineInfo);
					_sprite_DummyPayLineCyclicTimer.QueueDummyAction(fTimeMS, GetPaylineCycleInterval());
				}
			}
		}

		private void InitFSRetrigger() {
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			float loopTransDuration = _assetMap_BOFS.aeComp_FreeSpinIntroLoopAnim.GetAnimationDuration();
			AdjustNumberOfFreeSpins(mathModel.GetNumberOfRetriggerFreeSpins(GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSetId())), true);
			_assetMap_BOFS.sample_FreeSpinFeatureTriggerSound.Play();
			_sprite_FreeGameRetriggerBanner.QueueFadeFromCurrent(fTimeMS, 1, 200f);
			_sprite_FreeGameRetriggerBanner.QueueStartAnimation(fTimeMS);
			_sprite_DummyBonusTimer.QueueDummyAction(fTimeMS, loopTransDuration);
		}

		private void UpdateFSRetrigger() {
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			if (_sprite_DummyBonusTimer.ActionsComplete() || PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) {
				_sprite_DummyBonusTimer.ClearActionsQueue();
				_sprite_FreeGameRetriggerBanner.QueueFadeFromCurrent(fTimeMS, 0, 500);
				_assetMap_BOFS.sample_FreeSpinFeatureTriggerSound.Stop();
				CheckPayoutStatus();
			}
		}

		private void InitFSTransIn() {
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			_sprite_FreeSpinIntroBG.QueueFadeFromCurrent(fTimeMS, 0.9f, 200f);
			float tMainTransDuration = _assetMap_BOFS.aeComp_FreeSpinIntroAnim.GetAnimationDuration();
			_sprite_FreeSpinTransAnim.SetFadeLevel(1);
			_sprite_FreeSpinTransAnim.StartAnimation();
			_sprite_FreeSpinTransAnim.QueuePlaySound(fTimeMS, _assetMap_BOFS.sample_FreeSpinBannerSound, false);
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(500);
			pSlotCelebrationManager.StartFreeSpinMusic();
			// Everything after this point is timed to start when the one-time intro animation
			// ends. The intro hides and the looping animation and press-to-start prompt appear.
			fTimeMS += tMainTransDuration;
			_sprite_DummyBonusTimer.QueueDummyAction(fTimeMS, 0);
			_sprite_FreeSpinTransAnim.QueueFadeFromCurrent(fTimeMS, 0, 0);
			_sprite_FreeSpinTransAnim.QueueStopSound(fTimeMS, _assetMap_BOFS.sample_FreeSpinBannerSound, false);
			_sprite_FreeSpinTransAnim.QueueStopAnimation(fTimeMS);
			_sprite_FreeSpinTransLoopAnim.QueueFadeFromCurrent(fTimeMS, 1, 0);
			_sprite_FreeSpinTransLoopAnim.QueueStartAnimation(fTimeMS);
			_sprite_PressToStart.QueueFadeFromCurrent(fTimeMS, 1, 0);
		}

		private void UpdateFSTransIn() {
			// Unlike the other bonuses, the transition waits for both the intro animation to end
			// and a tap. Insta spins skip it outright.
			if((_sprite_DummyBonusTimer.ActionsComplete() && PhantomUtil.IsMouseButtonUp()) || bInstaSpinsEnabled) {
				float fTimeMS = PhantomUtil.PhantomGetTimeMS();
				_sprite_FreeSpinIntroBG.QueueFadeFromCurrent(fTimeMS, 0f, 200f);
				_sprite_FreeSpinTransLoopAnim.ClearActionsQueue();
				_sprite_FreeSpinTransLoopAnim.QueueFadeFromCurrent(fTimeMS, 0, 200f);
				_sprite_PressToStart.QueueFadeFromCurrent(fTimeMS, 0, 200f);
				CheckPayoutStatus();
			}				
		}

		private void InitFSFeatureTrigger() {
			int i;
			HydraSymbol tSymbol;
			float fTimeMS;
			fTimeMS = PhantomUtil.PhantomGetTimeMS();
			_winningLines_DummyLinesList = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			if (_winningLines_DummyLinesList.Size() > 0) {
				WinningLineInfo tLineInfo = null;
				for (i = 0; i < _winningLines_DummyLinesList.Count; i++) {
					if (_winningLines_DummyLinesList[i].IsWinningSymbolType((int)BeyondOlympusFireSurgeSymbols.SCATTER)) {
						tLineInfo = _winningLines_DummyLinesList[i];
						break;
					}
				}
				ResetPaylineSymbolAnimation();
				if (tLineInfo != null) {
					tLineInfo.SetAllWinningSymbolsToAnimate();
					for (i = 0; i < tLineInfo.winningSymbolCount; i++) {
						tSymbol = tLineInfo.GetSymbolsInPayline().At(i);
						AnimatePaylineSymbols(tSymbol, GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller, fTimeMS, tSymbol.GetAnimationEnabled());
					}
				}
				_sprite_DummyBonusTimer.QueueDummyAction(fTimeMS, GetPaylineCycleInterval());
				_assetMap_BOFS.sample_FreeSpinFeatureTriggerSound.Play();
			}
		}

		private void UpdateFreeSpinFeatureTrigger() {
			if (PhantomUtil.IsMouseButtonUp() || _sprite_DummyBonusTimer.ActionsComplete() || bInstaSpinsEnabled) {
				_winningLines_DummyLinesList.Clear();
				_sprite_DummyBonusTimer.ClearActionsQueue();
				ResetPaylineSymbolAnimation();
				_assetMap_BOFS.sample_FreeSpinFeatureTriggerSound.Stop();
				CheckPayoutStatus();
			}
		}

		private void InitPickemBonus() {
			BeyondOlympusFireSurgeMediaController tController = _pickemBonusMediaController_Controller as BeyondOlympusFireSurgeMediaController;
			BeyondOlympusFireSurgeMathModel tModel = mathModel as BeyondOlympusFireSurgeMathModel;
			_pickemBonus_Pickem.ResetState();
			tController.SetPickemCheats(_bCheat_TriggerPickem, _bCheat_PickemPickDataFromMath, _bCheat_PickemPickForceGrandJackpot,
					_bCheat_PickemPickForceMajorJackpot, _bCheat_PickemPickForceMinorJackpot, _bCheat_PickemPickForceMiniJackpot);
			tController.SetPickemBonus(_pickemBonus_Pickem, tModel.GetFullFirePickemList(), tModel.GetWinningFirePickemList(),
					3, m_iBetPerLine);

			if(IsDoingFreeSpins) {
				// The running free spin win is stored before the pickem so it can be counted back
				// in after the pickem resets the celebration totals.
				_lFreeSpinWinAmount = pSlotCelebrationManager.GetCurrentValue();
			}
		}

		private void OnPickemComplete(long lPickemPay) {
			SetTopFireAnimation(false);
			pSlotCelebrationManager.ResetWinOffset();
			if (!IsDoingFreeSpins) {
				// In the base game, the pickem pay is carried into the free spins only when free
				// spins follow. Otherwise the shown win amount is reset.
				if(_bShouldTriggerFreeSpin){
					iFreeSpinWinOffset += lPickemPay;
				} else {
					pSlotCelebrationManager.ResetWinAmount();
				}
			}
			else {
				pSlotCelebrationManager.ResetWinAmount();
				((BeyondOlympusFireSurgeCelebrations)pSlotCelebrationManager).TriggerAddToAccumulator(_lFreeSpinWinAmount, 0.0f, PhantomUtil.PhantomGetTimeMS());
				_lFreeSpinWinAmount = 0;
			}
			// The pickem pay is added as a bonus line with no symbols, so it shows in the normal
			// win line cycle.
			AddPickemWinningLineToAppropriateReelSet(lPickemPay);
            GetAppropriateReelSet().SetIsVisible(true);
            _fireballMoveObj.EnableDrawAndUpdateForAllActiveFireballs();
		    CheckPayoutStatus();
		}

		#endregion

		#region Helper methods

		private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition pAE, bool bAddToUpdateList, PhantomPoint pPoint, float pFadeLevel = 1, bool bIsCloneRequired = false) {
			PhantomSprite tReturnVariable;
			if (bIsCloneRequired) {
				tReturnVariable = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAE.Clone(), pPoint, pFadeLevel);
			} else {
				tReturnVariable = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAE, pPoint, pFadeLevel);
			}
			if (bAddToUpdateList) {
				AddSpriteToUpdateList(tReturnVariable);
			}
			return tReturnVariable;
		}

		/// <summary>
		/// Adds a sprite to the update queue.
		/// </summary>
		/// <param name="pSprite"></param>
		private void AddSpriteToUpdateList(PhantomSprite pSprite) {
			// Adding a sprite twice is ignored, so each sprite is updated once per frame.
			if(!_sprites_CreatedSpriteList.Contains(pSprite)) {
				_sprites_CreatedSpriteList.Add(pSprite);
			}
		}

		/// <summary>
		/// Sets the main reel set being used based on the index provided.
		/// 
		/// 0 == base, 1 == free game.
		/// </summary>
		private void SetAppropriateReelSet(int iSetId) {
			int i;
			bool bIsBaseGame = (iSetId == 0);
            for (i = 0; i < pListReelSets.Count; i++) {
                if (i == iSetId) {
                    pListReelSets.At(i).SetIsActive(true);
                    pListReelSets.At(i).SetIsVisible(true);
                    pListReelSets.At(i).SetDoBroadcastLineInfo(true);
					//bring in the correct frame
					_sprite_ActiveReelFrame = bIsBaseGame ? _sprite_BGReelFrame : _sprite_FGReelFrame;
					_sprite_ActiveReelFrameBkg = bIsBaseGame ? _sprite_BGReelFrameBkg : _sprite_FGReelFrameBkg;
                }else {
                    pListReelSets.At(i).SetIsActive(false);
                    pListReelSets.At(i).SetIsVisible(false);
                    pListReelSets.At(i).SetDoBroadcastLineInfo(false);
                }
            }
            SetPaylineRendererColor(iSetId);
		}

        /// <summary>
        /// Query function to get the current ReelSet the game is in.
        /// </summary>
        /// <returns>ReelSet the game in the middle of calculating.</returns>
        private HydraReelSet GetAppropriateReelSet(){
        	return pListReelSets.At(GetAppropriateReelSetId());
        }

        /// <summary>
        /// Query function to return integer index of the calculatingReelSet.
        /// </summary>
        /// <returns>Index in the reel sets.</returns>
        private int GetAppropriateReelSetId(){
        	if(IsDoingFreeSpins) {
        		return 1;
        	} else {
        		return 0;
        	}
        }

        private PhantomRect GetRectForAllReels(int iSetID){
        	PhantomRect tReturnVariable;
        	// The union runs from the top-left corner of reel 0 to the bottom-right corner of reel
        	// 4.
        	PhantomRect tReelRect102 = GetRectForReel(iSetID, 0);
        	PhantomRect tReelRect106 = GetRectForReel(iSetID, 4);
		    PhantomPoint tReelEndPoint = new PhantomPoint(tReelRect106.x + tReelRect106.w, tReelRect106.y + tReelRect106.h);
		    PhantomPoint tReelStartPoint = new PhantomPoint(tReelRect102.x, tReelRect102.y);
        	tReturnVariable = new PhantomRect(tReelRect102.x, tReelRect102.y, tReelEndPoint.x-tReelStartPoint.x, tReelEndPoint.y-tReelStartPoint.y);
			return tReturnVariable;
        }

        private PhantomRect GetRectForReel(int iSetID, int iReelID) {
        	switch(iReelID) {
        		case 0:
        			return _assetMap_BOFS.Coords.GetRect(1);
        		case 1:
        			return _assetMap_BOFS.Coords.GetRect(2);
        		case 2:
        			return _assetMap_BOFS.Coords.GetRect(3);
        		case 3:
        			return _assetMap_BOFS.Coords.GetRect(4);
        		case 4:
        			return _assetMap_BOFS.Coords.GetRect(5);
        		default:
        			return new PhantomRect(0,0,1,1);
        	}
        }

        private int GetTotalNumberOfBonusSymbolsOnReels(int iSetID) {
        	int iCount = 0;
        	int i;
            for (i = 0; i < pListReelSets[iSetID].GetNumberOfReels(); i++) {
                iCount += GetNumberOfBonusSymbolsOnReel(iSetID, i);
            }
            return iCount;
        }

        private int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID){
        	int iCount = 0;
        	int j;
        	for (j = 1; j < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID)+1; j++) {
                HydraSymbol tSymbol = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, j);
                if (tSymbol.IsBonusSymbol()){
                    iCount++;
                }
            }
            return iCount;
        }
		
		/// <summary>
		/// Shows an overlay PhantomSprite over an actual Hydra Symbol, positioning the
		/// animation directly over the symbol and flashing the payline. Call ResetPaylineSymbolAnimation to
		/// remove the effect. Currently only done with winning symbols.
		/// </summary>
		private void AnimatePaylineSymbols(HydraSymbol symbol_SymbolToAnimate, PhantomSprite psprite_PaylineRenderer, float fTime, bool bSymbolHasAnimation) {
			// Symbols with no reel or row, such as bonus lines with no position, are skipped.
			if(symbol_SymbolToAnimate.SymbolPosition.reel == -1 || symbol_SymbolToAnimate.SymbolPosition.row == -1){
				return;
			}
			float fAnimationTimePerFlash = 500;
			int iFlashCount = 6;
			PhantomSprite tSprite;
			if (bSymbolHasAnimation) {
				tSprite = GetSymbolOverlaySpriteToAnimation(symbol_SymbolToAnimate.GetIndex(), symbol_SymbolToAnimate.SymbolPosition.reel);
				if (tSprite != null) {
					tSprite.SetMidPosition(symbol_SymbolToAnimate.GetMidPosition());
					tSprite.StartAnimation();
				} 
				switch (symbol_SymbolToAnimate.GetIndex()) {
					case (int)BeyondOlympusFireSurgeSymbols.SCATTER:
						break;
					case (int)BeyondOlympusFireSurgeSymbols.FIREBALL:
						_fireballMoveObj.SetFireBallScale(symbol_SymbolToAnimate.SymbolPosition.reel, symbol_SymbolToAnimate.SymbolPosition.row);
						break;
					default:
						// The pulse is 3 flashes down to 0.85 scale and 3 back up, 1500 ms each,
						// which matches the six 500 ms payline flashes below.
						tSprite.QueueScale(fTime, 1f, 0.85f, 3 * fAnimationTimePerFlash);
						tSprite.QueueScale(fTime + 3 * fAnimationTimePerFlash, 0.85f, 1f, 3 * fAnimationTimePerFlash);
						break;
				}
				if (tSprite != null) {
					_sprites_PaylineSymbolOverlaySpriteList.Add(tSprite);
				}
				// Animated symbols are hidden under their overlay. Fireballs keep their state
				// because the fireball object draws them.
				if (symbol_SymbolToAnimate.GetIndex() != (int)BeyondOlympusFireSurgeSymbols.FIREBALL) {
					symbol_SymbolToAnimate.pSprite_Controller.SetFadeLevel(0);
					_sprites_PaylineSymbolsSpriteList.Add(symbol_SymbolToAnimate.pSprite_Controller);
				}
			} else {
				tSprite = symbol_SymbolToAnimate.pSprite_Controller;
				_sprites_PaylineSymbolsSpriteList.Add(tSprite);
			}
			// Six alternating flashes at 500 ms each take 3000 ms, the payline cycle interval.
			// Non-animating symbols end visible because of the final fade to 1.
			for(int i=0; i<iFlashCount; i++) {
				if(i%2 == 0) {
					if (!bSymbolHasAnimation) {
						tSprite.QueueFadeFromCurrent(fTime, 1f, 0f);
					}
					psprite_PaylineRenderer.QueueFadeFromCurrent(fTime, 1f, 0f);
				} else {
					if (!bSymbolHasAnimation) {
						tSprite.QueueFadeFromCurrent(fTime, 0f, 0f);
					}
					psprite_PaylineRenderer.QueueFadeFromCurrent(fTime, 0f, 0f);
				}
				fTime += fAnimationTimePerFlash;
				if(i == iFlashCount-1 && !bSymbolHasAnimation) {
					tSprite.QueueFadeFromCurrent(fTime, 1f, 0f);
				}
			}
	    }

		private void ResetPaylineSymbolAnimation() {
			int i;
			for(i=0; i<_sprites_PaylineSymbolsSpriteList.Count; i++) {
				_sprites_PaylineSymbolsSpriteList[i].ClearActionsQueue();
				_sprites_PaylineSymbolsSpriteList[i].SetFadeLevel(1);
			}
			_sprites_PaylineSymbolsSpriteList.Clear();

			for(i=0; i<_sprites_PaylineSymbolOverlaySpriteList.Count; i++) {
				_sprites_PaylineSymbolOverlaySpriteList[i].ClearActionsQueue();
				_sprites_PaylineSymbolOverlaySpriteList[i].SetScale(1);
				_sprites_PaylineSymbolOverlaySpriteList[i].StopAnimation();
			}
			_sprites_PaylineSymbolOverlaySpriteList.Clear();
			_fireballMoveObj.ResetFireBallScale();

			GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller.ClearActionsQueue();
			GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller.SetFadeLevel(0);
		}

		private void SetAppropriateReelPlate(int iReelSet) {
			bool bIsBaseGame = (iReelSet == 0);
			spriteReelPlate.SetFadeLevel(bIsBaseGame ? 1 : 0);
			spriteFreeSpinReelPlate.SetFadeLevel(bIsBaseGame ? 0 : 1);
		}

		private void SetPaylineRendererColor(int iReelSet) {
			int i;
			PhantomColor tColor = (iReelSet == 0) ? _color_BaseGameLineRendererColor : _color_FreeGameLineRendererColor;
			// The shared payline color array is overwritten in place, so every payline uses a
			// single color for the active reel set.
			for(i=0; i<pPaylineConfigData.GetPaylineColors().Length; i++) {
				pPaylineConfigData.GetPaylineColors()[i] = tColor;
			}
		}

		private void ResetsecondaryClipRectToNormal() {
			int i;
			PhantomRect tRect = GetRectForAllReels(GetAppropriateReelSetId());
			// The clip keeps the reel area's vertical extent but spans the full screen width, so
			// overlays are cut only at the top and bottom.
			tRect.x = 0f;
			tRect.w = 1f;
			for (i = 0; i < 5; i++) {
				GetAppropriateReelSet().GetReel(i).SetSecondaryClipRect(tRect);
			}
		}

		private PhantomSprite GetSymbolOverlaySpriteToAnimation(int iSymbolId, int iReelId) {
			PhantomSprite tSpriteToReturn = null;
			switch (iSymbolId) {
				case (int)BeyondOlympusFireSurgeSymbols.ZEUS:
					tSpriteToReturn = _sprites_ZeusSymbolOverlay[iReelId];
					break;
				case (int)BeyondOlympusFireSurgeSymbols.SHIELD:
					tSpriteToReturn = _sprites_ShieldSymbolOverlay[iReelId];
					break;
				case (int)BeyondOlympusFireSurgeSymbols.HARP:
					tSpriteToReturn = _sprites_HarpSymbolOverlay[iReelId];
					// The harp overlay for each reel borrows its own particle sprite in layer 11.
					// This is why the harp composition is cloned for each reel in
					// InitPhantomSprites.
					tSpriteToReturn.GetAEComp().ReplaceLayerWithPhantomSprite(11, _sprites_HarpSymParticleSpriteOverlay[iReelId], false);
					break;
				case (int)BeyondOlympusFireSurgeSymbols.HERA:
					tSpriteToReturn = _sprites_HeraSymbolOverlay[iReelId];
					break;
				case (int)BeyondOlympusFireSurgeSymbols.PEGASUS:
					tSpriteToReturn = _sprites_PegasusSymbolOverlay[iReelId];
					break;
				case (int)BeyondOlympusFireSurgeSymbols.SCATTER:
					tSpriteToReturn = _sprites_ScatterSymbolOverlay[iReelId];
					break;
				case (int)BeyondOlympusFireSurgeSymbols.FIREBALL:
					break;
				default:
					break;
			}
			return tSpriteToReturn;
		}

		private void SetProgressiveMetersAtTopOfScreen(bool bDisplayGrandMajorSet) {
			// Grand and Major show when the flag is true, Mini and Minor when it is false. Each
			// pair shares a meter position, so exactly one image per side is visible.
			float tOppositeAlpha = (bDisplayGrandMajorSet) ? 1 : 0;
			float tPrimaryAlpha = (!(bDisplayGrandMajorSet)) ? 1 : 0;
			_sprite_JackpotMeterGrand.SetFadeLevel(tOppositeAlpha);
			_sprite_JackpotMeterMajor.SetFadeLevel(tOppositeAlpha);
			_sprite_JackpotMeterMini.SetFadeLevel(tPrimaryAlpha);
			_sprite_JackpotMeterMinor.SetFadeLevel(tPrimaryAlpha);
			SetTextOnProgressiveMetersAtTopOfScreen();
		}

		private void SetTextOnProgressiveMetersAtTopOfScreen() {
			// Prize index 0 and 1 go on the meters while the first pair is active, 2 and 3
			// otherwise. These pairs must match the fade choice in
			// SetProgressiveMetersAtTopOfScreen or the text will sit under the wrong meter image.
			int iLeftPosition = (_bIsGrandAndMinorJackpotSetActive) ? 0 : 2;
			int iRightPosition  = (_bIsGrandAndMinorJackpotSetActive) ? 1 : 3;
			if(_iArrayProgressivePrizeValues != null) {
				// Prize values scale with bet per line, so a prize value of 500 at a bet per line
				// of 2 shows 1000 pennies. The call returns early while the prize array is still
				// null, which is the case when the first meter setup runs in InitPhantomSprites
				// before InitPostAssetVariables fills it.
				_sprite_JackpotMeterFontLeft.SetText(HydraUtil.GetFormattedNumberStringFromPennies((_iArrayProgressivePrizeValues[iLeftPosition] * m_iBetPerLine), true, (m_iBetPerLine >= 100), false, 1, true));
				_sprite_JackpotMeterFontLeft.Update();
				_sprite_JackpotMeterFontRight.SetText(HydraUtil.GetFormattedNumberStringFromPennies((_iArrayProgressivePrizeValues[iRightPosition] * m_iBetPerLine), true, (m_iBetPerLine >= 100), false, 1, true));
				_sprite_JackpotMeterFontRight.Update();
			}
		}

		/// <summary>
		/// Finds and positions firball even in reelSet0 during intial load. Also
		/// manages animated symbol sprite fade level to 0 for the stopped fireballs 
		/// over them.
		/// </summary>
		private void SetFireballsOnReelOnLoad(int iSetId) {
            int j;
			HydraReelSet tReelSet = pListReelSets.At(iSetId);
            for (int i = 0; i < tReelSet.GetNumberOfReels(); i++) {
                HydraSlotReel tReel = tReelSet.GetReel(i);

                for (j = 1; j <= tReel.GetNumberOfVisibleRows(); j++) {
                    if (tReelSet.GetSymbolImageIndex(i, j) == (int)BeyondOlympusFireSurgeSymbols.FIREBALL) {
                        _fireballMoveObj.CreateFireballOnReel(tReelSet.GetSymbolMidPosition(i, j), i, j);
                        HydraSymbol tSymbol = tReel.GetReelSymbol(j);
                        tSymbol.pSprite_Controller.SetFadeLevel(0);//0 turns invisible
						_sprites_SymbolsBelowFireballSpriteList.Add(tSymbol.pSprite_Controller);
                    }
                }
            }
			//Showing looping animation for symbol 0 and 4
			for (j = 0; j < tReelSet.GetNumberOfReels(); j++) {
				PlayFireballLoopAnimationForInvisibleRows(tReelSet, j);
			}
		}

		private void InitializeInvisibleRowsFireballs() {
			int i;
			PhantomSprite tFireballLoopAnimaitonSprite;
			SlotSymbolPosition tPosInReel;
            HydraReelSet pSet = GetAppropriateReelSet();
			int iReelID = 0;
			_fireballObjects_InvisibleRows = new BeyondOlympusFireSurgeFireball[10];
			for(i=0; i<10; i++) {
				tFireballLoopAnimaitonSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_BOFS.aeComp_FireballSymAnim, point_ScreenMidPoint, 0f);
				if(i > 4){
					tPosInReel = new SlotSymbolPosition(iReelID, 4);
				}else{
					tPosInReel = new SlotSymbolPosition(iReelID, 0);
				}
				if (i == 4) {
					// Array slots 0 to 4 cover row 0 of reels 0 to 4, and slots 5 to 9 cover row
					// 4. The reel index wraps back to 0 after slot 4.
					iReelID = 0;//the first five fireballs cover row 0 of each reel, the next five cover row 4.
				} else {
					iReelID++;
				}
				_fireballObjects_InvisibleRows[i] = new BeyondOlympusFireSurgeFireball(tFireballLoopAnimaitonSprite, null, false);
				_fireballObjects_InvisibleRows[i].SlotSymbolPosition_PositionOnReel = tPosInReel;
				_fireballObjects_InvisibleRows[i].SetFireballMidPointAndStartAnimating(pSet.GetSymbolMidPosition(tPosInReel.reel, tPosInReel.row));
				_fireballObjects_InvisibleRows[i].SetFireballLoopAnimationFadeLevel(0);
			}
		}

		private void SetFadeLevelFireballLoopAnimationForInvisibleRows(PhantomPoint pPoint, SlotSymbolPosition posOnReel) {
			for(int i=0;i<10;i++){
				SlotSymbolPosition tTempPositionInReel = _fireballObjects_InvisibleRows[i].SlotSymbolPosition_PositionOnReel;
				if(tTempPositionInReel.Equals(posOnReel)){
					_fireballObjects_InvisibleRows[i].SetFireballLoopAnimationFadeLevel(1);
					_fireballObjects_InvisibleRows[i].IsUsedOnReel = true;
				}
			}
		}

		private void PlayAllReelFireballLoopAnimationForInvisibleRows(HydraReelSet pSet) {
			for (int i = 0; i < 5; i++) {
				PlayFireballLoopAnimationForInvisibleRows(pSet, i);
			}
		}

		private void PlayFireballLoopAnimationForInvisibleRows(HydraReelSet pSet, int iReelId) {
			HydraSymbol tTempHydraSym;
			// Rows 0 and 4 sit outside the visible area. Fireballs there get a looping animation
			// that is clipped to the reel area in RenderSymbolOverlayLayer.
			if (pSet.GetSymbolImageIndex(iReelId, 0) == (int)BeyondOlympusFireSurgeSymbols.FIREBALL) {
				SetFadeLevelFireballLoopAnimationForInvisibleRows(
					pSet.GetSymbolMidPosition(iReelId, 0), new SlotSymbolPosition(iReelId, 0));
				tTempHydraSym = pSet.GetReel(iReelId).GetReelSymbol(0);
				tTempHydraSym.pSprite_Controller.SetFadeLevel(0);//0 turns invisible
				_sprites_SymbolsBelowFireballSpriteList.Add(tTempHydraSym.pSprite_Controller);
			}
			if (pSet.GetSymbolImageIndex(iReelId, 4) == (int)BeyondOlympusFireSurgeSymbols.FIREBALL) {
				SetFadeLevelFireballLoopAnimationForInvisibleRows(
					pSet.GetSymbolMidPosition(iReelId, 4), new SlotSymbolPosition(iReelId, 4));
				tTempHydraSym = pSet.GetReel(iReelId).GetReelSymbol(4);
				tTempHydraSym.pSprite_Controller.SetFadeLevel(0);//0 turns invisible
				_sprites_SymbolsBelowFireballSpriteList.Add(tTempHydraSym.pSprite_Controller);
			}
		}

		private void ResetFireballLoopAnimationForInvisibleRows() {
			for (int i = 0; i < 10; i++) {
				_fireballObjects_InvisibleRows[i].SetFireballLoopAnimationFadeLevel(0);
				_fireballObjects_InvisibleRows[i].IsUsedOnReel = false;
			}
		}

		private void ClearFireballsOnReel() {
			if (!IsDoingFreeSpins) {
				_fireballMoveObj.ClearActiveFireballList();
			} else if (m_iStatsFreeSpinCount == 1) {
				_fireballMoveObj.ClearActiveFireballList();
			} else {
				_fireballMoveObj.ClearSymbolPositionFromMath();
			}
		}
		
		private void ResetFireballStaticSymFadeLevelForLandedFireballs() {
			for(int j = 0; j < _sprites_SymbolsBelowFireballSpriteList.Count; j++) {
				_sprites_SymbolsBelowFireballSpriteList[j].SetFadeLevel(1);//1 means normal alpha
			}
			_sprites_SymbolsBelowFireballSpriteList.Clear();
		}

		/// <summary>
		/// Returns the rect of a pickem button, the button rects start at index 12 of the coordinates.
		/// </summary>
		/// <param name="buttonID"></param>
		/// <returns></returns>
		private PhantomRect GetPickemButtonRect(int buttonID){
			PhantomRect tButtonRect;
			int totalBetAmount;

			// Pickem button rects start at coordinate index 12, so button 0 uses rect 12 and
			// button 11 uses rect 23.
			totalBetAmount = 12;
			buttonID += totalBetAmount;
			tButtonRect = _assetMap_BOFS.Coords.GetRect(buttonID);
			return tButtonRect;
		}
		
		/// <summary>
		/// Changes top fire animation based on BonusRounds type. Normal or Pickem
		/// </summary>
		/// <param name="bIsPickemTriggered"></param>
		private void SetTopFireAnimation(bool bIsPickemTriggered) {
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();
			float tThresholdAnimDuartion = _assetMap_BOFS.sample_FireSurgeTransitionSound.GetAssetDuration();
			if (bIsPickemTriggered) {
				_sprite_TopFirePickemTriggerParticle.StartAnimation();
				_sprite_NormalTopFireParticle.StopAnimation();
				_sprite_TopFirePickemTriggerParticle.QueuePlaySound(fTimeMS, _assetMap_BOFS.sample_FireSurgeTransitionSound, false);
				_sprite_DummyBonusTimer.QueueDummyAction(fTimeMS, tThresholdAnimDuartion);
				fTimeMS += tThresholdAnimDuartion;
				if (IsDoingFreeSpins) {
					pSlotCelebrationManager.StopFreeSpinMusic(500);
				}
				_sprite_TopFirePickemTriggerParticle.QueuePlaySound(fTimeMS, _assetMap_BOFS.sample_FireSurgeFeatureLoopingSound, true);
			} else {
				_sprite_NormalTopFireParticle.StartAnimation();
				_sprite_TopFirePickemTriggerParticle.StopAnimation();
				_sprite_TopFirePickemTriggerParticle.QueueFadeOutSound(fTimeMS, 500, _assetMap_BOFS.sample_FireSurgeFeatureLoopingSound, false);
				if (IsDoingFreeSpins) {
					pSlotCelebrationManager.StartFreeSpinMusic();
				}
			}
		}
		
		private void OnPickemLoaded() {
			GetAppropriateReelSet().SetIsVisible(false);
			_fireballMoveObj.DisableDrawAndUpdateForAllActiveFireballs();
			_sprite_TopFirePickemTriggerParticle.StopAnimation();
			_sprite_NormalTopFireParticle.StopAnimation();
		}

		private float StartDummyForPickemPayout(WinningLineInfo lineInfo, bool bNeedToShowLine, bool bNeedToShowCelebration) {
			float totalWait = 0f;
			if (lineInfo != null) {
				totalWait = StartDummyPayout(lineInfo.creditsWon, bNeedToShowCelebration);
				if (bNeedToShowLine) {
					CreateDummyPayline(lineInfo);
				}
			}
			return totalWait;
		}

		private float StartDummyPayout(long lWinAmount, bool bNeedToShowCelebration) {
			BeyondOlympusFireSurgeCelebrations tCelebration = ((BeyondOlympusFireSurgeCelebrations)pSlotCelebrationManager);
			tCelebration.SetCelebrationLevel(lWinAmount, GetTotalBetAmount(true));
			float totalWait = tCelebration.GetCountupDurationPublic(GetTotalBetAmount(true), lWinAmount);
			pSlotCelebrationManager.DoPrePayCountup(lWinAmount, totalWait, PhantomUtil.PhantomGetTimeMS());
			if (bNeedToShowCelebration) {
				tCelebration.TriggerHandleMainAreaCelebrations(lWinAmount, GetTotalBetAmount(true));
				tCelebration.TriggerHandleWinMeterCelebrations();
			}
			tCelebration.TriggerPlayPayingOutSound(IsDoingFreeSpins);
			return totalWait;
		}

		private void CreateDummyPayline(WinningLineInfo lineInfo) {
			GetAppropriateReelSet().CreatePayline(lineInfo);
			SlotEventDispatcher.Broadcast(new SlotEventSetDashText(lineInfo.text));
		}
		
		private void StopDummyPayout() {
			BeyondOlympusFireSurgeCelebrations tCelebrationManager = (pSlotCelebrationManager as BeyondOlympusFireSurgeCelebrations);
			tCelebrationManager.StopCelebrations();
			if (pSlotCelebrationManager.IsWinAmountAdjusting()) {
				tCelebrationManager.StopAllBangups();
				pSlotCelebrationManager.AwardRemainingCredits();
			}
		}

		private void AddPickemWinningLineToAppropriateReelSet(long lPickemPay) {
		    WinningLineInfo tPickemLine = new WinningLineInfo();
		    tPickemLine.creditsWon = lPickemPay;
		    tPickemLine.text = "Pickem Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(lPickemPay, true, (m_iBetPerLine >= 100), false, 1, true);
		    tPickemLine.winningSymbolCount = 0;
		    tPickemLine.winningLineType = WinningLineTypes.BONUS;
		    tPickemLine.payboxColor = new PhantomColor(0f, 0f, 0f, 1f);
		    GetAppropriateReelSet().AddWinningLine(tPickemLine);
		}
		
		/// <summary>
		/// There are 3 criteria to sort winning lines
		/// 1. sort by BonusRounds, lines win amounts and type of line 
		/// 2. sort win lines by win amounts and type of line
		/// 3. sort win lines by win amounts, type of line and payline number.
		/// This is done by HydraReelSet.GetAllWinningLines. But the BOFS gets all 
		/// its win lines differently than other games.
		/// </summary>
		private PhantomArrayList<WinningLineInfo> DoResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines) {
		 	pList_Lines = ResortWinningLines(pList_Lines);
		    
		    int i = 0;
		    int j = 0 ;
		    while(  i < pList_Lines.Size()) {

		        // Scatter lines move ahead of any later line that pays more, and then lines that
		        // pay the same are ordered by payline index.
		        if(pList_Lines.At(i).winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {

					j = i+1;
		        	while(j < pList_Lines.Size()) {

			            // The higher-paying line is moved to position i and its old copy is
			            // removed at j+1, because the insert shifts everything after i down by
			            // one.
			            if(pList_Lines.At(i).creditsWon < pList_Lines.At(j).creditsWon){
			            	pList_Lines.Insert(i,pList_Lines[j]);
			            	pList_Lines.RemoveAt(j+1);
			            }
		            	j++;
					}
                }
	            i++;
	        }
    	   
		    i = 0;
		    while( i < pList_Lines.Size()){
		        long tLineAmount = pList_Lines.At(i).creditsWon;
				j = i+1;

		        while(j < pList_Lines.Size()) {
		            long tSecondLineAmount = pList_Lines.At(j).creditsWon;
		            if( (tLineAmount) == (tSecondLineAmount) && (pList_Lines.At(i).winningSymbolTypes.Count > 0) && (pList_Lines.At(j).winningSymbolTypes.Count > 0) ) {
		                if( pList_Lines.At(i).paylineIndex > pList_Lines.At(j).paylineIndex ) {
		                    pList_Lines.Insert(i,pList_Lines[j]);
		                    pList_Lines.RemoveAt(j+1);
		                }
		            }
					j++;
		        }
				i++;
		    }
		    return pList_Lines;
		}
		#endregion
	}
}
