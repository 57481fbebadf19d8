/*
 * Presents several sub-reels as one reel whose rows are the sub-reels' rows laid end to end. Setup
 * calls SetNumberOfStackedReels, then AttachSlotReel for every slot, then
 * SetMappingForAttachedReels, which sizes the symbol arrays from the summed row counts. A 1-based
 * combined row is mapped to a sub-reel and a row within it by a running total of row counts.
 * Symbol queries and symbol changes go through that mapping, while display, fade, lock, skill-stop
 * and render calls go to every sub-reel. Update drives the sub-reels, copies their symbols into
 * this reel's own arrays, and raises the landed event once the whole stack has stopped.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
public class HydraStackedSlotReel : HydraSlotReel
{
    /// <summary>
    /// The sub-reel count and the sub-reels themselves, in the order the row mapping walks them
    /// when turning combined rows into sub-reel rows.
    /// </summary>
    protected int iNumberOfStackedReels;
    protected HydraSlotReel[] stackedSlotReels;

    public HydraStackedSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
        : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, true)
    {
    }

    /// <summary>
    /// The setter writes m_iState directly, and only when the value actually changes.
    /// </summary>
    public override ReelStates iState
    {
        get
        {
            return base.iState;
        }
        protected set
        {
            if (m_iState != value)
            {
                m_iState = value;
            }
        }
    }

    public void SetNumberOfStackedReels(int numberOfReels)
    {
        iNumberOfStackedReels = numberOfReels;
        // Creates empty slots. Each slot must be filled by AttachSlotReel before any method that
        // walks the sub-reels, because none of them skip null entries.
        stackedSlotReels = new HydraSlotReel[iNumberOfStackedReels];
    }

    public int GetNumberOfStackedReels()
    {
        return iNumberOfStackedReels;
    }

    public override int[] GetAllReelPositions()
    {
        int[] allReelPositions = new int[GetNumberOfStackedReels()];

        for (int i = 0; i < allReelPositions.Length; i++)
        {
            allReelPositions[i] = stackedSlotReels[i].GetReelPosition();
        }
        
        return allReelPositions;
    }

    public void AttachSlotReel(int subReel, HydraSlotReel reel)
    {
        stackedSlotReels[subReel] = reel;
    }

    public void SetMappingForAttachedReels()
    {
        // Must run after every sub-reel is attached, since the size comes from their summed row
        // counts. Two extra slots are kept because Update fills only indices 1 up to the visible
        // count: sub-reels of 3 and 2 rows give arrays of 7 with slots 1 to 5 filled.
        slotSymbolTypes = new int[GetNumberOfVisibleRows() + 2];
        slotSymbols = new HydraSymbol[GetNumberOfVisibleRows() + 2];
    }

    public override int GetNumberOfVisibleRows()
    {
        int numRows = 0;
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            numRows += stackedSlotReels[i].GetNumberOfVisibleRows();
        }
        return numRows;
    }

    public virtual void SetToSpin() 
    {
        iState = ReelStates.SPINNING;
    }

    /// <summary>
    /// Called from Update once every sub-reel has finished. It fires the landed callback with this
    /// reel's ID, then plays the stop sound if one is set.
    /// </summary>
    protected override void HandleReelLandedEvent(int iReelID) 
    {
        if(handleReelLandedEvent != null)
            handleReelLandedEvent(iReelID);

        if(m_pSampleReelStop != null)
            m_pSampleReelStop.Play();
    }

    public override void Update()
    {
        // Sub-reels update first so the symbols copied below reflect this frame's positions.
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].Update();
        }

        for (int i = 1; i < GetNumberOfVisibleRows() + 1; i++) {

            // Copies each combined row from the sub-reel that owns it: with sub-reels of 3 and 2
            // rows, row 4 takes sub-reel 1's row 1.
            slotSymbolTypes[i] = stackedSlotReels[GetWhichStackedReelToUse(i)].slotSymbolTypes[GetWhichRowToUseOnStackedReel(i)];
            slotSymbols[i] = stackedSlotReels[GetWhichStackedReelToUse(i)].slotSymbols[GetWhichRowToUseOnStackedReel(i)];
        }

        // SPINNING is set by SetToSpin. This check moves the state to STOPPED only once, so the
        // landed event fires a single time per spin.
        if (iState == ReelStates.SPINNING && IsDoneSpinning())
        {
            iState = ReelStates.STOPPED;
            HandleReelLandedEvent(iSlotReelID);
        }
    }

    public override void RenderCheatStops()
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].RenderCheatStops();
        }
    }

    public override void SetReelStopFont(PhantomFont stopFont, PhantomTexture backdropTexture)
    {
        for(int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].SetReelStopFont(stopFont, backdropTexture);
        }   
    }

    public override void SetReelStopDisplayPositions(PhantomPoint[] newPoints)
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            // Each sub-reel gets one display point, so newPoints needs at least as many entries as
            // there are sub-reels.
            PhantomPoint[] points = new PhantomPoint[] { newPoints[i] };
            stackedSlotReels[i].SetReelStopDisplayPositions(points);
        }
    }

    public override HydraSymbol GetReelSymbol(int pos)
    {
        return stackedSlotReels[GetWhichStackedReelToUse(pos)].GetReelSymbol(GetWhichRowToUseOnStackedReel(pos));
    }

    public override int GetSymbolIDAtReelStop(int pos)
    {
        return stackedSlotReels[GetWhichStackedReelToUse(pos)].GetSymbolIDAtReelStop(GetWhichRowToUseOnStackedReel(pos));
    }

    public override void SetOKToStopSpinning(bool bVal)
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            SetOKToStopSpinningStackedReel(i, bVal);
        }
    }

    public void SetOKToStopSpinningStackedReel(int subReel, bool bVal)
    {
        stackedSlotReels[subReel].SetOKToStopSpinning(bVal);
    }

    public void StopStackedReel(int subReel, float delay)
    {
        stackedSlotReels[subReel].Stop(delay);
    }

    public override void Stop(float delay)
    {
        // Only the first sub-reel is stopped here. The reel set's StopReel stops every sub-reel
        // with staggered delays.
        stackedSlotReels[0].Stop(delay);
    }

    public override bool IsSpinning()
    {
		bool bSomeSpinning = false;
		for(int i = 0; i < stackedSlotReels.Length; i++)
		{
			if (stackedSlotReels[i].IsSpinning())
			{
				bSomeSpinning = true;
				break;
			}
		}

		return bSomeSpinning;
    }

    public override bool IsDoneSpinning()
    {
		// Done only when every sub-reel is done; with no sub-reels this stays true.
		bool bAllDoneSpinning = true;
		for(int i = 0; i < stackedSlotReels.Length; i++)
		{
			if (!stackedSlotReels[i].IsDoneSpinning())
			{
				bAllDoneSpinning = false;
				break;
			}
		}

		return bAllDoneSpinning;
    }

    public override void SetToFadeIn(float fDuration)
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].SetToFadeIn(fDuration);
        }
    }

    public override void SetToFadeOut(float fDuration)
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].SetToFadeOut(fDuration);
        }
    }

    public override void SetVisible()
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].SetVisible();
        }
    }

    public override void SetInvisible()
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].SetInvisible();
        }
    }

    public override void SetSymbolType(int pos, int type)
    {
        stackedSlotReels[GetWhichStackedReelToUse(pos)].SetSymbolType(GetWhichRowToUseOnStackedReel(pos), type);
    }

    public override int GetSymbolCountOnReel(int symbolType, bool onePerReel)
    {
        int symbolCount = 0;
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            symbolCount += stackedSlotReels[i].GetSymbolCountOnReel(symbolType, onePerReel);
        }
        // With onePerReel the whole stack counts as one reel, so two sub-reels each reporting 1
        // still give 1.
        if (onePerReel && symbolCount > 1)
        {
            symbolCount = 1;
        }
        return symbolCount;
    }

    public override PhantomPoint GetSymbolMidPosition(int row)
    {
        return stackedSlotReels[GetWhichStackedReelToUse(row)].GetSymbolMidPosition(GetWhichRowToUseOnStackedReel(row));
    }

    public override void SetRenderTransformOnSymbols(RenderTransform trans)
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].SetRenderTransformOnSymbols(trans);
        }
    }

    public override void SetMinimumScalePosition(PhantomPoint pPoint_Mid)
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].SetMinimumScalePosition(pPoint_Mid);
        }
    }
        
    public override void Render()
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].Render();
        }
    }

    public override void RenderSymbols(bool bSecondLayer)
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].RenderSymbols(bSecondLayer);
        }
    }

    public override void DoSkillStop(float fDelay)
    {
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            stackedSlotReels[i].DoSkillStop(fDelay);
        }
    }

    public override bool OkayToDoSkillStop()
    {
        // True if any sub-reel allows a skill stop, even when others do not.
        bool bOkay = false;
        
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            if (stackedSlotReels[i].OkayToDoSkillStop())
            {
                bOkay = true;
            }
        }

        return bOkay;
    }

    public override HydraSymbol GetHydraSymbolOnRow(int row)
    {
        return stackedSlotReels[GetWhichStackedReelToUse(row)].GetHydraSymbolOnRow(GetWhichRowToUseOnStackedReel(row));
    }

    /** Given the row index, returns the 0-indexed k-th substrip */
    public int GetWhichStackedReelToUse(int row)
    {
        // Walks a running total of row counts. With sub-reels of 3 and 2 rows, rows 0 to 3 give 0,
        // rows 4 and 5 give 1, and row 6 or more gives -1.
        int sumOfIndividualReelIndices = 0;
        int returnValue = -1;
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            sumOfIndividualReelIndices += stackedSlotReels[i].GetNumberOfVisibleRows();

            if (row <= sumOfIndividualReelIndices) {
                returnValue = i;
                break;
            }
        }
        return returnValue;
    }

    /** Given the row index, returns the n-th (<rowIndex) row of the k-th (<numStackedReels) substrip */  
    public int GetWhichRowToUseOnStackedReel(int row)
    {
        // Subtracts the rows of earlier sub-reels: with 3 and 2 rows, row 4 gives 4 - 3 = 1 and
        // row 5 gives 2. Rows past the total give -1.
        int sum = 0;
        int returnValue = -1;
        for (int i = 0; i < stackedSlotReels.Length; i++)
        {
            int reelIndicies = stackedSlotReels[i].GetNumberOfVisibleRows();

            if (row <= sum + reelIndicies)
            {
                returnValue = row - sum;
                break;
            }
            sum += reelIndicies;
        }
        return returnValue;
    }

    public HydraSlotReel GetSubReel(int subReel)
    {
        return stackedSlotReels[subReel];
    }

    public override void RandomizePosition()
    {
        // Unlike most forwarding methods here, this one and the lock methods check for an
        // unallocated sub-reel array.
        if (stackedSlotReels != null)
        {
            for (int i = 0; i < stackedSlotReels.Length; i++)
            {
                stackedSlotReels[i].RandomizePosition();
            }
        }
        
    }

    public override void SetReelLocked(bool bLocked)
    {
		if (stackedSlotReels != null)
		{
			for (int i = 0; i < stackedSlotReels.Length; i++)
			{
				SetStackedReelLocked(i, bLocked);
			}
		}
    }

    public virtual void SetStackedReelLocked(int iSubReel, bool bLocked)
    {
        stackedSlotReels[iSubReel].SetReelLocked(bLocked);
    }

    public override bool GetIsReelLocked()
    {
        // Locked only when every sub-reel is locked. With no sub-reel array, or an empty one, the
        // reel reports locked.
        bool bIsLocked = true;
		if (stackedSlotReels != null)
		{
			for (int i = 0; i < stackedSlotReels.Length; i++)
			{
				if (!stackedSlotReels[i].GetIsReelLocked())
				{
					bIsLocked = false;
					break;
				}
			}
		}
        return bIsLocked;
    }

    public override void InitSubreelCountForAnalytics(int iSetID, HydraSlotAnalytics pAnalytics)
    {
        // Registers the sub-reel count under this reel's own ID so analytics can hold one stop per
        // sub-reel.
        pAnalytics.InitSubreelCountForReelAtSetID(iSetID, iSlotReelID, GetNumberOfStackedReels());
    }

    public override void RecordSlotAnalyticsThisSpin(int iSetID, int iReelID, HydraSlotAnalytics pAnalytics)
    {
        int iNumSubreels = GetNumberOfStackedReels();
        for (int iSubreel = 0; iSubreel < iNumSubreels; iSubreel++)
        {
            // Each sub-reel records its stop under the parent's reel ID together with its own
            // sub-reel index.
            stackedSlotReels[iSubreel].SetReelStopIndexForAnalytics(iSetID, iReelID, iSubreel, pAnalytics);
        }
    }

    /**\brief Sets the bounce for all subreels in the stacked reel to the same settings.  If this needs to be custom, use SetSubreelBounceHeight */
    public override void SetBounceHeight(float fBounceOne, float fBounceTwo, float fBounceThree)
    {
        for (int iSubreel = 0; iSubreel < GetNumberOfStackedReels(); iSubreel++)
        {
            stackedSlotReels[iSubreel].SetBounceHeight(fBounceOne, fBounceTwo, fBounceThree);
        }
    }

    /**\brief Sets the bounce on a specific subreel in the stacked reel. */
    public void SetSubreelBounceHeight(int iSubreelID, float fBounceOne, float fBounceTwo, float fBounceThree)
    {
        // An out-of-range index is logged and ignored instead of indexing the array.
        if (iSubreelID < 0 || iSubreelID >= GetNumberOfStackedReels())
        {
            PhantomLog.Debug("SetSubreelBounceHeight called on out-of-range subreel " + iSubreelID);
            return;
        }
        stackedSlotReels[iSubreelID].SetBounceHeight(fBounceOne, fBounceTwo, fBounceThree);
    }

    /**
     * Pass the collectables manager to a stacked reel.  For HydraStackedSlotReels, this means passing to the hydraslotreel all its 
     * subreels
     */
    public override void SetupReelForCollectables(ISGSlotCollectablesManager collectablesManager, int iSetID, int iParentReelID = -1)
    {
        // The parent is set up first, then each sub-reel, with this reel's ID passed as the
        // sub-reel's parent ID.
        base.SetupReelForCollectables(collectablesManager, iSetID, iParentReelID);
        int iNumSubreels = GetNumberOfStackedReels();
        for (int iSubreel = 0; iSubreel < iNumSubreels; iSubreel++)
        {
            stackedSlotReels[iSubreel].SetupReelForCollectables(collectablesManager, iSetID, iSlotReelID);
        }
    }
}
}
