/*
 * Animates one slot reel as a per-frame state machine. SpinReel arms it, and Update moves it
 * through waiting, wind-up, spinning, bouncing and stopped, while StartShift drives a separate
 * slow shifting move. The reel keeps a six-entry window of symbol ids taken from its reel strip,
 * with iNextReelStop pointing at the strip entry that enters the window next. A forward spin walks
 * the strip toward lower indices and a backward spin toward higher ones. Landing waits for an end
 * time, the OK-to-stop flag and a minimum number of stops moved, and is reported to the parent
 * game through HandleReelLandedEvent. InitReelStrip must run before spinning or positioning, since
 * the symbol lookups index iReelStrip.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public class SlotReel
    {
        /// <summary>
        /// Set to 3 by the constructor; the bounce logic in Update steps through fixed phases with
        /// iCurrentBounce and does not read this count.
        /// </summary>
        public int iBounceCount; // 3, bounces up, 3 bounces down
        public float fSlotSymbolHeight;
        /// <summary>
        /// Copy of the strip of symbol ids, made by InitReelStrip; iNextReelStop and iFinalReelStop
        /// index into it and wrap by iMaxReelStop.
        /// </summary>
        public int[] iReelStrip;
        /// <summary>
        /// Six-entry window. Index 0 sits just past one end, indices 1 through the row count are
        /// the visible rows counted by GetSymbolCountOnReel, and the rest are buffer. Forward spins
        /// push new ids in at index 0, backward spins at index 5.
        /// </summary>
        public int[] slotSymbolTypes; // stored in reverse order for speed purpose
        public SymbolAnimStates[] slotSymbolAnimStates; // record the animation state of every visible symbol
        public ReelStates iState;
        public float fSpinPixelsPerSecond;
        public float fBouncePixelsPerSecond;
        public float lastUpdateTimeMS;
        public ReelSpinDirections iSpinDirection;
        /// <summary>
        /// Sub-symbol scroll offset of the window; spinning wraps it by one symbol height each time
        /// a new id is pushed, and landing or stopping resets it to 0.
        /// </summary>
        public float fCurrentYOffset;
        /// <summary>
        /// Signed running total of distance moved while spinning, added going forward and
        /// subtracted going backward; no decision in this class reads it.
        /// </summary>
        public float fAmountMoved;
        public int iReelIdx;
        public int iNextReelStop; // next reel stop to be pushed into the visible window
        public int iFinalReelStop; // final stop to be centered in the middle window
        public int iMaxReelStop; // size of iReelStrip
        public float fReelSpinStartTime; // time at which we should start winding up
        public float fReelSpinEndTime; // time at which we should start slowing down
        public bool bAlwaysAdjustWhenStopping; // if true, this reel will always advance to the final stop exactly 2 stops toward the end when it is ready to reveal the result
        /// <summary>
        /// Cleared by SpinReel; while false the reel keeps spinning whatever the time, and
        /// StartSlowDown is only accepted in this state.
        /// </summary>
        public bool bOKToStopSpinning;
        // value is read from server rather than random selected in client, a little adjustment may be needed in the reel stop
        public bool bHasMadeReelAdjustment;
        /// <summary>
        /// Update sets this to 4 when bouncing is disabled, a value no bounce phase matches.
        /// </summary>
        public int iCurrentBounce; // 0-3, alternating bounces up and down
        public float fFadeTimer;
        public float fFadeLength;
        public ReelFadeStates iFadeState;

        public FiveReelSlotGame m_pParentGame;
        public SlotTypes m_eSlotType;

        public bool bDoingReelSlowDown;
        public float fReelSlowDownStartTime;
        public float fReelSlowDownDuration;
        public float fSlowDownAmount;
        public float fStandardReelSpinSpeed;
        /// <summary>
        /// When true, the reel jumps iNextReelStop a fixed number of stops past the final stop once
        /// before landing; see the SPINNING case in Update.
        /// </summary>
        public bool bDoesAdjustReelStops = true;

        public int iStopsToShift;
        public int iShiftedCount;

        public bool bBounceDisabled; // convenience flag, this allows us to skip bouncing if the game is forced (client-side) to end spinning before the reel lands

        // only allow spin stop if we've moved at least iMinimumStopsToMovePerSpin and
        // its at the typical timing
        public bool bMovedMinimumStops;
        /// <summary>
        /// Set in the constructor to the row count plus one, so three rows give four; only normal
        /// steps, not adjustment jumps, add to iNumStopsMovedThisSpin.
        /// </summary>
        public int iMinimumStopsToMovePerSpin;
        public int iNumStopsMovedThisSpin;


        public const int INVALID_REEL_INDEX = -1;

        /// <summary>
        /// Takes the slot type from the parent game and reads symbol height, spin speed and bounce
        /// speed for it; the reel starts stopped, facing forward and fully visible. reelStopCount
        /// is only a provisional size, replaced when InitReelStrip runs.
        /// </summary>
        public SlotReel(int reelIdx, int reelStopCount, FiveReelSlotGame parentGame)
        {
            m_pParentGame = parentGame;
            m_eSlotType = m_pParentGame.GetSlotType();

            fSlotSymbolHeight = SlotUtilityFunctions.GetSymbolHeight(m_eSlotType);

            iState = ReelStates.STOPPED;
            iSpinDirection = ReelSpinDirections.FORWARDS;
            iReelIdx = reelIdx;
            slotSymbolTypes = new int[6];
            slotSymbolAnimStates = new SymbolAnimStates[6];

            // Fills the window with 0 to 5 as placeholder ids until SetReelPosition or a spin
            // writes real strip entries.
            for (int i = 0; i < 6; ++i)
            {
                slotSymbolTypes[i] = i; // init to something
                slotSymbolAnimStates[i] = SymbolAnimStates.STOPPED;
            }

            lastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();
            fStandardReelSpinSpeed = SlotUtilityFunctions.GetReelSpinSpeed(m_eSlotType);
            fSpinPixelsPerSecond = fStandardReelSpinSpeed;
            fBouncePixelsPerSecond = SlotUtilityFunctions.GetReelBouncePixelsPerSecond(m_eSlotType);

            iBounceCount = 3;

            iMaxReelStop = reelStopCount;
            bOKToStopSpinning = true;
            bHasMadeReelAdjustment = false;
            bAlwaysAdjustWhenStopping = false;

            iCurrentBounce = 0;

            fCurrentYOffset = 0f;
            iReelStrip = null;
            // Overrides the time read earlier, so the first Update measures from 0 and its delta
            // is clamped to at most 1000 ms.
            lastUpdateTimeMS = 0.0f;
            iNextReelStop = 0;
            iFinalReelStop = 0;
            fReelSpinStartTime = 0f;
            fReelSpinEndTime = 0f;

            iFadeState = ReelFadeStates.VISIBLE;

            bDoingReelSlowDown = false;
            fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
            fReelSlowDownDuration = 3000f;
            fSlowDownAmount = 0.00275f;

            iStopsToShift = 0;
            iShiftedCount = 0;

            bMovedMinimumStops = false;
            bBounceDisabled = false;

            // when server says it's okay to stop if we did less than this, need to continue to spin
            iMinimumStopsToMovePerSpin = SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) + 1;
        }

        // bounce disabling - not ideal but convenient for skipping already in-progress spins
        public void SetBounceEnabled(bool bEnabled)
        {
            // Disabling makes the next BOUNCING update end the bounce at once: the reel snaps to
            // offset 0 and stops.
            bBounceDisabled = !bEnabled;
        }

        // called when resetting the position of the reel withou spinning
        public virtual void SetReelPosition(int idx)
        {
            // Window entry i gets strip entry idx + i, so index 0 holds the stop itself and the
            // visible rows show the stops after it, the same layout a forward landing leaves. idx
            // must not be negative, since % keeps the sign and the strip lookup would then fail.
            for (int i = 0; i < 6; ++i)
            {
                slotSymbolTypes[i] = iReelStrip[(idx + i) % iMaxReelStop];
            }

            iNextReelStop = idx % iMaxReelStop;
            iFinalReelStop = idx % iMaxReelStop;
        }

        public virtual int GetReelPosition()
        {
            return GetReelPosition(0);
        }

        public virtual int GetReelPosition(int offset)
        {
            // Wraps iNextReelStop plus offset into 0 to iMaxReelStop - 1 by repeated adding or
            // subtracting, so any offset size works; stop 2 with offset -5 on a 30-stop strip
            // gives -3, then 27. With a strip size of 0 the raw sum is returned.
            int pos = iNextReelStop + offset;

            if (iMaxReelStop > 0)
            {
                while (pos < 0)
                {
                    pos += iMaxReelStop;
                }

                while (pos >= iMaxReelStop)
                {
                    pos -= iMaxReelStop;
                }
            }
            return pos;
        }


        // initialize the reel strip, should call after the class object is created and this should only be called once
        public virtual void InitReelStrip(int[] reelStrip, int reelStripSize)
        {
            // Copies the first reelStripSize entries, so reelStrip must hold at least that many;
            // the caller's array itself is not kept.
            if (iReelStrip != null)
            {
                iReelStrip = null;
            }
            iReelStrip = new int[reelStripSize];

            for (int i = 0; i < reelStripSize; ++i)
            {
                iReelStrip[i] = reelStrip[i];
            }

            // randomly pick the starting reel stop
            iNextReelStop = UnityEngine.Random.Range(0, reelStrip.Length);
            // Set only after the copy, from reelStripSize rather than reelStrip.Length; the random
            // start above uses Unity's integer Random.Range, whose upper bound is exclusive.
            iMaxReelStop = reelStripSize;
        }

        public virtual int GetNumberOfStops()
        {
            return iMaxReelStop;
        }

        public virtual void Update()
        {
            // clamp deltaTime to [0..1000ms] interval to protect against tab changes in html5 builds
            float deltaMS = Mathf.Min(Mathf.Max(0.0f, PhantomUtil.PhantomGetTimeMS() - this.lastUpdateTimeMS), 1000.0f);

            // Speed multiplier for the bounce phases, set in BOUNCING to 4 minus the current
            // bounce, so successive bounces move at 4, 3, 2 and then 1 times the bounce speed.
            int iCurrentBounceForBounceSpeed = 0;

            // Set when a spin step jumps iNextReelStop for the landing adjustment, so the usual
            // one-stop step is skipped and the jumped-to entry is the next one pushed.
            bool bAdjustmentInProgress = false;

            // Only one reel state is handled per call; the fade state is handled separately
            // afterward.
            switch (iState)
            {
                case ReelStates.STOPPED:
                    break;

                case ReelStates.WAITING_TO_START_SPIN:
                    // Spinning begins on the first update after fReelSpinStartTime, which SpinReel
                    // sets and Stop resets to now.
                    if (PhantomUtil.PhantomGetTimeMS() > fReelSpinStartTime)
                    {
                        iState = ReelStates.WINDING_UP;
                    }
                    break;

                case ReelStates.WINDING_UP:
                    // Wind-up pulls the window against the spin direction at a third of the spin
                    // speed until it is half a symbol past rest; with a 100-unit symbol that means
                    // below -50 going forward or above 50 going backward.
                    if (iSpinDirection == ReelSpinDirections.FORWARDS)
                    {
                        fCurrentYOffset -= deltaMS * (fSpinPixelsPerSecond / 3);
                        if (fCurrentYOffset < (fSlotSymbolHeight / -2))	// Resetting the reels to the top symbol out of view
                        {
                            iState = ReelStates.SPINNING;

                            // Stepping here makes the next pushed entry the neighbour of the
                            // starting stop, wrapping from 0 to the last stop.
                            iNextReelStop--;
                            if (iNextReelStop < 0)
                            {
                                iNextReelStop = iMaxReelStop - 1;
                            }
                        }
                    }
                    else if (iSpinDirection == ReelSpinDirections.BACKWARDS)
                    {
                        fCurrentYOffset += deltaMS * (fSpinPixelsPerSecond / 3);
                        if (fCurrentYOffset > (fSlotSymbolHeight / 2))	// Resetting the reels to the bottom symbol out of view
                        {
                            iState = ReelStates.SPINNING;

                            iNextReelStop++;
                            if (iNextReelStop >= iMaxReelStop)
                            {
                                iNextReelStop = 0;
                            }
                        }
                    }
                    break;

                case ReelStates.SPINNING:

                    if (iSpinDirection == ReelSpinDirections.FORWARDS)
                    {
                        fCurrentYOffset += deltaMS * fSpinPixelsPerSecond;
                        fAmountMoved += deltaMS * fSpinPixelsPerSecond;

                        // Speed falls linearly from the standard speed by fSlowDownAmount over
                        // fReelSlowDownDuration and then holds; halfway through a 3000 ms
                        // slow-down with the default 0.00275 the speed is the standard speed minus
                        // 0.001375.
                        if (bDoingReelSlowDown)
                        {
                            float cumulativeTimeMS = PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime;
                            float percentOfTimePerformingEvent = Mathf.Min(Mathf.Max(0, cumulativeTimeMS
                                    / fReelSlowDownDuration), 1);
                            fSpinPixelsPerSecond = fStandardReelSpinSpeed - fSlowDownAmount
                                * percentOfTimePerformingEvent;
                        }

                        // A while loop, so a long frame can push several symbols; each pass
                        // removes one symbol height and shifts the window by one entry.
                        while (fCurrentYOffset >= fSlotSymbolHeight)
                        {
                            bAdjustmentInProgress = false;

                            fCurrentYOffset -= fSlotSymbolHeight;

                            // last slot is being replaced with a new symbol
                            // cycle the current slots up one
                            // push a new value on top, lowest value gets removed
                            for (int i = 5; i > 0; --i)
                            {
                                slotSymbolTypes[i] = slotSymbolTypes[i - 1];
                            }

                            // this is the new value to push on top
                            slotSymbolTypes[0] = iReelStrip[iNextReelStop];

                            // if we've read in a result, see if we're ready to stop
                            // or if we need to adjust the two stops

                            if (PhantomUtil.PhantomGetTimeMS() > fReelSpinEndTime
                                && bOKToStopSpinning
                                && bMovedMinimumStops)
                            {
                                // Landing needs the entry just pushed at index 0 to be the final
                                // stop; the visible rows then hold the stops after it, the layout
                                // SymbolLandsGivenReelStop checks for forward spins.
                                if (iNextReelStop == iFinalReelStop)
                                {
                                    // only allow the STOPPED state if not regular adjustment mode,
                                    // or not doing anything that needs adjustment

                                    if (!bDoesAdjustReelStops || bHasMadeReelAdjustment ||
                                        !bAlwaysAdjustWhenStopping)
                                    {
                                        // send out a reel landed event, call state update once, then bounce.
                                        bDoingReelSlowDown = false;
                                        // The break below leaves the while loop, so no further
                                        // symbol is pushed and iNextReelStop stays on the final
                                        // stop; the offset snaps to 0 for the bounce.
                                        iState = ReelStates.BOUNCING;
                                        m_pParentGame.HandleReelLandedEvent(iReelIdx, 0);
                                        iCurrentBounce = 0;
                                        fCurrentYOffset = 0f;
                                        break;
                                    }
                                }
                                // Runs at most once per spin, whether or not the stop just
                                // matched. With 30 stops, final stop 10 and an adjust count of 2,
                                // iNextReelStop becomes 12; the next passes push 12, 11 and then
                                // 10, and the match above lands the reel.
                                if (bDoesAdjustReelStops && !bHasMadeReelAdjustment)
                                {
                                    // current stop is final (+ offset above), just adjust
                                    iNextReelStop = (iFinalReelStop + GetSlotAdjustCount(m_eSlotType))
                                        % iMaxReelStop;
                                    bHasMadeReelAdjustment = true;
                                    bAdjustmentInProgress = true;
                                }
                            }

                            // but the above modified iNextReelStop may already be in use - as to avoid overwriting
                            // decrement only if not in the adjustment
                            if (!bAdjustmentInProgress)
                            {
                                // Forward spins walk the strip toward lower indices, wrapping from
                                // 0 to the last stop; only these normal steps count toward the
                                // minimum.
                                iNextReelStop--;
                                if (iNextReelStop < 0)
                                {
                                    iNextReelStop = iMaxReelStop - 1;
                                }

                                // With three rows the minimum is four, so four counted steps must
                                // pass before any landing check can succeed.
                                if (++iNumStopsMovedThisSpin >= iMinimumStopsToMovePerSpin)
                                {
                                    bMovedMinimumStops = true;
                                }
                            }
                        }
                    }
                    else if (iSpinDirection == ReelSpinDirections.BACKWARDS)
                    {
                        fCurrentYOffset -= deltaMS * fSpinPixelsPerSecond;
                        fAmountMoved -= deltaMS * fSpinPixelsPerSecond;

                        if (bDoingReelSlowDown)
                        {
                            float cumulativeTimeMS = PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime;
                            float percentOfTimePerformingEvent = Mathf.Min(Mathf.Max(0, cumulativeTimeMS
                                    / fReelSlowDownDuration), 1);
                            fSpinPixelsPerSecond = fStandardReelSpinSpeed - fSlowDownAmount
                                * percentOfTimePerformingEvent;
                        }

                        // Mirrors the forward loop: the offset runs negative, each pass shifts the
                        // window toward index 0, and the new entry goes in at index 5.
                        while (fCurrentYOffset < -fSlotSymbolHeight)
                        {
                            bAdjustmentInProgress = false;
                            fCurrentYOffset += fSlotSymbolHeight;

                            // First slot is being replace with a new symbol
                            // Cycle the current slots up one
                            // Drop off the first value, add a new value on the the end
                            for (int i = 0; i < 5; ++i)
                            {
                                slotSymbolTypes[i] = slotSymbolTypes[i + 1];
                            }
							
                            // Writes to index 5, the last row, where new symbols enter on a
                            // backward spin.
                            slotSymbolTypes[5] = 
								iReelStrip[iNextReelStop];

                            // if we've read in a result, see if we're ready to stop
                            // or if we need to adjust the two stops

                            if (PhantomUtil.PhantomGetTimeMS() > fReelSpinEndTime
                                && bOKToStopSpinning
                                && bMovedMinimumStops)
                            {
                                // Here the entry just pushed at index 5 must be the final stop;
                                // the visible rows then hold the stops before it, matching the
                                // backward case of SymbolLandsGivenReelStop.
                                if (iNextReelStop == iFinalReelStop)
                                {
                                    // only allow the STOPPED state if not regular adjustment mode,
                                    // or not doing anything that needs adjustment
                                    if (!bDoesAdjustReelStops || bHasMadeReelAdjustment ||
                                        (!bAlwaysAdjustWhenStopping))
                                    {
                                        // send out a reel landed event, call state update once, then bounce.
                                        bDoingReelSlowDown = false;
                                        iState = ReelStates.BOUNCING;
                                        m_pParentGame.HandleReelLandedEvent(iReelIdx, 0);
                                        iCurrentBounce = 0;
                                        fCurrentYOffset = 0f;
                                        break;
                                    }
                                }
                                if (bDoesAdjustReelStops && (!bHasMadeReelAdjustment))
                                {
                                    // The jump goes adjust-count stops below the final stop,
                                    // wrapping through iMaxReelStop. With 30 stops, final stop 1
                                    // and adjust count 2, 1 is not above 1, so the new stop is 30
                                    // + (1 - 2) = 29, and later passes push 29, 0 and 1. If the
                                    // stop already equals the final one, only the flags are set.
                                    if (iNextReelStop != iFinalReelStop)
                                    {
                                        int newReel = 0;
                                        if (iFinalReelStop > (GetSlotAdjustCount(m_eSlotType) - 1))
                                        {
                                            newReel = iFinalReelStop - GetSlotAdjustCount(
                                                    m_eSlotType);
                                        }
                                        else
                                        {
                                            newReel = iMaxReelStop + (iFinalReelStop -
                                                GetSlotAdjustCount(m_eSlotType));
                                        }

                                        iNextReelStop = newReel;
                                    }

                                    bHasMadeReelAdjustment = true;
                                    bAdjustmentInProgress = true;
                                }
                            }

                            // but the above modified iNextReelStop may already be in use - as to avoid overwriting
                            // increment only if not in the adjustment
                            if (!bAdjustmentInProgress)
                            {
                                // Backward spins walk the strip toward higher indices, wrapping
                                // from the last stop to 0.
                                iNextReelStop++;
                                if (iNextReelStop >= iMaxReelStop)
                                {
                                    iNextReelStop = 0;
                                }

                                if (++iNumStopsMovedThisSpin >= iMinimumStopsToMovePerSpin)
                                {
                                    bMovedMinimumStops = true;
                                }
                            }
                        }
                    }
                    break;

                case ReelStates.BOUNCING:
                    // Landing set iCurrentBounce and the offset to 0. Going forward, the offset
                    // rises to bounce height 0, falls to height 1, rises to height 2, then falls
                    // to 0 and stops, each limit clamped on the frame it is passed; backward spins
                    // mirror this with negated heights.
                    iCurrentBounceForBounceSpeed = 4 - iCurrentBounce;

                    // if bouncing is disabled, stop on this frame
                    if (bBounceDisabled)
                    {
                        // Bounce number 4 matches none of the phase branches below, so nothing
                        // moves any further this frame.
                        iCurrentBounce = 4;
                        fCurrentYOffset = 0.0f;
                        iState = ReelStates.STOPPED;
                    }

                    if (iSpinDirection == ReelSpinDirections.FORWARDS)
                    {
                        if (iCurrentBounce == 0)
                        {
                            fCurrentYOffset += deltaMS * (fBouncePixelsPerSecond * iCurrentBounceForBounceSpeed);
                            if (fCurrentYOffset > SlotUtilityFunctions.GetReelBounceHeight(iCurrentBounce, m_eSlotType))
                            {
                                fCurrentYOffset = SlotUtilityFunctions.GetReelBounceHeight(
                                    iCurrentBounce, m_eSlotType);
                                iCurrentBounce++;
                            }
                        }
                        else if (iCurrentBounce == 1)
                        {
                            fCurrentYOffset -= deltaMS * (fBouncePixelsPerSecond * iCurrentBounceForBounceSpeed);
                            if (fCurrentYOffset <
                                SlotUtilityFunctions.GetReelBounceHeight(iCurrentBounce, m_eSlotType))
                            {
                                fCurrentYOffset = SlotUtilityFunctions.GetReelBounceHeight(
                                    iCurrentBounce, m_eSlotType);
                                iCurrentBounce++;
                            }
                        }
                        else if (iCurrentBounce == 2)
                        {
                            fCurrentYOffset += deltaMS * (fBouncePixelsPerSecond * iCurrentBounceForBounceSpeed);
                            if (fCurrentYOffset >
                                SlotUtilityFunctions.GetReelBounceHeight(iCurrentBounce, m_eSlotType))
                            {
                                fCurrentYOffset = SlotUtilityFunctions.GetReelBounceHeight(
                                    iCurrentBounce, m_eSlotType);
                                iCurrentBounce++;
                            }
                        }
                        else if (iCurrentBounce == 3)
                        {
                            fCurrentYOffset -= deltaMS * (fBouncePixelsPerSecond * iCurrentBounceForBounceSpeed);
                            if (fCurrentYOffset < 0)
                            {
                                fCurrentYOffset = 0;
                                iState = ReelStates.STOPPED;
                            }
                        }
                    }
                    else if (iSpinDirection == ReelSpinDirections.BACKWARDS)
                    {
                        if (iCurrentBounce == 0)
                        {
                            fCurrentYOffset -= deltaMS * (fBouncePixelsPerSecond * iCurrentBounceForBounceSpeed);
                            if (fCurrentYOffset < -SlotUtilityFunctions.GetReelBounceHeight(
                                    iCurrentBounce, m_eSlotType))
                            {
                                fCurrentYOffset = -SlotUtilityFunctions.GetReelBounceHeight(
                                    iCurrentBounce, m_eSlotType);
                                iCurrentBounce++;
                            }
                        }
                        else if (iCurrentBounce == 1)
                        {
                            fCurrentYOffset += deltaMS * (fBouncePixelsPerSecond * iCurrentBounceForBounceSpeed);
                            if (fCurrentYOffset >
                                -SlotUtilityFunctions.GetReelBounceHeight(iCurrentBounce, m_eSlotType))
                            {
                                fCurrentYOffset = -SlotUtilityFunctions.GetReelBounceHeight(
                                    iCurrentBounce, m_eSlotType);
                                iCurrentBounce++;
                            }
                        }
                        else if (iCurrentBounce == 2)
                        {
                            fCurrentYOffset -= deltaMS * (fBouncePixelsPerSecond * iCurrentBounceForBounceSpeed);
                            if (fCurrentYOffset < -SlotUtilityFunctions.GetReelBounceHeight(
                                    iCurrentBounce, m_eSlotType))
                            {
                                fCurrentYOffset = -SlotUtilityFunctions.GetReelBounceHeight(
                                    iCurrentBounce, m_eSlotType);
                                iCurrentBounce++;
                            }
                        }
                        else if (iCurrentBounce == 3)
                        {
                            fCurrentYOffset += deltaMS * (fBouncePixelsPerSecond * iCurrentBounceForBounceSpeed);
                            if (fCurrentYOffset > 0)
                            {
                                fCurrentYOffset = 0;
                                iState = ReelStates.STOPPED;
                            }
                        }
                    }
                    break;

                // Shifting moves at most one symbol per update, since it tests with if rather than
                // while, at the reduced speed StartShift sets.
                case ReelStates.SHIFTING:
                    if (iSpinDirection == ReelSpinDirections.FORWARDS)
                    {
                        fCurrentYOffset += deltaMS * fSpinPixelsPerSecond;

                        // Symbol height is read again from the slot type on each forward shifting
                        // update.
                        fSlotSymbolHeight = SlotUtilityFunctions.GetSymbolHeight(m_eSlotType);

                        if (fCurrentYOffset > fSlotSymbolHeight)
                        {
                            fCurrentYOffset -= fSlotSymbolHeight;

                            if (fCurrentYOffset < 0)
                            {
                                fCurrentYOffset = 0;
                            }

                            // Forward shifting steps iFinalReelStop down by one per symbol,
                            // wrapping to the last stop, while iNextReelStop keeps the value
                            // StartShift gave it.
                            iFinalReelStop--;
                            if (iFinalReelStop < 0)
                            {
                                iFinalReelStop = iMaxReelStop - 1;
                            }

                            // last slot is being replaced with a new symbol
                            // cycle the current slots up one
                            // push a new value on top, lowest value gets removed

                            for (int i = 5; i > 0; --i)
                            {
                                slotSymbolTypes[i] = slotSymbolTypes[i - 1];
                            }

                            // this is the new value to push on top
                            slotSymbolTypes[0] = iReelStrip[iNextReelStop];

                            // The count must equal iStopsToShift exactly, so StartShift needs at
                            // least one stop for the shift to end here; on the last step the
                            // parent is told the reel landed, with no bounce.
                            if (++iShiftedCount == iStopsToShift)
                            {
                                fCurrentYOffset = 0;
                                iState = ReelStates.STOPPED;
                                m_pParentGame.HandleReelLandedEvent(iReelIdx, 0);
                            }
                        }
                    }
                    else if (iSpinDirection == ReelSpinDirections.BACKWARDS)
                    {
                        fCurrentYOffset -= deltaMS * fSpinPixelsPerSecond;

                        if (fCurrentYOffset < -fSlotSymbolHeight)
                        {
                            fCurrentYOffset += fSlotSymbolHeight;

                            // First slot is being replaced with a new symbol
                            // Cycle the current slots up one
                            // Drop off the first value, add a new value on the the end
                            for (int i = 0; i < 5; ++i)
                            {
                                slotSymbolTypes[i] = slotSymbolTypes[i + 1];
                            }

                            // Backward shifting pushes the entry at iFinalReelStop, which
                            // StartShift placed one past the last entry it filled.
                            slotSymbolTypes[5] = iReelStrip[iFinalReelStop];

                            if (++iShiftedCount == iStopsToShift)
                            {
                                iState = ReelStates.STOPPED;
                                fCurrentYOffset = 0;
                                m_pParentGame.HandleReelLandedEvent(iReelIdx, 0);
                            }
                        }
                    }
                    break;

                default:
                    break;
            }

            // Fades run on their own timer, separate from the reel state, and switch to their end
            // state once fFadeLength ms have passed since SetToFadeIn or SetToFadeOut.
            switch (iFadeState)
            {
                case ReelFadeStates.FADE_OUT:
                    if (PhantomUtil.PhantomGetTimeMS() - fFadeTimer >= fFadeLength)
                    {
                        iFadeState = ReelFadeStates.INVISIBLE;
                    }
                    break;

                case ReelFadeStates.FADE_IN:
                    if (PhantomUtil.PhantomGetTimeMS() - fFadeTimer >= fFadeLength)
                    {
                        iFadeState = ReelFadeStates.VISIBLE;
                    }
                    break;
            }

            // Stored last, so the next call's delta covers the time since this update.
            lastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();
        }


        /// <summary>
        /// pos indexes the six-entry window, not the strip; GetSymbolOnReelAt below indexes the
        /// strip.
        /// </summary>
        public virtual int GetReelSymbol(int pos)
        {
            return slotSymbolTypes[pos];
        }

        public virtual int GetSymbolOnReelAt(int pos)
        {
            return iReelStrip[pos];
        }

        /// <summary>
        /// Arms a spin without moving anything: Update waits until startTime. Because the OK flag
        /// is cleared here, the reel spins until SetOKToStopSpinning(true), then lands only when
        /// the end time, the minimum stop count and the final stop line up. Speed returns to
        /// standard, undoing any slow-down or shift.
        /// </summary>
        public virtual void SpinReel(float startTime, float spinDuration, int reelStopIdx,
            ReelSpinDirections direction)
        {
            iState = ReelStates.WAITING_TO_START_SPIN;

            iSpinDirection = direction;
            fReelSpinStartTime = startTime;
            fReelSpinEndTime = startTime + spinDuration;
            bMovedMinimumStops = false;
            iNumStopsMovedThisSpin = 0;

            iFinalReelStop = reelStopIdx;

            bHasMadeReelAdjustment = false;
            bOKToStopSpinning = false;

            bDoingReelSlowDown = false;
            fSpinPixelsPerSecond = fStandardReelSpinSpeed;
        }

        public virtual void SetOKToStopSpinning(bool bVal)
        {
            if (!bOKToStopSpinning && bVal)
            {
                // Only the change from false to true restarts the end time from now plus the
                // parent game's duration for this reel; further true calls keep the earlier end
                // time.
                fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + m_pParentGame.GetReelSpinDuration(iReelIdx);
            }
            bOKToStopSpinning = bVal;
        }

        /// <summary>
        /// Moves the end time to delay after now and allows one more landing adjustment; it changes
        /// neither the state nor the OK flag, so a spinning reel still needs that flag before it
        /// lands.
        /// </summary>
        public virtual void Stop(float delay)
        {
            fReelSpinStartTime = PhantomUtil.PhantomGetTimeMS();
            fReelSpinEndTime = fReelSpinStartTime + delay;
            bHasMadeReelAdjustment = false;
        }

        public virtual bool IsSpinning()
        {
            return iState != ReelStates.STOPPED;
        }

        /// <summary>
        /// Counts a bouncing reel as done, since the landing event has already been sent when
        /// bouncing starts.
        /// </summary>
        public virtual bool IsDoneSpinning()
        {
            return iState == ReelStates.STOPPED || iState == ReelStates.BOUNCING;
        }


        /// <summary>
        /// Same test as IsSpinning, so any state other than STOPPED, a normal spin included,
        /// reports true.
        /// </summary>
        public virtual bool IsShifting()
        {
            return iState != ReelStates.STOPPED;
        }

        /// <summary>
        /// These window animation states are only stored and queried here; Update never reads them.
        /// </summary>
        public virtual void SetSymbolToAnimate(int pos)
        {
            slotSymbolAnimStates[pos] = SymbolAnimStates.ANIMATING;
        }

        public virtual void SetSymbolInvisible(int pos)
        {
            slotSymbolAnimStates[pos] = SymbolAnimStates.INVISIBLE;
        }

        public virtual bool IsAnimating(int pos)
        {
            return slotSymbolAnimStates[pos] == SymbolAnimStates.ANIMATING;
        }

        public virtual void StopSymbolAnimation(int pos)
        {
            slotSymbolAnimStates[pos] = SymbolAnimStates.STOPPED;
        }

        public virtual void StopAllSymbolAnimations()
        {
            for (int i = 0; i < 6; ++i)
            {
                slotSymbolAnimStates[i] = SymbolAnimStates.STOPPED;
            }
        }

        public virtual void SetToFadeIn(float fDuration)
        {
            fFadeLength = fDuration;
            fFadeTimer = PhantomUtil.PhantomGetTimeMS();
            iFadeState = ReelFadeStates.FADE_IN;
        }

        public virtual void SetToFadeOut(float fDuration)
        {
            fFadeLength = fDuration;
            fFadeTimer = PhantomUtil.PhantomGetTimeMS();
            iFadeState = ReelFadeStates.FADE_OUT;
        }

        public virtual void SetVisible()
        {
            iFadeState = ReelFadeStates.VISIBLE;
        }

        public virtual void SetInvisible()
        {
            iFadeState = ReelFadeStates.INVISIBLE;
        }

        public virtual void SetSymbolType(int pos, int type)
        {
            slotSymbolTypes[pos] = type;
        }

        public virtual int GetSymbolCountOnReel(int symbolType)
        {
            int count = 0;
            // Counts only indices 1 through the row count, the visible rows, skipping the buffer
            // entry at index 0 and any entries past the last row.
            for (int i = 1; i <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); ++i)
            {
                if (slotSymbolTypes[i] == symbolType)
                {
                    ++count;
                }
            }
            return count;
        }

        public virtual void StartSpeedUp()
        {
        }

        public virtual void StartSlowDown(float duration)
        {
            // Ignored once the reel may already stop. Otherwise the spin end time moves to the end
            // of the slow-down, and Update's SPINNING case applies the falling speed.
            if (this.bOKToStopSpinning)
            {
                return;
            }
            bDoingReelSlowDown = true;
            fReelSlowDownDuration = duration;
            fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
            fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + fReelSlowDownDuration;
        }

        /// <summary>
        /// Same as the overload above with a fixed 3000 ms duration.
        /// </summary>
        public virtual void StartSlowDown()
        {
            if (this.bOKToStopSpinning)
            {
                return;
            }
            bDoingReelSlowDown = true;
            fReelSlowDownDuration = 3000f;
            fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
            fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + fReelSlowDownDuration;
        }

        /// <summary>
        /// Starts a slow move of numStopsToShift symbols. Window entries after the reel's ending
        /// row up to index 5 are first refilled from the strip relative to iNextReelStop; backward
        /// then sets iFinalReelStop just past the last filled entry and steps iNextReelStop up,
        /// while forward steps iNextReelStop down with wrap.
        /// </summary>
        public virtual void StartShift(int numStopsToShift, ReelSpinDirections direction)
        {
            iState = ReelStates.SHIFTING;
            iSpinDirection = direction;
            iStopsToShift = numStopsToShift;
            iShiftedCount = 0;
            // If the ending row is 5 or more the fill loop does not run, and symbolIdx keeps the
            // value computed before the loop.
            int symbolIdx = 0;

            fReelSpinStartTime = PhantomUtil.PhantomGetTimeMS(); // instant

            if (iSpinDirection == ReelSpinDirections.BACKWARDS)
            {
                symbolIdx = (iNextReelStop + SlotUtilityFunctions.GetEndingRowForReel(iReelIdx, m_eSlotType) +
                    1) % iMaxReelStop;
                for (int i = SlotUtilityFunctions.GetEndingRowForReel(iReelIdx, m_eSlotType) + 1; i <
                    6; ++i)
                {
                    symbolIdx = (iNextReelStop + i) % iMaxReelStop;
                    slotSymbolTypes[i] = iReelStrip[symbolIdx];
                }

                iFinalReelStop = (symbolIdx + 1) % iMaxReelStop;
                iNextReelStop = (iNextReelStop + 1) % iMaxReelStop;
            }
            else
            {
                symbolIdx = (iNextReelStop + SlotUtilityFunctions.GetEndingRowForReel(iReelIdx, m_eSlotType) +
                    1) % iMaxReelStop;
                for (int i = SlotUtilityFunctions.GetEndingRowForReel(iReelIdx, m_eSlotType) + 1; i <
                    6; ++i)
                {
                    symbolIdx = (iNextReelStop + i) % iMaxReelStop;
                    slotSymbolTypes[i] = iReelStrip[symbolIdx];
                }

                iNextReelStop--;
                if (iNextReelStop < 0)
                {
                    iNextReelStop = iMaxReelStop - 1;
                }
            }

            // A fifth of standard speed; SpinReel restores the full speed.
            fSpinPixelsPerSecond = fStandardReelSpinSpeed / 5;
        }

        public virtual bool IsSymbolInvisible(int pos)
        {
            return slotSymbolAnimStates[pos] == SymbolAnimStates.INVISIBLE;
        }

        public virtual int GetSlotAdjustCount(SlotTypes slotType)
        {
            return SlotUtilityFunctions.GetSlotAdjustCount(slotType);
        }

        public int GetLastInstanceOf(int symbolValue)
        {
            // Scans the strip from its last index down and returns the highest index holding
            // symbolValue, or -1 if none does or the strip size is 0.
            int pos = -1;

            if (this.iMaxReelStop > 0)
            {
                for (int i = this.iMaxReelStop - 1; i > -1; --i)
                {
                    if (this.iReelStrip[i] == symbolValue)
                    {
                        pos = i;
                        break;
                    }
                }
            }

            return pos;
        }

        public int GetFirstUnmatchingSymbol(int startIndex, params int[] anythingButTheseSymbols)
        {
            // Scans from index 0 and returns the lowest strip index whose symbol is not in the
            // given list, or -1 if every entry is listed or the strip is empty.
            int pos = -1;

            for (int i = 0; i < this.iMaxReelStop; ++i)
            {
                if (Array.IndexOf(anythingButTheseSymbols, this.iReelStrip[i]) == -1)
                {
                    pos = i;
                    break;
                }
            }

            return pos;
        }

        public override string ToString()
        {
            // Lists every strip entry as index:symbol, bounded by iReelStrip.Length rather than
            // iMaxReelStop.
            string result = "Stop: " + iNextReelStop + "; Max: " + iMaxReelStop + "; list-> ";

            for (int i = 0; i < iReelStrip.Length; i++)
            {
                result += i + ":" + iReelStrip[i] + ", ";
            }
            return result;
        }

        // the the potential stops at this reel that will generate a symbol (any symbol)
        public PhantomArrayList<int> GetPossibleReelStopsForDesiredLandingSymbol(
            int reel, int iDesiredSymbol, bool bSpinningBackwards)
        {
            // Tests every stop of this reel with SymbolLandsGivenReelStop and collects, in
            // ascending order, those that would show iDesiredSymbol in a visible row.
            PhantomArrayList<int> stops = new PhantomArrayList<int>();

            for (int i = 0; i < GetNumberOfStops(); i++)
            {
                if (SymbolLandsGivenReelStop(reel, i, iDesiredSymbol, bSpinningBackwards))
                {
                    stops.Add(i);
                }
            }

            return stops;
        }

        public bool SymbolLandsGivenReelStop(int reel, int reelStop, int iDesiredSymbol, bool bSpinningBackwards)
        {
            // Checks the rows visible after landing on reelStop: forward, stops reelStop + 1
            // through reelStop + row count; backward, reelStop - 1 down to reelStop - row count,
            // kept non-negative by adding the stop count first. With 30 stops, three rows and stop
            // 0, forward checks 1, 2 and 3, backward 29, 28 and 27.
            bool bSymbolLandsGivenReelStop = false;
            int mod;
            for (int j = 1; j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); ++j)
            {
                if (bSpinningBackwards)
                {
                    mod = GetNumberOfStops() + reelStop - j;
                }
                else
                {
                    mod = j + reelStop;
                }

                mod = mod % GetNumberOfStops();

                // go backwards down the reel
                // the lower visible row has negative offset, so when we go backwards we want the reel symbol (reel stop)
                // to be LESS than the symbol we land on. This is done using the mod, with positive offset (j)
                if (iReelStrip[(mod)] == iDesiredSymbol)
                {
                    // There is no early exit: every row is checked even after a match, and the
                    // result records only whether any row matched.
                    bSymbolLandsGivenReelStop = true;
                }
            }

            return bSymbolLandsGivenReelStop;
        }
    }
}
