/*
 * Contract for overlay pieces that slide over reel symbols: clip-rect and mover setup, end
 * locations, per-piece slides, and finish, paying and clear animations.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkDiamonds
{
	public interface ISymbolOverlaySlider
	{
		bool IsSlidingSymbolIndex( int iSymbolIndex );
		void SettingUpClipRectsAndSymbolMovers();
		void SetSymbolOverlaysEndLocations();
		void SlideSingleOverlayPieceToTargetLocation( int iOverlayIndexToSlide );
		void SetSymbolsBehindOverlays( int iTargetOverlayIndex );
		void PlaySlideFinishedOverlayAnimations();
		void PlaySlideOverlaysPayingAnimations();
		void ClearSlideOverlayAnimations();
	}
}
