/*
 * Draws a slot payline win display and adds a golden box sprite over each winning symbol, plus a
 * sparkle sprite over each one when exactly five symbols win. CreateHighlight builds these sprites
 * from the two animation maps given to the constructor, then lets the base class build its own
 * highlight. Draw renders the base quads and highlight lists and then the two golden lists on
 * every call. Reset empties every list, including the two golden ones, so sprites from an earlier
 * win are not drawn again.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.SpinStreak.Progressive {
///////////////////////////////////////////////////
//                                               //
//                                               //
//             PUBLIC CLASS DEFINITION           //
//                                               //
//                                               //
///////////////////////////////////////////////////
public class HydraSpinStreakProgressivePaylineRenderer : HydraPaylineRenderer {
	///------------------ Protected Member Variables ---------------------
	protected AnimatingTileMap					pAnim_Highlighter ;
	/// <summary>
	/// Animation template copied into one sparkle sprite per winning symbol, used only on
	/// five-symbol wins; pAnim_Highlighter plays the same role for the golden boxes.
	/// </summary>
	protected AnimatingTileMap					pAnim_Sparkle ;
	/// <summary>
	/// Both golden lists grow with each CreateHighlight call and are emptied only by Reset, so
	/// highlights from several paylines add up until then.
	/// </summary>
	protected PhantomArrayList<PhantomSprite>	pSpriteList_GoldenBox			= new PhantomArrayList<PhantomSprite>() ;
	protected PhantomArrayList<PhantomSprite>	pSpriteList_GoldenSparks 		= new PhantomArrayList<PhantomSprite>() ;

	///======================================================================
	///                          PUBLIC METHODS
	///======================================================================
	///------------------ Constructor ---------------------
	public HydraSpinStreakProgressivePaylineRenderer(AnimatingTileMap highlighterAnimatingTileMap, AnimatingTileMap sparkleAnimatingTileMap, PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base(paylineDrawable, payboxDrawable) {
		pAnim_Highlighter = highlighterAnimatingTileMap ;
		pAnim_Sparkle = sparkleAnimatingTileMap ;
		// Switches the base class to its custom highlighter path for this renderer.
		bUseCustomHighlighter = true ;
		// The paybox graphic is treated as 64 by 64 pixels.
		fPayboxGraphicWidthPixels = 64 ;
		fPayboxGraphicHeightPixels = 64 ;
	}

	public override void Draw() {
		CheckPaylineForChanges() ;

		//Draw All Quads 
		for (int i = 0 ; i < pListQuads.Size() ; i++) {
			// Quads are only drawn, while each sprite list below is updated and then drawn on
			// every call.
			pListQuads.At(i).Draw() ;
		}

		//Draw Line Highlights
		for (int i = 0 ; i < pSpriteList_HighlighterLines.Size() ; i++) {
			pSpriteList_HighlighterLines.At(i).Update() ;
			pSpriteList_HighlighterLines.At(i).Draw() ;
		}

		//Draw Corner Highlights
		for (int i = 0 ; i < pSpriteList_HighlighterCorners.Size() ; i++) {
			pSpriteList_HighlighterCorners.At(i).Update() ;
			pSpriteList_HighlighterCorners.At(i).Draw() ;
		}

		//Draw Pay Box Highlights (Golden Boxes)
		for (int i = 0 ; i < pSpriteList_GoldenBox.Size() ; i++) {
			// Golden boxes are drawn after the base line and corner highlights, and the sparks
			// after the boxes.
			pSpriteList_GoldenBox.At(i).Update() ;
			pSpriteList_GoldenBox.At(i).Draw() ;
		}

		//Draw squares with sparks if 5 symbols make a win.
		for (int i = 0 ; i < pSpriteList_GoldenSparks.Size() ; i++) {
			pSpriteList_GoldenSparks.At(i).Update() ;
			pSpriteList_GoldenSparks.At(i).Draw() ;
		}
	}
	protected override void CreateHighlight(WinningLineInfo payline) {
		//Create a winning Highlight for each winning symbol in the payline
		PhantomArrayList<HydraSymbol> symbolsInPayline = payline.GetSymbolsInPayline() ;
		// One golden box is made per winning symbol, taken from the start of the payline's symbol
		// list; a win of 3 uses symbols 0, 1 and 2.
		for (int i = 0 ; i < payline.winningSymbolCount ; i++) {
			PhantomSprite newHighlight = new PhantomSprite() ;
			newHighlight.CreateFromAnimatingTileMap(pAnim_Highlighter) ;
			// Precondition: the symbol list must hold at least winningSymbolCount entries, since i
			// runs up to winningSymbolCount - 1.
			newHighlight.SetMidPosition(symbolsInPayline.At(i).GetMidPosition()) ;
			// Each sprite's animation is queued to start at the current time in milliseconds.
			newHighlight.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS()) ;
			pSpriteList_GoldenBox.Add(newHighlight) ;

			// A count of exactly 5 adds a sparkle on top of each box: a win of 5 gives five boxes
			// and five sparks, while a win of 3 gives three boxes and no sparks.
			if (payline.winningSymbolCount == 5) {
				PhantomSprite newSparkle = new PhantomSprite() ;
				newSparkle.CreateFromAnimatingTileMap(pAnim_Sparkle) ;
				newSparkle.SetMidPosition(symbolsInPayline.At(i).GetMidPosition()) ;
				newSparkle.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS()) ;
				pSpriteList_GoldenSparks.Add(newSparkle) ;
			}
		}

		// With zero winning symbols the loop adds nothing and the base highlight is skipped as
		// well.
		if (payline.winningSymbolCount > 0) {
			base.CreateHighlight(payline) ;
		}
	}

	public override void Reset() {
		//Delete Old Data if it exists
		pSpriteList_Paylines.Clear() ;
		pRectList_Paylines_A.Clear() ;
		pRectList_Paylines_B.Clear() ;
		pSpriteList_PayboxesUnder.Clear() ;
		pSpriteList_Payboxes.Clear() ;
		pSpriteList_HighlighterCorners.Clear() ;
		pSpriteList_HighlighterLines.Clear() ;
		pListQuads.Clear() ;
		// The only place in this class where the golden box and spark lists are emptied.
		pSpriteList_GoldenBox.Clear() ;
		pSpriteList_GoldenSparks.Clear() ;
	}
}
///////////////////////////////////////////////////
//                                               //
//                                               //
//                  END NAMESPACE                //
//                                               //
//                                               //
///////////////////////////////////////////////////
} //END namespace RENNOTIA.Foundation.Slot.Hydra.SpinStreak.Progressive
