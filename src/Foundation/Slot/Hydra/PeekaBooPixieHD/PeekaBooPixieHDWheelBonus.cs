/*
 * Runs a wheel bonus round as a state machine that the caller drives frame by frame.
 * ActivateBonusRound stores the prize, bet and wheel stops, plays the intro and sets the INIT
 * state. After that, UpdateLogic advances one state per call and returns the state, UpdateGraphics
 * advances all queued sprite actions and reel motion, and Draw renders the layers. Most states
 * wait until pSprite_DummyTimer has finished its queued actions, so each step's animations and
 * sounds play before the next state runs. Each spin uses one of three reels, picked by
 * iSpinCounter, which also indexes the list of wheel stops.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD
{
    using Unity.IL2CPP.CompilerServices;
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PeekaBooPixieHDWheelBonus
    {

        #region Declarations

        PeekaBooPixieHDAssetMap assetMap_PP;
        /// <summary>
        /// The reel that takes input and spins in the current spin; it is always one of
        /// list_BonusReels.
        /// </summary>
        HydraSlotReel pCurrentBonusReel;

        PhantomSprite pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData,
                       pSprite_CEL_Wheel_Pixie_Anim_AECompData,
                       pSprite_CEL_Wheel_Spin_Background_AECompData,
                       pSprite_CEL_Wheel_Spin_Frames_AECompData,
                       pSprite_swipe_to_spin,
                       pSprite_Tally,
                       pSprite_Tally_Font;

        PhantomMathModel mathModel;

        PhantomArrayList<HydraSlotReel> list_BonusReels = new PhantomArrayList<HydraSlotReel>();
        /// <summary>
        /// Never drawn; it holds queued dummy actions and sounds so that the state machine can wait
        /// on ActionsComplete as a timer gate.
        /// </summary>
        PhantomSprite pSprite_DummyTimer = new PhantomSprite();

        #endregion

        #region Bonus Round Constants
        public const int BONUS_WHEEL_INACTIVE = -1;
        public const int BONUS_WHEEL_INIT = 0;
        public const int BONUS_WHEEL_RE_INIT = 1;
        public const int BONUS_WHEEL_FINISH_REEL_CHANGE = 2;
        public const int BONUS_WHEEL_WAIT = 3;
        public const int BONUS_WHEEL_SPIN = 4;
        public const int BONUS_WHEEL_EVAL = 5;
        public const int BONUS_WHEEL_TRANSOUT = 6;
        public const int BONUS_WHEEL_CLEANUP = 7;
        public const int BONUS_WHEEL_EXIT = 8;

        /// <summary>
        /// UpdateLogic does nothing while the state is INACTIVE (its default case), so the round
        /// only starts once ActivateBonusRound sets INIT.
        /// </summary>
        int iBonusState = BONUS_WHEEL_INACTIVE;

        /// <summary>
        /// Reel stop passed to SpinReel, found from the wheel stop for the current spin minus 4,
        /// wrapped into the reel's range.
        /// </summary>
        int iTargetWheelStop = 0;
        ReelSpinDirections spinDirection = ReelSpinDirections.FORWARDS;

        /// <summary>
        /// Pointer position where the swipe starts and ends; comparing their y values picks the
        /// spin direction.
        /// </summary>
        PhantomPoint pStartSpinCoord, pEndSpinCoord;

        long lBonusWinAmount = 0;
        /// <summary>
        /// Target stop for each spin, one entry per spin; its size decides how many spins the round
        /// has.
        /// </summary>
        PhantomArrayList<int> list_WheelStops = new PhantomArrayList<int>(0);
        #endregion

        long m_BetPerLine = 0;

        /// <summary>
        /// Zero-based index of the current spin, used for both list_WheelStops and list_BonusReels.
        /// </summary>
        int iSpinCounter = 0;

        /// <summary>
        /// When set, the intro and the timer waits are skipped, and the wheel spins without a swipe
        /// and snaps to its final stop.
        /// </summary>
        bool bInstaSpinsEnabled = false;

        #region Init

        /// <summary>
        /// The math model must be stored before CreateBonusReel runs, because that method casts it
        /// to get each reel's wheel probabilities.
        /// </summary>
        public PeekaBooPixieHDWheelBonus(PeekaBooPixieHDAssetMap assets, PhantomMathModel math, HydraSymbol[] symbols, bool bInstaSpinning)
        {
            assetMap_PP = assets;

            mathModel = math;
            bInstaSpinsEnabled = bInstaSpinning;

            InitPhantomSprites();
            CreateBonusReel(symbols);
        }

        void InitPhantomSprites()
        {
            pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.CEL_B0_Wheel_Spin_Intro_Anim_AECompData, new PhantomPoint(0.5f, 0.5f), 0);
            pSprite_CEL_Wheel_Pixie_Anim_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.CEL_Wheel_Pixie_Anim_AECompData, new PhantomPoint(0.5f, 0.5f), 0);
            pSprite_CEL_Wheel_Spin_Background_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.CEL_Wheel_Spin_Background_AECompData, new PhantomPoint(0.5f, 0.5f), 0);
            pSprite_CEL_Wheel_Spin_Frames_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.CEL_Wheel_Spin_Frames_AECompData, new PhantomPoint(0.5f, 0.5f), 0);
            pSprite_swipe_to_spin = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.PLT_B0_Wheel_Button_Anim_AECompData, new PhantomPoint(0.5f, 0.5f), 0);
            pSprite_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_PP.INF_B0_Congratulations_Tally_Anim_AECompData, new PhantomPoint(0.5f, 0.5f), 0);

            // The tally text begins empty and fully faded; EVAL fills in the win amount and fades
            // it in.
            pSprite_Tally_Font = new PhantomSprite();
            pSprite_Tally_Font.CreateFromText(string.Empty, assetMap_PP.pFont_Big_Winner);
            pSprite_Tally_Font.SetFadeLevel(0);
            pSprite_Tally_Font.SetMidPosition(assetMap_PP.cl_PP.GetMidPoint((Componets.WHEEL_TALLY_TEXT)));
            // Keeps the win text within the width of the WHEEL_TALLY_TEXT rect.
            pSprite_Tally_Font.SetDrawWithinWidth(assetMap_PP.cl_PP.GetRect((Componets.WHEEL_TALLY_TEXT)).w);
        }

        /// <summary>
        /// Builds three wheel reels, each with its own probabilities from GetWheelProbs(i), seven
        /// visible rows and the same WHEEL rect. All three start invisible, and the first one
        /// becomes the current reel.
        /// </summary>
        void CreateBonusReel(HydraSymbol[] symbols)
        {
            for(int i = 0; i < 3; ++i)
            {
                HydraSlotReel pNewReel = new PeekaBooPixieHDWheelBonusReel(0,
                                                                 symbols,
                                                                 ((PeekaBooPixieHDMathModel)mathModel).GetWheelProbs(i),
                                                                 7,
                                                                 GetRectForBonusReel());

                pNewReel.AttachHandleReelLandedEventDelegate(HandleBonusReelLandedEvent);

                pNewReel.SetDoesReelWindUpBeforeSpinning(false);
                // The spin speed is 22 / 10000 = 0.0022.
                pNewReel.SetStandardReelSpinSpeed(22.0f / 10000.0f);
                pNewReel.SetBounceEnabled(false);
                pNewReel.SetUseDirectSymbolSizeOption(true);
                pNewReel.SetAlwaysAdjustReelWhenStopping(false);
                pNewReel.SetSlowDownAmount(0.002f);
                // This duration is also passed to SpinReel and StartSlowDown during a normal spin.
                pNewReel.fReelSlowDownDuration = 4500;
                pNewReel.SetInvisible();

                list_BonusReels.Add(pNewReel);
            }

            pCurrentBonusReel = list_BonusReels.At(0);
        }
        /// <summary>
        /// Customizable handler for the stopping of a bonus reel
        /// </summary>
        public virtual void HandleBonusReelLandedEvent(int iReelID)
        {
        }

        PhantomRect GetRectForBonusReel()
        {
            return assetMap_PP.cl_PP.GetNewRect(Componets.WHEEL);
        }

        #endregion

        #region Bonus Round Logic

        /// <summary>
        /// Resets the spin count, randomizes every reel and relabels their symbols for the new bet.
        /// It returns the time the intro ends, which is fTime unchanged when insta spins are on.
        /// </summary>
        public virtual float ActivateBonusRound(float fTime, long winAmount, long betPerLine, PhantomArrayList<int> list_WheelStops)
        {
            m_BetPerLine = betPerLine;
            lBonusWinAmount = winAmount;
            iSpinCounter = 0;
            this.list_WheelStops = list_WheelStops;

            for (int i = 0; i < list_BonusReels.Size(); ++i)
            {
                list_BonusReels.At(i).RandomizePosition();
            }

            pCurrentBonusReel = list_BonusReels.At(0);

            // Has to run after m_BetPerLine is set, because cash labels are prize index times bet
            // per line.
            UpdateSymbolValues(true);
            iBonusState = BONUS_WHEEL_INIT;

            float totalTime = TransitionIn(fTime);

            return totalTime;
        }

        /// <summary>
        /// Queues the intro animation 500 ms after fTime and returns the time 16 frames into it.
        /// For example, fTime 0 gives 500 + 16 / 29.97 * 1000 ≈ 1033.9. The dummy timer holds INIT
        /// until that time.
        /// </summary>
        protected virtual float TransitionIn(float fTime)
        {
            if (!bInstaSpinsEnabled)
            {
                fTime += 500;
                pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueueFadeFromCurrent(fTime, 1, 0);
                pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueueStartAnimation(fTime);
                pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueuePlaySound(fTime, assetMap_PP.pSample_pixie_wheel_nudge_intro);
                pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueuePlaySound(fTime + 2850, assetMap_PP.pSample_pixie_turns_reel_wild); // 2.85 sec into intro anim
                // The intro hides itself and stops at the end of its own full duration, which is
                // later than the returned time, so it keeps playing over the wheel's fade-in.
                pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueueFadeFromCurrent(fTime + pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.GetAEComp().GetAnimationDuration(-1, -1, -1), 0, 0);
                pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueueStopAnimation(fTime + pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.GetAEComp().GetAnimationDuration(-1, -1, -1));
                // Turns 16 frames at 29.97 frames per second into milliseconds, about 533.9.
                fTime += 16 / 29.97f * 1000;
                pSprite_DummyTimer.QueueDummyAction(fTime, 0);
            }
            return fTime;
        }

        /// <summary>
        /// Base feature logic
        /// </summary>
        /// <returns>The updated bonus state</returns>
        public virtual int UpdateLogic()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

            switch (iBonusState)
            {
                #region Init
                case BONUS_WHEEL_INIT:
                    // Waits for the intro timer; this applies to every call until the queued dummy
                    // action completes.
                    if (!pSprite_DummyTimer.ActionsComplete())
                        break;

                    // For example, with a stop of 2 and iMaxReelStop 20, this gives Mod(2 - 4 +
                    // 20, 20) = 18. Adding iMaxReelStop keeps the operand non-negative when a stop
                    // is below 4.
                    iTargetWheelStop = HydraUtil.Mod((list_WheelStops.At(iSpinCounter) - 4 + pCurrentBonusReel.iMaxReelStop), pCurrentBonusReel.iMaxReelStop);
                    pStartSpinCoord.y = 0;
                    pEndSpinCoord.y = 0;

                    pCurrentBonusReel.SetVisible();

                    // Fade in the wheel
                    pSprite_CEL_Wheel_Spin_Background_AECompData.QueueFadeFromCurrent(fCurrentTime, 1, 0);
                    pSprite_CEL_Wheel_Spin_Frames_AECompData.QueueFadeFromCurrent(fCurrentTime, 1, 0);
                    pSprite_CEL_Wheel_Pixie_Anim_AECompData.QueueFadeFromCurrent(fCurrentTime, 1, 0);

                    // 16 frames of the intro had already passed when the timer released this
                    // state, so the end frame minus 16 is the rest of the intro. The music fades
                    // in over 500 ms once the intro ends.
                    fCurrentTime += (pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.GetAEComp().GetEndFrame() - 16) / 29.97f * 1000;
                    pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueueFadeInSound(fCurrentTime, 500, assetMap_PP.pSample_wheel_background_music, true, 100);
                    fCurrentTime += 500;

                    // The pixie animation plays after the music fade, and the swipe prompt appears
                    // only after the pixie animation's full duration.
                    pSprite_CEL_Wheel_Pixie_Anim_AECompData.QueueStartAnimation(fCurrentTime);
                    fCurrentTime += pSprite_CEL_Wheel_Pixie_Anim_AECompData.GetAEComp().GetAnimationDuration(-1, -1, -1);

                    pSprite_swipe_to_spin.QueueFadeFromCurrent(fCurrentTime, 1f, 100);
                    pSprite_swipe_to_spin.QueueStartAnimation(fCurrentTime);

                    fCurrentTime += 150;

                    // With insta spins on, no wait is queued, so WAIT can fire the spin without
                    // waiting for the prompt.
                    if (!bInstaSpinsEnabled)
                        pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 0);

                    iBonusState = BONUS_WHEEL_WAIT;
                    break;
                #endregion
                #region Reset for spin 2
                case BONUS_WHEEL_RE_INIT:
                    if (!pSprite_DummyTimer.ActionsComplete())
                        break;

                    // Moves to the next spin. The new reel fades in over 500 ms while the previous
                    // reel stays visible until FINISH_REEL_CHANGE hides it.
                    ++iSpinCounter;
                    pCurrentBonusReel = list_BonusReels.At(iSpinCounter);
                    pCurrentBonusReel.SetToFadeIn(500);

                    // The same stop-to-target mapping as in INIT, using the new reel's
                    // iMaxReelStop.
                    iTargetWheelStop = HydraUtil.Mod((list_WheelStops.At(iSpinCounter) - 4 + pCurrentBonusReel.iMaxReelStop), pCurrentBonusReel.iMaxReelStop);
                    pStartSpinCoord.y = 0;
                    pEndSpinCoord.y = 0;

                    // Have to bring the hand back in
                    fCurrentTime += 1000;
                    // The swipe prompt comes back 1000 ms after the reel change starts; the gate
                    // for the next state ends 150 ms later.
                    pSprite_swipe_to_spin.QueueFadeFromCurrent(fCurrentTime, 1f, 100);
                    pSprite_swipe_to_spin.QueueStartAnimation(fCurrentTime);

                    fCurrentTime += 150;

                    if (!bInstaSpinsEnabled)
                        pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 0);

                    iBonusState = BONUS_WHEEL_FINISH_REEL_CHANGE;
                    break;
                #endregion
                #region finish reel change
                case BONUS_WHEEL_FINISH_REEL_CHANGE:
                    if (!pSprite_DummyTimer.ActionsComplete())
                        break;

                    // The previous reel is hidden only after the new reel's fade-in and the prompt
                    // delay have finished, so there is no empty frame between them.
                    list_BonusReels.At(iSpinCounter - 1).SetInvisible();
                    iBonusState = BONUS_WHEEL_WAIT;
                    break;
#endregion
                #region Idle wait state
                case BONUS_WHEEL_WAIT:
                    if (!pSprite_DummyTimer.ActionsComplete())
                        break;

                    // A press records the start point and resets the end point, so a tap without
                    // any movement spins forwards.
                    if (PhantomUtil.IsMouseButtonDown())
                    {
                        pStartSpinCoord = PhantomUtil.GetCurrentMouseCoord();
                        pEndSpinCoord = pStartSpinCoord;
                    }

                    // While the button is held the end point follows the pointer, and because of
                    // the else-if no spin starts in that frame, even with insta spins on.
                    if (PhantomUtil.IsMouseButtonBeingHeld())
                    {
                        pEndSpinCoord = PhantomUtil.GetCurrentMouseCoord();
                    }

                    else if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                    {
                        pSprite_swipe_to_spin.QueueFadeFromCurrent(fCurrentTime, 0f, 100);
                        pSprite_swipe_to_spin.QueueStopAnimation(fCurrentTime);

                        // The spin goes backwards only when the release point's y is smaller than
                        // the press point's y; equal values keep it forwards.
                        spinDirection = ReelSpinDirections.FORWARDS;
                        if (pEndSpinCoord.y < pStartSpinCoord.y)
                            spinDirection = ReelSpinDirections.BACKWARDS;

                        // Insta spins use a 5 ms slowdown in place of fReelSlowDownDuration.
                        pCurrentBonusReel.SpinReel(fCurrentTime, (bInstaSpinsEnabled ? 5 : pCurrentBonusReel.fReelSlowDownDuration), (iTargetWheelStop), spinDirection);

                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_DummyTimer.QueuePlaySound(fCurrentTime, assetMap_PP.pSample_start_wheel);
                            pSprite_DummyTimer.QueuePlaySound(fCurrentTime, assetMap_PP.pSample_windup);
                        }

                        iBonusState = BONUS_WHEEL_SPIN;

                        // A 10 ms gate that SPIN must clear before it can start the slowdown.
                        if (!bInstaSpinsEnabled)
                            pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 10);
                    }
                    break;
                #endregion
                #region Spin Phase
                case BONUS_WHEEL_SPIN:
                    // Insta mode skips the spin animation and sets the reel straight to its final
                    // stop.
                    if (bInstaSpinsEnabled)
                    {
                        pCurrentBonusReel.SetReelPosition(pCurrentBonusReel.iFinalReelStop);
                        iBonusState = BONUS_WHEEL_EVAL;
                    }
                    else
                        if (!pCurrentBonusReel.IsSpinning())
                        {
                            // The reel has stopped: the wind-up loop is replaced by the stop
                            // sound, and EVAL waits a further 1000 ms.
                            pSprite_DummyTimer.QueueStopSound(fCurrentTime, assetMap_PP.pSample_windup);
                            pSprite_DummyTimer.QueuePlaySound(fCurrentTime, assetMap_PP.pSample_stop_wheel);

                            if (!bInstaSpinsEnabled)
                                pSprite_DummyTimer.QueueDummyAction(fCurrentTime + 1000, 10);

                            iBonusState = BONUS_WHEEL_EVAL;
                        }
                        else if (pSprite_DummyTimer.ActionsComplete() &&
                                 !pCurrentBonusReel.IsDoneSpinning() &&
                                 !pCurrentBonusReel.bDoingReelSlowDown &&
                                 pCurrentBonusReel.iNextReelStop == pCurrentBonusReel.iFinalReelStop)
                        {
                            // The slowdown starts only after the 10 ms gate, only once, and only
                            // when the next stop to come is the final stop, so the reel slows onto
                            // its target.
                            pCurrentBonusReel.StartSlowDown(pCurrentBonusReel.fReelSlowDownDuration);
                            pCurrentBonusReel.SetOKToStopSpinning(true);
                        }
                    break;
                #endregion
                #region Eval & TallyAnim
                case BONUS_WHEEL_EVAL:
                    if (!pSprite_DummyTimer.ActionsComplete())
                        break;

                    // If more wheel stops remain, the round goes back to RE_INIT for another spin;
                    // the tally is shown only after the last spin.
                    if (iSpinCounter + 1 < list_WheelStops.Size())
                    {
                        // do another wheel
                        iBonusState = BONUS_WHEEL_RE_INIT;
                    }
                    else
                    {
                        // Show congrats and the amount
                        pSprite_Tally.QueueFadeFromCurrent(fCurrentTime, 1, 0);
                        pSprite_Tally.QueueStartAnimation(fCurrentTime);
                        pSprite_Tally.QueuePlaySound(fCurrentTime, assetMap_PP.pSample_congrats_1);
                        // Frame counts at 29.97 frames per second: the amount fades in at 40
                        // frames (≈1334.7 ms) and starts fading out at 105 frames (≈3503.5 ms),
                        // over 15 frames (≈500.5 ms).
                        float fFontDelay = 40 / 29.97f * 1000;
                        pSprite_Tally_Font.QueueFadeFromCurrent(fCurrentTime + fFontDelay, 1, 0);
                        // The stored lBonusWinAmount is what is shown; the spins don't change it.
                        // The formatting flag is set when bet per line is at least 100.
                        pSprite_Tally_Font.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lBonusWinAmount, true, m_BetPerLine >= 100));
                        fFontDelay = 105 / 29.97f * 1000;
                        float fFontFadeDuration = 15 / 29.97f * 1000;
                        pSprite_Tally_Font.QueueFadeFromCurrent(fCurrentTime + fFontDelay, 0, fFontFadeDuration);
                        // The tally hides at the end of its animation, and the next state waits
                        // until then.
                        fCurrentTime += pSprite_Tally.GetAEComp().GetAnimationDuration(-1, -1, -1);
                        // Hide the congrats and amount
                        pSprite_Tally.QueueFadeFromCurrent(fCurrentTime, 0f, 0);
                        pSprite_Tally.QueueStopAnimation(fCurrentTime);
                        if (!bInstaSpinsEnabled)
                            pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 0);

                        iBonusState = BONUS_WHEEL_TRANSOUT;
                    }
                    break;
                #endregion
                #region Transition Out
                case BONUS_WHEEL_TRANSOUT:
                    if (pSprite_DummyTimer.ActionsComplete())
                    {
                        // Plays the intro animation again as the exit transition. The nudge-stop
                        // sound plays 16 frames (≈533.9 ms) in, which is also when the next state
                        // is released.
                        pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueueFadeFromCurrent(fCurrentTime, 1, 0);
                        pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueueStartAnimation(fCurrentTime);
                        pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueueFadeFromCurrent(fCurrentTime + pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.GetAEComp().GetAnimationDuration(-1, -1, -1), 0, 0);
                        pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueueStopAnimation(fCurrentTime + pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.GetAEComp().GetAnimationDuration(-1, -1, -1));
                        fCurrentTime += 16 / 29.97f * 1000;
                        pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueuePlaySound(fCurrentTime, assetMap_PP.pSample_wheel_nudge_stop);

                        if (!bInstaSpinsEnabled)
                            pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 0);

                        iBonusState = BONUS_WHEEL_CLEANUP;
                    }
                    break;
                #endregion
                #region Cleanup
                case BONUS_WHEEL_CLEANUP:
                    if (pSprite_DummyTimer.ActionsComplete())
                    {
                        // Hides the reel of the last spin; earlier reels were already hidden in
                        // FINISH_REEL_CHANGE.
                        pCurrentBonusReel.SetInvisible();

                        pSprite_CEL_Wheel_Spin_Background_AECompData.QueueFadeFromCurrent(fCurrentTime, 0, 0);
                        pSprite_CEL_Wheel_Spin_Frames_AECompData.QueueFadeFromCurrent(fCurrentTime, 0, 0);

                        // The background music fades out over 500 ms, and the state waits 1000 ms
                        // before EXIT.
                        pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.QueueFadeOutSound(fCurrentTime, 500, assetMap_PP.pSample_wheel_background_music, false);

                        fCurrentTime += 1000;
                        if (!bInstaSpinsEnabled)
                            pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 0);

                        iBonusState = BONUS_WHEEL_EXIT;
                    }
                    break;

                #endregion
                #region Out, reset!
                // Returns to INACTIVE once the cleanup wait is over; the caller sees this in the
                // return value of UpdateLogic.
                case BONUS_WHEEL_EXIT:
                    if (pSprite_DummyTimer.ActionsComplete())
                        iBonusState = BONUS_WHEEL_INACTIVE;
                    break;

                #endregion
                default: break;
            }
            return iBonusState;
        }

        /// <summary>
        /// Labels visible rows + 2 symbols on each reel with the prize for that symbol's index on
        /// that reel. Multiplier prizes show as the index plus "x"; other prizes show as cash, the
        /// index times bet per line.
        /// </summary>
        protected virtual void UpdateSymbolValues(bool fullReel)
        {
            for (int i = 0; i < list_BonusReels.Size(); ++i)
            {
                HydraSlotReel pCurrentReel = list_BonusReels.At(i);

                for (int j = 0; j < pCurrentReel.GetNumberOfVisibleRows() + 2; ++j)
                {
                    DecoratedHydraSymbol pCurrentSymbol = pCurrentReel.GetReelSymbol(j) as DecoratedHydraSymbol;
                    // The reel's position i is passed, so the same symbol index can map to a
                    // different prize on each of the three wheels.
                    var prizeIndex = ((PeekaBooPixieHDMathModel)mathModel).GetPrizeForWheelStop(pCurrentSymbol.GetIndex(), i);
                    if (((PeekaBooPixieHDMathModel)mathModel).IsWheelPrizeAMultiplier(prizeIndex))
                        pCurrentSymbol.SetText(prizeIndex.ToString() + 'x');
                    else
                        pCurrentSymbol.SetText(HydraUtil.GetFormattedNumberStringFromPennies(prizeIndex * m_BetPerLine, true, m_BetPerLine >= 100));
                }
            }
        }

        #endregion

        #region Graphics

        public virtual void UpdateGraphics()
        {
            // Every queued action, including the dummy timer's, moves forward here, so
            // UpdateLogic's gates open only if this is called each frame.
            pSprite_DummyTimer.Update();

            pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.Update();
            pSprite_CEL_Wheel_Spin_Background_AECompData.Update();
            pSprite_CEL_Wheel_Spin_Frames_AECompData.Update();
            pSprite_swipe_to_spin.Update();
            pSprite_CEL_Wheel_Pixie_Anim_AECompData.Update();

            for (int i = 0; i < list_BonusReels.Size(); ++i)
            {
                list_BonusReels.At(i).Update();
            }
            pSprite_Tally.Update();
            pSprite_Tally_Font.Update();

            // Runs every frame, so the labels follow whichever symbols the reels have moved into
            // those slots.
            UpdateSymbolValues(false);
        }


        /// <summary>
        /// Draw order sets the layers: the reels appear over the background and under the frames.
        /// The intro animation is drawn last, so during intro and exit it covers everything.
        /// </summary>
        public virtual void Draw()
        {
            pSprite_CEL_Wheel_Spin_Background_AECompData.Draw();
            for (int i = 0; i < list_BonusReels.Size(); ++i)
            {
                list_BonusReels.At(i).RenderSymbols(false);
            }
            pSprite_CEL_Wheel_Spin_Frames_AECompData.Draw();
            pSprite_CEL_Wheel_Pixie_Anim_AECompData.Draw();
            pSprite_swipe_to_spin.Draw();

            // Draw amount won
            pSprite_Tally.Draw();
            pSprite_Tally_Font.Draw();

            pSprite_CEL_B0_Wheel_Spin_Intro_Anim_AECompData.Draw();
        }

        #endregion
    }
}
