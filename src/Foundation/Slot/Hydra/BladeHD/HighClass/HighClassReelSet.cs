//	HighClass
//	RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	using Unity.IL2CPP.CompilerServices;


	/// <summary>
	/// Renders the reel set in two symbol passes, with the underlay below and the overlay on top.
	/// One reel can be held back and drawn after everything except the overlay. SetRenderReelLast
	/// chooses that reel, and -1 (set by the constructor and ResetRenderReelLast) turns the
	/// hold-back off.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class HighClassReelSet : HydraReelSet
	{
		private int renderReelLastId;

		public HighClassReelSet (bool bShowAsCash = true) : base(bShowAsCash)
		{
			renderReelLastId = -1;
		}

		public void SetRenderReelLast(int reelId)
		{
			renderReelLastId = reelId;
		}

		public void ResetRenderReelLast()
		{
			renderReelLastId = -1;
		}

		public override void Render ()
		{
			if (!bIsVisible) {
				return;
			}
			RenderAttachedSprite (pSprite_Underlay);

			for (int pnCounter = 0; pnCounter < pListReels.Size (); pnCounter++) {
				if(renderReelLastId != pnCounter)
				{
					pListReels[pnCounter].RenderSymbols (false);
				}
			}

			if (renderAfterFirstSymbolsLayer != null) {
				renderAfterFirstSymbolsLayer ();
			}

			for (int pnCounter = 0; pnCounter < pListReels.Size (); pnCounter++) {
				pListReels[pnCounter].RenderSymbols (true);
			}

			if (renderAfterSecondSymbolsLayer != null) {
				renderAfterSecondSymbolsLayer ();
			}

			// The held reel draws both its passes here, so it covers the other reels and both
			// callbacks' output.
			if (renderReelLastId != -1) {
				pListReels [renderReelLastId].RenderSymbols (false);
				pListReels [renderReelLastId].RenderSymbols (true);
			}

			RenderAttachedSprite (pSprite_Overlay);
		}
	}
}
