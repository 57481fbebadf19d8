/*
 * Animates the Super Multi Pay big-win panel, its text and its count-up, taking positions from
 * rectangles in the asset map's coordinate loader. The constructor stores the asset map and reads
 * two rectangle sets, one for free spins and one for the base game, and m_bDoingFreeSpins picks
 * the set on each call. HandleMainAreaTextures slides the panel and text from their start to their
 * end rectangles, then fades the count-up in. StopMainAreaCelebrations fades the count-up out,
 * slides panel and text back to their start rectangles, then hides them. All timing is queued on
 * the sprites as actions at millisecond times counted from PhantomUtil.PhantomGetTimeMS.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPay
{
	/// <summary>
	/// A special celebrations sub-class for Super Multi Pay, and overrides some core functions to center big win animations correctly.
	/// </summary>
	public class HydraSuperMultiPaySlotCelebrations : HydraGPlusFiveByThreeSlotCelebrations {
		protected HydraSuperMultiPayAssetMap assetMap_SMP;
		protected PhantomRect pRect_BigWinPanelStart;
		protected PhantomRect pRect_BigWinPanelEnd;
		protected PhantomRect pRect_BigWinTextStart;
		protected PhantomRect pRect_BigWinTextEnd;
		protected PhantomRect pRect_BigWinFont;
		protected PhantomRect pRect_FSBigWinPanelStart;
		protected PhantomRect pRect_FSBigWinPanelEnd;
		protected PhantomRect pRect_FSBigWinTextStart;
		protected PhantomRect pRect_FSBigWinTextEnd;
		protected PhantomRect pRect_FSBigWinFont;
		/// <summary>
		/// These serve as fade targets (fully shown or hidden), and FLOAT_ZERO also serves as a
		/// fade duration that makes the change instant.
		/// </summary>
		protected const float FLOAT_ONE = 1.0f;
		protected const float FLOAT_ZERO = 0.0f;
		
		/// <summary>
		/// Constructor, and stores the relevant asset map and game rectangles.
		/// </summary>
		public HydraSuperMultiPaySlotCelebrations(bool showingCash, HydraSuperMultiPayAssetMap assetMap) : base(showingCash){
			// Must be set before SetupBigWin, which reaches the coordinate loader through it.
			assetMap_SMP = assetMap;
			// SetupBigWin is virtual and called from the constructor, so an override in a further
			// subclass runs before that subclass's own constructor body and cannot rely on fields
			// that body sets.
			SetupBigWin();
		}
		
		/// <summary>
		/// Initializes all relevant animation rectangles from the coordinate loaded.
		/// </summary>
		protected virtual void SetupBigWin(){
			// Each panel and text pair gives a start and an end rectangle, and the font rectangle
			// places the count-up. The free-spin set is read from a separate group of indices in
			// the same loader.
			pRect_BigWinPanelStart = assetMap_SMP.cl_SuperMultiPay.GetRect(41);
			pRect_BigWinPanelEnd = assetMap_SMP.cl_SuperMultiPay.GetRect(39);
			pRect_BigWinTextStart = assetMap_SMP.cl_SuperMultiPay.GetRect(42);
			pRect_BigWinTextEnd = assetMap_SMP.cl_SuperMultiPay.GetRect(40);
			pRect_BigWinFont = assetMap_SMP.cl_SuperMultiPay.GetRect(43);
			pRect_FSBigWinPanelStart = assetMap_SMP.cl_SuperMultiPay.GetRect(64);
			pRect_FSBigWinPanelEnd = assetMap_SMP.cl_SuperMultiPay.GetRect(62);
			pRect_FSBigWinTextStart = assetMap_SMP.cl_SuperMultiPay.GetRect(65);
			pRect_FSBigWinTextEnd = assetMap_SMP.cl_SuperMultiPay.GetRect(63);
			pRect_FSBigWinFont = assetMap_SMP.cl_SuperMultiPay.GetRect(66);
		}

		/// <summary>
		/// Creates the big-win textures, and animates them to the large board
		/// </summary>
		protected override void HandleMainAreaTextures(){
			// Stays false when the current level has no panel sprite, and the count-up is then
			// left untouched.
			bool proceedWithCountup = false;
			float nextTimeToActionMS = PhantomUtil.PhantomGetTimeMS();
			float countUpFadeInMS = 250f;
			float panelMoveMS = 312.5f;
			PhantomRect mainAreaRectMoveStart = (m_bDoingFreeSpins) ? pRect_FSBigWinPanelStart : pRect_BigWinPanelStart;
			PhantomRect mainAreaRectMoveEnd = (m_bDoingFreeSpins) ? pRect_FSBigWinPanelEnd : pRect_BigWinPanelEnd;
			PhantomRect textureRectMoveStart = (m_bDoingFreeSpins) ? pRect_FSBigWinTextStart : pRect_BigWinTextStart;
            PhantomRect textureRectMoveEnd = (m_bDoingFreeSpins) ? pRect_FSBigWinTextEnd : pRect_BigWinTextEnd;
			PhantomRect countupFontRect = (m_bDoingFreeSpins) ? pRect_FSBigWinFont : pRect_BigWinFont;

			//Setup the main area texture first.
			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null){
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue();
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].SetDesiredDimensions(mainAreaRectMoveEnd.w, mainAreaRectMoveEnd.h);
				// The fade duration is zero, so the panel appears at full opacity at once while
				// the move below slides it over panelMoveMS.
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(nextTimeToActionMS, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel(),FLOAT_ONE, FLOAT_ZERO);
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueMove(nextTimeToActionMS, mainAreaRectMoveStart.Center(), mainAreaRectMoveEnd.Center(), panelMoveMS);
				
				//Text on top
				if (pSprite_BigWinText != null){
					pSprite_BigWinText.ClearActionsQueue();
					pSprite_BigWinText.SetDesiredDimensions(textureRectMoveEnd.w, textureRectMoveEnd.h);
					// The text's fade starts from the panel's fade level, not from its own.
					pSprite_BigWinText.QueueFade(nextTimeToActionMS, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel(),FLOAT_ONE, FLOAT_ZERO);
					pSprite_BigWinText.QueueMove(nextTimeToActionMS, textureRectMoveStart.Center(), textureRectMoveEnd.Center(), panelMoveMS);
				}
				
				proceedWithCountup = true;
				// Delays the count-up until the slide ends. Starting at 1000 ms, panel and text
				// move until 1312.5 ms, and the count-up then fades in until 1562.5 ms.
				nextTimeToActionMS += panelMoveMS;
			}
			
			// Count-up on the large board texture
			if (proceedWithCountup && pSprite_CelebrationCountup != null){
				pSprite_CelebrationCountup.ClearActionsQueue();
				// The count-up is placed at once at the font rectangle's center; only its fade is
				// animated.
				pSprite_CelebrationCountup.SetMidPosition(countupFontRect.Center());
				pSprite_CelebrationCountup.QueueFade(nextTimeToActionMS, pSprite_CelebrationCountup.GetFadeLevel(),FLOAT_ONE, countUpFadeInMS);
			}
		}

		/// <summary>
		/// Animates the main celebration boards back to their start positions, ready to be destroyed.
		/// </summary>
		protected override void StopMainAreaCelebrations(){
            base.StopMainAreaCelebrations();
			float nextTimeToActionMS = PhantomUtil.PhantomGetTimeMS();
			float countUpFadeInMS = 250f;
			float panelMoveMS = 312.5f;
			PhantomRect mainAreaRectMoveStart = (m_bDoingFreeSpins) ? pRect_FSBigWinPanelStart : pRect_BigWinPanelStart;
            PhantomRect textureRectMoveStart = (m_bDoingFreeSpins) ? pRect_FSBigWinTextStart : pRect_BigWinTextStart;

			if (pSprite_CelebrationCountup != null){
				pSprite_CelebrationCountup.ClearActionsQueue();
				// The count-up fades out over 250 ms and the panel waits for it, so starting at
				// 1000 ms the move back begins at 1250 ms. With no count-up sprite, the move
				// starts at once.
				pSprite_CelebrationCountup.QueueFade(nextTimeToActionMS, pSprite_CelebrationCountup.GetFadeLevel(),FLOAT_ZERO, countUpFadeInMS);
				nextTimeToActionMS += countUpFadeInMS;
			}
			
			//Celebration panel up
			if (pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null){
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue();
				// Moves from wherever the panel is now, not from the end rectangle, so a stop
				// during the opening slide still brings it back to the start rectangle.
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueMove(nextTimeToActionMS, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetMidPosition(), mainAreaRectMoveStart.Center(), panelMoveMS);
				if (pSprite_BigWinText != null){
					pSprite_BigWinText.ClearActionsQueue();
					pSprite_BigWinText.QueueMove(nextTimeToActionMS, pSprite_BigWinText.GetMidPosition(), textureRectMoveStart.Center(), panelMoveMS);
					// Time advances only inside this branch. With a text sprite, both sprites are
					// hidden at once when the 312.5 ms slide ends. Without one, the panel's fade
					// is queued at the same moment its move starts.
					nextTimeToActionMS += panelMoveMS;
					pSprite_BigWinText.QueueFade(nextTimeToActionMS, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel(),FLOAT_ZERO, FLOAT_ZERO);
				}
				pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(nextTimeToActionMS, pSprite_MainAreaTexture[iCurrentCelebrationLevel].GetFadeLevel(),FLOAT_ZERO, FLOAT_ZERO);
			}
		}
	}
}
