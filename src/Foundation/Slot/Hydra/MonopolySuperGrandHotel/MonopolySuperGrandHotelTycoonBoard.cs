/*
 * Builds and runs the bonus board: 38 property slots, an info frame that shows a deed card and an
 * amount, a running credit tally, an end-tally panel, and a Mr. Monopoly figure with enter and
 * outro animations plus three held poses. The constructor creates every sprite and one
 * MonopolySuperGrandHotelTycoonProperty per slot. It feeds each slot art, particles and positions
 * that the private lookup helpers choose by slot number, along with this board's sound callback.
 * Callers schedule work at absolute times through the Queue methods, CountUpRunningTally and
 * ShowEndTally, then call Update, Draw and DrawOnTopOfFeature every frame so that queued fades,
 * animations, timers and the tally count advance and appear. ShouldPropertyHaveCredits picks 22
 * credit slots, and the hotel lookups, BetPerLine, SetUpHotelsAndCredits and GetNumberOfMonopolies
 * all work over that same set.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
    using MelleNex.SlotGames.MonopolySuperGrandHotelMath;
    using RENNOTIA.Foundation.App.Core;
    using UnityEngine;

    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// These IL2CPP options drop runtime null, array-bounds and divide-by-zero checks for this
    /// class. Slot indexes passed in must therefore stay within 0 to 37, and pose indexes within 0
    /// to 2.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MonopolySuperGrandHotelTycoonBoard
    {
        /// <summary>
        /// Fade endpoints: 0 is fully hidden and 1 is fully shown.
        /// </summary>
        private const float _FLOAT0 = 0f;
        private const float _FLOAT1 = 1f;

        /// <summary>
        /// The highest opacity the full-screen black shadow reaches behind the end tally.
        /// </summary>
        private const float _BLACK_SHADOW_OPACITY = 0.5f;

        /// <summary>
        /// Each pose comp runs from frame 0 to frame 14. Frames 0 to 7 play a pose in and frames 7
        /// to 14 play it out. The change methods start the old pose's second half and the new
        /// pose's first half together.
        /// </summary>
        private const int _MRMONOPOLY_FRAME_FIRST_FRAME = 0;
        private const int _MRMONOPOLY_FRAME_MID_FRAME = 7;
        private const int _MRMONOPOLY_FRAME_LAST_FRAME = 14;
        /// <summary>
        /// Time a pose is held before the idle timer fires. These times are added to values that
        /// are later subtracted from PhantomUtil.PhantomGetTimeMS, so they are in milliseconds.
        /// </summary>
        private const float _MRMONOPOLY_HOLD_TIME = 3000.0f;
        /// <summary>
        /// Gap between switching to the reward pose and starting the outro in
        /// QueuePlayMrMonopolyExit.
        /// </summary>
        private const float _MRMONOPOLY_ANIM_DURATION = 250.0f;

        /// <summary>
        /// Indexes into _sprites_MrMonopoly. _iCurrentMrMonopolyIndex and _iNextMrMonopolyIndex
        /// always hold one of these three values.
        /// </summary>
        private const int _MRMONOPOLY_IDLE = 0;
        private const int _MRMONOPOLY_FEATURE_INTRO = 1;
        private const int _MRMONOPOLY_REWARD = 2;

        /// <summary>
        /// Shared centre anchor for the full-screen comps.
        /// </summary>
        private PhantomPoint _point_center = new PhantomPoint(0.5f, 0.5f);

        private PhantomSprite _sprite_BlackShadow;
        private PhantomSprite _sprite_Board;
        private PhantomSprite _sprite_InfoFrame;
        private PhantomSprite _sprite_Logo;

        //bottom right fonts
        private PhantomSprite _sprite_RunningTallyFont;

        private PhantomSprite _sprite_RunningTally;

        private PhantomSprite _sprite_EndTallyBox;
        private PhantomSprite _sprite_EndTallyText;
        private PhantomSprite _sprite_EndTallyFont;

        /// <summary>
        /// One deed card sprite per slot. An entry is null wherever the asset map has no coloured
        /// deed texture for that slot.
        /// </summary>
        private PhantomSprite[] _sprites_InfoFramePropertyCards;
        /// <summary>
        /// The card the info frame currently shows. It is null until the first turn-on and again
        /// after ResetGraphics.
        /// </summary>
        private PhantomSprite _sprite_InfoFramePropertyCardToDisplay;
        private PhantomSprite _sprite_InfoFrameFont;

        /// <summary>
        /// Used only to schedule sounds at absolute times. It is passed in from outside, and this
        /// class never calls its Update or Draw.
        /// </summary>
        private PhantomSprite _sprite_SoundTimer;

        private PhantomSprite _sprite_MrMonopolyEnter;
        private PhantomSprite _sprite_MrMonopolyOutro;
        private PhantomSprite[] _sprites_MrMonopoly;
        /// <summary>
        /// When true, DrawOnTopOfFeature renders Mr. Monopoly and the running tally. When false,
        /// Draw renders them instead. Exactly one of the two draws them on any frame.
        /// </summary>
        private bool _bDrawMrMonopolyOverFeature = true;

        /// <summary>
        /// Animates the running tally number. It writes into _sprite_RunningTallyFont.
        /// </summary>
        private CreditAccumulator _creditAccumulator_RunningTally;

        private MonopolySuperGrandHotelAssetMap _assetMap_MSGH;

        private MonopolySuperGrandHotelTycoonProperty[] _tycoonProperties;
        /// <summary>
        /// Also decides a formatting flag: every amount formatted here passes true for it only when
        /// this value is at least 100.
        /// </summary>
        private long _lBetPerLine;

        /// <summary>
        /// The pose now on screen. ChangeMrMonopoly and ChangeMrMonopolyToIdle compare against it
        /// and update it.
        /// </summary>
        private int _iCurrentMrMonopolyIndex;
        /// <summary>
        /// The pose that ChangeMrMonopoly will switch to when the change timer fires.
        /// </summary>
        private int _iNextMrMonopolyIndex;

        /// <summary>
        /// Both ids start at -1 and are passed back into HydraTime.StartTimer each time a timer is
        /// restarted.
        /// </summary>
        private int _iMrMonopolyChangeTimerID = -1;
        private int _iMrMonopolyIdleTimerID = -1;

        private bool _bShowWinAsCash = false;

        /// <summary>
        /// Builds every sprite up front so that later calls only queue fades, animations and sounds
        /// on them. bShowAsCash chooses cash or credit formatting for every amount text, and the
        /// same choice is passed to each slot.
        /// </summary>
        public MonopolySuperGrandHotelTycoonBoard(MonopolySuperGrandHotelAssetMap assetMap,
            PhantomTexture texture_Black,
            MonopolySuperGrandHotelMathModel mathModel,
            PhantomSprite sprite_SoundTimer,
            bool bShowAsCash)
        {
            _bShowWinAsCash = bShowAsCash;

            _assetMap_MSGH = assetMap;

            _sprite_SoundTimer = sprite_SoundTimer;

            // A 1 by 1 black sprite that covers the whole view. It stays hidden until ShowEndTally
            // fades it to half opacity.
            _sprite_BlackShadow = PhantomSpriteFactory.CreateTextureSprite(texture_Black, new PhantomPoint(0.5f, 0.5f), 0f);
            _sprite_BlackShadow.SetDesiredDimensions(1f, 1f);

            _sprite_Board = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_Bonus_Board, _point_center, 0f);
            _sprite_Logo = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_Logo, _point_center, 0f);

            // One slot object per board square. For non-credit slots the hotel texture, sparkle
            // and hotel point helpers return null or an empty point, and slots 8 and 28 also get
            // no guest-selection particle.
            _tycoonProperties = new MonopolySuperGrandHotelTycoonProperty[38];
            for (int i = 0; i < 38; i++)
            {
                _tycoonProperties[i] = new MonopolySuperGrandHotelTycoonProperty(
                    i,
                    mathModel.GetPayArrayForProperty(i),
                    GetHotelTextures(i, assetMap),
                    GetHotelSparkleParticle(i, assetMap),
                    GetHotelMidPoint(i, assetMap.Coords),
                    assetMap.font_BoardPropertyCredit,
                    GetCreditFontRect(i, assetMap.Coords),
                    GetGuestSelectionParticle(i, assetMap),
                    GetGuestSelectionParticleMidPoint(i, assetMap.Coords),
                    GetPropertyCirclingParticle(i, assetMap),
                    GetPropertyCirclingParticleMidPoint(i, assetMap.Coords),
                    PlayPropertySoundCallBack,
                    _bShowWinAsCash);
            }

            // The info frame sits at coordinate 170, with its card at coordinate 169 and its
            // amount text at coordinate 167.
            _sprite_InfoFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_Tycoon_Info_Frame.Clone(), assetMap.Coords.GetMidPoint(170), 0f);
            _sprite_RunningTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComps_TycoonRunningTally, assetMap.Coords.GetMidPoint(239), 0f);
            // The initial text is "$0" in cash mode and "0" otherwise, and the width is taken from
            // coordinate rect 240. The accumulator then overwrites this text as it counts.
            _sprite_RunningTallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap.font_TycoonRunningTally, assetMap.Coords.GetMidPoint(240), 0f, bShowAsCash? "$0" : "0", assetMap.Coords.GetRect(240).w);
            _creditAccumulator_RunningTally = new CreditAccumulator(_sprite_RunningTallyFont);
            _creditAccumulator_RunningTally.ShowAsCash = _bShowWinAsCash;
            // Asks the accumulator for shortened money strings on the running tally. The end tally
            // font is formatted separately through HydraUtil.
            _creditAccumulator_RunningTally.bAbbreviateMoneyString = true;

            _sprite_EndTallyBox = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComps_TycoonEndTallyBox, _point_center, 0f);
            _sprite_EndTallyText = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComps_TycoonEndTallyText, _point_center, 0f);
            // In cash mode the end tally starts as "$0.00". ShowEndTally replaces the text before
            // fading it in.
            _sprite_EndTallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap.font_TycoonFinalTally, assetMap.Coords.GetMidPoint(174), 0f, bShowAsCash ? "$0.00" : "0", assetMap.Coords.GetRect(174).w);
            _sprites_InfoFramePropertyCards = new PhantomSprite[38];
            // Skips slots without a deed texture. QueueTurnOnInfoFramePropertyInfo checks for
            // those null entries before using one.
            for (int i = 0; i < 38; i++)
            {
                if (assetMap.textures_DeedColoured[i] != null)
                {
                    _sprites_InfoFramePropertyCards[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap.textures_DeedColoured[i], assetMap.Coords.GetMidPoint(169), 0f);
                }
            }
            // Starts with empty text. The position comes from coordinate 167 and the width from
            // rect 171.
            _sprite_InfoFrameFont = PhantomSpriteFactory.CreateFontSprite(assetMap.font_DeedPropertyCredit, assetMap.Coords.GetMidPoint(167), 0f, string.Empty, assetMap.Coords.GetRect(171).w);

            _sprite_MrMonopolyEnter = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_MrMonopolyIntro, _point_center, 0f);
            _sprite_MrMonopolyOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_MrMonopolyOutro, _point_center, 0f);
            // Three poses, indexed by _MRMONOPOLY_IDLE, _MRMONOPOLY_FEATURE_INTRO and
            // _MRMONOPOLY_REWARD, each built from its own entry in aeComps_MrMonopolyStatic.
            _sprites_MrMonopoly = new PhantomSprite[3];
            for (int i = 0; i < _sprites_MrMonopoly.Length; ++i)
            {
                _sprites_MrMonopoly[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComps_MrMonopolyStatic[i], _point_center, 1f);
            }
        }

        // game specific properties
        public PhantomSprite Sprite_Board
        {
            get { return _sprite_Board; }
        }

        public PhantomSprite Sprite_InfoFrame
        {
            get { return _sprite_InfoFrame; }
        }

        public PhantomSprite Sprite_Logo
        {
            get { return _sprite_Logo; }
        }

        public MonopolySuperGrandHotelTycoonProperty[] TycoonProperties
        {
            get { return _tycoonProperties; }
        }

        /// <summary>
        /// Setting the bet pushes the new value to the 22 credit slots only. The other 16 slots
        /// keep whatever BetPerLine they already had.
        /// </summary>
        public long BetPerLine
        {
            get { return _lBetPerLine; }
            set
            {
                _lBetPerLine = value;
                for (int i = 0; i < 38; i++)
                {
                    if (ShouldPropertyHaveCredits(i))
                    {
                        _tycoonProperties[i].BetPerLine = _lBetPerLine;
                    }
                }
            }
        }

        /// <summary>
        /// Write-only. It takes effect on the next Draw or DrawOnTopOfFeature call.
        /// </summary>
        public bool DrawMrMonopolyOverFeature
        {
            set
            {
                _bDrawMrMonopolyOverFeature = value;
            }
        }
        #region Mr. Monopoly Animations
        /// <summary>
        /// Schedules the entrance: at fTime the enter animation fades in and plays. When it ends,
        /// it fades out and the intro pose fades in, and 3000 ms after that the idle timer returns
        /// the figure to idle. fTime is an absolute time on the PhantomUtil.PhantomGetTimeMS clock.
        /// </summary>
        public void QueuePlayMrMonopolyEnter(float fTime)
        {
            // The intro pose is hidden and parked on its mid frame. When it fades in at the end of
            // the enter animation, it already shows the full pose instead of playing its in-half.
            _sprites_MrMonopoly[_MRMONOPOLY_FEATURE_INTRO].SetFadeLevel(0.0f);
            _sprites_MrMonopoly[_MRMONOPOLY_FEATURE_INTRO].SetCurrentTile(_MRMONOPOLY_FRAME_MID_FRAME);

            // Fade in Mr. Monopoly Enter animation
            _sprite_MrMonopolyEnter.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            _sprite_MrMonopolyEnter.QueueStartAnimation(fTime);
            // GetAnimationDuration is called with -1 for all arguments, and the result moves fTime
            // to the moment the enter animation finishes.
            fTime += _sprite_MrMonopolyEnter.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);

            // Fade out Mr. Monopolt Enter Animation, fade in Mr. Monopoly Intro Static Animation
            _sprite_MrMonopolyEnter.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
            _sprites_MrMonopoly[_MRMONOPOLY_FEATURE_INTRO].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            // Set at once, not at the queued time. A change timer that fires before the enter
            // animation finishes therefore plays the intro pose out.
            _iCurrentMrMonopolyIndex = _MRMONOPOLY_FEATURE_INTRO;

            // Queue timer to switch back to idle
            fTime += _MRMONOPOLY_HOLD_TIME;
            // The delay is the absolute target minus now. For example, calling at now with an
            // enter length of 2000 ms fires ChangeMrMonopolyToIdle 5000 ms later.
            _iMrMonopolyIdleTimerID = HydraTime.StartTimer((float)(fTime - PhantomUtil.PhantomGetTimeMS()), false, _iMrMonopolyIdleTimerID, new Action(ChangeMrMonopolyToIdle));
        }

        /// <summary>
        /// Schedules the exit and returns how long it takes: switch to the reward pose at fTime,
        /// wait 250 ms, then fade out the reward pose and play the outro. With a 1500 ms outro the
        /// return is 250 + 1500 = 1750. ShowEndTally uses this result to start the end panel after
        /// the outro.
        /// </summary>
        private float QueuePlayMrMonopolyExit(float fTime)
        {
            // Stop the timers for this animation
            float fTimeStart = fTime;
            // Cancels any pending pose change or idle return, so an earlier QueueChangeMrMonopoly
            // cannot switch the pose during the exit.
            HydraTime.StopTimer(_iMrMonopolyChangeTimerID, false);
            HydraTime.StopTimer(_iMrMonopolyIdleTimerID, false);

            _iNextMrMonopolyIndex = _MRMONOPOLY_REWARD;
            // If the reward pose is already current when this fires, ChangeMrMonopoly does nothing
            // and the pose stays on screen until the fade below.
            _iMrMonopolyChangeTimerID = HydraTime.StartTimer((float)(fTime - PhantomUtil.PhantomGetTimeMS()), false, _iMrMonopolyChangeTimerID, new Action(ChangeMrMonopoly));
            fTime += _MRMONOPOLY_ANIM_DURATION;

            // Fade out Mr. Monopoly Reward static and play the Mr. Monopoly Outro animation.
            _sprites_MrMonopoly[_MRMONOPOLY_REWARD].QueueFade(fTime, 1.0f, 0.0f, 0.0f);
            _sprite_MrMonopolyOutro.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            _sprite_MrMonopolyOutro.QueueStartAnimation(fTime);
            fTime += _sprite_MrMonopolyOutro.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);

            // Returned as a duration, not an absolute time.
            return fTime - fTimeStart;
        }

        /// <summary>
        /// Switches to the reward pose (bIsReward true) or the intro pose at fTime, then returns to
        /// idle 3000 ms later. Both pending timers are cancelled first, so only the most recent
        /// call's schedule stays in effect.
        /// </summary>
        public void QueueChangeMrMonopoly(float fTime, bool bIsReward)
        {
            // Stop the timers for this animation
            HydraTime.StopTimer(_iMrMonopolyChangeTimerID, false);
            HydraTime.StopTimer(_iMrMonopolyIdleTimerID, false);

            if (bIsReward)
            {
                _iNextMrMonopolyIndex = _MRMONOPOLY_REWARD;
            }
            else
            {
                _iNextMrMonopolyIndex = _MRMONOPOLY_FEATURE_INTRO;
            }
            // A delay that is zero or negative happens when fTime is already past. What HydraTime
            // does then is up to HydraTime.
            _iMrMonopolyChangeTimerID = HydraTime.StartTimer((float)(fTime - PhantomUtil.PhantomGetTimeMS()), false, _iMrMonopolyChangeTimerID, new Action(ChangeMrMonopoly));

            fTime += _MRMONOPOLY_HOLD_TIME;
            _iMrMonopolyIdleTimerID = HydraTime.StartTimer((float)(fTime - PhantomUtil.PhantomGetTimeMS()), false, _iMrMonopolyIdleTimerID, new Action(ChangeMrMonopolyToIdle));
        }

        /// <summary>
        /// Timer callback. It plays the current pose out over frames 7 to 14 and, at the same time,
        /// the next pose in over frames 0 to 7. When the two indexes already match it does nothing,
        /// so a repeated reward change does not replay the pose.
        /// </summary>
        private void ChangeMrMonopoly()
        {
            if (_iCurrentMrMonopolyIndex != _iNextMrMonopolyIndex)
            {
                // Start and end frames are set on the shared comp before StartAnimation, so each
                // call overrides the range left by the previous change.
                _sprites_MrMonopoly[_iCurrentMrMonopolyIndex].GetAEComp().SetStartFrame(_MRMONOPOLY_FRAME_MID_FRAME);
                _sprites_MrMonopoly[_iCurrentMrMonopolyIndex].GetAEComp().SetEndFrame(_MRMONOPOLY_FRAME_LAST_FRAME);
                _sprites_MrMonopoly[_iCurrentMrMonopolyIndex].StartAnimation();

                _sprites_MrMonopoly[_iNextMrMonopolyIndex].GetAEComp().SetStartFrame(_MRMONOPOLY_FRAME_FIRST_FRAME);
                _sprites_MrMonopoly[_iNextMrMonopolyIndex].GetAEComp().SetEndFrame(_MRMONOPOLY_FRAME_MID_FRAME);
                _sprites_MrMonopoly[_iNextMrMonopolyIndex].StartAnimation();

                _iCurrentMrMonopolyIndex = _iNextMrMonopolyIndex;
            }
        }

        /// <summary>
        /// Idle timer callback. It does the same cross-play as ChangeMrMonopoly with the idle pose
        /// as the target, and does nothing if the figure is already idle.
        /// </summary>
        private void ChangeMrMonopolyToIdle()
        {
            if (_iCurrentMrMonopolyIndex != _MRMONOPOLY_IDLE)
            {
                _sprites_MrMonopoly[_iCurrentMrMonopolyIndex].GetAEComp().SetStartFrame(_MRMONOPOLY_FRAME_MID_FRAME);
                _sprites_MrMonopoly[_iCurrentMrMonopolyIndex].GetAEComp().SetEndFrame(_MRMONOPOLY_FRAME_LAST_FRAME);
                _sprites_MrMonopoly[_iCurrentMrMonopolyIndex].StartAnimation();

                _sprites_MrMonopoly[_MRMONOPOLY_IDLE].GetAEComp().SetStartFrame(_MRMONOPOLY_FRAME_FIRST_FRAME);
                _sprites_MrMonopoly[_MRMONOPOLY_IDLE].GetAEComp().SetEndFrame(_MRMONOPOLY_FRAME_MID_FRAME);
                _sprites_MrMonopoly[_MRMONOPOLY_IDLE].StartAnimation();

                _iCurrentMrMonopolyIndex = _MRMONOPOLY_IDLE;
            }
        }
        #endregion

        #region INFORMATION FRAME PROPERTY CARD

        /// <summary>
        /// Shows or hides a slot's deed card and amount in the info frame at fTime, cross-fading
        /// with the logo over 100. Nothing happens when the slot has no deed card or its
        /// CurrentCredit is 0 or less, and this guard applies to turning off as well.
        /// </summary>
        public void QueueTurnOnInfoFramePropertyInfo(int iProperty, float fTime, bool bTurnOn, int guestMultiplier = 0)
        {
            if (_sprites_InfoFramePropertyCards[iProperty] != null && _tycoonProperties[iProperty].CurrentCredit > 0)
            {
                if (bTurnOn)
                {
                    // The logo and the card share the same frame, so the logo fades out exactly as
                    // the card fades in.
                    _sprite_Logo.QueueFade(fTime, _FLOAT1, _FLOAT0, 100f);
                    _sprite_InfoFramePropertyCardToDisplay = _sprites_InfoFramePropertyCards[iProperty];

                    _sprite_InfoFramePropertyCardToDisplay.QueueFade(fTime, _FLOAT0, _FLOAT1, 100f);
                    _sprite_InfoFrameFont.QueueFade(fTime, _FLOAT0, _FLOAT1, 100f);
                    // The amount is the slot credit times guestMultiplier. For example, 250
                    // pennies with a multiplier of 3 shows 750. With the default multiplier of 0
                    // the text shows 0.
                    _sprite_InfoFrameFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_tycoonProperties[iProperty].CurrentCredit * guestMultiplier, true, _lBetPerLine >= 100, false, 1, _bShowWinAsCash));
                }
                else
                {
                    // Turning off fades whichever card the last turn-on stored, not the card for
                    // iProperty.
                    _sprite_InfoFramePropertyCardToDisplay.QueueFade(fTime, _FLOAT1, _FLOAT0, 100f);
                    _sprite_InfoFrameFont.QueueFade(fTime, _FLOAT1, _FLOAT0, 100f);
                    _sprite_Logo.QueueFade(fTime, _FLOAT0, _FLOAT1, 100f);
                }
            }
        }
        #endregion

        #region Sounds
        /// <summary>
        /// Passed to every slot as its sound callback. It queues the reveal sounds, an optional
        /// landing announcement with a guest-multiplier voice line, and an optional guest jump
        /// sound, all at fTime. It returns how long the announcement plus voice line runs, and 0
        /// when no announcement is measured.
        /// </summary>
        public float PlayPropertySoundCallBack(int iPropertyID, float fTime, int iGuestMultiplier, bool bPlayPropertyAnnoucement, bool bPlayGuestJumpingSound)
        {
            // This stays 0 unless an announcement is played for a slot other than 37 that has an
            // entry in dict_PropertyLandingSounds1.
            float fDurationLanding = 0;

            // The street credit reveal and the small coin sound always play, whichever flags are
            // passed.
            _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.sample_STREET_CREDIT_REVEAL);
            _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.sample_MRMONOPOLY_COIN_SMALL);
            if (bPlayPropertyAnnoucement)
            {
                if (_assetMap_MSGH.dict_PropertyLandingSounds1.ContainsKey(iPropertyID))
                {
                    _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.dict_PropertyLandingSounds1[iPropertyID]);

                    // Slot 37 still plays its announcement but adds no duration and no multiplier
                    // voice line, so the method returns 0 for it.
                    if (iPropertyID != 37)// 37 is the chance property wheel
                    {
                        fDurationLanding = _assetMap_MSGH.dict_PropertyLandingSounds1[iPropertyID].GetSampleLength();
                        // The voice line is chained after the announcement. For example, a 1200
                        // announcement plus an 800 rich-couple line returns 2000, with the line
                        // queued at fTime + 1200. Multipliers other than 3 and 5 add nothing.
                        if (iGuestMultiplier == 3)
                        {
                            _sprite_SoundTimer.QueuePlaySound(fTime + fDurationLanding, _assetMap_MSGH.sample_TB_3X_RICHCOUPLE_1);
                            fDurationLanding += _assetMap_MSGH.sample_TB_3X_RICHCOUPLE_1.GetSampleLength();
                        }
                        else if (iGuestMultiplier == 5)
                        {
                            _sprite_SoundTimer.QueuePlaySound(fTime + fDurationLanding, _assetMap_MSGH.sample_TB_5X_BILLIONAIRE_3);
                            fDurationLanding += _assetMap_MSGH.sample_TB_5X_BILLIONAIRE_3.GetSampleLength();
                        }
                    }
                }

                // The second landing sound starts together with the first and is not counted in
                // the returned duration.
                if (_assetMap_MSGH.dict_PropertyLandingSounds2.ContainsKey(iPropertyID))
                {
                    _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.dict_PropertyLandingSounds2[iPropertyID]);
                }

            }

            if (bPlayGuestJumpingSound)
            {
                // A multiplier of 3 always picks a random couple jump. Any other multiplier, 5
                // included, picks a tier by slot number.
                if (iGuestMultiplier == 3)
                {
                    _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.samples_JUMP_COUPLE[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_JUMP_COUPLE.Length)]);
                }
                else
                {
                    switch (iPropertyID)
                    {
                        // The listed ids are exactly the non-credit slots except 8 and 28, and
                        // they always use the low tier.
                        case 31:
                        case 33:
                        case 34:
                        case 37:
                        case 1:
                        case 3:
                        case 5:
                        case 10:
                        case 13:
                        case 15:
                        case 18:
                        case 20:
                        case 23:
                        case 26:
                            _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.samples_JUMP_LowTier[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_JUMP_LowTier.Length)]);
                            break;
                        default:
                            // Range tiers for every other slot: 0 to 7 low, 8 to 27 mid, 28 and
                            // above high. For example, slot 12 gets mid, slot 30 gets high, and
                            // slot 8 gets mid.
                            if (iPropertyID <= 7)
                            {
                                _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.samples_JUMP_LowTier[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_JUMP_LowTier.Length)]);
                            }
                            else if (iPropertyID <= 27)
                            {
                                _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.samples_JUMP_MidTier[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_JUMP_MidTier.Length)]);
                            }
                            else
                            {
                                _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.samples_JUMP_HighTier[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_JUMP_HighTier.Length)]);
                            }
                            break;
                    }
                }
            }

            // The caller can use this to delay the next step until the announcement finishes.
            return fDurationLanding;
        }
        #endregion

        #region CROSS GAME USE
        /// <summary>
        /// Shows the tally and its number at once, with no queued fade.
        /// </summary>
        public void FadeInRunningTally()
        {
            _sprite_RunningTally.SetFadeLevel(_FLOAT1);
            _sprite_RunningTallyFont.SetFadeLevel(_FLOAT1);
        }

        /// <summary>
        /// Counts the tally up by lCredit over fDuration starting at fTime. The bang-up loop runs
        /// for exactly that window and the stinger plays as it ends. For example, fTime T with a
        /// duration of 2000 stops the loop and plays the stinger at T + 2000.
        /// </summary>
        public void CountUpRunningTally(float fTime, long lCredit, float fDuration)
        {
            _creditAccumulator_RunningTally.Add(lCredit, fDuration, fTime);

            _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.sample_TYCOON_BANGUP_LOOP, true);
            _sprite_SoundTimer.QueueStopSound(fTime + fDuration, _assetMap_MSGH.sample_TYCOON_BANGUP_LOOP);
            _sprite_SoundTimer.QueuePlaySound(fTime + fDuration, _assetMap_MSGH.sample_TYCOON_BANGUP_STINGER);
        }

        /// <summary>
        /// Counts completed groups first, then passes the same count to every credit slot. The
        /// slots' HasHotel flags must therefore already reflect the result before this call.
        /// </summary>
        public void SetUpHotelsAndCredits()
        {
            int i;
            int iNumOfMonopolies = GetNumberOfMonopolies();

            for (i = 0; i < 38; i++)
            {
                if (ShouldPropertyHaveCredits(i))
                {
                    _tycoonProperties[i].SetUpCreditAndHotel(iNumOfMonopolies);
                }
            }
        }

        /// <summary>
        /// Runs the exit sequence, then at its end switches the music, fades out the running tally,
        /// darkens the screen and shows the end tally with lCredit. It returns the total duration.
        /// For example, a 1750 exit plus a 4000 TYC_END sample returns 5750.
        /// </summary>
        public float ShowEndTally(float fTime, long lCredit)
        {
            float fTimeStart = fTime;

            // fTime now points to the end of the outro, and everything below is queued from there.
            fTime += QueuePlayMrMonopolyExit(fTime);

            _sprite_SoundTimer.QueueStopSound(fTime, _assetMap_MSGH.sample_TYCOON_BONUSLOOP);
            _sprite_SoundTimer.QueueFadeInSound(fTime, 300f, _assetMap_MSGH.sample_BIG_CHEERING, true, 100);
            _sprite_SoundTimer.QueuePlaySound(fTime, _assetMap_MSGH.sample_TYC_END);
            // A random bonus-over line is picked, and the see-you-later line is queued to start
            // right after it ends.
            PhantomSample randomBonusOver = _assetMap_MSGH.samples_TB_BONUS_OVER[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_TB_BONUS_OVER.Length)];
            _sprite_SoundTimer.QueuePlaySound(fTime, randomBonusOver);
            PhantomSample randomSeeYouLater = _assetMap_MSGH.samples_TB_SEEYOULATER[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_TB_SEEYOULATER.Length)];
            _sprite_SoundTimer.QueuePlaySound(fTime + randomBonusOver.GetSampleLength(), randomSeeYouLater);

            //fades out the run time tally
            _sprite_RunningTally.QueueFade(fTime, _FLOAT1, _FLOAT0, 0f);
            // Both fades use a duration of 0, so the tally vanishes the moment the outro ends.
            _sprite_RunningTallyFont.QueueFade(fTime, _FLOAT1, _FLOAT0, 0f);

            //gets darker
            _sprite_BlackShadow.QueueFade(fTime, _FLOAT0, _BLACK_SHADOW_OPACITY, 200f);

            //fades in the end tally box
            _sprite_EndTallyFont.QueueFade(fTime, _FLOAT0, _FLOAT1, 200f);
            _sprite_EndTallyBox.QueueFade(fTime, _FLOAT0, _FLOAT1, 200f);
            _sprite_EndTallyText.QueueFade(fTime, _FLOAT0, _FLOAT1, 200f);
            // The text is set now, while the font is still hidden. It appears only when its queued
            // fade-in runs.
            _sprite_EndTallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lCredit, true, _lBetPerLine >= 100, false, 1, _bShowWinAsCash));

            // The cheering fade-out, and the end of the returned duration, are tied to the length
            // of the TYC_END sample.
            fTime += _assetMap_MSGH.sample_TYC_END.GetSampleLength();
            _sprite_SoundTimer.QueueFadeOutSound(fTime, 500f, _assetMap_MSGH.sample_BIG_CHEERING, false);

            return fTime - fTimeStart;
        }

        /// <summary>
        /// Puts the board back to its starting look: board, logo, info frame, end panel and shadow
        /// hidden, every slot reset, the shown card cleared, and the tally emptied. All three Mr.
        /// Monopoly poses go to tile 0 at full fade, and the enter and outro sprites are hidden.
        /// </summary>
        public void ResetGraphics()
        {
            _sprite_Board.SetFadeLevel(0);
            _sprite_Logo.SetFadeLevel(0);
            _sprite_InfoFrame.SetFadeLevel(0);

            for (int i = 0; i < _tycoonProperties.Length; i++)
            {
                _tycoonProperties[i].ResetGraphics();
            }

            _sprite_BlackShadow.SetFadeLevel(0);
            _sprite_EndTallyFont.SetFadeLevel(0);
            _sprite_EndTallyBox.SetFadeLevel(0);
            _sprite_EndTallyText.SetFadeLevel(0);

            // The stored card's pending queued fades are cleared before it is hidden. Otherwise a
            // fade still in its queue could show it again.
            if (_sprite_InfoFramePropertyCardToDisplay != null)
            {
                _sprite_InfoFramePropertyCardToDisplay.ClearActionsQueue();
                _sprite_InfoFramePropertyCardToDisplay.SetFadeLevel(0);
                _sprite_InfoFramePropertyCardToDisplay = null;
            }

            _creditAccumulator_RunningTally.Reset();

            // _iCurrentMrMonopolyIndex and both timers are left as they are here.
            for (int i = 0; i < _sprites_MrMonopoly.Length; ++i)
            {
                _sprites_MrMonopoly[i].SetCurrentTile(0);
                _sprites_MrMonopoly[i].SetFadeLevel(1.0f);
            }
            _sprite_MrMonopolyEnter.SetFadeLevel(0.0f);
            _sprite_MrMonopolyOutro.SetFadeLevel(0.0f);
        }

        /// <summary>
        /// Advances every sprite the board owns, every slot, and the tally accumulator. It must run
        /// once per frame for queued actions and the count-up to progress. Deed cards that are not
        /// on display are not updated.
        /// </summary>
        public void Update()
        {
            _sprite_Board.Update();
            _sprite_InfoFrame.Update();
            _sprite_Logo.Update();

            if (_sprite_InfoFramePropertyCardToDisplay != null)
            {
                _sprite_InfoFramePropertyCardToDisplay.Update();
            }

            _sprite_InfoFrameFont.Update();

            for (int i = 0; i < _tycoonProperties.Length; i++)
            {
                _tycoonProperties[i].Update();
            }

            _sprite_MrMonopolyEnter.Update();
            _sprite_MrMonopolyOutro.Update();
            for (int i = 0; i < _sprites_MrMonopoly.Length; ++i)
            {
                _sprites_MrMonopoly[i].Update();
            }

            _sprite_RunningTally.Update();
            _sprite_RunningTallyFont.Update();

            _sprite_BlackShadow.Update();
            _sprite_EndTallyBox.Update();
            _sprite_EndTallyText.Update();

            _sprite_EndTallyFont.Update();

            // The accumulator always receives the DOLLAR denomination, with the cash flag and the
            // current bet per line.
            _creditAccumulator_RunningTally.Update(SlotMachineDenominations.DOLLAR, _bShowWinAsCash, _lBetPerLine);
        }

        /// <summary>
        /// Draws from back to front: board, info frame, logo, card and amount, then the slots, then
        /// Mr. Monopoly and the tally when they are not drawn over the feature, and last the shadow
        /// and end panel. Because the end panel comes last, it covers everything drawn before it.
        /// </summary>
        public void Draw()
        {
            _sprite_Board.Draw();
            _sprite_InfoFrame.Draw();
            _sprite_Logo.Draw();

            if (_sprite_InfoFramePropertyCardToDisplay != null)
            {
                _sprite_InfoFramePropertyCardToDisplay.Draw();
            }

            _sprite_InfoFrameFont.Draw();

            // The slots are drawn in two passes, so any slot flagged DrawOnSecondLayer lands above
            // every slot that is not, whatever its index.
            for (int i = 0; i < _tycoonProperties.Length; i++)
            {
                if (!_tycoonProperties[i].DrawOnSecondLayer)
                {
                    _tycoonProperties[i].Draw();
                }
            }

            for (int i = 0; i < _tycoonProperties.Length; i++)
            {
                if (_tycoonProperties[i].DrawOnSecondLayer)
                {
                    _tycoonProperties[i].Draw();
                }
            }

            // Only when the flag is false. Here the figure and tally sit under the black shadow
            // and the end panel.
            if (!_bDrawMrMonopolyOverFeature)
            {
                _sprite_MrMonopolyEnter.Draw();
                _sprite_MrMonopolyOutro.Draw();
                for (int i = 0; i < _sprites_MrMonopoly.Length; ++i)
                {
                    _sprites_MrMonopoly[i].Draw();
                }

                _sprite_RunningTally.Draw();
                _sprite_RunningTallyFont.Draw();
            }

            _sprite_BlackShadow.Draw();
            _sprite_EndTallyBox.Draw();
            _sprite_EndTallyText.Draw();

            _sprite_EndTallyFont.Draw();
        }

        /// <summary>
        /// Meant to be called after the feature layer has been drawn. It renders Mr. Monopoly and
        /// the running tally only when _bDrawMrMonopolyOverFeature is true, which is the default.
        /// </summary>
        public void DrawOnTopOfFeature()
        {
            if (_bDrawMrMonopolyOverFeature)
            {
                _sprite_MrMonopolyEnter.Draw();
                _sprite_MrMonopolyOutro.Draw();
                for (int i = 0; i < _sprites_MrMonopoly.Length; ++i)
                {
                    _sprites_MrMonopoly[i].Draw();
                }

                _sprite_RunningTally.Draw();
                _sprite_RunningTallyFont.Draw();
            }
        }

        #endregion
        #region GET ART RESOURCES

        /// <summary>
        /// Returns a fresh clone of a guest landing particle chosen by slot shape: slot 10 has its
        /// own, slots 18 and 37 use the corner one, and the rest use vertical or horizontal by
        /// side. Slots 8 and 28 fall in no range and get null.
        /// </summary>
        private PhantomParticleSystem GetGuestSelectionParticle(int iPropertyID, MonopolySuperGrandHotelAssetMap assetMap)
        {
            PhantomParticleSystem toReturn;

            if (iPropertyID == 10)//lanco
            {
                toReturn = assetMap.part_GuestLandingEC.Clone();
            }
            else if (iPropertyID == 18 || iPropertyID == 37)//ETH or chance
            {
                toReturn = assetMap.part_GuestLandingCorner.Clone();
            }
            else if (iPropertyID >= 0 && iPropertyID <= 7 || iPropertyID >= 19 && iPropertyID <= 27)//vertical
            {
                toReturn = assetMap.part_GuestLandingVertical.Clone();
            }
            else if (iPropertyID >= 9 && iPropertyID <= 17 || iPropertyID >= 29 && iPropertyID <= 36)//horizontal
            {
                toReturn = assetMap.part_GuestLandingHorizontal.Clone();
            }
            else//no propety with credit uses this
            {
                toReturn = null;
            }

            return toReturn;
        }

        /// <summary>
        /// Takes the centre of the slot's credit rect and nudges it by the listed offset. Each side
        /// is nudged in its own direction, and 18 and 37 move diagonally in opposite directions.
        /// Slots 8, 28 and any unlisted id keep the plain centre.
        /// </summary>
        private PhantomPoint GetGuestSelectionParticleMidPoint(int iPropertyID, CoordLoader coords)
        {
            PhantomPoint propertyMidPoint = GetCreditFontRect(iPropertyID, coords).Center();
            PhantomPoint offset;
            if (iPropertyID == 18)//ETH
            {
                offset = new PhantomPoint(0.009765625f, 0.013020833f);//2x2px
            }
            else if (iPropertyID == 37)//chance
            {
                offset = new PhantomPoint(-0.009765625f, -0.013020833f);//2x2px
            }
            else if (iPropertyID >= 0 && iPropertyID <= 7)//vertical
            {
                offset = new PhantomPoint(0, -0.013020833f);//2px
            }
            else if (iPropertyID >= 19 && iPropertyID <= 27)//vertical
            {
                offset = new PhantomPoint(0, 0.013020833f);//2px
            }
            else if (iPropertyID >= 9 && iPropertyID <= 17)//horizontal
            {
                offset = new PhantomPoint(0.009765625f, 0);//2px
            }
            else if (iPropertyID >= 29 && iPropertyID <= 36)//horizontal
            {
                offset = new PhantomPoint(-0.009765625f, 0);//2px
            }
            else//no propety with credit uses this
            {
                offset = new PhantomPoint();
            }
            return new PhantomPoint(propertyMidPoint.x + offset.x, propertyMidPoint.y + offset.y);
        }

        /// <summary>
        /// Only seven slots get a circling particle: 3, 5, 20 and 23 use the vertical clone, and
        /// 13, 33 and 34 use the horizontal clone. Every other slot gets null.
        /// </summary>
        private PhantomParticleSystem GetPropertyCirclingParticle(int iPropertyID, MonopolySuperGrandHotelAssetMap assetMap)
        {
            PhantomParticleSystem toReturn;

            switch (iPropertyID)
            {
                case 3:
                case 5:
                case 20:
                case 23:
                    toReturn = assetMap.part_VerticalPropertyCirclingParticle.Clone();
                    break;
                case 33:
                case 34:
                case 13:
                    toReturn = assetMap.part_HorizontalPropertyCirclingParticle.Clone();
                    break;
                default:
                    toReturn = null;
                    break;
            }
            return toReturn;
        }

        /// <summary>
        /// Like the guest-selection point, but with a larger shift. Slots 0 to 7 move up in y and
        /// 19 to 27 move down, while 9 to 17 move right in x and 29 to 36 move left. Slots 8, 18,
        /// 28 and 37 keep the plain centre.
        /// </summary>
        private PhantomPoint GetPropertyCirclingParticleMidPoint(int iPropertyID, CoordLoader coords)
        {
            PhantomPoint propertyMidPoint = GetCreditFontRect(iPropertyID, coords).Center();
            PhantomPoint offset;
            if (iPropertyID >= 0 && iPropertyID <= 7)//vertical
            {
                offset = new PhantomPoint(0, -0.019965278f);//4px
            }
            else if (iPropertyID >= 19 && iPropertyID <= 27)//vertical
            {
                offset = new PhantomPoint(0, 0.019965278f);//4px
            }
            else if (iPropertyID >= 9 && iPropertyID <= 17)//horizontal
            {
                offset = new PhantomPoint(0.011230469f, 0);//5px
            }
            else if (iPropertyID >= 29 && iPropertyID <= 36)//horizontal
            {
                offset = new PhantomPoint(-0.011230469f, 0);//5px
            }
            else//no propety with credit uses this
            {
                offset = new PhantomPoint();
            }
            return new PhantomPoint(propertyMidPoint.x + offset.x, propertyMidPoint.y + offset.y);
        }

        /// <summary>
        /// Returns the north-south hotel texture set for the 11 credit slots on the top and bottom
        /// rows, and the east-west set for the 11 on the left and right. The case lists match
        /// ShouldPropertyHaveCredits exactly, so every non-credit slot gets null.
        /// </summary>
        private PhantomTexture[] GetHotelTextures(int iPropertyID, MonopolySuperGrandHotelAssetMap assetMap)
        {
            PhantomTexture[] toReturn;

            switch (iPropertyID)
            {
                case 0://bottom properties
                case 2:
                case 4:
                case 6:
                case 7:
                case 19://top properties
                case 21:
                case 22:
                case 24:
                case 25:
                case 27:
                    toReturn = assetMap.textures_Tycoon_Board_HotelNorthSouth;
                    break;
                case 9://left properties
                case 11:
                case 12:
                case 14:
                case 16:
                case 17:
                case 29://right properties
                case 30:
                case 32:
                case 35:
                case 36:
                    toReturn = assetMap.textures_Tycoon_Board_HotelEastWest;
                    break;
                default://no properties with credits
                    toReturn = null;
                    break;
            }

            return toReturn;
        }

        /// <summary>
        /// Uses the same 22 slots split the same way as GetHotelTextures. The top and bottom rows
        /// get a clone of the mini sparkle and the side rows get a clone of the vertical sparkle.
        /// </summary>
        private PhantomParticleSystem GetHotelSparkleParticle(int iPropertyID, MonopolySuperGrandHotelAssetMap assetMap)
        {
            PhantomParticleSystem toReturn;

            switch (iPropertyID)
            {
                case 0://bottom properties
                case 2:
                case 4:
                case 6:
                case 7:
                case 19://top properties
                case 21:
                case 22:
                case 24:
                case 25:
                case 27:
                    toReturn = assetMap.part_MiniHotelSparkle.Clone();
                    break;
                case 9://left properties
                case 11:
                case 12:
                case 14:
                case 16:
                case 17:
                case 29://right properties
                case 30:
                case 32:
                case 35:
                case 36:
                    toReturn = assetMap.part_MiniHotelSparkleVertical.Clone();
                    break;
                default://no properties with credits
                    toReturn = null;
                    break;
            }

            return toReturn;
        }

        /// <summary>
        /// Maps the 22 credit slots, in slot order, to coordinate ids 65 to 86. For example, slot 9
        /// maps to 70 and slot 36 to 86. Any other slot gets a default PhantomPoint instead of a
        /// coordinate lookup.
        /// </summary>
        private PhantomPoint GetHotelMidPoint(int iPropertyID, CoordLoader coordLoader)
        {
            int hotelMidPointID;
            switch (iPropertyID)
            {
                case 0://bottom properties
                    hotelMidPointID = 65;
                    break;
                case 2:
                    hotelMidPointID = 66;
                    break;
                case 4:
                    hotelMidPointID = 67;
                    break;
                case 6:
                    hotelMidPointID = 68;
                    break;
                case 7:
                    hotelMidPointID = 69;
                    break;
                case 9://left properties
                    hotelMidPointID = 70;
                    break;
                case 11:
                    hotelMidPointID = 71;
                    break;
                case 12:
                    hotelMidPointID = 72;
                    break;
                case 14:
                    hotelMidPointID = 73;
                    break;
                case 16:
                    hotelMidPointID = 74;
                    break;
                case 17:
                    hotelMidPointID = 75;
                    break;
                case 19://top properties
                    hotelMidPointID = 76;
                    break;
                case 21:
                    hotelMidPointID = 77;
                    break;
                case 22:
                    hotelMidPointID = 78;
                    break;
                case 24:
                    hotelMidPointID = 79;
                    break;
                case 25:
                    hotelMidPointID = 80;
                    break;
                case 27:
                    hotelMidPointID = 81;
                    break;
                case 29://right properties
                    hotelMidPointID = 82;
                    break;
                case 30:
                    hotelMidPointID = 83;
                    break;
                case 32:
                    hotelMidPointID = 84;
                    break;
                case 35:
                    hotelMidPointID = 85;
                    break;
                case 36:
                    hotelMidPointID = 86;
                    break;
                default://no properties with credits
                    hotelMidPointID = -1;
                    break;
            }

            PhantomPoint hotelMidPoint;
            if (hotelMidPointID == -1)
            {
                hotelMidPoint = new PhantomPoint();
            }
            else
            {
                hotelMidPoint = coordLoader.GetMidPoint(hotelMidPointID);
            }

            return hotelMidPoint;
        }

        // gets the actual font rect to use for the credit
        public PhantomRect GetCreditFontRect(int iPropertyID, CoordLoader coordLoader)
        {
            // Public, and also used by both particle midpoint helpers through Center. Slots map to
            // rect ids 25 to 64 in order, except that id 28 is never used, slot 18 takes 46 while
            // 19 and 20 take 44 and 45, and 36 jumps to 63. An unknown slot returns a default
            // PhantomRect.
            int propertyCreditRectID;
            switch (iPropertyID)
            {
                case 0://bottom properties
                    propertyCreditRectID = 25;
                    break;
                case 1:
                    propertyCreditRectID = 26;
                    break;
                case 2:
                    propertyCreditRectID = 27;
                    break;
                case 3:
                    propertyCreditRectID = 29;
                    break;
                case 4:
                    propertyCreditRectID = 30;
                    break;
                case 5:
                    propertyCreditRectID = 31;
                    break;
                case 6:
                    propertyCreditRectID = 32;
                    break;
                case 7:
                    propertyCreditRectID = 33;
                    break;
                case 8:
                    propertyCreditRectID = 34;
                    break;
                case 9://left properties
                    propertyCreditRectID = 35;
                    break;
                case 10:
                    propertyCreditRectID = 36;
                    break;
                case 11:
                    propertyCreditRectID = 37;
                    break;
                case 12:
                    propertyCreditRectID = 38;
                    break;
                case 13:
                    propertyCreditRectID = 39;
                    break;
                case 14:
                    propertyCreditRectID = 40;
                    break;
                case 15:
                    propertyCreditRectID = 41;
                    break;
                case 16:
                    propertyCreditRectID = 42;
                    break;
                case 17:
                    propertyCreditRectID = 43;
                    break;
                case 18:
                    propertyCreditRectID = 46;
                    break;
                case 19://top properties
                    propertyCreditRectID = 44;
                    break;
                case 20:
                    propertyCreditRectID = 45;
                    break;
                case 21:
                    propertyCreditRectID = 47;
                    break;
                case 22:
                    propertyCreditRectID = 48;
                    break;
                case 23:
                    propertyCreditRectID = 49;
                    break;
                case 24:
                    propertyCreditRectID = 50;
                    break;
                case 25:
                    propertyCreditRectID = 51;
                    break;
                case 26:
                    propertyCreditRectID = 52;
                    break;
                case 27:
                    propertyCreditRectID = 53;
                    break;
                case 28:
                    propertyCreditRectID = 54;
                    break;
                case 29://right properties
                    propertyCreditRectID = 55;
                    break;
                case 30:
                    propertyCreditRectID = 56;
                    break;
                case 31:
                    propertyCreditRectID = 57;
                    break;
                case 32:
                    propertyCreditRectID = 58;
                    break;
                case 33:
                    propertyCreditRectID = 59;
                    break;
                case 34:
                    propertyCreditRectID = 60;
                    break;
                case 35:
                    propertyCreditRectID = 61;
                    break;
                case 36:
                    propertyCreditRectID = 63;
                    break;
                case 37:
                    propertyCreditRectID = 64;
                    break;
                default:
                    propertyCreditRectID = -1;
                    break;
            }
            PhantomRect creditFontRect;
            if (propertyCreditRectID == -1)
            {
                creditFontRect = new PhantomRect();
            }
            else
            {
                creditFontRect = coordLoader.GetRect(propertyCreditRectID);
            }

            return creditFontRect;
        }

        /// <summary>
        /// Returns where a guest stops for a slot, using coordinate ids 87 to 121. Slots 8 and 9
        /// share 95, 28 and 29 share 114, and 36 and 37 share 121, so both slots in each pair yield
        /// the same point. An unknown slot returns a default PhantomPoint.
        /// </summary>
        public PhantomPoint GetGuestStopForProperty(int iProperty, CoordLoader coord)
        {
            int propertyGuestStopID;
            switch (iProperty)
            {
                case 0://bottom properties
                    propertyGuestStopID = 87;
                    break;
                case 1:
                    propertyGuestStopID = 88;
                    break;
                case 2:
                    propertyGuestStopID = 89;
                    break;
                case 3:
                    propertyGuestStopID = 90;
                    break;
                case 4:
                    propertyGuestStopID = 91;
                    break;
                case 5:
                    propertyGuestStopID = 92;
                    break;
                case 6:
                    propertyGuestStopID = 93;
                    break;
                case 7:
                    propertyGuestStopID = 94;
                    break;
                case 8:
                    propertyGuestStopID = 95;
                    break;
                case 9://left properties
                    propertyGuestStopID = 95;
                    break;
                case 10:
                    propertyGuestStopID = 96;
                    break;
                case 11:
                    propertyGuestStopID = 97;
                    break;
                case 12:
                    propertyGuestStopID = 98;
                    break;
                case 13:
                    propertyGuestStopID = 99;
                    break;
                case 14:
                    propertyGuestStopID = 100;
                    break;
                case 15:
                    propertyGuestStopID = 101;
                    break;
                case 16:
                    propertyGuestStopID = 102;
                    break;
                case 17:
                    propertyGuestStopID = 103;
                    break;
                case 18:
                    propertyGuestStopID = 104;
                    break;
                case 19://top properties
                    propertyGuestStopID = 105;
                    break;
                case 20:
                    propertyGuestStopID = 106;
                    break;
                case 21:
                    propertyGuestStopID = 107;
                    break;
                case 22:
                    propertyGuestStopID = 108;
                    break;
                case 23:
                    propertyGuestStopID = 109;
                    break;
                case 24:
                    propertyGuestStopID = 110;
                    break;
                case 25:
                    propertyGuestStopID = 111;
                    break;
                case 26:
                    propertyGuestStopID = 112;
                    break;
                case 27:
                    propertyGuestStopID = 113;
                    break;
                case 28:
                    propertyGuestStopID = 114;
                    break;
                case 29:
                    propertyGuestStopID = 114;
                    break;
                case 30:
                    propertyGuestStopID = 115;
                    break;
                case 31:
                    propertyGuestStopID = 116;
                    break;
                case 32:
                    propertyGuestStopID = 117;
                    break;
                case 33:
                    propertyGuestStopID = 118;
                    break;
                case 34:
                    propertyGuestStopID = 119;
                    break;
                case 35:
                    propertyGuestStopID = 120;
                    break;
                case 36:
                    propertyGuestStopID = 121;
                    break;
                case 37:
                    propertyGuestStopID = 121;
                    break;
                default:
                    propertyGuestStopID = -1;
                    break;
            }
            PhantomPoint propertyGuestStop;
            if (propertyGuestStopID == -1)
            {
                propertyGuestStop = new PhantomPoint();
            }
            else
            {
                propertyGuestStop = coord.GetMidPoint(propertyGuestStopID);
            }

            return propertyGuestStop;
        }

        #endregion

        #region UTIL
        /// <summary>
        /// Sixteen slots are listed as having no credit, which leaves the 22 slots that BetPerLine
        /// and SetUpHotelsAndCredits touch. Any id outside 0 to 37 also returns true.
        /// </summary>
        private bool ShouldPropertyHaveCredits(int iPropertyID)
        {
            bool toReturn;

            switch (iPropertyID)
            {
                case 1:
                case 3:
                case 5:
                case 8:
                case 10:
                case 13:
                case 15:
                case 18:
                case 20:
                case 31:
                case 33:
                case 34:
                case 37:
                case 23:
                case 26:
                case 28:
                    toReturn = false;
                    break;

                default:
                    toReturn = true;
                    break;
            }

            return toReturn;
        }

        /// <summary>
        /// Counts the groups whose member slots all have hotels. There are eight groups, two of two
        /// slots and six of three, covering exactly the 22 credit slots, so the result is 0 to 8.
        /// For example, hotels on slots 0, 2, 35 and 36 only give 2.
        /// </summary>
        public int GetNumberOfMonopolies()
        {
            int iFirstGroup = (this._tycoonProperties[0].HasHotel && this._tycoonProperties[2].HasHotel) ? 1 : 0;
            int iTimothy = (this._tycoonProperties[4].HasHotel && this._tycoonProperties[6].HasHotel && this._tycoonProperties[7].HasHotel) ? 1 : 0;
            int iPayday = (this._tycoonProperties[9].HasHotel && this._tycoonProperties[11].HasHotel && this._tycoonProperties[12].HasHotel) ? 1 : 0;
            int iTaxMan = (this._tycoonProperties[14].HasHotel && this._tycoonProperties[16].HasHotel && this._tycoonProperties[17].HasHotel) ? 1 : 0;
            int iPortManteau = (this._tycoonProperties[19].HasHotel && this._tycoonProperties[21].HasHotel && this._tycoonProperties[22].HasHotel) ? 1 : 0;
            int iWaterLily = (this._tycoonProperties[24].HasHotel && this._tycoonProperties[25].HasHotel && this._tycoonProperties[27].HasHotel) ? 1 : 0;
            int iGoldfish = (this._tycoonProperties[29].HasHotel && this._tycoonProperties[30].HasHotel && this._tycoonProperties[32].HasHotel) ? 1 : 0;
            int iLegacy = (this._tycoonProperties[35].HasHotel && this._tycoonProperties[36].HasHotel) ? 1 : 0;


            return iFirstGroup + iTimothy + iPayday + iTaxMan + iPortManteau + iWaterLily + iGoldfish + iLegacy;
        }
        #endregion

        /// <summary>
        /// Its signature matches PlayPropertySoundCallBack: slot id, absolute start time, guest
        /// multiplier and two play flags. It returns the announcement duration.
        /// </summary>
        public delegate float DelgatePLayPropertySound(int iPropertyID, float fTime, int iGuestMultiplier, bool bPlayPropertyAnnoucnement, bool bPlayGuestJumpingSound);
    }
}
