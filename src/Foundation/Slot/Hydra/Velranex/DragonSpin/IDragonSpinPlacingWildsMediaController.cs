using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
	// Responsible for handling wild band bonus media callbacks.
	//
	// This is a bit clunky, but is required since the callbacks must be
	// invoked by the media controller rather than logically from
	// wild band bonus rounds.
	public interface IDragonSpinPlacingWildsMediaController
	{
		// Reset the media controller with a list of symbol locations that need
		// to be added to the symbol switcher once the media finishes, and a
		// reelset for the symbols.
		void Reset( List< SlotSymbolPosition > symbolPositions,
			HydraReelSet reelSet );

		// Update the timers responsible for invoking the media callbacks.
		void UpdateTimers();

		// Start the media animation. This will result in
		// |FinishedPlacingWilds| for some wild band bonus round to be
		// invoked at the time specified.
		float Start( float fTime );

		// Skips all wilds to their end state, and calls the wild band bonus
		// round's finish call.
		void DoSkillStop( float fTime );

		// Resets the media so that it kills all existing timers.
		//
		// Should be done during standard resets.
		void Clear();

		// Sets the fade for the placing wilds media controller's symbol
		// overlays to |fFadeLevel| where 0.0 is not faded and 1.0 is fully
		// faded.
		void SetFadeSymbolOverlays( float fFadeLevel );

		//  Release all resources associated with the media.
		void Dispose();
	}
}
