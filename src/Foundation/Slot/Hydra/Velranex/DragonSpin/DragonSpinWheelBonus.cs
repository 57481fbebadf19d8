#region Using Declarations

using System;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;


#endregion
 
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    /// <summary>
    /// Bonus round for Dragon Spin that's made up of a spinning wheel and an FGPick resulting in 3 different types of FG that can be triggered:
    /// Raining Wild, Locking Wilds and ReelBlast
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DragonSpinWheelBonus : IDragonSpinBonusRound
    {
        /// <summary>
        /// A seed phase that will advance when the timer manager has some actions queued up 
        /// </summary>
        int _iState = 0;

        #region State Definitions
        /// <summary>
        /// Initial, seed State of the bonus round intro 
        /// </summary>
        const int _STATE_INITIAL = 0;

        /// <summary>
        /// Pre spin state (the logo and wheel intro animation)
        /// </summary>
        const int _STATE_PRESPINANIMATION = 1;

        /// <summary>
        /// Spin state (the wheel is spinning)
        /// </summary>
        const int _STATE_SPINWHEEL = 2;

        /// <summary>
        /// Post spin state (the feature trigger sound plays after the wheel has stopped)
        /// </summary>
        const int _STATE_POSTSPINANIMATION = 3;

        /// <summary>
        /// User input state (waiting for the player to press to start)
        /// </summary>
        const int _STATE_USERINPUT = 4;

        /// <summary>
        /// Transition out state (the wheel and bonus graphics fade out)
        /// </summary>
        const int _STATE_TRANSOUT = 5;

        /// <summary>
        /// End State 
        /// </summary>
        const int _STATE_END = 6;

        #endregion

        /// <summary>
        /// True when the bonus is finished
        /// </summary>
        bool _bIsFinished;

        /// <summary>
        /// True if the bonus round has started
        /// </summary>
        bool _bHasStarted;

        /// <summary>
        /// True if insta spinning is enabled/disabled
        /// </summary>
        bool _bInstaSpinEnabled;

        /// <summary>
        /// A phantom sprite that represents the timer system
        /// </summary>
        PhantomSprite _sprite_Timer;
        
        /// <summary>
        /// The invisible wheel that will trigger the spin bonus event
        /// </summary>
        PhantomSprite _sprite_WheelBackground;

        /// <summary>
        /// The pearl blast that bursts forth from behind the gui header and dissappears
        /// </summary>
        PhantomSprite _sprite_PearlBlast;

        /// <summary>
        /// The pearl blast that has a white bloom effect and expands quickly
        /// </summary>
        PhantomSprite _sprite_PearlBlast_White;

        /// <summary>
        /// Sprite applied after the wheel has completed it's animation on the wheel filter and screen behind
        /// </summary>
        PhantomSprite _sprite_WheelOverlay;

        /// <summary>
        /// Sprite that's a burst circle after the wheel completes it's spin
        /// </summary>
        PhantomSprite _sprite_PresstoStartBurst;

        /// <summary>
        /// Sprite that reveals the press to start around 50% into the animation a white circle will burst at around 90% that will mask the burst
        /// </summary>
        PhantomSprite _Sprite_PressToStartReveal;

        /// <summary>
        /// Black Box Background sprite that's a black box that fades away.
        /// </summary>
        PhantomSprite _sprite_BlackBoxBackground;

        /// <summary>
        /// Black Box Background sprite that's the colored logo's background
        /// </summary>
        PhantomSprite _sprite_BaseBackground;

        /// <summary>
        /// The pearl version of the static logo 
        /// </summary>
        PhantomSprite _sprite_Static_Logo_Pearl;

        /// <summary>
        /// The static logo pearl version of the Dragon Spin logo that appears at the top of the intro.
        /// </summary>
        PhantomSprite _sprite_Static_Logo;

        /// <summary>
        /// Pearl version of the logo, the logo that's shown with fading out pearl trail spinning around
        /// </summary>
        PhantomSprite _sprite_Logo_Pearl;

        /// <summary>
        /// The logo that's shown 
        /// </summary>
        PhantomSprite _sprite_Logo;

        /// <summary>
        /// The wheel that's shown post logo animation and placed quickly where the logo was
        /// </summary>
        PhantomSprite _sprite_MovingWheel;

        /// <summary>
        /// The trailing light that comes from the small 
        /// </summary>
        PhantomSprite _sprite_Pearl_Logo_Trail;

        /// <summary>
        /// Index of the FG that will be triggered VIA DFS and other outlying data from FG Pick 
        /// </summary>
        public int iFreeGamePick = 0;

        DragonSpinAssetMap _assetMap_Game;
        HydraBaseAssetMap _assetMap_HydraBase;

        /// <summary>
        /// Constructor for bonus round
        /// </summary>
        public DragonSpinWheelBonus(HydraBaseAssetMap assetMap_HydraBase, DragonSpinAssetMap assetMap_Game ,bool bInstaSpinsEnabled)
        {
            _assetMap_HydraBase = assetMap_HydraBase;
            _assetMap_Game = assetMap_Game;
            // Finished starts true so callers polling IsFinished see no bonus running until
            // BeginBonus clears it.
            _bIsFinished = true;
            _bHasStarted = false;
            _bInstaSpinEnabled = bInstaSpinsEnabled;
        }


        public void AttachStaticLogoSprites(PhantomSprite sprite_Logo, PhantomSprite sprite_Logo_Pearl)
        {
            _sprite_Static_Logo = sprite_Logo;
            _sprite_Static_Logo_Pearl = sprite_Logo_Pearl;
        }

        public void InitPhantomSprites()
        {
            // The timer sprite draws nothing; it only holds dummy actions whose completion drives
            // the state machine in UpdateBonusLogic.
            _sprite_Timer = _assetMap_Game.CreatePhantomSpriteFromAsset(string.Empty, 5, 5, 0, new PhantomPoint(), "Font1");

            //Background Sprites
            _sprite_BlackBoxBackground = PhantomSpriteFactory.CreateTextureSprite(_assetMap_HydraBase.pTexture_coloredBox, _assetMap_Game.Coords.GetRect(0).Center(), 0);
            // Both background sprites go on render layer 6, the same layer index the wheel sprites
            // are created on.
            _assetMap_Game.sprites_Rendering[6].Add(_sprite_BlackBoxBackground);
            _sprite_BlackBoxBackground.SetScale(45);
            _sprite_BaseBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aecomp_BG_Bkg_AECompData, _assetMap_Game.Coords.GetMidPoint(0), 0);
            _assetMap_Game.sprites_Rendering[6].Add(_sprite_BaseBackground);
          
        
            //UI Sprites
            _sprite_PearlBlast_White = _assetMap_Game.CreatePhantomSpriteFromAsset("Trans_Wipe", 2, 4, 0, _assetMap_Game.Coords.GetMidPoint(11), "Font1");
            _sprite_PearlBlast = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_Pearl_Trans_Blast, 1, 4, 0, _assetMap_Game.Coords.GetMidPoint(11), "Font1");
            _sprite_WheelBackground = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_Wheel_Bkg_AECompData, 0, 6, 0, _assetMap_Game.Coords.GetRect(0).Center(), "Font1");
            _sprite_PresstoStartBurst = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_Wheel_Outro, 1, 6, 0, _assetMap_Game.Coords.GetRect(0).Center(), "Font1");
            _sprite_WheelOverlay = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_Wheel_Overlay_AECompData, 0, 4, 0, _assetMap_Game.Coords.GetRect(0).Center(), "Font1");
            _Sprite_PressToStartReveal = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_Wheel_Outro, 1, 4, 0, _assetMap_Game.Coords.GetRect(0).Center(), "Font1");

            //Animated Logo setup
            _sprite_Logo_Pearl = _assetMap_Game.CreatePhantomSpriteFromAsset("BG_Pearl", 2, 4, 0, _assetMap_Game.Coords.GetMidPoint(10), "Font1");
            _sprite_Logo_Pearl.SetScale(2f);
            _sprite_Pearl_Logo_Trail = _assetMap_Game.CreatePhantomSpriteFromAsset(_assetMap_Game.string_Wheel_PearlTrail, 1, 4, 0, _assetMap_Game.Coords.GetMidPoint(10), "Font1");
            _sprite_Pearl_Logo_Trail.SetScale(2f);
            _sprite_Logo = _assetMap_Game.CreatePhantomSpriteFromAsset("BG_Logo_Text", 2, 4, 0, _assetMap_Game.Coords.GetMidPoint(11), "Font1");
            _sprite_Logo.SetScale(1.4f);
           //Setup Wheel
            _sprite_MovingWheel = _assetMap_Game.CreatePhantomSpriteFromAsset("BG_Logo_Text", 2, 6, 0, new PhantomPoint(), "Font1");


        }

        /// <summary>
        /// Getter for if the bonus round has started
        /// </summary>
        public bool HasStarted
        {
            get
            {
                return _bHasStarted;
            }
        }

        /// <summary>
        /// Getter for if the bonus round is finished
        /// </summary>
        public bool IsFinished
        {
            get
            {
                return _bIsFinished;
            }
        }

        /// <summary>
        /// Setter for what type of FG should be triggered
        /// </summary> 
        public void SetFreeGamePick(int iFreeGamePickInput)
        {
            if(iFreeGamePickInput == (int)DragonSpinFreeGamePick.FreeGameType_ReelBlast)
            {
                iFreeGamePick = (int)DragonSpinInternalFreeGamePick.Internal_FreeGameType_ReelBlast;
            }
            else if (iFreeGamePickInput == (int)DragonSpinFreeGamePick.FreeGameType_WildCombo)
            {
                iFreeGamePick = (int)DragonSpinInternalFreeGamePick.Internal_FreeGameType_RainingWild;
            }
            else
            {
                iFreeGamePick = (int)DragonSpinInternalFreeGamePick.Internal_FreeGameType_LockingWilds;
            }

        }

        /// <summary>
        /// Begin the bonus round
        /// </summary>
        /// <param name="fTime">Time to begin the bonus round</param> 
        public void BeginBonus(float fTime)
        {
            _bIsFinished = false;
            _bHasStarted = true;
            // The overlay is parked on its last frame and played flipped so its intro runs in
            // reverse; it is unflipped again when the player presses start.
            _sprite_WheelOverlay.SetAnimationFlipped(true);
            _sprite_WheelOverlay.SetCurrentTileToFinalFrame();

            //Kill any particles/animations from a previous frame
            _sprite_Pearl_Logo_Trail.StopAnimation();
            _sprite_Pearl_Logo_Trail.KillParticles();

            //Animated Logo
            _sprite_Static_Logo_Pearl.QueueFade(fTime, 1f, 0f, 1f);
            _sprite_Static_Logo.QueueFade(fTime, 1f, 0f, 1f);
            _sprite_Logo_Pearl.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(10));
            _sprite_Pearl_Logo_Trail.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(10));
            _sprite_Logo_Pearl.QueueFade(fTime, 0f, 1f, 1f);
            _sprite_Pearl_Logo_Trail.QueueFade(fTime, 0f, 1f, 1f);
            _sprite_Logo.QueueFade(fTime, 0f, 1f, 1f);
            // Each timeline step queues at fTime and then advances fTime by the step length, so a
            // step never starts before the previous one ends. The intro pulses 500 ms up, 125 ms
            // down, 500 ms back up.
            _sprite_Logo_Pearl.QueueScale(fTime, 2f, 2.25f, 500f);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 2f, 2.25f, 500f);
            _sprite_Logo.QueueScale(fTime, 1.4f, 1.65f, 500f);
            // fTime is a millisecond timestamp from the caller; all durations below are in ms.
            fTime += 500;
            _sprite_Logo_Pearl.QueueScale(fTime, 2.25f, 1.75f, 125f);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 2.25f, 1.75f, 125f);
            _sprite_Logo.QueueScale(fTime, 1.65f, 1.15f, 125f);
            fTime += 125;
            _sprite_Logo_Pearl.QueueScale(fTime, 1.75f, 2.15f, 500f);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 1.75f, 2.15f, 500f);
            _sprite_Logo.QueueScale(fTime, 1.15f, 1.55f, 500f);
            
            //Pearl Trans Blast

            _sprite_PearlBlast.QueueFade(fTime, 0f, 1f, 1f);
            _sprite_PearlBlast_White.QueueFade(fTime, 0f, 1f, 1f);
            _sprite_PearlBlast.QueueStartAnimation(fTime);
            // The white blast grows from scale 1 to about 30 over 2000 ms, enough to cover the
            // screen before it fades out from fTime+500 over 1500 ms.
            _sprite_PearlBlast_White.QueueScale(fTime, 1f, 30.248f, 2000f);
            _sprite_BlackBoxBackground.QueueFade(fTime, 0f, 1f, 500f);
            _sprite_BaseBackground.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
            // The coloured base background appears 500 ms after the black box starts fading in,
            // once that box is fully opaque.
            _sprite_BaseBackground.QueueFade(fTime + 500, 0f, 1f, 1f);
            fTime += 500;
            _sprite_Logo_Pearl.QueueScale(fTime, 2.15f, 2f, 500);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 2.15f, 2f, 500);
            _sprite_Logo.QueueScale(fTime, 1.55f, 1.4f, 500);


            _sprite_PearlBlast_White.QueueFade(fTime, 1f, 0f, 1500);

            // Only 1250 ms are added here, not the 1500 of the white fade, so the next pulse
            // overlaps the last 250 ms of that fade.
            fTime += 1250;
            _sprite_Logo_Pearl.QueueScale(fTime, 2f, 2.25f, 500f);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 2f, 2.25f, 500f);
            _sprite_Logo.QueueScale(fTime, 1.4f, 1.65f, 500f);
            fTime += 500;
            _sprite_Logo_Pearl.QueueScale(fTime, 2.25f, 1.75f, 125f);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 2.25f, 1.75f, 125f);
            _sprite_Logo.QueueScale(fTime, 1.65f, 1.15f, 125f);
            _sprite_PearlBlast.QueueStartAnimation(fTime);
            _sprite_Pearl_Logo_Trail.QueueStartAnimation(fTime);

            fTime += 125;
            _sprite_Logo.QueueFade(fTime, 1f, 0f, 1f);

            // start and end are both read from the current position, so the offset below is the
            // only displacement. The next arc returns to the position read again, giving an
            // up-and-back loop.
            PhantomPoint point_Start = _sprite_Logo_Pearl.GetMidPosition();
            PhantomPoint point_End = _sprite_Logo_Pearl.GetMidPosition();
            point_End.y += 0.2f;
            // The 0.5 and -0.5 skews bend the outward and return arcs to opposite sides.
            _sprite_Logo_Pearl.QueueSkewedParabolaHorizontal(fTime, point_Start, point_End, 0.5f, 1000);
            _sprite_Pearl_Logo_Trail.QueueSkewedParabolaHorizontal(fTime, point_Start, point_End, 0.5f, 1000);
            _sprite_Logo_Pearl.QueueScale(fTime, 2f, 2.5f, 1000);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 2f, 2.5f, 1000);

            // From here each arc starts where the previous one ended, so the pearl path is
            // continuous. Exact numbers: +0.2 y out, back, then +0.2 x +0.1 y.
            fTime += 1000;
            point_Start = point_End;
            point_End = _sprite_Logo_Pearl.GetMidPosition();
            _sprite_Logo_Pearl.QueueSkewedParabolaHorizontal(fTime, point_Start, point_End, -0.5f, 1000);
            _sprite_Pearl_Logo_Trail.QueueSkewedParabolaHorizontal(fTime, point_Start, point_End, -0.5f, 1000);
            _sprite_Logo_Pearl.QueueScale(fTime, 2.5f, 2f, 1000);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 2.5f, 2f, 1000);

            fTime += 1000;
            point_Start = _sprite_Logo_Pearl.GetMidPosition();
            point_End = point_Start;
            point_End.x += 0.2f;
            point_End.y += 0.1f;
            _sprite_Logo_Pearl.QueueSkewedParabolaHorizontal(fTime, point_Start, point_End, 0, 500);
            _sprite_Pearl_Logo_Trail.QueueSkewedParabolaHorizontal(fTime, point_Start, point_End, 0, 500);
            _sprite_Logo_Pearl.QueueScale(fTime, 2, 2.25f, 500);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 2, 2.25f, 500);

            fTime += 500;
            point_Start = point_End;
            point_End = _sprite_Logo_Pearl.GetMidPosition();
            point_End.x += 0.15f;
            point_End.y += 0.15f;
            _sprite_Logo_Pearl.QueueSkewedParabolaHorizontal(fTime, point_Start, point_End, 0, 250);
            _sprite_Pearl_Logo_Trail.QueueSkewedParabolaHorizontal(fTime, point_Start, point_End, 0, 250);
            _sprite_Logo_Pearl.QueueScale(fTime, 2.25f, 2.35f, 250);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 2.25f, 2.35f, 250);

            fTime += 250;
            point_Start = point_End;
            point_End = _sprite_Logo_Pearl.GetMidPosition();
            point_End.y += 0.35f;
            _sprite_Logo_Pearl.QueueSkewedParabolaHorizontal(fTime, point_Start, point_End, 0, 500);
            _sprite_Pearl_Logo_Trail.QueueSkewedParabolaHorizontal(fTime, point_Start, point_End, 0, 500);
            _sprite_Logo_Pearl.QueueScale(fTime, 2.35f, 2.5f, 500);
            _sprite_Pearl_Logo_Trail.QueueScale(fTime, 2.35f, 2.5f, 500);

            //LongRushOnToScreen. 
            fTime += 500;
            point_Start = point_End;
            // y -0.5 sends the pearl and trail off the top of the screen in normalized
            // coordinates.
            point_End = new PhantomPoint(0.5f, -0.5f);
            _sprite_Logo_Pearl.QueueMove(fTime, point_Start, point_End, 1000);
            _sprite_Pearl_Logo_Trail.QueueMove(fTime, point_Start, point_End, 1000);

            // The moving wheel's own texture is unloaded and replaced with the texture of
            // transformable pool entry 1, so this sprite shows that wheel graphic while sliding
            // in.
            if (_sprite_MovingWheel.GetPhantomTexture() != _assetMap_Game.list_TransformablePool[1].GetPhantomTexture())
            {
                _sprite_MovingWheel.GetPhantomTexture().Unload();
            }
            _sprite_MovingWheel.SetPhantomTexture(_assetMap_Game.list_TransformablePool[1].GetPhantomTexture());
            _sprite_MovingWheel.SetScale(1.43f);
            point_End = _assetMap_Game.Coords.GetMidPoint(6);
            point_Start = point_End;
            // The wheel starts one full screen height above its target, slot 6, and slides down
            // over 1000 ms.
            point_Start.y -= 1;
            _sprite_MovingWheel.QueueFade(fTime, 0, 1, 1);
            _sprite_MovingWheel.QueueMove(fTime,  point_Start, point_End, 1000);
            point_Start = new PhantomPoint(0.5f, -0.5f);
            point_End = new PhantomPoint(0.5f, 0.5f);
            _sprite_WheelOverlay.QueueFade(fTime, 0, 1, 1);
            _sprite_PresstoStartBurst.QueueFade(fTime, 0, 1, 1);
            _sprite_WheelOverlay.QueueMove(fTime, point_Start, point_End, 1000);

            //Hide the spin text layers while the wheel moves in
            _sprite_WheelOverlay.QueueDisableAECompLayer(fTime, (int)RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin.DragonSpinAECompSources.SpinText_Unflipped, true);
            _sprite_WheelOverlay.QueueDisableAECompLayer(fTime, (int)RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin.DragonSpinAECompSources.SpinText_Flipped, true);
            // The overlay and burst animations start after the 1000 ms slide-in, when they have
            // reached the centre.
            _sprite_WheelOverlay.QueueStartAnimation(fTime + 1000);
            _sprite_PresstoStartBurst.QueueStartAnimation(fTime + 1000);
            
            
            
            _sprite_WheelBackground.SetCurrentTile(0);
            _sprite_WheelBackground.QueueFade(fTime, 0, 1, 1);
            _sprite_WheelBackground.QueueMove(fTime, point_Start, point_End, 1000);
            point_Start = new PhantomPoint(0.5f, 0.5f);
            point_End = new PhantomPoint(0.5f, 1.5f);
            // The base background slides down off screen as the wheel slides in from above, then
            // hides at the end of the move.
            _sprite_BaseBackground.QueueMove(fTime, point_Start, point_End, 1000);

            fTime += 1000;
            _sprite_BaseBackground.QueueFade(fTime, 1, 0, 1);

            // The state is set before the seed action so the first completed timer wait moves into
            // the pre spin step.
            _iState = _STATE_PRESPINANIMATION;

            //Seed State
            _sprite_Timer.QueueDummyAction(fTime, 2000);
        }


        /// <summary>
        /// Interrupt the bonus round
        /// </summary>
        public void Interrupt()
        {

        }

        /// <summary>
        /// Resets the state of of the bonus logic for a case when data manager is reset
        /// </summary>
        public void ResetBonusLogic()
        {
            _bIsFinished = true;
            _bHasStarted = false;
            _iState = _STATE_INITIAL;
        }

        /// <summary>
        /// Update call for the wheel bonus logic.
        /// </summary>
        public void UpdateBonusLogic()
        {
            // Called every frame. Each state change queues a dummy action on the timer, and the
            // next state only runs once that action completes.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            //Update Sprites 
            _sprite_Timer.Update();
            // The spinning bar is updated every frame even while the timer is busy, so the wheel
            // keeps turning.
            _assetMap_Game.pSpinningBar.Update();

            if (_sprite_Timer.ActionsComplete())
            {
                //Pre Spin
                if (_iState == _STATE_PRESPINANIMATION)
                {
                    // The moving wheel is swapped out here for the real pool sprites, which fade
                    // in at the same moment.
                    _sprite_MovingWheel.QueueFade(fTime, 1, 0, 1);

                    for (int i = 0; i < _assetMap_Game.list_TransformablePool.Count; i++)
                    {
                        _assetMap_Game.list_TransformablePool[i].QueueFade(fTime, 0, 1, 1);
                    }

                  //Seed to the appropriate FG state in FG Pick
                    _assetMap_Game.pSpinningBar.Start(8000f, iFreeGamePick);
                    _iState = _STATE_SPINWHEEL;
                    

                    

                }
                else
                {
                    if(_iState == _STATE_SPINWHEEL)
                    {
                        // With insta spin the spin result is taken at once, without waiting for
                        // the bar to stop.
                        if (_assetMap_Game.pSpinningBar.IsFinished() || _bInstaSpinEnabled)
                        {
                            //Fade out Wheel Filter SFX
                            _sprite_WheelOverlay.QueueFadeOutSound(fTime, 250, _assetMap_Game.samples_FGFeatureTrigger[1], false);

                            _sprite_WheelOverlay.QueuePlaySound(fTime, _assetMap_Game.samples_FGFeatureTrigger[2], false);

                            _iState = _STATE_POSTSPINANIMATION;
                            // The next state starts 1500 ms before the trigger sound ends, so the
                            // prompt overlaps its tail. A sample shorter than 1500 ms gives a
                            // negative wait.
                            _sprite_Timer.QueueDummyAction(fTime, (float)_assetMap_Game.samples_FGFeatureTrigger[2].GetSampleLength() - 1500);

                        }
                    }
                    else if (_iState == _STATE_POSTSPINANIMATION)
                    {
                        _iState = _STATE_USERINPUT;
                        _sprite_WheelOverlay.QueuePlaySound(fTime, _assetMap_Game.sample_Wait_Loop_V3, true);
                        _sprite_WheelOverlay.QueueDisableAECompLayer(fTime, (int)RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin.DragonSpinAECompSources.SpinText_Unflipped, false);
                        _sprite_WheelOverlay.QueueDisableAECompLayer(fTime, (int)RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin.DragonSpinAECompSources.SpinText_Flipped, false);
                        _Sprite_PressToStartReveal.QueueFade(fTime, 0, 1, 0);
                        // The reveal animation starts 250 ms in the past so it is already slightly
                        // advanced when it appears.
                        _Sprite_PressToStartReveal.QueueStartAnimation(fTime - 250);
                         
                        // A 10 ms wait lets the queued actions begin before input is polled.
                        _sprite_Timer.QueueDummyAction(fTime, 10);
                    }
                    else if( _iState == _STATE_USERINPUT)
                    {
                        // Insta spin skips the press, so the bonus runs straight through with no
                        // input.
                        if (PhantomUtil.IsMouseButtonUp() || _bInstaSpinEnabled)
                        {
                            //Player has decided to start, start wheel to main game transition
                            _iState = _STATE_TRANSOUT;

                            _sprite_WheelOverlay.SetAnimationFlipped(false);
                            _sprite_WheelOverlay.SetCurrentTile(0);
                            _sprite_WheelOverlay.QueueStopSound(fTime, _assetMap_Game.sample_Wait_Loop_V3);
                            _sprite_WheelOverlay.QueuePlaySound(fTime, _assetMap_Game.sample_DS_RW_Pushtostart_V3);
                            _sprite_PresstoStartBurst.QueueFade(fTime, 0, 1, 0);
                            _sprite_PresstoStartBurst.QueueStartAnimation(fTime);
                            _sprite_WheelOverlay.QueueStartAnimation(fTime);
                            _sprite_WheelBackground.QueueStartAnimation(fTime);
                            _sprite_BlackBoxBackground.QueueFade(fTime, 1, 0, 0);
                            // After 25% of the overlay animation, the wheel and pool sprites fade
                            // out and the static logos fade back in over 250 ms.
                            fTime += _sprite_WheelOverlay.GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.25f;
                            _sprite_WheelBackground.QueueFade(fTime, 1, 0, 250);
                            _sprite_Static_Logo_Pearl.QueueFade(fTime, 0, 1, 250);
                            _sprite_Static_Logo.QueueFade(fTime, 0, 1, 250);
                            _sprite_WheelOverlay.QueueFade(fTime, 1, 0, 250);
                            for (int i = 0; i < _assetMap_Game.list_TransformablePool.Count; i++)
                            {
                                _assetMap_Game.list_TransformablePool[i].QueueFade(fTime, 1, 0, 250);
                            }
                            // The end wait covers the remaining 75% minus 1500 ms. For example, a
                            // 4000 ms animation gives 1000 ms then 1500 ms.
                            fTime += _sprite_WheelOverlay.GetAEComp().GetAnimationDuration(-1, -1, -1f) * 0.75f - 1500;

                            
                            _sprite_Timer.QueueDummyAction(fTime, 0f);
                        }

                    }
                    else if(_iState == _STATE_TRANSOUT)
                    {
                        //Bonus done
                        _iState = _STATE_END;
                        // The end state is terminal; only ResetBonusLogic or BeginBonus leave it.
                        _bIsFinished = true;
                    }
                }
            }

            // Interrupt has an empty body, so this call has no effect.
            Interrupt();

        }

        /// <summary>
        /// Sees if a wheel bonus should be triggered on a spin
        /// </summary>
        /// <param name="reelSet">ReelSet for spin</param>
        public bool ShouldTriggerWheelBonus(HydraReelSet reelSet)
        {
            // The bonus triggers only when the count exactly equals the configured wheel count, so
            // more icons than that do not trigger it.
            return reelSet.GetTotalNumberOfSymbolsOnReels((int)DragonSpinSym.WheelIcon, true) == (int)DragonSpinLogic.Counts.Wheel;
        }

        public string GetFreeGameTypeText()
        {

            if(iFreeGamePick == (int)DragonSpinInternalFreeGamePick.Internal_FreeGameType_RainingWild)
            {
                return "Raining Wilds";
            }
            if (iFreeGamePick == (int)DragonSpinInternalFreeGamePick.Internal_FreeGameType_ReelBlast)
            {
                return "Reel Blast";
            }
            if (iFreeGamePick == (int)DragonSpinInternalFreeGamePick.Internal_FreeGameType_LockingWilds)
            {
                return "Locking Wilds";
            }
            // Super Reel Blast reports the same text as Reel Blast. Unknown picks fall back to
            // Locking Wilds.
            if (iFreeGamePick == (int)DragonSpinInternalFreeGamePick.Internal_FreeGameType_SuperReelBlast)
            {
                return "Reel Blast";
            }
            return "Locking Wilds";
        }
    }
}
