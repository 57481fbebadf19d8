using System.Linq;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge {
    // A sample class that implements a ReelSet. ReelSets refer to groups of sprites, such as all the symbols on a slot reel.
    // Usually all the sprites shown take complicated math and asset files to display. Each frame may require a variety of
    // symbols on or off screen, and may also have overlaying animations, special background effects, etc. ReelSets located
    // in the Reels namespace are used mostly for effect, and are not directly part of the math/outcome process.
    // Everything must be drawn explicitly in the Draw() function. Though ReelSets often have other functions and helpers (as depicted here)
    // Hydra Resolvers/Media Controllers/Datasets never call them. Only ResolverTasks call these functions.
    [Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ReelRichesFortuneAgeReelSet : HydraReelSet {

        /// <summary>
        /// -1 means no reel is drawn last.
        /// </summary>
        private int renderReelLastId;

		// Constructor for the MiniReelSet. Inherits from HydraReelSet, which is a special type of reel made for GameWin, Bonus, etc, but not
		// actual game reels. Use "NormalReelSet" for actual, non-bonus reels.
        public ReelRichesFortuneAgeReelSet() : base(true) {
            // -1 means render every reel in normal order.
            renderReelLastId = -1;
        }

        // specify reel to render last
        public void SetRenderReelLast(int reelId) {
            // reelId must be a valid index into pListReels, since Render uses it directly.
            renderReelLastId = reelId;
        }
        // reset to go back
        public void ResetRenderReelLast() {
            renderReelLastId = -1;
        }

		// Class that handles rendering all the necessary Reel components. I.E. Underlay -> Reel Symbols -> Overlay
		public override void Render() {

            // doesn't render if not visible
            if (bIsVisible) {

				// You need to manually reder any sprites attached to the ReelSet, which would normally include the underlay and overlay.
				RenderAttachedSprite(pSprite_Underlay);
				
                int totalReels = pListReels.Size();
				
                // Need to draw all reels layers for 1st, 2nd, 3rd, and 4th individually
				for (int i = 0; i < totalReels; ++i) {
                    // The chosen reel is skipped in the first pass and drawn on top at the end.
                    if (renderReelLastId != i) {
	                    pListReels[i].RenderSymbols(false);
                    }
				}
				
                // Second Layer
                if (renderAfterFirstSymbolsLayer != null) {
                    renderAfterFirstSymbolsLayer();
                }
				
                // The second symbol layer is drawn for every reel, including the chosen one, so
                // that reel draws this layer twice.
                for (int i = 0; i < totalReels; ++i) {
	                pListReels[i].RenderSymbols(true);
				}
				
                // third symbols.
                if (renderAfterSecondSymbolsLayer != null) {
                    renderAfterSecondSymbolsLayer();
                }
				
                // Drawing both layers of the chosen reel after the callbacks puts it above the
                // other reels and above the callback layers.
                if (renderReelLastId != -1) {
                    pListReels[renderReelLastId].RenderSymbols(false);
                    pListReels[renderReelLastId].RenderSymbols(true);
                }

                // overlay admits reel 2 and 3 in order to let the reel 2, 3, 4 indicator glow above.
                RenderAttachedSprite(pSprite_Overlay);
            }
		}

	}

}
