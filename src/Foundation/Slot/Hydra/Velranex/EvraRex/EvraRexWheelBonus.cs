/*
 * Runs a three-wheel bonus as a timed state machine. Start stores the prize list and amounts,
 * calls Reset, queues the opening transition and enters the intro state. After that, Update must
 * be called every frame. Each frame it advances a hidden timer sprite, and only when that sprite's
 * queued actions are complete does it run the handler for the current state. Each handler sets the
 * next state and queues a dummy action long enough to cover its animations. A prize value of 0
 * moves to wheel 1, -1 moves to wheel 2 through a respin tally, and any other value ends with the
 * credit tally and returns to idle, which IsFinished reports.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class EvraRexWheelBonus
    {
        // Wheel States
        private const int _STATE_IDLE = -1;
        /// <summary>
        /// The numeric order is relied on: ShouldRenderBaseGame treats every value up to
        /// _STATE_PRESS_TO_START as showing the base game, and that includes _STATE_IDLE at -1.
        /// </summary>
        private const int _STATE_INTRO = 0;
        private const int _STATE_PRESS_TO_START = 1;
        private const int _STATE_SPIN = 2;
        private const int _STATE_AWARD = 3;
        private const int _STATE_TALLY = 4;
        private const int _STATE_RESPIN = 5;
        private const int _STATE_FINISH = 6;
        /// <summary>
        /// Starting at idle makes IsFinished true before Start is ever called, and Update's switch
        /// has no idle case, so nothing advances until Start.
        /// </summary>
        private int _iState = _STATE_IDLE;
        private HydraWheelv2 _wheel;
        /// <summary>
        /// This sprite is never drawn and serves only as a clock. Update dispatches on _iState only
        /// when its queued actions are all complete, so every state handler queues a dummy action
        /// on it that covers its own animations.
        /// </summary>
        private PhantomSprite _sprite_Timer = new PhantomSprite();
        private EvraRexTransitionHandler _transitions_Handler;
        private HydraSlotCelebrations _celebrations;
        private PhantomPickemPrizeList _prizes_Wheel;
        private float _fWheelOffset;
        /// <summary>
        /// Eight wedges match the eight colors per wheel in SetupColors and the AE layers 6 to 13
        /// that Reset and SetFadeOnWheelWedges tint.
        /// </summary>
        private const int _iNumOfWedges = 8;
        //Velranex Assets
        private PhantomSprite _sprite_BackGround;
        private PhantomSprite _sprite_WheelPointer;
        private PhantomSprite _sprite_WheelPointer_Trigger;
        private PhantomSprite _sprite_CW_Transition;
        private PhantomSprite _sprite_WheelGlow;
        private PhantomSprite _sprite_WheelCenter;
        private PhantomSprite _sprite_ReSpinTally;
        private PhantomSprite _sprite_ReSpinFont;
        private PhantomSprite _sprite_ReSpinBackGround;
        private PhantomSprite _sprite_ReSpinParticle;
        private bool _bInstaSpinsEnabled = false;
        /// <summary>
        /// Indexed as [_icurrentWheelActive][iPrizeType], so iPrizeType must lie in 0 to 7.
        /// </summary>
        private PhantomColor[][] _colors_Awards = new PhantomColor[3][]; // per wheel, per award
        private int _icurrentWheelActive = 0; // 0 == Ba, 1 == CW, 2 == Respins
        /// <summary>
        /// Index into _prizes_Wheel.prizes. It advances only after a 0 or -1 prize, so each
        /// follow-up spin reads the next entry, and the list needs one more entry after every such
        /// value.
        /// </summary>
        private int _iPrizeTracker = 0;
        //Velranex Class Assets
        private CreditAccumulator            _creditAccum_Respin; //Used to Tally the Wheel Respin for Velranex
        private PhantomSprite[]              _sprites_Wheels = new PhantomSprite[3];
        private PhantomColor[]               _colors_CW_Wedges = new PhantomColor[8];
        private PhantomColor[]               _colors_CW_WedgesGrey = new PhantomColor[8];
        /// <summary>
        /// Together with the next field, this lets Update flash the pointer trigger each time the
        /// spinning wheel enters a new wedge.
        /// </summary>
        private int                          _iPrevious_Wedge = 0;
        private float _fPreviousEnteringWedgeTime = 0;
        public long _lRespinAwardAmount = 0;
        public long _lCreditWheelWinAmount = 0;
        public long _lBetPerLine = 0;
        private PhantomTexture _texture_WheelCenter;
        private PhantomTexture _texture_WheelCWCenter;
        /// <summary>
        /// Extra delay before the press-to-start prompt in UpdateIntro. It is 0 on the first intro,
        /// and UpdateAward and UpdateReSpin set it to 500 so their smoke transition can play first.
        /// </summary>
        private float _fDelayBeforePressToStart = 0;
        //Velranex Sounds
        private PhantomSample _sample_Transition;
        private PhantomSample _sample_TransitionOut;
        private PhantomSample _sample_Loop;
        private PhantomSample _sample_CreditsStop;
        private PhantomSample _sample_FeatureStop;
        private PhantomSample _sample_RespinStop;
        private PhantomSample _sample_Touch;
        private PhantomSample _sample_WaitLoop;
        private PhantomSample _sample_ReSpinWaitLoop;
        private PhantomSample _sample_RespinTouch;
        private PhantomSample _sample_RespinLoop;
        private PhantomSample _sample_SpinUp;
        private PhantomSample _sample_RespinSmoke;
        private PhantomSample _sample_CreditsSmoke;
        private PhantomSample _sample_WheelTransOut;
        // Colors
        private PhantomColor _color_NormalWedge;
        private PhantomColor _color_GreyWedge;

        /// <summary>
        /// Stores assets and samples, builds the respin accumulator on the respin font sprite, then
        /// builds colors and the wheel. SetupColors must run before any Start, because Reset reads
        /// _colors_CW_Wedges and _color_NormalWedge.
        /// </summary>
        public EvraRexWheelBonus(EvraRexAssetMap assetMap,EvraRexTransitionHandler transitions_Handler, HydraSlotCelebrations celebrations, bool bInstaSpinEnabled, bool bShowAsCash = false)
        {
            _transitions_Handler = transitions_Handler;
            _celebrations = celebrations;
            _sample_Transition = assetMap.sample_AL_Wheel_TransIn;
            _sample_Loop = assetMap.sample_AL_Wheel_Loop;
            _sample_CreditsStop = assetMap.sample_AL_Wheel_Credits_Stop;
            _sample_FeatureStop = assetMap.sample_AL_Wheel_Stop_Bonus;
            _sample_RespinStop = assetMap.sample_AL_Wheel_Stop_Respin;
            _sample_Touch = assetMap.sample_AL_Wheel_Touch;
            _sample_WaitLoop = assetMap.sample_AL_Wheel_WaitLoop;
            _sample_ReSpinWaitLoop = assetMap.sample_AL_Wheel_Respin_WaitLoop;
            _sample_RespinTouch = assetMap.sample_AL_Wheel_Respin_Touch;
            _sample_SpinUp = assetMap.sample_AL_Wheel_SpinUp;
            _sample_TransitionOut = assetMap.sample_AL_Transition;
            _sample_RespinLoop = assetMap.sample_AL_Wheel_Respin_Loop;
            _sample_RespinSmoke = assetMap.sample_Wheel_Respin_PurpleSmoke;
            _sample_CreditsSmoke = assetMap.sample_Wheel_Credits_PurpleSmoke;
            _sample_WheelTransOut = assetMap.sample_AL_Wheel_TransOut;

            _bInstaSpinsEnabled = bInstaSpinEnabled;

            _sprites_Wheels[0] = assetMap.sprite_WheelOne;
            _sprites_Wheels[1] = assetMap.sprite_WheelTwo;
            _sprites_Wheels[2] = assetMap.sprite_WheelThree;
            _sprite_BackGround = assetMap.sprite_WheelBackground;
            _sprite_WheelPointer = assetMap.sprite_Indicator;
            _sprite_WheelPointer_Trigger = assetMap.sprite_Indicator_Trigger;
            _sprite_CW_Transition = assetMap.sprite_Wheel_ParticleTrans;
            _sprite_WheelCenter = assetMap.sprite_WheelCenter;
            _sprite_WheelGlow = assetMap.sprite_Wheel_Glow;
            _sprite_ReSpinTally = assetMap.sprite_RespinTally;
            _sprite_ReSpinFont = assetMap.sprite_RespinTally_Font;
            _sprite_ReSpinParticle = assetMap.sprite_RespinsGlow;
            _sprite_ReSpinBackGround = assetMap.sprite_Respin_Background;
            _sprite_ReSpinBackGround.SetXScale(32f);
            _sprite_ReSpinBackGround.SetYScale(32f);

            // The accumulator renders its running total into _sprite_ReSpinFont, which is how the
            // respin tally becomes visible.
            _creditAccum_Respin = new CreditAccumulator(_sprite_ReSpinFont);
            _creditAccum_Respin.AttachBangupAndStinger(assetMap.sample_AL_Wheel_Respin_CreditTally_Loop,assetMap.sample_AL_Wheel_Respin_CreditTally_Stop);
            _creditAccum_Respin.ShowAsCash = bShowAsCash;
            _creditAccum_Respin.SetUsesAbbreviatedMoneyString(true);
            // Reset restores the first center texture, and UpdateAward swaps to the second when
            // play moves to wheel 1.
            _texture_WheelCenter = assetMap.GetPhantomTextureFromJSON("Wheel_Center");
            _texture_WheelCWCenter = assetMap.GetPhantomTextureFromJSON("Wheel_CW_Center");

            SetupColors(assetMap);
            SetupHydraWheel(assetMap);
        }

        // Short hand macro for determining whether to render the basegame layer or not
        public bool ShouldRenderBaseGame
        {
            // For example, the intro (0) and press-to-start (1) states give true, while spin (2)
            // and every later state give false.
            get { return _iState <= _STATE_PRESS_TO_START; }
        }
        public bool IsFinished
        {
            // Becomes true one timer expiry after UpdateCredit, when the finish case sets idle.
            get { return _iState == _STATE_IDLE; }
        }
        // Sets the colors - place the colors on to the JSON layers in the spritesheet
        private void SetupColors(EvraRexAssetMap assetMap)
        {
            // Each of the three wheels gets eight colors, one per wedge ID, and UpdateAward uses
            // them to tint the glow for the winning prize type.
            for (int wheel = 0; wheel < _sprites_Wheels.Length; wheel++)
            {
                _colors_Awards[wheel] = new PhantomColor[8];
                if(wheel == 0) //Ba Wheel
                {
                    _colors_Awards[wheel][0] = assetMap.CreateColor(41, 217, 0, 255); //Ba
                    _colors_Awards[wheel][1] = assetMap.CreateColor(255, 0, 226, 255); //La
                    _colors_Awards[wheel][2] = assetMap.CreateColor(41, 217, 0, 255); //Ba
                    _colors_Awards[wheel][3] = assetMap.CreateColor(255, 179, 29, 255); //Lo
                    _colors_Awards[wheel][4] = assetMap.CreateColor(41, 217, 0, 255); //Ba
                    _colors_Awards[wheel][5] = assetMap.CreateColor(27, 110, 255, 255); //Ma
                    _colors_Awards[wheel][6] = assetMap.CreateColor(41, 217, 0, 255); //Ba
                    _colors_Awards[wheel][7] = assetMap.CreateColor(225, 75, 75, 255); //Bon
                }
                else if(wheel == 1) // CW Wheel
                {
                    _colors_Awards[wheel][0] = assetMap.CreateColor(37, 81, 247, 255); // CW Blue
                    _colors_Awards[wheel][1] = assetMap.CreateColor(21, 228, 196, 255); // CW Green
                    _colors_Awards[wheel][2] = assetMap.CreateColor(250, 31, 21, 255); // CW Red
                    _colors_Awards[wheel][3] = assetMap.CreateColor(51, 239, 122, 255); // CW Grass
                    _colors_Awards[wheel][4] = assetMap.CreateColor(192, 10, 245, 255); // CW Purple
                    _colors_Awards[wheel][5] = assetMap.CreateColor(22, 229, 212, 255); // CW Cyan
                    _colors_Awards[wheel][6] = assetMap.CreateColor(255, 0, 245, 255); // CW Pink
                    _colors_Awards[wheel][7] = assetMap.CreateColor(0, 225, 247, 255); // CW Blizzard Blue
                }
                else //Respins
                {
                    _colors_Awards[wheel][0] = assetMap.CreateColor(27, 110, 255, 255); //Ma
                    _colors_Awards[wheel][1] = assetMap.CreateColor(225, 75, 75, 255); //Bon
                    _colors_Awards[wheel][2] = assetMap.CreateColor(255, 0, 226, 255); //La
                    _colors_Awards[wheel][3] = assetMap.CreateColor(225, 75, 75, 255); //Bon
                    _colors_Awards[wheel][4] = assetMap.CreateColor(27, 110, 255, 255); //Ma
                    _colors_Awards[wheel][5] = assetMap.CreateColor(225, 75, 75, 255); //Bon
                    _colors_Awards[wheel][6] = assetMap.CreateColor(255, 0, 226, 255); //La
                    _colors_Awards[wheel][7] = assetMap.CreateColor(225, 75, 75, 255); //Bon
                }
            }

            // We duplicated the CW wheel pointers to tint their colors, 
            // So we need to set the colors again here...
            _colors_CW_Wedges[0] = assetMap.CreateColor(37, 81, 247, 255); // CW Blue
            _colors_CW_Wedges[1] = assetMap.CreateColor(21, 228, 196, 255); // CW Green
            _colors_CW_Wedges[2] = assetMap.CreateColor(250, 31, 21, 255); // CW Red
            _colors_CW_Wedges[3] = assetMap.CreateColor(51, 239, 122, 255); // CW Grass
            _colors_CW_Wedges[4] = assetMap.CreateColor(192, 10, 245, 255); // CW Purple
            _colors_CW_Wedges[5] = assetMap.CreateColor(22, 229, 212, 255); // CW Cyan
            _colors_CW_Wedges[6] = assetMap.CreateColor(255, 0, 245, 255); // CW Pink
            _colors_CW_Wedges[7] = assetMap.CreateColor(0, 225, 247, 255); // CW Blizzard Blue

            // Dimmed copies of the wheel 1 wedge colors: each channel is multiplied by 0.35 and
            // alpha is kept at 1, so a channel of 1.0 becomes 0.35. SetFadeOnWheelWedges applies
            // these to losing wedges.
            for( int color = 0 ; color < _colors_CW_WedgesGrey.Length; color++ )
            {
                _colors_CW_WedgesGrey[color] = new PhantomColor(_colors_CW_Wedges[color].r * .35f, _colors_CW_Wedges[color].g * .35f, _colors_CW_Wedges[color].b * .35f,1);
            }

            // White leaves a layer's art untinted, and the grey uses the same 0.35 factor as the
            // dimmed wheel 1 colors.
            _color_NormalWedge = new PhantomColor(1, 1, 1, 1);
            _color_GreyWedge = new PhantomColor(.35f, .35f, .35f, 1);
        }
        // Setup of the wheel hitspace
        private void SetupHydraWheel(EvraRexAssetMap assetMap)
        {
            _wheel = new HydraWheelv2();
            // 45 degrees is 360 divided by the eight wedges.
            float fPieWedgeSize = 45;
            float fStart = fPieWedgeSize * 0.5f; // We start from the position of the needle instead of dead center otherwise you may see a few px showing pass the needle
            float fEnd = 0;
            // The first wedge starts at 337.5 and ends at 22.5, so it is centred on 0.
            float fClockStart = 360 - fStart; //Don't want the Start & End to be the same point otherwise there will be 2 wedges over each other
            float fSpinUpTime = assetMap.sample_AL_Wheel_SpinUp.GetSampleLength();
            _fWheelOffset = 0f;

            // Traced: wedge 0 spans 337.5 to 22.5, wedge 1 spans 22.5 to 67.5, and so on until
            // wedge 7 spans 292.5 to 337.5. IDs 0 to 7 are the prize types that UpdateSpin passes
            // to SpinToWedgeID.
            for (int i = 0; i < _iNumOfWedges; i++)
            {
                // The modulo wraps the first end, 337.5 + 45 = 382.5, to 22.5. Later ends stay
                // under 360.
                fEnd = HydraUtil.Mod(fClockStart + fPieWedgeSize, 360);
                _wheel.AddWedge(new HydraWheelWedge(fClockStart, fEnd, i, 0));
                fClockStart = fEnd;
            }

            _wheel.AttachControlSprite(_sprites_Wheels[_icurrentWheelActive]);
            // The spin-up sample length is passed in as one of the control values, so the wheel's
            // timing is tied to that sound.
            _wheel.SetControlVariables(250, 250, fSpinUpTime, 100);
            _wheel.SetGraphicalRotationOffset(0);
            _wheel.SetRotationToDegree(_fWheelOffset);
            _wheel.SetNeedleLocationOffset(0);
            _wheel.SetInstaSpinsEnabled(_bInstaSpinsEnabled);
        }

        // Start the wheel and set all the params
        public void Start(PhantomPickemPrizeList prize_List, long lBetPerLine, long lRespinWinAmount, long lTotalWinAmount)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            _prizes_Wheel = prize_List;
            _transitions_Handler.TransitionSample = _sample_Transition;
            // These must be reset before Reset, because Reset attaches the sprite chosen by
            // _icurrentWheelActive.
            _icurrentWheelActive = 0;
            _iPrizeTracker = 0;

            _lCreditWheelWinAmount = lTotalWinAmount;
            _lBetPerLine = lBetPerLine;

            _lRespinAwardAmount = lRespinWinAmount; 
            _transitions_Handler.TouchSample = _sample_Touch;
            _transitions_Handler.WaitLoopSample = _sample_WaitLoop;

            Reset();

            // The intro state handler runs only after the duration that DoTransition returns has
            // elapsed on the timer.
            _sprite_Timer.QueueDummyAction(fTime, _transitions_Handler.DoTransition(fTime));

            _iState = _STATE_INTRO;
        }

        // Reset all variables and attachment sprites
        private void Reset()
        {
            // Hides every wheel element and returns the rotation to 0. It also clears any greying
            // left on the wedge layers from a previous bonus by re-tinting them.
            _wheel.AttachControlSprite(_sprites_Wheels[_icurrentWheelActive]);
            _sprite_BackGround.SetFadeLevel(0);
            _sprite_WheelPointer.SetFadeLevel(0);
            _sprite_WheelPointer_Trigger.SetFadeLevel(0);
            _sprite_WheelGlow.SetFadeLevel(0);
            _sprite_WheelCenter.SetFadeLevel(0);
            _wheel.SetRotationToDegree(0);
            _wheel.SetGraphicalRotationOffset(0);
            _sprite_WheelCenter.SetPhantomTexture(_texture_WheelCenter);
            _sprite_WheelCenter.SetScale(1.3f);
            _fDelayBeforePressToStart = 0;

            for (int asset = 0; asset < _sprites_Wheels.Length; asset++)
            {
                // GetLayer, as SetFadeOnWheelWedges reads the wedges: it holds every layer asked for.
                AnimatingAEComposition layers = _sprites_Wheels[asset].GetAEComp();
                // Layer index minus 6 is the wedge ID, so layers 6 to 13 map to wedges 0 to 7.
                // SetFadeOnWheelWedges uses the same mapping.
                for (int wedge = 6; wedge <= 13; wedge++)
                {
                    if(asset ==1)
                    {
                        // On wheel 1, wedge layers get their own color and the matching number
                        // layer 8 above is set to white. Each layer receives a clone, not the
                        // shared array entry.
                        layers.GetLayer(wedge).SetColorForLayer(_colors_CW_Wedges[wedge - 6].Clone());
                        layers.GetLayer(wedge + 8).SetColorForLayer(_color_NormalWedge.Clone()); //This will be the Wheel Number layers in the Wheel AE file
                    }
                    else
                    {
                        layers.GetLayer(wedge).SetColorForLayer(_color_NormalWedge.Clone());
                    }
                }
                _sprites_Wheels[asset].SetFadeLevel(0);
            }
        }
        // An update call is made every frame - you should feed this in via Unity's update loop
        public void Update()
        {
            // The timer is advanced first so that ActionsComplete reflects this frame's time.
            _sprite_Timer.Update();

            if(_sprite_Timer.ActionsComplete())
            {
                // Each handler changes _iState and queues a new wait on the timer, so at most one
                // handler runs per completed wait.
                switch (_iState)
                {
                    case _STATE_INTRO:
                        UpdateIntro();
                        break;

                    case _STATE_PRESS_TO_START:
                        UpdatePressToStart();
                        break;

                    case _STATE_SPIN:
                        UpdateSpin();
                        break;

                    case _STATE_AWARD:
                        UpdateAward();
                        break;

                    case _STATE_TALLY:
                        UpdateCredit();
                        break;
                    case _STATE_RESPIN:
                        UpdateReSpin();
                        break;
                    case _STATE_FINISH:
                        // Only one more frame passes here, after UpdateCredit's tally and
                        // transition have finished.
                        _iState = _STATE_IDLE;
                        break;
                }
            }


            // While the respin tally is still counting during an intro, a press or insta-spins
            // skips it. Queued respin fades are cleared, both counters jump to their totals, the
            // overlay is shown fully, a shorter fade-out and smoke sequence is queued, and the
            // timer wait drops from UpdateReSpin's 4500 ms to 3000 ms.
            if( _iState == _STATE_INTRO )
            {
                if( _creditAccum_Respin.IsAdjusting() && ( PhantomUtil.IsMouseButtonDown() || _bInstaSpinsEnabled ) )
                {
                    float fTime = PhantomUtil.PhantomGetTimeMS();

                    _sprite_ReSpinFont.ClearActionsQueue();
                    _sprite_ReSpinTally.ClearActionsQueue();
                    _sprite_CW_Transition.ClearActionsQueue();
                    _sprite_ReSpinParticle.ClearActionsQueue();
                    _sprite_ReSpinBackGround.ClearActionsQueue();

                    _celebrations.AwardRemainingCredits();
                    _celebrations.UpdateAccumulator(); //for Hydra celebrations
                    _creditAccum_Respin.AwardRemainingCredits();
                    // One immediate update makes the font show the final total on this frame.
                    _creditAccum_Respin.Update(SlotMachineDenominations.PENNY, _creditAccum_Respin.ShowAsCash, (long)0);

                    _sprite_ReSpinTally.SetFadeLevel(1f);
                    _sprite_ReSpinFont.SetFadeLevel(1f);
                    _sprite_ReSpinParticle.SetFadeLevel(1f);
                    _sprite_ReSpinBackGround.SetFadeLevel(.5f);
                    _sprite_ReSpinParticle.StartAnimation();

                    _sprite_ReSpinFont.QueueFade(fTime + 2000, 1, 0, 500);
                    _sprite_ReSpinTally.QueueFade(fTime + 2000, 1, 0, 500);
                    _sprite_ReSpinParticle.QueueStopAnimation(fTime + 1500);
                    _sprite_ReSpinBackGround.QueueFade(fTime + 2000, .5f, 0, 500);
                    // The smoke fades in at +2500 and starts fading out at +3100, so it is still
                    // on screen when the 3000 ms wait ends and UpdateIntro swaps the wheel in.
                    _sprite_CW_Transition.QueueFade(fTime + 2500, 0, 1, 500);
                    _sprite_CW_Transition.QueuePlaySound(fTime + 2500, _sample_RespinSmoke);
                    _sprite_CW_Transition.QueueFade(fTime + 2500 + 600 , 1, 0, 500);

                    _sprite_Timer.ClearActionsQueue();
                    _sprite_Timer.QueueDummyAction(fTime, 3000);
                }
            }
            // This runs every frame, outside the timer gate, while the award state waits for the
            // spin to settle. Each time the wheel enters a different wedge, the trigger pointer is
            // shown and then hidden again shortly after.
            if(!_wheel.IsStopped() && _iState == _STATE_AWARD)
            {
                if(_iPrevious_Wedge != _wheel.GetCurrentWedgeID())
                {
                    // The flash length is half the time spent in the previous wedge, snapped to 20
                    // ms when under 50 and to 50 ms otherwise. For example, 80 ms between wedges
                    // gives 40, so a 20 ms flash, and 200 ms gives 100, so a 50 ms flash.
                    float increment = PhantomUtil.PhantomGetTimeMS() - _fPreviousEnteringWedgeTime;
                    increment *= .5f;
                    increment = increment < 50f? 20 : 50;
                    _sprite_WheelPointer_Trigger.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 1,0);
                    _sprite_WheelPointer_Trigger.QueueFade(PhantomUtil.PhantomGetTimeMS() + increment, 1,0,0);
                    _fPreviousEnteringWedgeTime = PhantomUtil.PhantomGetTimeMS();
                }
                // Kept up to date every frame, starting from the wedge recorded in UpdateSpin, so
                // each change triggers exactly once.
                _iPrevious_Wedge = _wheel.GetCurrentWedgeID();
            }
            // These updates run every frame regardless of state, so queued fades and counters keep
            // moving while the timer is waiting.
            _sprite_ReSpinBackGround.Update();
            _sprite_ReSpinParticle.Update();
            _celebrations.UpdateAccumulator();
            _creditAccum_Respin.Update(SlotMachineDenominations.PENNY, _creditAccum_Respin.ShowAsCash, (long)0);

            // Do updates
            _sprite_BackGround.Update();
            _wheel.Update();
            _sprite_WheelPointer.Update();
            _sprite_WheelPointer_Trigger.Update();
            _sprite_CW_Transition.Update();
            _sprite_WheelCenter.Update();
            _sprite_WheelGlow.Update();
            _sprite_ReSpinTally.Update();
            _sprite_ReSpinFont.Update();
        }
        // Another render call to be feed in via Unity's Update LateUpdate or OnGUI loop
        public void Render()
        {
            // Drawn back to front: the background, the wheel and its pointers, the glow and
            // center, then the respin overlay, with the smoke transition on top of everything.
            _sprite_BackGround.Draw();

            _wheel.Draw();
            _sprite_WheelPointer.Draw();
            _sprite_WheelPointer_Trigger.Draw();
            _sprite_WheelGlow.Draw();
            _sprite_WheelCenter.Draw();

            _sprite_ReSpinBackGround.Draw();
            _sprite_ReSpinParticle.Draw();
            _sprite_ReSpinTally.Draw();
            _sprite_ReSpinFont.Draw();
            _sprite_CW_Transition.Draw();
        }

        /// <summary>
        /// Entered after a -1 prize. It sets the state back to intro right away, so the skip branch
        /// in Update is live while the tally plays. Timeline: fade in over 0 to 500, count up over
        /// 1000 ms from 500, fade out at 3500, smoke at 4000, and the timer ends at 4500.
        /// </summary>
        private void UpdateReSpin()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fPropagating_Time = 0;
            _iState = _STATE_INTRO;
            // Clears the previous total so that each respin tally counts up from zero.
            _creditAccum_Respin.Reset();
            
            _sprite_ReSpinBackGround.QueueFade(fTime, 0, .5f, 500);
            _sprite_ReSpinParticle.QueueFade(fTime, 0, 1, 500);
            _sprite_ReSpinFont.QueueFade(fTime, 0, 1, 500);
            _sprite_ReSpinTally.QueueFade(fTime, 0, 1, 500);
            fPropagating_Time += 500;

            // Both counters get the same amount, duration and start time, so the celebration and
            // the on-wheel tally stay in step.
            _celebrations.DoPrePayCountup(_lRespinAwardAmount, 1000, fTime + fPropagating_Time); //for Hydra celebrations
            _creditAccum_Respin.Add(_lRespinAwardAmount, 1000f, fTime + fPropagating_Time);//for Velranex Celebrations(though it just handles the Alpha so the Tally Sprite is visible when the tally goes)
            _sprite_ReSpinParticle.QueueStartAnimation(fTime + fPropagating_Time); // Turn this on to start the spinning particle
            fPropagating_Time += 3000;

            _sprite_ReSpinFont.QueueFade(fTime + fPropagating_Time, 1, 0, 500);
            _sprite_ReSpinTally.QueueFade(fTime + fPropagating_Time, 1, 0, 500);
            _sprite_ReSpinBackGround.QueueFade(fTime + fPropagating_Time, .5f,0,500);
            _sprite_ReSpinParticle.QueueStopAnimation(fTime + 2500); // Turn this off to stop the spinning particle celebration
            fPropagating_Time += 500;

            _sprite_CW_Transition.QueueFade(fTime + fPropagating_Time, 0, 1, 500);
            _sprite_CW_Transition.QueueFade(fTime + fPropagating_Time + 600 , 1, 0, 500);
            _sprite_CW_Transition.QueuePlaySound(fTime + fPropagating_Time, _sample_RespinSmoke);
            fPropagating_Time += 500;

            // Read by the next UpdateIntro so the prompt appears 500 ms after the smoke.
            _fDelayBeforePressToStart = 500;
            _sprite_Timer.QueueDummyAction(fTime, fPropagating_Time);
        }

        /// <summary>
        /// Reached for every prize value other than 0 and -1. Only a positive value shows the tally
        /// screen, which is followed by 3000 ms. The closing transition always runs, and the timer
        /// covers both before the finish state goes idle.
        /// </summary>
        private void UpdateCredit()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fPropagating_Time = 0;
            _iState = _STATE_FINISH;

            if (_prizes_Wheel.prizes[_iPrizeTracker].iPrizeValue > 0)
            {
                // The transition sample is switched before DoTransition below, so that the closing
                // transition plays the out sound and not the intro sound.
                _transitions_Handler.TransitionSample = _sample_TransitionOut;
                _sample_WheelTransOut.Play();
                fPropagating_Time += _transitions_Handler.DoTallyScreen(fTime, true, _lCreditWheelWinAmount, _lBetPerLine, _prizes_Wheel.prizes[_iPrizeTracker].iPrizeValue) + 3000;
            }

            fPropagating_Time += _transitions_Handler.DoTransition(fTime + fPropagating_Time);
            _sprite_Timer.QueueDummyAction(fTime, fPropagating_Time);
        }

        /// <summary>
        /// Runs once the wait from UpdateSpin expires. It stops the spin sounds, tints the glow
        /// with the wheel's color for the prize type, and greys the losing wedges. It then branches
        /// on the prize value, and every branch first shows the result for 1500 ms.
        /// </summary>
        private void UpdateAward()
        {
            long lPrizeAmount = _prizes_Wheel.prizes[_iPrizeTracker].iPrizeValue;
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fPropagating_Time = 0;

            _sample_SpinUp.Stop();

            // Wheels 1 and 2 use the respin loop and wheel 0 uses the normal loop, matching the
            // sound that UpdatePressToStart started.
            if(_icurrentWheelActive == 2 || _icurrentWheelActive == 1)
            {
                _sample_RespinLoop.SetFadeOut(250);
            }
            else
            {
                _sample_Loop.SetFadeOut(250);
            }
            
            _sprite_WheelGlow.GetAEComp().GetLayer(0).SetColorForLayer(_colors_Awards[_icurrentWheelActive][_prizes_Wheel.prizes[_iPrizeTracker].iPrizeType]);
            _sprite_WheelGlow.SetFadeLevel(1);
            SetFadeOnWheelWedges(_prizes_Wheel.prizes[_iPrizeTracker].iPrizeType);

            fPropagating_Time += 1500;

            // Traced: smoke fades in from 1500 to 2000, the center texture and scale change at
            // 2000 while the smoke covers them, the smoke fades out from 2100, and the wait ends
            // at 1500 + 566 = 2066 ms. After that, UpdateIntro attaches wheel 1.
            if (lPrizeAmount == 0 )
            { 
                // CW Respin
                _iPrizeTracker++;
                _icurrentWheelActive = 1;
                _sample_CreditsStop.Play();
                _iState = _STATE_INTRO;
                _transitions_Handler.TouchSample = _sample_RespinTouch;
                _transitions_Handler.WaitLoopSample = _sample_ReSpinWaitLoop;

                _sprite_CW_Transition.QueueFade(fTime + fPropagating_Time, 0, 1, 500);
                _sprite_CW_Transition.QueueFade(fTime + fPropagating_Time + 600, 1, 0, 500);
                _sprite_CW_Transition.QueuePlaySound(fTime + fPropagating_Time, _sample_CreditsSmoke);
                _sprite_WheelCenter.QueueChangeTexture(fTime + fPropagating_Time + 500, _texture_WheelCWCenter);
                _sprite_WheelCenter.QueueScale(fTime + fPropagating_Time + 500, 1f, 1.4f, 0);

                _fDelayBeforePressToStart = 500;

                fPropagating_Time += 300 + 266; 
            }
            else if(lPrizeAmount == -1)
            { 
                // Ba Respin
                _iPrizeTracker++;
                _icurrentWheelActive = 2;
                _sample_RespinStop.Play();
                _transitions_Handler.TouchSample = _sample_RespinTouch;
                _transitions_Handler.WaitLoopSample = _sample_ReSpinWaitLoop;
                _iState = _STATE_RESPIN;
            }
            else
            { 
                // Base Game
                _icurrentWheelActive = 0;
                _sample_FeatureStop.Play();
                _iState = _STATE_TALLY;
            }

            // The wait is measured from now, so the next state starts fPropagating_Time after this
            // call.
            _sprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fPropagating_Time);
        }

        // Sets fade on the wheel wedges
        private void SetFadeOnWheelWedges(int iPrizeType)
        {
            int ilayerEnd = _icurrentWheelActive == 1 ? 13 : 13;
            int ilayerStrt = _icurrentWheelActive == 1 ? 6 : 6;
            AnimatingAEComposition aeComp = _sprites_Wheels[_icurrentWheelActive].GetAEComp();

            for (int i = ilayerStrt; i <= ilayerEnd; i++)
            {
                if( _icurrentWheelActive == 1 )
                {
                    if(i - 6 != iPrizeType)
                    {
                        PhantomAfterEffectsLayer layer = aeComp.GetLayer(i);
                        layer.SetColorForLayer(_colors_CW_WedgesGrey[i -6].Clone());
                        layer = aeComp.GetLayer(i + 8);
                        layer.SetColorForLayer(_color_GreyWedge.Clone());
                    }
                }
                else if(i - 6 != iPrizeType)
                {
                    PhantomAfterEffectsLayer layer = aeComp.GetLayer(i);
                    layer.SetColorForLayer(_color_GreyWedge.Clone());
                }
            }
        }

        // Spin state
        private void UpdateSpin()
        {
            // The prize type doubles as the target wedge ID.
            int iWedgeID = _prizes_Wheel.prizes[_iPrizeTracker].iPrizeType;
            // Recording the resting wedge makes the pointer flash in Update trigger only on actual
            // wedge changes after the spin begins.
            _iPrevious_Wedge = _wheel.GetCurrentWedgeID();

            _wheel.SpinToWedgeID(iWedgeID, true);
            _sample_SpinUp.Play();

            // UpdateAward runs 500 ms before the spin-up sample would end.
            _sprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _sample_SpinUp.GetSampleLength() - 500);
            _iState = _STATE_AWARD;
        }

        // Press to start state
        private void UpdatePressToStart()
        {
          // The handler runs every frame and keeps this state until the player has pressed or
          // insta-spins is on.
          if( _transitions_Handler.HasFinishedPressToStart() || _bInstaSpinsEnabled )
          {
            // The outro length drives the overlay fade, the timer wait and the loop start. Because
            // the wait is queued 150 ms ahead, the spin begins about 150 ms plus the outro after
            // the press.
            float fTransitionTime = _transitions_Handler.DoPressToStartOutro();
                _sprite_ReSpinBackGround.QueueFade(PhantomUtil.PhantomGetTimeMS(), .5f,0 ,fTransitionTime);
                _sprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 150, fTransitionTime);

                if (_icurrentWheelActive == 2 || _icurrentWheelActive == 1)
                {
                    _sprite_Timer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + fTransitionTime, _sample_RespinLoop,true);
                }
                else
                {
                    _sprite_Timer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + fTransitionTime, _sample_Loop, true);
                }

            _iState = _STATE_SPIN;
          }
        }
      
        // Intro state
        private void UpdateIntro()
        {
            // Re-attaching here puts the wheel chosen by UpdateAward under control, and resetting
            // the rotation makes every spin start from 0 degrees.
            _wheel.AttachControlSprite(_sprites_Wheels[_icurrentWheelActive]);
            _sprites_Wheels[_icurrentWheelActive].SetFadeLevel(1);
            _sprite_BackGround.SetFadeLevel(1);
            _sprite_WheelPointer.SetFadeLevel(1);
            _sprite_WheelGlow.SetFadeLevel(0);
            _sprite_WheelCenter.SetFadeLevel(1);
            _sprite_WheelPointer_Trigger.SetFadeLevel(0);
            _wheel.SetRotationToDegree(0);
            _wheel.SetGraphicalRotationOffset(0);

            // The delay is 0 on the first intro and 500 after a wheel change, so the prompt
            // appears only once the smoke has covered the swap.
            _transitions_Handler.DoPressToStart(PhantomUtil.PhantomGetTimeMS() + _fDelayBeforePressToStart);
            // The overlay is set to half fade at the prompt time, and UpdatePressToStart fades it
            // back to 0 during its outro.
            _sprite_ReSpinBackGround.QueueFade(PhantomUtil.PhantomGetTimeMS() + _fDelayBeforePressToStart, 0, .5f, 0);
            
            _iState = _STATE_PRESS_TO_START;
        }
    }
}
