using UnityEngine;
using System.Collections.Generic;
namespace RENNOTIA.Foundation.Slot {

	/// <summary>
	/// Returns random symbol ids in [startStop, endStop) until final indices are set up. Then it
	/// returns them in order, with the final stop at position count - offset - 1.
	/// </summary>
	public class RandomIndexProvider : IIndexProvider
	{
		private int iMinStop;
		private int iMaxStop;
		private int iFinalStop;
		private int iCurrentStop;
		private List<int> list_finalIndices;
		private int iFinalIndicesToPrecalculate;
		private int iFinalIndexOffsetFromHead;
		
		public RandomIndexProvider(int iFinalIndexCount, int iFinalIndexOffset, int startStop = 0, int endStop = 2)
		{
			if (iFinalIndexOffset >= iFinalIndexCount)
			{
				throw new System.ArgumentOutOfRangeException("iFinalIndexOffset", "The offset cannot be equal to or higher than iFinalIndexCount");
			}
			
			this.iMinStop = startStop;
			this.iMaxStop = endStop;
			this.iFinalIndicesToPrecalculate = iFinalIndexCount;
			this.iFinalIndexOffsetFromHead = iFinalIndexOffset;
			
			this.list_finalIndices = new List<int>();
		}
		
		public int FinalStop
		{
			set
			{
				// Mod by iMaxStop only, so a startStop above 0 does not bound this value from
				// below.
				this.iFinalStop = HydraUtil.Mod(value, this.iMaxStop);
				this.list_finalIndices.Clear();
			}
		}
		
		public int GetNextIndex()
		{
			if (this.list_finalIndices.Count > 0) //IS LANDING SYMBOL?,which will always be before seamless symbol
			{
				this.iCurrentStop = this.list_finalIndices[0];
				this.list_finalIndices.RemoveAt(0);
			}
			else
			{
				this.iCurrentStop = this.GetNextRandomIndex();
			}

			return this.iCurrentStop;
		}
		
		private int GetNextRandomIndex()
		{
			// The int overload of Range excludes iMaxStop.
			return UnityEngine.Random.Range(this.iMinStop, this.iMaxStop);
		}
		
		public void SetupFinalIndices()
		{
			// Example: count 5, offset 1 gives 3 random stops, then the final stop, then 1 more
			// random stop. The final stop therefore sits offset places before the end.
			int iNumberOfRandomStopsRequired = this.iFinalIndicesToPrecalculate - this.iFinalIndexOffsetFromHead - 1; //MINUS ONE to also allow for SEAMLESS index
			int iReel;
			
			// add random to land on
			for(iReel = 0; iReel < iNumberOfRandomStopsRequired; ++iReel)
			{
				this.list_finalIndices.Add(this.GetNextRandomIndex());
			}
			
			// add symbol 
			this.list_finalIndices.Add(this.iFinalStop);// end with symbol, like the halt/stop symbol.
			++iReel;
			
			for(; iReel < this.iFinalIndicesToPrecalculate; ++iReel)
			{
				this.list_finalIndices.Add(this.GetNextRandomIndex());
			}
		}
		
		public int CalculateDistanceToFinalIndex()
		{
			//just returns the size of the array, as we are doing fully random up until then
			return this.list_finalIndices.Count;
		}
		
		public bool CanGetNextIndex()
		{
			return this.list_finalIndices.Count > 0;
		}
	}
}
