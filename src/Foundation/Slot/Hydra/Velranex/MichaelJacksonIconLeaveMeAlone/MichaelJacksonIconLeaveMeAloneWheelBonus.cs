/*
 * Runs a wheel bonus as a chain of substates, using the inherited enter and update dictionaries: a
 * trans-in that reveals the wheel behind a white flash, a wait for a click, a spin to the preset
 * wedge, a landing that plays free-games or credit effects, and a trans-out. The caller sets
 * iWheelStop and attaches both delegates, then calls InitBonus, and calls UpdateBonusGameObjects
 * and Draw every frame. Most timing runs through _sprite_BonusDummyTimer: each enter function
 * queues a dummy action, and the matching update function switches substate once that action
 * completes. Bonus sprites are built in InitBonus and released by a timer after trans-out, and
 * while they are released _sprite_PickEmBKG is null.
 */
using System;
using UnityEngine;
using UnityEngine.TestTools;
using Unity.IL2CPP.CompilerServices;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone 
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class MichaelJacksonIconLeaveMeAloneWheelBonus : MichaelJacksonIconLeaveMeAloneBonus
    {
        // Define constants for bonus substates
        private const int SUBSTATE_WHEEL_TRANS_IN = 101;
        private const int SUBSTATE_USER_PRESS_TO_SPIN = 102;
        private const int SUBSTATE_WHEEL_SPIN = 103;
        private const int SUBSTATE_WHEEL_LANDING = 104;
        private const int SUBSTATE_WHEEL_TRANS_OUT = 105;

        // Define constants for bonus wheel
        private const int MAINWHEEL_NUM_WEDGES = 10;
        private const float MAINWHEEL_TOTAL_NUM_WEDGES = 13.0f;
        /// <summary>
        /// Ramp and speed values are handed to HydraWheelv2.SetControlVariables in SetupBonusWheel;
        /// the durations are in milliseconds, like every other time in this class.
        /// </summary>
        private float _fWheelRampUpDuration = 50.0f;
        private float _fWheelRampDownDuration = 11000.0f;
        /// <summary>
        /// Landing begins this many ms after spin entry, which is 1000 ms short of the 11000 ms
        /// ramp-down.
        /// </summary>
        private float _fstartWedgeEfxEarlyTime = 10000.0f;
        private float _fWheelMaxSpeed = 50.0f;
        /// <summary>
        /// _delayTime pushes the trans-in flash and reveal back from trans-in entry;
        /// _recordDelayTime is how long one full 360-degree turn of the record takes.
        /// </summary>
        private float _delayTime = 2000.0f;
        private float _recordDelayTime = 15500.0f;

        // Define bonus game variables
        private MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;
        /// <summary>
        /// Time of the last needle blink toggle. It starts at 0, so the first BlinkWheelNeedle call
        /// toggles at once.
        /// </summary>
        private float _fblinkStartTime;

        // Define bonus game objects
        private PhantomSprite _sprite_BurstEFX;
        private PhantomSprite _sprite_Wheel;
        private PhantomSprite _sprite_Wheel_Needle;
        private PhantomSprite _sprite_Wheel_NeedleDim;
        private PhantomSprite _sprite_PickEmBKG;
        private PhantomSprite _sprite_PickEmRecord;
        private PhantomSprite _sprite_WheelCenterIdle;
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
        /// Id of the wedge the spin lands on, in the range 0–9 that SetupBonusWheel assigns; it
        /// also picks the landing branch and the sounds in PlayWedgeSound.
        /// </summary>
        private int _iWheelStop;
        /// <summary>
        /// Both of these sprites have no texture and are used only for their queued actions: one
        /// for timed sounds, one as the 6750 ms blink timer.
        /// </summary>
        private PhantomSprite _sprite_SoundHandler;
        private PhantomSprite _sprite_WheelNeedleBlinkTimer;

        // Define insta spin variables
        private bool _bInstaSpinsEnabled;

        // Define local wheel spin variables
        private float _fWedgeDelayDuration = 0.0f;

        // Define blink variables
        private bool _bBlinkBrighter;
        private bool _bReadyToBlink;
        private bool _bshouldBlinkFaster;

        // Define delegates
        public delegate void DelegateHandleBonusSymbolAnimations();
        public delegate void DelegateHandleTurnOffBAseAnimations();
        public DelegateHandleBonusSymbolAnimations handleBonusSymbolAnimations;
        public DelegateHandleTurnOffBAseAnimations handleTurnOffBaseAnimation;
        
        public MichaelJacksonIconLeaveMeAloneWheelBonus(AssetMap assetMap_game, 
                                                        MichaelJacksonIconLeaveMeAloneReelSet reelSet, 
                                                        PhantomSprite blackBkg, 
                                                        PhantomSprite whiteSprite,
                                                        bool bInstaSpinsEnabled) 
        {
            // The as-cast gives null for any other asset map type, so the next line would then
            // throw; the caller must pass this game's asset map.
            _assetMap_Game = assetMap_game as MichaelJacksonIconLeaveMeAloneAssetMap;
            _point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(1);

            _sprite_SoundHandler = new PhantomSprite();
            _sprite_WheelNeedleBlinkTimer = new PhantomSprite();
            _sprite_WhiteFlash = whiteSprite;

            _sprite_BlackForeground = blackBkg;
            _sprite_BlackForeground.SetMidPosition(_point_CenterScreen);

            // Stretches the black sprite to fill coords rect 1. For example, a rect 1920 wide over
            // a 64-pixel-wide texture gives an X scale of 30.
            float fWidthScale = ((float)_assetMap_Game.Coords.GetRect(1).w / (float)blackBkg.GetPhantomTexture().GetWidth());
            _sprite_BlackForeground.SetXScale(fWidthScale);
            float fHeightScale = ((float)_assetMap_Game.Coords.GetRect(1).h / (float)blackBkg.GetPhantomTexture().GetHeight());
            _sprite_BlackForeground.SetYScale(fHeightScale);
            // Starts invisible; trans-in fades it to half and trans-out takes it back to 0.
            _sprite_BlackForeground.SetFadeLevel(0.0f);

            // The wheel is built once, here; the other bonus sprites are rebuilt on every
            // InitBonus.
            SetupBonusWheel();

            // Setup bonus enter functions
            bonusEnterFuncs.Add(SUBSTATE_WHEEL_TRANS_IN, EnterWheelTransInSubstate);
            bonusEnterFuncs.Add(SUBSTATE_WHEEL_SPIN, EnterWheelSpinSubstate);
            bonusEnterFuncs.Add(SUBSTATE_WHEEL_TRANS_OUT, EnterWheelTransOutSubstate);
            bonusEnterFuncs.Add(SUBSTATE_WHEEL_LANDING, EnterWheelLandingSubstate);
            
            // Setup bonus update functions
            bonusUpdateFuncs = new System.Collections.Generic.Dictionary<int, Action>();
            bonusUpdateFuncs.Add(SUBSTATE_WHEEL_TRANS_IN, UpdateWheelTransInSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_USER_PRESS_TO_SPIN, UpdateHandleUserPressSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_WHEEL_SPIN, UpdateWheelSpinSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_WHEEL_LANDING, UpdateWheelLandingSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_WHEEL_TRANS_OUT, UpdateWheelTransOutSubstate);

            _bInstaSpinsEnabled = bInstaSpinsEnabled;
        }

        /// <summary>
        /// Must be set before the spin substate starts, because EnterWheelSpinSubstate and the
        /// landing code read it.
        /// </summary>
        public int iWheelStop
        {
            get { return _iWheelStop; }
            set { _iWheelStop = value; }
        }

        public void AttachBonusSymbolAnimationDelegate(DelegateHandleBonusSymbolAnimations delegateMethod)
        {
            handleBonusSymbolAnimations = delegateMethod;
        }

        public void AttachTurnOffBaseAnimationDelegate(DelegateHandleTurnOffBAseAnimations delegateMethod)
        {
            handleTurnOffBaseAnimation = delegateMethod;
        }

        /// <summary>
        /// Called from InitBonus on every bonus, so each bonus gets new sprites that
        /// DestroyAllBonusSprites later releases. The trans-in comp data is cloned, and each of
        /// layers 12 and 13 gets its own Clone() of the speaker sprite.
        /// </summary>
        private void SetupAllBonusSprites()
        {
            // PICK 'EM BACKGROUND SPRITE
            _sprite_PickEmBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Trans_In_AECompData.Clone(), _point_CenterScreen, 0.0f);
            PhantomSprite speaker_ATTACH = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_ATTACH_Speaker_AECompData.Clone(), _point_CenterScreen, 1.0f);
            _sprite_PickEmBKG.GetAEComp().ReplaceLayerWithPhantomSprite(12, speaker_ATTACH.Clone(), false);
            _sprite_PickEmBKG.GetAEComp().ReplaceLayerWithPhantomSprite(13, speaker_ATTACH.Clone(), false);
            _sprite_PickEmBKG.GetAEComp().SetLayerDisabled(8, true);
            _sprite_PickEmBKG.GetAEComp().SetLayerDisabled(14, true);

            // PICK 'EM RECORD SPRITE
            _sprite_PickEmRecord = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_AECompData,
                                                                                    _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.TextInteractions.CENTER_WHEEL_CENTER_MIDPOINT),
                                                                                    0.0f);
            // The record, wheel and win effects sit on CENTER_WHEEL_CENTER_MIDPOINT; most other
            // sprites use the screen midpoint of coords 1.
            _sprite_PickEmRecord.SetScale(2.06f);

            // SETUP WHEEL NEEDLE SPRITE
            _sprite_Wheel_Needle = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_WheelPointer,
                                                                            _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.TextInteractions.CENTER_WHEEL_NEEDLE_MIDPOINTS),
                                                                            0.0f);
            _sprite_Wheel_NeedleDim = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_WheelPointer,
                                                                            _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.TextInteractions.CENTER_WHEEL_NEEDLE_MIDPOINTS),
                                                                            0.0f);
            // The dim needle uses the same texture, tinted grey and hidden; BlinkWheelNeedle swaps
            // the fade levels of the two needles to make the blink.
            _sprite_Wheel_NeedleDim.SetColor(new PhantomColor(0.7176471f, 0.7176471f, 0.7176471f, 1.0f));
            _sprite_Wheel_NeedleDim.SetFadeLevel(0.0f);

            // SETUP MAIN WHEEL CENTER SPRITE
            _sprite_WheelCenterIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Center_Idle_AECompData, 
                                                                                        _point_CenterScreen, 
                                                                                        0.0f);

            // WHEEL INTRO SPRITE
            // // Dust Particle:
            PhantomSprite dust = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Intro,
                                                                                    _point_CenterScreen,
                                                                                    1.0f, true, true);
            // // AE COMP:
            _sprite_PickEmWheelIntroAeComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Intro_EFX_AECompData, 
                                                                                                _point_CenterScreen, 
                                                                                                1.0f);
            
            // SWAP OUT PARTICLE LAYER WITH REPLACEMENT:
            _sprite_PickEmWheelIntroAeComp.GetAEComp().ReplaceLayerWithPhantomSprite(0, dust, false);

            // // Particle Reset:
            for(int i = 1; i <= 3; i++)
            {
                // // Particle Creation:
                PhantomSprite hole_Particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Intro_Trail.Clone(),
                                                                                        new PhantomPoint(),
                                                                                        1.0f, false, true);

                // // Swap Out:
                _sprite_PickEmWheelIntroAeComp.GetAEComp().ReplaceLayerWithPhantomSprite(i, hole_Particle, false);
            }

            // BACKGROUND EFX
            _sprite_BurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst,
                                                                            _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.TextInteractions.CENTER_WHEEL_CENTER_MIDPOINT),
                                                                            1.0f, true, true);
            _sprite_GoldBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_GoldBurst,
                                                                            _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.TextInteractions.CENTER_WHEEL_CENTER_MIDPOINT),
                                                                            1.0f, true, true);
            _sprite_WinWedgeFGEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Win_Wedge_FG,
                                                                                _point_CenterScreen, 
                                                                                1.0f, false, true);
            _sprite_WinWedgeCreditEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Win_Wedge_Credits,
                                                                                    _point_CenterScreen, 
                                                                                    1.0f, false, true);

            // WIN WEDGE CREDIT SPRITE
            _sprite_PickEmWheelWinCredits = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Win_Credit_AECompData, 
                                                                                            _point_CenterScreen, 
                                                                                            1.0f);

            // Layers 0 to 3 of the credit-win comp each get their own trail particle sprite;
            // DestroyAllBonusSprites loops over the same four layers.
            for (int i = 0; i <= 3; i++)
            {
                PhantomSprite curParticleLayer = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Win_Trail.Clone(),
                                                                                        new PhantomPoint(),
                                                                                        1.0f, false, true);
                _sprite_PickEmWheelWinCredits.GetAEComp().ReplaceLayerWithPhantomSprite(i, curParticleLayer, false);
            }

            // WIN WEDGE FG SPRITE
            _sprite_PickEmWheelWinFG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Win_FG_AECompData, 
                                                                                            _point_CenterScreen, 
                                                                                            1.0f);
            
            for (int i = 0; i <= 3; i++)
            {
                PhantomSprite curParticleLayer = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Wheel_Win_Trail_FG.Clone(),
                                                                                        new PhantomPoint(),
                                                                                        1.0f, false, true);
                _sprite_PickEmWheelWinFG.GetAEComp().ReplaceLayerWithPhantomSprite(i, curParticleLayer, false);
            }
            
            // PICK'EM CENTER TEXT SPRITE
            _sprite_PickEmWheelCenterText = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_Center_Text_AECompData, _point_CenterScreen, 0.0f);
        }

        /// <summary>
        /// Runs from the timer set in EnterWheelTransOutSubstate, 1500 ms after trans-out entry. It
        /// releases each layer replacement sprite before its parent comp and then nulls the fields.
        /// After it, the null _sprite_PickEmBKG makes UpdateBonusGameObjects and Draw skip the
        /// bonus sprites. _sprite_Wheel, _wheel_MainWheel and the caller's black and white sprites
        /// are kept.
        /// </summary>
        private void DestroyAllBonusSprites()
        {
            // PICK 'EM BACKGROUND SPRITE
            _sprite_PickEmBKG.GetAEComp().GetLayer(12).GetReplacementSprite().nullPointers();
            _sprite_PickEmBKG.GetAEComp().GetLayer(13).GetReplacementSprite().nullPointers();
            _sprite_PickEmBKG.nullPointers();
            _sprite_PickEmBKG = null;
            
            // PICK 'EM RECORD SPRITE
            _sprite_PickEmRecord.nullPointers();
            _sprite_PickEmRecord = null;

            // WHEEL NEEDLE SPRITE
            _sprite_Wheel_Needle.nullPointers();
            _sprite_Wheel_Needle = null;
            _sprite_Wheel_NeedleDim.nullPointers();
            _sprite_Wheel_NeedleDim = null;

            // MAIN WHEEL CENTER SPRITE
            _sprite_WheelCenterIdle.nullPointers();
            _sprite_WheelCenterIdle = null;

            // WHEEL INTRO SPRITE
            _sprite_PickEmWheelIntroAeComp.GetAEComp().GetLayer(0).GetReplacementSprite().nullPointers();
            // Only the intro trail layers have KillParticles called before release; layer 0's dust
            // is released directly.
            for(int i = 1; i <= 3; i++)
            {
                _sprite_PickEmWheelIntroAeComp.GetAEComp().GetLayer(i).GetReplacementSprite().KillParticles();
                _sprite_PickEmWheelIntroAeComp.GetAEComp().GetLayer(i).GetReplacementSprite().nullPointers();
            }
            _sprite_PickEmWheelIntroAeComp.nullPointers();
            _sprite_PickEmWheelIntroAeComp = null;

            // BACKGROUND EFX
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

            
            // WIN WEDGE CREDIT SPRITE
            for (int i = 0; i <= 3; i++)
            {
                _sprite_PickEmWheelWinCredits.GetAEComp().GetLayer(i).GetReplacementSprite().nullPointers();
            }
            _sprite_PickEmWheelWinCredits.nullPointers();
            _sprite_PickEmWheelWinCredits = null;

            
            // WIN WEDGE FG SPRITE
            for (int i = 0; i <= 3; i++)
            {
                _sprite_PickEmWheelWinFG.GetAEComp().GetLayer(i).GetReplacementSprite().nullPointers();
            }
            _sprite_PickEmWheelWinFG.nullPointers();
            _sprite_PickEmWheelWinFG = null;

            
            // PICKEM CENTER TEXT SPRITE
            _sprite_PickEmWheelCenterText.nullPointers();
            _sprite_PickEmWheelCenterText = null;

            // Forces a full garbage collection now that the bonus sprites are no longer
            // referenced.
            System.GC.Collect();
        }

        /// <summary>
        /// Lays out the ten wedges in order, starting half a base width before 360 degrees. With a
        /// base width of 27.69: wedge 0 covers 346.15–373.85, wedge 1 covers 373.85–401.54, and
        /// wedge 2, a free-games wedge, covers 401.54–456.92. The last wedge ends at 706.15,
        /// exactly one turn past the start. The angles run past 360 and are not wrapped here.
        /// </summary>
        private void SetupBonusWheel() 
        {
            _sprite_Wheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Wheel_AECompData, 
                                                                                _assetMap_Game.Coords.GetMidPoint((int)MichaelJacksonIconLeaveMeAloneAssetMap.TextInteractions.CENTER_WHEEL_CENTER_MIDPOINT), 
                                                                                0.0f);
            _sprite_Wheel.SetScale(1.39f);

            _wheel_MainWheel = new HydraWheelv2();
            // The fourth argument works out to (50 / 360) × 1000 ≈ 138.9.
            _wheel_MainWheel.SetControlVariables(_fWheelRampUpDuration, _fWheelMaxSpeed, _fWheelRampDownDuration, (_fWheelMaxSpeed / 360.0f) * 1000.0f);
            _wheel_MainWheel.SetRotationToDegree(0.0f);

            float ffullCircleWedgeAmount = 360.0f;
            float fWedgeBaseWidth = ffullCircleWedgeAmount / MAINWHEEL_TOTAL_NUM_WEDGES;
            float start_deg = ffullCircleWedgeAmount - (fWedgeBaseWidth / 2.0f); 
            for(int i = 0; i < MAINWHEEL_NUM_WEDGES; i++) 
            {
                float end_deg;
            
                //set wedges to free games
                if(IsWedgeIdFreeGames(i)) 
                {
                    end_deg = start_deg + (fWedgeBaseWidth * 2.0f);
                } 
                else 
                {
                    end_deg = start_deg + fWedgeBaseWidth;
                }
                
                HydraWheelWedge wedge = new HydraWheelWedge(start_deg, end_deg, i, -1);
                _wheel_MainWheel.AddWedge(wedge);
                start_deg = end_deg;
            }
            _wheel_MainWheel.AttachControlSprite(_sprite_Wheel);
        }

        /// <summary>
        /// Wedges 2, 5 and 8 are free-games wedges: double width in the layout, and the free-games
        /// branch on landing. The cases in PlayWedgeSound must stay in step with this list.
        /// </summary>
        private static bool IsWedgeIdFreeGames(int i)
        {
            return i == 2 || i == 5 || i == 8;
        }

        /// <summary>
        /// Sprites must exist before the switch, because EnterWheelTransInSubstate queues fades and
        /// animations on them.
        /// </summary>
        public override void InitBonus() 
        {
            base.InitBonus();

            SetupAllBonusSprites();

            SwitchToSubstate(SUBSTATE_WHEEL_TRANS_IN);
        }

        /// <summary>
        /// Timeline from fTime: intro at 0, burst at 2000, white flash up from 2300 to 2400, every
        /// bonus sprite shown at once at 2400 behind the full flash, flash fading out from 2500
        /// over 500 ms, and the dummy timer done at 2500.
        /// </summary>
        private void EnterWheelTransInSubstate(float fTime) 
        {
            // SOUND CODE
            _assetMap_Game._sample_MJ3_BG_ReelSpin.Stop();
            _assetMap_Game._samples_BaseBangups[(int)AssetMap.BANGUP.TEN_CHERRIES].Stop();
            _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._sample_MJ3_Wheel_TransIn);
            // The wait loop starts 2825 ms in and loops until UpdateHandleUserPressSubstate stops
            // it.
            float fWheelWaitLoopDelay = 3000.0f - 175.0f;
            _sprite_SoundHandler.QueuePlaySound(fTime + fWheelWaitLoopDelay, _assetMap_Game._sample_MJ3_Wheel_WaitLoop, true);
            
            // VISUAL CODE
            _sprite_BlackForeground.QueueFade(fTime, 0.0f, 0.5f, 1000.0f);

            _sprite_PickEmWheelIntroAeComp.QueueStartAnimation(fTime);
            _sprite_BurstEFX.QueueStartAnimation(fTime + _delayTime);

            // white flash first
            float fWhiteFlashIn = 300.0f;
            float fWhiteFlashTransDuration = 100.0f;
            _sprite_WhiteFlash.QueueFade(fTime + _delayTime + fWhiteFlashIn, 0.0f, 1.0f, fWhiteFlashTransDuration);
            // Set at once rather than queued, so the white sprite is additive from now on.
            _sprite_WhiteFlash.SetAdditive(true);

            // Fades of zero duration make these sprites appear in one step at fTime + 2400, while
            // the flash is at full strength.
            _sprite_PickEmBKG.QueueFade(fTime + _delayTime + fWhiteFlashIn + fWhiteFlashTransDuration, 0.0f, 1.0f, 0.0f);
            // Started now rather than queued, so the background animation runs while still
            // invisible.
            _sprite_PickEmBKG.StartAnimation();
            _sprite_Wheel.QueueFade(fTime + _delayTime + fWhiteFlashIn + fWhiteFlashTransDuration, 0.0f, 1.0f, 0.0f);
            _sprite_PickEmRecord.QueueFade(fTime + _delayTime + fWhiteFlashIn + fWhiteFlashTransDuration, 0.0f, 1.0f, 0.0f);
            _sprite_PickEmRecord.QueueRotation(fTime + _delayTime + fWhiteFlashIn + fWhiteFlashTransDuration, 
                                                _recordDelayTime, 
                                                0.0f, 
                                                360.0f);
            _sprite_Wheel_NeedleDim.QueueFade(fTime + _delayTime + fWhiteFlashIn + fWhiteFlashTransDuration, 0.0f, 1.0f, 0.0f);
            _sprite_PickEmWheelCenterText.QueueFade(fTime + _delayTime + fWhiteFlashIn + fWhiteFlashTransDuration, 0.0f, 1.0f, 0.0f);
            _sprite_PickEmWheelCenterText.QueueStartAnimation(fTime + _delayTime + fWhiteFlashIn + fWhiteFlashTransDuration);
            _sprite_PickEmWheelCenterText.QueueScale(fTime + _delayTime + fWhiteFlashIn + fWhiteFlashTransDuration, 0.0f, 1.0f, 300.0f);
            
            _sprite_WheelCenterIdle.QueueFade(fTime + _delayTime + fWhiteFlashIn + fWhiteFlashTransDuration, 0.0f, 1.0f, 0.0f);
            _sprite_WheelCenterIdle.QueueStartAnimation(fTime + _delayTime + fWhiteFlashIn + fWhiteFlashTransDuration);

            // 300 + 100 + 100 = 500 ms, so the flash holds full strength from 2400 to 2500 before
            // fading.
            float fTotalDuration = fWhiteFlashIn + fWhiteFlashTransDuration + fWhiteFlashTransDuration;
            _sprite_WhiteFlash.QueueFade(fTime + _delayTime + fTotalDuration, 1.0f, 0.0f, 500.0f);


            // update after trans in
            _sprite_BonusDummyTimer.QueueDummyAction(fTime + _delayTime + fTotalDuration, 0.0f);
        }

        /// <summary>
        /// handleTurnOffBaseAnimation is called without a null check, so it must be attached before
        /// trans-in ends.
        /// </summary>
        private void UpdateWheelTransInSubstate() 
        {
            if (_sprite_BonusDummyTimer.ActionsComplete()) 
            {
                handleTurnOffBaseAnimation();
                _sprite_PickEmWheelIntroAeComp.StopAnimation();
                SwitchToSubstate(SUBSTATE_USER_PRESS_TO_SPIN);
            }
        }

        private void UpdateHandleUserPressSubstate()
        {
            // With insta spins enabled, this passes on the first frame, and the spin starts
            // without a click.
            if(PhantomUtil.IsMouseButtonUp() || _bInstaSpinsEnabled) 
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                
                // Clearing the queue also drops a wait-loop start that has not fired yet, for
                // example when the click comes before the 2825 ms mark.
                _sprite_SoundHandler.ClearActionsQueue();
                _sprite_SoundHandler.QueueStopSound(fTime, _assetMap_Game._sample_MJ3_Wheel_WaitLoop);

                _sprite_BurstEFX.StartAnimation();
                
                float fTextFadeDuration = 100.0f;
                _sprite_PickEmWheelCenterText.QueueFade(fTime, 1.0f, 0.0f, fTextFadeDuration);
                _sprite_PickEmWheelCenterText.QueueStopAnimation(fTime + fTextFadeDuration);
                _bReadyToBlink = true;
                // The needle blinks for 6750 ms after the press; UpdateWheelSpinSubstate stops it
                // when this timer completes.
                float fWaitDuration = 6750.0f;
                _sprite_WheelNeedleBlinkTimer.QueueDummyAction(fTime, fWaitDuration);
                // Called with the current time, so the first toggle happens now, because
                // _fblinkStartTime is still older than the blink period.
                BlinkWheelNeedle(fTime);

                SwitchToSubstate(SUBSTATE_WHEEL_SPIN);
            }
        }

        /// <summary>
        /// The period is 200 ms normally and 150 ms once _bshouldBlinkFaster is set. A toggle
        /// happens only when fTime is past the last toggle plus that period; the new start time is
        /// read from the clock, not taken from fTime.
        /// </summary>
        private void BlinkWheelNeedle(float fTime)
        {
            float fTimeDelay = 50.0f;
            fTimeDelay = (_bshouldBlinkFaster == true) ? (3.0f * fTimeDelay) : (4.0f * fTimeDelay);

            if(fTime > (_fblinkStartTime + fTimeDelay))
            {
                _bBlinkBrighter = !_bBlinkBrighter;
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
            // Invoked without a null check, so the symbol-animation delegate must be attached
            // before the spin starts.
            handleBonusSymbolAnimations(); 
            
            //we want the event to start early
            float fEventWedgeStartTime = fTime + _fstartWedgeEfxEarlyTime;

            // The landing wedge comes from _iWheelStop, so the caller must set iWheelStop before
            // this point.
            _wheel_MainWheel.SpinToWedgeID(_iWheelStop, true);
            
            // SOUND CODE
            _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._sample_MJ3_Wheel_TouchToSpin, false);
            
            float fSpinSoundDelay = 500.0f;
            _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._sample_MJ3_Wheel_WindUp);
            _sprite_SoundHandler.QueuePlaySound(fTime + fSpinSoundDelay, _assetMap_Game._sample_MJ3_Wheel_RiseLoop_01);
            
            // The first rise loop is swapped for the second at fTime + 500 + 7317 = fTime + 7817.
            float ffWheelSpinDelay = 7317.0f;
            _sprite_SoundHandler.QueueStopSound(fTime + fSpinSoundDelay + ffWheelSpinDelay, _assetMap_Game._sample_MJ3_Wheel_RiseLoop_01);
            _sprite_SoundHandler.QueuePlaySound(fTime + fSpinSoundDelay + ffWheelSpinDelay, _assetMap_Game._sample_MJ3_Wheel_RiseLoop_02);
            // Completes at fTime + 10000, which moves the bonus to landing while the wheel may
            // still be ramping down.
            _sprite_BonusDummyTimer.QueueDummyAction(fEventWedgeStartTime, 0.0f);
        }

        private void UpdateWheelSpinSubstate() 
        {
            // Runs every frame in this substate. Once the 6750 ms blink timer is done, it keeps
            // the bright needle shown and turns blinking off.
            if(_sprite_WheelNeedleBlinkTimer.ActionsComplete())
            {
                _bReadyToBlink = false;
                _sprite_Wheel_Needle.SetFadeLevel(1.0f);
                _sprite_Wheel_NeedleDim.SetFadeLevel(0.0f);
            }
            
            if(_sprite_BonusDummyTimer.ActionsComplete()) 
            {
                //SOUND CODE
                _assetMap_Game._sample_MJ3_Wheel_WindUp.Stop();
                _assetMap_Game._sample_MJ3_Wheel_RiseLoop_02.Stop();
                
                SwitchToSubstate(SUBSTATE_WHEEL_LANDING);
            }
        }

        private void EnterWheelLandingSubstate(float fTime) 
        {
            //fire off coin burst efx at current time
            _sprite_GoldBurstEFX.SetScale(0.5f);
            _sprite_GoldBurstEFX.QueueStartAnimation(fTime);

            //center icon animations are dependent on aeTimings that trigger off of the whc values
            //just delay the stopping of the idle animation so they dont cut off
            float centerIconDelay = 800;
            // Holds the idle animation 800 ms past landing before stopping it.
            _sprite_WheelCenterIdle.QueueStopAnimation(fTime + centerIconDelay);

            // Blinking restarts at the faster 150 ms period and continues until trans-out clears
            // the flags.
            _bshouldBlinkFaster = true;
            _bReadyToBlink = true;
            BlinkWheelNeedle(fTime);
            // _iWheelStop decides the branch. Free-games wedges get delay and sounds from
            // PlayWedgeSound plus the FG effects; every other wedge gets credit sounds and a
            // credit animation that stops after 900 ms.
            if(IsWedgeIdFreeGames(_iWheelStop)) 
            {
                PlayWedgeSound(fTime);

                _sprite_WinWedgeFGEFX.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                _sprite_WinWedgeFGEFX.QueueStartAnimation(fTime);

                _sprite_PickEmWheelWinFG.QueueStartAnimation(fTime);
                _sprite_PickEmWheelWinFG.QueueStopAnimation(fTime + _sprite_PickEmWheelWinFG.GetAEComp().GetAnimationDuration());
            } 
            else 
            {
                _fWedgeDelayDuration = 2228.0f;
                _assetMap_Game._sample_MJ3_Wheel_Hit_Credits.Play();
                _assetMap_Game._sample_MJ3_Wheel_CreditAward.Play();
               
                _sprite_WinWedgeCreditEFX.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                _sprite_WinWedgeCreditEFX.QueueStartAnimation(fTime);
                
                _sprite_PickEmWheelWinCredits.QueueStartAnimation(fTime);

                float fWheelWinCreditsDur = 900.0f;
                _sprite_PickEmWheelWinCredits.QueueStopAnimation(fTime + fWheelWinCreditsDur);
            }
            
            // Both branches set _fWedgeDelayDuration to 2228, so landing lasts 2228 ms before
            // trans-out.
            _sprite_BonusDummyTimer.QueueDummyAction(fTime + _fWedgeDelayDuration, 0.0f);
        }

        /// <summary>
        /// Called only for free-games wedges, so the three cases cover every call. Wedges 2 and 5
        /// share the boombox hit and loops; wedge 8 uses its own hit and loops. Each case sets the
        /// 2228 ms landing delay and passes 3000 ms and a loop starter to HydraTime.StartTimer.
        /// </summary>
        private void PlayWedgeSound(float fTime)
        {
            //noting this to be careful if re-ordering indices taken from aeComp
            switch(_iWheelStop)
            {
                case 2:
                {
                    _fWedgeDelayDuration = 2228.0f;
                    _assetMap_Game._sample_MJ3_Boombox_Wheel_Hit.Play();
                    float fplayFreeGameSoundDelay = 3000.0f;
                    HydraTime.StartTimer(fplayFreeGameSoundDelay, false, -1, StartBoomBoxLoopSounds);
                    break;
                }
                case 5:
                {
                    _fWedgeDelayDuration = 2228.0f;
                    _assetMap_Game._sample_MJ3_Boombox_Wheel_Hit.Play();
                    float fplayFreeGameSoundDelay = 3000.0f;
                    HydraTime.StartTimer(fplayFreeGameSoundDelay, false, -1, StartBoomBoxLoopSounds);
                    break;
                }
                case 8:
                {
                    _fWedgeDelayDuration = 2228.0f;
                    _assetMap_Game._sample_MJ3_Wheel_Hit_LMA.Play();
                    float fplayFreeGameSoundDelay = 3000.0f;
                    HydraTime.StartTimer(fplayFreeGameSoundDelay, false, -1, StartLMALoopSounds);
                    break;
                }
            }
        }

        /// <summary>
        /// Callbacks for the HydraTime timers in PlayWedgeSound; each starts a loop plus a
        /// credit-sync sample through Loop(0).
        /// </summary>
        private void StartBoomBoxLoopSounds()
        {
            _assetMap_Game._sample_MJ3_BB_BJ_Loop.Loop();
            _assetMap_Game._sample_MJ3_BB_BJ_CreditSync.Loop(0);
        }
        
        private void StartLMALoopSounds()
        {
            _assetMap_Game._sample_MJ3_LMA_FG_Loop.Loop();
            _assetMap_Game._sample_MJ3_LMA_FG_CreditSync.Loop(0);
        }

        private void UpdateWheelLandingSubstate() 
        {
            if(_sprite_BonusDummyTimer.ActionsComplete()) 
            {
                SwitchToSubstate(SUBSTATE_WHEEL_TRANS_OUT);
            }
        }

        /// <summary>
        /// At fTime + 1000 every wheel sprite and the black foreground vanish through zero-duration
        /// fades; the win effects stop and drop their particles at once. The sprites are then
        /// released 500 ms after they vanish.
        /// </summary>
        private void EnterWheelTransOutSubstate(float fTime) 
        {
            _bReadyToBlink = false;
            _bshouldBlinkFaster = false;

            //VISUAL TRANS CODE
            float wheelFadeOutDelay = 1000.0f;
            _sprite_Wheel_NeedleDim.QueueFade(fTime + wheelFadeOutDelay, 1.0f, 0.0f, 0.0f);
            _sprite_Wheel_Needle.QueueFade(fTime + wheelFadeOutDelay, 1.0f, 0.0f, 0.0f);
            _sprite_Wheel.QueueFade(fTime + wheelFadeOutDelay, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmRecord.QueueFade(fTime + wheelFadeOutDelay, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmBKG.QueueFade(fTime + wheelFadeOutDelay, 1.0f, 0.0f, 0.0f);
            _sprite_WheelCenterIdle.QueueFade(fTime + wheelFadeOutDelay, 1.0f, 0.0f,0.0f);
            // Stopped now, not queued, while the fade on the same sprite is still pending.
            _sprite_WheelCenterIdle.StopAnimation();
            _sprite_WinWedgeCreditEFX.StopAnimation();
            _sprite_WinWedgeCreditEFX.KillParticles();
            _sprite_WinWedgeFGEFX.StopAnimation();
            _sprite_WinWedgeFGEFX.KillParticles();

            // remove black foreground on base game
            _sprite_BlackForeground.QueueFade(fTime + wheelFadeOutDelay, 0.5f, 0.0f, 0.0f);
            float fDestroyDelay = wheelFadeOutDelay + 500.0f;
            // The timer is independent of substates, so destruction runs 1500 ms after entry even
            // though the substate ends on the next frame.
            HydraTime.StartTimer(fDestroyDelay, false, -1, DestroyAllBonusSprites);
            
            //once returning from bonus game we dont need to wait for these to be over we can just deinit the bonus game
            _sprite_BonusDummyTimer.QueueDummyAction(fTime, 0.0f);
        }

        private void UpdateWheelTransOutSubstate() 
        {
            if(_sprite_BonusDummyTimer.ActionsComplete()) 
            {
                // Resetting _bBlinkBrighter makes the next bonus's first blink show the bright
                // needle.
                _bBlinkBrighter = false;
                //restore black foreground color
                _sprite_BlackForeground.SetFadeLevel(0.0f);
                // Only when insta spins are off do the burst effects have their particles killed
                // and animations stopped here.
                if(!_bInstaSpinsEnabled) 
                {
                    _sprite_BurstEFX.KillParticles();
                    _sprite_BurstEFX.StopAnimation();
                    _sprite_GoldBurstEFX.KillParticles();
                    _sprite_GoldBurstEFX.StopAnimation();
                }
                // -1 leaves the substate chain; no handler is registered under it.
                SwitchToSubstate(-1);
            }
        }

        /// <summary>
        /// Skipped entirely while the bonus sprites are released. The record is re-queued for
        /// another full turn whenever its queue empties, so it keeps turning until trans-out.
        /// </summary>
        public void UpdateBonusGameObjects() 
        {

            if(_sprite_PickEmBKG != null)
            {   
                _wheel_MainWheel.Update();

                _sprite_Wheel_Needle.Update();
                _sprite_Wheel_NeedleDim.Update();

                _sprite_PickEmBKG.Update();

                _sprite_WheelCenterIdle.Update();

                float fTime = PhantomUtil.PhantomGetTimeMS();
                if(_sprite_PickEmRecord.ActionsComplete())
                {
                    _sprite_PickEmRecord.QueueRotation(fTime, _recordDelayTime, 0.0f, 360.0f);
                }
                _sprite_PickEmRecord.Update();
                
                // Blinks only while the spin or landing has set _bReadyToBlink;
                // UpdateWheelSpinSubstate and EnterWheelTransOutSubstate clear it.
                if(_bReadyToBlink)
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

                _sprite_SoundHandler.Update();
                _sprite_WheelNeedleBlinkTimer.Update();
            }
        }

        /// <summary>
        /// Painter's order: each sprite is drawn over the ones before it, so the white flash covers
        /// everything.
        /// </summary>
        public void Draw() 
        {
            // Drawn outside the null check because the caller owns this sprite and keeps it; after
            // trans-out its fade level is 0.
            _sprite_BlackForeground.Draw();

            if(_sprite_PickEmBKG != null)
            {
                _sprite_PickEmBKG.Draw();

                // // Draw Order:
                _sprite_PickEmWheelIntroAeComp.Draw();
                _sprite_PickEmRecord.Draw();
                // The wheel is drawn through HydraWheelv2, which holds _sprite_Wheel as its
                // control sprite, so _sprite_Wheel is never drawn directly.
                _wheel_MainWheel.Draw();

                _sprite_WinWedgeFGEFX.Draw();
                _sprite_WinWedgeCreditEFX.Draw();
                _sprite_PickEmWheelWinCredits.Draw();
                _sprite_PickEmWheelWinFG.Draw();
                // The needles go over the wheel and win effects, and the dim needle is drawn first
                // so the bright one sits on top of it.
                _sprite_Wheel_NeedleDim.Draw();
                _sprite_Wheel_Needle.Draw();
                

                _sprite_BurstEFX.Draw();
                _sprite_WheelCenterIdle.Draw();
                _sprite_PickEmWheelCenterText.Draw();

                _sprite_GoldBurstEFX.Draw();

                _sprite_WhiteFlash.Draw();
            }
        }
    }
}
