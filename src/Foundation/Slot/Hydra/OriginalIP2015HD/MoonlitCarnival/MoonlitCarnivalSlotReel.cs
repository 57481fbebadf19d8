/*
 * Moves a reel one frame at a time by growing or shrinking a vertical offset by elapsed time times
 * spin speed. Each time the offset passes one symbol height, the symbols shift one row, a strip
 * symbol is cloned in at the entering edge, and the stop indexes step with wraparound. Spinning
 * stops once iShiftedCount reaches iStopsToShift.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MoonlitCarnival
{
	internal class MoonlitCarnivalSlotReel : HydraSlotReel
	{
		public MoonlitCarnivalSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, bool bClipReel = true) : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, bClipReel)
		{
		}

		protected override void ShiftThisReel(float elapsedTime)
		{
			// Nothing moves until the clock reaches fReelSpinStartTime.
			if (PhantomUtil.PhantomGetTimeMS() < this.fReelSpinStartTime)
			{
				return;
			}
			if (this.iSpinDirection == ReelSpinDirections.FORWARDS)
			{
				this.fCurrentYOffset += elapsedTime * this.fSpinPixelsPerSecond;
				if (this.fCurrentYOffset > this.fSlotSymbolHeight)
				{
					// Keeps the remainder past one symbol height; for example, height 100 and
					// offset 130 leave 30. At most one row shifts per call, so an offset above two
					// heights carries over to later frames.
					this.fCurrentYOffset -= this.fSlotSymbolHeight;
					if (this.fCurrentYOffset < 0f)
					{
						this.fCurrentYOffset = 0f;
					}
					if (--this.iFinalReelStop < 0)
					{
						this.iFinalReelStop = this.iMaxReelStop - 1;
					}
					this.ShiftSlotSymbols(true);
					// Forward spin feeds the top row (0) from iNextReelStop, then moves that index
					// back by one, wrapping from 0 to iMaxReelStop - 1.
					this.CloneSymbolAtPoint(0, this.iNextReelStop);
					this.iNextReelStop--;
					if (this.iNextReelStop < 0)
					{
						this.iNextReelStop = this.iMaxReelStop - 1;
					}
					if (++this.iShiftedCount == this.iStopsToShift)
					{
						this.fCurrentYOffset = 0f;
						this.iState = ReelStates.STOPPED;
					}
				}
			}
			else if (this.iSpinDirection == ReelSpinDirections.BACKWARDS)
			{
				this.fCurrentYOffset -= elapsedTime * this.fSpinPixelsPerSecond;
				if (this.fCurrentYOffset < -this.fSlotSymbolHeight)
				{
					this.fCurrentYOffset += this.fSlotSymbolHeight;
					if (this.fCurrentYOffset > 0f)
					{
						this.fCurrentYOffset = 0f;
					}
					this.ShiftSlotSymbols(false);
					// Backward spin feeds the row below the visible ones from the strip position
					// iVisibleRowCount + 1 past iNextReelStop, wrapped to the strip length.
					// iNextReelStop only moves on when the reel does not stop on this shift.
					this.CloneSymbolAtPoint(this.iVisibleRowCount + 1, HydraUtil.Mod(this.iNextReelStop + this.iVisibleRowCount + 1, this.iMaxReelStop));
					if (++this.iShiftedCount == this.iStopsToShift)
					{
						this.fCurrentYOffset = 0f;
						this.iState = ReelStates.STOPPED;
					}
					else
					{
						this.iNextReelStop++;
						if (this.iNextReelStop >= this.iMaxReelStop)
						{
							this.iNextReelStop = 0;
						}
					}
				}
			}
		}
	}
}
