/*
 * Base sprite contract: scaling updates, a per-spin reset, and update and render pairs for the
 * reel-clipped symbol overlay and the game overlay.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
	public interface IHydraGPlusDeluxeSprites
	{
		void DoControlSpriteDependentUpdates( float xScale, float yScale, float globalScale, PhantomPoint pRelativeMidPoint );
        void ResetSpinBasedVariables();
		void UpdateSymbolOverlayLayer();
        void RenderSymbolOverlayLayer( PhantomRect pReelsClipRect );
		void UpdateGameOverlayLayer();
		void RenderGameOverlay();
	}
}
