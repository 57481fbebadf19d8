/*
 * Runs a jackpot wheel bonus round and a fireball launch animation for a slot game. The wheel
 * class lays out eight 45-degree wedges from math-model values. Its Update then steps a substate
 * machine: fade in the overlay and wheel, spin once per supplied prize, light the winning wedge,
 * count the win up on the top screen, and after the last prize fade everything out. InitBonus
 * starts the round, and IsFinished reports the end once the final timer expires. The launcher
 * class takes pooled fireball sprites and flies each one from a start position to a bonus-specific
 * target, where it explodes. When a ball's queued actions finish, the launcher asks the top screen
 * to reveal that bonus.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    /// <summary>
    /// These attributes turn off IL2CPP's generated null, array-bounds and divide-by-zero checks
    /// for this class, so wedge and prize indexes passed in must already be in range.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FireBallIIAfterBurnJackpotWheel : HydraWheelv2
    {
        //Asset Map
        private FireballIIAfterburnAssetMap _assetMap_FB2AB;

        // Math Model
        private FireBallIIAfterBurnMathModel _mathModel_FB2AB;

        //Top Planets
        private FireBallIIAfterBurnTopScreenBkg _topScreenPlanets_fb2ab;

        //Celebration Class instance
        private FireBallIIAfterBurnCelebrations _pSlotCelebrationManager;

        //Sprites
        private PhantomSprite _sprite_JPWheel;
        /// <summary>
        /// Invisible sprite used only as a timer: queued dummy actions plus ActionsComplete decide
        /// when each substate may advance.
        /// </summary>
        private PhantomSprite _sprite_DummyTimer;
        private PhantomSprite _sprite_Pointer;
        private PhantomSprite _sprite_JPWedgeParticle;
        private PhantomSprite _sprite_Wheel_JPWedge;
        /// <summary>
        /// One highlight sprite per wedge, indexed by wedge ID, swapped into the winning-wedge
        /// composition when a spin stops.
        /// </summary>
        private PhantomSprite[] _sprites_JPWheel_Wedges;


        /// <summary>
        /// Full-screen dimming overlay; its alpha comes entirely from queued fades up to
        /// _fBalckBgFadeLevel.
        /// </summary>
        private PhantomSprite _sprite_BlackBg;
        private PhantomSprite _sprite_PointerGlow;

        //Variables
        private int _iSubstate;
        /// <summary>
        /// Wedge under the pointer this frame; _iPrevWedgeID holds the last wedge that triggered a
        /// beep, so a change can be detected.
        /// </summary>
        private int _iWheelCurrentWedgeID;
        private int _iPrevWedgeID;

        /// <summary>
        /// Counts spins already started; after the increment in substate 1 it is one-based, hence
        /// the _iSpinCount - 1 prize index.
        /// </summary>
        private int _iSpinCount;

        /// <summary>
        /// Shared by the fade-in and the fade-out so the overlay returns exactly from the level it
        /// reached.
        /// </summary>
        private float _fBalckBgFadeLevel;

        //Position
        private PhantomPoint _point_Wheel;

        //Targeted Result
        private PhantomPickemPrize[] _pWheelPrizes;

        //Bet
        private long _lBetPerLine;
        /// <summary>
        /// Used only to size the count-up duration; wins are computed from _lBetPerLine.
        /// </summary>
        private long _lTotalBetAmount;

        //Winning
        private long _lBonusTotalWinAmount;
        /// <summary>
        /// Running total over every spin of the current round, while _lBonusTotalWinAmount holds
        /// only the latest spin's win.
        /// </summary>
        private long _lTotalWinInJackpotWheel;

        // Auto Play
        private bool _bAutoClickEnabled;
        /// <summary>
        /// Together with _IsDoingFreeSpins, decides whether each spin's win is broadcast as a
        /// bonus-ended event.
        /// </summary>
        private bool _bInstaSpinsEnabled;
        private bool _IsDoingFreeSpins;

        /// <summary>
        /// Builds every sprite around the wheel midpoint and the wedge layout, but leaves
        /// _iSubstate at -1, so Update matches no case until InitBonus sets it to 0.
        /// </summary>
        public FireBallIIAfterBurnJackpotWheel(FireballIIAfterburnAssetMap assetMap_FB2AB,
            HydraPhantomMathModel mathmodel, FireBallIIAfterBurnTopScreenBkg topScreenPlanets_fb2ab, FireBallIIAfterBurnCelebrations pSlotCelebrationManager,
            PhantomTexture BlackOverlay, bool bInstaSpinsEnabled, bool IsDoingFreeSpins)
        {
            _assetMap_FB2AB = assetMap_FB2AB;
            // The "as" cast gives null for any other model type, and GetWheelStrips at the end of
            // the constructor reads through this field.
            _mathModel_FB2AB = mathmodel as FireBallIIAfterBurnMathModel;
            _topScreenPlanets_fb2ab = topScreenPlanets_fb2ab;
            _pSlotCelebrationManager = pSlotCelebrationManager;

            _iSubstate = -1;

            _sprite_DummyTimer = new PhantomSprite();


            _point_Wheel = _assetMap_FB2AB.Coords.GetMidPoint(24);
            _sprite_PointerGlow = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.texture_WheelPointerGlow, _point_Wheel, 1f);
            // The pointer composition is cloned and its layer 1 replaced by the glow sprite, so
            // fading _sprite_PointerGlow lights up the pointer.
            _sprite_Pointer = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_WheelPointer.Clone(), _point_Wheel, 0f);
            _sprite_Pointer.GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprite_PointerGlow, false);
            _sprite_JPWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_JackpotWheel, _point_Wheel, 0f);
            _sprite_JPWedgeParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_FB2AB.particle_JPWedge, _point_Wheel, 0f, true, true);
            _sprite_Wheel_JPWedge = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_FB2AB.aeComp_Wheel_JackpotWedge, _point_Wheel, 0f);
            // Centered on the screen at fade 0; the 50x scale set below makes it cover the view.
            _sprite_BlackBg = PhantomSpriteFactory.CreateTextureSprite(BlackOverlay, new PhantomPoint(0.5f, 0.5f), 0f);


            _sprite_BlackBg.SetScale(50f);
            _sprite_BlackBg.SetColor(new PhantomColor(0, 0, 0, 0f));
            _fBalckBgFadeLevel = 0.7f;

            _bInstaSpinsEnabled = bInstaSpinsEnabled;
            _IsDoingFreeSpins = IsDoingFreeSpins;

            // Eight wedge sprites to match the eight 45-degree wedges; textures_JPWheel_Wedge
            // needs at least eight entries.
            _sprites_JPWheel_Wedges = new PhantomSprite[8];
            for (int i = 0; i < _sprites_JPWheel_Wedges.Length; i++)
            {
                _sprites_JPWheel_Wedges[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_FB2AB.textures_JPWheel_Wedge[i], _point_Wheel, 1f);
            }

            // Runs last because it needs both the math model and the wheel sprite created above.
            SetupWheel(GetWheelStrips(), _sprite_JPWheel);
        }

        /// <summary>
        /// With width 45 the first wedge spans 337.5 to 22.5 (centered on 0), the next 22.5 to
        /// 67.5, and so on; the width is fixed, so only an eight-entry strip covers the circle
        /// exactly.
        /// </summary>
        private void SetupWheel(int[] wheelStrip, PhantomSprite wheelGraphic)
        {
            float fWedgeWidth = 45.0f;
            float fHalfWedgeWidth = fWedgeWidth / 2f;

            // Start at top and work back
            float fStartOffset = 360f - fHalfWedgeWidth;
            float fEnd = 0f;

            for (int i = 0; i < wheelStrip.Length; i++)
            {
                fEnd = GetWheelWedgeEnd(fStartOffset, fWedgeWidth);
                AddWedge(new HydraWheelWedge(fStartOffset, fEnd, i, wheelStrip[i]));
                fStartOffset = fEnd;
            }

            AttachControlSprite(wheelGraphic);
            SetControlVariables(400, 300, 8500, 400);
            // Starts at 0 degrees, the same angle IsFinished restores after a round.
            SetRotationToDegree(0f);
        }

        private int[] GetWheelStrips()
        {
            // Entry i becomes the value of wedge i in SetupWheel.
            int[] _iStopPositions = _mathModel_FB2AB.GetJPWheelValues();
            return _iStopPositions;
        }

        /// <summary>
        /// Wraps once past 360: 337.5 + 45 = 382.5 becomes 22.5, so a start below 360 and a width
        /// up to 360 stay in range.
        /// </summary>
        private float GetWheelWedgeEnd(float fStart, float fWidth)
        {
            float fEnd = fStart + fWidth;

            if (fEnd >= 360f)
            {
                fEnd -= 360f;
            }

            return fEnd;
        }

        /// <summary>
        /// One spin is played per prize, and the first spin reads element 0, so at least one prize
        /// is expected; setting substate 0 starts the sequence on the next Update.
        /// </summary>
        public void InitBonus(PhantomPickemPrize[] pWheelPrizes, long lBetPerLine, long lTotalBetAmount, bool bAutoClickEnabled)
        {
            _lBetPerLine = lBetPerLine;
            _lTotalBetAmount = lTotalBetAmount;

            _bAutoClickEnabled = bAutoClickEnabled;

            _iSpinCount = 0;
            _pWheelPrizes = pWheelPrizes;

            _iSubstate = 0;

            // Re-centers the wheel each round in case the control sprite was moved.
            GetControlSprite().SetMidPosition(_point_Wheel);

            // The bonus loop is lowered here and restored to 100 in IsFinished.
            _assetMap_FB2AB.sample_fireball_bonus_loop1.SetVolume(30f);
            // Reset here, so TotalWinInJackpotWheel covers only the current round.
            _lTotalWinInJackpotWheel = 0;
        }

        /// <summary>
        /// All queued effects are scheduled relative to fTime, which is advanced step by step to
        /// build a timeline from the current moment.
        /// </summary>
        public override void Update()
        {
            base.Update();

            float fTime = PhantomUtil.PhantomGetTimeMS();

            _sprite_DummyTimer.Update();

            switch (_iSubstate)
            {
                case 0:

                    // Reset to -1 so the first wedge seen in substate 2 always counts as a change
                    // and beeps.
                    _iPrevWedgeID = -1;
                    _iSubstate = 1;

                    _topScreenPlanets_fb2ab.MoveWheelToCenter(107);

                    // Overlay fades in over 500 ms, then wheel and pointer fade in while turning
                    // from 270 to 360 over 1300 ms; the 1500 ms timer makes substate 1 start about
                    // 2000 ms after entry.
                    _sprite_BlackBg.QueueFade(fTime, 0f, _fBalckBgFadeLevel, 500f);
                    fTime += 500f;

                    _sprite_JPWheel.QueueFade(fTime, 0f, 1f, 1300f);
                    _sprite_JPWheel.QueueRotation(fTime, 1300f, 270f, 360f);
                    _sprite_Pointer.QueueFade(fTime, 0f, 1f, 1300f);
                    _sprite_Pointer.QueueRotation(fTime, 1300f, 270f, 360f);

                    _sprite_DummyTimer.QueueDummyAction(fTime, 1500f);
                    break;

                case 1:
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        // Hides the previous spin's winning-wedge effects before spinning again.
                        ResetWheelWinningWedgeAnimation();

                        _iSpinCount++;
                        // Shows spins left: with three prizes, the first spin reports 3 - 1 = 2.
                        _topScreenPlanets_fb2ab.DecrementWheelSpinCounter(107, (_pWheelPrizes.Length - _iSpinCount), fTime);
                        // Continue Random Rotation
                        _sprite_JPWheel.QueueRotation(fTime, 0f, _sprite_JPWheel.GetRotation(), _sprite_JPWheel.GetRotation());

                        // The prize type is used directly as the target wedge ID, so it must be 0
                        // to 7.
                        SpinToWedgeID(_pWheelPrizes[_iSpinCount - 1].iPrizeType, true);

                        _assetMap_FB2AB.sample_RW_WheelSpin3.Play();

                        // Stop effects are scheduled 8600 ms after the spin starts.
                        fTime += 8600f;

                        // Show Wick Effects
                        _sprite_PointerGlow.QueueFade(fTime, 0f, 1f, 0f);
                        // Picks the highlight texture for the same wedge the wheel is spinning to.
                        SetGlowingEffectsForWinningWedge(_pWheelPrizes[_iSpinCount - 1].iPrizeType);

                        _sprite_JPWedgeParticle.QueueFade(fTime, 0f, 1f, 0f);
                        _sprite_JPWedgeParticle.QueuePlaySound(fTime, _assetMap_FB2AB.sample_wheel_stop_fanfare);
                        _sprite_JPWedgeParticle.QueueStartAnimation(fTime);
                        _sprite_Wheel_JPWedge.QueueFade(fTime, 0f, 1f, 0f);
                        _sprite_Wheel_JPWedge.QueueStartAnimation(fTime);

                        _topScreenPlanets_fb2ab.FadeInTotalBonusWinBanner(fTime);

                        // The count-up timer starts a further 1000 ms later, about 9600 ms after
                        // the spin began.
                        fTime += 1000f;

                        // Dummy Count Up

                        _lBonusTotalWinAmount = GetWedgeValueAtID(_pWheelPrizes[_iSpinCount - 1].iPrizeType) * _lBetPerLine;
                        // Example: a wedge value of 50 at 20 per line adds 1000 to the round
                        // total.
                        _lTotalWinInJackpotWheel += _lBonusTotalWinAmount;
                        _sprite_DummyTimer.QueueDummyAction(fTime, 100f);
                        // Substate 2 is entered at once, while the wheel is still turning, so the
                        // wedge tracking below runs during the spin.
                        _iSubstate = 2;

                        // Broadcast only with insta spins on and outside free spins; it carries
                        // this spin's win, not the running total.
                        if (_bInstaSpinsEnabled && !_IsDoingFreeSpins)
                        {

                            SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(_lBonusTotalWinAmount, 1, false, _IsDoingFreeSpins, 107));
                        }
                    }
                    break;

                case 2:
                    // Runs every frame of substate 2, so each wedge crossing under the pointer
                    // beeps and pulses the glow.
                    _iWheelCurrentWedgeID = GetCurrentWedgeID();
                    EnableGlowLayerForWedge(_iWheelCurrentWedgeID);
                    if (_sprite_DummyTimer.ActionsComplete())
                    {
                        float fCountTime = 0f;
                        // Duration comes from the celebration manager and depends on both the bet
                        // and this spin's win.
                        fCountTime = _pSlotCelebrationManager.GetCountupDurationPublic(_lTotalBetAmount, _lBonusTotalWinAmount);

                        _topScreenPlanets_fb2ab.StartDummyPayout(_lBonusTotalWinAmount, fCountTime, fTime);
                        _topScreenPlanets_fb2ab.AddCreditsToAccumulator(_lBonusTotalWinAmount, fTime, fCountTime);
                        // The timer lets substate 3 end by itself when the count-up time runs out.
                        _sprite_DummyTimer.QueueDummyAction(fTime, fCountTime);
                        _iSubstate = 3;
                    }
                    break;

                case 3:
                    // A mouse release or auto-click ends the count-up early; with auto-click on,
                    // this passes on the first frame of substate 3.
                    if (PhantomUtil.IsMouseButtonUp() || _bAutoClickEnabled || _sprite_DummyTimer.ActionsComplete())
                    {
                        _topScreenPlanets_fb2ab.StopDummyPayout(false);
                        // Clears leftover timer actions so the next substate schedules from a
                        // clean queue.
                        _sprite_DummyTimer.ClearActionsQueue();


                        // Prizes remain, so the loop returns to substate 1 for the next spin.
                        if (_iSpinCount < _pWheelPrizes.Length)
                        {
                            _iSubstate = 1;
                        }
                        else
                        {
                            // Fade-out length is taken from the jackpot-wheel logo animation's
                            // duration.
                            float fDuration = _assetMap_FB2AB.aeComp_LogoJackpotWheel.GetAnimationDuration();

                            _topScreenPlanets_fb2ab.MoveWheelBackToInitialPosition(fTime, 107);

                            _sprite_Pointer.QueueFade(fTime, 1f, 0.0f, fDuration);
                            _sprite_Pointer.QueueStopAnimation(fTime + fDuration);
                            _sprite_JPWheel.QueueFade(fTime, 1f, 0.0f, fDuration);
                            _sprite_JPWheel.QueueStopAnimation(fTime + fDuration);

                            ResetWheelWinningWedgeAnimation();
                            // The timer ends 800 ms after the fade-out; IsFinished waits for it.
                            _sprite_DummyTimer.QueueDummyAction(fTime + fDuration, 800.0f);

                            _sprite_BlackBg.QueueFade(fTime, _fBalckBgFadeLevel, 0.0f, fDuration);
                            // No case handles 4, so Update only runs base.Update and the timer
                            // while IsFinished polls.
                            _iSubstate = 4;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Substate stays at 4, so every call that returns true repeats the flip, rotation reset
        /// and volume restore.
        /// </summary>
        public bool IsFinished()
        {
            if (_iSubstate == 4 && _sprite_DummyTimer.ActionsComplete())
            {
                _topScreenPlanets_fb2ab.FlipAnimationPlaybackForWheel(107);
                SetRotationToDegree(0f);
                _assetMap_FB2AB.sample_fireball_bonus_loop1.SetVolume(100f);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Update and draw run in the same order: overlay first, so it sits beneath the wheel,
        /// particles, winning wedge and pointer.
        /// </summary>
        public void UpdateWheel()
        {
            _sprite_BlackBg.Update();
            _sprite_JPWheel.Update();
            _sprite_JPWedgeParticle.Update();
            _sprite_Wheel_JPWedge.Update();
            _sprite_Pointer.Update();
        }

        public void DrawWheel()
        {
            _sprite_BlackBg.Draw();
            _sprite_JPWheel.Draw();
            _sprite_JPWedgeParticle.Draw();
            _sprite_Wheel_JPWedge.Draw();
            _sprite_Pointer.Draw();
        }

        /// <summary>
        /// Places the winning wedge's texture in layer 0 of the highlight composition; the index
        /// must be 0 to 7.
        /// </summary>
        private void SetGlowingEffectsForWinningWedge(int iWinWedgeID)
        {
            _sprite_Wheel_JPWedge.GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprites_JPWheel_Wedges[iWinWedgeID], false);
        }

        /// <summary>
        /// Returns early when the wedge has not changed, so the beep and the 100 ms glow fade fire
        /// once per crossing.
        /// </summary>
        private void EnableGlowLayerForWedge(int WedgeID)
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
            _sprite_PointerGlow.QueueFade(fTime, 1f, 0f, 100f);
        }

        /// <summary>
        /// Hides and stops both win effects so the next spin starts without them.
        /// </summary>
        private void ResetWheelWinningWedgeAnimation()
        {
            _sprite_Wheel_JPWedge.SetFadeLevel(0f);
            _sprite_Wheel_JPWedge.StopAnimation();
            _sprite_JPWedgeParticle.SetFadeLevel(0f);
            _sprite_JPWedgeParticle.StopAnimation();
        }

        public long TotalWinInJackpotWheel
        {
            get
            {
                return _lTotalWinInJackpotWheel;
            }
        }
    }

    /// <summary>
    /// Same IL2CPP check settings as the wheel class: flight indexes must stay within the 20
    /// pre-built slots.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FireBallIIAfterBurnLaunchingFireBalls
    {
        FireballIIAfterburnAssetMap _assetmap_fb2ab;
        FireBallIIAfterBurnTopScreenBkg _topScreenHandler_fb2ab;
        PhantomPoint _point_MidPoint;

        /// <summary>
        /// Twenty fireball sprites built once and reused through the pool list.
        /// </summary>
        PhantomSprite[] _sprites_FireBallsCreated;

        /// <summary>
        /// Explosion and trigger particles are indexed by flight slot i, not by the pooled sprite
        /// taken for that slot.
        /// </summary>
        PhantomSprite[] _sprite_FireBallExplosion;
        PhantomSprite[] _sprite_FireBallExplosionTrigger;

        /// <summary>
        /// The pool loses one sprite per launched ball and is refilled only by Reset; the flying,
        /// target and flag lists run parallel by slot index.
        /// </summary>
        System.Collections.Generic.List<PhantomSprite> _sprites_FireBallsInPool;
        System.Collections.Generic.List<PhantomSprite> _sprites_FireBallFying;
        System.Collections.Generic.List<PhantomPoint> _points_TargetPositions;

        System.Collections.Generic.List<bool> _bools_FinalActionTriggered;

        /// <summary>
        /// Bonus index per flight, kept to choose the explosion scale and which bonus to reveal.
        /// </summary>
        int[] _iBonusTriggeredArray;
        bool _bIsLauchingBonusActive;
        PhantomSprite _sprite_DummyBonusTimer;

        /// <summary>
        /// Caps the balls per launch and, because the pool refills only in Reset, the total
        /// launched between Resets.
        /// </summary>
        private const int MAX_NUMBER_OF_POINTERS = 20;

        public FireBallIIAfterBurnLaunchingFireBalls(FireballIIAfterburnAssetMap assetMap, FireBallIIAfterBurnTopScreenBkg topScreenHandler)
        {
            _assetmap_fb2ab = assetMap;

            _sprites_FireBallsCreated = new PhantomSprite[MAX_NUMBER_OF_POINTERS];
            _sprite_FireBallExplosion = new PhantomSprite[MAX_NUMBER_OF_POINTERS];
            _sprite_FireBallExplosionTrigger = new PhantomSprite[MAX_NUMBER_OF_POINTERS];
            _point_MidPoint = new PhantomPoint(0.5f, 0.5f);
            for (int i = 0; i < MAX_NUMBER_OF_POINTERS; i++)
            {
                _sprites_FireBallsCreated[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap.texture_Fireball, _point_MidPoint, 0f);
                _sprites_FireBallsCreated[i].SetScale(0.7f);

                // Each slot gets its own particle clone so explosions in different slots animate
                // independently.
                _sprite_FireBallExplosion[i] = PhantomSpriteFactory.CreateParticleSprite(_assetmap_fb2ab.particle_FireBallExplosion.Clone(), new PhantomPoint(), 0f, true, true);
                _sprite_FireBallExplosionTrigger[i] = PhantomSpriteFactory.CreateParticleSprite(_assetmap_fb2ab.particle_FireBallExplosionTrigger.Clone(), new PhantomPoint(), 0f, true, true);
            }

            _sprites_FireBallsInPool = new System.Collections.Generic.List<PhantomSprite>();
            _sprites_FireBallFying = new System.Collections.Generic.List<PhantomSprite>();
            // Fills the pool so the first launch can draw from it.
            LoadAllFireBallsToPool();
            _points_TargetPositions = new System.Collections.Generic.List<PhantomPoint>();
            _bools_FinalActionTriggered = new System.Collections.Generic.List<bool>();

            _topScreenHandler_fb2ab = topScreenHandler;

            _sprite_DummyBonusTimer = new PhantomSprite();
        }

        /// <summary>
        /// Needs at least as many start positions as bonuses. Each ball adds 1600 ms to the
        /// timeline: ball 0 triggers at now+1300, appears at 1400, moves 1600-1900, explodes at
        /// 1900 and fades at 2100, and ball 1 triggers at 2900.
        /// </summary>
        public void InitLaunchingBonus(System.Collections.Generic.List<PhantomPoint> _StartPositions, int[] TriggeredBonus)
        {
            _sprites_FireBallFying.Clear();
            int NumberOfFlyingBalls = TriggeredBonus.Length;

            ReadTargetPositionsForFlyingBalls(TriggeredBonus);
            // Cleared here and refilled with one false per ball in the loop.
            _bools_FinalActionTriggered.Clear();

            _iBonusTriggeredArray = TriggeredBonus;

            float fTime = PhantomUtil.PhantomGetTimeMS();
            fTime += 500f;

            for (int i = 0; i < NumberOfFlyingBalls; i++)
            {
                // Take From Pool and assign it to Fire Balls, set it also in a list of bonus flyer

                _sprites_FireBallFying.Add(_sprites_FireBallsInPool[0]);
                _sprites_FireBallsInPool.RemoveAt(0);

                // Set it to the starting position
                _sprites_FireBallFying[i].SetMidPosition(_StartPositions[i]);

                fTime += 800f;

                _sprite_FireBallExplosionTrigger[i].SetMidPosition(_StartPositions[i]);
                _sprite_FireBallExplosionTrigger[i].QueueFade(fTime, 0f, 1f, 0f);
                _sprite_FireBallExplosionTrigger[i].QueueStartAnimation(fTime);
                _sprite_FireBallExplosionTrigger[i].QueuePlaySound(fTime, _assetmap_fb2ab.sample_fireballmove);

                fTime += 100f;

                _sprites_FireBallFying[i].QueueRotation(fTime, 200f, 0f, 360f);
                _sprites_FireBallFying[i].QueueFade(fTime, 0f, 1f, 100f);

                fTime += 200f;

                _sprites_FireBallFying[i].QueueRotation(fTime, 300.0f, 0f, 540f);
                _sprites_FireBallFying[i].QueueMove(fTime, _StartPositions[i], _points_TargetPositions[i], 300f);

                fTime += 300f;

                // Explosion size grows with the bonus index; see GetExplosionScale.
                _sprite_FireBallExplosion[i].SetScale(GetExplosionScale(_iBonusTriggeredArray[i]));
                _sprite_FireBallExplosion[i].SetMidPosition(_points_TargetPositions[i]);
                _sprite_FireBallExplosion[i].QueueFade(fTime, 0f, 1f, 0f);
                _sprite_FireBallExplosion[i].QueueStartAnimation(fTime);
                // The fireball-move sound fades out over 300 ms as the explosion sound starts.
                _sprite_FireBallExplosion[i].QueueFadeOutSound(fTime, 300f, _assetmap_fb2ab.sample_fireballmove, false);
                _sprite_FireBallExplosion[i].QueuePlaySound(fTime, _assetmap_fb2ab.sample_explosion);

                fTime += 200f;

                _sprites_FireBallFying[i].QueueFade(fTime, 1f, 0f, 100f);

                _bools_FinalActionTriggered.Add(false);
            }

            _bIsLauchingBonusActive = true;

            _sprite_DummyBonusTimer.ClearActionsQueue();
            // The launch stays active until 1000 ms after the last ball's fade-out.
            _sprite_DummyBonusTimer.QueueDummyAction(fTime, 1000f);

            // The same loop sample whose volume the wheel lowers to 30 and later restores to 100.
            _assetmap_fb2ab.sample_fireball_bonus_loop1.Loop();
        }

        /// <summary>
        /// Each ball's bonus is revealed once, when its queued actions, ending with the fade-out,
        /// complete; the flag stops repeat reveals.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < _sprites_FireBallFying.Count; i++)
            {
                _sprites_FireBallFying[i].Update();
                _sprite_FireBallExplosion[i].Update();
                _sprite_FireBallExplosionTrigger[i].Update();
                if (!_bools_FinalActionTriggered[i] && _sprites_FireBallFying[i].ActionsComplete())
                {
                    _bools_FinalActionTriggered[i] = true;
                    _topScreenHandler_fb2ab.RevealBonus(_iBonusTriggeredArray[i]);

                }


            }

            _sprite_DummyBonusTimer.Update();

            // Activity ends on the timer alone, independent of how many reveals have fired.
            if (_bIsLauchingBonusActive && _sprite_DummyBonusTimer.ActionsComplete())
            {
                _bIsLauchingBonusActive = false;
            }
        }

        public bool IsLaunchingBounsActive
        {
            get
            {
                return _bIsLauchingBonusActive;
            }
        }
        /// <summary>
        /// Only slots used by the current launch are drawn.
        /// </summary>
        public void Draw()
        {
            for (int i = 0; i < _sprites_FireBallFying.Count; i++)
            {
                _sprites_FireBallFying[i].Draw();
                _sprite_FireBallExplosion[i].Draw();
                _sprite_FireBallExplosionTrigger[i].Draw();
            }
        }
        /// <summary>
        /// Hides every fireball and particle, moves them back to their default positions, and
        /// returns all sprites to the pool.
        /// </summary>
        public void Reset()
        {

            for (int i = 0; i < _sprites_FireBallsCreated.Length; i++)
            {
                _sprites_FireBallsCreated[i].SetFadeLevel(0f);
                _sprites_FireBallsCreated[i].SetMidPosition(_point_MidPoint);

                _sprite_FireBallExplosion[i].StopAnimation();
                _sprite_FireBallExplosion[i].SetFadeLevel(0f);
                _sprite_FireBallExplosion[i].SetMidPosition(new PhantomPoint());
                _sprite_FireBallExplosionTrigger[i].StopAnimation();
                _sprite_FireBallExplosionTrigger[i].SetFadeLevel(0f);
                _sprite_FireBallExplosionTrigger[i].SetMidPosition(new PhantomPoint());
            }
            _sprites_FireBallFying.Clear();
            LoadAllFireBallsToPool();
        }

        /// <summary>
        /// Refills in creation order, so each launch takes sprite 0 first.
        /// </summary>
        private void LoadAllFireBallsToPool()
        {
            _sprites_FireBallsInPool.Clear();
            for (int i = 0; i < _sprites_FireBallsCreated.Length; i++)
            {
                _sprites_FireBallsInPool.Add(_sprites_FireBallsCreated[i]);
            }
        }

        /// <summary>
        /// One target point per bonus, in the same order as the bonus array.
        /// </summary>
        private void ReadTargetPositionsForFlyingBalls(int[] TriggeredBonus)
        {
            _points_TargetPositions.Clear();
            _points_TargetPositions = new System.Collections.Generic.List<PhantomPoint>();
            for (int i = 0; i < TriggeredBonus.Length; i++)
            {

                _points_TargetPositions.Add(GetMidPointForPlanet(TriggeredBonus[i]));
            }
        }

        /// <summary>
        /// Bonus indexes 0-4 map to coordinates 7-11; 5 maps to 12, 7 to 13 and 6 to 14. Any other
        /// index falls back to coordinate 0.
        /// </summary>
        private PhantomPoint GetMidPointForPlanet(int index)
        {
            int iPosition = 0;
            switch (index)
            {
                case 6:
                    iPosition = 14;
                    break;
                case 5:
                    iPosition = 12;
                    break;
                case 7:
                    iPosition = 13;
                    break;
                case 0:
                    iPosition = 7;
                    break;
                case 1:
                    iPosition = 8;
                    break;
                case 2:
                    iPosition = 9;
                    break;
                case 3:
                    iPosition = 10;
                    break;
                case 4:
                    iPosition = 11;
                    break;

            }
            return _assetmap_fb2ab.Coords.GetMidPoint(iPosition);
        }

        /// <summary>
        /// Scale is 0.3 plus a tenth of the index: bonus 4 gives 0.7, and 0 or an unlisted index
        /// gives 0.3.
        /// </summary>
        private float GetExplosionScale(int BonusIndex)
        {
            float ScaleIndex = 0.3f;

            float Value = 0;
            switch (BonusIndex)
            {
                case 1:
                    Value = 0.1f;
                    break;
                case 2:
                    Value = 0.2f;
                    break;
                case 3:
                    Value = 0.3f;
                    break;
                case 4:
                    Value = 0.4f;
                    break;
                case 5:
                    Value = 0.5f;
                    break;
                case 6:
                    Value = 0.6f;
                    break;
                case 7:
                    Value = 0.7f;
                    break;
            }
            return (ScaleIndex + Value);
        }
    }
}
