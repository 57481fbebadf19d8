/*
 * Runs the free-game bonus wheel as a state machine in Update, driven by _iSubstate. It fades in a
 * dark overlay, the wheel and its pointer, then spins once per prize given to InitBonus. After
 * each spin it lights the landed wedge and tallies free spins and the multiplier on a banner, then
 * fades everything out. Each state change waits on _sprite_DummyTimer, whose queued dummy actions
 * mark when a step ends, while the visuals are queued ahead as timed fades, rotations and sounds.
 * Callers start it with InitBonus, call Update, UpdateWheel and the draw methods each frame, and
 * poll IsFinished to learn when the bonus has ended and been reset.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]	
	public class FireBallIIAfterBurnFreeGameWheel : HydraWheelv2
    {
        FireballIIAfterburnAssetMap         _assetMap_FB2AB;
        FireBallIIAfterBurnMathModel        _mathModel_FB2AB;
        FireBallIIAfterBurnTopScreenBkg     _topScreenPlanets_fb2ab;

        /// <summary>
        /// The pointer-glow, wedge-colour, wedge-font and banner-font sprites are mostly shown by
        /// being placed into layers of AE comps with ReplaceLayerWithPhantomSprite, not drawn on
        /// their own.
        /// </summary>
        PhantomSprite _sprite_FGWheel,
                        _sprite_DummyTimer,
                        _sprite_Pointer,
                        _sprite_FGWedgeParticle,
                        _sprite_Wheel_FGWedge,
                        _sprite_FGWheel_WedgeLightBlue,
                        _sprite_FGWheel_WedgeDarkBlue,
                        _sprite_Wheel_FGBanner,
                        _sprite_Wheel_FGBanner_Multiplier,
                        _sprite_FGBanner_FSCount,
                        _sprite_FGBanner_Multiplier,
                        _sprite_Wheel_FG_Multiplier_TwoX,
                        _sprite_Wheel_FG_Multiplier_ThreeX,
                        _sprite_FireBallExplosion;

        PhantomSprite[] _sprites_FGWheel_FontWedges;

        PhantomSprite                                   _sprite_BlackBg;
        PhantomSprite                                   _sprite_PointerGlow;

        /// <summary>
        /// Starts at -1, and Update does nothing in that state until InitBonus sets 0. The flow is
        /// 0 to 1 to 3, back to 1 while prizes remain, then 4 once the exit animation is queued.
        /// There is no state 2.
        /// </summary>
        int     _iSubstate;

        int     _iWheelCurrentWedgeID;
        /// <summary>
        /// Last wedge seen under the pointer, so the beep and glow fire only when the wedge
        /// changes. State 0 sets it to -1 so the first reading always counts as a change.
        /// </summary>
        int     _iPrevWedgeID;
        int     _iSpinCount;
        int     _iFGMultiplier;
        /// <summary>
        /// Running free-spin total shown on the banner, summed over all spins of a bonus and zeroed
        /// in IsFinished.
        /// </summary>
        int     _iFsCount;

        /// <summary>
        /// Opacity the overlay fades up to in state 0 and back down from at exit.
        /// </summary>
        float   _fBalckBgFadeLevel;

        PhantomPoint _point_Wheel;
        /// <summary>
        /// One entry per spin. Each entry's iPrizeType is the wedge ID the wheel is sent to.
        /// </summary>
        PhantomPickemPrize[] _pWheelPrizes;
        public FireBallIIAfterBurnFreeGameWheel(FireballIIAfterburnAssetMap assetMap_FB2AB, HydraPhantomMathModel mathmodel, FireBallIIAfterBurnTopScreenBkg topScreenPlanets_fb2ab, PhantomTexture BlackOverlay)
		{
			_assetMap_FB2AB = assetMap_FB2AB;
            // The cast yields null for any other model type, and the SetupWheel call at the end of
            // the constructor reads wedge values from it.
            _mathModel_FB2AB = mathmodel as FireBallIIAfterBurnMathModel;
            _topScreenPlanets_fb2ab = topScreenPlanets_fb2ab;
            _iSubstate = -1;

            _sprite_DummyTimer             =  new PhantomSprite();
            _point_Wheel = _assetMap_FB2AB.Coords.GetMidPoint(24);
            _sprite_PointerGlow = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.texture_WheelPointerGlow, _point_Wheel, 1.0f);
            _sprite_Pointer                = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_WheelPointer.Clone(), _point_Wheel, 0.0f);
            // Putting the glow sprite on layer 1 of the pointer comp lets its fades, queued on
            // landing and on each wedge change, show through the pointer animation.
            _sprite_Pointer.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprite_PointerGlow, false);

            _sprite_FGWheel                = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_Wheel_FG, _point_Wheel, 0.0f);
            _sprite_FGWedgeParticle        = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FB2AB.particle_FGWedge, _point_Wheel, 0.0f, true, true);
            _sprite_Wheel_FGWedge          = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_Wheel_FGWedge, _point_Wheel, 0.0f);
            _sprite_FGWheel_WedgeLightBlue = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.texture_FGWheel_WedgeLightBlue, _point_Wheel, 1.0f);
            _sprite_FGWheel_WedgeDarkBlue  = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.texture_FGWheel_WedgeDarkBlue, _point_Wheel, 1.0f);
            // One font sprite per wedge ID 0 to 7, picked by the winning wedge ID in
            // SetGlowingEffectsForWinningWedge.
            _sprites_FGWheel_FontWedges    = new PhantomSprite[8];

            _sprite_BlackBg = PhantomSpriteFactory.CreateTextureSprite(BlackOverlay, new PhantomPoint(0.5f, 0.5f), 0.0f);
            // Scaled by 50 so the overlay covers the screen. It starts fully transparent, and
            // state 0 fades it up to _fBalckBgFadeLevel.
            _sprite_BlackBg.SetScale(50.0f); 
            _sprite_BlackBg.SetColor(new PhantomColor(0.0f, 0.0f, 0.0f, 0.0f));
            _fBalckBgFadeLevel = 0.7f;

            for (int iIndex = 0; iIndex < _sprites_FGWheel_FontWedges.Length; iIndex++)
            {
                _sprites_FGWheel_FontWedges[iIndex] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.textures_FGWheel_FontWedge[iIndex], _point_Wheel, 1.0f);
            }

            // banner for free games
            _sprite_Wheel_FGBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_Wheel_FGBanner, new PhantomPoint(0.5f, 0.5f), 0.0f);
            _sprite_Wheel_FGBanner_Multiplier = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_Wheel_FGBanner_Multiplier, new PhantomPoint(0.5f, 0.5f), 0.0f);

            // Both banner font sprites start with empty text. The text is set when the banner is
            // shown after the first spin.
            _sprite_FGBanner_FSCount = PhantomSpriteFactory.CreateFontSprite(_assetMap_FB2AB.font_FGBanner, default(PhantomPoint), 1.0f, string.Empty, 1.0f);
            _sprite_FGBanner_Multiplier = PhantomSpriteFactory.CreateFontSprite(_assetMap_FB2AB.font_FGBanner, default(PhantomPoint), 1.0f, string.Empty, 1.0f);

            // multiplier animation, 2X & 3X
            _sprite_Wheel_FG_Multiplier_TwoX              = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.texture_Wheel_FG_Multiplier_TwoX, _point_Wheel, 0.0f);
            _sprite_Wheel_FG_Multiplier_ThreeX            = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.texture_Wheel_FG_Multiplier_ThreeX, _point_Wheel, 0.0f);
            _sprite_FireBallExplosion                     = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FB2AB.particle_FireBallExplosion, _point_Wheel,  0.0f, true, true);
            _sprite_FireBallExplosion.SetScale(0.8f);
            
            SetupWheel(GetWheelStrips(), _sprite_FGWheel);
		}

        /// <summary>
        /// Turns each strip value into a 45-degree wedge, with wedge 0 centred on 0 degrees. Wedge
        /// 0 spans 337.5 to 22.5, wedge 1 spans 22.5 to 67.5, and each end becomes the next start.
        /// Every wedge keeps its index and strip value, which GetWedgeValueAtID later reads back.
        /// </summary>
        void SetupWheel(int[] wheelStrip, PhantomSprite wheelGraphic)
        {
            float fWedgeWidth = 45.0f;
            float fWedgeHalfWidth = fWedgeWidth / 2.0f;
            float fWedgeEnd;

            float wedgeStart = 360.0f - fWedgeHalfWidth;
            for (int i = 0; i < wheelStrip.Length; i++)
            {
                fWedgeEnd = GetWheelWedgeEnd(wedgeStart, fWedgeWidth);
                AddWedge(new HydraWheelWedge(wedgeStart, fWedgeEnd, i, wheelStrip[i]));

                wedgeStart = fWedgeEnd;
            }
            
            AttachControlSprite(wheelGraphic);
            // 9057 is also the delay that Update adds after SpinToWedgeID before queuing the
            // landing effects, so changing one value here does not change the other.
            SetControlVariables(500.0f, 200.0f, 9057.0f, 230.0f);

            SetRotationToDegree(0);
        }
        int[] GetWheelStrips( )
        {
            int[] strips = _mathModel_FB2AB.GetFGWheelValues( );
            return strips;
        }

        /// <summary>
        /// A single subtraction is enough because the start is below 360 and the width is 45. For
        /// example, 337.5 + 45 = 382.5 becomes 22.5.
        /// </summary>
        float GetWheelWedgeEnd(float fStart, float fWidth)
        {
            float fEnd = fStart + fWidth;
            if (fEnd >= 360.0f)
            {
                fEnd -= 360.0f;
            }
            return fEnd;
        }

        /// <summary>
        /// Resets the spin count and stores the prizes and multiplier. Setting _iSubstate to 0 lets
        /// the next Update begin the intro.
        /// </summary>
        public void InitBonus(PhantomPickemPrize[] pWheelPrizes, int iFGMultipliervalue)
        {
            _iSpinCount = 0;
            _pWheelPrizes = pWheelPrizes;
            _iFGMultiplier = iFGMultipliervalue;
            _iSubstate = 0;

            GetControlSprite().SetMidPosition(_point_Wheel);
            // Lowers the bonus loop while the wheel runs. IsFinished sets it back to 100.
            _assetMap_FB2AB.sample_fireball_bonus_loop1.SetVolume(30.0f);
        }
        public override void Update()
        {
			base.Update();

            float fTime = PhantomUtil.PhantomGetTimeMS();

            // The gating timer is advanced here, not in UpdateWheel, so the states move on only
            // while Update is called.
            _sprite_DummyTimer.Update();

            switch (_iSubstate)
            {
                // Intro timeline from now (t): the overlay fades in over 0 to 500 ms. The wheel
                // and pointer fade in and turn from 270 to 360 degrees over 500 to 1800 ms. The
                // timer ends at 2000 ms, which lets state 1 start the first spin.
                case 0:
                    _iPrevWedgeID = -1;
                    _iSubstate = 1;
                    _topScreenPlanets_fb2ab.MoveWheelToCenter(108); 
                    _sprite_BlackBg.QueueFade(fTime, 0.0f, _fBalckBgFadeLevel, 500.0f);

                    fTime += 500.0f;
                    
                    _sprite_FGWheel.QueueFade(fTime, 0.0f, 1.0f, 1300.0f);
                    _sprite_FGWheel.QueueRotation(fTime, 1300.0f, 270.0f, 360.0f);

                    _sprite_Pointer.QueueFade(fTime, 0.0f, 1.0f, 1300.0f);
                    _sprite_Pointer.QueueRotation(fTime, 1300.0f, 270.0f, 360.0f);

                    _sprite_DummyTimer.QueueDummyAction(fTime, 1500.0f);
                
                break;
                
                case 1:
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        ResetWheelWinningWedgeAnimation();

                        _iSpinCount++;
                        // Shows the spins left after this one. With 3 prizes, the first spin shows
                        // 2 and the last shows 0.
                        _topScreenPlanets_fb2ab.DecrementWheelSpinCounter(108, _pWheelPrizes.Length - _iSpinCount, fTime);
                        // A zero-length rotation at the current angle holds the wheel sprite where
                        // the previous spin or the intro left it.
                        _sprite_FGWheel.QueueRotation(fTime, 0.0f, _sprite_FGWheel.GetRotation(), _sprite_FGWheel.GetRotation());

                        // Spin n uses prize n-1, so _iSpinCount must have been incremented first.
                        SpinToWedgeID(_pWheelPrizes[_iSpinCount - 1].iPrizeType, true);
                        _assetMap_FB2AB.sample_wheelspin_2.Play();

                        // fTime now marks the end of the spin, and every effect queued below
                        // starts at that moment.
                        fTime += 9057.0f;
                        
                        _sprite_PointerGlow.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                        SetGlowingEffectsForWinningWedge(_pWheelPrizes[_iSpinCount - 1].iPrizeType);
                        _sprite_FGWedgeParticle.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                        _sprite_FGWedgeParticle.QueueStopSound(fTime, _assetMap_FB2AB.sample_wheelspin_2);
                        _sprite_FGWedgeParticle.QueuePlaySound(fTime, _assetMap_FB2AB.sample_explosin_stop);
                        _sprite_FGWedgeParticle.QueueStartAnimation(fTime);
                        
                        // The 2X or 3X effect plays only on the first spin, and only when the
                        // multiplier is above 1.
                        if( _iFGMultiplier > 1 && _iSpinCount == 1 )
                        {
                            StartWheelFGMultiplierAnimation(_iFGMultiplier, fTime);
                        }
                        
                        // From the second spin on, the landed wedge value is added to the total,
                        // and the banner text changes at landing. The first spin's value is added
                        // in state 3 instead, when the banner first appears.
                        if( _iSpinCount > 1 )
                        {
                            UpdateFGMultiplierBannerAnimation( GetWedgeValueAtID( _pWheelPrizes[_iSpinCount - 1].iPrizeType), fTime );
                        }
                        
                        _sprite_Wheel_FGWedge.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                        _sprite_Wheel_FGWedge.QueueStartAnimation(fTime);

                        // Holds the win display 3000 ms after landing before state 3 moves on.
                        _sprite_DummyTimer.QueueDummyAction(fTime, 3000.0f);

                        _iSubstate = 3; 
                    }
                break;
                case 3:
                    // Polled every frame during the spin and the hold, so the beep and glow follow
                    // the pointer through each wedge.
                    _iWheelCurrentWedgeID = GetCurrentWedgeID();

                    EnableGlowLayerForWedge( _iWheelCurrentWedgeID );
                    
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        if( _iSpinCount == 1 )
                        {
                            // The banner appears only after the first spin's hold. It starts the
                            // total with that spin's wedge value, for example 5, and a later wedge
                            // worth 10 then makes it 15.
                            PlayFGMultiplierBannerAnimation( _iFGMultiplier, GetWedgeValueAtID( _pWheelPrizes[_iSpinCount - 1].iPrizeType), fTime );
                        }
                        
                        if (_iFGMultiplier > 1)
                        {
                            ResetWheelFGMultiplierAnimation(fTime);
                        }

                       // Loops back to state 1 until every prize has had a spin.
                       if (_iSpinCount < _pWheelPrizes.Length)
                        {
                            _iSubstate = 1;
                        }
                        else
                        {
                            // Every exit step is timed from the length of the logo animation: the
                            // wheel, pointer and overlay fade out over that time. The banner fades
                            // 500 ms after it, and the timer ends 800 ms after it.
                            float fWheelToDesktopAnimDuration = _assetMap_FB2AB.aeComp_Wheel_FGLogo.GetAnimationDuration(-1, -1, -1);
                            _topScreenPlanets_fb2ab.MoveWheelBackToInitialPosition(fTime, 108); 
                            ResetFGMultiplierBannerAnimation(fTime + fWheelToDesktopAnimDuration, 500.0f, _iFGMultiplier);

                            _sprite_Pointer.QueueFade(fTime, 1.0f, 0.0f, fWheelToDesktopAnimDuration);
                            _sprite_Pointer.QueueStopAnimation(fTime + fWheelToDesktopAnimDuration);

                            _sprite_FGWheel.QueueFade(fTime, 1.0f, 0.0f, fWheelToDesktopAnimDuration);
                            _sprite_FGWheel.QueueStopAnimation(fTime + fWheelToDesktopAnimDuration);

                            ResetWheelWinningWedgeAnimation();

                            _sprite_DummyTimer.QueueDummyAction(fTime + fWheelToDesktopAnimDuration, 800.0f);

                            _sprite_BlackBg.QueueFade(fTime, _fBalckBgFadeLevel, 0.0f, fWheelToDesktopAnimDuration);

                            _iSubstate = 4;
                        }
                    }
                break;
            }
        }

        /// <summary>
        /// Returns true once the exit timer has ended, and resets the rotation, counters and loop
        /// volume. _iSubstate stays 4, so each later call repeats these steps and returns true
        /// until InitBonus sets it to 0.
        /// </summary>
        public bool IsFinished()
        {
            if (_iSubstate == 4 && _sprite_DummyTimer.ActionsComplete())
            {
                _topScreenPlanets_fb2ab.FlipAnimationPlaybackForWheel(108);
                SetRotationToDegree(0f);
                _iFsCount = 0;
                _iFGMultiplier = 0;
                _assetMap_FB2AB.sample_fireball_bonus_loop1.SetVolume(100f);
                return true;
            }
            return false;
        }



        public void UpdateWheel()
        {
            _sprite_BlackBg.Update();
            _sprite_FGWheel.Update();
            _sprite_FGWedgeParticle.Update();
            _sprite_Wheel_FGWedge.Update();
            _sprite_Pointer.Update();
            _sprite_Wheel_FGBanner.Update();
            _sprite_Wheel_FGBanner_Multiplier.Update();
            _sprite_Wheel_FG_Multiplier_TwoX.Update();
            _sprite_Wheel_FG_Multiplier_ThreeX.Update();
            _sprite_FireBallExplosion.Update();
        }
        
        /// <summary>
        /// The draw order is back to front, with the overlay first so that everything after it sits
        /// above the darkening. The 2X/3X sprites are updated in UpdateWheel but drawn separately
        /// in DrawFGWheelMultiplierAnimation, so the caller chooses their layer.
        /// </summary>
        public void DrawWheel()
        {
            _sprite_BlackBg.Draw();
            _sprite_FGWheel.Draw();
            _sprite_FGWedgeParticle.Draw();
            _sprite_Wheel_FGWedge.Draw();
            _sprite_Pointer.Draw();
            _sprite_Wheel_FGBanner.Draw();
            _sprite_Wheel_FGBanner_Multiplier.Draw();
        }
        
        public void DrawFGWheelMultiplierAnimation()
        {
            _sprite_Wheel_FG_Multiplier_TwoX.Draw();
            _sprite_Wheel_FG_Multiplier_ThreeX.Draw();
            _sprite_FireBallExplosion.Draw();
        }
        
        /// <summary>
        /// Even wedge IDs get the light blue background on layer 4, and odd IDs get the dark blue
        /// one. Layer 5 shows that wedge's font sprite, so the ID must be 0 to 7.
        /// </summary>
        void SetGlowingEffectsForWinningWedge(int iWinWedgeID)
        {
            if (iWinWedgeID == 0 || iWinWedgeID == 2 || iWinWedgeID == 4 || iWinWedgeID == 6)
            {
                _sprite_Wheel_FGWedge.GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprite_FGWheel_WedgeLightBlue, false);
                _sprite_Wheel_FGWedge.GetAEComp().ReplaceLayerWithPhantomSprite(5, _sprites_FGWheel_FontWedges[iWinWedgeID], false);
            }
            else
            {
                _sprite_Wheel_FGWedge.GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprite_FGWheel_WedgeDarkBlue, false);
                _sprite_Wheel_FGWedge.GetAEComp().ReplaceLayerWithPhantomSprite(5, _sprites_FGWheel_FontWedges[iWinWedgeID], false);
            }
        }

        /// <summary>
        /// Runs only when the wedge under the pointer changes. It plays a beep and fades the
        /// pointer glow from full to nothing over 100 ms.
        /// </summary>
        void EnableGlowLayerForWedge(int WedgeID)
        {
            if (_iPrevWedgeID == WedgeID)
            {
                return;
            }
            _assetMap_FB2AB.sample_wheel_beep.Play();
            _iPrevWedgeID = WedgeID;

            if (WedgeID == -1)
            {
                WedgeID = 7;
            }
            float fTime = PhantomUtil.PhantomGetTimeMS();

            _sprite_PointerGlow.QueueFade(fTime, 1.0f, 0.0f, 100f);
        }

        /// <summary>
        /// Hides the winning-wedge highlight and particles right away, not through the queue, so
        /// the previous win clears before the next spin and at exit.
        /// </summary>
        void ResetWheelWinningWedgeAnimation()
        {
            _sprite_Wheel_FGWedge.SetFadeLevel(0.0f);
            _sprite_Wheel_FGWedge.StopAnimation();
            _sprite_FGWedgeParticle.SetFadeLevel(0.0f);
            _sprite_FGWedgeParticle.StopAnimation();
        }

        /// <summary>
        /// A multiplier of 2 shows the 2X sprite, and any other value shows 3X. The explosion
        /// effect and sound play in both cases.
        /// </summary>
        void StartWheelFGMultiplierAnimation(int iFGMultiplier, float fTime)
        {
            _sprite_FireBallExplosion.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            _sprite_FireBallExplosion.QueueStartAnimation(fTime);
            _sprite_FireBallExplosion.QueuePlaySound(fTime, _assetMap_FB2AB.sample_explosion);

            if (iFGMultiplier == 2)
            {
                _sprite_Wheel_FG_Multiplier_TwoX.QueueFade(fTime, 0.0f, 1.0f, 300.0f);
            }
            else
            {
                _sprite_Wheel_FG_Multiplier_ThreeX.QueueFade(fTime, 0.0f, 1.0f, 300.0f);
            }
        }
        
        /// <summary>
        /// Adds this spin's free spins to the total. A multiplier above 1 uses the multiplier
        /// banner, with the multiplier in layer 8 and the count in layer 9. Otherwise the plain
        /// banner shows the count in layer 4. Either banner fades in over 300 ms.
        /// </summary>
        void PlayFGMultiplierBannerAnimation(int iFGMultiplier, int iFSCount, float fTime)
        {
           _iFsCount += iFSCount;
            if (iFGMultiplier > 1)
            {
                _sprite_Wheel_FGBanner_Multiplier.GetAEComp().ReplaceLayerWithPhantomSprite(8, _sprite_FGBanner_Multiplier, true);
                _sprite_FGBanner_Multiplier.SetText(iFGMultiplier.ToString());

                _sprite_Wheel_FGBanner_Multiplier.GetAEComp().ReplaceLayerWithPhantomSprite(9, _sprite_FGBanner_FSCount, true);
                _sprite_FGBanner_FSCount.SetText(_iFsCount.ToString());

                _sprite_Wheel_FGBanner_Multiplier.QueueFade(fTime, 0.0f, 1.0f, 300.0f);
            }
            else
            {
                _sprite_Wheel_FGBanner.GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprite_FGBanner_FSCount, true);
                _sprite_FGBanner_FSCount.SetText(_iFsCount.ToString());

                _sprite_Wheel_FGBanner.QueueFade(fTime, 0.0f, 1.0f, 300.0f);
            }   
        }

        /// <summary>
        /// Hides the explosion and both multiplier sprites at once. State 3 calls it after every
        /// spin while the multiplier is above 1.
        /// </summary>
        void ResetWheelFGMultiplierAnimation(float fTime)
        {
            _sprite_FireBallExplosion.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
            _sprite_FireBallExplosion.QueueStopAnimation(fTime);
            
            _sprite_Wheel_FG_Multiplier_TwoX.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
            _sprite_Wheel_FG_Multiplier_ThreeX.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
        }

        /// <summary>
        /// The banner hidden here must be the same one PlayFGMultiplierBannerAnimation chose, which
        /// is why both pick it by the same iFGMultiplier &gt; 1 test.
        /// </summary>
        void ResetFGMultiplierBannerAnimation(float fTime, float fDuration, int iFGMultiplier)
        {
            if (iFGMultiplier > 1)
            {
                _sprite_Wheel_FGBanner_Multiplier.QueueFade(fTime, 1.0f, 0.0f, fDuration);
                _sprite_Wheel_FGBanner_Multiplier.QueueStopAnimation(fTime);
            }
            else
            {
                _sprite_Wheel_FGBanner.QueueFade(fTime, 1.0f, 0.0f, fDuration);
                _sprite_Wheel_FGBanner.QueueStopAnimation(fTime);
            }
        }

        /// <summary>
        /// Queues the new total as a text change at landing time, so the count rises only when the
        /// wedge is lit.
        /// </summary>
        void UpdateFGMultiplierBannerAnimation(int iFSCount, float fTime)
        {
            _iFsCount += iFSCount;
            _sprite_FGBanner_FSCount.QueueChangeText(fTime, _iFsCount.ToString());
        }
	}
}
