/*
 * Orders winning lines by how many symbols matched and picks each payline's color by that same
 * count.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OBDERELReelBoost{
		public class OBDERELReelBoostReelSet : HydraReelSet
		{
				
				public OBDERELReelBoostReelSet():base(true){}
				
				public override PhantomArrayList<WinningLineInfo> ReSortWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
				{
						int count		    	= 0;
						PhantomArrayList<WinningLineInfo> pList_SortedLines 		= new PhantomArrayList<WinningLineInfo>();

						pList_SortedLines.Clear();
						// Scans the whole list once for each count from 6 down to 3. For example,
						// counts [3,5,3,6] become [6,5,3,3], lines with equal counts keep their
						// input order, and lines with any other count are left out.
						for( int i = 6 ; i >= 3 ; --i )
						{
								for(count = 0; count < pList_Lines.Size();count++)
								{
								    	if(pList_Lines[count].winningSymbolCount == i)
								    	{
										pList_SortedLines.Add(pList_Lines[count]);
								    	}
								    
								}											
						}
						return pList_SortedLines;
				}

				
				public override PhantomColor GetPaylineColor(WinningLineInfo payline)
				{
						// The color array is indexed directly by symbol count, so it needs an
						// entry at every count that can occur, up to 6.
						return pActivePaylineColors[payline.winningSymbolCount];
				}
				
				protected override void HandleBonusStarted( SlotEvent e )
				{	
						SlotEventBonusStarted data = (SlotEventBonusStarted)e;
						if( data.bonusID != 96 && data.bonusID != 98 && data.bonusID != 99)
						{
						}
				}
		}
}
