/*
 * Runs a slot reel set in which winning symbols vanish and the reels refill in cascades. A spin
 * starts in SpinAllReels, which clears the cascadable flag on every reel. After payouts,
 * CalculateCascadablePositions marks the winning symbols. VanishWinningSymbols times their
 * removal, and CascadeAllReels drops a fresh stop from the math model onto each reel.
 * bIsFirstCascade is set by each cascade and later read by the payout text.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Cascading
{
public class HydraCascadingReelSet : HydraReelSet
{
	protected int iNumberOfWinningLinesForLastCascade; 
	protected bool bWaitToCascade;
	protected bool bIsFirstCascade = true;
	
	public HydraCascadingReelSet()
		:base( true)
	{
	
	}
	
	protected void InitCascadeVariables(int iNumberOfReels, int iNumberOfRows)
	{
	}
	
	/// <summary>
	/// Each reel takes its next stop from the math model. With insta-spins it cascades at once.
	/// Otherwise it starts after an offset, and cheat stops replace the model stop. On a first
	/// cascade reel 2 starts 200 + 175*2 = 550 ms late, while later cascades use no offset at all.
	/// </summary>
	public virtual void CascadeAllReels(float firstReelSpinDuration, PhantomMathModel mathModel, bool bFirstCascade)
	{
		bIsFirstCascade = bFirstCascade;
		
		if (bIsActive)
		{
			bOKToStopSpinning = false;
		
			for( int i = 0; i < pListReels.Size(); i++)
			{
				int iReelStop = mathModel.GetNextReelStop( this.iReelSetID, i);
				if (m_bInstaSpinsEnabled)
				{
					(pListReels[ i] as HydraCascadingSlotReel).bInstaSpinsEnabled = m_bInstaSpinsEnabled;
					(pListReels[ i] as HydraCascadingSlotReel).CascadeReel( PhantomUtil.PhantomGetTimeMS(), GetReelSpinDuration( i), iReelStop, bFirstCascade);
					SetReelCascadable( i, false);
				}
				else
				{				
					float fStartTimeOffset = 200.0f;
									
					if (bCheatNextSpin)
					{
						iReelStop = iCheatReelStops[ i][ 0];
					}

					if (bFirstCascade)
					{
						fStartTimeOffset += 175.0f * i;
					}
					else
					{
						fStartTimeOffset = 0.0f;
					}
				
					(pListReels[ i] as HydraCascadingSlotReel).CascadeReel( PhantomUtil.PhantomGetTimeMS() + fStartTimeOffset, GetReelSpinDuration( i), iReelStop, bFirstCascade);
					SetReelCascadable(i, false);	
				}
			}
			
			// The cheat values are cleared only after the loop, so every reel can read its cheat
			// stop first.
			ResetCheatVariables();
			
			// A timed stop is scheduled only on the first reel that isn't locked.
			if (firstReelSpinDuration > 0)
			{
				for( int i = 0; i < pListReels.Size(); i++)
				{
					if (!pListReels.At(i).GetIsReelLocked())
					{
						pListReels.At(i).Stop(firstReelSpinDuration);
						break;
					}
				}
			}
		}
		
	}

	protected void SetReelCascadable( int reel, bool bCascadable)
	{
		for( int i = 0; i < (pListReels.At( reel).GetNumberOfVisibleRows() + 2); ++i) //2 to include hidden rows
		{
			(pListReels[ reel] as HydraCascadingSlotReel).SetReelCascadable(bCascadable);
		}
	}
	
	/// <summary>
	/// Marks the first winningSymbolCount symbols of each winning line to vanish, and records how
	/// many lines won.
	/// </summary>
	public void CalculateCascadablePositions()
	{			
		iNumberOfWinningLinesForLastCascade = pCurrentWinningLines.Size();
		
		for (int i = 0; i < pCurrentWinningLines.Size(); ++i)
		{
			int j;
			
			PhantomArrayList<HydraSymbol> symbolImages = pCurrentWinningLines[i].GetSymbolsInPayline();
			
			for (j = 0; j < pCurrentWinningLines[ i].winningSymbolCount; ++j)
			{
				(symbolImages[ j] as HydraCascadingSymbol).SetShouldVanish( true);
			}
		}
	}
	
	/// <summary>
	/// Flags one symbol and returns the duration that StartVanishing reports for it.
	/// </summary>
	public float SetSymbolToVanish(int iReel, int iRow, float fTime)
	{
		HydraSymbol symbolImage = GetHydraSymbolImage( iReel, iRow);
		float fVanishDuration = 0.0f;
		
		(symbolImage as HydraCascadingSymbol).SetShouldVanish(true);
		fVanishDuration = (symbolImage as HydraCascadingSymbol).StartVanishing( fTime);
		
		return fVanishDuration;
	}
	
	/// <summary>
	/// Returns the longest vanish time over all reels, so a caller waiting on it outlasts every
	/// reel's animation.
	/// </summary>
	public float VanishWinningSymbols(float fTime)
	{
		float fVanishTime = 0.0f;
		float fMaxTime = 0.0f;
		
		for( int i = 0; i < nReels; ++i)
		{
			fVanishTime = (pListReels[ i ] as HydraCascadingSlotReel).VanishWinningSymbols( fTime);
			if (fVanishTime >= fMaxTime)
			{
				fMaxTime = fVanishTime;
			}
		}
		
		return fMaxTime;
	}
	
	public void AttachPhantomWeightTablesToReels( PhantomWeightTable[] pWeightTables)
	{
		for( int i = 0; i < nReels; i++)
		{
			(pListReels[ i] as HydraCascadingSlotReel).AttachCascadeSymbolWeightTable( pWeightTables[ i]);
		}
	}
	
	public void SetWaitingToCascade(bool bWait)
	{
		bWaitToCascade = bWait;
	}
	
	/// <summary>
	/// Also zeroes the count of winning lines recorded from the last cascade.
	/// </summary>
	public void ResetCascadablePositions( bool bSetCascadeable)
	{
		iNumberOfWinningLinesForLastCascade = 0;
		
		for (int i = 0; i < nReels; ++i)
		{
			(pListReels[ i] as HydraCascadingSlotReel).SetReelCascadable( bSetCascadeable);
		}
	}
	
	/// <summary>
	/// Sums credits over all current winning lines and writes that same total into every line. A
	/// first cascade shows "Total Won:", and later ones show the amount followed by "More Won.".
	/// The bool argument is true when the bet per line is at least 100.
	/// </summary>
	public override void DoPaylinePayouts()
	{
		base.DoPaylinePayouts();
			
		//get total paid
		long lTotalWon = 0;
		
		int i;
		
		for (i = 0; i < pCurrentWinningLines.Size(); ++i)
		{
			lTotalWon += pCurrentWinningLines[i].creditsWon;
		}
		
		//set text cue on all symbols
		for (i = 0; i < pCurrentWinningLines.Size(); ++i)
		{
			if (bIsFirstCascade == true)
			{
				pCurrentWinningLines[i].text = "Total Won: " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(lTotalWon, m_iBetPerLine >= 100, true, 1);
			}
			else
			{
				pCurrentWinningLines[i].text = PhantomUtil.GetAbbreviatedMoneyStringFromPennies( lTotalWon, m_iBetPerLine >= 100, true, 1) + " More Won.";
			}
		}
	}
	
	/// <summary>
	/// After the base spin, reels in insta-spin mode generate their missing symbols. Then no reel
	/// is left cascadable.
	/// </summary>
	public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
	{
		base.SpinAllReels( firstReelSpinDuration, mathModel);
	
		if (m_bInstaSpinsEnabled)
		{
			for( int i=0; i<pListReels.Size(); ++i)
			{
				(pListReels.At(i) as HydraCascadingSlotReel).GenerateMissingSymbols();
			}
		}
		
		for (int i = 0; i < nReels; ++i)
		{
			SetReelCascadable( i, false);
		}
	}
}
}
