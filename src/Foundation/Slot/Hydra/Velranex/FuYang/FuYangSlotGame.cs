/*
 * Runs one five-reel, 30-line slot game on top of HydraReelSlotGame: it builds the symbols, a base
 * reel set and a free-spin reel set, the sprites and the cheat buttons from two asset maps, then
 * reacts to callbacks from the base class. During a spin, the reel-landed and bounce-finished
 * callbacks count pick'em symbols and free-spin scatter symbols, and in free spins they also tally
 * reels filled by one symbol (block pay). Those counts decide which bonus records
 * AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue enqueue, each tagged with a
 * RefBonusID. InitBonus runs the matching Init method once, which schedules timed sprite actions
 * plus a dummy-timer action. UpdateBonus then polls the matching Update method until the timer
 * finishes and CheckPayoutStatus is called. The per-spin counters and lists are shared by all
 * these phases and are reset in ResetSpinBasedVariables and PreSpinCleanUp.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuYang 
{
    /// <summary>
    /// Turns off the null, array-bounds and divide-by-zero checks that IL2CPP would generate for
    /// this class, so in IL2CPP builds every index used below has to stay in range by construction
    /// rather than raise a managed exception.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]                   
    public class FuYangSlotGame : HydraReelSlotGame 
    {
        // PRIVATE MEMBERS //

		// Game Median File Loader. 
        private HydraVelranexAssetMap _assetMap_VelranexBase;
        /// <summary>
        /// Game asset map built in InitAssetBundles from the first game-specific bundle; nearly
        /// every later init, render and bonus method reads rects, comps, sounds and textures from
        /// it, so InitAssetBundles has to run before any of them.
        /// </summary>
        private FuYangAssetMap _assetMap_FuYang;
        /// <summary>
        /// Same object as mathModel, cast once in InitMathModel so game-specific calls (jackpot
        /// values, pick'em cheats) need no cast; UpdateJackpotText skips its work while this is
        /// still null.
        /// </summary>
        private FuYangMathModel mathLoader_FuYang;

        // Symbol list
        private HydraSymbol[] _symbols_Main;

        protected int[][] paylines;
        protected PhantomColor[] paylineColors;

		// Panel Sprites
        private PhantomSprite _sprite_DummyTimer;
        /// <summary>
        /// Background and reel-frame sprites drawn every frame by RenderReelPlateLayer; the FG_
        /// variants belong to free spins and CalibrateNormalSpins sets them back to transparent
        /// when normal play resumes.
        /// </summary>
        private PhantomSprite _sprite_BG_BKG;
        private PhantomSprite _sprite_BG_Reel;
        private PhantomSprite _sprite_FG_BKG;
        private PhantomSprite _sprite_FG_Reel;
        private PhantomSprite _sprite_BG_Logo;
        private PhantomSprite _sprite_FG_Meter;
        private PhantomSprite _sprite_FG_MeterText;
        private PhantomSprite _sprite_FG_MeterGlow;
        private PhantomSprite _sprite_FG_IntroBanner;
        private PhantomSprite _sprite_FG_Intro;
        private PhantomSprite _sprite_FG_Outro;
        private PhantomSprite _sprite_FG_IntroBannerParticle;
        private PhantomSprite _sprite_FG_OutroBanner;
        private PhantomSprite _sprite_FG_OutroBannerText;
        private PhantomSprite _sprite_FG_OutroBannerParticle;
        private PhantomSprite _sprite_FG_FOAK;
        private PhantomSprite _sprite_BG_BigWin;
        private PhantomSprite _sprite_BG_Press;
        private PhantomSprite _sprite_BG_PressLoop;
        private PhantomSprite _sprite_BG_WinnerText;
        private PhantomSprite _sprite_BG_WinnerTextParticle;
        private PhantomSprite _sprite_BG_WinnerTextBG;
        
        // Free Spin status Flag
        private bool _bFSBigWin;
        /// <summary>
        /// Set by CalculateFiveOfAKindChances when any dummy payline has five symbols; cleared per
        /// spin in ResetSpinBasedVariables and again once the five-of-a-kind stage starts, so the
        /// stage is queued at most once per trigger.
        /// </summary>
        private bool _bTriggeredFOAK;

        //Jackpot
        private PhantomSprite[] _sprites_BG_JackpotMeters;
        /// <summary>
        /// Four meters and four value fonts, indexed like _iProgMeterMultipers and the jackpot
        /// banners; indices 0 and 1 are shown as one pair and 2 and 3 as the other, swapped by
        /// SwapJackpotMeters.
        /// </summary>
        private PhantomSprite[] _sprites_BG_JackpotsFonts;

        /// <summary>
        /// Free-spin scatter symbols accepted this spin; it also indexes the three-element trigger,
        /// landing and sound arrays, so it is read before it is incremented and stays within 0 to
        /// 3.
        /// </summary>
        private int _iFreeSpinSymbolCount;
        /// <summary>
        /// Base-game spins since the meter pairs last swapped; SwapJackpotMeters flips the pairs
        /// when it reaches 3 and SetWinnerBG restarts it at 0.
        /// </summary>
        private int _iJackPotSpinCount;

        /// <summary>
        /// True while jackpot meters 2 and 3 are the visible pair, false while 0 and 1 are.
        /// </summary>
        private bool _bJackpotFirstSet;
        /// <summary>
        /// Pick'em symbols seen on the reels this spin; exactly three starts the pick'em sequence
        /// and two raises anticipation.
        /// </summary>
        private int _iPickemSymbolCount;

        /// <summary>
        /// Total bet captured at the free-spin intro; InitFreeGameOutro adds it into
        /// m_i64FreeSpinWinAmount before showing the total and then zeroes it.
        /// </summary>
        private long _lFSWinOffSet;

        // Symbol Animations
        private List<PhantomSprite> _sprites_Symbol_Animations_List;
        /// <summary>
        /// _sprites_FgSym_Animations_List holds WATER_MARK line-win animations so RenderBonus can
        /// draw them with a clip rect, while the wild list holds wild animations and the main list
        /// holds the rest; all three are emptied by ClearSymbolAnimationLists.
        /// </summary>
        private List<PhantomSprite> _sprites_FgSym_Animations_List;
        private List<PhantomSprite> _sprites_Symbol_WildAnimations_List;

        // Symbol Transitions
        private PhantomSprite[] _sprites_Symbol_BonusTrigger;
        /// <summary>
        /// Three entries each, indexed by the order in which free-spin scatters were accepted (0,
        /// 1, 2), not by reel.
        /// </summary>
        private PhantomSprite[] _sprites_Symbol_BonusLanding;
        /// <summary>
        /// Three entries indexed by pick'em symbol count minus one; HandleShowWinningLine also
        /// reuses them, indexed by paying-symbol position, for pick'em bonus lines.
        /// </summary>
        private PhantomSprite[] _sprites_Symbol_JackpotTrigger;
        /// <summary>
        /// Six rows, one per watermark symbol as mapped by GetRelativeSymbol, each with three
        /// texture copies so up to three triggers in one spin can each attach a distinct sprite.
        /// </summary>
        private PhantomSprite[][] _sprites_Jackpot_Trigger_Layer;
        /// <summary>
        /// Fifteen rows indexed by symbol index, five sprites per row indexed by the symbol's
        /// position in a winning line's paying list.
        /// </summary>
        private PhantomSprite[][] _sprites_Winning_Animations;

        /// <summary>
        /// Reel symbols hidden while an animation sprite stands in for them;
        /// ClearSymbolAnimationLists makes each one opaque again and empties the list.
        /// </summary>
        private List<HydraSymbol> _symbols_FadedList;
        /// <summary>
        /// Pick'em symbols hidden while their trigger animation plays; UpdatePickEmIntro restores
        /// them and clears the list, and the base game clears it each spin.
        /// </summary>
        private List<HydraSymbol> _symbols_PickFadedList;

        /// <summary>
        /// Length of the first wild winning animation, used as the payline cycle interval when
        /// insta spins are off.
        /// </summary>
        private float _fPaylineAnimationDuration;
        /// <summary>
        /// Working rectangle whose x and y are rewritten for each sprite in RenderBonus; only its
        /// width and height carry over between frames.
        /// </summary>
        private PhantomRect _rect_SymbolSize;

        /// <summary>
        /// _rect_SymSize keeps the SYM_MAIN size for landing sprites; _rect_FGSymbol is the clip
        /// rect rewritten for each sprite before drawing.
        /// </summary>
        private PhantomRect _rect_SymSize;
        private PhantomRect _rect_FGSymbol;

        // pickEm Bonus
        private HydraPickemBonus _pickEmBonus;
        /// <summary>
        /// Built in InitAllOtherAssets and cast back to FuYangPickEmMideaController wherever
        /// game-specific calls (SetPickemBonus, SetPrizeList) are needed.
        /// </summary>
        private IPickemBonusMediaController _mediaControllerPickemBonus;
        /// <summary>
        /// True from the pick'em intro until its outro finishes; HandleDraggingReels ignores drags
        /// while it is set.
        /// </summary>
        private bool _bPickEmRunning;

        /// <summary>
        /// Next jackpot cheat to arm, 0 to 3; a press at 4 resets it via ResetPickEmCheat.
        /// </summary>
        private int _iCheatIndex;
        /// <summary>
        /// Cheat-window index of the "Jackpot" button, captured right after it is added so its
        /// label and colour can be updated.
        /// </summary>
        private int _iPickemCheatButton;
        /// <summary>
        /// Per-jackpot multipliers from the math model; displayed and paid amounts are each
        /// multiplier times m_iBetPerLine.
        /// </summary>
        private int[] _iProgMeterMultipers;

        //Pickem Transition
        private PhantomSprite _sprite_PickEmIntro;
        private PhantomSprite _sprite_PickEmOutro;
        private PhantomSprite _sprite_PickEm_BG;
        private PhantomSprite _sprite_PickEm_IntroParticle;
        /// <summary>
        /// One banner, particle and text sprite per jackpot index; InitPickEmOutro plays the one
        /// for _iJackpotWonIndex.
        /// </summary>
        private PhantomSprite[] _sprites_JackpotBanner;
        private PhantomSprite[] _sprites_JackpotBannerParticle;
        private PhantomSprite[] _sprites_JackpotBannerText;
        /// <summary>
        /// Jackpot index chosen in pick'em, set by OnPickEMCompleted and read by the outro,
        /// SetWinnerBG and the next base spin's reset.
        /// </summary>
        private int _iJackpotWonIndex;

        /// <summary>
        /// Set when the second scatter or pick'em symbol lands; OkayToDoSkillStop refuses a skill
        /// stop while it is true.
        /// </summary>
        private bool _bAnticipationTriggered;
        /// <summary>
        /// Set by DoSkillStop for the rest of the spin; landing code shortens sounds and animations
        /// when it is true.
        /// </summary>
        private bool _bSkillStopped;

        /// <summary>
        /// Which of the three copies in _sprites_Jackpot_Trigger_Layer is attached next; reset to 0
        /// every spin.
        /// </summary>
        private int _iPickAttachIndex;

        //BlockPay
        private int[] _iBlockPayReels;
        /// <summary>
        /// Block-pay layout chosen from the tally: -1 none, 0 for 9 (three reels), 1 for 12 (four
        /// reels), 2 for 15 (all five reels).
        /// </summary>
        private int _iBlockPayType = -1;
        /// <summary>
        /// Symbol whose tally reached 9; 0 means no block pay, which keeps AddBlockPayBonus out of
        /// the queue.
        /// </summary>
        private int _iBlockPaySymbolIndex;
        /// <summary>
        /// Tally per symbol index; CheckForBlockPay adds 3 for each reel that symbol covers
        /// completely.
        /// </summary>
        private int[] _iBlockPaySymbolIndices;

        /// <summary>
        /// Per symbol index, a pool of 15 texture sprites placed into the stacked-reel layers
        /// during the block-pay animation.
        /// </summary>
        private PhantomSprite[][] _sprites_BlockPaySym_Refs;
        /// <summary>
        /// One start sprite and one end sprite per reel: start sprites sit on the reels that really
        /// hold the stack and slide to the target reels, end sprites slide back.
        /// </summary>
        private PhantomSprite[] _sprites_BlockPayStartReels;
        private PhantomSprite[] _sprites_BlockPayEndReels;
        /// <summary>
        /// Tally of the chosen symbol (9, 12 or 15), passed as the first pool index for the
        /// start-reel layers.
        /// </summary>
        private int _iBlockPaysymCount;

        /// <summary>
        /// Reel-frame overlay faded in while block pay plays and faded out 350 ms after it.
        /// </summary>
        private PhantomSprite _sprite_BlockPayReelSet;
        private PhantomSprite[] _sprites_BlockPayAnim;
        /// <summary>
        /// One texture sprite per symbol index, swapped into layer 1 of the block-pay animation for
        /// the chosen symbol.
        /// </summary>
        private PhantomSprite[] _sprites_Symbol;

        /// <summary>
        /// Block-pay win computed in AddBlockPayBonus and shown by BlockPayAnim.
        /// </summary>
        private long _lWinAmount;
        private PhantomSprite _sprite_BlockPayText;
        /// <summary>
        /// Set when the stacked reels already form the target layout, so SetBlockPayLayers skips
        /// the slides.
        /// </summary>
        private bool _bNoChange;

        /// <summary>
        /// Button index and current symbol for the block-pay cheat; the index is -1 when the cheat
        /// is off.
        /// </summary>
        private int _iFLCheatsButton;
        private int _iFLCheatsIndex;

        /// <summary>
        /// Symbol names for the block-pay cheat label, indexed by symbol index.
        /// </summary>
        private string[] _sSymbollist;
        /// <summary>
        /// Free-spin scatter symbols hidden on landing; restored by the intro or a skill stop and
        /// emptied in PreSpinCleanUp.
        /// </summary>
        private List<HydraSymbol> _symbols_BonusFadeList;

		// CONSTRUCTOR //
		public FuYangSlotGame() : base() {
		}

		///////////////////
		/// OVERRIDES

		public override void InitPreAssetVariables() {

			// Runs the base setup first so the assignments below are the values that remain.
			base.InitPreAssetVariables();

			// Thirty lines exist and all thirty are bet; m_iPaylinesBetCount is handed to each
			// reel set in InitReelSet.
			m_iNumberOfPaylines = 30;
			m_iPaylinesBetCount = 30;
            m_iBetPerLine = CONFIG_defaultBetPerLine;
		}

		// Initialize after assets are in place (draw related)
		public override void InitPostAssetVariables() {

			base.InitPostAssetVariables();

            _iProgMeterMultipers = new int[4];
            // Reads mathLoader_FuYang, so InitMathModel has to have run before this; the array
            // returned here replaces the one allocated just above.
            _iProgMeterMultipers = mathLoader_FuYang.GetJackpotValues();
		}

		/// <summary>
		/// Builds the two asset maps this class reads from, using SlotInfo bundle names: entry 0 of
		/// GameSpecificBundles for the game map and entry 1 of BaseSpecificBundles for the shared
		/// map. A name missing from pLoadedBundles makes the Dictionary indexer throw
		/// KeyNotFoundException.
		/// </summary>
		public override void InitAssetBundles( Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight )
		{
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            _assetMap_FuYang = new FuYangAssetMap(pLoadedBundles[(string)SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
            _assetMap_VelranexBase = new HydraVelranexAssetMap(pLoadedBundles[(string)SlotInfo.BaseSpecificBundles[1]], stageWidth, stageHeight);
		}


		// Use asset map to prepare remaining asset data for the game to use.   
		public override void InitAllOtherAssets ()
		{
            // Creates the 15 pick'em buttons and the pick'em bonus that owns them; needs
            // _assetMap_FuYang for the button rects.
            base.InitAllOtherAssets();
            int iCounter;            

            // Pickem Buttons
            HydraPhantomButtonPalette buttonPal_Pickem = new HydraPhantomButtonPalette();

            // Button event IDs equal their index 0 to 14, the same IDs GetPickemButtonRect
            // accepts, so a press maps straight back to its rectangle.
            for (iCounter = 0; iCounter < 15; iCounter++)
            {
                PhantomRect rectButtonPickem = GetPickemButtonRect((int)iCounter);
                HydraPhantomButton newButtonPickem = new HydraPhantomButton(rectButtonPickem, rectButtonPickem.Center(), null, null, null, null);
                newButtonPickem.SetEventID(iCounter);
                buttonPal_Pickem.AddButton(newButtonPickem, false);
            }
            // The controller gets the rect lookup and OnPickEMCompleted as delegates; the
            // completion callback is how the chosen jackpot index reaches this class.
            _mediaControllerPickemBonus = new FuYangPickEmMideaController(_assetMap_FuYang, new FuYangPickEmMideaController.DelegateGetPickemButtonRect(GetPickemButtonRect),
                                                                                           new FuYangPickEmMideaController.DelegateOnFinshPickLevel2(OnPickEMCompleted));            

            // The same flag, insta spins or auto click, is passed for both options, so pick'em
            // plays itself whenever either mode is on.
            _pickEmBonus = new HydraPickemBonus(_mediaControllerPickemBonus, buttonPal_Pickem, (bInstaSpinsEnabled || bAutoClickEnabled), (bInstaSpinsEnabled || bAutoClickEnabled));
            ((FuYangPickEmMideaController)_mediaControllerPickemBonus).SetPickemBonus(_pickEmBonus);
		}

        /// <summary>
        /// Maps a pick'em button ID 0 to 14 to its layout rectangle; any other ID gets a
        /// default-constructed PhantomRect.
        /// </summary>
        private PhantomRect GetPickemButtonRect(int buttonID)
        {
            switch (buttonID)
            {
                case 0: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_00);
                case 1: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_01);
                case 2: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_02);
                case 3: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_03);
                case 4: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_04);
                case 5: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_05);
                case 6: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_06);
                case 7: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_07);
                case 8: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_08);
                case 9: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_09);
                case 10: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_10);
                case 11: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_11);
                case 12: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_12);
                case 13: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_13);
                case 14: return _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BTN_PICKEM_BUTTON_14);
                default: return new PhantomRect();
            }
        }
        /// <summary>
        /// Order matters: the loader is attached before InitMathVars, and mathLoader_FuYang is only
        /// set after the model is ready.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new FuYangMathModel();
            mathModel.SetMathLoader(_assetMap_FuYang.math_FuYang);
            mathModel.InitMathVars();
            mathLoader_FuYang = mathModel as FuYangMathModel;
        }

		// Prepare the payline configuration data.  
		public override void InitPaylineRenderer() 
		{
			base.InitPaylineRenderer();
            // Every reel set takes its payline shapes from this config in InitReelSets.
            pPaylineConfigData = _assetMap_FuYang.paylineConfigData;
		}

		/// <summary>
		/// Provide the order of symbol image to symbol which is 
		/// used throughout the game.  
		/// </summary>
		protected override void InitSymbolLists ()
		{
            // All symbols share the SYM_MAIN width and height.
            PhantomRect rect_Winning = _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.SYM_MAIN);

            // Builds the 15 symbols in index order so a symbol's index equals its position in
            // _symbols_Main and in the texture and tile-map arrays.
            _symbols_Main = new HydraSymbol[15];

            int i = 0;
            for (i = 0; i < 15; i++)
            {
                HydraSymbol sym;

                // Watermark symbols (3, 5, 7, 9, 11, 13) animate through a cloned AE comp chosen
                // by GetRelativeSymbol, for example 7 uses aeComps_WaterSym[2]; every other index
                // uses its tile map.
                if (IsWaterMarkSymbol(i))
                {
                    sym = new HydraSymbol(i, null, rect_Winning.w, rect_Winning.h);
                    AnimatingAEComposition anim = _assetMap_FuYang.aeComps_WaterSym[GetRelativeSymbol(i)].Clone();
                    sym.SetAECompAsSymbolAnimation(anim);
                    sym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                    _symbols_Main[i] = sym;
                }
                else
                {
                    AnimatingTileMap tileMapSym = _assetMap_FuYang.animTileMaps_Main[i];
                    sym = new HydraSymbol(i, tileMapSym, rect_Winning.w, rect_Winning.h);
                    sym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                    _symbols_Main[i] = sym;
                }

                // Marks odd indices from 3 to 13 as bonus symbols: i=1 fails i > 2 and i=15 is
                // never reached; SetSymbolCount relies on this to recognise pick'em symbols.
                if (i > 2 && i % 2 != 0 && i <= 13)
                {
                    _symbols_Main[i].SetIsBonusSymbol(true);
                }
            }

            // Symbol 0 is the wild and is excluded from bonus counting.
            _symbols_Main[0].SetWildBehavior(true, false);
            _symbols_Main[0].SetWildBehavior(true, false);
  
            _symbols_Main[0].SetIsBonusSymbol(false);
            // WATER_MARK is the free-spin scatter: bonus, but never a wild.
            _symbols_Main[(int)SymbolEnums.WATER_MARK].SetIsBonusSymbol(true);
            _symbols_Main[(int)SymbolEnums.WATER_MARK].SetWildBehavior(false, false);

            // Pairs each even symbol with the next odd one, (2,3), (4,5) up to (12,13), so either
            // half of a pair counts as the other on a line; the odd partner is explicitly
            // non-wild.
            for (i = 2; i < 13; i += 2)
            {
                int j = i + 1;

                _symbols_Main[i].AddAnyPaySymbol(j);

                _symbols_Main[j].AddAnyPaySymbol(i);
                _symbols_Main[j].SetWildBehavior(false, false);
            }
		}

        /// <summary>
        /// Intro music comes from the game map.
        /// </summary>
        public override PhantomSample GetIntroMusic()
        {
            return _assetMap_FuYang.sample_FY_Intro;
        }

		/// <summary>
		/// Prepare all reel sets.  
		/// </summary>
		protected override void InitReelSets ()
		{
			// Reel set 0 is the base game and set 1 the free spins, each with its own reel strip
			// weights from the math model.
			base.InitReelSets();

		 	// BASE GAME
			InitReelSet (0, m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes (), null, (mathModel as FuYangMathModel).GetReelProbsForSet(0));

			// BONUS GAME
			InitReelSet (1, m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes (), null, (mathModel as FuYangMathModel).GetReelProbsForSet(1));
		}

		/// <summary>
		/// Prepare the given reel set. 
		/// </summary>
		protected override void InitReelSet ( int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines,
			PhantomColor[] paylineColors, int[][] reelProbs ) {

			// Builds a reel set with five reels, wires its callbacks into this class and appends
			// it to pListReelSets.
			base.InitReelSet (reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			// Create the reelset for this game. 
			HydraReelSet newSet = new HydraReelSet(ShowAsCash);

			// Attach delegates. 
			newSet.AttachHandleReelLandedEventDelegate( new HydraReelSet.DelegateHandleReelLandedEvent (HandleReelLandedEvent) );
			// Bounce-finished is where free-spin scatters are counted, after each reel settles.
			newSet.AttachOnBounceFinishedDelegate (new HydraReelSet.DelegateOnBounceFinished (OnBounceFinished));
            // Lets the reel set ask this class for a payout multiplier when it computes wins.
            newSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));

            newSet.SetReelSetID(reelSetID);
			newSet.AttachPaylineShapes (paylines);
            newSet.SetBetPerLine(betPerLine);
            // Every set bets the same 30 lines set in InitPreAssetVariables.
            newSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            // Winning lines are reordered by DoResortWinningLines, which puts the highest credit
            // wins first.
            newSet.AttachResortWinningLinesDelegate(DoResortWinningLines);

			// The payline renderer is created with no textures.
			HydraPaylineRenderer paylineRenderer = new HydraPaylineRenderer ((PhantomTexture)null, (PhantomTexture)null);
            newSet.AttachPaylineRenderer(paylineRenderer);

			int i;
			// Five reels; reelProbs must hold at least five strips, one per reel. Both sets use
			// the same screen rects from GetRectForReel.
			for (i=0;i<5;i++) {
				// Each reel stops of this set. 
				HydraSlotReel newReel = new HydraSlotReel (i, symbols, reelProbs[i], GetVisibleRows(i), GetRectForReel(reelSetID, i), true);

                newReel.SetBounceEnabled(true);
                newSet.Add(newReel);
			}

            // The free-spin set starts hidden and inactive; with bTestFreeSpins every set starts
            // that way, and SetAppropriateReelSet later forces set 1 on.
            if (reelSetID == 1 || bTestFreeSpins)
            {
                newSet.SetIsActive(false);
                newSet.SetIsVisible(false);
                newSet.SetDoBroadcastLineInfo(false);
            }
            else
            {
                newSet.SetIsActive(true);
                newSet.SetIsVisible(true);
                newSet.SetDoBroadcastLineInfo(true);
            }

            newSet.Init();
            // GetAppropriateReelSet indexes this list with 0 and 1, so the IDs match list
            // positions only while sets are appended in ID order.
            pListReelSets.Add(newSet);
		}

        /// <summary>
        /// Allocates the sprite arrays and lists with their fixed sizes; InitSymbolAnimationLists
        /// and the rest of InitPhantomSprites fill them, so this has to run first.
        /// </summary>
        void InitAllList()
        {
            _sprites_BG_JackpotMeters = new PhantomSprite[4];
            _sprites_BG_JackpotsFonts = new PhantomSprite[4];

            _sprites_Symbol_Animations_List = new List<PhantomSprite>();
            _sprites_FgSym_Animations_List = new List<PhantomSprite>();
            _sprites_Symbol_WildAnimations_List = new List<PhantomSprite>();
            _symbols_FadedList = new List<HydraSymbol>();
            _symbols_PickFadedList = new List<HydraSymbol>();

            // Fifteen symbol rows; each gets its five sprites in InitSymbolAnimationLists.
            _sprites_Winning_Animations = new PhantomSprite[15][];

            // One row per watermark symbol, six in all.
            _sprites_Jackpot_Trigger_Layer = new PhantomSprite[6][];

            // Three each: at most three scatters or three pick'em symbols are animated per spin.
            _sprites_Symbol_BonusTrigger = new PhantomSprite[3];
            _sprites_Symbol_BonusLanding = new PhantomSprite[3];
            _sprites_Symbol_JackpotTrigger = new PhantomSprite[3];

            _sprites_JackpotBanner = new PhantomSprite[4];
            _sprites_JackpotBannerParticle = new PhantomSprite[4];
            _sprites_JackpotBannerText = new PhantomSprite[4];

            // One entry per reel.
            _iBlockPayReels = new int[5];

            _sprites_BlockPaySym_Refs = new PhantomSprite[15][];

            // Indexed by symbol index, so its length bounds the symbol loop in CheckForBlockPay.
            _iBlockPaySymbolIndices = new int[(int)SymbolEnums.MAX_SLOTS - 2];

            // One block-pay symbol sprite per symbol index.
            _sprites_Symbol = new PhantomSprite[15];
        }
		/// <summary>
		/// Prepare any phantom sprites for the game. 
		/// </summary>
		public override void InitPhantomSprites()
		{

			base.InitPhantomSprites ();

            int counter1 = 0;
            int counter2 = 0;

            // Arrays are allocated before the animation sprites are created into them.
            InitAllList();
            InitSymbolAnimationLists();

            // Never drawn: its action queue serves as the timer each bonus stage waits on through
            // ActionsComplete, and UpdateBonus updates it every frame.
            _sprite_DummyTimer = new PhantomSprite();
            _sSymbollist = new string[(int)(SymbolEnums.MAX_SLOTS - 2)];
            _symbols_BonusFadeList = new List<HydraSymbol>();

            // Background
            _sprite_BG_BKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_BG_BKG, FuYangSlotEnums.point_center, 1.0f);
            _sprite_BG_Reel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_BG_Reel, FuYangSlotEnums.point_center, 1.0f);
            _sprite_FG_BKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_BKG, FuYangSlotEnums.point_center, 0.0f);
            _sprite_FG_Reel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_Reel, FuYangSlotEnums.point_center, 0.0f);
            _sprite_BG_Logo = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_BG_Logo, FuYangSlotEnums.point_center, 1.0f);
            _sprite_FG_Meter = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_Meter, FuYangSlotEnums.point_center, 0.0f);
            _sprite_FG_MeterGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_MeterGlow, FuYangSlotEnums.point_center, 0.0f);
            // The meter text replaces layer 2 of the meter comp, so it moves and animates with the
            // meter.
            _sprite_FG_MeterText = PhantomSpriteFactory.CreateFontSprite(_assetMap_FuYang.font_BlockPay, FuYangSlotEnums.point_center, 1.0f, string.Empty, 1.0f);
            _sprite_FG_MeterText.SetScale(0.8f);
            _sprite_FG_Meter.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprite_FG_MeterText, false);
            _sprite_FG_Meter.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            
            _sprite_FG_IntroBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_IntroBanner, FuYangSlotEnums.point_center, 0.0f);
            _sprite_FG_IntroBannerParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_8FreeGame, FuYangSlotEnums.point_center, 1.0f, true, true);
            // The outro reuses a clone of the intro comp played backwards.
            _sprite_FG_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_Intro.Clone(), FuYangSlotEnums.point_center, 0.0f);
            _sprite_FG_Outro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_Intro.Clone(), FuYangSlotEnums.point_center, 0.0f);
            _sprite_FG_Outro.GetAEComp().FlipPlayback();

            // Each meter is its own clone of one comp with 16 layers, all disabled first; the loop
            // below re-enables four per meter.
            for (counter1 = 0; counter1 < _sprites_BG_JackpotMeters.Length; counter1++)
            {
                _sprites_BG_JackpotMeters[counter1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_BG_Jackpots.Clone(), FuYangSlotEnums.point_center, 0.0f);
             
                for (counter2 = 0; counter2 < 16; counter2++)
                {
                    _sprites_BG_JackpotMeters[counter1].GetAEComp().SetLayerDisabled(counter2, true);
                }
        
                _sprites_BG_JackpotsFonts[counter1] = PhantomSpriteFactory.CreateFontSprite(_assetMap_FuYang.font_Jackpot, FuYangSlotEnums.point_center, 0.0f, string.Empty, 1.0f);
            }

            // Enable meters with respect to the meter
            for (counter1 = 0; counter1 < _sprites_BG_JackpotMeters.Length; counter1++)
            {
                // Meter i enables layers 4*i to 4*i+3: meter 0 gets 0 to 3, meter 2 gets 8 to 11,
                // meter 3 gets 12 to 15.
                int tempindex = counter1 == 3 ? 3 * 4 : counter1 == 2 ? 2 * 4 : counter1 == 1 ? 4 : 0;

                counter2 = tempindex;
                 while (counter2 < tempindex+4) 
                 {
                     _sprites_BG_JackpotMeters[counter1].GetAEComp().SetLayerDisabled(counter2, false);
                     counter2++;
                }
               
            }
            // Block Pay arrays init
            _sSymbollist[(int)PaySymbols.WILD] = "Decor";
            // The block-pay cheat reads this array with index 1 and even indices up to 12, the
            // same symbols CheckForBlockPay can choose.
            _sSymbollist[(int)PaySymbols.FLOWER] = "Flower";
            _sSymbollist[(int)PaySymbols.BIG_YASSA] = "Dynamite";
            _sSymbollist[(int)PaySymbols.ACE] = "Ace";
            _sSymbollist[(int)PaySymbols.KING] = "King";
            _sSymbollist[(int)PaySymbols.QUEEN] = "Queen";
            _sSymbollist[(int)PaySymbols.JACK] = "Jack";

            // PickEM
            _sprite_PickEmIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_PickEmIntro.Clone(), FuYangSlotEnums.point_center, 0.0f);
            _sprite_PickEm_IntroParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_PickIntro.Clone(), FuYangSlotEnums.point_center, 1.0f, true, true);
            _sprite_PickEmIntro.GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprite_PickEm_IntroParticle, false);
            _sprite_PickEmIntro.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            _sprite_PickEmOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_PickEmIntro.Clone(), FuYangSlotEnums.point_center, 0.0f);
            PhantomSprite sprite_PickEm_OutroParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_PickIntro.Clone(), FuYangSlotEnums.point_center, 1.0f, true, true);
            _sprite_PickEmOutro.GetAEComp().ReplaceLayerWithPhantomSprite(4, sprite_PickEm_OutroParticle, false);
            _sprite_PickEmOutro.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            _sprite_PickEmOutro.GetAEComp().FlipPlayback();

            _sprite_PickEm_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_PickEm_BG, FuYangSlotEnums.point_center, 0.0f);

            for (counter1 = 0; counter1 < _sprites_JackpotBanner.Length; counter1++)
            {
                // Layer 13 of each banner is replaced by the text sprite; InitPickEmOutro disables
                // that layer and re-enables it after a delay.
                _sprites_JackpotBanner[counter1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComps_JackpotBanner[counter1], FuYangSlotEnums.point_center, 0.0f);
                _sprites_JackpotBannerText[counter1] = PhantomSpriteFactory.CreateFontSprite(_assetMap_FuYang.font_Jackpot, FuYangSlotEnums.point_center, 1.0f, string.Empty, 1.0f);
                _sprites_JackpotBanner[counter1].GetAEComp().ReplaceLayerWithPhantomSprite(13, _sprites_JackpotBannerText[counter1], false);
                _sprites_JackpotBanner[counter1].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            for (counter1 = 0; counter1 < _sprites_JackpotBannerParticle.Length; counter1++)
            {
                _sprites_JackpotBannerParticle[counter1] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particles_JackpotBanner[counter1], FuYangSlotEnums.point_center, 1.0f, true, true);
            }
           
           // Outro Free Spins
               
	        _sprite_FG_OutroBanner	= PhantomSpriteFactory.CreateAnimatingAECompSprite( _assetMap_FuYang.aeComp_FG_OutroBanner, FuYangSlotEnums.point_center, 0.0f);

	        // The outro banner's win text is held to the OUTRO_FREE_SPIN_TEXT width and replaces
	        // layer 9.
	        _sprite_FG_OutroBannerText		= PhantomSpriteFactory.CreateFontSprite( _assetMap_FuYang.font_FreeGame, FuYangSlotEnums.point_center, 0.0f, string.Empty, 1.0f );
	        PhantomRect rect_OutBanner		= _assetMap_FuYang.coordLoader_FuYang.GetNewRect((int)FuYangAssetRectEnums.OUTRO_FREE_SPIN_TEXT 	);
	        _sprite_FG_OutroBannerText.SetDrawWithinWidth			( rect_OutBanner.w );
	        _sprite_FG_OutroBanner.GetAEComp().ReplaceLayerWithPhantomSprite (9,_sprite_FG_OutroBannerText, false );   
            _sprite_FG_OutroBanner.GetAEComp().SetAttachedLayersToAnimateSimultaneously ( true );

           // Fanfare
            _sprite_FG_OutroBannerParticle		= PhantomSpriteFactory.CreateParticleSprite( _assetMap_FuYang.particle_TallyCeleb.Clone(), FuYangSlotEnums.point_center, 1.0f, true, true );
            // Celebration particles fill layers 5 and 7 of the outro banner.
            PhantomSprite sprite_FG_OutroBannerText1 = PhantomSpriteFactory.CreateParticleSprite( _assetMap_FuYang.particle_TallyCelebText, FuYangSlotEnums.point_center, 1.0f, true, true );
	        _sprite_FG_OutroBanner.GetAEComp().ReplaceLayerWithPhantomSprite( 5, _sprite_FG_OutroBannerParticle, false );   
            _sprite_FG_OutroBanner.GetAEComp().ReplaceLayerWithPhantomSprite( 7,       sprite_FG_OutroBannerText1, false );
          
           // FiveOfAKind
            _sprite_FG_FOAK = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_FOAK, FuYangSlotEnums.point_center, 0.0f);
            PhantomSprite foak = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_5OfAKindParticles, FuYangSlotEnums.point_center, 0.0f, true, true);
            _sprite_FG_FOAK.GetAEComp().ReplaceLayerWithPhantomSprite(10, foak, false);
            _sprite_FG_FOAK.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // BigWin
            _sprite_BG_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_BigWin, FuYangSlotEnums.point_center, 0.0f);
            PhantomSprite bigWinParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_BigWin, FuYangSlotEnums.point_center, 1.0f, true, true);

            _sprite_BG_BigWin.GetAEComp().ReplaceLayerWithPhantomSprite(1, bigWinParticles, false);
            _sprite_BG_BigWin.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // Press
            _sprite_BG_Press = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_Press, FuYangSlotEnums.point_center, 0.0f);
            _sprite_BG_PressLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_PressLoop, FuYangSlotEnums.point_center, 0.0f);

            // Winner
            _sprite_BG_WinnerText = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_BG_Winner, FuYangSlotEnums.point_center, 0.0f);
            _sprite_BG_WinnerTextParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_Winner, FuYangSlotEnums.point_center, 1.0f, true, true);

            //  Winner
            _sprite_BG_WinnerText.GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprite_BG_WinnerTextParticle, false);
            _sprite_BG_WinnerText.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            _sprite_BG_WinnerTextBG = PhantomSpriteFactory.CreateFontSprite(_assetMap_FuYang.font_Jackpot, FuYangSlotEnums.point_center, 1.0f, string.Empty, 1.0f);
            PhantomRect bgWinnertext = _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.FONT_JP_POS_02);
            _sprite_BG_WinnerText.GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprite_BG_WinnerTextBG, false);
            _sprite_BG_WinnerTextBG.SetDrawWithinWidth(bgWinnertext.w);

          // BlockPay Intro
            _sprite_BlockPayReelSet = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_Reel.Clone(), FuYangSlotEnums.point_center, 0.0f);
            
           // BlockPay
            const int iTotalBlockPayItems = 15;
            // One text sprite is placed into layer 7 of all three block-pay animations, so each
            // shows the same current win text.
            _sprite_BlockPayText = PhantomSpriteFactory.CreateFontSprite(_assetMap_FuYang.font_BlockPay, FuYangSlotEnums.point_center, 0.0f, string.Empty, 1.0f);
            _sprite_BlockPayText.SetDrawWithinWidth(_assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.BLOCKPAY_TEXT).w);

            // Only index 1 and even indices get a 15-sprite pool, matching the symbols
            // CheckForBlockPay can choose; other rows stay arrays of nulls.
            for (counter1 = 0; counter1 < 15; counter1++)
            {
                _sprites_BlockPaySym_Refs[counter1] = new PhantomSprite[iTotalBlockPayItems];
                if (counter1 == 1 || counter1 % 2 == 0)
                {
                    for (counter2 = 0; counter2 < iTotalBlockPayItems; counter2++)
                    {
                        _sprites_BlockPaySym_Refs[counter1][counter2] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FuYang.textures_Symbols[counter1], FuYangSlotEnums.point_center, 1.0f);
                    }
                }

                _sprites_Symbol[counter1] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FuYang.textures_Symbols[counter1], FuYangSlotEnums.point_center, 1.0f);                
            }

            // Start and end reel sprites are separate clones so one set can slide out while the
            // other slides back.
            _sprites_BlockPayStartReels = new PhantomSprite[5];
            for (counter1 = 0; counter1 < 5; counter1++)
            {
                _sprites_BlockPayStartReels[counter1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_BlockPayReel.Clone(), FuYangSlotEnums.point_center, 0.0f);
                _sprites_BlockPayStartReels[counter1].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            _sprites_BlockPayEndReels = new PhantomSprite[5];
            for (counter1 = 0; counter1 < 5; counter1++)
            {
                _sprites_BlockPayEndReels[counter1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_FG_BlockPayReel.Clone(), FuYangSlotEnums.point_center, 0.0f);
                _sprites_BlockPayEndReels[counter1].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            // One animation per block-pay type 0, 1 and 2, indexed by _iBlockPayType.
            _sprites_BlockPayAnim = new PhantomSprite[3];

            for (counter1 = 0; counter1 < _sprites_BlockPayAnim.Length; counter1++)
            {
                _sprites_BlockPayAnim[counter1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComps_BlockPay[counter1], FuYangSlotEnums.point_center, 0.0f);
                _sprites_BlockPayAnim[counter1].GetAEComp().ReplaceLayerWithPhantomSprite(7, _sprite_BlockPayText, false);
                _sprites_BlockPayAnim[counter1].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            // Fills meter texts, places the fonts, then shows pair 0 and 1; UpdateJackpotText
            // needs mathLoader_FuYang already set.
            UpdateJackpotText();
            SetJackpotElements();
            SetFirstJackpotMeter();

            _rect_SymSize = _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.SYM_MAIN);
            _rect_FGSymbol = _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.SYM_MAIN);
        }

        /// <summary>
        /// Order in the queue is the order stages play: pick'em intro, bonus and outro, then either
        /// the free-spin intro and free spins or five of a kind, then big win, the free-spin big
        /// win check and block pay.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            
            //PickEm
            if (CanTriggerPickEm())
            {
                // All three pick'em stages are queued together so the outro always follows the
                // bonus.
                AddPickEmIntro(theQueue);
                AddPickEmBonus(theQueue);
                AddPickEmOutro(theQueue);
            }

            //FreeSpins
            if (_iFreeSpinSymbolCount > 2)
            {
                // Three scatters start free spins; the intro is queued before the free-spin bonus
                // so its animation plays first.
                AddFreeGameIntro(theQueue);
                AddFreeGamesToQueue(theQueue);
            }
            else if (_bTriggeredFOAK && !IsDoingFreeSpins)
            {
                // Five of a kind shows only when free spins were not triggered and the game is not
                // already in free spins.
                AddFiveOfAKind(theQueue);
            }

            // BigWin
            if (WillTriggerBigWin() && !IsDoingFreeSpins)
            {
                // Base-game big win: the dummy total win is at least 20 times the total bet.
                AddBigWin(theQueue);
            }

            // Queued every time; InitBigWinFS shows the banner only when _bFSBigWin is set,
            // otherwise the stage ends on the next update.
            AddBigWinFS(theQueue);

            if (IsDoingFreeSpins && _iBlockPaySymbolIndex != 0)
            {
                // Block pay is queued only in free spins and only after CheckForBlockPay picked a
                // symbol.
                AddBlockPayBonus(theQueue);
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The outro is queued once no free spins remain.
            base.AddPostPayBonusRoundsToQueue(theQueue);

            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                AddFreeGameOutro(theQueue);
            }
        }

        // Initialize the cheat window.
        protected override void InitCheatWindow ()
        {
            // Adds game-specific cheat buttons after the base ones.
            base.InitCheatWindow();
            pCheatWindow.AddCustomCheat ("Kill Free Spins", new HydraPhantomButton.HandleButtonEvent (Cheat_KillFreeSpins), true);
            pCheatWindow.AddCustomCheat("JackpotBonusFeature", new HydraPhantomButton.HandleButtonEvent(PickEmCheat), true);
            // An empty entry with no handler.
            pCheatWindow.AddCustomCheat(string.Empty, null, true);
            pCheatWindow.AddCustomCheat("Jackpot", new HydraPhantomButton.HandleButtonEvent(CheatJackpot), true);
            // Captured immediately after "Jackpot" is added, since it reports the last button
            // added.
            _iPickemCheatButton = pCheatWindow.GetLastCustomButtonIndex();

            // BlockPay Test Cheats
            pCheatWindow.AddCustomCheat("BlockPay Symbol", new HydraPhantomButton.HandleButtonEvent(BlockPay), true);
            // Captured right after the block-pay cheat button is added.
            _iFLCheatsButton = pCheatWindow.GetLastCustomButtonIndex();

            // Fixed reel stops for two sets by five reels, the same stops in both sets, handed to
            // the free-spin cheat.
            int[][][] activeReelStops = HydraUtil.CreateActiveReelStops(2, 5);
            activeReelStops[0][0][0] = 47;
            activeReelStops[0][1][0] = 89;
            activeReelStops[0][2][0] = 53;
            activeReelStops[0][3][0] = 2;
            activeReelStops[0][4][0] = 89;
            activeReelStops[1][0][0] = 47;
            activeReelStops[1][1][0] = 89;
            activeReelStops[1][2][0] = 53;
            activeReelStops[1][3][0] = 2;
            activeReelStops[1][4][0] = 89;

            pCheatWindow.ActivateFreeSpinCheat(activeReelStops);
        }

        /// <summary>
        /// Turns the block-pay cheat off; ResetSpinBasedVariables calls this on every free spin, so
        /// an armed symbol applies to one spin.
        /// </summary>
        private void ResetCheat()
        {
            _iFLCheatsIndex = -1;
            (mathModel as FuYangMathModel).CheatClumpSymbol(_iFLCheatsIndex);
            pCheatWindow.SetCheatTextColor(_iFLCheatsButton, false);
            pCheatWindow.SetCheatText(_iFLCheatsButton, " BlockPay Symbol ");       
        }

        /// <summary>
        /// Cycles the block-pay cheat through symbol 1 and even symbols: from 0 a press gives 1,
        /// then 2; from 2 the step lands on 3, which is odd and above 2, so it moves to 4; after 12
        /// the step gives 14, which is above 13 and turns the cheat off at -1. A press from -1
        /// reaches 0 and changes nothing.
        /// </summary>
        private void BlockPay(ButtonEvent e)
        {    
            _iFLCheatsIndex += 1;
            if (_iFLCheatsIndex > 2 && _iFLCheatsIndex % 2 != 0)
            {
                _iFLCheatsIndex += 1;
            }
            if (_iFLCheatsIndex > 13)
            {
                _iFLCheatsIndex = -1;
                (mathModel as FuYangMathModel).CheatClumpSymbol(_iFLCheatsIndex);
                pCheatWindow.SetCheatTextColor(_iFLCheatsButton, false);
                pCheatWindow.SetCheatText(_iFLCheatsButton, " BlockPay Symbol ");
            }
            else if (_iFLCheatsIndex > 0)
            {
                (mathModel as FuYangMathModel).CheatClumpSymbol(_iFLCheatsIndex);
                pCheatWindow.SetCheatTextColor(_iFLCheatsButton, true);
                pCheatWindow.SetCheatText(_iFLCheatsButton, " Symbol " + _sSymbollist[_iFLCheatsIndex]);
            }      
        }
        // Cheat killing free spins. 
        private void Cheat_KillFreeSpins ( ButtonEvent e )
        {
            if ( AreAnyReelsSpinning ())
            {
                SetNumberOfFreeSpins ( 0 );
            } else
            {
                SetNumberOfFreeSpins ( 1 );
            }
        }

        /// <summary>
        /// Forces fixed reel positions on the current reel set, one stop per reel, and marks the
        /// reels to land there.
        /// </summary>
        private void PickEmCheat(ButtonEvent e)
        {
            int counter;
            int[][] temp_ReelChart = new int[5][] { new int[1], new int[1], new int[1], new int[1], new int[1] };

            HydraReelSet CurrentReelSet = GetAppropriateReelSet();

            temp_ReelChart[0][0] = 37;           
            temp_ReelChart[1][0] = 33;
            temp_ReelChart[2][0] = 11;
            temp_ReelChart[3][0] = 9;
            temp_ReelChart[4][0] = 9;

            // Uses the set's reel count, so temp_ReelChart must have at least that many rows; five
            // rows match the five reels built in InitReelSet.
            for (counter = 0; counter < CurrentReelSet.GetNumberOfReels(); counter++)
            {
                CurrentReelSet.GetReel(counter).SetReelPosition(temp_ReelChart[counter][0]);
            }

            CurrentReelSet.CheatAllReels(temp_ReelChart);
            CurrentReelSet.SetReelsToCheat();
        }

        /// <summary>
        /// Each press arms the next jackpot in the math model and labels the button: index 0 shows
        /// "Grand", 1 "Major", 2 "Minor", 3 "Mini"; the fifth press, with the index at 4, resets
        /// it.
        /// </summary>
        private void CheatJackpot(ButtonEvent e)
        {
            string txtName = "Test";

            if (_iCheatIndex > 3)
            {
                ResetPickEmCheat();
            }
            else
            {
                mathLoader_FuYang.SetJackpotPickemCheats(true, _iCheatIndex);

                if (_iCheatIndex == 0)
                {
                    txtName = "Grand";
                }
                else if (_iCheatIndex == 1)
                {
                    txtName = "Major";
                }
                else if (_iCheatIndex == 2)
                {
                    txtName = "Minor";
                }
                else if (_iCheatIndex == 3)
                {
                    txtName = "Mini";
                }

                pCheatWindow.SetCheatTextColor(_iPickemCheatButton, true);
                pCheatWindow.SetCheatText(_iPickemCheatButton, "Jackpot - " + txtName);
                _iCheatIndex += 1;
            }      
        }

        /// <summary>
        /// Turns the jackpot cheat off and restores the label; UpdatePickEmOutro also calls this
        /// after each pick'em.
        /// </summary>
        private void ResetPickEmCheat()
        {
            _iCheatIndex = 0;
            mathLoader_FuYang.SetJackpotPickemCheats(false, _iCheatIndex);
            pCheatWindow.SetCheatTextColor(_iPickemCheatButton, false);
            pCheatWindow.SetCheatText(_iPickemCheatButton, "Jackpot");
        }

        // Handle the event that a reel has landed. 
        public override void HandleReelLandedEvent ( int reelSetID, int reelID ) 
        {
            base.HandleReelLandedEvent(reelSetID, reelID);

            float bellDelayBellTime = 2000.0f; // for 2FS
            float bellDelayBangTime = 1698.0f; // for 2PT
            float nextStopTimeMod = 180.0f; // for others

            _assetMap_FuYang.sample_Set3_ReelStop_3.Play();

            SetSymbolCount(reelSetID, reelID);

            // Reels 0 to 3 each stop the next one; reel 4 is the last and stops nothing.
            if (reelID < 4)
            {
                // Two scatters before the last reel stretch its stop to 2000 ms for anticipation.
                if (reelID == 3 && _iFreeSpinSymbolCount == 2)
                {
                    pListReelSets[reelSetID].GetReel(reelID + 1).Stop(bellDelayBellTime);
                }
                else if (reelID == 2 && _iPickemSymbolCount == 2)
                {
                    // Two pick'em symbols after reel 2 make reel 3 wait 1698 ms; otherwise the
                    // next reel stops after 180 ms.
                    pListReelSets[reelSetID].GetReel(reelID + 1).Stop(bellDelayBangTime);
                }
                else
                {
                    pListReelSets[reelSetID].GetReel(reelID + 1).Stop(nextStopTimeMod);
                }
            }
        }

        /// <summary>
        /// Scans rows 1 to 3 of the landed reel for pick'em symbols, which are bonus symbols with
        /// an odd index, and queues their trigger animation; in free spins it also checks block
        /// pay.
        /// </summary>
        private void SetSymbolCount(int reelSetID, int reel)
        {
            int iCounter = 0;
            int iIndex = 0;
            HydraReelSet pReelSet = GetAppropriateReelSet();
            float currTime = PhantomUtil.PhantomGetTimeMS();
      
            for (iCounter = 1; iCounter < 4; iCounter++)
            {
                 HydraSymbol symbol = pReelSet.GetHydraSymbolImage( reel, iCounter );
                 PhantomPoint midPos = pReelSet.GetSymbolMidPosition( reel, iCounter );
                 iIndex = symbol.GetIndex();

                 if (symbol.IsBonusSymbol() && iIndex % 2 != 0)
                 {
                     _iPickemSymbolCount++;
                     // The animation plays only when the count equals the reel number: the first
                     // pick'em on reel 1, the second on reel 2, the third on reel 3. A pick'em on
                     // reel 0 raises the count to 1 without an animation.
                     if (reel == _iPickemSymbolCount && _iPickemSymbolCount <= 3)
                     {
                         _symbols_PickFadedList.Add(symbol);
                         // Puts the next unused texture copy for this watermark symbol into layer
                         // 4 of the trigger sprite; _iPickAttachIndex advances so two triggers
                         // never share a copy.
                         _sprites_Symbol_JackpotTrigger[_iPickemSymbolCount - 1].GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprites_Jackpot_Trigger_Layer[GetRelativeSymbol(iIndex)][_iPickAttachIndex], false);
                         _iPickAttachIndex++;
                         _sprites_Symbol_JackpotTrigger[_iPickemSymbolCount - 1].SetMidPosition(midPos);
                         _assetMap_FuYang.samples_Pickem_Sounds[_iPickemSymbolCount - 1].Play();

                         if (_bSkillStopped && _iPickemSymbolCount == 2)
                         {
                             // After a skill stop the second pick'em sound fades out 500 ms later
                             // over 200 ms.
                             _sprites_Symbol_JackpotTrigger[_iPickemSymbolCount - 1].QueueFadeOutSound(currTime + 0.5f * 1000.0f, 0.2f * 1000.0f, _assetMap_FuYang.samples_Pickem_Sounds[_iPickemSymbolCount - 1], false);
                         }
                     }

                     if (_iPickemSymbolCount == 2)
                     {
                         _bAnticipationTriggered = true;
                     }
                 }
            }

            if (IsDoingFreeSpins)
            {
                // Block pay is tallied reel by reel as each one lands, only in free spins.
                CheckForBlockPay(reelSetID, reel);
            }
        }

        /// <summary>
        /// Once a reel settles, accepts free-spin scatters in landing order (reel 0, then 2, then
        /// 4), hides the reel symbol and plays a landing animation in its place.
        /// </summary>
        public override void OnBounceFinished(int iReelSetID, int iReelID)
        {
            base.OnBounceFinished(iReelSetID, iReelID);

            int iCounter = 0;
            int iIndex = 0;
            HydraReelSet pReelSet = GetAppropriateReelSet();
            float currTime = PhantomUtil.PhantomGetTimeMS();
            
            for (iCounter = 1; iCounter < 4; iCounter++)
            {
                HydraSymbol symbol = pReelSet.GetHydraSymbolImage(iReelID, iCounter);
                PhantomPoint midPos = pReelSet.GetSymbolMidPosition(iReelID, iCounter);
                iIndex = symbol.GetIndex();

                // A WATER_MARK counts only if CanPlayLandedAnimation allows this reel for the
                // current count.
                if (symbol.IsBonusSymbol() && CanPlayLandedAnimation(iReelID) && iIndex == (int)SymbolEnums.WATER_MARK)
                {
                    // The count is read before it is incremented, so the first accepted scatter
                    // uses sound and sprite 0, the second uses 1 and the third uses 2.
                    _assetMap_FuYang.samples_Bonus_Sounds[_iFreeSpinSymbolCount].Play();
                    symbol.pSprite_Controller.SetFadeLevel(PhantomSprite.TRANSPARENT);
                    // Listed so later code can restore or fade the hidden symbol.
                    _symbols_BonusFadeList.Add(symbol);

                    if (_bSkillStopped && _iFreeSpinSymbolCount == 1)
                    {
                        _sprites_Symbol_BonusTrigger[_iFreeSpinSymbolCount].QueueFadeOutSound(currTime + 680.0f, 0.2f * 1000.0f, _assetMap_FuYang.samples_Bonus_Sounds[_iFreeSpinSymbolCount], false);
                    }
                    _sprites_Symbol_BonusTrigger[_iFreeSpinSymbolCount].SetMidPosition(midPos);
                    _sprites_Symbol_BonusLanding[_iFreeSpinSymbolCount].SetMidPosition(midPos);
                    _sprites_Symbol_BonusLanding[_iFreeSpinSymbolCount].SetFadeLevel(PhantomSprite.OPAQUE);
                    _sprites_Symbol_BonusLanding[_iFreeSpinSymbolCount].StartAnimation();
                    // The landing sprite is queued to turn transparent after the trigger comp's
                    // length.
                    _sprites_Symbol_BonusLanding[_iFreeSpinSymbolCount].QueueFade(currTime + _sprites_Symbol_BonusTrigger[_iFreeSpinSymbolCount].GetAEComp().GetAssetDuration(), PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);

                    // After a skill stop, landing animations are cut at once and the hidden
                    // scatters are shown again.
                    if (_bSkillStopped)
                    {
                        ToggleLandingAnimation(currTime, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, 0.0f);
                        SetBonusSymFadeLevel(PhantomSprite.OPAQUE);
                    }
                    else if (iReelID < 4)
                    {
                        // Without a skill stop, scatters on reels 0 to 3 reappear once the landing
                        // animation ends; the one on reel 4 stays hidden for the free-spin intro.
                        symbol.pSprite_Controller.QueueFade(currTime + _sprites_Symbol_BonusLanding[_iFreeSpinSymbolCount].GetAEComp().GetAssetDuration(), PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
                    }
                    _iFreeSpinSymbolCount++;

                    // Two accepted scatters block a skill stop for the rest of the spin.
                    if (_iFreeSpinSymbolCount == 2)
                    {
                        _bAnticipationTriggered = true;
                    }
                } // end if
            } // end loop
        }

        // Maps the water mark symbol IDs (3, 5, ..., 13) to a zero based index.
        protected int GetRelativeSymbol(int symid)
        {
            // Any other id returns 0 and so uses the ID3 assets.
            switch (symid)
            {
                case (int)SymbolEnums.ID3: return 0;
                case (int)SymbolEnums.ID5: return 1;
                case (int)SymbolEnums.ID7: return 2;
                case (int)SymbolEnums.ID9: return 3;
                case (int)SymbolEnums.ID11: return 4;
                case (int)SymbolEnums.ID13: return 5;
                default: return 0;
            }
        }

        /// <summary>
        /// Allows a landing animation only in order: reel 0 with no scatters yet, reel 2 with one,
        /// reel 4 with two; reel 2 with zero accepted scatters returns false, so a free-spin
        /// trigger needs scatters on reels 0, 2 and 4.
        /// </summary>
        private bool CanPlayLandedAnimation(int reel)
        {
            bool bPlayAnimation = false;

            if (reel == (int)ReelEnums.Reel0 && _iFreeSpinSymbolCount == 0)
            {
                return true;
            }
            if (reel == (int)ReelEnums.Reel2 && _iFreeSpinSymbolCount == 1)
            {
                return true;
            }
            if (reel == (int)ReelEnums.Reel4 && _iFreeSpinSymbolCount == 2)
            {
                return true;
            }
            return bPlayAnimation;
        }
        /// <summary>
        /// True only for 3, 5, 7, 9, 11 and 13, the symbols that use water animations.
        /// </summary>
        private bool IsWaterMarkSymbol(int symbol)
        {
            return symbol == (int)SymbolEnums.ID3 || symbol == (int)SymbolEnums.ID5 || symbol == (int)SymbolEnums.ID7 ||
                symbol == (int)SymbolEnums.ID9 || symbol == (int)SymbolEnums.ID11 ||  symbol == (int)SymbolEnums.ID13;           
        }

        // Make sure the reels are taken good care of after a spin.  
		protected override void ResetSpinBasedVariables ()
		{
            base.ResetSpinBasedVariables();
            // Per-spin counters start from zero so one spin's counts cannot trigger the next
            // spin's bonuses.
            _iFreeSpinSymbolCount = 0;
            _iPickemSymbolCount = 0;
            _bAnticipationTriggered = false;
            _bSkillStopped = false;
            _iPickAttachIndex = 0;

            _bTriggeredFOAK = false;

            if (!IsDoingFreeSpins)
            {
                // A visible winner banner means a jackpot was won on the last base spin; the won
                // meter's value font, hidden by SetWinnerBG, is shown again.
                if (_sprite_BG_WinnerText.GetFadeLevel() == PhantomSprite.OPAQUE)
                {
                    _sprites_BG_JackpotsFonts[_iJackpotWonIndex].SetFadeLevel(PhantomSprite.OPAQUE);
                    _sprite_BG_WinnerText.SetFadeLevel(PhantomSprite.TRANSPARENT);
                    _sprite_BG_WinnerText.StopAnimation();
                    _iJackpotWonIndex = 0;
                }

                _symbols_PickFadedList.Clear();
                // Counts base spins toward the next meter pair swap.
                _iJackPotSpinCount += 1;
                SwapJackpotMeters();
            }
            else
            {
				// Disarms the block-pay cheat after each free spin.
				ResetCheat();
                
                // On the last free spin the meter switches to layer 3 alone, turning off layers 0
                // to 2.
                if (m_iNumberOfFreeSpins == 0)
                {                  
                    _sprite_FG_Meter.GetAEComp().SetLayerDisabled(1, true);
                    _sprite_FG_Meter.GetAEComp().SetLayerDisabled(0, true);
                    _sprite_FG_Meter.GetAEComp().SetLayerDisabled(2, true);
                    _sprite_FG_Meter.GetAEComp().SetLayerDisabled(3, false);
                }
                _sprite_FG_MeterText.SetText(m_iNumberOfFreeSpins.ToString());

                // Block-pay tallies start over each free spin, so a stack must form within one
                // spin.
                _iBlockPaySymbolIndex = 0;
                _iBlockPayType = -1;
                for (int counter = 0; counter < _iBlockPaySymbolIndices.Length; counter++)
                {
                    _iBlockPaySymbolIndices[counter] = 0;
                }
                for (int counter = 0; counter < _iBlockPayReels.Length; counter++)
                {
                    _iBlockPayReels[counter] = 0;
                }
            }          
        }

        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();

            // Runs after each spin and may set _bTriggeredFOAK from the dummy paylines.
            CalculateFiveOfAKindChances();
        }

        /// <summary>
        /// Called from PreSpinCleanUp, so the scatter list covers one spin only.
        /// </summary>
        private void ClearLandedBonusSymbolList()
        {
            _symbols_BonusFadeList.Clear();
        }

        /// <summary>
        /// Sets the fade of every hidden scatter symbol at once, used to show them again.
        /// </summary>
        private void SetBonusSymFadeLevel(float fadeLevel)
        {
            for (int counter = 0; counter < _symbols_BonusFadeList.Count; counter++)
            {
                _symbols_BonusFadeList[counter].pSprite_Controller.SetFadeLevel(fadeLevel);
            }
        }

        /// <summary>
        /// Applies a fade to all landing sprites: a transparent end also drops their queued actions
        /// and stops them; a startTime equal to 0.0f sets the end fade at once, otherwise a fade is
        /// queued at startTime.
        /// </summary>
        private void ToggleLandingAnimation(float startTime, float startFade, float endFade, float duration)
        {
            foreach (PhantomSprite sprite in _sprites_Symbol_BonusLanding)
            {
                if (endFade == PhantomSprite.TRANSPARENT)
                {
                    sprite.ClearActionsQueue();
                    sprite.StopAnimation();
                }

                if (startTime == 0.0f)
                {
                    sprite.SetFadeLevel(endFade);
                }
                else
                {
                    sprite.QueueFade(startTime, startFade, endFade, duration);
                }
            }
        }
        
        /// <summary>
        /// Same as ToggleLandingAnimation, applied to the three bonus trigger sprites.
        /// </summary>
        private void ToggleTriggerAnimation(float startTime, float startFade, float endFade, float duration)
        {
            foreach (PhantomSprite sprite in _sprites_Symbol_BonusTrigger)
            {
                if (endFade == PhantomSprite.TRANSPARENT)
                {
                    sprite.ClearActionsQueue();
                    sprite.StopAnimation();
                }

                if (startTime == 0.0f)
                {
                    sprite.SetFadeLevel(endFade);
                }
                else
                {
                    sprite.QueueFade(startTime, startFade, endFade, duration);
                }
            }
        }

        /// <summary>
        /// What ID is our current reel set?
        /// </summary>
        public int GetAppropriateReelSetID ()
        {
            // Free spins use reel set 1, everything else set 0.
            if (this.IsDoingFreeSpins)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// What reel set should we be using now?
        /// </summary>
        public HydraReelSet GetAppropriateReelSet ()
        {
            // Indexes pListReelSets by the ID above, relying on sets being appended in ID order.
            return pListReelSets [ GetAppropriateReelSetID () ];
        }

		// RENDERING /////////////////////////////////////////////

		/// <summary>
		/// Draw the BelowHydra Layer.  
		/// </summary>
		public override void RenderReelPlateLayer ()
		{
			// Layers draw back to front: backgrounds, reel frames, free-spin meter and glow, logo,
			// then the scatter animations from RenderBonus on top.
			base.RenderReelPlateLayer();

            _sprite_BG_BKG.Draw();
            _sprite_BG_Reel.Draw();
            _sprite_FG_BKG.Draw();
            _sprite_FG_Reel.Draw();
            _sprite_FG_Meter.Draw();          
            _sprite_FG_MeterGlow.Draw();
            
            if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                // The logo is left out while paycharts are showing.
                _sprite_BG_Logo.Draw();
            }
            RenderBonus();
		}

		/// <summary>
		/// Update the game layers.  
		/// </summary>
		public override void UpdateReelPlateLayer ()
		{
			// Advances plate sprite animations each frame; the logo updates even when not drawn.
			base.UpdateReelPlateLayer();
            
            _sprite_BG_BKG.Update();
            _sprite_BG_Reel.Update();
            _sprite_FG_BKG.Update();
            _sprite_FG_Reel.Update();
            _sprite_FG_Meter.Update();          
            _sprite_FG_MeterGlow.Update();
            _sprite_BG_Logo.Update();
		}

		/// <summary>
		/// Draw over the given layer. 
		/// </summary>
		public override void RenderGameOverlay ()
		{
			// Draw order sets stacking: free-spin intro, jackpot meters, win animations, press
			// prompts, banners, pick'em, outro banner, block pay, and the free-spin outro last.
			base.RenderGameOverlay();

            int iCounter = 0;
            //Free Spins
            _sprite_FG_IntroBanner.Draw();
           _sprite_FG_IntroBannerParticle.Draw();
            _sprite_FG_Intro.Draw();        

            // Draw Jackpot  
            if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                // Meters and fonts are skipped while paycharts are showing.
                for (iCounter = 0; iCounter < _sprites_BG_JackpotMeters.Length; iCounter++)
                {
                    _sprites_BG_JackpotMeters[iCounter].Draw();
                }
                for (iCounter = 0; iCounter < _sprites_BG_JackpotMeters.Length; iCounter++)
                {
                    _sprites_BG_JackpotsFonts[iCounter].Draw();
                }
                _sprite_BG_WinnerText.Draw();  
            }

            // Winning Lines
            for (iCounter = 0; iCounter < _sprites_Symbol_Animations_List.Count; iCounter++)
            {
                // Filled by HandleShowWinningLine and emptied by ClearSymbolAnimationLists.
                _sprites_Symbol_Animations_List[iCounter].Draw();
            }
            for (iCounter = 0; iCounter < _sprites_Symbol_WildAnimations_List.Count; iCounter++)
            {
                _sprites_Symbol_WildAnimations_List[iCounter].Draw();
            }
            for (iCounter = 0; iCounter < _sprites_Symbol_JackpotTrigger.Length; iCounter++)
            {
                _sprites_Symbol_JackpotTrigger[iCounter].Draw();
            }

            _sprite_BG_PressLoop.Draw();
            _sprite_BG_Press.Draw();
            _sprite_FG_FOAK.Draw();
            _sprite_BG_BigWin.Draw();

            _sprite_PickEm_BG.Draw();
            // The pick'em bonus draws its own buttons and prizes between the pick'em background
            // and the jackpot banners.
            _pickEmBonus.Draw();
            for (iCounter = 0; iCounter < _sprites_JackpotBanner.Length; iCounter++)
            {
                _sprites_JackpotBanner[iCounter].Draw();
            }
            for (iCounter = 0; iCounter < _sprites_JackpotBannerParticle.Length; iCounter++)
            {
                _sprites_JackpotBannerParticle[iCounter].Draw();
            }
            _sprite_PickEmIntro.Draw();
            _sprite_PickEmOutro.Draw();
       
            _sprite_FG_OutroBanner.Draw();

            // BlockPay
            _sprite_BlockPayReelSet.Draw();

            for (iCounter = 0; iCounter < _sprites_BlockPayStartReels.Length; iCounter++)
            {
                _sprites_BlockPayStartReels[iCounter].Draw();
                _sprites_BlockPayEndReels[iCounter].Draw();
            }

            for (iCounter = 0; iCounter < _sprites_BlockPayAnim.Length; iCounter++)
            {
                _sprites_BlockPayAnim[iCounter].Draw();
            }

            _sprite_FG_Outro.Draw();          
		}
        //Free Spin
        private void RenderBonus()
        {
            // Draws the scatter trigger, landing and WATER_MARK win animations with layers 1 and 2
            // clipped to a symbol-sized box, so their effects stay within one cell.
            int iCounter = 0;
            for (iCounter = 0; iCounter < _sprites_Symbol_BonusTrigger.Length; iCounter++)
            {
                float fSymbolWidth = _rect_SymbolSize.w / 2;
                float fSymbolHeight = _rect_SymbolSize.h / 2;
                PhantomPoint midPos = _sprites_Symbol_BonusTrigger[iCounter].GetMidPosition();

                _rect_SymbolSize.x = midPos.x - fSymbolWidth;
                _rect_SymbolSize.y = midPos.y - fSymbolHeight;

                //Change here to resize the clip-mask box of the specific item
                _rect_FGSymbol.x = 0.5f - _rect_SymbolSize.w / 2;
                _rect_FGSymbol.y = 0.5f - _rect_SymbolSize.h / 2;
                _rect_FGSymbol.w = _rect_SymbolSize.w;
                _rect_FGSymbol.h = _rect_SymbolSize.h;

                _sprites_Symbol_BonusTrigger[iCounter].GetAEComp().GetLayer(1).SetAnchorClipRect(_rect_FGSymbol);
                _sprites_Symbol_BonusTrigger[iCounter].GetAEComp().GetLayer(2).SetAnchorClipRect(_rect_FGSymbol);
                _sprites_Symbol_BonusTrigger[iCounter].Draw();
            }

            // Landing sprites take half sizes from _rect_SymSize; the clip box itself still uses
            // _rect_SymbolSize.
            for (iCounter = 0; iCounter < _sprites_Symbol_BonusLanding.Length; iCounter++)
            {
                float fSymbolWidth = _rect_SymSize.w / 2;
                float fSymbolHeight = _rect_SymSize.h / 2;
                PhantomPoint midPos = _sprites_Symbol_BonusLanding[iCounter].GetMidPosition();
            
                _rect_SymbolSize.x = midPos.x - fSymbolWidth;
                _rect_SymbolSize.y = midPos.y - fSymbolHeight;

                //Change here to resize the clip-mask box of the specific item
                _rect_FGSymbol.x = 0.5f - _rect_SymbolSize.w / 2;
                _rect_FGSymbol.y = 0.5f - _rect_SymbolSize.h / 2;
                _rect_FGSymbol.w = _rect_SymbolSize.w;
                _rect_FGSymbol.h = _rect_SymbolSize.h;

                _sprites_Symbol_BonusLanding[iCounter].GetAEComp().GetLayer(1).SetAnchorClipRect(_rect_FGSymbol);
                _sprites_Symbol_BonusLanding[iCounter].GetAEComp().GetLayer(2).SetAnchorClipRect(_rect_FGSymbol);
                _sprites_Symbol_BonusLanding[iCounter].Draw();
            }

            // WATER_MARK line wins are drawn here rather than in RenderGameOverlay so they get the
            // same clipping.
            for (iCounter = 0; iCounter < _sprites_FgSym_Animations_List.Count; iCounter++)
            {
                float fSymbolWidth = _rect_SymbolSize.w / 2;
                float fSymbolHeight = _rect_SymbolSize.h / 2;
                PhantomPoint midPos = _sprites_FgSym_Animations_List[iCounter].GetMidPosition();

                _rect_SymbolSize.x = midPos.x - fSymbolWidth;
                _rect_SymbolSize.y = midPos.y - fSymbolHeight;

                //Change here to resize the clip-mask box of the specific item
                _rect_FGSymbol.x = 0.5f - _rect_SymbolSize.w / 2;
                _rect_FGSymbol.y = 0.5f - _rect_SymbolSize.h / 2;
                _rect_FGSymbol.w = _rect_SymbolSize.w;
                _rect_FGSymbol.h = _rect_SymbolSize.h;

                _sprites_FgSym_Animations_List[iCounter].GetAEComp().GetLayer(1).SetAnchorClipRect(_rect_FGSymbol);
                _sprites_FgSym_Animations_List[iCounter].GetAEComp().GetLayer(2).SetAnchorClipRect(_rect_FGSymbol);
                _sprites_FgSym_Animations_List[iCounter].Draw();
            }
        }

		/// <summary>
		/// Update the given graphical layer. 
		/// </summary>
		public override void UpdateGameOverlayLayer ()
		{
			// Advances every overlay sprite each frame, including ones whose draw happens in
			// RenderBonus.
			base.UpdateGameOverlayLayer();

            int iCounter = 0;

            _sprite_FG_IntroBanner.Update();
            _sprite_FG_IntroBannerParticle.Update();
            _sprite_FG_Intro.Update();

            // Jackpot  
            for (iCounter = 0; iCounter < _sprites_BG_JackpotMeters.Length; iCounter++)
            {
                _sprites_BG_JackpotMeters[iCounter].Update();
            }
            for (iCounter = 0; iCounter < _sprites_BG_JackpotMeters.Length; iCounter++)
            {
                _sprites_BG_JackpotsFonts[iCounter].Update();
            }
            for (iCounter = 0; iCounter < _sprites_JackpotBannerParticle.Length; iCounter++)
            {
                _sprites_JackpotBannerParticle[iCounter].Update();
            }

            _sprite_BG_WinnerText.Update();

           // Winning Lines
            for (iCounter = 0; iCounter < _sprites_Symbol_Animations_List.Count; iCounter++)
            {
                _sprites_Symbol_Animations_List[iCounter].Update();
            }
            for (iCounter = 0; iCounter < _sprites_Symbol_WildAnimations_List.Count; iCounter++)
            {
                _sprites_Symbol_WildAnimations_List[iCounter].Update();
            }
            for (iCounter = 0; iCounter < _sprites_Symbol_JackpotTrigger.Length; iCounter++)
            {
                _sprites_Symbol_JackpotTrigger[iCounter].Update();
            }

            // Free Spin
            for (iCounter = 0; iCounter < _sprites_Symbol_BonusTrigger.Length; iCounter++)
            {
                _sprites_Symbol_BonusTrigger[iCounter].Update();
            }
            for (iCounter = 0; iCounter < _sprites_Symbol_BonusLanding.Length; iCounter++)
            {
                _sprites_Symbol_BonusLanding[iCounter].Update();
            }
            for (iCounter = 0; iCounter < _sprites_JackpotBanner.Length; iCounter++)
            {
                _sprites_JackpotBanner[iCounter].Update();
            }
            _sprite_PickEmIntro.Update();
            _sprite_PickEmOutro.Update();
            _sprite_PickEm_BG.Update();
            _sprite_FG_OutroBanner.Update();

            _sprite_FG_FOAK.Update();
            _sprite_BG_BigWin.Update();

            _sprite_BG_PressLoop.Update();
            _sprite_BG_Press.Update();

            _sprite_BlockPayReelSet.Update();

            for (iCounter = 0; iCounter < _sprites_BlockPayStartReels.Length; iCounter++)
            {
                _sprites_BlockPayStartReels[iCounter].Update();
                _sprites_BlockPayEndReels[iCounter].Update();
            }
            for (iCounter = 0; iCounter < _sprites_FgSym_Animations_List.Count; iCounter++)
            {
                _sprites_FgSym_Animations_List[iCounter].Update();
            }
            for (iCounter = 0; iCounter < _sprites_BlockPayAnim.Length; iCounter++)
            {
                _sprites_BlockPayAnim[iCounter].Update();
            }

            _sprite_FG_Outro.Update();
		}

        /// <summary>
        /// Initialize celebrations for each celebration level.
        /// </summary>
        public override void InitCelebrations()
        {
            // Sets five win tiers: the win amounts 0, 10, 100, 1000 and 10000 pair in order with
            // countup durations 360, 1500, 5640, 14110 and 76240.
            base.InitCelebrations();
            pSlotCelebrationManager = new FuYangCelebration(ShowAsCash);
            int[] iCelebrationWinAmounts = new int[] { 0, 10, 
                                                       100, 1000, 
                                                       10000};
            float[] fCountupDurations = new float[] {360.0f, 1500.0f, 5640.0f,
						                             14110.0f, 76240.0f};

            pSlotCelebrationManager.SetWinAmountsAndCountupDurations ( iCelebrationWinAmounts, fCountupDurations );

            // Base-game bang-up samples come from the game map; the bet level may not change which
            // one plays.
            pSlotCelebrationManager.InitBaseSamples(_assetMap_FuYang.samples_BaseGame_BangUps, null);
            pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);

            // Free-spin celebrations use only the credit-rack sync and stop samples.
            pSlotCelebrationManager.InitFreeSpinSamples(null,
                                                        _assetMap_FuYang.sample_HF_CreditRackSync,
                                                        _assetMap_FuYang.sample_HF_CreditRackStop);

            pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);

            pSlotCelebrationManager.SetThreshold(1, 10.0f);
            pSlotCelebrationManager.SetThreshold(2, 20.0f);

            // Both particle systems loop and are tied to celebration levels 1 and 2.
            _assetMap_VelranexBase.pParticle_GlowCoinsAndGems.SetLoops(true);
            _assetMap_VelranexBase.pParticle_GlowCoins.SetLoops(true);
            pSlotCelebrationManager.AddMainParticleSystem(_assetMap_VelranexBase.pParticle_GlowCoins, 1);
            pSlotCelebrationManager.AddMainParticleSystem(_assetMap_VelranexBase.pParticle_GlowCoinsAndGems, 2);

        }

        /// <summary>
        /// Gathers every visible WATER_MARK on the queried set into one SPECIFIC_SYMBOLS line; the
        /// line is always stored on the bonus, but added to the reel set only when that bonus shows
        /// payline info.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> payingSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol symbol = null;
            int currReelSetIndex = iSetIDToQuery;
            int row;
            int reel;
            
            WinningLineInfo line = new WinningLineInfo();
            line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            
            // For every reel there is.
            for (reel = 0; reel < pListReelSets[currReelSetIndex].GetNumberOfReels(); reel++)
            {
                // For every row there is.
                for (row = 1; row < pListReelSets[currReelSetIndex].GetNumberOfVisibleRowsForReel(reel) + 1; row++)
                {                 
                    // Rows 1 to the visible count are scanned, the same rows used elsewhere for
                    // visible symbols.
                    symbol = pListReelSets[currReelSetIndex].GetHydraSymbolImage(reel, row);
                    if (symbol.GetIndex() == (int)SymbolEnums.WATER_MARK)
                    {
                        line.AddSymbolOfInterest(reel, row);
                        line.SetWinningHydraSymbol(symbol);
                        payingSymbols.Add(symbol);
                    }
                }
            }
            
            // With no WATER_MARK on screen the count is 0 and no winning symbol is set.
            line.winningSymbolCount = payingSymbols.Size();
            line.SetSymbolsInPayline(payingSymbols);
            line.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.0f, 1.0f);
            
            if ( pBonusInfo.bNeedsToShowPaylineInfo )
            {
                pListReelSets [ currReelSetIndex ].AddWinningLine ( line );
            }
            pBonusInfo.line = line;
        }
        #region Free Games

        /// <summary>
        /// Queues the free-spin bonus: the spin count comes from the math model by scatter count,
        /// and a click-to-start stage is placed into the bonus's own task queue.
        /// </summary>
        private void AddFreeGamesToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation freeGamesBonus = new BonusInformation();
            freeGamesBonus.bHideHUDItems = false;
            freeGamesBonus.bNeedsToShowPaylineInfo = true;
            freeGamesBonus.bNeedToShowTriggeredText = true;
            freeGamesBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            freeGamesBonus.iUniqueID = (int)FuYangEnums.RefBonusID.FreeSpinBonus;
            freeGamesBonus.fTimeToShowTriggered = 0.0f;
            freeGamesBonus.fTimeToTransitionOutOf = 0.0f;
            freeGamesBonus.m_bUsePayoutTaskQueue = true;
            freeGamesBonus.iFreeSpinCount = mathLoader_FuYang.GetNumberOfInitialFreeSpins(_iFreeSpinSymbolCount);
            freeGamesBonus.line.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
            // Replaces freeGamesBonus.line with the scatter line and adds it to the reel set,
            // since bNeedsToShowPaylineInfo is true.
            SetWinningLinesForBonus(freeGamesBonus, GetAppropriateReelSetID());
            AddClickToStartQueue(freeGamesBonus.m_TaskQueue);
            AddBonusToQueue(freeGamesBonus, theQueue);
        }

        /// <summary>
        /// The intro carries no payline and no payout queue; its work happens in InitFreeGameIntro.
        /// </summary>
        private void AddFreeGameIntro(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation freeGameIntro = new BonusInformation();
            freeGameIntro.bHideHUDItems = false;
            freeGameIntro.bNeedsToShowPaylineInfo = false;
            freeGameIntro.bNeedToShowTriggeredText = true;
            freeGameIntro.eTaskType = BonusRoundTasks.BONUS;
            freeGameIntro.iUniqueID = (int)FuYangEnums.RefBonusID.FreeSpinIntroBonus;
            freeGameIntro.fTimeToShowTriggered = 0.0f;
            freeGameIntro.fTimeToTransitionOutOf = 0.0f;
            freeGameIntro.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(freeGameIntro, theQueue);
        }

        /// <summary>
        /// With T = now plus the landing animation length L: scatters hide, trigger animations and
        /// the alarm start at T, the intro banner at T+3000, then after the banner length B the
        /// logo and jackpot meters hide and the free-spin intro plays for its length I. With
        /// L=1000, B=2000, I=1500 the intro starts at +6000, ends at +7500 and the timer fires at
        /// +7400.
        /// </summary>
        private void InitFreeGameIntro()
        {
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float fCurDuration = _sprites_Symbol_BonusLanding[0].GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
            float next_Duration = 3000.0f;
            int counter = 0;

            // The total bet is kept to be added to the free-spin total in the outro.
            _lFSWinOffSet = GetTotalBetAmount(false);
            iFreeSpinWinOffset = _lFSWinOffSet;

            // Free-spin reels get a fresh random layout before becoming visible.
            pListReelSets[1].RandomizeReels();

            // All but the last hidden scatter fade at once; the last one, index 2, fades 50 ms
            // before the trigger animations start.
            for(counter = 0; counter < _symbols_BonusFadeList.Count-1; counter++)
            {
                _symbols_BonusFadeList[counter].pSprite_Controller.QueueFade(PhantomUtil.PhantomGetTimeMS(), PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            }

            // Index 2 exists because this intro is queued only with three scatters, and each
            // accepted scatter adds one list entry.
            _symbols_BonusFadeList[2].pSprite_Controller.QueueFade(currTime + fCurDuration - 50.0f, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            for(counter = 0; counter < _symbols_BonusFadeList.Count; counter++)
            {
                _symbols_BonusFadeList[counter].pSprite_Controller.QueueFade(currTime + fCurDuration, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
            }

            ToggleTriggerAnimation(currTime + fCurDuration, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);

            for (counter = 0; counter < _sprites_Symbol_BonusTrigger.Length; counter++)
            {
                _sprites_Symbol_BonusTrigger[counter].QueuePlaySound(currTime + fCurDuration, _assetMap_FuYang.sample_Set3_AlarmBell);
                _sprites_Symbol_BonusTrigger[counter].QueueStartAnimation(currTime + fCurDuration);
            }

            for (counter = 0; counter < _symbols_BonusFadeList.Count; counter++)
            {
                _symbols_BonusFadeList[counter].pSprite_Controller.QueueFade(currTime + fCurDuration + next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            }

            _sprite_FG_IntroBanner.QueueFade(currTime + fCurDuration + next_Duration, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            _sprite_FG_IntroBanner.QueueStartAnimation(currTime + fCurDuration + next_Duration);
            _sprite_FG_IntroBannerParticle.QueueFade(currTime + fCurDuration + next_Duration, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            _sprite_FG_IntroBannerParticle.QueueStartAnimation(currTime + fCurDuration + next_Duration);

            ////////Start Sounds on
            _assetMap_FuYang.sample_SndFGIntro.SetVolume(100.0f);
            _sprite_FG_IntroBanner.QueuePlaySound(currTime + fCurDuration + next_Duration, _assetMap_FuYang.sample_SndFGIntro);
            //////End Sounds
            
            next_Duration += _sprite_FG_IntroBanner.GetAEComp().GetAssetDuration();

            _sprite_FG_IntroBanner.QueueFade(currTime + fCurDuration + next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
            _sprite_FG_IntroBanner.QueueStopAnimation(currTime + fCurDuration+  next_Duration);

 	        _sprite_FG_IntroBannerParticle.QueueFade( currTime + fCurDuration+  next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT );
	        _sprite_FG_IntroBannerParticle.QueueStopAnimation( currTime + fCurDuration+  next_Duration );

	        _sprite_BG_Logo.QueueFade(currTime + fCurDuration + next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);

            // Jackpot meters fade with the logo as the free-spin intro starts.
            HideJackpotMeters(currTime + fCurDuration + next_Duration);

            _sprite_FG_Intro.QueueFade(currTime + fCurDuration + next_Duration, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            _sprite_FG_Intro.QueueStartAnimation(currTime + fCurDuration + next_Duration);

            next_Duration += _sprite_FG_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);

            for (counter = 0; counter < _sprites_Symbol_BonusTrigger.Length; counter++)
            {
                _sprites_Symbol_BonusTrigger[counter].QueueStopAnimation(currTime + fCurDuration + next_Duration);
                _sprites_Symbol_BonusTrigger[counter].QueueFade(currTime + fCurDuration + next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
            }

	        _sprite_FG_Intro.QueueFade( currTime + fCurDuration + next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT );

	        // Free Spin BKG and Meter.
	        _sprite_FG_BKG.QueueFade	( currTime + fCurDuration+  next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT	);
	        _sprite_FG_Reel.QueueFade	( currTime + fCurDuration+  next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT	);
            // Layers 0 to 2 on and 3 off is the free-spin meter layout; the last free spin
            // reverses it in ResetSpinBasedVariables.
            _sprite_FG_Meter.GetAEComp().SetLayerDisabled(1, false);
            _sprite_FG_Meter.GetAEComp().SetLayerDisabled(0, false);
            _sprite_FG_Meter.GetAEComp().SetLayerDisabled(2, false);
            _sprite_FG_Meter.GetAEComp().SetLayerDisabled(3, true);
            _sprite_FG_Meter.QueueFade(currTime + fCurDuration + next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
	        _sprite_FG_MeterGlow.QueueFade(currTime + fCurDuration + next_Duration,PhantomSprite.OPAQUE,PhantomSprite.TRANSPARENT);
	        _sprite_FG_MeterGlow.QueueStartAnimation(currTime + fCurDuration + next_Duration);
	        _sprite_FG_MeterText.SetText("8");

	        // Fires 100 ms before the intro's final fades, so UpdateFreeGameIntro switches reel
	        // sets just before the transition ends.
	        _sprite_DummyTimer.QueueDummyAction(currTime + fCurDuration + next_Duration - 100, PhantomSprite.TRANSPARENT);
        }

        /// <summary>
        /// When the timer finishes, trigger animations are cleared, scatters are shown again, reel
        /// set 1 becomes active and the stage ends.
        /// </summary>
        private void UpdateFreeGameIntro()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                ToggleTriggerAnimation(PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
                SetBonusSymFadeLevel(PhantomSprite.OPAQUE);
                SetAppropriateReelSet(1);
                CheckPayoutStatus();
            }
        }
        private void AddFreeGameOutro(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation freeGameOutro = new BonusInformation();
            freeGameOutro.bHideHUDItems = false;
            freeGameOutro.bNeedsToShowPaylineInfo = false;
            freeGameOutro.bNeedToShowTriggeredText = true;
            freeGameOutro.eTaskType = BonusRoundTasks.BONUS;
            freeGameOutro.iUniqueID = (int)FuYangEnums.RefBonusID.FreeSpinOutroBonus;
            freeGameOutro.fTimeToShowTriggered = 0.0f;
            freeGameOutro.fTimeToTransitionOutOf = 0.0f;
            freeGameOutro.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(freeGameOutro, theQueue);
        }

        /// <summary>
        /// Stops payline cycling and free-spin music, adds the bet offset to the free-spin total
        /// and shows it: banner at 0, text at +500 and gone at +5275, then the reversed intro plays
        /// after the banner length.
        /// </summary>
        private void InitFreeGameOutro()
        {
            float currTime = PhantomUtil.PhantomGetTimeMS();

            EndPaylineCycling();
            pSlotCelebrationManager.StopFreeSpinMusic(0);

	        _assetMap_FuYang.sample_FG_Loop.Stop();
	        _assetMap_FuYang.sample_SndFGOutro.Play();

	        float fCurDuration		= 0.0f;

            // The offset is zeroed so a second outro cannot add it again.
            m_i64FreeSpinWinAmount += _lFSWinOffSet;
            _lFSWinOffSet = 0;

            _sprite_FG_OutroBanner.QueueFade(currTime, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            _sprite_FG_OutroBanner.QueueStartAnimation(currTime);

            _sprite_FG_Meter.GetAEComp().SetLayerDisabled(3, true);

	        _sprite_FG_OutroBannerText.QueueFade( currTime + 500.0f, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
	        // The formatter's third argument is true when the bet per line is at least 100.
	        _sprite_FG_OutroBannerText.SetText( HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, false, m_iBetPerLine >= 100, false, 1, ShowAsCash));
	        fCurDuration = _sprite_FG_OutroBanner.GetAEComp().GetAnimationDuration( -1, -1, -1.0f );

            _sprite_FG_OutroBannerText.QueueFade(currTime + 5275.0f, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
	        
            _sprite_FG_OutroBanner.QueueFade( currTime + fCurDuration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT );
	        _sprite_FG_OutroBanner.QueueStopAnimation( currTime + fCurDuration);
            	
	        _sprite_FG_Outro.QueueFade( currTime + fCurDuration, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT );
	        _sprite_FG_Outro.QueueStartAnimation( currTime + fCurDuration);

            fCurDuration += _sprite_FG_Outro.GetAEComp().GetAssetDuration();

            _sprite_FG_Outro.QueueFade(currTime + fCurDuration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
            // The stage ends 3500 ms before the reversed intro finishes, so normal play can resume
            // under its tail.
            _sprite_DummyTimer.QueueDummyAction(currTime + fCurDuration - 3500.0f, PhantomSprite.TRANSPARENT);
        }
        private void UpdateFreeGameOutro()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        /// <summary>
        /// No fade when entering free spins; the intro handles the transition.
        /// </summary>
        public override float GetTransitionIntoFreeSpinsFadeDuration()
        {
            return 0;
        }

        /// <summary>
        /// Makes exactly one reel set active, visible and broadcasting line info; with
        /// bTestFreeSpins set 1 is chosen whatever is passed.
        /// </summary>
        private void SetAppropriateReelSet(int pSetId)
        {
            if (bTestFreeSpins)
            {
                pSetId = 1;
            }

            for (int i = 0; i < pListReelSets.Count; i++)
            {
                if (i == pSetId)
                {
                    pListReelSets.At(i).SetIsActive( true );
                    pListReelSets.At(i).SetIsVisible( true );
                    pListReelSets.At(i).SetDoBroadcastLineInfo( true );
                }
                else
                {
                    pListReelSets.At(i).SetIsActive ( false );
                    pListReelSets.At(i).SetIsVisible( false );
                    pListReelSets.At(i).SetDoBroadcastLineInfo( false );
                }
            }
        }

        public override void CalibrateFreeSpins() 
        {
            base.CalibrateFreeSpins();
        }

        /// <summary>
        /// Back to normal play: free-spin plate and meter hidden, logo shown, meter pair 0 and 1
        /// shown and the base reel set active.
        /// </summary>
        public override void CalibrateNormalSpins() 
        {
            base.CalibrateNormalSpins();
            
            _sprite_FG_BKG.SetFadeLevel(PhantomSprite.TRANSPARENT);
            _sprite_FG_Reel.SetFadeLevel(PhantomSprite.TRANSPARENT);         
            _sprite_FG_Meter.SetFadeLevel(PhantomSprite.TRANSPARENT);
            _sprite_BG_Logo.SetFadeLevel(PhantomSprite.OPAQUE);

            SetFirstJackpotMeter();
            SetAppropriateReelSet(0);
        }
        #endregion

        #region PickEm
        private bool CanTriggerPickEm()
        {
            // Exactly three; SetSymbolCount counts every pick'em symbol seen, so more than three
            // would not trigger.
            return _iPickemSymbolCount == 3;
        }
        private void AddPickEmIntro(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation PickEmIntro = new BonusInformation();
            PickEmIntro.bHideHUDItems = false;
            PickEmIntro.bNeedsToShowPaylineInfo = false;
            PickEmIntro.bNeedToShowTriggeredText = true;
            PickEmIntro.eTaskType = BonusRoundTasks.BONUS;
            PickEmIntro.iUniqueID = (int)FuYangEnums.RefBonusID.PickEmIntroBonus;
            PickEmIntro.fTimeToShowTriggered = 0.0f;
            PickEmIntro.fTimeToTransitionOutOf = 0.0f;
            PickEmIntro.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(PickEmIntro, theQueue);
        }

        /// <summary>
        /// Marks pick'em running, hides the pick'em symbols and plays their trigger animations
        /// twice, then at +2500 plays the pick'em intro and brings in the pick'em background; the
        /// stage ends when the intro animation ends.
        /// </summary>
        private void InitPickEmIntro()
        {
            _bPickEmRunning = true;
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float next_Duration = 2500.0f;
            float fCurDuration = _sprites_Symbol_JackpotTrigger[0].GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
            int counter = 0;

            _assetMap_FuYang.sample_Set3_AlarmBell.Play();

            for (counter = 0; counter < _symbols_PickFadedList.Count; counter++)
            {
                _symbols_PickFadedList[counter].pSprite_Controller.SetFadeLevel(PhantomSprite.TRANSPARENT);
            }

            for (counter = 0; counter < _sprites_Symbol_JackpotTrigger.Length; counter++)
            {
                _sprites_Symbol_JackpotTrigger[counter].SetFadeLevel(PhantomSprite.OPAQUE);
                _sprites_Symbol_JackpotTrigger[counter].StartAnimation();
                // StartAnimation now and again after one animation length, so the trigger plays
                // twice.
                _sprites_Symbol_JackpotTrigger[counter].QueueStartAnimation(currTime + fCurDuration);
            }

            _sprite_PickEmIntro.QueueFade(currTime + next_Duration, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            _sprite_PickEmIntro.QueuePlaySound(currTime + next_Duration, _assetMap_FuYang.sample_sndPickIntro);
            _sprite_PickEmIntro.QueueStartAnimation(currTime + next_Duration);
            next_Duration += _sprite_PickEmIntro.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
            _sprite_PickEmIntro.QueueFade(currTime + next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
            _sprite_PickEmIntro.QueueStopAnimation(currTime + next_Duration);
            _sprite_PickEm_BG.QueueFade(currTime + next_Duration, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            _sprite_PickEm_BG.QueueStartAnimation(currTime + next_Duration);
           
            _sprite_DummyTimer.QueueDummyAction(currTime + next_Duration, PhantomSprite.TRANSPARENT);
        }

        /// <summary>
        /// After the timer, pick'em symbols are shown again and trigger sprites hidden before the
        /// bonus stage begins.
        /// </summary>
        private void UpdatePickEmIntro()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                for (int counter = 0; counter < _symbols_PickFadedList.Count; counter++)
                {
                    _symbols_PickFadedList[counter].pSprite_Controller.SetFadeLevel(PhantomSprite.OPAQUE);
                }

                for (int counter = 0; counter < _sprites_Symbol_JackpotTrigger.Length; counter++)
                {
                    _sprites_Symbol_JackpotTrigger[counter].SetFadeLevel(PhantomSprite.TRANSPARENT);
                    _sprites_Symbol_JackpotTrigger[counter].StopAnimation();
                }

                _symbols_PickFadedList.Clear();
                CheckPayoutStatus();
            }
        }
        private void AddPickEmBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation PickEmBonus = new BonusInformation();
            PickEmBonus.bHideHUDItems = false;
            PickEmBonus.bNeedsToShowPaylineInfo = false;
            PickEmBonus.bNeedToShowTriggeredText = true;
            PickEmBonus.eTaskType = BonusRoundTasks.BONUS;
            PickEmBonus.iUniqueID = (int)FuYangEnums.RefBonusID.PickEmBonus;
            PickEmBonus.fTimeToShowTriggered = 0.0f;
            PickEmBonus.fTimeToTransitionOutOf = 0.0f;
            PickEmBonus.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(PickEmBonus, theQueue);
        }

        /// <summary>
        /// Loads the prize list from the math model into the controller, then resets the bonus so
        /// each pick'em starts clean.
        /// </summary>
        private void InitPickEmBonus()
        {
            ((FuYangPickEmMideaController)_mediaControllerPickemBonus).SetPrizeList(((FuYangMathModel)mathModel).GetJackpotPickemList());
            _pickEmBonus.ResetState();
        }

        /// <summary>
        /// The bonus runs until it reports finished; OnPickEMCompleted will have been called
        /// through the controller's delegate.
        /// </summary>
        private void UpdatePickEmBonus()
        {
            _pickEmBonus.Update();

            if (_pickEmBonus.IsFinished())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Called by the media controller with the chosen jackpot index, which the outro and
        /// SetWinnerBG read later.
        /// </summary>
        private void OnPickEMCompleted(int pickem)
        {
            _iJackpotWonIndex = pickem;
            SetPaylineForPickem(_iProgMeterMultipers[_iJackpotWonIndex]);
        }
        
        /// <summary>
        /// Adds a BONUS line paying multiplier × bet per line × 1: a multiplier of 500 at a bet per
        /// line of 2 pays 1000. At 20 times the total bet or more it flags the free-spin big win.
        /// </summary>
        private void SetPaylineForPickem(long AmountWon)
        {
            PhantomArrayList<HydraSymbol> payingSymbols = new PhantomArrayList<HydraSymbol>();
            int iRowIndex = 0;
            int iReelIndex = 0;
            long reelWinAmount = AmountWon;
            long wayMultiplier = 1;
            long tempWinnings = reelWinAmount * m_iBetPerLine * wayMultiplier;

            if (BigWinThresholdMet(tempWinnings))
            {
                _bFSBigWin = true;
            }

            HydraSymbol symbol;
            WinningLineInfo line = new WinningLineInfo();
            line.winningLineType = WinningLineTypes.BONUS;
            line.paylineIndex = -1;
            line.creditsWon = tempWinnings;

            line.ClearWinningSymbols();
            for (iReelIndex = 0; iReelIndex < 5; iReelIndex++)
            {
                for (iRowIndex = 1; iRowIndex < 4; iRowIndex++)
                {
                    symbol = GetAppropriateReelSet().GetHydraSymbolImage(iReelIndex, iRowIndex);

                    // Collects every watermark symbol on screen; payingSymbols[0] below needs at
                    // least one, which the three pick'em symbols provide.
                    if (IsWaterMarkSymbol(symbol.GetIndex()))
                    {
                        line.AddSymbolOfInterest(iReelIndex, iRowIndex);
                        payingSymbols.Add(symbol);
                    }
                }
            }

            line.SetWinningHydraSymbol(payingSymbols[0]);
            line.winningSymbolCount = payingSymbols.Size();
            line.SetSymbolsInPayline(payingSymbols);
            line.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.0f, 1.0f);
            line.text = "Pick'em Bonus Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(tempWinnings, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
            
            GetAppropriateReelSet().AddWinningLine(line);               
        }

        private void AddPickEmOutro(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation PickEmOutro = new BonusInformation();
            PickEmOutro.bHideHUDItems = false;
            PickEmOutro.bNeedsToShowPaylineInfo = false;
            PickEmOutro.bNeedToShowTriggeredText = true;
            PickEmOutro.eTaskType = BonusRoundTasks.BONUS;
            PickEmOutro.iUniqueID = (int)FuYangEnums.RefBonusID.PickEmOutroBonus;
            PickEmOutro.fTimeToShowTriggered = 0.0f;
            PickEmOutro.fTimeToTransitionOutOf = 0.0f;
            PickEmOutro.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(PickEmOutro, theQueue);
        }

        /// <summary>
        /// Shows the won jackpot's banner with amount = multiplier × bet per line; its text layer
        /// 13 is held off until 1708 ms, then at 5112 ms the banner and pick'em background leave
        /// and the reversed intro plays until the timer fires.
        /// </summary>
        private void InitPickEmOutro()
        {
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float next_Duration = 0.0f;

            _assetMap_FuYang.sample_FL_PF_Loop.Stop();
            _assetMap_FuYang.sample_FL_PF_TransOut.Play();

            int outIndex = 13;

            _sprites_JackpotBannerText[_iJackpotWonIndex].SetText(HydraUtil.GetFormattedNumberStringFromPennies(_iProgMeterMultipers[_iJackpotWonIndex] * m_iBetPerLine, false, m_iBetPerLine >= 100, false, 1, ShowAsCash));
            _sprites_JackpotBanner[_iJackpotWonIndex].SetFadeLevel(PhantomSprite.OPAQUE);
            _sprites_JackpotBannerParticle[_iJackpotWonIndex].StartAnimation();
            _sprites_JackpotBanner[_iJackpotWonIndex].StartAnimation();
            _sprites_JackpotBanner[_iJackpotWonIndex].GetAEComp().SetLayerDisabled(outIndex, true);
            
            next_Duration = 1708.0f;

            _sprites_JackpotBanner[_iJackpotWonIndex].QueueDisableAECompLayer(currTime + next_Duration, outIndex,false);
            next_Duration = 5112.0f;

            _sprites_JackpotBanner[_iJackpotWonIndex].QueueFade(currTime + next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
            _sprites_JackpotBanner[_iJackpotWonIndex].QueueStopAnimation(currTime + next_Duration);
            _sprites_JackpotBannerParticle[_iJackpotWonIndex].QueueStopAnimation(currTime + next_Duration);

            _sprite_PickEmOutro.QueueFade(currTime + next_Duration, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            _sprite_PickEm_BG.QueueFade(currTime + next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
            _sprite_PickEm_BG.QueueStopAnimation(currTime + next_Duration);

            _sprite_PickEmOutro.QueuePlaySound(currTime + next_Duration, _assetMap_FuYang.sample_sndPickIntro);

            _sprite_PickEmOutro.QueueStartAnimation(currTime + next_Duration);
            next_Duration += _sprite_PickEmOutro.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);

            _sprite_PickEmOutro.QueueFade(currTime + next_Duration, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
            _sprite_PickEmOutro.QueueStopAnimation(currTime + next_Duration);

            _sprite_DummyTimer.QueueDummyAction(currTime + next_Duration, PhantomSprite.TRANSPARENT);
        }

        /// <summary>
        /// Ends pick'em: places the winner banner, disarms the jackpot cheat and clears the running
        /// flag so reel dragging works again.
        /// </summary>
        private void UpdatePickEmOutro()
        {
            if(_sprite_DummyTimer.ActionsComplete())
            {
                SetWinnerBG();
                ResetPickEmCheat();
                CheckPayoutStatus();
                _bPickEmRunning = false;
            }
        }
        #endregion

        #region PreSpin

        /// <summary>
        /// Starts the stage matching the current bonus ID; each Init method queues the dummy-timer
        /// action its Update method waits on.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            
            switch (GetCurrentBonusID())
            {
                case (int)FuYangEnums.RefBonusID.PickEmIntroBonus: InitPickEmIntro(); break;

                case (int)FuYangEnums.RefBonusID.PickEmBonus: InitPickEmBonus(); break;

                case (int)FuYangEnums.RefBonusID.PickEmOutroBonus: InitPickEmOutro(); break;

                case (int)FuYangEnums.RefBonusID.FreeSpinIntroBonus: InitFreeGameIntro(); break;

                case (int)FuYangEnums.RefBonusID.FreeSpinOutroBonus: InitFreeGameOutro(); break;

                case (int)FuYangEnums.RefBonusID.FiveOfAKindBonus: InitFiveOfAKind(); break;

                case (int)FuYangEnums.RefBonusID.BigWinBonus: InitBigWin(); break;

                case (int)FuYangEnums.RefBonusID.BigWinBonusFS: InitBigWinFS(); break;

                case (int)FuYangEnums.RefBonusID.ClickToStart: InitClickToStartBonus(); break;

                case (int)FuYangEnums.RefBonusID.BlockPayBonus: InitBlockPay(); break;
            }
        }

        public override void UpdateBonus()
        {
            // Game layers update before the base class and the stage logic.
            UpdateGameLayers();

            base.UpdateBonus();
            
            // The timer is updated before the stage check, so ActionsComplete reflects this frame.
            _sprite_DummyTimer.Update();

            switch (GetCurrentBonusID())
            {
                case (int)FuYangEnums.RefBonusID.PickEmIntroBonus: UpdatePickEmIntro(); break;

                case (int)FuYangEnums.RefBonusID.PickEmBonus: UpdatePickEmBonus(); break;

                case (int)FuYangEnums.RefBonusID.PickEmOutroBonus: UpdatePickEmOutro(); break;

                case (int)FuYangEnums.RefBonusID.FreeSpinIntroBonus: UpdateFreeGameIntro(); break;

                case (int)FuYangEnums.RefBonusID.FreeSpinOutroBonus: UpdateFreeGameOutro(); break;

                case (int)FuYangEnums.RefBonusID.FiveOfAKindBonus: UpdateFiveOfAKind(); break;

                case (int)FuYangEnums.RefBonusID.BigWinBonus: UpdateBigWin(); break;

                case (int)FuYangEnums.RefBonusID.BigWinBonusFS: UpdateBigWinFS(); break;

                case (int)FuYangEnums.RefBonusID.ClickToStart: UpdateClickToStartBonus(); break;

                case (int)FuYangEnums.RefBonusID.BlockPayBonus: UpdateBlockPay(); break;
            }
        }

        public override void RenderBonusRound()
        {
            // Game layers are drawn first so the base bonus rendering sits on top.
            RenderGameLayers();
            base.RenderBonusRound();
        }
        #endregion

        #region Collectablesource
        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            //Set the number of win lines per player level
            collectableInfo.SetReelSetInfo(0, 15, -1);
            // Reel set 1 is tied to the free-spin bonus ID.
            collectableInfo.SetReelSetInfo(1, 15, (int)FuYangEnums.RefBonusID.FreeSpinBonus);
        }

        #endregion

        #region WinningLine
        /// <summary>
        /// After the base resort, moves each larger win ahead by insertion: [5, 9, 7] becomes [9,
        /// 5, 7] then [9, 7, 5]. Equal wins keep their order, and the cost grows with the square of
        /// the line count.
        /// </summary>
        private PhantomArrayList<WinningLineInfo> DoResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            pList_Lines = ResortWinningLines(pList_Lines);

            for (int outIndex = 0; outIndex < pList_Lines.Size(); outIndex++)
            {
                for (int inIndex = outIndex + 1; inIndex < pList_Lines.Size(); inIndex++)
                {
                    if (pList_Lines.At(outIndex).creditsWon < pList_Lines.At(inIndex).creditsWon)
                    {
                        // Insert shifts the later item one place right, so RemoveAt(inIndex + 1)
                        // drops its old copy.
                        pList_Lines.Insert(outIndex, pList_Lines[inIndex]);
                        pList_Lines.RemoveAt(inIndex + 1);
                    }
                }
            }
            return pList_Lines;
        }
		#endregion

        #region SlotSettings
        /// <summary>
        /// A skill stop is refused once two scatters or two pick'em symbols have landed.
        /// </summary>
        public override bool OkayToDoSkillStop()
        {
            bool okayToSkillStop = base.OkayToDoSkillStop();

            if (okayToSkillStop)
            {
                if (_bAnticipationTriggered)
                {
                    okayToSkillStop = false;
                }
            }
            return okayToSkillStop;
        }

        /// <summary>
        /// Records the skill stop for the landing code and stops big-win, scatter and pick'em
        /// sounds still playing.
        /// </summary>
        public override void DoSkillStop()
        {
            base.DoSkillStop();

            _bSkillStopped = true;

            if (_assetMap_FuYang.sample_BigWin.IsPlaying())
            {
                _assetMap_FuYang.sample_BigWin.Stop();
            }

            for (int counter = 0; counter < _assetMap_FuYang.samples_Bonus_Sounds.Length; counter++)
            {
                _assetMap_FuYang.samples_Bonus_Sounds[counter].Stop();
            }

            for (int counter = 0; counter < _assetMap_FuYang.samples_Pickem_Sounds.Length; counter++)
            {
                _assetMap_FuYang.samples_Pickem_Sounds[counter].Stop();
            }
        }
        
        /// <summary>
        /// How many rows are visible on reel x?
        /// </summary>
        protected int GetVisibleRows ( int iReelID )
        {
            // Every reel shows the same number of rows.
            switch(iReelID)
	        {
		    case (int)ReelEnums.Reel0 :
				return (int)ReelEnums.VisibleRows;

            case (int)ReelEnums.Reel1 :
				return (int)ReelEnums.VisibleRows;

            case (int)ReelEnums.Reel2 :
				return (int)ReelEnums.VisibleRows;

            case (int)ReelEnums.Reel3 :
				return (int)ReelEnums.VisibleRows;

            case (int)ReelEnums.Reel4 :
				return (int)ReelEnums.VisibleRows;
                    
	    	}
			return (int)ReelEnums.VisibleRows;
        }

		// Get the rect for the given reel. 
		protected PhantomRect GetRectForReel ( int iSetID, int iReelID )
		{
			// Both reel sets get the REEL_SET_0 rectangles, so they occupy the same screen area
			// and only visibility tells them apart.
			switch(iReelID)
	        {
		        case (int)ReelEnums.Reel0 :
				   return _assetMap_FuYang.coordLoader_FuYang.GetNewRect((int)FuYangAssetRectEnums.REEL_SET_0_REEL_0 );

                case (int)ReelEnums.Reel1 :
                    return _assetMap_FuYang.coordLoader_FuYang.GetNewRect((int)FuYangAssetRectEnums.REEL_SET_0_REEL_1 );

                case (int)ReelEnums.Reel2 :
                    return _assetMap_FuYang.coordLoader_FuYang.GetNewRect((int)FuYangAssetRectEnums.REEL_SET_0_REEL_2 );

                case (int)ReelEnums.Reel3 :
			        return _assetMap_FuYang.coordLoader_FuYang.GetNewRect((int)FuYangAssetRectEnums.REEL_SET_0_REEL_3 );

                case (int)ReelEnums.Reel4 :
			        return _assetMap_FuYang.coordLoader_FuYang.GetNewRect((int)FuYangAssetRectEnums.REEL_SET_0_REEL_4 );
                    
		        default:
				    return new PhantomRect ( 0.0f, 0.0f, 1.0f, 1.0f );
	    	}
		}

		private bool IsBonusSymbol ( int index ) {
			// 3 stands for the bonus symbol index

			return index == 3;
		}

        /// <summary>
        /// Jackpot amounts scale with bet per line, so the texts are refreshed on every bet change.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);
            UpdateJackpotText();
        }

        /// <summary>
        /// Writes each jackpot's multiplier × bet per line into the meter font and banner text: 500
        /// at a bet per line of 25 shows 12500 pennies. Nothing happens until the math model is
        /// set.
        /// </summary>
        private void UpdateJackpotText()
        {
            int outIndex = 0;
            if (mathLoader_FuYang != null)
            {
                _iProgMeterMultipers = mathLoader_FuYang.GetJackpotValues();
                for (outIndex = 0; outIndex < _iProgMeterMultipers.Length; outIndex++)
                {
                    _sprites_BG_JackpotsFonts[outIndex].SetText(HydraUtil.GetFormattedNumberStringFromPennies(_iProgMeterMultipers[outIndex] * m_iBetPerLine, false, m_iBetPerLine >= 100, false, 1, ShowAsCash));
                    _sprites_JackpotBannerText[outIndex].SetText(HydraUtil.GetFormattedNumberStringFromPennies(_iProgMeterMultipers[outIndex] * m_iBetPerLine, false, m_iBetPerLine >= 100, false, 1, ShowAsCash));
                }
            }
        }

        private void SetJackpotElements()
        {
            int outIndex = 0;
            PhantomRect rect_TempFonts;

            for (outIndex = 0; outIndex < _sprites_BG_JackpotsFonts.Length; outIndex++)
            {
                // Fonts 0 and 2 share one position and 1 and 3 the other, since only one pair
                // shows at a time.
                if (outIndex == 0 || outIndex == 2)
                {
                    rect_TempFonts = _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.FONT_JP_POS_01);
                    _sprites_BG_JackpotsFonts[outIndex].SetMidPosition(rect_TempFonts.Center());
                    _sprites_BG_JackpotsFonts[outIndex].SetDrawWithinWidth(rect_TempFonts.w);
                }
                else
                {
                    rect_TempFonts = _assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.FONT_JP_POS_02);
                    _sprites_BG_JackpotsFonts[outIndex].SetMidPosition(rect_TempFonts.Center());
                    _sprites_BG_JackpotsFonts[outIndex].SetDrawWithinWidth(rect_TempFonts.w);
                }
            }
        }

        /// <summary>
        /// Shows meters and fonts 0 and 1 and records pair 0/1 as current; meters 2 and 3 keep
        /// whatever fade they had.
        /// </summary>
        private void SetFirstJackpotMeter()
        {
            int outIndex = 0;
            _bJackpotFirstSet = false;

            for (outIndex = 0; outIndex < _sprites_BG_JackpotsFonts.Length; outIndex++)
            {
                if (outIndex < 2)
                {
                    _sprites_BG_JackpotMeters[outIndex].SetFadeLevel(PhantomSprite.OPAQUE);
                    _sprites_BG_JackpotsFonts[outIndex].SetFadeLevel(PhantomSprite.OPAQUE);
                }
            }
        }

        /// <summary>
        /// Shows the winner banner over the won jackpot's meter: hides every meter, shows the pair
        /// holding the won index, hides that one value font and prints the amount on the banner.
        /// The spin count restarts so the pair stays for three spins.
        /// </summary>
        private void SetWinnerBG()
        {
            int outIndex = 0;
            _iJackPotSpinCount = 0;

            _sprite_BG_WinnerTextParticle.GetParticleSystem().SetLoops(true);
            _sprite_BG_WinnerText.GetAEComp().SetLoops(true);
            _sprite_BG_WinnerText.SetFadeLevel(PhantomSprite.OPAQUE);
            _sprite_BG_WinnerText.StartAnimation();
            for (outIndex = 0; outIndex < _sprites_BG_JackpotsFonts.Length; outIndex++)
            {
                _sprites_BG_JackpotMeters[outIndex].SetFadeLevel(PhantomSprite.TRANSPARENT);
                _sprites_BG_JackpotsFonts[outIndex].SetFadeLevel(PhantomSprite.TRANSPARENT);
            }

            // Indices 0 and 1 belong to the first pair, 2 and 3 to the second.
            if (_iJackpotWonIndex < 2)
            {
                _sprites_BG_JackpotMeters[0].SetFadeLevel(PhantomSprite.OPAQUE);
                _sprites_BG_JackpotsFonts[0].SetFadeLevel(PhantomSprite.OPAQUE);
                _sprites_BG_JackpotMeters[1].SetFadeLevel(PhantomSprite.OPAQUE);
                _sprites_BG_JackpotsFonts[1].SetFadeLevel(PhantomSprite.OPAQUE);
            }
            else
            {
                _bJackpotFirstSet = true;
                _sprites_BG_JackpotMeters[2].SetFadeLevel(PhantomSprite.OPAQUE);
                _sprites_BG_JackpotsFonts[2].SetFadeLevel(PhantomSprite.OPAQUE);
                _sprites_BG_JackpotMeters[3].SetFadeLevel(PhantomSprite.OPAQUE);
                _sprites_BG_JackpotsFonts[3].SetFadeLevel(PhantomSprite.OPAQUE);
            }

            _sprite_BG_WinnerText.SetMidPosition(_sprites_BG_JackpotsFonts[_iJackpotWonIndex].GetMidPosition());
            _sprites_BG_JackpotsFonts[_iJackpotWonIndex].SetFadeLevel(PhantomSprite.TRANSPARENT);
            
            _sprite_BG_WinnerTextBG.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_iProgMeterMultipers[_iJackpotWonIndex] * m_iBetPerLine, false, m_iBetPerLine >= 100, false, 1, ShowAsCash));
        }

        /// <summary>
        /// Every third base spin shows the other meter pair: starting on pair 0/1, the third spin
        /// shows 2/3 and resets the count.
        /// </summary>
        private void SwapJackpotMeters()
        {
            int outIndex = 0;
            if (_bJackpotFirstSet)
            {
                if (_iJackPotSpinCount == 3)
                {
                    _iJackPotSpinCount = 0;

                    for (outIndex = 0; outIndex < _sprites_BG_JackpotsFonts.Length; outIndex++)
                    {
                        if (outIndex < 2)
                        {
                            _sprites_BG_JackpotMeters[outIndex].SetFadeLevel(PhantomSprite.OPAQUE);
                            _sprites_BG_JackpotsFonts[outIndex].SetFadeLevel(PhantomSprite.OPAQUE);
                        }
                        else
                        {
                            _sprites_BG_JackpotMeters[outIndex].SetFadeLevel(PhantomSprite.TRANSPARENT);
                            _sprites_BG_JackpotsFonts[outIndex].SetFadeLevel(PhantomSprite.TRANSPARENT);
                        }
                    }

                    _bJackpotFirstSet = false;
                }
            }
            else
            {
                if (_iJackPotSpinCount == 3)
                {
                    _iJackPotSpinCount = 0;

                    for (outIndex = 0; outIndex < _sprites_BG_JackpotsFonts.Length; outIndex++)
                    {
                        if (outIndex > 1)
                        {
                            _sprites_BG_JackpotMeters[outIndex].SetFadeLevel(PhantomSprite.OPAQUE);
                            _sprites_BG_JackpotsFonts[outIndex].SetFadeLevel(PhantomSprite.OPAQUE);
                        }
                        else
                        {
                            _sprites_BG_JackpotMeters[outIndex].SetFadeLevel(PhantomSprite.TRANSPARENT);
                            _sprites_BG_JackpotsFonts[outIndex].SetFadeLevel(PhantomSprite.TRANSPARENT);
                        }
                    }
                    _bJackpotFirstSet = true;
                }
            }
        }

        /// <summary>
        /// Queues every meter and font to turn transparent at fTime.
        /// </summary>
        private void HideJackpotMeters(float fTime)
        {
            int outIndex = 0;
            for (outIndex = 0; outIndex < _sprites_BG_JackpotsFonts.Length; outIndex++)
            {
                _sprites_BG_JackpotMeters[outIndex].QueueFade(fTime, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, 0.0f);
                _sprites_BG_JackpotsFonts[outIndex].QueueFade(fTime, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, 0.0f);
            }
        }
		#endregion

		#region Paycharts

		protected override HydraPaychart GetNewHydraPaychart()
		{
            // Paycharts load from the folder named in SlotInfo.
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
		}

        public override void InitPaycharts() 
        {
            base.InitPaycharts();
            m_pPaychartObject.SetPaychartOpenSound((PhantomSample)null);

            // The payglass is drawn inside PAYGLASS_DRAW_RECT, and no sound plays when paycharts
            // open.
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_FuYang.coordLoader_FuYang.GetRect((int)FuYangAssetRectEnums.PAYGLASS_DRAW_RECT));
        }

        /// <summary>
        /// Only plays the click sound; the base method is not called.
        /// </summary>
        public override void HandleShowPaycharts ( SlotEvent e )
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart ( SlotEvent e )
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
        public override void HandlePreviousPaychart ( SlotEvent e )
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart ( SlotEvent e )
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }
		#endregion

        /// <summary>
        /// Initialize the symbol animation lists.
        /// </summary>
        private void InitSymbolAnimationLists()
        {
            int counter1 = 0;
            int counter2 = 0;

            // Working rect read and rewritten by RenderBonus.
            _rect_SymbolSize = _assetMap_FuYang.coordLoader_FuYang.GetNewRect((int)FuYangAssetRectEnums.SYM_MAIN);

            // Jackpot trigger layers
            int tempWaterMarkIndex = 2;
            // Row k holds three copies of texture 2k+2: row 0 uses texture 2, row 5 uses 12,
            // matching GetRelativeSymbol's mapping of 3 to 0 and 13 to 5.
            for (counter1 = 0; counter1 < _sprites_Jackpot_Trigger_Layer.Length; counter1++)
            {
                _sprites_Jackpot_Trigger_Layer[counter1] = new PhantomSprite[3];

                for (counter2 = 0; counter2 < _sprites_Jackpot_Trigger_Layer[counter1].Length; counter2++)
                {
                    _sprites_Jackpot_Trigger_Layer[counter1][counter2] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FuYang.textures_Symbols[tempWaterMarkIndex], FuYangSlotEnums.point_center, 1.0f);
                }

                tempWaterMarkIndex += 2; // increment by two, to jump to the next symbol pair
            }

            // Winning Symbols
            for (counter1 = 0; counter1 < 15; counter1++)
            {
                // Five sprites per symbol, one per paying position in a line.
                _sprites_Winning_Animations[counter1] = new PhantomSprite[5];

                switch (counter1)
                {
                    // Wild winning animations get explosion particles in layer 6.
                    case (int)SymbolEnums.WILD:
                        for (counter2 = 0; counter2 < _sprites_Winning_Animations[counter1].Length; counter2++)
                        {
                            _sprites_Winning_Animations[counter1][counter2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Sym_Anim_Wild.Clone(), FuYangSlotEnums.point_center, 1.0f);
                            PhantomSprite wildExplosionParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_WildSym.Clone(), FuYangSlotEnums.point_center, 1.0f, true, true);
                            _sprites_Winning_Animations[counter1][counter2].GetAEComp().ReplaceLayerWithPhantomSprite(6, wildExplosionParticles, false);
                            _sprites_Winning_Animations[counter1][counter2].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                        }
                        break;
                    // Water mark symbols
                    case (int)SymbolEnums.ID3:
                        for (counter2 = 0; counter2 < _sprites_Winning_Animations[counter1].Length; counter2++)
                        {
                            _sprites_Winning_Animations[counter1][counter2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComps_Sym_WaterAnim[0].Clone(), FuYangSlotEnums.point_center, 1.0f);
                        }
                        break;
                    case (int)SymbolEnums.ID5:
                         for (counter2 = 0; counter2 < _sprites_Winning_Animations[counter1].Length; counter2++)
                         {
                             _sprites_Winning_Animations[counter1][counter2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComps_Sym_WaterAnim[1].Clone(), FuYangSlotEnums.point_center, 1.0f);
                         }
                        break;

                    case (int)SymbolEnums.ID7:
                         for (counter2 = 0; counter2 < _sprites_Winning_Animations[counter1].Length; counter2++)
                         {
                             _sprites_Winning_Animations[counter1][counter2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComps_Sym_WaterAnim[2].Clone(), FuYangSlotEnums.point_center, 1.0f);
                         }
                        break;
                    case (int)SymbolEnums.ID9:
                        for (counter2 = 0; counter2 < _sprites_Winning_Animations[counter1].Length; counter2++)
                        {
                            _sprites_Winning_Animations[counter1][counter2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComps_Sym_WaterAnim[3].Clone(), FuYangSlotEnums.point_center, 1.0f);
                        }
                        break;
                    case (int)SymbolEnums.ID11:
                        for (counter2 = 0; counter2 < _sprites_Winning_Animations[counter1].Length; counter2++)
                        {
                            _sprites_Winning_Animations[counter1][counter2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComps_Sym_WaterAnim[4].Clone(), FuYangSlotEnums.point_center, 1.0f);
                        }
                        break;
                    case (int)SymbolEnums.ID13:
                        for (counter2 = 0; counter2 < _sprites_Winning_Animations[counter1].Length; counter2++)
                        {
                            _sprites_Winning_Animations[counter1][counter2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComps_Sym_WaterAnim[5].Clone(), FuYangSlotEnums.point_center, 1.0f);
                        }
                        break;
                     // WATER_MARK win animations use the bonus comp with particles in layer 7.
                     case (int)SymbolEnums.WATER_MARK:
                        for (counter2 = 0; counter2 < _sprites_Winning_Animations[counter1].Length; counter2++)
                        {
                            _sprites_Winning_Animations[counter1][counter2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Sym_Anim_Bonus.Clone(), FuYangSlotEnums.point_center, 1.0f);
                            PhantomSprite waterExplosionParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_BonusSym.Clone(), FuYangSlotEnums.point_center, 1.0f, true, true);
                            _sprites_Winning_Animations[counter1][counter2].GetAEComp().ReplaceLayerWithPhantomSprite(7, waterExplosionParticles, false);
                            _sprites_Winning_Animations[counter1][counter2].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                        }
                        break;
                    // Paying symbols
                    default:
                        // Other symbols show their plain texture, which HandleShowWinningLine
                        // blinks with fades.
                        for (counter2 = 0; counter2 < _sprites_Winning_Animations[counter1].Length; counter2++)
                        {
                            _sprites_Winning_Animations[counter1][counter2] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FuYang.textures_Symbols[counter1], FuYangSlotEnums.point_center, 1.0f);
                        }
                        break;
                }
            }

            // Bonus symbol animations
            for (counter1 = 0; counter1 < _sprites_Symbol_BonusTrigger.Length; counter1++)
            {
                // Trigger and landing sprites are separate clones of the same comp, so both can
                // run at once.
                _sprites_Symbol_BonusTrigger[counter1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Sym_Anim_BonusTrigger.Clone(), FuYangSlotEnums.point_center, 0.0f);
            }

            for (counter1 = 0; counter1 < _sprites_Symbol_BonusLanding.Length; counter1++)
            {
                _sprites_Symbol_BonusLanding[counter1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Sym_Anim_BonusTrigger.Clone(), FuYangSlotEnums.point_center, 0.0f);
            }

            for (counter1 = 0; counter1 < _sprites_Symbol_JackpotTrigger.Length; counter1++)
            {
                _sprites_Symbol_JackpotTrigger[counter1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FuYang.aeComp_Sym_Anim_Jackpot.Clone(), FuYangSlotEnums.point_center, 0.0f);
                PhantomSprite bonusSymbolParticles = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FuYang.particle_PickSym.Clone(), FuYangSlotEnums.point_center, 1.0f, true, true);
                _sprites_Symbol_JackpotTrigger[counter1].GetAEComp().ReplaceLayerWithPhantomSprite(3, bonusSymbolParticles, false);
                _sprites_Symbol_JackpotTrigger[counter1].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            // Row 0 is the wild row, so the cycle interval follows the wild animation.
            _fPaylineAnimationDuration = _sprites_Winning_Animations[0][0].GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
        }

        /// <summary>
        /// Hides every winning animation and drops its queued actions, stops and empties the
        /// animation lists, and makes the hidden reel symbols opaque again.
        /// </summary>
        private void ClearSymbolAnimationLists()
        {
            int counter1 = 0;
            int counter2 = 0;

            // Clear the winning symbol animation lists, and clear the action queues
            for (counter1 = 0; counter1 < _sprites_Winning_Animations.Length; counter1++)
            {
                for (counter2 = 0; counter2 < _sprites_Winning_Animations[counter1].Length; counter2++)
                {
                    _sprites_Winning_Animations[counter1][counter2].ClearActionsQueue();
                    _sprites_Winning_Animations[counter1][counter2].SetFadeLevel(PhantomSprite.TRANSPARENT);
                }
            }

            for (counter1 = 0; counter1 < _sprites_Symbol_Animations_List.Count; counter1++)
            {
                _sprites_Symbol_Animations_List[counter1].StopAnimation();
                _sprites_Symbol_Animations_List[counter1].SetFadeLevel(PhantomSprite.TRANSPARENT);
                   
            }
            _sprites_Symbol_Animations_List.Clear();
            for (counter1 = 0; counter1 < _sprites_Symbol_WildAnimations_List.Count; counter1++)
            {
                _sprites_Symbol_WildAnimations_List[counter1].StopAnimation();
                
            }
            _sprites_Symbol_WildAnimations_List.Clear();
            for (counter1 = 0; counter1 < _sprites_FgSym_Animations_List.Count; counter1++)
            {
                _sprites_FgSym_Animations_List[counter1].StopAnimation();
            }
            _sprites_FgSym_Animations_List.Clear();
            _sprites_Symbol_Animations_List.Clear();

            for (counter1 = 0; counter1 < _symbols_FadedList.Count; counter1++)
            {
                _symbols_FadedList[counter1].pSprite_Controller.SetFadeLevel(PhantomSprite.OPAQUE);
                   
            }

            // After a skill stop, hidden scatters are shown and landing animations cut as well.
            if (_bSkillStopped)
            {
                SetBonusSymFadeLevel(PhantomSprite.OPAQUE);
                ToggleLandingAnimation(PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
            }

            _symbols_FadedList.Clear();
        }

        public override void ClearWinningLines()
        {
            // Line visuals are cleared alongside the base winning lines.
            base.ClearWinningLines();

            ClearSymbolAnimationLists();
        }

        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            
            // Line visuals end when cycling ends.
            ClearSymbolAnimationLists();
        }

        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            // Dragging reels does nothing while pick'em runs.
            if (_bPickEmRunning)
            {
                return;
            }

            base.HandleDraggingReels(mousePos);

            ClearSymbolAnimationLists();
        }
        
    
        /// <summary>
        /// Replaces the current winning line's symbols with animations: BONUS lines use jackpot
        /// trigger sprites, block-pay lines (paylineIndex -9) get none, wilds and WATER_MARK use
        /// their own lists, and other symbols blink off and on at 600, 900, 1100 and 1400 ms.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);     
           
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float onFirstLight = 600.0f; 
	        float onSecondLight = 900.0f; 
	        float offFirstLight = 1100.0f; 
	        float offSecondLight = 1400.0f; 

            bool isWaterMarkSym = false;

            base.HandleShowWinningLine(e);

            // Clears the previous line's animations and restores its symbols first.
            ClearSymbolAnimationLists();

            SlotEventShowWinningLine winningLineEvent = e as SlotEventShowWinningLine;
            int currWinningLine = winningLineEvent.currentShowingIndex;
            WinningLineInfo line = winningLineEvent.winningLines [ currWinningLine ];
            PhantomArrayList<HydraSymbol> payingSymbols = line.GetPayingSymbolsInPayline ();
            int iCounter;
            int iIndex;
           
            // First pass only records whether any paying symbol is a watermark symbol.
            for (iCounter = 0; iCounter < payingSymbols.Count; iCounter++)
            {
                HydraSymbol tempSymbol = payingSymbols[iCounter];
                iIndex = tempSymbol.GetIndex();
                if (!isWaterMarkSym)
                {
                    isWaterMarkSym = IsWaterMarkSymbol(iIndex);
                }
            }

            for (iCounter = 0; iCounter < payingSymbols.Count; iCounter++)
            {
                HydraSymbol symbol = payingSymbols[iCounter];
                iIndex = symbol.GetIndex();

                // Check if the win is from the bonus symbols
                if (line.winningLineType == WinningLineTypes.BONUS)
                {
                    // Indexes the three jackpot trigger sprites by paying position, so a BONUS
                    // line animates at most three symbols.
                    _sprites_Symbol_JackpotTrigger[iCounter].SetMidPosition(symbol.GetMidPosition());
                    _sprites_Symbol_JackpotTrigger[iCounter].SetFadeLevel(PhantomSprite.OPAQUE);
                    _sprites_Symbol_JackpotTrigger[iCounter].StartAnimation();
                    symbol.pSprite_Controller.SetFadeLevel(PhantomSprite.TRANSPARENT);
                    _symbols_FadedList.Add(symbol);
                    _sprites_Symbol_Animations_List.Add(_sprites_Symbol_JackpotTrigger[iCounter]);
                }
                // Check for payline wins
                else if (line.paylineIndex != -9)
                {
                    // A sprite is taken per symbol and position, so a symbol appearing twice in
                    // one line still gets two sprites.
                    _sprites_Winning_Animations[iIndex][iCounter].SetMidPosition(symbol.GetMidPosition());
                    _sprites_Winning_Animations[iIndex][iCounter].SetFadeLevel(PhantomSprite.OPAQUE);
                    _sprites_Winning_Animations[iIndex][iCounter].StartAnimation();
                    symbol.pSprite_Controller.SetFadeLevel(PhantomSprite.TRANSPARENT);
                    _symbols_FadedList.Add(symbol);

                    if (iIndex == (int)SymbolEnums.WILD)
                    {
                        _sprites_Symbol_WildAnimations_List.Add(_sprites_Winning_Animations[iIndex][iCounter]);
                    }
                    else if (iIndex == (int)SymbolEnums.WATER_MARK)
                    {
                        _sprites_FgSym_Animations_List.Add(_sprites_Winning_Animations[iIndex][iCounter]);
                    }
                    else
                    {
                        // In the base game, when the line holds a watermark symbol, watermark
                        // symbols blink by toggling layer 2 while the others blink by fading.
                        if (isWaterMarkSym && !IsDoingFreeSpins)
                        {
                            if (IsWaterMarkSymbol(iIndex))
                            {
                                _sprites_Winning_Animations[iIndex][iCounter].GetAEComp().SetLayerDisabled(2, false);
                                _sprites_Winning_Animations[iIndex][iCounter].GetAEComp().SetLayerDisabled(2, false);
                                _sprites_Winning_Animations[iIndex][iCounter].QueueDisableAECompLayer(currTime + onFirstLight, 2, true);
                                _sprites_Winning_Animations[iIndex][iCounter].QueueDisableAECompLayer(currTime + onSecondLight, 2, false);
                                _sprites_Winning_Animations[iIndex][iCounter].QueueDisableAECompLayer(currTime + offFirstLight, 2, true);
                                _sprites_Winning_Animations[iIndex][iCounter].QueueDisableAECompLayer(currTime + offSecondLight, 2, false);
                            }
                            else
                            {
                                _sprites_Winning_Animations[iIndex][iCounter].QueueFade(currTime + onFirstLight, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
                                _sprites_Winning_Animations[iIndex][iCounter].QueueFade(currTime + onSecondLight, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
                                _sprites_Winning_Animations[iIndex][iCounter].QueueFade(currTime + offFirstLight, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
                                _sprites_Winning_Animations[iIndex][iCounter].QueueFade(currTime + offSecondLight, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
                            }
                        }
                        else
                        {
                            _sprites_Winning_Animations[iIndex][iCounter].QueueFade(currTime + onFirstLight, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
                            _sprites_Winning_Animations[iIndex][iCounter].QueueFade(currTime + onSecondLight, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
                            _sprites_Winning_Animations[iIndex][iCounter].QueueFade(currTime + offFirstLight, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
                            _sprites_Winning_Animations[iIndex][iCounter].QueueFade(currTime + offSecondLight, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);

                        }
                        _sprites_Symbol_Animations_List.Add(_sprites_Winning_Animations[iIndex][iCounter]);
                    }
                }
            }
        }
        
        /// <summary>
        /// Insta spins cycle every 5.0; otherwise each line stays for one wild animation length.
        /// </summary>
        public override float GetPaylineCycleInterval()
        {
            return bInstaSpinsEnabled ? 5.0f : _fPaylineAnimationDuration;
        }

        #region FiveOfAKind

        private void AddFiveOfAKind(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation FiveOfAKind = new BonusInformation();
            FiveOfAKind.bHideHUDItems = false;
            FiveOfAKind.bNeedsToShowPaylineInfo = false;
            FiveOfAKind.bNeedToShowTriggeredText = true;
            FiveOfAKind.eTaskType = BonusRoundTasks.BONUS;
            FiveOfAKind.iUniqueID = (int)FuYangEnums.RefBonusID.FiveOfAKindBonus;
            FiveOfAKind.fTimeToShowTriggered = 0.0f;
            FiveOfAKind.fTimeToTransitionOutOf = 0.0f;
            FiveOfAKind.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(FiveOfAKind, theQueue);
        }

        /// <summary>
        /// Plays the five-of-a-kind banner and sound for one animation length and clears the flag
        /// so it is not queued again.
        /// </summary>
        private void InitFiveOfAKind()
        {
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float delay = _sprite_FG_FOAK.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);

            _sprite_FG_FOAK.SetFadeLevel(PhantomSprite.OPAQUE);
            _sprite_FG_FOAK.StartAnimation();
            _assetMap_FuYang.sample_HF_5ofAKind.Play();
            _sprite_DummyTimer.QueueDummyAction(currTime + delay, PhantomSprite.TRANSPARENT);

            _bTriggeredFOAK = false;
        }

        /// <summary>
        /// Hides the banner once the timer finishes.
        /// </summary>
        private void UpdateFiveOfAKind()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                _sprite_FG_FOAK.SetFadeLevel(PhantomSprite.TRANSPARENT);
                CheckPayoutStatus();
            }
        }       

        /// <summary>
        /// Asks the current reel set for dummy paylines at the current bets and sets the flag when
        /// any has five symbols; it never clears the flag.
        /// </summary>
        private void CalculateFiveOfAKindChances()
        {
            int counter = 0;
            HydraReelSet reelSet = GetAppropriateReelSet();

            PhantomArrayList<WinningLineInfo> winningLines = reelSet.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);

            for (counter = 0; counter < winningLines.Count; counter++)
            {
                if (winningLines[counter].winningSymbolCount == 5)
                {
                    _bTriggeredFOAK = true; 
                }
            }
        }

        #endregion

        #region BigWin

        /// <summary>
        /// Uses the dummy total win of the spin.
        /// </summary>
        private bool WillTriggerBigWin()
        {
            return BigWinThresholdMet(GetDummyTotalWinAmount());
        }
        /// <summary>
        /// Big win means at least 20 times the total bet: with a total bet of 30, a win of 600
        /// qualifies and 599 does not.
        /// </summary>
        private bool BigWinThresholdMet(long winAmount)
        {
            return winAmount >= GetTotalBetAmount(true) * 20;
        }

        private void AddBigWin(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bigWinBonus = new BonusInformation();
            bigWinBonus.bHideHUDItems = false;
            bigWinBonus.bNeedsToShowPaylineInfo = false;
            bigWinBonus.bNeedToShowTriggeredText = true;
            bigWinBonus.eTaskType = BonusRoundTasks.BONUS;
            bigWinBonus.iUniqueID = (int)FuYangEnums.RefBonusID.BigWinBonus;
            bigWinBonus.fTimeToShowTriggered = 0.0f;
            bigWinBonus.fTimeToTransitionOutOf = 0.0f;
            bigWinBonus.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(bigWinBonus, theQueue);
        }

        /// <summary>
        /// Shows the big-win banner and sound for one animation length.
        /// </summary>
        private void InitBigWin()
        {
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float delay = _sprite_BG_BigWin.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);

            _sprite_BG_BigWin.SetFadeLevel(PhantomSprite.OPAQUE);
            _sprite_BG_BigWin.StartAnimation();
            _assetMap_FuYang.sample_BigWin.Play();
            _sprite_DummyTimer.QueueDummyAction(currTime + delay, PhantomSprite.TRANSPARENT);
        }

        /// <summary>
        /// Hides the banner when the timer finishes.
        /// </summary>
        private void UpdateBigWin()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                _sprite_BG_BigWin.SetFadeLevel(PhantomSprite.TRANSPARENT);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Queued after every spin; the stage itself checks _bFSBigWin.
        /// </summary>
        private void AddBigWinFS(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation BigWinBonus = new BonusInformation();
            BigWinBonus.bHideHUDItems = false;
            BigWinBonus.bNeedsToShowPaylineInfo = false;
            BigWinBonus.bNeedToShowTriggeredText = true;
            BigWinBonus.eTaskType = BonusRoundTasks.BONUS;
            BigWinBonus.iUniqueID = (int)FuYangEnums.RefBonusID.BigWinBonusFS;
            BigWinBonus.fTimeToShowTriggered = 0.0f;
            BigWinBonus.fTimeToTransitionOutOf = 0.0f;
            BigWinBonus.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(BigWinBonus, theQueue);
        }

        public override void PreSpinCleanUp()
        {
            // The scatter list is emptied before each spin.
            base.PreSpinCleanUp();

            ClearLandedBonusSymbolList();
        }

        /// <summary>
        /// Shows the big-win banner only if pick'em set _bFSBigWin, then clears it; otherwise the
        /// zero delay lets the stage finish at once.
        /// </summary>
        private void InitBigWinFS()
        {
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float delay = 0.0f;

            if (_bFSBigWin)
            {
                delay = _sprite_BG_BigWin.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);

                _sprite_BG_BigWin.SetFadeLevel(PhantomSprite.OPAQUE);
                _sprite_BG_BigWin.StartAnimation();
                _assetMap_FuYang.sample_BigWin.Play();
                _bFSBigWin = false;
            }

            _sprite_DummyTimer.QueueDummyAction(currTime + delay, PhantomSprite.TRANSPARENT);
        }

        private void UpdateBigWinFS()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                _sprite_BG_BigWin.SetFadeLevel(PhantomSprite.TRANSPARENT);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Goes into the free-spin bonus's task queue, so it runs as part of that bonus.
        /// </summary>
        private void AddClickToStartQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation ClickToStart = new BonusInformation();
            ClickToStart.bHideHUDItems = false;
            ClickToStart.bNeedsToShowPaylineInfo = false;
            ClickToStart.bNeedToShowTriggeredText = true;
            ClickToStart.eTaskType = BonusRoundTasks.BONUS;
            ClickToStart.iUniqueID = (int)FuYangEnums.RefBonusID.ClickToStart;
            ClickToStart.fTimeToShowTriggered = 0.0f;
            ClickToStart.fTimeToTransitionOutOf = 0.0f;
            ClickToStart.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(ClickToStart, theQueue);
        }

        /// <summary>
        /// Plays the press animation once, then swaps to the looping prompt with its looping sound.
        /// </summary>
        private void InitClickToStartBonus()
        {
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float delay = _sprite_BG_Press.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);

	        _sprite_BG_Press.SetFadeLevel(PhantomSprite.OPAQUE);
	        _sprite_BG_Press.StartAnimation();
	        _sprite_BG_Press.QueueFade		( currTime+delay, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, 0.0f );
	        _sprite_BG_Press.QueueStopAnimation( currTime+delay);

	        _sprite_BG_PressLoop.GetAEComp().SetLoops(true);
	        _sprite_BG_PressLoop.QueueFade		( currTime+delay, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, 0.0f );
	        _sprite_BG_PressLoop.QueueStartAnimation( currTime + delay);
	        _sprite_BG_PressLoop.QueuePlaySound ( currTime + delay, _assetMap_FuYang.sample_HF_FG_Pick_Loop, true);

            _sprite_DummyTimer.QueueDummyAction(currTime + delay, PhantomSprite.TRANSPARENT);
        }

        /// <summary>
        /// After the intro animation, waits for a mouse button release or insta spins, then removes
        /// the prompt, starts the free-spin music loop and ends the stage.
        /// </summary>
        private void UpdateClickToStartBonus()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    _sprite_BG_PressLoop.SetFadeLevel(PhantomSprite.TRANSPARENT);
                    _sprite_BG_PressLoop.StopAnimation();
                    _sprite_BG_PressLoop.ClearActionsQueue();
                    _assetMap_FuYang.sample_HF_FG_Pick_Loop.Stop();
                    _assetMap_FuYang.sample_FiveR_PressSpin.Play();
                    pSlotCelebrationManager.StartFreeSpinMusic();
                    _assetMap_FuYang.sample_FG_Loop.Loop(100.0f);
                    CheckPayoutStatus();
                }
            }
        }
        #endregion

        #region BlockPay
        /// <summary>
        /// For symbol 1 and each even symbol, adds 3 to its tally when all three rows of this reel
        /// show it and records the reel. A tally of 9, 12 or 15 then picks layout 0, 1 or 2: symbol
        /// 4 filling reels 0, 2 and 3 reaches 9 and gives type 0.
        /// </summary>
        private void CheckForBlockPay(int reelSetID, int reel)
        {
            int iSymbolRunCount = 0;
            int iSym;

            for (iSym = 1; iSym < (int)(SymbolEnums.MAX_SLOTS - 2); iSym++)
            {
                iSymbolRunCount = 0;
                if (iSym == 1 || iSym % 2 == 0)
                {
                    for (int counter = 1; counter <= 3; counter++)
                    {
                        HydraSymbol tempSym = pListReelSets[reelSetID].GetReel(reel).GetReelSymbol(counter);

                        if (tempSym.GetIndex() == iSym)
                        {
                            iSymbolRunCount += 1;
                        }

                        // Only reachable after row 3, so a reel counts once per symbol.
                        if (iSymbolRunCount == 3)
                        {
                            _iBlockPaySymbolIndices[iSym] += 3;
                            iSymbolRunCount = 0;
                            _iBlockPayReels[reel] = iSym;
                        }
                    }
                }
            }

            for (iSym = 1; iSym < (int)(SymbolEnums.MAX_SLOTS - 2); iSym++)
            {
                // Runs after each reel lands, so the type grows from 9 to 12 to 15 as more full
                // reels appear in the same spin.
                if (_iBlockPaySymbolIndices[iSym] >= 9)
                {
                    _iBlockPaysymCount = _iBlockPaySymbolIndices[iSym];
                    _iBlockPaySymbolIndex = iSym;

                    switch (_iBlockPaySymbolIndices[iSym])
                    {
                        case 9:
                            _iBlockPayType = 0; // Stack
                            break;

                        case 12:
                            _iBlockPayType = 1; // Expansions
                            break;

                        case 15:
                            _iBlockPayType = 2; // Stacked shift
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Queues block pay with win = math-model block-pay multiplier × total bet: a multiplier of
        /// 5 at a total bet of 30 pays 150.
        /// </summary>
        private void AddBlockPayBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation BlockPay = new BonusInformation();
            BlockPay.bHideHUDItems = false;
            BlockPay.bNeedsToShowPaylineInfo = true;
            BlockPay.bNeedToShowTriggeredText = false;
            BlockPay.eTaskType = BonusRoundTasks.BONUS;
            BlockPay.iUniqueID = (int)FuYangEnums.RefBonusID.BlockPayBonus;
            BlockPay.fTimeToShowTriggered = 350.0f;
            BlockPay.fTimeToTransitionOutOf = 0.0f;
            BlockPay.line.winningLineType = WinningLineTypes.BONUS;

            _lWinAmount = ((FuYangMathModel)mathModel).GetBlockPayWin(_iBlockPayType, _iBlockPaySymbolIndex) * GetTotalBetAmount(false);
            AddWinningLineForBlockPay(BlockPay, _lWinAmount);

            AddBonusToQueue(BlockPay, theQueue);
        }

        /// <summary>
        /// Builds a line over all 15 visible positions, tagged paylineIndex -9 so
        /// HandleShowWinningLine adds no per-symbol animations for it.
        /// </summary>
        private void AddWinningLineForBlockPay(BonusInformation pBonusInfo, long lWinAmount)
        {
            WinningLineInfo line = new WinningLineInfo();
            PhantomArrayList<HydraSymbol> payingSymbols = new PhantomArrayList<HydraSymbol>();

            int iCounter;
            for (iCounter = 0; iCounter < 5; iCounter ++)
            {
                for (int counter = 1; counter <= 3; counter++)
                {
                    HydraSymbol symbol = GetAppropriateReelSet().GetHydraSymbolImage(iCounter, counter);

                    line.AddSymbolOfInterest(iCounter, counter);
                    line.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iCounter, counter));
                    line.SetWinningHydraSymbol(symbol);
                    payingSymbols.Add(symbol);
                }
            }

            line.paylineIndex = -9;
            line.SetSymbolsInPayline(payingSymbols);
            line.winningSymbolCount = payingSymbols.Size();
            line.text = GetBonusPaidText(lWinAmount);
            line.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
            line.creditsWon = lWinAmount;
            
            GetAppropriateReelSet().AddWinningLine(line);
        }

        /// <summary>
        /// Plays the block-pay animation and waits for its full length.
        /// </summary>
        private void InitBlockPay()
        {
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float next_Duration = SetBlockPayLayers();

            _sprite_DummyTimer.QueueDummyAction(currTime + next_Duration, PhantomSprite.TRANSPARENT);
        }

        /// <summary>
        /// After the timer, turns off the stacked layers 1 to 3 on every reel sprite and hides them
        /// before the stage ends.
        /// </summary>
        private void UpdateBlockPay()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                int counter = 0;

                for (counter = 0; counter < 5; counter++)
                {
                    for (int counter1 = 1; counter1 <= 3; counter1++)
                    {
                        _sprites_BlockPayStartReels[counter].GetAEComp().SetLayerDisabled(counter1, true);
                        _sprites_BlockPayEndReels[counter].GetAEComp().SetLayerDisabled(counter1, true);
                    }
                }

                for (counter = 0; counter < 5; counter++)
                {
                    _sprites_BlockPayStartReels[counter].SetFadeLevel(PhantomSprite.TRANSPARENT);
                    _sprites_BlockPayEndReels[counter].SetFadeLevel(PhantomSprite.TRANSPARENT);
                }

                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Works out the layout and timeline and returns its total length. Type 2 plays its
        /// animation at POINT_05 alone. Otherwise start sprites appear on the reels really holding
        /// the stack, slide to the target reels if needed, the animation plays, and they slide
        /// back.
        /// </summary>
        private float SetBlockPayLayers()
        {
            int counter = 0;
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float next_Duration = 0.0f;
            bool[] blockPayArray = new bool[5];
            List<int> BlockPhase1Reels = new List<int>();
            List<int> BlockPhase2Reels = new List<int>();
            int Blockduration = _iBlockPaysymCount;
            PhantomPoint returnPos = FuYangSlotEnums.point_center;

            _bNoChange = false;


            // Type 2 covers all five reels, so nothing slides.
            if (_iBlockPayType != 2)
            {
                //Which reels has the stacked symbol
                for (counter = 0; counter < 5; counter++)
                {
                    // Type 0 finds three reels here and type 1 four, since each full reel added 3
                    // to the tally.
                    if (_iBlockPayReels[counter] == _iBlockPaySymbolIndex)
                    {
                        blockPayArray[counter] = true;
                        BlockPhase2Reels.Add(counter);
                        EnableStackedReelLayers(_sprites_BlockPayStartReels, counter, Blockduration, 0.0f);
                    }
                }

                if (_iBlockPayType == 0)
                {
                    // Stacked symbol already sits on three neighbouring reels
                    if (blockPayArray[0] && blockPayArray[1] && blockPayArray[2] ||
                        (blockPayArray[2] && blockPayArray[3] && blockPayArray[4] ||
                        blockPayArray[1] && blockPayArray[2] && blockPayArray[3]))
                    {
                        // Both names now refer to the same list, so the Clear calls at the end
                        // empty it.
                        BlockPhase1Reels = BlockPhase2Reels;
                        _bNoChange = true;
                        // The middle reel picks the point: 1 means reels 0 to 2, 3 means reels 2
                        // to 4.
                        if (BlockPhase1Reels[1] == 1)
                        {
                            returnPos = _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.BLOCKPAY_POINT_00);
                        }
                        else if (BlockPhase1Reels[1] == 3)
                        {
                            returnPos = _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.BLOCKPAY_POINT_02);
                        }
                    }
                    else // Stacked Symbol needs to move to the center lane
                    {
                        // Scattered reels are gathered onto reels 1 to 3 and paired in order:
                        // reels 0, 2, 4 move to 1, 2, 3.
                        BlockPhase1Reels.Add(1);
                        BlockPhase1Reels.Add(2);
                        BlockPhase1Reels.Add(3);
                    }

                    // A layout starting at reel 1 uses the centre point.
                    if (BlockPhase1Reels[0] == 1)
                    {
                        returnPos = _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.BLOCKPAY_POINT_01);
                    }
                }

                if (_iBlockPayType == 1)
                {
                    // Missing reel 1 means the reels are 0, 2, 3, 4, which pack into 1 to 4.
                    if (!blockPayArray[1]) // Don't have the first reel
                    {
                        for (counter = 1; counter < 5; counter++)
                        {
                            BlockPhase1Reels.Add(counter);
                        }
                    }
                    else if (!blockPayArray[2] || !blockPayArray[3]) // Don't have the projected reels
                    {
                        for (counter = 0; counter < 4; counter++)
                        {
                            BlockPhase1Reels.Add(counter);
                        }
                    }
                    else
                    {
                        _bNoChange = true;
                        BlockPhase1Reels = BlockPhase2Reels;
                    }

                    if (BlockPhase1Reels[0] == 1)
                    {
                        returnPos = _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.BLOCKPAY_POINT_04);
                    }
                    else
                    {
                        returnPos = _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.BLOCKPAY_POINT_03);
                    }
                }

                // next_Duration is still 0 here, so the overlay is queued at the current time.
                _sprite_BlockPayReelSet.QueueFade(currTime + next_Duration, PhantomSprite.OPAQUE, next_Duration);

                if (!_bNoChange)
                {
                    next_Duration += SetReelPosForBlockPayAnim(BlockPhase2Reels, BlockPhase1Reels, currTime, _assetMap_FuYang.sample_FY_FG_Slide_Short, false);

                    // End-reel layers use pool entries from three times the reel count: 9 for
                    // three reels.
                    int iSelect = BlockPhase1Reels.Count * 3;

                    for (counter = 0; counter < BlockPhase1Reels.Count; counter++)
                    {
                        EnableStackedReelLayers(_sprites_BlockPayEndReels, BlockPhase1Reels[counter], iSelect, currTime + next_Duration);
                    }

                    next_Duration += BlockPayAnim(_sprites_BlockPayAnim[_iBlockPayType], returnPos, currTime, next_Duration);
                    next_Duration += SetReelPosForBlockPayAnim(BlockPhase1Reels, BlockPhase2Reels, currTime + next_Duration, _assetMap_FuYang.sample_FY_FG_Slide_Short, true);
                }
                else
                {
                    next_Duration += BlockPayAnim(_sprites_BlockPayAnim[_iBlockPayType], returnPos, currTime, next_Duration);
                }

                // The overlay fades out over 350 ms once everything else is done.
                _sprite_BlockPayReelSet.QueueFadeFromCurrent(currTime + next_Duration, PhantomSprite.TRANSPARENT, 350.0f);
                next_Duration += 350.0f;

                BlockPhase1Reels.Clear();
                BlockPhase2Reels.Clear();
            }
            else
            {
                next_Duration += BlockPayAnim(_sprites_BlockPayAnim[_iBlockPayType], _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.BLOCKPAY_POINT_05), currTime, next_Duration);
            }

            return next_Duration;
        }

        /// <summary>
        /// Queues the block-pay animation at fTime + fDelay, shows the win text after the burst-in
        /// sound and hides it 1250 ms before the credits-reveal sound ends, then fades out with the
        /// burst-out sound. Returns fDelay plus the three sound lengths.
        /// </summary>
        private float BlockPayAnim(PhantomSprite pSprite, PhantomPoint pPos, float fTime, float fDelay)
        {
            pSprite.QueueFadeFromCurrent(fTime + fDelay, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            pSprite.QueueStartAnimation(fTime + fDelay);
            pSprite.QueuePlaySound(fTime + fDelay, _assetMap_FuYang.sample_FY_FG_Block_Burst_In);
            // The chosen symbol's sprite goes into layer 1.
            pSprite.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprites_Symbol[_iBlockPaySymbolIndex], false);
            pSprite.SetMidPosition(pPos);
            fDelay += _assetMap_FuYang.sample_FY_FG_Block_Burst_In.GetAssetDuration();

            _sprite_BlockPayText.QueueFade(fTime + fDelay, PhantomSprite.TRANSPARENT, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT);
            _sprite_BlockPayText.QueuePlaySound(fTime + fDelay, _assetMap_FuYang.sample_FY_FG_Block_CreditsReveal);
            _sprite_BlockPayText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash));
            fDelay += _assetMap_FuYang.sample_FY_FG_Block_CreditsReveal.GetAssetDuration();
            
            _sprite_BlockPayText.QueueFade(fTime + fDelay - 1250.0f, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);

            pSprite.QueueFade(fTime + fDelay, PhantomSprite.OPAQUE, PhantomSprite.TRANSPARENT, PhantomSprite.TRANSPARENT);
            pSprite.QueuePlaySound(fTime + fDelay, _assetMap_FuYang.sample_FY_FG_Block_Burst_Out);
            fDelay += _assetMap_FuYang.sample_FY_FG_Block_Burst_Out.GetAssetDuration();

            return fDelay;
        }

        /// <summary>
        /// Turns on layers 1 to 3 of one reel sprite and fills them from the chosen symbol's pool,
        /// counting down: iCounter 9 uses entries 9, 8 and 7.
        /// </summary>
        private void EnableStackedReelLayers(PhantomSprite[] sprite_StackedReel, int iItem, int iCounter, float fDelay)
        {
            for (int counter = 1; counter <= 3; counter++)
            {
                sprite_StackedReel[iItem].GetAEComp().SetLayerDisabled(counter, false);
                sprite_StackedReel[iItem].GetAEComp().GetLayer(counter).SetReplacementSprite(_sprites_BlockPaySym_Refs[_iBlockPaySymbolIndex][iCounter--]);
            }
            sprite_StackedReel[iItem].SetMidPosition(GetMidPointForReel(iItem));
            sprite_StackedReel[iItem].QueueFade(fDelay, PhantomSprite.OPAQUE, 0.0f);
        }

        /// <summary>
        /// Moves reel sprites in pairs, start k to end k, for one sample length; all moves run
        /// together, so the return is a single sample length. On the way back, start sprites at the
        /// targets are hidden and end sprites slide to the original reels.
        /// </summary>
        private float SetReelPosForBlockPayAnim(List<int> iStartReels, List<int> iEndReels, float fTime, PhantomSample sample, bool bIsReelsShifted)
        {
            for (int counter = 0; counter < iStartReels.Count; counter++)
            {
                if (!bIsReelsShifted)
                {
                    _sprites_BlockPayStartReels[iStartReels[counter]].SetFadeLevel(PhantomSprite.OPAQUE);
                    _sprites_BlockPayStartReels[iStartReels[counter]].QueueMove(fTime, GetMidPointForReel(iStartReels[counter]), GetMidPointForReel(iEndReels[counter]), sample.GetAssetDuration());
                    _sprites_BlockPayStartReels[iStartReels[counter]].QueuePlaySound(fTime, sample);
                }
                else
                {
                    _sprites_BlockPayStartReels[iEndReels[counter]].QueueFade(fTime, PhantomSprite.TRANSPARENT, 0.0f);
                    _sprites_BlockPayEndReels[iStartReels[counter]].QueueFade(fTime, PhantomSprite.OPAQUE, 0.0f);
                    _sprites_BlockPayEndReels[iStartReels[counter]].QueueMove(fTime, GetMidPointForReel(iStartReels[counter]), GetMidPointForReel(iEndReels[counter]), sample.GetAssetDuration());
                    _sprites_BlockPayEndReels[iStartReels[counter]].QueuePlaySound(fTime, sample);
                }
            }
            return sample.GetAssetDuration();
        }

        /// <summary>
        /// Centre of each reel's REEL_SET_0 rectangle; any other ID gets the screen centre point.
        /// </summary>
        private PhantomPoint GetMidPointForReel(int iReelID)
        {
            switch (iReelID)
            {
                case (int)ReelEnums.Reel0: return _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.REEL_SET_0_REEL_0);
                case (int)ReelEnums.Reel1: return _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.REEL_SET_0_REEL_1);
                case (int)ReelEnums.Reel2: return _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.REEL_SET_0_REEL_2);
                case (int)ReelEnums.Reel3: return _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.REEL_SET_0_REEL_3);
                case (int)ReelEnums.Reel4: return _assetMap_FuYang.coordLoader_FuYang.GetMidPoint((int)FuYangAssetRectEnums.REEL_SET_0_REEL_4);
                default: return FuYangSlotEnums.point_center;
            }
        }
        #endregion
    }
}
