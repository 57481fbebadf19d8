/*
 * Runs a three-reel, one-payline slot game on top of HydraReelSlotGame. It fills the base class's
 * Init hooks with its own asset bundle, math model, two reel sets (base and free spin), sprites
 * and celebration tiers, then draws each frame through ordered Update and Render layers.
 * Reel-landed handling does three things: it records marker symbols during free spins, counts
 * SEVEN or NON_WILD symbols on the middle stop for the jackpot meter, and stops the next reel.
 * Pay-time hooks queue bonus tasks keyed by TaskDic: a free game intro, setup and five free spins,
 * marker animations that raise a multiplier count, and, once the free spins run out, the wheel
 * bonus. Each task's Init queues timed actions on an empty timer sprite, and its Update calls
 * CheckPayoutStatus once those actions finish and any required click arrives.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat
{
    using System;
    using System.Collections.Generic;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.Slot.Hydra.Velranex;
    using RENNOTIA.Foundation.Slot.Interpreter;
    using RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// IL2CPP null, array-bounds and divide-by-zero checks are turned off for every method of this
    /// class. Indices such as _iMultiplierCount, symbol indexes into the texture pool and the cheat
    /// wheel index have to stay in range by the logic alone.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DiamondHeatSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Assigned in InitCoords before base.InitCoords runs. InitBaseGameCoords reads the reel
        /// frame plate rect from it, so it must be set first.
        /// </summary>
        private CoordLoader _coordLoader;

        /// <summary>
        /// Built in InitAssetBundles from the bundle keyed "DiamondHeat.unity3d". Almost every
        /// other Init step reads sprites, sounds, coordinates or math data from it, so
        /// InitAssetBundles has to come before them.
        /// </summary>
        private DiamondHeatAssetMap _assetMap_DiamondHeat;
        /// <summary>
        /// Typed copy of the base mathModel, set in InitMathModel. InitReelSets uses it to fetch
        /// reel probabilities per set.
        /// </summary>
        private DiamondHeatMathModel _mathModel_DiamondHeat;
        /// <summary>
        /// Created in InitPostAssetVariables. It is updated every frame in UpdateGameOverlayLayer
        /// and drawn inside the pWheelRect clip in RenderGameOverlay.
        /// </summary>
        private DiamondHeatWheelBonus _diamondHeat_WheelBonus;

        /// <summary>
        /// Reel frame layers. MoveReelSetDown slides them one screen height down for the wheel, and
        /// MoveReelSetUp snaps them back to the centre.
        /// </summary>
        PhantomSprite _sprite_Reel_Border;
        PhantomSprite _sprite_Reel_Plate;
        PhantomSprite _sprite_Reel_Curve;
        PhantomSprite _sprite_Reel_Shadow;
        PhantomSprite _sprite_BG_JP_Meter;
        /// <summary>
        /// Free game meters start at fade 0. EnableFreeSpinAssets slides them in and
        /// DisableFreeSpinAssets hides them.
        /// </summary>
        PhantomSprite _sprite_FG_Multipler_Meter;
        PhantomSprite _sprite_FG_Reamining;
        /// <summary>
        /// Animations HandleReelLandedEvent plays over a landed reel: the first for symbol index 9
        /// outside free spins, the second for index 10 during free spins.
        /// </summary>
        PhantomSprite _sprite_Sym_Uspin;
        PhantomSprite _sprite_FGSym_Uspin;
        PhantomSprite _sprite_FG_PressToStart;
        PhantomSprite _sprite_BonusInfo;
        /// <summary>
        /// Full-window dark layers. The celebration one is sized to MAIN_GAME_WINDOW and handed to
        /// the celebration manager; the free game one covers the screen during the free game intro.
        /// </summary>
        PhantomSprite _sprite_BlackBG_Celebration;
        PhantomSprite _sprite_BlackBG_FreeGame;
        PhantomSprite _sprite_Particle_USpin;
        PhantomSprite _sprite_Multiplier_Particle;

        /// <summary>
        /// Three info text frames cycled by _infoText, each sliding in from _point_Startpos.
        /// </summary>
        PhantomSprite[] _sprite_InfoText;
        /// <summary>
        /// Three static marker sprites and three animated copies, used in the order marks were
        /// found in the spin. A fourth or later mark in one spin has no sprite of its own and only
        /// bumps the count.
        /// </summary>
        PhantomSprite[] _sprites_WaterMarks;
        PhantomSprite[] _sprites_WaterMark_Anim;
        /// <summary>
        /// Five multiplier count sprites indexed by _iMultiplierCount (0 to 4). The watermark
        /// animation fades in the new count's sprite and fades out the previous one.
        /// </summary>
        PhantomSprite[] _sprites_MultiplierCount;
        /// <summary>
        /// One looping particle frame per reel, placed at BASE_REEL_FRAME_POS + reel index while
        /// free games run.
        /// </summary>
        PhantomSprite[] _sprite_particle_FG_Reel;

        PhantomSprite _sprite_ThanksforPlaying;
        PhantomSprite _sprite_Winner;
        PhantomSprite _sprite_USpinStarts_Banner;
        PhantomSprite _sprite_ExBG;

        /// <summary>
        /// Two coin particle systems handed to DiamondHeatCelebration with the dark layer for big
        /// wins.
        /// </summary>
        PhantomSprite[] _sprite_BigWin_Particle;

        /// <summary>
        /// Centre of the normalised screen; most sprites are created here and positioned later.
        /// </summary>
        PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);

        /// <summary>
        /// End point of the info text slide is coordinate point 7. The start point is the same
        /// point moved 0.5 to the left, so each frame slides in across half the screen width.
        /// </summary>
        PhantomPoint _point_Endpos;
        PhantomPoint _point_Startpos;
        /// <summary>
        /// Wheel centre (point 5) and multiplier meter position (point 11). The meter position is
        /// where the count sprites sit and where marker animations fly to.
        /// </summary>
        PhantomPoint _point_WheelPos; 
        PhantomPoint _point_WheelMultiplierPos; 
        PhantomPoint _point_ReelParticle; 
        PhantomPoint _point_BonusSymPos;

        /// <summary>
        /// Wheel rect from WHEEL_POS, with its y replaced by -0.12 after loading.
        /// </summary>
        PhantomRect _rWheelRect;

        /// <summary>
        /// Twelve symbols whose array index equals the symbol index returned by GetIndex.
        /// </summary>
        public HydraSymbol[] symbol_Main;

        private long _lProgMeterMultipers; 

        /// <summary>
        /// -1 when no wheel stop is forced. The cheat button steps it through 0 to 29, and
        /// GetWinningWheelWedges passes it to the math model.
        /// </summary>
        private int _iCheatWheelIndex = -1;

        PhantomSprite _sprite_JPFont;
        PhantomSprite _sprite_FGWin_Font;
        PhantomSprite _sprite_FG_Remaining_Font;
        PhantomSprite _sprite_FGAward_Font;

        /// <summary>
        /// Free spins left as shown on the remaining meter. It is set from m_iNumberOfFreeSpins in
        /// EnableFreeSpinAssets and lowered by one in each free spin's ResetSpinBasedVariables.
        /// </summary>
        private int _iCount;

        /// <summary>
        /// Counts free game wins up on _sprite_FGWin_Font. Several hooks call AwardRemainingCredits
        /// to jump it to its target.
        /// </summary>
        CreditAccumulator _accum_FreeGameTally;

        private HydraTimer _timer_PlayInfoText;
        /// <summary>
        /// An empty sprite used only as a timer. Bonus tasks queue a dummy action on it, and their
        /// Update step waits for ActionsComplete before advancing.
        /// </summary>
        PhantomSprite _sprite_DummyTimer;

        /// <summary>
        /// Replaced on every InitReelSet call, so it holds the overlay sprites built for the last
        /// set initialised. MoveReelSetDown, MoveReelSetUp and SetFadeForCelebration move or fade
        /// those overlays.
        /// </summary>
        private InitMechSlotGameAdvancedSettings _threeReelAdvancedSettings;

        /// <summary>
        /// Integer copy of the math model's wheel values. It supplies the amount shown on the cheat
        /// button label.
        /// </summary>
        private int[] WheelCreditvalues; 
        private int _iCheatButtonID; 


        /// <summary>
        /// Current multiplier step, 0 to 4, used as the index into _sprites_MultiplierCount.
        /// InitWaterMarkAnimation raises it, it is capped at 4, and UpdateBonusWheel resets it to
        /// 0.
        /// </summary>
        private int _iMultiplierCount;
        /// <summary>
        /// Credit for the chosen wheel stop, written by GetWinningWheelWedges and passed to the
        /// wheel bonus in InitBonusWheel.
        /// </summary>
        private long _lWheelAward;


        // Base Reel speed
        const float _fBaseReelspinSpeed = 0.0072f;
        // Free Game Reel Speed
        const float _fFreeReelspinSpeed = 0.0072f;

        /// <summary>
        /// Length in milliseconds of the slides between reels and wheel. The wheel intro timer
        /// waits this minus 1000 ms and the wheel outro timer this plus 500 ms.
        /// </summary>
        float WHEEL_TRANSITION_DELAY = 1500f;

        /// <summary>
        /// _bIsWheelCompleted lets PreSpinCleanUp restore the info text after a wheel.
        /// _bIsJackpotcompleted lets ResetSpinBasedVariables swap the winner animation back to the
        /// jackpot meter.
        /// </summary>
        bool _bIsWheelCompleted;
        bool _bIsJackpotcompleted;
        bool _isFadingOutWheel;

        /// <summary>
        /// Pool of nine texture sprites per symbol, used to draw snapshots of the visible symbols.
        /// _active_Sym_Sprites_RunningId holds the next unused copy per symbol, so a symbol seen in
        /// several cells gets separate sprites.
        /// </summary>
        PhantomSprite[][] _sprites_Symbol_Textures;
        int[] _active_Sym_Sprites_RunningId;
        /// <summary>
        /// Parallel lists: the sprite at index i was placed at the position at index i. They are
        /// filled together and cleared together.
        /// </summary>
        List<PhantomSprite> _sprites_Active_Sym_Sprites;
        List<PhantomPoint> _points_Active_Sym_Sprites_Position;

        PhantomRect _rWheelTransRect;
        float _fWindowAnchorPoint;
        PhantomPoint _point_GoldReelParticlePosition;
        /// <summary>
        /// Copy of the wheel background composition that moves along the same path as the wheel.
        /// While the wheel moves, its position drives the clip rect pWheelRect.
        /// </summary>
        PhantomSprite _spriteTransitionHelper;
        bool _bIsWheelMoving;
        /// <summary>
        /// Clip rect applied while the wheel bonus draws. During the slide it is rebuilt each frame
        /// as a 1 by 1 rect centred on _spriteTransitionHelper.
        /// </summary>
        PhantomRect pWheelRect;

        /// <summary>
        /// Positions of marker symbols seen as free spin reels land. The list is cleared at the
        /// start of each spin, so it only holds the current spin's marks.
        /// </summary>
        List<SlotSymbolPosition> _sWaterMarkPos = new List<SlotSymbolPosition>();

        /// <summary>
        /// _infoText cycles the three info frames and is turned off while paycharts, free games or
        /// the wheel are on screen. _bIsWaterMark records that the current spin found at least one
        /// mark.
        /// </summary>
        HydraInfotext _infoText;
        bool _bIsWaterMark;
    
        /// <summary>
        /// Middle-stop jackpot symbols counted across the reels that have landed this spin.
        /// PostSpinCleanup resets it to 0.
        /// </summary>
        int SymbolCount;

        /// <summary>
        /// Cloned frame layers drawn above the celebration layers during a big win, so the reels
        /// can be dimmed through them.
        /// </summary>
        PhantomSprite _sprite_Reel_Border_Dummy;
        PhantomSprite _sprite_Reel_Plate_Dummy;
        PhantomSprite _sprite_Reel_Curve_Dummy;
        PhantomSprite _sprite_Reel_Shadow_Dummy;

        /// <summary>
        /// Set once the big win snapshot of symbols and dummy frames has been built, so it is built
        /// once. Several hooks clear the snapshot lists and reset fades when they see it set.
        /// </summary>
        bool _bSetBinWinSprites;

        /// <summary>
        /// The overlay array SetFadeForCelebration most recently faded.
        /// </summary>
        PhantomSprite[][][] mOverlays;




        public DiamondHeatSlotGame() : base() { }

        public override void Awake()
        {
            // Hack To Handle Pixel Error in sliced UV
            base.Awake();
            // Set after base.Awake so this flag is in place once the base setup has run.
            UsePhantomSpriteMeshRenderablePixelHack = true;
        }

        protected override void StartGameIntro()
        {
            base.StartGameIntro();
            // Plays this game's intro sound on top of whatever base.StartGameIntro starts.
            _assetMap_DiamondHeat.sample_DH_IntroSound.Play();
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // Runs before assets load: one payline, whose bet count matches the line count, a bet
            // of 1 per line and a feature bet of 2. symbol_Main is only sized here;
            // InitSymbolLists fills it.
            m_iNumberOfPaylines = 1;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = 1;
            m_iFeatureBet = 2;


            symbol_Main = new HydraSymbol[12];


            UseLegacyInterpreter = true;
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Reads wheel, multiplier and reel particle points from the coordinate loader, so the
            // asset map must already exist.
            _point_WheelPos = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint(5);
            _point_WheelMultiplierPos = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint(11);
            _point_ReelParticle = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint(3);
            _lProgMeterMultipers = 10000;
            _point_ReelParticle = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint(3);

            // The wheel bonus gets the wheel compositions, a strip array of 30 zero entries from
            // GetWheelStrips and the wheel centre point.
            _diamondHeat_WheelBonus = new DiamondHeatWheelBonus(_assetMap_DiamondHeat, _assetMap_DiamondHeat.aeComp_Wheel, 
                                                                _assetMap_DiamondHeat.aeComp_Wheel_Pointer, _assetMap_DiamondHeat.aeComp_Wheel_BG, 
                                                                GetWheelStrips(), _point_WheelPos, _assetMap_DiamondHeat.aeComp_Wheel_Strip);
            _lProgMeterMultipers = 10000;
            _iMultiplierCount = 0;
            _lWheelAward = 0;
            // Copies the math model's wheel values into an int array of the same length. The cheat
            // label indexes it up to 29, so it needs at least 30 entries.
            int[] mStops = ((DiamondHeatMathModel)(mathModel)).GetWheelValues();
            WheelCreditvalues = new int[mStops.Length];
            for(int i = 0; i < WheelCreditvalues.Length; i++)
            {
                WheelCreditvalues[i] = (int)mStops[i];
            }                

        }

        protected override void InitBaseGameCoords()
        {

            base.InitBaseGameCoords();

            // Replaces the first base coordinate with the reel frame plate rect from _coordLoader,
            // which InitCoords assigns.
            pList_HydraBaseCoords.ReplaceAt(0, _coordLoader.GetRect((int)RectsDiamondHeat.REEL_FRAME_PLATE));
        }

        protected override void InitCoords()
        {
            // Assigned before base.InitCoords so InitBaseGameCoords has a loader to read from.
            _coordLoader = _assetMap_DiamondHeat.coordLoader_DiamondHeat;
            base.InitCoords();

        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The Dictionary indexer throws KeyNotFoundException if the bundle was not loaded
            // under this key.
            PhantomAssetBundle pAssetBundle = pLoadedBundles["DiamondHeat.unity3d"];

            _assetMap_DiamondHeat = new DiamondHeatAssetMap(pAssetBundle, stageWidth, stageHeight);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();

            // The math loader and payline configuration are attached before InitMathVars, which is
            // called last so the model starts from loaded data.
            mathModel = new DiamondHeatMathModel();
            mathModel.SetMathLoader(_assetMap_DiamondHeat.mathLoader_DiamondHeat);
            _mathModel_DiamondHeat = mathModel as DiamondHeatMathModel;

            _mathModel_DiamondHeat.AddPaylineConfig(_assetMap_DiamondHeat.PayLineConfig_DiamondHeat);
            _mathModel_DiamondHeat.AddPaylineConfig(_assetMap_DiamondHeat.PayLineConfig_DiamondHeat);
            UsesPayoutEvaluator = true;
            mathModel.InitMathVars();
        }

        public override void InitInterpreterData()
        {
            // The frame sequence generator needs the math model, so InitMathModel must run before
            // this.
            DiamondHeatFrameSequenceGenerator frameSequenceGenerator = new DiamondHeatFrameSequenceGenerator(mathModel as HydraPhantomMathModel);
            Interpreter = new ContractedSlotGameInterpreter(frameSequenceGenerator);

        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            // Builds forced stops for 2 reel sets by 3 reels. The first stop of each reel is set
            // to symbol indexes 9, 10 and 11, and the free spin cheat uses these stops.
            int[][][] pThirdWheelStrip = HydraUtil.CreateActiveReelStops(2, 3);

            pThirdWheelStrip[0][0][0] = 9;
            pThirdWheelStrip[0][1][0] = 10;
            pThirdWheelStrip[0][2][0] = 11;

            pThirdWheelStrip[1][0][0] = 9;
            pThirdWheelStrip[1][1][0] = 10;
            pThirdWheelStrip[1][2][0] = 11;


            pCheatWindow.ActivateFreeSpinCheat(pThirdWheelStrip);


            // Adds the wheel cheat button and remembers its index, so later label and colour
            // changes target that button.
            pCheatWindow.AddCustomCheat("Cheat Wheel", CheatWheel, true);
            _iCheatButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(_iCheatButtonID, false);
        }

        private void ResetCheatButtons()
        {
            // Restores the cheat button label and colour and clears any forced wheel stop; called
            // after each completed wheel.
            pCheatWindow.SetCheatText(_iCheatButtonID, "Cheat Wheel");
            pCheatWindow.SetCheatTextColor(_iCheatButtonID, false);
            _iCheatWheelIndex = -1;
        }

        private void CheatWheel(ButtonEvent e)
        {
            // Each press moves to the next stop. For example, from -1 the first press gives 0, and
            // the label shows stop 0's value from WheelCreditvalues. The press after 29 wraps back
            // to -1 and the default label.
            _iCheatWheelIndex++;
            if (_iCheatWheelIndex > 29)
            {
                _iCheatWheelIndex = -1;
                pCheatWindow.SetCheatText(_iCheatButtonID, "Cheat Wheel");
                pCheatWindow.SetCheatTextColor(_iCheatButtonID, false);

            }
            else
            {
                pCheatWindow.SetCheatTextColor(_iCheatButtonID, true);
                pCheatWindow.SetCheatText(_iCheatButtonID, "Wheel " + _iCheatWheelIndex + "Stop :" + WheelCreditvalues[_iCheatWheelIndex]);
            }
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            // Paycharts are loaded on demand from the folder named in SlotInfo.
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();
            m_pPaychartObject.SetPaychartOpenSound(null);
            // Turns off the paychart open sound and sets the payglass area to coordinate rect 9.
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_DiamondHeat.coordLoader_DiamondHeat.GetRect(9));
        }

        public override void HandleShowPaycharts(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
            // Info text is turned off while paycharts show and turned back on in
            // HandleReturnToGamePaychart.
            _infoText.SetEnabled(false);
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            _infoText.SetEnabled(true);
            // Also hides the thanks-for-playing banner, so it does not reappear after leaving the
            // paychart.
            _sprite_ThanksforPlaying.SetFadeLevel(0);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void InitInfotexts()
        {
            // Three frames on point 7 with one line and three frames in HydraInfotext. Each starts
            // at fade 0 and is shown only through the transition delegates.
            _sprite_InfoText = new PhantomSprite[3];
            _infoText = new HydraInfotext(1, 3);

            int i;
            for (i = 0; i < 3; i++)
            {
                _sprite_InfoText[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DiamondHeat.texture_InfoText[i], _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint(7), 0);
                _sprite_InfoText[i].SetFadeLevel(0);
                _infoText.AddInfotextSpriteAndTransitionDelegates(_sprite_InfoText[i], TransInInfotext, TransOutInfotext);
            }

            // The info text checks for updates on SPIN_STARTED events.
            _infoText.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
        }

        /// <summary>
        /// Fades the frame in over 150 ms and moves it from _point_Startpos to _point_Endpos over
        /// 500 ms. It reports 200 ms as the transition length, so the move is still running when
        /// that time is returned.
        /// </summary>
        protected float TransInInfotext(PhantomSprite pSprite, float fStartTime, int iIndex)
        {
            float fTransitionStartTime = fStartTime;

            pSprite.QueueFade(fTransitionStartTime, 0.0f, 1.0f, 150);
            pSprite.SetMidPosition(_point_Startpos);
            pSprite.QueueMove(fTransitionStartTime, _point_Endpos, 500);

            fTransitionStartTime += 200;

            return fTransitionStartTime - fStartTime;
        }

        /// <summary>
        /// Fades the frame out over 400 ms and returns that same 400 ms as its length.
        /// </summary>
        protected float TransOutInfotext(PhantomSprite pSprite, float fStartTime, int iIndex)
        {
            float fTransitionStartTime = fStartTime;

            pSprite.QueueFade(fTransitionStartTime, 1.0f, 0, 400);
            fTransitionStartTime += 400;

            return fTransitionStartTime - fStartTime;
        }

        protected override void InitSymbolLists()
        {
            HydraSymbol sym;
            int i;
            
            // Every symbol gets the width and height of the MAIN_SYMBOL rect.
            PhantomRect symRect = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetRect((int)RectsDiamondHeat.MAIN_SYMBOL);

            float fHeight = symRect.h;
            float fWidth = symRect.w;

            for (i = 0; i < 12; i++)
            {
                sym = new HydraSymbol(i, _assetMap_DiamondHeat.animTileMap_MainStaticSymbols[i], fWidth, fHeight);
                symbol_Main[i] = sym;
            }

            // Marks the free game symbol as a bonus symbol; SetWinningLinesForBonus collects
            // exactly such symbols into the bonus line.
            symbol_Main[(int)SymbolsDiamondHeat.SYM_FREEGAME].SetIsBonusSymbol(true);

        }

        /// <summary>
        /// Builds a mechanical payline renderer from three dimmer sprites, all starting at fade 0.
        /// </summary>
        HydraPaylineRenderer GetPaylineRenderer(int iSetID)
        {
            PhantomSprite[] paylineSprites;
            paylineSprites = new PhantomSprite[3];
            for (int i = 0; i < paylineSprites.Length; i++)
            {
                paylineSprites[i] = new PhantomSprite();
                paylineSprites[i].CreateFromPhantomTexture(_assetMap_DiamondHeat.texture_SymbolDimmer);
                paylineSprites[i].SetFadeLevel(0);
            }
            HydraPaylineRendererMechanical pPaylineRenderer = new HydraPaylineRendererMechanical(paylineSprites,null,null,null, new PhantomRect());

            pPaylineRenderer.SetPaylineThickness(10);
            pPaylineRenderer.ScaleOfPaylineOverlay = 10;
            pPaylineRenderer.FadeDuration = 100;
            pPaylineRenderer.TimesToHighlightLine = 1;
            // Cycle interval = fade 100 × 1 + highlights 1 × 200 = 300 ms.
            pPaylineRenderer.PaylineCycleInterval = (pPaylineRenderer.FadeDuration * 1) + (pPaylineRenderer.TimesToHighlightLine * 200);
            pPaylineRenderer.FlashTogetherThreshold = 1;

            return pPaylineRenderer;
        }

        public override float GetPaylineCycleInterval()
        {
            // The game reports a fixed 1500 ms payline cycle interval regardless of the renderer
            // settings.
            return 1500;
        }

        /// <summary>
        /// Maps reel 0, 1 and 2 to their window rects. Any other ID returns the unit rect (0, 0, 1,
        /// 1).
        /// </summary>
        protected PhantomRect GetRectForReel(int iReelID)
        {
            PhantomRect retVal = new PhantomRect(0, 0, 1, 1);
            switch (iReelID)
            {
                case 0:
                    retVal = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetRect((int)RectsDiamondHeat.WINDOW_REEL1);
                    break;
                case 1:
                    retVal = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetRect((int)RectsDiamondHeat.WINDOW_REEL2);
                    break;
                case 2:
                    retVal = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetRect((int)RectsDiamondHeat.WINDOW_REEL3);
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Gives every reel of the set the free or base speed constant, chosen by set ID; both
        /// constants are currently equal.
        /// </summary>
        private void SetReelSpinSpeed(int reelsetID)
        {
            HydraSlotReel hSlotReel;
            for (int i = 0; i < 3; i++)
            {
                hSlotReel = pListReelSets[reelsetID].GetHydraSlotReel(i);
                if (reelsetID == (int)(ReelSets.FREESPIN))
                {
                    hSlotReel.SetStandardReelSpinSpeed(_fFreeReelspinSpeed);
                }
                else
                {
                    hSlotReel.SetStandardReelSpinSpeed(_fBaseReelspinSpeed);
                }
            }
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();

            // Both sets share symbols and payline shapes but take their own reel probabilities
            // from the math model. Only the base set is switched on at start.
            InitReelSet((int)ReelSets.BASE_GAME, m_iBetPerLine, symbol_Main, _assetMap_DiamondHeat.PayLineConfig_DiamondHeat.GetPaylineShapes(), null, _mathModel_DiamondHeat.GetReelProbsForSet((int)ReelSets.BASE_GAME));
            InitReelSet((int)ReelSets.FREESPIN, m_iBetPerLine, symbol_Main, _assetMap_DiamondHeat.PayLineConfig_DiamondHeat.GetPaylineShapes(), null, _mathModel_DiamondHeat.GetReelProbsForSet((int)ReelSets.FREESPIN));
            ToggleReelSet((int)ReelSets.BASE_GAME, true);
        }

        /// <summary>
        /// pListReelSets is later indexed by set ID, so sets must be initialised in ID order, as
        /// InitReelSets does for BASE_GAME then FREESPIN.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            HydraReelSet pReelSet;

            pReelSet = new DiamondHeatReelSet(ShowAsCash);

            // Reel landing, line re-sorting and multiplier lookups are routed back to this class's
            // overrides through these delegates.
            pReelSet.AttachResortWinningLinesDelegate(ResortWinningLines);
            pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

            pReelSet.SetReelSetID(iSetID);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);

            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            pReelSet.UsesPayoutEvaluator = true;
            pReelSet.AttachPaylineRenderer(GetPaylineRenderer(iSetID));


            // Built from the first symbol's height and the mechanical overlay composition.
            // ReturnAlteredMechanicalOverlays supplies one overlay group per reel index.
            _threeReelAdvancedSettings = new InitMechSlotGameAdvancedSettings(symbols[0].GetSymbolHeight(),_assetMap_DiamondHeat.aeComp_MechOverlays,null, false, -1f);
      

            for (int i = 0; i < 3; i++)
            {             
                HydraSlotReelMechanical pReel;                
                pReel = new HydraSlotReelMechanical(i, symbols, reelProbs[i], 3, GetRectForReel(i));
                if (i == 0)
                {
                    // Reel 0 passes 1 as the second overlay argument and reels 1 and 2 pass 0.
                    pReel.SetReelStripOverlays(_threeReelAdvancedSettings.ReturnAlteredMechanicalOverlays()[i],1);
                }
                else
                {
                    pReel.SetReelStripOverlays(_threeReelAdvancedSettings.ReturnAlteredMechanicalOverlays()[i],0);
                }
                
                           
                // No random start offset, no wind-up, zero bounce height and direct symbol sizing,
                // at the same 0.0072 spin speed as the speed constants.
                pReel.RandYOffsetForReel = 0;          
                pReel.SetDoesReelWindUpBeforeSpinning(false);
                pReel.SetStandardReelSpinSpeed(0.0072f);
                pReel.SetBounceHeight(0f, 0f,0f);
                pReel.fBouncePixelsPerSecond = 0.00015f;
                pReel.SetUseDirectSymbolSizeOption(true);
                pReelSet.Add(pReel);
            }

            // Sets start inactive and hidden; ToggleReelSet turns on whichever one is in play.
            pReelSet.SetIsActive(false);
            pReelSet.SetIsVisible(false);

            pReelSet.SetDoBroadcastLineInfo(true);
            pReelSet.SetMathModel((DiamondHeatMathModel)mathModel);
            pReelSet.Init();

            pListReelSets.Add(pReelSet);
        }

		public override void InitCelebrations()
		{
            base.InitCelebrations();
            pSlotCelebrationManager = new DiamondHeatCelebration(true);

            // Win amounts and count-up times are paired by index; for example 25 goes with 2166 ms
            // and 97 with 2595 ms. The last amount, 10000000, goes with 160948 ms.
            int[] winnings = new int[] { 0, 25, 97, 161, 281, 520, 800, 1000, 10000000 };
            float[] counttimes = new float[] { 963f, 2166f, 2595f, 4380f, 9709f, 26200f, 34924f, 80200f, 160948f };


            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winnings, counttimes);
            // Bang-up tiers do not change with bet level, and trailing audio plays after bang-ups.
            pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
            pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);
            pSlotCelebrationManager.InitBaseSamples(_assetMap_DiamondHeat.samples_BaseGame_BangUps, null);
            pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(0f);


            pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_DiamondHeat.sample_DH_FGLoop_01, 
                                                        _assetMap_DiamondHeat.sample_DH_CreditRackSync_01, 
                                                        _assetMap_DiamondHeat.sample_DH_CreditRackStop_01);
            // Big win and huge win thresholds are set to 20 and 50.
            pSlotCelebrationManager.SetThreshold(CelebrationTypes.BIG_WIN, 20);
            pSlotCelebrationManager.SetThreshold(CelebrationTypes.HUGE_WIN, 50);

            ((DiamondHeatCelebration)pSlotCelebrationManager).SetBigWinAssets(_sprite_BigWin_Particle, _sprite_BlackBG_Celebration);


		}


        /// <summary>
        /// Called as each reel of a set lands. It records marks (free spins only) and jackpot
        /// symbols, plays stop sounds, and chains the next reel's stop.
        /// </summary>
        public override void HandleReelLandedEvent(int  reelSetID, int reelID)
        {          
            float fEffectDelay;
            fEffectDelay = (float)PhantomUtil.PhantomGetTimeMS();
            int iBehind = reelID + 1;
            int iMin = 2;
            // Marks are only collected during free spins, matching the free-spin check in
            // AddPrePayBonusRoundsToQueue.
            if (IsDoingFreeSpins)
            {
                CheckForWaterMark(reelSetID, reelID);
            }
            CheckForJackPotSymbolk(reelSetID, reelID);
            _assetMap_DiamondHeat.sample_ReelStop_SmallVibration.Play();

            // This fixed the reel behind off being stopped
            if (reelID < iMin)
            {
                // Reels 0 and 1 ask the next reel to stop with 350 passed. For example, reel 0
                // landing stops reel 1, reel 1 landing stops reel 2, and reel 2 landing stops
                // nothing further.
                pListReelSets.At(reelSetID).StopReel(iBehind, 350);
            }

            // Reads from the set for the current mode rather than the reelSetID argument. The
            // symbol taken is the landed reel's row numbered like the reel ID.
            HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSetID());
            HydraSymbol reelSymbol = reelSet.GetReel(reelID).GetReelSymbol(reelID);

            // Base game index 9: the USpin animation and particle fade in over 300 ms and start
            // animating, with the anticipation sound, once the fade ends.
            if (reelSymbol.GetIndex() == 9 && (!IsDoingFreeSpins))
            {
                _sprite_Sym_Uspin.SetMidPosition(_point_ReelParticle.x, _point_ReelParticle.y - .05f);
                _sprite_Sym_Uspin.QueueFade(fEffectDelay, 1, 300);
                _sprite_Sym_Uspin.QueueStartAnimation(fEffectDelay + 300);

                _sprite_Particle_USpin.SetMidPosition(_point_ReelParticle.x, _point_ReelParticle.y - 0.05f);
                _sprite_Particle_USpin.QueueFade(fEffectDelay, 1, 300);
                _sprite_Particle_USpin.QueueStartAnimation(fEffectDelay + 300);

                _sprite_Particle_USpin.QueuePlaySound(fEffectDelay + 300, _assetMap_DiamondHeat.sample_BTH_USpinAnt_01);

            }
            // Free game index 10: shown at once, then both sprites fade out over 500 ms after the
            // animation's asset duration has elapsed.
            if (reelSymbol.GetIndex() == 10 && IsDoingFreeSpins)
            {
                _sprite_FGSym_Uspin.SetMidPosition(_point_ReelParticle.x, _point_ReelParticle.y);
                _sprite_FGSym_Uspin.SetFadeLevel(1);
                _sprite_FGSym_Uspin.QueueStartAnimation(fEffectDelay);


                _sprite_Particle_USpin.SetMidPosition(_point_ReelParticle.x, _point_ReelParticle.y - 0.05f);
                _sprite_Particle_USpin.SetFadeLevel(1);
                _sprite_Particle_USpin.QueueStartAnimation(fEffectDelay);

                _sprite_Particle_USpin.QueuePlaySound(fEffectDelay, _assetMap_DiamondHeat.sample_BTH_USpinAnt_01);

                _sprite_FGSym_Uspin.QueueFade(fEffectDelay + _sprite_FGSym_Uspin.GetAEComp().GetAssetDuration(), 0, 500);
                _sprite_Particle_USpin.QueueFade(fEffectDelay + _sprite_FGSym_Uspin.GetAEComp().GetAssetDuration(), 0, 500);
            }
            assetMap_HydraBase.pSample_reelstop.Play();

        }

        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            // Advances the wheel bonus every frame, even when no wheel is shown.
            _diamondHeat_WheelBonus.UpdateWheelBonus();

            _diamondHeat_WheelBonus.WheelUpdate();

            _sprite_DummyTimer.Update();
            _sprite_Sym_Uspin.Update();
            _sprite_FGSym_Uspin.Update();
            _sprite_FG_PressToStart.Update();
            _sprite_BonusInfo.Update();
            _sprite_BlackBG_Celebration.Update();
            _sprite_BlackBG_FreeGame.Update();

            // Ticks the free game count-up with penny denomination and the current bet per line.
            _accum_FreeGameTally.Update(SlotMachineDenominations.PENNY, ShowAsCash, m_iBetPerLine);

            _sprite_USpinStarts_Banner.Update();
            _sprite_Winner.Update();

            // Meters Frame
            _sprite_BG_JP_Meter.Update();
            _sprite_FG_Multipler_Meter.Update();
            _sprite_FG_Reamining.Update();


            int i;
            // Updates all five count sprites; only the one made visible shows.
            for( i = 0;i < _sprites_MultiplierCount.Length;i++)
            {
                _sprites_MultiplierCount[i].Update();
            }
        }

        /// <summary>
        /// Later draws cover earlier ones, so the dark layers, press-to-start and bonus info drawn
        /// after the wheel appear on top of it.
        /// </summary>
        public override void RenderGameOverlay()
        {
            int i;
           
            base.RenderGameOverlay();

            _sprite_Reel_Border.Draw();
            _sprite_Reel_Curve.Draw();
            _sprite_Reel_Shadow.Draw();

            for(i = 0;i < _sprite_particle_FG_Reel.Length;i++)
            {
                _sprite_particle_FG_Reel[i].Draw();
            }

            _sprite_FGAward_Font.Draw();
            _sprite_FGWin_Font.Draw();
            _sprite_FG_Remaining_Font.Draw();

            // Meters Frame
            _sprite_BG_JP_Meter.Draw();
            _sprite_JPFont.Draw();
            _sprite_Winner.Draw();

            _sprite_Particle_USpin.Draw();
            _sprite_Sym_Uspin.Draw();
            _sprite_FGSym_Uspin.Draw();
            _sprite_FG_Multipler_Meter.Draw();

            // Loops over the marker array length to draw the animated copies; both arrays hold
            // three sprites.
            for (i = 0; i < _sprites_WaterMarks.Length; i++)
            {
                _sprites_WaterMark_Anim[i].Draw();
            }

            _sprite_FG_Reamining.Draw();

            for (i = 0; i < _sprites_MultiplierCount.Length; i++)
            {
                _sprites_MultiplierCount[i].Draw();
            }

            _sprite_USpinStarts_Banner.Draw();

            _spriteTransitionHelper.Draw();

            // The wheel is drawn inside pWheelRect, so while sliding in only the part covered by
            // the moving rect shows.
            DrawUtils.AddClipRect(pWheelRect);

            _diamondHeat_WheelBonus.WheelDraw();

            DrawUtils.RemoveLastClipRectAdded();

            _sprite_BlackBG_Celebration.Draw();
            _sprite_BlackBG_FreeGame.Draw();
            _sprite_FG_PressToStart.Draw();
            _sprite_BonusInfo.Draw();
            _sprite_DummyTimer.Draw();
            _sprite_Multiplier_Particle.Draw();


        }


        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();

            // The symbol snapshot sprites are updated here and again in RenderSymbolOverlayLayer.
            _spriteTransitionHelper.Update();
            foreach (PhantomSprite s in _sprites_Active_Sym_Sprites)
            {
                s.Update();
            }

            _sprite_Multiplier_Particle.Update();
            // During the slide the clip rect follows _spriteTransitionHelper. Its height is held
            // at 0.995 whenever the 1 by 1 rect reaches height 1.
            if(_bIsWheelMoving)
            {
                pWheelRect = pWheelRect.CreateRectFromCenterCoord(_spriteTransitionHelper.GetMidPositionX(),_spriteTransitionHelper.GetMidPositionY(), 1, 1);
                if(pWheelRect.h >= 1)
                {
                    pWheelRect.h = .995f;
                }
           
            }
            

        }

        public override void RenderReelPlateLayer()
        {
            // The extra background is drawn before the base plate so the base layers sit on top of
            // it.
            _sprite_ExBG.Draw();
            base.RenderReelPlateLayer();
            _sprite_Reel_Plate.Draw();

            // The thanks banner is drawn on the plate layer, under symbols and overlays.
            _sprite_ThanksforPlaying.Draw();
        }

        public override void UpdateReelPlateLayer()
        {
            _sprite_ExBG.Update();
            base.UpdateReelPlateLayer();

            int i = 0;
            _sprite_Reel_Plate.Update();
            _sprite_Reel_Border.Update();
            _sprite_Reel_Curve.Update();
            _sprite_Reel_Shadow.Update();

            for (i = 0; i < _sprite_particle_FG_Reel.Length; i++)
            {
                _sprite_particle_FG_Reel[i].Update();
            }

            _sprite_Particle_USpin.Update();
            _sprite_ThanksforPlaying.Update();

            for (i = 0; i < _sprites_WaterMarks.Length; i++)
            {
                _sprites_WaterMarks[i].Update();
                _sprites_WaterMark_Anim[i].Update();
            }

            _sprite_FGAward_Font.Update();
            _sprite_FGWin_Font.Update();
            _sprite_FG_Remaining_Font.Update();

            // Updates the jackpot font here so it animates with the plate layer, although it is
            // drawn in RenderGameOverlay.
            _sprite_JPFont.Update();
        }

        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();
            _infoText.Draw();
        }

        public override void UpdateGameLogoAndInfoBanners()
        {
            base.UpdateGameLogoAndInfoBanners();
            _infoText.Update();
        }

        public override void FadeToFreeSpinReelPlate(float fDuration)
        {
            base.FadeToFreeSpinReelPlate(fDuration);
            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();
            // Fades the extra background from 1 to 0 over the same duration the base class uses
            // for the free spin plate.
            _sprite_ExBG.QueueFade(fStartTime, 1, 0, fDuration);
        }

        public override void FadeBackToBaseReelPlate(float fDuration)
        {
            base.FadeBackToBaseReelPlate(fDuration);
            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();
            // The reverse fade, 0 to 1, for the return to the base plate.
            _sprite_ExBG.QueueFade(fStartTime, 0, 1, fDuration);
        }

        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            // Clip rect spans from reel 1's top-left to reel 3's bottom-right, so snapshot sprites
            // are cut off at the reel window.
            DrawUtils.AddClipRect(GetRectForAllReels());

            foreach (PhantomSprite s in _sprites_Active_Sym_Sprites)
            {
                s.Draw();
            }
            DrawUtils.RemoveLastClipRectAdded();

            foreach (PhantomSprite s in _sprites_Active_Sym_Sprites)
            {
                s.Update();
            }

            // During a big win the dummy frame layers are drawn over the celebration. The first
            // frame builds the dimmed symbol snapshot at fade 0.15 and sets _bSetBinWinSprites.
            if(((DiamondHeatCelebration)pSlotCelebrationManager).bIsBigWinTrriggered)
            {
                _sprite_Reel_Border_Dummy.Draw();
                _sprite_Reel_Curve_Dummy.Draw();
                _sprite_Reel_Plate_Dummy.Draw();
                _sprite_Reel_Shadow_Dummy.Draw();

                _sprite_Reel_Border_Dummy.Update();
                _sprite_Reel_Curve_Dummy.Update();
                _sprite_Reel_Plate_Dummy.Update();
                _sprite_Reel_Shadow_Dummy.Update();

                if (!_bSetBinWinSprites)
                {
                    _bSetBinWinSprites = true;
                    SetFadeForCelebration(0.15f);
                }
            }

        }

        /// <summary>
        /// The symbol overlay layer is drawn after the celebration layers, so the big win snapshot
        /// and dummy frames sit above them. Credit, dashboard and border layers come after all of
        /// these.
        /// </summary>
        protected override void RenderGameLayers()
        {
            RenderReelPlateLayer();
            RenderCelebrationWinMeters();
            RenderGameLogoAndInfoBanners();
            RenderPreSymbolLayer();
            RenderSymbolsLayer();
            RenderCasinoLayer();
            RenderPaylineLayer();
            RenderPaylineOverlayLayer();


            RenderGameOverlay();
            RenderCelebrations();
            RenderCelebrationsOverlayLayer();
            RenderSymbolOverlayLayer();
            RenderCreditAndBetInformation();
            RenderDashboardInformationText();
            RenderChangeBetWarningInterface();

            RenderBorderLayer();


        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            #region USpint

            // Replaces the base reel plate sprite with this game's background composition at the
            // screen centre.
            spriteReelPlate  = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Background, new PhantomPoint(), 1);
            spriteReelPlate.SetMidPosition(_CENTER);


            _sprite_ExBG  = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_ExBackground, _CENTER, 1);
            _sprite_Reel_Plate  = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Reel_BG, _CENTER, 1);

            _sprite_Reel_Border  = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Reel_Border, _CENTER, 1);
            _sprite_Reel_Curve    = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Reel_Curve, _CENTER, 1);
            _sprite_Reel_Shadow   = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Reel_Shadow, _CENTER, 1);

            _sprite_BG_JP_Meter   = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_BG_JackPotMeter, _CENTER, 1);
            // Meters and overlays created with a last argument of 0 start hidden; those created
            // with 1 start visible.
            _sprite_FG_Multipler_Meter   = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_FG_Multiplier, _CENTER, 0);
            _sprite_FG_Reamining   = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_FG_Reamining, _CENTER , 0);


            _sprite_particle_FG_Reel = new PhantomSprite[3];

            for (int i = 0; i < _sprite_particle_FG_Reel.Length; i++)
            {
                // Each reel frame particle is a clone, so the three reels play independent
                // particle systems.
                _sprite_particle_FG_Reel[i] =
                    PhantomSpriteFactory.CreateParticleSprite(_assetMap_DiamondHeat.particle_FGReelFrame, _CENTER, 0, true, true).Clone();
            }
            _sprite_Particle_USpin =
                PhantomSpriteFactory.CreateParticleSprite(_assetMap_DiamondHeat.particle_USpinSymbol, _CENTER, 0, true, true);

            
            _sprites_WaterMarks = new PhantomSprite[3];
            _sprites_WaterMark_Anim = new PhantomSprite[3];
            _sprites_MultiplierCount = new PhantomSprite[5];

            // Multiplier Sprites
            for (int i = 0; i < _sprites_MultiplierCount.Length; i++)
            {
                _sprites_MultiplierCount[i] = 
                    PhantomSpriteFactory.CreateTextureSprite(_assetMap_DiamondHeat.texture_Watermark_Count[i], _CENTER,0);
            }

            for (int i = 0; i < _sprites_WaterMarks.Length; i++)
            {
                // Each marker animation gets its own cloned composition with its own particle
                // sprite in layer 1. Attached layers animate together with the composition.
                PhantomSprite particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_DiamondHeat.particle_WaterWark, _CENTER, 1, false, false);
                _sprites_WaterMarks[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DiamondHeat.texture_Watermark_Sym, _CENTER, 0);
                _sprites_WaterMark_Anim[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Sym_WaterMark.Clone(), _CENTER, 0);
                _sprites_WaterMark_Anim[i].GetAEComp().ReplaceLayerWithPhantomSprite(1, particle, false);
                _sprites_WaterMark_Anim[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            _sprite_ThanksforPlaying  = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DiamondHeat.texture_ThanksforPlaying, _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint(7), 0);
            _sprite_Multiplier_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_DiamondHeat.particle_Multiplier, _CENTER, 0,true, true);

            
            #endregion

            #region WheelBonus


            // Info text slides from half a screen left of point 7 to point 7.
            _point_Endpos = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint(7);
            _point_Startpos = _point_Endpos;
            _point_Startpos.x -= .5f;

            _sprites_Symbol_Textures = new PhantomSprite[12][];

            // Array of Running Id's for each symbol;
            _active_Sym_Sprites_RunningId = new int[12];

            _sprite_FG_PressToStart  = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_FG_PressToStart, _CENTER, 0);
            _sprite_BonusInfo  = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_BonusInfo, _CENTER, 0);
            // Layer 0 of the bonus info and press-to-start compositions is disabled.
            _sprite_BonusInfo.GetAEComp().SetLayerDisabled(0,true);
            _sprite_FG_PressToStart.GetAEComp().SetLayerDisabled(0,true);


            _sprite_BlackBG_FreeGame  = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DiamondHeat.texture_BlackBG, _CENTER, 0);
            // The dark layers are scaled by 9; the celebration one is first sized to the main game
            // window.
            _sprite_BlackBG_FreeGame.SetScale(9);
            _sprite_BlackBG_Celebration = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _CENTER, 0);
            PhantomRect rWindow = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetRect((int)RectsDiamondHeat.MAIN_GAME_WINDOW);

            _sprite_BlackBG_Celebration.SetDesiredDimensions(rWindow.w, rWindow.h);
            _sprite_BlackBG_Celebration.SetScale(9);


            _sprite_Sym_Uspin  = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_BGSym_USpin, _CENTER, 0);
            _sprite_FGSym_Uspin  = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_FGSym_USpin, _CENTER, 0);

            // Jackpot text sits at the SPIN_BASE point at half scale and starts visible. The free
            // game fonts start hidden.
            _sprite_JPFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_DiamondHeat.font_JackpotFont,
                                                                    _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint((int)PointsDiamondHeat.SPIN_BASE),
                                                                    1,"",1);
            _sprite_JPFont.SetScale(.5f);
            _sprite_FGWin_Font = PhantomSpriteFactory.CreateFontSprite(_assetMap_DiamondHeat.font_FreeGame_WinAmount,
                                        _CENTER,0,"", 1);

            _sprite_FG_Remaining_Font = PhantomSpriteFactory.CreateFontSprite(_assetMap_DiamondHeat.font_FreeGame_Remaining,  
                                                                    _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint((int)PointsDiamondHeat.SPIN_BASE),
                                                                    0, "", 1);
            _sprite_FGAward_Font =  PhantomSpriteFactory.CreateFontSprite(_assetMap_DiamondHeat.font_FreeGame_Award,
                                                                          _CENTER,1, "", 1);

            // The remaining and win fonts are placed into layers 1 and 2 of the remaining meter
            // composition, so they move with the meter's slide.
            _sprite_FG_Reamining.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprite_FG_Remaining_Font, false);
            _sprite_FG_Reamining.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprite_FGWin_Font, false);

            _sprite_FG_Remaining_Font.SetScale(.5f);
            _sprite_FGWin_Font.SetScale(.5f);

            // The accumulator writes its running value into the free game win font, using
            // abbreviated money strings.
            _accum_FreeGameTally = new CreditAccumulator(_sprite_FGWin_Font);
            _accum_FreeGameTally.SetUsesAbbreviatedMoneyString(true);
            _accum_FreeGameTally.ShowAsCash = ShowAsCash;

            _rWheelRect = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetRect((int)RectsDiamondHeat.WHEEL_POS);
            _rWheelRect.y = -.12f;


            _sprite_DummyTimer = new PhantomSprite();


            #region Winning Symbols



            _sprites_Symbol_Textures = new PhantomSprite[12][];

            // Array of Running Id's for each symbol;
            _active_Sym_Sprites_RunningId = new int[12];

            // Resets each symbol's running index to 0 and fills nine texture sprites per symbol
            // for the snapshots.
            for (int i = 0; i < 12; i++)
            {
                _active_Sym_Sprites_RunningId[i] = 0;
                _sprites_Symbol_Textures[i] = new PhantomSprite[9];
                for (int j = 0; j < 9; j++)
                {


                    _sprites_Symbol_Textures[i][j] =
                        PhantomSpriteFactory.CreateTextureSprite(_assetMap_DiamondHeat.texture_MainSymbols[i], new PhantomPoint(), 0);
                }
            }

            _sprites_Active_Sym_Sprites = new List<PhantomSprite>();
            _points_Active_Sym_Sprites_Position = new List<PhantomPoint>();

            #endregion

            // Winner animation replaces the jackpot text after three middle-stop jackpot symbols;
            // the banner announces the wheel.
            _sprite_Winner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Winner, _CENTER, 0);
            _sprite_USpinStarts_Banner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_USPIN_PressToStart, _CENTER, 0);

            #endregion

            ResetWheelRect();


            // Created from the wheel background composition at fade 0; it serves only as a moving
            // position for the clip rect.
            _spriteTransitionHelper = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Wheel_BG, new PhantomPoint(), 0);



            _sprite_BigWin_Particle = new PhantomSprite[2];
            _sprite_BigWin_Particle[0] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_DiamondHeat.particle_BigWinCoin[0],_CENTER,0,true,true);
            _sprite_BigWin_Particle[1] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_DiamondHeat.particle_BigWinCoin[1],_CENTER,0,true,true);

            // Clones, so fading the dummy frame for a celebration leaves the live frame sprites
            // unchanged.
            _sprite_Reel_Plate_Dummy = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Reel_BG.Clone(), _CENTER, 0);
            _sprite_Reel_Border_Dummy = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Reel_Border.Clone(), _CENTER, 0);
            _sprite_Reel_Curve_Dummy = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Reel_Curve.Clone(), _CENTER, 0);
            _sprite_Reel_Shadow_Dummy = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DiamondHeat.aeComp_Reel_Shadow.Clone(), _CENTER, 0);
        }

        void ResetWheelRect()
        {
            // Gives the wheel clip a new rect before the wheel is first shown.
            pWheelRect = new PhantomRect();
            pWheelRect.CreateRectFromCenterCoord(-.5f, -.5f, 1, 1);

        }

        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);
            // Keeps the jackpot meter in step with the new bet.
            UpdateJackpotText();
        }

        private void UpdateJackpotText()
        {          
            // Shows _lProgMeterMultipers × bet per line in pennies. For example, 10000 × 2 =
            // 20000, and the formatting flag is set when bet per line is 100 or more.
            _sprite_JPFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies((_lProgMeterMultipers * m_iBetPerLine), false, m_iBetPerLine >= 100, false, 1, ShowAsCash));
        }

        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            // In free spins, finishes any running tally and takes one off the remaining count
            // before the next spin.
            if(IsDoingFreeSpins)
            {
                _accum_FreeGameTally.AwardRemainingCredits();
                UpdateFreeSpinCounts();
            }
            _sWaterMarkPos.Clear();
            _bIsWaterMark = false;
            // After a jackpot spin, hides the winner animation and shows the meter again.
            if(_bIsJackpotcompleted)
            {
                _bIsJackpotcompleted = false;
                _sprite_JPFont.SetFadeLevel(1);
                _sprite_Winner.SetFadeLevel(0);
            }

            // Drops the big win snapshot and returns dummy frames, overlays and rebuilt symbol
            // sprites to fade 0.
            if(_bSetBinWinSprites)
            {
                _bSetBinWinSprites = false;
                _sprites_Active_Sym_Sprites.Clear();
                _points_Active_Sym_Sprites_Position.Clear();
                SetFadeForCelebration(0);
            }
        }

        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            if (IsDoingFreeSpins)
            {
                _accum_FreeGameTally.AwardRemainingCredits();
            }
            // Clears the middle-stop jackpot count so the next spin starts counting from zero.
            SymbolCount = 0;
        }

        public override void PreSpinCleanUp()
        {
            base.PreSpinCleanUp();
            // After a completed wheel, restarts info text from its first frame and hides the
            // thanks banner.
            if(_bIsWheelCompleted)
            {
                _bIsWheelCompleted = false;
                _infoText.SetEnabled(true);
                _infoText.ResetToFirstFrame();
                _sprite_ThanksforPlaying.SetFadeLevel(0);
            }
        }

        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();          
            if(IsDoingFreeSpins)
            {
                _accum_FreeGameTally.AwardRemainingCredits();
            }

            // Stops the anticipation sound left over from a free spin's landing effect.
            if(_assetMap_DiamondHeat.sample_BTH_USpinAnt_01.IsPlaying() && IsDoingFreeSpins)
            {
                _assetMap_DiamondHeat.sample_BTH_USpinAnt_01.Stop();
            }
            // Same snapshot teardown as ResetSpinBasedVariables, done here once line cycling ends.
            if (_bSetBinWinSprites)
            {
                _bSetBinWinSprites = false;
                _sprites_Active_Sym_Sprites.Clear();
                _points_Active_Sym_Sprites_Position.Clear();
                SetFadeForCelebration(0);
            }
        }

        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            // Tears down the big win snapshot before dragging, since the real reels move under it.
            if (_bSetBinWinSprites)
            {
                _bSetBinWinSprites = false;
                _sprites_Active_Sym_Sprites.Clear();
                _points_Active_Sym_Sprites_Position.Clear();
                SetFadeForCelebration(0);
            }
            base.HandleDraggingReels(mousePos);
        }

        public override bool OkayToDoSkillStop()
        {
            bool bCanDoSkillStop = base.OkayToDoSkillStop();

            // When a skill stop is allowed during free spins, the running tally jumps to its total
            // so the meter matches the stop.
            if(bCanDoSkillStop && IsDoingFreeSpins && _accum_FreeGameTally.IsAdjusting())
            {
                _accum_FreeGameTally.AwardRemainingCredits();
            }

            return bCanDoSkillStop;
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            {
                int winningLine;
                // For each of the two reel sets, LINE_1 is the winning line. The free spin set
                // gets 101 and the base set -1, and the main wild is filtered out in both.
                for (int k = 0; k < 2; k++)
                {
                    winningLine = (int)WinningLines.LINE_1;
                    collectableInfo.SetReelSetInfo(k, winningLine, k == (int)ReelSets.FREESPIN ? 101 : -1);
                    pSlotCollectablesManager.filterTableController.SymbolFilterAdd(k, (int)SymbolsDiamondHeat.SYM_MAIN_WILD);
                }
            }
        }

        public override void RenderBonusRound()
        {
            // Draws the full game layers first so bonus visuals appear over the regular scene.
            RenderGameLayers();
            base.RenderBonusRound();
        }

        public override void InitBonus()
        {
            base.InitBonus();

            // Starts the task matching the current bonus ID. An ID not listed here, such as
            // FreeGame_Play, gets no game-specific start.
            switch (GetCurrentBonusID())
            {
                case (int)TaskDic.FreeGame_Intro:
                    {
                        InitFSIntro();
                        break;
                    }
                case (int)TaskDic.WaterMark_Animation:
                    {
                        InitWaterMarkAnimation();
                        break;
                    }
                case (int)TaskDic.Wheel_Intro:
                    {
                        InitWheelIntro();
                        break;
                    }
                case (int)TaskDic.Click_To_Continue:
                    {
                        InitClickToContinue();
                        break;
                    }
                case (int)TaskDic.Wheel_Play:
                    {
                        InitBonusWheel();
                        break;
                    }
                case (int)TaskDic.Wheel_OutTro:
                    {
                        InitWheelOutro();
                        break;
                    }
                case (int)TaskDic.FreeSpins_SetUp:
                    {
                        InitFgSetUp();
                        break;
                    }
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            // All three layer updates run during bonus tasks, since the normal update path may not
            // call them while a bonus is active.
            UpdateGameOverlayLayer();
            UpdateReelPlateLayer();
            UpdateSymbolOverlayLayer();
            switch (GetCurrentBonusID())
            {

                case (int)TaskDic.FreeGame_Intro:
                    {
                        UpdateFSIntro();
                        break;
                    }
                case (int)TaskDic.WaterMark_Animation:
                    {
                        UpdateWaterMarkAnimation();
                        break;
                    }
                case (int)TaskDic.Wheel_Intro:
                    {
                        UpdateWheelIntro();
                        break;
                    }
                case (int)TaskDic.Click_To_Continue:
                    {
                        UpdateClickToContinue();
                        break;
                    }
                case (int)TaskDic.Wheel_Play:
                    {
                        UpdateBonusWheel();
                        break;
                    }
                case (int)TaskDic.Wheel_OutTro:
                    {
                        UpdateWheelOutro();
                        break;
                    }
                case (int)TaskDic.FreeSpins_SetUp:
                    {
                        UpdateFgSetUp();
                        break;
                    }
            }

        }

        /// <summary>
        /// Queues the free game intro: HUD stays, no payline info, triggered text shown, and it
        /// runs through the payout task queue.
        /// </summary>
        private void AddFSIntroBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = true;
            bonus.iUniqueID = (int)TaskDic.FreeGame_Intro;

            bonus.fTimeToShowTriggered = 0;
            bonus.fTimeToTransitionOutOf = 0;
            bonus.m_bUsePayoutTaskQueue = true;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(bonus, theQueue);
        }

        private void InitFSIntro()
        {
            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();
            // Starts half the anticipation sound's length from now. For example, a 2000 ms sound
            // gives now + 1000 for the alarm, bonus info and dark layer.
            fStartTime += _assetMap_DiamondHeat.sample_BTH_USpinAnt_01.GetAssetDuration() / 2;

            _sprite_Sym_Uspin.QueuePlaySound(fStartTime, _assetMap_DiamondHeat.sample_AlarmLoop_1Sec);
            _sprite_BonusInfo.QueueFade(fStartTime, 1, 250);
            _sprite_BlackBG_FreeGame.QueueFade(fStartTime, 1, 250);

            // Bonus info fades out 500 ms before the alarm ends, and press-to-start begins at that
            // same moment. With a 3000 ms alarm, both happen 2500 ms after the alarm starts.
            _sprite_BonusInfo.QueueFade(fStartTime + (_assetMap_DiamondHeat.sample_AlarmLoop_1Sec.GetAssetDuration() - 500), 0, 250);
            fStartTime += _assetMap_DiamondHeat.sample_AlarmLoop_1Sec.GetAssetDuration() - 500;

            _sprite_FG_PressToStart.QueueFade(fStartTime, 1, 0);
            _sprite_FG_PressToStart.QueueStartAnimation(fStartTime);

            // The wait sound is queued with looping, alongside the push-to-start voice line.
            _sprite_Sym_Uspin.QueuePlaySound(fStartTime, _assetMap_DiamondHeat.sample_DH_Wait_02,true);
            _sprite_Sym_Uspin.QueuePlaySound(fStartTime, _assetMap_DiamondHeat.sample_BTH_VO_PushToStart_01);

            // One second after press-to-start appears, UpdateFSIntro begins accepting a click.
            _sprite_DummyTimer.QueueDummyAction(fStartTime, 1000);
        }

        private void UpdateFSIntro()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();

                // A mouse release, or insta spins, starts free games: the reel sets switch, the
                // wait loop stops, intro visuals hide, and CheckPayoutStatus moves to the next
                // queued task.
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    _infoText.SetEnabled(false);
                    CalibrateFreeSpinsInternal();
                    _assetMap_DiamondHeat.sample_DH_Wait_02.Stop();
                    _sprite_FG_PressToStart.QueueFade(fStartTime, 0, 0);
                    _sprite_BlackBG_FreeGame.QueueFade(fStartTime, 0, 0);
                    // Play sample_DH_fx_ButtonPush_01 to Start Free Games
                    _assetMap_DiamondHeat.sample_DH_fx_ButtonPush_01.Play();
                    _sprite_Sym_Uspin.SetFadeLevel(0);
                    _sprite_Particle_USpin.SetFadeLevel(0);
                    CheckPayoutStatus();
                }
            }
        }

        private void InitFgSetUp()
        {
            EnableFreeSpinAssets();
        }

        private void EnableFreeSpinAssets()
        {
            PhantomPoint startPos, endPos;
            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();

            // Hides the jackpot meter while the free game meters are up.
            _sprite_BG_JP_Meter.QueueFade(fStartTime, 0, 150);
            _sprite_JPFont.QueueFade(fStartTime, 0, 150);

            // get end position
            endPos = _sprite_FG_Multipler_Meter.GetPosition();
            // get start position
            startPos = endPos;
            // The multiplier meter slides in from 0.5 to its left; the remaining meter slides in
            // from 0.5 to its right.
            startPos.x = endPos.x - 0.5f;

            // The current count sprite is placed on the meter point and fades in once the meter's
            // 500 ms slide ends.
            _sprites_MultiplierCount[_iMultiplierCount].SetMidPosition(_point_WheelMultiplierPos);

            // Meter entry waits half of the button push sound's length.
            fStartTime += _assetMap_DiamondHeat.sample_DH_fx_ButtonPush_01.GetAssetDuration() / 2;
            _sprite_DummyTimer.QueuePlaySound(fStartTime, _assetMap_DiamondHeat.sample_BTH_MultiExplode_01);

            PhantomPoint vReelParticlePos = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint((int)PointsDiamondHeat.BASE_REEL_FRAME_POS);
            for (int i = 0; i < _sprite_particle_FG_Reel.Length; i++)
            {
                // Particle k goes to coordinate point BASE_REEL_FRAME_POS + k, shifted up 0.05,
                // and loops.
                vReelParticlePos = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint((int)PointsDiamondHeat.BASE_REEL_FRAME_POS + i);
                _sprite_particle_FG_Reel[i].SetMidPosition(vReelParticlePos.x, vReelParticlePos.y - 0.05f);
                _sprite_particle_FG_Reel[i].QueueFade(fStartTime, 0.3f, 0.0f);
                _sprite_particle_FG_Reel[i].QueueStartAnimation(fStartTime);
                _sprite_particle_FG_Reel[i].GetParticleSystem().SetLoopFlag(true);
            }

            _sprite_FG_Multipler_Meter.QueueFade(fStartTime, 1, 0);
            _sprite_FG_Multipler_Meter.QueueMove(fStartTime, startPos, endPos, 500);
            _sprites_MultiplierCount[_iMultiplierCount].QueueFade(fStartTime + 500, 1, 500);
            // get end position
            endPos = _sprite_FG_Reamining.GetPosition();
            // get start position
            startPos = endPos;
            startPos.x = endPos.x + 0.5f;

            _sprite_FGWin_Font.QueueFade(fStartTime + 500, 1, 250);
            _sprite_FG_Remaining_Font.QueueFade(fStartTime + 500, 1, 250);
            _sprite_FG_Reamining.QueueFade(fStartTime, 1, 0);
            _sprite_FG_Reamining.QueueMove(fStartTime, startPos, endPos, 500);

            _sprite_FGWin_Font.SetText(0f.ToString());
            _sprite_DummyTimer.QueueDummyAction(fStartTime, 1000);
            // The remaining count starts at the free spins granted, and the tally starts at 0.
            _iCount = (int)m_iNumberOfFreeSpins;

            _accum_FreeGameTally.iCurrentValue = 0;

            _sprite_FG_Remaining_Font.SetText(_iCount.ToString());



        }

        private void UpdateFgSetUp()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        private void DisableFreeSpinAssets()
        {
            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();
            // Free game meters and all five count sprites hide at once; the jackpot meter and text
            // return 2000 ms later.
            _sprite_BG_JP_Meter.QueueFade(fStartTime + 2000, 1, 0);
            _sprite_FG_Reamining.QueueFade(fStartTime, 0, 0);

            _sprite_FGWin_Font.QueueFade(fStartTime, 0, 0);
            _sprite_FG_Remaining_Font.QueueFade(fStartTime, 0, 0);
            _sprite_FG_Multipler_Meter.QueueFade(fStartTime, 0, 0);
            _sprite_JPFont.QueueFade(fStartTime + 2000, 1, 0);
            for (int i = 0; i < _sprites_MultiplierCount.Length; i++)
            {
                _sprites_MultiplierCount[i].QueueFade(fStartTime, 0, 0);
            }
            _accum_FreeGameTally.Reset();
        }

        /// <summary>
        /// Queues the marker animation task through the payout task queue, with no payline info.
        /// </summary>
        private void AddWaterMarkToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = true;
            bonus.iUniqueID = (int)TaskDic.WaterMark_Animation;

            bonus.fTimeToShowTriggered = 0;
            bonus.fTimeToTransitionOutOf = 0;
            bonus.m_bUsePayoutTaskQueue = true;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(bonus, theQueue);
        }

        private void InitWaterMarkAnimation()
        {
            int distance = 0;
            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();

            // Uses the reel set of the current mode to find each marked cell's screen position.
            HydraReelSet reelSet = GetAppropriateReelSet();

            if ((_sWaterMarkPos.Count > 0) && IsDoingFreeSpins && _bIsWaterMark == true)
            {
                for (distance = 0; distance < _sWaterMarkPos.Count; distance++)
                {
                    // Each mark raises the count by one. For example, count 1 with two marks goes
                    // to 2, then 3. Count 4 with one mark goes to 5 and is held at 4 by the branch
                    // below.
                    _iMultiplierCount++;
                    // Past the cap, or past the last mark sprite, the count stays at 4 and the top
                    // sprite is shown with the one below it hidden; no fly animation plays.
                    if (_iMultiplierCount > 4 || distance >= _sprites_WaterMarks.Length)
                    {
                        _iMultiplierCount = 4;

                        _sprites_MultiplierCount[_iMultiplierCount].SetMidPosition(_point_WheelMultiplierPos);
                        _sprites_MultiplierCount[_iMultiplierCount].QueueFade(fStartTime, 1, 0);
                        _sprites_MultiplierCount[_iMultiplierCount - 1].QueueFade(fStartTime, 0, 0);

                    }
                    else
                    {
                        // Animated and static marker sprites are placed on the marked cell's
                        // symbol.
                        _sprites_WaterMark_Anim[distance].SetMidPosition(reelSet.GetReel(_sWaterMarkPos[distance].reel).GetReelSymbol(_sWaterMarkPos[distance].row).GetMidPosition());
                        _sprites_WaterMarks[distance].SetMidPosition(reelSet.GetReel(_sWaterMarkPos[distance].reel).GetReelSymbol(_sWaterMarkPos[distance].row).GetMidPosition());
                        _sprites_WaterMark_Anim[distance].QueuePlaySound(fStartTime, _assetMap_DiamondHeat.sample_BTH_LogoShow_01);
                        _sprites_WaterMark_Anim[distance].QueueFade(fStartTime, 1, 0);
                        _sprites_WaterMark_Anim[distance].QueueStartAnimation(fStartTime);
                        // The fly to the meter starts 750 ms before the logo show sound ends and
                        // lasts 500 ms, after which the particle bursts at the meter.
                        fStartTime += _assetMap_DiamondHeat.sample_BTH_LogoShow_01.GetAssetDuration() - 750;

                        _sprites_WaterMark_Anim[distance].QueuePlaySound(fStartTime, _assetMap_DiamondHeat.sample_BTH_LogoMove_01);
                        _sprites_WaterMark_Anim[distance].QueueMove(fStartTime, _point_WheelMultiplierPos, 500);

                        _sprite_Multiplier_Particle.SetMidPosition(_point_WheelMultiplierPos);
                        _sprite_Multiplier_Particle.QueueFade(fStartTime + 500, 1, 0);
                        _sprite_Multiplier_Particle.QueueStartAnimation(fStartTime + 500);

                        _sprites_MultiplierCount[_iMultiplierCount].SetMidPosition(_point_WheelMultiplierPos);                  

                        fStartTime += 500;
                        _sprites_WaterMark_Anim[distance].QueueFade(fStartTime, 0, 0);
                        // When the mark arrives, the new count sprite replaces the previous one.
                        // The next mark starts 750 ms before the explode sound ends.
                        _sprites_MultiplierCount[_iMultiplierCount].QueueFade(fStartTime, 1, 0);
                        _sprites_MultiplierCount[_iMultiplierCount - 1].QueueFade(fStartTime, 0, 0);
                        _sprites_MultiplierCount[_iMultiplierCount].QueuePlaySound(fStartTime, _assetMap_DiamondHeat.sample_BTH_MultiExplode_01);
                        fStartTime += _assetMap_DiamondHeat.sample_BTH_MultiExplode_01.GetAssetDuration() - 750;
                    }
                }

            }
            // Shows the final count sprite at the end of the sequence, including when no marks
            // were animated.
            _sprites_MultiplierCount[_iMultiplierCount].QueueFade(fStartTime, 1, 0);

            // A zero-length dummy action makes the timer finish at the end time of the last mark's
            // sequence.
            _sprite_DummyTimer.QueueDummyAction(fStartTime, 0);
        }

        private void UpdateWaterMarkAnimation()
        {
            int i = 0;
            if (_sprite_DummyTimer.ActionsComplete())
            {
                for (i = 0; i < _sprites_WaterMarks.Length; i++)
                {
                    // Hides the static marker sprites before moving on.
                    _sprites_WaterMarks[i].SetFadeLevel(0);
                }
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Queues the click-to-continue step before the wheel. It shows payline info, has a 500 ms
        /// triggered time, and does not use the payout task queue.
        /// </summary>
        private void AddWheelPressToStartToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = true;

            bonus.fTimeToShowTriggered = 500;
            bonus.fTimeToTransitionOutOf = 0;
            bonus.iUniqueID = (int)TaskDic.Click_To_Continue;

            AddBonusToQueue(bonus, theQueue);
        }

        private void InitClickToContinue()
        {
            // Drops any big win snapshot so the reels are clean before the wheel announcement.
            if (_bSetBinWinSprites)
            {
                _bSetBinWinSprites = false;
                _sprites_Active_Sym_Sprites.Clear();
                _points_Active_Sym_Sprites_Position.Clear();
                SetFadeForCelebration(0);
            }

            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();

            // The banner fades in over 500 ms while free game music, loop sound and reel particles
            // are turned off. The wait loop and voice line then cue the click.
            _sprite_USpinStarts_Banner.QueueFade(fStartTime, 1f, 500);
            _sprite_USpinStarts_Banner.QueueStartAnimation(fStartTime);
            _sprite_DummyTimer.QueueDummyAction(fStartTime, 1000);

            for (int i = 0; i < _sprite_particle_FG_Reel.Length; i++)
            {
                _sprite_particle_FG_Reel[i].QueueFade(fStartTime, 0, 500);
                _sprite_particle_FG_Reel[i].SetFadeLevel(0);
            }

            pSlotCelebrationManager.StopFreeSpinMusic(0);
            _assetMap_DiamondHeat.sample_DH_FGLoop_01.Stop();


            _assetMap_DiamondHeat.sample_BTH_VO_TimeToSpin_01.Play();
            _assetMap_DiamondHeat.sample_DH_Wait_02.Loop();
        }

        private void UpdateClickToContinue()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                // After the timer, a mouse release or insta spins hides the banner and advances
                // the queue.
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {

                    _sprite_USpinStarts_Banner.SetFadeLevel(0);
                    CheckPayoutStatus();
                }
            }
        }

        private void AddWheelIntroToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = true;

            bonus.fTimeToShowTriggered = 0;
            bonus.fTimeToTransitionOutOf = 0;
            bonus.iUniqueID = (int)TaskDic.Wheel_Intro;

            AddBonusToQueue(bonus, theQueue);
        }

        private void InitWheelIntro()
        {
            // Hides the free game meters, stops the wait loop, and starts the wheel slide in and
            // reel slide out at the same moment.
            DisableFreeSpinAssets();
            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();

            _assetMap_DiamondHeat.sample_DH_Wait_02.Stop();
            _assetMap_DiamondHeat.sample_DH_TransitionToWheel_01.Play();
            _sprite_USpinStarts_Banner.SetFadeLevel(0);
            MoveWeelDown();

            MoveReelSetDown();
            // The timer is 1500 - 1000 = 500 ms, so the next task starts while the 1500 ms slides
            // are still running.
            _sprite_DummyTimer.QueueDummyAction(fStartTime, WHEEL_TRANSITION_DELAY - 1000);
        }

        private void UpdateWheelIntro()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        private void AddWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = true;
            bonus.iUniqueID = (int)TaskDic.Wheel_Play;

            bonus.fTimeToShowTriggered = 0;
            bonus.fTimeToTransitionOutOf = 0;
            bonus.m_bUsePayoutTaskQueue = true;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            // The bonus line lists the bonus symbols of the current mode's reel set.
            SetWinningLinesForBonus(bonus, GetAppropriateReelSetID());

            AddBonusToQueue(bonus, theQueue);
        }

        private void InitBonusWheel()
        {
            // Arguments are evaluated left to right, so GetWinningWheelWedges stores the stop's
            // credit in _lWheelAward before that field is read as a later argument.
            _diamondHeat_WheelBonus.InitBonus(GetWinningWheelWedges(), m_i64FreeSpinWinAmount, _iMultiplierCount
                                            , _sprites_MultiplierCount[_iMultiplierCount], _lWheelAward,m_iBetPerLine,ShowAsCash, bInstaSpinsEnabled);

        }

        private void UpdateBonusWheel()
        {

            // Once the wheel finishes: base reels return, the reel frame snaps back, the free spin
            // win becomes the wheel's total, the count resets to 0, and the thanks banner and
            // voice line play.
            if (_diamondHeat_WheelBonus.IsFinished())
            {
                
                float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();
                CalibrateNormalSpinsInternal();
                MoveReelSetUp();
                if (!_isFadingOutWheel)
                {
                    _isFadingOutWheel = true;
                    _diamondHeat_WheelBonus.FadeOutOnDone();
                    _bIsWheelCompleted = true;
                    ResetCheatButtons();
                }
                _isFadingOutWheel = false;
                m_i64FreeSpinWinAmount = _diamondHeat_WheelBonus._iTotalValue;
                _iMultiplierCount = 0;
                _sprite_ThanksforPlaying.QueueFade(fStartTime, 1, 500);
                _sprite_ThanksforPlaying.QueuePlaySound(fStartTime + 1000, _assetMap_DiamondHeat.sample_BTH_VO_ThanksForPlaying_01);
                CheckPayoutStatus();
            }
        }

        int[] GetWheelStrips()
        {
            // Returns 30 entries, all zero, as the strip data given to the wheel bonus.
            int[] retVal = new int[30];

            return retVal;
        }

        int GetWinningWheelWedges()
        {
            
            // Passes the cheat index (-1 with no cheat) to the math model to get the stop, and
            // stores that stop's credit for InitBonusWheel.
            int distance = ((DiamondHeatMathModel)(mathModel)).GettWheelStop(_iCheatWheelIndex);
            _lWheelAward = ((DiamondHeatMathModel)(mathModel)).GetCreditForWheelStop(distance);
            return distance;
        }

        /// <summary>
        /// Queues the wheel outro task with payline info and a bonus line built from the current
        /// reel set.
        /// </summary>
        private void AddWheelOutroToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = true;

            bonus.fTimeToShowTriggered = 0;
            bonus.fTimeToTransitionOutOf = 0;
            bonus.iUniqueID = (int)TaskDic.Wheel_OutTro;

            SetWinningLinesForBonus(bonus, GetAppropriateReelSetID());



            AddBonusToQueue(bonus, theQueue);
        }

        private void InitWheelOutro()
        {
            DisableFreeSpinAssets();
            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();
            MoveReelSetUp();
            // Snaps the reels back and waits 1500 + 500 = 2000 ms before advancing.
            _sprite_DummyTimer.QueueDummyAction(fStartTime, WHEEL_TRANSITION_DELAY + 500);

        }

        private void UpdateWheelOutro()
        {
            if (_sprite_DummyTimer.ActionsComplete())
            {
                // Drops any leftover snapshot sprites before the queue moves on.
                _sprites_Active_Sym_Sprites.Clear();
                CheckPayoutStatus();
            }

        }

        /// <summary>
        /// Queues the free game setup task through the payout task queue, with no payline info.
        /// </summary>
        private void AddFSSetUp(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = true;

            bonus.fTimeToShowTriggered = 0;
            bonus.fTimeToTransitionOutOf = 0;
            bonus.iUniqueID = (int)TaskDic.FreeSpins_SetUp;
            bonus.m_bUsePayoutTaskQueue = true;

            AddBonusToQueue(bonus, theQueue);
        }

        private void AddFreeGamesToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = true;

            // The task that runs the five free spins, labelled "Feature Pays", with a bonus line
            // from the current reel set.
            bonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonus.iUniqueID = (int)TaskDic.FreeGame_Play;

            //Delay by one second to make sure the USPIN and USAPIN symbol flash together.
            bonus.fTimeToShowTriggered = 1000;
            bonus.fTimeToTransitionOutOf = 0;
            bonus.m_bUsePayoutTaskQueue = true;
            bonus.iFreeSpinCount = 5;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            bonus.line.text = "Feature Pays";

            SetWinningLinesForBonus(bonus, GetAppropriateReelSetID());

            AddBonusToQueue(bonus, theQueue);
        }

        private void UpdateFreeSpinCounts()
        {
            // Outside free spins the count is zeroed before the decrement. During free spins, 5
            // becomes 4 and the remaining meter shows 4.
            if (!IsDoingFreeSpins)
            {
                _iCount = 0;
            }
            if (_iCount >= 0)
            {
                _iCount--;
                _sprite_FG_Remaining_Font.SetText(_iCount.ToString());
            }
        }

        protected override void HandleWinningSpin(long lWinAmount)
        {
            base.HandleWinningSpin(lWinAmount);
            // Every winning spin also feeds the free game tally, which only acts during free
            // spins.
            UpdateToFreeGameTallyMeter(lWinAmount);
        }

        private void UpdateToFreeGameTallyMeter(long lWinAmount)
        {
            if (IsDoingFreeSpins)
            {
                float fCurrentTime = (float)PhantomUtil.PhantomGetTimeMS();

                // The count-up length comes from the celebration's racking duration for the total
                // bet and this win, so the tally finishes with the regular win rack.
                float fWinCountupDuration = ((DiamondHeatCelebration)pSlotCelebrationManager).GetRackingDuration(GetTotalBetAmount(false), lWinAmount); 

                _accum_FreeGameTally.Add(lWinAmount, fWinCountupDuration, fCurrentTime); 
            }
        }

        public override string GetFreeSpinsPaidText(long credits)
        {
            // Formats the free spin total with the same penny formatting and bet-per-line flag as
            // the jackpot meter.
            return "Feature Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();           
            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            // Returns the wheel to 0 degrees when regular spins resume.
            _diamondHeat_WheelBonus.SetRotationToDegree(0);
        }

        private void CalibrateFreeSpinsInternal()
        {
            ToggleReelSet((int)ReelSets.BASE_GAME, false);
            ToggleReelSet((int)ReelSets.FREESPIN, true);
            // Switches from base to free spin reels and randomises the free spin reels so they do
            // not open on the base set's stops.
            pListReelSets[(int)ReelSets.FREESPIN].RandomizeReels();
        }

        private void CalibrateNormalSpinsInternal()
        {
            // Hides free game meters, resets the tally, and switches back to the base reels, which
            // also makes them visible again.
            DisableFreeSpinAssets();
            _accum_FreeGameTally.Reset();

            ToggleReelSet((int)ReelSets.BASE_GAME, true);
            ToggleReelSet((int)ReelSets.FREESPIN, false);
        }

        void ToggleReelSet(int iSetID, bool isEnabled)
        {
            // Activity and visibility are switched together, so a set is either fully in play or
            // fully hidden.
            pListReelSets.At(iSetID).SetIsActive(isEnabled);
            pListReelSets.At(iSetID).SetIsVisible(isEnabled);
        }


        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            // Marker animation is queued before any trigger tasks. A trigger queues intro, setup
            // and free games in that order; CanTriggerFreeGames is false during free spins.
            if (_bIsWaterMark && _iMultiplierCount < 5 && IsDoingFreeSpins)
            {
                AddWaterMarkToQueue(theQueue);
            }
            if (CanTriggerFreeGames())
            {
                AddFSIntroBonusToQueue(theQueue);
                AddFSSetUp(theQueue);
                AddFreeGamesToQueue(theQueue);
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            // When free spins are still active but none remain, the click step, wheel intro and
            // wheel play are queued in that order.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                AddWheelPressToStartToQueue(theQueue);
                AddWheelIntroToQueue(theQueue);
                AddWheelBonusToQueue(theQueue);
            }
        }

        public int GetAppropriateReelSetID()
        {

            if (IsDoingFreeSpins)
            {
                return (int)ReelSets.FREESPIN;
            }
            else
            {
                return (int)ReelSets.BASE_GAME;
            }
        }

        public HydraReelSet GetAppropriateReelSet()
        {
            return pListReelSets[GetAppropriateReelSetID()];
        }

        /// <summary>
        /// Free games trigger when the symbol at FREEGAME_REEL_3, FREEGAME_STOP_2 is SYM_USPIN or
        /// SYM_USPINANT, and only outside free spins.
        /// </summary>
        bool CanTriggerFreeGames()
        {
            int iReelID = (int)ReelPositions.FREEGAME_REEL_3;
            int iStop = (int)StopPositions.FREEGAME_STOP_2;

            HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSetID());
            HydraSymbol reelSymbol = reelSet.GetReel(iReelID).GetReelSymbol(iStop);

            if (reelSymbol.GetIndex() == (int)SymbolsDiamondHeat.SYM_USPIN || reelSymbol.GetIndex() == (int)SymbolsDiamondHeat.SYM_USPINANT)
            {
                if (IsDoingFreeSpins)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        private void CheckForWaterMark(int reelSetID,int reelID)
        {
            int iResult = 0;
            HydraReelSet reelSet = pListReelSets.At(reelSetID);
            // Scans rows 1 to REEL_STOP_COUNT of the landed reel. Every matching cell adds its
            // position and plays the explode sound, so two marks on one reel add two entries.
            for (int j = 1; j <= (int)StopPositions.REEL_STOP_COUNT; j++)
            {
                HydraSymbol reelSymbol = reelSet.GetReel(reelID).GetReelSymbol(j);
                iResult = reelSymbol.GetIndex();
                //WATER MARK
                if ((iResult == (int)SymbolsDiamondHeat.SYM_WATER_MARK) || (iResult == 8) || (iResult == (int)SymbolsDiamondHeat.SYM_UPRIGHT))
                {
                    _sWaterMarkPos.Add(reelSymbol.SymbolPosition);
                    _assetMap_DiamondHeat.sample_BTH_LogoExplode_01.Play();
                    _bIsWaterMark = true;

                }

            }
        }

        private void CheckForJackPotSymbolk(int reelSetID,int reelID)
        {
            int iResult = 0;
            HydraReelSet reelSet = pListReelSets.At(reelSetID);

            for (int j = 1; j <= (int)StopPositions.REEL_STOP_COUNT; j++)
            {
                HydraSymbol reelSymbol = reelSet.GetReel(reelID).GetReelSymbol(j);

                iResult = reelSymbol.GetIndex();
                if ((iResult == (int)SymbolsDiamondHeat.SYM_SEVEN) || (iResult == (int)SymbolsDiamondHeat.SYM_NON_WILD))
                {
                    // Only the REEL_STOP_2 row counts. SymbolCount carries over across the reels
                    // that land in the same spin.
                    if (j == (int)StopPositions.REEL_STOP_2)
                    {
                       SymbolCount++;

                    }
                }
            }
            // The jackpot display shows when the third middle-stop symbol lands outside free
            // spins. For example, reels 0, 1 and 2 each showing SEVEN or NON_WILD there give 1, 2,
            // 3.
            if(SymbolCount == 3 && !IsDoingFreeSpins)
            {
                _sprite_JPFont.SetFadeLevel(0);
                _sprite_Winner.SetFadeLevel(1);
                _sprite_Winner.StartAnimation();
                _bIsJackpotcompleted = true;
            }
        }

        private bool IsTriggeredJackPot()
        {
            // True when three middle-stop jackpot symbols have been counted this spin.
            if (SymbolCount == 3)
            {
                return true;
            }
            return false;
        }

        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> symbolsForLine = new PhantomArrayList<HydraSymbol>();
            HydraSymbol sym = null;

            int iSetID = iSetIDToQuery;
            int j,k;

            WinningLineInfo line = new WinningLineInfo();
            line.winningLineType = WinningLineTypes.BONUS;

            // Walks every reel and visible rows 1 to the row count, adding each bonus symbol found
            // to the line. The last one found becomes the line's winning symbol.
            for (j = 0; j < pListReelSets.At(iSetID).GetNumberOfReels(); j++)
            {
                for (k = 1; k < pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(j) + 1; k++)
                {
                    sym = pListReelSets.At(iSetID).GetHydraSymbolImage(j, k);

                    if (sym.IsBonusSymbol())
                    {
                        line.AddSymbolOfInterest(j, k);
                        line.SetWinningHydraSymbol(sym);
                        symbolsForLine.Add(sym);
                    }

                }
            }

            line.winningSymbolCount = symbolsForLine.Size();

            line.SetSymbolsInPayline(symbolsForLine);
            // Orange paybox (253, 140, 0, fully opaque) for bonus lines.
            line.payboxColor = new PhantomColor(253 / 255f, 140 / 255f, 0 / 255f, 255 / 255f);

            // The line joins the reel set's winning lines only for tasks that show payline info,
            // but it is always stored on the bonus.
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets.At(iSetID).AddWinningLine(line);
            }

            pBonusInfo.line = line;

        }

        private void MoveWeelDown()
        {
            // Places each wheel part one screen height above its target and queues moves that
            // bring it down over WHEEL_TRANSITION_DELAY.
            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();
            PhantomPoint pointEndPos;
            PhantomPoint pointBonusWheelPos = _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint((int)PointsDiamondHeat.WHEEL_POINTER_POS);
            PhantomPoint pointWheelBGPos =_assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint((int)PointsDiamondHeat.WHEEL_POS);
            PhantomPoint pointWheelBorderPos = _CENTER;
            PhantomPoint pointWheelCenter = _CENTER;

            _bIsWheelMoving = true;

            pointBonusWheelPos.y -= 1f;
            pointWheelBGPos.y -= 1f;
            pointWheelCenter.y -= 1f;
            pointWheelBorderPos.y -= 1f;

            _diamondHeat_WheelBonus.sprite_BonusWheel.SetMidPosition(pointWheelBGPos);
            _diamondHeat_WheelBonus.sprite_WheelPointer.SetMidPosition(pointBonusWheelPos);
            _diamondHeat_WheelBonus.sprite_WheelPointer.SetScale(1.55f);
            // The pointer is set to scale 1.55 and rotated 50 before it slides in.
            _diamondHeat_WheelBonus.sprite_WheelPointer.SetRotation(50);

            _diamondHeat_WheelBonus.sprite_WheelBG.SetMidPosition(0.5f, -0.5f);
            _diamondHeat_WheelBonus.sprite_WheelBorder.SetMidPosition(pointWheelBorderPos);
            _diamondHeat_WheelBonus.sprite_Wheel_Centre.SetMidPosition(pointWheelCenter);
            _spriteTransitionHelper.SetMidPosition(_CENTER.x, _CENTER.y -1);

            _diamondHeat_WheelBonus.sprite_BonusWheel.SetFadeLevel(0);
            _diamondHeat_WheelBonus.sprite_BonusWheel.QueueFade(fStartTime+ 1, 0, 1, 0);

            _diamondHeat_WheelBonus.sprite_WheelPointer.SetFadeLevel(1);
            _diamondHeat_WheelBonus.sprite_WheelBG.SetFadeLevel(1);
            _diamondHeat_WheelBonus.sprite_WheelBorder.SetFadeLevel(1);
            _diamondHeat_WheelBonus.sprite_Wheel_Centre.SetFadeLevel(1);




            // The transition helper travels from (0.5, -0.5) to the centre on the same timing as
            // the wheel background, so the clip rect tracks the wheel.
            _spriteTransitionHelper.QueueMove(fStartTime, new PhantomPoint(.5f,-.5f), _CENTER, WHEEL_TRANSITION_DELAY);


            _diamondHeat_WheelBonus.sprite_BonusWheel.QueueMoveFromCurrentPosition(fStartTime, _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint((int)PointsDiamondHeat.WHEEL_POS), WHEEL_TRANSITION_DELAY);
            _diamondHeat_WheelBonus.sprite_Wheel_Centre.QueueMoveFromCurrentPosition(fStartTime, _CENTER, WHEEL_TRANSITION_DELAY);

            _diamondHeat_WheelBonus.sprite_WheelPointer.QueueMoveFromCurrentPosition(fStartTime, _assetMap_DiamondHeat.coordLoader_DiamondHeat.GetMidPoint((int)PointsDiamondHeat.WHEEL_POINTER_POS), WHEEL_TRANSITION_DELAY);
            pointEndPos = _diamondHeat_WheelBonus.sprite_WheelBG.GetMidPosition();
            pointEndPos.y += 1f;
            _diamondHeat_WheelBonus.sprite_WheelBG.QueueMoveFromCurrentPosition(fStartTime, _CENTER, WHEEL_TRANSITION_DELAY);
            pointEndPos = _diamondHeat_WheelBonus.sprite_WheelBorder.GetMidPosition();
            pointEndPos.y += 1f;
            _diamondHeat_WheelBonus.sprite_WheelBorder.QueueMoveFromCurrentPosition(fStartTime, new PhantomPoint(.5f, .5f), WHEEL_TRANSITION_DELAY);

        }

        void MoveReelSetDown()
        {
            int i,j;
            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();
            PhantomPoint pointEndPos = new PhantomPoint(.5f,1f);

            // Background sprites and masks
            pointEndPos = _sprite_Reel_Border.GetMidPosition();
            pointEndPos.y += 1f;
            _sprite_Reel_Border.QueueMoveFromCurrentPosition(fStartTime, pointEndPos, WHEEL_TRANSITION_DELAY);

            pointEndPos = _sprite_Reel_Curve.GetMidPosition();
            pointEndPos.y += 1f;
            _sprite_Reel_Curve.QueueMoveFromCurrentPosition(fStartTime, pointEndPos, WHEEL_TRANSITION_DELAY);

            pointEndPos = _sprite_Reel_Plate.GetMidPosition();
            pointEndPos.y += 1f;
            _sprite_Reel_Plate.QueueMoveFromCurrentPosition(fStartTime, pointEndPos, WHEEL_TRANSITION_DELAY);

            pointEndPos = _sprite_Reel_Shadow.GetMidPosition();
            pointEndPos.y += 1f;
            _sprite_Reel_Shadow.QueueMoveFromCurrentPosition(fStartTime, pointEndPos, WHEEL_TRANSITION_DELAY);

            // Every overlay sprite moves to the end point last computed, which is the shadow's
            // lowered position.
            PhantomSprite[][][] overlays = _threeReelAdvancedSettings.ReturnAlteredMechanicalOverlays();

            for (int k = 0; k < overlays.Length; k++)
            {
                for (int l = 0; l < overlays[k].Length; l++)
                {
                    for (int m = 0; m < overlays[k][l].Length; m++)
                    {
                        if (overlays[k][l][m] != null)
                        {
                            overlays[k][l][m].QueueMoveFromCurrentPosition(fStartTime, pointEndPos, WHEEL_TRANSITION_DELAY);
                        }
                    }
                }
            }

            //get sprites
            for (i = 0; i < 12; i++)
            {
                // Resets per-symbol running indexes before taking pool sprites for the snapshot.
                _active_Sym_Sprites_RunningId[i] = 0;
            }

            // The real reels are hidden and replaced by texture sprites of the 3 × 4 visible grid,
            // which can slide with the frame.
            GetAppropriateReelSet().SetIsVisible(false);

            for (i = 0; i < 3; i++)
            {
                for (j = 1; j <= 4; j++)
                {
                    HydraSymbol sym = GetAppropriateReelSet().GetHydraSymbolImage(i, j);
                    PhantomSprite psprite = _sprites_Symbol_Textures[sym.GetIndex()][_active_Sym_Sprites_RunningId[sym.GetIndex()]++];
                    _sprites_Active_Sym_Sprites.Add(psprite);
                    _points_Active_Sym_Sprites_Position.Add(sym.GetMidPosition().Clone());
                    psprite.SetMidPosition(sym.GetMidPosition());
                    psprite.SetFadeLevel(1);
                }
            }

            for (i = 0; i < _sprites_Active_Sym_Sprites.Count; i++)
            {
                
                PhantomPoint tmp = _points_Active_Sym_Sprites_Position[i];
                tmp.y += 1;
                // Each snapshot sprite moves one screen height down. For example, a symbol at
                // (0.3, 0.4) ends at (0.3, 1.4).
                _sprites_Active_Sym_Sprites[i].QueueMove(fStartTime,_sprites_Active_Sym_Sprites[i].GetMidPosition(),tmp,WHEEL_TRANSITION_DELAY);
            }

        }

        void MoveReelSetUp()
        {
            // With a duration of 0, the meter and frame layers jump straight to the centre and the
            // overlays return to fade 1 at once.
            float fMoveTime = 0;
            PhantomPoint pointEndPos = new PhantomPoint(.5f, .5f);


            float fStartTime = (float)PhantomUtil.PhantomGetTimeMS();
            _sprite_BG_JP_Meter.QueueMoveFromCurrentPosition(fStartTime, pointEndPos, fMoveTime);
            _sprite_Reel_Border.QueueMoveFromCurrentPosition(fStartTime, pointEndPos, fMoveTime);
            _sprite_Reel_Curve.QueueMoveFromCurrentPosition(fStartTime, pointEndPos, fMoveTime);
            _sprite_Reel_Plate.QueueMoveFromCurrentPosition(fStartTime, pointEndPos, fMoveTime);
            _sprite_Reel_Shadow.QueueMoveFromCurrentPosition(fStartTime, pointEndPos, fMoveTime);

            PhantomSprite[][][] overlays = _threeReelAdvancedSettings.ReturnAlteredMechanicalOverlays();

            for (int i = 0; i < overlays.Length; i++)
            {
                for (int j = 0; j < overlays[i].Length; j++)
                {
                    for (int k = 0; k < overlays[i][j].Length; k++)
                    {
                        if (overlays[i][j][k] != null)
                        {
                            overlays[i][j][k].QueueFade(fStartTime+fMoveTime, 1, 0);
                        }
                    }
                }
            }

            // Drops the snapshot sprites, since the real reel set is shown again by
            // CalibrateNormalSpinsInternal.
            _sprites_Active_Sym_Sprites.Clear();

        }

        private void SetFadeForCelebration(float fadeLevel)
        {
            int i = 0;
            int j = 0;
            int k = 0;
            HydraSymbol sym;

            // Dummy frames take the given fade and the shadow 0.15 less. For example, 0.15 gives
            // the shadow 0 and the others 0.15.
            _sprite_Reel_Border_Dummy.SetFadeLevel(fadeLevel);
            _sprite_Reel_Curve_Dummy.SetFadeLevel(fadeLevel);
            _sprite_Reel_Plate_Dummy.SetFadeLevel(fadeLevel);
            _sprite_Reel_Shadow_Dummy.SetFadeLevel(fadeLevel-0.15f);
            mOverlays = _threeReelAdvancedSettings.ReturnAlteredMechanicalOverlays();
            // The mechanical overlays on the live reels get the same fade, dimming them under the
            // celebration.
            for (i = 0; i < mOverlays.Length; i++)
            {
                for (j = 0; j < mOverlays[i].Length; j++)
                {
                    for (k = 0; k < mOverlays[i][j].Length; k++)
                    {
                        if (mOverlays[i][j][k] != null)
                        {
                            mOverlays[i][j][k].SetFadeLevel(fadeLevel);
                        }
                    }
                }
            }

            for (i = 0; i < 12; i++)
            {
                _active_Sym_Sprites_RunningId[i] = 0;
            }

            // Rebuilds snapshot sprites for the 3 × 4 visible cells at the given fade, appending
            // them to the active lists.
            for (i = 0; i < 3; i++)
            {
                for (j = 1; j <= 4; j++)
                {
                    sym = GetAppropriateReelSet().GetHydraSymbolImage(i, j);
                    PhantomSprite psprite = _sprites_Symbol_Textures[sym.GetIndex()][_active_Sym_Sprites_RunningId[sym.GetIndex()]++];
                    _sprites_Active_Sym_Sprites.Add(psprite);
                    _points_Active_Sym_Sprites_Position.Add(sym.GetMidPosition().Clone());
                    psprite.SetMidPosition(sym.GetMidPosition());
                    psprite.SetFadeLevel(fadeLevel);
                }
            }
        }

        private PhantomRect GetRectForAllReels()
        {
            PhantomRect reel1 = GetRectForReel(0);
            PhantomRect reel3 = GetRectForReel(2);
            PhantomPoint reel3End = new PhantomPoint(reel3.x + reel3.w, reel3.y + reel3.h);
            PhantomPoint reel1Start = new PhantomPoint(reel1.x, reel1.y);
            // Spans from reel 1's top-left to reel 3's bottom-right. For example, reel 1 (0.2,
            // 0.3, 0.1, 0.4) and reel 3 (0.5, 0.3, 0.1, 0.4) give (0.2, 0.3, 0.4, 0.4).
            PhantomRect retVal = new PhantomRect(reel1.x, reel1.y, reel3End.x - reel1Start.x, reel3End.y - reel1Start.y);
            return retVal;
        }

        public override void HandleToggleCheating(SlotEvent e)
        {

            base.HandleToggleCheating(e);
            // Copies the global cheating flag into the math model whenever cheating is toggled, if
            // a model exists.
            if (mathModel != null)
            {
                ((DiamondHeatMathModel)mathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }
        }




    }
}
