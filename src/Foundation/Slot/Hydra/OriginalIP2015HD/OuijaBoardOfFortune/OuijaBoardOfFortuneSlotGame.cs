/*
 * Runs a five-reel, four-row, 40-line slot with two reel sets: set 0 is the base game and set 1
 * runs five free spins. On each spin, SetAllReelsToSpin picks how many wilds the planchette will
 * point at. SetupPostSpinVariables then moves the planchette, starts the wild overlay and delays
 * the first reel stop so the wild animation finishes first. HandleReelLandedEvent stops each
 * following reel, plays bonus-symbol landings and, on the last reel, swaps the large symbol and
 * raises the pay of symbols that match the planchette destination. Three bonus landings queue a
 * transition-in, the free spins and a transition-out, and base-game wilds are stored and restored
 * around the bonus. A change-bet warning popup blocks bet changes and cash-out while the
 * planchette points at anything other than SYMBOL_A.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Foundation.Modules;
using RENNOTIA.Foundation.Slot.Modules;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
	/// <summary>
	/// These three IL2CPP options turn off the generated null, array-bounds and divide-by-zero
	/// checks for this class. The fixed indices used throughout (reels 0–4, rows 1–4, symbol ids
	/// 0–10, glow index wild count minus one) therefore have to stay in range by how the values are
	/// produced.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class OuijaBoardOfFortuneSlotGame : OriginalIPSlotGame2015HD
    {
        /// <summary>
        /// Supplies almost every sprite, sample, coordinate rect, module and the math loader used
        /// below. It is built in InitAssetBundles, and the other Init methods read it, so they
        /// depend on that step having run.
        /// </summary>
        private OuijaBoardOfFortuneAssetMap _assetMap_Game;
        private OriginalIPPortraitAssetMap _assetMap_OriginalIPPortrait;

        /// <summary>
        /// The same object as the inherited mathModel, cast once in InitMathModel. Planchette
        /// destinations, wild counts and wild positions can then be read without casting each time.
        /// </summary>
        private OuijaBoardOfFortuneMathModel _mathModel_Game;

        /// <summary>
        /// Created in InitPostAssetVariables after _wildFeature, because its constructor takes the
        /// wild feature's animation duration. It owns the current destination id that drives the
        /// large symbol, the boosted pays and the change-bet warning.
        /// </summary>
        private OuijaBoardOfFortunePlanchette _planchette;
        /// <summary>
        /// Shows and tracks the wild overlays the precog feature adds to the reels.
        /// WildOverlayedAtPosition is the source of truth when positions are turned wild before
        /// paying.
        /// </summary>
        private OuijaBoardOfFortuneWildFeature _wildFeature;

        /// <summary>
        /// Eleven symbols indexed by id: 0 is wild, 1 is the letter A, 2–9 use static art and 10 is
        /// the bonus symbol. Both reel sets are built from this same array.
        /// </summary>
        private HydraSymbol[] _symbols_Main;

        private PhantomSprite _sprite_ReelFrame;
        /// <summary>
        /// One sprite per reel for each mode. SetReelBackgrounds swaps either array into layers 0–4
        /// of the reel frame's AE comp.
        /// </summary>
        private PhantomSprite[] _sprites_BGReelBackgrounds;
            private PhantomSprite[] _sprites_FGReelBackgrounds;
            private PhantomSprite _sprite_FGAmbientEFX;
            private PhantomSprite _sprite_FGOuijaBoard;

        private PhantomSprite _sprite_IntroMovie;
        private PhantomSprite _sprite_IntroMovieForeground;
        private PhantomSprite _sprite_IntroMovieBackground;

        private PhantomSprite[] _sprites_SymbolAPay;
        /// <summary>
        /// Records which base-game positions the precog feature made wild, stored by [reel][row -
        /// 1] because reel rows run 1–4. It is cleared per spin only outside free spins, so it
        /// survives the bonus and CalibrateNormalSpins can put those wilds back.
        /// </summary>
        private bool[][] _bWildsOnMainReelSet;
        /// <summary>
        /// One wild pay-enter sprite per reel and row (row index offset by one). The loop sprite
        /// below is only one per reel.
        /// </summary>
        private PhantomSprite[][] _sprites_SymbolWildPayEnter;
        /// <summary>
        /// Per-reel overlays: there is a single sprite per reel, so playing one for another row on
        /// the same reel moves and restarts that sprite.
        /// </summary>
        private PhantomSprite[] _sprites_SymbolWildPayLoop;
        private PhantomSprite[] _sprites_SymbolBonusLanding;
        private PhantomSprite[] _sprites_SymbolBonusPay;
        private PhantomSprite _sprite_SymbolBonusAnticipation;

        /// <summary>
        /// Timing base in milliseconds for the planchette move, the wild feature start and the glow
        /// timing. After InitPostAssetVariables it holds 1775.
        /// </summary>
        private float _fSpinDuration;

        /// <summary>
        /// Has no art of its own; StartIntroMovie queues a dummy action as long as the intro
        /// animation, and its completion ends the movie in UpdateIntroMovie.
        /// </summary>
        private PhantomSprite _sprite_IntroMovieTimer;
        /// <summary>
        /// While true, the intro layers are drawn over the game, the ambient effect is not drawn in
        /// the reel plate layer, and input stays disabled until UpdateIntroMovie clears it.
        /// </summary>
        private bool _bDoingIntroMovie;

        /// <summary>
        /// Art-less timer whose dummy action spans the delayed first reel stop while wilds are
        /// being added.
        /// </summary>
        private PhantomSprite _sprite_PrecogTimer;
        /// <summary>
        /// Wild count chosen in SetAllReelsToSpin. A value of zero leaves _bTriggerPrecogFeature
        /// false unless the precog cheat is on.
        /// </summary>
        private int _iNumOfPrecogWilds;

        private PhantomSprite _sprite_SFX;
        /// <summary>
        /// Base-game spins left before the planchette picks a new symbol. It is reloaded from the
        /// math model when the board feature fires and when a bet-per-line change is warned about.
        /// </summary>
        private int _iNumOfSpinsRemainingForFeature;
        /// <summary>
        /// Set by GetSymbolDestinationID when a new planchette symbol is chosen. It is read and
        /// cleared on the last reel landing, which swaps the large symbol's texture.
        /// </summary>
        private bool _bChangeLargeSymbol;

        /// <summary>
        /// Indexed by symbol id, so a planchette destination id selects the large-symbol texture
        /// directly.
        /// </summary>
        private PhantomTexture[] _textures_SymbolTextures;
        private PhantomSprite _sprite_LargeSymbol;
        private PhantomSprite _sprite_LargeSymbolObscuringAnimation;

        /// <summary>
        /// Three fixed labels set to 200, 100 and 50 in InitPostAssetVariables and drawn every
        /// frame in the game overlay.
        /// </summary>
        private PhantomSprite[] _sprites_LargeSymbolPayAmounts;

        /// <summary>
        /// Indexed by wild count minus one: a destination of 7 wilds lights index 6.
        /// </summary>
        private PhantomSprite[] _sprites_BoardNumberGlows;

        /// <summary>
        /// InitBonusInformation gives the transition-in bonus id 0, free spins id 1 and the
        /// transition-out id 2. InitBonus and UpdateBonus switch on those ids.
        /// </summary>
        private BonusInformation _bonusInfo_TransIn;
            private OuijaBoardOfFortuneTransIn _ouijaBoardOfFortuneTransIn;
        private BonusInformation _bonusInfo_FreeSpins;
        private BonusInformation _bonusInfo_TransOut;
            private OuijaBoardOfFortuneTransOut _ouijaBoardOfFortuneTransOut;

        //Cheat Variables
        private bool _bCheatNextPlanchetteBoardSymbolMovement;
            /// <summary>
            /// Cheat window button indices, -1 until InitCheatWindow fills them from
            /// GetLastCustomButtonIndex.
            /// </summary>
            private int _iCheatNextPlanchetteBoardSymbolMovementButtonID;
            private int _iCheatNextPlanchetteBoardSymbolMovementDestinationButtonID;
            /// <summary>
            /// Symbol id the cheat forces as the next planchette destination; it cycles 2–9 and
            /// starts at 2, which matches the initial "Symbol B" label.
            /// </summary>
            private int _iCheatNextPlanchetteBoardSymbolMovementDestinationID;
            private int _iCheatFeatureSpinsRemaningButtonID;

        /// <summary>
        /// When true, the next spin gets precog wilds whatever the math model returns, and the
        /// count is _iCheatNextPlanchetteBoardMovementDestinationID + 1. It is mutually exclusive
        /// with the symbol cheat above.
        /// </summary>
        private bool _bCheatTriggerPrecogNextSpin;
            private int _iCheatNextPlanchetteBoardMovementButtonID;
            private int _iCheatNextPlanchetteBoardMovementDestinationButtonID;
            /// <summary>
            /// Cycles 0–8; the label and the wild count both use this value plus one, so 0 means
            /// one wild.
            /// </summary>
            private int _iCheatNextPlanchetteBoardMovementDestinationID;

        private SpriteManager _spriteManager;

        private PhantomSprite _sprite_ChangeBetWarningExitBackground;
        /// <summary>
        /// Intro and outro modules for the change-bet popup, taken from the asset map by name in
        /// InitPhantomSprites.
        /// </summary>
        private IModule _changeBetModule;
        private IModule _changeBetModuleOutro;
        /// <summary>
        /// Holds the change-bet warning; its IsEnabled decides whether cash-out may open the
        /// warning again.
        /// </summary>
        private AdaptablePopup _adaptablePopup_ChangeBet;
        private PhantomSprite _sprite_ChangeBetWarningExitParticle;
        /// <summary>
        /// Set when a cash-out was held back to show the change-bet warning. Declining the warning
        /// clears it; if it is still set in ResetSavedData, a forced cash-out runs.
        /// </summary>
        private bool _bHasWarningInterruptedCashOut;

		public OuijaBoardOfFortuneSlotGame()
			: base()
		{
		}

        //Access
        private bool _bTriggerPrecogFeature { get { if(_iNumOfPrecogWilds > 0 || _bCheatTriggerPrecogNextSpin) { return true; } else { return false; } } }
            /// <summary>
            /// True only outside free spins, and only when the spin counter has reached zero or
            /// below or the symbol cheat is on. Examples: counter 0 with the cheat off gives true;
            /// counter 2 with the cheat on gives true; counter 2 with the cheat off gives false.
            /// </summary>
            private bool _bTriggerBoardFeature { get { if(!(_iNumOfSpinsRemainingForFeature > 0 && !(_bCheatNextPlanchetteBoardSymbolMovement)) && !IsDoingFreeSpins) { return true; } else { return false; } } }

        //Setup
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            // Base bundles load first; the game map is then taken from the first entry of
            // SlotInfo.AssetBundleNames, and the portrait map from its fixed bundle name.
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            _assetMap_Game = new OuijaBoardOfFortuneAssetMap(pLoadedBundles[SlotInfo.AssetBundleNames[0]], stageWidth, stageHeight);
            _assetMap_OriginalIPPortrait = new OriginalIPPortraitAssetMap(pLoadedBundles["OriginalIPPortrait.unity3d"], stageWidth, stageHeight);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();

            // The model needs its loader before InitMathVars runs. The cast copy is kept in
            // _mathModel_Game for the game-specific calls.
            mathModel = new OuijaBoardOfFortuneMathModel();
            mathModel.SetMathLoader(_assetMap_Game.mathLoader);
            mathModel.InitMathVars();
            _mathModel_Game = mathModel as OuijaBoardOfFortuneMathModel;
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();

            // InitReelSets later reads payline shapes and colours from this config for both reel
            // sets.
            pPaylineConfigData = _assetMap_Game.paylineConfig;
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            collectableInfo.SetReelSetInfo(0, 20, -1);
            collectableInfo.SetReelSetInfo(1, 20, 1);
        }

        protected override void InitSymbolLists()
        {
			// Every symbol is given the width and height of coordinate rect 7, so all symbols
			// share one size.
			PhantomRect highestSymbolRect = _assetMap_Game.Coords.GetRect(7);

			float width = highestSymbolRect.w;
			float height = highestSymbolRect.h;

			HydraSymbol sym_main;
			for (int i = 0; i < 11; i++)
			{
				// Ids 2–9 are built without a tile map and get static art from the base static
				// symbol sprites instead.
				if (i > 1 && i < 10)
				{
					sym_main = new OuijaBoardOfFortuneSymbol(i, null, width, height);
					(sym_main as OuijaBoardOfFortuneSymbol).SetSpriteAsSymbolArt(_assetMap_Game.sprites_BaseStaticSymbols[i]);
				}
				else if(i == 1)
				{
					//Letter A symbols
					sym_main = new HydraSymbol(i, null, width, height);
				}
				else
				{
					// Ids 0 and 10 use animated tile maps from the asset map.
					sym_main = new HydraSymbol(i, _assetMap_Game.animTileMaps_BaseSymbols[i], width, height);
				}
                // Pays come from the math model per id. SetHighestPayingSymbolPays and the precog
                // wild conversion later overwrite pays on individual reel symbols, not on these
                // templates.
                sym_main.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                if(i == 0)
                {
                    // Id 0 is the only template marked wild; the precog feature gives other reel
                    // symbols the same wild behaviour at pay time.
                    sym_main.SetWildBehavior(true, true);
                }

                if(i == 10)
                {
                    sym_main.SetIsBonusSymbol(true);
                }

                // The letter A has no tile map, so its win animation comes from an AE comp;
                // HandleShowWinningLine starts it for id 1.
                if (i == 1)
                {
                    sym_main.SetAECompAsSymbolAnimation(_assetMap_Game.aeComp_Sym_A_Pay_AECompData);
                }

				_symbols_Main[i] = sym_main;
			}
		}

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // Allocated here, before InitSymbolLists fills it. If the order is swapped, the symbol
            // loop writes into a null array.
            _symbols_Main = new HydraSymbol[11];

            // With 40 lines, InitCelebrations scales every win tier from m_iNumberOfPaylines, and
            // all 40 lines are always bet.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iFeatureBet = 10;
            m_iBetPerLine = 1;

            _bDoingIntroMovie = false;
            _iNumOfPrecogWilds = 0;
            _bChangeLargeSymbol = false;

            //Init number of sprites being used
            _sprites_BGReelBackgrounds = new PhantomSprite[5];
                _sprites_FGReelBackgrounds = new PhantomSprite[5];
                
            _sprites_SymbolAPay = new PhantomSprite[5];
            // Only the outer array exists here; InitPhantomSprites builds the four rows for each
            // reel.
            _sprites_SymbolWildPayEnter = new PhantomSprite[5][];
            _sprites_SymbolWildPayLoop = new PhantomSprite[5];
            _sprites_SymbolBonusLanding = new PhantomSprite[5];
            _sprites_SymbolBonusPay = new PhantomSprite[5];

            _sprites_LargeSymbolPayAmounts = new PhantomSprite[3];

            // Five reels by four rows, starting all false.
            _bWildsOnMainReelSet = new bool[5][];

            for (int i = 0; i < 5; i++)
            {
                _bWildsOnMainReelSet[i] = new bool[4];
            }

            //Cheat Variables
            _bCheatNextPlanchetteBoardSymbolMovement = false;
            _iCheatNextPlanchetteBoardSymbolMovementButtonID = -1;
            _iCheatNextPlanchetteBoardSymbolMovementDestinationButtonID = -1;
            // Default symbol destination 2 matches the "Symbol B" label made in InitCheatWindow;
            // precog destination 0 matches "Number 1".
            _iCheatNextPlanchetteBoardSymbolMovementDestinationID = 2;

            _bCheatTriggerPrecogNextSpin = false;
            _iCheatNextPlanchetteBoardMovementButtonID = -1;
            _iCheatNextPlanchetteBoardMovementDestinationButtonID = -1;
            _iCheatNextPlanchetteBoardMovementDestinationID = 0;
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            // The summed reel spin durations of set 0 are replaced by the fixed 1775 below before
            // any use.
            for(int i = 0; i < 5; i++)
            {
                _fSpinDuration += pListReelSets[0].GetReelSpinDuration(i);
            }

            _sprites_LargeSymbolPayAmounts[0].SetText("200");    
			_sprites_LargeSymbolPayAmounts[1].SetText("100");    
			_sprites_LargeSymbolPayAmounts[2].SetText("50");  

            //Force Stop Duration
            _fSpinDuration = 1775;

            // The wild feature is built first because the planchette constructor needs its
            // wild-added animation duration.
            _wildFeature = new OuijaBoardOfFortuneWildFeature(_assetMap_Game);
                _planchette = new OuijaBoardOfFortunePlanchette(_assetMap_Game, _fSpinDuration, _wildFeature.GetDurationForWildsAddedToReelsAnimation());

            // Needs the asset maps, assetMap_HydraBase and pSlotCelebrationManager, which all
            // exist by this point.
            InitBonusInformation();

            // Starts the base-game countdown to the first planchette symbol change.
            _iNumOfSpinsRemainingForFeature = (mathModel as OuijaBoardOfFortuneMathModel).GetNumberOfSpinsBeforePlanchetteSymbolChange();

            SetReelBackgrounds(false);

            // Starts the intro right away, which disables input until UpdateIntroMovie finishes or
            // skips it.
            StartIntroMovie();
        }

        private void InitBonusInformation()
        {
            _bonusInfo_TransIn = new BonusInformation();
			// Bonus id 0 for the transition-in; it passes 5 instead of 1000 when insta spins are
			// on.
			BonusInformationFactory.CreateGenericInfo(_bonusInfo_TransIn, 0, bInstaSpinsEnabled ? 5 : 1000, 0);
			_bonusInfo_TransIn.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			_bonusInfo_TransIn.bNeedsToShowPaylineInfo = false;
			_bonusInfo_TransIn.bAddPaylinePayoutsEvent = false;

			_bonusInfo_FreeSpins = new BonusInformation();
			// Bonus id 1; five free spins. Payline info is shown so the bonus symbols that
			// triggered it appear as a winning line.
			BonusInformationFactory.CreateGenericFreeSpinsInfo(_bonusInfo_FreeSpins, 1, 0, 0);
			_bonusInfo_FreeSpins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			_bonusInfo_FreeSpins.iFreeSpinCount = 5;
			_bonusInfo_FreeSpins.bNeedsToShowPaylineInfo = true;
			_bonusInfo_FreeSpins.m_bUsePayoutTaskQueue = true;
			_bonusInfo_FreeSpins.bAddPaylinePayoutsEvent = false;

			_bonusInfo_TransOut = new BonusInformation();
			// Bonus id 2, queued in AddPostPayBonusRoundsToQueue once no free spins remain.
			BonusInformationFactory.CreateGenericInfo(_bonusInfo_TransOut, 2, 0, 0);
			_bonusInfo_TransOut.bNeedsToShowPaylineInfo = false;
			_bonusInfo_TransOut.bAddPaylinePayoutsEvent = false;

            // The transition-in gets the celebration manager and the insta-spins flag; the
            // transition-out gets only the flag.
            _ouijaBoardOfFortuneTransIn = new OuijaBoardOfFortuneTransIn(_assetMap_Game, assetMap_HydraBase, pSlotCelebrationManager, bInstaSpinsEnabled);
            _ouijaBoardOfFortuneTransOut = new OuijaBoardOfFortuneTransOut(_assetMap_Game, assetMap_HydraBase, bInstaSpinsEnabled);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            // Paycharts load from SlotInfo.PaychartFolderName on demand.
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();

            // The payglass is drawn in coordinate rect 38.
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(38));
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // Each tier threshold is floor(multiplier × 40 − ONE_PENNY_BELOW_BET). For example
            // 0.125 × 40 = 5, so the second entry is floor(5 − ONE_PENNY_BELOW_BET), and 6250 × 40
            // = 250000 for the last. There are eighteen entries, matched by index with fDurations.
            int[] iAmounts = new int[]{
			    0,
			    Mathf.FloorToInt(0.125f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(0.25f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(0.5f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(0.75f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(1f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(3f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(5f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(7.5f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(10f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(12.5f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(15f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(25f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(35f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(42.5f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(50f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(100f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET),
			    Mathf.FloorToInt(6250f * m_iNumberOfPaylines - INFORMATION.ONE_PENNY_BELOW_BET)
		    };

		    // Count-up duration for each tier in iAmounts, matched by index; both arrays hold 18
		    // values and must stay the same length.
		    float[] fDurations = new float[]
		    {
			    500.0f,
			    500.0f,
			    1000.0f,
			    1000.0f,
			    1000.0f,
			    5197,
			    10394,
			    15579,
			    20756,
			    25953,
			    31134,
			    25953,
			    31134,
			    41512,
			    46709,
			    31134,
			    41512,
			    51890
		    };

		    // Sample groups: a single micro-pay sound, small-pay sounds, counter loops with a
		    // stinger, and two jackpot-style count-ups with their own stingers. The last argument
		    // is true only for the groups that have a stinger.
		    OriginalIPSlotCelebrationsSample instantMicro = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { _assetMap_Game.sample_OJ2MicroPay }, null, false);
		    OriginalIPSlotCelebrationsSample smallPayCountUp = new OriginalIPSlotCelebrationsSample(_assetMap_Game.samples_OJ2SmallPays, null, false);
		    OriginalIPSlotCelebrationsSample largePayCountUp = new OriginalIPSlotCelebrationsSample(_assetMap_Game.samples_OJ2CounterLoops, new PhantomSample[] { _assetMap_Game.sample_OJ2Stinger }, true);
		    OriginalIPSlotCelebrationsSample smallGrandMajorPayCountUp = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { _assetMap_Game.sample_OJ2SmallJack }, new PhantomSample[] { _assetMap_Game.sample_OJ2SmallStinger }, true);
		    OriginalIPSlotCelebrationsSample largeGrandMajorPauCountUp = new OriginalIPSlotCelebrationsSample(new PhantomSample[] { _assetMap_Game.sample_OJ2LargeJack }, new PhantomSample[] { _assetMap_Game.sample_OJ2LargeStinger }, true);


            // pSlotCelebrationManager is assumed to be the 2015HD celebration type; the cast
            // result is used without a null check.
            OriginalIPSlotCelebrations2015HD pCelebrations = pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
            pCelebrations.InitFreeSpinSamples(_assetMap_Game.sample_OJ2BonusLoop, _assetMap_Game.sample_OJ2Bangup, _assetMap_Game.sample_OJ2BangupStinger);

            // Celebration levels 1–9 map to samples: 1 micro, 2 small, 3–5 large count-up, 6–7
            // small jackpot, 8–9 large jackpot.
            pCelebrations.AddCelebrationSample(1, (instantMicro));
            pCelebrations.AddCelebrationSample(2, (smallPayCountUp));
            pCelebrations.AddCelebrationSample((3), (largePayCountUp));
		    pCelebrations.AddCelebrationSample((4), (largePayCountUp));
            pCelebrations.AddCelebrationSample((5), (largePayCountUp));

            pCelebrations.AddCelebrationSample((6), (smallGrandMajorPayCountUp));
		    pCelebrations.AddCelebrationSample((7), (smallGrandMajorPayCountUp));

            pCelebrations.AddCelebrationSample((8), (largeGrandMajorPauCountUp));
		    pCelebrations.AddCelebrationSample((9), (largeGrandMajorPauCountUp));

            // The bang-up level is fixed by the thresholds above and does not change with bet
            // level; the win meter celebrations stay off.
            pCelebrations.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
            pCelebrations.SetWinAmountsAndCountupDurations(iAmounts, fDurations);
            pCelebrations.SetWinMeterCelebrationsActive(false);

		    pCelebrations.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[3]);

            // Portrait particle systems are attached to celebration levels 6–9, the same levels
            // that use the jackpot samples.
            pSlotCelebrationManager.AddMainParticleSystem(_assetMap_OriginalIPPortrait.particle_Celebration1, 6);
            pSlotCelebrationManager.AddMainParticleSystem(_assetMap_OriginalIPPortrait.particle_Celebration2, 7);
            pSlotCelebrationManager.AddMainParticleSystem(_assetMap_OriginalIPPortrait.particle_Celebration3, 8);
            pSlotCelebrationManager.AddMainParticleSystem(_assetMap_OriginalIPPortrait.particle_Celebration4, 9);
    }

        //Sample Functions
        public override PhantomSample GetStoryboardMusicSample() { return _assetMap_Game.sample_OJ2Storyboard; }
        /// <summary>
        /// Ambient storyboard music sample; the storyboard and intro getters above and below return
        /// their game samples the same way.
        /// </summary>
        public override PhantomSample GetAmbientStoryboardMusicSample() { return _assetMap_Game.sample_OJ2StoryboardAmb; } 
        public override PhantomSample GetIntroMusic() { return _assetMap_Game.sample_OJ2Intro; }

        public override void HandleOpenPaycharts()
        {
            base.HandleOpenPaycharts();

            // The button sound is skipped when insta spins are on; the other three paychart
            // handlers below follow the same rule.
            if(!bInstaSpinsEnabled)
            {
                assetMap_OIPBase.pSample_ButtonPressed.Play();
            }
        }
        public override void HandleClosePaycharts(SlotEvent e)
        {
            base.HandleClosePaycharts(e);

            if(!bInstaSpinsEnabled)
            {
                assetMap_OIPBase.pSample_ButtonPressed.Play();
            }
        }
        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);

            if(!bInstaSpinsEnabled)
            {
                assetMap_OIPBase.pSample_ButtonPressed.Play();
            }
        }
        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);

            if(!bInstaSpinsEnabled)
            {
                assetMap_OIPBase.pSample_ButtonPressed.Play();
            }
        }

        //Sprite Setup
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            // Art-less sprite used only to queue sounds, such as the bonus sound in InitBonus.
            _sprite_SFX = new PhantomSprite();

            // spriteReelPlate and spriteFreeSpinReelPlate are inherited fields; here they get this
            // game's base and free-spin backgrounds.
            spriteReelPlate = _assetMap_Game.CreateSpriteBGBackground(_assetMap_Game.Coords.GetMidPoint(0));
            _sprite_ReelFrame = _assetMap_Game.CreateSpriteBGReelFrame(_assetMap_Game.Coords.GetMidPoint(0));

            // Reels 0 and 1 share background 1, reels 2 and 3 share background 2, and reel 4 uses
            // background 3; the free-spin set follows the same pattern.
            _sprites_BGReelBackgrounds[0] = _assetMap_Game.CreateSpriteBGReelBackground1();
            _sprites_BGReelBackgrounds[1] = _assetMap_Game.CreateSpriteBGReelBackground1();
            _sprites_BGReelBackgrounds[2] = _assetMap_Game.CreateSpriteBGReelBackground2();
            _sprites_BGReelBackgrounds[3] = _assetMap_Game.CreateSpriteBGReelBackground2();
            _sprites_BGReelBackgrounds[4] = _assetMap_Game.CreateSpriteBGReelBackground3();

            _sprites_FGReelBackgrounds[0] = _assetMap_Game.CreateSpriteFGReelBackground1();
            _sprites_FGReelBackgrounds[1] = _assetMap_Game.CreateSpriteFGReelBackground1();
            _sprites_FGReelBackgrounds[2] = _assetMap_Game.CreateSpriteFGReelBackground2();
            _sprites_FGReelBackgrounds[3] = _assetMap_Game.CreateSpriteFGReelBackground2();
            _sprites_FGReelBackgrounds[4] = _assetMap_Game.CreateSpriteFGReelBackground3();
            
            spriteFreeSpinReelPlate = _assetMap_Game.CreateSpriteFGBackground(_assetMap_Game.Coords.GetMidPoint(0));

            _sprite_FGAmbientEFX = _assetMap_Game.CreateSpriteFGAmbientParticle(_assetMap_Game.Coords.GetMidPoint(0));
            _sprite_FGOuijaBoard = _assetMap_Game.CreateSpriteFGOuijaBoard(_assetMap_Game.Coords.GetMidPoint(0));

            _sprite_IntroMovie = _assetMap_Game.CreateSpriteIntroMovie(_assetMap_Game.Coords.GetMidPoint(0));

            // Full-screen tinted boxes sized to rect 0; the intro draws the background, then the
            // movie, then the foreground, which fades from 1 to 0 to reveal it.
            _sprite_IntroMovieBackground = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _assetMap_Game.Coords.GetMidPoint(0));
			_sprite_IntroMovieBackground.SetDesiredDimensions(_assetMap_Game.Coords.GetRect(0).w, _assetMap_Game.Coords.GetRect(0).h);

            _sprite_IntroMovieForeground = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _assetMap_Game.Coords.GetMidPoint(0));
			_sprite_IntroMovieForeground.SetDesiredDimensions(_assetMap_Game.Coords.GetRect(0).w, _assetMap_Game.Coords.GetRect(0).h);

            // These two timers have no art and exist only for their action queues.
            _sprite_IntroMovieTimer = new PhantomSprite();
            _sprite_PrecogTimer = new PhantomSprite();

            for(int i = 0; i < 5; i++)
            {
                _sprites_SymbolAPay[i] = _assetMap_Game.CreateSpriteSymAPay();   
                _sprites_SymbolWildPayLoop[i] = _assetMap_Game.CreateSpriteSymWildPayLoop(); 
                _sprites_SymbolBonusLanding[i] = _assetMap_Game.CreateSpriteSymBonusLand(); 
                _sprites_SymbolBonusPay[i] = _assetMap_Game.CreateSpriteSymBonusPay(); 

                // Four enter sprites per reel, one for each visible row.
                _sprites_SymbolWildPayEnter[i] = new PhantomSprite[4];
                for(int j = 0; j < 4; j++)
                {
                    _sprites_SymbolWildPayEnter[i][j] = _assetMap_Game.CreateSpriteSymWildPayEnter(); 
                }
            }

            // A single anticipation sprite placed at the midpoint of rect 5.
            _sprite_SymbolBonusAnticipation = _assetMap_Game.CreateSpriteBonusSymbolAnticipation(_assetMap_Game.Coords.GetMidPoint(5));

            // Symbol textures by id for the large symbol; _sprite_LargeSymbol starts with the
            // SYMBOL_A texture at double scale.
            _textures_SymbolTextures = _assetMap_Game.GetSymbolTexturesForPlanchetteBoard();
            _sprites_BoardNumberGlows = _assetMap_Game.CreateSpritesNumberGlows();

        _sprite_LargeSymbol = PhantomSpriteFactory.CreateTextureSprite(_textures_SymbolTextures[INFORMATION.SYMBOL_A] , _assetMap_Game.Coords.GetMidPoint(17));
        _sprite_LargeSymbol.SetScale(2f);

            _sprite_LargeSymbolObscuringAnimation = _assetMap_Game.CreateSpriteLargeSymbolObscuringAnimation(_assetMap_Game.Coords.GetMidPoint(0));

            // Labels sit at the midpoints of rects 39, 40 and 41 and are clipped to each rect's
            // width.
            for(int i = 0; i < _sprites_LargeSymbolPayAmounts.Length; i++)
            {
                _sprites_LargeSymbolPayAmounts[i] = _assetMap_Game.CreateSpriteLargeSymbolPayFont(_assetMap_Game.Coords.GetMidPoint(39 + i));
                _sprites_LargeSymbolPayAmounts[i].SetDrawWithinWidth(_assetMap_Game.Coords.GetRect(39 + i).w);
            }


            _changeBetModule = _assetMap_Game.GetModule("ChangeBetWarning");
            _changeBetModuleOutro = _assetMap_Game.GetModule("ChangeBetWarningDisable");
            
            // The warning's intro runs at the same time as a call that broadcasts input disabled,
            // so showing the popup always locks input. Input is enabled again by the cancel path
            // or by FinishAcceptAnimations.
            SimultaneousModule changeBetModuleWithEvents = new SimultaneousModule(new List<IModule> { _changeBetModule, new DelegateCallModule(BroadcastInputDisabled, new NullModule(false)) });
            SimultaneousModule changeBetModuleOutroWithEvents = new SimultaneousModule(new List<IModule> { _changeBetModuleOutro });

            _adaptablePopup_ChangeBet = new AdaptablePopup(changeBetModuleWithEvents, changeBetModuleOutroWithEvents);

            // The asset map's sprite manager is updated in UpdateGameObjects and drawn in
            // RenderGameOverlay.
            _spriteManager = _assetMap_Game.spriteManager;

            _sprite_ChangeBetWarningExitParticle = _assetMap_Game.CreateSpriteChangeBetWarningExitParticle(_assetMap_Game.Coords.GetMidPoint(0));

            // White flash for accepting a bet change; it starts fully faded out and
            // StartAcceptAnimations pulses it.
            _sprite_ChangeBetWarningExitBackground = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, _assetMap_Game.Coords.GetMidPoint(0));
            _sprite_ChangeBetWarningExitBackground.SetDesiredDimensions(_assetMap_Game.Coords.GetRect(0).w, _assetMap_Game.Coords.GetRect(0).h);
            _sprite_ChangeBetWarningExitBackground.SetFadeLevel(0);
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();

            // Both sets share the symbols and paylines but use their own reel probabilities from
            // the math model.
            InitReelSet(0, m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), _mathModel_Game.GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), _mathModel_Game.GetReelProbsForSet(1));
        }

        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            int iRID;
            HydraReelSet reelSet;
            bool bIsMainReelSet = (reelSetID == 0);

            // Every reel landing calls HandleReelLandedEvent, which chains the next reel stop, so
            // this delegate drives the whole stop sequence.
            reelSet = new HydraReelSet(ShowAsCash);
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet.SetReelSetID(reelSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetUseConstantPaylineCycleRate(false);

            // Five reels with four visible rows each, placed by GetRectForReel.
            for (iRID = 0; iRID < 5; iRID++)
            {
                HydraSlotReel reel = new HydraSlotReel(iRID, symbols, 
                                                                reelProbs[iRID], 
                                                                4, 
                                                                GetRectForReel(iRID), 
                                                                true);
                    reel.SetReelStopSound(assetMap_OIPBase.pSample_ReelStop);
                reelSet.Add(reel);
            }

            reelSet.AttachPaylineRenderer(GetPaylineRenderer());
            // Only set 0 starts visible, active and broadcasting line info. CalibrateFreeSpins and
            // CalibrateNormalSpins move these flags between the sets.
            reelSet.SetIsVisible(bIsMainReelSet);
            reelSet.SetIsActive(bIsMainReelSet);
            reelSet.SetDoBroadcastLineInfo(bIsMainReelSet);
            reelSet.Init();

            // Sets are added in id order, so pListReelSets[0] is the base set and [1] the
            // free-spin set.
            pListReelSets.Add(reelSet);
        }

        //Render/Update Functions
        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();

            for(int i = 0; i < _sprites_BoardNumberGlows.Length; i ++)
            {
                _sprites_BoardNumberGlows[i].Update();
            }

            _sprite_ReelFrame.Update();
            _sprite_FGAmbientEFX.Update();
            _sprite_FGOuijaBoard.Update();
        }
            public override void RenderReelPlateLayer()
            {
                // Draw order runs from back to front: ambient effect (hidden during the intro),
                // free-spin board, number glows, then the reel frame on top.
                base.RenderReelPlateLayer();

                if(!_bDoingIntroMovie)
                {
                    _sprite_FGAmbientEFX.Draw();
                }

                _sprite_FGOuijaBoard.Draw();

                for(int i = 0; i < _sprites_BoardNumberGlows.Length; i ++)
                {
                    _sprites_BoardNumberGlows[i].Draw();
                }
                
                _sprite_ReelFrame.Draw();
            }

        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables(); 

            // Clears per-spin overlays after the base reset, including the wild feature state and,
            // in the base game, the stored wild positions.
            ClearSymbolOverlays();
        }

        private void ClearSymbolOverlays()
        {
            // Reset first so no wild overlay from the last spin stays visible or counts in
            // WildOverlayedAtPosition.
            _wildFeature.Reset();

            for(int i = 0; i < 5; i++)
            {
                /*symbol A*/
                _sprites_SymbolAPay[i].ClearActionsQueue();
                _sprites_SymbolAPay[i].StopAnimation();
                _sprites_SymbolAPay[i].SetFadeLevel(0);

                /*bonus symbol (ctrl symbol)*/
                _sprites_SymbolBonusPay[i].ClearActionsQueue();
                _sprites_SymbolBonusPay[i].StopAnimation();
                _sprites_SymbolBonusPay[i].SetFadeLevel(0);
            }

            // Inside free spins the stored base-game wilds are kept so CalibrateNormalSpins can
            // restore them.
            if(!IsDoingFreeSpins)
            {
                for(int i = 0; i < 5; i++)
                {
                    for(int j = 0; j < 4; j++)
                    {
                        _bWildsOnMainReelSet[i][j] = false;
                    }
                }    
            }

            ClearWildPayAnimations();
        }

        private void ClearWildPayAnimations()
        {
            for(int i = 0; i < 5; i++)
            {
                /*wild*/
                _sprites_SymbolWildPayLoop[i].ClearActionsQueue();
                _sprites_SymbolWildPayLoop[i].StopAnimation();
                _sprites_SymbolWildPayLoop[i].SetFadeLevel(0);

                for(int j = 0; j < 4; j++)
                {
                    _sprites_SymbolWildPayEnter[i][j].ClearActionsQueue();
                    _sprites_SymbolWildPayEnter[i][j].StopAnimation();
                    _sprites_SymbolWildPayEnter[i][j].SetFadeLevel(0);
                }
            }
        }

        public override void SetAllReelsToSpin()
        {
            if(_bCheatTriggerPrecogNextSpin)
            {
                // The precog cheat overrides everything: destination id 0 gives one wild.
                _iNumOfPrecogWilds = _iCheatNextPlanchetteBoardMovementDestinationID + 1;
            }
            else
            {
                if(IsDoingFreeSpins)
                {
                    // Selected by free spins remaining: 4 or 3 use the first wild set, 2 or 1 the
                    // second, and 0 the third. Any other count leaves the previous value.
                    switch(m_iNumberOfFreeSpins)
                    {
                        case 4:
                            _iNumOfPrecogWilds = _mathModel_Game.GetFreeSpinsWildFirstSet();
                            break;
                        case 3:
                            _iNumOfPrecogWilds = _mathModel_Game.GetFreeSpinsWildFirstSet();
                            break;
                        case 2:
                            _iNumOfPrecogWilds = _mathModel_Game.GetFreeSpinsWildSecondSet();
                            break;
                        case 1:
                            _iNumOfPrecogWilds = _mathModel_Game.GetFreeSpinsWildSecondSet();
                            break;
                        case 0:
                            _iNumOfPrecogWilds = _mathModel_Game.GetFreeSpinsWildThirdSet();
                            break;
                    }
                }
                else
                {
                    // In the base game the planchette number destination from the math model is
                    // the wild count, which may be zero.
                    _iNumOfPrecogWilds = _mathModel_Game.GetPlanchetteNumberDestination();
                }
            }

            // Runs after the count is set so later steps in the spin see this spin's value.
            base.SetAllReelsToSpin();
        }

        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();

            // Reads the reel set that is showing: set 1 during free spins, otherwise set 0.
            HydraReelSet reelSetToQuery = GetReelSet(IsDoingFreeSpins ? 1 : 0);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // GetSymbolDestinationID has side effects (reloading the counter and setting
            // _bChangeLargeSymbol), so it is called only once per spin.
            int iSymbolDestinationID = GetSymbolDestinationID();
            int iWildsDestination = GetNumOfPrecogWilds();

            // Nothing is queued when neither feature fires, that is when both values are −1.
            if(iSymbolDestinationID >= 0 || iWildsDestination >= 0)
            {
                // The free-spin anticipation path is taken for seven or more wilds.
                if(IsDoingFreeSpins && iWildsDestination >= 7)
                {
                    // 9 wilds choose reel 4, 7 wilds choose reel 3, and any other count (such as
                    // 8) takes Random.Range(3, 5), which returns 3 or 4 because its integer upper
                    // bound is exclusive.
                    int iReelToStopShort = iWildsDestination == 9 ? 4 : iWildsDestination == 7 ? 3 : Random.Range(3, 5);

                    _planchette.QueueAnticipationMove(PhantomUtil.PhantomGetTimeMS(), iWildsDestination, iReelToStopShort);
                    // Wilds start 3000 ms in when reel 3 is chosen and 3750 ms in when reel 4 is
                    // chosen. The matching glow fades up over 350 ms at that time and back down
                    // 550 ms later.
                    _wildFeature.Start(fTime, iReelToStopShort == 3 ? 3000 : 3750, reelSetToQuery, _mathModel_Game.GetWildPositions(iWildsDestination));
                    _sprites_BoardNumberGlows[iWildsDestination - 1].QueueFadeFromCurrent(fTime + (iReelToStopShort == 3 ? 3000 : 3750), 1, 350);
                    _sprites_BoardNumberGlows[iWildsDestination - 1].QueueFadeFromCurrent(fTime + (iReelToStopShort == 3 ? 3000 : 3750) + 550, 0, 350);

                    // Delaying reel 0 delays the whole stop chain, because each landing stops the
                    // next reel. Here the delay is the wild animation plus 3000 ms or 4000 ms.
                    reelSetToQuery.StopReel(0, _wildFeature.GetDurationForWildsAddedToReelsAnimation() + (iReelToStopShort == 3 ? 3000 : 4000));
                    _sprite_PrecogTimer.QueueDummyAction(fTime, _wildFeature.GetDurationForWildsAddedToReelsAnimation() + (iReelToStopShort == 3 ? 3000 : 4000));
                }
                else
                {
                    // The board move gets the symbol destination (−1 if unchanged) and the wild
                    // count minus one as the number index.
                    _planchette.QueueMove(PhantomUtil.PhantomGetTimeMS(), IsDoingFreeSpins, iSymbolDestinationID, iWildsDestination - 1);

                    if(iWildsDestination >= 1)
                    {
                        // Wilds start after _fSpinDuration. With 1775 ms, the glow fades up at
                        // 1775 ms and down at 2325 ms.
                        _wildFeature.Start(fTime, _fSpinDuration, reelSetToQuery, _mathModel_Game.GetWildPositions(iWildsDestination));
                        _sprites_BoardNumberGlows[iWildsDestination - 1].QueueFadeFromCurrent(fTime + _fSpinDuration, 1, 350);
                        _sprites_BoardNumberGlows[iWildsDestination - 1].QueueFadeFromCurrent(fTime + _fSpinDuration + 550, 0, 350);

                        // Reel 0 waits for the spin duration plus the wild-added animation, so the
                        // wild overlays are in place before any reel lands.
                        reelSetToQuery.StopReel(0, _fSpinDuration + _wildFeature.GetDurationForWildsAddedToReelsAnimation());
                        _sprite_PrecogTimer.QueueDummyAction(fTime, _fSpinDuration + _wildFeature.GetDurationForWildsAddedToReelsAnimation());
                    }
                }   
            }

            if(!IsDoingFreeSpins)
            {
                // Counts only base-game spins. A reload to 3 drops to 2 in the same call, so the
                // next symbol change comes three spins later. The cheat window label is refreshed
                // to match.
                _iNumOfSpinsRemainingForFeature--;
                CheatSetSpinsBeforeFeature(_iNumOfSpinsRemainingForFeature);
            }
        }

        private int GetSymbolDestinationID()
        {
            // When the board feature fires, the counter is reloaded and the large symbol is
            // flagged to change on the last landing, even if the new destination equals the old
            // one.
            if(_bTriggerBoardFeature)
            {
                _iNumOfSpinsRemainingForFeature = (mathModel as OuijaBoardOfFortuneMathModel).GetNumberOfSpinsBeforePlanchetteSymbolChange();
                _bChangeLargeSymbol = true;

                if(_bCheatNextPlanchetteBoardSymbolMovement)
                {
					return _iCheatNextPlanchetteBoardSymbolMovementDestinationID;					
                }
                else
                {
                    return _mathModel_Game.GetPlanchetteSymbolDestination();
                }
            }
            else
            {
                // −1 means the planchette keeps its current symbol this spin.
                return -1;
            }
        }

        private int GetNumOfPrecogWilds()
        {
            // Returns the cheat count or _iNumOfPrecogWilds, or −1 when neither gives wilds, so
            // zero wilds from the math model also yields −1.
            if(_bTriggerPrecogFeature)
            {
                if(_bCheatTriggerPrecogNextSpin)
                {
                    return _iCheatNextPlanchetteBoardMovementDestinationID + 1;
                }
                else
                {
                    return _iNumOfPrecogWilds;
                }
            }
            else
            {
                return -1;
            }
        }

        private void SetReelBackgrounds(bool bSwitchToFreeSpins)
        {
            // Replaces the five reel-frame layers in place; UpdateBonus calls this when the
            // transitions finish.
            if(bSwitchToFreeSpins)
            {
                _sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprites_FGReelBackgrounds[0]);
                _sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprites_FGReelBackgrounds[1]);
                _sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_FGReelBackgrounds[2]);
                _sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprites_FGReelBackgrounds[3]);
                _sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprites_FGReelBackgrounds[4]);
            }
            else
            {
                _sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprites_BGReelBackgrounds[0]);
                _sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprites_BGReelBackgrounds[1]);
                _sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_BGReelBackgrounds[2]);
                _sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprites_BGReelBackgrounds[3]);
                _sprite_ReelFrame.GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprites_BGReelBackgrounds[4]);
            }
        }

        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();

            // Landing and pay overlays update first, then the wild feature and anticipation, then
            // the wild pay sprites.
            UpdateReelSpecificSprite(_sprites_SymbolBonusLanding);
            UpdateReelSpecificSprite(_sprites_SymbolBonusPay);

            _wildFeature.Update();
            _sprite_SymbolBonusAnticipation.Update();

            UpdateRowSpecificSprite(_sprites_SymbolWildPayEnter);
            UpdateReelSpecificSprite(_sprites_SymbolWildPayLoop);
        }
            public override void RenderSymbolOverlayLayer()
            {
                base.RenderSymbolOverlayLayer();

                HydraReelSet reelSet = pListReelSets[IsDoingFreeSpins ? 1 : 0];

                // Wilds, anticipation and symbol overlays are drawn on the reel set that is
                // currently showing.
                if(m_eRenderState != RenderStates.SHOWING_PAYCHARTS || !_bDoingIntroMovie)
                {
                    _wildFeature.Draw();
                    _sprite_SymbolBonusAnticipation.Draw();

                    RenderRowSpecificSprite(_sprites_SymbolWildPayEnter, 0, reelSet);
                    RenderReelSpecificSprite(_sprites_SymbolWildPayLoop, 0, reelSet, false);
                    RenderReelSpecificSprite(_sprites_SymbolBonusLanding, 10, reelSet, true);
                    RenderReelSpecificSprite(_sprites_SymbolBonusPay, 10, reelSet, false);
                }
            }

        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();

            // The large-symbol pay labels and the obscuring effect update here; the intro movie is
            // advanced at the end of this layer.
            for (int i = 0; i < _sprites_LargeSymbolPayAmounts.Length; i++)
            {
                _sprites_LargeSymbolPayAmounts[i].Update();
            }

            _sprite_LargeSymbolObscuringAnimation.Update();
            UpdateIntroMovie();
        }
            public override void RenderGameOverlay()
            {
                base.RenderGameOverlay();

                for (int i = 0; i < _sprites_LargeSymbolPayAmounts.Length; i++)
                {
                    _sprites_LargeSymbolPayAmounts[i].Draw();
                }

                // The large symbol is drawn over its pay labels, the obscuring animation over it,
                // and the planchette over both.
                _sprite_LargeSymbol.Draw();
                _sprite_LargeSymbolObscuringAnimation.Draw();

                _planchette.Draw();

                // During the intro, the free-spin plate and ambient effect are drawn again above
                // the game, with the movie between its background and foreground boxes.
                if(_bDoingIntroMovie)
                {
                    spriteFreeSpinReelPlate.Draw();
                    _sprite_FGAmbientEFX.Draw();
                    _sprite_IntroMovieBackground.Draw();
                    _sprite_IntroMovie.Draw();
                    _sprite_IntroMovieForeground.Draw();
                }

                // Managed sprites and the change-bet flash draw last, so they sit on top of this
                // layer.
                _spriteManager.DrawManagedSprites();
                _sprite_ChangeBetWarningExitBackground.Draw();
                _sprite_ChangeBetWarningExitParticle.Draw();
            }

        public override void RenderCelebrationsOverlayLayer()
        {
            base.RenderCelebrationsOverlayLayer();

            // Both transitions draw in the celebration layer, above the game overlay.
            _ouijaBoardOfFortuneTransIn.Draw();
            _ouijaBoardOfFortuneTransOut.Draw();
        }

        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();

            _sprite_SFX.Update();

            _sprite_LargeSymbol.Update();
            _planchette.Update();

            // Keeps the precog timer's dummy action running while the first reel stop is delayed.
            _sprite_PrecogTimer.Update();

            _ouijaBoardOfFortuneTransIn.Update();
            _ouijaBoardOfFortuneTransOut.Update();

            // The change-bet popup updates here.
            _adaptablePopup_ChangeBet.Update();

            _spriteManager.UpdateManagedSprites();

            _sprite_ChangeBetWarningExitParticle.Update();
            _sprite_ChangeBetWarningExitBackground.Update();
        }

        public override void DoSkillStop()
        {
            // Skill stop does nothing while a precog feature is pending, so the delayed first stop
            // and the wild animation cannot be cut short. Otherwise it stops the anticipation
            // sound and defers to the base.
            if (!_bTriggerPrecogFeature)
            {
                _sprite_SymbolBonusAnticipation.ClearActionsQueue();
                _sprite_SymbolBonusAnticipation.StopAnimation();
                _sprite_SymbolBonusAnticipation.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_OJ2Anticipation);

                base.DoSkillStop();
            }
        }

        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            // Reel 4 is the last reel; landings on reels 0–3 stop the next reel, and reel 4
            // finishes the spin.
            int iStopFunctionReel = 4;
            int iNextReelForAnticipationPurpose = reelID + 1;
            HydraReelSet reelSet = pListReelSets[reelSetID];

            // Play the bonus landing animation on reel 2, 3, 4
            if ((reelID == 1 && m_nBonusTriggerSoundsPlayed == 0) || (reelID == 2 && m_nBonusTriggerSoundsPlayed == 1) || (reelID == 3 && m_nBonusTriggerSoundsPlayed == 2))
            {
                if (HandleLandingAnimation(_sprites_SymbolBonusLanding, 10, reelSet, reelID))
                {
                    // Uses the landing count before it is increased, so the first landing plays
                    // trigger sample 0, the second sample 1 and the third sample 2.
                    HandleLandingSound(_assetMap_Game.samples_OJ2BonusTrigs, m_nBonusTriggerSoundsPlayed);
                    m_nBonusTriggerSoundsPlayed++;
                }
            }

            if(reelID < iStopFunctionReel)
            {
                // Bonus symbols on reels 1 and 2 with no skill stop start anticipation, and reel 3
                // waits 1250 ms instead of the usual 150 ms.
                if(reelID == 2 && m_nBonusTriggerSoundsPlayed == 2 && !m_bDoingSkillStop)
                {
                    _sprite_SymbolBonusAnticipation.StartAnimation();
                    _sprite_SymbolBonusAnticipation.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_OJ2Anticipation);

                    reelSet.StopReel(iNextReelForAnticipationPurpose, 1250);
                }
                else
                {
                    reelSet.StopReel(iNextReelForAnticipationPurpose, 150);
                }
            }
            else
            {
                // Last reel: anticipation ends whether or not it started.
                _sprite_SymbolBonusAnticipation.StopAnimation();

                if(_bChangeLargeSymbol)
                {
                    // On a skill stop the planchette is moved to its destination at once, so the
                    // texture swap below matches what it points at.
                    if(m_bDoingSkillStop)
                    {
                        _planchette.FinishMovement();
                    }

                    _sprite_LargeSymbolObscuringAnimation.StartAnimation();
                    // The new texture shows 150 ms after the obscuring animation starts, hiding
                    // the swap; the flag is cleared so later landings do not repeat it.
                    _sprite_LargeSymbol.QueueChangeTexture(PhantomUtil.PhantomGetTimeMS() + 150, _textures_SymbolTextures[_planchette.GetDestinationID()]);
                    _assetMap_Game.sample_OJ2Feature1.Play();
                    _bChangeLargeSymbol = false;
                }

                if(!IsDoingFreeSpins)
                {
                    // Base game only: symbols matching the planchette destination get the highest
                    // symbol pay before wins are evaluated.
                    SetHighestPayingSymbolPays();
                }
            }
        }
            
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);

            float fTime = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet reelSet = pListReelSets[IsDoingFreeSpins ? 1 : 0];
            // Reads the line currently being shown from the active reel set.
            WinningLineInfo info = reelSet.GetCurrentWinningLines().At(reelSet.GetCurrentWinningLineIndex());

            // For normal lines, the first winningSymbolCount reels of the payline shape are
            // walked; payline shape values are used as reel rows.
            if (info.winningLineType != WinningLineTypes.SPECIFIC_SYMBOLS)
            {
                int[] iPaylineShape = reelSet.GetPaylineShape(info.paylineIndex);

                for (int i = 0; i < info.winningSymbolCount; i++)
                {
                    // A wild overlay wins over the symbol underneath, so a position the precog
                    // feature covered always plays the wild animation.
                    if(_wildFeature.WildOverlayedAtPosition(i, iPaylineShape[i]))
                    {
                        PlayWildPayAnimation(fTime, i, iPaylineShape[i], reelSet);
                    }
                    else
                    {
                        switch(reelSet.GetSymbolImageIndex(i, iPaylineShape[i]))
                        {
                            case 0:
                                // Wild symbol
                                PlayWildPayAnimation(fTime, i, iPaylineShape[i], reelSet);
                                break;
                            case 1:
                                //Symbol A symbol
                                reelSet.GetReel(i).GetReelSymbol(iPaylineShape[i]).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                                break;
                            default:
                                // A symbol of id 2–9 bounces only in the base game, when its id
                                // equals the planchette destination.
                                if(ShouldUseAganosticPay(reelSet.GetSymbolImageIndex(i, iPaylineShape[i])))
                                {
                                    SetScalingBounceForSymbol(reelSet.GetReel(i).GetReelSymbol(iPaylineShape[i]));
                                }

                                break;
                        }
                    }
                }
            }
            else
            {
                // Bonus lines list their paying symbols explicitly; only id 10 has a pay
                // animation.
                for(int i = 0; i < info.GetPayingSymbolsInPayline().Count; i++)
                {
                    int iSymbolIndexInPayline = info.GetPayingSymbolsInPayline().At(i).GetIndex();

                    switch(iSymbolIndexInPayline)
                    {
                        case 10:
                            // Bonus symbol
                            PlayPayAnimation(fTime, _sprites_SymbolBonusPay, info.GetPayingSymbolsInPayline().At(i).SymbolPosition.reel, info.GetPayingSymbolsInPayline().At(i).SymbolPosition.row, reelSet);
                            break;
                    }
                }
            }
        }

        private void SetScalingBounceForSymbol(HydraSymbol symbolToScale)
        {
            // Frame counts at 30 fps: scale up 7 frames, down 3 (10 − 7), hold 30 (40 − 10) and
            // settle 15 (55 − 40), 55 frames in all. For example 7 frames is about 233 ms.
            float m_fLastScaleTime = HydraTime.Time;
            float fTimeToScaleUp = 7;
            float fTimeToScaleDown = 10 - fTimeToScaleUp;
            float fAmountOfBlinks = 40 - (fTimeToScaleUp + fTimeToScaleDown);
            float fTimeToIdleAfterBlinking = 55 - (fTimeToScaleUp + fTimeToScaleDown + fAmountOfBlinks);

            // The bounce is applied to the symbol's first AE comp animation sprite, which must
            // exist for this symbol.
            PhantomSprite symbol = symbolToScale.GetAECompSymbolAnimations()[0];

            // Each step starts where the previous one ended: 1 → 1.1, 1.1 → 1.08, hold at 1.08,
            // then 1.08 → 1.
            symbol.QueueScale(m_fLastScaleTime, 1f, 1.1f, ConvertFramesToTime(fTimeToScaleUp));
            m_fLastScaleTime += ConvertFramesToTime(fTimeToScaleUp);
            symbol.QueueScale(m_fLastScaleTime, 1.1f, 1.08f, ConvertFramesToTime(fTimeToScaleDown));
            m_fLastScaleTime += ConvertFramesToTime(fTimeToScaleDown);
            symbol.QueueScale(m_fLastScaleTime, 1.08f, 1.08f, ConvertFramesToTime(fAmountOfBlinks));
            m_fLastScaleTime += ConvertFramesToTime(fAmountOfBlinks);
            symbol.QueueScale(m_fLastScaleTime, 1.08f, 1f, ConvertFramesToTime(fTimeToIdleAfterBlinking));
        }

        private float ConvertFramesToTime(float frames)
        {
            // About 33.3 ms per frame; 30 frames give 1000 ms.
            return (1000f / 30f) * frames;
        }

        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, HydraReelSet reelSetIDToQuery)
        {
            // Builds the free-spins trigger line by collecting every bonus symbol on rows 1
            // through the visible row count of each reel.
            PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol winningHydraSymbol = null;
            int reel, row;
            WinningLineInfo bonusWinningLineInfo = new WinningLineInfo();
            bonusWinningLineInfo.winningLineType = pBonusInfo.line.winningLineType;

            for(reel = 0; reel < reelSetIDToQuery.GetNumberOfReels(); reel++)
            {
                for(row = 1; row < reelSetIDToQuery.GetNumberOfVisibleRowsForReel(reel) + 1; row++)
                {
                    winningHydraSymbol = reelSetIDToQuery.GetHydraSymbolImage(reel, row);
                    // Only the free-spins bonus info collects symbols; any other info gets an
                    // empty line with a count of 0.
                    if(pBonusInfo == _bonusInfo_FreeSpins && winningHydraSymbol.IsBonusSymbol())
                    {
                        bonusWinningLineInfo.AddSymbolOfInterest(reel, row);
                        bonusWinningLineInfo.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(reel, row));
                        bonusWinningLineInfo.SetWinningHydraSymbol(winningHydraSymbol);
                        winningSymbols.Add(winningHydraSymbol);
                    }
                }
            }

            bonusWinningLineInfo.winningSymbolCount = winningSymbols.Size();
            bonusWinningLineInfo.SetSymbolsInPayline(winningSymbols);
            bonusWinningLineInfo.payboxColor = GetColorForBonusPaybox();

            // The line is added to the reel set only when the bonus asks for payline info, which
            // is true for free spins.
            if(pBonusInfo.bNeedsToShowPaylineInfo)
            {
                reelSetIDToQuery.AddWinningLine(bonusWinningLineInfo);
            }

            // Replaces the bonus info's line object, so the winning line type copied at the start
            // is kept.
            pBonusInfo.line = bonusWinningLineInfo;
        }
        protected PhantomColor GetColorForBonusPaybox()
        {
            // Opaque orange: RGB 253, 140, 0 scaled to the 0–1 range.
            return new PhantomColor(253f / 255f, 140f / 255f, 0, 1);
        }

        //Set Up Functions - Payline Renderer
        private PhantomRect GetRectForReel(int iReelID)
        {
            // Reel 0 uses rect 2, and so on up to reel 4 with rect 6; an id outside 0–4 has no
            // entry.
            int[] iRectIndices = new int[] { 2, 3, 4, 5, 6 };
            
            return _assetMap_Game.Coords.GetRect(iRectIndices[iReelID]);
        }
        private HydraPaylineRenderer GetPaylineRenderer()
        {
            HydraPaylineRendererHD paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            // A new HD renderer with line thickness 4 is made per reel set, using the shared base
            // drawables.
            paylineRenderer.SetPaylineThickness(4);
            return paylineRenderer;
        }

        //Set Up Functions - Intro Movie
        private void StartIntroMovie()
        {
            // Timings in ms: the foreground fades in over 300; at 3370 the plate and background
            // fade out over 500 and the particles are killed, and the plate stops at 3870.
            float fTransitionTime = 300;
            float fLandingTime = 3370;
            float fHoldTime = 500;

            _bDoingIntroMovie = true;

            _sprite_IntroMovie.StartAnimation();
                spriteFreeSpinReelPlate.StartAnimation();
                spriteFreeSpinReelPlate.SetFadeLevel(1);

                _sprite_FGAmbientEFX.StartAnimation();

                _sprite_IntroMovieBackground.SetFadeLevel(0.5f);

            // Input stays disabled until UpdateIntroMovie ends the movie and broadcasts enable.
            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());

            spriteFreeSpinReelPlate.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + fLandingTime, 0, fHoldTime);
            spriteFreeSpinReelPlate.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + fLandingTime + fHoldTime);

            _sprite_FGAmbientEFX.QueueKillParticles(PhantomUtil.PhantomGetTimeMS() + fLandingTime);

            _sprite_IntroMovieBackground.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + fLandingTime, 0, fHoldTime);
            _sprite_IntroMovieForeground.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1, 0, fTransitionTime);

            // The timer runs for the full intro animation and marks its natural end.
            _sprite_IntroMovieTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _sprite_IntroMovie.GetAEComp().GetAnimationDuration());
        }

        private void UpdateIntroMovie()
        {
            if(_bDoingIntroMovie)
            {
                _sprite_IntroMovieTimer.Update();
                _sprite_IntroMovie.Update();
                _sprite_IntroMovieBackground.Update();
                _sprite_IntroMovieForeground.Update();

                // The intro ends when the timer completes, when the mouse button is released, or
                // at once when insta spins are on.
                if((_sprite_IntroMovieTimer.ActionsComplete() || PhantomUtil.IsMouseButtonUp()) || bInstaSpinsEnabled)
                {
                    // Every queued action is cleared first, so no fade or stop from
                    // StartIntroMovie fires after the state is forced below.
                    _sprite_IntroMovieTimer.ClearActionsQueue();

                    spriteFreeSpinReelPlate.ClearActionsQueue();
                    _sprite_FGAmbientEFX.ClearActionsQueue();
                    _sprite_IntroMovieBackground.ClearActionsQueue();
                    _sprite_IntroMovie.ClearActionsQueue();
                    _sprite_IntroMovieForeground.ClearActionsQueue();

                    spriteFreeSpinReelPlate.SetFadeLevel(0);
                    spriteFreeSpinReelPlate.StopAnimation();
                    
                    _sprite_FGAmbientEFX.KillParticles();
                    _sprite_FGAmbientEFX.GetParticleSystem().StopAnimating();

                    _sprite_IntroMovieBackground.SetFadeLevel(0);

                    _sprite_IntroMovie.SetVisible(false);
                    _sprite_IntroMovie.StopAnimation();

                    _sprite_IntroMovieForeground.SetFadeLevel(0);

                    _bDoingIntroMovie = false;

                    // Pairs with the disable broadcast in StartIntroMovie.
                    SlotEventDispatcher.Broadcast(new SlotEventEnableInput());
                }
            }
        }

        //Set Up Functions - General Functions
        private bool HandleLandingAnimation(PhantomSprite[] sprites_Landing, int iSym, HydraReelSet reelSet, int iReel)
        {
            bool bPlay = false;

            // Only the bonus symbol (id 10) can have a landing; any other id returns false.
            if (iSym == 10)
            {
                // control symbols (bonus symbols)
                if (reelSet.GetNumberOfSymbolsOnReel(iReel, iSym) > 0)
                {
                    bPlay = true;
                }
            }

            if (bPlay)
            {
				// With insta spins on, the animation is skipped but true is still returned, so the
				// landing count and trigger sounds still advance.
				if (!bInstaSpinsEnabled)
				{
					PlayLandingAnimation(sprites_Landing[iReel], iSym, reelSet, iReel);
				}
                return true;
            }

            return false;
        }

        private void PlayLandingAnimation(PhantomSprite sprite, int iSymID, HydraReelSet reelSet, int iReel)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // The sprite is placed on the row where the symbol landed, fades in and starts 350 ms
            // later, and fades out when its animation ends.
            sprite.StopAnimation();
            sprite.QueueFade(fTime + 350, 0, 1, 1);
            sprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReel, reelSet.GetSymbolRowOnReel(iReel, iSymID)));
            sprite.QueueStartAnimation(fTime + 350);
            sprite.QueueFade(fTime + sprite.GetAEComp().GetAnimationDuration() + 350, 1, 0, 1);

            // Holds the end of the spin until the landing animation finishes: 350 ms plus the
            // animation duration from now.
            DelayEndOfSpin = fTime + 350 + sprite.GetAEComp().GetAnimationDuration();
        }

        private void PlayLandingParticle(PhantomSprite sprite, int iSymID, HydraReelSet reelSet, int iReel)
        {
            // Same sequence as PlayLandingAnimation, but timed by the particle system's asset
            // duration.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            sprite.StopAnimation();
            sprite.QueueFade(fTime + 350, 0, 1, 1);
            sprite.SetMidPosition(reelSet.GetSymbolMidPosition(iReel, reelSet.GetSymbolRowOnReel(iReel, iSymID)));
            sprite.QueueStartAnimation(fTime + 350);
            sprite.QueueFade(fTime + sprite.GetParticleSystem().GetAssetDuration() + 350, 1, 0, 1);

            DelayEndOfSpin = fTime + 350 + sprite.GetParticleSystem().GetAssetDuration();
        }
        
        private void RenderReelSpecificSprite(PhantomSprite[] sprites, int iSym, HydraReelSet reelSet, bool bLandingSym)
        {
            for (int i = 0; i < 5; i++)
            {
                // While a landing animation is queued, its position is re-read each frame so it
                // follows the symbol as the reel settles.
                if (!sprites[i].ActionsComplete() && bLandingSym)
                {
                    sprites[i].SetMidPosition(GetRealPositionForSymbolOnReel(i, iSym, reelSet));
                }

                sprites[i].Draw();
            }
        }

        private void RenderRowSpecificSprite(PhantomSprite[][] sprites, int iSym, HydraReelSet reelSet)
        {
            for (int i = 0; i < 5; i++)
            {
                for(int j = 0; j < 4; j++)
                {
                    sprites[i][j].Draw();
                }
            }
        }

        private void UpdateReelSpecificSprite(PhantomSprite[] sprites)
        {
            for (int i = 0; i < 5; ++i)
            {
                if(sprites != null)
                {
                    sprites[i].Update();
                }
            }
        }

        private void UpdateRowSpecificSprite(PhantomSprite[][] sprites)
        {
            for (int i = 0; i < 5; i++)
            {
                for(int j = 0; j < 4; j++)
                {
                    sprites[i][j].Update();
                }
            }
        }

        private void HandleLandingSound(PhantomSample[] samples_Land, int iIndex)
        {
            samples_Land[iIndex].Play();
        }

        private void PlayPayAnimation(float fTime, PhantomSprite[] sprites, int iReel, int iRow, HydraReelSet reelSet)
        {
            // Pay overlays sit on the given reel and row; clearing the queue restarts any pay
            // still running on that reel.
            sprites[iReel].SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iRow));
            
            sprites[iReel].ClearActionsQueue();
            sprites[iReel].QueueFadeFromCurrent(fTime, 1, 0);
            sprites[iReel].QueueKillParticles(fTime);
            sprites[iReel].QueueStartAnimation(fTime);
            // The pay stops and hides itself after one pass of its animation.
            sprites[iReel].QueueStopAnimation(fTime + sprites[iReel].GetAEComp().GetAnimationDuration());
            sprites[iReel].QueueFadeFromCurrent(fTime + sprites[iReel].GetAEComp().GetAnimationDuration(), 0, 0);
        }

        private void PlayWildPayAnimation(float fTime, int iReel, int iRow, HydraReelSet reelSet)
        {
            // A visible enter sprite means this position already played its entry, so the per-reel
            // loop sprite plays instead.
            if(_sprites_SymbolWildPayEnter[iReel][iRow - 1].GetFadeLevel() > 0)
            {
                _sprites_SymbolWildPayLoop[iReel].SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iRow));

                _sprites_SymbolWildPayLoop[iReel].ClearActionsQueue();
                _sprites_SymbolWildPayLoop[iReel].QueueFadeFromCurrent(fTime, 1, 0);
                _sprites_SymbolWildPayLoop[iReel].QueueKillParticles(fTime);
                _sprites_SymbolWildPayLoop[iReel].QueueStartAnimation(fTime);
                // The loop fades out after the particle duration of its layer 1 replacement
                // sprite.
                _sprites_SymbolWildPayLoop[iReel].QueueFadeFromCurrent(fTime + _sprites_SymbolWildPayLoop[iReel].GetAEComp().GetLayer(1).GetReplacementSprite().GetParticleSystem().GetAssetDuration(), 0, 0);
            }
            else
            {
                // First win for this position: the enter sprite fades in and plays. It stays
                // visible afterwards, which sends the next win here to the loop path.
                _sprites_SymbolWildPayEnter[iReel][iRow - 1].SetMidPosition(reelSet.GetSymbolMidPosition(iReel, iRow));

                _sprites_SymbolWildPayEnter[iReel][iRow - 1].ClearActionsQueue();
                _sprites_SymbolWildPayEnter[iReel][iRow - 1].QueueFadeFromCurrent(fTime, 1, 0);
                _sprites_SymbolWildPayEnter[iReel][iRow - 1].QueueStartAnimation(fTime);
            }
        }

        private PhantomPoint GetRealPositionForSymbolOnReel(int iReelID, int iSym, HydraReelSet reelSet)
        {
			//In here to account for bulging symbols.
            return reelSet.GetSymbolMidPosition(iReelID, reelSet.GetSymbolRowOnReel(iReelID, iSym)).Add(new PhantomPoint(0, reelSet.GetReel(iReelID).fCurrentYOffset));
        }
        
        private bool ShouldUseAganosticPay(int iSymbolID)
        {
            // Boosted pays apply only in the base game.
            if(IsDoingFreeSpins)
            {
                return false;
            }

            // True only for ids 1–9 equal to the planchette destination; ids 0 and 10 are never
            // boosted.
            int iDestinationId = _planchette.GetDestinationID();

            switch(iSymbolID)
            {
                case 1: //symbol 1
                    if(iDestinationId == iSymbolID) { return true; } else { return false; }

                case 2: //symbol 2
                    if(iDestinationId == iSymbolID) { return true; } else { return false; }

                case 3: //symbol 3
                    if(iDestinationId == iSymbolID) { return true; } else { return false; }

                case 4: //symbol 4
                    if(iDestinationId == iSymbolID) { return true; } else { return false; }

                case 5: //symbol 5
                    if(iDestinationId == iSymbolID) { return true; } else { return false; }

                case 6: //symbol 6
                    if(iDestinationId == iSymbolID) { return true; } else { return false; }

                case 7: //symbol 7
                    if(iDestinationId == iSymbolID) { return true; } else { return false; }

                case 8: //symbol 8
                    if(iDestinationId == iSymbolID) { return true; } else { return false; }

                case 9: //symbol 9
                    if(iDestinationId == iSymbolID) { return true; } else { return false; }

                default:
                    return false;
            }
        }

        private void SetHighestPayingSymbolPays()
        {
            // Rows 1–4 of each reel are checked, and matching reel symbols get the highest symbol
            // pay.
            HydraReelSet reelSet = IsDoingFreeSpins ? pListReelSets[1] : pListReelSets[0];

            for(int reel = 0; reel < 5; reel++)
            {
                for(int row = 1; row <= 4; row++)
                {
                    if(ShouldUseAganosticPay(reelSet.GetReel(reel).GetReelSymbol(row).GetIndex()))
                    {
                        reelSet.GetReel(reel).GetReelSymbol(row).SetSymbolPay(_mathModel_Game.GetHighestSymbolPay());
                    }
                }
            }
        }

        //Functions for Add Bonus Rounds to Queue!
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            // Movement is finished before pays, so the planchette rests on its destination.
            _planchette.FinishMovement();

            #region Set Precog Symbols to Wild!
            // Converts each position the precog feature covered into a wild with wild pays,
            // overriding any boosted pay set on the last landing.
            if(_bTriggerPrecogFeature)
            {
                int reel, row;
                HydraReelSet reelSet = GetReelSet(IsDoingFreeSpins ? 1 : 0);

                for(reel = 0; reel < 5; ++reel)
                {
                    for(row = 1; row <= 4; ++row)
                    {
                        if(_wildFeature.WildOverlayedAtPosition(reel, row))
                        {
                            reelSet.GetReel(reel).GetReelSymbol(row).SetWildBehavior(true, true);
                            reelSet.GetReel(reel).GetReelSymbol(row).SetSymbolPay(mathModel.GetHydraSymbolPays(INFORMATION.SYMBOL_WILD));

                            if(!IsDoingFreeSpins)
                            {
                                // Only base-game conversions are recorded, so CalibrateNormalSpins
                                // can restore them after free spins.
                                _bWildsOnMainReelSet[reel][row - 1] = true;
                            }
                        }
                    }
                }
            }
            #endregion

            // Three counted landings on reels 1, 2 and 3 trigger the bonus. The trigger line is
            // always built from set 0, and the transition-in is queued ahead of the free spins.
            if(m_nBonusTriggerSoundsPlayed >= 3)
            {
                StopAmbientAndStoryboardMusic(150);

                SetWinningLinesForBonus(_bonusInfo_FreeSpins, GetReelSet(0));
                
                theQueue.Add(_bonusInfo_TransIn);
                theQueue.Add(_bonusInfo_FreeSpins);
            }
        }
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            // The transition-out is queued only after the last free spin.
            if(IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                theQueue.Add(_bonusInfo_TransOut);
            }
        }

        //Functions for Init/Update/Cleanup of Each Bonus Round
        public override void InitBonus()
        {
            base.InitBonus();

            switch (GetCurrentBonusID())
            {
                // Transition-in: reels 1–3 play the bonus pay at the row where set 0 shows symbol
                // 10. The transition lasts as long as the reel 0 pay animation, which uses the
                // same asset.
                case 0:
                {
                    // Start transition in animation
                    for (int i = 1; i < 4; i++)
                    {
                        _sprites_SymbolBonusPay[i].SetMidPosition(pListReelSets[0].GetSymbolMidPosition(i, pListReelSets[0].GetSymbolRowOnReel(i, 10)));
                        
                        _sprites_SymbolBonusPay[i].QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0);
                        _sprites_SymbolBonusPay[i].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                    }

                    _sprite_SFX.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_OJ2Bonus);
                    _ouijaBoardOfFortuneTransIn.Start(_sprites_SymbolBonusPay[0].GetAEComp().GetAnimationDuration());
                    break;
                }
                case 2:
                {
                    // Start transition out animation with score
                    string sTotalFreeSpinWin = HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);

                    _ouijaBoardOfFortuneTransOut.Start(sTotalFreeSpinWin);

                    pSlotCelebrationManager.StopFreeSpinMusic(150);
                    // The ambient effect stops and its particles are killed 775 ms into the
                    // transition-out.
                    _sprite_FGAmbientEFX.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + 775);
                    _sprite_FGAmbientEFX.QueueKillParticles(PhantomUtil.PhantomGetTimeMS() + 775);

                    break;
                }
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            // Game layers keep updating during transitions, so reels and overlays stay animated
            // behind them.
            UpdateGameLayers();

            switch (GetCurrentBonusID())
            {
                case 0:
                {
                    // If transition in animation is done, trigger end bonus
                    if(_ouijaBoardOfFortuneTransIn.GetBonusCompleted())
                    {
                        // When the transition finishes, the reel frame switches to free-spin
                        // backgrounds before the payout check closes the bonus.
                        SetReelBackgrounds(true);

                        CheckPayoutStatus();
                    }

                    break;
                }
                case 2:
                {
                    // If transition out animation is done, trigger end bonus
                    if(_ouijaBoardOfFortuneTransOut.GetBonusCompleted())
                    {
                        // When the transition-out finishes, the reel frame returns to base
                        // backgrounds before the payout check.
                        SetReelBackgrounds(false);

                        CheckPayoutStatus();
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// No transition duration when leaving free-spin mode.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration() { return 0; }
		protected override float GetTransitionOutOfFreeSpinsFadeDuration() { return 0; } //We want our freespin transition straight cut, because an interruption would mess up the balance update animation.

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();

            // Hides and deactivates set 0 and shows set 1, so only one set ever broadcasts line
            // info.
            GetReelSet(0).SetIsActive(false);
            GetReelSet(0).SetIsVisible(false);
            GetReelSet(0).SetDoBroadcastLineInfo(false);

            GetReelSet(1).SetIsActive(true);
            GetReelSet(1).SetIsVisible(true);
            GetReelSet(1).SetDoBroadcastLineInfo(true);

            _sprite_FGAmbientEFX.StartAnimation();
            _sprite_FGOuijaBoard.SetFadeLevel(1);
            
            // The planchette moves to its free-spin position, and the large symbol follows its
            // free-spin destination id.
            _planchette.MoveToFreeSpinsPosition(PhantomUtil.PhantomGetTimeMS(), 0);
            _sprite_LargeSymbol.QueueChangeTexture(PhantomUtil.PhantomGetTimeMS(), _textures_SymbolTextures[_planchette.GetFreeSpinsDestinationID()]);

            // Clears the bonus pays started in InitBonus on reels 1–3.
            for(int i = 1; i < 4; i++)
            {
                _sprites_SymbolBonusPay[i].ClearActionsQueue();
                _sprites_SymbolBonusPay[i].QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 0, 0);
                _sprites_SymbolBonusPay[i].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
            }

            // Free spins start without base-game wild overlays; _bWildsOnMainReelSet is left alone
            // for the return.
            _wildFeature.Reset();
            ClearWildPayAnimations();
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            GetReelSet(0).SetIsActive(true);
            GetReelSet(0).SetIsVisible(true);
            GetReelSet(0).SetDoBroadcastLineInfo(true);

            // The payline cycle on set 1 is ended before the set is hidden.
            GetReelSet(1).EndPaylineCycle();
            GetReelSet(1).SetIsActive(false);
            GetReelSet(1).SetIsVisible(false);
            GetReelSet(1).SetDoBroadcastLineInfo(false);

            _sprite_FGOuijaBoard.SetFadeLevel(0);

            // The planchette returns to the base-game destination, and the large symbol texture
            // follows it.
            _planchette.MoveFromFreeSpinsPosition(PhantomUtil.PhantomGetTimeMS(), 0);
            _sprite_LargeSymbol.QueueChangeTexture(PhantomUtil.PhantomGetTimeMS(), _textures_SymbolTextures[_planchette.GetBaseGameDestinationID()]);

            _wildFeature.Reset();
            ClearWildPayAnimations();

            for(int reel = 0; reel < 5; ++reel)
            {
                for(int row = 1; row <= 4; ++row)
                {
                    // Restores wilds recorded before the bonus. A bonus symbol (id 10) keeps its
                    // art with a wild overlay and wild pays; any other symbol is replaced with the
                    // wild type.
                    if(_bWildsOnMainReelSet[reel][row - 1])
                    {
                        if(pListReelSets[0].GetSymbolImageIndex(reel, row) == 10)
                        {
                            _wildFeature.AddWildOverlayToReels(reel, row);

                            pListReelSets[0].GetReel(reel).GetReelSymbol(row).SetWildBehavior(true, true);
                            pListReelSets[0].GetReel(reel).GetReelSymbol(row).SetSymbolPay(mathModel.GetHydraSymbolPays(INFORMATION.SYMBOL_WILD));
                        }
                        else
                        {
                            pListReelSets[0].SetSymbolType(reel, row, INFORMATION.SYMBOL_WILD);
                        }
                    }
                }
            }
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Adds the wild stop cheat and a label showing the spins left before the planchette
            // symbol changes.
            pCheatWindow.AddCustomCheat("Wild Symbols", CheatWildSymbol);
            pCheatWindow.AddCustomCheat("Spins before feature: " + _iNumOfSpinsRemainingForFeature);
                _iCheatFeatureSpinsRemaningButtonID = pCheatWindow.GetLastCustomButtonIndex();

            // Each toggle is followed by its value button; button indices are saved so labels and
            // colours can be updated later.
            pCheatWindow.AddCustomCheat("Cheat Symbols", ToggleCheatSymbols, false);
                _iCheatNextPlanchetteBoardSymbolMovementButtonID = pCheatWindow.GetLastCustomButtonIndex();
                pCheatWindow.SetCheatTextColor(_iCheatNextPlanchetteBoardSymbolMovementButtonID, false);
            pCheatWindow.AddCustomCheat("Symbol B", IncrementCheatSymbolDestination, false);
                _iCheatNextPlanchetteBoardSymbolMovementDestinationButtonID = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Trigger Precog", ToggleCheatPrecog, false);
                _iCheatNextPlanchetteBoardMovementButtonID = pCheatWindow.GetLastCustomButtonIndex();
                pCheatWindow.SetCheatTextColor(_iCheatNextPlanchetteBoardMovementButtonID, false);
			pCheatWindow.AddCustomCheat("Number 1", IncrementCheatPrecogDestination, false);
                _iCheatNextPlanchetteBoardMovementDestinationButtonID = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Set FS to 1", SetFreeSpinsToOne);

            // Prepares reel stops that land the control symbol on both sets for the free-spin
            // cheat.
            CheatInitFreeSpins();
        }

        private void CheatSetSpinsBeforeFeature(int iNum)
        {
            // Keeps the cheat label in step with the counter after each base spin and each reset.
            pCheatWindow.SetCheatText(_iCheatFeatureSpinsRemaningButtonID, "Spins before feature: " + iNum);
        }

        private void CheatReelStops(int iSymbolID)
        {
            int reel;
            int[][] theReelStops = new int[5][];

            // Cheats the set that is currently active, so the same button works in free spins.
            HydraReelSet reelSet = GetReelSet(GetReelSet(0).GetIsActive() ? 0 : 1);

            for (reel = 0; reel < reelSet.GetNumberOfReels(); ++reel)
            {
                theReelStops[reel] = new int[1];
                // Each reel gets a random stop that lands the requested symbol, and the reel is
                // placed there before the stops are handed to the set.
                theReelStops[reel][0] = reelSet.GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(iSymbolID);
                reelSet.GetReel(reel).SetReelPosition(theReelStops[reel][0]);
            }

            reelSet.CheatAllReels(theReelStops);
            reelSet.SetReelsToCheat();
        }
            private void CheatWildSymbol(ButtonEvent e)
            {
                CheatReelStops(0);
            }
            
            private void ToggleCheatSymbols(ButtonEvent e)
            {
                // Turning the symbol cheat on turns the precog cheat off; the button colours show
                // both states.
                _bCheatNextPlanchetteBoardSymbolMovement = !_bCheatNextPlanchetteBoardSymbolMovement;

                if(_bCheatNextPlanchetteBoardSymbolMovement)
                {
                    _bCheatTriggerPrecogNextSpin = false;
                    pCheatWindow.SetCheatTextColor(_iCheatNextPlanchetteBoardMovementButtonID, _bCheatTriggerPrecogNextSpin);
                }

                pCheatWindow.SetCheatTextColor(_iCheatNextPlanchetteBoardSymbolMovementButtonID, _bCheatNextPlanchetteBoardSymbolMovement);
            }
            private void IncrementCheatSymbolDestination(ButtonEvent e)
            {
                _iCheatNextPlanchetteBoardSymbolMovementDestinationID++;

                if(_iCheatNextPlanchetteBoardSymbolMovementDestinationID > 9)
                {
                    _iCheatNextPlanchetteBoardSymbolMovementDestinationID = 2;
                }

                char sButtonMessage;

                switch(_iCheatNextPlanchetteBoardSymbolMovementDestinationID)
                {
                    case  2: sButtonMessage = 'B'; break;
                    case  3: sButtonMessage = 'C'; break;
                    case  4: sButtonMessage = 'D'; break;
                    case  5: sButtonMessage = 'E'; break;
                    case  6: sButtonMessage = 'F'; break;
                    case  7: sButtonMessage = 'G'; break;
                    case  8: sButtonMessage = 'H'; break;
                    case  9: sButtonMessage = 'I'; break;
                    default: sButtonMessage = 'W'; break;
                }

                pCheatWindow.SetCheatText(_iCheatNextPlanchetteBoardSymbolMovementDestinationButtonID, "Symbol " + sButtonMessage);
            }

            private void ToggleCheatPrecog(ButtonEvent e)
            {
                // Turning precog on turns the symbol cheat off, the mirror of ToggleCheatSymbols.
                _bCheatTriggerPrecogNextSpin = !_bCheatTriggerPrecogNextSpin;

                if(_bCheatTriggerPrecogNextSpin)
                {
                    _bCheatNextPlanchetteBoardSymbolMovement = false;
                    pCheatWindow.SetCheatTextColor(_iCheatNextPlanchetteBoardSymbolMovementButtonID, _bCheatNextPlanchetteBoardSymbolMovement);
                }

                pCheatWindow.SetCheatTextColor(_iCheatNextPlanchetteBoardMovementButtonID, _bCheatTriggerPrecogNextSpin);
            }
            private void IncrementCheatPrecogDestination(ButtonEvent e)
            {
                // Cycles 0–8 and wraps to 0; the label shows the value plus one, so Number 1–9.
                _iCheatNextPlanchetteBoardMovementDestinationID++;

                if(_iCheatNextPlanchetteBoardMovementDestinationID > 8)
                {
                    _iCheatNextPlanchetteBoardMovementDestinationID = 0;
                }

                pCheatWindow.SetCheatText(_iCheatNextPlanchetteBoardMovementDestinationButtonID, "Number " + (_iCheatNextPlanchetteBoardMovementDestinationID + 1));
            }

            private void CheatInitFreeSpins()
            {
                int reelset, reel;
                HydraReelSet reelSet;
                int[][][] theReelStops = new int[2][][];

                // Two reel sets with five reels each, one control-symbol stop per reel.
                for (reelset = 0; reelset < 2; ++reelset)
                {
                    theReelStops[reelset] = new int[5][];
                    reelSet = GetReelSet(reelset);
                    for (reel = 0; reel < theReelStops[reelset].Length; ++reel)
                    {
                        theReelStops[reelset][reel] = new int[1];
                        theReelStops[reelset][reel][0] = reelSet.GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(INFORMATION.SYMBOL_CONTROL_SYM);
                    }
                }
                pCheatWindow.ActivateFreeSpinCheat(theReelStops);
            }
                private void SetFreeSpinsToOne(ButtonEvent e)
                {
                    // Sets the inherited free-spin count to 1.
                    m_iNumberOfFreeSpins = 1;
                }

        //Warning Interfaces
        public override bool WarnOnBetChangeTypeRequest(SlotBetChangeTypes type, long value)
        {
            // Warns only for per-line and max-bet changes outside free spins; a max-bet request
            // when already at max is ignored.
            if (type != SlotBetChangeTypes.TOTAL_BET && !IsDoingFreeSpins)
            {
                if ((type == SlotBetChangeTypes.MAX_BET && m_iBetPerLine != m_iMaxBetPerLine) || (type != SlotBetChangeTypes.MAX_BET))
                {
                    if (m_eGameState == GameStates.PLACING_BETS)
                    {
                        // While bets are being placed, the counter is reloaded even when no
                        // warning follows, so any qualifying bet change restarts the countdown.
                        _iNumOfSpinsRemainingForFeature = (mathModel as OuijaBoardOfFortuneMathModel).GetNumberOfSpinsBeforePlanchetteSymbolChange();
                        CheatSetSpinsBeforeFeature(_iNumOfSpinsRemainingForFeature);

                        // A warning is needed only when the planchette points at something other
                        // than SYMBOL_A.
                        if(_planchette.GetDestinationID() != INFORMATION.SYMBOL_A)
                        {        
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// An award is pending whenever the planchette destination is not SYMBOL_A.
        /// </summary>
        public override bool HasSpecialAwardPending(){ return !(_planchette.GetDestinationID() == INFORMATION.SYMBOL_A); }
        protected override void DoCashOut(bool bForceCashOut)
        {
			// Cash-out goes ahead when nothing is pending or when forced. Otherwise the warning is
			// shown once, unless it is already open, and the cash-out is remembered.
			if(!HasSpecialAwardPending() || bForceCashOut)
			{
				base.DoCashOut(bForceCashOut);
			}
			else if(!_adaptablePopup_ChangeBet.IsEnabled)
			{
				_bHasWarningInterruptedCashOut = true;
                ShowChangeBetWarningInterface(SlotBetChangeTypes.BET_PER_LINE, m_iBetPerLine);
			}
        }

        public override void HandleWarningDecision(SlotEvent e)
        {
            base.HandleWarningDecision(e);

            switch(e.eventType)
            {
                case SlotEventTypes.WARNING_DECISION:
                    // Declining the change drops the held cash-out, while accepting keeps the flag
                    // set.
                    if(!(e as SlotEventChangeBetWarningDecision).bChange)
					{
						_bHasWarningInterruptedCashOut = false;
                    }

                    break;
            }
        }

        public override void ShowChangeBetWarningInterface(SlotBetChangeTypes changeType, long changeValue)
        {
            // Button interactions are rebuilt for this change type and value, then the popup opens
            // with its sound and a veto event is broadcast.
            SetupChangeBet(changeType, changeValue);
            _adaptablePopup_ChangeBet.Enable();
            _assetMap_Game.sample_OJ2ChangeBet.Play();
			SlotEventDispatcher.Broadcast(new SlotEventVetoHasBeenCalled());
        }
        protected override bool IsChangeBetWarningInterfaceVisible()
        {
            if(_adaptablePopup_ChangeBet.IsEnabled)
            {
                return true;
            }

            return false;
        }

        private void SetupChangeBet(SlotBetChangeTypes changeType, long changeVal)
        {
            // Old buttons are cleared first so repeated warnings do not stack interactions.
            _adaptablePopup_ChangeBet.ClearInteractions();
            SlotEvent warningDecisionEventDisable = new SlotEventChangeBetWarningDecision(false, changeType, 0);
            SlotEvent warningDecisionEventChange = new SlotEventChangeBetWarningDecision(true, changeType, changeVal);

            // Cancel hides the warning, re-enables input and broadcasts a no-change decision
            // carrying 0.
            List<IInteraction> onCancelInteractions = 
                new List<IInteraction>
                {
                    new ActionInteraction(FadeOutChangeBetWarning),
                    new ActionInteraction(BroadcastInputEnabled),
                    new BroadcastInteraction(warningDecisionEventDisable)
                };

            // Agree runs the accept animations (reel reset and planchette reset), hides the
            // warning and broadcasts the change with its value.
            List<IInteraction> onAgreeInteractions =
                new List<IInteraction>
                {
                    new ActionInteraction(StartAcceptAnimations),
                    new ActionInteraction(FadeOutChangeBetWarning),
                    new BroadcastInteraction(warningDecisionEventChange)
                };

            // Cancel sits in rect 37 and agree in rect 36; both use the shared press and
            // mouse-over sounds.
            _adaptablePopup_ChangeBet.AddInteraction(new SimpleButton(_assetMap_Game.Coords.GetRect(37), new CompoundInteraction(onCancelInteractions), null, 
				_assetMap_Game.GetChangeBetButtonSampleModule(assetMap_OIPBase.pSample_ButtonPressed), _assetMap_Game.GetChangeBetButtonSampleModule(assetMap_OIPBase.pSample_ButtonMouseOver)));
            _adaptablePopup_ChangeBet.AddInteraction(new SimpleButton(_assetMap_Game.Coords.GetRect(36), new CompoundInteraction(onAgreeInteractions), null, 
				_assetMap_Game.GetChangeBetButtonSampleModule(assetMap_OIPBase.pSample_ButtonPressed), _assetMap_Game.GetChangeBetButtonSampleModule(assetMap_OIPBase.pSample_ButtonMouseOver)));
        }

        public override void ResetSavedData()
		{
			base.ResetSavedData();

			// A cash-out held by the warning runs here, forced past the pending-award check, and
			// the flag is cleared first so it runs only once.
			if(_bHasWarningInterruptedCashOut)
			{
				_bHasWarningInterruptedCashOut = false;
				base.DoCashOut(true);
			}
        }
            private void FadeOutChangeBetWarning()
            {
                // Closes the popup and hides the inherited warning interface.
                _adaptablePopup_ChangeBet.Disable();
                pSlotChangeBetWarningInterface.Hide();
            }
            private void StartAcceptAnimations()
            {
                _sprite_ChangeBetWarningExitParticle.GetParticleSystem().StartAnimating();
                // The white flash jumps to full at once, then fades out over 350 ms starting 50 ms
                // later.
                _sprite_ChangeBetWarningExitBackground.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS(), 1, 0);
                _sprite_ChangeBetWarningExitBackground.QueueFadeFromCurrent(PhantomUtil.PhantomGetTimeMS() + 50, 0, 350);
				FinishAcceptAnimations();
            }
            private void FinishAcceptAnimations()
            {
                // Ends payline cycling, re-enables input, randomizes set 0 and clears overlays, so
                // no pay or wild from the old bet stays shown.
                EndPaylineCycling();
                BroadcastInputEnabled();

                pListReelSets[0].RandomizeReels();
                ClearSymbolOverlays();

                // Resetting the planchette changes its destination, and the large symbol texture
                // is updated to match.
                _planchette.ResetPosition();
                _sprite_LargeSymbol.QueueChangeTexture(PhantomUtil.PhantomGetTimeMS(), _textures_SymbolTextures[_planchette.GetDestinationID()]);
            }
            protected override void InitChangeBetWarningInterface()
            {
                base.InitChangeBetWarningInterface();
                
                // The inherited warning interface has its show and hide interactions cleared; the
                // popup here supplies its own.
                pSlotChangeBetWarningInterface.ClearOnHideInteractions();
                pSlotChangeBetWarningInterface.ClearOnShowInteractions();
            }
            /// <summary>
            /// Input toggles used by the popup modules and interactions.
            /// </summary>
            private void BroadcastInputEnabled() { SlotEventDispatcher.Broadcast(new SlotEventEnableInput()); }
            private void BroadcastInputDisabled() { SlotEventDispatcher.Broadcast(new SlotEventDisableInput()); }
    }
}
