/*
 * Runs a two-ring wheel bonus: an intro movie, a drag-to-spin wheel, a timed count-up of the win
 * and a congratulations outro. Init builds the sprites and both wheels, fixes both stops from the
 * math model, and randomly picks one of three wedge layouts that offsets the wheels by 0 or ±36
 * degrees. Start queues the movie and starts a timer whose callback PlayIntro enables input.
 * Releasing a drag that began inside the wheel spins it, and SpinWheel starts a second timer that
 * calls PlayTally; UpdateTally counts the win up each frame and EndTally then queues the
 * fade-outs. With insta spins both timers are skipped, input opens at Start, the wheel spins on
 * the next Update and the tally ends at once.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
    using UnityEngine;

    using Com.ScaleForm.Main;

    using RENNOTIA.Foundation.Base.Messaging;
    using RENNOTIA.Foundation.Base.Exceptions;

    public class DeviliciousWheelBonusGameState : DeviliciousGameState
    {
        /// <summary>
        /// Ambient music volume during the tally; EndTally sets it back to 100.
        /// </summary>
        private const float WHEEL_TALLY_VOLUME = 30;

        private const float RAMP_UP = 100f;
        private const float MAX_SPEED_DURATION = 100f;

        private const float MOVIE_DURATION = 6000f;
        /// <summary>
        /// The inner wheel gets 6000 + 5000 = 11000 as its third SetControlVariables value, against
        /// 5000 for the outer wheel.
        /// </summary>
        private const float INNER_RAMP_DURATION = MOVIE_DURATION + 5000f;
        private const float OUTER_RAMP_DURATION = 5000f;

        private const float WHEEL_DPS = 500f;

        /// <summary>
        /// Delay from the spin to the queued wheel-stop sound; the tally timer started in SpinWheel
        /// uses a separate 12000.
        /// </summary>
        private const float SPIN_DURATION = 10000f;
        private const float TALLY_DURATION = 6000f;

        private const float WEDGE_ROTATION = 36f;

        private const int WEDGE_MID = 0;
        private const int WEDGE_TOP = 1;
        private const int WEDGE_BOT = 2;

        private const int MAX_WEDGES = 3;
        private const int INNER_WEDGES = 6;
        private const int OUTER_WEDGES = 10;

        /// <summary>
        /// Both stops are drawn once in InitWheelBonus and are the wedges the spin lands on, unless
        /// a cheat stop is set.
        /// </summary>
        private int _iInnerStop;
        private int _iOuterStop;
        /// <summary>
        /// Index into the WEDGE_ constants chosen at random in InitWheelBonus; the value MAX_WEDGES
        /// is also handled and behaves like WEDGE_BOT.
        /// </summary>
        private int _iWedgeSelect;
        private long _lBetAmount;
        private long _lBetPerLine;
        private long _lCreditsWon;

        private bool _bTally;                       // The Tally is going on
        private float _fTallyTime;                  // The Time at which we started the Tally.

        /// <summary>
        /// Delay after the 150 ms movie fade before the middle-wedge particle animation starts.
        /// </summary>
        private readonly float WEDGE_START = 1500f;
        // These are tuned for 150ms fade start times, and are calculated based on
        // where the wedges are in the movie files.
        private readonly float[] WEDGE_DELAY = new float[MAX_WEDGES]
        {
            3500f, // WEDGE_MID is 3.5 seconds from the start
            2500f, // WEDGE_TOP is 2.5 seconds from the start
            4500f, // WEDGE_BOT is 4.5 seconds from the start
        };

        private PhantomSprite _sprite_ReelPlate;
        private PhantomSprite _sprite_SpinTheWheel;
        private PhantomSprite _sprite_Arrow;
        private PhantomSprite _sprite_MovieIntro;
        private PhantomSprite _sprite_Movie;
        private PhantomSprite _sprite_MovieOutro;
        private PhantomSprite[] _sprites_SelectedParticles;
        private PhantomSprite _sprites_MiddleWedge;
        private PhantomSprite _sprite_Outro;
        private PhantomSprite _sprite_CreditsWon;
        private PhantomSprite _sprite_SelectWedge;
        private PhantomSprite _sprite_ParticleSelectedWedge;
        private PhantomSprite _sprite_WheelCap;
        private PhantomSprite _sprite_FadeOut;

        private HydraWheelv2 _wheel_Inner;
        private HydraWheelv2 _wheel_Outer;

        private DeviliciousSlotCelebrations slotCelebrations_Game;

        /// <summary>
        /// Input state: dragging begins with a press inside rect_Wheel, spinning is allowed once,
        /// and nothing responds while _bShouldWaitToSpin is set.
        /// </summary>
        private bool _bIsDragging;
        private bool _bHasBeenSpun;
        private bool _bShouldWaitToSpin;
        /// <summary>
        /// Running rotation of the outer wheel in degrees; it starts at the wedge-select offset (0,
        /// 36 or -36), and each drag step adds to it.
        /// </summary>
        private float fDragAngle;
        private PhantomRect rect_Wheel;
        private PhantomPoint point_DragStart;
        private PhantomPoint point_DragEnd;

        /// <summary>
        /// Timer handles created in Init: the first calls PlayIntro, the second calls PlayTally.
        /// </summary>
        private int _iMovieTimer;
        private int _iSpinTimer;

        /// <summary>
        /// -1 means no override; the Cheat setters store a valid index here.
        /// </summary>
        private int _iCheatInnerWheelStop = -1;
        private int _iCheatOuterWheelStop = -1;

        public DeviliciousWheelBonusGameState(bool bInstaSpinsEnabled)
            : base((int)BonusGameStates.GAMESTATE_BONUS, bInstaSpinsEnabled)
        {
            _bTally = false;
            _bHasBeenSpun = false;
            _bShouldWaitToSpin = true;
        }

        /// <summary>
        /// Must be assigned before Update runs, because Update, PlayTally and EndTally use it
        /// without a null check.
        /// </summary>
        public DeviliciousSlotCelebrations SlotCelebrations
        {
            set { slotCelebrations_Game = value; }
        }

        /// <summary>
        /// Must be assigned before PostRender or PlayTally, since both use it directly.
        /// </summary>
        public PhantomSprite FadeSprite
        {
            set { _sprite_FadeOut = value; }
        }

        public override void Init(PhantomMathModel mathModel_Game, AssetMap assetMap_Game)
        {
            base.Init(mathModel_Game, assetMap_Game);

            PhantomRect rect_ReelView = assetMap.Coords.GetRect((int)SpriteLocationTypes.VIEW_0);

            _sprite_ReelPlate = (PhantomSprite)assetMap.CreateSpriteBackground(rect_ReelView.Center(), GameStateID);

            InitWheelBonus();

            // The timers are only created here; QueueMovieSprites and SpinWheel start them.
            _iMovieTimer = HydraTime.InitializeTimer(-1, PlayIntro);
            _iSpinTimer = HydraTime.InitializeTimer(-1, PlayTally);
        }

        private void InitWheelBonus()
        {
            PhantomPoint point_MidWheel = assetMap.Coords.GetMidPoint((int)SpriteLocationTypes.BONUS_VIEW);

            rect_Wheel = assetMap.Coords.GetRect((int)SpriteLocationTypes.BONUS_VIEW_WHEEL);

            _sprite_MovieIntro = (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_GirlIntro,
                                                      (int)AbstractAssetMap.AssetMapIndex.SCATTER_ANIMATION_INDEX,
                                                      point_MidWheel);
            _sprite_MovieIntro.SetVisible(true);
            _sprite_MovieIntro.SetFadeLevel(1f);

            _sprite_MovieOutro = (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_GirlOutro,
                                                      (int)AbstractAssetMap.AssetMapIndex.SCATTER_ANIMATION_INDEX,
                                                      point_MidWheel);
            _sprite_MovieOutro.SetVisible(false);
            _sprite_MovieOutro.SetFadeLevel(1f);

            _sprite_Movie = assetMap.sprite_Movie;
            _sprite_Movie.SetVisible(true);
            _sprite_Movie.SetFadeLevel(1f);

            _sprite_SpinTheWheel = (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_SpinTheWheel,
                                                           (int)AbstractAssetMap.AssetMapIndex.LOGO_ANIMATION_INDEX,
                                                           assetMap.Coords.GetMidPoint((int)SpriteLocationTypes.BONUS_VIEW_FOOTER));

            _sprite_Arrow = (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_Arrow,
                                                (int)AbstractAssetMap.AssetMapIndex.LOGO_ANIMATION_INDEX,
                                                assetMap.Coords.GetMidPoint((int)SpriteLocationTypes.BONUS_VIEW_FOOTER));

            _sprite_SelectWedge = (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_SelectWedge,
                                                      (int)AbstractAssetMap.AssetMapIndex.LOGO_ANIMATION_INDEX,
                                                      rect_Wheel.Center());

            // The stop is fixed before the wheel exists, so the result is settled before any
            // input.
            _iInnerStop = mathModel.GetNextWheelStop(false, -1);
            _wheel_Inner = CreateWheel((PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_WheelInner,
                                                       (int)AbstractAssetMap.AssetMapIndex.LOGO_ANIMATION_INDEX,
                                                       rect_Wheel.Center()),
                                     INNER_WEDGES);
            // Layer 2 of the inner wheel's composition is flagged through SetIgnoreRotation and
            // replaced by the selection-wedge sprite, so that sprite is drawn as part of the inner
            // wheel.
            _wheel_Inner.GetControlSprite().GetAEComp().GetLayer(2).SetIgnoreRotation(true, false);
            _wheel_Inner.GetControlSprite().GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprite_SelectWedge, false);
            _wheel_Inner.SetSpinStartedSound(assetMap.sample_wheel_spin_10sec);

            _iOuterStop = mathModel.GetNextWheelStop(true, -1);
            _wheel_Outer = CreateWheel((PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_WheelOuter,
                                                       (int)AbstractAssetMap.AssetMapIndex.SCATTER_ANIMATION_INDEX,
                                                       rect_Wheel.Center()), OUTER_WEDGES);


            _sprite_WheelCap = (PhantomSprite)assetMap.CreateSprite("WB_CenterWheel",
                                                       (int)AbstractAssetMap.AssetMapIndex.SCATTER_ANIMATION_INDEX,
                                                       rect_Wheel.Center());

            // The range is split into blocks of 25: 0–24 gives 0 (mid), 25–49 gives 1 (top), 50–74
            // gives 2 (bottom), and 75, if IntRange can return it, gives 3.
            _iWedgeSelect = SDRandomSingleton.Instance.IntRange(0, 75) / 25;

            _sprites_SelectedParticles = new PhantomSprite[MAX_WEDGES];

            _sprites_MiddleWedge = (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_Mid,
                                                           (int)AbstractAssetMap.AssetMapIndex.PARTICLE_ANIMATION_INDEX,
                                                           rect_Wheel.Center());

            _sprites_SelectedParticles[WEDGE_MID] =
                (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_Mid,
                                                     (int)AbstractAssetMap.AssetMapIndex.PARTICLE_ANIMATION_INDEX,
                                                     rect_Wheel.Center());
            _sprites_SelectedParticles[WEDGE_TOP] =
                (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_Top,
                                                     (int)AbstractAssetMap.AssetMapIndex.PARTICLE_ANIMATION_INDEX,
                                                     rect_Wheel.Center());
            _sprites_SelectedParticles[WEDGE_BOT] =
                (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_Bottom,
                                                     (int)AbstractAssetMap.AssetMapIndex.PARTICLE_ANIMATION_INDEX,
                                                     rect_Wheel.Center());

            // For top and bottom, the same offset is applied to both wheels' graphics, their
            // needle locations, their current rotation and the selection-wedge sprite, and it
            // seeds fDragAngle. Mid leaves everything at 0.
            switch (_iWedgeSelect)
            {
                case WEDGE_MID:

                    _sprite_ParticleSelectedWedge = (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_SelectMid,
                                                                    (int)AbstractAssetMap.AssetMapIndex.PARTICLE_ANIMATION_INDEX,
                                                                    rect_Wheel.Center());
                    break;

                case WEDGE_TOP:

                    fDragAngle = WEDGE_ROTATION;
                    _wheel_Inner.SetGraphicalRotationOffset(fDragAngle);
                    _wheel_Inner.SetNeedleLocationOffset(fDragAngle);
                    _wheel_Outer.SetGraphicalRotationOffset(fDragAngle);
                    _wheel_Outer.SetNeedleLocationOffset(fDragAngle);
                    _sprite_SelectWedge.Rotation = fDragAngle;
                    _wheel_Inner.SetRotationToDegree(fDragAngle);
                    _wheel_Outer.SetRotationToDegree(fDragAngle);

                    _sprite_ParticleSelectedWedge = (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_SelectTop,
                                                                    (int)AbstractAssetMap.AssetMapIndex.PARTICLE_ANIMATION_INDEX,
                                                                    rect_Wheel.Center());
                    break;


                case WEDGE_BOT:
                // Lands here only when the random draw above returns 75.
                case MAX_WEDGES:

                    fDragAngle = -WEDGE_ROTATION;
                    _wheel_Inner.SetGraphicalRotationOffset(fDragAngle);
                    _wheel_Inner.SetNeedleLocationOffset(fDragAngle);
                    _wheel_Outer.SetGraphicalRotationOffset(fDragAngle);
                    _wheel_Outer.SetNeedleLocationOffset(fDragAngle);
                    _sprite_SelectWedge.Rotation = fDragAngle;
                    _wheel_Inner.SetRotationToDegree(fDragAngle);
                    _wheel_Outer.SetRotationToDegree(fDragAngle);

                    _sprite_ParticleSelectedWedge = (PhantomSprite)assetMap.CreateSprite(assetMap.string_WB_SelectBottom,
                                                                    (int)AbstractAssetMap.AssetMapIndex.PARTICLE_ANIMATION_INDEX,
                                                                    rect_Wheel.Center());
                    break;
            }
            // Both wheels share the ramp-up, max-speed and speed values; only the third value
            // differs. DragWheel later resets these with a signed speed.
            _wheel_Inner.SetControlVariables(RAMP_UP, MAX_SPEED_DURATION, INNER_RAMP_DURATION, WHEEL_DPS);
            _wheel_Outer.SetControlVariables(RAMP_UP, MAX_SPEED_DURATION, OUTER_RAMP_DURATION, WHEEL_DPS);
            // All animations in this asset are visible, and start playing when a new animation is picked.
            AnimatingAEComposition aeComp_SelectWedge = _sprite_SelectWedge.GetAEComp();

            // Layers 0, 1 and 2 of the selection-wedge composition become the top, mid and bottom
            // particles, which QueueMovieSprites later starts at their own delays.
            aeComp_SelectWedge.ReplaceLayerWithPhantomSprite(0, _sprites_SelectedParticles[WEDGE_TOP], false);
            aeComp_SelectWedge.ReplaceLayerWithPhantomSprite(1, _sprites_SelectedParticles[WEDGE_MID], false);
            aeComp_SelectWedge.ReplaceLayerWithPhantomSprite(2, _sprites_SelectedParticles[WEDGE_BOT], false);


            _sprite_Outro = (PhantomSprite)assetMap.CreateSprite(assetMap.string_Celebrations_Congratulations,
                                                 (int)AbstractAssetMap.AssetMapIndex.LOGO_ANIMATION_INDEX,
                                                 assetMap.Coords.GetMidPoint((int)SpriteLocationTypes.BONUS_VIEW_FOOTER));

            // Layer 8 becomes the congratulations intro and layer 9 becomes the credits text, so
            // both draw inside the outro.
            _sprite_Outro.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            _sprite_Outro.GetAEComp().ReplaceLayerWithPhantomSprite(8, assetMap.CreateSprite("ATTACH_CongratulationsIntro",
                                                                              (int)AbstractAssetMap.AssetMapIndex.PARTICLE_ANIMATION_INDEX,
                                                                              new PhantomPoint()),
                                                                              false);


            _sprite_CreditsWon = (PhantomSprite)assetMap.CreateSpriteCelebrationFont();
            _sprite_CreditsWon.SetMidPosition(assetMap.Coords.GetMidPoint((int)SpriteLocationTypes.SYMBOL_BONUS_COIN));

            _sprite_Outro.GetAEComp().ReplaceLayerWithPhantomSprite(9, _sprite_CreditsWon, false);
            // A scale of 0 keeps the outro hidden until PlayTally queues it to scale up.
            _sprite_Outro.SetScale(0f);
        }

        public override void Destroy()
        {
            // The base teardown runs first. Then each selected-particle slot is released and the
            // array is dropped.
            base.Destroy();

            for (int i = 0; i < _sprites_SelectedParticles.Length; ++i)
            {
                _sprites_SelectedParticles[i].nullPointers();
                _sprites_SelectedParticles[i] = null;
            }

            _sprites_SelectedParticles = null;

            _sprite_ReelPlate.nullPointers();
            _sprite_ReelPlate = null;

            _sprite_SpinTheWheel.nullPointers();
            _sprite_SpinTheWheel = null;

            _sprite_Arrow.nullPointers();
            _sprite_Arrow = null;

            _sprite_MovieIntro.nullPointers();
            _sprite_MovieIntro = null;

            _sprite_MovieOutro.nullPointers();
            _sprite_MovieOutro = null;

            // The inner wheel's control sprite is released before it is detached.
            _wheel_Inner.GetControlSprite().nullPointers();
            _wheel_Inner.AttachControlSprite(null);
            _wheel_Inner = null;

            _wheel_Outer.AttachControlSprite(null);
            _wheel_Outer = null;

            _sprite_SelectWedge.nullPointers();
            _sprite_SelectWedge = null;

            _sprites_MiddleWedge.nullPointers();
            _sprites_MiddleWedge = null;

            _sprite_Outro.nullPointers();
            _sprite_Outro = null;

            _sprite_CreditsWon.nullPointers();
            _sprite_CreditsWon = null;

            _sprite_WheelCap.nullPointers();
            _sprite_WheelCap = null;
        }

        public void SetBetAmount(long lBetAmount) //lBetAmount is actually in pennies
        {
            _lBetAmount = lBetAmount;
        }

        public void SetBetPerLine(long lBetPerLine) //lBetPerLine is actually in pennies
        {
            _lBetPerLine = lBetPerLine;
        }

        /// <summary>
        /// The full amount that UpdateTally counts up to and that PlayTally passes to the payout
        /// sound, so it must be set before the tally starts.
        /// </summary>
        public void SetCreditsWon(long lCredits)    //lCredits is actually in pennies
        {
            _lCreditsWon = lCredits;
        }

        /// <summary>
        /// The outer wheel (true) supplies the credit value; the cheat stop replaces the drawn stop
        /// only when it is 0 or greater.
        /// </summary>
        public int GetCreditsValue()
        {
            return _iCheatOuterWheelStop >= 0
                ? mathModel.GetValueForWheelStop(true, _iCheatOuterWheelStop)
                : mathModel.GetValueForWheelStop(true, _iOuterStop);
        }

        /// <summary>
        /// The inner wheel (false) supplies the multiplier, with the same cheat rule as
        /// GetCreditsValue.
        /// </summary>
        public int GetCreditMultiplier()
        {
            return _iCheatInnerWheelStop >= 0
                ? mathModel.GetValueForWheelStop(false, _iCheatInnerWheelStop)
                : mathModel.GetValueForWheelStop(false, _iInnerStop);
        }

        /// <summary>
        /// Wedges run clockwise from 180 + half a wedge. For 6 wedges the width is 60 and the start
        /// is 210, giving wedge 0 = 210→150, then 150→90 and 90→30; wedge 3 is 30→330 because -30
        /// wraps, and the last is 270→210. Every wedge uses the same symbol type.
        /// </summary>
        private HydraWheelv2 CreateWheel(PhantomSprite controlSprite, int iNumWedges)
        {
            HydraWheelv2 theWheel = new HydraWheelv2();
            theWheel.AttachControlSprite(controlSprite);
            theWheel.SetInstaSpinsEnabled(_bInstaSpinsEnabled);
            int i;

            float fWidth = 360.0f / (float)(iNumWedges);
            float fHalfWidth = fWidth * 0.5f;

            float fStart = (180.0f + fHalfWidth);
            float fEnd;

            for (i = 0; i < iNumWedges; ++i)
            {
                fEnd = GetWheelWedgeEnd(fStart, fWidth);

                theWheel.AddWedge(new HydraWheelWedge(fStart,
                                                       fEnd,
                                                       i,
                                                       (int)SymbolTypes.SCATTERWHEEL_0));

                fStart = fEnd;
            }

            return theWheel;
        }

        /// <summary>
        /// Wraps the result back into [0, 360) with a single correction, so fStart must already be
        /// within one turn and fWidth must not exceed 360.
        /// </summary>
        private float GetWheelWedgeEnd(float fStart, float fWidth)
        {
            float fRes = fStart - fWidth;


            if (fRes >= 360)
            {
                fRes -= 360;
            }
            else if (fRes < 0)
            {
                fRes += 360;
            }

            return fRes;
        }

        /// <summary>
        /// The 150 is passed as the fade value for the ambient music.
        /// </summary>
        public override void Enter(int iBonusID = -1)
        {
            base.Enter(iBonusID);
            FadeInAmbientMusic(150f);
        }

        /// <summary>
        /// Movie playback is queued at Start, not at Enter, so the movie timeline begins at Start.
        /// </summary>
        public override void Start()
        {
            base.Start();
            QueueMovieSprites();
        }

        public override void Exit(int iBonusID = -1)
        {
            base.Exit(iBonusID);
            // Marks the state finished after the base exit has run.
            IsFinished = true;
        }

        public override void Update()
        {
            base.Update();

            // Input is read before the wheels update, so a spin started this frame advances in the
            // same frame. The tally runs last so it sees the latest timer callbacks.
            UpdateInput();

            _sprite_MovieIntro.Update();
            _sprite_MovieOutro.Update();
            _sprite_Movie.Update();
            _wheel_Inner.Update();
            _wheel_Outer.Update();
            _sprite_Arrow.Update();
            _sprite_SpinTheWheel.Update();
            _sprite_Outro.Update();

            _sprites_MiddleWedge.Update();
            _sprite_ParticleSelectedWedge.Update();

            slotCelebrations_Game.Update();

            UpdateTally();
        }


        /// <summary>
        /// Shows a share of the win that grows with elapsed time. With TALLY_DURATION 6000, 1500 ms
        /// elapsed and 20000 pennies won, it shows 20000 × 0.25 = 5000. Once 6000 ms has passed, or
        /// with insta spins on, it shows the full amount and EndTally runs.
        /// </summary>
        private void UpdateTally()
        {
            if (_bTally)
            {
                float fElapsedTime = Time - _fTallyTime;
                long lCreditsWon = _lCreditsWon;

                if (fElapsedTime < TALLY_DURATION && !_bInstaSpinsEnabled)
                {
                    lCreditsWon = (long)(lCreditsWon * (fElapsedTime / TALLY_DURATION));
                }
                else
                {
                    EndTally();
                }

                // At 1,000,000 pennies or more, one decimal place is used and comma groups are
                // forced. Below that, two decimals are used, with comma groups only when the bet
                // per line is under 100 pennies.
                bool bNeedsShorterNotation = lCreditsWon >= 1000000L;
                int iDecimalPlaces = bNeedsShorterNotation ? 1 : 2;
                bool bCommaGroups = bNeedsShorterNotation || _lBetPerLine < 100L;
                _sprite_CreditsWon.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lCreditsWon,
                                                                                         true, !bCommaGroups,
                                                                                          bCommaGroups,
                                                                                          iDecimalPlaces, true));
            }
        }

        /// <summary>
        /// Does nothing until the intro clears _bShouldWaitToSpin, and nothing after the single
        /// spin. With insta spins on, the first eligible call spins at once without a drag.
        /// </summary>
        public void UpdateInput()
        {
            if (_bShouldWaitToSpin || _bHasBeenSpun)
            {
                return;
            }

            PhantomPoint point_CurrentMouse = PhantomUtil.GetCurrentMouseCoord();

            // A release spins only when a drag is in progress, so a release after a press outside
            // the wheel does nothing.
            if (PhantomUtil.IsMouseButtonUp() || _bInstaSpinsEnabled)
            {
                if (_bIsDragging || _bInstaSpinsEnabled)
                {
                    _bIsDragging = false;

                    SpinWheel();
                    _bHasBeenSpun = true;
                }
            }
            else if (PhantomUtil.IsPointInRect(point_CurrentMouse, rect_Wheel) && PhantomUtil.IsMouseButtonDown())
            {
                point_DragStart = point_CurrentMouse;
                _bIsDragging = true;
            }

            // While dragging, each frame moves the end point to the cursor so DragWheel rotates by
            // the step since the last frame.
            if (_bIsDragging)
            {
                point_DragEnd = point_CurrentMouse;
                DragWheel();
            }
        }

        /// <summary>
        /// While the outro still has queued actions, this returns the tally flag and skips the base
        /// check. It only defers to the base once the outro's actions are complete.
        /// </summary>
        public override bool UpdateBonus(int iCurrentBonusID)
        {
            if (!_sprite_Outro.ActionsComplete())
            {
                return _bTally;
            }

            return base.UpdateBonus(iCurrentBonusID);
        }

        /// <summary>
        /// Timeline from now (t): the movie fades in over 150 ms, then the intro is hidden at
        /// t+150. The middle-wedge particles start at t+1650, and the top, mid and bottom particles
        /// at t+2650, t+3650 and t+4650. The timer calls PlayIntro after 6000 ms.
        /// </summary>
        private void QueueMovieSprites()
        {
            float fMovieFadeSpeed = 150f;

            if (!_bInstaSpinsEnabled)
            {
                _sprite_MovieOutro.SetVisible(false);

                _sprite_Movie.SetFadeLevel(0f);
                _sprite_Movie.QueueFadeFromCurrent(Time, 1f, fMovieFadeSpeed);
                _sprite_MovieIntro.QueueFadeFromCurrent(Time + fMovieFadeSpeed, 0f, 0f);
                _sprite_Movie.StartAnimation();

                _sprites_MiddleWedge.QueueStartAnimation(Time + fMovieFadeSpeed + WEDGE_START);

                _sprites_SelectedParticles[WEDGE_MID].QueueStartAnimation(Time + fMovieFadeSpeed + WEDGE_DELAY[WEDGE_MID]);
                _sprites_SelectedParticles[WEDGE_TOP].QueueStartAnimation(Time + fMovieFadeSpeed + WEDGE_DELAY[WEDGE_TOP]);
                _sprites_SelectedParticles[WEDGE_BOT].QueueStartAnimation(Time + fMovieFadeSpeed + WEDGE_DELAY[WEDGE_BOT]);

                HydraTime.StartTimer(MOVIE_DURATION, false, _iMovieTimer);
            }
            else
            {
                // Insta spins skip the movie and the intro timer, so input opens immediately.
                _bShouldWaitToSpin = false;
            }
        }

        /// <summary>
        /// Timer callback at the end of the movie: it starts the wedge highlight and the spin
        /// prompt, shows the outro movie and opens input.
        /// </summary>
        private void PlayIntro()
        {
            _sprite_ParticleSelectedWedge.StartAnimation();
            _sprite_SelectWedge.StartAnimation();

            _sprite_SpinTheWheel.StartAnimation();
            _sprite_Arrow.StartAnimation();
            _bShouldWaitToSpin = false;

            _sprite_MovieOutro.SetVisible(true);
        }

        /// <summary>
        /// Timer callback after the spin: the outro scales up from 0 and is held by a dummy action
        /// for the tally length. The fade overlay goes to 0.6, the payout sound gets the tally
        /// length, and the music drops for the tally. The tally clock starts now.
        /// </summary>
        private void PlayTally()
        {
            _sprite_Outro.QueueScale(Time, 0f, 1.0f, WHEEL_DPS);
            _sprite_Outro.QueueStartAnimation(Time);
            _sprite_Outro.QueueDummyAction(Time, TALLY_DURATION);

            _sprite_FadeOut.QueueFadeFromCurrent(Time, 0.6f, WHEEL_DPS);

            slotCelebrations_Game.PlayBonusPayoutSound(_lBetAmount, _lCreditsWon, TALLY_DURATION);

            AmbientMusic.SetVolume(WHEEL_TALLY_VOLUME);
            _bTally = true;
            _fTallyTime = Time;
        }

        public bool IsTallying()
        {
            return _bTally;
        }

        public void SkipTally()
        {
            _fTallyTime = TALLY_DURATION;
            UpdateTally();
        }

        private void EndTally()
        {
            // The guard makes repeated calls harmless; the flag is cleared at the end, so the
            // fade-outs are queued once.
            if (_bTally == false)
            {
                return;
            }

            // The queues are cleared first so the tally's scale and hold actions can't run after
            // the fade-out queued below.
            _sprite_Outro.ClearActionsQueue();
            _sprite_FadeOut.ClearActionsQueue();
            slotCelebrations_Game.StopBonusPayoutSound();
            AmbientMusic.SetVolume(100f);

            float fCongratsDuration = 1000f;
            // Without insta spins, the outro waits 2000 ms before fading and then holds for 1000
            // ms. The music fade is given the same 3000 ms total, so it lines up with the outro's
            // queued actions.
            float fEndOutroDelay = _bInstaSpinsEnabled ? 0f : 2000f;

            _sprite_Outro.QueueFadeFromCurrent(Time + fEndOutroDelay, 0, WHEEL_DPS);
            _sprite_Outro.QueueDummyAction(Time + fEndOutroDelay, fCongratsDuration);

            // FadeAway down the background
            _sprite_FadeOut.QueueFadeFromCurrent(Time + fEndOutroDelay, 0f, WHEEL_DPS);

            // Let the actions for _sprite_Outro complete before we alert that this state is finished.
            FadeOutAmbientMusic(fEndOutroDelay + fCongratsDuration, 150f);

            _bTally = false;
        }

        private void SpinWheel()
        {
            // Both prompt sprites fade out as soon as the spin begins.
            _sprite_SpinTheWheel.QueueFade(Time, 0f, WHEEL_DPS);
            _sprite_Arrow.QueueFade(Time, 0f, WHEEL_DPS);

            // We need to play the "wheel stop" sound at a time offset by the
            // total wheel spin time (end time minus start time all in ms)
            _wheel_Inner.GetControlSprite().QueuePlaySound(Time + SPIN_DURATION, assetMap.sample_wheel_stop);

            // Both wheels are sent to the cheat stop when one is set, otherwise to the stop drawn
            // at Init.
            _wheel_Inner.SpinToWedgeID(_iCheatInnerWheelStop >= 0 ? _iCheatInnerWheelStop : _iInnerStop, true);
            _wheel_Outer.SpinToWedgeID(_iCheatOuterWheelStop >= 0 ? _iCheatOuterWheelStop : _iOuterStop, true);

            // Without insta spins, PlayTally fires 12000 ms after the spin. With insta spins the
            // tally flag is set directly, so the next UpdateTally ends the tally at once without
            // PlayTally's outro or sound.
            if (!_bInstaSpinsEnabled)
            {
                HydraTime.StartTimer(12000f, false, _iSpinTimer);
            }
            else
            {
                _bTally = true;
            }
        }

        /// <summary>
        /// The plate and the three movie sprites are drawn behind the wheels.
        /// </summary>
        public override void PreRender()
        {
            _sprite_ReelPlate.Draw();

            _sprite_Movie.Draw();
            _sprite_MovieIntro.Draw();
            _sprite_MovieOutro.Draw();
        }

        /// <summary>
        /// The outer wheel is drawn before the inner, so the inner ring and its selection layer sit
        /// on top, with the particles and cap above both.
        /// </summary>
        public override void Render()
        {
            base.Render();

            _wheel_Outer.Draw();
            _wheel_Inner.Draw();
            _sprite_ParticleSelectedWedge.Draw();
            _sprites_MiddleWedge.Draw();
            _sprite_WheelCap.Draw();
        }

        /// <summary>
        /// The fade overlay is drawn before the outro, so the outro stays unaffected by its own
        /// backdrop.
        /// </summary>
        public override void PostRender()
        {
            _sprite_Arrow.Draw();
            _sprite_SpinTheWheel.Draw();

            _sprite_FadeOut.Draw();
            _sprite_Outro.Draw();
        }

        public override void RenderBonus()
        {
            base.RenderBonus();
            RenderAll();
        }

        /// <summary>
        /// Zero counts as positive, so a zero drag keeps the speed positive.
        /// </summary>
        private int sign(float val)
        {
            if (val < 0)
            {
                return -1;
            }
            return 1;
        }
        
        /// <summary>
        /// Both points are measured as vectors from the wheel centre. The start point is moved to
        /// the end so the next call adds only the new step. Only the outer wheel follows the drag
        /// visually; both wheels take the drag direction as the sign of their speed.
        /// </summary>
        public void DragWheel()
        {
            if (point_DragStart.Equals(point_DragEnd))
            {
                return;
            }

            PhantomPoint point_WheelCenter = rect_Wheel.Center();

            PhantomPoint v1 = point_DragStart.Difference(point_WheelCenter);
            PhantomPoint v2 = point_DragEnd.Difference(point_WheelCenter);

            // Change in polar angle in degrees: a drag from (r, 0) to (0, r) around the centre
            // gives 90 - 0 = 90.
            float angle = (Mathf.Atan2(v2.y, v2.x) - Mathf.Atan2(v1.y, v1.x)) * 180f / Mathf.PI;

            int iDir = sign(angle);
            point_DragStart = point_DragEnd;

            fDragAngle += angle;

            _wheel_Outer.SetRotationToDegree(fDragAngle);

            _wheel_Inner.SetControlVariables(RAMP_UP, MAX_SPEED_DURATION, INNER_RAMP_DURATION, iDir * WHEEL_DPS);
            _wheel_Outer.SetControlVariables(RAMP_UP, MAX_SPEED_DURATION, OUTER_RAMP_DURATION, iDir * WHEEL_DPS);
        }

        /// <summary>
        /// In the pre-pay path the wheel bonus entry is queued before the base transition, and
        /// otherwise after it.
        /// </summary>
        public override void AddTransitionInToQueue(PhantomArrayList<BonusInformation> theQueue, bool bIsPrePay)
        {
            BonusInformation wheelBonusInfo = new BonusInformation();
            wheelBonusInfo.bHideHUDItems = false;
            wheelBonusInfo.bNeedsToShowPaylineInfo = true;
            wheelBonusInfo.bNeedToShowTriggeredText = true;
            wheelBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            wheelBonusInfo.fTimeToShowTriggered = 0;
            wheelBonusInfo.fTimeToTransitionOutOf = 0;
            wheelBonusInfo.m_bUsePayoutTaskQueue = true;
            wheelBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
            wheelBonusInfo.line.iReelSet = 0;
            wheelBonusInfo.iUniqueID = 4;

            if (bIsPrePay)
            {
                AddPrePayBonusToQueue(wheelBonusInfo, theQueue);
                base.AddTransitionInToQueue(theQueue, bIsPrePay);
            }
            else
            {
                base.AddTransitionInToQueue(theQueue, bIsPrePay);
                AddBonusToQueue(wheelBonusInfo, theQueue);
            }
        }

        /// <summary>
        /// Any index at or above the wedge count turns the override off (-1), and a negative index
        /// is ignored by the &gt;= 0 checks. The return value is the override now in force.
        /// </summary>
        public int CheatSetInnerWheelStop(int iInnerStop)
        {
            _iCheatInnerWheelStop = iInnerStop;
            if (_iCheatInnerWheelStop >= INNER_WEDGES)
            {
                _iCheatInnerWheelStop = -1;
            }
            return _iCheatInnerWheelStop;
        }

        public int CheatSetOuterWheelStop(int iOuterStop)
        {
            _iCheatOuterWheelStop = iOuterStop;
            if (_iCheatOuterWheelStop >= OUTER_WEDGES)
            {
                _iCheatOuterWheelStop = -1;
            }
            return _iCheatOuterWheelStop;
        }
    }
}
