/*
 * A reel set that puts new winning lines at the front of its lists, tagged with this set's ID.
 * While a free-spin win offset is being calculated, lines go to the dummy list and tracker
 * instead, so they are not rendered.
 */
using System;
using System.Linq;
using Phantom.SignalProcessing.Generator;
using RENNOTIA.Extensions;
using RENNOTIA.Core;
using RENNOTIA.Core.Extensions;

namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons
{
	using Option = Unity.IL2CPP.CompilerServices.Option;
	using Il2CppSetOptionAttribute = Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute;
	
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class BlazingDragonReelSet
		: 
		HydraReelSet
	{
		public BlazingDragonReelSet()
			: base(true)
		{}
		/// <summary>
		/// Reverses the given list in place and returns that same list.
		/// </summary>
		private PhantomArrayList<WinningLineInfo> ReverseWinningLines(PhantomArrayList<WinningLineInfo> pCurrentWinningLines)
		{
			pCurrentWinningLines.Reverse();
			
			return pCurrentWinningLines;
		}
		
		
		
		public void AddGigWinningLine(WinningLineInfo winningLine)
		{
			winningLine.iReelSet = this.iReelSetID;
			
			if(!bCalculatingFreeSpinWinOffset)
			{
				pCurrentWinningLines.PushFront(winningLine);
				pCurrentWinningLinesTracker.AddWinningLine(winningLine);
			}else{
				// Add to the dummy, since we don't want this to render
				pListDummyPaylines.PushFront(winningLine);
				pDummyPaylinesTracker.AddWinningLine(winningLine);
			}
		}
	}
}
