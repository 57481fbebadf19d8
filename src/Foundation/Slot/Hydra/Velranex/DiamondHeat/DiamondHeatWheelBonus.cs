/*
 * Runs a bonus wheel round. It spins to a chosen wedge, plays a wedge flare, then tallies three
 * amounts: the wheel award times a multiplier, the free-spin win, and their sum. The constructor
 * builds every sprite once. InitBonus loads one round's figures and starts the state machine.
 * UpdateWheelBonus then moves through the states in order; each state queues fades, moves and
 * sounds at absolute times and waits on a timer sprite before going on. WheelUpdate and WheelDraw
 * must run every frame to play those queues and draw the layers. IsFinished reports the end, and
 * FadeOutOnDone fades the wheel and slides the total away.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat
{
    /// <summary>
    /// These attributes switch off runtime null, array-bounds and divide-by-zero checks for the
    /// class, so indexes such as the multiplier count given to InitBonus must already be in range.
    /// </summary>
    [Il2CppSetOptionAttribute(Option.NullChecks, false)]
    [Il2CppSetOptionAttribute(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOptionAttribute(Option.DivideByZeroChecks, false)]
    public class DiamondHeatWheelBonus : HydraWheelv2
    {
        /// <summary>
        /// Shared starting mid position for sprites that are placed later by SetMidPosition or by
        /// their own asset; the transition-out panel is set back to it in the outro.
        /// </summary>
        PhantomPoint _CENTER = new PhantomPoint (.5f, .5f);
        const float _FLOAT0 = 0;
        const float _FLOAT1 = 1;
        const float _FLOAT_HALF = .5f;
        /// <summary>
        /// Durations and offsets here are milliseconds, matching PhantomUtil.PhantomGetTimeMS; 500
        /// ms doubles as the usual fade length and step offset in the sequence.
        /// </summary>
        const float _WHEEL_MOVE_SIDE_TIME = 500;
        const float _WHEEL_MOVE_UP_TIME = 0;
        const float _WHEEL_FADE_TIME = 2000;
        /// <summary>
        /// States for UpdateWheelBonus, run in rising order from STATE_INITIAL (or
        /// STATE_INTROBANNER) to STATE_LIMBO, where IsFinished can report the round done.
        /// </summary>
        const int STATE_INTROBANNER = 0;
        const int STATE_INITIAL = 1;
        const int STATE_PLAY_INTRO = 2;
        const int STATE_CLICK_TO_CONTINUE = 3;
        const int STATE_SPIN_WHEEL_CREDIT = 4;
        const int STATE_WHEEL_SPINNING = 5;
        const int STATE_PLAY_WEDGEANIM = 6;
        const int STATE_TALLY_INTRO = 7;
        const int STATE_TALLY_CALCULATIONS = 8;
        const int STATE_TALLY_OUTRO = 9;
        const int STATE_LIMBO = 10;

        public PhantomSprite sprite_WheelPointer;
        public PhantomSprite sprite_WheelBG;
        public PhantomSprite sprite_Wheel_PressToStart;
        PhantomSprite _sprite_USPIN_BANNER;
        public PhantomSprite sprite_Wheel_Centre;
        public PhantomSprite sprite_BonusWheel;
        public PhantomSprite sprite_WheelBorder;
        PhantomSprite _sprite_WedgeAnim;
        PhantomSprite _sprite_Particle_WedgeAnim;
        PhantomSprite _sprite_YouWon_Static;
        PhantomSprite _sprite_YouWon_TransIn;
        PhantomSprite _sprite_YouWon_TransOut;
        PhantomSprite _sprite_YouWon_Shine1;
        PhantomSprite _sprite_YouWon_Shine2;
        PhantomSprite _sprite_YouWon_Shine3;
        PhantomSprite _sprite_YouWon_Fire1;
        PhantomSprite _sprite_YouWon_Fire2;
        PhantomSprite _sprite_YouWon_Fire3;
        PhantomSprite _sprite_Particle_YouWon_Fire1;
        PhantomSprite _sprite_Particle_YouWon_Fire2;
        PhantomSprite _sprite_Particle_YouWon_Fire3;
        PhantomSprite _sprite_Multiplier_Particle;
        PhantomSprite _sprite_Font_WheelAward;
        PhantomSprite _sprite_Font_FGAward;
        PhantomSprite _sprite_Font_TotalAward;
        PhantomSprite _sprite_WheelMultiplier;
        PhantomSprite _sprite_NowPlaying;
        /// <summary>
        /// Never drawn; it serves as the sequence clock. Each state queues a dummy action of some
        /// length, and the next state waits for ActionsComplete. It also carries timed sounds.
        /// </summary>
        PhantomSprite _sprite_DummyTimer = new PhantomSprite ();

        /// <summary>
        /// Five badges, one per multiplier count 0 to 4; InitBonus picks one into
        /// _sprite_WheelMultiplier.
        /// </summary>
        PhantomSprite[] _sprites_MultiplierCount;
        RandomWithoutRepeat _rIWheelClickSampleID;
        CreditAccumulator _accumulator_WheelWin;
        CreditAccumulator _accumulator_Total;
        int[] _iMultiplierStrip;
        int _iCurrentWheelWedge;
        int _iWinningWedgeID;
        int _iWheelState;
        /// <summary>
        /// Multiplier actually applied, one more than the count passed to InitBonus, so a count of
        /// 0 gives x1.
        /// </summary>
        int _iWheelmultiplierCount;
        bool _bPressToStart;
        bool _bSpinning;

        DiamondHeatAssetMap _assetmap;
        long _iFsWinAmount  ;
        /// <summary>
        /// Holds award times bet per line until the tally, then holds the multiplied value.
        /// </summary>
        long _iWheelvalue ;
        /// <summary>
        /// Public; set during the tally to the multiplied wheel value plus the free-spin win.
        /// </summary>
        public long _iTotalValue;
        long _iBetperLine;
        bool _bShowAsCash;
        /// <summary>
        /// These three flags make each block of STATE_TALLY_CALCULATIONS run once per round;
        /// STATE_TALLY_OUTRO clears them.
        /// </summary>
        bool _bWheelvalueUpdate;
        bool _bFSValueUpdate;
        bool _bTotalValueUpdate;
        /// <summary>
        /// Stops the intro banner from restarting every frame; only FadeOutOnDone clears it, since
        /// InitBonus leaves it alone.
        /// </summary>
        bool _bIsBannerPlayed;

        /// <summary>
        /// Builds all sprites, fonts and accumulators once; nothing plays until InitBonus sets a
        /// state.
        /// </summary>
        public DiamondHeatWheelBonus (DiamondHeatAssetMap assets, 
                                      AnimatingAEComposition aeWheelAsset, 
                                      AnimatingAEComposition pointer,
                                      AnimatingAEComposition wheelBG, 
                                      int[] wheelstrips, 
                                      PhantomPoint wheelpos,
                                      AnimatingAEComposition aeWheelBorder)
        {
            _assetmap = assets;

            // Replaced by one of the five count badges in InitBonus.
            _sprite_WheelMultiplier = new PhantomSprite ();

            sprite_BonusWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite (aeWheelAsset, _CENTER, _FLOAT0);

            // The pointer must exist before SetupWheel runs, because SetupWheel passes it to
            // SetWheelPointer.
            sprite_WheelPointer = 
                PhantomSpriteFactory.CreateTextureSprite (_assetmap.texture_Pointer, 
                                                          _assetmap.coordLoader_DiamondHeat.GetMidPoint (18), 
                                                          _FLOAT0);
            sprite_WheelPointer.SetScale (1.55f);
            sprite_WheelBG = PhantomSpriteFactory.CreateAnimatingAECompSprite (wheelBG, _CENTER, _FLOAT0);
            sprite_Wheel_PressToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetmap.aeComp_Wheel_PressToStart, _CENTER, _FLOAT0);
            _sprite_USPIN_BANNER = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetmap.aeComp_USPIN_PressToStart.Clone(), _CENTER, _FLOAT0);
            sprite_Wheel_Centre = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetmap.aeComp_Wheel_Centre, _CENTER, _FLOAT0);

            // The wheel graphic built above becomes the control sprite in SetupWheel.
            SetupWheel (wheelstrips, sprite_BonusWheel);

            sprite_WheelBorder = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeWheelBorder, _CENTER, _FLOAT0);
            _sprite_WedgeAnim = PhantomSpriteFactory.CreateParticleSprite(_assetmap.particle_Wheel_WedgeAward, _CENTER, _FLOAT0, false, false);

            _sprite_Particle_YouWon_Fire1 = PhantomSpriteFactory.CreateParticleSprite (_assetmap.particle_Wheel_Award, _CENTER, _FLOAT0, true, true);
            _sprite_Particle_YouWon_Fire2 = PhantomSpriteFactory.CreateParticleSprite (_assetmap.particle_FG_Award, _CENTER, _FLOAT0, true, true);
            _sprite_Particle_YouWon_Fire3 = PhantomSpriteFactory.CreateParticleSprite (_assetmap.particle_Total_Award, _CENTER, _FLOAT0, true, true);

            _sprite_YouWon_Fire1 = PhantomSpriteFactory.CreateParticleSprite (_assetmap.particle_YouWon_Fire1, _CENTER, _FLOAT0, true, true);
            _sprite_YouWon_Fire2 = PhantomSpriteFactory.CreateParticleSprite (_assetmap.particle_YouWon_Fire2, _CENTER, _FLOAT0, true, true);  
            // Fire2 is centred on the first award particle sprite's mid position.
            _sprite_YouWon_Fire2.SetMidPosition(_sprite_Particle_YouWon_Fire1.GetMidPosition());
            _sprite_YouWon_Fire3 = PhantomSpriteFactory.CreateParticleSprite (_assetmap.particle_YouWon_Fire3, _CENTER, _FLOAT0, true, true);

            _sprite_Multiplier_Particle = PhantomSpriteFactory.CreateParticleSprite (_assetmap.particle_Multiplier, _CENTER, _FLOAT0, true, true).Clone();

            _sprite_YouWon_Shine1 = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetmap.aeComp_YouWon_Shine1, _CENTER, _FLOAT0);
            _sprite_YouWon_Shine2 = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetmap.aeComp_YouWon_Shine2, _CENTER, _FLOAT0);
            _sprite_YouWon_Shine3 = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetmap.aeComp_YouWon_Shine3, _CENTER, _FLOAT0);
            _sprite_YouWon_Static = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetmap.aeComp_YouWon_Static, _CENTER, _FLOAT0);
            _sprite_YouWon_TransOut = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetmap.aeComp_YouWon_TransOut, _CENTER, _FLOAT0);
            _sprite_YouWon_TransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetmap.aeComp_YouWon_TransIn, _CENTER, _FLOAT0);

            _sprite_Font_WheelAward = PhantomSpriteFactory.CreateFontSprite (_assetmap.font_FreeGame_Award, _CENTER, _FLOAT0, string.Empty, 1);
            _sprite_Font_FGAward = PhantomSpriteFactory.CreateFontSprite (_assetmap.font_FreeGame_Award, _CENTER, _FLOAT0, string.Empty, 1);
            _sprite_Font_TotalAward = PhantomSpriteFactory.CreateFontSprite (_assetmap.font_FreeGame_Remaining, _CENTER, _FLOAT0, string.Empty, 1);

            _sprite_Font_FGAward.SetDrawWithinWidth (_assetmap.coordLoader_DiamondHeat.GetRect (14).w);
            _sprite_Font_WheelAward.SetDrawWithinWidth (_assetmap.coordLoader_DiamondHeat.GetRect (15).w);
            _sprite_Font_TotalAward.SetDrawWithinWidth (_assetmap.coordLoader_DiamondHeat.GetRect (16).w);

            _sprite_Font_WheelAward.SetMidPosition (_assetmap.coordLoader_DiamondHeat.GetMidPoint (14));
            _sprite_Font_FGAward.SetMidPosition (_assetmap.coordLoader_DiamondHeat.GetMidPoint (15));
            _sprite_Font_TotalAward.SetMidPosition (_assetmap.coordLoader_DiamondHeat.GetMidPoint (16));


            // Each accumulator counts its value up over time and writes it into the font sprite it
            // wraps; WheelUpdate ticks both every frame.
            _accumulator_WheelWin = new CreditAccumulator (_sprite_Font_WheelAward);
            _accumulator_WheelWin.SetUsesAbbreviatedMoneyString (true);
            _accumulator_Total = new CreditAccumulator (_sprite_Font_TotalAward);  
            _accumulator_Total.SetUsesAbbreviatedMoneyString (true);

            _sprite_NowPlaying = PhantomSpriteFactory.CreateTextureSprite (_assetmap.texture_NowBonusPlay, _assetmap.coordLoader_DiamondHeat.GetMidPoint (12), _FLOAT0);

            // -1 matches no case, so UpdateWheelBonus does nothing until InitBonus has run.
            _iWheelState = -1;
            // Source of pointer click sample indexes; PlayWheelPointerAnimation draws from it, so
            // samples_Wheel_PointerSample must cover its range.
            _rIWheelClickSampleID = new RandomWithoutRepeat (0, 16);
            _sprites_MultiplierCount = new PhantomSprite[5];

            // texture_Watermark_Count must hold at least five textures.
            for (int i = 0; i < _sprites_MultiplierCount.Length; i++) 
            {
                _sprites_MultiplierCount [i] = PhantomSpriteFactory.CreateTextureSprite(_assetmap.texture_Watermark_Count [i], _CENTER, _FLOAT0);
            }
        }

        /// <summary>
        /// Lays out one 12-degree wedge per strip entry, starting half a wedge before 0 so the
        /// first wedge is centred on 0. The first spans 354 to 6, the second 6 to 18, and so on;
        /// thirty entries fill the circle. Each wedge keeps its index and its strip value.
        /// </summary>
        void SetupWheel(int[] wheelStrip, PhantomSprite wheelGraphic)
        {
            float width = 12;
            float halfWidth = width/2f;

            float start = 360 - halfWidth;
            float end;

            for (int i=0; i < wheelStrip.Length; i++)			
            {
                end = GetWheelWedgeEnd(start,width);
                HydraWheelWedge wedge = new HydraWheelWedge(start,end, i, wheelStrip[i]);
                AddWedge(wedge);
                start = end;
            }

            InitialPointerRotation = 50;

            // The wheel graphic becomes the base wheel's control sprite, which the states later
            // fade through GetControlSprite.
            AttachControlSprite(wheelGraphic);
            SetControlVariables(_WHEEL_MOVE_SIDE_TIME,1000,9000,230);
            SetWheelPointer (sprite_WheelPointer, 37f, 170f);
            SlowDownInterpParam = 1.7f;
        }	

        /// <summary>
        /// Runs the base pointer animation, then queues a click at the base class's fTime. The
        /// sample comes from the no-repeat random source, so the same click never plays twice in a
        /// row.
        /// </summary>
        protected override void PlayWheelPointerAnimation()
        {
            base.PlayWheelPointerAnimation ();

            int tempClickSampleID = _rIWheelClickSampleID.GetNextIndex();

            sprite_WheelPointer.QueuePlaySound (fTime, _assetmap.samples_Wheel_PointerSample[tempClickSampleID]);
        }

        /// <summary>
        /// Adds the width and wraps once past 360; for example 354 + 12 = 366 becomes 6. The wrap
        /// happens only once, so starts fed here must stay below 360, as SetupWheel's do.
        /// </summary>
        float GetWheelWedgeEnd(float fStart, float fWidth)
        {
            float end = fStart + fWidth;
            if (end >= 360)
                end = end-360;
            return end;
        }

        /// <summary>
        /// Resets both accumulators and the tally inputs for a new round. The wheel value is award
        /// times bet per line, for example 10 × 50 = 500. WheelmultiplierCount both indexes the
        /// five-entry badge array (so it must be 0 to 4) and, plus one, becomes the multiplier, so
        /// a count of 2 later turns 500 into 1500.
        /// </summary>
        public void InitBonus(int winningWedgeID,
                              long FreeSpinWinAmount,
                              int WheelmultiplierCount,
                              PhantomSprite spriteWheelmultiplier, 
                              long lWheelAward,
                              long betperline,
                              bool ShowAsCash, 
                              bool bInstaSpinsEnabledIn) 
        {
            _accumulator_WheelWin.Reset ();
            _accumulator_Total.Reset ();
            _iWinningWedgeID = winningWedgeID;
            _bPressToStart = false;
            _bSpinning = false;
            _iFsWinAmount = FreeSpinWinAmount;
            _iBetperLine = betperline;
            _iWheelvalue = lWheelAward * _iBetperLine;
            _iWheelmultiplierCount = WheelmultiplierCount + 1;
            _sprite_WheelMultiplier = _sprites_MultiplierCount [WheelmultiplierCount];
            // The badge starts hidden; the intro states fade it in.
            _sprite_WheelMultiplier.SetFadeLevel (0);
            _bShowAsCash = ShowAsCash;
            _accumulator_WheelWin.ShowAsCash = _bShowAsCash;
            _accumulator_Total.ShowAsCash = _bShowAsCash;
            // Entry is at STATE_INITIAL, so this path does not pass through the intro banner
            // state.
            _iWheelState = STATE_INITIAL;
            // With insta spins on, the states that wait for a mouse release move on by themselves.
            bInstaSpinsEnabled = bInstaSpinsEnabledIn;  
        }

        /// <summary>
        /// Called once per frame. Most cases wait for the timer, then queue timed actions and step
        /// to the next state. Queued times are absolute, so one call can schedule several seconds
        /// of animation that WheelUpdate plays out over later frames.
        /// </summary>
        public void UpdateWheelBonus () 
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS();

            switch (_iWheelState) 
            {
            case STATE_INTROBANNER:
                {
                    // The banner and badge are set up on the first frame only.
                    if (!_bIsBannerPlayed) 
                    {
                        _sprite_WheelMultiplier.SetFadeLevel (_FLOAT1);
                        _sprite_WheelMultiplier.SetMidPosition (_assetmap.coordLoader_DiamondHeat.GetMidPoint (11));
                        _sprite_USPIN_BANNER.QueueFade (currentTime, _FLOAT1, _WHEEL_MOVE_SIDE_TIME);
                        _sprite_USPIN_BANNER.QueueStartAnimation(currentTime);
                        _bIsBannerPlayed = true;
                    }

                    // A release (or insta spins) hides the badge and banner and stops the wait
                    // loop, then waits 500 ms before STATE_INITIAL.
                    if (PhantomUtil.IsMouseButtonUp () || bInstaSpinsEnabled) 
                    {
					    _sprite_WheelMultiplier.SetFadeLevel (_FLOAT0);
					    _assetmap.sample_DH_Wait_02.Stop ();
					    _sprite_USPIN_BANNER.QueueFade (currentTime, _FLOAT0, _FLOAT0);
					    _sprite_USPIN_BANNER.StopAnimation();
					    _sprite_DummyTimer.QueueDummyAction(currentTime, _WHEEL_MOVE_SIDE_TIME);
					    _iWheelState = STATE_INITIAL;
                    }
                }
                break;

            case STATE_INITIAL:
                {
                    // The badge sits 0.05 lower in y than layout point 5 and fades in 2.5 s later
                    // over one second.
                    PhantomPoint position = _assetmap.coordLoader_DiamondHeat.GetMidPoint(5);
                    position.y -= 0.05f;

                    // Shows all wheel layers at once, keeps the banner hidden, and waits 2000 ms
                    // before the prompt.
                    _sprite_USPIN_BANNER.QueueFade(currentTime, _FLOAT0, _FLOAT0);
                    GetControlSprite().SetFadeLevel (_FLOAT1);
                    sprite_WheelPointer.SetFadeLevel (_FLOAT1);
                    sprite_WheelBG.SetFadeLevel (_FLOAT1);
                    sprite_Wheel_Centre.SetFadeLevel (_FLOAT1);
                    sprite_WheelBorder.SetFadeLevel (_FLOAT1);
                    _sprite_WheelMultiplier.SetMidPosition (position);
                    _sprite_WheelMultiplier.QueueFade (currentTime + 2500, _FLOAT1, 1000);

                    _sprite_DummyTimer.QueueDummyAction (currentTime, _WHEEL_FADE_TIME); 
                    _iWheelState = STATE_PLAY_INTRO;
                }
                break;

            case STATE_PLAY_INTRO:
                {
                    if (_sprite_DummyTimer.ActionsComplete ()) 
                    {
                        // Plays the voice line and fades in the prompt; its animation starts once
                        // the 500 ms fade ends, and the wait music loops until the press.
                        _assetmap.sample_BTH_VO_TouchandSpin_01.Play ();

                        sprite_Wheel_PressToStart.QueueFade (currentTime, _FLOAT1, _WHEEL_MOVE_SIDE_TIME);
                        sprite_Wheel_PressToStart.QueueStartAnimation (currentTime + _WHEEL_MOVE_SIDE_TIME);
                        _assetmap.sample_DH_Wait_02.Loop ();
                        _sprite_DummyTimer.QueueDummyAction (currentTime, _WHEEL_MOVE_SIDE_TIME);
                        _iWheelState = STATE_SPIN_WHEEL_CREDIT;
                    }
                }
                break;

            case STATE_SPIN_WHEEL_CREDIT:
                {
                    // Input is ignored until the prompt's 500 ms fade has finished.
                    if (_sprite_DummyTimer.ActionsComplete ()) 
                    {
					    if (PhantomUtil.IsMouseButtonUp () || bInstaSpinsEnabled) 
					    {
                            // _bPressToStart stops a later release from starting a second spin.
                            if( !_bPressToStart )
						    {
							    _sprite_NowPlaying.QueueFade (currentTime, 1, _WHEEL_MOVE_SIDE_TIME);
							    sprite_Wheel_PressToStart.QueueFade (currentTime, _FLOAT0, _WHEEL_MOVE_SIDE_TIME);
							    _assetmap.sample_DH_Wait_02.Stop ();
							    _assetmap.sample_DH_fx_ButtonPush_01.Play ();
							    _assetmap.sample_DH_fx_ButtonPush_01.Play ();
							    _bPressToStart = true;
							    // The spin target is one past the winning wedge, wrapping 29 to 0;
							    // with SetupWheel's thirty 12-degree wedges, that is the next
							    // wedge round the circle. For example, winning wedge 29 gives
							    // target 0.
							    int wedgeid = _iWinningWedgeID + 1;

							    if (wedgeid == 30)
								    wedgeid = 0;

							    SpinToWedgeID (wedgeid, true);	
                                _assetmap.sample_DH_TransitionToWheel_01.Stop ();
                                _assetmap.sample_DH_WheelSpinMusic_01.Loop ();
							    // A fixed 9500 ms allowance for the spin; this state machine does
							    // not wait on the wheel's own stop.
							    _sprite_DummyTimer.QueueDummyAction (currentTime, 9500);
							    _iWheelState = STATE_WHEEL_SPINNING;

						    }
					    }
                    }
                }
                break;

            case STATE_WHEEL_SPINNING:
                {
                    // _bSpinning is set only here and cleared in FadeOutOnDone.
                    if (_bSpinning == false) 
                    {
                        _bSpinning = true;
                    }

                    if (_sprite_DummyTimer.ActionsComplete ()) 
                    {
                        // One second after the spin allowance ends, the outro sting starts and the
                        // spin music stops, matching the 1000 ms wait before the flare.
                        _sprite_DummyTimer.QueuePlaySound (currentTime+1000f, _assetmap.sample_DH_OutroTransition_02);
                        _sprite_DummyTimer.QueueStopSound (currentTime+1000f, _assetmap.sample_DH_WheelSpinMusic_01);
                        _sprite_DummyTimer.QueueDummyAction (currentTime, 1000);
                        _iWheelState = STATE_PLAY_WEDGEANIM;
                    }
                }
                break;

            case STATE_PLAY_WEDGEANIM:
                {
                    if (_sprite_DummyTimer.ActionsComplete ()) 
                    {
                        // The wedge flare shows at once, and the tally waits 7000 ms for it.
                        _assetmap.sample_HP_WheelFlare_FX.Play ();
                        _sprite_WedgeAnim.QueueFade (currentTime, 1, 0);
                        _sprite_WedgeAnim.QueueStartAnimation (currentTime);

                        _sprite_DummyTimer.QueueDummyAction (currentTime, 7000);
                        _iWheelState = STATE_TALLY_INTRO;
                    }
                }
                break;

            case STATE_TALLY_INTRO:
                {
                    // Builds the whole win-panel intro in one call by pushing a local copy of the
                    // time forward. With t as now, TransIn fades in and plays from t+500. After
                    // its length plus 1000 ms (call that t1) it fades out, and the static panel
                    // and the three award particles appear. From t2 = t1+500, the first fire and
                    // shine start at t2+500 and the wheel amount shows at t2+1750. The badge moves
                    // from point 5 to 13 at t2+2000, and its burst shows from t2+3000 to t2+4000.
                    if (_sprite_DummyTimer.ActionsComplete ()) 
                    {
                        GetControlSprite ().QueueFade (currentTime, .35f, 1000);
                        _sprite_NowPlaying.QueueFade (currentTime, _FLOAT0, _WHEEL_MOVE_SIDE_TIME);
                        PhantomPoint fromPosition = _assetmap.coordLoader_DiamondHeat.GetMidPoint (5);
                        PhantomPoint toPosition = _assetmap.coordLoader_DiamondHeat.GetMidPoint (13);

                        float fYouWon_TransIn_Length = _sprite_YouWon_TransIn.GetAEComp().GetAnimationDuration (-1, -1, -1);

                        _sprite_WedgeAnim.QueueFade (currentTime, _FLOAT0, _WHEEL_MOVE_SIDE_TIME);
                        _sprite_WedgeAnim.QueueStopAnimation (currentTime + _WHEEL_MOVE_SIDE_TIME);

                        _sprite_YouWon_TransIn.QueueFade (currentTime, _FLOAT1, _WHEEL_MOVE_SIDE_TIME);
                        _sprite_YouWon_TransIn.QueueStartAnimation (currentTime+_WHEEL_MOVE_SIDE_TIME);
                        // Changing the local time only shifts the actions queued after it; the
                        // clock is untouched.
                        currentTime += fYouWon_TransIn_Length + 1000f;

                        _sprite_YouWon_TransIn.QueueFade (currentTime, _FLOAT0, _WHEEL_MOVE_SIDE_TIME);
                        _sprite_YouWon_TransIn.QueueStopAnimation (currentTime);

                        _sprite_YouWon_Static.QueueFade (currentTime, _FLOAT1, _FLOAT0);

                        _sprite_Particle_YouWon_Fire1.QueueFade (currentTime, _FLOAT1, _WHEEL_MOVE_SIDE_TIME);
                        _sprite_Particle_YouWon_Fire2.QueueFade (currentTime, _FLOAT1, _WHEEL_MOVE_SIDE_TIME);
                        _sprite_Particle_YouWon_Fire3.QueueFade (currentTime, _FLOAT1, _WHEEL_MOVE_SIDE_TIME);

                        _sprite_Particle_YouWon_Fire1.QueueStartAnimation (currentTime);
                        _sprite_Particle_YouWon_Fire2.QueueStartAnimation (currentTime);
                        _sprite_Particle_YouWon_Fire3.QueueStartAnimation (currentTime);

                        currentTime += _WHEEL_MOVE_SIDE_TIME;
                        _sprite_YouWon_Fire1.QueueFade (currentTime + _WHEEL_MOVE_SIDE_TIME, _FLOAT1, _FLOAT1);
                        _sprite_YouWon_Fire1.QueueStartAnimation (currentTime + _WHEEL_MOVE_SIDE_TIME);
                        _sprite_YouWon_Fire1.QueuePlaySound (currentTime + _WHEEL_MOVE_SIDE_TIME, _assetmap.sample_FireAnticipation);

                        _sprite_YouWon_Shine1.QueueFade (currentTime + _WHEEL_MOVE_SIDE_TIME, _FLOAT1, _FLOAT1);
                        _sprite_YouWon_Shine1.QueueStartAnimation (currentTime + _WHEEL_MOVE_SIDE_TIME);

                        _sprite_Particle_YouWon_Fire1.QueueFade (currentTime + 750, _FLOAT0, _FLOAT0);
                        _sprite_Particle_YouWon_Fire1.QueueStopAnimation (currentTime + 750);


                        // Shows the unmultiplied wheel value for now; the count-up to the
                        // multiplied figure happens in the next state. One format flag depends on
                        // a bet per line of 100 or more.
                        _sprite_Font_WheelAward.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_iWheelvalue, true, _iBetperLine >= 100, false, 1, _bShowAsCash));
                        _sprite_Font_WheelAward.QueueFade(currentTime + 1750, 1f, _FLOAT0);
                        _sprite_WheelMultiplier.QueueMove (currentTime + _WHEEL_FADE_TIME, fromPosition, toPosition, 1000f);
                        _sprite_WheelMultiplier.QueuePlaySound (currentTime + _WHEEL_FADE_TIME, _assetmap.sample_BTH_LogoMove_01);

                        _sprite_Multiplier_Particle.SetMidPosition (toPosition);
                        _sprite_Multiplier_Particle.QueueFade (currentTime + 3000, _FLOAT1, _FLOAT0);
                        _sprite_Multiplier_Particle.QueueFade (currentTime + 4000, _FLOAT0, _FLOAT0);

                        _sprite_Multiplier_Particle.QueueStartAnimation (currentTime + 3000);
                        _sprite_Multiplier_Particle.QueuePlaySound (currentTime + 3000, _assetmap.sample_BTH_MultiExplode_01);


                        // The timer is queued from t2, so the tally follows the staged intro.
                        _sprite_DummyTimer.QueueDummyAction (currentTime, 3500);
                        _iWheelState = STATE_TALLY_CALCULATIONS;
                    }
                }
                break;
            
            case STATE_TALLY_CALCULATIONS:
                {
                    // All three blocks run in one call, and the state is then left. The flags keep
                    // each block from repeating until the outro clears them.
                    if (_sprite_DummyTimer.ActionsComplete ()) 
                    {
                        if( !_bWheelvalueUpdate )
                        {
                            // The extra win sound plays only when the multiplier is above x1.
                            if( _iWheelmultiplierCount > 1 )
                            {
                                _assetmap.sample_BTH_WheelWinBox1CR_01.Play(); 
                            }
						    // Counts the wheel amount up from its base to the multiplied value
						    // over 1000 ms. With 500 and x3, the accumulator starts at 500 and
						    // adds 1000 to reach 1500. _iWheelvalue now holds 1500, which the
						    // total below uses.
						    long tempvalue = _iWheelvalue;
						    _bWheelvalueUpdate = true;
						    _accumulator_WheelWin.iCurrentValue = tempvalue;
						    _iWheelvalue = _iWheelvalue * _iWheelmultiplierCount;
						    _accumulator_WheelWin.Add (_iWheelvalue - tempvalue, 1000, currentTime);

						    // The badge fades out as the count-up begins.
						    _sprite_WheelMultiplier.QueueFade (currentTime, 0f, 1500f);
                        }

                        if( !_bFSValueUpdate )
                        {
                            _bFSValueUpdate = true;
						    // Each later block moves the local time on by 2000 ms. The free-spin
						    // panel starts at t+2000 with its amount at t+4000, and the total
						    // panel starts at t+4000.
						    currentTime += _WHEEL_FADE_TIME;

						    _sprite_Particle_YouWon_Fire2.QueueFade (currentTime + 750, _FLOAT0, _FLOAT0);
						    _sprite_Particle_YouWon_Fire2.QueueStopAnimation (currentTime + 750);

						    _sprite_YouWon_Fire2.QueueFade (currentTime + _WHEEL_MOVE_SIDE_TIME, .25f, _FLOAT0);
						    _sprite_YouWon_Fire2.QueueStartAnimation (currentTime + _WHEEL_MOVE_SIDE_TIME);

						    _sprite_YouWon_Shine2.QueueFade (currentTime + _WHEEL_MOVE_SIDE_TIME, _FLOAT1, _FLOAT1);
						    _sprite_YouWon_Shine2.QueueStartAnimation (currentTime + _WHEEL_MOVE_SIDE_TIME);
						    _sprite_YouWon_Shine2.QueuePlaySound (currentTime + _WHEEL_MOVE_SIDE_TIME, _assetmap.sample_FireAnticipation);

						    _sprite_Font_FGAward.QueueFade (currentTime + _WHEEL_FADE_TIME, _FLOAT1, 250f);
						    // The free-spin amount is shown as given, with no multiplier.
						    _sprite_Font_FGAward.SetText (HydraUtil.GetFormattedNumberStringFromPennies (_iFsWinAmount, true, _iBetperLine >= 100, false, 1, _bShowAsCash));
                        }

                        if( !_bTotalValueUpdate )
                        {
                            _bTotalValueUpdate = true;
						    currentTime += _WHEEL_FADE_TIME;

						    _sprite_Particle_YouWon_Fire3.QueueFade (currentTime + 750, _FLOAT0, _FLOAT0);
						    _sprite_Particle_YouWon_Fire3.QueueStopAnimation (currentTime + 750);

						    _sprite_YouWon_Fire3.QueueFade (currentTime + _WHEEL_MOVE_SIDE_TIME, _FLOAT1, _FLOAT0);
						    _sprite_YouWon_Fire3.QueueStartAnimation (currentTime);
						    _sprite_YouWon_Fire3.QueuePlaySound (currentTime + _WHEEL_MOVE_SIDE_TIME, _assetmap.sample_FireAnticipation);

						    _sprite_YouWon_Shine3.QueueFade (currentTime + _WHEEL_MOVE_SIDE_TIME, _FLOAT1, _FLOAT1);
						    _sprite_YouWon_Shine3.QueueStartAnimation (currentTime + _WHEEL_MOVE_SIDE_TIME);

						    // Total is the multiplied wheel value plus the free-spin win, for
						    // example 1500 + 2000 = 3500. The total accumulator was reset in
						    // InitBonus, so it counts from zero to this over 1000 ms, starting
						    // 1750 ms into this block's slot.
						    _iTotalValue = _iWheelvalue + _iFsWinAmount;
						    _sprite_Font_TotalAward.SetMidPosition (_assetmap.coordLoader_DiamondHeat.GetMidPoint (16));
						    _sprite_Font_TotalAward.QueueFade (currentTime + 1500, 1f, 0f);
						    _sprite_Font_TotalAward.QueuePlaySound (currentTime + _WHEEL_FADE_TIME, _assetmap.sample_BTH_WheelWinBox1CR_01);

						    _accumulator_Total.Add (_iTotalValue, 1000, currentTime + 1750);
                        }

                        // The 3000 ms timer is queued from the advanced local time, so the outro
                        // waits for both later blocks.
                        _sprite_DummyTimer.QueueDummyAction (currentTime, 3000);
                        _iWheelState = STATE_TALLY_OUTRO;
                    }
                }
                break;

            case STATE_TALLY_OUTRO:
                {
				    // Hides the win-panel layers and the wheel and free-spin amounts, and starts
				    // the transition out at the centre. The total amount stays on screen for
				    // FadeOutOnDone to slide away.
				    if (_sprite_DummyTimer.ActionsComplete ()) 
				    {
					    _sprite_YouWon_TransOut.SetMidPosition (_CENTER);
					    _sprite_YouWon_TransOut.QueueFade (currentTime, _FLOAT1, _FLOAT0);
					    _sprite_YouWon_TransOut.QueueStartAnimation (currentTime);
					    _sprite_Font_WheelAward.QueueFade (currentTime, _FLOAT0, _FLOAT0);
					    _sprite_Font_FGAward.QueueFade (currentTime, _FLOAT0, _FLOAT0);
					    _sprite_YouWon_Static.QueueFade (currentTime, _FLOAT0, _FLOAT0);
					    _sprite_YouWon_Fire1.QueueFade (currentTime, _FLOAT0, _FLOAT0);
					    _sprite_YouWon_Fire2.QueueFade (currentTime, _FLOAT0, _FLOAT0);
					    _sprite_YouWon_Fire3.QueueFade (currentTime, _FLOAT0, _FLOAT0);
					    _sprite_YouWon_Shine1.QueueFade (currentTime, _FLOAT0, _FLOAT0);
					    _sprite_YouWon_Shine2.QueueFade (currentTime, _FLOAT0, _FLOAT0);
					    _sprite_YouWon_Shine3.QueueFade (currentTime, _FLOAT0, _FLOAT0);
                        _sprite_DummyTimer.QueueDummyAction (currentTime, 3000);

                        // Clearing the tally flags lets the next round's tally run again.
                        _bWheelvalueUpdate = false;
                        _bFSValueUpdate = false;
                        _bTotalValueUpdate = false;
					    _iWheelState = STATE_LIMBO;
                        
				    }
            }
            break;
            }    
        }

        /// <summary>
        /// Queues the exit. The wheel layers fade from full to nothing over 1.5 s, while the
        /// transition-out panel and the total slide 0.5 to the right over 750 ms and fade over one
        /// second. The state is left as it was; InitBonus is what starts a new round.
        /// </summary>
        public void FadeOutOnDone() 
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS ();

            GetControlSprite ().QueueFade(currentTime, 1, 0, 1500f);
            _sprite_YouWon_TransOut.QueueMoveFromCurrentPosition (currentTime, 
                new PhantomPoint(_sprite_YouWon_TransOut.GetMidPositionX() + 0.5f, _sprite_YouWon_TransOut.GetMidPositionY()), 750);
            _sprite_YouWon_TransOut.QueueFade(currentTime, 0, 1000f);
            _sprite_Font_TotalAward.QueueMoveFromCurrentPosition (currentTime, 
                new PhantomPoint(_sprite_Font_TotalAward.GetMidPositionX() + 0.5f, _sprite_Font_TotalAward.GetMidPositionY()), 750);

            _assetmap.sample_HP_WheelOutro.Play ();

            _sprite_Font_TotalAward.QueueFade(currentTime, 0, 1000f);
            sprite_WheelPointer.QueueFade (currentTime, 1, 0, 1500f);
            sprite_WheelBG.QueueFade (currentTime, 1, 0, 1500f);
            sprite_Wheel_Centre.QueueFade (currentTime, 1, 0, 1500f);
            sprite_WheelBorder.QueueFade (currentTime, 1, 0, 1500f);
            _bSpinning = false;
            _bIsBannerPlayed = false;
        }

        /// <summary>
        /// True only in STATE_LIMBO once the outro's 3000 ms timer has run out.
        /// </summary>
        public bool IsFinished () 
        {
            if ((_iWheelState == STATE_LIMBO) && (_sprite_DummyTimer.ActionsComplete())) 
            {
                return true;
            }

            else 
            {
                return false;
            }
        }

        /// <summary>
        /// Ticks every queue once per frame; UpdateWheelBonus only schedules work, so nothing it
        /// queues plays unless this runs. The timer is ticked first, and Update() advances the base
        /// wheel's spin and pointer.
        /// </summary>
        public void WheelUpdate ()
        { 
            _sprite_DummyTimer.Update ();

            sprite_WheelPointer.Update ();
            Update ();
            sprite_WheelBG.Update();
            sprite_Wheel_PressToStart.Update ();
            _sprite_USPIN_BANNER.Update();
            sprite_WheelBorder.Update ();

            _sprite_YouWon_Fire1.Update ();
            _sprite_YouWon_Fire2.Update ();
            _sprite_YouWon_Fire3.Update ();

            _sprite_Particle_YouWon_Fire1.Update ();
            _sprite_Particle_YouWon_Fire2.Update ();
            _sprite_Particle_YouWon_Fire3.Update ();

            _sprite_Font_WheelAward.Update ();
            _sprite_Font_FGAward.Update ();
            _sprite_Font_TotalAward.Update ();

            _sprite_WheelMultiplier.Update ();

            _sprite_YouWon_Shine1.Update ();
            _sprite_YouWon_Shine2.Update ();
            _sprite_YouWon_Shine3.Update ();
            _sprite_YouWon_Static.Update ();
            _sprite_YouWon_TransOut.Update ();
            _sprite_YouWon_TransIn.Update ();

            _sprite_WedgeAnim.Update ();
            _sprite_Multiplier_Particle.Update ();

            // Both accumulators are ticked with the penny denomination, cash flag and bet per
            // line, so their count-ups advance and refresh their font text.
            _accumulator_WheelWin.Update (SlotMachineDenominations.PENNY, _bShowAsCash, _iBetperLine);
            _accumulator_Total.Update (SlotMachineDenominations.PENNY, _bShowAsCash, _iBetperLine);
            sprite_Wheel_Centre.Update ();
            _sprite_NowPlaying.Update ();
        }

        /// <summary>
        /// Draws back to front: the background, the wheel, its centre and pointer, then the prompts
        /// and win panel, the amounts, the badge, fire and shine, the effects, and the border last
        /// so it sits over everything. Only the badge chosen in InitBonus is drawn, and the timer
        /// sprite never is.
        /// </summary>
        public void WheelDraw () 
        {
            sprite_WheelBG.Draw ();
            // The base wheel's own draw puts the wedges above the background and under the centre.
            Draw ();
            sprite_Wheel_Centre.Draw ();
            sprite_WheelPointer.Draw ();
            _sprite_USPIN_BANNER.Draw();

            _sprite_NowPlaying.Draw ();
            sprite_Wheel_PressToStart.Draw ();
            _sprite_YouWon_TransIn.Draw ();
            _sprite_YouWon_Static.Draw ();
            _sprite_YouWon_TransOut.Draw ();

            _sprite_Particle_YouWon_Fire1.Draw ();
            _sprite_Particle_YouWon_Fire2.Draw ();
            _sprite_Particle_YouWon_Fire3.Draw ();

            _sprite_Font_WheelAward.Draw ();
            _sprite_Font_FGAward.Draw ();
            _sprite_Font_TotalAward.Draw ();

            _sprite_WheelMultiplier.Draw ();

            _sprite_YouWon_Fire1.Draw ();
            _sprite_YouWon_Fire2.Draw ();
            _sprite_YouWon_Fire3.Draw ();
            _sprite_YouWon_Shine1.Draw ();
            _sprite_YouWon_Shine2.Draw ();
            _sprite_YouWon_Shine3.Draw ();

            _sprite_WedgeAnim.Draw ();
            _sprite_Multiplier_Particle.Draw ();
            sprite_WheelBorder.Draw ();
        }
    }
}
