/*
 * Runs a credit-wheel bonus. The constructor builds the wheel sprites and registers one wedge per
 * credit wheel value from the math model with the HydraWheelv2 base. InitBonus loads the prizes
 * and bet and arms the substate machine in Update. Update then goes 0 (intro), 1 (spin), 2
 * (payout), 3 (wait or spin again) and 4 (exit). A sprite that is never drawn serves as a timer:
 * Update waits on its queued dummy actions through ActionsComplete. Each spin adds wedge value
 * times bet per line to a running total, and the caller polls IsFinished once the exit fades end.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;
using RENNOTIA.Foundation.Slot.MathFoundation.FrameSequenceGenerator;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FireBallIIAfterBurnCreditWheel : HydraWheelv2
    {
        ////////////////////////////////////////////////////////////////////
        //                Members Variables
        ////////////////////////////////////////////////////////////////////

        //non-locally owned referrences
        private FireballIIAfterburnAssetMap _assetMap_FB2AB;
        /// <summary>
        /// Cast with as, so this is null when the model passed in is some other
        /// HydraPhantomMathModel type.
        /// </summary>
        private FireBallIIAfterBurnMathModel _mathModel_FB2AB;
        private FireBallIIAfterBurnTopScreenBkg _topScreenPlanets_fb2ab;
        private FireBallIIAfterBurnCelebrations _pSlotCelebrationManager;

        //state variables
        private int _iSubstate;
        /// <summary>
        /// Wedge ID currently under the pointer, read every frame in substate 2.
        /// </summary>
        private int _iWheelCurrentWedgeID;
        /// <summary>
        /// Last wedge ID that triggered a beep and glow flash. Substate 0 resets it to -1 so the
        /// first wedge seen always triggers.
        /// </summary>
        private int _iPrevWedgeID;
        /// <summary>
        /// Count of spins started. It is incremented before use, so the current prize is
        /// _pWheelPrizes[_iSpinCount - 1].
        /// </summary>
        private int _iSpinCount;
        /// <summary>
        /// Target alpha of the black overlay, used for both its fade in (0 to 0.7) and its fade out
        /// (0.7 to 0).
        /// </summary>
        private float _fBalckBgFadeLevel;

        //Sprite-related Variables
        //whole wheel graphic
        private PhantomSprite _sprite_CreditWheel;

        /// <summary>
        /// Never drawn; its queued dummy actions act as delays, and ActionsComplete ends each wait.
        /// </summary>
        private PhantomSprite _sprite_DummyTimer;

        //wheel arrow pointer
        private PhantomSprite _sprite_Pointer;

        //Particle explosion behind the wedge
        private PhantomSprite _sprite_CRWedgeParticle;

        //Pink wedge graphic besides the wedge with which there is a matching element on the wedge
        private PhantomSprite _sprite_Wheel_CRWedge;

        //Pink glowing Edge graphic
        private PhantomSprite _sprite_CRWheel_WedgePink;

        //Yellow glowing Edge graphic
        private PhantomSprite _sprite_CRWheel_WedgeYellow;

        //Font wedge graphics of the wheel
        private PhantomSprite[] _sprites_CRWheel_FontWedges;

        //Dark fadeout behind the wheel
        private PhantomSprite _sprite_BlackBg;

        //Glowing effect on the Wheel Pointer
        private PhantomSprite _sprite_PointerGlow;

        //positional variables
        private PhantomPoint _point_Wheel;

        /// <summary>
        /// One entry per spin, in order. Each iPrizeType is the wedge ID the wheel lands on and the
        /// index into the font wedge sprites.
        /// </summary>
        private PhantomPickemPrize[] _pWheelPrizes;

        /// <summary>
        /// Multiplies the wedge value. For example, a wedge value of 50 at 2 per line pays 100.
        /// </summary>
        private long _lBetPerLine;
        private long _lTotalBetAmount; // cash bet amount that is wagered for current spin
        private long _lTotalWinInCreditWheel; // accumulated wins during the course of credit wheel spins
        private long _lBonusTotalWinAmount; // win amount of the current wheel spin
        /// <summary>
        /// When set, substate 3 advances on the first frame instead of waiting for a click or the
        /// count-up.
        /// </summary>
        private bool _bAutoClickEnabled;
        /// <summary>
        /// Together with _IsDoingFreeSpins, decides whether a bonus-ended event is broadcast right
        /// after each spin is queued.
        /// </summary>
        private bool _bInstaSpinsEnabled;
        private bool _IsDoingFreeSpins;

        ////////////////////////////////////////////////////////////////////
		//                Constructor
		////////////////////////////////////////////////////////////////////

        public FireBallIIAfterBurnCreditWheel(FireballIIAfterburnAssetMap assetMap_FB2AB, 
                                              HydraPhantomMathModel mathmodel, 
                                              FireBallIIAfterBurnTopScreenBkg topScreenPlanets_fb2ab, 
                                              FireBallIIAfterBurnCelebrations pSlotCelebrationManager, 
                                              PhantomTexture BlackOverlay,
                                              bool bInstaSpinsEnabled,
                                              bool IsDoingFreeSpins)
        {
            _assetMap_FB2AB = assetMap_FB2AB;
            _mathModel_FB2AB = mathmodel as FireBallIIAfterBurnMathModel;
            _topScreenPlanets_fb2ab = topScreenPlanets_fb2ab;
            _pSlotCelebrationManager = pSlotCelebrationManager;
            _iSubstate = -1;
            _sprite_DummyTimer = new PhantomSprite();
            // The wheel, pointer, overlays and particle all share this point, so their layers line
            // up.
            _point_Wheel = _assetMap_FB2AB.Coords.GetMidPoint(24);

            // Created before the pointer so it can be placed into layer 1 of the pointer
            // composition. Its fades then drive the pointer flash.
            _sprite_PointerGlow = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.texture_WheelPointerGlow,_point_Wheel,1.0f);
            //pointer
            _sprite_Pointer = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_WheelPointer.Clone(), _point_Wheel, 0);
            // Glowing Effect for Spinning Edge
            _sprite_Pointer.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprite_PointerGlow, false);

            //wheel
            _sprite_CreditWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_CreditWheel, _point_Wheel, 0);

            //Particle effect for Pink and Yellow Wedges
            _sprite_CRWedgeParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FB2AB.particle_CRWedge, _point_Wheel, 0, true, true);

            //WedgeEffect
            _sprite_Wheel_CRWedge = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_Wheel_CRWedge, _point_Wheel, 0);

            // Additional Wedge Textures to Replace the Exisitng Edges of Pink and Yellow Wedges
            _sprite_CRWheel_WedgePink = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.texture_CRWheel_WedgePink, _point_Wheel, 1.0f);
            _sprite_CRWheel_WedgeYellow = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.texture_CRWheel_WedgeYellow, _point_Wheel, 1.0f);

            // Sized 16, indexed by wedge ID, so prize types must be 0 to 15. The asset map must
            // provide at least 16 font wedge textures.
            _sprites_CRWheel_FontWedges = new PhantomSprite[16];

            // Full-screen black overlay at screen centre, scaled up to cover everything. Alpha 0
            // keeps it hidden until substate 0 fades it in.
            _sprite_BlackBg = PhantomSpriteFactory.CreateTextureSprite(BlackOverlay, new PhantomPoint(0.5f, 0.5f), 0.0f);
            _sprite_BlackBg.SetScale(50f);
            _sprite_BlackBg.SetColor(new PhantomColor(0f, 0f, 0f, 0f));
            _fBalckBgFadeLevel = 0.7f;

            _bInstaSpinsEnabled = bInstaSpinsEnabled;
            _IsDoingFreeSpins = IsDoingFreeSpins;

            // Every font sprite is built at the wheel point so that, swapped into the wedge
            // composition, it sits over the winning wedge.
            for (int i = 0; i < _sprites_CRWheel_FontWedges.Length; i++)
            {
                _sprites_CRWheel_FontWedges[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.textures_CRWheel_FontWedge[i], _point_Wheel, 1.0f);
            }

            // Runs last because it attaches _sprite_CreditWheel, which must already exist, as the
            // control sprite.
            SetupWheel(GetWheelStrips(), _sprite_CreditWheel);

        }
        
        ////////////////////////////////////////////////////////////////////
        //             	  Methods
        ////////////////////////////////////////////////////////////////////

        private void SetupWheel(int[] wheelStrip, PhantomSprite wheelGraphic)
        {
            //assume every wedge is the same size as the wedges slot sent
            float wedgesize = 22.5f;
            // Wedges start half a wedge before 0 so that wedge 0 is centred on 0 degrees. With
            // 22.5 degrees, wedge 0 runs from 348.75 to 11.25 and wedge 1 from 11.25 to 33.75.
            float currentpositionindegree = wedgesize / 2;
            float wedgeEnd;
            float wedgeStart = 360 - currentpositionindegree;
                        
            //add the wedges to the wheel controller
            for (int i = 0; i < wheelStrip.Length; i++)
            {
                // Each wedge starts where the previous one ended, so the strip covers the circle
                // in order. Sixteen values at 22.5 degrees make exactly 360.
                wedgeEnd = GetWheelWedgeEnd(wedgeStart, wedgesize);                
                // The wedge ID is the strip index and the value is wheelStrip[i].
                // GetWedgeValueAtID later reads that value back for the payout.
                AddWedge(new HydraWheelWedge(wedgeStart, wedgeEnd, i, wheelStrip[i]));

                wedgeStart = wedgeEnd;
            }

            //attach a sprite to stick to the control wheel asset
            AttachControlSprite(wheelGraphic);

            //set some stuff not sent by the Hydra wheel
            SetControlVariables(400f, 300f, 8500f, 400f);

            //Set wheel at 0 
            SetRotationToDegree(0f);
        }
       
        private int[] GetWheelStrips()
        {
            int[] wheelStrips = _mathModel_FB2AB.GetCreditWheelValues();
            return wheelStrips;
        }

        /// <summary>
        /// Adds the width and wraps once past 360, for example 348.75 + 22.5 = 371.25 becomes
        /// 11.25. One subtraction keeps results below 360 as long as the start is below 360 and the
        /// width is under 360.
        /// </summary>
        private float GetWheelWedgeEnd(float fStart, float fWidth)
        {
              
            float fEnd = fStart + fWidth;

            if (fEnd >= 360)
            {
                fEnd = fEnd - 360;
            }
            return fEnd;

        }

        /// <summary>
        /// Must be called before each bonus run. It resets the spin count and total, recentres the
        /// control sprite and sets substate 0 so the next Update starts the intro.
        /// </summary>
        public void InitBonus(PhantomPickemPrize[] pWheelPrizes, long lBetPerLine, long lTotalBetAmount, bool bAutoClickEnabled)
        {
            _lBetPerLine = lBetPerLine;
            _lTotalBetAmount = lTotalBetAmount;
            _bAutoClickEnabled = bAutoClickEnabled;

            _iSpinCount = 0;
            _pWheelPrizes = pWheelPrizes;

            _iSubstate = 0;

            GetControlSprite().SetMidPosition(_point_Wheel);

            //fireball bonus loop attenuate
            _assetMap_FB2AB.sample_fireball_bonus_loop1.SetVolume(30f);

            _lTotalWinInCreditWheel = 0;
        }

        public override void Update()
        {
            base.Update();
            // A local base time for queued actions. Each case advances it to schedule later steps
            // relative to now.
            float fCurTime = PhantomUtil.PhantomGetTimeMS();

            _sprite_DummyTimer.Update();

            switch (_iSubstate)
            {
                //starting state, bring in the wheel
                case 0:

                    // The substate changes at once, so this intro setup is queued on a single
                    // frame only.
                    _iPrevWedgeID = -1;
                    _iSubstate = 1;
                    _topScreenPlanets_fb2ab.MoveWheelToCenter(106);

                    // The black overlay fades in over 500 ms. The wheel and pointer then fade in
                    // and rotate from 270 to 360 degrees over 1300 ms, starting 500 ms later.
                    _sprite_BlackBg.QueueFade(fCurTime, 0f, _fBalckBgFadeLevel, 500f);

                    fCurTime += 500f;

                    //Fade to credit wheel
                    _sprite_CreditWheel.QueueFade(fCurTime, 0f, 1f, 1300f);
                    _sprite_CreditWheel.QueueRotation(fCurTime, 1300f, (float)270f, (float)360f);

                    _sprite_Pointer.QueueFade(fCurTime, 0f, 1f, 1300f);
                    _sprite_Pointer.QueueRotation(fCurTime, 1300f, (float)270f, (float)360f);

                    // The timer ends 2000 ms after the intro began (500 + 1500), 200 ms after the
                    // wheel settles.
                    _sprite_DummyTimer.QueueDummyAction(fCurTime, 1500f);

                    break;

                //state where the wheel spins, we queue up the spin here
                case 1:

                    if (_sprite_DummyTimer.ActionsComplete() == true)
                    {
                        ResetWheelWinningWedgeAnimation();
                        // Incremented first, so the remaining count below and the prize index use
                        // the new value. With 3 prizes, the first spin shows 2 left and uses prize
                        // 0.
                        _iSpinCount++;

                        //decrement spin counter
                        _topScreenPlanets_fb2ab.DecrementWheelSpinCounter(106, _pWheelPrizes.Length - _iSpinCount, fCurTime);
                        // A zero-duration rotation that holds the current angle, queued just
                        // before SpinToWedgeID starts the spin toward the prize's wedge.
                        _sprite_CreditWheel.QueueRotation(fCurTime, 0, _sprite_CreditWheel.GetRotation(), _sprite_CreditWheel.GetRotation());
                        SpinToWedgeID(_pWheelPrizes[_iSpinCount - 1].iPrizeType, true);
                        _assetMap_FB2AB.sample_RW_WheelSpin3.Play();
                        // Everything after this is scheduled 8600 ms out, for when the spin is
                        // expected to have stopped.
                        fCurTime += 8600f;

                        _sprite_PointerGlow.QueueFade(fCurTime, 0, 1f, 0);
                        // Swaps in the edge and font layers now; they only become visible when the
                        // queued fade fires at the stop time.
                        SetGlowingEffectsForWinningWedge(_pWheelPrizes[_iSpinCount - 1].iPrizeType);

                        //wedge-specific animation
                        _sprite_CRWedgeParticle.QueueFade(fCurTime, 0, 1f, 0);
                        _sprite_CRWedgeParticle.QueuePlaySound(fCurTime, _assetMap_FB2AB.sample_RW_WheelStop_01);
                        _sprite_CRWedgeParticle.QueueStartAnimation(fCurTime);

                        //wedge animation
                        _sprite_Wheel_CRWedge.QueueFade(fCurTime, 0, 1f, 0);
                        _sprite_Wheel_CRWedge.QueueStartAnimation(fCurTime);

                        //show the bonus banner
                        _topScreenPlanets_fb2ab.FadeInTotalBonusWinBanner(fCurTime);

                        // The payout waits until 8600 + 1000 + 100 = 9700 ms after the spin
                        // starts, through the 100 ms dummy action queued at this time.
                        fCurTime += 1000f;

                        // The win is computed as soon as the spin is queued, not when it lands. It
                        // is this spin's amount, and it is added to the bonus total.
                        _lBonusTotalWinAmount = GetWedgeValueAtID(_pWheelPrizes[_iSpinCount - 1].iPrizeType) * _lBetPerLine;
                        _lTotalWinInCreditWheel += _lBonusTotalWinAmount;

                        //dummy delay before we move to the next state
                        _sprite_DummyTimer.QueueDummyAction(fCurTime, 100f);

                        _iSubstate = 2;

                        // The broadcast carries only this spin's win and is sent before the wheel
                        // stops. The same 106 used in the top screen calls is passed here.
                        if (_bInstaSpinsEnabled && !_IsDoingFreeSpins)
                        {
                            SlotEventBonusEnded evBonusEnded = new SlotEventBonusEnded(
                                _lBonusTotalWinAmount,
                                1,
                                false,
                                _IsDoingFreeSpins,
                                106);

                            SlotEventDispatcher.Broadcast(evBonusEnded);
                        }
                    }

                    break;

                    //state where the wheel payout occurs
                case 2:

                    // Runs every frame from the moment the spin is queued, so each wedge change
                    // during the spin produces a beep and a glow flash.
                    _iWheelCurrentWedgeID = GetCurrentWedgeID();
                    EnableGlowLayerForWedge(_iWheelCurrentWedgeID);
                    
                    if (_sprite_DummyTimer.ActionsComplete() == true)
                    {
                        //start the payout count-up
                        float fCountupDuration = 0;
                      
                        // The count-up length depends on the bet and this spin's win. The timer
                        // waits exactly that long, so substate 3 can advance on its own.
                        fCountupDuration = _pSlotCelebrationManager.GetCountupDurationPublic(_lTotalBetAmount, _lBonusTotalWinAmount);

                        _topScreenPlanets_fb2ab.StartDummyPayout(_lBonusTotalWinAmount, fCountupDuration, fCurTime);

                        _topScreenPlanets_fb2ab.AddCreditsToAccumulator(_lBonusTotalWinAmount, fCurTime, fCountupDuration);

                        _sprite_DummyTimer.QueueDummyAction(fCurTime, fCountupDuration);

                        _iSubstate = 3;
                    }

                    break;

                //state where we potentially spin again
                case 3:

                    // Any of a click, auto-click or the finished count-up ends the wait.
                    // StopDummyPayout and ClearActionsQueue cut short any count-up or delay still
                    // running.
                    if (PhantomUtil.IsMouseButtonUp() || _bAutoClickEnabled || _sprite_DummyTimer.ActionsComplete() == true)
                    {
                        _topScreenPlanets_fb2ab.StopDummyPayout(false);

                        _sprite_DummyTimer.ClearActionsQueue();

                        // Prizes remain, so the next frame in substate 1 starts another spin at
                        // once, since the timer queue was just cleared.
                        if (_iSpinCount < _pWheelPrizes.Length)
                        {
                            _iSubstate = 1;
                        }
                        else
                        {
                            // Every exit fade takes the length of the logo credit wheel animation,
                            // so the wheel leaves in step with the top-screen wheel moving back.
                            float fAccumualteDisplayAnimationDuration = _assetMap_FB2AB.aeComp_LogoCreditWheel.GetAnimationDuration(-1, -1, -1f);
                            _topScreenPlanets_fb2ab.MoveWheelBackToInitialPosition(fCurTime, 106);

                            //fade out the wheel
                            _sprite_Pointer.QueueFade(fCurTime, 1f, 0f, fAccumualteDisplayAnimationDuration);
                            _sprite_Pointer.QueueStopAnimation(fCurTime + fAccumualteDisplayAnimationDuration);
                            _sprite_CreditWheel.QueueFade(fCurTime, 1f, 0f, fAccumualteDisplayAnimationDuration);
                            _sprite_CreditWheel.QueueStopAnimation(fCurTime + fAccumualteDisplayAnimationDuration);

                            ResetWheelWinningWedgeAnimation();

                            //Queue a dummy action to wait for the wheel counter animation to finish
                            _sprite_DummyTimer.QueueDummyAction(fCurTime + fAccumualteDisplayAnimationDuration, 800f);

                            //fade out black
                            _sprite_BlackBg.QueueFade(fCurTime, _fBalckBgFadeLevel, 0f, fAccumualteDisplayAnimationDuration);

                            _iSubstate = 4;
                        }
                    }

                    break;
            }
        }

        public bool IsFinished()
        {
            // Once substate 4's timer has finished, every call returns true and repeats the flip,
            // rotation reset and volume restore, because nothing moves the substate on from 4.
            if (_iSubstate == 4 && _sprite_DummyTimer.ActionsComplete() == true)
            {
                _topScreenPlanets_fb2ab.FlipAnimationPlaybackForWheel(106);
                SetRotationToDegree(0f);

                //fireball bonus loop original volume
                _assetMap_FB2AB.sample_fireball_bonus_loop1.SetVolume(100f);
                
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The dummy timer and pointer glow are not updated here; Update advances the timer, and
        /// the glow lives as a layer inside the pointer composition.
        /// </summary>
        public void UpdateWheel()
        {
            _sprite_BlackBg.Update();
            _sprite_CreditWheel.Update();
            _sprite_CRWedgeParticle.Update();
            _sprite_Wheel_CRWedge.Update();
            _sprite_Pointer.Update();
        }

        public void DrawWheel()
        {
            // Draw order puts the black overlay at the back, then the wheel, the particle, the
            // winning wedge overlay, and the pointer on top.
            _sprite_BlackBg.Draw();
            _sprite_CreditWheel.Draw();
            _sprite_CRWedgeParticle.Draw();
            _sprite_Wheel_CRWedge.Draw();
            _sprite_Pointer.Draw();
        }

        // Glowing Effect for Spinning Edge
        private void SetGlowingEffectsForWinningWedge(int iWinWedgeID) {
            // Layer 1 takes the edge: yellow for wedge 0, none for odd IDs, pink for the other
            // even IDs. Layer 2 always takes that ID's font sprite, so ID 6 gets a pink edge plus
            // font 6.
            if (iWinWedgeID == 0)
            {
                _sprite_Wheel_CRWedge.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprite_CRWheel_WedgeYellow, false);
                _sprite_Wheel_CRWedge.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_CRWheel_FontWedges[iWinWedgeID], false);
            }
            else if (iWinWedgeID == 1 || iWinWedgeID == 3 || iWinWedgeID == 5 || iWinWedgeID == 7 || iWinWedgeID == 9 || iWinWedgeID == 11 || iWinWedgeID == 13 || iWinWedgeID == 15)
            {
                _sprite_Wheel_CRWedge.GetAEComp().ReplaceLayerWithPhantomSprite(1, null, false);
                _sprite_Wheel_CRWedge.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_CRWheel_FontWedges[iWinWedgeID], false);
            }
            else
            {
                _sprite_Wheel_CRWedge.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprite_CRWheel_WedgePink, false);
                _sprite_Wheel_CRWedge.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_CRWheel_FontWedges[iWinWedgeID], false);
            }
        }

        // Glowing Effect for Spinning Edge
        private void EnableGlowLayerForWedge(int WedgeID) {
            // Only a change of wedge triggers anything, so a wedge that stays under the pointer
            // across frames beeps once.
            if (_iPrevWedgeID == WedgeID)
                return;

            _assetMap_FB2AB.sample_wheel_beep.Play();
            _iPrevWedgeID = WedgeID;

            if (WedgeID == -1) {
                WedgeID = 15;
            }
             float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            // A 100 ms fade from 1 to 0 gives one short pointer flash per wedge passed. After the
            // stop, substate 1's queued fade holds the glow at 1.
            _sprite_PointerGlow.QueueFade(fCurrTime, 1, 0f, 100f); 
        }

        // Glowing Effect for Spinning Edge
        private void ResetWheelWinningWedgeAnimation() {
            // Hides and stops the winning wedge overlay and particle. It runs before each spin and
            // at exit, so the last win's highlight never shows while the wheel turns.
            _sprite_Wheel_CRWedge.SetFadeLevel(0f);
            _sprite_Wheel_CRWedge.StopAnimation();

            _sprite_CRWedgeParticle.SetFadeLevel(0f);
            _sprite_CRWedgeParticle.StopAnimation();
        }

        /// <summary>
        /// The running total across all spins of this bonus, which InitBonus resets to 0.
        /// </summary>
        public long TotalWinInCreditWheel {
            get { return _lTotalWinInCreditWheel;}
            
        }
    }
}
