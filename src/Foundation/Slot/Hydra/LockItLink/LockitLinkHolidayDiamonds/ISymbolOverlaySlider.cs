/*
 * Same member list as the Diamonds slider, but declared separately in this namespace, so
 * implementing one does not implement the other.
 */
using UnityEngine;
using com.ixroren.maquina;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockitLinkHolidayDiamonds
{
    public interface ISymbolOverlaySlider
    {
        bool IsSlidingSymbolIndex( int iSymbolIndex );
        void SettingUpClipRectsAndSymbolMovers();
        void SetSymbolOverlaysEndLocations();
        void SlideSingleOverlayPieceToTargetLocation( int iOverlayIndexToSlide );
        /// <summary>
        /// Takes an overlay index, not a symbol index.
        /// </summary>
        void SetSymbolsBehindOverlays( int iTargetOverlayIndex );
        void PlaySlideFinishedOverlayAnimations();
        void PlaySlideOverlaysPayingAnimations();
        void ClearSlideOverlayAnimations();
    }
}
