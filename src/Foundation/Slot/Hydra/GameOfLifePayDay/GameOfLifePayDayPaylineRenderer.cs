/*
 * Draws an animated overlay box on each reel position of a winning line, on top of the base
 * payline rendering. CreateBoxes clones the looping composition once per position: full opacity
 * and animating for winners, 60% opacity and frozen for the rest. Update, Draw and Reset drive or
 * discard the collected sprites. AddReelSetToPaylineRenderer must supply the reel set before
 * non-winning positions can be boxed.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using NorbeLia.Janus;


namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	public class GameOfLifePayDayPaylineRenderer : HydraPaylineRendererHD
	{
		private AnimatingAEComposition _aeComp_PayboxOverlay;
		private List<PhantomSprite> _pSprites_PayboxOverlays = new List<PhantomSprite>();
		private PaylineConfigData pPaylineConfigData;
		private HydraReelSet pSet;
		private int iNumReels = 5;

		public GameOfLifePayDayPaylineRenderer( PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, AnimatingAEComposition aeComp_Overlay, PaylineConfigData _paylineConfig ) : base( paylineDrawable, payboxDrawable )
		{
			// The shared composition is set to loop and started once here; every box is built from
			// a clone of it.
			_aeComp_PayboxOverlay = aeComp_Overlay;
			_aeComp_PayboxOverlay.SetLoopFlag( true, -1f );
			_aeComp_PayboxOverlay.StartAnimating();
			pPaylineConfigData = _paylineConfig;
		}

		public void AddReelSetToPaylineRenderer( HydraReelSet _pSet )
		{
			pSet = _pSet;
		}

		public override void CreateBoxes( WinningLineInfo payline )
		{
			PhantomArrayList<HydraSymbol> symbols = payline.GetSymbolsInPayline();
			PhantomColor color = payline.payboxColor;
			if ( pTexture_Paybox != null && bDisplayPayboxes )
			{
				int nPayFrames = iNumReels;
				// Shaped lines span all five reels, while a line with index -1 uses its own symbol
				// count instead.
				if ( payline.paylineIndex == -1 )
				{
					nPayFrames = payline.GetSymbolsInPayline().Count;
				}
				for ( int i = 0; i < nPayFrames; i++ )
				{
					// If this symbol is a winner, use the pre-defined paybox color
					if ( i < payline.winningSymbolCount )
					{
						CreateBoxwithFade( symbols.At( i ), color, 1f );
					}
					// If not a winner, grab symbol from matrix, and make it 60% alpha
					else
					{
						// Non-winning positions take their row from the line's shape at reel i and
						// their image from the reel set.
						int iRow = pPaylineConfigData.GetPaylineShapes()[payline.paylineIndex][i];
						CreateBoxwithFade( pSet.GetHydraSymbolImage( i, iRow ), color, .6f );
					}
				}
			}
		}
		
		protected void CreateBoxwithFade( HydraSymbol pSymbol, PhantomColor color, float fFade )
		{
			PhantomSprite pSprite = new PhantomSprite();
			pSprite.CreateFromAnimatingAEComposition( _aeComp_PayboxOverlay.Clone() );
			pSprite.SetMidPosition( pSymbol.GetMidPosition() );
			pSprite.SetFadeLevel( fFade );
			// Dimmed boxes are frozen, so only the winning positions animate.
			if ( fFade < 1f )
			{
				pSprite.StopAnimation();
			}
			pSprite.SetScale( pSymbol.GetRenderTransform().globalScale );
			_pSprites_PayboxOverlays.Add( pSprite );
		}
		
		public override void Update()
		{
			base.Update();
			for ( int i = 0; i < _pSprites_PayboxOverlays.Count; i++ )
			{
				_pSprites_PayboxOverlays[i].Update();
			}
		}
		
		public override void Draw()
		{
			base.Draw();
			for ( int i = 0; i < _pSprites_PayboxOverlays.Count; i++ )
			{
				_pSprites_PayboxOverlays[i].Draw();
			}
		}
		
		public override void Reset()
		{
			// Boxes build up across CreateBoxes calls until Reset releases each sprite and starts
			// a new list.
			base.Reset();
			for ( int i = 0; i < _pSprites_PayboxOverlays.Count; i++ )
			{
				_pSprites_PayboxOverlays[i].nullPointers();
			}
			_pSprites_PayboxOverlays = new List<PhantomSprite>();
		}
	}
}
