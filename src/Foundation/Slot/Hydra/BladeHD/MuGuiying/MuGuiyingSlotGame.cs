/*
 * Sets up and runs a five-reel, 40-payline slot game on top of HydraBladeSlotGameHD. It builds one
 * asset map, one math model, two symbol tables and two reel sets: set 0 for the base game and set
 * 1 for the free game. During a spin, HandleReelLandedEvent counts diamond-scatter symbols and
 * stops the next reel, and OnBounceFinished starts landing animations from that count and from a
 * running bonus-symbol tally. After the spin, bonus rounds are queued before and after the pay,
 * and each one is driven by an Init/Update pair that GetCurrentBonusID selects. Most of them wait
 * on the shared _sprite_DummyTimer and then call CheckPayoutStatus to hand control back.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MuGuiying
{
	using Unity.IL2CPP.CompilerServices;
	using RENNOTIA.Foundation.Slot.Blade;
	using RENNOTIA.Foundation.Slot.Hydra;
	using RENNOTIA.Foundation.Slot.Util;
	using System.Collections.Generic;
	using UnityEngine;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public partial class MuGuiyingSlotGame : HydraBladeSlotGameHD
	{
		/// <summary>
		/// Built in InitAssetBundles from the loaded bundle. Nearly every later init step reads
		/// coordinates, textures, compositions, fonts and samples from it, so InitAssetBundles has
		/// to run before them.
		/// </summary>
		private MuGuiyingAssetMap _assetMap_DH; //DH for Diamond Hunt
		/// <summary>
		/// Created in InitPostAssetVariables and destroyed in Dispose. CurrentReelSet is switched
		/// between 0 and 1 by CalibrateNormalSpins and CalibrateFreeSpins, and the stack is reset
		/// at the end of each payline cycle.
		/// </summary>
		private MuGuiyingWinStack _winStack_DH;
		/// <summary>
		/// Two tables of 17 symbols that share art and pays. They differ in which indices form tall
		/// four-piece groups: 0-3 in the main table and 4-7 in the free table.
		/// </summary>
		private HydraSymbol[] _symbols_Main;
		private HydraSymbol[] _symbols_Free;
		/// <summary>
		/// Static, so every instance of this class shares the value set by the most recent
		/// InitPhantomSprites. It is the anchor point for the full-screen compositions and the
		/// default position for the landing-animation pools.
		/// </summary>
		public static PhantomPoint point_WorldMid;
		private PhantomSprite _sprite_ReelFrame;
		private PhantomSprite _sprite_BaseGameReelBackground;
		private PhantomSprite _sprite_FreeGameReelBackground;
		private PhantomSprite _sprite_BaseGameReelPlate;
		private PhantomSprite _sprite_FreeGameReelPlate;
		private PhantomSprite _sprite_WinningPay;
		private PhantomSprite _sprite_WinningPayLetterS;
		private PhantomSprite _sprite_WinningPayFonts;
		private PhantomSprite _sprite_CombinationPay;
		private PhantomSprite _sprite_CombinationPayLetterS;
		private PhantomSprite _sprite_CombinationPayFonts;
		/// <summary>
		/// Never drawn; it serves only as a timer. QueueDummyAction queues a wait and
		/// ActionsComplete reports when every queued wait has run out. Landing animations and
		/// several bonus rounds all queue on this one sprite, so a wait queued by one of them also
		/// delays the next check made by another.
		/// </summary>
		private PhantomSprite _sprite_DummyTimer;
		private PhantomSprite _sprite_BonusTriggered;
		private PhantomSprite _sprite_FreeGameAwardedText;
		private PhantomSprite _sprite_PressToStart;
		private PhantomSprite _sprite_NumberOfFreeGamesWonFont;
		private PhantomSprite _sprite_FreeGameIntroBanner;
		private PhantomSprite _sprite_BlackBackground;
		private PhantomSprite _sprite_RetriggerBanner;
		private PhantomSprite _sprite_BonusGuarantee;
		/// <summary>
		/// One landing sprite per reel, indexed by reel. If a reel shows two bonus symbols, the
		/// sprite ends up at the lower of the two rows.
		/// </summary>
		private PhantomSprite[] _sprites_BonusSymLandingAnim;
		/// <summary>
		/// Indexed by scatter count minus 5, so counts 5 through 20 map to entries 0 through 15.
		/// </summary>
		private PhantomSprite[] _sprites_ScatterLandingCountValue;
		/// <summary>
		/// Indexed [reel][row - 1], giving every visible cell of the 5x4 grid its own pre-built
		/// sprite.
		/// </summary>
		private PhantomSprite[][] _sprites_DiamondSymLandingAnim;
		private PhantomSprite[][] _sprites_ScatterLandingCountAnim;
		private PhantomSprite[][] _sprites_ScatterSymbolParticles;
		private PhantomSprite[][] _sprites_TallSymbolParticles;
		/// <summary>
		/// Holds the pool entries whose cells held a matching symbol this spin. Only these entries
		/// are updated and drawn, and StopAndClearLandingAnimation empties the list.
		/// </summary>
		private PhantomArrayList<PhantomSprite> _sprites_DiamondSymLandingAnimList;
		private PhantomArrayList<PhantomSprite> _sprites_ScatterLandingCountAnimList;
		/// <summary>
		/// All timings are in milliseconds, the same unit as PhantomGetTimeMS. The base hold time
		/// is also used as the stagger between reel stops and as a short wait in the trans-in
		/// sequence.
		/// </summary>
		private const float _fFreeSpinPaylineAnimTotalTime = 1000.0f;
		private const float _fFreeSpinPaylineAnimHoldTime = 0.0f;
		private const float _fBaseGamePaylineAnimTotalTime = 1600.0f;
		private const float _fBaseGamePaylineAnimHoldTime = 200.0f;
		private const float _fSymbolShadowOffset = 5.0f;
		/// <summary>
		/// Set to true on each spin reset and after the free-game triggered round.
		/// StartPaylineCycling strips the index-100 lines only when this flag is false, which means
		/// only on the second and later starts.
		/// </summary>
		private bool _bIsPaylineCyclingFirstTime;
		/// <summary>
		/// Counts diamond-scatter symbols across every reel that has landed so far this spin. A
		/// total of 5 or more enables the scatter landing animation, the scatter pay round and, in
		/// free spins, the extra delay round.
		/// </summary>
		private int _iScatterSymbolCount;
		/// <summary>
		/// Steps 1 through 7 of the free-game intro sequence in UpdateFSTransIn. InitFSTransIn sets
		/// it to 1, and step 7 returns it to the initial enum value.
		/// </summary>
		private int _iFreeGameTransInState;
		/// <summary>
		/// Holds the bonus symbols on reels that have already finished bouncing. OnBounceFinished
		/// adds the current reel's symbols only after its checks, so each reel's test sees the
		/// earlier reels alone.
		/// </summary>
		private int _iLandedBonusSymbolCount;
		/// <summary>
		/// 0 means idle; 1 and 2 are the two steps of the clear-landing-animation round.
		/// </summary>
		private int _iClearLandingAnimState;
		/// <summary>
		/// Holds the next sample to play. Scatter landing sounds are capped at four plays per spin;
		/// bonus landing sounds take one entry per animated bonus symbol.
		/// </summary>
		private int _iScatterLandingSoundIndex;
		private int _iBonusLandingSoundIndex;
		/// <summary>
		/// PostSpinCleanup raises this flag when a free spin produced any paylines, and
		/// AddPostPayBonusRoundsToQueue then queues a pause before the next spin.
		/// </summary>
		private bool _bAddDelayBeforeNextSpinStarts;
		private const float _fBonusGuaranteeDuration = 3000.0f;
		/// <summary>
		/// Passed as the truncate flag when formatting pay text. For example, a bet per line of 100
		/// gives true and 99 gives false; GetFreeSpinsPaidText repeats the same test inline.
		/// </summary>
		private bool bShouldTruncateFont { get { return m_iBetPerLine >= 100; } }

		public MuGuiyingSlotGame()
			: base()
		{
		}

		/// <summary>
		/// Runs before assets load and sets fixed line counts and zeroed per-game state. Only the
		/// outer dimension of the particle arrays is created here; InitPhantomSprites fills each
		/// reel's rows.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			m_iNumberOfPaylines = 40;
			m_iPaylinesBetCount = 40; //always play max paylines with this game
			// Starts from the shared default bet. InitReelSet copies this value into each reel
			// set, so it must be set before InitReelSets runs.
			m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
			_iScatterSymbolCount = 0;
			_iLandedBonusSymbolCount = 0;
			_iScatterLandingSoundIndex = 0;
			_iBonusLandingSoundIndex = 0;
			_bAddDelayBeforeNextSpinStarts = false;
			_sprites_DiamondSymLandingAnimList = new PhantomArrayList<PhantomSprite>();
			_sprites_ScatterLandingCountAnimList = new PhantomArrayList<PhantomSprite>();
			_iFreeGameTransInState = 0;
			_iClearLandingAnimState = 0;
			// Both arrays have one entry per reel. GetPaylineRenderer passes them to the payline
			// renderer after InitPhantomSprites has filled them.
			_sprites_ScatterSymbolParticles = new PhantomSprite[5][];
			_sprites_TallSymbolParticles = new PhantomSprite[5][];
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			// The Dictionary indexer throws KeyNotFoundException if this bundle name was not
			// loaded.
			_assetMap_DH = new MuGuiyingAssetMap(pLoadedBundles["MuGuiying.unity3d"], stageWidth, stageHeight);
		}

        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // Sets the free-spin loop music and leaves the other two sample slots empty. The zero
            // fade-in means the music starts at full volume when trans-in step 4 calls
            // StartFreeSpinMusic. CanChangeVolumeDuringFSBangups may later change the 100 volume
            // set here.
            pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_DH.sample_FreeGameLoopMusic, null, null);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).VolumeDuringFSBangups = 100f;
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).CanChangeFreeSpinsVolumeDelegate = CanChangeVolumeDuringFSBangups;
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetFreeSpinMusicFadeInDuration(0.0f);
        }

		protected override void InitCoords()
		{
			base.InitCoords();

			// Rect 1 becomes the base coordinates. A clone is stored because pRect is modified
			// right after.
			PhantomRect pRect = _assetMap_DH.Coords.GetRect(1);

			pList_HydraBaseCoords[0] = pRect.Clone();

			// Moves the rect to its own bottom edge and flattens it. For example, y 100 and height
			// 600 become y 700 and height 0, which is then stored as the blade coordinates.
			pRect.y += pRect.h;
			pRect.h = 0;

			pList_HydraBladeCoords[1] = pRect.Clone();

			// Scaling variables are recomputed only after both coordinate entries above have been
			// replaced.
			InitScalingVariables();
		}

		public override void InitMathModel()
		{
			base.InitMathModel();

			// The model must exist before InitSymbolLists, which casts it to read symbol pays, and
			// before InitReelSets, which reads reel probabilities from it.
			mathModel = new MuGuiyingMathModel();
			mathModel.SetMathLoader(_assetMap_DH.mathLoader_DH);
			mathModel.InitMathVars();
		}

		public override void InitPaylineRenderer()
		{
			base.InitPaylineRenderer();

			pPaylineConfigData = new PaylineConfigData(_assetMap_DH.GetTextAssetData("DiamondHuntPaylineConfig"));
		}

		protected override void InitSymbolLists()
		{
			base.InitSymbolLists();

			HydraSymbol pSym;
			PhantomRect pRect = _assetMap_DH.Coords.GetRect(13);

			_symbols_Main = new HydraSymbol[17];
			_symbols_Free = new HydraSymbol[17];

			// Each index gets a separate HydraSymbol object in each table. Tall-piece links and
			// animations set below on one table therefore do not affect the other.
			for (int i = 0; i < 17; ++i)
			{
				pSym = new HydraSymbol(i, _assetMap_DH.animTileMaps_BaseSymbols[i], pRect.w, pRect.h);
				pSym.SetSymbolPay(((MuGuiyingMathModel)mathModel).GetHydraSymbolPays(i));
				_symbols_Main[i] = pSym;

				pSym = new HydraSymbol(i, _assetMap_DH.animTileMaps_BaseSymbols[i], pRect.w, pRect.h);
				pSym.SetSymbolPay(((MuGuiyingMathModel)mathModel).GetHydraSymbolPays(i));
				_symbols_Free[i] = pSym;
			}

			//set the bonus symbol properties
			_symbols_Main[16].SetWildBehavior(false, false);
			// Index 16 is set up the same way in both tables: it counts as both a bonus and a
			// scatter symbol, and one composition serves as its symbol animation and its animating
			// composition.
			_symbols_Main[16].SetRenderBehavior(true, true);
			_symbols_Main[16].SetIsBonusSymbol(true);
			_symbols_Main[16].SetIsScatterSymbol(true);
			_symbols_Main[16].SetAECompAsSymbolAnimation(_assetMap_DH.aeComp_BonusSymAnim);
			_symbols_Main[16].SetAnimatingComposition(_assetMap_DH.aeComp_BonusSymAnim);

			_symbols_Free[16].SetWildBehavior(false, false);
			_symbols_Free[16].SetRenderBehavior(true, true);
			_symbols_Free[16].SetIsBonusSymbol(true);
			_symbols_Free[16].SetIsScatterSymbol(true);
			_symbols_Free[16].SetAECompAsSymbolAnimation(_assetMap_DH.aeComp_BonusSymAnim);
			_symbols_Free[16].SetAnimatingComposition(_assetMap_DH.aeComp_BonusSymAnim);

			//set the tall symbols references
			_symbols_Main[0].AddTallSymbolPiece(1);
			// Each tall piece is linked to the other three in its group, so a group covers the
			// four rows that every HydraSlotReel is created with in InitReelSet.
			_symbols_Main[0].AddTallSymbolPiece(2);
			_symbols_Main[0].AddTallSymbolPiece(3);

			_symbols_Main[1].AddTallSymbolPiece(0);
			_symbols_Main[1].AddTallSymbolPiece(2);
			_symbols_Main[1].AddTallSymbolPiece(3);

			_symbols_Main[2].AddTallSymbolPiece(0);
			_symbols_Main[2].AddTallSymbolPiece(1);
			_symbols_Main[2].AddTallSymbolPiece(3);

			_symbols_Main[3].AddTallSymbolPiece(0);
			_symbols_Main[3].AddTallSymbolPiece(1);
			_symbols_Main[3].AddTallSymbolPiece(2);

			_symbols_Free[4].AddTallSymbolPiece(5);
			_symbols_Free[4].AddTallSymbolPiece(6);
			_symbols_Free[4].AddTallSymbolPiece(7);

			_symbols_Free[5].AddTallSymbolPiece(4);
			_symbols_Free[5].AddTallSymbolPiece(6);
			_symbols_Free[5].AddTallSymbolPiece(7);

			_symbols_Free[6].AddTallSymbolPiece(4);
			_symbols_Free[6].AddTallSymbolPiece(5);
			_symbols_Free[6].AddTallSymbolPiece(7);

			_symbols_Free[7].AddTallSymbolPiece(4);
			_symbols_Free[7].AddTallSymbolPiece(5);
			_symbols_Free[7].AddTallSymbolPiece(6);

			//Hook up the FS symbol animation
			_symbols_Free[4].SetAECompAsSymbolAnimation(_assetMap_DH.aeComp_BonusGirlAnim1);
			// Each free-table tall piece gets its own composition. The main-table pieces 0-3 get
			// no composition here.
			_symbols_Free[5].SetAECompAsSymbolAnimation(_assetMap_DH.aeComp_BonusGirlAnim2);
			_symbols_Free[6].SetAECompAsSymbolAnimation(_assetMap_DH.aeComp_BonusGirlAnim3);
			_symbols_Free[7].SetAECompAsSymbolAnimation(_assetMap_DH.aeComp_BonusGirlAnim4);

			//Hook up the Diamond symbol animation
			_symbols_Main[15].SetAECompAsSymbolAnimation(_assetMap_DH.aeComp_DiamondSymAnim);
			// Index 15 is also the symbol that AddDiamondScatterPayline reports as the winning
			// symbol of the scatter line.
			_symbols_Free[15].SetAECompAsSymbolAnimation(_assetMap_DH.aeComp_DiamondSymAnim);
		}

		protected override void InitReelSets()
		{
			base.InitReelSets();

			// InitReelSet appends each set to pListReelSets. These calls therefore run in ID
			// order, matching the pListReelSets[0] and [1] lookups elsewhere in this class.
			int[][] reelProbs_baseGame = ((MuGuiyingMathModel)mathModel).GetReelProbsForSet(0);
			int[][] reelProbs_freeGame = ((MuGuiyingMathModel)mathModel).GetReelProbsForSet(1);

			InitReelSet(0, m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), reelProbs_baseGame);
			InitReelSet(1, m_iBetPerLine, _symbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), reelProbs_freeGame);

			// Shows and activates the base set and hides the free set until the trans-in sequence
			// swaps them.
			SetAppropriateReelSet(0);
		}

		protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			// Wires the new reel set back into this class: reel landings, bounce completion,
			// payout multipliers and the re-sorting of winning lines all call methods here.
			HydraReelSet pReelSet = new HydraReelSet(ShowAsCash);

			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.SetReelSetID(reelSetID);
			pReelSet.SetBetPerLine(m_iBetPerLine);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pReelSet.AttachOnBounceFinishedDelegate(OnBounceFinished);
			pReelSet.SetUseConstantPaylineCycleRate(false);
			pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);

			HydraSlotReel pReel;
			for (int i = 0; i < 5; ++i)
			{
				// Builds five reels of four rows each, placed by GetRectForReel. Only the
				// free-game set changes the standard spin speed.
				pReel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetRectForReel(reelSetID, i), true);
				
				if(reelSetID == 1)
				{
					pReel.fStandardReelSpinSpeed = 0.0035f;
				}

				pReelSet.Add(pReel);
			}

			pReelSet.AttachPaylineRenderer(GetPaylineRenderer(reelSetID, symbols));
			pReelSet.AttachResortWinningLinesDelegate(ResortWinningLines);

			// Every set starts hidden and inactive. SetAppropriateReelSet and trans-in steps 5 and
			// 6 decide which one is shown.
			pReelSet.SetIsActive(false);
			pReelSet.SetIsVisible(false);
			pReelSet.SetDoBroadcastLineInfo(true);

			pReelSet.Init();

			pListReelSets.Add(pReelSet);
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			PhantomRect pRect = new PhantomRect();

			// The midpoint of rect 0 is used as the anchor for the backgrounds, frame, banners and
			// landing pools.
			point_WorldMid = _assetMap_DH.Coords.GetMidPoint(0);


			//Base and Free Reel Plate Layer

			_sprite_BaseGameReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DH.aeComp_BaseGameBackground, point_WorldMid, 1.0f);
			// The base plate starts fully shown and the free plate hidden. SetAppropriateReelPlate
			// swaps their fade levels.
			_sprite_FreeGameReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DH.aeComp_FreeGameBackground, point_WorldMid, 0.0f);


			//Reel Layer

			_sprite_BaseGameReelBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DH.aeComp_BaseGameReelBackground, point_WorldMid, 1.0f);
			_sprite_FreeGameReelBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DH.aeComp_FreeGameReelBackground, point_WorldMid, 0.0f);

			_sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DH.aeComp_ReelFrame, point_WorldMid, 1.0f);


			//Game Logo and Info Banner Layer
			_sprite_WinningPay = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DH.texture_WinningPay, _assetMap_DH.Coords.GetMidPoint(38), 0f);
			_sprite_WinningPayLetterS = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DH.texture_WinningPayLetter_S, _assetMap_DH.Coords.GetMidPoint(52), 0f);
			// Both pay font sprites start with empty text, and drawing is limited to the width of
			// their coordinate rects.
			_sprite_WinningPayFonts = PhantomSpriteFactory.CreateFontSprite(_assetMap_DH.font_WinningPayFont, _assetMap_DH.Coords.GetMidPoint(39), 0f, string.Empty, 1.0f);
			pRect = _assetMap_DH.Coords.GetRect(39);
			_sprite_WinningPayFonts.SetDrawWithinWidth(pRect.w);

			_sprite_CombinationPay = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DH.texture_CombinationPay, _assetMap_DH.Coords.GetMidPoint(42), 0f);
			_sprite_CombinationPayLetterS = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DH.texture_CombinationPayLetter_S, _assetMap_DH.Coords.GetMidPoint(53), 0f);
			_sprite_CombinationPayFonts = PhantomSpriteFactory.CreateFontSprite(_assetMap_DH.font_CombinationPayFont, _assetMap_DH.Coords.GetMidPoint(41), 0f, string.Empty, 1.0f);
			pRect = _assetMap_DH.Coords.GetRect(41);
			_sprite_CombinationPayFonts.SetDrawWithinWidth(pRect.w);

			// A bare sprite with no content, used only for its action queue; see the field
			// comment.
			_sprite_DummyTimer = new PhantomSprite();

			_sprite_BonusTriggered = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DH.texture_BonusTriggered, _assetMap_DH.Coords.GetMidPoint(37), 0f);
			_sprite_FreeGameAwardedText = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DH.texture_FreeSpinAwarded, _assetMap_DH.Coords.GetMidPoint(43), 0f);
			_sprite_PressToStart = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DH.texture_PressToStart, _assetMap_DH.Coords.GetMidPoint(44), 0f);
			_sprite_NumberOfFreeGamesWonFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_DH.font_NumberOfFreeGamesWon, _assetMap_DH.Coords.GetMidPoint(51), 1.0f, string.Empty, 1.0f);
			// Kept hidden and empty until trans-in step 2 queues the count-up.
			_sprite_NumberOfFreeGamesWonFont.SetVisible(false);
			_sprite_NumberOfFreeGamesWonFont.SetText(string.Empty);

			_sprite_FreeGameIntroBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DH.aeComp_FreeGameIntroBanner, point_WorldMid, 0.0f); //initial fade is zero for intro

			pRect = _assetMap_DH.Coords.GetRect(0);

			// The colored-box texture is stretched to the size of rect 0. Trans-in step 5 shows it
			// at 0.7 fade to dim the screen, and step 7 hides it again.
			_sprite_BlackBackground = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _assetMap_DH.Coords.GetMidPoint(1), 0.0f);
			_sprite_BlackBackground.SetDesiredDimensions(pRect.w, pRect.h);

			_sprite_RetriggerBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DH.aeComp_RetriggerBanner, point_WorldMid, 0.0f);

			// Starts hidden. DisplayBonusGuarantee fades it in and out, and EndPaylineCycling can
			// cut it short.
			_sprite_BonusGuarantee = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_Blade.pTexture_BonusGuarantee, point_WorldMid, 0);
			_sprite_BonusGuarantee.SetScale(1.5f);

			//Symbol Overlay Layer
			_sprites_BonusSymLandingAnim = new PhantomSprite[5];
			for(int i = 0; i < 5; i++)
			{
                // Each reel's bonus landing sprite gets its own cloned composition. The diamond
                // and scatter-count pools below pass the shared composition without Clone.
                _sprites_BonusSymLandingAnim[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DH.aeComp_BonusSymLandingAnim.Clone(), point_WorldMid, 0f);
			}

			_sprites_DiamondSymLandingAnim = new PhantomSprite[5][];
			_sprites_ScatterLandingCountAnim = new PhantomSprite[5][];
			for(int i = 0; i < 5; i++)
			{
				_sprites_DiamondSymLandingAnim[i] = new PhantomSprite[4];
				_sprites_ScatterLandingCountAnim[i] = new PhantomSprite[4];

				for(int j = 0; j < 4; j++)
				{
					_sprites_DiamondSymLandingAnim[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DH.aeComp_DiamondSymLandingAnim, point_WorldMid, 0f);
					_sprites_ScatterLandingCountAnim[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DH.aeComp_ScatterSymLandingCount, point_WorldMid, 0f);
				}
			}

			// One texture per possible scatter total from 5 to 20. OnBounceFinished and
			// UpdateClearLandingSymbolAnim swap it into layer 0 of each count animation.
			_sprites_ScatterLandingCountValue = new PhantomSprite[16];
			for (int i = 0; i < _sprites_ScatterLandingCountValue.Length; ++i)
			{
				_sprites_ScatterLandingCountValue[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DH.textures_ScatterLandingCount[i], point_WorldMid, 1f);
			}

			//Scatter sym particles
			for (int i = 0; i < 5; ++i)
			{
				_sprites_ScatterSymbolParticles[i] = new PhantomSprite[4];

				for (int j = 0; j < 4; ++j)
				{
					// Every cell gets its own clone of the particle effect. The particles start at
					// the default point.
					_sprites_ScatterSymbolParticles[i][j] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_DH.particle_ScatterSymbolAnim.Clone(), default(PhantomPoint), 1.0f, true, true);
				}
			}

			//Tall sym particles
			for (int i = 0; i < 5; ++i)
			{
				_sprites_TallSymbolParticles[i] = new PhantomSprite[4];

				for (int j = 0; j < 4; ++j)
				{
					_sprites_TallSymbolParticles[i][j] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_DH.particle_TallSymbolAnim.Clone(), default(PhantomPoint), 1.0f, true, true);
				}
			}
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			// The same asset map is passed in two argument positions, along with the blade asset
			// map and the cash-display flag.
			_winStack_DH = new MuGuiyingWinStack(_assetMap_DH, pAssetMap_Blade, _assetMap_DH, ShowAsCash);
			_winStack_DH.MiniSymbolScale = .3f;
			_winStack_DH.MiniSymbolSpacingFactor = 1.1f;

			// Starts from a reset stack that follows the base reel set, then attaches the
			// winning-pay and combination banners built in InitPhantomSprites.
			_winStack_DH.ResetWinStack(true);
			_winStack_DH.CurrentReelSet = 0;

			_winStack_DH.AddWinningPaysSprites(_sprite_WinningPay, _sprite_WinningPayLetterS, _sprite_WinningPayFonts);
			_winStack_DH.AddCombinationsSprites(_sprite_CombinationPay, _sprite_CombinationPayLetterS, _sprite_CombinationPayFonts, _assetMap_DH.Coords.GetMidPoint(40));
			_winStack_DH.AddScatterPayCombinationSprites(_assetMap_DH);

			// Symbol 16 uses its composition, instead of a static image, for its mini-symbol.
			_winStack_DH.AddSymbolUsesAECompForMiniSymbol(16, true);
			_winStack_DH.Reset(true); //initial reset, halve the margin
		}

		protected override void StartPaylineCycling(int iSetID)
		{
			// The first start after a spin reset keeps every line. Later starts remove the
			// index-100 lines, which AddAggregationAndCombinationPays adds, from the list that
			// GetCurrentWinningLines returns.
			PhantomArrayList<WinningLineInfo> paylines = null;

			//remove the aggregation and combination paylines
			if (_bIsPaylineCyclingFirstTime == false)
			{
				paylines = pListReelSets[GetAppropriateReelSet()].GetCurrentWinningLines();

				// The loop walks backward so that RemoveAt does not skip the next entry. For
				// example, indices [100, 100, 3, 7] leave [3, 7].
				for(int i = paylines.Count - 1; i >= 0; --i)
				{
					if(paylines[i].paylineIndex == 100)
					{
						paylines.RemoveAt(i);
					}
				}
			}

			// The flag is cleared before the base call, so any restart within the same spin strips
			// the index-100 lines again.
			_bIsPaylineCyclingFirstTime = false;
			base.StartPaylineCycling(iSetID);
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			// Clears every per-spin counter, sound index and flag before reels spin again.
			_bIsPaylineCyclingFirstTime = true;
			_iScatterSymbolCount = 0;
			_iLandedBonusSymbolCount = 0;
			_iScatterLandingSoundIndex = 0;
			_iBonusLandingSoundIndex = 0;
			_bAddDelayBeforeNextSpinStarts = false;
			_winStack_DH.ShouldFadeInPaysAndFadeOutLogo = false; //reset when spin starts

			// The flag was cleared just above, so on each reset the mini-symbol, scatter-pay and
			// combination backgrounds are faded over 50 ms.
			if (_winStack_DH.ShouldFadeInPaysAndFadeOutLogo == false)
			{
				_winStack_DH.FadeMiniSymbolsBackgroundArea(false, 50.0f);
				_winStack_DH.FadeScatterPayCombinationSprites(false, 50.0f);
				_winStack_DH.FadeCombinationMiniSymbolsBackground(false, 50.0f);
			}

			// Stops and hides last spin's landing animations and sounds so that the pools and
			// sample indices start fresh.
			StopAndClearLandingAnimation();
			StopBonusSymbolLandingAnimation();
			StopLandingSymSounds();
		}

		public override void HandleSpinStarted(SlotEvent pEvent)
		{
			base.HandleSpinStarted(pEvent);

			// Runs after the base handler and repeats two of the fades from the reset whenever the
			// win stack is not in pays-fade mode.
			if (_winStack_DH.ShouldFadeInPaysAndFadeOutLogo == false)
			{
				_winStack_DH.FadeMiniSymbolsBackgroundArea(false, 50.0f);
				_winStack_DH.FadeCombinationMiniSymbolsBackground(false, 50.0f);
			}
		}

		protected override void HandleWinningSpin(long iWinAmount)
		{
			// In the base game only, the summary lines are added before the base handler runs, so
			// they are part of the winning-line list it works with.
			if (IsDoingFreeSpins == false && iWinAmount > 0)
			{
				AddAggregationAndCombinationPays(pListReelSets[GetAppropriateReelSet()].GetCurrentWinningLines());
			}

			base.HandleWinningSpin(iWinAmount);
		}

		public override void HandleReelLandedEvent(int reelSetID, int reelID)
		{
			base.HandleReelLandedEvent(reelSetID, reelID);

			//track number of scatter symbols on reels
			HydraReelSet pReelSet = pListReelSets[GetAppropriateReelSet()];
			bool isLastReel;
			// Each landing stops the next reel after this delay, so the reels stop one after
			// another, 200 ms apart.
			float delay = _fBaseGamePaylineAnimHoldTime;
			int numberOfRows;

			isLastReel = reelID == pListReelSets[reelSetID].GetNumberOfReels() - 1;
			numberOfRows = pReelSet.GetNumberOfVisibleRowsForReel(reelID);

			// Rows are numbered from 1, so visible rows run from 1 to numberOfRows.
			for(int i = 1; i <= numberOfRows; ++i)
			{
				if(IsDiamondScatterSymbol(pReelSet.GetSymbolImageIndex(reelID, i)))
				{
					++_iScatterSymbolCount;
				}
			}

			// Plays once per reel landing; PostSpinCleanup stops it if it is still playing.
			pAssetMap_Blade.pSample_ReelStop.Play();

			// The last reel stops nothing further, which ends the chain.
			if (isLastReel == false)
			{
				pListReelSets[reelSetID].StopReel(reelID + 1, delay);
			}
		}

		public override void OnBounceFinished(int iReelSetID, int iReelID)
		{
			base.OnBounceFinished(iReelSetID, iReelID);

            // Reads the current time and the two animation lengths once, so every landing
            // animation on this reel shares one start time.
            float fAnimStartTime = PhantomUtil.PhantomGetTimeMS();
			float fBonusSymLandingAnimDuration = _assetMap_DH.aeComp_BonusSymLandingAnim.GetAnimationDuration(-1, -1, -1);
			float fScatterSymLandingAnimDuration = _assetMap_DH.aeComp_DiamondSymAnim.GetAnimationDuration(-1, -1, -1);
			HydraReelSet pReelSet = pListReelSets[GetAppropriateReelSet()];
			HydraSymbol pSym = null;
			bool bHasScatterSymbolsOnReel = false;

			// Looks at every visible row of the reel that just finished bouncing, on the reel set
			// currently in use.
			for (int i = 1; i <= pReelSet.GetNumberOfVisibleRowsForReel(iReelID); ++i)
			{
				pSym = pReelSet.GetHydraSymbolImage(iReelID, i);

				//Bonus symbol landing anim
				if (pSym.IsBonusSymbol()) //bonus symbols
				{
					//Play only if there will be at least 3 bonus symbols
					if (5 - iReelID + _iLandedBonusSymbolCount > 2)
					{
						_sprites_BonusSymLandingAnim[iReelID].SetMidPosition(pListReelSets[GetAppropriateReelSet()].GetSymbolMidPosition(iReelID, i));
						_sprites_BonusSymLandingAnim[iReelID].SetFadeLevel(1f);
						_sprites_BonusSymLandingAnim[iReelID].StartAnimation();

						// Queues a wait on the shared timer for the animation's length, so the
						// next timer check waits for it to finish.
						_sprite_DummyTimer.QueueDummyAction(fAnimStartTime, fBonusSymLandingAnimDuration);
						pAssetMap_Blade.pSamples_BladeBonusTrigs[_iBonusLandingSoundIndex].Play();
						_iBonusLandingSoundIndex++;
					}
				}
				else if (pSym.GetIndex() == (int)SymbolTypes.SYMBOL_DIAMOND) //diamond symbol
				{
					// Diamonds are only positioned and collected here. They start playing in the
					// scatter block below once the total reaches 5.
					_sprites_DiamondSymLandingAnim[iReelID][i - 1].SetMidPosition(pListReelSets[GetAppropriateReelSet()].GetSymbolMidPosition(iReelID, i));
					_sprites_DiamondSymLandingAnimList.Add(_sprites_DiamondSymLandingAnim[iReelID][i - 1]);
				}

				if (IsDiamondScatterSymbol(pSym.GetIndex()))
				{
					// Count sprites are collected from every reel, including reels that landed
					// before the total reached 5, so those cells start too when the threshold is
					// met.
					_sprites_ScatterLandingCountAnim[iReelID][i - 1].SetMidPosition(pListReelSets[GetAppropriateReelSet()].GetSymbolMidPosition(iReelID, i));
					_sprites_ScatterLandingCountAnimList.Add(_sprites_ScatterLandingCountAnim[iReelID][i - 1]);
					bHasScatterSymbolsOnReel = true;
				}
			}

			//Scatter symbol landing anim
			if (_iScatterSymbolCount >= 5 && bHasScatterSymbolsOnReel)
			{
				for (int j = 0; j < _sprites_DiamondSymLandingAnimList.Count; j++)
				{
					_sprites_DiamondSymLandingAnimList[j].SetFadeLevel(1f);
					_sprites_DiamondSymLandingAnimList[j].StartAnimation();
				}

				for (int j = 0; j < _sprites_ScatterLandingCountAnimList.Count; j++)
				{
					// Puts the current total into every count sprite, so counters on earlier reels
					// change to the new total. For example, a total of 7 uses texture index 2.
					_sprites_ScatterLandingCountAnimList[j].GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprites_ScatterLandingCountValue[_iScatterSymbolCount - 5], false);
					_sprites_ScatterLandingCountAnimList[j].SetFadeLevel(1f);
					_sprites_ScatterLandingCountAnimList[j].StartAnimation();
				}

				_sprite_DummyTimer.QueueDummyAction(fAnimStartTime, fScatterSymLandingAnimDuration);

				// Plays at most four scatter sounds per spin, one for each qualifying reel.
				if (_iScatterLandingSoundIndex < 4)
				{
					_assetMap_DH.samples_ScatterLandingSound[_iScatterLandingSoundIndex].Play();
					_iScatterLandingSoundIndex++;
				}	
			}

			// Added only after this reel's checks; the bonus test above therefore counts this reel
			// only through the 5 - iReelID term.
			_iLandedBonusSymbolCount += GetNumberOfBonusSymbolsOnReel(iReelSetID, iReelID);
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();

			if(pAssetMap_Blade.pSample_ReelStop.IsPlaying())
			{
				pAssetMap_Blade.pSample_ReelStop.Stop();
			}

			// Recomputes this spin's paylines from the active set. In free spins, any line at all
			// raises the flag for the delay round.
			PhantomArrayList<WinningLineInfo> lines = pListReelSets[GetAppropriateReelSet()].GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);

			if (IsDoingFreeSpins && lines.Count > 0)
			{
				_bAddDelayBeforeNextSpinStarts = true;
			}
		}

		protected override float GetWinningSymbolMaxScale()
		{
			// Also passed to the payline renderer in GetPaylineRenderer as the largest scale for
			// winning symbols.
			return 1.05f;
		}

		public override float GetPaylineCycleInterval()
		{
			// Free games cycle lines every 1000 ms and the base game every 1600 ms, matching the
			// rates set on each renderer.
			if (IsDoingFreeSpins)
			{
				return _fFreeSpinPaylineAnimTotalTime;
			}

			return _fBaseGamePaylineAnimTotalTime;
		}

		public override PhantomSample GetIntroMusic() //what music to play when the game is first loaded
		{
			return _assetMap_DH.sample_GameIntroSound;
		}

		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();

			// Clears the win stack's guarantee banner, then resets the stack with false only while
			// the current bonus is the trans-in round; every other case passes true.
			_winStack_DH.ResetBonusGuaranteeWinStackBanner();
			
			if(GetCurrentBonusID() == (int)BonusTypes.BONUS_TYPE_TRANS_IN)
			{
				_winStack_DH.ResetWinStack(false);
			}
			else
			{
				_winStack_DH.ResetWinStack(true);
			}

			// Hides the guarantee sprite only when it is fully shown. A sprite part-way through a
			// fade keeps its queued actions.
			if(_sprite_BonusGuarantee.GetFadeLevel() == 1)
			{
				_sprite_BonusGuarantee.ClearActionsQueue();
				_sprite_BonusGuarantee.SetFadeLevel(0f);
			}
		}

		protected override void Dispose()
		{
			base.Dispose();

			// The stack is created in InitPostAssetVariables, so it can still be null if that step
			// never ran.
			if (_winStack_DH != null)
			{
				_winStack_DH.Destroy();
			}
		}

		public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
		{
			pList_Lines = base.ResortWinningLines(pList_Lines);

			//Retains the relative ordering of symbol paylines.
			int count = 0;
			int count2;

			// First pass. At a non-SYMBOL entry, any later non-SYMBOL entry with a lower
			// paylineIndex is moved in front of it. Because At(count) then refers to the moved
			// entry, the following comparisons use the new front entry.
			for (; count < pList_Lines.Size(); ++count)
			{
				if (pList_Lines.At(count).winningLineType != WinningLineTypes.SYMBOL)
				{
					count2 = count + 1;

					for (; count2 < pList_Lines.Size(); ++count2)
					{
						if (pList_Lines.At(count).paylineIndex > pList_Lines.At(count2).paylineIndex && pList_Lines.At(count2).winningLineType != WinningLineTypes.SYMBOL)
						{
							// Insert shifts the original entry at count2 to count2 + 1, and
							// RemoveAt deletes that copy. For example, [A(index 5), B(index 2)]
							// becomes [B, A, B] and then [B, A].
							pList_Lines.Insert(count, pList_Lines[count2]);
							pList_Lines.RemoveAt(count2 + 1);
						}
					}
				}
				else
				{
					// At a SYMBOL entry, any later entry of any type with more credits is moved in
					// front of it, using the same insert-then-remove move.
					count2 = count + 1;

					for (; count2 < pList_Lines.Size(); ++count2)
					{
						if (pList_Lines.At(count).creditsWon < pList_Lines.At(count2).creditsWon)
						{
							pList_Lines.Insert(count, pList_Lines[count2]);
							pList_Lines.RemoveAt(count2 + 1);
						}
					}

					count2 = count + 1;	// Does a second pass to put new sorted pays ahead of scatter if not prioritized.

					for (; count2 < pList_Lines.Size(); ++count2)
					{
						if (pList_Lines.At(count).creditsWon < pList_Lines.At(count2).creditsWon)
						{
							pList_Lines.Insert(count, pList_Lines[count2]);
							pList_Lines.RemoveAt(count2 + 1);
						}
					}
				}
			}

			//Resort scatters.
			count = 0;

			// Second pass. Entries with equal credits, where both have winning symbol types, are
			// put in ascending paylineIndex order using the same move.
			for (; count < pList_Lines.Size(); ++count)
			{
				long creditsWon = pList_Lines.At(count).creditsWon;
				count2 = count + 1;

				for (; count2 < pList_Lines.Size(); ++count2)
				{
					long creditsToCheagainsttWon = pList_Lines.At(count2).creditsWon;

					if (creditsWon == creditsToCheagainsttWon)
					{
						if (pList_Lines.At(count).winningSymbolTypes.Count > 0 && pList_Lines.At(count2).winningSymbolTypes.Count > 0)
						{
							if (pList_Lines.At(count).paylineIndex > pList_Lines.At(count2).paylineIndex)
							{
								pList_Lines.Insert(count, pList_Lines[count2]);
								pList_Lines.RemoveAt(count2 + 1);
							}
						}
					}
				}
			}

			return pList_Lines;
		}

		public override void CalibrateFreeSpins()
		{
			// Only the win stack's reel set is switched here. The reel set, plate and frame swap
			// for free games happens in trans-in steps 5 and 6.
			_winStack_DH.CurrentReelSet = 1;
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();

			// Restores the base plate, the base reel background and the win stack for set 0. The
			// pays-fade flag is set last, and the next ResetSpinBasedVariables clears it.
			SetAppropriateReelPlate(0);
			SetAppropriateReelFrameBackground(0);
			_winStack_DH.CurrentReelSet = 0;
			_winStack_DH.ResetWinStack(true);
			_winStack_DH.Update();
			_winStack_DH.ShouldFadeInPaysAndFadeOutLogo = true;
		}

		public override string GetFreeSpinsPaidText(long credits)
		{
			// Formats the credits as the bonus pay text, truncating when the bet per line is 100
			// or more, the same test as bShouldTruncateFont.
			return "Bonus Pay: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// The clear-landing-animation round is added on every spin, ahead of the others, so
			// landing animations are given time to finish and are then cleared.
			AddClearLandingSymbolAnimBonusRoundToQueue(theQueue);

			// The scatter pay round is added only when 5 or more diamond-scatter symbols landed.
			if(_iScatterSymbolCount >= 5)
			{
				AddDiamondScatterPaylineBonusRoundToQueue(theQueue);
			}

			// In free spins, 3 or more bonus symbols add a retrigger round and set
			// bHasRetriggered. The post-pay method reads that flag to skip the tally and exit
			// rounds.
			if (IsDoingFreeSpins && ShouldTriggerFSBonus())
			{
				bHasRetriggered = true;
				AddRetriggerBonusToQueue(theQueue);
			}

			if (IsDoingFreeSpins == false && ShouldTriggerFSBonus())
			{
				AddFreeGameTriggeredBonusToQueue(theQueue);
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// A base-game trigger adds the intro first. Unless bTestFreeSpins is set, it then adds
			// the free spins, the music end and the free-spin payout, in that order.
			if (IsDoingFreeSpins == false && ShouldTriggerFSBonus())
			{
				if (GameDoesDoTransIn())
				{
					AddTransInBonusToQueue(theQueue);
				}

				if (!bTestFreeSpins)
				{
					AddFreeSpinsBonusToQueue(theQueue);
					AddFSMusicEndBonusRoundToQueue(theQueue);
					AddPostPayFreeSpinPayoutEventToQueue(theQueue);
				}
			}

			// When free spins have run out and this spin did not retrigger, the tally and exit
			// rounds are added.
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && bHasRetriggered == false)
			{
				if (GameDoesTallyScreenBonus())
				{
					AddTallyBonusToQueue(theQueue);
				}

				if (GameDoesDoTransOut())
				{
					AddTransOutBonusToQueue(theQueue);
				}
			}

			// Adds a 1000 ms pause before the next spin after free-spin scatter wins, or after any
			// free-spin payline that PostSpinCleanup flagged.
			if((IsDoingFreeSpins && _iScatterSymbolCount >= 5) || _bAddDelayBeforeNextSpinStarts)
			{
				AddDelayNextSpinBonusRoundToQueue(theQueue);
			}
		}
		public override void InitBonusTriggered()
		{
			// Only the individual-payline bonus, which this game uses for its free-game trigger,
			// plays a sound when triggered.
			int iBonusType = GetCurrentBonusID();

			switch (iBonusType)
			{
				case (int)BonusTypes.BONUS_TYPE_INDIVIDUAL_PAYLINE:
                    pAssetMap_Blade.pSample_Bells.Play();
                    break;
	        }
        }

		public override void InitBonus()
		{
			// Dispatches this game's own bonus IDs to their init methods. Other IDs are left to
			// the base call.
			base.InitBonus();

			switch (GetCurrentBonusID())
			{
				case (int)MuGuiyingBonusTypes.BONUS_TYPE_DIAMOND_SCATTER:
					InitAddDiamondScatterPayline();
					break;
				case (int)MuGuiyingBonusTypes.BONUS_TYPE_CLEAR_LANDING_SYMBOL_ANIM:
					InitClearLandingSymbolAnim();
					break;
				case (int)MuGuiyingBonusTypes.BONUS_TYPE_FREE_GAME_MUSIC_END:
					InitFSMusicEnd();
					break;
				case (int)MuGuiyingBonusTypes.BONUS_TYPE_DELAY_BEFORE_NEXT_SPIN_STARTS:
					InitDelayBeforeNextSpinStarts();
					break;
			}
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();

			// Redraws the game layers every frame while a bonus runs, then advances the active
			// bonus. The individual-payline bonus has an update step here but no init step in
			// InitBonus.
			UpdateGameLayers();

			switch (GetCurrentBonusID())
			{
				case (int)MuGuiyingBonusTypes.BONUS_TYPE_DIAMOND_SCATTER:
					UpdateAddDiamondScatterPayline();
					break;
				case (int)MuGuiyingBonusTypes.BONUS_TYPE_CLEAR_LANDING_SYMBOL_ANIM:
					UpdateClearLandingSymbolAnim();
					break;
				case (int)MuGuiyingBonusTypes.BONUS_TYPE_FREE_GAME_MUSIC_END:
					UpdateFSMusicEnd();
					break;
				case (int)MuGuiyingBonusTypes.BONUS_TYPE_DELAY_BEFORE_NEXT_SPIN_STARTS:
					UpdateDelayBeforeNextSpinStarts();
					break;
				case (int)BonusTypes.BONUS_TYPE_INDIVIDUAL_PAYLINE:
					UpdateFreeGameTriggeredBonus();
					break;
			}
		}

		private void AddDiamondScatterPaylineBonusRoundToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// A round with no triggered or transition time and no payline info; it exists only to
			// run its Init and Update steps.
			BonusInformation pBonus = new BonusInformation();

			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = (int)MuGuiyingBonusTypes.BONUS_TYPE_DIAMOND_SCATTER;
			pBonus.fTimeToShowTriggered = 0.0f;
			pBonus.fTimeToTransitionOutOf = 0.0f;
			pBonus.bNeedsToShowPaylineInfo = false;

			AddBonusToQueue(pBonus, theQueue);
		}

		private void InitAddDiamondScatterPayline()
		{
			// The scatter line is added once on init, and the update step hands control back on
			// its first frame.
			AddDiamondScatterPayline();
		}

		private void UpdateAddDiamondScatterPayline()
		{
			CheckPayoutStatus();
		}

		protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonusInfo = new BonusInformation();

			pBonusInfo.bHideHUDItems = false;
			pBonusInfo.bNeedsToShowPaylineInfo = true;
			pBonusInfo.bNeedToShowTriggeredText = true;
			pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
			pBonusInfo.iUniqueID = (int)BonusTypes.BONUS_TYPE_TRANS_IN;
			// With insta-spins on, both times drop to 10; otherwise the show time comes from
			// GetTimeToShowTriggeredForBonus, which gives 1000 ms for this round.
			pBonusInfo.fTimeToShowTriggered = (bInstaSpinsEnabled == true) ? 10 : GetTimeToShowTriggeredForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled == true) ? 10 : GetTimeToTransitionOutOfForBonus(pBonusInfo.iUniqueID);
			pBonusInfo.m_bUsePayoutTaskQueue = false;

			pBonusInfo.line.winningLineType = WinningLineTypes.BONUS;

			AddBonusToQueue(pBonusInfo, theQueue);
		}

		protected override void InitFSTransIn()
		{
            base.InitFSTransIn();
			// Sets the guarantee offset from the scatter pay on reel set 0 before free games
			// start. AddFreeSpinWinInfoToRelevantPaylineList and InitFSTransOut subtract or add
			// this offset when they apply the guarantee threshold.
			SetBonusGuaranteeOffset(GetScatterPayAmount());
			pAssetMap_Blade.pSample_Bells.Play();
			// Ends the current cycle, adds a bonus-symbol line built from the newest bonus on the
			// stack, and restarts cycling so the triggering symbols are highlighted during the
			// intro.
			EndPaylineCycling();
			SetWinningLinesForBonusSymbol(m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1], GetAppropriateReelSet());
			StartPaylineCycling(GetAppropriateReelSet());
			_iFreeGameTransInState = 1;
		}

		protected override void UpdateFSTransIn()
		{
			base.UpdateFSTransIn();

            // Despite its name, this holds the current time and is the base for every action
            // queued below.
            float fTotalDuration = PhantomUtil.PhantomGetTimeMS();
			int count = 0;

            // Each step runs only after the shared timer's waits have finished.
            if (_sprite_DummyTimer.ActionsComplete())
            {
                switch (_iFreeGameTransInState)
                {
                    case 1:
						// Step 1 hides the win stack, shows the triggered banner and waits 2000
						// ms, twice the free-spin cycle time.
						_winStack_DH.FadeWinStack(false, 0f);
						_sprite_BonusTriggered.SetFadeLevel(1f);
						_iFreeGameTransInState = 2;
						_sprite_DummyTimer.QueueDummyAction(fTotalDuration, _fFreeSpinPaylineAnimTotalTime * 2);
                        break;
                    case 2:
						// Step 2 swaps in the awarded text and starts the press-to-start prompt,
						// which fades in over 500 ms and out again 1000 ms later. It queues no
						// timer wait, so step 3 follows on the next frame.
						_sprite_BonusTriggered.SetFadeLevel(0f);
						_sprite_FreeGameAwardedText.SetFadeLevel(1f);
						_sprite_NumberOfFreeGamesWonFont.QueueVisible(fTotalDuration, true);
						_sprite_PressToStart.QueueFade(fTotalDuration, 0f, 1f, 500f);
						_sprite_PressToStart.QueueFade(fTotalDuration + _fFreeSpinPaylineAnimTotalTime, 1f, 0f, 500f);

						// Counts up from 1 in 125 ms steps with a sound on each number. For
						// example, 10 spins show their last number 1125 ms after the start; an
						// award of 0 queues nothing.
						for (count = 1; count <= GetNumberOfFreeSpinsAwarded(); count += 1)
						{
							_sprite_NumberOfFreeGamesWonFont.QueueChangeText(fTotalDuration, count.ToString());
							_sprite_NumberOfFreeGamesWonFont.QueuePlaySound(fTotalDuration, assetMap_HydraBase.pSample_menuup);
							fTotalDuration += 125f;
						}

						_iFreeGameTransInState = 3;
                        break;
                    case 3:
						// Step 3 restarts the prompt whenever it finishes, cycles winning lines,
						// and moves on when the mouse button is released or insta-spins is on.
						if(_sprite_PressToStart.ActionsComplete())
						{
							_sprite_PressToStart.QueueFade(fTotalDuration, 0f, 1f, 500f);
							_sprite_PressToStart.QueueFade(fTotalDuration + _fFreeSpinPaylineAnimTotalTime, 1f, 0f, 500f);
						}

						AdvanceWinningLines();

						if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
						{
							_iFreeGameTransInState = 4;
						}
						break;
                    case 4:
						// Step 4 starts the free-spin music, cuts the count-up short by showing
						// the final number and the hidden prompt, then waits 500 ms.
						pSlotCelebrationManager.StartFreeSpinMusic();
						_sprite_NumberOfFreeGamesWonFont.ClearActionsQueue();
						_sprite_NumberOfFreeGamesWonFont.SetText(GetNumberOfFreeSpinsAwarded().ToString());
						_sprite_PressToStart.ClearActionsQueue();
						_sprite_PressToStart.SetFadeLevel(0f);
						_iFreeGameTransInState = 5;
						_sprite_DummyTimer.QueueDummyAction(fTotalDuration, 500f);
                        break;
                    case 5:
						// Step 5 swaps to the free plate, dims the screen, and hides the base
						// reels, base reel background and frame; then it waits 200 ms.
						_sprite_NumberOfFreeGamesWonFont.SetVisible(false);
						_sprite_FreeGameAwardedText.SetFadeLevel(0f);
						SetAppropriateReelPlate(1);
						_sprite_BlackBackground.SetFadeLevel(0.7f);
						pListReelSets[0].SetIsActive(false);
						pListReelSets[0].SetIsVisible(false);
						_sprite_BaseGameReelBackground.SetFadeLevel(0f);
						_sprite_ReelFrame.SetFadeLevel(0f);
						_iFreeGameTransInState = 6;
						_sprite_DummyTimer.QueueDummyAction(fTotalDuration, _fBaseGamePaylineAnimHoldTime);
						break;
					case 6:
						// Step 6 shows the free reels with random stops, restores the frame, shows
						// the free-game reel background, fades in the intro banner, then waits
						// 3000 ms.
						pListReelSets[1].RandomizeReels();
						pListReelSets[1].SetIsActive(true);
						pListReelSets[1].SetIsVisible(true);
						_sprite_ReelFrame.SetFadeLevel(1f);
						SetAppropriateReelFrameBackground(1);
						_winStack_DH.ResetWinStack(true);
						_sprite_FreeGameIntroBanner.QueueFade(fTotalDuration, 0f, 1f, 500f);
						_iFreeGameTransInState = 7;
						_sprite_DummyTimer.QueueDummyAction(fTotalDuration, _fBonusGuaranteeDuration);
						break;
					case 7:
						// Step 7 removes the dim and the banner, resets the step counter and hands
						// control back.
						_sprite_BlackBackground.SetFadeLevel(0f);
						_sprite_FreeGameIntroBanner.SetFadeLevel(0f);
						_iFreeGameTransInState = (int)MuGuiyingBonusTranInStateTypes.BONUS_TRAN_IN_STATE_INITIAL;
						CheckPayoutStatus();
                        break;
                }
            }
        }

		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			// When the free-game win plus the offset stays below 10 times the total bet, the win
			// is replaced with the math model's guarantee times the bet per line, minus the
			// offset. For example, a total bet of 40 sets the threshold at 400, so a win of 100
			// with an offset of 50 is replaced.
			if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10 * GetTotalBetAmount())
			{
				m_i64FreeSpinWinAmount = ((MuGuiyingMathModel)mathModel).GetBonusGuarantee() * m_iBetPerLine - i64BonusGuaranteeOffset;
			}

			// The incoming line is replaced by a new one carrying the possibly raised amount. It
			// is added to reel set 0 after that set's lines are cleared.
			line = new WinningLineInfo();
			line.creditsWon = m_i64FreeSpinWinAmount;
			line.text = GetFreeSpinsPaidText(line.creditsWon);
			HydraReelSet pReelSet = GetReelSet(0);
			pReelSet.ClearWinningLines();
			SetWinningLinesForFS(line, pReelSet);
		}

		protected override void InitFSRetrigger()
		{
			int numberOfSpinnedATM = GetNumberOfRetriggerSpinsAwarded();

			// Adds the retrigger award to the remaining spins before the banner is set up.
			AdjustNumberOfFreeSpins(numberOfSpinnedATM, true);

			_sprite_RetriggerBanner.SetFadeLevel(1f);

			AnimatingAEComposition pAEComp = _sprite_RetriggerBanner.GetAEComp();
			pAssetMap_Blade.pSample_Bells.Play();

			// Awards of 10, 20 and 50 each enable one of layers 7, 8 and 9 and disable the other
			// two. Any other award leaves those layers as they were.
			switch(numberOfSpinnedATM)
			{
				case 10:
					pAEComp.GetLayer(7).SetDisabled(false);
					pAEComp.GetLayer(8).SetDisabled(true);
					pAEComp.GetLayer(9).SetDisabled(true);
					break;
				case 20:
					pAEComp.GetLayer(7).SetDisabled(true);
					pAEComp.GetLayer(8).SetDisabled(false);
					pAEComp.GetLayer(9).SetDisabled(true);
					break;
				case 50:
					pAEComp.GetLayer(7).SetDisabled(true);
					pAEComp.GetLayer(8).SetDisabled(true);
					pAEComp.GetLayer(9).SetDisabled(false);
					break;
			}

			// The retrigger banner stays for 2000 ms before UpdateFSRetrigger hides it.
			_sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2000f);
		}

		protected override void UpdateFSRetrigger()
		{
			base.UpdateFSRetrigger();

			if(_sprite_DummyTimer.ActionsComplete())
			{
				_sprite_RetriggerBanner.SetFadeLevel(0f);
				CheckPayoutStatus();
			}
		}

		protected override void InitFSTransOut()
		{
			float fTotalTime = PhantomUtil.PhantomGetTimeMS();

			// Applies the same threshold as AddFreeSpinWinInfoToRelevantPaylineList.
			// UpdateFSMusicEnd reads the result to decide whether to show the guarantee banner.
			bUseBonusGuarantee = (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10 * GetTotalBetAmount());

			_sprite_DummyTimer.QueueDummyAction(fTotalTime, 500f);
		}

		protected override void UpdateFSTransOut()
		{
			base.UpdateFSTransOut();

			if (_sprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		private void AddClearLandingSymbolAnimBonusRoundToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();

			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = (int)MuGuiyingBonusTypes.BONUS_TYPE_CLEAR_LANDING_SYMBOL_ANIM;
			pBonus.fTimeToShowTriggered = 0.0f;
			pBonus.fTimeToTransitionOutOf = 0.0f;
			pBonus.bNeedsToShowPaylineInfo = false;

			AddBonusToQueue(pBonus, theQueue);
		}

		private void InitClearLandingSymbolAnim()
		{
			_iClearLandingAnimState = 1;
			// Discards the waits that OnBounceFinished queued. A new wait is queued only if some
			// landing animation could be playing: 3 or more bonus symbols, or 5 or more scatters.
			_sprite_DummyTimer.ClearActionsQueue();

			if (_iLandedBonusSymbolCount >= 3 || _iScatterSymbolCount >= 5)
			{
				// Waits one scatter-count animation plus 200 ms. Without it the timer is empty and
				// the update moves on at once.
				_sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _assetMap_DH.aeComp_ScatterSymLandingCount.GetAnimationDuration(-1, -1, -1) + _fBaseGamePaylineAnimHoldTime);
			}
		}

		private void UpdateClearLandingSymbolAnim()
		{
			// A skill stop skips the waits, so both steps can run on consecutive frames.
			if (_sprite_DummyTimer.ActionsComplete() || m_bDoingSkillStop == true)
			{
				switch (_iClearLandingAnimState)
				{
					case 1:
						float ffAnimStartTime = PhantomUtil.PhantomGetTimeMS();
						float fScatterLandingAnimDuration = _assetMap_DH.aeComp_ScatterSymLandingCount.GetAnimationDuration(-1, -1, -1);

						if (_iScatterSymbolCount >= 9) //if 9, 12, or 15 symbols
						{
							for (int i = 0; i < _sprites_ScatterLandingCountAnimList.Count; ++i)
							{
								// For totals of 9 or more, the count animation plays again with
								// the final total. For example, a total of 12 uses texture index
								// 7.
								_sprites_ScatterLandingCountAnimList[i].GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprites_ScatterLandingCountValue[_iScatterSymbolCount - 5], false);
								_sprites_ScatterLandingCountAnimList[i].SetFadeLevel(1f);
								_sprites_ScatterLandingCountAnimList[i].StartAnimation();
							}

							_sprite_DummyTimer.QueueDummyAction(ffAnimStartTime, fScatterLandingAnimDuration);

							// Index minus one replays the last scatter sound that OnBounceFinished
							// played.
							if (_iScatterLandingSoundIndex - 1 < 4)
							{
								_assetMap_DH.samples_ScatterLandingSound[_iScatterLandingSoundIndex - 1].Play();
							}
						}

						_iClearLandingAnimState = 2;
						break;
					case 2:
						// Step 2 stops and hides every landing animation and sound, then hands
						// control back.
						_sprite_DummyTimer.ClearActionsQueue();
						StopAndClearLandingAnimation();
						StopLandingSymSounds();
						StopBonusSymbolLandingAnimation();

						_iClearLandingAnimState = 0;
						CheckPayoutStatus();
						break;
				}
			}
		}
		
		private void AddFSMusicEndBonusRoundToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();

			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = (int)MuGuiyingBonusTypes.BONUS_TYPE_FREE_GAME_MUSIC_END;
			pBonus.fTimeToShowTriggered = 0.0f;
			pBonus.fTimeToTransitionOutOf = 0.0f;
			pBonus.bNeedsToShowPaylineInfo = false;

			AddBonusToQueue(pBonus, theQueue);
		}

		private void InitFSMusicEnd()
		{
			// Stops the free-spin music at once and plays the end sound in its place.
			pSlotCelebrationManager.StopFreeSpinMusic(0);
			_assetMap_DH.sample_FreeGameEndSound.Play();

			float fBonusSymAnimDuration = _assetMap_DH.aeComp_BonusSymAnim.GetAssetDuration();
			// Waits for as many whole bonus-symbol animation loops as fit in the end sound. For
			// example, a 5000 ms sound and a 1500 ms loop give 3 loops, a 4500 ms wait.
			int numAnimationLoops = (int)Mathf.Floor(_assetMap_DH.sample_FreeGameEndSound.GetAssetDuration() / fBonusSymAnimDuration);
			_sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), numAnimationLoops * fBonusSymAnimDuration);

			StartPaylineCycling(GetAppropriateReelSet());
		}

		private void UpdateFSMusicEnd()
		{
			AdvanceWinningLines();

			// Ends after the wait, or earlier on a mouse release, stopping the end sound either
			// way. The guarantee banner is shown if InitFSTransOut chose it.
			if (_sprite_DummyTimer.ActionsComplete() || PhantomUtil.IsMouseButtonUp())
			{
				_sprite_DummyTimer.ClearActionsQueue();
				_assetMap_DH.sample_FreeGameEndSound.Stop();

				if (bUseBonusGuarantee)
				{
					DisplayBonusGuarantee();
				}

				CheckPayoutStatus();
			}
		}

		private void AddDelayNextSpinBonusRoundToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();

			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = (int)MuGuiyingBonusTypes.BONUS_TYPE_DELAY_BEFORE_NEXT_SPIN_STARTS;
			pBonus.fTimeToShowTriggered = 0.0f;
			pBonus.fTimeToTransitionOutOf = 0.0f;
			pBonus.bNeedsToShowPaylineInfo = false;

			AddBonusToQueue(pBonus, theQueue);
		}

		private void InitDelayBeforeNextSpinStarts()
		{
			// A fixed 1000 ms pause before the next spin may start.
			_sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _fFreeSpinPaylineAnimTotalTime);
		}

		private void UpdateDelayBeforeNextSpinStarts()
		{
			if(_sprite_DummyTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		private void AddFreeGameTriggeredBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation pBonus = new BonusInformation();

			//Information pertaining to which symbols (from where) will comprise the winning symbols.
			pBonus.bHideHUDItems = false;
			pBonus.bNeedsToShowPaylineInfo = true;
			pBonus.bNeedToShowTriggeredText = true;
			pBonus.eTaskType = BonusRoundTasks.BONUS;
			pBonus.iUniqueID = (int)BonusTypes.BONUS_TYPE_INDIVIDUAL_PAYLINE;
			// The triggered text stays up for one full bonus-symbol animation.
			pBonus.fTimeToShowTriggered = _assetMap_DH.aeComp_BonusSymAnim.GetAnimationDuration(-1, -1, -1);
			pBonus.fTimeToTransitionOutOf = 10;
            pBonus.m_bUsePayoutTaskQueue = false;

			pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			// Builds a line of every bonus symbol with index 100 and stores it on the bonus info
			// only; passing false keeps it off the reel set.
			SetWinningLinesForFreeGameTriggeredBonus(pBonus, GetAppropriateReelSet(), false);

			AddBonusToQueue(pBonus, theQueue);
		}

		private void UpdateFreeGameTriggeredBonus()
		{
			if(_sprite_DummyTimer.ActionsComplete())
			{
				// Marks the next payline cycle as a first start so the index-100 lines survive it,
				// then hides the win stack and bonus landing animations before handing back.
				_bIsPaylineCyclingFirstTime = true;
				_winStack_DH.FadeWinStack(false, 0f);
				StopBonusSymbolLandingAnimation();
				CheckPayoutStatus();
			}
		}

		public override float GetTransitionIntoFreeSpinsFadeDuration()
		{
			// These zero durations also make the transition term in DisplayBonusGuarantee add
			// nothing.
			return 0.0f;
		}

		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			return 0.0f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 0.0f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 0.0f;
		}

		protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			if(iBonusID == (int)BonusTypes.BONUS_TYPE_TRANS_IN)
			{
				// Makes the trans-in triggered time 1000 ms; every other bonus falls back to the
				// base value.
				return 1 * _fFreeSpinPaylineAnimTotalTime;
			}

			return base.GetTimeToShowTriggeredForBonus(iBonusID);
		}

		public override void UpdateReelPlateLayer()
		{
			// Advances the plates, reel backgrounds and frame every frame so their compositions
			// and queued fades progress.
			base.UpdateReelPlateLayer();
			_sprite_BaseGameReelPlate.Update();
			_sprite_FreeGameReelPlate.Update();
			_sprite_BaseGameReelBackground.Update();
			_sprite_FreeGameReelBackground.Update();
			_sprite_ReelFrame.Update();
		}

		public override void UpdateGameLogoAndInfoBanners()
		{
			base.UpdateGameLogoAndInfoBanners();
			// The win stack and the intro banners update here, so their queued fades and count-up
			// text change each frame.
			_winStack_DH.Update();
			_sprite_BonusTriggered.Update();
			_sprite_FreeGameAwardedText.Update();
			_sprite_NumberOfFreeGamesWonFont.Update();
			_sprite_PressToStart.Update();
		}

		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			// The shared timer's action queue advances only here; ActionsComplete depends on this
			// call running every frame.
			_sprite_DummyTimer.Update();
		}

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();

			_sprite_BlackBackground.Update();
			_sprite_FreeGameIntroBanner.Update();
			_sprite_RetriggerBanner.Update();
			_sprite_BonusGuarantee.Update();
		}

		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();

			// Updates all five bonus landing sprites, but only the landed entries of the diamond
			// and count pools.
			for (int i = 0; i < 5; i++)
			{
				_sprites_BonusSymLandingAnim[i].Update();
			}

			for(int i = 0; i < _sprites_DiamondSymLandingAnimList.Count; i++)
			{
				_sprites_DiamondSymLandingAnimList[i].Update();
			}

			for(int i = 0; i < _sprites_ScatterLandingCountAnimList.Count; i++)
			{
				_sprites_ScatterLandingCountAnimList[i].Update();
			}
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

			// The plate, reel background and frame sprites are all drawn every frame; which
			// variant shows depends on the fade levels set by the swap methods.
			_sprite_BaseGameReelPlate.Draw();
			_sprite_FreeGameReelPlate.Draw();
			_sprite_BaseGameReelBackground.Draw();
			_sprite_FreeGameReelBackground.Draw();
			_sprite_ReelFrame.Draw();
		}

		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();
			// The win stack and intro texts are drawn with the logo and banner layer.
			_winStack_DH.Draw();
			_sprite_BonusTriggered.Draw();
			_sprite_FreeGameAwardedText.Draw();
			_sprite_NumberOfFreeGamesWonFont.Draw();
			_sprite_PressToStart.Draw();
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			// The dimming box, intro banner, retrigger banner and guarantee banner are drawn in
			// the overlay layer.
			_sprite_BlackBackground.Draw();
			_sprite_FreeGameIntroBanner.Draw();
			_sprite_RetriggerBanner.Draw();
			_sprite_BonusGuarantee.Draw();
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			
			// Draws the same sprites that UpdateSymbolOverlayLayer advances: the five bonus
			// sprites and only the landed pool entries.
			for(int i = 0; i < 5; i++)
			{
				_sprites_BonusSymLandingAnim[i].Draw();
			}

			for(int i = 0; i < _sprites_DiamondSymLandingAnimList.Count; i++)
			{
				_sprites_DiamondSymLandingAnimList[i].Draw();
			}

			for(int i = 0; i < _sprites_ScatterLandingCountAnimList.Count; i++)
			{
				_sprites_ScatterLandingCountAnimList[i].Draw();
			}
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

			// Both reel sets are registered for collectables. The free set is tied to the
			// BONUS_TYPE_DISAPPER ID, and the base set passes -1.
			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, (int)MuGuiyingBonusTypes.BONUS_TYPE_DISAPPER);
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			// Paycharts are loaded on demand from the folder named in the slot info.
			return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();

			// Sets the payglass area from rect 58 and removes the paychart open sound.
			m_pPaychartObject.SetPayglassDrawRect(_assetMap_DH.Coords.GetRect(58));
			m_pPaychartObject.SetPaychartOpenSound(null);
		}

		public override void HandleShowPaycharts(SlotEvent pEvent)
		{
			// Each paychart navigation plays its sound after the base handler has run.
			base.HandleShowPaycharts(pEvent);
			assetMap_HydraBase.pSample_help.Play();
		}

		public override void HandleNextPaychart(SlotEvent pEvent)
		{
			base.HandleNextPaychart(pEvent);
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent pEvent)
		{
			base.HandlePreviousPaychart(pEvent);
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent pEvent)
		{
			base.HandleReturnToGamePaychart(pEvent);
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}

		protected override int GetNumberOfFreeSpinsAwarded()
		{
			// The number of free spins comes from the math model, keyed by the total bonus symbols
			// on the active set.
			return ((MuGuiyingMathModel)mathModel).GetNumberOfInitialFreeSpins(GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()));
		}

		protected override int GetNumberOfRetriggerSpinsAwarded()
		{
			return ((MuGuiyingMathModel)mathModel).GetNumberOfRetriggerFreeSpins(GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()));
		}

		protected override bool ShouldTriggerFSBonus()
		{
			// The free-game trigger and the retrigger both require 3 or more bonus symbols
			// anywhere on the active reel set.
			return GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) >= 3;
		}

		protected override bool GameDoesDoTransIn()
		{
			return true;
		}

		protected override bool GameDoesDoTransOut()
		{
			return true;
		}

		private void SetAppropriateReelSet(int reelSetId)
		{
			int count = 0;

			// Leaves exactly one reel set active and visible; an ID outside the list hides them
			// all.
			for (count = 0; count < pListReelSets.Count; ++count)
			{
				if (count == reelSetId)
				{
					pListReelSets.At(count).SetIsActive(true);
					pListReelSets.At(count).SetIsVisible(true);
				}
				else
				{
					pListReelSets.At(count).SetIsActive(false);
					pListReelSets.At(count).SetIsVisible(false);
				}
			}
		}

		private PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			// The set ID is ignored, so both reel sets use rects 8 through 12. Any other reel
			// index gets an empty rect.
			switch (iReelID)
			{
				case 0:
					return _assetMap_DH.Coords.GetRect(8);
				case 1:
					return _assetMap_DH.Coords.GetRect(9);
				case 2:
					return _assetMap_DH.Coords.GetRect(10);
				case 3:
					return _assetMap_DH.Coords.GetRect(11);
				case 4:
					return _assetMap_DH.Coords.GetRect(12);
				default:
					return new PhantomRect(0, 0, 0, 0);
			}
		}

		private bool IsSymbolDiamondGirl(int iSymbolType, int iSetID)
		{
			bool bReturnValue = false;

			// The base set accepts girl symbols 0-3, and any other set ID accepts 4-7, matching
			// the tall groups built in InitSymbolLists.
			if (iSetID == (int)MuGuiyingReelSetTypes.REELSET_TYPE_BASE)
			{
				if (iSymbolType == (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_0 || iSymbolType == (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_1 || iSymbolType == (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_2 || iSymbolType == (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_3)
				{
					bReturnValue = true;
				}
			}
			else
			{
				if (iSymbolType == (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_4 || iSymbolType == (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_5 || iSymbolType == (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_6 || iSymbolType == (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_7)
				{
					bReturnValue = true;
				}
			}

			return bReturnValue;
		}

		private HydraSymbolScalingPaylineRenderer GetPaylineRenderer(int iReelSetID, HydraSymbol[] symbols)
		{
			PhantomPoint pScreenMid = pPoint_ReelframeMinCenter;
			float fMaxScale = 0;

			// Winning symbols may scale up to 700 in the base game and 500 in free games. Symbol
			// 16 gets its own shadow, outline and void textures.
			if (iReelSetID == (int)MuGuiyingReelSetTypes.REELSET_TYPE_FREE)
			{
				fMaxScale = 500f;
			}
			else
			{
				fMaxScale = 700f;
			}

			MuGuiyingScalingPaylineRenderer phydraPayLine = new MuGuiyingScalingPaylineRenderer(_assetMap_DH, iReelSetID, _sprites_ScatterSymbolParticles, _sprites_TallSymbolParticles, new HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc(GetGlobalReelframeScale), null, GetWinningSymbolMaxScale(), fMaxScale, pScreenMid, _assetMap_DH.texture_SymbolShadow, _assetMap_DH.texture_SymbolOutline, _assetMap_DH.texture_BigSymOutline, GetMaxShadowOffset());
			phydraPayLine.SetCustomShadowTextureForSymbol(symbols[16], _assetMap_DH.texture_BonusSymShadow);
			phydraPayLine.SetCustomOutlineTextureForSymbol(symbols[16], _assetMap_DH.texture_BigSymOutline);
			phydraPayLine.SetCustomVoidTextureForSymbol(symbols[16], _assetMap_DH.texture_BonusSymVoid);
			phydraPayLine.SetShouldAllClonedSymbolsAnimate(true);
			// Dynamic cycling uses the same per-mode rates that GetPaylineCycleInterval returns.
			phydraPayLine.SetUsesDynamicCycleRate(true);

			if (iReelSetID == (int)MuGuiyingReelSetTypes.REELSET_TYPE_FREE)
			{
				phydraPayLine.SetPaylineCycleRate(_fFreeSpinPaylineAnimTotalTime);
			}
			else
			{
				phydraPayLine.SetPaylineCycleRate(_fBaseGamePaylineAnimTotalTime);
			}

			return phydraPayLine;
		}

		private PhantomPoint GetMaxShadowOffset()
		{
			// Turns the 5-unit shadow offset into a fraction of the stage. For example, a
			// 1920x1080 stage gives about (0.0026, 0.0046).
			return new PhantomPoint(_fSymbolShadowOffset / StageDimension.x, _fSymbolShadowOffset / StageDimension.y);
		}

		private void AddAggregationAndCombinationPays(PhantomArrayList<WinningLineInfo> paylines)
		{
			// Builds summary lines, each with payline index 100 and no credits. For example, lines
			// L1 and L2 on symbol 8 and L3 on symbol 9 give [AGG, COMB8, COMB9, L1, L2, L3]. AGG's
			// paylineCombinations is 3, COMB8's is 2 and COMB9's is 1.
			HydraReelSet pReelSet = pListReelSets[GetAppropriateReelSet()];
			WinningLineInfo line = null;
			WinningLineInfo newline = null;
			PhantomArrayList<HydraSymbol> pSymbols;
			PhantomArrayList<HydraSymbol> colAllSymbols = new PhantomArrayList<HydraSymbol>(); // means aggregation
			PhantomArrayList<HydraSymbol> pScatterSymbols = new PhantomArrayList<HydraSymbol>();
			PhantomArrayList<HydraSymbol> colAddedSymbols = new PhantomArrayList<HydraSymbol>();
			PhantomArrayList<int> colAddedSymbolsIndices = new PhantomArrayList<int>();
			PhantomArrayList<HydraSymbol> pCombSymbols = null;
			PhantomArrayList<WinningLineInfo> combinationInfos = new PhantomArrayList<WinningLineInfo>();
			HydraSymbol pSymbol = null;
			int count2;

			newline = new WinningLineInfo();
			newline.winningLineType = WinningLineTypes.AGGREGATION;
			newline.paylineIndex = 100;
			newline.creditsWon = 0;

			for (int count = 0; count < paylines.Size(); ++count)
			{
				line = paylines.At(count);
				pSymbols = line.GetSymbolsInPayline();

				// Records each distinct winning symbol index once, keeping the first symbol object
				// for it. The combination lines below are built in this order.
				if (colAddedSymbolsIndices.Contains(line.GetWinningHydraSymbol().GetIndex()) == false)
				{
					colAddedSymbolsIndices.Add(line.GetWinningHydraSymbol().GetIndex());
					colAddedSymbols.Add(line.GetWinningHydraSymbol());
				}

				count2 = 0;

				for (; count2 < line.winningSymbolCount; ++count2) //adds aggregation into aggregation line
				{
					pSymbol = pSymbols[count2];

					// Contains removes repeats, so a cell shared by several winning lines is
					// counted once in the aggregation.
					if (colAllSymbols.Contains(pSymbol) == false)
					{
						colAllSymbols.Add(pSymbol);
					}
				}
			}

			count2 = 0;

			for (; count2 < pScatterSymbols.Count; ++count2) // add aggregation into aggregation line.
			{
				if (colAllSymbols.Contains(pScatterSymbols[count2]) == false)
				{
					colAllSymbols.Add(pScatterSymbols[count2]);
				}
			}

			newline.SetSymbolsInPayline(colAllSymbols); //set aggregation symbols into the line
			// The aggregation's symbol count is the number of distinct cells, and its combination
			// count is the number of winning lines.
			newline.winningSymbolCount = colAllSymbols.Size();
			newline.paylineCombinations = paylines.Size();
			combinationInfos.Add(newline); //add the aggregation line into the winning line array

			for (int k = 0; k < colAddedSymbolsIndices.Size(); ++k) //for each number of different symbol
			{
				newline = new WinningLineInfo();
				newline.winningLineType = WinningLineTypes.COMBINATION;
				newline.paylineIndex = 100;
				newline.creditsWon = 0;
				pCombSymbols = new PhantomArrayList<HydraSymbol>();
				pSymbol = null;
				count2 = 0;

				for (int r = 0; r < paylines.Count; r++)
				{
					line = paylines.At(r);

					if (line.GetWinningHydraSymbol().GetIndex() != colAddedSymbolsIndices[k]) //ignore if not the same as combination number k
					{
						continue;
					}

					pSymbols = line.GetSymbolsInPayline();

					// Only the first winningSymbolCount symbols of each line are taken, and each
					// distinct symbol also records its grid position for highlighting.
					for (int j = 0; j < line.winningSymbolCount; ++j)
					{
						pSymbol = pSymbols[j];

						if (pCombSymbols.Contains(pSymbol) == false)
						{
							pCombSymbols.Add(pSymbol);
							newline.AddSlotSymbolPositionForWinningSymbol(pSymbol.SymbolPosition);
						}
					}

					// Counts the lines that share this winning symbol; the total becomes the
					// combination line's payline count.
					++count2;
				}

				newline.SetSymbolsInPayline(pCombSymbols);
				newline.winningSymbolCount = pCombSymbols.Size();
				newline.SetWinningHydraSymbol(colAddedSymbols[k]);
				newline.paylineCombinations = count2;
				combinationInfos.Add(newline);
			}

			// Pushing to the front in reverse keeps the aggregation line first, with the
			// combination lines in the order their symbols were found.
			for (int i = combinationInfos.Count - 1; i >= 0; --i)
			{
				paylines.PushFront(combinationInfos[i]);
			}
		}

		private void AddDiamondScatterPayline()
		{
			WinningLineInfo pWinLine = null;
			PhantomArrayList<HydraSymbol> pScatterSymbols = new PhantomArrayList<HydraSymbol>();
			HydraReelSet pReelSet = pListReelSets[GetAppropriateReelSet()];
			HydraSymbol pSym = null;

			pWinLine = new WinningLineInfo();
			pWinLine.winningLineType = WinningLineTypes.SCATTER;
			// Index 101 keeps this line out of the index-100 strip in StartPaylineCycling. The pay
			// is the math model's scatter value for the current total times the total bet.
			pWinLine.paylineIndex = 101;
			pWinLine.creditsWon = ((MuGuiyingMathModel)mathModel).GetScatterPayValue(_iScatterSymbolCount) * GetTotalBetAmount(true);

			// Scans all five reels of the active set and collects every diamond-scatter symbol
			// with its position and its cell of interest.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= pReelSet.GetNumberOfVisibleRowsForReel(i); ++j)
				{
					pSym = pReelSet.GetHydraSymbolImage(i, j);

					if (IsDiamondScatterSymbol(pSym.GetIndex()) == true)
					{
						pScatterSymbols.Add(pSym);
						pWinLine.AddSlotSymbolPositionForWinningSymbol(pSym.SymbolPosition);
						pWinLine.AddSymbolOfInterest(i, j);
					}
				}
			}
			
			pWinLine.SetSymbolsInPayline(pScatterSymbols);
			pWinLine.winningSymbolCount = pScatterSymbols.Size(); //highlights symbols
			// Reports symbol 15 from whichever table matches the current mode as the winning
			// symbol.
			pWinLine.SetWinningHydraSymbol((IsDoingFreeSpins == true) ? _symbols_Free[15] : _symbols_Main[15]);
			pWinLine.paylineCombinations = pScatterSymbols.Size(); //no. of times win per win line

			pWinLine.payboxColor = new PhantomColor(.98f, 0f, .482f, 1f);
			// Uses the same truncation rule as the other pay texts and adds the line to the active
			// reel set.
			pWinLine.text = "Scatter Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(pWinLine.creditsWon, true, bShouldTruncateFont, false, 1, ShowAsCash);

			pReelSet.AddWinningLine(pWinLine);
		}

		private void SetAppropriateReelFrameBackground(int reelSetId)
		{
			// Only ID 0 counts as the base game; any other ID shows the free-game background.
			bool isBaseGame = (reelSetId == 0) ? true : false;
			float baseOpacity = isBaseGame ? 1f : 0f;
			float freeOpacity = 1f - baseOpacity;
			_sprite_BaseGameReelBackground.SetFadeLevel(baseOpacity);
			_sprite_FreeGameReelBackground.SetFadeLevel(freeOpacity);
		}

		private void SetAppropriateReelPlate(int reelSetID)
		{
			// Swaps plate fade levels, so exactly one plate is fully shown.
			if(reelSetID == 0)
			{
				_sprite_BaseGameReelPlate.SetFadeLevel(1f);
				_sprite_FreeGameReelPlate.SetFadeLevel(0f);
			}
			else
			{
				_sprite_FreeGameReelPlate.SetFadeLevel(1f);
				_sprite_BaseGameReelPlate.SetFadeLevel(0f);
			}
		}

		private bool IsDiamondScatterSymbol(int iSymbolID)
		{
			// The plain diamond and free-game girls 4-7 count as scatters; base-game girls 0-3 do
			// not. This test drives both the landing counts and the scatter pay line.
			switch (iSymbolID)
			{
				case (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_4:
				case (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_5:
				case (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_6:
				case (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_7:
				case (int)SymbolTypes.SYMBOL_DIAMOND:
					return true;
				default:
					return false;
			}
		}

		private void SetWinningLinesForBonusSymbol(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> pBonusSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSym = null;
			// Builds a line of the active bonus symbols with index -2, copying the type from the
			// bonus info. Symbols are collected only when the trigger threshold is met, so below 3
			// the line is empty.
			int iSetToUseForWin = iSetIDToQuery;
			int iReel;
			int iRow;

			WinningLineInfo winline = new WinningLineInfo();
			winline.winningLineType = pBonusInfo.line.winningLineType;
			winline.paylineIndex = -2;

			//Collect the symbols & highlight info.
			for (iReel = 0; iReel < pListReelSets[iSetToUseForWin].GetNumberOfReels(); ++iReel)
			{
				for (iRow = 1; iRow < pListReelSets[iSetToUseForWin].GetNumberOfVisibleRowsForReel(iReel) + 1; ++iRow)
				{
					pSym = pListReelSets[iSetToUseForWin].GetHydraSymbolImage(iReel, iRow);

					if (pSym.IsBonusSymbol() == true)
					{
						if (ShouldTriggerFSBonus() == true) //only highlight bonus symbols if they've won
						{
							winline.AddSymbolOfInterest(iReel, iRow);
							winline.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iReel, iRow));
							// Each match overwrites the winning symbol, so the last bonus symbol
							// found is the one kept.
							winline.SetWinningHydraSymbol(pSym);
							pBonusSymbols.Add(pSym);
						}
					}
				}
			}

			winline.winningSymbolCount = pBonusSymbols.Size(); //highlights symbols
			winline.SetSymbolsInPayline(pBonusSymbols);
			winline.payboxColor = GetColorForBonusPaybox();

			// The line goes onto the reel set only when the bonus asks for payline info, but it is
			// always stored back on the bonus info.
			if (pBonusInfo.bNeedsToShowPaylineInfo == true)
			{
				pListReelSets[iSetToUseForWin].AddWinningLine(winline);
			}

			pBonusInfo.line = winline;
		}

		private void SetWinningLinesForFS(WinningLineInfo LineInfo, HydraReelSet hydraReelSet)
		{
			PhantomArrayList<HydraSymbol> SymbolAux = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSym = null;

			//Collect the symbols & highlight info.
			for (int i = 0; i < hydraReelSet.GetNumberOfReels(); ++i)
			{
				for (int j = 1; j < hydraReelSet.GetNumberOfVisibleRowsForReel(i) + 1; ++j)
				{
					pSym = hydraReelSet.GetHydraSymbolImage(i, j);

					if (pSym.IsBonusSymbol())
					{
						LineInfo.AddSymbolOfInterest(i, j);
						LineInfo.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(i, j));
						LineInfo.SetWinningHydraSymbol(pSym);
						SymbolAux.Add(pSym);
					}
				}
			}

			LineInfo.paylineCombinations = SymbolAux.Size();
			LineInfo.winningSymbolCount = SymbolAux.Size(); //highlights symbols
			LineInfo.SetSymbolsInPayline(SymbolAux);
			LineInfo.winningLineType = WinningLineTypes.BONUS;

			LineInfo.payboxColor = new PhantomColor(253f / 255, 140f / 255f, 0 / 255f, 1f);

			hydraReelSet.AddWinningLine(LineInfo);
		}

		private void DisplayBonusGuarantee()
		{
			float fTotalDuration = PhantomUtil.PhantomGetTimeMS();
			_winStack_DH.IsBonusGuaranteeTriggered = true;
			// Fades in over 100 ms, starting 100 ms from now plus the zero transition duration,
			// with the sound at the same moment. After 3000 ms it fades out over 100 ms.
			fTotalDuration += GetTransitionOutOfFreeSpinModeDuration() + 100;
			_sprite_BonusGuarantee.QueueFade(fTotalDuration, 0, 1, 100);
			_sprite_BonusGuarantee.QueuePlaySound(fTotalDuration, pAssetMap_Blade.pSample_BonusGuarantee);
			fTotalDuration += _fBonusGuaranteeDuration;
			_sprite_BonusGuarantee.QueueFade(fTotalDuration, 1, 0, 100);
		}

		private void StopAndClearLandingAnimation()
		{
			// Stops and hides each landed pool entry before clearing the lists, so the pool
			// sprites can be reused on the next spin.
			for (int i = 0; i < _sprites_DiamondSymLandingAnimList.Count; i++)
			{
				_sprites_DiamondSymLandingAnimList[i].StopAnimation();
				_sprites_DiamondSymLandingAnimList[i].SetFadeLevel(0f);
			}
			_sprites_DiamondSymLandingAnimList.Clear();

			for(int i = 0; i < _sprites_ScatterLandingCountAnimList.Count; i++)
			{
				_sprites_ScatterLandingCountAnimList[i].StopAnimation();
				_sprites_ScatterLandingCountAnimList[i].SetFadeLevel(0f);
				_sprites_ScatterLandingCountAnimList[i].GetAEComp().ReplaceLayerWithPhantomSprite(0, null, false); //return scatter count to default
			}
			_sprites_ScatterLandingCountAnimList.Clear();
		}

		private void StopBonusSymbolLandingAnimation()
		{
			// All five bonus landing sprites are stopped and hidden, whether or not they played.
			for (int i = 0; i < 5; i++)
			{
				_sprites_BonusSymLandingAnim[i].StopAnimation();
				_sprites_BonusSymLandingAnim[i].SetFadeLevel(0f);
			}
		}

		private void StopLandingSymSounds()
		{
			// Stops all five bonus landing samples and all four scatter landing samples, whether
			// or not they are playing.
			for (int i = 0; i < 5; i++)
			{
				pAssetMap_Blade.pSamples_BladeBonusTrigs[i].Stop();
			}

			for (int i = 0; i < 4; i++)
			{
				_assetMap_DH.samples_ScatterLandingSound[i].Stop();
			}
		}

		private long GetScatterPayAmount()
		{
			int i;
			long scatterPayAmt = 0;

			// Always reads reel set 0 and sums the credits of its scatter-only dummy lines;
			// InitFSTransIn uses the total as the guarantee offset.
			PhantomArrayList<WinningLineInfo> lines = pListReelSets.At(0).GetDummyScatterOnlyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);

			for (i = 0; i < lines.Size(); ++i)
			{
				scatterPayAmt += lines.At(i).creditsWon;
			}

			return scatterPayAmt;
		}

		private void SetWinningLinesForFreeGameTriggeredBonus(BonusInformation pBonusInfo, int iSetIDToQuery, bool bNeedToaddPaylineToQueryReelSet)
		{
			PhantomArrayList<HydraSymbol> pBonusSymbols = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSym = null;
			// Builds an AGGREGATION line with index 100 and one combination, holding the bonus
			// symbols only when the trigger threshold is met.
			int iSetToUseForWin = iSetIDToQuery;
			int iReel;
			int iRow;

			WinningLineInfo winline = new WinningLineInfo();
			winline.winningLineType = WinningLineTypes.AGGREGATION;
			winline.paylineIndex = 100;
			winline.creditsWon = 0;

			for (iReel = 0; iReel < pListReelSets[iSetToUseForWin].GetNumberOfReels(); ++iReel)
			{
				for (iRow = 1; iRow < pListReelSets[iSetToUseForWin].GetNumberOfVisibleRowsForReel(iReel) + 1; ++iRow)
				{
					pSym = pListReelSets[iSetToUseForWin].GetHydraSymbolImage(iReel, iRow);

					if (pSym.IsBonusSymbol() == true)
					{
						if (ShouldTriggerFSBonus() == true) //only highlight bonus symbols if they've won
						{
							winline.AddSymbolOfInterest(iReel, iRow);
							winline.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iReel, iRow));
							winline.SetWinningHydraSymbol(pSym);
							pBonusSymbols.Add(pSym);
						}
					}
				}
			}

			winline.paylineCombinations = 1;
			winline.winningSymbolCount = pBonusSymbols.Size(); //highlights symbols
			winline.SetSymbolsInPayline(pBonusSymbols);
			winline.payboxColor = GetColorForBonusPaybox();

			// AddFreeGameTriggeredBonusToQueue passes false, so there the line stays only on the
			// bonus info.
			if (bNeedToaddPaylineToQueryReelSet == true)
			{
				pListReelSets[iSetToUseForWin].AddWinningLine(winline);
			}

			pBonusInfo.line = winline;
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			int i = 0;
			int j = 0;
			// For each of the two reel sets and five reels, picks a stop that lands the bonus
			// symbol in a random row. UnityEngine's integer Random.Range excludes its upper bound,
			// so the row is 1, 2 or 3.
			int[][][] activeStops = HydraUtil.CreateActiveReelStops(2, 5);

			for (i = 0; i < 2; ++i)
			{
				for (j = 0; j < 5; ++j)
				{
					activeStops[i][j][0] = pListReelSets.At(i).GetReel(j).GetRandomReelStopForDesiredLandingSymbolInPosition((int)SymbolTypes.SYMBOL_BONUS, Random.Range(1, 4));
				}
			}

			pCheatWindow.ActivateFreeSpinCheat(activeStops);
			pCheatWindow.AddCustomCheat("Find Scatter Symbol", CheatFindDiamondSymbols, false);
			pCheatWindow.AddCustomCheat("Find Bonus Symbol", CheatFindBonusSymbols, false);
			pCheatWindow.AddCustomCheat(string.Empty, null, false);
			pCheatWindow.AddCustomCheat("Kill Free Spins", CheatKillFreeSpins, true);
			pCheatWindow.AddCustomCheat("Find Tall Symbol", CheatFindTallSymbols, false);
		}

		private void CheatFindDiamondSymbols(ButtonEvent pEvent)
		{
			HydraReelSet pReelSet = pListReelSets[GetAppropriateReelSet()];
			int i = 0;

			// Each reel gets one stop that lands a diamond. The reel is moved there, and the stops
			// are passed to CheatAllReels.
			int[][] activeStops = new int[5][];
			for (i = 0; i < 5; ++i)
			{
				activeStops[i] = new int[1];
			}

			for (i = 0; i < 5; ++i)
			{
				activeStops[i][0] = pReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol((int)SymbolTypes.SYMBOL_DIAMOND);
				pReelSet.GetReel(i).SetReelPosition(activeStops[i][0]);
			}

			pReelSet.CheatAllReels(activeStops);
			pReelSet.SetReelsToCheat();
		}

		private void CheatFindBonusSymbols(ButtonEvent pEvent)
		{
			HydraReelSet pReelSet = pListReelSets[GetAppropriateReelSet()];
			int i = 0;

			// Each reel gets one stop that lands a bonus symbol. The reel is moved there, and the
			// stops are passed to CheatAllReels.
			int[][] activeStops = new int[5][];
			for (i = 0; i < 5; ++i)
			{
				activeStops[i] = new int[1];
			}

			for (i = 0; i < 5; ++i)
			{
				activeStops[i][0] = pReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol((int)SymbolTypes.SYMBOL_BONUS);
				pReelSet.GetReel(i).SetReelPosition(activeStops[i][0]);
			}

			pReelSet.CheatAllReels(activeStops);
			pReelSet.SetReelsToCheat();
		}

		private void CheatKillFreeSpins(ButtonEvent pEvent)
		{
			// Sets the remaining free spins to 0 while reels are spinning, and to 1 otherwise.
			if (AreAnyReelsSpinning())
			{
				SetNumberOfFreeSpins(0);
			}
			else
			{
				SetNumberOfFreeSpins(1);
			}
		}

		private void CheatFindTallSymbols(ButtonEvent pEvent)
		{
			HydraReelSet pReelSet = pListReelSets[GetAppropriateReelSet()];
			int i = 0;

			int[][] activeStops = new int[5][];
			for (i = 0; i < 5; ++i)
			{
				activeStops[i] = new int[1];
			}

			for (i = 0; i < 5; ++i)
			{
				// Chooses the first tall piece of the current mode, girl 0 in the base game or
				// girl 4 in free games, as the symbol to land on every reel.
				activeStops[i][0] = pReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol((IsDoingFreeSpins == false) ? (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_0 : (int)SymbolTypes.SYMBOL_DIAMOND_GIRL_4);
				pReelSet.GetReel(i).SetReelPosition(activeStops[i][0]);
			}

			pReelSet.CheatAllReels(activeStops);
			pReelSet.SetReelsToCheat();
		}

        private bool CanChangeVolumeDuringFSBangups()
        {
            // A win above 4 times the bet mutes the free-spin bang-up and returns true; otherwise
            // volume goes back to 100 and the method returns false. For example, a win of 500 on a
            // bet of 100 mutes it.
            if (GetTotalWinAmount() / GetTotalBetAmount() > 4f)
            {
                ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).VolumeDuringFSBangups = 0f;
                return true;
            }

            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).VolumeDuringFSBangups = 100f;
            return false;
        }
    }
}
