/*
 * Runs a reel set in which chosen reels are stacked reels built from several sub-reels, and spins,
 * stops and cheat-positions each sub-reel separately. bIsStackedReel, sized by SetNumberOfReels,
 * marks which reel indexes are treated as HydraStackedSlotReel, and every stacked branch casts to
 * that type. SpinAllReels picks each sub-reel's stop from the payout evaluator, the math model or
 * a pending cheat row. It starts the sub-reels, then marks the parent as spinning so the parent
 * can report landing itself. Sub-reel stops are staggered by a fixed gap, and cheat stops are kept
 * in a jagged array with one entry per sub-reel.
 */
namespace RENNOTIA.Foundation.Slot
{
public class HydraStackedReelsReelSet : HydraReelSet
{
    /**\brief When DoesAdjustReelStops() is set to false and this is set to true, when the winlines are evaluated, the index of the reel is represented by the index of the stackedreel */
    private bool _bUseStackedReelIndex;
    
    /**\brief boolean Array that tells us the reels that are indeed stackedreels contained in the reelset */
    private bool[] bIsStackedReel;
    /// <summary>
    /// Gap added between successive sub-reel stops in StopReel and StopFirstReel. With a first stop
    /// at 1000, the following sub-reels stop at 1050, 1100 and so on.
    /// </summary>
    private float fStopDelayBetweenStackedReels = 50f;

	public HydraStackedReelsReelSet(bool bShowAsCash = true) : base(bShowAsCash)
	{		
	}

    public override void SetNumberOfReels(int nReels)
    {
        base.SetNumberOfReels(nReels);
        // Allocated here, so this must run before SetReelIsStacked or IsReelStacked, which index
        // the array directly. A fresh array also clears every stacked flag set earlier.
        bIsStackedReel = new bool[nReels];
    }

    /**\brief set a reel to be a stacked reel (by default, all reels are single reels) */
    public void SetReelIsStacked(int reel)
    {
        bIsStackedReel[reel] = true;
    }

    /**\brief set _bUseStackedReelIndex, which determines how reel stops are handled (see header) */
    public void SetUseStackedReelIndex(bool bUseStackedReel)
    {
        _bUseStackedReelIndex = bUseStackedReel;
    }

    /**\brief return whether or not a reel is a stacked reel */
    public bool IsReelStacked(int reel)
    {
        return bIsStackedReel[reel];
    }

    /// <summary>
    /// Only valid for a stacked reel: for a plain reel the as cast yields null and the call throws.
    /// </summary>
    public void StopStackedReel(int iReelID, int iSubReel, float fDelay)
    {
        (pListReels[iReelID] as HydraStackedSlotReel).StopStackedReel(iSubReel, fDelay);
    }

    public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel = null)
    {
        if(GetIsActive() == true)
        {
            // Read once so every reel and sub-reel starts its spin from the same timestamp.
            float xCurrentTime = PhantomUtil.PhantomGetTimeMS();

            bOKToStopSpinning = false;

            //spins all the reels at the same time
            for (int i = 0; i < pListReels.Size(); i++)
            {
                // Insta spins jump straight to the result with SetReelPosition and no spin
                // animation. Locked reels and locked sub-reels keep their current positions.
                if (m_bInstaSpinsEnabled == true)
                {
                    if (IsReelStacked(i))
                    {
                        for (int j = 0; j < (pListReels[i] as HydraStackedSlotReel).GetNumberOfStackedReels(); j++)
                        {
                            HydraSlotReel subReel = (pListReels[i] as HydraStackedSlotReel).GetSubReel(j);
                            if(subReel.GetIsReelLocked() == false)
                            {
                                // Stops are chosen in this order. First, the payout evaluator's
                                // ReelStops, looked up by the sub-reel's own ID. Next, when
                                // stacked indexing is on, the math model at index i + j * nReels:
                                // reel 2, sub-reel 1 with 5 reels gives 7. Otherwise, the parent's
                                // index i for every sub-reel.
                                if (UsesPayoutEvaluator)
                                    subReel.SetReelPosition(ReelStops[subReel.GetSlotReelID()]);
                                else if(_bUseStackedReelIndex == true)
                                    subReel.SetReelPosition(mathModel.GetNextReelStop(iReelSetID, i + j * (nReels)));
                                else
                                    subReel.SetReelPosition(mathModel.GetNextReelStop(iReelSetID, i));
                            }
                            
                        }
                    }
                    else if(pListReels[i].GetIsReelLocked() == false)
                    {
                        if (UsesPayoutEvaluator)
                            pListReels[i].SetReelPosition(ReelStops[i]);
                        else
                            pListReels[i].SetReelPosition(mathModel.GetNextReelStop(iReelSetID, i));
                    }
                }
                else
                {                   
                    int iMathModelReelStop;

                    if (UsesPayoutEvaluator)
                        iMathModelReelStop = ReelStops[i];
                    else
                        iMathModelReelStop = mathModel.GetNextReelStop(iReelSetID, i);
                    
                    // A pending cheat overrides the chosen stop; a plain reel reads the first
                    // entry of its cheat row.
                    if(bCheatNextSpin)
                        iMathModelReelStop = iCheatReelStops[i][0];


                    // Stacked reels recompute the stop for each sub-reel, so the value chosen
                    // above only ends up used by plain reels; cheat entries are read per sub-reel
                    // index k.
                    if (IsReelStacked(i))
                    {
                        for (int k = 0; k < (pListReels[i] as HydraStackedSlotReel).GetNumberOfStackedReels(); k++)
                        {
                            HydraSlotReel subReel = (pListReels[i] as HydraStackedSlotReel).GetSubReel(k);
                            if (UsesPayoutEvaluator)
                                iMathModelReelStop = ReelStops[subReel.GetSlotReelID()];
                            else if(_bUseStackedReelIndex == true)
                                iMathModelReelStop = mathModel.GetNextReelStop(iReelSetID, i + k * (nReels));
                            else
                                iMathModelReelStop = mathModel.GetNextReelStop(iReelSetID, i);

                            if(bCheatNextSpin)
                                iMathModelReelStop = iCheatReelStops[i][k];
                            
                            // Once this loop has started every sub-reel, SetToSpin marks the
                            // parent SPINNING. That lets the parent's Update switch it to STOPPED
                            // and fire its landed event after all sub-reels finish.
                            subReel.SpinReel(xCurrentTime, GetReelSpinDuration(i), iMathModelReelStop, iSpinDirection);
                        }

                        (pListReels[i] as HydraStackedSlotReel).SetToSpin();
                    }
                    else
                    {
                        pListReels[i].SpinReel(xCurrentTime, GetReelSpinDuration(i), iMathModelReelStop, iSpinDirection);
                    }
                }
            }

            // Cleared after the loop so the cheat stops apply to this one spin only.
            ResetCheatVariables();

            //stop the first reel
            if (firstReelSpinDuration > 0f)
            {
                // Only the first reel that is not fully locked gets a timed stop here.
                StopFirstReel(firstReelSpinDuration);
            }
        }
    }

    /**\brief Overridden only when using stackedreels, returns the symbol closest to the middle on each reel. */
    public override HydraSymbol GetHydraSymbolImage(int reel, int row)
    {
        // While a stacked reel is still spinning, its shown symbols are not final, so the result
        // is predicted from the sub-reel's target stop instead.
        if (IsReelStacked(reel) && !pListReels[reel].IsDoneSpinning())
        {
            int subReelRow = (pListReels[reel] as HydraStackedSlotReel).GetWhichRowToUseOnStackedReel(row);
            HydraSlotReel subReel = (pListReels[reel] as HydraStackedSlotReel).GetSubReel((pListReels[reel] as HydraStackedSlotReel).GetWhichStackedReelToUse(row));
            if (subReel.GetIsReelLocked() == false)
            {
                // The sub-reel row is 1-based: final stop 18 with sub-reel row 3 on a 20-stop
                // strip picks strip entry 1.
                int targetStop = subReel.iReelStrip[(subReel.iFinalReelStop + subReelRow) % subReel.GetNumberOfStops()];
                HydraSymbol symbol = subReel.pListSymbols[targetStop].Clone();
                // The returned symbol reports the parent reel and the combined row, not the
                // sub-reel's own indexes.
                symbol.SymbolPosition.reel = reel;
                symbol.SymbolPosition.row = row;
                return symbol;
            }
            else
                return pListReels[reel].GetReelSymbol(row);
        }
        else
        {
            return base.GetHydraSymbolImage(reel, row);
        }

    }

    /**\brief Stop the first reel based on time. */
    protected virtual void StopFirstReel(float firstReelSpinDuration)
    {
        for (int i = 0; i < pListReels.Size(); i++)
        {
            // Takes the first reel in order that is not fully locked, then breaks. A stacked reel
            // whose sub-reels are all locked fails both tests, because its GetIsReelLocked is true
            // only when every sub-reel is locked.
            if (bIsStackedReel[i] && !(pListReels.At(i) as HydraStackedSlotReel).GetIsReelLocked())
            {
                int count;
                float xDelay = 0;
                for (count = 0; count < (pListReels[i] as HydraStackedSlotReel).GetNumberOfStackedReels(); count++)
                {
                    HydraSlotReel subReel = (pListReels.At(i) as HydraStackedSlotReel).GetSubReel(count);
                    if (subReel.GetIsReelLocked() == false)
                    {
                        // Only unlocked sub-reels advance the delay, so locked ones leave no gap
                        // in the staggered stops.
                        subReel.Stop(firstReelSpinDuration + xDelay);
                        xDelay = xDelay + fStopDelayBetweenStackedReels;
                    }
                }
                break;
            }
            else if (pListReels.At(i).GetIsReelLocked() == false)
            {
                pListReels.At(i).Stop(firstReelSpinDuration);
                break;
            }
        }
    }

    /**\brief Moves the reel in the y-direction, like scrolling up/down with the mousewheel. */
	public override void CheatShiftReel(int reel, int symbolsToShift, float fLastYPosition)
    {
        if (IsReelStacked(reel))
        {
            // For a stacked reel, the sub-reel under the mouse is the one shifted, so each
            // sub-reel can be moved on its own.
            PhantomPoint xMouseCoord = PhantomUtil.GetCurrentMouseCoord();

            for (int i = 0; i < (pListReels.At(reel) as HydraStackedSlotReel).GetNumberOfStackedReels(); i++)
            {
                PhantomRect xReelRect = (pListReels.At(reel) as HydraStackedSlotReel).GetSubReel(i).GetClipRect();
                if (xReelRect.Contains(xMouseCoord))
                {
                    float xDiff = xMouseCoord.y - fLastYPosition;
                    
                    if(xDiff >= 0.025f || xDiff <= -0.025f)
                    {
                        // The cast truncates toward zero: a move of 0.06 shifts 2 symbols and
                        // -0.03 shifts -1. Moves smaller than 0.025 either way are filtered out by
                        // the check above.
                        int iSymbolsToShift = (int)(xDiff / 0.025f);

                        HydraSlotReel xSubReel = GetSubSlotReel(reel, i);
                        int iWheelPosition = xSubReel.GetReelPositionWithOffset(iSymbolsToShift);
                        xSubReel.SetReelPosition(iWheelPosition);

                        // Every reel's cheat row is refreshed so the stored cheat stops match the
                        // positions now shown.
                        for (int j = 0; j < pListReels.Size(); j++)
                            SetCheatReelStopToCurrentReelPosition(j);
                    }
                }
            }
        }
        else
        {
            base.CheatShiftReel(reel, symbolsToShift, fLastYPosition);
        }
    }

    protected override void InitCheatVariables()
    {
        base.InitCheatVariables();
        
        for(int i = 0; i < nReels; i++)
        { 
            //Handle non-stacked reel set as 1 stacked reel (N.B. relies on the above base.InitCheatVariables() init the array)
            int numStackedReels = 1;
            if (bIsStackedReel[i])
            {
                numStackedReels = (pListReels.At(i) as HydraStackedSlotReel).GetNumberOfStackedReels();
            }
            // Each row gets one slot per sub-reel, with plain reels treated as a single sub-reel.
            // Every slot starts at -1, the value the cheat setters test for on plain reels.
            iCheatReelStops[i] = new int[numStackedReels];
            for (int j = 0; j < numStackedReels; j++)
            {
                iCheatReelStops[i][j] = -1;
            }
        }
    }

    public override void SetReelsToCheatCurrentReelPositions()
    {

        // Raising this flag makes the next SpinAllReels use the stored cheat stops, but only in
        // its animated branch.
        bCheatNextSpin = true;

        for (int i = 0; i < pListReels.Size(); i++)
        {
            if (IsReelStacked(i))
            {
                for (int j = 0; j < (pListReels.At(i) as HydraStackedSlotReel).GetNumberOfStackedReels(); j++)
                {
                    HydraSlotReel xSubReel = (pListReels.At(i) as HydraStackedSlotReel).GetSubReel(j);
                    iCheatReelStops[i][j] = xSubReel.GetReelPosition();

                    if (iCheatReelStops[i][j] != -1)
                        (pListReels.At(i) as HydraStackedSlotReel).SetReelToCheat(iCheatReelStops[i][j]);
                }
            }
            else
            {
                iCheatReelStops[i][0] = pListReels.At(i).GetReelPosition();
                if (iCheatReelStops[i][0] != -1)
                    pListReels.At(i).SetReelToCheat(iCheatReelStops[i][0]);
            }
        }

        if (UsesPayoutEvaluator && pMathModel != null)
            TellMathModelCheatStops();
    }

    public override void SetReelsToCheat()
    {
        bCheatNextSpin = true;
        for (int i = 0; i < pListReels.Size(); i++)
        {
            if (IsReelStacked(i))
            {
                for (int j = 0; j < (pListReels.At(i) as HydraStackedSlotReel).GetNumberOfStackedReels(); j++)
                {
                    // Sub-reels receive their stored stop as is, while plain reels below skip the
                    // -1 marker.
                    GetSubSlotReel(i, j).SetReelToCheat(iCheatReelStops[i][j]);
                }
            }
            else
            {
                if (iCheatReelStops[i][0] != -1)
                    pListReels.At(i).SetReelToCheat(iCheatReelStops[i][0]);
            }
        }
        
        if (UsesPayoutEvaluator && pMathModel != null)
            TellMathModelCheatStops();
    }

    protected override void SetCheatReelStopToCurrentReelPosition(int reel)
    {
        if (IsReelStacked(reel))
        {
            for (int i = 0; i < (pListReels.At(reel) as HydraStackedSlotReel).GetNumberOfStackedReels(); i++)
            {
                HydraSlotReel xSubReel = (pListReels.At(reel) as HydraStackedSlotReel).GetSubReel(i);
                // Copies each sub-reel's current position into that reel's cheat row, one entry
                // per sub-reel.
                iCheatReelStops[reel][i] = xSubReel.GetReelPosition();
            }
        }
        else
            base.SetCheatReelStopToCurrentReelPosition(reel);
    }

    protected HydraSlotReel GetSubSlotReel(int reel, int subReel)
    {
        return (pListReels.At(reel) as HydraStackedSlotReel).GetSubReel(subReel);
    }

    public override void StopReel(int iReelID, float delay)
    {
        // Every sub-reel is stopped here, locked or not, each one fStopDelayBetweenStackedReels
        // after the one before: a delay of 200 with the default gap gives 200, 250, 300.
        if (bIsStackedReel[iReelID])
        {
            int i;
            float fAccumulated = 0;
            for(i = 0; i < (pListReels[iReelID] as HydraStackedSlotReel).GetNumberOfStackedReels(); i++)
            {
                
                HydraSlotReel subReel = (pListReels[iReelID] as HydraStackedSlotReel).GetSubReel(i);
                
                subReel.Stop(delay + fAccumulated);

                fAccumulated += fStopDelayBetweenStackedReels;
            }
        }
        else
        {
            base.StopReel(iReelID, delay);
        }
    }

    /**\brief Set a custom delay between stops (default is 50) */
    public virtual void SetDelayBetweenStackedReels(float fStopDelay)
    {
        // The gap is read each time stops are scheduled, so a change affects only stops issued
        // after this call.
        fStopDelayBetweenStackedReels = fStopDelay;
    }
}
}
