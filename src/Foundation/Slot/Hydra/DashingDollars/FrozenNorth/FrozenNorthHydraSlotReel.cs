/*
 * Draws a reel's pre-symbol layer. For each rendered row, plus one more, it moves the symbol to
 * its slot's mid position shifted by the reel's current Y offset, then lets Frozen North symbols
 * draw inside the reel's stored clip rectangle.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.FrozenNorth
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.NullChecks, false ), 
	  Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false ), 
	  Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false )]
	public class FrozenNorthHydraSlotReel : HydraSlotReel
	{
		//-------------------------------------------------------------
		//  Constructors
		//-------------------------------------------------------------
		public FrozenNorthHydraSlotReel(int id, 
									    HydraSymbol[] pListSymbolsIn, 
										int[]reelProbs, 
										int visibleRowCount, 
										PhantomRect clipRectIn) : 
										base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn, true)
		{
			
		}
		
		//-------------------------------------------------------------
		//  Rendering
		//-------------------------------------------------------------
		public void RenderPreSymbolLayer()
		{
			// The loop runs one row past LastRenderedRow, so slotSymbols must have an entry at
			// that index.
			for (int i = FirstRenderedRow; i <= LastRenderedRow + 1; i++)
			{
				FrozenNorthHydraSymbol sym = (slotSymbols[i] as FrozenNorthHydraSymbol);
				slotSymbols[i].SetMidPosition ( new PhantomPoint( GetSymbolMidPosition(i).x, 
																  GetSymbolMidPosition(i).y + fCurrentYOffset ) ); 
			
				if (sym != null)
				{
					// The clip rectangle is pushed and popped around each symbol's draw, so the
					// add and remove calls must stay paired.
					DrawUtils.AddClipRect(prClipRect_Stored);
					sym.RenderPreSymbolLayer();
					DrawUtils.RemoveLastClipRectAdded();					
				}
			}
		}
	}
}
