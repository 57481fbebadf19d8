using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.SmoothCriminal1 {
	/**
	 * The celebration handler for this game.
	 * Implement FS sound and music code here
	 */
	public class SmoothCriminal1SlotCelebrations : OriginalIPSlotCelebrations2015HD {
		//--------------------------------------------------------------
		// Instance Methods
		//--------------------------------------------------------------
		public SmoothCriminal1SlotCelebrations(bool showingCash, int iGraphicsMode) : base(showingCash, iGraphicsMode) { }

		/// <summary>
		/// Starts the free spins music as a looping OneShot and the free spins counter music at zero volume.
		/// </summary>
    public override void StartFreeSpinMusic()
    {
      // Only restarts when channel 0 is idle, so calling this again during free spins does not
      // restart the music.
      if (pSample_FreeSpinsMusic != null && !pSample_FreeSpinsMusic.IsPlaying(0))
      {
        // Stop the music from playing if it's already playing for some reason & then reset it's type & start.
        pSample_FreeSpinsMusic.Stop(); // Necessary cleanup
        // The type is set before Loop because the loop setting applies to a OneShot sample.
        pSample_FreeSpinsMusic.SetSampleType(CasinoStudio.Audio.SampleType.OneShot);
        pSample_FreeSpinsMusic.Loop(); // Set as looping before we start it since it's a OneShot
                                       // Now set up the FS count music as well.
        if (pSample_FreeSpinsCounter != null)
        {
          // The counter loops silently from the start so it can later be faded in while staying in
          // sync with the main music.
          pSample_FreeSpinsCounter.Loop(0.0f); // Start at 0 volume
          pSample_FreeSpinsCounter.SetVolume(0.0f);
        }
      }
    }
  }// end class SmoothCriminal1SlotCelebrations
}// end namespace
