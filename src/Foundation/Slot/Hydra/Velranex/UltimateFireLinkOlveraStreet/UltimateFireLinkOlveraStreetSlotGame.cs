/*
 * Runs one slot game on top of UltimateFireLinkSlotGame5x8. It builds its sprites, symbols, three
 * reel sets and celebration settings from the asset maps loaded in InitAssetBundles, then draws
 * and updates them layer by layer every frame. Reel set 0 is the base game, set 1 is shown while
 * IsDoingFreeSpins is true, and set 2 holds 40 single-row reels whose locks and row counters drive
 * the locked-symbol feature. After a spin, the two queue builders push BonusInformation entries
 * with numeric IDs; InitBonus and UpdateBonus dispatch on those IDs, and the timed steps wait on
 * _sprite_DummyTimer before calling CheckPayoutStatus. The queue builders read spin state that the
 * reel-landing callbacks collect, such as iFreeGameSymbolCount and _fireLinkSymPositions.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkOlveraStreet
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class UltimateFireLinkOlveraStreetSlotGame : UltimateFireLinkSlotGame5x8
    {
        /// <summary>
        /// Incremented once per GetApparopriateAttachmentLayer call. It is set back to zero in
        /// InitPostAssetVariables and InitTransoutFireLink.
        /// </summary>
        int _iFireLinkCounter = 0;
        int _iBonusSubstate = 0;
        /// <summary>
        /// Index into samples_Bonus_Sounds. It is post-incremented each time
        /// PlaySymbolLandedAnimation plays a landing for symbol 28, and zeroed in PreSpinCleanUp
        /// and ResetSpinBasedVariables, so each spin restarts at the first sample.
        /// </summary>
        int _ibonusHitSoundCounter;
        /// <summary>
        /// Index into samples_Fireball_Sounds. It is post-incremented on each fireball landing that
        /// plays a sound. It is zeroed at spin start and also when the fifth position is recorded
        /// after _bFireLinkpossible was set.
        /// </summary>
        int _iFireballHitSoundCounter;
        /// <summary>
        /// Milliseconds passed to Stop for reel index 3 when at least two symbol-28 hits are
        /// counted by the time reel index 2 lands, in place of the normal 250 ms.
        /// </summary>
        float _fAnticipationDuration = 2000f;
        /// <summary>
        /// Becomes true when the fourth fireball position is recorded in the base game. While it is
        /// set, a fifth recorded position resets the sound counter instead of playing a sample.
        /// PreSpinCleanUp clears it.
        /// </summary>
        bool _bFireLinkpossible;
        bool[] _bReelCheckedAfterStopping;
        /// <summary>
        /// Index of the jackpot meter shown in the second slot under the current one.
        /// EnableJackpotMeters resets it to 1, and JackpotMetersSwitching advances it, wrapping
        /// from 3 to 0.
        /// </summary>
        int _iNextJpMeter = 1;
        /// <summary>
        /// The first info-text interval is 3000 ms. PlayInfoTextAnimations raises it to 15000 the
        /// first time it runs, so later cycles use the longer loop.
        /// </summary>
        float _fInfoTextLoopTime = 3000f;
        /// <summary>
        /// Repeat interval in ms of _timer_AmbientAnimation, which requeues the ambient fireball
        /// flights.
        /// </summary>
        float _fAmbient_LoopTime = 10000f;
        /// <summary>
        /// False from the start of a transition-in bonus until its click-to-start step accepts
        /// input. While false, HandleDraggingReels returns before the base handler runs.
        /// </summary>
        bool _bCanDraggReels = true;
        /// <summary>
        /// Set when the anticipation stop is queued on reel index 3. OkayToDoSkillStop refuses
        /// skill stops while it is set, and PostSpinCleanup clears it.
        /// </summary>
        bool _isDoingAnticipation;
        /// <summary>
        /// Symbol prototypes indexed by symbol id, 0 to 28. InitSymbolLists fills it, and
        /// InitReelSets gives the same array to all three reel sets.
        /// </summary>
        HydraSymbol[] _symbols_Main;
        /// <summary>
        /// Number of symbol-28 hits seen by bounce callbacks this spin. PlaySymbolLandedAnimation
        /// compares it with the reel index and uses count minus one as the landed-sprite slot.
        /// ResetSpinBasedVariables zeroes it.
        /// </summary>
        int _iFreeGameSymbolBounceCount;

        /// <summary>
        /// The initial award, twice the total bet, added when free games trigger. It is shown on
        /// the tally meter right away and moved into m_i64FreeSpinWinAmount by
        /// AddOffsetAmountToReward during the transition out, then zeroed.
        /// </summary>
        long _lFreeGameTriggeredAmount;
        /// <summary>
        /// Running total of free spins awarded in the current free game, 10 per trigger or
        /// retrigger. UpdateFreeSpinCounts uses it to derive the spins already played.
        /// </summary>
        int _iTotalFreeSpinsAwarded;
        int _iCurrentFreeSpinNO;

        /// <summary>
        /// Never drawn. Its queued dummy actions and sounds act as the clock for bonus steps.
        /// UpdateBonus updates it every frame, and the Update handlers poll ActionsComplete.
        /// </summary>
        PhantomSprite _sprite_DummyTimer;

        PhantomSprite _sprite_BG;
        PhantomSprite _sprite_ReelFrame;
        PhantomSprite _sprite_WhiteFlash;

        PhantomSprite _sprite_BGLogo;
        PhantomSprite _sprite_OlveraLogo;

        PhantomSprite _sprite_InfoText_1;
        PhantomSprite _sprite_InfoText_2;

        PhantomSprite _sprite_BigWin;

        PhantomSprite _sprite_DummyReelFrame;
        PhantomSprite _sprite_FGDummyReelFrame;

        /// <summary>
        /// Flips on every AmbientAnimationMovement call, so successive ambient passes alternate
        /// their main direction.
        /// </summary>
        bool bAmbientRight;
        PhantomSprite[] _sprite_AmbientFireBalls;
        /// <summary>
        /// Three launch points, one per ambient fireball, all above the visible y range so flights
        /// begin off-screen.
        /// </summary>
        PhantomPoint[] _points_AmbientBall_Startpos;
        /// <summary>
        /// Entries 0 to 3 sit left of the screen (x -0.07) and entries 4 to 7 sit right of it (x
        /// 1.1), at four heights. AmbientAnimationMovement picks from each half by index.
        /// </summary>
        PhantomPoint[] _points_AmbientBall_Endpos;

        /// <summary>
        /// Four meters that rotate through two slots. Each has a font sprite on its composition
        /// layer 5, showing _lProgMeterMultipers[i] times the bet per line.
        /// </summary>
        PhantomSprite[] _sprites_JpMeters;
        PhantomSprite[] _sprites_JpFonts;
        /// <summary>
        /// Number of PostSpinCleanup calls since the last rotation or reset.
        /// JackpotMeterIndexUpdate rotates the meters when it reaches 3.
        /// </summary>
        int _iCurrentJpMeter;
        int _iJPSpinCount;
        long[] _lProgMeterMultipers;

        /// <summary>
        /// Base-reel positions of fireball symbols recorded while the reels land in the base game.
        /// The math model's trigger test reads them, and LockingReels maps each one onto a feature
        /// reel. They are cleared per spin outside free spins and at the feature's transition out.
        /// </summary>
        List<SlotSymbolPosition> _fireLinkSymPositions;
        PhantomSprite _sprite_FL_PressToStart;
        PhantomSprite _sprite_FL_Tally_Border;
        PhantomSprite _sprite_FL_Tally_Blur;

        /// <summary>
        /// Ten rows of overlay animations indexed by symbol id, each with five sprites indexed by
        /// the symbol's position in the winning line, so several paying symbols on one line never
        /// share a sprite.
        /// </summary>
        PhantomSprite[][] _sprites_Winning_Animations;
        PhantomSprite[] _sprites_Sym_BonusLanded;
        PhantomSprite[] _sprites_Sym_Bonus;
        PhantomSprite[] _sprites_Sym_BonusTriggered;
        /// <summary>
        /// Overlays playing right now. The symbol overlay layer draws and updates them, and
        /// ClearSymbolAnimationLists stops them and empties the list.
        /// </summary>
        List<PhantomSprite> _sprites_Symbol_Animations_List;
        /// <summary>
        /// Reel symbols hidden at fade 0 while an overlay plays in their place.
        /// ClearSymbolAnimationLists sets each back to fade 1.
        /// </summary>
        List<HydraSymbol> _symbols_FadedList;

        /// <summary>
        /// Set when a free game total or a feature total reaches 50 times the total bet.
        /// InitBigWinAfterFS plays the big win only if it is set, then clears it.
        /// </summary>
        bool _bIsBigWinFS;

        PhantomSprite _sprite_FreeGame_BG;
        PhantomSprite _sprite_FreeGame_ReelFrame;
        PhantomSprite _sprite_FreeGame_Meter;
        PhantomSprite _sprite_FreeGame_Meter_Anim;
        PhantomSprite _sprite_FreeGame_Title;
        PhantomSprite _sprite_FreeGame_Press;
        PhantomSprite _sprite_FreeGame_You_Won;
        PhantomSprite _sprite_Confetti;
        PhantomSprite[] _sprites_WildStackParticle;

        PhantomSprite _sprite_FreeGame_TallyText;
        PhantomSprite _sprite_FreeGame_CurrentCountText;
        PhantomSprite _sprite_FreeGame_TotalCountText;
        
        /// <summary>
        /// Counts credits up onto the free game meter's tally text. It is updated every frame in
        /// UpdateGameOverlayLayer.
        /// </summary>
        CreditAccumulator _accum_FreeGameTally;

        /// <summary>
        /// Each timer calls its callback once its interval elapses. All nine are updated in
        /// UpdateGameOverlayLayer, so the callbacks run during that pass.
        /// </summary>
        HydraTimer _timer_FG_Press = null;
        HydraTimer _timer_Trans_In = null;
        HydraTimer _timer_FG_Meter_Sheen = null;
        HydraTimer _timer_InfoText = null;
        HydraTimer _timer_AmbientAnimation = null;
        HydraTimer _timer_FL_Press = null;
        HydraTimer _timer_FL_FeatureComplete = null;
        HydraTimer _timer_FL_WinnerText = null;
        HydraTimer _timer_PayAnimation = null;

        /// <summary>
        /// True when symbol 28 met the free spin condition during free spins.
        /// AddPostPayBonusRoundsToQueue then skips queuing the tally and the transition out even if
        /// the spin counter reads zero.
        /// </summary>
        bool _bRetriggered;

        /// <summary>
        /// Images for symbol ids 24 to 27. UpdateFireLinkWinMeter puts one on the meter's layer 8
        /// when a locked symbol with id above 23 is tallied.
        /// </summary>
        PhantomSprite[] _sprite_FireLinkMeter_BonusImage;
        PhantomSprite _sprite_FireBallIntro;
        PhantomSprite _sprite_FireLinkMeter;
        PhantomSprite _sprite_FireLinkMeterText;
        PhantomSprite _sprite_FireLinkCompleteText;
        PhantomSprite _sprite_FireLinkWinnerText;
        PhantomSprite _sprite_FireLinkBlastParticle;

        /// <summary>
        /// Three target points at one height. On each tally step the blur sprite travels to one of
        /// them, chosen at random, and the blast particle is placed there.
        /// </summary>
        PhantomPoint[] _point_MeterBlastPos;
        /// <summary>
        /// Running total shown on the feature meter during the tally. It is zeroed by FireLinkClear
        /// and by AddFirelinkAmountToReward.
        /// </summary>
        long _lFireLinkWinAmount;
        PhantomPoint _point_FireBall_StartPoint;
        PhantomPoint _point_FireBall_EndPoint;
        /// <summary>
        /// Locked symbols dimmed so far in the tally. The reset path of FireLinkPayoutAnimations
        /// restores their layer 7 color to white and clears the list.
        /// </summary>
        List<HydraSymbol> _symbols_FireLinkLocked;


        PhantomSprite[] _sprite_BigWin_Particle;

        protected HydraVelranexPortraitAssetMap assetMap_HydraVelranex;

        /// <summary>
        /// Cycles 0, 1, 2, 3 and back to 0 to pick the landing sample for ordinary tally steps.
        /// </summary>
        private int _iTallySoundArrayIndex;
        /// <summary>
        /// Custom cheat button ids for the five per-reel cheat buttons, in reel order. They start
        /// at -1 until InitCheatWindow records them.
        /// </summary>
        int[] _iFLCheatsButton;
        /// <summary>
        /// Per-reel symbol id chosen by the reel cheat buttons. It starts at 9, and each press
        /// increments it before use.
        /// </summary>
        int[] _iFLCheatsIndex;

        /// <summary>
        /// Number of HandleReelLandedEvent calls since PreSpinCleanUp. It reaches 5 when every
        /// base-sized reel has landed.
        /// </summary>
        int _iNumReelsLanded;
        /// <summary>
        /// Nonzero once the last feature reel (index 39) has been tallied. UpdateFLTally uses it a
        /// single time to schedule the outro sound and then zeroes it.
        /// </summary>
        float _fLastSoundDelay;

        public UltimateFireLinkOlveraStreetSlotGame ()
            : base ()
        {
        }

        /// <summary>
        /// The game bundle is the first name in SlotInfo.GameSpecificBundles, and the second map
        /// uses a fixed bundle key. A missing key makes the Dictionary indexer throw
        /// KeyNotFoundException, so both bundles must already be loaded.
        /// </summary>
        public override void InitAssetBundles (Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);

            assetmap_UFLOS = new UltimateFireLinkOlveraStreetAssetMap (pLoadedBundles [SlotInfo.GameSpecificBundles [0]], stageWidth, stageHeight);

            assetMap_HydraVelranex = new HydraVelranexPortraitAssetMap (pLoadedBundles ["VelranexPortrait.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Runs after the asset maps exist and sets per-session values that the sprite and feature
        /// code read later.
        /// </summary>
        public override void InitPostAssetVariables ()
        {
            base.InitPostAssetVariables ();

            _bFireLinkpossible = false;

            _bReelCheckedAfterStopping = new bool[5];
            for (int i = 0; i < _bReelCheckedAfterStopping.Length; ++i) {
                _bReelCheckedAfterStopping [i] = false;
            }

            // Meter i shows multiplier i times the bet per line in pennies. With a bet per line of
            // 5, the meters read 5,000,000, 250,000, 25,000 and 7,500 pennies before formatting.
            _lProgMeterMultipers = new long[4];
            _lProgMeterMultipers [0] = 1000000;
            _lProgMeterMultipers [1] = 50000;
            _lProgMeterMultipers [2] = 5000;
            _lProgMeterMultipers [3] = 1500;

            _iFireLinkCounter = 0;

            // Both points lie outside the 0 to 1 y range, so the intro fireball enters from
            // off-screen and leaves off-screen.
            _point_FireBall_StartPoint = new PhantomPoint (0.5f, -0.25f);
            _point_FireBall_EndPoint = new PhantomPoint (0.5f, 1.5f);
        }

        /// <summary>
        /// Runs before assets load. It sets the line count and bet, and sizes _symbols_Main so that
        /// InitSymbolLists can fill ids 0 to 28.
        /// </summary>
        public override void InitPreAssetVariables ()
        {
            base.InitPreAssetVariables ();

            // All 50 paylines are always bet.
            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = m_iNumberOfPaylines;

            m_iBetPerLine = CONFIG_defaultBetPerLine;

            _symbols_Main = new HydraSymbol[29];
        }

        /// <summary>
        /// Allocates the lists and arrays that InitSymbolAnimationLists, the tally and the cheats
        /// write into. It must run before them and needs assetmap_UFLOS to be loaded.
        /// </summary>
        void InitAllList ()
        {
            _symbols_FireLinkLocked = new List<HydraSymbol> ();

            // Symbol Animation Lists
            _sprites_Winning_Animations = new PhantomSprite[10][];
            _sprites_Symbol_Animations_List = new List<PhantomSprite> ();
            _symbols_FadedList = new List<HydraSymbol> ();

            _sprites_Sym_Bonus = new PhantomSprite[3];
            _sprites_Sym_BonusLanded = new PhantomSprite[3];
            _sprites_Sym_BonusTriggered = new PhantomSprite[3];

            _sprites_WildStackParticle = new PhantomSprite[5];

            // Three blast targets across the meter at one height. The elements are written field
            // by field, right after allocation.
            _point_MeterBlastPos = new PhantomPoint[3];
            _point_MeterBlastPos [0].x = 0.3263889f;
            _point_MeterBlastPos [0].y = 0.25065103f;

            _point_MeterBlastPos [1].x = 0.5f;
            _point_MeterBlastPos [1].y = 0.25065103f;

            _point_MeterBlastPos [2].x = 0.6996528f;
            _point_MeterBlastPos [2].y = 0.25065103f;

            // Textures 14 to 17 of textures_FLSymbol_Text serve as the meter images for symbol ids
            // 24 to 27, in order.
            _sprite_FireLinkMeter_BonusImage = new PhantomSprite[4];
            _sprite_FireLinkMeter_BonusImage [0] = PhantomSpriteFactory.CreateTextureSprite (assetmap_UFLOS.textures_FLSymbol_Text [14], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
            _sprite_FireLinkMeter_BonusImage [1] = PhantomSpriteFactory.CreateTextureSprite (assetmap_UFLOS.textures_FLSymbol_Text [15], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
            _sprite_FireLinkMeter_BonusImage [2] = PhantomSpriteFactory.CreateTextureSprite (assetmap_UFLOS.textures_FLSymbol_Text [16], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
            _sprite_FireLinkMeter_BonusImage [3] = PhantomSpriteFactory.CreateTextureSprite (assetmap_UFLOS.textures_FLSymbol_Text [17], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);

            _fireLinkSymPositions = new List<SlotSymbolPosition> ();

            _iFLCheatsButton = new int[5];
            for (int i = 0; i < _iFLCheatsButton.Length; ++i) {
                _iFLCheatsButton [i] = -1;
            }
            // Every reel cheat starts at 9. Because CheatReels increments before it applies the
            // value, the first press selects 10.
            _iFLCheatsIndex = new int[5];
            for (int i = 0; i < _iFLCheatsIndex.Length; ++i) {
                _iFLCheatsIndex [i] = 9;
            }
        }

        /// <summary>
        /// Builds every game sprite, then wires font and particle sprites into composition layers
        /// and creates the timers. InitAllList runs first because InitSymbolAnimationLists and the
        /// bonus-image code write into what it allocates.
        /// </summary>
        public override void InitPhantomSprites ()
        {
            base.InitPhantomSprites ();
            InitAllList ();
            InitSymbolAnimationLists ();

            _sprite_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_Bkg, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);
            _sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_ReelFrame, assetmap_UFLOS.Coords.GetMidPoint (0), 1);

            // The white box is scaled by 50 so the flash covers the whole screen wherever it is
            // centered.
            _sprite_WhiteFlash = PhantomSpriteFactory.CreateTextureSprite (assetMap_HydraBase.pTexture_whiteBox, assetmap_UFLOS.Coords.GetMidPoint (0), 0);
            _sprite_WhiteFlash.SetScale (50);

            _sprite_FreeGame_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FreeGame_BG, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
            // Cloned so this frame's layer switches do not touch the second copy built from the
            // same composition further down.
            _sprite_FreeGame_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FreeGame_ReelFrame.Clone (), assetmap_UFLOS.Coords.GetMidPoint (0), 0);
            _sprite_FreeGame_Meter = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FreeGame_Meter, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
            _sprite_FreeGame_Title = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FreeGame_Title, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
            _sprite_FreeGame_Press = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FreeGame_Press_To_Start, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);
            _sprite_FreeGame_You_Won = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FreeGame_You_Won, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);

            _sprite_FreeGame_Meter_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FreeGame_Meter_Anim, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
            _sprite_Confetti = PhantomSpriteFactory.CreateParticleSprite (assetmap_UFLOS.particle_FG_TransIn, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, true, true);

            // One wild-stack particle per reel, centered on that reel's rect. SetBonusSymbolCounts
            // starts the one for a reel whose four visible rows are all wild.
            for (int i = 0; i < 5; ++i) {
                PhantomRect pRect = GetRectForReel (i);
                PhantomPoint pPoint = pRect.Center ();

                _sprites_WildStackParticle [i] = PhantomSpriteFactory.CreateParticleSprite (assetmap_UFLOS.particle_FG_WildStack.Clone (), pPoint, 1, true, true);
            }


            // Layers 7, 8 and 9 of the free game meter composition are replaced by the tally text
            // and the current and total spin counts, so those texts move and fade with the meter.
            _sprite_FreeGame_TallyText = PhantomSpriteFactory.CreateFontSprite (assetmap_UFLOS.font_Tally, UltimateFirelinkEnums5x8.pWorld_Zero_Point, 1, string.Empty, 1);
            _sprite_FreeGame_Meter.GetAEComp ().ReplaceLayerWithPhantomSprite (7, _sprite_FreeGame_TallyText);
            _sprite_FreeGame_TallyText.SetScale (1);

            _sprite_FreeGame_CurrentCountText = PhantomSpriteFactory.CreateFontSprite (assetmap_UFLOS.font_FS_Count, UltimateFirelinkEnums5x8.pWorld_Zero_Point, 1, string.Empty, 1);
            _sprite_FreeGame_Meter.GetAEComp ().ReplaceLayerWithPhantomSprite (8, _sprite_FreeGame_CurrentCountText);
            _sprite_FreeGame_CurrentCountText.SetScale (1);

            _sprite_FreeGame_TotalCountText = PhantomSpriteFactory.CreateFontSprite (assetmap_UFLOS.font_FS_Count, UltimateFirelinkEnums5x8.pWorld_Zero_Point, 1, string.Empty, 1);
            _sprite_FreeGame_Meter.GetAEComp ().ReplaceLayerWithPhantomSprite (9, _sprite_FreeGame_TotalCountText);
            _sprite_FreeGame_TotalCountText.SetScale (1);


            _sprite_BGLogo = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_GameLogo_Base, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);

            _sprite_OlveraLogo = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_Base_OlveraStreetLogo, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);

            _sprite_InfoText_1 = PhantomSpriteFactory.CreateTextureSprite (assetmap_UFLOS.texture_InfoText_1, assetmap_UFLOS.Coords.GetMidPoint (50), 0);
            _sprite_InfoText_2 = PhantomSpriteFactory.CreateTextureSprite (assetmap_UFLOS.texture_InfoText_2, assetmap_UFLOS.Coords.GetMidPoint (51), 0);

            _sprites_JpMeters = new PhantomSprite[4];
            _sprites_JpFonts = new PhantomSprite[4];

            // Each jackpot meter gets its own font sprite on composition layer 5.
            // UpdateJackpotText sets the text from the bet per line.
            for (int i = 0; i < _sprites_JpMeters.Length; ++i) {
                _sprites_JpMeters [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComps_JackpotMeter [i], UltimateFirelinkEnums5x8.pWorld_Top_Point, 0);
                _sprites_JpFonts [i] = PhantomSpriteFactory.CreateFontSprite (assetmap_UFLOS.font_JackpotMeter, UltimateFirelinkEnums5x8.pWorld_Top_Point, 1, string.Empty, 1);

                _sprites_JpMeters [i].GetAEComp ().ReplaceLayerWithPhantomSprite (5, _sprites_JpFonts [i]);
            }

            _sprite_DummyTimer = new PhantomSprite ();


            // Each timer calls its callback when it elapses. Some callbacks restart their own
            // timer, which makes them loop.
            _timer_FG_Press = new HydraTimer (PlayFGPressToStartSheen);
            _timer_Trans_In = new HydraTimer (ClearSymbolAnimationLists);
            _timer_FG_Meter_Sheen = new HydraTimer (PlayFGMeterSheen);
            _timer_InfoText = new HydraTimer (PlayInfoTextAnimations);
            _timer_AmbientAnimation = new HydraTimer (AmbientAnimationMovement);
            _timer_PayAnimation = new HydraTimer (UpdateFireLinkWinMeter);
            _timer_FL_Press = new HydraTimer (PlayFLPressToStartSheen);
            _timer_FL_FeatureComplete = new HydraTimer (PlayFeatureCompleteAnimation);
            _timer_FL_WinnerText = new HydraTimer (PlayWinnerAnimation);

            // The accumulator writes into the tally text sprite, which is sized to rect 69 and
            // limited to that width so large sums stay inside the meter.
            _accum_FreeGameTally = new CreditAccumulator (_sprite_FreeGame_TallyText);
            _accum_FreeGameTally.SetUsesAbbreviatedMoneyString (true);
            _accum_FreeGameTally.ShowAsCash = ShowAsCash;
            PhantomRect accumTextRect = assetmap_UFLOS.Coords.GetRect (69);
            _sprite_FreeGame_TallyText.SetDesiredDimensions (accumTextRect.w, accumTextRect.h);
            _sprite_FreeGame_TallyText.SetDrawWithinWidth (accumTextRect.w);

            // Scaled up by 10 and parked at the off-screen start point until FireLinkFireBall
            // queues its flight.
            _sprite_FireBallIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FireLink_Fireball_Intro, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
            _sprite_FireBallIntro.SetScale (10);
            _sprite_FireBallIntro.SetMidPosition (0.5f, -0.25f);

            _sprite_FireLinkMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FireLink_Meter, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
            _sprite_FireLinkMeterText = PhantomSpriteFactory.CreateFontSprite (assetmap_UFLOS.font_Tally, UltimateFirelinkEnums5x8.pWorld_Zero_Point, 1, string.Empty, 1);

            PhantomRect fireLinkMeterTextRect = assetmap_UFLOS.Coords.GetRect (70);

            _sprite_FireLinkMeterText.SetDesiredDimensions (fireLinkMeterTextRect.w, fireLinkMeterTextRect.h);
            _sprite_FireLinkMeterText.SetDrawWithinWidth (fireLinkMeterTextRect.w);

            // Meter layer 3 shows the running tally text and layer 7 a looping particle. With
            // simultaneous animation, both follow the meter's animation.
            _sprite_FireLinkMeter.GetAEComp ().ReplaceLayerWithPhantomSprite (3, _sprite_FireLinkMeterText);
            _sprite_FireLinkMeter.SetScale (1);

            PhantomSprite _sprite_FireLinkParticle_1 = PhantomSpriteFactory.CreateParticleSprite (assetmap_UFLOS.particle_FL_Meter, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, true, true);
            _sprite_FireLinkMeter.GetAEComp ().ReplaceLayerWithPhantomSprite (7, _sprite_FireLinkParticle_1);
            _sprite_FireLinkMeter.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);

            _sprite_FireLinkBlastParticle = PhantomSpriteFactory.CreateParticleSprite (assetmap_UFLOS.particle_FL_MeterBlast, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, true, true);

            _sprite_FL_Tally_Border = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FireLink_Tally_Border, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);

            _sprite_FL_Tally_Blur = PhantomSpriteFactory.CreateTextureSprite (assetmap_UFLOS.texture_FireBall_Blur, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);

            _sprite_FL_Tally_Blur.SetScale (2.5f);

            // Needs _sprites_JpMeters and _sprite_BGLogo, so it runs only after both have been
            // created.
            EnableJackpotMeters ();

            _sprite_FL_PressToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FireLink_Press_To_Start, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);

            _sprite_FireLinkCompleteText = PhantomSpriteFactory.CreateTextureSprite (assetmap_UFLOS.texture_FL_Complete_Text, new PhantomPoint (0.5f, 0.27f), 0);

            _sprite_FireLinkWinnerText = PhantomSpriteFactory.CreateTextureSprite (assetmap_UFLOS.texture_FL_Winner_Text, new PhantomPoint (0.5f, 0.12f), 0);
            _sprite_FireLinkWinnerText.SetAdditive (true);

            sprite_FL_ExpandedReel = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FireLink_Expanededreel, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);

            PhantomSprite[] spritesExpReelParticles = new PhantomSprite[5];
            for (int i = 0; i < 5; ++i) {
                spritesExpReelParticles [i] = PhantomSpriteFactory.CreateParticleSprite (assetmap_UFLOS.particles_FL_ExpReel [i], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, false, true);
            }

            // The five expanded-reel particles go into composition layers 28, 27, 25, 24 and 26,
            // in that order.
            sprite_FL_ExpandedReel.GetAEComp ().ReplaceLayerWithPhantomSprite (28, spritesExpReelParticles [0]);
            sprite_FL_ExpandedReel.GetAEComp ().ReplaceLayerWithPhantomSprite (27, spritesExpReelParticles [1]);
            sprite_FL_ExpandedReel.GetAEComp ().ReplaceLayerWithPhantomSprite (25, spritesExpReelParticles [2]);
            sprite_FL_ExpandedReel.GetAEComp ().ReplaceLayerWithPhantomSprite (24, spritesExpReelParticles [3]);
            sprite_FL_ExpandedReel.GetAEComp ().ReplaceLayerWithPhantomSprite (26, spritesExpReelParticles [4]);

            sprite_FL_ExpandedReel.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);

            // The first two particles come from the shared portrait asset map and the third from
            // the game's own map. All three go to the celebration manager in InitCelebrations.
            _sprite_BigWin_Particle = new PhantomSprite[3];
            _sprite_BigWin_Particle [0] = PhantomSpriteFactory.CreateParticleSprite (assetMap_HydraVelranex.particle_GlowCoins, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0, true, true);
            _sprite_BigWin_Particle [1] = PhantomSpriteFactory.CreateParticleSprite (assetMap_HydraVelranex.particle_CoinsAndGems, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0, true, true);
            _sprite_BigWin_Particle [2] = PhantomSpriteFactory.CreateParticleSprite (assetmap_UFLOS.particle_BigWin, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, true, true);
            _sprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_BigWin, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);

            _points_AmbientBall_Startpos = new PhantomPoint[3];
            _points_AmbientBall_Endpos = new PhantomPoint[8];


            _sprite_AmbientFireBalls = new PhantomSprite[3];
            // All three ambient fireballs share one composition and start at (-1, -1), off-screen,
            // until AmbientAnimationMovement queues their first flight.
            _sprite_AmbientFireBalls [0] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FireLink, new PhantomPoint (-1, -1), 1);
            _sprite_AmbientFireBalls [1] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FireLink, new PhantomPoint (-1, -1), 1);
            _sprite_AmbientFireBalls [2] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FireLink, new PhantomPoint (-1, -1), 1);

            _sprite_AmbientFireBalls [0].StartAnimation ();
            _sprite_AmbientFireBalls [1].StartAnimation ();
            _sprite_AmbientFireBalls [2].StartAnimation ();

            _points_AmbientBall_Startpos [0] = new PhantomPoint (0.5f, -0.15f);
            _points_AmbientBall_Startpos [1] = new PhantomPoint (0.3f, -0.11f);
            _points_AmbientBall_Startpos [2] = new PhantomPoint (0.7f, -0.2f);
            _points_AmbientBall_Endpos [0] = new PhantomPoint (-0.07f, 0.3f);
            _points_AmbientBall_Endpos [1] = new PhantomPoint (-0.07f, 0.15f);
            _points_AmbientBall_Endpos [2] = new PhantomPoint (-0.07f, 0.25f);
            _points_AmbientBall_Endpos [3] = new PhantomPoint (-0.07f, 0.2f);
            _points_AmbientBall_Endpos [4] = new PhantomPoint (1.1f, 0.3f);
            _points_AmbientBall_Endpos [5] = new PhantomPoint (1.1f, 0.15f);
            _points_AmbientBall_Endpos [6] = new PhantomPoint (1.1f, 0.25f);
            _points_AmbientBall_Endpos [7] = new PhantomPoint (1.1f, 0.2f);

            // Queues the first ambient pass now. Later passes come from _timer_AmbientAnimation
            // once StartGameIntro starts it.
            AmbientAnimationMovement ();

            // A half-transparent black box behind the base reels. MoveReelFrame and the feature
            // intro fade it out, and the reset path restores it to 0.5.
            _sprite_DummyReelFrame = PhantomSpriteFactory.CreateTextureSprite (assetMap_HydraBase.pTexture_whiteBox, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);
            PhantomColor color = new PhantomColor (0, 0, 0, (float)0.5);
            _sprite_DummyReelFrame.SetColor (color);
            _sprite_DummyReelFrame.SetMidPosition (new PhantomPoint (0.4982699f, 0.7005208f));
            _sprite_DummyReelFrame.SetDesiredDimensions (0.71280277f, 0.29101562f);

            _sprite_ReelFrame.GetAEComp ().SetLayerDisabled (0, true);

            _sprite_FGDummyReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_FreeGame_ReelFrame.Clone (), assetmap_UFLOS.Coords.GetMidPoint (0), 0);
            // The dummy copy, drawn in the reel-plate pass, keeps layers 0 to 4 and hides 5 to 20.
            // The overlay copy hides 0 to 4. Together each layer of the free game frame is drawn
            // in exactly one pass.
            for (int i = 5; i < 21; ++i) {
                _sprite_FGDummyReelFrame.GetAEComp ().SetLayerDisabled (i, true);
            }
            for (int i = 0; i < 5; ++i) {
                _sprite_FreeGame_ReelFrame.GetAEComp ().SetLayerDisabled (i, true);
            }
        }

        /// <summary>
        /// The jackpot values scale with the bet per line, so they are redrawn whenever the bet
        /// changes.
        /// </summary>
        public override void SetBetPerLine (long lNewBetPerLineAmount)
        {
            base.SetBetPerLine (lNewBetPerLineAmount);
            UpdateJackpotText ();
        }

        /// <summary>
        /// The abbreviation flag passed to the formatter depends on m_iBetPerLine being at least
        /// 100.
        /// </summary>
        void UpdateJackpotText ()
        {
            for (int i = 0; i < _sprites_JpFonts.Length; ++i) {
                _sprites_JpFonts [i].SetText (HydraUtil.GetFormattedNumberStringFromPennies (_lProgMeterMultipers [i] * m_iBetPerLine, false, m_iBetPerLine >= 100, false, 1, ShowAsCash));
            }
        }

        /// <summary>
        /// The base sets up the renderer first, then the game's payline configuration replaces
        /// pPaylineConfigData.
        /// </summary>
        public override void InitPaylineRenderer ()
        {
            base.InitPaylineRenderer ();
            pPaylineConfigData = assetmap_UFLOS.paylineConfigData;
        }

        /// <summary>
        /// Draws back to front, so later sprites cover earlier ones. Free game and feature
        /// backgrounds are always drawn, and their fade levels decide whether they show.
        /// </summary>
        public override void RenderReelPlateLayer ()
        {
            base.RenderReelPlateLayer ();
            int i = 0;

            _sprite_BG.Draw ();
            _sprite_DummyReelFrame.Draw ();
            _sprite_BGLogo.Draw ();
            _sprite_OlveraLogo.Draw ();
            _sprite_InfoText_1.Draw ();
            _sprite_InfoText_2.Draw ();

            // Bonus IDs 100 and 101 are the free game transition-in and click-to-start steps. The
            // ambient fireballs are hidden then, during free spins or the feature, and while
            // paycharts are open.
            if (!IsDoingFreeSpin () && !IsDoingFireLink () && m_eRenderState != RenderStates.SHOWING_PAYCHARTS && GetCurrentBonusID () != 100 && GetCurrentBonusID () != 101) {
                for (i = 0; i < _sprite_AmbientFireBalls.Length; i++) {
                    _sprite_AmbientFireBalls [i].Draw ();
                }
            }

            for (i = 0; i < _sprites_JpMeters.Length; i++) {
                _sprites_JpMeters [i].Draw ();
            }

            _sprite_FreeGame_BG.Draw ();
            _sprite_FGDummyReelFrame.Draw ();
            _sprite_FreeGame_Meter.Draw ();
            _sprite_FreeGame_Meter_Anim.Draw ();
            _sprite_FreeGame_Title.Draw ();
            sprite_FL_ExpandedReel.Draw ();
            _sprite_FireLinkMeter.Draw ();

            _sprite_FireLinkWinnerText.Draw ();
        }

        /// <summary>
        /// Updates run even for sprites that are not drawn this frame. This keeps the ambient
        /// fireballs' queued moves and the free game fades advancing while they are hidden.
        /// </summary>
        public override void UpdateReelPlateLayer ()
        {
            base.UpdateReelPlateLayer ();
            int i = 0;
            _sprite_BG.Update ();
            _sprite_DummyReelFrame.Update ();
            _sprite_FGDummyReelFrame.Update ();
            _sprite_BGLogo.Update ();
            _sprite_OlveraLogo.Update ();
            _sprite_InfoText_1.Update ();
            _sprite_InfoText_2.Update ();

            for (i = 0; i < _sprite_AmbientFireBalls.Length; i++) {
                _sprite_AmbientFireBalls [i].Update ();
            }

            for (i = 0; i < _sprites_JpMeters.Length; i++) {
                _sprites_JpMeters [i].Update ();
                _sprites_JpFonts [i].Update ();
            }

            _sprite_FreeGame_BG.Update ();
            _sprite_FreeGame_Meter.Update ();
            _sprite_FreeGame_Meter_Anim.Update ();
            _sprite_FreeGame_Title.Update ();

            _sprite_FireLinkWinnerText.Update ();
            sprite_FL_ExpandedReel.Update ();
            _sprite_FireLinkMeter.Update ();

        }

        /// <summary>
        /// Game overlay pass. The white flash is drawn last so it covers everything else in this
        /// layer.
        /// </summary>
        public override void RenderGameOverlay ()
        {
            base.RenderGameOverlay ();

            _sprite_Confetti.Draw ();
            _sprite_FreeGame_You_Won.Draw ();
            _sprite_FreeGame_Press.Draw ();

            int i = 0;
            for (i = 0; i < 5; i++) {
                _sprites_WildStackParticle [i].Draw ();
            }

            _sprite_ReelFrame.Draw ();
            _sprite_FreeGame_ReelFrame.Draw ();
            _sprite_FireBallIntro.Draw ();
            _sprite_BigWin.Draw ();


            _sprite_FL_PressToStart.Draw ();
            sprite_FireLink_RemainingSpins.Draw ();
            _sprite_FireLinkCompleteText.Draw ();
            _sprite_FL_Tally_Border.Draw ();
            sprites_Sym_FireLink_Landing.Draw ();

            for (i = 0; i < sprites_FireLink_ReelLock.Length; i++) {
                sprites_FireLink_ReelLock [i].Draw ();
                sprites_FL_Reel_Lock_particle [i].Draw ();
            }

            sprite_OrnaBorder.Draw ();

            _sprite_FL_Tally_Blur.Draw ();
            _sprite_FireLinkBlastParticle.Draw ();

            _sprite_WhiteFlash.Draw ();
        }

        /// <summary>
        /// Timer callbacks fire from here, so the loops they drive, such as the sheens, info text,
        /// ambient flights and tally steps, advance only while this layer is updated.
        /// </summary>
        public override void UpdateGameOverlayLayer ()
        {
            base.UpdateGameOverlayLayer ();

            // The tally counts in pennies using the current bet per line and cash setting.
            _accum_FreeGameTally.Update (SlotMachineDenominations.PENNY, ShowAsCash, m_iBetPerLine);

            _timer_FG_Press.Update ();
            _timer_Trans_In.Update ();
            _timer_FG_Meter_Sheen.Update ();
            _timer_InfoText.Update ();
            _timer_AmbientAnimation.Update ();
            _timer_PayAnimation.Update ();
            _timer_FL_Press.Update ();
            _timer_FL_FeatureComplete.Update ();
            _timer_FL_WinnerText.Update ();

            _sprite_FL_PressToStart.Update ();
            _sprite_FreeGame_You_Won.Update ();
            _sprite_FreeGame_Press.Update ();
            _sprite_Confetti.Update ();
            _sprite_FreeGame_ReelFrame.Update ();

            int i = 0;
            for (i = 0; i < sprites_FireLink_ReelLock.Length; i++) {
                sprites_FireLink_ReelLock [i].Update ();
                sprites_FL_Reel_Lock_particle [i].Update ();
            }
            sprite_OrnaBorder.Update ();

            for (i = 0; i < 5; i++) {
                _sprites_WildStackParticle [i].Update ();
            }

            _sprite_FireBallIntro.Update ();
            _sprite_WhiteFlash.Update ();
            sprite_FireLink_RemainingSpins.Update ();
            _sprite_FireLinkCompleteText.Update ();
            _sprite_FL_Tally_Border.Update ();
            _sprite_FL_Tally_Blur.Update ();

            _sprite_FireLinkBlastParticle.Update ();
            sprites_Sym_FireLink_Landing.Update ();
            _sprite_BigWin.Update ();
            _sprite_ReelFrame.Update ();
        }

        /// <summary>
        /// Bonus-landed sprites are always drawn and rely on their fade level. Overlays in the list
        /// are drawn only while they are listed.
        /// </summary>
        public override void RenderSymbolOverlayLayer ()
        {
            base.RenderSymbolOverlayLayer ();
            int i = 0;

            for (i = 0; i < _sprites_Sym_BonusLanded.Length; i++) {
                _sprites_Sym_BonusLanded [i].Draw ();

            }

            for (i = 0; i < _sprites_Symbol_Animations_List.Count; i++) {
                _sprites_Symbol_Animations_List [i].Draw ();
            }
        }

        /// <summary>
        /// Mirrors the render pass so that every drawn overlay keeps animating.
        /// </summary>
        public override void UpdateSymbolOverlayLayer ()
        {
            int i = 0;

            for (i = 0; i < _sprites_Sym_BonusLanded.Length; i++) {
                _sprites_Sym_BonusLanded [i].Update ();
            }

            for (i = 0; i < _sprites_Symbol_Animations_List.Count; i++) {
                _sprites_Symbol_Animations_List [i].Update ();
            }
        }

        public override bool CollectablesEnabled ()
        {
            return true;
        }

        /// <summary>
        /// Both loop timers repeat. The info text first fires after 3000 ms and then switches
        /// itself to 15000.
        /// </summary>
        protected override void StartGameIntro ()
        {
            assetmap_UFLOS.sample_UFOS_Intro.Play ();
            _timer_InfoText.StartTimer (_fInfoTextLoopTime, true);
            _timer_AmbientAnimation.StartTimer (_fAmbient_LoopTime, true);
        }

        /// <summary>
        /// Reel set 1 is paired with ID 102, the free spin bonus ID used by AddFreeGamesToQueue.
        /// Forty filter entries are added for reel set 2, one per feature reel.
        /// </summary>
        protected override void SetupCollectablesInfo (CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo (collectableInfo);

            collectableInfo.SetReelSetInfo (0, 20, -1);
            collectableInfo.SetReelSetInfo (1, 20, 102);              
            int i = 0;
            for (i = 0; i < 40; i++) {
                pSlotCollectablesManager.filterTableController.ReelFilterAdd (2, i, 0);
            }



        }

        /// <summary>
        /// Builds the 29 symbol prototypes with pays from the math model. Fireball symbols get a
        /// cloned composition whose layer 7 shows a text texture; the others use static tiles.
        /// </summary>
        protected override void InitSymbolLists ()
        {
            base.InitSymbolLists ();

            int i;
            int iIndex = 0;
            HydraSymbol pNewSymbol;
            PhantomRect slotRect = assetmap_UFLOS.Coords.GetRect (6);
            AnimatingTileMap[] pListTiles = assetmap_UFLOS.GetStaticSymbols ();
            for (i = 0; i < 29; ++i) {
                // iIndex counts only fireball symbols in id order, so the k-th fireball id uses
                // textures_FLSymbol_Text[k], whatever its symbol id.
                if (IsFireBallSymbol (i)) {
                    PhantomSprite pSpriteSymbol = PhantomSpriteFactory.CreateTextureSprite (assetmap_UFLOS.textures_FLSymbol_Text [iIndex], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1);
                    AnimatingAEComposition pCompFire = assetmap_UFLOS.aeComp_FireLink.Clone ();
                    pCompFire.ReplaceLayerWithPhantomSprite (7, pSpriteSymbol);

                    pNewSymbol = new HydraSymbol (i, null, slotRect.w, slotRect.h);
                    pNewSymbol.SetAECompAsSymbolAnimation (pCompFire);
                    pNewSymbol.SetRenderBehavior (true, true);
                    ++iIndex;
                } else {
                    pNewSymbol = new HydraSymbol (i, pListTiles [i], slotRect.w, slotRect.h);
                    pNewSymbol.SetRenderBehavior (false, false);
                }
                pNewSymbol.SetSymbolPay (mathModel.GetHydraSymbolPays (i));
                _symbols_Main [i] = pNewSymbol;
            }
            // Symbol 28 is the bonus symbol and is not wild; symbol 0 is the wild.
            _symbols_Main [28].SetIsBonusSymbol (true);
            _symbols_Main [28].SetWildBehavior (false, false);
            _symbols_Main [0].SetWildBehavior (true, true);
        }



        /// <summary>
        /// Builds sets 0, 1 and 2 with the same symbols and payline shapes. Each takes its reel
        /// probabilities from the math model by set index.
        /// </summary>
        protected override void InitReelSets ()
        {
            base.InitReelSets ();

            int i = 0;
            for (i = 0; i < 3; ++i) {
                InitReelSet (i, m_iBetPerLine, _symbols_Main, pPaylineConfigData.GetPaylineShapes (), null, ((mathModel as HydraPhantomMathModel).GetReelProbsForSet (i)));
            }
        }

        /// <summary>
        /// The loader must be set before InitMathVars, which reads from it.
        /// </summary>
        public override void InitMathModel ()
        {
            base.InitMathModel ();

            mathModel = new UltimateFireLinkOlveraStreetMathModel ();
            mathModel.SetMathLoader (assetmap_UFLOS.mathLoader_UFLOS);
            mathModel.InitMathVars ();
        }

        /// <summary>
        /// Win amounts and countup durations are paired by index, so both arrays must keep the same
        /// length.
        /// </summary>
        public override void InitCelebrations ()
        {
            base.InitCelebrations ();

            pSlotCelebrationManager = new UltimateFireLinkOlveraCelebration (true);

            int[] pListOfWinAmounts = { 0, 10, 100, 1000, 10000 };
            float[] pListOfCountups = { 360, 1500, 5640, 14110, 76240 };

            pSlotCelebrationManager.SetWinAmountsAndCountupDurations (pListOfWinAmounts, pListOfCountups);
            pSlotCelebrationManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel (false);



            pSlotCelebrationManager.InitBaseSamples (assetmap_UFLOS.samples_BaseGame_BangUps, null);


            pSlotCelebrationManager.SetThreshold (1, 25); // mega win.
            pSlotCelebrationManager.SetThreshold (2, 50); // super mega win
            pSlotCelebrationManager.InitFreeSpinSamples (assetmap_UFLOS.sample_FG_FSLoop, assetmap_UFLOS.sample_FG_BANGUP, assetmap_UFLOS.sample_FG_STINGER);

            pSlotCelebrationManager.SetPlayTrailingAudioForBangups (true);
            (pSlotCelebrationManager as UltimateFireLinkOlveraCelebration).SetBigWinAssets (assetmap_UFLOS.aeComp_BigWin, assetmap_UFLOS.sample_BIGWIN, _sprite_BigWin_Particle);


        }

        #region Reel Callbacks

        /// <summary>
        /// The base finishes the bounce first, then any symbol-28 landing overlay for that reel is
        /// shown.
        /// </summary>
        public override void OnBounceFinished (int iReelSetID, int iReelID)
        {
            base.OnBounceFinished (iReelSetID, iReelID);
            PlaySymbolLandedAnimation (iReelSetID, iReelID);
        }

        /// <summary>
        /// Each landing stops the next reel, so reels settle in order. Reel index 4 stops nothing.
        /// Symbol counts are skipped during the feature, whose reels are handled elsewhere.
        /// </summary>
        public override void HandleReelLandedEvent (int reelSetID, int reelID)
        {
            _iNumReelsLanded++;
            assetmap_UFLOS.sample_Set3_ReelStop_3.Play ();
            if (!IsDoingFireLink ()) {
                SetBonusSymbolCounts (reelSetID, reelID);

            }

            // The count includes reels 0 to 2 so far. With two symbol-28 hits there, reel 3 stops
            // after _fAnticipationDuration instead of 250 ms, and skill stops are blocked until
            // PostSpinCleanup.
            if (iFreeGameSymbolCount >= 2 && reelID == 2) {
                pListReelSets [reelSetID].GetReel (reelID + 1).Stop (_fAnticipationDuration);
                _isDoingAnticipation = true;
            } else if (reelID <= 3) {
                pListReelSets [reelSetID].GetReel (reelID + 1).Stop (250);
            } 

            // Once all five reels land in free spins with three or more symbol-28 hits, a line
            // showing twice the total bet is built. With a total bet of 100 its text shows 200
            // pennies, formatted.
            if (_iNumReelsLanded == 5 && IsDoingFreeSpin () && iFreeGameSymbolCount > 2) {
                WinningLineInfo line = new WinningLineInfo ();
                UpdateWinningLine (line, GetAppropriateReelSetID ());
                line.creditsWon = 2 * GetTotalBetAmount (false);
                line.text = "Bonus Pays " + HydraUtil.GetFormattedNumberStringFromPennies (line.creditsWon, true, m_iBetPerLine >= 100, false, 1, ShowAsCash);
            }
         



        }


        #endregion
        #region Paycharts

        /// <summary>
        /// Paycharts load on demand from the folder named in SlotInfo.
        /// </summary>
        protected override HydraPaychart GetNewHydraPaychart ()
        {
            return new HydraOnDemandPaychart (SlotInfo.PaychartFolderName);
        }

        /// <summary>
        /// No open sound is used, and the payglass is drawn in rect 49.
        /// </summary>
        public override void InitPaycharts ()
        {
            base.InitPaycharts ();
            m_pPaychartObject.SetPaychartOpenSound (null);
            m_pPaychartObject.SetPayglassDrawRect (assetmap_UFLOS.Coords.GetRect (49));
        }

        public override void HandleShowPaycharts (SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play ();
        }

        public override void HandleNextPaychart (SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play ();
        }

        public override void HandlePreviousPaychart (SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play ();
        }

        public override void HandleReturnToGamePaychart (SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play ();
        }

        #endregion
        #region Bonus Variable Logic

        /// <summary>
        /// Exactly one set is active, visible and broadcasting: set 2 during the feature, otherwise
        /// set 1.
        /// </summary>
        public override void CalibrateFreeSpins ()
        {
            base.CalibrateFreeSpins ();
            if (IsDoingFireLink ()) {
                SetReelSetState (pListReelSets [0], false);
                SetReelSetState (pListReelSets [1], false);
                SetReelSetState (pListReelSets [2], true);
            } else {
                SetReelSetState (pListReelSets [0], false);
                SetReelSetState (pListReelSets [1], true);
                SetReelSetState (pListReelSets [2], false);
            }
        }

        /// <summary>
        /// Each feature reel shows a single symbol on row 1, and this stops that symbol's animation
        /// on all 40 reels.
        /// </summary>
        void StopFireLinkSymAnimations ()
        {
            HydraReelSet reelSet = pListReelSets.At (2);
            int i = 0;
            for (i = 0; i < 40; ++i) {
                reelSet.GetReel (i).GetReelSymbol (1).StopAnimation ();
            }
        }

        /// <summary>
        /// Returns everything to the base game. The feature reels are unlocked and shuffled, the
        /// feature and free game visuals are reset, and the info text loop restarts. One timestamp
        /// is shared by every queued reset so they start together.
        /// </summary>
        public override void CalibrateNormalSpins ()
        {
            base.CalibrateNormalSpins ();

            float fTime = PhantomUtil.PhantomGetTimeMS ();

            for (int i = 0; i < 40; ++i) {
                HydraSlotReel hydraReel = pListReelSets [2].GetReel (i);
                hydraReel.SetReelLocked (false);
                // doin randomization
                hydraReel.RandomizePosition ();
            }
            StopFireLinkSymAnimations ();
            

            SetReelSetState (pListReelSets [1], false);
            SetReelSetState (pListReelSets [0], true);
            SetReelSetState (pListReelSets [2], false);

            // FireLinkPayoutAnimations(true) restores the color of dimmed locked symbols before it
            // clears their list and the locked-id table, so it must run before anything refills
            // them.
            FireLinkClear ();
            FireLinkPayoutAnimations (true);

            ResetFireLinkAnimations ();
            FLTransInAnim (fTime, true);

            ResetLockedSubreels ();
            ResetWinnerAnimation ();

            _accum_FreeGameTally.Reset ();

            PlayFSMeterAnimation (true);
            MoveReelFrame (fTime, true);
            BackgroundScaleAnimation (fTime, true);
            ResetInfoTextAnimations ();
            PlayInfoTextAnimations ();
            AmbientAnimationMovement ();
            _timer_InfoText.StartTimer (_fInfoTextLoopTime, true);
            SetReelSymbolsVisible (fTime, 0, 0, 1);
            
            // Ends free game payline cycling and shuffles set 1 so the next free game starts from
            // fresh positions.
            pListReelSets [1].EndPaylineCycle ();  
            pListReelSets [1].RandomizeReels ();         
        }

        /// <summary>
        /// Scans the visible rows 1 to 4 of one landed reel. It adds symbol-28 hits to
        /// iFreeGameSymbolCount, records and animates fireballs, and counts wilds during free
        /// spins.
        /// </summary>
        void SetBonusSymbolCounts (int reelSetID, int reelID)
        {
            int i = 0;
            int symIndex = 0;
            int wildCount = 0;
            HydraReelSet reelSet = pListReelSets.At (reelSetID);

            for (i = 1; i < 5; ++i) {
                HydraSymbol pSym = reelSet.GetReel (reelID).GetReelSymbol (i);
                symIndex = pSym.GetIndex ();

                if (IsFreeGameSymbol (symIndex)) {
                    iFreeGameSymbolCount++;
                } else if (IsFireBallSymbol (symIndex)) {
                    // Fireball positions are collected only in the base game, because only there
                    // can they trigger and lock the feature.
                    if (!IsDoingFreeSpin ()) {
                        _fireLinkSymPositions.Add (pSym.SymbolPosition);
                    }
                    pSym.StartAnimation (WinningLineTypes.NORMAL_PAYLINE, false);

                    // The sound test runs before the flag is set below. The fourth fireball
                    // therefore plays its normal sample plus the Got4 sample, and a fifth one
                    // plays nothing and resets the counter.
                    if (_bFireLinkpossible && _fireLinkSymPositions.Count == 5) {
                        _iFireballHitSoundCounter = 0;
                    } else {
                        assetmap_UFLOS.samples_Fireball_Sounds [_iFireballHitSoundCounter++].Play ();
                    }

                    if (!IsDoingFreeSpin () && _fireLinkSymPositions.Count == 4) {
                        _bFireLinkpossible = true;
                        assetmap_UFLOS.sample_UFOS_BG_Fireball_Got4.Play ();
                    }
                } else if (IsDoingFreeSpin () && pSym.SymbolIsWild ()) {
                    wildCount++;
                }
            }

            // Any wild plays the stack sample. Only a reel whose four visible rows are all wild
            // starts that reel's particle.
            if (wildCount > 0) {
                assetmap_UFLOS.sample_FG_WildStack.Play ();
                if (wildCount == 4) {
                    _sprites_WildStackParticle [reelID].StartAnimation ();
                }
            }
        }

        /// <summary>
        /// Only symbol id 28 counts.
        /// </summary>
        bool IsFreeGameSymbol (int symbolID)
        {
            if (symbolID == 28) {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Tests the win total reported by GetDummyTotalWinAmount against the big-win threshold.
        /// </summary>
        bool WillTriggerBigWin ()
        {
            return BigWinThresholdMet (GetDummyTotalWinAmount ());
        }

        /// <summary>
        /// The threshold is 50 times the total bet (queried with true). With a total bet of 200, a
        /// win of 10000 or more qualifies.
        /// </summary>
        bool BigWinThresholdMet (long winAmount)
        {
            return winAmount >= GetTotalBetAmount (true) * 50;
        }

        /// <summary>
        /// Adds twice the total bet (queried with false) both to the amount shown on the tally and
        /// to iFreeSpinWinOffset. With a total bet of 150, both grow by 300.
        /// </summary>
        public void PayInitialAmount ()
        {
            long amount = 2 * GetTotalBetAmount (false);
            _lFreeGameTriggeredAmount += amount;
            iFreeSpinWinOffset += amount;
        }

        #endregion
        #region Bonus Queue Helpers

        /// <summary>
        /// Entries run in the order they are added. A base-game big win comes first, then feature
        /// handling, then free game and feature triggers, and a conditional big win comes last.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            if (!IsDoingFireLink () && WillTriggerBigWin ()) {
                AddBigWinToQueue (theQueue);
            }

            // When all 40 feature reels are locked, the spin count drops to 0 so that the post-pay
            // builder ends the feature. Otherwise another press-to-start step is queued.
            if (IsDoingFireLink ()) {
                if (AreAllReelsLocked ()) {
                    SetNumberOfFreeSpins (0);
                } else {
                    AddFLPressToStartToQueue (theQueue);
                }
            }

            if (!IsDoingFreeSpin ()) {
                // On a base-game trigger, the award and initial pay are recorded before the
                // transition-in, click-to-start and free spin entries are queued in that order.
                if (FreeSpinConditionMet ()) {
                    RewardFreeSpins ();
                    PayInitialAmount ();
                    AddTransInToQueue (theQueue);
                    AddClickToStartQueue (theQueue);
                    AddFreeGamesToQueue (theQueue);
                }
                // The math model decides from the recorded fireball positions whether the feature
                // starts. Its transition-in, click-to-start and free spin entries follow the free
                // game ones.
                if ((mathModel as UltimateFireLinkOlveraStreetMathModel).TriggerHoldAndPlayFeature (_fireLinkSymPositions)) {
                    AddFLTransInToQueue (theQueue);
                    AddFLClickToStartToQueue (theQueue);
                    AddFireLinkToQueue (theQueue);
                }

                // Queued on every base-game spin. Its init step plays the big win only when
                // _bIsBigWinFS is set.
                AddBigWinAfterFSToQueue (theQueue);
            } else {
                // During free spins, meeting the condition again adds 10 to the total and queues
                // the retrigger step, which adds the spins themselves.
                if (FreeSpinConditionMet ()) {
                    _bRetriggered = true;
                    RewardFreeSpins ();
                    AddRetriggerToQueue (theQueue);
                } else {
                    _bRetriggered = false;
                }

            }
        }

        /// <summary>
        /// Queues the closing steps once the spin count reaches zero. The feature gets complete,
        /// tally and transition out; free games get tally and transition out unless this spin
        /// retriggered.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue (theQueue);
            if (IsDoingFireLink () && m_iNumberOfFreeSpins == 0) {
            
                AddFLFeatureCompleteToQueue (theQueue);
                AddFLTallyToQueue (theQueue);
                AddTransOutFireLinkToQueue (theQueue);
            } else if (IsDoingFreeSpin () && m_iNumberOfFreeSpins == 0 && !_bRetriggered) {
                AddFreeGameTallyToQueue (theQueue);
                AddTransOutToQueue (theQueue);
            }
        }

        /// <summary>
        /// Resets per-spin sound counters and overlays before the reels start. During the feature
        /// it also hides the press prompt.
        /// </summary>
        public override void PreSpinCleanUp ()
        {
            base.PreSpinCleanUp ();
            _bFireLinkpossible = false;
            _iFireballHitSoundCounter = 0;
            _ibonusHitSoundCounter = 0;
            ClearSymbolAnimationLists ();

            _iNumReelsLanded = 0;
            if (IsDoingFireLink ()) {
                _sprite_FL_PressToStart.SetFadeLevel (0.0f);

            }
        }

        /// <summary>
        /// While bonus 107 is current, payline payouts are skipped, so feature spins pay only
        /// through the tally.
        /// </summary>
        protected override void DoPaylinePayouts ()
        {
            if (GetCurrentBonusID () != 107) {
                base.DoPaylinePayouts ();
            }
        }

        /// <summary>
        /// Clears per-spin counts. During free spins it also advances the spin number and redraws
        /// the counts through ResetFreeSpinBasedVariables.
        /// </summary>
        protected override void ResetSpinBasedVariables ()
        {
            base.ResetSpinBasedVariables ();
            if (assetmap_UFLOS.samples_Bonus_Sounds [1].IsPlaying ()) {
                assetmap_UFLOS.samples_Bonus_Sounds [1].Stop ();
            }
            iFreeGameSymbolCount = 0;
            _iFreeGameSymbolBounceCount = 0;
            ResetFreeSpinBasedVariables ();
            _ibonusHitSoundCounter = 0;

            // Fireball positions are kept during free spins and cleared only in the base game.
            if (!IsDoingFreeSpin ()) {
                _fireLinkSymPositions.Clear ();
            }
        }

        /// <summary>
        /// Anticipation vetoes a skill stop the base would allow. When the base refuses during free
        /// spins outside the feature, the press instead completes the tally countup.
        /// </summary>
        public override bool OkayToDoSkillStop ()
        {
            bool bOkayToStop = base.OkayToDoSkillStop ();

            if (bOkayToStop) {
                

                if (_isDoingAnticipation) {
                    bOkayToStop = false;
                }
            } else {
                if (IsDoingFreeSpin () && !IsDoingFireLink()) {

                    if (_accum_FreeGameTally.IsAdjusting ()) {
                        _accum_FreeGameTally.AwardRemainingCredits ();
                    }
                }
            }

            return bOkayToStop;
        }

        /// <summary>
        /// Advances the jackpot meter rotation count and clears any per-reel cheat picks, so each
        /// cheat applies to one spin only.
        /// </summary>
        protected override void PostSpinCleanup ()
        {
            base.PostSpinCleanup ();
            if (assetmap_UFLOS.samples_Bonus_Sounds [1].IsPlaying ()) {
                assetmap_UFLOS.samples_Bonus_Sounds [1].Stop ();
            }
            JackpotMeterIndexUpdate ();
            _isDoingAnticipation = false;

            ResetCheat ();

        }

        #endregion
        #region Paylines

        /// <summary>
        /// Builds a specific-symbols line from every symbol 28 on the queried set, but only for
        /// bonus 102. For other IDs the line has no symbols. It is always stored on pBonusInfo, and
        /// added to the reel set only when payline info is shown.
        /// </summary>
        void SetWinningLinesForBonus (BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> pListSymbols = new PhantomArrayList<HydraSymbol> ();
            HydraSymbol pCurrentHydraSymbol = null;
            int i, j;
            int iIndex = iSetIDToQuery;

            WinningLineInfo stWinningLine = new WinningLineInfo ();
            stWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (i = 0; i < pListReelSets[iIndex].GetNumberOfReels (); i++) {      

                for (j = 1; j < pListReelSets[iIndex].GetNumberOfVisibleRowsForReel (i) + 1; j++) { // we do plus one because the symbol cache starts off the top by 1.
                    pCurrentHydraSymbol = pListReelSets [iIndex].GetHydraSymbolImage (i, j);
                    if (IsFreeGameSymbol (pCurrentHydraSymbol.GetIndex ()) && pBonusInfo.iUniqueID == 102) {
                        stWinningLine.AddSymbolOfInterest (i, j);
                        stWinningLine.SetWinningHydraSymbol (pCurrentHydraSymbol);

                        pListSymbols.Add (pCurrentHydraSymbol);
                    }

                }

            }
            stWinningLine.winningSymbolCount = pListSymbols.Size ();
            stWinningLine.SetSymbolsInPayline (pListSymbols);

            stWinningLine.payboxColor = new PhantomColor (0.99215686f, 0.54901963f, 0.0f, 1.0f); // orange color

            if (pBonusInfo.bNeedsToShowPaylineInfo) {       
                pListReelSets [iIndex].AddWinningLine (stWinningLine);
            }
            pBonusInfo.line = stWinningLine;
        }

        /// <summary>
        /// Same scan as above without the bonus ID test. The line is always added to the reel set.
        /// </summary>
        void UpdateWinningLine (WinningLineInfo tempLineInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> pListSymbols = new PhantomArrayList<HydraSymbol> ();
            HydraSymbol pCurrentHydraSymbol = null;
            int i, j;
            int iIndex = iSetIDToQuery;

            tempLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (i = 0; i < pListReelSets[iIndex].GetNumberOfReels (); i++) {             
                for (j = 1; j < pListReelSets[iIndex].GetNumberOfVisibleRowsForReel (i) + 1; j++) {           
                    pCurrentHydraSymbol = pListReelSets [iIndex].GetHydraSymbolImage (i, j);
                    if (IsFreeGameSymbol (pCurrentHydraSymbol.GetIndex ())) {
                        tempLineInfo.AddSymbolOfInterest (i, j);
                        tempLineInfo.SetWinningHydraSymbol (pCurrentHydraSymbol);
                        pListSymbols.Add (pCurrentHydraSymbol);
                    }
                }
            }
            tempLineInfo.winningSymbolCount = pListSymbols.Size ();
            tempLineInfo.SetSymbolsInPayline (pListSymbols);
            tempLineInfo.payboxColor = new PhantomColor (0.99215686f, 0.54901963f, 0.0f, 1.0f); // orange color

            pListReelSets [iIndex].AddWinningLine (tempLineInfo);
        }

        #endregion
        #region Winning
        /// <summary>
        /// The base handles the win first, then the free game tally racks it.
        /// </summary>
        protected override void HandleWinningSpin (long lWinAmount)
        {
            base.HandleWinningSpin (lWinAmount);
            UpdateToFreeGameTallyMeter (lWinAmount);
        }

        /// <summary>
        /// Adds the initial trigger amount at once, with zero duration, so the meter shows it as
        /// soon as the free game scene appears.
        /// </summary>
        void UpdateToFreeGameTallyMeter ()
        {       
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            _accum_FreeGameTally.Add (_lFreeGameTriggeredAmount, 0, fTime);
        }

        /// <summary>
        /// Racks only during free spins, over the duration the celebration manager gives for this
        /// win and total bet, so the meter keeps pace with the bang-up.
        /// </summary>
        void UpdateToFreeGameTallyMeter (long lWinAmount)
        {
            if (IsDoingFreeSpin ()) {
                float fTime = PhantomUtil.PhantomGetTimeMS ();
                float fRackDur = (pSlotCelebrationManager as UltimateFireLinkOlveraCelebration).GetRackingDuration (GetTotalBetAmount (), lWinAmount);

                _accum_FreeGameTally.Add (lWinAmount, fRackDur, fTime);
            }
        }

        /// <summary>
        /// Spins played equal total awarded minus remaining. With 10 awarded and 7 left it shows 3
        /// of 10. Outside free spins it shows 0, and a negative result leaves the texts unchanged.
        /// </summary>
        void UpdateFreeSpinCounts ()
        {
            int currentCount = _iTotalFreeSpinsAwarded - m_iNumberOfFreeSpins;

            if (!IsDoingFreeSpin ())
                currentCount = 0;

            if (currentCount >= 0) {
                _sprite_FreeGame_CurrentCountText.SetText (currentCount.ToString ());
                _sprite_FreeGame_TotalCountText.SetText (_iTotalFreeSpinsAwarded.ToString ());
            }

        }

        /// <summary>
        /// Only exactly three symbol-28 hits meet it.
        /// </summary>
        bool FreeSpinConditionMet ()
        {
            if (iFreeGameSymbolCount == 3) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The total grows by 10 on each trigger and each retrigger.
        /// </summary>
        void RewardFreeSpins ()
        {
            _iTotalFreeSpinsAwarded += GetAwardedFreeSpinCount ();
        }

        int GetAwardedFreeSpinCount ()
        {
            int iCount = 10;
            return iCount;
        }

        /// <summary>
        /// During free spins it finishes any tally countup outside the feature, clears the
        /// retrigger flag, advances the spin number, refreshes the counts and stops the wild
        /// particles.
        /// </summary>
        void ResetFreeSpinBasedVariables ()
        {
            if (IsDoingFreeSpin ()) {
                if (!IsDoingFireLink ()) {
                    _accum_FreeGameTally.AwardRemainingCredits ();
                }
                _bRetriggered = false;
                _iCurrentFreeSpinNO++;

                UpdateFreeSpinCounts ();
                ResetWildStackParticle ();
            }
        }

        /// <summary>
        /// Clears the free game totals and stops the meter sheen loop once the free game ends.
        /// </summary>
        void FreeGameCleanUp ()
        {
            _iTotalFreeSpinsAwarded = 0;
            _iCurrentFreeSpinNO = 0;
            ResetWildStackParticle ();
            _timer_FG_Meter_Sheen.StopTimer ();

        }

        /// <summary>
        /// Folds the initial trigger amount into the free spin win and tests the big-win threshold.
        /// With a win of 2800, a triggered amount of 200 and a total bet of 60, the sum of 3000
        /// reaches 3000 and sets the flag.
        /// </summary>
        void AddOffsetAmountToReward ()
        {
            m_i64FreeSpinWinAmount += _lFreeGameTriggeredAmount;
            _lFreeGameTriggeredAmount = 0;

            if (m_i64FreeSpinWinAmount >= GetTotalBetAmount (true) * 50) {
                _bIsBigWinFS = true;
            }

        }

        #endregion
        #region Bonuses

        /// <summary>
        /// IDs 102 and 107 have no case here, because they are free spin tasks and are left to the
        /// base class.
        /// </summary>
        public override void InitBonus ()
        {
            base.InitBonus ();

            switch (GetCurrentBonusID ()) {
            case 100:
                InitTransInBonus ();
                break;
            case 101:
                InitClickToStartBonus ();
                break;
            case 103:
                InitFreeGameTallyBonus ();
                break;
            case 104:
                InitTransOutBonus ();
                break;
            case 105:
                InitFLTransIn ();
                break;
            case 106:
                InitFLClickToStart ();
                break;
            case 108:
                InitFLTally ();
                break;
            case 109:
                InitTransoutFireLink ();
                break;
            case 110:
                InitRetriggerBonus ();
                break;
            case 111:
                InitFLPressToStart ();
                break;
            case 112:
                InitFLComplete ();
                break;
            case 99:
                InitBigWin ();
                break;
            case 98:
                InitBigWinAfterFS ();
                break;
            }
        }

        /// <summary>
        /// The game layers update before the base bonus logic, and the dummy timer updates before
        /// the per-ID step reads ActionsComplete.
        /// </summary>
        public override void UpdateBonus ()
        {
            UpdateGameLayers ();
            base.UpdateBonus ();

            _sprite_DummyTimer.Update ();
            switch (GetCurrentBonusID ()) {
            case 100:
                UpdateTransInBonus ();
                break;
            case 101:
                UpdateClickToStartBonus ();
                break;
            case 103:
                UpdateFreeGameTallyBonus ();
                break;
            case 104:
                UpdateTransOutBonus ();
                break;
            case 105:
                UpdateFLTransIn ();
                break;
            case 106:
                UpdateFLClickToStart ();
                break;
            case 108:
                UpdateFLTally ();
                break;
            case 109:
                UpdateFireLinkTransOut ();
                break;
            case 110:
                UpdateRetriggerBonus ();
                break;
            case 111:
                UpdateFLPressToStart ();
                break;
            case 112:
                UpdateFLComplete ();
                break;
            case 99:
                UpdateBigWin ();
                break;
            case 98:
                UpdateBigWinAfterFS ();
                break;
            }
        }

        public override void RenderBonusRound ()
        {
            RenderGameLayers ();

            base.RenderBonusRound ();

            if (IsDoingFireLink ()) {
                RenderFireLinkTransout ();
            }

        }

        void RenderFireLinkTransout ()
        {

        }

        /// <summary>
        /// ID 99: the base-game big win, with no HUD or payline changes.
        /// </summary>
        void AddBigWinToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = false;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 99;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// The bonus lasts exactly the big win composition's animation duration, after which
        /// UpdateBigWin stops the sample.
        /// </summary>
        void InitBigWin ()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            assetmap_UFLOS.sample_BIGWIN.Play ();
            _sprite_BigWin.SetFadeLevel (1);
            _sprite_BigWin.QueueStartAnimation (fTime);
            _sprite_DummyTimer.QueueDummyAction (fTime, _sprite_BigWin.GetAEComp ().GetAnimationDuration ());
        }

        void UpdateBigWin ()
        {
            if (_sprite_DummyTimer.ActionsComplete ()) {
                assetmap_UFLOS.sample_BIGWIN.Stop ();
                CheckPayoutStatus ();
            }
        }

        /// <summary>
        /// ID 98: queued on every base-game spin and shown only if _bIsBigWinFS is set.
        /// </summary>
        void AddBigWinAfterFSToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = false;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 98;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// When the flag is not set, nothing is queued, so the update step finishes once the dummy
        /// timer reports complete.
        /// </summary>
        void InitBigWinAfterFS ()
        {
            if (_bIsBigWinFS) {
                assetmap_UFLOS.sample_BIGWIN.Play ();
                _bIsBigWinFS = false;
                float fTime = PhantomUtil.PhantomGetTimeMS ();
                _sprite_BigWin.SetFadeLevel (1);
                _sprite_BigWin.QueueStartAnimation (fTime);
                _sprite_DummyTimer.QueueDummyAction (fTime, _sprite_BigWin.GetAEComp ().GetAnimationDuration ());
            }
        }

        void UpdateBigWinAfterFS ()
        {
            if (_sprite_DummyTimer.ActionsComplete ()) {
                assetmap_UFLOS.sample_BIGWIN.Stop ();
                CheckPayoutStatus ();
            }
        }

        /// <summary>
        /// ID 100: the free game transition-in.
        /// </summary>
        void AddTransInToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = true;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 100;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// Scans the first five reels, rows 1 to 4, for symbol 28 and returns positions in
        /// reel-then-row order.
        /// </summary>
        List<SlotSymbolPosition> GetBonusSymbolsInReelSet (HydraReelSet reelSet)
        {
            List<SlotSymbolPosition> symLocations = new List<SlotSymbolPosition> ();
            int i = 0;
            int j = 0;
            for (i = 0; i < 5; ++i) {
                j = 1;
                for (j = 1; j <= 4; ++j) {
                    HydraSymbol pSym = reelSet.GetReel (i).GetReelSymbol (j);
                    if (pSym.GetIndex () == 28) {
                        symLocations.Add (pSym.SymbolPosition);
                    }
                }
            }
            return symLocations;
        }



        /// <summary>
        /// Timeline: free game symbols are hidden at once, and the alarm plays. After the alarm,
        /// base symbols fade over 200 ms and the background and reel frame animate. The step
        /// completes 1500 ms later plus a 500 ms dummy action. With a 3000 ms alarm, that is about
        /// 5000 ms in all.
        /// </summary>
        void InitTransInBonus ()
        {
            _bCanDraggReels = false;
            float fTime = PhantomUtil.PhantomGetTimeMS ();

            SetReelSetState (pListReelSets [1], true);

            SetReelSymbolsVisible (fTime, 1, 1, 0);
            int playTime = 1500;
            float fAlarmSoundDur = assetmap_UFLOS.sample_Set3_AlarmBell.GetSampleLength ();

            PlayFSTriggerSymbolAnimation ();
            // The overlay timer clears the trigger animations when the alarm ends.
            _timer_Trans_In.StartTimer (fAlarmSoundDur, false);

            assetmap_UFLOS.samples_Bonus_Sounds [1].Stop ();
            assetmap_UFLOS.sample_Set3_AlarmBell.Play ();
            fTime += fAlarmSoundDur;

            SetReelSymbolsVisible (fTime, 0, 1, 0, 200);
            // The alarm length is passed as extra delay because the press-prompt timer counts from
            // now, while the queued actions are already offset by fTime.
            BackgroundScaleAnimation (fTime, false, fAlarmSoundDur);
            MoveReelFrame (fTime, false);
            ResetInfoTextAnimations ();

            fTime += playTime;
            _sprite_DummyTimer.QueueDummyAction (fTime, 500);
          
        }

        void UpdateTransInBonus ()
        {
           
            if (_sprite_DummyTimer.ActionsComplete ()) {
                CheckPayoutStatus ();

            }
        }

        /// <summary>
        /// ID 101: waits for the player before free spins start.
        /// </summary>
        void AddClickToStartQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = true;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 101;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// Input is ignored for the first 500 ms of this step.
        /// </summary>
        void InitClickToStartBonus ()
        {

            float fTime = PhantomUtil.PhantomGetTimeMS ();
            _sprite_DummyTimer.QueueDummyAction (fTime, 500);

        }

        /// <summary>
        /// A mouse release, or insta spins, shows the free game symbols, stops the win prompt,
        /// starts the music, re-enables dragging and ends the step.
        /// </summary>
        void UpdateClickToStartBonus ()
        {
            if (_sprite_DummyTimer.ActionsComplete ()) {
                if (PhantomUtil.IsMouseButtonUp () || bInstaSpinsEnabled) {
                    SetReelSymbolsVisible (PhantomUtil.PhantomGetTimeMS (), 1, 0, 1);
                    StopFGRewardAnimation ();

                    _bCanDraggReels = true;
                    CheckPayoutStatus ();
                }
            }
        }

        /// <summary>
        /// ID 102 with 10 free spins. SetWinningLinesForBonus then assigns a new specific-symbols
        /// line that highlights the symbol-28 hits on the current set.
        /// </summary>
        void AddFreeGamesToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = true;
            pTriggerInfo.bNeedToShowTriggeredText = true;
            pTriggerInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            pTriggerInfo.iUniqueID = 102;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = true;
            pTriggerInfo.iFreeSpinCount = GetAwardedFreeSpinCount ();

            pTriggerInfo.line.winningLineType = WinningLineTypes.NORMAL_PAYLINE;

            SetWinningLinesForBonus (pTriggerInfo, GetAppropriateReelSetID ());
            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// ID 103: the free game tally at the end of free spins.
        /// </summary>
        void AddFreeGameTallyToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = false;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 103;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = false;
            pTriggerInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// Stops the music, plays the transition-out sound and the meter animation, which also
        /// finishes the countup, then waits 3500 ms.
        /// </summary>
        void InitFreeGameTallyBonus ()
        {

            float fTime = PhantomUtil.PhantomGetTimeMS ();

            int halfAnimPt = 3500;
            pSlotCelebrationManager.StopFreeSpinMusic (0);
            assetmap_UFLOS.sample_FG_TransOUT.Play ();

            PlayFSMeterAnimation (false);
            _sprite_DummyTimer.QueueDummyAction (fTime + halfAnimPt, 0);
        }

        void UpdateFreeGameTallyBonus ()
        {

            if (_sprite_DummyTimer.ActionsComplete ()) {
                CheckPayoutStatus ();
            }
        }

        /// <summary>
        /// ID 104: the transition back to the base game.
        /// </summary>
        void AddTransOutToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = false;
            pTriggerInfo.m_bUsePayoutTaskQueue = false;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 104;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// The flash starts 600 ms before the transition duration ends. With a 2000 ms duration it
        /// starts at 1400, peaks at 1900, holds until 2100 and is gone by 2600.
        /// </summary>
        void InitTransOutBonus ()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            float fWhiteTime = 600;
            PlayWhiteFlash (fTime + GetTransitionOutOfFreeSpinModeDuration () - fWhiteTime);
            iLastBonusInformation = GetCurrentBonusID ();
        }

        /// <summary>
        /// Finishes on its first update: it folds the trigger amount into the win, clears free game
        /// state and ends the step.
        /// </summary>
        void UpdateTransOutBonus ()
        {
            AddOffsetAmountToReward ();
            FreeGameCleanUp ();
            CheckPayoutStatus ();
        }

        /// <summary>
        /// ID 110: a retrigger during free spins.
        /// </summary>
        void AddRetriggerToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = false;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 110;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// RewardFreeSpins has already raised the total, and here 10 are added to the remaining
        /// count. With 10 awarded and 4 left, the counts go from 6 of 10 to 6 of 20.
        /// </summary>
        void InitRetriggerBonus ()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS ();

            float fAlarmSoundDur = assetmap_UFLOS.sample_Set3_AlarmBell.GetSampleLength ();
            fTime += fAlarmSoundDur;
            assetmap_UFLOS.sample_Set3_AlarmBell.Play ();
            PlayFSTriggerSymbolAnimation ();
            _sprite_DummyTimer.QueuePlaySound (fTime, assetmap_UFLOS.sample_FG_ReTrigger);
            AdjustNumberOfFreeSpins (GetAwardedFreeSpinCount (), true);

            UpdateFreeSpinCounts ();
            _sprite_DummyTimer.QueueDummyAction (fTime, 500);
        }

        void UpdateRetriggerBonus ()
        {
            if (_sprite_DummyTimer.ActionsComplete ()) {
                CheckPayoutStatus ();
            }
        }

        /// <summary>
        /// ID 111: the pause before each feature spin.
        /// </summary>
        void AddFLPressToStartToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = false;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 111;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue (pTriggerInfo, theQueue);

        }

        /// <summary>
        /// Waits 1000 ms when 3 spins remain, 500 ms for any other nonzero count, and none at zero.
        /// </summary>
        void InitFLPressToStart ()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            float fWaitTime = 0.0f;
            if (m_iNumberOfFreeSpins == 3) {
                fWaitTime = 1000.0f;
            } else if (m_iNumberOfFreeSpins != 0) {
                fWaitTime = 500;
            }

            _sprite_DummyTimer.QueueDummyAction (fTime, fWaitTime);
        }

        /// <summary>
        /// Updates the remaining-spin layers with one less than the current count, and plays the
        /// Got4 sample only while spins remain.
        /// </summary>
        void UpdateFLPressToStart ()
        {
            if (_sprite_DummyTimer.ActionsComplete ()) {
                ResetRemainingSpinsLayers (m_iNumberOfFreeSpins - 1, true);
                if (m_iNumberOfFreeSpins != 0) {
                    assetmap_UFLOS.sample_UFOS_BG_Fireball_Got4.Play ();
                }
                CheckPayoutStatus ();
            }
        }

        /// <summary>
        /// ID 105: the feature's transition-in.
        /// </summary>
        void AddFLTransInToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = true;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 105;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// Timeline from start: the alarm sounds, the fireball flies at 2500, the expanded reel
        /// appears at 5400 and animates at 6400, and the step completes at 11000.
        /// </summary>
        void InitFLTransIn ()
        {
            _bCanDraggReels = false;
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            assetmap_UFLOS.sample_Set3_AlarmBell.Play ();
            float fFadeDuration = 2900;
            float totalTime = 8500;

            float fFireBallWaitTime = 2500;

            fTime += fFireBallWaitTime;
            FireLinkFireBall (fTime, false);

            FLTransInAnim(fTime + fFadeDuration, false);

            _sprite_DummyTimer.QueueDummyAction (fTime + totalTime, 0);
        }

        void UpdateFLTransIn ()
        {
            if (_sprite_DummyTimer.ActionsComplete ()) {
                CheckPayoutStatus ();

            }
        }

        /// <summary>
        /// ID 106: waits for the player before the feature spins.
        /// </summary>
        void AddFLClickToStartToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = true;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 106;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// With reset true, FireLinkFireBall ignores the time and hides the intro fireball at once.
        /// The reels are then locked, set 2 is shown, and the prompt fades in at 1500, when input
        /// is also accepted.
        /// </summary>
        void InitFLClickToStart ()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS ();


            _sprite_FL_PressToStart.QueuePlaySound (fTime + 250, assetmap_UFLOS.sample_HAP_WaitLoop, true);
            float fHoldPressDur = assetmap_UFLOS.sample_HAP_WaitLoop.GetAssetDuration ();

            float fFadeTimer = 1500;
            FireLinkFireBall (fTime + fHoldPressDur, true);
            LockingReels ();
            SetReelSetState (pListReelSets [2], true);
            _sprite_FL_PressToStart.QueueFade (fTime + fFadeTimer, 0, 1, 1);
            _timer_FL_Press.StartTimer (fFadeTimer, false);
            _sprite_DummyTimer.QueueDummyAction (fTime, fFadeTimer);

        }

        /// <summary>
        /// Unlike the free game prompt, this step reacts to a mouse press. It stops the prompt,
        /// hides the base visuals, starts the loop sample and ends the step.
        /// </summary>
        void UpdateFLClickToStart ()
        {
            if (_sprite_DummyTimer.ActionsComplete ()) {
                if (PhantomUtil.IsMouseButtonDown () || bInstaSpinsEnabled) {
                    _timer_FL_Press.StopTimer ();
                    _sprite_FL_PressToStart.SetFadeLevel (0.0f);
                    assetmap_UFLOS.sample_HAP_WaitLoop.Stop ();
                    assetmap_UFLOS.sample_UFOS_BG_Fireball_Got4.Play ();
                    FireLinkLockSymbolAtStart ();
                    _bCanDraggReels = true;
                    CheckPayoutStatus ();
                    assetmap_UFLOS.sample_HAP_Loop.Loop ();
                    ResetRemainingSpinsLayers (m_iNumberOfFreeSpins - 1, true);
                }
            }
        }

        /// <summary>
        /// ID 107: the feature spins, always starting at 3.
        /// </summary>
        void AddFireLinkToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = true;
            pTriggerInfo.bNeedToShowTriggeredText = true;
            pTriggerInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            pTriggerInfo.iUniqueID = 107;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = true;
            pTriggerInfo.iFreeSpinCount = 3;


            SetWinningLinesForBonus (pTriggerInfo, GetAppropriateReelSetID ());
            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// ID 108: the step-by-step tally of the locked symbols.
        /// </summary>
        void AddFLTallyToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 108;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;

            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// Starts the tally, whose first step comes after 1000 ms, and the winner text pulse after
        /// 100 ms.
        /// </summary>
        void InitFLTally ()
        {

            FireLinkPayoutAnimations ();
            _timer_FL_WinnerText.StartTimer (100, false);

        }

        /// <summary>
        /// Waits until all 40 reels are tallied or insta spins is on. The dummy action lasts outro
        /// length minus the transition-out duration plus the last delay; with 4000, 1500 and 10
        /// that is 2510 ms. If no last delay was recorded, nothing new is queued.
        /// </summary>
        void UpdateFLTally ()
        {

            if (iReelAmtIndex == 40 || bInstaSpinsEnabled) {
                if (_fLastSoundDelay != 0) {
                    float fTime = PhantomUtil.PhantomGetTimeMS ();
                    _sprite_DummyTimer.QueuePlaySound (fTime + _fLastSoundDelay, assetmap_UFLOS.sample_FL_Tally_Outro);
                    _sprite_DummyTimer.QueueDummyAction (fTime, assetmap_UFLOS.sample_FL_Tally_Outro.GetSampleLength () - GetTransitionOutOfFreeSpinModeDuration () + _fLastSoundDelay);
                    _fLastSoundDelay = 0;
                }
                if (_sprite_DummyTimer.ActionsComplete ()) {
                    CheckPayoutStatus ();
                }
            }
        }

        /// <summary>
        /// ID 109: the transition out of the feature.
        /// </summary>
        void AddTransOutFireLinkToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 109;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// Uses the same 600 ms flash lead as the free game transition out, and clears the feature
        /// counter and recorded fireball positions.
        /// </summary>
        void InitTransoutFireLink ()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            float fWhiteTime = 600;
            PlayWhiteFlash (fTime + GetTransitionOutOfFreeSpinModeDuration () - fWhiteTime);
            _iFireLinkCounter = 0;
            _fireLinkSymPositions.Clear ();
            iLastBonusInformation = GetCurrentBonusID ();
        }

        /// <summary>
        /// Finishes on its first update: it sets the feature total as the free spin win, resets the
        /// remaining-spin layers and ends the step.
        /// </summary>
        void UpdateFireLinkTransOut ()
        {
            AddFirelinkAmountToReward ();
            ResetRemainingSpinsLayers(3, false);
            CheckPayoutStatus ();
        }

        /// <summary>
        /// ID 112: the feature-complete banner.
        /// </summary>
        void AddFLFeatureCompleteToQueue (PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTriggerInfo = new BonusInformation ();
            pTriggerInfo.bHideHUDItems = false;
            pTriggerInfo.bNeedsToShowPaylineInfo = false;
            pTriggerInfo.bNeedToShowTriggeredText = false;
            pTriggerInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggerInfo.iUniqueID = 112;
            pTriggerInfo.fTimeToShowTriggered = 0.0f;
            pTriggerInfo.fTimeToTransitionOutOf = 0.0f;
            pTriggerInfo.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue (pTriggerInfo, theQueue);
        }

        /// <summary>
        /// Timeline: the loop stops and the transition-out sample plays. The fanfare and the banner
        /// loop start when that sample ends, and the step completes after both samples have played.
        /// </summary>
        void InitFLComplete ()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            float fEndTime = 0;

            assetmap_UFLOS.sample_HAP_Loop.Stop ();
            assetmap_UFLOS.sample_HAP_TransOut.Play ();
            float transDur = assetmap_UFLOS.sample_HAP_TransOut.GetSampleLength ();
            fEndTime = transDur;
            _sprite_DummyTimer.QueuePlaySound (fTime + transDur, assetmap_UFLOS.sample_HAP_FanFare);
            _timer_FL_FeatureComplete.StartTimer (transDur, false);
            fEndTime += assetmap_UFLOS.sample_HAP_FanFare.GetSampleLength ();

            _sprite_DummyTimer.QueueDummyAction (fTime, fEndTime);
        }

        void UpdateFLComplete ()
        {
            if (_sprite_DummyTimer.ActionsComplete ()) {
                ResetFeatureCompleteAnimation ();
                CheckPayoutStatus ();
            }
        }

        #endregion
        #region Bonus Helpers

        /// <summary>
        /// The three flags always move together, so a set is either fully live or fully off.
        /// </summary>
        void SetReelSetState (HydraReelSet pSet, bool state)
        {
            pSet.SetIsActive (state);
            pSet.SetIsVisible (state);
            pSet.SetDoBroadcastLineInfo (state);
        }


        /// <summary>
        /// Gets the appropriate reel set ID.
        /// For UFLOS: 0 = Normal, 1 = Bonus Game, 2 = Fire Link
        /// </summary>
        /// <returns>The appropriate reel set ID.</returns>
        public int GetAppropriateReelSetID ()
        {
            // Never returns 2; the feature set is reached through pListReelSets[2] directly.
            if (IsDoingFreeSpin ()) {
                return 1;
            }
            return 0;
        }

        public HydraReelSet GetAppropriateReelSet ()
        {
            return pListReelSets [GetAppropriateReelSetID ()];
        }

        bool IsDoingFreeSpin ()
        {
            return IsDoingFreeSpins;
        }

        #endregion
        #region Graphical

        /// <summary>
        /// Covers five reels and rows 0 to 5, including the off-screen cache row. With the default
        /// duration of 0 the fade jumps to endFade at fTime.
        /// </summary>
        void SetReelSymbolsVisible (float fTime, int reelSetNo, float startFade, float endFade, float fadeDuration = 0)
        {
            HydraSymbol sym = null;
            HydraReelSet reelSet = pListReelSets [reelSetNo];
            for (int j = 0; j < 5; j++) {
                for (int i = 0; i < 6; i++) {
                    sym = reelSet.GetHydraSymbolImage (j, i);
                    sym.pSprite_Controller.QueueFade (fTime, startFade, endFade, fadeDuration);
                }
            }
        }

        /// <summary>
        /// The reset path restores the base frame at once and returns 0. Otherwise the frame dips
        /// by 0.02 over 250 ms, then rises by 5 over 2000 ms and is hidden, and the method returns
        /// 2250.
        /// </summary>
        float MoveReelFrame (float fTime, bool Reset = false)
        {
            float fMoveDur = 0;
            if (Reset) {
                _sprite_ReelFrame.ClearActionsQueue ();
                _sprite_ReelFrame.SetMidPosition (assetmap_UFLOS.Coords.GetMidPoint (0));
                _sprite_ReelFrame.SetFadeLevel (1);
                _sprite_DummyReelFrame.SetFadeLevel (0.5f);
                _sprite_ReelFrame.GetAEComp ().SetLayerDisabled (0, true);
            } else {
                // Queue fade frame to 0 opacity
                _sprite_DummyReelFrame.QueueFade (fTime, 0, 0);
                PhantomPoint pDownOffset = _sprite_ReelFrame.GetMidPosition ();
                pDownOffset.y -= 0.02f;

                PhantomPoint pUpOffset = _sprite_ReelFrame.GetMidPosition ();
                pUpOffset.y += 5;
                float fDownDur = 250;
                float fUpDur = 2000;
                _sprite_ReelFrame.QueueMove (fTime, _sprite_ReelFrame.GetMidPosition (), pDownOffset, fDownDur);
                _sprite_ReelFrame.QueueDisableAECompLayer (fTime, 0, false);
                fTime += fDownDur;
                _sprite_ReelFrame.QueueMove (fTime, _sprite_ReelFrame.GetMidPosition (), pUpOffset, fUpDur);
                fTime += fUpDur;
                _sprite_ReelFrame.QueueFade (fTime, 0, 0);
                fMoveDur = fDownDur + fUpDur;
            }

            return fMoveDur;
        }

        /// <summary>
        /// The reset path restores the base scene and hides the free game scene. Otherwise the base
        /// scene zooms twice as large over 3000 ms and vanishes at 3000, while the free game scene
        /// fades in over 500 ms from 2500. Returns 3000, or 0 when reset.
        /// </summary>
        float BackgroundScaleAnimation (float fTime, bool Reset = false, float extraDelay = 0)
        {
            float fDuration = 0;
            int i = 0;

            if (Reset) {
                _sprite_BG.ClearActionsQueue ();
                _sprite_FreeGame_BG.ClearActionsQueue ();
                _sprite_FreeGame_ReelFrame.ClearActionsQueue ();

                _sprite_BG.SetPosition (UltimateFirelinkEnums5x8.pWorld_Mid_Point.x, UltimateFirelinkEnums5x8.pWorld_Mid_Point.y);
                _sprite_BG.SetScale (1);
                _sprite_BG.SetFadeLevel (1);

                // Every meter fade is zeroed here, then EnableJackpotMeters shows only the current
                // and next meters.
                for (i = 0; i < _sprites_JpMeters.Length; ++i) {
                    _sprites_JpMeters [i].ClearActionsQueue ();
                    _sprites_JpMeters [i].SetFadeLevel (0);
                    _sprites_JpMeters [i].SetScale (1);
                }
                EnableJackpotMeters ();

                SetReelSymbolsVisible (fTime, 0, 1, 0);

                _sprite_BGLogo.ClearActionsQueue ();
                _sprite_BGLogo.SetScale (1);
                _sprite_BGLogo.SetPosition (UltimateFirelinkEnums5x8.pWorld_Mid_Point.x, UltimateFirelinkEnums5x8.pWorld_Mid_Point.y);
                _sprite_BGLogo.SetFadeLevel (1);



                _sprite_FreeGame_BG.SetFadeLevel (0);
                _sprite_FreeGame_ReelFrame.SetFadeLevel (0);
                _sprite_FGDummyReelFrame.SetFadeLevel (0);
                _sprite_FreeGame_Meter.SetFadeLevel (0);
                _sprite_FreeGame_Title.SetFadeLevel (0);
                _sprite_FreeGame_You_Won.SetFadeLevel (0);
                _sprite_FreeGame_Press.SetFadeLevel (0);

                _sprite_Confetti.StopAnimation ();

            } else {
                PhantomPoint pPoint = _sprite_BG.GetMidPosition ();
                pPoint.y -= 0.3f;

                float fMainTime = 3000;
                float fStayTime = 500;
                float defWaittime = 2500;

                _sprite_Confetti.QueueStartAnimation (fTime);

                _sprite_FreeGame_You_Won.QueuePlaySound (fTime, assetmap_UFLOS.sample_FG_TransIN);
                _sprite_FreeGame_You_Won.QueueFade (fTime, 0.0f, 1.0f, 0.0f);
                _sprite_FreeGame_You_Won.QueueStartAnimation (fTime);

                _sprite_BG.QueueScale (fTime, 1, 2, fMainTime);
                _sprite_BG.QueueMove (fTime, _sprite_BG.GetMidPosition (), pPoint, fMainTime);
                _sprite_BG.QueueFade (fTime + defWaittime + fStayTime, 1, 0, 0);

                _sprite_BGLogo.QueueScale (fTime, 1, 2, fMainTime);
                _sprite_BGLogo.QueueMove (fTime, _sprite_BG.GetMidPosition (), pPoint, fMainTime);
                _sprite_BGLogo.QueueFade (fTime + defWaittime + fStayTime, 1, 0, 0);

                for (i = 0; i < _sprites_JpMeters.Length; ++i) {
                    pPoint = _sprites_JpMeters [i].GetMidPosition ();
                    pPoint.y -= 0.6f;
                    _sprites_JpMeters [i].QueueScale (fTime, _sprites_JpMeters [i].GetScale (), _sprites_JpMeters [i].GetScale () * 2, fMainTime);
                    _sprites_JpMeters [i].QueueMove (fTime, _sprites_JpMeters [i].GetMidPosition (), pPoint, fMainTime);
                    _sprites_JpMeters [i].QueueFade (fTime + defWaittime + fStayTime, 1, 0, 0);
                }
              
                _sprite_FreeGame_BG.QueueFade (fTime + defWaittime, 0, 1, 500);
                _sprite_FGDummyReelFrame.QueueFade (fTime + defWaittime, 0, 1, 500);
                _sprite_FreeGame_ReelFrame.QueueFade (fTime + defWaittime, 0, 1, 500);
                _sprite_FreeGame_Meter.QueueFade (fTime + defWaittime, 0, 1, 500);
                _sprite_FreeGame_Title.QueueFade (fTime + defWaittime, 0, 1, 500);

                // The free game symbols and the press prompt appear when the win animation ends.
                SetReelSymbolsVisible (fTime + _sprite_FreeGame_You_Won.GetAEComp ().GetAnimationDuration (), 1, 0f, 1f, 0);

                _sprite_FreeGame_Press.QueueFade (fTime + _sprite_FreeGame_You_Won.GetAEComp ().GetAnimationDuration (), 0, 1, 0);
                _sprite_FreeGame_Press.QueuePlaySound (fTime + _sprite_FreeGame_You_Won.GetAEComp ().GetAnimationDuration (), assetmap_UFLOS.sample_FG_WaitLoop, true);
                _sprite_FreeGame_Press.QueueStartAnimation (fTime + _sprite_FreeGame_You_Won.GetAEComp ().GetAnimationDuration ());
                _timer_FG_Press.StartTimer (extraDelay + _sprite_FreeGame_You_Won.GetAEComp ().GetAnimationDuration (), false);

                _sprite_Confetti.QueueStopAnimation (fTime + _sprite_FreeGame_You_Won.GetAEComp ().GetAnimationDuration ());

                fDuration += fMainTime;
                // Puts the initial trigger amount on the tally and shows the starting counts as
                // the scene builds.
                UpdateToFreeGameTallyMeter ();
                UpdateFreeSpinCounts ();
            }

            return fDuration;
        }

        /// <summary>
        /// Outside reset, it finishes the countup, hides meter layer 10 and plays the meter
        /// animation, returning its duration. The reset path restores layer 10 and returns 0.
        /// </summary>
        float PlayFSMeterAnimation (bool reset = false)
        {
            float fDuration = 0.0f;

            if (reset) {
                _sprite_FreeGame_Meter.GetAEComp ().GetLayer (10).SetDisabled (false);
                _sprite_FreeGame_Meter_Anim.SetFadeLevel (0);
                _sprite_FreeGame_Meter_Anim.StopAnimation ();
            } else {                
                _accum_FreeGameTally.AwardRemainingCredits ();
                _sprite_FreeGame_Meter.GetAEComp ().GetLayer (10).SetDisabled (true);
                _sprite_FreeGame_Meter_Anim.SetFadeLevel (1);
                _sprite_FreeGame_Meter_Anim.StartAnimation ();
                fDuration += _sprite_FreeGame_Meter_Anim.GetAEComp ().GetAnimationDuration ();
            }

            return fDuration;
        }

        /// <summary>
        /// Fades in over 500 ms, holds 200 ms and fades out over 500 ms, returning the total of
        /// 1200 ms.
        /// </summary>
        float PlayWhiteFlash (float fTime)
        {
            float maxOpacTime = 500;
            float waitOpacTime = 200;
            _sprite_WhiteFlash.ClearActionsQueue ();

            _sprite_WhiteFlash.QueueFade (fTime, 0, 1, maxOpacTime);
            _sprite_WhiteFlash.QueueFade (fTime + maxOpacTime + waitOpacTime, 1, 0, maxOpacTime);

            return maxOpacTime * 2 + waitOpacTime;
        }

        /// <summary>
        /// Removes the free game prompt and win banner, stops the wait loop, starts the free game
        /// music, and begins a meter sheen every 6000 ms.
        /// </summary>
        void StopFGRewardAnimation ()
        {
            _timer_FG_Press.StopTimer ();
            _sprite_FreeGame_Press.ClearActionsQueue ();
            _sprite_FreeGame_Press.StopAnimation ();
            _sprite_FreeGame_Press.SetFadeLevel (0.0f);

            _sprite_FreeGame_You_Won.ClearActionsQueue ();
            _sprite_FreeGame_You_Won.StopAnimation ();
            _sprite_FreeGame_You_Won.SetFadeLevel (0.0f);



            float GlisDelay = 6000;
            _timer_FG_Meter_Sheen.StartTimer (GlisDelay, true);
            assetmap_UFLOS.sample_FG_WaitLoop.Stop ();
            pSlotCelebrationManager.StartFreeSpinMusic ();


        }

        /// <summary>
        /// Its first call comes after the entrance delay. It then restarts its own timer to replay
        /// the prompt every 1500 ms until StopFGRewardAnimation stops it.
        /// </summary>
        void PlayFGPressToStartSheen ()
        {

            _sprite_FreeGame_Press.StartAnimation ();
            _timer_FG_Press.StopTimer ();
            _timer_FG_Press.StartTimer (1500, true);

        }

        /// <summary>
        /// Replays the feature prompt every 1500 ms. UpdateFLClickToStart stops the loop.
        /// </summary>
        void PlayFLPressToStartSheen ()
        {

            _sprite_FL_PressToStart.StartAnimation ();
            _timer_FL_Press.StopTimer ();
            _timer_FL_Press.StartTimer (1500, true);
        }

        /// <summary>
        /// The title animation is queued to start when the meter animation ends.
        /// </summary>
        void PlayFGMeterSheen ()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            _sprite_FreeGame_Meter.StartAnimation ();
            float pRangeDuration = _sprite_FreeGame_Meter.GetAEComp ().GetAnimationDuration ();
            _sprite_FreeGame_Title.QueueStartAnimation (fTime + pRangeDuration);

        }

        /// <summary>
        /// With W equal to the logo animation length plus 2000: the logo shows until W, the first
        /// text from W to 2W, the second from 2W to 3W. With a 1000 ms logo, that is 3000, 6000 and
        /// 9000.
        /// </summary>
        void PlayInfoTextAnimations ()
        {

            float fTime = PhantomUtil.PhantomGetTimeMS ();
            float fDuration = 0;
            float fFadeSpeed = 500;
            float fWiatTime = _sprite_OlveraLogo.GetAEComp ().GetAnimationDuration () + 2000;

            _sprite_OlveraLogo.StartAnimation ();
            _sprite_OlveraLogo.SetFadeLevel (1);


            fDuration += fWiatTime;
            _sprite_OlveraLogo.QueueFade (fTime + fDuration, 1, 0, 0);

            _sprite_InfoText_1.QueueFade (fTime + fDuration, 0.0f, 1.0f, fFadeSpeed);
            _sprite_InfoText_1.QueueScale (fTime + fDuration, 0.75f, 1, fFadeSpeed);
            fDuration += fWiatTime;
            _sprite_InfoText_1.QueueFade (fTime + fDuration, 1, 0, 0);

            _sprite_InfoText_2.QueueFade (fTime + fDuration, 0.0f, 1.0f, fFadeSpeed);
            _sprite_InfoText_2.QueueScale (fTime + fDuration, 0.5f, 1, fFadeSpeed);
            fDuration += fWiatTime;
            _sprite_InfoText_2.QueueFade (fTime + fDuration, 1, 0, 0);

            // Only the first call finds 3000, so from then on the loop uses 15000.
            if (_fInfoTextLoopTime == 3000) {
                _fInfoTextLoopTime = 15000;
                _timer_InfoText.StopTimer ();
                _timer_InfoText.StartTimer (_fInfoTextLoopTime, true);
            }

        }

        /// <summary>
        /// A time of 0 resets everything at once. Any other time queues the hides at that time.
        /// Both paths stop the info text loop.
        /// </summary>
        void ResetInfoTextAnimations (float fTime = 0)
        {
            if (fTime == 0) {
                _timer_InfoText.StopTimer ();
                _sprite_OlveraLogo.StopAnimation ();
                _sprite_OlveraLogo.SetFadeLevel (0);


                _sprite_InfoText_1.ClearActionsQueue ();
                _sprite_InfoText_1.SetFadeLevel (0);
                _sprite_InfoText_1.SetScale (1);


                _sprite_InfoText_2.ClearActionsQueue ();
                _sprite_InfoText_2.SetFadeLevel (0);
                _sprite_InfoText_2.SetScale (1);

            } else {
                _timer_InfoText.StopTimer ();
                _sprite_OlveraLogo.ClearActionsQueue ();
                _sprite_OlveraLogo.QueueFade (fTime, 1, 0, 0);
                _sprite_InfoText_1.ClearActionsQueue ();
                _sprite_InfoText_1.QueueFade (fTime, 1, 0, 0);
                _sprite_InfoText_2.ClearActionsQueue ();
                _sprite_InfoText_2.QueueFade (fTime, 1, 0, 0);
            }
        }

        void ResetWildStackParticle ()
        {
            int i = 0;
            for (i = 0; i < 5; ++i) {
                _sprites_WildStackParticle [i].StopAnimation ();
            }
        }

        #region Jackpot Meters

        /// <summary>
        /// Rotates the meters every third spin unless symbol 28 met the free spin condition on that
        /// third spin. In that case the count passes 3 and only EnableJackpotMeters resets it.
        /// </summary>
        void JackpotMeterIndexUpdate ()
        {
            _iJPSpinCount++;

            if (_iJPSpinCount == 3 && !FreeSpinConditionMet ()) {
                JackpotMetersSwitching ();
                _iJPSpinCount = 0;
            }
        }

        /// <summary>
        /// Meter 0 sits in the top slot and meter 1 in the second slot at 0.9 scale. The other two
        /// keep their current fade.
        /// </summary>
        void EnableJackpotMeters ()
        {
            _iJPSpinCount = 0;
            _iCurrentJpMeter = 0;
            _iNextJpMeter = 1;

            _sprite_BGLogo.StartAnimation ();

            _sprites_JpMeters [_iCurrentJpMeter].SetMidPosition (UltimateFirelinkEnums5x8.pWorld_Top_Point);
            _sprites_JpMeters [_iCurrentJpMeter].SetFadeLevel (1);

            _sprites_JpMeters [_iNextJpMeter].SetMidPosition (UltimateFirelinkEnums5x8.pWorld_Top2_Point);
            _sprites_JpMeters [_iNextJpMeter].SetScale (0.9f);
            _sprites_JpMeters [_iNextJpMeter].SetFadeLevel (1);

        }

        /// <summary>
        /// The current meter vanishes, and the next one slides into the top slot with a small
        /// overshoot in scale. The meter after it fades into the second slot. Starting from 0, the
        /// pair becomes 1 and 2; from 3 it becomes 0 and 1.
        /// </summary>
        void JackpotMetersSwitching ()
        {
            _sprite_BGLogo.StartAnimation ();
            float pTime = PhantomUtil.PhantomGetTimeMS ();

            _sprites_JpMeters [_iCurrentJpMeter].SetFadeLevel (0);

            _sprites_JpMeters [_iNextJpMeter].QueueMove (pTime, UltimateFirelinkEnums5x8.pWorld_Top2_Point, UltimateFirelinkEnums5x8.pWorld_Top_Point, 1000);
            _sprites_JpMeters [_iNextJpMeter].QueueScale (pTime, 0.8f, 1.03f, 600);
            _sprites_JpMeters [_iNextJpMeter].QueueScale (pTime + 650, 1.03f, 1, 350);

            _iCurrentJpMeter = _iNextJpMeter;

            if (_iCurrentJpMeter == 3) {
                _iNextJpMeter = 0;

            } else {
                _iNextJpMeter++;
            }

            _sprites_JpMeters [_iNextJpMeter].QueueFade (pTime + 250, 0, 1, 1000);
            _sprites_JpMeters [_iNextJpMeter].QueueScale (pTime + 250, 0.5f, 0.9f, 750);
            _sprites_JpMeters [_iNextJpMeter].SetMidPosition (UltimateFirelinkEnums5x8.pWorld_Top2_Point);


        }

        #endregion

        #region Idle Movement

        /// <summary>
        /// The three fireballs are scaled 1.0, 0.8 and 0.6. Unity's integer Random.Range excludes
        /// its upper bound, so the first branch picks 5 to 7 and the second picks 1 or 2.
        /// </summary>
        void AmbientAnimationMovement ()
        {
            int rand = 0;
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            int i = 0;

            for (i = 0; i < _sprite_AmbientFireBalls.Length; i++) {
                _sprite_AmbientFireBalls [i].SetScale (1.0f - i * 0.2f);
            }

            // This branch sends ball 0 left and balls 1 and 2 to right-side end points 4 to 7. The
            // other branch sends ball 0 right and balls 1 and 2 to left-side points 1 to 3.
            if (!bAmbientRight) {

                bAmbientRight = true;
                rand = UnityEngine.Random.Range (5, 8);

                _sprite_AmbientFireBalls [0].QueueMove (fTime + 1000, _points_AmbientBall_Startpos [0], _points_AmbientBall_Endpos [0], 5000);
                _sprite_AmbientFireBalls [0].SetRotation (30);

                _sprite_AmbientFireBalls [1].QueueMove (fTime + 3000, _points_AmbientBall_Startpos [1], _points_AmbientBall_Endpos [rand], 5000);
                _sprite_AmbientFireBalls [1].SetRotation (-30);
                _sprite_AmbientFireBalls [2].QueueMove (fTime + 2000, _points_AmbientBall_Startpos [2], _points_AmbientBall_Endpos [rand - 1], 5000);
                _sprite_AmbientFireBalls [2].SetRotation (-30);
            
            } else {
                bAmbientRight = false;
                rand = UnityEngine.Random.Range (1, 3);

                _sprite_AmbientFireBalls [0].QueueMove (fTime + 1000, _points_AmbientBall_Startpos [0], _points_AmbientBall_Endpos [4], 5000);
                _sprite_AmbientFireBalls [0].SetRotation (-30);

                _sprite_AmbientFireBalls [1].QueueMove (fTime + 3000, _points_AmbientBall_Startpos [1], _points_AmbientBall_Endpos [rand + 1], 6500);
                _sprite_AmbientFireBalls [1].SetRotation (30);
                _sprite_AmbientFireBalls [2].QueueMove (fTime + 2500, _points_AmbientBall_Startpos [2], _points_AmbientBall_Endpos [rand], 6000);
                _sprite_AmbientFireBalls [2].SetRotation (30);
            
            }
   
        }

        #endregion

        #region Cheats

        /// <summary>
        /// Registers the game's custom cheats and records each reel button's id so CheatReels and
        /// ResetCheat can relabel it. It also sets fixed stops for a free spin cheat across two
        /// sets.
        /// </summary>
        protected override void InitCheatWindow ()
        {
            base.InitCheatWindow ();

            pCheatWindow.AddCustomCheat ("Kill Free Spins", Cheat_KillFreeSpins, true);
            pCheatWindow.AddCustomCheat ("Trigger FireLink", TriggerFireLink, true);
            pCheatWindow.AddCustomCheat ("Trigger FG & FireLink", TriggerFgAndFireLink, true);
            pCheatWindow.AddCustomCheat ("Reel 1", CheatReels, true);
            _iFLCheatsButton [0] = pCheatWindow.GetLastCustomButtonIndex ();
            pCheatWindow.AddCustomCheat ("Reel 2", CheatReels, true);
            _iFLCheatsButton [1] = pCheatWindow.GetLastCustomButtonIndex ();

            pCheatWindow.AddCustomCheat ("Reel 3", CheatReels, true);
            _iFLCheatsButton [2] = pCheatWindow.GetLastCustomButtonIndex ();

            pCheatWindow.AddCustomCheat ("Reel 4", CheatReels, true);
            _iFLCheatsButton [3] = pCheatWindow.GetLastCustomButtonIndex ();

            pCheatWindow.AddCustomCheat ("Reel 5", CheatReels, true);
            _iFLCheatsButton [4] = pCheatWindow.GetLastCustomButtonIndex ();

            int[][][] iCheatArray = HydraUtil.CreateActiveReelStops (2, 5);
            iCheatArray [0] [0] [0] = 5582;
            iCheatArray [0] [1] [0] = 26;
            iCheatArray [0] [2] [0] = 1;
            iCheatArray [0] [3] [0] = 9993;
            iCheatArray [0] [4] [0] = 4921;
            iCheatArray [1] [0] [0] = 5582;
            iCheatArray [1] [1] [0] = 0;
            iCheatArray [1] [2] [0] = 6;
            iCheatArray [1] [3] [0] = 48;
            iCheatArray [1] [4] [0] = 4921;
            pCheatWindow.ActivateFreeSpinCheat (iCheatArray);
        }

        /// <summary>
        /// Acts only in the idle base game. It moves each reel to a fixed stop and marks the set to
        /// land on the cheat.
        /// </summary>
        void TriggerFgAndFireLink (ButtonEvent e)
        {
            if (GetCurrentBonusID () == -1 && !IsDoingFireLink () && !IsDoingFreeSpin ()) {
                int i;
                int[][] iCheatArray = new int[5][];
                iCheatArray [0] = new int[1];
                iCheatArray [1] = new int[1];
                iCheatArray [2] = new int[1];
                iCheatArray [3] = new int[1];
                iCheatArray [4] = new int[1];
                HydraReelSet pSet = GetAppropriateReelSet ();
                iCheatArray [0] [0] = 5747;
                iCheatArray [1] [0] = 4894;
                iCheatArray [2] [0] = 5434;
                iCheatArray [3] [0] = 6169;
                iCheatArray [4] [0] = 7149;

                for (i = 0; i < pSet.GetNumberOfReels (); i++) {
                    pSet.GetReel (i).SetReelPosition (iCheatArray [i] [0]);
                }

                GetAppropriateReelSet ().CheatAllReels (iCheatArray);
                GetAppropriateReelSet ().SetReelsToCheat ();
            }
        }

        /// <summary>
        /// Same guard and mechanism as the cheat above, with a different set of stops.
        /// </summary>
        void TriggerFireLink (ButtonEvent e)
        {
            if (GetCurrentBonusID () == -1 && !IsDoingFireLink () && !IsDoingFreeSpin ()) {
                int i;
                int[][] iCheatArray = new int[5][];
                iCheatArray [0] = new int[1];
                iCheatArray [1] = new int[1];
                iCheatArray [2] = new int[1];
                iCheatArray [3] = new int[1];
                iCheatArray [4] = new int[1];
                HydraReelSet pSet = GetAppropriateReelSet ();
                iCheatArray [0] [0] = 2628;
                iCheatArray [1] [0] = 4945;
                iCheatArray [2] [0] = 38;
                iCheatArray [3] [0] = 7710;
                iCheatArray [4] [0] = 1174;

                for (i = 0; i < pSet.GetNumberOfReels (); i++) {
                    pSet.GetReel (i).SetReelPosition (iCheatArray [i] [0]);
                }

                GetAppropriateReelSet ().CheatAllReels (iCheatArray);
                GetAppropriateReelSet ().SetReelsToCheat ();
            }
        }

        /// <summary>
        /// Each press moves that reel's pick up by one. Past 27 it wraps to 9 and clears the math
        /// model's pick to -1; otherwise the pick goes to the math model and the button shows it.
        /// </summary>
        void CheatReels (ButtonEvent e)
        {
            if (GetCurrentBonusID () == -1 && !IsDoingFireLink () && !IsDoingFreeSpin ()) {
                int reelNo = e.eventID - _iFLCheatsButton [0];
                reelNo--;
                _iFLCheatsIndex [reelNo]++;

                if (_iFLCheatsIndex [reelNo] > 27) {
                    _iFLCheatsIndex [reelNo] = 9;
                    (mathModel as UltimateFireLinkOlveraStreetMathModel ).iCheatReels [reelNo] = -1;
                    pCheatWindow.SetCheatTextColor (_iFLCheatsButton [reelNo], false);
                    pCheatWindow.SetCheatText (_iFLCheatsButton [reelNo], "Reel " + reelNo);
                } else {
                    (mathModel as UltimateFireLinkOlveraStreetMathModel ).iCheatReels [reelNo] = _iFLCheatsIndex [reelNo];

                    pCheatWindow.SetCheatTextColor (_iFLCheatsButton [reelNo], true);
                    pCheatWindow.SetCheatText (_iFLCheatsButton [reelNo], "sym - " + (mathModel as UltimateFireLinkOlveraStreetMathModel ).iCheatReels [reelNo]);
                }
            }
        }

        /// <summary>
        /// Resets every reel cheat button label and color, clears the math model picks and restores
        /// each index to 9.
        /// </summary>
        void ResetCheat ()
        {
            int i = 0;
            for (i = 0; i < 5; ++i) {
                int reelNo = (i + 1);
                pCheatWindow.SetCheatText (_iFLCheatsButton [i], "Reel " + reelNo);
                pCheatWindow.SetCheatTextColor (_iFLCheatsButton [i], false);
                (mathModel as UltimateFireLinkOlveraStreetMathModel ).iCheatReels [i] = -1;
                _iFLCheatsIndex [i] = 9;
            }
        }

        /// <summary>
        /// Chooses one of two fixed stop sets depending on whether free spins are running, then
        /// applies it like the other reel cheats.
        /// </summary>
        void TriggerFS (ButtonEvent e)
        {
            int i;
            int[][] iCheatArray = new int[5][];
            iCheatArray [0] = new int[1];
            iCheatArray [1] = new int[1];
            iCheatArray [2] = new int[1];
            iCheatArray [3] = new int[1];
            iCheatArray [4] = new int[1];
            HydraReelSet pSet = GetAppropriateReelSet ();

            if (IsDoingFreeSpin ()) {
                iCheatArray [0] [0] = 5582;
                iCheatArray [1] [0] = 0;
                iCheatArray [2] [0] = 6;
                iCheatArray [3] [0] = 48;
                iCheatArray [4] [0] = 4921;
            } else {
                iCheatArray [0] [0] = 5582;
                iCheatArray [1] [0] = 26;
                iCheatArray [2] [0] = 1;
                iCheatArray [3] [0] = 9993;
                iCheatArray [4] [0] = 4921;
            }

            for (i = 0; i < pSet.GetNumberOfReels (); i++) {
                pSet.GetReel (i).SetReelPosition (iCheatArray [i] [0]);
            }

            GetAppropriateReelSet ().CheatAllReels (iCheatArray);
            GetAppropriateReelSet ().SetReelsToCheat ();
        }

        /// <summary>
        /// While reels spin, remaining spins drop to 0. Otherwise they drop to 1.
        /// </summary>
        void Cheat_KillFreeSpins (ButtonEvent e)
        {
            if (AreAnyReelsSpinning ()) {
                SetNumberOfFreeSpins (0);
            } else {
                SetNumberOfFreeSpins (1);
            }
        }

        #endregion

        #region Symbol
        /// <summary>
        /// Builds five overlays per symbol id 0 to 9, plus three of each symbol-28 overlay. Only id
        /// 1 passes a clone of its composition, with a particle on layer 0; the others pass the
        /// asset map's composition itself.
        /// </summary>
        void InitSymbolAnimationLists ()
        {
            int i = 0;
            int j = 0;
            AnimatingAEComposition[] animSymArr = assetmap_UFLOS.GetSymbolAnimations ();

            for (i = 0; i < 10; ++i) {
                _sprites_Winning_Animations [i] = new PhantomSprite[5];

                for (j = 0; j < 5; ++j) {
                    PhantomSprite spriteParticle;
                    if (i == 1) {
                        _sprites_Winning_Animations [i] [j] = PhantomSpriteFactory.CreateAnimatingAECompSprite (animSymArr [i].Clone (), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
                        spriteParticle = PhantomSpriteFactory.CreateParticleSprite (assetmap_UFLOS.particle_Sym_Skull.Clone (), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 1, true, true);
                        _sprites_Winning_Animations [i] [j].GetAEComp ().ReplaceLayerWithPhantomSprite (0, spriteParticle);
                        _sprites_Winning_Animations [i] [j].GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);
                    } else {
                        _sprites_Winning_Animations [i] [j] = PhantomSpriteFactory.CreateAnimatingAECompSprite (animSymArr [i], UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
                    }
                }
            }

            for (i = 0; i < 3; ++i) {
                _sprites_Sym_Bonus [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aeComp_Bonus_Sym, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
                _sprites_Sym_Bonus [i].GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);

                _sprites_Sym_BonusTriggered [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aecomp_BonusTriggered, UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
                _sprites_Sym_BonusTriggered [i].GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);

                _sprites_Sym_BonusLanded [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (assetmap_UFLOS.aecomp_BonusLanding.Clone (), UltimateFirelinkEnums5x8.pWorld_Mid_Point, 0);
            }
        }

        /// <summary>
        /// Hides and stops every overlay, empties the active list, and restores every faded reel
        /// symbol to full opacity.
        /// </summary>
        void ClearSymbolAnimationLists ()
        {
            int i = 0;
            for (i = 0; i < _sprites_Sym_BonusLanded.Length; ++i) {
                _sprites_Sym_BonusLanded [i].SetFadeLevel (0);
                _sprites_Sym_BonusLanded [i].StopAnimation ();
            }

            for (i = 0; i < _sprites_Symbol_Animations_List.Count; ++i) {
                _sprites_Symbol_Animations_List [i].StopAnimation ();
            }

            _sprites_Symbol_Animations_List.Clear ();

            for (i = 0; i < _symbols_FadedList.Count; ++i) {
                _symbols_FadedList [i].pSprite_Controller.SetFadeLevel (1);
            }

            _symbols_FadedList.Clear ();
        }

        /// <summary>
        /// Uses one trigger sprite per symbol-28 hit on the current set, in reel-then-row order,
        /// placed over each hit.
        /// </summary>
        void PlayFSTriggerSymbolAnimation ()
        {
            ClearSymbolAnimationLists ();

            HydraReelSet reelSet = GetAppropriateReelSet ();

            List<SlotSymbolPosition> symLocations = GetBonusSymbolsInReelSet (reelSet);

            int i = 0;
            for (i = 0; i < symLocations.Count; ++i) {
                PhantomSprite spriteSymbol = _sprites_Sym_BonusTriggered [i];
                spriteSymbol.SetMidPosition (reelSet.GetReel (symLocations [i].reel).GetReelSymbol (symLocations [i].row).GetMidPosition ());
                spriteSymbol.SetFadeLevel (1);
                spriteSymbol.StartAnimation ();
                _sprites_Symbol_Animations_List.Add (spriteSymbol);
            }
        }

        /// <summary>
        /// Plays the landed overlay only when the count of symbol-28 hits so far equals the reel
        /// index. With hits on reels 1, 2 and 3, each one plays, using sprite slots 0, 1 and 2.
        /// </summary>
        void PlaySymbolLandedAnimation (int reelSetID, int reelID)
        {
            int i = 0;
            int symIndex = 0;
            HydraReelSet reelSet = pListReelSets.At (reelSetID);
            for (i = 1; i < 5; ++i) {

                HydraSymbol pSym = reelSet.GetReel (reelID).GetReelSymbol (i);
                symIndex = pSym.GetIndex ();

                if (IsFreeGameSymbol (symIndex)) {
                    _iFreeGameSymbolBounceCount++;

                    if (reelID >= 1 && reelID == _iFreeGameSymbolBounceCount) {
                        assetmap_UFLOS.samples_Bonus_Sounds [_ibonusHitSoundCounter++].Play ();
                        pSym.pSprite_Controller.SetFadeLevel (0);
                        _symbols_FadedList.Add (pSym);
                        _sprites_Sym_BonusLanded [_iFreeGameSymbolBounceCount - 1].SetMidPosition (reelSet.GetSymbolMidPosition (reelID, i));
                        _sprites_Sym_BonusLanded [_iFreeGameSymbolBounceCount - 1].StartAnimation ();
                        _sprites_Sym_BonusLanded [_iFreeGameSymbolBounceCount - 1].SetFadeLevel (1);
                    }
                }
            }
        }

        /// <summary>
        /// Overlays belong to the current winning line, so they are cleared with it.
        /// </summary>
        public override void ClearWinningLines ()
        {
            base.ClearWinningLines ();
            ClearSymbolAnimationLists ();
        }

        /// <summary>
        /// Payline cycling has ended, so overlays that belong to it are cleared.
        /// </summary>
        protected override void EndPaylineCycling ()
        {
            base.EndPaylineCycling ();
            ClearSymbolAnimationLists ();
        }

        #endregion
        #region Input
        /// <summary>
        /// Ignored during transition-ins. Dragging in free spins also finishes the tally countup at
        /// once.
        /// </summary>
        protected override void HandleDraggingReels (PhantomPoint mousePos)
        {
            if (!_bCanDraggReels) {
                return;
            }

            base.HandleDraggingReels (mousePos);
            ClearSymbolAnimationLists ();
            if (IsDoingFreeSpin ()) {
            
                _accum_FreeGameTally.AwardRemainingCredits ();
            }
        }

        protected override void HandleShowWinningLine (SlotEvent e)
        {
            base.HandleShowWinningLine (e);
            base.HandleShowWinningLine (e);
            // Clears the previous line's overlays before hiding this line's paying symbols. Index
            // i is the symbol's place in the line, so each place has its own overlay sprite.
            ClearSymbolAnimationLists ();
            int i, iSymIndex, currSwl;
            HydraSymbol pSym;
            SlotEventShowWinningLine pSWL = e as SlotEventShowWinningLine;

            currSwl = pSWL.currentShowingIndex;

            WinningLineInfo pLine = pSWL.winningLines [currSwl];

            for (i = 0; i < pLine.GetPayingSymbolsInPayline().Count; i++) {
                pSym = pLine.GetPayingSymbolsInPayline()[i];
                iSymIndex = pSym.GetIndex();
                if (pSym.GetIndex () <= 10) {
                    pSym.pSprite_Controller.SetFadeLevel (0);
                    _symbols_FadedList.Add (pSym);
                    _sprites_Winning_Animations [iSymIndex] [i].SetMidPosition (pSym.GetMidPosition ());
                    _sprites_Winning_Animations [iSymIndex] [i].SetFadeLevel (1);
                    _sprites_Winning_Animations [iSymIndex] [i].StartAnimation ();
                    _sprites_Symbol_Animations_List.Add (_sprites_Winning_Animations [iSymIndex] [i]);
                }

                if (IsFreeGameSymbol (pSym.GetIndex ())) {
                    pSym.pSprite_Controller.SetFadeLevel (0);
                    _symbols_FadedList.Add (pSym);
                    _sprites_Sym_Bonus [i].SetMidPosition (pSym.GetMidPosition ().Clone ());
                    _sprites_Sym_Bonus [i].SetFadeLevel (1);
                    _sprites_Sym_Bonus [i].StartAnimation ();
                    _sprites_Symbol_Animations_List.Add (_sprites_Sym_Bonus [i]);
                }

            }
        }

        #endregion

        #region Fire Link

        /// <summary>
        /// Sums the amounts of locked symbols from the tally's start index to the last reel. With
        /// two counters still positive, it sums reels 10 to 39. The result replaces the free spin
        /// win, and the threshold check is 50 times the total bet.
        /// </summary>
        void AddFirelinkAmountToReward ()
        {
            long lAmount = 0;
            int i = 0;
            for (i = iReelStartIndex; i < iLockedSymbolIndexInReel.Length; ++i) {
                
                int symIndex = iLockedSymbolIndexInReel [i];
                if (symIndex != 0) {
                    long symAmount = GetAppropriateAmountForSymbol (symIndex);
                    lAmount += symAmount;
                }
            }
            m_i64FreeSpinWinAmount = lAmount;
            _lFireLinkWinAmount = 0;
            if (lAmount >= GetTotalBetAmount (true) * 50) {
                _bIsBigWinFS = true;
            }
        }

        /// <summary>
        /// Locks one feature reel per recorded fireball, mapped through list_BaseReelMap, and
        /// copies each base symbol id onto it. It then lowers every positive row counter by the
        /// number of fireballs beyond four.
        /// </summary>
        void LockingReels ()
        {
            int i;
            HydraReelSet reelSet = pListReelSets [2];
            HydraSlotReel hydraReel;
            float time = PhantomUtil.PhantomGetTimeMS ();
            float waitTime = 300;

            RandomizeFireLinkSymbols ();

            for (i = 0; i < _fireLinkSymPositions.Count; ++i) {
                int symMapIndex = list_BaseReelMap [_fireLinkSymPositions [i].reel] [_fireLinkSymPositions [i].row];
                hydraReel = reelSet.GetReel (symMapIndex);
                hydraReel.SetReelLocked (true);
                int symIndex = pListReelSets [0].GetReel (_fireLinkSymPositions [i].reel).GetReelSymbol (_fireLinkSymPositions [i].row).GetIndex ();
                iLockedSymbolIndexInReel [symMapIndex] = symIndex;
                GetApparopriateAttachmentLayer (symIndex, hydraReel, symMapIndex);

            }

            for (i = 0; i < iFirelinkCounts.Length; ++i) {
                if (iFirelinkCounts [i] > 0) {
                    // With six fireballs, each positive counter drops by 2, so a counter of 3
                    // shows 1. With exactly four, counters do not change.
                    iFirelinkCounts [i] = iFirelinkCounts [i] - (_fireLinkSymPositions.Count - 4);
                    sprites_FirelinkCount [i].SetText (iFirelinkCounts [i] + "");
                    sprites_FireLink_ReelLock [i].GetAEComp ().ReplaceLayerWithPhantomSprite (6, sprites_FirelinkCount [i]);
                    // Lock sprite i belongs to counter i; they fade in in reverse order, so
                    // counter 0's pass animates the lock at index 3. Only index 0 also hides
                    // layers 20 and 21 of the expanded-reel animation.
                    int index = 3 - i;
                    sprites_FireLink_ReelLock [index].QueueFade (time + waitTime, 0, 1, 0);

                    sprites_FireLink_ReelLock [index].QueuePlaySound (time + waitTime, assetmap_UFLOS.samples_FL_RowLock [i]);
                    if (index == 0) {

                        sprite_FL_ExpandedReel.QueueDisableAECompLayer (time + waitTime, 20, true);
                        sprite_FL_ExpandedReel.QueueDisableAECompLayer (time + waitTime, 21, true);
                    }
                    waitTime += 300;
                    // A counter at or below zero unlocks its row straight away. Its lock sprite is
                    // cleared and hidden after this loop, once every fade is queued, so the fade
                    // queued for it does not leave it visible.
                    if (iFirelinkCounts [i] < 1) {
                        bReelCanUnlocks [i] = true;
                        CalculateFireLinkCountToUnlock (i);
                    }
                }
            }
            for (i = 0; i < iFirelinkCounts.Length; ++i) {
                if (iFirelinkCounts [i] < 1) {
                    sprites_FireLink_ReelLock [i].ClearActionsQueue ();
                    sprites_FireLink_ReelLock [i].SetFadeLevel (0);
                }
            }
            sprite_OrnaBorder.SetFadeLevel (1);
            ResetRemainingSpinsLayers(3, true);
        }

        /// <summary>
        /// Returns false at the first unlocked feature reel. All 40 must be locked.
        /// </summary>
        bool AreAllReelsLocked ()
        {
            HydraReelSet reelSet = pListReelSets.At (2);

            int i = 0;
            for (i = 0; i < 40; ++i) {
                if (!reelSet.GetReel (i).GetIsReelLocked ()) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Any fireball on row 1 of a feature reel becomes symbol 1, so the fireballs there come
        /// only from LockingReels, which runs right after.
        /// </summary>
        void RandomizeFireLinkSymbols ()
        {
            int i;
            for (i = 0; i < 40; ++i) {
                HydraSlotReel hydraReel = pListReelSets [2].GetReel (i);
                iFireLinkSymCount = 0;

                if (IsFireBallSymbol (hydraReel.GetSymbolImageIndex (1))) {
                    hydraReel.SetSymbolType (1, 1);
                    hydraReel.GetHydraSymbolOnRow (1).SetSymbolAsDirty ();
                }
            }
        }

        /// <summary>
        /// Timeline from fTime: the fireball flies from the start to the end point over 4500 ms and
        /// then hides. The info text and logo go at 2000, and the base frame and symbols at 2900.
        /// </summary>
        void FireLinkFireBall (float fTime, bool reset = false)
        {
            float fDuration = 4500;
            if (reset) {
                _sprite_FireBallIntro.SetPosition (_point_FireBall_StartPoint.x, _point_FireBall_StartPoint.y);
                _sprite_FireBallIntro.ClearActionsQueue ();
                _sprite_FireBallIntro.SetFadeLevel (0);
                _sprite_FireBallIntro.StopAnimation ();
            } else {

                ResetInfoTextAnimations (fTime + 2000);
                _sprite_BGLogo.QueueFade (fTime + 2000, 1, 0, 0);
                _sprite_DummyReelFrame.QueueFade (fTime + 2900, 1, 0, 0); // 2900 is the where we start the opacity goign down for the hide animation
                _sprite_ReelFrame.QueueFade (fTime + 2900, 1, 0, 0);
                SetReelSymbolsVisible (fTime + 2900, 0, 1, 0);
                _sprite_FireBallIntro.QueuePlaySound (fTime, assetmap_UFLOS.sample_HAP_TransIn);
                _sprite_FireBallIntro.QueueStartAnimation (fTime);
                _sprite_FireBallIntro.QueueFade (fTime, 0, 1f, 0);
                _sprite_FireBallIntro.QueueMove (fTime, _sprite_FireBallIntro.GetMidPosition (), _point_FireBall_EndPoint, fDuration);
                _sprite_FireBallIntro.QueueFade (fTime + fDuration, 1, 0, 0);
            }
        }

        /// <summary>
        /// The expanded reel appears at fTime and starts animating 1000 ms later. The reset path
        /// hides and stops it at once.
        /// </summary>
        void FLTransInAnim(float fTime, bool reset = false) {
            float fAnimOffset = 1000;
            if (reset) {
                sprite_FL_ExpandedReel.ClearActionsQueue ();
                sprite_FL_ExpandedReel.SetFadeLevel (0);
                sprite_FL_ExpandedReel.StopAnimation ();
            } else {
                sprite_FL_ExpandedReel.QueueFade (fTime, 0, 1, 0);
                sprite_FL_ExpandedReel.QueueStartAnimation (fTime + fAnimOffset);
            }
        }

        /// <summary>
        /// Hides the free game frame and the base reel frame and symbols, and resets the logo to a
        /// zero scale at the center.
        /// </summary>
        void FireLinkLockSymbolAtStart ()
        {
            _sprite_FreeGame_ReelFrame.SetFadeLevel (0);
            _sprite_BGLogo.ClearActionsQueue ();
            _sprite_BGLogo.SetScale (0);
            _sprite_BGLogo.SetPosition (UltimateFirelinkEnums5x8.pWorld_Mid_Point.x, UltimateFirelinkEnums5x8.pWorld_Mid_Point.y);
            _sprite_BGLogo.SetFadeLevel (1);
            _sprite_ReelFrame.SetFadeLevel (0);
            _sprite_DummyReelFrame.SetFadeLevel (0);
            SetReelSymbolsVisible (0, 0, 1, 0, 200);
        }

        /// <summary>
        /// Zeroes the feature tally and resets the row counters through ResetFireLinkCount.
        /// </summary>
        void FireLinkClear ()
        {
            _lFireLinkWinAmount = 0;
            ResetFireLinkCount ();
        }

        /// <summary>
        /// The reset path restores dimmed symbols and clears the locked-id table for all 40 reels.
        /// Otherwise it hides the jackpot meters and shows the feature meter at zero. The tally
        /// starts five reels past each row counter still positive, so with one positive counter it
        /// starts at reel 5.
        /// </summary>
        void FireLinkPayoutAnimations (bool reset = false)
        {
            int i = 0;
            if (reset) {
                iReelAmtIndex = 0;
                iReelStartIndex = 0;
                _sprite_FireLinkMeter.SetFadeLevel (0);
                _sprite_FL_Tally_Border.SetFadeLevel (0);
                _sprite_FL_Tally_Blur.SetFadeLevel (0);
                _sprite_FL_Tally_Border.StopAnimation ();

                for(i = iReelStartIndex; i < _symbols_FireLinkLocked.Count; i++) {
                    PhantomColor pColor = new PhantomColor(1,1,1,1);
                    _symbols_FireLinkLocked[i].GetAECompSymbolAnimations()[0].GetAEComp().GetLayer(7).SetColorForLayer(pColor);
                }
                
				_symbols_FireLinkLocked.Clear ();
				for (i = 0; i < 40; ++i) {
					iLockedSymbolIndexInReel [i] = 0;
				}
			} else {
                int iJPCounter = 0;
                int k = 0;
                for (k = 0; k < _sprites_JpMeters.Length; ++k) {
                    _sprites_JpMeters[k].ClearActionsQueue();
                    _sprites_JpMeters [k].SetFadeLevel (0);
                }
                _sprite_FireLinkWinnerText.SetFadeLevel (1);
				_sprite_FireLinkMeter.SetFadeLevel (1);
				for (i = 0; i < 4; ++i) {
					if (iFirelinkCounts [i] > 0) {
						iJPCounter++;
					}

				}
				_sprite_FireLinkMeterText.SetText (HydraUtil.GetFormattedNumberStringFromPennies (0,false, m_iBetPerLine>=100, false, 1, ShowAsCash));
				iReelStartIndex = iJPCounter * 5;
				iReelAmtIndex = iReelStartIndex;
				_timer_PayAnimation.StartTimer (1000, false);


			}
		}

        /// <summary>
        /// Tallies one feature reel per call. A locked symbol is dimmed, its amount is added, and
        /// the border, blur and blast move to it. The next call is scheduled after that symbol's
        /// delay, or after 10 ms for an empty reel, until index 40.
        /// </summary>
        void UpdateFireLinkWinMeter ()
        {

            _timer_PayAnimation.StopTimer ();
            float fBaseDelay = 10;
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            int pSymIndex = iLockedSymbolIndexInReel [iReelAmtIndex];
            if (pSymIndex != 0) {
                HydraSymbol pLockSymbol = pListReelSets [2].GetHydraSymbolImage (iReelAmtIndex, 1);
                PhantomColor pSymbolColor = new PhantomColor(0.7f, 0.7f, 0.7f, 0.65f);
				pLockSymbol.GetAECompSymbolAnimations()[0].GetAEComp().GetLayer(7).SetColorForLayer(pSymbolColor);
				_symbols_FireLinkLocked.Add (pLockSymbol);
				
				long lAmount = GetAppropriateAmountForSymbol (pSymIndex);
				
				fBaseDelay = GetPayTimerDelay (pSymIndex);
				_lFireLinkWinAmount += lAmount;
				string pString = HydraUtil.GetFormattedNumberStringFromPennies(_lFireLinkWinAmount, true, m_iBetPerLine>=100, false, 1, ShowAsCash);
				
				//Update symbol
				PhantomPoint pLockPoint = GetMidPointForReel (iReelAmtIndex);
                _sprite_FL_Tally_Border.SetMidPosition (pLockPoint);
                _sprite_FL_Tally_Border.SetFadeLevel (1);
                _sprite_FL_Tally_Border.StartAnimation ();
                _sprite_FL_Tally_Blur.SetMidPosition (pLockPoint);
                _sprite_FL_Tally_Blur.SetFadeLevel (1);
				//Update Jackpot pSprite
				if (pSymIndex > 23) {
					int jpSpriteIndex = pSymIndex - 24; // jackpot symbols start at 24

                    _sprite_FireLinkMeter.GetAEComp().ReplaceLayerWithPhantomSprite(8, _sprite_FireLinkMeter_BonusImage[jpSpriteIndex]);
					_sprite_FireLinkMeter_BonusImage [jpSpriteIndex].QueueFade (fTime, 0, 1, 100);
					_sprite_FireLinkMeter_BonusImage [jpSpriteIndex].QueueFade (fTime + 2500, 1, 0, 100);
				}

				//Update Meter Layer
				int randPointIndex = UnityEngine.Random.Range (0, 3);
				_sprite_FL_Tally_Blur.QueueMove (fTime, _sprite_FL_Tally_Blur.GetMidPosition (), _point_MeterBlastPos [randPointIndex], 100);
				_sprite_FireLinkBlastParticle.SetMidPosition (_point_MeterBlastPos [randPointIndex]);
                _sprite_FL_Tally_Blur.QueueFade(fTime + 100, 1, 0, 0);
				_sprite_FireLinkMeterText.SetText (pString);
				_sprite_FireLinkBlastParticle.QueueStartAnimation (fTime);
				_sprite_FireLinkMeter.QueueStartAnimation (fTime);
			}
			// An empty last reel still records a 10 ms delay so UpdateFLTally queues the outro.
			if (pSymIndex == 0 && iReelAmtIndex == 39) {
				_fLastSoundDelay = 10;
			}

			iReelAmtIndex++;

			if (iReelAmtIndex < 40) {
				_timer_PayAnimation.StartTimer (fBaseDelay, false);
			}
		}

        /// <summary>
        /// With type equal to id minus 10: ids 18 to 20 ring bells for 1500 ms, ids above 23 wait
        /// for the alarm sample's length, and the rest play a cycling landing sample for 1500 ms,
        /// with a bell when the multiplier is 250 or more.
        /// </summary>
        float GetPayTimerDelay (int symbolindex)
        {
            float fBaseDelay = 10;
            int type = symbolindex - 10;
            long lMultiplier = GetAppropriateMultiplier (symbolindex);

            if (type == 8 || type == 9 || type == 10) {
                int iBellSound = UnityEngine.Random.Range (0, 2);
                assetmap_UFLOS.samples_FL_TallyL2 [iBellSound].Play ();
                assetmap_UFLOS.sample_FL_TallyBell.Play ();
                fBaseDelay = 1500;
            }
            else if (type > 13) {
                assetmap_UFLOS.sample_FL_Tally_JPBlast.Play ();
                assetmap_UFLOS.sample_Set3_AlarmBell.Play ();
                fBaseDelay = assetmap_UFLOS.sample_Set3_AlarmBell.GetSampleLength ();
            } else {
                fBaseDelay = 1500;

                assetmap_UFLOS.samples_FireLink_Landing [_iTallySoundArrayIndex].Play ();

                if (lMultiplier >= 250) {
                    assetmap_UFLOS.sample_FL_TallyBell.Play ();
                }

                if (_iTallySoundArrayIndex < 3) {
                    _iTallySoundArrayIndex++;
                } else {
                    _iTallySoundArrayIndex = 0;
                }

            }

            // Records the last reel's delay so the outro waits for its sounds to finish.
            if (fBaseDelay != 10 && iReelAmtIndex == 39) {
                _fLastSoundDelay = fBaseDelay;
            }
            return fBaseDelay;
        }

        /// <summary>
        /// Hides every row lock sprite and the ornamental border.
        /// </summary>
        void ResetFireLinkAnimations ()
        {
            int i = 0;
            for (i = 0; i < sprites_FireLink_ReelLock.Length; ++i) {
                sprites_FireLink_ReelLock [i].SetFadeLevel (0);
            }
            sprite_OrnaBorder.SetFadeLevel (0);
        }

        /// <summary>
        /// Fades the banner in over 300 ms and out from 500 ms, then re-arms itself every 1100 ms
        /// until ResetFeatureCompleteAnimation stops the timer.
        /// </summary>
        void PlayFeatureCompleteAnimation ()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            float fAlphaTime = 300;

            _sprite_FireLinkCompleteText.QueueFade (fTime, 0, 1, fAlphaTime);
            _sprite_FireLinkCompleteText.QueueFade (fTime + 500, 1, 0, fAlphaTime);
            _timer_FL_FeatureComplete.StartTimer (1100, false);
        }

        void ResetFeatureCompleteAnimation ()
        {
            _sprite_FireLinkCompleteText.ClearActionsQueue ();
            _sprite_FireLinkCompleteText.StopAnimation ();
            _sprite_FireLinkCompleteText.SetFadeLevel (0);
            _timer_FL_FeatureComplete.StopTimer ();
        }

        /// <summary>
        /// Pulses the winner text between 1.2 and 1.25 over 1200 ms and re-arms itself until
        /// ResetWinnerAnimation stops it.
        /// </summary>
        void PlayWinnerAnimation ()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS ();
            float fScaleTime = 600;

            _sprite_FireLinkWinnerText.QueueScale (fTime, 1.2f, 1.25f, fScaleTime);
            _sprite_FireLinkWinnerText.QueueScale (fTime + fScaleTime, 1.25f, 1.2f, fScaleTime);
            _timer_FL_WinnerText.StartTimer (fScaleTime * 2, false);
        }

        void ResetWinnerAnimation ()
        {
            _sprite_FireLinkWinnerText.ClearActionsQueue ();
            _sprite_FireLinkWinnerText.StopAnimation ();
            _sprite_FireLinkWinnerText.SetFadeLevel (0);
            _sprite_FireLinkWinnerText.SetScale (1.2f);
            _timer_FL_WinnerText.StopTimer ();
        }

        /// <summary>
        /// Puts the given symbol id on row 1 of the feature reel and marks it dirty so it redraws.
        /// It starts the symbol's animation and counts the call in _iFireLinkCounter.
        /// </summary>
        protected override void GetApparopriateAttachmentLayer (int symId, HydraSlotReel slotReel_Current, int iReelSymPos)
        {
            HydraSymbol pSym;

            pSym = slotReel_Current.GetHydraSymbolOnRow (1);
            slotReel_Current.SetSymbolType (1, symId);
            pSym.SetSymbolAsDirty ();

            slotReel_Current.GetReelSymbol (1).StartAnimation (WinningLineTypes.NORMAL_PAYLINE, false);

            _iFireLinkCounter++;
        }
        /// <summary>
        /// Unlocks all 40 feature reels so the next feature starts empty.
        /// </summary>
        void ResetLockedSubreels() {
            int i = 0;
            for (i = 0; i < 40; ++i) {
                pListReelSets[2].GetReel(i).SetReelLocked(false);
            }

        }

        #endregion


        /// <summary>
        /// Copies the global cheat setting into the math model so its reel cheat picks follow the
        /// toggle.
        /// </summary>
        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);
            if (mathModel != null) {
                (mathModel as UltimateFireLinkOlveraStreetMathModel ).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }
        }
        #endregion
    }
}
