using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.FarEastFortunes
{
    /// <summary>
    /// The Il2CppSetOption attributes turn off IL2CPP's null, array-bounds and divide-by-zero
    /// checks for this class. Every index into the fixed arrays sized in InitPreAssetVariables (4
    /// roving wilds, 5 bonus-hit sprites, 5 trigger samples, 16 wild flags) must therefore stay
    /// within range.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FarEastFortunesSlotGame : HydraBladeSlotGameHD
	{
		/// <summary>
		/// Holds the whole-number ratio of the current countup win to the total bet, or -1 when no
		/// payout is counting up. StartCountup sets it, ShouldChangeBangupVolume reads it, and
		/// UpdatePayingOutState sets it back to -1 once the payout finishes.
		/// </summary>
		private long winMultiple = -1L;

		#region Private Data Members
		#region Symbols
		/// <summary>
		/// Holds the symbol table for the base reel set, where each symbol's ID equals its index in
		/// the tile-map array. SetUpPaylineRenderer and CalculateBonusGuaranteeOffset read entries
		/// 11 and 16, so this must be built first.
		/// </summary>
		private HydraSymbol[] _symbols_Main;
		/// <summary>
		/// Holds the symbol table for the free-spins reel set, built from the free tile maps and
		/// configured differently for IDs 0, 15 and 16.
		/// </summary>
		private HydraSymbol[] _symbols_Free;
		#endregion

		#region Asset Maps
		private FarEastFortunesAssetMap _assetMap_FarEastFortunes; //Custom SlotGame's AssetMap

		/// <summary>
		/// The helper that owns the spinning bar, the wheel, the progressive prizes, the transition
		/// drawing and both reel sets (pSet_Base/pSet_Free). Many update, render and bonus calls in
		/// this class pass straight through to it.
		/// </summary>
		private WinningFortunesAssetMap _assetMap_WinningFortunes;
		#endregion

		#region Sprites
        /// <summary>
        /// Holds one bonus-hit animation per reel, indexed by reel ID. When a bonus symbol lands,
        /// the sprite is moved over it and then faded out; ResetBonusHit hides all five again.
        /// </summary>
        private PhantomSprite[] _sprites_BonusHit;

		/// <summary>
		/// This sprite is never drawn; it exists only for its action queue, which works as a timer.
		/// It is updated in UpdateReelPlateLayer, and its ActionsComplete decides when the dummy
		/// payout, both roving-wild bonuses and the transition out of free spins are done.
		/// </summary>
		private PhantomSprite _sprite_DummyTimer;

		/// <summary>
		/// A texture shown during the transition out of free spins, but only when
		/// bUseBonusGuarantee is set.
		/// </summary>
		private PhantomSprite _sprite_BonusGuarantee;
		#endregion

		#region Arrays
		/// <summary>
		/// Holds the winning lines shown one at a time during bonus 193; UpdateDummyPayoutBonus
		/// pops from the front and refills the list while the celebration countup is still
		/// adjusting.
		/// </summary>
		private PhantomArrayList<WinningLineInfo> _list_PrepayCountupLines;
		#endregion

		#region Scalars
		/// <summary>
		/// Counts the bonus symbols found while the current spin lands, at most one per reel.
		/// ResetSpinBasedVariables sets it back to 0. A count of 3 or more triggers or retriggers
		/// free spins, and the count minus 1 indexes _samples_BonusTriggers.
		/// </summary>
		private int _iNumberOfBonusSymbols;
		/// <summary>
		/// Counts the symbols with ID 12 that landed on reel 2 in the base game. Any value above
		/// zero queues the spinning-bar bonus in AddPrePayBonusRoundsToQueue.
		/// </summary>
		private int _iNumberOfProgSymbols;
		/// <summary>
		/// Substate of the transition out of free spins: 0 is normal play, 1 is after
		/// InitFSTransOut, and 2 is after the base reel plate has faded back. During free spins,
		/// the reel plate and pre-symbol layers render only in substate 2.
		/// </summary>
		private int _iBonusSubstate;
		/// <summary>
		/// Set when the transition out of free spins starts and cleared in ResetSpinBasedVariables;
		/// while it is set, SetSlotToPayout passes false for scatter payouts.
		/// </summary>
		private bool _bIsLeavingFreeSpins;
		#endregion

        #region Roving Wilds

        /// <summary>
        /// Tracks one wild that persists between free spins: its animating sprite, a lift overlay,
        /// the 1-based row position, the symbol ID it covered and a small state number.
        /// </summary>
        [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
        public class RovingWild
        {
            public PhantomSprite rovingSprite;
            public PhantomSprite liftSprite;
            public SlotSymbolPosition position = new SlotSymbolPosition();
            /// <summary>
            /// Holds the symbol ID that was under the wild before UpdateRovingWildsPrepay changed
            /// it; InitRovingWildsPostpay puts this ID back after the pay.
            /// </summary>
            public int symbolID;

            /// <summary>
            /// The state cycles as follows: 3 means just landed or just reached a target row and
            /// waiting to be converted; 0 means converted this spin; 1 means moving between rows 1
            /// and 4 while the reels spin; 2 means the last reel has landed and a target row must
            /// be picked. UpdateRovingWilds moves it from 2 back to 3.
            /// </summary>
            public int state;
        }

        /// <summary>
        /// Slots are indexed by reel ID 0-3, and a non-null rovingSprite marks a slot as in use. A
        /// second reel-2 wild is stored in slot 0, and slot 0 is released after every post-pay
        /// bonus, so only slots 1-3 carry a wild into the next spin.
        /// </summary>
        private RovingWild[] _rovingWilds;
        #endregion

        #region Cheat Vars
        /// <summary>
        /// Holds the button index of the "Cheat Bar" entry, used to change that button's text and
        /// colour.
        /// </summary>
        private int _iCheatBarResultID;
		/// <summary>
		/// Holds -1 when off, or a forced spinning-bar stop of 0 or 1. A value of 2 also makes
		/// HandleReelLandedEvent skip counting progressive symbols, so the bar bonus is not queued.
		/// </summary>
		private int _iCheatBarSymbol;

		private int _iCheatWheelID;
		/// <summary>
		/// Cycles from 0 to 5, where 0 means no override; values 1-5 select progressive prize
		/// indexes 0-4 in CheatWheel.
		/// </summary>
		private int _iCheatWheelSymbol;
		private int _iCheatWheelPrize;

		/// <summary>
		/// Holds sixteen flags for forced wild positions. Flag i becomes the position ((i / 4) + 1,
		/// (i % 4) + 1) in AddPrePayBonusRoundsToQueue.
		/// </summary>
		private bool[] _bCheatWildPosition;
		/// <summary>
		/// Holds a forced target row for roving wilds 1-3, stored at index wild - 1; 0 means the
		/// math model picks the row.
		/// </summary>
		private int[] _iCheatRovingWildRow;
		private int[] _iCheatRovingWildID;

		/// <summary>
		/// Holds the spinning-bar stop for the current bonus; an even value also queues the wheel
		/// payout. It keeps its old value on spins with no progressive symbols.
		/// </summary>
		private int _iFinalStop;
		/// <summary>
		/// Holds the wheel prize passed to the helper with the spinning-bar bonus; it comes from
		/// the math model unless the wheel cheat is set.
		/// </summary>
		private int _iFinalWheelPrize;
		#endregion // Cheat Vars
		#endregion // Private Data Members

        #region PhantomSprites
        /// <summary>
        /// The base-game reel frame; it is drawn only outside free spins or in trans-out substate
        /// 2.
        /// </summary>
        private PhantomSprite _sprite_ReelFrame;
        /// <summary>
        /// A coloured box scaled up 100 times, used as a full-screen dimmer whose fade drives the
        /// free-spin trigger, retrigger and transition screens.
        /// </summary>
        private PhantomSprite _sprite_Transition;
        private PhantomSprite _sprite_FSTrigger;
        private PhantomSprite _sprite_FSRetrigger;
        #endregion

        // Sample Vars
        PhantomSample[] _samples_BonusTriggers;

		/// <summary>
		/// Loaded in InitPaylineRenderer; InitReelSets reads its payline shapes and colours, so
		/// that call must happen first.
		/// </summary>
		private PaylineConfigData _paylineConfigData_Blade;

        /// <summary>
        /// Each of the three bundle names must be present in pLoadedBundles, or the Dictionary
        /// indexer throws KeyNotFoundException. The HydraBladeHD map built here is used only to
        /// build the WinningFortunes helper.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            _assetMap_FarEastFortunes = new FarEastFortunesAssetMap(pLoadedBundles["FarEastFortunes.unity3d"], stageWidth, stageHeight);
            HydraBladeAssetMapHD hydraBladeAssetMapHD = new HydraBladeAssetMapHD(pLoadedBundles["HydraBladeHD.unity3d"], stageWidth, stageHeight);
            _assetMap_WinningFortunes = new WinningFortunesAssetMap(pLoadedBundles["WinningFortunes.unity3d"], hydraBladeAssetMapHD, bInstaSpinsEnabled, stageWidth, stageHeight);
            // These two inherited maps are copied onto the helper after base.InitAssetBundles has
            // run.
            _assetMap_WinningFortunes.HydraBaseAssetMap = assetMap_HydraBase;
            _assetMap_WinningFortunes.pAssetMap_HydraBlade = pAssetMap_Blade;
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // All 40 paylines are always bet; the total bet, however, is fixed at 88 times the
            // line bet in GetTotalBetAmount.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

			// This sets a static value, so it changes the default symbol animation time for every
			// WinningLineInfo, matching the 1000 ms base-game cycle.
			WinningLineInfo.fDefaultAnimationDurationForSymbols = 1000f;

            _bIsLeavingFreeSpins = false;
            _iBonusSubstate = 0;
            _sprite_DummyTimer = new PhantomSprite();

            // These array sizes are the fixed counts that the loops elsewhere assume: 4
            // roving-wild slots and 5 trigger samples, one per possible bonus symbol.
            _rovingWilds = new RovingWild[4];
            _samples_BonusTriggers = new PhantomSample[5];

            for (int i = 0; i < 4; ++i)
            {
                _rovingWilds[i] = new RovingWild();
            }

			// -1 turns the spinning-bar cheat off, and 0 turns the wheel cheat off.
			_iCheatBarSymbol = -1;

            _iCheatWheelSymbol = 0;

            // Sixteen flags cover a 4 by 4 grid of forced wild positions; three row overrides
            // cover roving wilds 1-3.
            _bCheatWildPosition = new bool[16];
			_iCheatRovingWildRow = new int[3];
			_iCheatRovingWildID = new int[3];
		}

		/// <summary>
		/// InitWinningFortunes casts mathModel and reads the helper, so InitMathModel and
		/// InitAssetBundles must already have run.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			InitWinningFortunes();

			// Transfer refs to sample vars
			_samples_BonusTriggers[0] = pAssetMap_Blade.pSamples_BladeBonusTrigs[0];
			// The samples are copied in order, because the sample at index count - 1 plays when
			// the count-th bonus symbol lands.
			_samples_BonusTriggers[1] = pAssetMap_Blade.pSamples_BladeBonusTrigs[1];
			_samples_BonusTriggers[2] = pAssetMap_Blade.pSamples_BladeBonusTrigs[2];
			_samples_BonusTriggers[3] = pAssetMap_Blade.pSamples_BladeBonusTrigs[3];
			_samples_BonusTriggers[4] = pAssetMap_Blade.pSamples_BladeBonusTrigs[4];
		}

        /// <summary>
        /// Configures the helper's progressive prizes, spinning-bar reel probabilities, wheel,
        /// wild-placement animation and symbol-index conventions. The prize values are scaled
        /// against the current total and line bet, and SetBetPerLine refreshes the text when the
        /// bet changes.
        /// </summary>
        public void InitWinningFortunes()
        {
            int[] progPayouts = ((FarEastFortunesMathModel)mathModel).GetProgressivePrizeValueArray();
			// Symbol IDs 14 and 0 are given to the helper as unwildable IDs.
			int[] unwildableIDs = new int[] { 14, 0 };

            // The comp is cloned so the helper's scale-up animation has its own clip rectangle,
            // taken from coordinate rect 8 (the same rect that sizes the base symbols).
            _assetMap_WinningFortunes.pAeComp_WildScaleUp = _assetMap_FarEastFortunes.aeComp_WildScale.Clone();
            _assetMap_WinningFortunes.pAeComp_WildScaleUp.CreateRelativeClipRect(_assetMap_FarEastFortunes.Coords.GetRect(8));
            _assetMap_WinningFortunes.pAeComp_WildScaleUp.SetRelativeClipRect(true);

            _assetMap_WinningFortunes.SetProgressivePrizes(progPayouts, GetTotalBetAmount(true), m_iBetPerLine);
            _assetMap_WinningFortunes.SetUpSpinningBarBonus(((FarEastFortunesMathModel)mathModel).GetHorizontalReelProbs());
            _assetMap_WinningFortunes.SetupWheelFeature(bInstaSpinsEnabled);
            _assetMap_WinningFortunes.pWheel.SetupDimmerSprite(assetMap_HydraBase.pTexture_coloredBox);
            _assetMap_WinningFortunes.SetUpDictionaryForWildPlacement(11, _assetMap_FarEastFortunes.aeComp_BGBonusWild.Clone());

            // The helper calls this delegate to advance the payout state machine when its own
            // bonus steps finish.
            _assetMap_WinningFortunes.CheckPayoutStatus = CheckPayoutStatus;

			// These indexes match SetConditionsForBaseSymbols: 12 is the progressive symbol, 15
			// the special wild and 16 the special bonus symbol.
			_assetMap_WinningFortunes.iIndexOfProgSymbol = 12;
			_assetMap_WinningFortunes.iIndexOfSpecialWildSymbol = 15;
			_assetMap_WinningFortunes.iIndexOfSpecialBonusSymbol = 16;
			_assetMap_WinningFortunes.iUnwildableIDs = unwildableIDs;
		}

        /// <summary>
        /// Builds the base set with ID 0 and the free set with ID 1, in that order.
        /// AddFreeSpinWinInfoToRelevantPaylineList relies on pListReelSets.At(0) being the base
        /// set.
        /// </summary>
        protected override void InitReelSets()
		{
            InitReelSet(0, m_iBetPerLine, _symbols_Main     , _paylineConfigData_Blade.GetPaylineShapes()   , _paylineConfigData_Blade.GetPaylineColors(), ((HydraPhantomMathModel)mathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, _symbols_Free     , _paylineConfigData_Blade.GetPaylineShapes()   , _paylineConfigData_Blade.GetPaylineColors(), ((HydraPhantomMathModel)mathModel).GetReelProbsForSet(1));
        }

        /// <summary>
        /// Builds one five-reel set that calls back into this class when a reel lands, when a
        /// payout multiplier is needed and when line-pay text is needed. Only the base set starts
        /// active and visible, and each set is also handed to the helper as pSet_Base or pSet_Free.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            int iReelID;
            bool isBaseSet = reelSetID == 0;

            HydraReelSet reelset = new HydraReelSet(true);
            reelset.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelset.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
 			reelset.AttachGetLinePayForPayline(GetLinePayTextForPayline);
            reelset.SetReelSetID(reelSetID);
            reelset.AttachPaylineShapes(paylines);
            reelset.AttachPaylineColors(paylineColors);
            reelset.SetBetPerLine(betPerLine);
            reelset.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelset.SetShouldStopAnimationsWhenCyclingPaylines(true);
			reelset.SetUseConstantPaylineCycleRate(false);

            // Each reel gets its own rectangle from GetRectForReel. The spin speed is fixed and
            // bounce is off, so reels stop exactly where HandleReelLandedEvent chains them.
            for (iReelID = 0; iReelID < 5; iReelID++)
            {
                HydraSlotReel reel;
                PhantomRect reelRect = GetRectForReel(iReelID, isBaseSet);

                reel    = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], 4, reelRect, true);
                reel.SetUseDirectSymbolSizeOption(true);
                reel.SetReelStopSound(pAssetMap_Blade.pSample_ReelStop);
		        reel.SetBounceEnabled(false);
                reel.SetStandardReelSpinSpeed(0.004f);

                reelset.Add(reel);
            }

            reelset.AttachPaylineRenderer(SetUpPaylineRenderer(isBaseSet));
            reelset.SetIsActive(isBaseSet);
            reelset.SetIsVisible(isBaseSet);
            reelset.SetDoBroadcastLineInfo(true);
            reelset.SetMathModel((HydraPhantomMathModel)mathModel);
            reelset.Init();

            pListReelSets.Add(reelset);

            if (isBaseSet)
                _assetMap_WinningFortunes.pSet_Base = reelset;
            else
                _assetMap_WinningFortunes.pSet_Free = reelset;
        }


        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();

            _paylineConfigData_Blade = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_Blade"));
        }

        /// <summary>
        /// Maps a reel ID to a coordinate rect: base reels use rects 10-14 and free reels use rects
        /// 3-7. For example, reel 2 in the base set gives rect 12. An ID outside 0-4 keeps iRectID
        /// at 0.
        /// </summary>
        private PhantomRect GetRectForReel(int iReelID, bool bIsBaseSet)
        {
            int iRectID = 0;

            switch(iReelID)
            {
                case 0: iRectID = bIsBaseSet ? 10 : 3; break;
                case 1: iRectID = bIsBaseSet ? 11 : 4; break;
                case 2: iRectID = bIsBaseSet ? 12 : 5; break;
                case 3: iRectID = bIsBaseSet ? 13 : 6; break;
                case 4: iRectID = bIsBaseSet ? 14 : 7; break;
            }

            return _assetMap_FarEastFortunes.Coords.GetRect(iRectID);
        }

        /// <summary>
        /// The cycle time is 1000 ms for the base set and 700 ms for the free set, matching
        /// GetPaylineCycleInterval and the symbol animation durations. The scale phase is 0.4 of
        /// that, which is 400 ms or 280 ms.
        /// </summary>
        private HydraSymbolScalingPaylineRenderer SetUpPaylineRenderer(bool bIsBaseSet)
        {
            PhantomPoint vOffset = new PhantomPoint(0.0048828125f, 0.0026041667f);

            float fTimePerCycle = bIsBaseSet ? 1000f : 700f;

            HydraSymbolScalingPaylineRenderer paylineRenderer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null, 1.09f, fTimePerCycle * 0.4f, _assetMap_WinningFortunes.CreateMinScaleForPaylineRenderer(bIsBaseSet, 5f), bIsBaseSet ? _assetMap_FarEastFortunes.texture_BGShadow : _assetMap_FarEastFortunes.texture_FSShadow, null, null, vOffset);
            // Bonus symbols (11 and 16 in the base table, 11 in the free table) get their own
            // shadow texture. This reads both symbol tables, so InitSymbolLists must run before
            // InitReelSets.
            paylineRenderer.SetCustomShadowTextureForSymbol(_symbols_Main[11], _assetMap_FarEastFortunes.texture_BonusShadow);
			paylineRenderer.SetCustomShadowTextureForSymbol(_symbols_Main[16], _assetMap_FarEastFortunes.texture_BonusShadow);
            paylineRenderer.SetCustomShadowTextureForSymbol(_symbols_Free[11], _assetMap_FarEastFortunes.texture_BonusShadow);
            paylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
            paylineRenderer.SetUsesDynamicCycleRate(true);
			paylineRenderer.SetPaylineCycleRate(fTimePerCycle);

			return paylineRenderer;
        }

        /// <summary>
        /// Every overlay sprite is centred on the midpoint of the helper's coordinate rect 0. Only
        /// the base reel plate and the reel frame start visible; the free-spin plate and the
        /// trigger, transition and bonus-guarantee sprites start at fade 0 until their fades are
        /// queued.
        /// </summary>
        public override void InitPhantomSprites()
		{
			PhantomPoint vMidPos = _assetMap_WinningFortunes.pCoordLoader_WinningFortunes.GetRect(0).Center();
			base.InitPhantomSprites();

			spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FarEastFortunes.aeComp_BGReelPlate, vMidPos, 1f);
			spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FarEastFortunes.aeComp_FSReelPlate, vMidPos, 0f);

			_sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FarEastFortunes.aeComp_BGReelFrame, vMidPos, 1f);
			_sprite_Transition = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, vMidPos, 0f);
			_sprite_Transition.SetScale(100f);

			_sprite_FSTrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FarEastFortunes.aeComp_FSTrigger, vMidPos, 0f);
			_sprite_FSRetrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FarEastFortunes.aeComp_FSRetrigger, vMidPos, 0f);

			_sprite_BonusGuarantee = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_Blade.pTexture_BonusGuarantee,
			vMidPos, 0f);
			_sprite_BonusGuarantee.SetScale(1.8f);

            // Each reel gets its own clone of the bonus-hit comp, so several hits can animate and
            // fade at the same time.
            _sprites_BonusHit = new PhantomSprite[5];
            for(int i = 0; i < 5; i++)
            {
                AnimatingAEComposition aeComp = _assetMap_FarEastFortunes.aeComp_BonusHit.Clone();
                _sprites_BonusHit[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, vMidPos, 0f);
            }
		}

		/// <summary>
		/// Integer division truncates the result. For example, a win of 1319 on a 440 total bet
		/// gives a winMultiple of 2.
		/// </summary>
		public override void StartCountup(long winAmount)
		{
			winMultiple = winAmount / GetTotalBetAmount(false);
			
			base.StartCountup(winAmount);
		}

		/// <summary>
		/// Used as CanChangeFreeSpinsVolumeDelegate. It returns false only for countups of 0 to 3
		/// times the bet; it returns true for larger wins and whenever no countup is active (-1).
		/// </summary>
		private bool ShouldChangeBangupVolume()
        {
			return winMultiple > 3 || winMultiple < 0;
		}

		public override void UpdatePayingOutState()
		{
			base.UpdatePayingOutState();

			// Going back to -1 once the payout finishes makes ShouldChangeBangupVolume return true
			// again between wins.
			if (m_bBroadcastedFinishedPayout)
				winMultiple = -1;
		}

        public override void InitCelebrations()
        {
            // The helper creates the celebration manager. The cast on the next lines assumes it is
            // a HydraBladeSlotCelebrationsHD.
            pSlotCelebrationManager = _assetMap_WinningFortunes.CreateAndSetupCelebrations(ShowAsCash, true);
            pSlotCelebrationManager.SetFreeSpinsMusic(_assetMap_FarEastFortunes.sample_FSMusicLoop);

			((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).CanChangeFreeSpinsVolumeDelegate = ShouldChangeBangupVolume;
		}

        protected override void InitSymbolLists()
        {
            _symbols_Main = CreateSymbols(true);
            _symbols_Free = CreateSymbols(false);
        }

        /// <summary>
        /// Creates one HydraSymbol per tile map, with the ID equal to the index and the size taken
        /// from holder rect 8 (base) or 1 (free). Every symbol starts non-wild, with pays from the
        /// math model and a 1000 ms or 700 ms animation; SetConditionsForBaseSymbols then overrides
        /// the special IDs.
        /// </summary>
        private HydraSymbol[] CreateSymbols(bool bIsBaseGame)
        {
            AnimatingTileMap[] tileMaps = bIsBaseGame ? _assetMap_FarEastFortunes.MainSymbols : _assetMap_FarEastFortunes.FreeSymbols;
            PhantomRect rHolderRect = _assetMap_FarEastFortunes.Coords.GetRect(bIsBaseGame ? 8 : 1);

            HydraSymbol[] symbols = new HydraSymbol[tileMaps.Length];
            HydraSymbol symbol = null;

            for (int i = 0; i < symbols.Length; ++i)
            {
                symbol = new HydraSymbol(i, tileMaps[i], rHolderRect.w, rHolderRect.h);
                symbol.SetRenderBehavior(false, true);
                symbol.SetWildBehavior(false, true);
				symbol.SetAnimationDuration(bIsBaseGame ? 1000f : 700f);
				symbol.SetSymbolPay(((FarEastFortunesMathModel)mathModel).GetHydraSymbolPays(i));

                symbols[i] = symbol;
            }

            SetConditionsForBaseSymbols(bIsBaseGame, symbols);

            return symbols;
        }

        /// <summary>
        /// Applies to both tables despite the name. Symbol 11 is a non-wild bonus scatter in both;
        /// the other special IDs differ by table. The tables must have at least 17 entries.
        /// </summary>
        private void SetConditionsForBaseSymbols(bool bIsBaseGame, HydraSymbol[] symbols)
        {
            AnimatingAEComposition aeComp = _assetMap_FarEastFortunes.aeComp_Bonus.Clone();
            // Layer 16 of the bonus comp is replaced by a particle sprite and enabled, and layer
            // 17 is disabled here; symbol 16 in the base table enables both.
            aeComp.ReplaceLayerWithPhantomSprite(16, PhantomSpriteFactory.CreateParticleSprite(_assetMap_FarEastFortunes.particleSystem_Sym_Bonus_Particles.Clone(), new PhantomPoint(), 1f), true);
            aeComp.SetLayerDisabled(16, false);
            aeComp.SetLayerDisabled(17, true);
            aeComp.SetAttachedLayersToAnimateSimultaneously(true);

            symbols[11].SetAECompAsSymbolAnimation(aeComp);
            symbols[11].SetIsBonusSymbol(true);
            symbols[11].SetIsScatterSymbol(true);
            symbols[11].SetRenderBehavior(true, true);
            symbols[11].SetWildBehavior(false, false);

            if(bIsBaseGame)
            {
                // The clip rect is set on the shared source comp before it is cloned for symbol 0.
                _assetMap_FarEastFortunes.aeComp_BGWild.CreateRelativeClipRect(_assetMap_FarEastFortunes.Coords.GetRect(8));
                _assetMap_FarEastFortunes.aeComp_BGWild.SetRelativeClipRect(true);

                aeComp = _assetMap_FarEastFortunes.aeComp_BGWild.Clone();
                symbols[0].SetAECompAsSymbolAnimation(aeComp);
                symbols[0].SetWildBehavior(true, true);
                // Base wild 0 doubles a payline it completes.
                symbols[0].SetPaylineMultiplierBehavior(2, true);

                // The progressive symbol uses the helper's comp and also acts as a wild.
                symbols[12].SetAECompAsSymbolAnimation(_assetMap_WinningFortunes.pAeComp_SymbolProgressiveBonus);
                symbols[12].SetRenderBehavior(true, true);
                symbols[12].SetWildBehavior(true, true);

                symbols[15].SetWildBehavior(true, true);

                aeComp = _assetMap_FarEastFortunes.aeComp_Bonus.Clone();
                aeComp.ReplaceLayerWithPhantomSprite(16, PhantomSpriteFactory.CreateParticleSprite(_assetMap_FarEastFortunes.particleSystem_Sym_Bonus_Particles.Clone(), new PhantomPoint(), 1f), true);
                aeComp.SetLayerDisabled(16, false);
                aeComp.SetLayerDisabled(17, false);
                aeComp.SetAttachedLayersToAnimateSimultaneously(true);

                symbols[16].SetAECompAsSymbolAnimation(aeComp);
                symbols[16].SetIsBonusSymbol(true);
                symbols[16].SetIsScatterSymbol(true);
                symbols[16].SetRenderBehavior(true, true);
                symbols[16].SetWildBehavior(true, true);
            }
            else
            {
                aeComp = _assetMap_FarEastFortunes.aeComp_FSWild.Clone();
                // Free-spin wild 0 shows the ×2 layers and doubles the payline.
                SetFSWildLayers(aeComp, 2);

                symbols[0].SetAECompAsSymbolAnimation(aeComp);

                symbols[0].SetWildBehavior(true, true);
                symbols[0].SetPaylineMultiplierBehavior(2, true);

                aeComp = _assetMap_FarEastFortunes.aeComp_FSWild.Clone();
                // Symbol 15 shows the unknown-multiplier layers (-1) and starts at ×1;
                // UpdateRovingWildsPrepay sets its real multiplier when a reel-2 wild turns a
                // symbol into 15.
                SetFSWildLayers(aeComp, -1);

                symbols[15].SetAECompAsSymbolAnimation(aeComp);

                symbols[15].SetWildBehavior(true, true);
                symbols[15].SetPaylineMultiplierBehavior(1, true);

                aeComp = _assetMap_FarEastFortunes.aeComp_FSBonusWild.Clone();
                // The free-spin symbol 16 is a bonus scatter that is also wild, showing the ×2
                // texture until SetFSBonusWild changes it.
                SetFSBonusWild(aeComp, 2);

                symbols[16].SetAECompAsSymbolAnimation(aeComp);
                symbols[16].SetIsBonusSymbol(true);
                symbols[16].SetIsScatterSymbol(true);
                symbols[16].SetRenderBehavior(true, true);
                symbols[16].SetWildBehavior(true, true);
            }
        }

        /// <summary>
        /// Every FarEastFortunesMathModel cast in this class depends on the model created here; the
        /// math loader must be set before InitMathVars.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();

            mathModel = new FarEastFortunesMathModel();
            mathModel.SetMathLoader(_assetMap_FarEastFortunes.assetMapMathLoader);
            mathModel.InitMathVars();
        }

        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();

            // Replaces the first base coordinate with the helper's reel plate rect.
            pList_HydraBaseCoords.ReplaceAt(0, _assetMap_WinningFortunes.GetReelPlateRect());
        }

        /// <summary>
        /// Layers are drawn back to front in this fixed order, so anything called later draws over
        /// earlier layers; the border is drawn last.
        /// </summary>
        protected override void RenderGameLayers()
        {
			RenderReelPlateLayer();
            RenderCelebrationWinMeters();
            RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
            RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
            RenderGameOverlay();
            RenderCelebrations();
            RenderChangeBetWarningInterface();
			RenderBorderLayer();
        }

		public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();

            // Updating the dummy timer here each frame is what moves its action queue forward,
            // even though it is never drawn.
            _sprite_ReelFrame.Update();
            _sprite_DummyTimer.Update();
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();

            // During free spins, the helper's reel plate and the frame stay hidden until the
            // transition out reaches substate 2.
            if (!IsDoingFreeSpins || _iBonusSubstate == 2)
            {
                _assetMap_WinningFortunes.RenderReelPlateLayer();
                _sprite_ReelFrame.Draw();
            }
		}

        public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();

            if (!IsDoingFreeSpins || _iBonusSubstate == 2)
            {
                // The helper is told whether the paycharts are not being shown.
                _assetMap_WinningFortunes.RenderPreSymbolLayer(!(m_eRenderState == RenderStates.SHOWING_PAYCHARTS));
            }
        }

        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();

            for(int i = 0; i < 5; ++i)
            {
                _sprites_BonusHit[i].Update();
            }

            // Roving wilds move only during free spins; their bonus-hit sprites update in every
            // mode.
            if(IsDoingFreeSpins)
                UpdateRovingWilds();
        }

        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            for(int i = 0; i < 5; ++i)
            {
                _sprites_BonusHit[i].Draw();
            }

			for(int i = 0; i < 4; i++)
			{
                RovingWild currentWild = _rovingWilds[i];
				// The lift sprite is assigned together with the roving sprite in
				// HandleFSPandaLanding, so a non-null roving sprite means both can be drawn.
				if (currentWild.rovingSprite != null)
				{
					currentWild.rovingSprite.Draw();
					currentWild.liftSprite.Draw();
				}
			}

            if (!IsDoingFreeSpins)
                _assetMap_WinningFortunes.UpdateAndDrawSymbolOverlayLayer();
        }

        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();

            _sprite_Transition.Update();
            _sprite_FSTrigger.Update();
            _sprite_FSRetrigger.Update();
            _sprite_BonusGuarantee.Update();
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            // The helper's own transition is drawn only outside free spins; the game's own sprites
            // draw on top of it in every mode.
            if (!IsDoingFreeSpins)
                _assetMap_WinningFortunes.UpdateAndDrawTranstion();

            _sprite_Transition.Draw();
            _sprite_FSTrigger.Draw();
            _sprite_FSRetrigger.Draw();
            _sprite_BonusGuarantee.Draw();

            pSlotCelebrationManager.DrawWinMeterCelebrations();
        }

		/// <summary>
		/// Matches the 700 ms and 1000 ms cycle rates used by the two payline renderers.
		/// </summary>
		public override float GetPaylineCycleInterval()
		{
			if (IsDoingFreeSpins)
				return 700f;

			return 1000f;
		}

        /// <summary>
        /// The reel set calls this for each landed reel. Each landing of reels 0-3 stops the next
        /// reel 150 ms later, so the reels land one after another. The last reel in free spins
        /// moves every moving wild from state 1 to state 2, so UpdateRovingWilds picks its target
        /// row.
        /// </summary>
        public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
        {
            if(!IsDoingFreeSpins && iReelID == 2)
            {
                if (!PhantomGame.CONFIG_IsCheatingEnabled || _iCheatBarSymbol != 2)
                {
                    _iNumberOfProgSymbols = _assetMap_WinningFortunes.GetNumberOfSymbolsLanded(iReelID, 12);
                }
            }

			// Bonus symbols are looked for only while three can still be reached. For example,
			// when reel 3 lands, 5 - 3 + 1 = 3 with one symbol already counted, so it checks; with
			// none counted it gives 2 and skips.
			if (5 - iReelID + _iNumberOfBonusSymbols >= 3)
            	HandlePossibilityOfBonusSymbolLanding(iReelID);

            if(iReelID < 4)
            {
                if(IsDoingFreeSpins)
                {
                    // Only wilds on reels 0-3 are checked; a wild on reel 4 never becomes a roving
                    // wild.
                    HandleFSPandaLanding(iReelID);
                }
                
                GetReelSet(iReelSetID).StopReel(iReelID + 1, 150f);
            }
            else if(IsDoingFreeSpins)
            {
                for(int i = 0; i < 4; i++)
                {
                    RovingWild currentWild = _rovingWilds[i];
                    if(currentWild.rovingSprite != null)
                    {
                        if(currentWild.state == 1)
                        {
                            currentWild.state = 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks through visible rows from 1 upward and stops at the first bonus symbol, so each
        /// reel adds at most one to the count. It plays that count's trigger sample and, unless a
        /// skill stop is running, places this reel's hit sprite over the symbol.
        /// </summary>
        private void HandlePossibilityOfBonusSymbolLanding(int iReelID)
        {
            PhantomSprite mint;
            HydraReelSet reelSet = GetReelSet(IsDoingFreeSpins ? 1 : 0);

            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            for(int row = 1; row < reelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; row++)
            {
                if(reelSet.GetHydraSymbolImage(iReelID, row).IsBonusSymbol())
                {
					_iNumberOfBonusSymbols++;
					if (!bInstaSpinsEnabled)
						_samples_BonusTriggers[_iNumberOfBonusSymbols - 1].Play();
                    if(!m_bDoingSkillStop)
                    {
                        mint = _sprites_BonusHit[iReelID];
                        mint.SetFadeLevel(1f);
                        mint.SetMidPosition(reelSet.GetReel(iReelID).GetSymbolMidPosition(row));
                        if (!bInstaSpinsEnabled)
                        {
                            mint.StartAnimation();
                            // The fade from 1 to 0 is queued to begin when the hit animation's
                            // duration has passed. With insta-spins the sprite is placed but left
                            // invisible.
                            mint.QueueFade(fStartTime + mint.GetAEComp().GetAnimationDuration(), 1f, 0f);
                        }
                        else
                        {
                            mint.SetFadeLevel(0);
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// For each wild in a visible row of a free-spin reel, sets up a roving wild. A new one is
        /// created only when the reel's slot is empty or the reel is 2. Reel-2 wilds show the
        /// unknown-multiplier layers, a multiplier particle on layer 18 and a question-mark lift
        /// texture; other reels show ×2 blue.
        /// </summary>
        private void HandleFSPandaLanding(int iReelID)
        {
            HydraReelSet reelSet = GetReelSet(1);
            int numRows = reelSet.GetReel(iReelID).GetNumberOfVisibleRows();
            for(int row = 1; row <= numRows; row++)
            {
                HydraSymbol symbol = reelSet.GetHydraSymbolImage(iReelID, row);
                if(symbol.SymbolIsWild())
                {
					AnimatingAEComposition wild;
                    RovingWild currentWild = _rovingWilds[iReelID];
                    // On reels 0, 1 and 3, a second wild on the same reel finds the slot in use
                    // and is skipped; on reel 2, each further wild overwrites slot 0.
                    if (currentWild.rovingSprite == null || iReelID == 2)
                    {
                        wild = _assetMap_FarEastFortunes.aeComp_FSWild.Clone();
						if (iReelID == 2)
						{
							SetFSWildLayers(wild, -1);

							wild.ReplaceLayerWithPhantomSprite(18, PhantomSpriteFactory.CreateParticleSprite(_assetMap_FarEastFortunes.particleSystem_WILD_Multiplier_Particles.Clone(), new PhantomPoint(), 1f), false);
							wild.SetAttachedLayersToAnimateSimultaneously(true);
						}
						else
						{
							SetFSWildLayers(wild, 2);
						}

                        PhantomSprite wildSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(wild, reelSet.GetSymbolMidPosition(iReelID, row));

						PhantomSprite temp;
						if (iReelID == 2)
						{
							temp = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FarEastFortunes.GetPhantomTextureFromJSON("SYM_Wild_Multiplier_QuestionAndBase"));
						}
						else
						{
							temp = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FarEastFortunes.GetPhantomTextureFromJSON("SYM_Wild_Multiplier_2x_Blue"));
						}
                        
                        AnimatingAEComposition liftComp = _assetMap_FarEastFortunes.aeComp_WildLift.Clone();
                        liftComp.ReplaceLayerWithPhantomSprite(9, temp, false);
                        PhantomSprite liftSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(liftComp, new PhantomPoint());
                        // The lift sprite stays invisible until InitRovingWildsPostpay moves it
                        // over the wild and fades it in.
                        liftSprite.SetFadeLevel(0f);

                        if (currentWild.rovingSprite == null)
                        {
                            _assetMap_FarEastFortunes.sample_PandaLands.Play();
                        }
                        else
                        {
                            currentWild = _rovingWilds[0];
                        }

						currentWild.rovingSprite = wildSprite;
						currentWild.liftSprite = liftSprite;
						currentWild.position.reel = iReelID;
						currentWild.position.row = row;
						// State 3 means UpdateRovingWildsPrepay will turn the symbol under this
						// wild into a wild.
						currentWild.state = 3; // NEW STAND UP ANIMATION
                    }
                }
            }
        }

        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();

            ResetBonusHit();
        }

        /// <summary>
        /// The fade-in time passed in is ignored; the intro always fades out over 500 ms, and
        /// StopStoryboardMusic does nothing.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            FadeOutIntro(500);
        }

        public override void StopStoryboardMusic(float fFadeOutTime)
        {
        }

        public override PhantomSample GetIntroMusic()
        {
            // Returns the same sample that UpdateFSTransOut plays at the end of free spins.
            return _assetMap_FarEastFortunes.sample_FSOutro;
        }

		/// <summary>
		/// Clears the per-spin counts, the transition substate, the leaving flag and the hit
		/// sprites before each spin, together with the helper's own per-spin state.
		/// </summary>
		protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            _assetMap_WinningFortunes.ResetWinningFortunesSpinBasedVariables();
            _iNumberOfProgSymbols = 0;
            _iNumberOfBonusSymbols = 0;
            _iBonusSubstate = 0;
            ResetBonusHit();
            _bIsLeavingFreeSpins = false;
        }

        private void ResetBonusHit()
        {
            for (int i = 0; i < 5; ++i)
            {
                _sprites_BonusHit[i].SetFadeLevel(0);
            }
        }

        /// <summary>
        /// Releases all four roving-wild slots, so none are drawn or moved after free spins;
        /// UpdateFSTransOut calls this.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
			base.CalibrateNormalSpins();

            for (int i = 0; i < 4; i++)
            {
                RovingWild currentWild = _rovingWilds[i];
                currentWild.rovingSprite = null;
            }
        }

		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			base.SetBetPerLine(lNewBetPerLineAmount);

            // Refreshes the helper's prize text, which is scaled against the new total and line
            // bet.
            _assetMap_WinningFortunes.UpdateInfoTextFontForChangeOfBet(GetTotalBetAmount(true), m_iBetPerLine);
		}

		public override long GetTotalBetAmount(bool includeFeatureBet)
		{
			// The total bet is always 88 times the line bet, whatever includeFeatureBet is; for
			// example, a line bet of 5 gives 440.
			return 88L * m_iBetPerLine;
		}

		public override long GetMaxTotalBetAmount(bool includeFeatureBet)
		{
			return GetMaxBetPerLine() * 88L;
		}

        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();

            _assetMap_WinningFortunes.pSpinningBar.resetScale();
        }

        // Bonus State Clicking Function
        protected override bool GameDoesClickToContinue()
        {
            // Each of the four GameDoes flags returns a constant true; the queue-building hooks
            // read the trans-in, trans-out and retrigger flags.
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
		protected override bool GameDoesRetriggerFreeSpins()
		{
			return true;
		}

		protected override int GetNumberOfFreeSpinsAwarded()
		{
			// The math model maps the bonus symbol count to the number of spins awarded; the
			// retrigger count uses a separate table.
			return ((FarEastFortunesMathModel)mathModel).GetNumberOfInitialFreeSpins(_iNumberOfBonusSymbols);
		}
		protected override int GetNumberOfRetriggerSpinsAwarded()
		{
			return ((FarEastFortunesMathModel)mathModel).GetNumberOfRetriggerFreeSpins(_iNumberOfBonusSymbols);
		}


		// Need to manually calculate the Bonus Guarantee offset.
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			// After the base rounds, the base game queues the spinning bar if progressive symbols
			// landed. On three or more bonus symbols it then queues the wheel payout (192) when
			// the stop is even, the dummy payout (193), trans-in (93) and free spins. Each free
			// spin queues roving-wild pre-pay (190) and a retrigger on three or more bonus
			// symbols.
			base.AddPrePayBonusRoundsToQueue(theQueue);

			if (!IsDoingFreeSpins)
			{
                if (_iNumberOfProgSymbols > 0)
                {
                    bool bHasCheatStop = PhantomGame.CONFIG_IsCheatingEnabled && _iCheatBarSymbol >= 0;
					// The forced stop is used only when cheating is on and the cheat value is 0 or
					// higher; otherwise the math model picks the next horizontal reel stop.
					_iFinalStop = bHasCheatStop ? _iCheatBarSymbol : ((FarEastFortunesMathModel)mathModel).GetNextHorizontalReelStop();

                    if (PhantomGame.CONFIG_IsCheatingEnabled && _iCheatWheelSymbol != 0)
                    {
                        _iFinalWheelPrize = _iCheatWheelPrize;
                    }
                    else
                    {
                        _iFinalWheelPrize = ((FarEastFortunesMathModel)mathModel).GetFinalProgressivePrize();
                    }

                    List<SlotSymbolPosition> wildPositions;
                    // Forced positions are used only when at least one flag is set. For example,
                    // flag 6 gives (6 / 4) + 1 = 2 and (6 % 4) + 1 = 3.
                    if (PhantomGame.CONFIG_IsCheatingEnabled && Cheat_IsCheatingWildPositons())
                    {
                        wildPositions = new List<SlotSymbolPosition>();
                        for (int i = 0; i < 16; ++i)
                        {
                            if (_bCheatWildPosition[i])
                            {
                                SlotSymbolPosition position = new SlotSymbolPosition((i / 4) + 1, (i % 4) + 1);
                                wildPositions.Add(position);
                            }
                        }
                    }
                    else
                    {
						wildPositions = ((FarEastFortunesMathModel)mathModel).GetRandomWildPositions(false);
                    }

                     // The helper queues the spinning-bar bonus for progressive symbol 12, with
                     // the chosen stop, wild positions and wheel prize.
                     _assetMap_WinningFortunes.AddSpinningBarBonusToQueue(AddBonusToQueue, theQueue, _iFinalStop, wildPositions, 12, _iFinalWheelPrize);
                }

                if (_iNumberOfBonusSymbols >= 3)
                {
                    // Checking _iNumberOfProgSymbols first matters because _iFinalStop still holds
                    // an earlier spin's stop when no progressive symbol landed this time.
                    if(_iNumberOfProgSymbols > 0 && _iFinalStop % 2 == 0)
                        AddPrePayWheelPayout(theQueue);

                    AddPrePayDummyPayout(theQueue);
					// Both offsets are set before the trans-in and free-spin rounds are queued, so
					// the free-spin total already includes them.
					SetFreeSpinWinOffset();
					CalculateBonusGuaranteeOffset();

                    if(GameDoesDoTransIn())
						AddTransInBonusToQueue(theQueue);

					if (!bTestFreeSpins)
                    	AddFreeSpinsBonusToQueue(theQueue);
                }
            }
            else
            {
                // Queued on every free spin; with no wild in state 3, UpdateRovingWildsPrepay
                // finishes as soon as the dummy timer is empty.
                AddRovingWildPrepayBonusToQueue(theQueue);
                if (GameDoesRetriggerFreeSpins() && _iNumberOfBonusSymbols >= 3)
                {
                    // AddPostPayBonusRoundsToQueue reads this flag, so a retriggered last spin
                    // does not transition out.
                    bHasRetriggered = true;
                    AddRetriggerBonusToQueue(theQueue);
                }
            }
        }
        
		/// <summary>
		/// Only free spins add post-pay rounds. When no spins remain and none were retriggered, the
		/// game transitions out; otherwise roving-wild post-pay (191) restores the covered symbols
		/// and lifts the wilds.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if(IsDoingFreeSpins)
            {
                if(m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
                {
                    if(GameDoesDoTransOut())
                        AddTransOutBonusToQueue(theQueue);
                }
                else
                {
				    AddRovingWildPostpayBonusToQueue(theQueue);
                }
            }
		}

        private void AddPrePayDummyPayout(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation theInformation = new BonusInformation();
            theInformation.eTaskType = BonusRoundTasks.BONUS;
            // ID 193 has a show-triggered time of 0 in GetTimeToShowTriggeredForBonus.
            theInformation.iUniqueID = 193;
            theInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(theInformation.iUniqueID);
            theInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(theInformation.iUniqueID);
            theInformation.line.winningLineType = WinningLineTypes.BONUS;

            AddBonusToQueue(theInformation, theQueue);
        }
        private void AddPrePayWheelPayout(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation theInformation = new BonusInformation();
            theInformation.eTaskType = BonusRoundTasks.PAYOUT;
            theInformation.iUniqueID = 192;
            theInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(theInformation.iUniqueID);
            theInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(theInformation.iUniqueID);
            theInformation.line.winningLineType = WinningLineTypes.BONUS;

            AddBonusToQueue(theInformation, theQueue);
        }

        protected override void AddTransInBonusToQueue(PhantomArrayList <BonusInformation> theQueue)
        {
            BonusInformation theInformation = new BonusInformation();
            theInformation.bHideHUDItems = false;
            theInformation.bNeedsToShowPaylineInfo = false;
            theInformation.bNeedToShowTriggeredText = false;
            theInformation.eTaskType = BonusRoundTasks.BONUS;
            theInformation.iUniqueID = 93;
            // With insta-spins, both trans-in times shrink to 10 ms.
            theInformation.fTimeToShowTriggered = bInstaSpinsEnabled ? 10 : GetTimeToShowTriggeredForBonus(theInformation.iUniqueID);
            theInformation.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 10 : GetTimeToTransitionOutOfForBonus(theInformation.iUniqueID);
            theInformation.m_bUsePayoutTaskQueue = false;
            theInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(theInformation, theQueue);
        }

        private void AddRovingWildPrepayBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation theInformation = new BonusInformation();
            theInformation.eTaskType = BonusRoundTasks.BONUS;
            theInformation.iUniqueID = 190;
            // Both roving-wild bonuses use zero show and exit times, so they start and end without
            // pause; the timing comes from the sprite queues instead.
            theInformation.fTimeToShowTriggered = 0;
            theInformation.fTimeToTransitionOutOf = 0;
            theInformation.bNeedsToShowPaylineInfo = false;
            theInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(theInformation, theQueue);
        }
        private void AddRovingWildPostpayBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation theInformation = new BonusInformation();
            theInformation.eTaskType = BonusRoundTasks.BONUS;
            theInformation.iUniqueID = 191;
            theInformation.fTimeToShowTriggered = 0;
            theInformation.fTimeToTransitionOutOf = 0;
            theInformation.bNeedsToShowPaylineInfo = false;
            theInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(theInformation, theQueue);
        }

        protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			// IDs 92, 94, 97 and 193 show their triggered state for no time; every other ID uses
			// the base duration.
			switch(iBonusID)
			{
			case 92:
			case 94:
			case 97:
			case 193:
				return 0;
			default:
				return base.GetTimeToShowTriggeredForBonus(iBonusID);
			}
		}

        protected override float GetTransitionOutOfFreeSpinModeDuration() { return 0; }
        protected override float GetTransitionOutOfFreeSpinsFadeDuration() { return 0; }

        /// <summary>
        /// Divides the win by the payline multiplier to get the pay before the multiplier, then
        /// adds " X m = total" only when the multiplier is above 1. For example, 200 credits at ×2
        /// gives the line text and 100, then " X 2 = " and 200; index -1 uses the scatter text.
        /// </summary>
        private string GetLinePayTextForPayline(int paylineIndex, long creditsWon, int paylineMultiplier)
        {
            HydraReelSet reelset = GetReelSet(GetAppropriateReelSet());
            string paylinePays = String.Empty;
            string equalSign = " = ";

			long rawCredits = creditsWon / paylineMultiplier;
			string rawPays = (paylineIndex == -1 ? reelset.GetLinePayScatterPayText() : reelset.GetLinePayLinePaysText(paylineIndex)) + " " + reelset.GetLinePayCreditsWonText(rawCredits);
            if (paylineMultiplier > 1)
            {
                paylinePays = rawPays + " X " + paylineMultiplier.ToString() + equalSign + reelset.GetLinePayCreditsWonText(creditsWon);
                return paylinePays;
            }

            return rawPays;
        }

		public override string GetFreeSpinsPaidText(long credits)
		{
			return GetBonusPaidText(credits);
		}

		public override string GetBonusPaidText(long credits)
		{
			string winType = "Bonus Pay ";

			// For bonus 2, the amount is matched exactly against each progressive prize times the
			// total bet. For example, a prize of 10 at a 440 bet matches 4400 credits. Indexes 0-3
			// get their own names and any later index is "Mini"; with no match, the text stays
			// "Bonus Pay ".
			if (GetCurrentBonusID() == 2)
			{
				// Progressive
				int[] progPrizes = ((FarEastFortunesMathModel)mathModel).GetProgressivePrizeValueArray();
				
				for (int i = 0; i < progPrizes.Length; ++i)
				{
					if (credits == (progPrizes[i] * GetTotalBetAmount(false)))
					{
						switch (i)
						{
							case 0:
								winType = "Mega Progressive ";
								break;
							case 1:
								winType = "Grand Progressive ";
								break;
							case 2:
								winType = "Major Progressive ";
								break;
							case 3:
								winType = "Minor Progressive ";
								break;
							default:
								winType = "Mini Progressive ";
								break;
						}
						break;
					}
				}
			}

			// The same amount is formatted as credits or as cash from pennies, depending on
			// ShowAsCash.
			if(!ShowAsCash)
				return winType + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !SlotGame.CONFIG_usingCredits, m_iBetPerLine);
			else
				return winType + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, false, 1, true);
		}

		/// <summary>
		/// Shows the free-spin total plus the guarantee offset on the base set, with a floor of 10
		/// times the total bet. For example, at a 440 bet the floor is 4400; a win of 1000 with an
		/// offset of 2000 is raised to 2400, so the line shows 4400.
		/// </summary>
		protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
		{
			ClearWinningLinesOnActiveSets();

            if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10 * GetTotalBetAmount(false))
            {
                m_i64FreeSpinWinAmount = (10 * GetTotalBetAmount(false)) - i64BonusGuaranteeOffset;
            }

            line.creditsWon = m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset;
			line.text = GetFreeSpinsPaidText(line.creditsWon);
			pListReelSets.At(0).AddWinningLine(line);
		}

		public override void TransitionOutOfFreeSpins()
		{
			// The flag is set before the base transition runs, so every SetSlotToPayout call from
			// now until the next spin reset drops scatter payouts.
			_bIsLeavingFreeSpins = true;
			base.TransitionOutOfFreeSpins();
		}
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			base.SetSlotToPayout(bDoPaylinePayouts, _bIsLeavingFreeSpins ? false : bDoScatterPayouts, bDoBonusOnlyPayout);
		}

        /// <summary>
        /// The offset is the base bonus symbol's pay for the current count times the total bet; for
        /// example, a pay of 2 at a 440 bet gives 880.
        /// </summary>
        private void CalculateBonusGuaranteeOffset()
		{
			// Calculate the total win from the bonus prize if we are above 3 bonus symbols
			long winAmount = _symbols_Main[11].GetSymbolPay(_iNumberOfBonusSymbols) * GetTotalBetAmount(false);
			SetBonusGuaranteeOffset(winAmount);
		}

		public override void InitFreeSpinsTriggered()
		{
			// The winning lines come from the most recent bonus on the stack and are set before
			// the base trigger runs.
			SetWinningLinesForBonus(m_CurrentBonusStack.Last(), GetAppropriateReelSet());

			base.InitFreeSpinsTriggered();
		}
        public override void InitBonusTriggered()
		{
			// The trans-in round (93) highlights the lines of the first bonus on the stack.
			if (GetCurrentBonusID() == 93 && m_CurrentBonusStack.Size() > 0)
			{
				SetWinningLinesForBonus(m_CurrentBonusStack[0], GetAppropriateReelSet());
			}
			base.InitBonusTriggered();
		}

        /// <summary>
        /// Runs game-specific setup for the dummy payout and roving-wild post-pay, then passes
        /// every bonus ID to the helper so it can start its own bar or wheel steps.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            if(GetCurrentBonusID() == 193)
            {
                InitDummyPayoutBonus();
            }
            else if(GetCurrentBonusID() == 191)
            {
                InitRovingWildsPostpay();
            }

            _assetMap_WinningFortunes.InitBonus(GetCurrentBonusID());
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

			// All game layers are updated each frame while a bonus runs.
			UpdateGameLayers();

            if(GetCurrentBonusID() == 193)
            {
                UpdateDummyPayoutBonus();
            }
            else if(GetCurrentBonusID() == 190)
            {
                UpdateRovingWildsPrepay();
            }
            else if(GetCurrentBonusID() == 191)
            {
                UpdateRovingWildsPostpay();
            }

            _assetMap_WinningFortunes.UpdateBonus(GetCurrentBonusID());
			// The bonus win amount is replaced every frame with the helper's wheel amount for the
			// current total bet.
			m_i64BonusWinAmount = _assetMap_WinningFortunes.GetBonusWinAmountForWheel(GetTotalBetAmount(false));
        }

        /// <summary>
        /// Gets the dummy paylines for the current set and starts a faked countup of
        /// iFreeSpinWinOffset on the celebration manager.
        /// </summary>
        protected virtual void InitDummyPayoutBonus()
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            _list_PrepayCountupLines = GetReelSet(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).DoSpoofFreeSpinOffsetCountup(iFreeSpinWinOffset, GetTotalBetAmount(false), fStartTime);
        }

        /// <summary>
        /// Each time the dummy timer is empty, shows the next line for its longest animation,
        /// refilling the list while the countup is still adjusting. When no lines are left, it
        /// stops the countup and advances the payout. A mouse release clears the lines and the
        /// timer to skip ahead.
        /// </summary>
        protected virtual void UpdateDummyPayoutBonus()
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            pSlotCelebrationManager.UpdateAccumulator();

			if (PhantomUtil.IsMouseButtonUp())
			{
				((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).StopSpoofFreeSpinOffsetCountup();
				_list_PrepayCountupLines.Clear();
				_sprite_DummyTimer.ClearActionsQueue();
			}

			if (_sprite_DummyTimer.ActionsComplete())
            {
				if (pSlotCelebrationManager.IsWinAmountAdjusting() && _list_PrepayCountupLines.Size() == 0)
				{
					_list_PrepayCountupLines = GetReelSet(GetAppropriateReelSet()).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
				}

				if (_list_PrepayCountupLines.Size() > 0)
				{
					WinningLineInfo line = _list_PrepayCountupLines.PopFront();
					line.SetAllWinningSymbolsToAnimate();
					GetReelSet(GetAppropriateReelSet()).CreatePayline(line);
					SlotEventDispatcher.Broadcast(new SlotEventSetDashText(line.text));
					float paylineAnimDuration = line.GetLongestAnimationInPayline();
					// With insta-spins no wait is queued, so one line is shown per frame.
					if (!bInstaSpinsEnabled)
						_sprite_DummyTimer.QueueDummyAction(fStartTime, paylineAnimDuration);
				}
				else
				{
					((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).StopSpoofFreeSpinOffsetCountup();
					if (!bInstaSpinsEnabled)
						_sprite_DummyTimer.QueueDummyAction(fStartTime, 1f);
					CheckPayoutStatus();
				}
            }
        }

        /// <summary>
        /// Replaces layer 5 with a texture for ×2, ×3 or ×5; any other value shows the
        /// question-mark texture.
        /// </summary>
        private void SetFSBonusWild(AnimatingAEComposition aeComp, int multiplier)
        {
            PhantomTexture texture;

            switch(multiplier)
            {
                case 2:
                    texture = _assetMap_FarEastFortunes.GetPhantomTextureFromJSON("SYM_Wild_Multiplier_2x_Blue");
                    break;
                case 3:
                    texture = _assetMap_FarEastFortunes.GetPhantomTextureFromJSON("SYM_Wild_Multiplier_3x");
                    break;
                case 5:
                    texture = _assetMap_FarEastFortunes.GetPhantomTextureFromJSON("SYM_Wild_Multiplier_5x");
                    break;
                default:
                    texture = _assetMap_FarEastFortunes.GetPhantomTextureFromJSON("SYM_Wild_Multiplier_QuestionAndBase");
                    break;
            }

            PhantomSprite sprite = PhantomSpriteFactory.CreateTextureSprite(texture);
            aeComp.ReplaceLayerWithPhantomSprite(5, sprite, false);
        }

        /// <summary>
        /// Enables one pair of layers per multiplier (10-11 for 2, 12-13 for 3, 14-15 for 5, 16-17
        /// for -1) and always disables 18. For example, 3 leaves only 12 and 13 on, and an unlisted
        /// value such as 4 turns all of them off.
        /// </summary>
        private void SetFSWildLayers(AnimatingAEComposition aeComp, int multiplier)
        {
            aeComp.SetLayerDisabled(10, multiplier != 2);
            aeComp.SetLayerDisabled(11, multiplier != 2);
            aeComp.SetLayerDisabled(12, multiplier != 3);
            aeComp.SetLayerDisabled(13, multiplier != 3);
            aeComp.SetLayerDisabled(14, multiplier != 5);
            aeComp.SetLayerDisabled(15, multiplier != 5);
            aeComp.SetLayerDisabled(16, multiplier != -1);
            aeComp.SetLayerDisabled(17, multiplier != -1);
            aeComp.SetLayerDisabled(18, true);
        }

        /// <summary>
        /// Waits until every roving sprite has finished moving. It then turns the symbol under each
        /// state-3 wild into a wild: a bonus symbol becomes 16, reel 2 becomes 15 and the rest
        /// become 0. Reel-2 wilds get a multiplier from the math model and are spaced 1000 ms
        /// apart. It advances the payout once the dummy timer is empty.
        /// </summary>
        protected void UpdateRovingWildsPrepay()
        {
            float fStartTime;

            HydraReelSet reelSet = GetReelSet(1);
            fStartTime = PhantomUtil.PhantomGetTimeMS();
            fStartTime += 500;

            for (int i = 0; i < 4; ++i)
            {
                RovingWild currentWild = _rovingWilds[i];
                // Returning here keeps the conversion from starting while UpdateRovingWilds is
                // still moving a wild to its row.
                if (currentWild.rovingSprite != null && !currentWild.rovingSprite.ActionsComplete())
                    return;
            }
            for (int i = 0; i < 4; ++i)
            {
                RovingWild currentWild = _rovingWilds[i];
                if (currentWild.rovingSprite != null && currentWild.state == 3)
                {
                    // Setting state 0 first makes sure later frames of this bonus do not convert
                    // the same wild again.
                    currentWild.state = 0;
                    currentWild.symbolID = reelSet.GetSymbolImageIndex(currentWild.position.reel, currentWild.position.row);
                    if (currentWild.symbolID == 11)
                        reelSet.SetSymbolType(currentWild.position.reel, currentWild.position.row, 16);
                    else if (currentWild.position.reel == 2)
                        reelSet.SetSymbolType(currentWild.position.reel, currentWild.position.row, 15);
                    else
                        reelSet.SetSymbolType(currentWild.position.reel, currentWild.position.row, 0);

                    // Play sprite actions queues
                    HydraSymbol symbol = reelSet.GetHydraSymbolImage(currentWild.position.reel, currentWild.position.row);

                    int multi;
                    if (currentWild.position.reel == 2)
                    {
                        // Only 2, 3 and 5 have a sound; any other value still sets the layers and
                        // multiplier.
                        multi = ((FarEastFortunesMathModel)mathModel).GetWildMultiplier();

						switch (multi)
						{
							case 2:
                                if(!bInstaSpinsEnabled)
                                    currentWild.rovingSprite.QueuePlaySound(fStartTime, _assetMap_FarEastFortunes.sample_2XMultiplier);
								break;
							case 3:
                                if(!bInstaSpinsEnabled)
                                    currentWild.rovingSprite.QueuePlaySound(fStartTime, _assetMap_FarEastFortunes.sample_3XMultiplier);
								break;
							case 5:
                                if(!bInstaSpinsEnabled)
                                    currentWild.rovingSprite.QueuePlaySound(fStartTime, _assetMap_FarEastFortunes.sample_5XMultiplier);
								break;
						}

						AnimatingAEComposition aeComp = symbol.GetAECompSymbolAnimations().First().GetAEComp();
						if (currentWild.symbolID == 11)
                        {
                            SetFSBonusWild(aeComp, multi);
							symbol.AddHydraActionToQueue(new HydraSymbolActionPlayAnimation(fStartTime, (!bInstaSpinsEnabled ? 1000f : 10f), WinningLineTypes.NORMAL_PAYLINE, false));
                        }
                        else
                        {
                            SetFSWildLayers(aeComp, multi);
						}
						
                        // With a start 500 ms from now, the first reel-2 wild fades over 300 ms
                        // and the timer fires at +800; the next converted wild starts at +1500.
                        float timeToRemove = 300;
						currentWild.rovingSprite.GetAEComp().SetLayerDisabled(18, false);
                        if(!bInstaSpinsEnabled)
                        {
                            currentWild.rovingSprite.QueueStartAnimation(fStartTime);
                            currentWild.rovingSprite.QueueFadeFromCurrent(fStartTime, 0, timeToRemove);
                            _sprite_DummyTimer.QueueDummyAction(fStartTime + timeToRemove, 0f);
                        }

                        fStartTime += 1000;
					}
                    else
                    {
						float timeToRemove;
						if (currentWild.symbolID != 11)
						{
							timeToRemove = 0;
						}
						else
						{
							symbol.AddHydraActionToQueue(new HydraSymbolActionPlayAnimation(fStartTime, (!bInstaSpinsEnabled ? 1000f : 10f), WinningLineTypes.NORMAL_PAYLINE, false));
							timeToRemove = 1000;
						}

                        if(!bInstaSpinsEnabled)
                        {
                            currentWild.rovingSprite.QueueFadeFromCurrent(fStartTime, 0, timeToRemove);
                            fStartTime += timeToRemove;
                            _sprite_DummyTimer.QueueDummyAction(fStartTime, 0);
                        }

						// Wilds that are not on reel 2 always pay ×2.
						multi = 2;
                    }

                    symbol.SetPaylineMultiplierBehavior(multi, true);
					symbol.SetSymbolAsDirty();
                }
            }

            if (_sprite_DummyTimer.ActionsComplete())
            {
                // Wilds 1-3 that covered a bonus symbol have their symbol comp jumped to its last
                // frame.
                for (int i = 1; i < 4; ++i)
                {
                    RovingWild currentWild = _rovingWilds[i];
                    if (currentWild.rovingSprite != null && currentWild.symbolID == 11)
                    {
                        HydraSymbol symbol = reelSet.GetHydraSymbolImage(currentWild.position.reel, currentWild.position.row);
                        AnimatingAEComposition ae = symbol.GetAECompSymbolAnimations().First().GetAEComp();
                        ae.SetPlaybackInfo(ae.GetEndFrame(), ae.GetEndFrame(), 16f);
                        ae.SetCurrentFrame(ae.GetEndFrame());
                    }
                }

                CheckPayoutStatus();
            }
        }

		/// <summary>
		/// For each roving wild, schedules the covered symbol ID to return after half the lift
		/// animation, then moves the lift sprite over it and fades it in. The fade is gradual over
		/// a bonus symbol and instant otherwise. Wilds 1-3 play the lift from tile 0, while wild 0
		/// jumps to the final tile.
		/// </summary>
		protected void InitRovingWildsPostpay()
		{
			HydraReelSet reelSet = GetReelSet(1);
			float delayBetweenRovers = 0;
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			fStartTime += 400;

			EndPaylineCycling();
			for (int i = 0; i < 4; ++i)
			{
				RovingWild currentWild = _rovingWilds[i];
				if (currentWild.rovingSprite != null)
				{
					delayBetweenRovers = currentWild.liftSprite.GetAEComp().GetAnimationDuration() * 0.5f;

                    if(!bInstaSpinsEnabled)
                    {
					    // The symbol change is queued on the game action queue; with insta-spins
					    // it is applied at once instead.
					    pHydraActionQueue.AddAction(new HydraSlotGameActionSetSymbolType(fStartTime + delayBetweenRovers, 0, 0, 1, currentWild.position.reel, currentWild.position.row, currentWild.symbolID));
                    }
                    else
                    {
                        GetReelSet(1).SetSymbolType(currentWild.position.reel, currentWild.position.row, currentWild.symbolID);
                    }

					currentWild.liftSprite.SetMidPosition(reelSet.GetSymbolMidPosition(_rovingWilds[i].position.reel, _rovingWilds[i].position.row));
					
					if (currentWild.symbolID == 11)
					{
                        if(!bInstaSpinsEnabled)
                            currentWild.liftSprite.QueueFadeFromCurrent(fStartTime, 1, delayBetweenRovers);
					}
					else
					{
                        if(!bInstaSpinsEnabled)
                            currentWild.liftSprite.QueueFadeFromCurrent(fStartTime, 1, 0);
					}

					if (i > 0)
                    {
                        currentWild.liftSprite.SetCurrentTile(0);
                        if(!bInstaSpinsEnabled)       
                            currentWild.liftSprite.QueueStartAnimation(fStartTime);
                    }
					else
                    {
                        currentWild.liftSprite.SetCurrentTile(currentWild.liftSprite.GetAEComp().GetEndFrame());
                    }

                    if(!bInstaSpinsEnabled)  
                        _sprite_DummyTimer.QueuePlaySound(fStartTime, _assetMap_FarEastFortunes.sample_PandaTransient);
				}
			}

            // delayBetweenRovers holds the value from the last active wild, so the timer ends half
            // of that wild's lift duration after the start.
            if(!bInstaSpinsEnabled)
                _sprite_DummyTimer.QueueDummyAction(fStartTime + delayBetweenRovers, 0f);
		}

		/// <summary>
		/// Once the timer is empty, hides every lift sprite. Wilds 1-3 are shown again from tile 0
		/// in state 1, ready to move during the next spin, while slot 0 is released. It then
		/// advances the payout.
		/// </summary>
		protected void UpdateRovingWildsPostpay()
		{
			if (_sprite_DummyTimer.ActionsComplete())
			{
				for (int i = 0; i < 4; ++i)
				{
                    RovingWild currentWild = _rovingWilds[i];
                    if(currentWild.rovingSprite != null)
                    {
                        currentWild.liftSprite.SetFadeLevel(0);
					    if (i > 0)
					    {
					    	currentWild.rovingSprite.SetCurrentTile(0);
					    	currentWild.rovingSprite.SetFadeLevel(1);
                            currentWild.state = 1;
					    }
					    else
					    {
					    	_rovingWilds[i].rovingSprite = null;
					    }
                    }
				}
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Called each frame in free spins. A state-1 wild moves back and forth between rows 4 and
		/// 1 whenever its move ends. A state-2 wild picks a target row from the cheat override or
		/// the math model, moves there if needed and becomes state 3.
		/// </summary>
		private void UpdateRovingWilds()
		{            
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            for (int i = 0; i < 4; ++i)
            {
                RovingWild currentWild = _rovingWilds[i];
                if(currentWild.rovingSprite != null)
                {
                    currentWild.liftSprite.Update();
                    currentWild.rovingSprite.Update();
                    if(currentWild.rovingSprite.ActionsComplete())
                    {
                        PhantomPoint newPoint;
                        if (currentWild.state == 1)
                        {
                            // Any row below 4 goes to 4 and row 4 goes to 1; the speed is 0.45 +
                            // 0.05 × slot, so slot 1 moves at 0.5 and slot 3 at 0.6.
                            currentWild.position.row = currentWild.position.row < 4 ? 4 : 1;
                            newPoint = GetReelSet(1).GetSymbolMidPosition(currentWild.position.reel, currentWild.position.row);

                            if(!bInstaSpinsEnabled)
                                currentWild.rovingSprite.QueueMoveAtSpeed(fStartTime, newPoint, (0.45f + (i * 0.05f)));
						}
                        else if (currentWild.state == 2)
                        {
                            int row;
                            if (PhantomGame.CONFIG_IsCheatingEnabled && _iCheatRovingWildRow[i - 1] > 0)
                            {
                                row = _iCheatRovingWildRow[i - 1];
                            }
                            else
                            {
                                row = ((FarEastFortunesMathModel)mathModel).GetRowToWhichWildShouldFloat(i);
                            }

                            if (currentWild.position.row != row)
                            {
                                newPoint = GetReelSet(1).GetSymbolMidPosition(currentWild.position.reel, row);

                                if(!bInstaSpinsEnabled)
                                    currentWild.rovingSprite.QueueMoveAtSpeed(fStartTime, newPoint, (0.45f + (i * 0.05f)));
                            }

                            // The row is saved even with insta-spins, where no move is queued, so
                            // the next conversion uses the target row.
                            currentWild.position.row = row;
                            currentWild.state = 3;
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Dims the screen to 0.75 and fades in the trigger art over 250 ms, starting 250 ms from
		/// now; the looping intro sound starts at +750.
		/// </summary>
		protected override void InitFSClickToContinue()
		{
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            base.InitFSClickToContinue();

            fStartTime += 250;

            if (!bInstaSpinsEnabled)
            {
                _sprite_Transition.QueueFade(fStartTime, 0.75f, 250f);
                _sprite_FSTrigger.QueueFade(fStartTime, 1f, 250f);
            }

            fStartTime += 500;

			if (!bInstaSpinsEnabled)
				_sprite_FSTrigger.QueuePlaySound(fStartTime, _assetMap_FarEastFortunes.sample_FSIntro, true);
		}
		protected override void UpdateFSClickToContinue()
		{
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            // Input is ignored until the trigger sprite's queued actions finish; then a click, or
            // insta-spins, fades both out over 100 ms, swaps the sounds, starts free-spin music
            // and advances.
            if (_sprite_FSTrigger.ActionsComplete())
            {
                base.UpdateFSClickToContinue();


                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        _sprite_Transition.QueueFade(fStartTime, 0f, 100f);
                        _sprite_FSTrigger.QueueFade(fStartTime, 0f, 100f);

                        _sprite_FSTrigger.QueueStopSound(fStartTime, _assetMap_FarEastFortunes.sample_FSIntro);
                        _sprite_FSTrigger.QueuePlaySound(fStartTime, _assetMap_FarEastFortunes.sample_FSChoose);
                    }

                    pSlotCelebrationManager.StartFreeSpinMusic();
					CheckPayoutStatus();
                }
            }
		}

		/// <summary>
		/// Timeline: at +500 the retrigger art fades in and animates, at +3000 it fades out over
		/// 250 ms, and a dummy action at +3250 keeps UpdateFSRetrigger waiting until then.
		/// </summary>
		protected override void InitFSRetrigger()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			base.InitFSRetrigger();

			fStartTime += 500;

            if (!bInstaSpinsEnabled)
            {
                _sprite_Transition.QueueFade(fStartTime, 0.75f, 250f);
                _sprite_FSRetrigger.QueueFade(fStartTime, 1f, 250f);
                _sprite_FSRetrigger.QueueStartAnimation(fStartTime);
            }
            fStartTime += 2500;

            if (!bInstaSpinsEnabled)
            {
                _sprite_Transition.QueueFade(fStartTime, 0f, 250f);
                _sprite_FSRetrigger.QueueFade(fStartTime, 0f, 250f);
            }
            fStartTime += 250;

            if (!bInstaSpinsEnabled)
                _sprite_FSRetrigger.QueueDummyAction(fStartTime, 0);
		}
		protected override void UpdateFSRetrigger()
		{
			if (_sprite_FSRetrigger.ActionsComplete())
			{
				// GOOD TO GO!!!
				CheckPayoutStatus();
			}
		}

		protected override void InitFSTransIn()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			base.InitFSTransIn();
            if (!bInstaSpinsEnabled)
            {
                fStartTime += 500;
                // The transition box fades from 0 to 1 over 1500 ms, starting 500 ms from now.
                _sprite_Transition.QueueFade(fStartTime, 0, 1f, 1500);

                fStartTime += 500;
                _sprite_Transition.QueueDummyAction(fStartTime, 0);
            }
		}
		protected override void UpdateFSTransIn()
		{
			base.UpdateFSTransIn();

			if (_sprite_Transition.ActionsComplete())
			{
				// GOOD TO GO!!!
				CheckPayoutStatus();
			}
		}
		protected override void InitFSTransOut()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			base.InitFSTransOut();

            // Substate 1 is set even with insta-spins, so UpdateFSTransOut's first phase always
            // runs once the timer is empty.
            fStartTime += 400;
            if (!bInstaSpinsEnabled)
            {
                _sprite_Transition.QueueFade(fStartTime, 0, 1f, 1000);

                fStartTime += 1000f;
                _sprite_DummyTimer.QueueDummyAction(fStartTime, 0);
            }
            _iBonusSubstate = 1;
		}
		/// <summary>
		/// Runs in two phases on the dummy timer. Substate 1 clears roving wilds, returns to the
		/// base plate, stops the music and fades the box out over 2000 ms, showing the bonus
		/// guarantee when enabled. Substate 2 lets the base plate render and advances once the
		/// longer timeline ends.
		/// </summary>
		protected override void UpdateFSTransOut()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			if (_sprite_DummyTimer.ActionsComplete() && _iBonusSubstate == 1)
			{
				CalibrateNormalSpins();
				FadeBackToBaseReelPlate();

                pSlotCelebrationManager.StopFreeSpinMusic(250);

                if (!bInstaSpinsEnabled)
                {
                    fStartTime += 250;
                    // The outro is stopped before it is queued so it restarts from the start.
                    _assetMap_FarEastFortunes.sample_FSOutro.Stop();
                    _sprite_Transition.QueuePlaySound(fStartTime, _assetMap_FarEastFortunes.sample_FSOutro);

                    _sprite_Transition.QueueFade(fStartTime, 1f, 0f, 2000f);

                    // With a start 250 ms from now, the guarantee fades in at +1750 with a bell,
                    // fades out at +3750 and the timer ends at +4250; without it the timer ends at
                    // +2250.
                    if (bUseBonusGuarantee)
                    {
                        fStartTime += 1500;
                        _sprite_BonusGuarantee.QueueFade(fStartTime, 0, 1f, 500f);
                        _sprite_BonusGuarantee.QueuePlaySound(fStartTime, _assetMap_FarEastFortunes.sample_BonusGuaranteeBell);

                        fStartTime += 2000;
                        _sprite_BonusGuarantee.QueueFade(fStartTime, 1f, 0f, 500f);
                        fStartTime += 500;
                    }
                    else
                    {
                        fStartTime += 2000;
                    }
                }

                _sprite_DummyTimer.QueueDummyAction(fStartTime, 0);

				_iBonusSubstate = 2;
			}
			else if (_sprite_DummyTimer.ActionsComplete() && _iBonusSubstate == 2)
			{
				CheckPayoutStatus();
			}
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart("FarEastFortunes");
		}
		public override void InitPaycharts()
		{
			base.InitPaycharts();
			// The paychart glass uses coordinate rect 15 and has no opening sound.
			PhantomRect theRect = _assetMap_FarEastFortunes.Coords.GetRect(15);
			m_pPaychartObject.SetPayglassDrawRect(theRect);
			m_pPaychartObject.SetPaychartOpenSound(null);
		}
		public override void HandleOpenPaycharts()
		{
			base.HandleOpenPaycharts();
			// The helper's spinnable bar plate is hidden while the paycharts are open.
			_assetMap_WinningFortunes.pSprite_SpinnableBarReelPlate.SetFadeLevel(0);
		}
		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_help.Play();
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
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}

        public override bool CollectablesEnabled() {
            return true;
        }       

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
            base.SetupCollectablesInfo(collectableInfo);
            // Both reel sets are registered with the first two arguments 20; the base set passes
            // -1 as its third argument and the free set passes 92.
            collectableInfo.SetReelSetInfo(0, 20, -1);
            collectableInfo.SetReelSetInfo(1, 20, 92);
        }

        protected override void InitCheatWindow()
		{
			// Holds stop positions for two patterns across five reels, indexed as pattern, reel,
			// then 0; the base cheat window is set up before they are passed on.
			int[][][] pppp = HydraUtil.CreateActiveReelStops(2, 5);
			base.InitCheatWindow();

			// Free Spins Pattern
			pppp[0][0][0] = 38;
			pppp[0][1][0] = 18;
			pppp[0][2][0] = 91;
			pppp[0][3][0] = 37;
			pppp[0][4][0] = 46;

			// No Good Pattern
			pppp[1][0][0] = 48;
			pppp[1][1][0] = 34;
			pppp[1][2][0] = 157;
			pppp[1][3][0] = 49;
			pppp[1][4][0] = 24;

			pCheatWindow.ActivateFreeSpinCheat(pppp);

			pCheatWindow.AddCustomCheat("Cheat Bar", CheatSpinBar);
			// Each custom button's index is saved right after adding it, so its text and colour
			// can be changed later.
			_iCheatBarResultID = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Cheat Wheel", CheatWheel);
            _iCheatWheelID = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatWheelID, false);

			pCheatWindow.AddCustomCheat("Locate PPAY Symbol", CheatLocatePPaySymbol);

            pCheatWindow.AddCustomCheat("More FS", CheatAddLotsaFS, true);
            pCheatWindow.AddCustomCheat("Kill FS", CheatSkipToLastFS, true);
            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll);

            pCheatWindow.AddCustomCheat("Wild 1 Row 0", Cheat_RovingWild1Row, true);
			_iCheatRovingWildID[0] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatRovingWildID[0], false);

			pCheatWindow.AddCustomCheat("Wild 2 Row 0", Cheat_RovingWild2Row, true);
			_iCheatRovingWildID[1] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatRovingWildID[1], false);

			pCheatWindow.AddCustomCheat("Wild 3 Row 0", Cheat_RovingWild3Row, true);
			_iCheatRovingWildID[2] = pCheatWindow.GetLastCustomButtonIndex();
			pCheatWindow.SetCheatTextColor(_iCheatRovingWildID[2], false);

			pCheatWindow.AddPickemCheatWindow();
			// Sixteen pickem buttons are labelled with reels (i / 4) + 2 and rows (i % 4) + 1;
			// Cheat_ToggleWildPosition uses the button's eventID as the flag index.
			for (int i = 0; i < 16; i++)
			{
				pCheatWindow.AddPickemCheatButton("Reel: " + ((i / 4) + 2).ToString() + " Row: " + ((i % 4) + 1).ToString(), Cheat_ToggleWildPosition, 0, false);
                pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), i);
			}
		}

        private void Cheat_RovingWild1Row(ButtonEvent e)
        {
            // Each press moves the row forward from 0 to 4 and wraps back to 0, which means no
            // override; the label shows the row and is coloured while it is above 0.
            _iCheatRovingWildRow[0]++;
            if (_iCheatRovingWildRow[0] > 4) _iCheatRovingWildRow[0] = 0;
            pCheatWindow.SetCheatText(_iCheatRovingWildID[0], "Wild 1 Row " + _iCheatRovingWildRow[0].ToString());
            pCheatWindow.SetCheatTextColor(_iCheatRovingWildID[0], _iCheatRovingWildRow[0] > 0);
        }
        private void Cheat_RovingWild2Row(ButtonEvent e)
        {
            _iCheatRovingWildRow[1]++;
            if (_iCheatRovingWildRow[1] > 4) _iCheatRovingWildRow[1] = 0;
            pCheatWindow.SetCheatText(_iCheatRovingWildID[1], "Wild 2 Row " + _iCheatRovingWildRow[1].ToString());
            pCheatWindow.SetCheatTextColor(_iCheatRovingWildID[1], _iCheatRovingWildRow[1] > 0);
        }
        private void Cheat_RovingWild3Row(ButtonEvent e)
        {
            _iCheatRovingWildRow[2]++;
            if (_iCheatRovingWildRow[2] > 4) _iCheatRovingWildRow[2] = 0;
            pCheatWindow.SetCheatText(_iCheatRovingWildID[2], "Wild 3 Row " + _iCheatRovingWildRow[2].ToString());
            pCheatWindow.SetCheatTextColor(_iCheatRovingWildID[2], _iCheatRovingWildRow[2] > 0);
        }

        private void Cheat_ToggleWildPosition(ButtonEvent e)
        {
            // Flips one forced-wild flag and toggles the matching button's green state.
            _bCheatWildPosition[e.eventID] = !_bCheatWildPosition[e.eventID];

            pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), e.eventID);
         
        }

        private bool Cheat_IsCheatingWildPositons()
        {
            // Returns true if any of the sixteen flags is set, which makes
            // AddPrePayBonusRoundsToQueue use the forced positions.
            for (int i = 0; i < 16; ++i)
            {
                if (_bCheatWildPosition[i])
                    return true;
            }

            return false;
        }

        public void CheatSpinBar(ButtonEvent e)
		{
			// Each press cycles -1, 0, 1, 2 and back to -1; the label and colour follow the value.
			_iCheatBarSymbol++;
			if (_iCheatBarSymbol > 2)
				_iCheatBarSymbol = -1;

			switch (_iCheatBarSymbol)
			{
				case 0:
					pCheatWindow.SetCheatText(_iCheatBarResultID, "Baby Symbol");
					break;
				case 1:
					pCheatWindow.SetCheatText(_iCheatBarResultID, "Wild Symbol");
					break;
				case 2:
					pCheatWindow.SetCheatText(_iCheatBarResultID, "Disable Bar");
					break;
				default:
					pCheatWindow.SetCheatText(_iCheatBarResultID, "Cheat Bar");
					break;
			}
			pCheatWindow.SetCheatTextColor(_iCheatBarResultID, _iCheatBarSymbol >= 0);
		}

        public void CheatWheel(ButtonEvent e)
		{
            int[] progPrizes = ((FarEastFortunesMathModel)mathModel).GetProgressivePrizeValueArray();
			// Cycles 0 to 5. The prize is first reset from the math model, then values 1-5 replace
			// it with progressive prizes 0-4; 0 leaves the wheel cheat off.
			_iCheatWheelSymbol++;
			if (_iCheatWheelSymbol > 5)
				_iCheatWheelSymbol = 0;

			pCheatWindow.SetCheatTextColor(_iCheatWheelID, _iCheatWheelSymbol != 0);
            _iCheatWheelPrize = ((FarEastFortunesMathModel)mathModel).GetFinalProgressivePrize();

            switch (_iCheatWheelSymbol)
			{
				case 1:
					_iCheatWheelPrize = progPrizes[0];
					pCheatWindow.SetCheatText(_iCheatWheelID, "Mega");
					break;
				case 2:
					_iCheatWheelPrize = progPrizes[1];
					pCheatWindow.SetCheatText(_iCheatWheelID, "Grand");
					break;
				case 3:
                    _iCheatWheelPrize = progPrizes[2];
					pCheatWindow.SetCheatText(_iCheatWheelID, "Major");
					break;
				case 4:
                    _iCheatWheelPrize = progPrizes[3];
					pCheatWindow.SetCheatText(_iCheatWheelID, "Minor");
					break;
				case 5:
                    _iCheatWheelPrize = progPrizes[4];
					pCheatWindow.SetCheatText(_iCheatWheelID, "Mini");
					break;
				default:
					pCheatWindow.SetCheatText(_iCheatWheelID, "Cheat Wheel");
					break;
			}
		}

        public void CheatLocatePPaySymbol(ButtonEvent e)
		{
			HydraReelSet reelSet = GetReelSet(0);
			// Moves reel 2 of the base set to a stop that lands symbol 12 and applies it as the
			// cheat position.
			int shftr = reelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(12);
			reelSet.GetReel(2).SetReelPosition(shftr);
			reelSet.SetReelsToCheatCurrentReelPositions();
		}

        private void CheatAddLotsaFS(ButtonEvent e)
		{
			if (IsDoingFreeSpins)
			{
				// Adds 100 spins, but only during free spins; CheatSkipToLastFS sets the remaining
				// count to 1 instead.
				m_iNumberOfFreeSpins += 100;
			}
		}

        private void CheatSkipToLastFS(ButtonEvent e)
		{
			if (IsDoingFreeSpins)
			{
				m_iNumberOfFreeSpins = 1;
			}
		}

        private void CheatKillBankRoll(ButtonEvent e)
		{
			// Sets the credits to exactly one maximum total bet.
			m_iCredits = GetMaxTotalBetAmount(true);
		}

        public override void HandleToggleCheating(SlotEvent e)
		{
			base.HandleToggleCheating(e);

			// Copies the global cheating flag into the math model, but only once a model exists.
			if (mathModel != null)
			{
				((FarEastFortunesMathModel)mathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
			}
		}
	}
}
