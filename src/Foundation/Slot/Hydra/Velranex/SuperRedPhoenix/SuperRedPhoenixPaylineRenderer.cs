/*
 * Shows a winning payline by drawing animated copies of its winning symbols inside the reel-set
 * clip rectangle. CreatePayline replaces the copies and starts their animation, Draw renders them
 * each frame, and Reset brings them back to full visibility before it drops them. The base
 * renderer is built with null arguments.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRedPhoenix
{
	using Unity.IL2CPP.CompilerServices;
	
	/// <summary>
	/// PaylineRenderer Implementation for SuperRedPhoenix.
	/// This renderer will draw the WinningSymbols above the WinningPaylineLayer.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)] [Il2CppSetOption(Option.NullChecks, false)] [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class SuperRedPhoenixPaylineRenderer : HydraPaylineRenderer
	{
		PhantomRect					 	pRect_ReelSetClip;
		/// <summary>
		/// Copies of the current payline's symbols, which are drawn in place of the reel's own
		/// symbols.
		/// </summary>
		private PhantomArrayList<HydraSymbol> 	pList_PulsingSymbols;
		
		// Constructor
		//------------
		public SuperRedPhoenixPaylineRenderer( PhantomRect reelSetClipRect )
			: base( null, null)
		{
			pList_PulsingSymbols	= new PhantomArrayList<HydraSymbol>();
			pRect_ReelSetClip		= reelSetClipRect;
		}
		
		//PUBLIC (ISlotGameView Overrides)
		//--------------------------------
		public override void Draw()
		{

			// Clips to the rectangle given at construction, so the copies cannot draw outside the
			// reels.
			DrawUtils.SetClipRect( pRect_ReelSetClip );
				for( int i = 0; i < pList_PulsingSymbols.Size(); i++ )
				{
					HydraSymbol hy 		= pList_PulsingSymbols.At( i );
					RenderTransform pTransform = hy.GetRenderTransform();
					hy.Draw( pTransform );
				}
			DrawUtils.UnSetClipRect();
		}
		
		public override void Reset()
		{
			BringBaseSymbolsToFullVisibility();
					// Runs after the fade, because the fade loops over this list.
					pList_PulsingSymbols.Clear();
		}
		
		//PUBLIC (ISlotGameUI Overrides)
		//------------------------------
		public override void CreatePayline( WinningLineInfo payline )
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			PhantomArrayList<HydraSymbol> cloneSymbols = payline.GetSymbolsInPayline();
			// A new payline replaces the old copies; it does not add to them.
			pList_PulsingSymbols.Clear();
			
			// Only the first winningSymbolCount symbols of the payline are copied.
			for( int i = 0; i < payline.winningSymbolCount; i++ )
			{
				HydraSymbol hy = cloneSymbols.At( i );
				// Working on a copy keeps the animation actions off the symbol the reel owns.
				HydraSymbol hyClone = hy.Clone( false );
				hyClone.AddHydraActionToQueue( new HydraSymbolActionPlayAnimation( fTime, hy.GetAnimationDuration(), WinningLineTypes.NORMAL_PAYLINE, false ) );
				pList_PulsingSymbols.PushBack( hyClone );
				
			}
		}
		
		//PRIVATE
		//-------
		private void BringBaseSymbolsToFullVisibility()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			for(int i = 0; i < pList_PulsingSymbols.Size(); i++)
			{
				// Even though the method is named for base symbols, it works on the copies in the
				// list.
				HydraSymbol hy = pList_PulsingSymbols.At( i );
			
				hy.AddHydraActionToQueue( new HydraSymbolActionFadeSymbol( fTime, 0, 1, 0.0f, 0.0f ) );
				hy.EndAllActions();
			}
		}
	}
}
