/*
 * Runs a five-reel-set slot on top of the Super Multi Pay HD base: it loads its own asset map and
 * math model, builds three symbol families and its sprites, and configures the base, free and
 * three small reel sets. During a spin, HandleReelLandedEvent chains the reel stops, feeds
 * CheckForBonusSymbolLanding to place bonus anticipation sprites and, on the last base reel,
 * transfers treasure and wild symbols to the small sets. A bonus trigger marks sets to fade,
 * animates the bonus symbols and leads through the closing-door transition, a tap-to-start screen,
 * free spins paid with a multiplier, the tally and the transition out. Most shared state
 * (anticipation lists, overlays, paybox particles, doors, fade flags) is indexed by reel set id
 * and is updated and drawn every frame. InitAssetBundles must run before the other Init methods,
 * which all read _assetMap_SilverSword.
 */
using UnityEngine;
using System.Collections.Generic;
using PerceptualResponseSlotBase;
using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree;
using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPayHD;
using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPayHD.SilverSword;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPayHD.SilverSword {
	public class SilverSwordSlotGame: HydraSuperMultiPayHDSlotGame {
		// bonus symbol anticipation sprites scale
		private const float _FLOAT_ANTICIPATION_SPRITES_SMALL_REELS_SCALE = 0.35f;
		/// <summary>
		/// Scale given to the bonus-symbol anticipation sprites: 1.0 on the free-spin set and 0.65
		/// on the base set, both chosen in HandleReelLandedEvent, and 0.35 (the constant above) on
		/// the small sets via HandleReelLandedEventForSmallSet.
		/// </summary>
		private const float _FLOAT_ANTICIPATION_SPRITES_FS_REEL_SCALE = 1.0f;
		private const float _FLOAT_ANTICIPATION_SPRITES_MAIN_REEL_SCALE = 0.65f;

		/// <summary>
		/// Shared playback rate, in frames per second, handed to every SetPlaybackInfo call in this
		/// class for the hero and click-to-continue animations.
		/// </summary>
		private const float _FLOAT_STANDARD_ANIMATION_FRAMES_PER_SECOND_RATE = 30.0f;
		/// <summary>
		/// The hero composition plays in two halves: frames 0 to 22 when a free-spin win starts
		/// (HandleWinningSpin), then 22 to 38 when payline cycling ends. The value 22 is also used
		/// as a coordinate index for the multiplier font sprites in InitPhantomSprites.
		/// </summary>
		private const int _CELEBRATING_HERO_ARMS_UP_FRAME_INDEX = 22;
		private const int _CELEBRATING_HERO_LAST_ANIMATION_FRAME = 38;
		/// <summary>
		/// The click-to-continue button is split the same way: frames 0 to 38 start when the
		/// free-spin award screen appears, and frames 38 to 52 play once the player taps to start.
		/// </summary>
		private const int _CUSTOM_CLICK_TO_CONTINUE_BUTTON_HALF_ANIMATION_FRAME_INDEX = 38;
		private const int _CUSTOM_CLICK_TO_CONTINUE_BUTTON_LAST_FRAME_INDEX = 52;
		/// <summary>
		/// Matches the three background sprites that InitInfotexts adds to _infoText_BaseGame.
		/// </summary>
		private const int _NUMBER_OF_INFO_TEXTS_BASE_GAME = 3;
		
		/// <summary>
		/// Sentinel reel set id: passing it to ClearBonusSymbolAnticipationAnimation empties the
		/// anticipation sprites of every reel set instead of just one.
		/// </summary>
		private const int _INVALID_REELSET_ID = -1;

		// ASSET MAP
		private SilverSwordAssetMap _assetMap_SilverSword;
		
		// USER INTERFACE
		private PhantomSprite _sprite_ReelPlates;
		private PhantomSprite _sprite_BonusReelPlates;
		private PhantomSprite _sprite_ExplodingDoorTransition;
		private PhantomSprite _sprite_FreeSpinsMultiplier;
		private PhantomSprite _sprite_FreeSpinsMultiplierFGInfoText;
		private PhantomSprite _sprite_NumSets;
		private PhantomSprite _sprite_CreditsWon;
		private PhantomSprite _sprite_MultiplierAnimatedBackGroundTouchToStartPage;
		private PhantomSprite _sprite_DancingFireLady;
		private PhantomSprite _sprite_CelebratingHero;
		private PhantomSprite _sprite_DancingFlames;
		private PhantomSprite _sprite_TransitionFont;

		// SPARKLES AND PAYLINE ANIMATION
		private List<PhantomSprite> _sprites_SymbolTransferSparkles;
		/// <summary>
		/// Set while the closing-door sprites play over the reel sets; RenderCelebrations then
		/// clips each door to its reel set's clip rect. HideMainReelSets clears it.
		/// </summary>
		private bool _bShouldClipDoorAnimation = false;
		/// <summary>
		/// One list per reel set, each holding three inner lists that CheckForBonusSymbolLanding
		/// fills in parallel: [0] the sword symbol animation, [1] and [2] two sparkle particle
		/// sprites. Created in InitPhantomSprites, updated and drawn every frame, and emptied by
		/// ClearBonusSymbolAnticipationAnimation.
		/// </summary>
		private List<List<PhantomSprite>> _sprites_SymbolAnticipationForBonusForFreeReelSet;
		private List<List<PhantomSprite>> _sprites_SymbolAnticipationForBonusForMainReelSet;
		private List<List<PhantomSprite>> _sprites_SymbolAnticipationForBonusForTopSmallReelSet;
		private List<List<PhantomSprite>> _sprites_SymbolAnticipationForBonusForMidSmallReelSet;
		private List<List<PhantomSprite>> _sprites_SymbolAnticipationForBonusForBotSmallReelSet;
		
		/// <summary>
		/// Never drawn; it serves only as a timed action queue for starting and stopping bonus
		/// music samples. Those queued sounds depend on its Update call in UpdateGameOverlayLayer.
		/// </summary>
		private PhantomSprite _sprite_SoundQueuer = new PhantomSprite();
		
		// TRANSITION IN
		private PhantomSprite[] _sprites_ClosingDoorsTransition = new PhantomSprite[5];
		
		// INFO TEXT
		private PhantomSprite[] _sprites_InfoTextFreeSpinReelSets = new PhantomSprite[4];
		/// <summary>
		/// Both arrays are indexed by the number of reel sets that triggered the bonus minus one;
		/// for example, two triggering sets select index 1. The free-spin array is shown on the
		/// award screen, and the base-game array is shown after the tap to start.
		/// </summary>
		private PhantomSprite[] _sprites_InfoTextBaseGameReelSets = new PhantomSprite[4];
		/// <summary>
		/// Rotating base-game info text with three slots, re-checked on each SPIN_STARTED event.
		/// UpdateFSTransIn disables it for free spins, and UpdateFSTransOut enables it again.
		/// </summary>
		private HydraInfotext _infoText_BaseGame = new HydraInfotext(0, _NUMBER_OF_INFO_TEXTS_BASE_GAME);
		
		// PAYLINE ANIMATION
		private PhantomSprite[][] _sprites_PaylineAnims = new PhantomSprite[5][];
		/// <summary>
		/// Animated overlays for winning or bonus symbols, one list per reel set. The lists are
		/// allocated in InitPostAssetVariables, and UpdateGameObjects and the render code index
		/// them directly.
		/// </summary>
		private List<PhantomSprite>[] _sprites_SymbolOverlays = new List<PhantomSprite>[5];
		private readonly PhantomColor color_White = new PhantomColor(1, 1, 1, 1);
		/// <summary>
		/// Orange paybox colour given to the bonus boxes that AnimatePayBoxForBonus draws during
		/// free spins.
		/// </summary>
		private readonly PhantomColor color_WinningLinePaybox = new PhantomColor(253f / 255f, 140f / 255f, 0f, 1.0f);
		
		// SYMBOLS
		private HydraSymbol[] _symbols_Main = new HydraSymbol[11];
		/// <summary>
		/// Three eleven-symbol families built in InitSymbolLists: full size for the base set, small
		/// for the sets other than base and free, and a free-game size for the free-spin set. All
		/// the small sets share the same _symbols_Small objects.
		/// </summary>
		private HydraSymbol[] _symbols_Small = new HydraSymbol[11];
		private HydraSymbol[] _symbols_Free = new HydraSymbol[11];
		
		// BONUS TRIGGER
		private bool[] _bShouldFadeOutReelSet = new bool[_NUMBER_OF_REEL_SETS];
		/// <summary>
		/// _bShouldFadeOutReelSet, declared above, flags per reel set id the sets without enough
		/// bonus symbols. HideReelSetsWithNoBonusSymbols fills it; FadeOutReelSets, InitFSTransIn
		/// and ShowMainReelSets read it; ShowMainReelSets resets it. Each timer id below is passed
		/// back into HydraTime.StartTimer whenever that timer is started again.
		/// </summary>
		private int _iTimerIDFadeReels = -1;
		private int _iTimerIDBonusTrigger = -1;
		
		public SilverSwordSlotGame() {
		}
		
		/// <summary>
		/// Builds the game's own asset map from the SilverSword bundle after the base maps. The
		/// dictionary indexer throws if that bundle key was not loaded.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth,
		                                      int stageHeight) {
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			_assetMap_SilverSword = new SilverSwordAssetMap(pLoadedBundles["SilverSword.unity3d"], stageWidth,
			                                                stageHeight);
		}
		
		public override void InitPreAssetVariables() {
			base.InitPreAssetVariables();
			// The payline cycling rate comes from the inherited interval. The landed-bonus counter
			// array is allocated here, before assets load, and is read per reel set in
			// CheckForBonusSymbolLanding.
			SetBasePaylineCycleRate(GetPaylineCycleInterval());
			iNumberOfBonusSymbolsLandedOnSet = new int[iNumberOfReels];
		}

		public override void InitPostAssetVariables() {
			base.InitPostAssetVariables();
			// Creates the per-reel-set overlay lists that the later loops over
			// _NUMBER_OF_REEL_SETS index directly.
			for (int i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
				_sprites_SymbolOverlays[i] = new List<PhantomSprite>();
			}
		}

		public override void InitPaycharts() {
			// Three navigation buttons in slot order: 0 previous, 1 return to game, 2 next. Each
			// sits at the matching entry of pList_HydraPaychartCoords, centred on that rect.
			m_pPaychartObject = GetNewHydraPaychart();
			m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
			m_pPaychartObject.ActivateNavigationButton(0,
			                                          assetMap_HydraBase.pTexture_PaychartNavigationButtons_Previous,
			                                          pList_HydraPaychartCoords[0],
			                                          pList_HydraPaychartCoords[0].Center(),
			                                          assetMap_HydraBase.pSample_helpPrevious);
			m_pPaychartObject.ActivateNavigationButton(1,
			                                          assetMap_HydraBase.pTexture_PaychartNavigationButtons_ReturnToGame,
			                                          pList_HydraPaychartCoords[1],
			                                          pList_HydraPaychartCoords[1].Center(),
			                                          assetMap_HydraBase.pSample_helpReturnToGame);
			m_pPaychartObject.ActivateNavigationButton(2,
			                                          assetMap_HydraBase.pTexture_PaychartNavigationButtons_Next,
			                                          pList_HydraPaychartCoords[2],
			                                          pList_HydraPaychartCoords[2].Center(),
			                                          assetMap_HydraBase.pSample_helpNext);
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
		}

		protected override HydraPaychart GetNewHydraPaychart() {
			return new HydraOnDemandPaychart("SilverSword");
		}
		
		public override void InitPhantomSprites() {
			base.InitPhantomSprites();
			int i = 0;
			int j = 0;
			
			pSprites_ReelFrame[1].SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(7));
			// The base and free-spin backgrounds are animated compositions centred on the world
			// midpoint. The free one starts with fade 0; InitFSTransIn starts it and
			// UpdateFSTransOut stops it.
			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SilverSword.aeComp_BaseGameBackGround, pPoint_WorldMid, 1);
			spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SilverSword.aeComp_FreeGameBackGround, pPoint_WorldMid, 0);
			
			pSprite_BlackBox.SetScale(1.0f);
			pSprite_BlackBox.SetDesiredDimensions(GetRectForAllReels(1).w, GetRectForAllReels(1).h);

			// One paybox particle per reel per reel set, scaled by that set's GetAnticipationScale
			// and made from its own Clone of the particle asset. HandleSetPayParticlesAndWinboxes
			// moves and starts them along a winning payline.
			for (i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
				_sprites_PaylineAnims[i] = new PhantomSprite[iNumberOfReels];
				for (j = 0; j < iNumberOfReels; j++) {
					_sprites_PaylineAnims[i][j] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_SilverSword.particle_PayboxAnimation.Clone(), new PhantomPoint());
					_sprites_PaylineAnims[i][j].SetXScale(GetAnticipationScale(i));
					_sprites_PaylineAnims[i][j].SetYScale(GetAnticipationScale(i));
				}
			}
			
			_sprites_SymbolTransferSparkles = new List<PhantomSprite>();
			_sprite_ExplodingDoorTransition = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_TransitionDoorExit);
			_sprite_MultiplierAnimatedBackGroundTouchToStartPage = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_InfoFSAwardedAnimatedBackground);

			// The transition code addresses this door array by reel set id. Slot 0 holds the large
			// spinning door and slot 1 the entering door played in InitFSTransOut. Slots 2 to 4
			// hold three copies of the small-door animation at coordinates 18 to 20.
			_sprites_ClosingDoorsTransition[0] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_TransitionDoorSpin00);
			_sprites_ClosingDoorsTransition[0].SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(17));
			_sprites_ClosingDoorsTransition[1] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_TransitionDoorEnter);
			_sprites_ClosingDoorsTransition[2] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_TransitionSmallDoorsSpins);
			_sprites_ClosingDoorsTransition[2].SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(18));
			_sprites_ClosingDoorsTransition[3] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_TransitionSmallDoorsSpins);
			_sprites_ClosingDoorsTransition[3].SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(19));
			_sprites_ClosingDoorsTransition[4] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_TransitionSmallDoorsSpins);
			_sprites_ClosingDoorsTransition[4].SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(20));

			// Award screens for one to four triggering reel sets. All start invisible through the
			// helper's default fade of 0.
			_sprites_InfoTextFreeSpinReelSets[0] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_InfoFSAwardedOneReelSet);
			_sprites_InfoTextFreeSpinReelSets[1] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_InfoFSAwardedTwoReelSets);
			_sprites_InfoTextFreeSpinReelSets[2] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_InfoFSAwardedThreeReelSets);
			_sprites_InfoTextFreeSpinReelSets[3] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_InfoFSAwardedFourReelSets);

			_sprites_InfoTextBaseGameReelSets[0] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_InfoFreeGameTriggeredByOneReelSet);
			_sprites_InfoTextBaseGameReelSets[1] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_InfoFreeGameTriggeredByTwoReelSets);
			_sprites_InfoTextBaseGameReelSets[2] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_InfoFreeGameTriggeredByThreeReelSets);
			_sprites_InfoTextBaseGameReelSets[3] = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_InfoFreeGameTriggeredByFourReelSets);

			_sprite_CelebratingHero = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_CelebratingHero);
			_sprite_DancingFireLady = CreatePhantomSpriteFromAEComp(_assetMap_SilverSword.aeComp_CelebrationFireLady);

			// The flame particles start fully faded out; InitFSTransIn starts them.
			_sprite_DancingFlames = PhantomSpriteFactory.CreateParticleSprite(_assetMap_SilverSword.particle_FlamesLady
				.Clone(), new PhantomPoint());
			_sprite_DancingFlames.SetFadeLevel(0);
			_sprite_DancingFlames.SetMidPosition(pPoint_WorldMid);
			
			// Three inner lists per set, matching the [0], [1] and [2] slots that
			// CheckForBonusSymbolLanding and ClearBonusSymbolAnticipationAnimation use.
			_sprites_SymbolAnticipationForBonusForFreeReelSet = new List<List<PhantomSprite>>();
			_sprites_SymbolAnticipationForBonusForFreeReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForFreeReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForFreeReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForMainReelSet = new List<List<PhantomSprite>>();
			_sprites_SymbolAnticipationForBonusForMainReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForMainReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForMainReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForTopSmallReelSet = new List<List<PhantomSprite>>();
			_sprites_SymbolAnticipationForBonusForTopSmallReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForTopSmallReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForTopSmallReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForMidSmallReelSet = new List<List<PhantomSprite>>();
			_sprites_SymbolAnticipationForBonusForMidSmallReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForMidSmallReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForMidSmallReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForBotSmallReelSet = new List<List<PhantomSprite>>();
			_sprites_SymbolAnticipationForBonusForBotSmallReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForBotSmallReelSet.Add(new List<PhantomSprite>());
			_sprites_SymbolAnticipationForBonusForBotSmallReelSet.Add(new List<PhantomSprite>());

			// Both multiplier fonts are built at the coordinate numbered by
			// _CELEBRATING_HERO_ARMS_UP_FRAME_INDEX; the info-text copy is then moved to
			// coordinate 23.
			_sprite_FreeSpinsMultiplier = PhantomSpriteFactory.CreateFontSprite(_assetMap_SilverSword.font_FreeSpinsMultiplier,
			                                                                    _assetMap_SilverSword.Coords.GetMidPoint(
				                                                                    _CELEBRATING_HERO_ARMS_UP_FRAME_INDEX));
			_sprite_FreeSpinsMultiplierFGInfoText = PhantomSpriteFactory.CreateFontSprite(_assetMap_SilverSword
				                                                              .font_FreeSpinsMultiplierInfoText,
			                                                              _assetMap_SilverSword.Coords.GetMidPoint(
				                                                              _CELEBRATING_HERO_ARMS_UP_FRAME_INDEX));
			_sprite_FreeSpinsMultiplierFGInfoText.SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(23));

			// Free-spin total shown on the tally screen, confined to the width of coordinate rect
			// 13. HideFreeSpinsRellSet sets its text.
			_sprite_CreditsWon = PhantomSpriteFactory.CreateFontSprite(_assetMap_SilverSword.font_CreditsWon, _assetMap_SilverSword.Coords.GetMidPoint(13));
			_sprite_CreditsWon.SetDrawWithinWidth(_assetMap_SilverSword.Coords.GetRect(13).w);
			
			pSprites_ReelFrame[1].SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(10));
			
			// Replaces the inherited click-to-continue button with the game's own composition,
			// whose frames are split by the _CUSTOM_CLICK_TO_CONTINUE constants.
			pSprite_ClickToContinue = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SilverSword.aeComp_CustomSystemTouchToStartButton, pPoint_WorldMid, 0);
			
			// Retrigger count display, reusing the credits font; InitFSRetrigger animates it.
			_sprite_TransitionFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_SilverSword.font_CreditsWon, _assetMap_SilverSword.Coords.GetMidPoint(24));
		}

		public override void InitMathModel() {
			base.InitMathModel();
			
			// Later code casts mathModel to SilverSwordMathModel for reel probabilities,
			// multipliers and free-spin counts, so it relies on the instance created here.
			mathModel = new SilverSwordMathModel();
			mathModel.SetMathLoader(_assetMap_SilverSword.mathLoader);
			mathModel.InitMathVars();
		}
		
		#region Symbols
		protected override void InitSymbolLists() {
			base.InitSymbolLists();
			int i;
			HydraSymbol mainSymbol, smallSymbol, freeSymbol;
			// Symbol sizes come from the shared Super Multi Pay coordinate list: rect 39 for base
			// symbols, 38 for small-set symbols and 6 for free-game symbols.
			PhantomRect propRect = assetMap_SMP.cl_SuperMultiPayHD.GetRect(39);
			PhantomRect propRectSmallSymbol = assetMap_SMP.cl_SuperMultiPayHD.GetRect(38);
			PhantomRect propRectSmallSymbolFreeGame = assetMap_SMP.cl_SuperMultiPayHD.GetRect(6);

			// In every family, symbol index i takes pay table entry i from the math model, so
			// InitMathModel has to have run before this.
			for (i = 0; i < 11; i++) {
				mainSymbol = new HydraSymbol(i,
				                             _assetMap_SilverSword
				                             .animTileMaps_MainStaticSymbols[
					                             i],
				                             propRect.w, propRect.h);
				mainSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(
					                        i));
				_symbols_Main[i] = mainSymbol;

				smallSymbol = new HydraSymbol(i,
				                              _assetMap_SilverSword
				                              .animTileMaps_SmallStaticSymbols[
					                              i],
				                              propRectSmallSymbol.w, propRectSmallSymbol.h);
				smallSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(
					                         i));
				_symbols_Small[i] = smallSymbol;
				
				freeSymbol = new HydraSymbol(i,
				                              _assetMap_SilverSword
				                              .animTileMaps_FreeStaticSymbols[
					                              i],
				                              propRectSmallSymbolFreeGame.w, propRectSmallSymbolFreeGame.h);
				freeSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(
					                         i));
				_symbols_Free[i] = freeSymbol;
			}
			
			// Every symbol in all three families also follows its reel set's fade level.
			for (i = 0; i < 11; i++) {
				_symbols_Main[i].SetReelSetAlsoControlsFadeLevel(true);
				_symbols_Small[i].SetReelSetAlsoControlsFadeLevel(true);
				_symbols_Free[i].SetReelSetAlsoControlsFadeLevel(true);
			}
			
			// Only animating symbols 0 and 10 get clip rects sized to their family's symbol rect;
			// the free family gets one only for symbol 10.
			_assetMap_SilverSword.aeComps_MainAnimatingSymbols[0].CreateRelativeClipRect(propRect);
			_assetMap_SilverSword.aeComps_SmallAnimatingSymbols[0].CreateRelativeClipRect(propRectSmallSymbol);
			
			_assetMap_SilverSword.aeComps_MainAnimatingSymbols[10].CreateRelativeClipRect(propRect);
			_assetMap_SilverSword.aeComps_SmallAnimatingSymbols[10].CreateRelativeClipRect(propRectSmallSymbol);
			_assetMap_SilverSword.aeComps_FreeAnimatingSymbols[10].CreateRelativeClipRect(propRectSmallSymbolFreeGame);

			// Overrides the pay set in the loop above: free symbol 10 takes pay entry 11 instead
			// of 10.
			_symbols_Free[10].SetSymbolPay(mathModel.GetHydraSymbolPays(11)); //treasure pays for both scatter and bonus

			DefineWildAndBonusSymbols();
		}

		private void DefineWildAndBonusSymbols() {
			// The treasure symbol is marked as bonus, scatter and scatter-counting in all three
			// families and is explicitly non-wild. The wild symbol gets the default wild
			// behaviour.
			_symbols_Main[_SYMBOL_ID_TREASURE].SetIsBonusSymbol(true);
			_symbols_Small[_SYMBOL_ID_TREASURE].SetIsBonusSymbol(true);
			_symbols_Free[_SYMBOL_ID_TREASURE].SetIsBonusSymbol(true);
			_symbols_Main[_SYMBOL_ID_TREASURE].SetIsScatterSymbol(true);
			_symbols_Small[_SYMBOL_ID_TREASURE].SetIsScatterSymbol(true);
			_symbols_Free[_SYMBOL_ID_TREASURE].SetIsScatterSymbol(true);
			_symbols_Main[_SYMBOL_ID_TREASURE].SetScatterCountingBehavior(true);
			_symbols_Free[_SYMBOL_ID_TREASURE].SetScatterCountingBehavior(true);
			_symbols_Small[_SYMBOL_ID_TREASURE].SetScatterCountingBehavior(true);

			_symbols_Main[_SYMBOL_ID_TREASURE].SetWildBehavior(false, false);
			_symbols_Small[_SYMBOL_ID_TREASURE].SetWildBehavior(false, false);
			_symbols_Free[_SYMBOL_ID_TREASURE].SetWildBehavior(false, false);

			_symbols_Main[_SYMBOL_ID_WILD].SetWildBehavior(true);
			_symbols_Small[_SYMBOL_ID_WILD].SetWildBehavior(true);
			_symbols_Free[_SYMBOL_ID_WILD].SetWildBehavior(true);
		}
		#endregion
		
		#region Collectables

		public override bool CollectablesEnabled() {
			return true;
		}
		
		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
			base.SetupCollectablesInfo(collectableInfo);
			int i;
			// Collectible id 15 is registered for the base set with no attribute and for the free
			// set with the locking attribute.
			const int FIRST_BONUS_LAND_COLLECTIBLE = 15;
			
			// Land all of a specific base game symbol (the FSB)
			collectableInfo.SetReelSetInfo((int)ReelSets.BaseGame, FIRST_BONUS_LAND_COLLECTIBLE, NO_ATTRIBUTE);
			
			// Land all FSB in free games
			collectableInfo.SetReelSetInfo((int)ReelSets.Free, FIRST_BONUS_LAND_COLLECTIBLE, SymbolAttributes.Locking);
			
			// Adds the same filter value to the collectables filter table for every reel of the
			// three small sets.
			for (i = 0; i < iNumberOfReels; i++) {
				pSlotCollectablesManager.filterTableController.ReelFilterAdd((int)ReelSets.SmallRamWG, i, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd((int)ReelSets.SmallMidWG, i, 63);
				pSlotCollectablesManager.filterTableController.ReelFilterAdd((int)ReelSets.SmallLowWG, i, 63);
			}
		}
		#endregion
		
		protected override PhantomRect GetRectForReel(int iSetID, int iReelID) {
			int iRectID = -1;
			
			// Base and small sets use the inherited layout. The free set reads rects from this
			// game's coordinates in reverse order: reel 0 uses rect 4, reel 1 uses rect 3, and so
			// on until reel 4 uses rect 0.
			switch (iSetID) {
				case (int) ReelSets.BaseGame:
				case (int) ReelSets.SmallRamWG:
				case (int) ReelSets.SmallMidWG:
				case (int) ReelSets.SmallLowWG:
					return base.GetRectForReel(iSetID, iReelID);
				case (int) ReelSets.Free:
					switch (iReelID) {
						case 0:
							iRectID = 4;
							break;
						case 1:
							iRectID = 3;
							break;
						case 2:
							iRectID = 2;
							break;
						case 3:
							iRectID = 1;
							break;
						case 4:
							iRectID = 0;
							break;
					}
					break;
			}

			PhantomRect rect = _assetMap_SilverSword.Coords.GetRect(iRectID);
			return rect;
		}
		
		protected override void InitReelSets() {
			base.InitReelSets();
			HydraReelSet reelSetObject;
			int iSetID = 0;
			
			// Each set gets its own reel probabilities from the math model but the same payline
			// shapes and colours. The three small sets share _symbols_Small.
			InitReelSet((int)ReelSets.BaseGame, m_iBetPerLine, _symbols_Main,
			            pPaylineConfigData.GetPaylineShapes(),
			            pPaylineConfigData.GetPaylineColors(),
			            ((SilverSwordMathModel) mathModel).GetReelProbsForSet((int)ReelSets.BaseGame));
			
			InitReelSet((int)ReelSets.Free, m_iBetPerLine, _symbols_Free,
			            pPaylineConfigData.GetPaylineShapes(),
			            pPaylineConfigData.GetPaylineColors(),
			            ((SilverSwordMathModel) mathModel).GetReelProbsForSet((int)ReelSets.Free));
			
			InitReelSet((int)ReelSets.SmallRamWG, m_iBetPerLine, _symbols_Small,
			            pPaylineConfigData.GetPaylineShapes(),
			            pPaylineConfigData.GetPaylineColors(),
			            ((SilverSwordMathModel) mathModel).GetReelProbsForSet((int)ReelSets.SmallRamWG));
			
			InitReelSet((int)ReelSets.SmallMidWG, m_iBetPerLine, _symbols_Small,
			            pPaylineConfigData.GetPaylineShapes(),
			            pPaylineConfigData.GetPaylineColors(),
			            ((SilverSwordMathModel) mathModel).GetReelProbsForSet((int)ReelSets.SmallMidWG));
			
			InitReelSet((int)ReelSets.SmallLowWG, m_iBetPerLine, _symbols_Small, 
			            pPaylineConfigData.GetPaylineShapes(),
			            pPaylineConfigData.GetPaylineColors(),
			            ((SilverSwordMathModel) mathModel).GetReelProbsForSet((int)ReelSets.SmallLowWG));
			
			// Per-set settings: every set except free broadcasts line info, every set uses white
			// message text, and the sets other than base and free show no encouragement message.
			for (iSetID = 0; iSetID < _NUMBER_OF_REEL_SETS; iSetID++) {
				reelSetObject = GetReelSet(iSetID);
				if (iSetID != (int)ReelSets.Free) {
					reelSetObject.SetDoBroadcastLineInfo(true);
				}

				reelSetObject.SetUseCustomMessageColor(true, color_White);
				if (iSetID != (int) ReelSets.BaseGame && iSetID != (int) ReelSets.Free) {
					reelSetObject.SetEncouragementMessage(string.Empty);
				}
			}
		}

		#region Info Texts
		public override void InitInfotexts() {
			base.InitInfotexts();

			// Three backgrounds rotate as the base-game info text, and all three share the same
			// show and hide delegates.
			PhantomSprite background = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SilverSword.aeComp_InfoBackGround00, pPoint_WorldMid, 1);
			PhantomSprite background2 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SilverSword.aeComp_InfoBackGround01, pPoint_WorldMid, 1);
			PhantomSprite background3 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_SilverSword.aeComp_InfoBackGroundLogo, pPoint_WorldMid, 1);

			_infoText_BaseGame.AddInfotextSpriteAndTransitionDelegates(background,
				ShowBaseGameInfoText, HideFSInfoText);
			_infoText_BaseGame.AddInfotextSpriteAndTransitionDelegates(background2,
				ShowBaseGameInfoText, HideFSInfoText);
			_infoText_BaseGame.AddInfotextSpriteAndTransitionDelegates(background3,
				ShowBaseGameInfoText, HideFSInfoText);

			_infoText_BaseGame.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
			_infoText_BaseGame.SetEnabled(true);
		}

		/// <summary>
		/// Both transition delegates do nothing and report a duration of 0.
		/// </summary>
		private float ShowBaseGameInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex) {
			return 0;
		}

		private float HideFSInfoText(PhantomSprite pSprite, float fStartTime, int iInfotextIndex) {
			return 0;
		}
		#endregion InfoTexts

		#region Paychart

		public override void HandleReturnToGamePaychart(SlotEvent e) {
			base.HandleReturnToGamePaychart(e);
			// After the base handling, plays element 1 of the same sample array that InitPaycharts
			// gave the matching button.
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}
	    
		public override void HandleNextPaychart(SlotEvent e) {
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}
	    
		public override void HandlePreviousPaychart(SlotEvent e) {
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}
		#endregion

		protected override bool OneTriggerSymbolPerReelMax() {
			return true;
		}

		public override PhantomSample GetIntroMusic() {
			return _assetMap_SilverSword.sample_SoundSlotIntro;
		}

		#region Celebrations, like coins everywhere

		public override void InitCelebrations() {
			base.InitCelebrations();
			// The free-spin celebration uses the bonus sample, which FadeBackToBaseReelPlate stops
			// again, and sprays coins from coordinate 26.
			pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_SilverSword.sample_SoundBonus);
			pPoint_CoinSprayFree = _assetMap_SilverSword.Coords.GetMidPoint(26);
		}
		#endregion Celebrations, like coins everywhere

		#region Cheat Window
		
		private void CheatKillBankRoll(ButtonEvent e) {
			// Sets the credits to exactly the maximum total bet amount.
			m_iCredits = GetMaxTotalBetAmount(true);
		}

		/// <summary>
		/// Registers the game's own cheats: wilds on the base set, bonus symbols on one chosen
		/// small set, and the bankroll cheat. The free-spin cheat receives the stops computed
		/// below, which are evaluated once, at this call.
		/// </summary>
		protected override void InitCheatWindow() {
			base.InitCheatWindow();
			
			pCheatWindow.AddCustomCheat("Get Wild Symbols", CheatGetWildStops);
			pCheatWindow.AddCustomCheat("Bonus on Top ReelSet", CheatTriggerBonusSymbolsTopSmallReelSet);
			pCheatWindow.AddCustomCheat("Bonus on Middle ReelSet", CheatTriggerBonusSymbolsMidSmallReelSet);
			pCheatWindow.AddCustomCheat("Bonus on Bottom ReelSet", CheatTriggerBonusSymbolsBottomSmallReelSet);
			pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll);
			pCheatWindow.ActivateFreeSpinCheat(CheatGetFreeSpinsReelsStops());
		}
		
		/// <summary>
		/// Starts from the default stops and, when the base set is active, forces treasure on reels
		/// 0 up to the trigger count minus one. With a trigger count of 3, reels 0, 1 and 2 get
		/// treasure stops.
		/// </summary>
		protected int[][][] CheatGetFreeSpinsReelsStops() {
			int i;
			int[][][] iaReelStop = HydraUtil.CreateActiveReelStops(_NUMBER_OF_REEL_SETS, iNumberOfReels);
			HydraReelSet baseReelSet = GetReelSet((int)ReelSets.BaseGame);
			if (baseReelSet.GetIsActive()) {
				for (i = 0; i < GetNumberOfBonusSymbolsToTriggerFreeSpins(); i++) {
					iaReelStop[(int)ReelSets.BaseGame][i][0] = baseReelSet.GetReel(i)
					.GetRandomReelStopForDesiredLandingSymbol(_SYMBOL_ID_TREASURE);
				}
			}
			return iaReelStop;
		}
		
		/// <summary>
		/// For each reel of the active base set, picks a random stop that lands the wild, moves the
		/// reel there and passes all the stops to CheatAllReels before SetReelsToCheat.
		/// </summary>
		protected void CheatGetWildStops(ButtonEvent e) {
			int[][] wildStops;
			int i = 0;
			HydraReelSet baseReelSet = GetReelSet((int)ReelSets.BaseGame);
			if (baseReelSet.GetIsActive()) {
				wildStops = new int[baseReelSet.GetNumberOfReels()][];
				for (i = 0; i < baseReelSet.GetNumberOfReels(); i++) {
					wildStops[i] = new int[1];
					wildStops[i][0] = baseReelSet.GetReel(i)
						.GetRandomReelStopForDesiredLandingSymbol(_SYMBOL_ID_WILD);
					baseReelSet.GetReel(i).SetReelPosition(wildStops[i][0]);
				}
				baseReelSet.CheatAllReels(wildStops);
				baseReelSet.SetReelsToCheat();
			}
		}
		
		/// <summary>
		/// The generic bonus cheat forces treasure stops on every active reel set.
		/// </summary>
		protected override void TriggerCheatBonusSymbols(ButtonEvent e) {
			for (int i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
				CheatDoTriggerBonusSymbols(i);
			}
		}
		
		protected void CheatTriggerBonusSymbolsTopSmallReelSet(ButtonEvent e) {
			CheatDoTriggerBonusSymbols((int) ReelSets.SmallRamWG);
		}
		
		protected void CheatTriggerBonusSymbolsMidSmallReelSet(ButtonEvent e) {
			CheatDoTriggerBonusSymbols((int) ReelSets.SmallMidWG);
		}
		
		protected void CheatTriggerBonusSymbolsBottomSmallReelSet(ButtonEvent e) {
			CheatDoTriggerBonusSymbols((int) ReelSets.SmallLowWG);
		}

		/// <summary>
		/// Shared by all the bonus cheats. An inactive set is left alone; an active one gets a
		/// treasure stop on each reel, applied the same way as the wild cheat.
		/// </summary>
		protected void CheatDoTriggerBonusSymbols(int iSetID) {
			int[][] specificReelPlate;
			int i = 0;
			HydraReelSet reelSet = GetReelSet(iSetID);
			if (reelSet.GetIsActive()) {
				specificReelPlate = new int[reelSet.GetNumberOfReels()][];
				for (i = 0; i < reelSet.GetNumberOfReels(); i++) {
					specificReelPlate[i] = new int[1];
					specificReelPlate[i][0] = reelSet.GetReel(i)
					.GetRandomReelStopForDesiredLandingSymbol(_SYMBOL_ID_TREASURE);
					reelSet.GetReel(i).SetReelPosition(specificReelPlate[i][0]);
				}
				reelSet.CheatAllReels(specificReelPlate);
				reelSet.SetReelsToCheat();
			}
		}

		/// <summary>
		/// Reel set 0 gets wild stops on every reel; every other active set gets random stops.
		/// </summary>
		protected override void TriggerCheatTransferSymbols(ButtonEvent e) {
			int[][] transferStops;
			int iLoop = 0;
			int i = 0;
			for (iLoop = 0; iLoop < _NUMBER_OF_REEL_SETS; iLoop++) {
				HydraReelSet reelSet = GetReelSet(iLoop);
				if (reelSet.GetIsActive()) {
					transferStops = new int[reelSet.GetNumberOfReels()][];
					for (i = 0; i < reelSet.GetNumberOfReels(); i++) {
						transferStops[i] = new int[1];

						if (iLoop == 0) {
							transferStops[i][0] = reelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(_SYMBOL_ID_WILD);
						} else {
							transferStops[i][0] = reelSet.GetReel(i).GetRandomReelStop();
						}
						reelSet.GetReel(i).SetReelPosition(transferStops[i][0]);
					}
					reelSet.CheatAllReels(transferStops);
					reelSet.SetReelsToCheat();
				}
			}
		}

		/// <summary>
		/// Forces treasure stops on every reel of every active set.
		/// </summary>
		protected override void TriggerCheatTransferAndBonusSymbols(ButtonEvent e) {
			int[][] transferStops;
			int iLoop = 0;
			int i = 0;
			for (iLoop = 0; iLoop < _NUMBER_OF_REEL_SETS; iLoop++) {
				HydraReelSet reelSet = GetReelSet(iLoop);
				if (reelSet.GetIsActive()) {
					transferStops = new int[reelSet.GetNumberOfReels()][];
					for (i = 0; i < reelSet.GetNumberOfReels(); i++) {
						transferStops[i] = new int[1];
						transferStops[i][0] = reelSet.GetReel(i)
							.GetRandomReelStopForDesiredLandingSymbol(_SYMBOL_ID_TREASURE);
						reelSet.GetReel(i).SetReelPosition(transferStops[i][0]);
					}
					reelSet.CheatAllReels(transferStops);
					reelSet.SetReelsToCheat();
				}
			}
		}

		#endregion

		#region ReelSetAnticipation

		/// <summary>
		/// The base set never counts as fully transferred. Any other set counts only if every
		/// visible row, positions 1 to the row count, holds a transferable symbol (treasure or
		/// wild); the loop stops at the first one that does not.
		/// </summary>
		protected override bool IsFullReelTransferred(int iSetID, int iReelID) {
			bool bIsFullReelTransferred = (iSetID != (int) HydraSlotGame.ReelSets.BaseGame);
			for (int iReelPosition = 1; iReelPosition < GetReelSet(iSetID).GetNumberOfVisibleRowsForReel(iReelID) + 1 && bIsFullReelTransferred; iReelPosition++) {
				if (!IsTransferrableSymbol(iFinalSpinSymbols[iSetID][iReelID][iReelPosition].GetIndex())){
					bIsFullReelTransferred = false;
				}
			}
			return bIsFullReelTransferred;
		}

		/// <summary>
		/// On the base set, the storyboard music stops as soon as reel anticipation starts.
		/// </summary>
		protected override void DoReelAnticipation(int iSetID, int iNextReelID) {
			base.DoReelAnticipation(iSetID,iNextReelID);
			if (iSetID == (int) ReelSets.BaseGame) {
				StopStoryboardMusic(0);
			}
		}

		/// <summary>
		/// Each landing starts the next reel's stop, so a set's reels stop one after another. Bonus
		/// landing handling is called only while enough reels remain for a trigger: with five
		/// reels, reel 3 landing with one bonus already landed gives (5 - 3) + 1 = 3 &gt; 2.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID) {
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			bool bIsLastReel = (iReelID == iNumberOfReels-1);
			if(!bIsLastReel){
				pListReelSets[iSetID].StopReel(iReelID + 1,fBaseReelStopTime);
			}

			if ((iNumberOfReels - iReelID) + iNumberOfBonusSymbolsLanded > 2) {
				HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
			}
			
			PlayReelStop();

			// On the last base reel, transferable symbols go to the small sets 162.5 ms later,
			// with the sound at 500 ms. Then either set anticipation starts from the top small
			// set, or the small sets are stopped.
			if ((iSetID == (int) ReelSets.BaseGame) || (iSetID == (int) ReelSets.Free)) {
				if (iSetID == (int) ReelSets.BaseGame) {
					TurnOnTransferHighlights(fCurrTime + CONST_FLOAT_REEL_BOUNCE, iSetID, iReelID);
				}
				if (bIsLastReel && (iSetID == (int) ReelSets.BaseGame) ) {
					if (GetNumberOfTransferSymbolsOnSet(iSetID) > 0) {
						TransferReelsToSmallSets(fCurrTime + 162.5f);
						PlayTransferSound(fCurrTime + 500);
					}
					
					if (ShouldDoSetAnticipation()) {
						bDoingSetAnticipation = true;
						DoSetAnticipation((int) ReelSets.SmallRamWG);

						StartGroupStoryboardMusic((int) ReelSets.SmallRamWG, 250);
						pListReelSets.At((int) ReelSets.SmallRamWG).StopReel(0, CONST_FLOAT_SMALL_SET_STOP_DELAY);
						SetSmallSetsToAnticipate();
					} else {
						bDoingSetAnticipation = false;
						StopSmallSets();
					}
				}
			}

			// The anticipation sprite scale depends on the mode: 1.0 during free spins, 0.65 in
			// the base game.
			if (IsDoingFreeSpins) {
				CheckForBonusSymbolLanding(iSetID, iReelID, _FLOAT_ANTICIPATION_SPRITES_FS_REEL_SCALE);
			} else {
				CheckForBonusSymbolLanding(iSetID, iReelID, _FLOAT_ANTICIPATION_SPRITES_MAIN_REEL_SCALE);
			}
		}
		#endregion

		protected override void HandleWinningSpin(long lWinAmount) {
			base.HandleWinningSpin(lWinAmount);
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			// In free spins, the hero plays its arms-up half and the fire lady is shown. In the
			// base game, she is faded out over one second.
			if (IsDoingFreeSpins) {
				_sprite_CelebratingHero.GetAEComp().SetPlaybackInfo(0, _CELEBRATING_HERO_ARMS_UP_FRAME_INDEX,
					_FLOAT_STANDARD_ANIMATION_FRAMES_PER_SECOND_RATE, false, 0,
					_CELEBRATING_HERO_ARMS_UP_FRAME_INDEX, _CELEBRATING_HERO_ARMS_UP_FRAME_INDEX);
				_sprite_CelebratingHero.StartAnimation();
				_sprite_DancingFireLady.SetFadeLevel(1.0f);
				_sprite_DancingFireLady.StartAnimation();
			} else {
				_sprite_DancingFireLady.QueueFade(fCurrentTime, 1.0f, 0.0f, CONST_FLOAT_ONE_SECOND);
			}
		}

		#region OLD ANTICIPATION
		protected override PhantomSample GetAnticipationSound() {
			return (assetMap_GPlusFiveByThree.pSample_anticipation);
		}
		#endregion

		/// <summary>
		/// Small sets get the base handling plus bonus anticipation at the 0.35 scale.
		/// </summary>
		protected override void HandleReelLandedEventForSmallSet(int iSetID, int iReelID) {
			base.HandleReelLandedEventForSmallSet(iSetID,iReelID);
			CheckForBonusSymbolLanding(iSetID, iReelID, _FLOAT_ANTICIPATION_SPRITES_SMALL_REELS_SCALE);
		}

		/// <summary>
		/// Drops the transfer sparkles and the anticipation sprites of every set.
		/// </summary>
		protected override void PostSpinCleanup() {
			base.PostSpinCleanup();
			_sprites_SymbolTransferSparkles.Clear();

			ClearBonusSymbolAnticipationAnimation(_INVALID_REELSET_ID);
		}
		
		/// <summary>
		/// Called as each reel lands. If the reel shows a treasure and the remaining reels plus the
		/// treasures already landed on this set can still reach the trigger count, it plays a
		/// trigger sound and attaches anticipation sprites to the first treasure on that reel.
		/// Example with five reels and a trigger count of 3: reel 2 landing with one treasure
		/// counted gives (5 - 1 - 2) + 1 = 3 &gt;= 3.
		/// </summary>
		private void CheckForBonusSymbolLanding(int reelSetID, int reelID, float anticipationSpritesScale) {
			HydraReelSet currentReelSet = GetReelSet(reelSetID);
			HydraSymbol hydraSymbol;
			int iPos;
			// All anticipation sprite actions are queued at now plus 350 ms.
			int iBonusReelSetTreasureTriggerSpeedUp = 350;
			float currentTime = PhantomUtil.PhantomGetTimeMS() + iBonusReelSetTreasureTriggerSpeedUp;
			int numberOfBonusSymbolsToTriggerFreeSpins = GetNumberOfBonusSymbolsToTriggerFreeSpins();

			// Check for possibility of bonus landing
			if (currentReelSet.GetNumberOfSymbolsOnReel(reelID, _SYMBOL_ID_TREASURE) > 0 &&
			    (iNumberOfReels - 1 - reelID) + iNumberOfBonusSymbolsLandedOnSet[reelSetID] >=
			    numberOfBonusSymbolsToTriggerFreeSpins) {
				// Free spins always use the sound for three bonus symbols. The base game picks its
				// sample by the count already landed on this set minus one.
				if (IsDoingFreeSpins) {
					_assetMap_SilverSword.samples_SoundBonusTrigs[(int) SoundTriggerNumberOfBonusSymbolsOrder.Three].Play();
				} else {
					_assetMap_SilverSword.samples_SoundBonusTrigs[iNumberOfBonusSymbolsLandedOnSet[reelSetID] - 1].Play();
				}
				
				// Only the first treasure found on the reel gets sprites, because of the break
				// after they are stored.
				for (iPos = 1; iPos < currentReelSet.GetNumberOfVisibleRowsForReel(reelID) + 1; iPos++) {
					hydraSymbol = currentReelSet.GetHydraSymbolImage(reelID, iPos);
					if (hydraSymbol.GetIndex() == _SYMBOL_ID_TREASURE) {
						PhantomSprite tempFreeSpinBonusSprite = new PhantomSprite();
						PhantomPoint symbolMidPosition = GetSymbolMidPosition(reelSetID, reelID, iPos);
						tempFreeSpinBonusSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
							_assetMap_SilverSword.aeComp_SwordSymbolAnimationFreeGame.Clone(),
							symbolMidPosition, 0);
						tempFreeSpinBonusSprite.QueueFade(currentTime, 1.0f, 0.0f);
						tempFreeSpinBonusSprite.SetScale(anticipationSpritesScale);

						PhantomSprite sparklesOne = PhantomSpriteFactory.CreateParticleSprite(
							_assetMap_SilverSword.particle_AnticipationSword1.Clone(), symbolMidPosition, 0);
						sparklesOne.QueueFade(currentTime, 1.0f, 0.0f);
						sparklesOne.SetScale(anticipationSpritesScale);
						sparklesOne.QueueStartAnimation(currentTime);

						PhantomSprite sparklesTwo = PhantomSpriteFactory.CreateParticleSprite(
							_assetMap_SilverSword.particle_AnticipationSword2.Clone(), symbolMidPosition, 0);
						sparklesTwo.QueueFade(currentTime, 1.0f, 0.0f);
						sparklesTwo.SetScale(anticipationSpritesScale);
						sparklesTwo.QueueStartAnimation(currentTime);

						// The three new sprites go into slots [0], [1] and [2] of the list owned
						// by this reel set.
						switch (reelSetID) {
							case (int) ReelSets.Free:
								_sprites_SymbolAnticipationForBonusForFreeReelSet[0].Add(tempFreeSpinBonusSprite);
								_sprites_SymbolAnticipationForBonusForFreeReelSet[1].Add(sparklesOne);
								_sprites_SymbolAnticipationForBonusForFreeReelSet[2].Add(sparklesTwo);
								break;
							case (int) ReelSets.BaseGame:
								_sprites_SymbolAnticipationForBonusForMainReelSet[0].Add(tempFreeSpinBonusSprite);
								_sprites_SymbolAnticipationForBonusForMainReelSet[1].Add(sparklesOne);
								_sprites_SymbolAnticipationForBonusForMainReelSet[2].Add(sparklesTwo);
								break;
							case (int) ReelSets.SmallRamWG:
								_sprites_SymbolAnticipationForBonusForTopSmallReelSet[0].Add(tempFreeSpinBonusSprite);
								_sprites_SymbolAnticipationForBonusForTopSmallReelSet[1].Add(sparklesOne);
								_sprites_SymbolAnticipationForBonusForTopSmallReelSet[2].Add(sparklesTwo);
								break;
							case (int) ReelSets.SmallMidWG:
								_sprites_SymbolAnticipationForBonusForMidSmallReelSet[0].Add(tempFreeSpinBonusSprite);
								_sprites_SymbolAnticipationForBonusForMidSmallReelSet[1].Add(sparklesOne);
								_sprites_SymbolAnticipationForBonusForMidSmallReelSet[2].Add(sparklesTwo);
								break;
							case (int) ReelSets.SmallLowWG:
								_sprites_SymbolAnticipationForBonusForBotSmallReelSet[0].Add(tempFreeSpinBonusSprite);
								_sprites_SymbolAnticipationForBonusForBotSmallReelSet[1].Add(sparklesOne);
								_sprites_SymbolAnticipationForBonusForBotSmallReelSet[2].Add(sparklesTwo);
								break;
						}
						break;
					}
				}
				
				_assetMap_SilverSword.sample_SoundBonusTrigsChimes.Play();
			} 
			
			// Fade anticipation sprites if we don't get the required symbols to trigger bonus
			if ((iNumberOfReels - 1 - reelID) + iNumberOfBonusSymbolsLandedOnSet[reelSetID] < numberOfBonusSymbolsToTriggerFreeSpins) {
				ClearBonusSymbolAnticipationAnimation(reelSetID);
			}
		}
		
		/// <summary>
		/// Both the base transfer and the sparkle bursts start at spriteTime, 500 ms from now. Each
		/// transferable symbol on the base set gets a trail animation: a new particle is placed
		/// into layer 0 of the shared trail composition, which is then cloned at that symbol's
		/// position.
		/// </summary>
		protected override void TransferReelsToSmallSets(float fTime) {
			float fAnimTime = 500;
			// spriteTime refers to the time when the burst of sparkles starts
			float spriteTime = PhantomUtil.PhantomGetTimeMS() + fAnimTime;

			base.TransferReelsToSmallSets(spriteTime);
			HydraReelSet mainReelSet = GetReelSet((int) ReelSets.BaseGame);
			
			for (int iReelID = 0; iReelID < iNumberOfReels; iReelID++) {
				for (int iPosition = 1; iPosition < mainReelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; iPosition++) {
					
					HydraSymbol hydraSymbol = mainReelSet.GetHydraSymbolImage(iReelID, iPosition);
					if (IsTransferrableSymbol(hydraSymbol.GetIndex())) {
						PhantomSprite targetingCircleSparkle = new PhantomSprite();
						targetingCircleSparkle = PhantomSpriteFactory.CreateParticleSprite(
							_assetMap_SilverSword.particle_Reel_SparkleTrailOne.Clone(),
							pPoint_WorldMid, 1, false, true
						);
						targetingCircleSparkle.SetFadeLevel(1);
						
						_assetMap_SilverSword.aeComp_PLTAttachReelSparkleTrail.SetAttachedLayersToAnimateSimultaneously(true);
						_assetMap_SilverSword.aeComp_PLTAttachReelSparkleTrail.ReplaceLayerWithPhantomSprite(
							0, targetingCircleSparkle, false
						);
						
						PhantomSprite transferSparkles = PhantomSpriteFactory.CreateAnimatingAECompSprite(
							_assetMap_SilverSword.aeComp_PLTAttachReelSparkleTrail.Clone(),
							GetSymbolMidPosition(0, iReelID, iPosition), 1
						);
						
						_sprites_SymbolTransferSparkles.Add(transferSparkles);

						// During a skill stop, the sparkles are still stored but are never queued
						// to start.
						if (!m_bDoingSkillStop)      {
							_sprites_SymbolTransferSparkles[_sprites_SymbolTransferSparkles.Count - 1].QueueStartAnimation(spriteTime);
						}
					}
				}
			}
			
			// The base set's anticipation is dropped here unless it already shows enough
			// treasures.
			ClearBonusSymbolAnticipationAnimation((int) ReelSets.BaseGame);
		}

		protected override bool IsTransferrableSymbol(int iSymbolType) {
			if (iSymbolType == _SYMBOL_ID_TREASURE ||
				iSymbolType == _SYMBOL_ID_WILD) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// The base and free sets have their own animating symbol arrays; any other id falls
		/// through to the small-set array.
		/// </summary>
		private AnimatingAEComposition[] GetAnimatingSymbols(int reelSetID) {
			AnimatingAEComposition[] animatingSymbols = null;
			switch(reelSetID) {
				case (int) ReelSets.BaseGame:
					animatingSymbols = _assetMap_SilverSword.aeComps_MainAnimatingSymbols;
					break;
				case (int) ReelSets.Free:
					animatingSymbols = _assetMap_SilverSword.aeComps_FreeAnimatingSymbols;
					break;
				default:
					animatingSymbols = _assetMap_SilverSword.aeComps_SmallAnimatingSymbols;
					break;
			}
			return animatingSymbols;
		}
		
		/// <summary>
		/// For the winning line currently showing, replaces that set's overlays with one animated
		/// overlay per winning symbol that has an animation. In the base game, a symbol at or right
		/// of the base reel midpoint (coordinate 27) switches to the small-set animations, and that
		/// switch holds for the rest of the line's symbols.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e) {
			float currentTime = PhantomUtil.PhantomGetTimeMS();

			SlotEventShowWinningLine eventInfo = (SlotEventShowWinningLine)e;
			WinningLineInfo winInfo = eventInfo.winningLines.At(eventInfo.currentShowingIndex);

			AnimatingAEComposition[] animatingSymbols = GetAnimatingSymbols(winInfo.iReelSet);
			
			PhantomArrayList<HydraSymbol> winningSymbols;
			HydraSymbol symbol;
			int iPayline;

			_sprites_SymbolOverlays[winInfo.iReelSet].Clear();
			// for every winning sym in the paylin
			winningSymbols = winInfo.GetSymbolsInPayline();
			for (iPayline = 0; iPayline < winInfo.winningSymbolCount; iPayline++) {
				symbol = winningSymbols.At(iPayline);
				if (animatingSymbols[symbol.GetIndex()] != null) {
					float xPos = symbol.GetMidPosition().x;
					float MIDBASEREELXPOSTION = assetMap_SMP.cl_SuperMultiPayHD.GetMidPoint(27).x;
					// hack: ontop of hard coded when small reels are transitioning back to base game, they
					// appear as base reels
					if (!IsDoingFreeSpins && xPos >= MIDBASEREELXPOSTION) {
						animatingSymbols = _assetMap_SilverSword.aeComps_SmallAnimatingSymbols;
					}
					
					PhantomSprite symbolOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(
						animatingSymbols[symbol.GetIndex()],
						symbol.GetMidPosition(), 0
					);
					symbolOverlay.QueueStartAnimation(currentTime);
					symbolOverlay.QueueFade(currentTime, 0, 1);
					_sprites_SymbolOverlays[winInfo.iReelSet].Add(symbolOverlay);
				}
			}
			
			HandleSetPayParticlesAndWinboxes(winInfo.iReelSet);
		}
		
		private void ClearAllSymbolOverlays() {
			for (int i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
				_sprites_SymbolOverlays[i].Clear();
			}
		}

		/// <summary>
		/// Kills the paybox particles on every reel of every set from 0 up to SmallLowWG.
		/// </summary>
		private void ResetAllPayParticlesAndWinboxes() {
			int iPayline = 0;
			int iSlot = 0;
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			
			for (iSlot = 0; iSlot < iNumberOfReels; iSlot++) {
				for (iPayline = 0; iPayline <= (int) ReelSets.SmallLowWG; iPayline++) {
					_sprites_PaylineAnims[iPayline][iSlot].QueueKillParticles(fCurrTime);
				}
			}
		}
		
		/// <summary>
		/// Acts only on the set that matches the mode: the free set during free spins, any other
		/// set otherwise. It returns early when there is no current line (-1), the index is past
		/// the list, the entry is null, or the line is a SPECIFIC_SYMBOLS win, like the bonus entry
		/// queued in AddRetriggerBonusToQueue.
		/// </summary>
		private void HandleSetPayParticlesAndWinboxes(int iSet) {
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			int iSlot;
			if ((IsDoingFreeSpins && iSet == (int)ReelSets.Free) || (!IsDoingFreeSpins && iSet != (int)ReelSets.Free)) {
				HydraReelSet reelSet = GetReelSet(iSet);
				int index = reelSet.GetCurrentWinningLineIndex();
				if (index == -1) {
					return;
				}

				WinningLineInfo winLine;
				if (reelSet.GetCurrentWinningLines() != null
				                     && reelSet.GetCurrentWinningLines().Size() > index) {
					winLine = reelSet.GetCurrentWinningLines().At(index);
				} else {
					return;
				}
				
				if (winLine == null) {
					return;
				}

				if (winLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS) {
					return;
				}

				int[] paylineShape = reelSet.GetPaylineShape(winLine.paylineIndex);
				int iSlots = winLine.winningSymbolCount;
				
				// One particle per winning slot, placed at the row that the payline shape gives
				// for that reel; each runs for 2000 ms.
				for (iSlot = 0; iSlot < iSlots; iSlot++) {

					_sprites_PaylineAnims[iSet][iSlot].SetMidPosition(reelSet.GetSymbolMidPosition(iSlot, paylineShape[iSlot]));
					
					_sprites_PaylineAnims[iSet][iSlot].QueueStartAnimation(fCurrTime);
					_sprites_PaylineAnims[iSet][iSlot].QueueStopAnimation(fCurrTime + 2000);
				}
			}
		}


		/// <summary>
		/// If the fire lady is still animating, the hero plays its second half (frames 22 to 38),
		/// and the fire lady fades out and stops over one second.
		/// </summary>
		protected override void EndPaylineCycling() {
			base.EndPaylineCycling();

			ClearAllSymbolOverlays();

			if (_sprite_DancingFireLady.GetAnimatingAEComp().IsAnimating()) {
				_sprite_CelebratingHero.GetAEComp().SetPlaybackInfo(_CELEBRATING_HERO_ARMS_UP_FRAME_INDEX,
					_CELEBRATING_HERO_LAST_ANIMATION_FRAME, _FLOAT_STANDARD_ANIMATION_FRAMES_PER_SECOND_RATE, false, 0,
					_CELEBRATING_HERO_LAST_ANIMATION_FRAME, _CELEBRATING_HERO_LAST_ANIMATION_FRAME);
				_sprite_CelebratingHero.StartAnimation();
				float currentTime = PhantomUtil.PhantomGetTimeMS();
				_sprite_DancingFireLady.QueueStopAnimation(currentTime + CONST_FLOAT_ONE_SECOND);
				_sprite_DancingFireLady.QueueFade(currentTime, 1.0f, 0.0f, CONST_FLOAT_ONE_SECOND);
			}

			ResetAllPayParticlesAndWinboxes();
		}

		/// <summary>
		/// Clears everything a spin leaves behind, including the count of bonus trigger sounds
		/// played.
		/// </summary>
		protected override void ResetSpinBasedVariables() {
			base.ResetSpinBasedVariables();
			ClearAllSymbolOverlays();
			ResetAllPayParticlesAndWinboxes();
			m_nBonusTriggerSoundsPlayed = 0;
			_sprites_SymbolTransferSparkles.Clear();

			ClearBonusSymbolAnticipationAnimation(_INVALID_REELSET_ID);
		}

		/// <summary>
		/// Returning to the base plate restores the hidden reel sets, hides the credits text, shows
		/// the small-set messages again and stops the bonus sample.
		/// </summary>
		public override void FadeBackToBaseReelPlate(float fDuration) {
			base.FadeBackToBaseReelPlate(fDuration);

			ShowMainReelSets();
			
			_sprite_CreditsWon.SetFadeLevel(0);

			ToggleInfoMessageOnSmallReels(true);
			
			_assetMap_SilverSword.sample_SoundBonus.Stop();
		}

		#region Prebonus

		/// <summary>
		/// Queues a ReverseTransfer bonus that shows its triggered text and keeps the HUD items.
		/// Its SPECIFIC_SYMBOLS line makes HandleSetPayParticlesAndWinboxes skip it.
		/// </summary>
		protected override void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
			BonusInformation tallyInfo = new BonusInformation();
			tallyInfo.bHideHUDItems = false;
			tallyInfo.bNeedsToShowPaylineInfo = false;
			tallyInfo.bNeedToShowTriggeredText = true;
			tallyInfo.eTaskType = BonusRoundTasks.BONUS;
			tallyInfo.iUniqueID = (int)BonusTypes.ReverseTransfer;
			tallyInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(tallyInfo.iUniqueID);
			tallyInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(tallyInfo.iUniqueID);
			
			tallyInfo.m_bUsePayoutTaskQueue = false;
			tallyInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(tallyInfo, theQueue);
		}

		/// <summary>
		/// On each bonus tick, the game layers are updated before the bonus itself.
		/// </summary>
		public override void UpdateBonus() {
			base.UpdateGameLayers();
			base.UpdateBonus();
		}

		/// <summary>
		/// For ReverseTransfer and LongShow bonuses, AnimatePayBoxForBonus runs one second later.
		/// </summary>
		public override void InitBonusTriggered() {
			base.InitBonusTriggered();
			if (GetCurrentBonusID() == ((int) BonusTypes.ReverseTransfer) ||
			    GetCurrentBonusID() == ((int) BonusTypes.LongShow)) {
				_iTimerIDBonusTrigger = HydraTime.StartTimer(CONST_FLOAT_ONE_SECOND, false, _iTimerIDBonusTrigger,
				                         AnimatePayBoxForBonus);
			}
		}
		#endregion Prebonus

		#region Freespin Transitions

		/// <summary>
		/// Entry into free spins. Doors close over every non-free set not flagged to fade out, then
		/// move to coordinate 25 after 2000 ms. When the base door's asset ends, the opening door
		/// and award texts appear, and the main sets are hidden at 2000 ms. The dummy action lasts
		/// the closing door plus exploding door durations minus the small-set stop delay, and
		/// UpdateFSTransIn waits on it.
		/// </summary>
		protected override void InitFSTransIn() {
			base.InitFSTransIn();
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			int i;

			float explodingDoorsTimeBeforeImpact = _sprites_ClosingDoorsTransition[0].GetAEComp().GetAnimationDuration() +
			                                       _sprite_ExplodingDoorTransition.GetAEComp()
				                                       .GetAnimationDuration() - CONST_FLOAT_SMALL_SET_STOP_DELAY;
			
			_sprites_SymbolTransferSparkles.Clear();

			spriteFreeSpinReelPlate.StartAnimation();
			_sprite_DancingFlames.StartAnimation();
			
			for (i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
				if (i != (int) ReelSets.Free && !_bShouldFadeOutReelSet[i]) {
					_bShouldClipDoorAnimation = true;
					_sprites_ClosingDoorsTransition[i].SetFadeLevel(1);
					_sprites_ClosingDoorsTransition[i].QueueMove(currentTime + 2000,
					                                             _assetMap_SilverSword.Coords.GetMidPoint(25),
					                                             CONST_FLOAT_ONE_SECOND);
					_sprites_ClosingDoorsTransition[i].QueueStartAnimation(currentTime);
				}
			}

			HydraTime.StartTimer(_sprites_ClosingDoorsTransition[(int) ReelSets.BaseGame].GetAEComp().GetAssetDuration(),
			                     false, -1, ShowOpeningDoorEffectAndShowInformationTexts);
			// With insta spins on, neither the hiding timer nor the dummy action is queued here.
			if (!bInstaSpinsEnabled) {
				_assetMap_SilverSword.sample_SoundBonusOpenTrans.Play();
				_assetMap_SilverSword.sample_SoundBonusOpenTransDrums.Play();

				HydraTime.StartTimer(2000, false, -1, HideMainReelSets);
				
				pSprite_DummyTimer.QueueDummyAction(currentTime, explodingDoorsTimeBeforeImpact);
			}
		}

		/// <summary>
		/// The award screen takes its multiplier from the math model for the number of triggering
		/// sets and shows it as text such as "3x". Its fades are queued 550 ms before the exploding
		/// door animation ends, and the info text is picked by triggering sets minus one.
		/// </summary>
		private void ShowOpeningDoorEffectAndShowInformationTexts() {
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			int numberOfFreeSpinsAwarded = ((SilverSwordMathModel) mathModel).GetMultiplierForFreeSpins(GetNumberOfSetsThatTriggeredBonus());
			float maskSwapForFSScreenDelay = currentTime + _sprite_ExplodingDoorTransition.GetAEComp().GetAnimationDuration() - 550;

			if (!bInstaSpinsEnabled) {
				// Doors are hidden and returned to coordinates 17 to 20.
				_sprites_ClosingDoorsTransition[(int) ReelSets.BaseGame].SetFadeLevel(0);
				_sprites_ClosingDoorsTransition[(int) ReelSets.BaseGame].SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(17));
				_sprites_ClosingDoorsTransition[(int) ReelSets.SmallRamWG].SetFadeLevel(0);
				_sprites_ClosingDoorsTransition[(int) ReelSets.SmallRamWG].SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(18));
				_sprites_ClosingDoorsTransition[(int) ReelSets.SmallMidWG].SetFadeLevel(0);
				_sprites_ClosingDoorsTransition[(int) ReelSets.SmallMidWG].SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(19));
				_sprites_ClosingDoorsTransition[(int) ReelSets.SmallLowWG].SetFadeLevel(0);
				_sprites_ClosingDoorsTransition[(int) ReelSets.SmallLowWG].SetMidPosition(_assetMap_SilverSword.Coords.GetMidPoint(20));
				
				_sprite_ExplodingDoorTransition.SetFadeLevel(1);
				_sprite_ExplodingDoorTransition.StartAnimation();
				
				_sprite_FreeSpinsMultiplier.SetText(numberOfFreeSpinsAwarded + "x");
				_sprite_FreeSpinsMultiplierFGInfoText.SetText(numberOfFreeSpinsAwarded + "x");
				
				_sprite_FreeSpinsMultiplier.QueueFade(maskSwapForFSScreenDelay, 1, 0);
				_sprite_CelebratingHero.QueueFade(maskSwapForFSScreenDelay, 1, 0);
				_sprite_DancingFireLady.QueueFade(maskSwapForFSScreenDelay, 1, 0);
				_sprite_DancingFlames.QueueFade(maskSwapForFSScreenDelay, 1, 0);
				
				_sprites_InfoTextFreeSpinReelSets[GetNumberOfSetsThatTriggeredBonus() - 1].QueueFade(maskSwapForFSScreenDelay, 1,
					0);

				pSprite_ClickToContinue.GetAEComp().SetPlaybackInfo(0, 
					_CUSTOM_CLICK_TO_CONTINUE_BUTTON_HALF_ANIMATION_FRAME_INDEX, 
					_FLOAT_STANDARD_ANIMATION_FRAMES_PER_SECOND_RATE, true, 0, _CUSTOM_CLICK_TO_CONTINUE_BUTTON_HALF_ANIMATION_FRAME_INDEX, 0);
				pSprite_ClickToContinue.StartAnimation();
			}
		}

		/// <summary>
		/// Shows or hides the payboxes and reels of every non-free set. The reel frame fade is
		/// switched for every set, the free set included.
		/// </summary>
		private void ToggleMainReelSets(bool isVisible) {
			for (int i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
				if (i != (int)ReelSets.Free) {
					HydraReelSet reelSet = GetReelSet(i);
					reelSet.GetPaylineRenderer().SetDisplayPayboxes(isVisible);
					reelSet.GetPaylineRenderer().Reset();
					reelSet.SetIsVisible(isVisible);
				}
				pSprites_ReelFrame[i].SetFadeLevel(isVisible ? 1 : 0);
			}
		}

		/// <summary>
		/// Reels that FadeOutReelSets hid are made visible again, then a fresh array clears all the
		/// fade flags.
		/// </summary>
		private void ShowMainReelSets() {
			ToggleMainReelSets(true);
			
			for (int i = 0; i < _bShouldFadeOutReelSet.Length; i++){
				if (i != ((int)ReelSets.Free) && _bShouldFadeOutReelSet[i]) {
					HydraReelSet reelSet = GetReelSet(i);
					for(int j = 0; j < reelSet.GetNumberOfReels(); j++) {
						reelSet.GetReel(j).SetVisible();
					}
				}
			}
			
			_bShouldFadeOutReelSet = new bool[5];
		}

		/// <summary>
		/// Also ends door clipping before the sets are hidden.
		/// </summary>
		private void HideMainReelSets() {
			ClearAllSymbolOverlays();

			_bShouldClipDoorAnimation = false;

			ToggleMainReelSets(false);
		}

		/// <summary>
		/// Waits for the dummy action queued in InitFSTransIn. Then it shows the touch-to-start
		/// background, queues the intro music, hides the doors, disables the base info text and
		/// lets the payout flow continue.
		/// </summary>
		protected override void UpdateFSTransIn() {
			base.UpdateFSTransIn();
			if (pSprite_DummyTimer.ActionsComplete()) {
				float currentTime = PhantomUtil.PhantomGetTimeMS();
				
				_sprite_MultiplierAnimatedBackGroundTouchToStartPage.QueueFade(currentTime, 1, 0);
				_sprite_MultiplierAnimatedBackGroundTouchToStartPage.StartAnimation();
				_sprite_SoundQueuer.QueuePlaySound(currentTime, _assetMap_SilverSword.sample_SoundBonusMusicIntro, true);
				
				for (int i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
					if (i != (int) ReelSets.Free) {
						_sprites_ClosingDoorsTransition[i].StopAnimation();
						_sprites_ClosingDoorsTransition[i].SetFadeLevel(0);
					}
				}

				_sprite_ExplodingDoorTransition.SetFadeLevel(0);
				
				_infoText_BaseGame.SetEnabled(false);
				CheckPayoutStatus();
			}
		}
		#endregion
		
		/// <summary>
		/// Shows the retrigger spin count: one second from now it grows from 0 to 1.2 and fades in
		/// over 900 ms. Five seconds from now it shrinks and fades out over one second.
		/// </summary>
		protected override void InitFSRetrigger() {
			base.InitFSRetrigger();
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			float showTextDelay = currentTime + 5000;
			
			_sprite_TransitionFont.SetText(GetNumberOfRetriggerSpinsAwarded().ToString());
			_sprite_TransitionFont.QueueScale(currentTime + CONST_FLOAT_ONE_SECOND, 0, 1.2f, 900);
			_sprite_TransitionFont.QueueFade(currentTime + CONST_FLOAT_ONE_SECOND, 0, 1, 900);
			
			_sprite_TransitionFont.QueueScale(showTextDelay, 1.2f, 0, CONST_FLOAT_ONE_SECOND);
			_sprite_TransitionFont.QueueFade(showTextDelay, 1, 0, CONST_FLOAT_ONE_SECOND);
		}
		
		/// <summary>
		/// Runs for bonus triggers. A set is skipped when IsDoingFreeSpins XOR (set is free) holds,
		/// which leaves only the free set during free spins and the others otherwise. It is also
		/// skipped when it shows fewer treasures than the trigger count. The first bonus symbol on
		/// each reel gets an overlay; during free spins those symbols also make up a paybox drawn
		/// in orange.
		/// </summary>
		private void AnimatePayBoxForBonus() {
			int i, j, k;
			HydraSymbol symbol = null;
			float fCurrTime = PhantomUtil.PhantomGetTimeMS();
			PhantomArrayList<HydraSymbol> pListWinningSymbols = new PhantomArrayList<HydraSymbol>();
			WinningLineInfo info = new WinningLineInfo();
			for (k = 0; k < _NUMBER_OF_REEL_SETS; k++) {
				HydraReelSet reelSet = GetReelSet(k);
				pListWinningSymbols.Clear();
				_sprites_SymbolOverlays[k].Clear();
				if (IsDoingFreeSpins ^ k == (int)ReelSets.Free) {
					continue;
				}
				if (reelSet.GetTotalNumberOfSymbolsOnReels(_SYMBOL_ID_TREASURE, true) < GetNumberOfBonusSymbolsToTriggerFreeSpins()) {
					continue;
				}

				AnimatingAEComposition[] animatingSymbols = GetAnimatingSymbols(k);
				for (i = 0; i < reelSet.GetNumberOfReels(); i++) {
					for (j = 1; j < reelSet.GetNumberOfVisibleRowsForReel(i) + 1; j++) {
						symbol = reelSet.GetHydraSymbolImage(i, j);
						if (symbol.IsBonusSymbol()) {
							PhantomSprite symbolOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(
								animatingSymbols[symbol.GetIndex()],
								symbol.GetMidPosition(), 0
							);
							symbolOverlay.QueueStartAnimation(fCurrTime);
							symbolOverlay.SetFadeLevel(1.0f);
							
							_sprites_SymbolOverlays[k].Add(symbolOverlay);
							
							if (IsDoingFreeSpins) {
								info.AddSymbolOfInterest(symbol.SymbolPosition.reel, symbol.SymbolPosition.row);
								info.SetWinningHydraSymbol(symbol);
								pListWinningSymbols.Add(symbol);
							}
							break;
						}
					}
				}
			
				if (IsDoingFreeSpins) {
					info.winningSymbolCount = pListWinningSymbols.Size();
					info.SetSymbolsInPayline(pListWinningSymbols);
					
					info.payboxColor = color_WinningLinePaybox;
					reelSet.GetPaylineRenderer().CreateBoxes(info);
				}
			}
		}
		
		#region Freespin Tallybonus & Transition and Transition Out
		/// <summary>
		/// Has no base call. The door in slot 1 plays with its sound, and the dummy action holds
		/// the transition for one second unless insta spins are on.
		/// </summary>
		protected override void InitFSTransOut()
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();

			if (!bInstaSpinsEnabled) {
				_assetMap_SilverSword.sample_SoundDoorAnim.Play();
				_sprites_ClosingDoorsTransition[1].SetFadeLevel(1);
				_sprites_ClosingDoorsTransition[1].StartAnimation();
				pSprite_DummyTimer.QueueDummyAction(currentTime, CONST_FLOAT_ONE_SECOND);
			} 
			
			_sprite_DancingFireLady.QueueFade(currentTime, 0, CONST_FLOAT_ONE_SECOND);
		}

		/// <summary>
		/// Once the dummy action is done, resets every free-spin sprite to its hidden start state
		/// and resumes the payout flow.
		/// </summary>
		protected override void UpdateFSTransOut()
		{
			base.UpdateFSTransOut();
			if (pSprite_DummyTimer.ActionsComplete())
			{
				for (int i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
					if (i != (int) ReelSets.Free) {
						_sprites_ClosingDoorsTransition[i].SetFadeLevel(0);
					}
				}

				_sprite_ExplodingDoorTransition.SetFadeLevel(0);
				_infoText_BaseGame.SetEnabled(true);
				
				// deactivate just calls stop animation, so we have to do it before deactivated
				_sprite_CelebratingHero.SetFadeLevel(0);
				_sprite_DancingFlames.StopAnimation();
				_sprite_DancingFlames.SetFadeLevel(0);
				
				spriteFreeSpinReelPlate.StopAnimation();
				
				_sprite_CelebratingHero.StopAnimation();
				_sprite_CelebratingHero.SetCurrentTile(0);

				pSprite_ClickToContinue.StopAnimation();
				pSprite_ClickToContinue.SetFadeLevel(0);
				
				_sprite_DancingFireLady.StopAnimation();
				_sprite_DancingFireLady.SetCurrentTile(0);
				_sprite_DancingFireLady.SetFadeLevel(0);
		
				
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Ends payline cycling, fades in the door at the free set's index, swaps the intro music
		/// for the tally music 1500 ms later and hides the free reel set at 1200 ms. The 8000 ms
		/// dummy action gates UpdateFSTallyBonus.
		/// </summary>
		protected override void InitFSTallyBonus() {
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			EndPaylineCycling();

			_sprites_ClosingDoorsTransition[(int) ReelSets.Free].QueueFade(currentTime, 0, 1);
			_sprites_ClosingDoorsTransition[(int) ReelSets.Free].QueueStartAnimation(currentTime);
			
			// 8sec
			float totalFreeSpinTallyBonusTimeBeforeImpact = 8000f;
			float transitioningTimeOfParticipatingGlowingSymbols = 1500;
			float startTallyBGMDelay = currentTime + transitioningTimeOfParticipatingGlowingSymbols;
			
			//use same door sound for open/close
			_assetMap_SilverSword.sample_SoundDoorAnim.Play();
			
			_assetMap_SilverSword.sample_SoundSilverSwordEnd.Play();
			_sprite_SoundQueuer.QueueStopSound(currentTime, _assetMap_SilverSword.sample_SoundBonusMusicIntro);
			_sprite_SoundQueuer.QueuePlaySound(startTallyBGMDelay, _assetMap_SilverSword.sample_SoundBonusTallyScreen);
			
			float showFilteredResultsTime = 1200;
			HydraTime.StartTimer(showFilteredResultsTime, false, -1, HideFreeSpinsRellSet);
			
			if (!bInstaSpinsEnabled) {
				pSlotCelebrationManager.StopFreeSpinMusic(150);
				pSprite_DummyTimer.QueueDummyAction(currentTime, totalFreeSpinTallyBonusTimeBeforeImpact);
			}
		}

		protected override void UpdateFSTallyBonus() {
			if (pSprite_DummyTimer.ActionsComplete()) {
				CheckPayoutStatus();
			}
		}
		#endregion

		/// <summary>
		/// Runs when the player taps the award screen. It hides the award texts, starts free-spin
		/// music with a fade-in of 0 and shows the base-game trigger text for the number of
		/// triggering sets. It swaps the multiplier for its info-text copy, drops the queued intro
		/// music and plays the button's second half, frames 38 to 52.
		/// </summary>
		protected override void DoClickToStartClicked() {
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_BlackBox.SetFadeLevel(0);

			for (int i = 0; i < _sprites_InfoTextFreeSpinReelSets.Length; i++) {
				_sprites_InfoTextFreeSpinReelSets[i].SetFadeLevel(0);
			}
			
			pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(0);
			
			_sprite_MultiplierAnimatedBackGroundTouchToStartPage.QueueFade(currentTime, 0, 0);
			
			assetMap_HydraBase.pSample_MAXBET.Play();
			
			pSlotCelebrationManager.StartFreeSpinMusic();
			
			_sprites_InfoTextBaseGameReelSets[GetNumberOfSetsThatTriggeredBonus() - 1].SetFadeLevel(1);
			
			_sprite_FreeSpinsMultiplier.SetFadeLevel(0);
			_sprite_FreeSpinsMultiplierFGInfoText.SetFadeLevel(1);
			
			_sprite_SoundQueuer.ClearActionsQueue();
			_assetMap_SilverSword.sample_SoundBonusMusicIntro.SetFadeOut(150);

			pSprite_ClickToContinue.StopAnimation();
			pSprite_ClickToContinue.GetAEComp().SetPlaybackInfo(
				_CUSTOM_CLICK_TO_CONTINUE_BUTTON_HALF_ANIMATION_FRAME_INDEX,
				_CUSTOM_CLICK_TO_CONTINUE_BUTTON_LAST_FRAME_INDEX,
				_FLOAT_STANDARD_ANIMATION_FRAMES_PER_SECOND_RATE, false, 
				0, 
				_CUSTOM_CLICK_TO_CONTINUE_BUTTON_LAST_FRAME_INDEX, 0
			);
			pSprite_ClickToContinue.StartAnimation();
		}

		/// <summary>
		/// During free spins, every payout uses the math model's multiplier for the number of
		/// triggering sets.
		/// </summary>
		public override int GetMultiplierForPayout() {
			if (IsDoingFreeSpins) {
				return ((SilverSwordMathModel) mathModel).GetMultiplierForFreeSpins(GetNumberOfSetsThatTriggeredBonus());
			}
			return base.GetMultiplierForPayout();
		}
		
		/// <summary>
		/// Initial spins come from the math model per set id, while retrigger spins always read
		/// entry 0.
		/// </summary>
		protected override int GetNumberOfFreeSpinsAwarded(int iSetID) {
			return ((SilverSwordMathModel) mathModel).GetNumberOfInitialFreeSpins(iSetID);
		}
		
		protected override int GetNumberOfRetriggerSpinsAwarded() {
			return ((SilverSwordMathModel) mathModel).GetNumberOfRetriggerFreeSpins(0);
		}

		#region GameUpdate and Render

		/// <summary>
		/// For each reel set, updates its anticipation sprites, the door at the same index, its
		/// overlays and its paybox particles.
		/// </summary>
		public override void UpdateGameObjects() {
			base.UpdateGameObjects();
			int i, j;
			
			for (i = 0; i < _NUMBER_OF_REEL_SETS; i++){
				switch (i){
					case (int) ReelSets.Free:
						UpdateSparklesAndAnticipationFrame(_sprites_SymbolAnticipationForBonusForFreeReelSet);
						break;
					case (int) ReelSets.BaseGame:
						UpdateSparklesAndAnticipationFrame(_sprites_SymbolAnticipationForBonusForMainReelSet);
						break;
					case (int) ReelSets.SmallRamWG:
						UpdateSparklesAndAnticipationFrame(_sprites_SymbolAnticipationForBonusForTopSmallReelSet);
						break;
					case (int) ReelSets.SmallMidWG:
						UpdateSparklesAndAnticipationFrame(_sprites_SymbolAnticipationForBonusForMidSmallReelSet);
						break;
					case (int) ReelSets.SmallLowWG:
						UpdateSparklesAndAnticipationFrame(_sprites_SymbolAnticipationForBonusForBotSmallReelSet);
						break;
				}
				
				_sprites_ClosingDoorsTransition[i].Update();

				for (j = 0; j < _sprites_SymbolOverlays[i].Count; j++){
					_sprites_SymbolOverlays[i][j].Update();
				}
				
				for (j = 0; j < iNumberOfReels; j++){
					_sprites_PaylineAnims[i][j].Update();
				}
			}

			_sprite_ExplodingDoorTransition.Update();
		}

		public override void UpdateGameOverlayLayer() {
			base.UpdateGameOverlayLayer();
			
			for (int i = 0; i < _sprites_InfoTextFreeSpinReelSets.Length; i++) {
				_sprites_InfoTextFreeSpinReelSets[i].Update();
				_sprites_InfoTextBaseGameReelSets[i].Update();
			}

			for (int i = 0; i < _sprites_SymbolTransferSparkles.Count; i++) {
				_sprites_SymbolTransferSparkles[i].Update();
			}
			
			_sprite_FreeSpinsMultiplier.Update();
			_sprite_FreeSpinsMultiplierFGInfoText.Update();
			_sprite_MultiplierAnimatedBackGroundTouchToStartPage.Update();
			_sprite_CreditsWon.Update();
			_sprite_CelebratingHero.Update();
			_sprite_DancingFireLady.Update();
			_sprite_DancingFlames.Update();
			_sprite_SoundQueuer.Update();
			_sprite_TransitionFont.Update();
		}

		public override void UpdateGameLogoAndInfoBanners() {
			base.UpdateGameLogoAndInfoBanners();
			_infoText_BaseGame.Update();
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			_sprite_CelebratingHero.Draw();
			_sprite_DancingFireLady.Draw();
			_sprite_DancingFlames.Draw();
		}

		/// <summary>
		/// Overlay draw order: the touch-to-start background, the info texts, then (unless insta
		/// spins are on) the multiplier and credits, then the transfer sparkles, with the button
		/// and retrigger font on top.
		/// </summary>
		public override void RenderGameOverlay() {
			base.RenderGameOverlay();
			
			_sprite_MultiplierAnimatedBackGroundTouchToStartPage.Draw();

			for (int i = 0; i < _sprites_InfoTextFreeSpinReelSets.Length; i++) {
				_sprites_InfoTextFreeSpinReelSets[i].Draw();
				_sprites_InfoTextBaseGameReelSets[i].Draw();
			}
			if (!bInstaSpinsEnabled) {
				_sprite_FreeSpinsMultiplier.Draw();
				_sprite_FreeSpinsMultiplierFGInfoText.Draw();
				_sprite_CreditsWon.Draw();
			}

			for (int i = 0; i < _sprites_SymbolTransferSparkles.Count; i++) {
				_sprites_SymbolTransferSparkles[i].Draw();
			}
			
			pSprite_ClickToContinue.Draw();
			_sprite_TransitionFont.Draw();
		}

		/// <summary>
		/// While _bShouldClipDoorAnimation is set, each door is drawn inside its reel set's clip
		/// rect, and every AddClipRect is paired with a removal.
		/// </summary>
		protected override void RenderCelebrations() {
			base.RenderCelebrations();
			if (!bInstaSpinsEnabled) {
				for (int i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
					if (_bShouldClipDoorAnimation) {
						DrawUtils.AddClipRect(GetReelSet(i).GetClipRect());
					}
					_sprites_ClosingDoorsTransition[i].Draw();
					if (_bShouldClipDoorAnimation) {
						DrawUtils.RemoveLastClipRectAdded();
					}
				}
			}

			_sprite_ExplodingDoorTransition.Draw();
		}


		/// <summary>
		/// All anticipation sprites, symbol overlays and paybox particles are skipped when insta
		/// spins are on.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			if (!bInstaSpinsEnabled) {
				int i, j;
				for (i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
					switch (i) {
						case (int) ReelSets.Free:
							DrawSparklesAndAnticipationFrame(_sprites_SymbolAnticipationForBonusForFreeReelSet);
							break;
						case (int) ReelSets.BaseGame:
							DrawSparklesAndAnticipationFrame(_sprites_SymbolAnticipationForBonusForMainReelSet);
							break;
						case (int) ReelSets.SmallRamWG:
							DrawSparklesAndAnticipationFrame(_sprites_SymbolAnticipationForBonusForTopSmallReelSet);
							break;
						case (int) ReelSets.SmallMidWG:
							DrawSparklesAndAnticipationFrame(_sprites_SymbolAnticipationForBonusForMidSmallReelSet);
							break;
						case (int) ReelSets.SmallLowWG:
							DrawSparklesAndAnticipationFrame(_sprites_SymbolAnticipationForBonusForBotSmallReelSet);
							break;
					}

					for (j = 0; j < _sprites_SymbolOverlays[i].Count; j++) {
						_sprites_SymbolOverlays[i][j].Draw();
					}
				
					for (j = 0; j < iNumberOfReels; j++) {
						_sprites_PaylineAnims[i][j].Draw();
					}
				}
			}
		}

		private void DrawSparklesAndAnticipationFrame(List<List<PhantomSprite>> sprites_SparklesAndAnticipationFrame) {
			for (int row = 0; row < sprites_SparklesAndAnticipationFrame.Count; row++) {
				for (int col = 0; col < sprites_SparklesAndAnticipationFrame[row].Count; col++) {
					sprites_SparklesAndAnticipationFrame[row][col].Draw();
				}
			}
		}

		private void UpdateSparklesAndAnticipationFrame(List<List<PhantomSprite>> sprites_SparklesAndAnticipationFrame) {
			for (int row = 0; row < sprites_SparklesAndAnticipationFrame.Count; row++) {
				for (int col = 0; col < sprites_SparklesAndAnticipationFrame[row].Count; col++) {
					sprites_SparklesAndAnticipationFrame[row][col].Update();
				}
			}
		}

		public override void RenderGameLogoAndInfoBanners() {
			base.RenderGameLogoAndInfoBanners();
			
			if (!bInstaSpinsEnabled) {
				_infoText_BaseGame.Draw();
			}
		}
		#endregion
		
		/// <summary>
		/// Sprites made here sit at the world midpoint, with fade 0 unless another fade is given.
		/// </summary>
		private PhantomSprite CreatePhantomSpriteFromAEComp(AnimatingAEComposition aeComp, float fade=0, float scale=1) {
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, pPoint_WorldMid, fade);
		}

		private PhantomSprite CreatePhantomSpriteFromTexture(PhantomTexture tex, int coord, float fade=0, float scale=1) {
			return PhantomSpriteFactory.CreateTextureSprite(tex, _assetMap_SilverSword.Coords.GetMidPoint(coord), fade);
		}
		
		/// <summary>
		/// The small-set message text is hidden when any set has reached the trigger count.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
			base.AddPrePayBonusRoundsToQueue(theQueue);
			
			ToggleInfoMessageOnSmallReels(!HideReelSetsWithNoBonusSymbols());
		}
		
		/// <summary>
		/// Immediately hides the free reel set and its frame, clears the award texts and shows the
		/// total free-spin win plus iFreeSpinWinOffset, formatted from pennies.
		/// </summary>
		private void HideFreeSpinsRellSet() {
			int i;
			HydraReelSet freeSpinReelSet = GetReelSet((int)ReelSets.Free);
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			pSprites_ReelFrame[(int)ReelSets.Free].ClearActionsQueue();
			pSprites_ReelFrame[(int)ReelSets.Free].QueueFade(currentTime, 1.0f, 0.0f, 0.0f);
			freeSpinReelSet.SetIsVisible(false);
			for (i = 0; i < _sprites_InfoTextBaseGameReelSets.Length; i++) {
				_sprites_InfoTextBaseGameReelSets[i].SetFadeLevel(0);
			}

			_sprite_FreeSpinsMultiplier.SetFadeLevel(0);
			_sprite_FreeSpinsMultiplierFGInfoText.SetFadeLevel(0);
			
			_sprite_CreditsWon.SetText(HydraUtil.GetFormattedNumberStringFromPennies(
				m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, m_iBetPerLine < 100,
				1, ShowAsCash));

			_sprite_CreditsWon.SetFadeLevel(1);
		}
		
		/// <summary>
		/// With the sentinel id, every set's lists are emptied. With a real id, they are emptied
		/// only while that set shows fewer treasures than the trigger count, so a set that has
		/// triggered keeps its sprites.
		/// </summary>
		private void ClearBonusSymbolAnticipationAnimation(int iSetID) {
			// POSITION
			// BonusSymbolOnlyFreeReelSet [0]
			// Symbol_SparklesFreeReelSet [1]
			// Symbol_Shine [2]
			int i, numberOfAnimations = 3;
			
			// Clear all
			if (iSetID == _INVALID_REELSET_ID) {
				for (i = 0; i < numberOfAnimations; i++) {
					_sprites_SymbolAnticipationForBonusForFreeReelSet[i].Clear();
					_sprites_SymbolAnticipationForBonusForMainReelSet[i].Clear();
					_sprites_SymbolAnticipationForBonusForTopSmallReelSet[i].Clear();
					_sprites_SymbolAnticipationForBonusForMidSmallReelSet[i].Clear();
					_sprites_SymbolAnticipationForBonusForBotSmallReelSet[i].Clear();
				}
				return;
			}

			HydraReelSet reelSet = GetReelSet(iSetID);
			int numberOfBonusSymbolsToTriggerFreeSpins = GetNumberOfBonusSymbolsToTriggerFreeSpins();
			
			bool haveEnoughBonusSymbols = reelSet.GetTotalNumberOfSymbolsOnReels(_SYMBOL_ID_TREASURE, true) >=
			                              numberOfBonusSymbolsToTriggerFreeSpins;
			
			if (!haveEnoughBonusSymbols) {
				for (i = 0; i < numberOfAnimations; i++) {
					switch (iSetID) {
						case (int) ReelSets.Free:
							_sprites_SymbolAnticipationForBonusForFreeReelSet[i].Clear();
							break;
						case (int) ReelSets.BaseGame:
							_sprites_SymbolAnticipationForBonusForMainReelSet[i].Clear();
							break;
						case (int) ReelSets.SmallRamWG:
							_sprites_SymbolAnticipationForBonusForTopSmallReelSet[i].Clear();
							break;
						case (int) ReelSets.SmallMidWG:
							_sprites_SymbolAnticipationForBonusForMidSmallReelSet[i].Clear();
							break;
						case (int) ReelSets.SmallLowWG:
							_sprites_SymbolAnticipationForBonusForBotSmallReelSet[i].Clear();
							break;
					}
				}
			}
		}
		/// <summary>
		/// In the base game, flags every non-free set with too few treasures for fading. If at
		/// least one set reaches the trigger count, FadeOutReelSets runs one second later. Returns
		/// whether any set triggered; during free spins it returns false and leaves the flags
		/// unchanged.
		/// </summary>
		protected bool HideReelSetsWithNoBonusSymbols() {
			bool isAX3Triggered = false;
			
			if (!IsDoingFreeSpins)
			{
				for (int i = 0; i < _NUMBER_OF_REEL_SETS; i++) {
					if (i != (int) ReelSets.Free) {
						HydraReelSet reelSet = GetReelSet(i);
						// If only 1 reel is retriggered, but both reels on the set contain bonus symbols we don't wanna hide it
						if (reelSet.GetTotalNumberOfSymbolsOnReels(_SYMBOL_ID_TREASURE, true) >= GetNumberOfBonusSymbolsToTriggerFreeSpins()) {
							isAX3Triggered = true;
							_bShouldFadeOutReelSet[i] = false;
						}
						else {
							_bShouldFadeOutReelSet[i] = true;
						}
					}
				}
			}
			if(isAX3Triggered)
			{
				_iTimerIDFadeReels = HydraTime.StartTimer(CONST_FLOAT_ONE_SECOND, false, _iTimerIDFadeReels, 
				                         FadeOutReelSets);
			}
			return isAX3Triggered;
		}
		
		/// <summary>
		/// The reels of flagged sets fade over one second, and their frames over 500 ms.
		/// </summary>
		private void FadeOutReelSets() {
			int i, j;
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			float fadingTime = 500;

			for (i = 0; i < _bShouldFadeOutReelSet.Length; i++) {
				if (i != ((int) ReelSets.Free) && _bShouldFadeOutReelSet[i]) {
					HydraReelSet reelSet = GetReelSet(i);
					for (j = 0; j < reelSet.GetNumberOfReels(); j++) {
						reelSet.GetReel(j).SetToFadeOut(CONST_FLOAT_ONE_SECOND);
					}

					pSprites_ReelFrame[i].QueueFade(currentTime, 0, fadingTime);
				}
			}
		}
		
		/// <summary>
		/// Sets 0 to SmallLowWG get white message text with alpha 1 or 0.
		/// </summary>
		private void ToggleInfoMessageOnSmallReels(bool bMustShow) {
			for(int i = 0; i <= (int) ReelSets.SmallLowWG; i++) {
				HydraReelSet reelSet = GetReelSet(i);

				reelSet.SetUseCustomMessageColor(
					true,
					new PhantomColor(color_White.r, color_White.g, color_White.b, bMustShow ? 1 : 0)
				);
			}
		}
		
		/// <summary>
		/// Has no base call. The tally and transition-out bonuses are queued only on the last free
		/// spin when there was no retrigger.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered) {
				AddTallyBonusToQueue(theQueue);
				AddTransOutBonusToQueue(theQueue);
			}
		}

		#region SilverSword Bonus Text
		/// <summary>
		/// Plays the placard sound, then returns whatever the base award text returns.
		/// </summary>
		protected override float ShowBonusAwardedText(float fTime) {
			_assetMap_SilverSword.sample_SoundFreeSpinAwardedPlacard.Play();
			return base.ShowBonusAwardedText(fTime);
		}
		
		/// <summary>
		/// Empty override with no base call, so the inherited free-spins-awarded text is not shown.
		/// </summary>
		protected override void ShowFreeSpinsAwardedText(float fTime) {
		}
		#endregion SilverSword Bonus Text

		/// <summary>
		/// The transfer sound is queued only outside insta spins and skill stops, and only when the
		/// base set shows at least one wild.
		/// </summary>
		protected override void PlayTransferSound(float fTime) {
			if (!bInstaSpinsEnabled && !m_bDoingSkillStop && pListReelSets[(int) ReelSets.BaseGame]
				    .GetTotalNumberOfSymbolsOnReels(_SYMBOL_ID_WILD, false) > 0) {
				pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_SMP.pSample_SUPER_SYMBOL_TRANSFER);
			}
		}
	}
}
