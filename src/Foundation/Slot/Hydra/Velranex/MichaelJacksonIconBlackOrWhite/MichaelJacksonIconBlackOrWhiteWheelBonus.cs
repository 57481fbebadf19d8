/*
 * Runs a spinning-wheel bonus as a table-driven state machine. The constructor builds the wheel
 * and its wedges once and registers enter and update handlers for substates 101 to 105. InitBonus
 * then builds the per-bonus sprites and enters the trans-in substate. Each substate queues timed
 * sprite and sound actions and moves on when _sprite_BonusDummyTimer reports its queue complete.
 * Before play the caller must set iWheelStop and attach both delegates, then call
 * UpdateBonusGameObjects and Draw every frame. Trans-out schedules DestroyAllBonusSprites, after
 * which the null test on _sprite_PickEmBKG stops per-frame work until InitBonus runs again.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
    /// <summary>
    /// IL2CPP builds this class without its generated array-bounds, null and divide-by-zero checks,
    /// so the explicit null tests on _sprite_PickEmBKG in update and draw are what keep per-frame
    /// code off released sprites.
    /// </summary>
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]

    public class MichaelJacksonIconBlackOrWhiteWheelBonus : MichaelJacksonIconBlackOrWhiteBonus
    {
        /// <summary>
        /// Substates run in numeric order: trans-in, wait for a press, spin, landing, trans-out.
        /// Each one hands over to the next through SwitchToSubstate.
        /// </summary>
        private const int SUBSTATE_WHEEL_TRANS_IN = 101;
        /// <summary>
        /// Has an update handler but no enter handler, so entering it only starts polling for a
        /// press.
        /// </summary>
        private const int SUBSTATE_USER_PRESS_TO_SPIN = 102;
        private const int SUBSTATE_WHEEL_SPIN = 103;
        private const int SUBSTATE_WHEEL_LANDING = 104;
        private const int SUBSTATE_WHEEL_TRANS_OUT = 105;

        /// <summary>
        /// Ten logical wedges laid over thirteen equal slots, because three of them are twice as
        /// wide as the others.
        /// </summary>
        private const int MAINWHEEL_NUM_WEDGES = 10;
        /// <summary>
        /// Kept as a float so that 360 / 13 divides without integer truncation, giving about 27.69
        /// degrees per slot.
        /// </summary>
        private const float MAINWHEEL_TOTAL_NUM_WEDGES = 13f;

        private MichaelJacksonIconBlackOrWhiteAssetMap _assetMap_Game;


        //#########  Wheel variables began
        private float _fblinkStartTime;
        private PhantomSprite _sprite_BurstEFX;
        private PhantomSprite _sprite_Wheel;
        private PhantomSprite _sprite_Wheel_Needle;
        private PhantomSprite _sprite_Wheel_NeedleDim;
        private PhantomSprite _sprite_PickEmBKG, _sprite_PickEmRecord, _sprite_WheelCenterIdle;
        private PhantomSprite _sprite_BlackForeground;
        private HydraWheelv2 _wheel_MainWheel;
        private PhantomPoint _point_CenterScreen;

        private PhantomSprite _sprite_GoldBurstEFX;
        private PhantomSprite _sprite_PickEmWheelWinFG;
        private PhantomSprite _sprite_PickEmWheelWinCredits;
        private PhantomSprite _sprite_WinWedgeFGEFX;
        private PhantomSprite _sprite_WinWedgeCreditEFX;
        private PhantomSprite _sprite_WhiteFlash;
        private PhantomSprite _sprite_PickEmWheelCenterText;
        private PhantomSprite _sprite_PickEmWheelIntroAeComp;
        /// <summary>
        /// Wedge id the wheel is told to stop on. It also selects the landing branch, where ids 2,
        /// 5 and 8 take the free-games path and any other id takes the credit path.
        /// </summary>
        private int _iWheelStop;

        private PhantomSprite _sprite_SoundHandler;
        /// <summary>
        /// Not drawn; its action queue only measures how long the needle keeps blinking during the
        /// spin.
        /// </summary>
        private PhantomSprite _sprite_WheelNeedleBlinkTimer;

        /// <summary>
        /// When true, the press-to-spin substate advances without waiting for a mouse release, and
        /// trans-out leaves the burst particle effects running.
        /// </summary>
        private bool _bInstaSpinsEnabled;
        /// <summary>
        /// Delay from landing to trans-out. Every landing path sets it to 2228 before it is read.
        /// </summary>
        private float _fWedgeDelayDuration;

        private bool _bBlinkBrighter;
        /// <summary>
        /// Gates per-frame BlinkWheelNeedle calls in UpdateBonusGameObjects. It is set on press and
        /// on landing, and cleared when the blink timer finishes and on trans-out.
        /// </summary>
        private bool _bReadyToBlink;
        private bool _bshouldBlinkFaster;
        /// <summary>
        /// These ramp and speed values are passed to the wheel once, in SetupBonusWheel, so
        /// changing them after construction has no effect on the wheel.
        /// </summary>
        private float _fWheelRampUpDuration = 50f;
        private float _fWheelRampDownDuration = 11000f;

        /// <summary>
        /// Time after the spin starts at which landing begins. Landing is driven by this timer, not
        /// by the wheel reporting that it has stopped.
        /// </summary>
        private float _fstartWedgeEfxEarlyTime = 10000f;
        private float _fWheelMaxSpeed = 50f;
        /// <summary>
        /// Base offset for the trans-in sequence: the burst starts at +2000 and the flash and
        /// background reveal follow it.
        /// </summary>
        private float _delayTime = 2000f;
        /// <summary>
        /// Duration of one full 360-degree record turn. The turn is re-queued each time the
        /// record's queue empties, so the record keeps turning.
        /// </summary>
        private float _recordDelayTime = 15500f;

        /// <summary>
        /// Both delegates are invoked without a null check, so they must be attached before the
        /// trans-in and spin substates run.
        /// </summary>
        public DelegateHandleBonusSymbolAnimations handleBonusSymbolAnimations;
        public DelegateHandleTurnOffBAseAnimations handleTurnOffBaseAnimation;


        //##########  Bonus methods begin
        public MichaelJacksonIconBlackOrWhiteWheelBonus(AssetMap assetMap_game, MichaelJacksonIconBlackOrWhiteReelSet reelSet, PhantomSprite blackBkg, PhantomSprite whiteSprite, bool bInstaSpinsEnabled)
        {
            // The cast yields null for any other asset map type, and the next line would then
            // fail, so callers must pass this game's asset map.
            _assetMap_Game = assetMap_game as MichaelJacksonIconBlackOrWhiteAssetMap;
            _point_CenterScreen = _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconBlackOrWhiteCoords.AnchorSlots.SCREEN);

            _sprite_SoundHandler = new PhantomSprite();
            _sprite_WheelNeedleBlinkTimer = new PhantomSprite();

            _sprite_WhiteFlash = whiteSprite;

            _sprite_BlackForeground = blackBkg;
            // The black foreground starts fully transparent; trans-in later fades it up to half
            // opacity over the base game.
            _sprite_BlackForeground.SetFadeLevel(0.0f);
            _sprite_BlackForeground.SetMidPosition(_point_CenterScreen);
            // Stretches the texture to cover the screen rect. For example, a 1920-wide screen over
            // a 64-pixel texture gives an x scale of 30, and the height is scaled the same way.
            float blackBkgWScale = _assetMap_Game.Coords.GetRect((int)MichaelJacksonIconBlackOrWhiteCoords.AnchorSlots.SCREEN).w /
                            blackBkg.GetPhantomTexture().GetWidth();
            _sprite_BlackForeground.SetXScale(blackBkgWScale);

            float blackBkgHScale = _assetMap_Game.Coords.GetRect((int)MichaelJacksonIconBlackOrWhiteCoords.AnchorSlots.SCREEN).h /
                            blackBkg.GetPhantomTexture().GetHeight();
            _sprite_BlackForeground.SetYScale(blackBkgHScale);

            // The wheel is built once per instance, unlike the sprites in SetupAllBonusSprites,
            // which are rebuilt for every bonus.
            SetupBonusWheel();


            // This adds to bonusEnterFuncs as it already stands, while bonusUpdateFuncs is
            // replaced with a new dictionary just below. Dictionary.Add throws if a substate key
            // is already present.
            bonusEnterFuncs.Add(SUBSTATE_WHEEL_TRANS_IN, EnterWheelTransInSubstate);
            bonusEnterFuncs.Add(SUBSTATE_WHEEL_SPIN, EnterWheelSpinSubstate);
            bonusEnterFuncs.Add(SUBSTATE_WHEEL_TRANS_OUT, EnterWheelTransOutSubstate);
            bonusEnterFuncs.Add(SUBSTATE_WHEEL_LANDING, EnterWheelLandingSubstate);

            bonusUpdateFuncs = new Dictionary<int, Action>();
            bonusUpdateFuncs.Add(SUBSTATE_WHEEL_TRANS_IN, UpdateWheelTransInSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_USER_PRESS_TO_SPIN, UpdateHandleUserPressSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_WHEEL_SPIN, UpdateWheelSpinSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_WHEEL_LANDING, UpdateWheelLandingSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_WHEEL_TRANS_OUT, UpdateWheelTransOutSubstate);

            _bInstaSpinsEnabled = bInstaSpinsEnabled;
        }


        /// <summary>
        /// Must be assigned before the spin substate is entered, since EnterWheelSpinSubstate
        /// passes it straight to SpinToWedgeID.
        /// </summary>
        public int iWheelStop
        {
            get
            {
                return _iWheelStop;
            }
            set
            {
                _iWheelStop = value;
            }
        }

        public void AttachBonusSymbolAnimationDelegate(DelegateHandleBonusSymbolAnimations delegateMethod)
        {
            this.handleBonusSymbolAnimations = delegateMethod;
        }

        public void AttachTurnOffBaseAnimationDelegate(DelegateHandleTurnOffBAseAnimations delegateMethod)
        {
            this.handleTurnOffBaseAnimation = delegateMethod;
        }

        /// <summary>
        /// Called from InitBonus for each bonus. Every sprite created here is released by
        /// DestroyAllBonusSprites at the end of trans-out.
        /// </summary>
        private void SetupAllBonusSprites()
        {

            _sprite_PickEmBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Trans_In_AECompData.Clone() as AnimatingAEComposition, _point_CenterScreen, 0f);
            PhantomSprite sprite_PickEm_ATTACH_Speaker = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_ATTACH_Speaker_AECompData.Clone() as AnimatingAEComposition, _point_CenterScreen, 1f);
            // The same speaker sprite is cloned into both speaker layers, so each layer gets its
            // own instance.
            _sprite_PickEmBKG.GetAEComp().ReplaceLayerWithPhantomSprite((int)MichaelJacksonIconBlackOrWhiteCoords.PickEmAECLayerIDs.WHEEL_SPEAKER_RIGHT, sprite_PickEm_ATTACH_Speaker.Clone() as PhantomSprite, false);
            _sprite_PickEmBKG.GetAEComp().ReplaceLayerWithPhantomSprite((int)MichaelJacksonIconBlackOrWhiteCoords.PickEmAECLayerIDs.WHEEL_SPEAKER_LEFT, sprite_PickEm_ATTACH_Speaker.Clone() as PhantomSprite, false);

            // Both feather layers are switched off, so those parts of the composition never show.
            _sprite_PickEmBKG.GetAEComp().SetLayerDisabled((int)MichaelJacksonIconBlackOrWhiteCoords.PickEmAECLayerIDs.FEATHER_ANIM_01, true); _sprite_PickEmBKG.GetAEComp().SetLayerDisabled((int)MichaelJacksonIconBlackOrWhiteCoords.PickEmAECLayerIDs.FEATHER_ANIM_02, true);


            // The record sits at the wheel anchor and starts invisible. Trans-in fades it in and
            // starts its rotation.
            _sprite_PickEmRecord = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_AECompData.Clone() as AnimatingAEComposition, _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconBlackOrWhiteCoords.AnchorSlots.WHEEL_RECORD_BKG), 0.0f);
            _sprite_PickEmRecord.SetScale(2.06f);

            //##########################      Setup wheel sprites
            _sprite_Wheel_Needle = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_WheelPointer, _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconBlackOrWhiteCoords.AnchorSlots.WHEEL_POINTER), 0f);
            // A second pointer sprite tinted to 183/255 grey. BlinkWheelNeedle alternates the
            // opacity of the two pointers to make the needle blink.
            _sprite_Wheel_NeedleDim = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_WheelPointer, _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconBlackOrWhiteCoords.AnchorSlots.WHEEL_POINTER), 0f);
            _sprite_Wheel_NeedleDim.SetColor(new PhantomColor(183 / 255f, 183 / 255f, 183 / 255f, 1f));
            _sprite_Wheel_NeedleDim.SetFadeLevel(0.0f);

            _sprite_WheelCenterIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Center_Idle_AECompData, _point_CenterScreen, 0f);

            PhantomSprite sprite_pickEm_intro_trail = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Intro, _point_CenterScreen, 1.0f, true, true);
            _sprite_PickEmWheelIntroAeComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Intro_EFX_AECompData, _point_CenterScreen, 1f);
            _sprite_PickEmWheelIntroAeComp.GetAEComp().ReplaceLayerWithPhantomSprite(0, sprite_pickEm_intro_trail, false);
            // Layer 0 holds the intro particle and layers 1 to 3 each get their own trail clone.
            // DestroyAllBonusSprites walks the same layer indices.
            for (int i = 1; i <= 3; i++)
            {
                PhantomSprite sprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Intro_Trail.Clone() as PhantomParticle, new PhantomPoint(), 1.0f, false, true);
                _sprite_PickEmWheelIntroAeComp.GetAEComp().ReplaceLayerWithPhantomSprite(i, sprite, false);
            }

            _sprite_BurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone() as PhantomParticle, _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconBlackOrWhiteCoords.AnchorSlots.WHEEL_RECORD_BKG), 1f, true, true);
            _sprite_GoldBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_GoldBurst.Clone() as PhantomParticle, _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconBlackOrWhiteCoords.AnchorSlots.WHEEL_RECORD_BKG), 1f, true, true);

            _sprite_WinWedgeFGEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Win_Wedge_FG, _point_CenterScreen, 1f, false, true);
            _sprite_WinWedgeCreditEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Win_Wedge_Credits, _point_CenterScreen, 1f, false, true);

            _sprite_PickEmWheelWinCredits = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Win_Credit_AECompData, _point_CenterScreen, 1f);
            // Layers 0 to 3 each get a separate particle clone, so the four trails do not share
            // one emitter.
            for (int i = 0; i <= 3; i++)
            {
                PhantomSprite sprite2 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Win_Trail.Clone() as PhantomParticle, new PhantomPoint(), 1.0f, false, true);
                _sprite_PickEmWheelWinCredits.GetAEComp().ReplaceLayerWithPhantomSprite(i, sprite2, false);
            }


            _sprite_PickEmWheelWinFG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Win_FG_AECompData, _point_CenterScreen, 1f);
            // The free-games win composition uses the same four-layer pattern as the credit win
            // composition above.
            for (int i = 0; i <= 3; i++)
            {
                PhantomSprite sprite3 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Win_Trail_FG.Clone() as PhantomParticle, new PhantomPoint(), 1.0f, false, true);
                _sprite_PickEmWheelWinFG.GetAEComp().ReplaceLayerWithPhantomSprite(i, sprite3, false);
            }

            _sprite_PickEmWheelCenterText = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Center_Text_AECompData, _point_CenterScreen, 0f);
        }

        /// <summary>
        /// Runs from a HydraTime timer set in EnterWheelTransOutSubstate. Replacement sprites
        /// inside the compositions are released before the composition sprites that hold them.
        /// Setting _sprite_PickEmBKG to null is what makes UpdateBonusGameObjects and Draw skip the
        /// bonus sprites from then on.
        /// </summary>
        private void DestroyAllBonusSprites()
        {
            _sprite_PickEmBKG.GetAEComp().GetLayer((int)MichaelJacksonIconBlackOrWhiteCoords.PickEmAECLayerIDs.WHEEL_SPEAKER_RIGHT).GetReplacementSprite().nullPointers();
            _sprite_PickEmBKG.GetAEComp().GetLayer((int)MichaelJacksonIconBlackOrWhiteCoords.PickEmAECLayerIDs.WHEEL_SPEAKER_LEFT).GetReplacementSprite().nullPointers();
            _sprite_PickEmBKG.nullPointers();
            _sprite_PickEmBKG = null;

            _sprite_PickEmRecord.nullPointers();
            _sprite_PickEmRecord = null;

            _sprite_Wheel_Needle.nullPointers();
            _sprite_Wheel_Needle = null;

            _sprite_Wheel_NeedleDim.nullPointers();
            _sprite_Wheel_NeedleDim = null;

            _sprite_WheelCenterIdle.nullPointers();
            _sprite_WheelCenterIdle = null;

            _sprite_PickEmWheelIntroAeComp.GetAEComp().GetLayer(0).GetReplacementSprite().nullPointers();

            for (int i = 1; i <= 3; i++)
            {
                // Particles on the trail layers are killed before their pointers are released.
                _sprite_PickEmWheelIntroAeComp.GetAEComp().GetLayer(i).GetReplacementSprite().KillParticles();
                _sprite_PickEmWheelIntroAeComp.GetAEComp().GetLayer(i).GetReplacementSprite().nullPointers();
            }
            _sprite_PickEmWheelIntroAeComp.nullPointers();
            _sprite_PickEmWheelIntroAeComp = null;

            _sprite_BurstEFX.KillParticles();
            _sprite_BurstEFX.nullPointers();
            _sprite_BurstEFX = null;

            _sprite_GoldBurstEFX.KillParticles();
            _sprite_GoldBurstEFX.nullPointers();
            _sprite_GoldBurstEFX = null;

            _sprite_WinWedgeFGEFX.KillParticles();
            _sprite_WinWedgeFGEFX.nullPointers();
            _sprite_WinWedgeFGEFX = null;

            _sprite_WinWedgeCreditEFX.KillParticles();
            _sprite_WinWedgeCreditEFX.nullPointers();
            _sprite_WinWedgeCreditEFX = null;

            for (int i = 0; i <= 3; i++)
            {
                _sprite_PickEmWheelWinCredits.GetAEComp().GetLayer(i).GetReplacementSprite().nullPointers();
            }
            _sprite_PickEmWheelWinCredits.nullPointers();
            _sprite_PickEmWheelWinCredits = null;

            for (int i = 0; i <= 3; i++)
            {
                _sprite_PickEmWheelWinFG.GetAEComp().GetLayer(i).GetReplacementSprite().nullPointers();
            }

            _sprite_PickEmWheelWinFG.nullPointers();
            _sprite_PickEmWheelWinFG = null;

            _sprite_PickEmWheelCenterText.nullPointers();
            _sprite_PickEmWheelCenterText = null;


            // Forces a full collection right after the per-bonus sprites are dropped, so their
            // memory is reclaimed at the end of the bonus.
            GC.Collect();


        }

        /// <summary>
        /// Called only from the constructor. The wheel sprite and _wheel_MainWheel outlive each
        /// bonus and are never destroyed with the per-bonus sprites.
        /// </summary>
        private void SetupBonusWheel()
        {

            _sprite_Wheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_AECompData, _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconBlackOrWhiteCoords.AnchorSlots.WHEEL_RECORD_BKG), 0f);
            _sprite_Wheel.SetScale(1.39f);

            _wheel_MainWheel = new HydraWheelv2();
            // The last argument is derived from the max speed: (50 / 360) * 1000 ≈ 138.89.
            _wheel_MainWheel.SetControlVariables(_fWheelRampUpDuration, _fWheelMaxSpeed, _fWheelRampDownDuration, ((_fWheelMaxSpeed / 360f) * 1000));
            _wheel_MainWheel.SetRotationToDegree(0f);
            float totalWheelPointsDegrees = 360f;
            float wedgeTotalWidth = totalWheelPointsDegrees / MAINWHEEL_TOTAL_NUM_WEDGES;
            // Wedge 0 is centred on 0 degrees by starting half a slot back: 360 − 13.85 ≈ 346.15.
            float wedgeStartDegree = totalWheelPointsDegrees - (wedgeTotalWidth / 2);

            // Each wedge starts where the previous one ended. Ids 2, 5 and 8 take two slots each,
            // so ten wedges cover 13 slots, or exactly 360 degrees. For example, wedge 0 spans
            // 346.15 to 373.85, wedge 1 ends at 401.54, wedge 2 ends at 456.92, and wedge 9 ends
            // at 706.15, one full turn past the start.
            for (int i = 0; i < MAINWHEEL_NUM_WEDGES; i++)
            {
                float wedgeEndDegree;
                if (IsWedgeIdFreeGames(i))
                {
                    wedgeEndDegree = wedgeStartDegree + (wedgeTotalWidth * 2);
                }
                else
                {
                    wedgeEndDegree = wedgeStartDegree + wedgeTotalWidth;
                }

                HydraWheelWedge newWedge = new HydraWheelWedge(wedgeStartDegree, wedgeEndDegree, i);
                _wheel_MainWheel.AddWedge(newWedge);
                wedgeStartDegree = wedgeEndDegree;
            }
            // Attaches the composition sprite so that the wheel's Update and Draw work on it.
            // UpdateBonusGameObjects and Draw reach the wheel sprite only through
            // _wheel_MainWheel.
            _wheel_MainWheel.AttachControlSprite(_sprite_Wheel);
        }

        /// <summary>
        /// Shared by wedge layout and landing, so a change here changes both the wedge widths and
        /// the win branch together.
        /// </summary>
        private static bool IsWedgeIdFreeGames(int i)
        {
            return (i == 2 || i == 5 || i == 8);
        }


        /// <summary>
        /// The order matters: sprites must exist before the trans-in enter handler queues actions
        /// on them.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            SetupAllBonusSprites();
            SwitchToSubstate(SUBSTATE_WHEEL_TRANS_IN);
        }

        //###$$$$$$$$$$$$$$  Wheel  ****$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$
        private void EnterWheelTransInSubstate(float fTime)
        {
            // Stops the base reel-spin and bang-up sounds so they do not overlap the wheel intro.
            _assetMap_Game._sample_MJ3_BG_ReelSpin.Stop();
            _assetMap_Game._samples_BaseBangups[0].Stop();

            _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._sample_MJ3_Wheel_TransIn);

            float waitLoopPlaybackDelay = 2825f;
            // The wait loop is queued 2825 after the intro sound, and it keeps playing until a
            // press stops it.
            _sprite_SoundHandler.QueuePlaySound(fTime + waitLoopPlaybackDelay, _assetMap_Game._sample_MJ3_Wheel_WaitLoop, true);

            _sprite_BlackForeground.QueueFade(fTime, 0f, 0.5f, 1000f);
            _sprite_PickEmWheelIntroAeComp.QueueStartAnimation(fTime);

            // With _delayTime at 2000, the burst starts 2000 into trans-in. The flash fades in at
            // 2300 over 100, and the wheel scene appears at 2400, once the flash covers the
            // screen.
            _sprite_BurstEFX.QueueStartAnimation(fTime + _delayTime);

            float whiteFlashInDuraction = 300f;
            float whiteFlashOutDuraction = 100f;
            _sprite_WhiteFlash.QueueFade(fTime + _delayTime + whiteFlashInDuraction, 0f, 1f, whiteFlashOutDuraction);
            _sprite_WhiteFlash.SetAdditive(true);

            // These zero-duration fades all fire at +2400, so the background, wheel, record,
            // needle and centre items appear at once behind the flash.
            _sprite_PickEmBKG.QueueFade(fTime + _delayTime + whiteFlashInDuraction + whiteFlashOutDuraction, 0f, 1f, 0f);
            // The background animation starts immediately, even though the sprite stays invisible
            // until its fade at +2400.
            _sprite_PickEmBKG.StartAnimation();
            _sprite_Wheel.QueueFade(fTime + _delayTime + whiteFlashInDuraction + whiteFlashOutDuraction, 0f, 1.0f, 0.0f);
            _sprite_PickEmRecord.QueueFade(fTime + _delayTime + whiteFlashInDuraction + whiteFlashOutDuraction, 0f, 1.0f, 0.0f);
            _sprite_PickEmRecord.QueueRotation(fTime + _delayTime + whiteFlashInDuraction + whiteFlashOutDuraction, _recordDelayTime, 0f, 360f);
            _sprite_Wheel_NeedleDim.QueueFade(fTime + _delayTime + whiteFlashInDuraction + whiteFlashOutDuraction, 0f, 1f, 0f);

            _sprite_PickEmWheelCenterText.QueueFade(fTime + _delayTime + whiteFlashInDuraction + whiteFlashOutDuraction, 0f, 1f, 0f);
            _sprite_PickEmWheelCenterText.QueueStartAnimation(fTime + _delayTime + whiteFlashInDuraction + whiteFlashOutDuraction);
            _sprite_PickEmWheelCenterText.QueueScale(fTime + _delayTime + whiteFlashInDuraction + whiteFlashOutDuraction, 0f, 1f, 300f);
            _sprite_WheelCenterIdle.QueueFade(fTime + _delayTime + whiteFlashInDuraction + whiteFlashOutDuraction, 0f, 1f, 0f);
            _sprite_WheelCenterIdle.QueueStartAnimation(fTime + _delayTime + whiteFlashInDuraction + whiteFlashOutDuraction);

            // 300 + 100 + 100 = 500, so the flash starts fading out at +2500 over 500. The dummy
            // action at the same time ends trans-in.
            float totalAnimDelay = whiteFlashInDuraction + whiteFlashOutDuraction + whiteFlashOutDuraction;
            _sprite_WhiteFlash.QueueFade(fTime + _delayTime + totalAnimDelay, 1f, 0f, 500f);

            _sprite_BonusDummyTimer.QueueDummyAction(fTime + _delayTime + totalAnimDelay, 0);
        }

        private void UpdateWheelTransInSubstate()
        {

            // When the dummy timer's queue drains, base animations are turned off through the
            // delegate and the wait-for-press substate begins.
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                handleTurnOffBaseAnimation();
                _sprite_PickEmWheelIntroAeComp.StopAnimation();

                SwitchToSubstate(SUBSTATE_USER_PRESS_TO_SPIN);
            }
        }

        private void UpdateHandleUserPressSubstate()
        {
            // Advances on a mouse-button release, or on the first update when insta-spins are
            // enabled.
            if (PhantomUtil.IsMouseButtonUp() || _bInstaSpinsEnabled)
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                // Clearing the sound queue drops any sound still pending from trans-in before the
                // wait loop is stopped.
                _sprite_SoundHandler.ClearActionsQueue();
                _sprite_SoundHandler.QueueStopSound(fTime, _assetMap_Game._sample_MJ3_Wheel_WaitLoop);

                _sprite_BurstEFX.StartAnimation();

                float textFadeOutDuration = 100f;
                _sprite_PickEmWheelCenterText.QueueFade(fTime, 1f, 0f, textFadeOutDuration);
                _sprite_PickEmWheelCenterText.QueueStopAnimation(fTime + textFadeOutDuration);

                // Blinking runs for 6750 from the press. UpdateWheelSpinSubstate stops it when
                // _sprite_WheelNeedleBlinkTimer's queue completes.
                _bReadyToBlink = true;
                float blinkDuration = 6750;
                _sprite_WheelNeedleBlinkTimer.QueueDummyAction(fTime, blinkDuration);
                BlinkWheelNeedle(fTime);

                SwitchToSubstate(SUBSTATE_WHEEL_SPIN);
            }
        }

        /// <summary>
        /// Called every frame while _bReadyToBlink is set. It toggles which of the two needle
        /// sprites is opaque each time the period has elapsed since the last toggle. The period is
        /// 4 × 50 = 200 normally and 3 × 50 = 150 once landing sets _bshouldBlinkFaster.
        /// </summary>
        private void BlinkWheelNeedle(float fTime)
        {
            float blinkTimer = 50f;
            blinkTimer = _bshouldBlinkFaster ? 3 * blinkTimer : 4 * blinkTimer;

            if (fTime > _fblinkStartTime + blinkTimer)
            {
                _bBlinkBrighter = !_bBlinkBrighter;
                // The new start time comes from the clock rather than from fTime. For example,
                // with the start at 1000 and a 200 period, the first toggle comes on the first
                // call after 1200.
                _fblinkStartTime = PhantomUtil.PhantomGetTimeMS();

                if (_bBlinkBrighter)
                {
                    _sprite_Wheel_Needle.SetFadeLevel(1.0f);
                    _sprite_Wheel_NeedleDim.SetFadeLevel(0.0f);
                }
                else
                {
                    _sprite_Wheel_Needle.SetFadeLevel(0.0f);
                    _sprite_Wheel_NeedleDim.SetFadeLevel(1.0f);
                }
            }
        }

        private void EnterWheelSpinSubstate(float fTime)
        {
            // Invoked without a null check, so the delegate must be attached beforehand.
            handleBonusSymbolAnimations();
            float startWedgeEfxEarly = fTime + _fstartWedgeEfxEarlyTime;

            // The wheel is sent straight to the chosen wedge id, so the outcome comes from
            // iWheelStop rather than from anything computed here.
            _wheel_MainWheel.SpinToWedgeID(_iWheelStop, true);

            _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._sample_MJ3_Wheel_TouchToSpin, false);
            float wheelWindUp_delay = 500;
            float wheelLoop_01_delay = 7317;

            _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._sample_MJ3_Wheel_WindUp);
            // Wind-up plays at once, rise loop 1 starts at +500, and it is swapped for rise loop 2
            // at +7817 (500 + 7317).
            _sprite_SoundHandler.QueuePlaySound(fTime + wheelWindUp_delay, _assetMap_Game._sample_MJ3_Wheel_RiseLoop_01);
            _sprite_SoundHandler.QueueStopSound(fTime + wheelWindUp_delay + wheelLoop_01_delay, _assetMap_Game._sample_MJ3_Wheel_RiseLoop_01);
            _sprite_SoundHandler.QueuePlaySound(fTime + wheelWindUp_delay + wheelLoop_01_delay, _assetMap_Game._sample_MJ3_Wheel_RiseLoop_02);

            // Landing is entered once this action fires at +10000.
            _sprite_BonusDummyTimer.QueueDummyAction(startWedgeEfxEarly, 0f);
        }

        private void UpdateWheelSpinSubstate()
        {
            // stop blink
            if (_sprite_WheelNeedleBlinkTimer.ActionsComplete())
            {
                _bReadyToBlink = false;
                _sprite_Wheel_Needle.SetFadeLevel(1.0f);
                _sprite_Wheel_NeedleDim.SetFadeLevel(0.0f);
            }

            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                // Stops the spin sounds still playing before landing effects start.
                _assetMap_Game._sample_MJ3_Wheel_WindUp.Stop();
                _assetMap_Game._sample_MJ3_Wheel_RiseLoop_02.Stop();
                SwitchToSubstate(SUBSTATE_WHEEL_LANDING);
            }
        }

        private void EnterWheelLandingSubstate(float fTime)
        {
            _sprite_GoldBurstEFX.SetScale(0.5f);

            _sprite_GoldBurstEFX.QueueStartAnimation(fTime);

            float idleAeDuration = 800;
            _sprite_WheelCenterIdle.QueueStopAnimation(fTime + idleAeDuration);

            // Landing restarts blinking at the faster 150 period. It runs until trans-out clears
            // _bReadyToBlink.
            _bshouldBlinkFaster = true;

            _bReadyToBlink = true;
            BlinkWheelNeedle(fTime);

            // Ids 2, 5 and 8 go to the free-games effects; every other id plays the credit win.
            if (IsWedgeIdFreeGames(_iWheelStop))
            {
                PlayWedgeSound(fTime);
                _sprite_WinWedgeFGEFX.QueueFade(fTime, 0f, 1f, 0f);
                _sprite_WinWedgeFGEFX.QueueStartAnimation(fTime);
                _sprite_PickEmWheelWinFG.QueueStartAnimation(fTime);
                // The free-games composition stops after its own full animation duration, measured
                // from landing.
                _sprite_PickEmWheelWinFG.QueueStopAnimation(fTime + _sprite_PickEmWheelWinFG.GetAEComp().GetAnimationDuration(-1, -1, -1f));
            }
            else
            {
                // Both branches use 2228 before trans-out; the free-games branch sets it inside
                // the wedge sound handlers.
                _fWedgeDelayDuration = 2228f;

                _assetMap_Game._sample_MJ3_Wheel_Hit_Credits.Play();

                _assetMap_Game._sample_MJ3_Wheel_CreditAward.Play();
                _sprite_WinWedgeCreditEFX.QueueFade(fTime, 0f, 1f, 0f);
                _sprite_WinWedgeCreditEFX.QueueStartAnimation(fTime);
                _sprite_PickEmWheelWinCredits.QueueStartAnimation(fTime);
                float aeWheelWinCreditsDuration = 900;
                // The credit composition is stopped after a fixed 900 rather than its own
                // duration.
                _sprite_PickEmWheelWinCredits.QueueStopAnimation(fTime + aeWheelWinCreditsDuration);
            }
            _sprite_BonusDummyTimer.QueueDummyAction(fTime + _fWedgeDelayDuration, 0f);
        }

        private void PlayWedgeSound(float fTime)
        {
            // Ids 2 and 5 share the boombox path and 8 takes the other path. No other id reaches
            // this switch, because the caller checks IsWedgeIdFreeGames first.
            switch (_iWheelStop)
            {
                case 2:
                    HandleBoomBoxWedge();
                    break;
                case 5:
                    HandleBoomBoxWedge();
                    break;
                case 8:
                    HandlBOWWedge();
                    break;
            }
        }

        private void StopSound()
        {
            _assetMap_Game._sample_MJ3_Wheel_Hit_BOW.Stop();
        }

        private void HandleBoomBoxWedge()
        {
            _fWedgeDelayDuration = 2228f;
            _assetMap_Game._sample_MJ3_Boombox_Wheel_Hit.Play();

            float loopDelay = 3000;
            // The loop sounds start 3000 after the hit, through a HydraTime callback, and are not
            // stopped anywhere in this class.
            HydraTime.StartTimer(loopDelay, false, -1, StartBoomBoxLoopSounds);
        }

        private void StartBoomBoxLoopSounds()
        {
            _assetMap_Game._sample_MJ3_BB_BJ_Loop.Loop(100f);
            _assetMap_Game._sample_MJ3_BB_BJ_CreditSync.Loop(0f);
        }

        private void HandlBOWWedge()
        {
            _fWedgeDelayDuration = 2228f;
            _assetMap_Game._sample_MJ3_Wheel_Hit_BOW.Play();

            float loopDelay = 3000;
            HydraTime.StartTimer(loopDelay, false, -1, StartBOWLoopSounds);
        }

        private void StartBOWLoopSounds()
        {
            _assetMap_Game._sample_MJ3_FG_BOW_Loop.Loop(100f);
            _assetMap_Game._sample_MJ3_FG_BOW_CreditSync.Loop(0f);
        }


        private void UpdateWheelLandingSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                SwitchToSubstate(SUBSTATE_WHEEL_TRANS_OUT);
            }
        }

        /// <summary>
        /// At +1000, every wheel sprite and the background drop from fully visible to invisible
        /// with zero-duration fades. The black foreground drops from 0.5 to 0 at the same time.
        /// </summary>
        private void EnterWheelTransOutSubstate(float fTime)
        {
            _bReadyToBlink = false;
            _bshouldBlinkFaster = false;
            float counter = 1000f;
            _sprite_Wheel_NeedleDim.QueueFade(fTime + counter, 1.0f, 0.0f, 0f);
            _sprite_Wheel_Needle.QueueFade(fTime + counter, 1.0f, 0.0f, 0f);
            _sprite_Wheel.QueueFade(fTime + counter, 1.0f, 0.0f, 0f);
            _sprite_PickEmRecord.QueueFade(fTime + counter, 1.0f, 0f, 0f);
            _sprite_PickEmBKG.QueueFade(fTime + counter, 1.0f, 0f, 0f);
            _sprite_WheelCenterIdle.QueueFade(fTime + counter, 1.0f, 0f, 0f);
            // Win effects are stopped and their particles killed at once, ahead of the timed
            // fades.
            _sprite_WheelCenterIdle.StopAnimation();
            _sprite_WinWedgeCreditEFX.StopAnimation();
            _sprite_WinWedgeCreditEFX.KillParticles();
            _sprite_WinWedgeFGEFX.StopAnimation();
            _sprite_WinWedgeFGEFX.KillParticles();

            _sprite_BlackForeground.QueueFade(fTime + counter, 0.5f, 0f, 0f);
            // Sprites are destroyed 1500 after trans-out begins (1000 + 500), once the fades have
            // fired. Any access to the per-bonus sprites after that must go through the null test
            // on _sprite_PickEmBKG.
            HydraTime.StartTimer(counter + 500, false, -1, DestroyAllBonusSprites);
            // A zero-length action at fTime, so the update handler can finish trans-out on its
            // next frame.
            _sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
        }

        private void UpdateWheelTransOutSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                _bBlinkBrighter = false;
                _sprite_BlackForeground.SetFadeLevel(0f);
                // With insta-spins enabled, the burst effects are left running instead of being
                // cleared here.
                if (!_bInstaSpinsEnabled)
                {
                    _sprite_BurstEFX.KillParticles();
                    _sprite_BurstEFX.StopAnimation();
                    _sprite_GoldBurstEFX.KillParticles();
                    _sprite_GoldBurstEFX.StopAnimation();
                }
                // -1 has no entry in either handler table here, which ends the wheel substates.
                SwitchToSubstate(-1);
            }
        }




        #region Update and Draw
        public void UpdateBonusGameObjects()
        {
            // Null after DestroyAllBonusSprites, which stops all per-bonus sprite updates until
            // InitBonus rebuilds them.
            if (_sprite_PickEmBKG != null)
            {
                // all main animations will start out with a delay. This is to keep clean transition from base to bonus
                _wheel_MainWheel.Update();
                _sprite_Wheel_Needle.Update();
                _sprite_Wheel_NeedleDim.Update();

                _sprite_PickEmBKG.Update();
                _sprite_WheelCenterIdle.Update();

                float fTime = PhantomUtil.PhantomGetTimeMS();
                // Re-queues a full turn whenever every action queued on the record has completed,
                // so the record keeps turning.
                if (_sprite_PickEmRecord.ActionsComplete())
                {
                    _sprite_PickEmRecord.QueueRotation(fTime, _recordDelayTime, 0f, 360f);
                }
                _sprite_PickEmRecord.Update();


                // Blink timing uses the same clock value as the record rotation for this frame.
                if (_bReadyToBlink)
                {
                    BlinkWheelNeedle(fTime);
                }
                _sprite_PickEmWheelIntroAeComp.Update();

                _sprite_BurstEFX.Update();
                _sprite_BlackForeground.Update();
                _sprite_GoldBurstEFX.Update();
                _sprite_WinWedgeFGEFX.Update();
                _sprite_WinWedgeCreditEFX.Update();
                _sprite_WhiteFlash.Update();

                _sprite_PickEmWheelWinFG.Update();
                _sprite_PickEmWheelWinCredits.Update();
                _sprite_PickEmWheelCenterText.Update();
                // The sound handler and blink timer are never drawn; they are updated here only so
                // their queued actions advance.
                _sprite_SoundHandler.Update();
                _sprite_WheelNeedleBlinkTimer.Update();
            }
        }

        public void Draw()
        {
            // The black foreground is drawn even after the bonus sprites are destroyed, since it
            // is passed in rather than owned by this bonus.
            _sprite_BlackForeground.Draw();
            if (_sprite_PickEmBKG != null)
            {
                // Changing the order of these calls changes which sprite is drawn after which. The
                // white flash comes last and the background first.
                _sprite_PickEmBKG.Draw();
                _sprite_PickEmWheelIntroAeComp.Draw();
                _sprite_PickEmRecord.Draw();
                _wheel_MainWheel.Draw();
                _sprite_WinWedgeFGEFX.Draw();
                _sprite_WinWedgeCreditEFX.Draw();
                _sprite_PickEmWheelWinCredits.Draw();
                _sprite_PickEmWheelWinFG.Draw();
                _sprite_Wheel_NeedleDim.Draw();
                _sprite_Wheel_Needle.Draw();
                _sprite_BurstEFX.Draw();
                _sprite_WheelCenterIdle.Draw();
                _sprite_PickEmWheelCenterText.Draw();
                _sprite_GoldBurstEFX.Draw();
                _sprite_WhiteFlash.Draw();
            }
        }

        #endregion

        /// <summary>
        /// Both delegate types take no arguments. They only signal the base game at the end of
        /// trans-in and at spin start.
        /// </summary>
        public delegate void DelegateHandleBonusSymbolAnimations();
        public delegate void DelegateHandleTurnOffBAseAnimations();

    }
}
