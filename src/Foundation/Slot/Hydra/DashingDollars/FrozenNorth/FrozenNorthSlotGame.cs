/*
 * Builds the FrozenNorth variant of the Dashing Dollars slot on top of
 * HydraDashingDollarsSlotGame. It loads its own asset bundle, installs a FrozenNorthMathModel, and
 * fills two 29-entry symbol tables, one for the base reels and one for free spins, in which animal
 * ids are paired with their transform and multiplier ids. During a spin, HandleReelLandedEvent
 * counts scatter or wild landings on consecutive reels starting at reel 1, and that count decides
 * whether free spins start or retrigger and how many are awarded. In free spins,
 * ResortWinningLines moves multiplied lines to the end, grouped by winning symbol, and records
 * transform positions. HandleShowWinningLine then plays the transform sounds and animations
 * through PlayAnimalSoundAndAnimateOnce and queues the ice and info-text overlays for five-symbol
 * animal wins. The cheat handlers step or toggle fields on the math model and mirror that state in
 * the cheat window button text.
 */
using RENNOTIA.Foundation.Game;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Interpreter;
using RENNOTIA.Foundation.Phantom.Graphics;
using UnityEngine;
using System;
using RENNOTIA.Foundation.Slot.Hydra.Symbol;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Event.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Pickem;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.FrozenNorth
{
    /// <summary>
    /// These IL2CPP options turn off null, array-bounds and divide-by-zero checks for this class,
    /// so every index used below must stay in range. For example, the five-entry overlay pools are
    /// indexed by position within a paying line.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FrozenNorthSlotGame : HydraDashingDollarsSlotGame
    {
        // Symbols that are added to HydraDashingDollarsSlotGame
        private HydraSymbol[] _pSymbols_Main;
        /// <summary>
        /// Free-spin table, built entry by entry by cloning the base table in InitSymbolLists and
        /// then given shorter durations and, for transform ids, a separate animation.
        /// </summary>
        private HydraSymbol[] _pSymbols_Free;

        // Asset Map that is added to HydraDashingDollarsSlotGame
        private FrozenNorthAssetMap _assetMap_FrozenNorth;

        // Sprite fields that are added to HydraDashingDollarsSlotGame
        private PhantomSprite _sprite_InfoTextLogo;
        /// <summary>
        /// Meter drawn only while IsDoingFreeSpins. Its layer 2 is replaced by
        /// _sprite_FreeSpinMeterFont, so SetText on the font changes the number shown inside the
        /// meter.
        /// </summary>
        private PhantomSprite _sprite_FreeSpinMeter;
        private PhantomSprite _sprite_FreeSpinMeterFont;
        /// <summary>
        /// Two info-text overlays. Index 0 is used when not in free spins and index 1 during them,
        /// chosen everywhere by IsDoingFreeSpins.
        /// </summary>
        private PhantomSprite[] _sprites_InfoTextFOK;
        /// <summary>
        /// Five overlays, one per position within a paying line. Wild positions use the matching
        /// _sprites_FOK_IceBear entry instead.
        /// </summary>
        private PhantomSprite[] _sprites_FOK_Ice;
        private PhantomSprite[] _sprites_FOK_IceBear;
        /// <summary>
        /// Entries from the two pools that are queued for the line currently shown. Only these are
        /// updated and drawn, so clearing the list hides them.
        /// </summary>
        private List<PhantomSprite> _sprites_FOK_Ice_Current;

        // Other fields that are added to HydraDashingDollarsSlotGame
        private List<int> _iPlayedAnimalSoundAndAnimate;
        /// <summary>
        /// One dictionary per tracked winning symbol id, at the slot given by
        /// _symbolIdToArrayIndex. Keys are the position's hash code, so a transform position shared
        /// by several lines is stored once.
        /// </summary>
        private Dictionary<int, SlotSymbolPosition>[] _symPos_WinningTransforms;
        /// <summary>
        /// Maps symbol ids 1, 2 and 3 to slots 0, 1 and 2. Only these ids are grouped and tracked
        /// in ResortWinningLines.
        /// </summary>
        private Dictionary<int, int> _symbolIdToArrayIndex;
        /// <summary>
        /// Timer ids from HydraTime.StartTimer, passed back into the next StartTimer call. They are
        /// -1 until the first call.
        /// </summary>
        private int _iTimerIDSetCycle = -1;
        private int _iTimerIDSetCycleFOK = -1;
        /// <summary>
        /// Number of scatter or wild landings on an unbroken run of reels from reel 1 in the
        /// current spin. It is reset in ResetSpinBasedVariables and read by the trigger, retrigger
        /// and award methods.
        /// </summary>
        private int _iNumBonusLanded;

        // Cheat button indices
        private int _iCheatButtonDashingDollarsAndFreeSpins;
        /// <summary>
        /// Each index is read with GetLastCustomButtonIndex right after its button is added in
        /// InitCheatWindow. It is then used to change that button's text and colour.
        /// </summary>
        private int _iCheatButtonDashingDollarsToggle;
        private int _iCheatButtonNumberOfProgressivesPickemOne;
        private int _iCheatButtonNumberOfProgressivesPickemTwo;
        private int _iCheatButtonProgressiveOnePickemOne;
        private int _iCheatButtonProgressiveTwoPickemOne;
        private int _iCheatButtonProgressiveThreePickemOne;
        private int _iCheatButtonProgressiveOnePickemTwo;
        private int _iCheatButtonProgressiveTwoPickemTwo;
        private int _iCheatButtonProgressiveThreePickemTwo;
        private int _iCheatButtonGuaranteeProgressivePickemOne;
        private int _iCheatButtonGuaranteeProgressivePickemTwo;

        // Variables for cheats
        private int _iCheatMaxNumberOfProgressives = 3;
        /// <summary>
        /// Names shown for a progressive cheat counter. Values 0 to 3 pick an entry, and the next
        /// step, 4, turns the cheat off.
        /// </summary>
        private string[] _sCheatProgressiveList = new string[] { "Grand", "Major", "Minor", "Mini" };

        public FrozenNorthSlotGame()
        {
        }

        public override void Awake()
        {
            base.Awake();
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The bundle is looked up by key in a Dictionary, so a missing "FrozenNorth.unity3d"
            // entry throws KeyNotFoundException. Every member that reads _assetMap_FrozenNorth
            // depends on this line having run.
            _assetMap_FrozenNorth = new FrozenNorthAssetMap(pLoadedBundles["FrozenNorth.unity3d"], stageWidth, stageHeight);
        }

        public override PhantomSample GetIntroMusic()
        {
            // Needs InitAssetBundles to have run first, since the asset map is created there.
            return _assetMap_FrozenNorth.sample_fn_game_intro;
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // Lists the symbol ids whose transform sound has already played this free spin.
            // ResetSpinBasedVariables clears it.
            _iPlayedAnimalSoundAndAnimate = new List<int>();

            // The array below is sized from the largest mapped slot plus one:
            // _symbolIdToArrayIndex[3] is 2, so it holds 3 dictionaries.
            _symbolIdToArrayIndex = new Dictionary<int, int>();
            // Dictionary for symbol id to array index
            _symbolIdToArrayIndex.Add(1, 0);
            _symbolIdToArrayIndex.Add(2, 1);
            _symbolIdToArrayIndex.Add(3, 2);

            // Dictionary array to track which animals have winning symbol
            _symPos_WinningTransforms = new Dictionary<int, SlotSymbolPosition>[(int)_symbolIdToArrayIndex[3] + 1];

            // Initialize dictionaries where key is an animal id and the dictionary
            // contains a key-value pair for the specific symbol position (transform row and transform reel)
            _symPos_WinningTransforms[_symbolIdToArrayIndex[1]] = new Dictionary<int, SlotSymbolPosition>();
            _symPos_WinningTransforms[_symbolIdToArrayIndex[2]] = new Dictionary<int, SlotSymbolPosition>();
            // All three dictionaries exist before ResortWinningLines clears them and before
            // PlayAnimalSoundAndAnimateOnce reads them, so neither needs a null check.
            _symPos_WinningTransforms[_symbolIdToArrayIndex[3]] = new Dictionary<int, SlotSymbolPosition>();
	    }

        public override void InitMathModel()
        {
            base.InitMathModel();
            // Replaces whatever model the base created. The rest of the class casts mathModel to
            // FrozenNorthMathModel, which depends on this assignment.
            mathModel = new FrozenNorthMathModel();
            mathModel.SetMathLoader(_assetMap_FrozenNorth.mathLoader);

            // The same payline config is registered on the model twice, through the
            // HydraPhantomMathModel cast.
            for (int i = 0; i < 2; i++)
            {
                (this.mathModel as HydraPhantomMathModel).AddPaylineConfig(_assetMap_FrozenNorth.paylineConfigData);
            }
            UsesPayoutEvaluator = false;
            // InitMathVars runs last, after the loader and both payline configs are set on the
            // model.
            mathModel.InitMathVars();
        }

        public override void InitInterpreterData()
        {
            // The generator takes mathModel cast to FrozenNorthMathModel, so this must run after
            // InitMathModel has assigned it.
            ContractedFrameSequenceGenerator pFrameSequenceGenerator = new ContractedFrameSequenceGenerator(this.mathModel as FrozenNorthMathModel);
            this.Interpreter = new ContractedSlotGameInterpreter(pFrameSequenceGenerator);
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            // The base reel plate is created with a last argument of 1 and the free-spin plate
            // with 0.
            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FrozenNorth.aeComp_PLT_BG, _CENTER, 1f);
            spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FrozenNorth.aeComp_PLT_FG, _CENTER, 0f);

            // Five entries per pool, matching the index range HandleShowWinningLine uses when it
            // walks the paying symbols of a line.
            _sprites_FOK_Ice = new PhantomSprite[5];
            _sprites_FOK_IceBear = new PhantomSprite[5];
            for (int i = 0; i < 5; i++)
            {
                // Each pool entry is built from its own Clone of the composition or particle
                // asset, so the five entries are separate sprites that can sit at different symbol
                // positions at the same time.
                _sprites_FOK_Ice[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                        _assetMap_FrozenNorth.aeComp_FOK_Ice.Clone(), _CENTER, 0f);
                _sprites_FOK_IceBear[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FrozenNorth.particle_FOK_Bear.Clone(), _CENTER, 0f, true, true);

            }

            // Starts empty, so no ice overlay is drawn until HandleShowWinningLine adds entries.
            _sprites_FOK_Ice_Current = new List<PhantomSprite>();

           _sprite_InfoTextLogo = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FrozenNorth.texture_InfoText_Logo, _assetMap_FrozenNorth.Coords.GetMidPoint(5), 1f);

            _sprites_InfoTextFOK = new PhantomSprite[2];
            _sprites_InfoTextFOK[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FrozenNorth.aeComp_FOK_InfoText_BG, _CENTER, 0f);
            _sprites_InfoTextFOK[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FrozenNorth.aeComp_FOK_InfoText_FG, _CENTER, 0f);
            _sprite_FreeSpinMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FrozenNorth.aeComp_FreeSpinMeter, _CENTER, 0f);
            _sprite_FreeSpinMeterFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_FrozenNorth.font_FSTally, default(PhantomPoint), 1f, string.Empty, 1f);
            // The font sprite is created at the default point with empty text. Once it replaces
            // layer 2 of the meter composition, later SetText calls on it set the number the meter
            // shows.
            _sprite_FreeSpinMeter.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprite_FreeSpinMeterFont, false);
        }

        /// <summary>
        /// Creates a new sprite on every call instead of returning a stored one.
        /// </summary>
        protected override PhantomSprite GetFreeSpinsAwardedBannerIntro()
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FrozenNorth.aeComp_FreeGamesBannerIntro, _CENTER, 0f);
        }

        protected override PhantomSprite GetFreeSpinsAwardedBannerLoop()
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FrozenNorth.aeComp_FreeGamesBannerLoop, _CENTER, 0f);
        }

        protected override PhantomSprite GetFreeSpinsPressToStart()
        {
            return PhantomSpriteFactory.CreateTextureSprite(_assetMap_FrozenNorth.texture_InfoText_PressToStart, _assetMap_FrozenNorth.Coords.GetMidPoint(6), 0f);
        }

        protected override void InitSymbolLists()
        {
	        // The width and height of this rect, from the base Dashing Dollars coords, are used
	        // for every symbol in both tables.
	        PhantomRect r = _assetMap_DashingDollars.Coords.GetRect(8);

            // Both tables are indexed directly by symbol id 0 to 28.
            _pSymbols_Main = new HydraSymbol[29];
            _pSymbols_Free = new HydraSymbol[29];

            for (int i = 0; i < 29; i++)
            {
                HydraSymbol symbol;
                // The WILD and SCATTER ids both become FrozenNorthHydraSymbol with a pre-symbol
                // layer sprite, are flagged as scatter, and take their pays from the SCATTER id,
                // even when i is WILD.
                if (i == (int)FrozenNorthSymbolTypes.WILD || i == (int)FrozenNorthSymbolTypes.SCATTER)
                {
                    PhantomRect fallingSymbolRect = _assetMap_DashingDollars.Coords.GetRect(2).Clone();
	                symbol = new FrozenNorthHydraSymbol(i, null, r.w, r.h, fallingSymbolRect);
                    (symbol as FrozenNorthHydraSymbol).AddPreSymbolLayerSprite(PhantomSpriteFactory.CreateTextureSprite(_assetMap_FrozenNorth.texture_SymbolPreSnowCrystal, _CENTER, 1.0f));

                    symbol.SetIsScatterSymbol(true);
                    symbol.SetSymbolPay(mathModel.GetHydraSymbolPays((int)FrozenNorthSymbolTypes.SCATTER));
                }
                else
                {
                    // Ids accepted by IsDashingDollarSymbol get the Dashing Dollars symbol type
                    // with blinking layers. Every other id becomes a plain HydraSymbol.
                    if (IsDashingDollarSymbol(i))
                    {
                        symbol = new HydraDashingDollarsHydraSymbol(i, null, r.w, r.h);
	                    (symbol as HydraDashingDollarsHydraSymbol).SetBlinkingLayers(0, new int[]{1});
	                }
                    else
                    {
                        symbol = new HydraSymbol(i, null, r.w, r.h);
                    }

                    // Symbols other than WILD and SCATTER take pays from the math model for their
                    // own id, so mathModel must already be set up by InitMathModel.
                    symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                }
                _pSymbols_Main[i] = symbol;
                // Base symbols animate for 3000 and free-spin copies for 1500. These values match
                // the two non-insta intervals returned by GetPaylineCycleInterval.
                _pSymbols_Main[i].SetAnimationDuration(3000f);
                _pSymbols_Main[i].SetAECompAsSymbolAnimation(_assetMap_FrozenNorth.aeComp_Symbols[i]);

                // The free-spin entry is cloned from the base entry after the base entry's type,
                // pays and animation are set. It is then given the shorter 1500 duration.
                _pSymbols_Free[i] = symbol.Clone(false);
                _pSymbols_Free[i].SetAnimationDuration(1500f);
            }

            // Index 0 gets wild behaviour, the bonus flag, render behaviour and animate-once in
            // both tables. Index 28 gets only the bonus flag and render behaviour.
            _pSymbols_Main[0].SetWildBehavior(true, true);
            _pSymbols_Main[0].SetIsBonusSymbol(true);
            _pSymbols_Main[0].SetRenderBehavior(true, true);
            _pSymbols_Main[0].SetToAnimateOnce();

            _pSymbols_Main[28].SetIsBonusSymbol(true);
            _pSymbols_Main[28].SetRenderBehavior(true, true);

            _pSymbols_Free[0].SetWildBehavior(true, true);
            _pSymbols_Free[0].SetIsBonusSymbol(true);
            _pSymbols_Free[0].SetRenderBehavior(true, true);
            _pSymbols_Free[0].SetToAnimateOnce();

            _pSymbols_Free[28].SetIsBonusSymbol(true);
            _pSymbols_Free[28].SetRenderBehavior(true, true);

            // In the base table each animal is paired both ways with its single transformed id,
            // through AddAnyPayToSymbol.
            AddAnyPayToSymbol(_pSymbols_Main,
                (int)FrozenNorthSymbolTypes.BEAR,            (int)FrozenNorthSymbolTypes.BEAR_TRANS);
            AddAnyPayToSymbol(_pSymbols_Main,
                (int)FrozenNorthSymbolTypes.WOLF,            (int)FrozenNorthSymbolTypes.WOLF_TRANS);
            AddAnyPayToSymbol(_pSymbols_Main,
                (int)FrozenNorthSymbolTypes.ORCA,            (int)FrozenNorthSymbolTypes.ORCA_TRANS);
            AddAnyPayToSymbol(_pSymbols_Main,
                (int)FrozenNorthSymbolTypes.PENGUIN,            (int)FrozenNorthSymbolTypes.PENGUIN_TRANS);

            // In free spins each animal has three transform ids, and each transform id is paired
            // with exactly one multiplier id; for example, BEAR_TRANS_2 is paired with BEAR_2x.
            // The animal is not paired directly with any multiplier id.
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.BEAR,            (int)FrozenNorthSymbolTypes.BEAR_TRANS_1);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.BEAR,            (int)FrozenNorthSymbolTypes.BEAR_TRANS_2);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.BEAR,            (int)FrozenNorthSymbolTypes.BEAR_TRANS_3);

            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.BEAR_TRANS_1,   (int)FrozenNorthSymbolTypes.BEAR_1x);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.BEAR_TRANS_2,   (int)FrozenNorthSymbolTypes.BEAR_2x);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.BEAR_TRANS_3,   (int)FrozenNorthSymbolTypes.BEAR_3x);

            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.WOLF,            (int)FrozenNorthSymbolTypes.WOLF_TRANS_1);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.WOLF,            (int)FrozenNorthSymbolTypes.WOLF_TRANS_2);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.WOLF,            (int)FrozenNorthSymbolTypes.WOLF_TRANS_3);

            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.WOLF_TRANS_1,   (int)FrozenNorthSymbolTypes.WOLF_1x);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.WOLF_TRANS_2,   (int)FrozenNorthSymbolTypes.WOLF_2x);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.WOLF_TRANS_3,   (int)FrozenNorthSymbolTypes.WOLF_3x);

            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.ORCA,            (int)FrozenNorthSymbolTypes.ORCA_TRANS_1);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.ORCA,            (int)FrozenNorthSymbolTypes.ORCA_TRANS_2);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.ORCA,            (int)FrozenNorthSymbolTypes.ORCA_TRANS_3);

            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.ORCA_TRANS_1,   (int)FrozenNorthSymbolTypes.ORCA_1x);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.ORCA_TRANS_2,   (int)FrozenNorthSymbolTypes.ORCA_2x);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.ORCA_TRANS_3,   (int)FrozenNorthSymbolTypes.ORCA_3x);

            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.PENGUIN,            (int)FrozenNorthSymbolTypes.PENGWIN_TRANS_1);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.PENGUIN,            (int)FrozenNorthSymbolTypes.PENGWIN_TRANS_2);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.PENGUIN,            (int)FrozenNorthSymbolTypes.PENGWIN_TRANS_3);

            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.PENGWIN_TRANS_1,   (int)FrozenNorthSymbolTypes.PENGWIN_1x);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.PENGWIN_TRANS_2,   (int)FrozenNorthSymbolTypes.PENGWIN_2x);
            AddAnyPayToSymbol(_pSymbols_Free,
                (int)FrozenNorthSymbolTypes.PENGWIN_TRANS_3,   (int)FrozenNorthSymbolTypes.PENGWIN_3x);

            // Covers ids 1 to 27, leaving 0 and 28 alone. Free-spin animation is switched off for
            // these ids, and PlayAnimalSoundAndAnimateOnce switches it back on only at the tracked
            // transform positions.
            for (int i = 1; i < 28; i++)
            {
                _pSymbols_Free[i].SetAnimationEnabled(false);
                // Transform ids get the aeComp_SYM_2x animation at 1500 in place of the one set in
                // the main loop.
                if (CanTransform(i))
                {
                    _pSymbols_Free[i].SetAECompAsSymbolAnimation(_assetMap_FrozenNorth.aeComp_SYM_2x.Clone());
                    _pSymbols_Free[i].SetAnimationDuration(1500f);
                }
            }
        }

        /// <summary>
        /// Registers each id as an any-pay symbol of the other. Only symID_2 is set to animate
        /// once, so argument order matters: every caller above passes the transformed or multiplier
        /// id second.
        /// </summary>
        private void AddAnyPayToSymbol(HydraSymbol[] symbols, int symID_1, int symID_2)
        {
            symbols[symID_1].AddAnyPaySymbol(symID_2);
            symbols[symID_2].AddAnyPaySymbol(symID_1);
            symbols[symID_2].SetToAnimateOnce();
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
            // InitReelSets reads shapes and colours from pPaylineConfigData, so it needs this
            // method to have run first.
            pPaylineConfigData = _assetMap_FrozenNorth.paylineConfigData;
        }

        protected override void InitReelSets()
        {
            // The default set uses the base symbols with the model's reel probabilities for set 0.
            // The free-spin set uses the free-spin symbols with set 1.
            InitReelSet(_DEFAULT_REEL_SET, m_iBetPerLine, _pSymbols_Main, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as FrozenNorthMathModel).GetReelProbsForSet(0));
            InitReelSet(_FREE_SPIN_REEL_SET, m_iBetPerLine, _pSymbols_Free, this.pPaylineConfigData.GetPaylineShapes(), this.pPaylineConfigData.GetPaylineColors(), (this.mathModel as FrozenNorthMathModel).GetReelProbsForSet(1));
            // Only the default reel set is switched on here.
            ToggleReelSet(_DEFAULT_REEL_SET, true);
            List<int> iSymbols = new List<int>();
            // Every id from BEAR through BL_8 inclusive blinks in the default set, so the set
            // depends on the order of FrozenNorthSymbolTypes.
            for (int i = (int)FrozenNorthSymbolTypes.BEAR ; i <= (int)FrozenNorthSymbolTypes.BL_8; ++i)
            {
                iSymbols.Add(i);
            }
            (GetReelSet(_DEFAULT_REEL_SET).GetPaylineRenderer() as HydraDashingDollarsPaylineRenderer).SetBlinkSymbol(3000f, 3, iSymbols);
            (GetReelSet(_FREE_SPIN_REEL_SET).GetPaylineRenderer() as HydraDashingDollarsPaylineRenderer).SetBlinkPayline(1500f, 1);

            // Turns off the constant payline cycle rate for reel sets 0 and 1.
            for (int i = 0; i < 2; i++)
            {
                GetReelSet(i).SetUseConstantPaylineCycleRate(false);
            }
            (GetReelSet(_DEFAULT_REEL_SET).GetPaylineRenderer() as HydraDashingDollarsPaylineRenderer).SetCustomPaylineColour(new PhantomColor(111F / 255, 175F / 255F, 250F / 255F, 1));
            (GetReelSet(_FREE_SPIN_REEL_SET).GetPaylineRenderer() as HydraDashingDollarsPaylineRenderer).SetCustomPaylineColour(new PhantomColor(168F / 255, 34F / 255, 237F / 255, 1));
        }

        public override float GetPaylineCycleInterval()
        {
            // Returns 5 with insta-spins, so lines pass almost at once. Otherwise it returns 1500
            // in free spins and 3000 in the base game, matching the symbol durations set in
            // InitSymbolLists.
            return bInstaSpinsEnabled ? 5.0f : (IsDoingFreeSpins ? 1500.0f : 3000.0f);
        }

        protected override HydraReelSet InitReelSetGetNewReelSet(bool bShowAsCash)
        {
            // Supplies the FrozenNorth reel set type that InitReelSet builds for both reel sets.
            return new FrozenNorthHydraReelSet(bShowAsCash);
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();

            // The payglass draw area is rect 3 of the FrozenNorth coords.
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_FrozenNorth.Coords.GetRect(3));
            m_pPaychartObject.SetPaychartOpenSound(null);
        }

        protected override HydraSlotReel InitReelSetGetNewSlotReel(int iReelID, HydraSymbol[] symbols, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
        {
            return new FrozenNorthHydraSlotReel(iReelID, symbols, reelProbs, visibleRowCount, clipRectIn);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            // The paychart is created on demand for "FrozenNorth".
            return new HydraOnDemandPaychart("FrozenNorth");
        }

        protected override bool GameDoesDummyPayoutBeforeBonus()
        {
            return true;
        }

        protected override bool GameDoesRetriggerFreeSpins()
        {
            return true;
        }

        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            // Resetting the count here lets HandleReelLandedEvent start a new run from reel 1 on
            // the next spin.
            _iNumBonusLanded = 0;
            // Fades out both info texts and empties the overlay list, so nothing queued for the
            // last spin is drawn.
            SetFadeSpriteArray(_sprites_InfoTextFOK, 0);
            _sprites_FOK_Ice_Current.Clear();

            // In free spins without insta-spins, this stops leftover sounds, clears the
            // played-animal list so each transform sound can play once again, and shows the
            // remaining count on the meter.
            if (IsDoingFreeSpins)
            {
                if (!bInstaSpinsEnabled)
                {
                    StopFOKandTransformSounds();

                    _iPlayedAnimalSoundAndAnimate.Clear();

                    _sprite_FreeSpinMeterFont.SetText(m_iNumberOfFreeSpins.ToString());
                }

                // The meter is faded out only when no free spins remain and insta-spins are off.
                if (m_iNumberOfFreeSpins == 0 && !bInstaSpinsEnabled)
                {
                    _sprite_FreeSpinMeter.SetFadeLevel(0f);
                }
            }
        }

        private void StopFOKandTransformSounds()
        {
            // Stops the five-symbol sound, clears queued actions on the info text for the current
            // mode only, and stops every transform sound in dict_fx_transform.
            _assetMap_FrozenNorth.sample_fx_five_of_a_kind.Stop();
            _sprites_InfoTextFOK[(IsDoingFreeSpins ? 1 : 0)].ClearActionsQueue();
            foreach (PhantomSample sample in _assetMap_FrozenNorth.dict_fx_transform.Values)
                sample.Stop();
        }

        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);

            // A reel qualifies if it shows at least one SCATTER or WILD anywhere.
            if (GetNumberOfSymbolsOnReel(reelSetID, reelID, (int)FrozenNorthSymbolTypes.SCATTER) >= 1 ||
                GetNumberOfSymbolsOnReel(reelSetID, reelID, (int)FrozenNorthSymbolTypes.WILD) >= 1)
            {
                // The count advances only when this reel is the next one in the run, so reel 0
                // never counts and a gap stops all later counting. For example, bonuses on reels
                // 1, 2 and 4 give a count of 2, because reel 4 needs a count of 3 first.
                if (_iNumBonusLanded + 1 == reelID)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        // The sample index is the count before the increment, so reels 1, 2 and 3
                        // play samples 0, 1 and 2.
                        _assetMap_DashingDollars.samples_fx_scatter[_iNumBonusLanded].Play();
                    }
                    _iNumBonusLanded++;
                }
            }

            // These checks run only after the last reel of the set has landed.
            if (reelID == GetReelSet(reelSetID).GetNumberOfReels() - 1)
            {
                // The trigger sound and delay run only for a count of exactly 3. A count of 4,
                // from bonuses on reels 1 to 4, skips them even though FreeSpinsConditionsMet
                // passes.
                if (_iNumBonusLanded == 3 && !bInstaSpinsEnabled)
                {
                    _assetMap_DashingDollars.sample_fx_feature_trigger.Play();

                    // Holds the end of the spin until 500 before the trigger sample finishes.
                    DelayEndOfSpin = PhantomUtil.PhantomGetTimeMS() + _assetMap_DashingDollars.sample_fx_feature_trigger.GetSampleLength() - 500;
                }
            }
        }

        protected override void HandleShowWinningLine(SlotEvent e)
        {
            SlotEventShowWinningLine handler = e as SlotEventShowWinningLine;
            // e must be a SlotEventShowWinningLine. The line being shown is taken at
            // currentShowingIndex.
            WinningLineInfo currentLineWinning = handler.winningLines.At(handler.currentShowingIndex);

            // Hides the previous line's info text and ice overlays before anything is queued for
            // this line.
            if (!bInstaSpinsEnabled)
            {
                SetFadeSpriteArray(_sprites_InfoTextFOK, 0);
                _sprites_FOK_Ice_Current.Clear();
            }

            // Per-line duration and overlay handling happen only in free spins.
            if (IsDoingFreeSpins)
            {
                float fPlayDelay = 0;

                if (handler.currentShowingIndex <= handler.winningLines.Size()-1)
                {
                    int nextLineToPay = handler.currentShowingIndex == handler.winningLines.Size() - 1 ? 0 : handler.currentShowingIndex + 1;
                    WinningLineInfo nextLine = handler.winningLines.At(nextLineToPay);

                    // If the next line is a five-symbol animal win, the shared duration becomes
                    // 3500; otherwise it becomes 1500. The change is applied by a 100 timer, and
                    // each timer id is passed back into its next StartTimer call.
                    if (IsAnimalSymbol(nextLine.GetPayingSymbolsInPayline().At(0).GetIndex()) && nextLine.winningSymbolCount == 5)
                        _iTimerIDSetCycleFOK = HydraTime.StartTimer(100f, false, _iTimerIDSetCycleFOK, new System.Action(() =>
                        {
                            SetFSCycleDurationFOK();
                        }));
                    else
                        _iTimerIDSetCycle = HydraTime.StartTimer(100f, false, _iTimerIDSetCycle, new System.Action(() =>
                        {
                            SetFSCycleDurationDefault();
                        }));
                }
               
                // A line counts as an animal line when its first paying symbol's index is 1 to 4,
                // as tested by IsAnimalSymbol.
                if (IsAnimalSymbol(currentLineWinning.GetPayingSymbolsInPayline().At(0).GetIndex()))
                {
                    PhantomArrayList<HydraSymbol> payingSymbolsInPayline = currentLineWinning.GetPayingSymbolsInPayline();
                    // trigger sounds
				    if (currentLineWinning.iPaylineMultiplier > 1)
				    {
					    // Only multiplied lines play the transform sound. The returned delay is
					    // 700 or 0 and pushes back every five-symbol effect below.
					    fPlayDelay = PlayAnimalSoundAndAnimateOnce(currentLineWinning.GetWinningSymbol());					
                    }
                    if(currentLineWinning.winningSymbolCount == 5)
                    {
                        // All five-symbol effects for this line start at the same time, now plus
                        // that delay.
                        float _fPlayTime = PhantomUtil.PhantomGetTimeMS() + fPlayDelay;

                        if(!bInstaSpinsEnabled)
                        {
                            _sprites_InfoTextFOK[(IsDoingFreeSpins ? 1 : 0)].QueueFade(_fPlayTime, 0, 1, 0);
                            _sprites_InfoTextFOK[(IsDoingFreeSpins ? 1 : 0)].QueueStartAnimation(_fPlayTime);
                        }
                        // The five-symbol sound is queued even with insta-spins, unlike the fade
                        // and animation above it.
                        _sprites_InfoTextFOK[(IsDoingFreeSpins ? 1 : 0)].QueuePlaySound(_fPlayTime, _assetMap_FrozenNorth.sample_fx_five_of_a_kind);

                        // Position i in the line selects pool entry i. Each entry that is queued
                        // is added to _sprites_FOK_Ice_Current so that it is updated and drawn.
                        for (int i = 0; i < payingSymbolsInPayline.Count; i++)
                        {
                            if(!bInstaSpinsEnabled)
                            {
                                // Wild positions get the particle from _sprites_FOK_IceBear. Other
                                // positions get the ice composition.
                                if(payingSymbolsInPayline.At(i).SymbolIsWild())
                                {
                                    _sprites_FOK_IceBear[i].SetMidPosition(payingSymbolsInPayline.At(i).GetMidPosition());
                                    _sprites_FOK_IceBear[i].QueueFade(_fPlayTime, 0, 1, 0);
                                    _sprites_FOK_IceBear[i].QueueStartAnimation(_fPlayTime);
                                    _sprites_FOK_Ice_Current.Add(_sprites_FOK_IceBear[i]);
                                }
                                else
                                {
                                    _sprites_FOK_Ice[i].SetMidPosition(payingSymbolsInPayline.At(i).GetMidPosition());
                                    _sprites_FOK_Ice[i].QueueFade(_fPlayTime, 0, 1, 0);
                                    _sprites_FOK_Ice[i].QueueStartAnimation(_fPlayTime);
                                    _sprites_FOK_Ice_Current.Add(_sprites_FOK_Ice[i]);
                                }
                            }
                            
                        }
				    }
                }
            }
        }

        private void SetFSCycleDurationDefault()
        {
            // The field is static on WinningLineInfo, so this changes the duration used for every
            // line shown afterwards. 1500 matches the free-spin cycle interval.
            WinningLineInfo.fDefaultAnimationDurationForSymbols = 1500f;
        }

        private void SetFSCycleDurationFOK()
        {
            // The longer 3500 duration is used when the next line is a five-symbol animal win.
            WinningLineInfo.fDefaultAnimationDurationForSymbols = 3500f;
        }

        private float PlayAnimalSoundAndAnimateOnce(int symbolTransformID)
        {
			bool _bPlayedSound = false;
			// Linear search of the ids already played this spin.
			for (int i = 0; i < _iPlayedAnimalSoundAndAnimate.Count; i++)
			{
				if (_iPlayedAnimalSoundAndAnimate[i] == symbolTransformID)
				{
					_bPlayedSound = true;
					break;
				}
			}

			// The sound plays only when the id has a transform sample and has not played yet. The
			// id is then recorded, so later lines with the same winning symbol skip the sound.
			if (_assetMap_FrozenNorth.dict_fx_transform.ContainsKey(symbolTransformID) && _bPlayedSound == false)
			{
				_assetMap_FrozenNorth.dict_fx_transform[symbolTransformID].Play();
				_iPlayedAnimalSoundAndAnimate.Add(symbolTransformID);
				
				// trigger transform animation sounds and animation
				for (int i = 0; i < _symPos_WinningTransforms[_symbolIdToArrayIndex[symbolTransformID]].Count; i++)
				{
					// Switches animation back on and starts it at each transform position that
					// ResortWinningLines recorded for this winning symbol, on the current reel
					// set. symbolTransformID is used as a key of _symbolIdToArrayIndex, which
					// holds only 1, 2 and 3.
					foreach (SlotSymbolPosition symPos in _symPos_WinningTransforms[_symbolIdToArrayIndex[symbolTransformID]].Values)
					{
						GetReelSet(GetAppropriateReelSet()).GetHydraSymbolImage(symPos.reel, symPos.row).SetAnimationEnabled(true);
						GetReelSet(GetAppropriateReelSet()).GetHydraSymbolImage(symPos.reel, symPos.row).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
					}
				}
			}
            // Returns 0 when the id had already played. Otherwise it returns 700, including when
            // the id has no transform sample.
            return _bPlayedSound ? 0 : 700f;
		}

		private bool IsAnimalSymbol(int iSymbolType)
		{
			// Ids 1 to 4 count as animals, although only 1 to 3 have slots in
			// _symbolIdToArrayIndex.
			return ((iSymbolType == 1) ||
				(iSymbolType == 2) ||
				(iSymbolType == 3) ||
				(iSymbolType == 4));
		}

        private bool CanTransform(int symbolID)
        {
            // True only for the twelve free-spin transform ids. The single base-game transformed
            // ids paired in InitSymbolLists are not included.
            switch (symbolID)
            {
                case (int)FrozenNorthSymbolTypes.BEAR_TRANS_1:
                case (int)FrozenNorthSymbolTypes.BEAR_TRANS_2:
                case (int)FrozenNorthSymbolTypes.BEAR_TRANS_3:
                case (int)FrozenNorthSymbolTypes.WOLF_TRANS_1:
                case (int)FrozenNorthSymbolTypes.WOLF_TRANS_2:
                case (int)FrozenNorthSymbolTypes.WOLF_TRANS_3:
                case (int)FrozenNorthSymbolTypes.ORCA_TRANS_1:
                case (int)FrozenNorthSymbolTypes.ORCA_TRANS_2:
                case (int)FrozenNorthSymbolTypes.ORCA_TRANS_3:
                case (int)FrozenNorthSymbolTypes.PENGWIN_TRANS_1:
                case (int)FrozenNorthSymbolTypes.PENGWIN_TRANS_2:
                case (int)FrozenNorthSymbolTypes.PENGWIN_TRANS_3:
                    return true;
                default: return false;
            }
        }

        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
	    {
		    // Marks the spin as paid and ends any skill stop before the payouts are computed.
		    m_bPaidOutThisSpin = true;
		    m_bDoingSkillStop = false;

            // Scatter payouts are set before payline payouts, and the total is read only after
            // both.
            if (bDoScatterPayouts)
		    {
			    this.SetScatterPayout();
		    }

		    if (bDoPaylinePayouts)
		    {
			    DoPaylinePayouts();
		    }

            // With anti-cheat on, the tracked bet per line is compared with m_iBetPerLine and the
            // result is recorded in analytics.
            if (SlotGame.CONFIG_AntiCheatEnabled)
            {
                valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
                slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
            }

            long totalWin = GetTotalWinAmount();

            // When SubmitSpinEarly is set, the payout is not submitted here.
            if (!SubmitSpinEarly)
            {
                SubmitPayout(totalWin, SetupPostSpinResults(totalWin), false);
            }

            // Session stats are updated only outside free spins.
            if (!IsDoingFreeSpins)
            {
                UpdateSessionStats(PaidForSpin());
            }

		    // Any total of zero or less takes the losing path.
		    if (totalWin > 0)
		    {
			    HandleWinningSpin(totalWin);
		    }
		    else
		    {
			    HandleLosingSpin();
		    }

		    // Stamps the state timer with the current time after the win or loss handling.
		    m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
	    }

        protected override void EndPaylineCycling()
        {
            // Symbol animations are stopped before the base ends payline cycling.
            StopAnimationWildAndBonus();
	        base.EndPaylineCycling();
        }

        private void StopAnimationWildAndBonus()
        {
            HydraReelSet reelSet = GetReelSet(GetAppropriateReelSet());
            // Covers reels 1, 2 and 3 only, which are the reels whose bonus landings
            // HandleReelLandedEvent counts.
            for (int i = 1; i < 4; ++i)
            {
                HydraSlotReel reel = reelSet.GetReel(i);
                // Rows run from 1 to iVisibleRowCount inclusive.
                for (int j = 1; j <= reel.iVisibleRowCount; ++j)
                {
                    var sym = reel.GetReelSymbol(j);
                    sym.StopAnimation();
                    // Resetting animate-once lets these symbols animate again on a later win.
                    sym.ResetAnimateOnce();
                }
            }
        }

        public override void HandleShowPaycharts(SlotEvent e)
		{
            base.HandleShowPaycharts(e);
            // Opening the paycharts hides the info text and the ice overlays.
            SetFadeSpriteArray(_sprites_InfoTextFOK, 0);
            _sprites_FOK_Ice_Current.Clear();
        }

        protected override bool FreeSpinsConditionsMet()
        {
            // Three or more bonus landings in the run from reel 1 are needed both to start free
            // spins and to retrigger them.
            return _iNumBonusLanded >= 3;
        }

        protected override bool RetriggerConditionMet()
        {
            return _iNumBonusLanded >= 3;
        }

        protected override int GetNumberOfFreeSpinsAwarded()
        {
            // The same landing count picks the number of spins from the math model, for both the
            // initial award and a retrigger.
            return (mathModel as FrozenNorthMathModel).GetNumberOfInitialFreeSpins(_iNumBonusLanded);
        }

        protected override int GetNumberOfRetriggerSpinsAwarded()
        {
            return (mathModel as FrozenNorthMathModel).GetNumberOfRetriggerFreeSpins(_iNumBonusLanded);
        }

        protected override PhantomSample GetFreeSpinSample()
        {
            return _assetMap_FrozenNorth.sample_music_frozen_north_feature;
        }

        protected override void InitTransInBonus()
        {
            // Lingering animations on reels 1 to 3 are stopped and the intro music is started
            // before the base transition. Free-spin music starts after it.
            StopAnimationWildAndBonus();
            _assetMap_FrozenNorth.sample_music_frozen_north_intro.Play();
            base.InitTransInBonus();
            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        protected override void InitTransOutBonus()
        {
            base.InitTransOutBonus();
            // Sounds are stopped after the base transition out of the bonus.
            StopFOKandTransformSounds();
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            if (!bInstaSpinsEnabled)
            {
                // Shows the meter at full fade with the count as set after
                // base.CalibrateFreeSpins, unless insta-spins are on.
                _sprite_FreeSpinMeterFont.SetText(m_iNumberOfFreeSpins.ToString());
                _sprite_FreeSpinMeter.SetFadeLevel(1f);
            }
        }

        protected override void InitFSRetrigger()
        {
            base.InitFSRetrigger();
            if (!bInstaSpinsEnabled)
            {
                // After a retrigger, the meter is shown again with the updated count.
                _sprite_FreeSpinMeter.SetFadeLevel(1f);
                _sprite_FreeSpinMeterFont.SetText(m_iNumberOfFreeSpins.ToString());
            }
        }

        public override PhantomArrayList<WinningLineInfo> ResortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
    	{
	        // Lines are reordered only in free spins. The base-game list is returned as given.
	        if (IsDoingFreeSpins)
            {
                // Transform positions from the previous result are cleared before new ones are
                // recorded.
                for (int i = 0; i < _symPos_WinningTransforms.Length; ++i)
                    _symPos_WinningTransforms[i].Clear();

                // One bucket per mapped symbol id, 3 in all.
                List<WinningLineInfo>[] payoutLinesOrder = new List<WinningLineInfo>[(int)_symbolIdToArrayIndex[3] + 1];

                payoutLinesOrder[_symbolIdToArrayIndex[1]] = new List<WinningLineInfo>();
                payoutLinesOrder[_symbolIdToArrayIndex[2]] = new List<WinningLineInfo>();
                payoutLinesOrder[_symbolIdToArrayIndex[3]] = new List<WinningLineInfo>();
                PhantomArrayList<WinningLineInfo> pList_LinesReordered = new PhantomArrayList<WinningLineInfo>();
                for (int iLoop = 0; iLoop < pList_Lines.Count; iLoop++)
                {
                    // Lines with a multiplier of 1 or less stay at the front in their original
                    // order. Multiplied lines are moved after them, grouped by winning symbol id
                    // 1, then 2, then 3.
                    if(pList_Lines.At(iLoop).iPaylineMultiplier > 1)
                    {
                        bool fiveOfAKind = pList_Lines.At(iLoop).winningSymbolCount == 5;
                        // A five-symbol multiplied line gets a 3500 animation on its winning
                        // symbol.
                        if (fiveOfAKind)
                            pList_Lines.At(iLoop).GetWinningHydraSymbol().SetAnimationDuration(3500f);

                        int iSymbol = pList_Lines.At(iLoop).GetWinningSymbol();
                        // Only winning symbols 1, 2 and 3 have a bucket, so ContainsKey guards the
                        // lookup.
                        if (_symbolIdToArrayIndex.ContainsKey(iSymbol))
                        {
                            payoutLinesOrder[_symbolIdToArrayIndex[iSymbol]].Add(pList_Lines.At(iLoop));

                            // Keep track of transforms' position needed for ice animation later
                            PhantomArrayList<HydraSymbol> symbols = pList_Lines.At(iLoop).GetPayingSymbolsInPayline();
                            // Starts at the second paying symbol. A position is recorded only when
                            // CanTransform accepts the symbol there.
                            for (int i = 1; i < symbols.Count; i++)
                            {
                                if (CanTransform(symbols[i].GetIndex()))
                                {
                                    SlotSymbolPosition pos = symbols.At(i).SymbolPosition;
                                    if (!_symPos_WinningTransforms[_symbolIdToArrayIndex[iSymbol]].ContainsKey(pos.GetHashCode()))
                                        _symPos_WinningTransforms[_symbolIdToArrayIndex[iSymbol]].Add(pos.GetHashCode(), pos);
                                }
                            }
                        }
                    }
                    else
                    {
                        pList_LinesReordered.Add(pList_Lines.At(iLoop));
                    }
                }
                // Appends the buckets in slot order. For example, lines A (multiplier 1), B
                // (multiplier 2, symbol 2) and C (multiplier 3, symbol 1) come out as A, C, B.
                for (int iLoop = 0; iLoop < payoutLinesOrder.Length; iLoop++)
                {
                    for (int i = 0; i < payoutLinesOrder[iLoop].Count; i++)
                    {
                        pList_LinesReordered.Add(payoutLinesOrder[iLoop][i]);
                    }
                }

                // Set the animation duration for the first line to show
                if (pList_LinesReordered.Size() > 0)
                {
                    // HandleShowWinningLine sets the duration for each following line, so the
                    // duration for the first line is set here: 3500 for a five-symbol animal win,
                    // else 1500.
                    if (IsAnimalSymbol(pList_LinesReordered.At(0).GetWinningHydraSymbol().GetIndex()) && pList_LinesReordered.At(0).winningSymbolCount == 5)
                        WinningLineInfo.fDefaultAnimationDurationForSymbols = 3500f;
                    else
                        WinningLineInfo.fDefaultAnimationDurationForSymbols = 1500f;
                }

                return pList_LinesReordered;
	        }

	        return pList_Lines;
    	}

        protected override bool GetCoinFlipResult()
        {
            // Only a model result of exactly 1 counts as true.
            return (mathModel as FrozenNorthMathModel).GetCoinFlipResult() == 1;
        }

        protected override bool IsDashingDollarSymbol(int symbolID)
        {
            // These four ids get the blinking Dashing Dollars symbol type in InitSymbolLists.
            switch (symbolID)
            {
                case (int)FrozenNorthSymbolTypes.BL_1:
                case (int)FrozenNorthSymbolTypes.BL_2:
                case (int)FrozenNorthSymbolTypes.BL_4:
                case (int)FrozenNorthSymbolTypes.BL_8:
                    return true;
                default: return false;
            }
        }

        protected override PhantomPickemPrizeList GetPickemPrizeList(int iRound)
        {
            // Round 0 uses the first pick'em list. Every other round value uses the second.
            return (iRound == 0 ? (this.mathModel as FrozenNorthMathModel).GetShuffledPickemOnePrizeList() : (this.mathModel as FrozenNorthMathModel).GetShuffledPickemTwoPrizeList());
        }

        public override void UpdateGameLogoAndInfoBanners()
        {
            base.UpdateGameLogoAndInfoBanners();

            _sprite_InfoTextLogo.Update();

            // The logo is always updated and drawn. The free-spin meter is updated and drawn only
            // while IsDoingFreeSpins.
            if (IsDoingFreeSpins)
            {
                _sprite_FreeSpinMeter.Update();
            }
        }

        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();
            _sprite_InfoTextLogo.Draw();

            if (IsDoingFreeSpins)
            {
                _sprite_FreeSpinMeter.Draw();
            }
        }

        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();

            // Only the overlays queued for the current line are updated and drawn. Both info-text
            // sprites are always updated and drawn.
            for (int i = 0; i < _sprites_FOK_Ice_Current.Count; i++)
                _sprites_FOK_Ice_Current[i].Update();

            for (int i = 0; i < _sprites_InfoTextFOK.Length; i++)
                _sprites_InfoTextFOK[i].Update();
        }

        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            for (int i = 0; i < _sprites_FOK_Ice_Current.Count; i++)
                _sprites_FOK_Ice_Current[i].Draw();

            for (int i = 0; i < _sprites_InfoTextFOK.Length; i++)
                _sprites_InfoTextFOK[i].Draw();
        }

        //--------------------------------------------------------------------------
        public override bool CollectablesEnabled()
		{
			return true;
		}
	    //--------------------------------------------------------------------------
	    protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
	    {
		    base.SetupCollectablesInfo(collectableInfo);

		    collectableInfo.SetReelSetInfo(_DEFAULT_REEL_SET, 15, -1);
		    collectableInfo.SetReelSetInfo(_FREE_SPIN_REEL_SET, 15, 1);
	    }

        // CHEATS
        protected override void InitCheatWindow()
        {
            // Each button is added, its index is read at once with GetLastCustomButtonIndex, and
            // it is set to the inactive colour. The index must be read before the next
            // AddCustomCheat call.
            base.InitCheatWindow();

		    pCheatWindow.AddCustomCheat("Trigger DD and FS: inactive", Cheat_TriggerDashingDollarsAndFreeSpins, false);
		    _iCheatButtonDashingDollarsAndFreeSpins = pCheatWindow.GetLastCustomButtonIndex();
		    pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsAndFreeSpins, false);

		    pCheatWindow.AddCustomCheat("Trigger Dashing Dollars: inactive", Cheat_TriggerDashingDollars, false);
		    _iCheatButtonDashingDollarsToggle = pCheatWindow.GetLastCustomButtonIndex();
		    pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsToggle, false);

            pCheatWindow.AddCustomCheat("Num Pickem 1 Prog: inactive", Cheat_NumberOfProgressivesInPickemOne, false);
            _iCheatButtonNumberOfProgressivesPickemOne = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemOne, false);

		    pCheatWindow.AddCustomCheat("Num Pickem 2 Prog: inactive", Cheat_NumberOfProgressivesInPickemTwo, false);
		    _iCheatButtonNumberOfProgressivesPickemTwo = pCheatWindow.GetLastCustomButtonIndex();
		    pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemTwo, false);

		    pCheatWindow.AddCustomCheat("Prog 1, Pickem 1: inactive", Cheat_ProgressiveOnePickemOne, false);
		    _iCheatButtonProgressiveOnePickemOne = pCheatWindow.GetLastCustomButtonIndex();
		    pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemOne, false);

		    pCheatWindow.AddCustomCheat("Prog 2, Pickem 1: inactive", Cheat_ProgressiveTwoPickemOne, false);
		    _iCheatButtonProgressiveTwoPickemOne = pCheatWindow.GetLastCustomButtonIndex();
		    pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemOne, false);

		    pCheatWindow.AddCustomCheat("Prog 3, Pickem 1: inactive", Cheat_ProgressiveThreePickemOne, false);
		    _iCheatButtonProgressiveThreePickemOne = pCheatWindow.GetLastCustomButtonIndex();
		    pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemOne, false);
            
		    pCheatWindow.AddCustomCheat("Fake Cheat", Cheat_FakeCheat, false);
            
		    pCheatWindow.AddCustomCheat("Prog 1, Pickem 2: inactive", Cheat_ProgressiveOnePickemTwo, false);
		    _iCheatButtonProgressiveOnePickemTwo = pCheatWindow.GetLastCustomButtonIndex();
		    pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemTwo, false);

		    pCheatWindow.AddCustomCheat("Prog 2, Pickem 2: inactive", Cheat_ProgressiveTwoPickemTwo, false);
		    _iCheatButtonProgressiveTwoPickemTwo = pCheatWindow.GetLastCustomButtonIndex();
		    pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemTwo, false);

		    pCheatWindow.AddCustomCheat("Prog 3, Pickem 2: inactive", Cheat_ProgressiveThreePickemTwo, false);
		    _iCheatButtonProgressiveThreePickemTwo = pCheatWindow.GetLastCustomButtonIndex();
		    pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemTwo, false);

            pCheatWindow.AddCustomCheat("Force Pickem 1 Prog: inactive", Cheat_GuaranteeProgressivePickemOne, false);
            _iCheatButtonGuaranteeProgressivePickemOne = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemOne, false);

            pCheatWindow.AddCustomCheat("Force Pickem 2 Prog: inactive", Cheat_GuaranteeProgressivePickemTwo, false);
            _iCheatButtonGuaranteeProgressivePickemTwo = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemTwo, false);

            pCheatWindow.AddCustomCheat("Trigger Big Win", Cheat_TriggeBigWin, false);
        }
        
        protected override int[][][] Cheat_GetFreeSpinReelStops()
        {
		    // Only entry [0][reel][0] is filled, for reels 1, 2 and 3, with a stop that lands
		    // SCATTER. That gives the unbroken run from reel 1 that HandleReelLandedEvent needs
		    // for a count of 3.
		    int[][][] bonusStops = HydraUtil.CreateActiveReelStops(2, 5);
		    HydraReelSet pReelSet = GetReelSet(GetAppropriateReelSet());
		    bonusStops[0][1][0] = pReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol((int)FrozenNorthSymbolTypes.SCATTER);
		    bonusStops[0][2][0] = pReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol((int)FrozenNorthSymbolTypes.SCATTER);
		    bonusStops[0][3][0] = pReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol((int)FrozenNorthSymbolTypes.SCATTER);
		    return bonusStops;
        }

        protected void Cheat_TriggerDashingDollarsAndFreeSpins(ButtonEvent e)
        {
            // Five reels of stops. Only row 0 is written below.
            int[][] iSymbolStops = HydraUtil.CreateReelStops(5);
            bool bJustToggled = false;

            // This is a toggle. bJustToggled stops the second block from switching the flag
            // straight back off in the same press.
            if (!(mathModel as FrozenNorthMathModel).bCheatDashingDollarsAndFreeSpins)
            {
                bJustToggled = true;

                (mathModel as FrozenNorthMathModel).bCheatDashingDollarsAndFreeSpins = true;
                pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsAndFreeSpins, "Trigger DD and FS: ACTIVE");
                pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsAndFreeSpins, true);

                // Row 1
                iSymbolStops[0][0] = 63;
	            iSymbolStops[1][0] = 13;
	            iSymbolStops[2][0] = 48;
	            iSymbolStops[3][0] = 8;
	            iSymbolStops[4][0] = 1;

                // Applies fixed row-0 stops to all five reels of the current reel set.
                CheatSetMultiReelStops(GetAppropriateReelSet(), iSymbolStops);

                // Turning this cheat on also turns off the Dashing Dollars-only cheat, so at most
                // one of the two is active.
                if ((mathModel as FrozenNorthMathModel).bCheatTriggerDashingDollars)
                {
                    (mathModel as FrozenNorthMathModel).bCheatTriggerDashingDollars = false;
                    pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsToggle, "Trigger Dashing Dollars: inactive");
                    pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsToggle, false);
                }
            }

            // A press while the cheat is already on only turns it off, and no reel stops are set.
            if ((mathModel as FrozenNorthMathModel).bCheatDashingDollarsAndFreeSpins && !bJustToggled)
            {
                (mathModel as FrozenNorthMathModel).bCheatDashingDollarsAndFreeSpins = false;
                pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsAndFreeSpins, "Trigger DD and FS: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsAndFreeSpins, false);
            }
        }

        protected void Cheat_TriggerDashingDollars(ButtonEvent e)
        {
            // Same toggle pattern as the combined cheat.
            int[][] iSymbolStops = HydraUtil.CreateReelStops(5);
            bool bJustToggled = false;

            if (!(mathModel as FrozenNorthMathModel).bCheatTriggerDashingDollars)
            {
                bJustToggled = true;

                (mathModel as FrozenNorthMathModel).bCheatTriggerDashingDollars = true;
                pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsToggle, "Trigger Dashing Dollars: ACTIVE");
                pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsToggle, true);

                // Row 1
                iSymbolStops[0][0] = 63;
	            // Turning on writes fixed row-0 stops for reels 0 to 2 only.
	            iSymbolStops[1][0] = 0;
	            iSymbolStops[2][0] = 3;

                CheatSetMultiReelStops(GetAppropriateReelSet(), iSymbolStops);
            }
            // A press while the cheat is already on turns it off without setting any stops.
            if ((mathModel as FrozenNorthMathModel).bCheatTriggerDashingDollars && !bJustToggled)
            {
                (mathModel as FrozenNorthMathModel).bCheatTriggerDashingDollars = false;
                pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsToggle, "Trigger Dashing Dollars: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsToggle, false);
            }

            // Whichever way this cheat toggled, the combined cheat ends up off.
            if ((mathModel as FrozenNorthMathModel).bCheatDashingDollarsAndFreeSpins)
            {
                (mathModel as FrozenNorthMathModel).bCheatDashingDollarsAndFreeSpins = false;
                pCheatWindow.SetCheatText(_iCheatButtonDashingDollarsAndFreeSpins, "Trigger DD and FS: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonDashingDollarsAndFreeSpins, false);
            }
        }

        protected void Cheat_NumberOfProgressivesInPickemOne(ButtonEvent e)
        {
            (mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemOne++;
            // Steps -1, then 1, 2, 3, then back to -1. From -1 the increment gives 0, which is
            // bumped straight to 1.
            if ((mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemOne == 0) (mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemOne++;
            pCheatWindow.SetCheatText(_iCheatButtonNumberOfProgressivesPickemOne, "Num Pickem 1 Prog: " + (mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemOne.ToString());
            pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemOne, true);

            // Going past _iCheatMaxNumberOfProgressives, which is 4 after 3, resets the counter to
            // -1 and shows inactive.
            if ((mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemOne > _iCheatMaxNumberOfProgressives)
            {
                (mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemOne = -1;
                pCheatWindow.SetCheatText(_iCheatButtonNumberOfProgressivesPickemOne, "Num Pickem 1 Prog: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemOne, false);
            }
        }

        protected void Cheat_NumberOfProgressivesInPickemTwo(ButtonEvent e)
        {
            (mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemTwo++;
            // Same -1, 1, 2, 3 cycle as the pick'em one counter.
            if ((mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemTwo == 0) (mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemTwo++;
            pCheatWindow.SetCheatText(_iCheatButtonNumberOfProgressivesPickemTwo, "Num Pickem 2 Prog: " + (mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemTwo.ToString());
            pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemTwo, true);

            if ((mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemTwo > _iCheatMaxNumberOfProgressives)
            {
                (mathModel as FrozenNorthMathModel).iCheatNumberOfProgressivesPickemTwo = -1;
                pCheatWindow.SetCheatText(_iCheatButtonNumberOfProgressivesPickemTwo, "Num Pickem 2 Prog: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonNumberOfProgressivesPickemTwo, false);
            }
        }

        protected void Cheat_ProgressiveOnePickemOne(ButtonEvent e)
        {
            (mathModel as FrozenNorthMathModel).iCheatProgressiveOnePickemOne++;
            // Each press steps the counter. Values 0 to 3 show the matching _sCheatProgressiveList
            // name, and 4 resets it to -1 and shows inactive.
            if ((mathModel as FrozenNorthMathModel).iCheatProgressiveOnePickemOne < _sCheatProgressiveList.Length)
            {
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveOnePickemOne, "Prog 1, Pickem 1: " + _sCheatProgressiveList[(mathModel as FrozenNorthMathModel).iCheatProgressiveOnePickemOne]);
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemOne, true);
            }
            else
            {
                (mathModel as FrozenNorthMathModel).iCheatProgressiveOnePickemOne = -1;
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveOnePickemOne, "Prog 1, Pickem 1: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemOne, false);
            }
        }

        protected void Cheat_ProgressiveTwoPickemOne(ButtonEvent e)
        {
            (mathModel as FrozenNorthMathModel).iCheatProgressiveTwoPickemOne++;
            // Same stepping and reset as the progressive one cheat for pick'em one.
            if ((mathModel as FrozenNorthMathModel).iCheatProgressiveTwoPickemOne < _sCheatProgressiveList.Length)
            {
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveTwoPickemOne, "Prog 2, Pickem 1: " + _sCheatProgressiveList[(mathModel as FrozenNorthMathModel).iCheatProgressiveTwoPickemOne]);
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemOne, true);
            }
            else
            {
                (mathModel as FrozenNorthMathModel).iCheatProgressiveTwoPickemOne = -1;
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveTwoPickemOne, "Prog 2, Pickem 1: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemOne, false);
            }
        }

        protected void Cheat_ProgressiveThreePickemOne(ButtonEvent e)
        {
            (mathModel as FrozenNorthMathModel).iCheatProgressiveThreePickemOne++;
            // Same stepping and reset as the progressive one cheat for pick'em one.
            if ((mathModel as FrozenNorthMathModel).iCheatProgressiveThreePickemOne < _sCheatProgressiveList.Length)
            {
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveThreePickemOne, "Prog 3, Pickem 1: " + _sCheatProgressiveList[(mathModel as FrozenNorthMathModel).iCheatProgressiveThreePickemOne]);
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemOne, true);
            }
            else
            {
                (mathModel as FrozenNorthMathModel).iCheatProgressiveThreePickemOne = -1;
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveThreePickemOne, "Prog 3, Pickem 1: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemOne, false);
            }
        }

        protected void Cheat_FakeCheat(ButtonEvent e)
        {
        }

        protected void Cheat_ProgressiveOnePickemTwo(ButtonEvent e)
        {
            (mathModel as FrozenNorthMathModel).iCheatProgressiveOnePickemTwo++;
            // Same stepping and reset as the pick'em one progressive cheats, for pick'em two.
            if ((mathModel as FrozenNorthMathModel).iCheatProgressiveOnePickemTwo < _sCheatProgressiveList.Length)
            {
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveOnePickemTwo, "Prog 1, Pickem 2: " + _sCheatProgressiveList[(mathModel as FrozenNorthMathModel).iCheatProgressiveOnePickemTwo]);
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemTwo, true);
            }
            else
            {
                (mathModel as FrozenNorthMathModel).iCheatProgressiveOnePickemTwo = -1;
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveOnePickemTwo, "Prog 1, Pickem 2: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveOnePickemTwo, false);
            }
        }

        protected void Cheat_ProgressiveTwoPickemTwo(ButtonEvent e)
        {
            (mathModel as FrozenNorthMathModel).iCheatProgressiveTwoPickemTwo++;
            // Same stepping and reset as the pick'em one progressive cheats, for pick'em two.
            if ((mathModel as FrozenNorthMathModel).iCheatProgressiveTwoPickemTwo < _sCheatProgressiveList.Length)
            {
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveTwoPickemTwo, "Prog 2, Pickem 2: " + _sCheatProgressiveList[(mathModel as FrozenNorthMathModel).iCheatProgressiveTwoPickemTwo]);
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemTwo, true);
            }
            else
            {
                (mathModel as FrozenNorthMathModel).iCheatProgressiveTwoPickemTwo = -1;
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveTwoPickemTwo, "Prog 2, Pickem 2: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveTwoPickemTwo, false);
            }
        }

        protected void Cheat_ProgressiveThreePickemTwo(ButtonEvent e)
        {
            (mathModel as FrozenNorthMathModel).iCheatProgressiveThreePickemTwo++;
            // Same stepping and reset as the pick'em one progressive cheats, for pick'em two.
            if ((mathModel as FrozenNorthMathModel).iCheatProgressiveThreePickemTwo < _sCheatProgressiveList.Length)
            {
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveThreePickemTwo, "Prog 3, Pickem 2: " + _sCheatProgressiveList[(mathModel as FrozenNorthMathModel).iCheatProgressiveThreePickemTwo]);
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemTwo, true);
            }
            else
            {
                (mathModel as FrozenNorthMathModel).iCheatProgressiveThreePickemTwo = -1;
                pCheatWindow.SetCheatText(_iCheatButtonProgressiveThreePickemTwo, "Prog 3, Pickem 2: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonProgressiveThreePickemTwo, false);
            }
        }

        protected void Cheat_GuaranteeProgressivePickemOne(ButtonEvent e)
        {
            bool bJustToggled = false;

            // Same two-block toggle as the reel cheats, with no reel stops.
            if (!(mathModel as FrozenNorthMathModel).bCheatGuaranteeProgressivePickemOne)
            {
                bJustToggled = true;

                (mathModel as FrozenNorthMathModel).bCheatGuaranteeProgressivePickemOne = true;
                pCheatWindow.SetCheatText(_iCheatButtonGuaranteeProgressivePickemOne, "Force Pickem 1 Prog: YES");
                pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemOne, true);
            }
            // Switches the flag off only on a press that did not just switch it on.
            if ((mathModel as FrozenNorthMathModel).bCheatGuaranteeProgressivePickemOne && !bJustToggled)
            {
                (mathModel as FrozenNorthMathModel).bCheatGuaranteeProgressivePickemOne = false;
                pCheatWindow.SetCheatText(_iCheatButtonGuaranteeProgressivePickemOne, "Force Pickem 1 Prog: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemOne, false);
            }
        }

        protected void Cheat_GuaranteeProgressivePickemTwo(ButtonEvent e)
        {
            bool bJustToggled = false;

            // Same two-block toggle as the pick'em one guarantee cheat.
            if (!(mathModel as FrozenNorthMathModel).bCheatGuaranteeProgressivePickemTwo)
            {
                bJustToggled = true;

                (mathModel as FrozenNorthMathModel).bCheatGuaranteeProgressivePickemTwo = true;
                pCheatWindow.SetCheatText(_iCheatButtonGuaranteeProgressivePickemTwo, "Force Pickem 2 Prog: YES");
                pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemTwo, true);
            }
            if ((mathModel as FrozenNorthMathModel).bCheatGuaranteeProgressivePickemTwo && !bJustToggled)
            {
                (mathModel as FrozenNorthMathModel).bCheatGuaranteeProgressivePickemTwo = false;
                pCheatWindow.SetCheatText(_iCheatButtonGuaranteeProgressivePickemTwo, "Force Pickem 2 Prog: inactive");
                pCheatWindow.SetCheatTextColor(_iCheatButtonGuaranteeProgressivePickemTwo, false);
            }
        }

        private void Cheat_TriggeBigWin(ButtonEvent e)
        {
            int[][] iSymbolStops = HydraUtil.CreateReelStops(5);

            // Writes fixed row-0 stops for reels 0, 1 and 2 of the current reel set.
            iSymbolStops[0][0] = 19;
            iSymbolStops[1][0] = 19;
            iSymbolStops[2][0] = 1;

            CheatSetMultiReelStops(GetAppropriateReelSet(), iSymbolStops);
        }

        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);
            // After the base toggle, copies the global cheating flag onto the model. This is
            // skipped while there is no model.
            if (this.mathModel != null)
            {
                (this.mathModel as FrozenNorthMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }
        }
    }
}
