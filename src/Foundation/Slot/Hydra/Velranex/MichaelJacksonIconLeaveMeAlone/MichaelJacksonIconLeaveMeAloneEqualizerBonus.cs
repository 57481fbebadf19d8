/*
 * Runs a timed wild feature as a chain of six bonus substates. A particle trail arcs to a middle
 * reel position and a white flash covers a reel-set expansion. Bars on five reels then pulse
 * through a fixed timetable, bars grow to uncover the wild positions, reveal particles play, and
 * the wild positions are set to symbol type 14 before everything is released. InitBonus reads
 * WildLocations, counts wilds per reel in a top group (rows below 4) and a bottom group, and
 * builds the sprites and clip rectangles. Each enter handler queues timed actions, and each update
 * handler polls a dummy timer or a flag before switching on. Bar motion is computed inside Draw
 * from wall-clock milliseconds, so Draw must keep running for those substates to end.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
    using System.Collections.Generic;
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    /// <summary>
    /// These attributes tell IL2CPP to omit its generated null, array-bounds and divide-by-zero
    /// checks for this class, so the index ranges noted on the methods below must be kept by the
    /// data rather than caught at runtime.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MichaelJacksonIconLeaveMeAloneEqualizerBonus : MichaelJacksonIconLeaveMeAloneBonus
    {
        public delegate void DelegateExpandReelSets();
        /// <summary>
        /// Invoked exactly once, at the start of the expand substate, with no null test, so
        /// AttachExtendReelSet must have been called before InitBonus starts the chain.
        /// </summary>
        public DelegateExpandReelSets expandReelSet;

        /// <summary>
        /// The substates run strictly in ascending order, 100 through 105; each update handler
        /// switches to the next one, and the last switches to -1.
        /// </summary>
        private const int SUBSTATE_INTRO = 100;
        private const int SUBSTATE_EXPAND_REEL_SET = 101;
        private const int SUBSTATE_EQ_ANIMATION = 102;
        private const int SUBSTATE_REVEAL_MOVING_EQUALIZER = 103;
        private const int SUBSTATE_REVEAL_PARTICLES = 104;
        private const int SUBSTATE_CHANGE_SYMBOLS_TO_WILD = 105;

        private PhantomSprite _sprite_TransInTrail;
        private PhantomSprite _sprite_WildLandBurst;
        private PhantomSprite _sprite_TrailBurst;
        /// <summary>
        /// Supplied by the constructor and shared with the caller: the intro fades it in and the
        /// expand substate fades it out. Cleanup does not null or release it, unlike the other
        /// sprites here.
        /// </summary>
        private PhantomSprite _sprite_WhiteFlash;
        private PhantomSprite _sprite_MiddleEndlessParticle;
        /// <summary>
        /// Created once and updated in UpdateBonus outside the progress check, so the intro sound
        /// it queues keeps being serviced even after the bonus has released its other sprites.
        /// </summary>
        private PhantomSprite _sprite_SoundHandler;
        private MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;
        /// <summary>
        /// Computed once in the constructor from reel 2, row 5 of the reel set. It is the landing
        /// point for the trail and the anchor for both burst particles.
        /// </summary>
        private PhantomPoint _point_MiddleWildMidPosition;
        private MichaelJacksonIconLeaveMeAloneReelSet _reelSet_Current;
        private bool _bBonusInProgress;
        /// <summary>
        /// Random start height of the trail within ±0.1 of the middle position; _midTrailYValue is
        /// its arc apex and is always picked on the opposite side of the middle y.
        /// </summary>
        private float _fStartingYValue;
        private float _midTrailYValue;
        /// <summary>
        /// Index i is reel i, from 0 to 4. Each bar sprite is drawn through the clip rect at the
        /// same index, so the rect's height is what makes the bar appear to move.
        /// </summary>
        private List<PhantomSprite> _sprites_TopEqualizer;
        private List<PhantomSprite> _sprites_BotEqualizer;
        private List<PhantomRect> _rects_TopEqualizerClipRects;
        private List<PhantomRect> _rects_BotEqualizerClipRects;
        /// <summary>
        /// Target heights for the current expansion of each reel's bar. At the end of a collapse
        /// AdjustClipRects sets them to a new random value, and at the end of an expansion it sets
        /// them to 0.
        /// </summary>
        private float[] _floats_TopEqualizerMaxValue;
        private float[] _floats_BotEqualizerMaxValue;
        /// <summary>
        /// Set from reel 0 only. The top bars all share _fMaxYValueForTopEqualizerRect as their
        /// fixed base edge, and the bottom reveal rects share _fMinYValueForBottomEqualizerRect as
        /// their fixed edge.
        /// </summary>
        private float _fMinYValueForTopEqualizerRect;
        private float _fMaxHValueForTopEqualizerRect;
        private float _fMaxYValueForTopEqualizerRect;
        private float _fMinYValueForBottomEqualizerRect;
        /// <summary>
        /// These four flags pick which branch of Draw runs: pulsing bars, growing reveal bars, or
        /// reveal bars held at full size. _bDoingLastEqualizerAnimation marks the final phase of
        /// either sequence.
        /// </summary>
        private bool _bDoingEqualizerAnimation;
        private bool _bDoingEqualizerReveal;
        private bool _bDoingEqualizerRevealExpansionComplete;
        private bool _bDoingLastEqualizerAnimation;
        /// <summary>
        /// Phase boundaries measured on the same clock as PhantomUtil.PhantomGetTimeMS, relative to
        /// the start of the pulsing. Consecutive entries alternate between expanding and collapsing
        /// phases.
        /// </summary>
        private List<float> _floats_EqualizerAnimationTimings;
        /// <summary>
        /// _fCurrentAnimationTime accumulates frame deltas since the phase sequence began.
        /// _fPreviousTime is the wall-clock reading from the last Draw. _fPreviousAnimationTime is
        /// the accumulated time one frame earlier and forms the denominator's start in
        /// GetHowMuchToAdjustClipRects.
        /// </summary>
        private float _fCurrentAnimationTime;
        private float _fPreviousTime;
        private float _fNextAnimationChangeTime;
        private float _fPreviousAnimationTime;
        /// <summary>
        /// Direction of the current phase. It is toggled in Draw after every phase boundary, and
        /// GetHowMuchToAdjustClipRects forces it to false on the first frame of a sequence so the
        /// first toggle yields an expansion.
        /// </summary>
        private bool _bEqualizerExpanding;
        private int _iCurrentTimeIndex;
        /// <summary>
        /// Set when the accumulated time crosses the phase boundary. AdjustClipRects then snaps the
        /// rects to their end state in that frame, and Draw toggles direction and clears the flag.
        /// </summary>
        private bool _bSwitchedToNextTimeIndex;
        /// <summary>
        /// Key 0 is the top group (rows 0 to 3) and key 1 the bottom group (rows 4 and up). Each
        /// value holds five per-reel wild counts, zeroed and refilled on every InitBonus.
        /// </summary>
        private Dictionary<int, int[]> _dict_NumberOfWildsToAdd;
        /// <summary>
        /// Keyed by reel, and holding only reels whose group has at least one wild. The sprite,
        /// rect and max-value dictionaries for a side always share the same keys, since
        /// SetupEqualizerSpritesAndClipRects fills them together.
        /// </summary>
        private Dictionary<int, PhantomSprite> _dict_RevealTopTextureSprites;
        private Dictionary<int, PhantomSprite> _dict_RevealBotTextureSprites;
        private Dictionary<int, PhantomRect> _dict_RevealTopRect;
        private Dictionary<int, PhantomRect> _dict_RevealBotRect;
        private Dictionary<int, float> _dict_RevealTopMaxValue;
        private Dictionary<int, float> _dict_RevealBotMaxValue;
        private List<PhantomSprite> _sprites_RevealParticles;
        /// <summary>
        /// Reveal particles for wilds in rows 3 and 4 use the _Pink_Reveal particle asset; every
        /// other row uses the _Red_Reveal one.
        /// </summary>
        private List<int> _ints_RowIdsThatUsePinkRevealParticle;

        // ==========================================================================
        // constructor
        // ==========================================================================
        public MichaelJacksonIconLeaveMeAloneEqualizerBonus(MichaelJacksonIconLeaveMeAloneAssetMap assetMap_game,
                                                            MichaelJacksonIconLeaveMeAloneReelSet reelSet,
                                                            PhantomSprite whiteSprite)
        {
            // Init our instance of reel set and asset map
            _reelSet_Current = reelSet;
            _assetMap_Game = assetMap_game;
            _sprite_WhiteFlash = whiteSprite;

            // This function is called when a new bonus substate is entered.
            bonusEnterFuncs.Add(SUBSTATE_INTRO, EnterEqualizerIntroSubstate);
            bonusEnterFuncs.Add(SUBSTATE_EXPAND_REEL_SET, EnterEqualizerExpandReelSetSubstate);
            bonusEnterFuncs.Add(SUBSTATE_EQ_ANIMATION, EnterEqualizerAnimationSubstate);
            bonusEnterFuncs.Add(SUBSTATE_REVEAL_MOVING_EQUALIZER, EnterEqualizerRevealMovingEqualizerSubstate);
            bonusEnterFuncs.Add(SUBSTATE_REVEAL_PARTICLES, EnterEqualizerRevealParticlesSubstate);
            bonusEnterFuncs.Add(SUBSTATE_CHANGE_SYMBOLS_TO_WILD, EnterEqualizerChangeSymbolsToWildSubstate);

            // This function is called when we are in this bonus substate.
            bonusUpdateFuncs.Add(SUBSTATE_INTRO,                        UpdateEqualizerIntroSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_EXPAND_REEL_SET,              UpdateEqualizerExpandReelSetSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_EQ_ANIMATION,                 UpdateEqualizerAnimationSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_REVEAL_MOVING_EQUALIZER,      UpdateEqualizerRevealMovingEqualizerSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_REVEAL_PARTICLES,             UpdateEqualizerRevealParticlesSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_CHANGE_SYMBOLS_TO_WILD,       UpdateEqualizerChangeSymbolsToWildSubstate);

            // Init our dummy sprite to play the initial sound
            _sprite_SoundHandler = new PhantomSprite();

            // The two count arrays are allocated once and only zeroed in InitBonus. They have five
            // slots, so every wild's reel must be 0 to 4.
            int[] topArray = new int[5];
            int[] botArray = new int[5];
            _dict_NumberOfWildsToAdd = new Dictionary<int, int[]>();
            _dict_NumberOfWildsToAdd.Add(0, topArray);
            _dict_NumberOfWildsToAdd.Add(1, botArray);

            _dict_RevealTopTextureSprites = new Dictionary<int, PhantomSprite>();
            _dict_RevealBotTextureSprites = new Dictionary<int, PhantomSprite>();
            _dict_RevealTopRect = new Dictionary<int, PhantomRect>();
            _dict_RevealBotRect = new Dictionary<int, PhantomRect>();
            _dict_RevealTopMaxValue = new Dictionary<int, float>();
            _dict_RevealBotMaxValue = new Dictionary<int, float>();

            _sprites_RevealParticles = new List<PhantomSprite>();

            _ints_RowIdsThatUsePinkRevealParticle = new List<int>();
            _ints_RowIdsThatUsePinkRevealParticle.Add(3);
            _ints_RowIdsThatUsePinkRevealParticle.Add(4);

            // Get the mid top point
            _point_MiddleWildMidPosition = _reelSet_Current.GetSymbolMidPosition(2, 5);

            // Equalizer Top sprite and Clip Rect init   
            _sprites_TopEqualizer = new List<PhantomSprite>();
            // The lists themselves live for the object's lifetime. Their contents are created by
            // each InitBonus and cleared in the final substate, which keeps the indices 0 to 4
            // used by Draw and UpdateBonus pointing at the current bonus's sprites.
            _sprites_BotEqualizer = new List<PhantomSprite>();
            _rects_TopEqualizerClipRects = new List<PhantomRect>();
            _floats_TopEqualizerMaxValue = new float[5];
            _rects_BotEqualizerClipRects = new List<PhantomRect>();
            _floats_BotEqualizerMaxValue = new float[5];
            _floats_EqualizerAnimationTimings = new List<float>();

            // Fourteen boundaries give thirteen phases; Draw appends one more 200-long collapse
            // after the last entry. With the first phase expanding (0 to 233), the bars pulse
            // seven times and finish collapsed at 3050.
            _floats_EqualizerAnimationTimings.Add(0f);
            _floats_EqualizerAnimationTimings.Add(233f);
            _floats_EqualizerAnimationTimings.Add(450f);
            _floats_EqualizerAnimationTimings.Add(683f);
            _floats_EqualizerAnimationTimings.Add(900f);
            _floats_EqualizerAnimationTimings.Add(1133f);
            _floats_EqualizerAnimationTimings.Add(1350f);
            _floats_EqualizerAnimationTimings.Add(1566f);
            _floats_EqualizerAnimationTimings.Add(1766f);
            _floats_EqualizerAnimationTimings.Add(2000f);
            _floats_EqualizerAnimationTimings.Add(2216f);
            _floats_EqualizerAnimationTimings.Add(2450f);
            _floats_EqualizerAnimationTimings.Add(2650f);
            _floats_EqualizerAnimationTimings.Add(2850f);
        }

        
        // ==========================================================================
        // public interface
        // ==========================================================================
        public List<SlotSymbolPosition> WildLocations { get; set; }

        // ==========================================================================
        // instance methods
        // ==========================================================================
        public void AttachExtendReelSet(DelegateExpandReelSets delegateMethod)
        {
            // Replaces any earlier delegate rather than adding to it, so only the most recently
            // attached method runs.
            expandReelSet = delegateMethod;
        }

        /// <summary>
        /// Precondition: WildLocations must be assigned with reels in 0 to 4. This call resets the
        /// timing state for the pulsing sequence; the reveal substate resets it again on entry.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            _bBonusInProgress = true;
            // Starting with the switched flag true and the accumulated time at 0 makes the first
            // Draw of the pulsing take the early-return path in GetHowMuchToAdjustClipRects.
            // Without it, the first delta would be measured from a previous time of 0 rather than
            // from a real frame.
            _bSwitchedToNextTimeIndex = true;
            _iCurrentTimeIndex = 0;
            _fCurrentAnimationTime = 0f;
            _fPreviousTime = 0f;
            _bDoingEqualizerRevealExpansionComplete = false;

            float fValueStart = _point_MiddleWildMidPosition.y - 0.1f;
            float fValueEnd = _point_MiddleWildMidPosition.y + 0.1f;
            _fStartingYValue = Random.Range(fValueStart, fValueEnd);
            // Example with a middle y of 0.5: a start of 0.56 puts the apex in 0.4 to 0.5, and a
            // start of 0.43 puts it in 0.5 to 0.6, so the trail always crosses the middle height.
            if (_fStartingYValue >= _point_MiddleWildMidPosition.y)
            {
                _midTrailYValue = Random.Range(fValueStart, _point_MiddleWildMidPosition.y);
            }
            else
            {
                _midTrailYValue = Random.Range(_point_MiddleWildMidPosition.y, fValueEnd);
            }

            // Get the mid left point
            PhantomPoint middleLeftPoint = _assetMap_Game.Coords.GetMidPoint(1);

            // Sprites
            _sprite_TransInTrail	    = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Trans_In_Trail,    
																				    new PhantomPoint(0f, _fStartingYValue), 
																				    1f, 
																				    false, 
																				    true);

            _sprite_WildLandBurst	    = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Trans_In_Symbol.Clone(), 
																				    _point_MiddleWildMidPosition, 
																				    1f, 
																				    true, 
																				    true);

            _sprite_TrailBurst          = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(), 
																				    _point_MiddleWildMidPosition, 
																				    1f, 
																				    true, 
																				    true);

            _sprite_MiddleEndlessParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_EQ, 
																				    middleLeftPoint, 
																				    1f, 
																				    true, 
																				    true);
            
            // Clears the previous bonus's counts before recounting; the arrays are shared between
            // runs.
            for (int i = 0; i <= 1; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    _dict_NumberOfWildsToAdd[i][j] = 0;
                }
            }

            foreach (SlotSymbolPosition ssp in WildLocations)
            {
                int reel = ssp.reel;
                int row = ssp.row;
                int iID;

                // Rows 0 to 3 count toward the top bars (key 0); row 4 and beyond count toward the
                // bottom bars (key 1). For example, wilds at reel 2 row 1 and reel 2 row 3 give a
                // top count of 2 for reel 2.
                if (row < 4)
                {
                    iID = 0;
                }
                else
                {
                    iID = 1;
                }
                _dict_NumberOfWildsToAdd[iID][reel]++;
            }

            // This must run after the counting loop, because it creates reveal sprites and rects
            // only for reels with a non-zero count.
            SetupEqualizerSpritesAndClipRects();            


            SwitchToSubstate(SUBSTATE_INTRO);
        }

        /// <summary>
        /// For each reel 0 to 4, builds one top and one bottom bar sprite centred in that reel's
        /// max rect, plus zero-height clip rects. Reels with wilds also get a reveal sprite and a
        /// reveal rect whose full height is stored as its max value.
        /// </summary>
        private void SetupEqualizerSpritesAndClipRects()
        {
            for (int i = 0; i < 5; i++)
            {
                PhantomRect EqualizerMaxRectTop = _assetMap_Game.Coords.GetRect(MichaelJacksonIconLeaveMeAloneSlotEnums.COORD_LIST_BG_WILD_EQ_TOP_MAX[i]);
                PhantomRect EqualizerMaxRectBot = _assetMap_Game.Coords.GetRect(MichaelJacksonIconLeaveMeAloneSlotEnums.COORD_LIST_BG_WILD_EQ_BOT_MAX[i]);

                // The shared bounds come from reel 0's top max rect and coordinate rects 122 and
                // 112. The bottom fixed edge is rect 112's y plus its height.
                if (i == 0)
                {
                    _fMinYValueForTopEqualizerRect  = EqualizerMaxRectTop.y;
                    _fMaxYValueForTopEqualizerRect  = _assetMap_Game.Coords.GetRect(122).y;
                    // This span is the ceiling for the random pulse heights of both the top and
                    // the bottom bars in AdjustClipRects.
                    _fMaxHValueForTopEqualizerRect  = _fMaxYValueForTopEqualizerRect - _fMinYValueForTopEqualizerRect;
                    _fMinYValueForBottomEqualizerRect = _assetMap_Game.Coords.GetRect(112).y + _assetMap_Game.Coords.GetRect(112).h;
                }
                
                _sprites_TopEqualizer.Add(PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_EqualizerTop, EqualizerMaxRectTop.Center(), 1f));
                _sprites_BotEqualizer.Add(PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_EqualizerBot, EqualizerMaxRectBot.Center(), 1f));

                if (_dict_NumberOfWildsToAdd[0][i] > 0)
                {
                    _dict_RevealTopTextureSprites[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_EqualizerTop, 
																									EqualizerMaxRectTop.Center(), 
																									1f);

                    PhantomRect TopRect = GetRevealRect(true, i, _dict_NumberOfWildsToAdd[0][i]);
                    // The reveal rect starts at zero height on the top base edge and grows toward
                    // smaller y. For example, with a base y of 300 and a reveal rect y of 180, the
                    // max value is 120; halfway through, y is 240 and h is 60, and at the end y is
                    // 180 and h is 120.
                    _dict_RevealTopMaxValue[i] = _fMaxYValueForTopEqualizerRect - TopRect.y;
                    TopRect.y = _fMaxYValueForTopEqualizerRect;
                    TopRect.h = 0;
                    _dict_RevealTopRect[i] = TopRect;
                }

                if (_dict_NumberOfWildsToAdd[1][i] > 0)
                {
                    // The bottom reveal uses the top texture flipped vertically, whereas the
                    // pulsing bottom bars use the bottom texture.
                    PhantomSprite BotRevealSprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_EqualizerTop, EqualizerMaxRectBot.Center(), 1f);
                    BotRevealSprite.SetVerticalFlip(true);
                    _dict_RevealBotTextureSprites[i] = BotRevealSprite;
                    PhantomRect BotRect = GetRevealRect(false, i, _dict_NumberOfWildsToAdd[1][i]);
                    // The bottom rect keeps its y fixed at the shared bottom edge and grows only
                    // in height until it reaches the reveal rect's far edge.
                    _dict_RevealBotMaxValue[i] = (BotRect.y + BotRect.h) - _fMinYValueForBottomEqualizerRect;
                    BotRect.y = _fMinYValueForBottomEqualizerRect;
                    BotRect.h = 0;
                    _dict_RevealBotRect[i] = BotRect;

                }

                // Top clip rects start at zero height on the shared base edge. Bottom clip rects
                // keep the max rect's own y with zero height, so they grow from that edge only.
                EqualizerMaxRectTop.y = _fMaxYValueForTopEqualizerRect;
                EqualizerMaxRectTop.h = 0;
                EqualizerMaxRectBot.h = 0;
                _rects_TopEqualizerClipRects.Add(EqualizerMaxRectTop);
                _rects_BotEqualizerClipRects.Add(EqualizerMaxRectBot);
            }
        }

        // ==================================================================
        // ==================================================================
        // Intro
        // ==================================================================
        // ==================================================================
        private void EnterEqualizerIntroSubstate(float fTime)
        {
            // Timeline relative to fTime: at +750 the burst, trail and sound start and the trail
            // arcs to the apex over 500. At +1250 it arcs to the middle position. At +2250 the
            // trail burst starts and the trail stops. At +2750 the flash fades in over 100, and at
            // +2850 the dummy action marks the end.
            float fPreAnimationTime = 750f;
            fTime += fPreAnimationTime;

            _sprite_WildLandBurst.QueueStartAnimation(fTime);
            
            _sprite_TransInTrail.QueueStartAnimation(fTime);
            // The apex x of 0.25 and the trail's start x of 0 are in the same coordinate space as
            // the other sprite positions; the opposite skew on the second arc bends the two halves
            // the other way.
            PhantomPoint fLerpPoint = new PhantomPoint(0.25f, _midTrailYValue);
            _sprite_TransInTrail.QueueSkewedParabola(fTime, _sprite_TransInTrail.GetMidPosition(), fLerpPoint, 0.05f, 500f);
            
			_sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._sample_MJ3_WildFeature_TransIn);
            
			float fSoundLength = _assetMap_Game._sample_MJ3_WildFeature_TransIn.GetSampleLength();
            // This timer is not measured from fTime. Its delay is the 750 pre-animation time plus
            // the sample's length, so StartBangup runs when the trans-in sample finishes.
            HydraTime.StartTimer(fPreAnimationTime + fSoundLength, false, -1, StartBangup);
            
			fTime += 500f;
            _sprite_TransInTrail.QueueSkewedParabola(fTime, fLerpPoint, _point_MiddleWildMidPosition, -0.05f, 500f);
            fTime += 1000f;
            _sprite_TrailBurst.QueueStartAnimation(fTime);
            _sprite_TransInTrail.QueueStopAnimation(fTime);
            
            float fPreFlashTime = 500f;
            fTime += fPreFlashTime;
            float fFlashTime = 100f;
            _sprite_WhiteFlash.QueueFade(fTime, 0f, 1f, fFlashTime);
            fTime += fFlashTime;
            _sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
        }
        
        /// <summary>
        /// Starts the looping feature sound, the reveal sample and the first bangup loop once per
        /// bonus, triggered only by the intro timer.
        /// </summary>
        private void StartBangup()
        {
			_assetMap_Game._sample_MJ3_WildFeature_Loop.Loop(100f);
            _assetMap_Game._sample_MJ3_WildFeature_Reveal.Play();
            _assetMap_Game._samples_BaseEqualizerBangups[0].Loop(0f);
        }
        
        private void UpdateEqualizerIntroSubstate()
        {
            // The zero-length dummy action queued at the end of the enter handler is the
            // completion signal; the substate advances once the dummy timer reports its actions
            // complete.
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                SwitchToSubstate(SUBSTATE_EXPAND_REEL_SET);
            }
        }

        // ==================================================================
        // ==================================================================
        // Expand Reels
        // ==================================================================
        // ==================================================================
        private void EnterEqualizerExpandReelSetSubstate(float fTime)
        {
            // The reel set is expanded while the screen is fully flashed white. The flash then
            // fades back out over 100, and the substate ends 1000 later.
            expandReelSet();

            _sprite_MiddleEndlessParticle.QueueStartAnimation(fTime);
            float fFlash = 100f;
            fTime += fFlash;
            _sprite_WhiteFlash.QueueFade(fTime, 1f, 0f, fFlash);
            float fAfterFlash = 1000f;
            fTime += fAfterFlash;
            _sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
        }
        
        private void UpdateEqualizerExpandReelSetSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                SwitchToSubstate(SUBSTATE_EQ_ANIMATION);
            }
        }

        // ==================================================================
        // ==================================================================
        // Start EQ animation
        // ==================================================================
        // ==================================================================
        private void EnterEqualizerAnimationSubstate(float fTime)
        {
            // Only raises the flag. Draw does all the pulsing and clears the flag after its last
            // phase, which is what lets this substate end.
            _bDoingEqualizerAnimation = true;
        }

        private void UpdateEqualizerAnimationSubstate()
        {
            if (!_bDoingEqualizerAnimation)
            {
                SwitchToSubstate(SUBSTATE_REVEAL_MOVING_EQUALIZER);
            }
        }
        // ==================================================================


        // ==================================================================
        // ==================================================================
        // Move equalizer up until each wild space is revealed 
        // ==================================================================
        // ==================================================================
        private void EnterEqualizerRevealMovingEqualizerSubstate(float fTime)
        {
            // Resets the shared timing state so the first reveal Draw takes the early-return path
            // again. This is needed because the pulsing left the accumulated time, direction and
            // last-phase state from its own run.
            _bDoingEqualizerReveal = true;
            _fCurrentAnimationTime = 0f;
            _fPreviousTime = 0f;
            _bSwitchedToNextTimeIndex = true;
            _bDoingLastEqualizerAnimation = false;
        }

        private void UpdateEqualizerRevealMovingEqualizerSubstate()
        {
            // Ends once Draw has grown every reveal rect to its full height and cleared the flag.
            if (!_bDoingEqualizerReveal)
            {
                SwitchToSubstate(SUBSTATE_REVEAL_PARTICLES);
            }
        }
        // ==================================================================


        // ==================================================================
        // ==================================================================
        // Pause for a little and play animations for the revealed symbols
        // ==================================================================
        // ==================================================================
        private void EnterEqualizerRevealParticlesSubstate(float fTime)
        {
            // Particles start 500 after entry, one per wild position. At +1250 the reveal bars
            // fade out over 250, and the dummy action at +1250 ends the substate while the fade is
            // still running.
            float fPreTime = 750f;
            float fTimePause = 500f;
            fTime += fTimePause;

            foreach (SlotSymbolPosition ssp in WildLocations)
            {
                int reel = ssp.reel;
                int row = ssp.row;
                
                if (_ints_RowIdsThatUsePinkRevealParticle.Contains(row))
                {
                    PhantomSprite particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_EQ_Pink_Reveal.Clone(), 
                                                                                        _reelSet_Current.GetSymbolMidPosition(reel, row), // we can use the current reel set since it's the same midpoint as the expanded one
                                                                                        1f, 
                                                                                        true, 
                                                                                        true);
                    _sprites_RevealParticles.Add(particle);
                    particle.QueueStartAnimation(fTime);
                }
                else
                {
                    PhantomSprite particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_EQ_Red_Reveal.Clone(), 
                                                                                        _reelSet_Current.GetSymbolMidPosition(reel, row), // we can use the current reel set since it's the same midpoint as the expanded one
                                                                                        1f, 
                                                                                        true, 
                                                                                        true);
                    _sprites_RevealParticles.Add(particle);
                    particle.QueueStartAnimation(fTime);
                }
            }

            // The fade keeps being updated by UpdateBonus and drawn through the held full-size
            // rects until the final substate clears the dictionaries.
            fTime += fPreTime;

            foreach (int i in _dict_RevealTopTextureSprites.Keys)
            {
                _dict_RevealTopTextureSprites[i].QueueFade(fTime, 1f, 0f, 250f);
            }

            foreach (int i in _dict_RevealBotTextureSprites.Keys)
            {
                _dict_RevealBotTextureSprites[i].QueueFade(fTime, 1f, 0f, 250f);
            }

            _sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
        }

        private void UpdateEqualizerRevealParticlesSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                SwitchToSubstate(SUBSTATE_CHANGE_SYMBOLS_TO_WILD);
            }
        }
        // ==================================================================


        // ==================================================================
        // ==================================================================
        // Change symbols to the wild symbol
        // ==================================================================
        // ==================================================================
        private void EnterEqualizerChangeSymbolsToWildSubstate(float fTime)
        {
            // Stops the middle particle before the wild symbols are placed; its sprite is released
            // only when the final substate finishes.
            _sprite_MiddleEndlessParticle.StopAnimation();

            foreach (SlotSymbolPosition ssp in WildLocations)
            {
                int reel = ssp.reel;
                int row = ssp.row;
                // Each position in WildLocations is set to symbol type 14 on the current reel set;
                // duplicate positions are simply set twice.
                _reelSet_Current.SetSymbolType(reel, row, 14);
            }

            // Particles and fading sprites keep running for these 2000 before cleanup releases
            // them.
            fTime += 2000f;
            _sprite_BonusDummyTimer.QueueDummyAction(fTime, 0f);
        }

        private void UpdateEqualizerChangeSymbolsToWildSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                // Cleanup releases every sprite created by InitBonus and empties all per-bonus
                // collections, leaving the constructor-made lists and dictionaries ready for the
                // next InitBonus.
                for (int i = 0; i < _sprites_RevealParticles.Count; i++)
                {
                    _sprites_RevealParticles[i].nullPointers();
                    _sprites_RevealParticles[i] = null;
                } 
                _sprites_RevealParticles.Clear();

                _sprite_TransInTrail.nullPointers();
                _sprite_TransInTrail = null;
                _sprite_WildLandBurst.nullPointers();
                _sprite_WildLandBurst = null;
                _sprite_TrailBurst.nullPointers();
                _sprite_TrailBurst = null;
                _sprite_MiddleEndlessParticle.nullPointers();
                _sprite_MiddleEndlessParticle = null;

                // The bar lists always hold exactly five entries at this point, because
                // SetupEqualizerSpritesAndClipRects added one per reel into lists that were empty
                // on entry.
                for (int i = 0; i < 5; i++)
                {
                    _sprites_TopEqualizer[i].nullPointers();
                    _sprites_TopEqualizer[i] = null;
                    _sprites_BotEqualizer[i].nullPointers();
                    _sprites_BotEqualizer[i] = null;
                }

                _dict_RevealTopTextureSprites.Clear();
                _dict_RevealBotTextureSprites.Clear();
                _dict_RevealTopRect.Clear();
                _dict_RevealBotRect.Clear();
                _dict_RevealTopMaxValue.Clear();
                _dict_RevealBotMaxValue.Clear();

                _sprites_TopEqualizer.Clear();
                _sprites_BotEqualizer.Clear();
                _rects_TopEqualizerClipRects.Clear();
                _rects_BotEqualizerClipRects.Clear();

                // Clearing the flag in the same call as the nulling means UpdateBonus and Draw
                // never reach the released sprites, since every access to them is inside a check
                // of this flag.
                _bBonusInProgress = false;

                // Forces an immediate full collection after the feature's sprites are dropped.
                System.GC.Collect();

                // -1 ends the chain; no handler is registered for it here.
                SwitchToSubstate(-1);
            }
        }
        // ==================================================================


        // ==========================================================================
        public override void UpdateBonus()
        {
            // The reveal dictionaries and particle list are updated outside the progress check.
            // This is harmless after cleanup because they are empty by then.
            base.UpdateBonus();
            _sprite_SoundHandler.Update();

            if (_bBonusInProgress)
            {
                _sprite_WildLandBurst.Update();
                _sprite_TransInTrail.Update();
                _sprite_TrailBurst.Update();
                _sprite_WhiteFlash.Update();
                _sprite_MiddleEndlessParticle.Update();

                for (int i = 0; i < 5; i++)
                {
                    _sprites_TopEqualizer[i].Update();
                    _sprites_BotEqualizer[i].Update();
                }
            }

            foreach (int i in _dict_RevealTopTextureSprites.Keys)
            {
                _dict_RevealTopTextureSprites[i].Update();
            }

            foreach (int i in _dict_RevealBotTextureSprites.Keys)
            {
                _dict_RevealBotTextureSprites[i].Update();
            }

            foreach (PhantomSprite particle in _sprites_RevealParticles)
            {
                particle.Update();
            }
        }
        // ==========================================================================
        public void Draw()
        {
            // Draws the intro sprites, then exactly one of three bar modes, then the middle
            // particle and reveal particles. The bar modes also advance the timing state, so frame
            // rate affects only smoothness, not the durations.
            if (_bBonusInProgress)
            {
                _sprite_WildLandBurst.Draw();
                _sprite_TransInTrail.Draw();
                _sprite_TrailBurst.Draw();
                _sprite_WhiteFlash.Draw();

                if (_bDoingEqualizerAnimation)
                {
                    // Both top and bottom rects use the same fraction from a single clock reading,
                    // so all ten bars stay in step within a phase.
                    float fTimeCurrent = PhantomUtil.PhantomGetTimeMS();
                    float fPercentTimeChange = GetHowMuchToAdjustClipRects(fTimeCurrent, false);

                    for (int i = 0; i < 5; i++)
                    {
                        _rects_TopEqualizerClipRects[i] = AdjustClipRects(fPercentTimeChange, 
                                            i, _rects_TopEqualizerClipRects[i], _floats_TopEqualizerMaxValue[i], true, false);
                        DrawUtils.SetClipRect(_rects_TopEqualizerClipRects[i]);
                        _sprites_TopEqualizer[i].Draw();

                        DrawUtils.UnSetClipRect();

                        _rects_BotEqualizerClipRects[i] = AdjustClipRects(fPercentTimeChange, 
                                            i, _rects_BotEqualizerClipRects[i], _floats_BotEqualizerMaxValue[i], false, false);
                        DrawUtils.SetClipRect(_rects_BotEqualizerClipRects[i]);
                        _sprites_BotEqualizer[i].Draw();
                        DrawUtils.UnSetClipRect();
                    }

                    // The direction toggle must come after every rect has been adjusted.
                    // AdjustClipRects uses the old direction to snap each bar to the end of the
                    // phase that has just finished.
                    if (_bSwitchedToNextTimeIndex)
                    {
                        _bEqualizerExpanding = !_bEqualizerExpanding;
                        _bSwitchedToNextTimeIndex = false;

                        // Boundaries are consumed one per phase. After index 13 (2850) there is no
                        // next entry, so one extra phase ends 200 later, and the phase after that
                        // ends the sequence.
                        if (_iCurrentTimeIndex + 1 < _floats_EqualizerAnimationTimings.Count)
                        {
                            _fNextAnimationChangeTime = _floats_EqualizerAnimationTimings[_iCurrentTimeIndex + 1];
                            _iCurrentTimeIndex++;
                        }
                        else if (!_bDoingLastEqualizerAnimation)
                        {
                            // Added to the last boundary, which makes the final collapse run from
                            // 2850 to 3050.
                            _fNextAnimationChangeTime += 200f;
                            _bDoingLastEqualizerAnimation = true;
                        }
                        else
                        {
                            // At this point the final collapse has just been snapped to zero
                            // height and the flags are cleared; UpdateEqualizerAnimationSubstate
                            // sees this on its next call.
                            _bDoingEqualizerAnimation = false;
                            _bDoingLastEqualizerAnimation = false;
                        }
                    }

                    _fPreviousTime = fTimeCurrent;
                }
                else if (_bDoingEqualizerReveal)
                {
                    float fTimeCurrent = PhantomUtil.PhantomGetTimeMS();
                    // The reveal passes true so that AdjustClipRects leaves the pulsing max values
                    // alone and grows toward the fixed per-reel reveal heights.
                    float fPercentTimeChange = GetHowMuchToAdjustClipRects(fTimeCurrent, true);

                    foreach (int i in _dict_RevealTopTextureSprites.Keys)
                    {
                        _dict_RevealTopRect[i] = AdjustClipRects(fPercentTimeChange, 
                                            i, _dict_RevealTopRect[i], _dict_RevealTopMaxValue[i], true, true);
                        DrawUtils.SetClipRect(_dict_RevealTopRect[i]);
                        _dict_RevealTopTextureSprites[i].Draw();
                    
                        DrawUtils.UnSetClipRect();
                    }

                    foreach (int i in _dict_RevealBotTextureSprites.Keys)
                    {
                        _dict_RevealBotRect[i] = AdjustClipRects(fPercentTimeChange, 
                                            i, _dict_RevealBotRect[i], _dict_RevealBotMaxValue[i], false, true);
                        DrawUtils.SetClipRect(_dict_RevealBotRect[i]);
                        _dict_RevealBotTextureSprites[i].Draw();
                        DrawUtils.UnSetClipRect();
                    }

                    if (_bSwitchedToNextTimeIndex)
                    {
                        _bEqualizerExpanding = !_bEqualizerExpanding;
                        _bSwitchedToNextTimeIndex = false;

                        // The reveal has only one growth phase: the first boundary starts it, and
                        // the second, at 500, marks the rects as fully grown.
                        if (!_bDoingLastEqualizerAnimation)
                        {
                            // This is an absolute value on the reveal's own clock, which restarted
                            // at 0 on entry, so the growth lasts 500.
                            _fNextAnimationChangeTime = 500f;
                            _bDoingLastEqualizerAnimation = true;
                        }
                        else
                        {
                            _bDoingEqualizerReveal = false;
                            _bDoingLastEqualizerAnimation = false;
                            _bDoingEqualizerRevealExpansionComplete = true;
                        }
                    }

                    _fPreviousTime = fTimeCurrent;
                }
                else if (_bDoingEqualizerRevealExpansionComplete)
                {
                    // After growth ends, the rects are no longer adjusted; the reveal bars are
                    // drawn at full size until the dictionaries are cleared.
                    foreach (int i in _dict_RevealTopTextureSprites.Keys)
                    {
                        DrawUtils.SetClipRect(_dict_RevealTopRect[i]);
                        _dict_RevealTopTextureSprites[i].Draw();
                        DrawUtils.UnSetClipRect();
                    }

                    foreach (int i in _dict_RevealBotTextureSprites.Keys)
                    {
                        DrawUtils.SetClipRect(_dict_RevealBotRect[i]);
                        _dict_RevealBotTextureSprites[i].Draw();
                        DrawUtils.UnSetClipRect();
                    }
                }

                _sprite_MiddleEndlessParticle.Draw();

                foreach (PhantomSprite particle in _sprites_RevealParticles)
                {
                    particle.Draw();
                }
            }
        }


        // ======================================================
        // =================RECT STUFF GOES HERE=================
        // ======================================================

        private PhantomRect AdjustClipRects(float percentTimeChange, int iReelID, PhantomRect currentRect, float maxHValue, bool bAdjustingTopRects, bool bDoingReveal)
        {
            // Moves one rect a fraction of the way toward its phase target, or snaps it there on a
            // boundary frame. The top multiplier of 1 shifts y by the height change so the rect
            // grows from its far edge toward smaller y. The bottom multiplier of 0 keeps y fixed
            // and only changes height.
            float fDirectionMultiplier;

            if (bAdjustingTopRects)
            {
                fDirectionMultiplier = 1f;
            }
            else
            {
                fDirectionMultiplier = 0f;
            }

            // On a boundary frame the fraction is ignored: an expanding rect takes exactly its max
            // height and a collapsing rect drops to zero. This removes any drift left by the
            // proportional steps.
            if (_bSwitchedToNextTimeIndex)
            {
                if (_bEqualizerExpanding)
                {
                    float fDifferenceValue = maxHValue - currentRect.h;
                    currentRect.y -= (fDifferenceValue * fDirectionMultiplier);
                    currentRect.h += fDifferenceValue;
                    if (!bDoingReveal)
                    {
                        // After expanding, the pulsing target is set to 0. Collapsing never reads
                        // it, and the next random target is chosen once that collapse ends.
                        SetNewMaxHValue(0f, iReelID, bAdjustingTopRects);
                    }
                }
                else
                {
                    float fDifferenceValue = currentRect.h;
                    currentRect.y += (fDifferenceValue * fDirectionMultiplier);
                    currentRect.h -= fDifferenceValue;
                    if (!bDoingReveal)
                    {
                        // A new random target height for the next expansion, between 0.05 and the
                        // full top span, is used for both top and bottom bars. Passing the reel
                        // index keeps each bar independent.
                        SetNewMaxHValue(Random.Range(0.05f, _fMaxHValueForTopEqualizerRect), iReelID, bAdjustingTopRects);
                    }
                }
            }
            else
            {
                if (_bEqualizerExpanding)
                {
                    // The fraction from GetHowMuchToAdjustClipRects is this frame's share of the
                    // phase time still remaining. Applying it to the distance still remaining
                    // makes the height change linear in time, ending at the target on the
                    // boundary.
                    float fDifferenceValue = (maxHValue - currentRect.h) * percentTimeChange;
                    currentRect.y -= (fDifferenceValue * fDirectionMultiplier);
                    currentRect.h += fDifferenceValue;
                }
                else
                {
                    float fDifferenceValue = currentRect.h * percentTimeChange;
                    currentRect.y += fDifferenceValue * fDirectionMultiplier;
                    currentRect.h -= fDifferenceValue;
                }
            }

            return currentRect;
        }

        /// <summary>
        /// Writes the next pulsing target for one reel on one side; iReelID must be 0 to 4.
        /// </summary>
        private void SetNewMaxHValue(float newValue, int iReelID, bool adjustingTopRects)
        {
            if (adjustingTopRects)
            {
                _floats_TopEqualizerMaxValue[iReelID] = newValue;
            }
            else
            {
                _floats_BotEqualizerMaxValue[iReelID] = newValue;
            }
            
        }

        /// <summary>
        /// Returns this frame's share of the remaining phase time, or 0 on the first frame of a
        /// sequence and on the frame that crosses a boundary. It also advances the accumulated time
        /// and raises the switched flag.
        /// </summary>
        private float GetHowMuchToAdjustClipRects(float currentTime, bool bDoingReveal)
        {
            float fPercentTimeChange = 0f;

            // This first frame only fixes the direction at collapsing and returns 0; Draw records
            // the current time afterward, so the next frame's delta is a real frame interval.
            if (_fCurrentAnimationTime == 0f && _bSwitchedToNextTimeIndex)
            {
                _bEqualizerExpanding = false;
                return fPercentTimeChange;
            }
            else
            {
                float fTimeChange = currentTime - _fPreviousTime;
                _fPreviousAnimationTime = _fCurrentAnimationTime;
                _fCurrentAnimationTime += fTimeChange;

                // Crossing is checked after adding the delta, so an overshoot (for example
                // reaching 240 on a 233 boundary) is not carried over. The next phase simply
                // starts counting from 240.
                if (_fCurrentAnimationTime >= _fNextAnimationChangeTime)
                {
                    _bSwitchedToNextTimeIndex = true;
                    return fPercentTimeChange;
                }

                // For example, with 100 already elapsed, a boundary at 233 and a 16 delta, the
                // fraction is 16 / 133, about 0.12. The denominator stays positive because the
                // previous accumulated time was below the boundary, or a switch would already have
                // happened.
                fPercentTimeChange = fTimeChange / (_fNextAnimationChangeTime - _fPreviousAnimationTime);
            }


            return fPercentTimeChange;
        }

        /// <summary>
        /// Picks the coordinate rect whose height matches the number of wilds in that reel's group:
        /// one wild gives the ONE list, two give the TWO list, and three or more give the full MAX
        /// rect. iReelID must be 0 to 4.
        /// </summary>
        private PhantomRect GetRevealRect(bool isTopRect, int iReelID, int numOfWilds)
        {
            // This is kind of dirty, but I had to do this to call the MAX
            // rect instead of the extended reel symbol rect.
            PhantomRect rectReturn;

            if (numOfWilds == 1)
            {
                if (isTopRect)
                {
                    rectReturn = _assetMap_Game.Coords.GetRect(MichaelJacksonIconLeaveMeAloneSlotEnums.COORD_LIST_BG_WILD_EQ_TOP_REVEAL_ONE[iReelID]);
                }
                else
                {
                    rectReturn = _assetMap_Game.Coords.GetRect(MichaelJacksonIconLeaveMeAloneSlotEnums.COORD_LIST_BG_WILD_EQ_BOT_REVEAL_ONE[iReelID]);
                }
            }
            else if (numOfWilds == 2)
            {
                if (isTopRect)
                {
                    rectReturn = _assetMap_Game.Coords.GetRect(MichaelJacksonIconLeaveMeAloneSlotEnums.COORD_LIST_BG_WILD_EQ_TOP_REVEAL_TWO[iReelID]);
                }
                else
                {
                    rectReturn = _assetMap_Game.Coords.GetRect(MichaelJacksonIconLeaveMeAloneSlotEnums.COORD_LIST_BG_WILD_EQ_BOT_REVEAL_TWO[iReelID]);
                }
            }
            else
            {
                // Any count other than 1 or 2 reaches this branch, but
                // SetupEqualizerSpritesAndClipRects only calls with counts of at least 1, so here
                // it means three or more wilds.
                if (isTopRect)
                {
                    rectReturn = _assetMap_Game.Coords.GetRect(MichaelJacksonIconLeaveMeAloneSlotEnums.COORD_LIST_BG_WILD_EQ_TOP_MAX[iReelID]);
                }
                else
                {
                    rectReturn = _assetMap_Game.Coords.GetRect(MichaelJacksonIconLeaveMeAloneSlotEnums.COORD_LIST_BG_WILD_EQ_BOT_MAX[iReelID]);
                }
            }

            return rectReturn;
        }
    }
}
