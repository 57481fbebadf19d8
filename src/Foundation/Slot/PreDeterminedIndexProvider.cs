/*
 * Feeds a reel a cyclic walk over a fixed strip of stops and makes it land on a chosen final stop.
 * FinalStop sets the target and drops any queued entries. SetupFinalIndices queues the consecutive
 * indices ending at the target plus the offset. GetNextIndex then steps one place at a time until
 * the next value matches the first queued one, and follows the queue from there. It returns strip
 * values, not indices.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot {
	public class PreDeterminedIndexProvider : IIndexProvider
	{
		private int[] iArray_Stops;
		private int iFinalStop;
		private int iCurrentStop;
		private int iMinStop;
		private int iMaxStop;
		private List<int> list_finalIndices;
		private int iFinalIndicesToPrecalculate;
		private int iFinalIndexOffsetFromHead;

		public PreDeterminedIndexProvider(int[] iStops, int iFinalIndexCount, int iFinalIndexOffset)
		{
			if (iFinalIndexOffset >= iFinalIndexCount)
			{
				throw new System.ArgumentOutOfRangeException("iFinalIndexOffset", "The offset cannot be equal to or higher than iFinalIndexCount");
			}

			this.iArray_Stops = iStops;
			// iMinStop is never assigned, so it stays 0 and the walk wraps to the strip's start.
			this.iMaxStop = this.iArray_Stops.Length;
			this.iFinalIndicesToPrecalculate = iFinalIndexCount;
			this.iFinalIndexOffsetFromHead = iFinalIndexOffset;

			this.list_finalIndices = new List<int>();
		}

		public int FinalStop
		{
			set
			{
				this.iFinalStop = HydraUtil.Mod(value, this.iMaxStop);
				this.list_finalIndices.Clear();
			}
		}

		public int GetNextIndex()
		{
			if (this.list_finalIndices.Count > 0 &&
				this.iArray_Stops[this.GetNextPreDeterminedStop(this.iCurrentStop)] == this.iArray_Stops[this.list_finalIndices[0]])
			{
				this.iCurrentStop = this.list_finalIndices[0];
				this.list_finalIndices.RemoveAt(0);
			}
			else
			{
				this.iCurrentStop = this.GetNextPreDeterminedStop(this.iCurrentStop);
			}

			return this.iArray_Stops[this.iCurrentStop];
		}

		private int GetNextPreDeterminedStop(int iStop)
		{
			++iStop;
			if (iStop == this.iMaxStop)
			{
				iStop = this.iMinStop;
			}

			return iStop;
		}

		/// <summary>
		/// Needs at least one queued entry. The result equals the GetNextIndex calls left: from
		/// current 3, with the match at 5 and 3 entries queued, iStep is 1 and the result is 4.
		/// </summary>
		public int CalculateDistanceToFinalIndex()
		{
			int iNextStop = this.iCurrentStop;
			int iStep = 0;
			int iFinalIndexValue = this.iArray_Stops[this.list_finalIndices[0]];

			while (this.iArray_Stops[HydraUtil.Mod(++iNextStop, this.iMaxStop)] != iFinalIndexValue)
			{
				++iStep;
			}

			int iDistanceToFinalStop = this.iFinalIndicesToPrecalculate + iStep;

			return iDistanceToFinalStop;
		}

		public bool CanGetNextIndex()
		{
			return this.list_finalIndices.Count != 0;
		}

		public void SetupFinalIndices()
		{
			int iReel;

			int iNextFinalIndex = this.iFinalStop + this.iFinalIndexOffsetFromHead;
			// Example: 10 stops, final stop 9, count 3 and offset 1 queue indices 8, 9 and 0.
			int iFinalIndicesMinIndex = iNextFinalIndex - (this.iFinalIndicesToPrecalculate - 1);
			for (iReel = iFinalIndicesMinIndex; iReel <= iNextFinalIndex; iReel++)
			{
				this.list_finalIndices.Add(HydraUtil.Mod(iReel, this.iMaxStop));
			}
		}
	}
}
