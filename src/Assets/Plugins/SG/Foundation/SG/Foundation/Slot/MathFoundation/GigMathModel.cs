using RENNOTIA.Foundation.Slot;

namespace Assets.Plugins.SG.Foundation.SG.Foundation.Slot.MathFoundation
{
	/// <summary>
	/// Math model of the games with games in the game (GIG): extra reel sets spun after a
	/// triggering base spin. While gigSpinCheated is set the model lands the GIG reel sets on
	/// their cheat stops (see GetCheatedReelStops).
	/// </summary>
	public class GigMathModel : HydraPhantomMathModel
	{
		protected bool gigSpinCheated;

		public GigMathModel()
		{
		}

		/// <summary>
		/// The reel set of the game in the game that a forced (interrupted) spin lands on.
		/// </summary>
		public int GigReelSetToCheat { get; set; }

		/// <summary>
		/// A copy of the spin's frame sequence, kept so a forced GIG result can replace frames
		/// in it.
		/// </summary>
		public FrameSequence CheatSequence { get; set; }

		public void SetGigSpinCheated(bool bCheated)
		{
			gigSpinCheated = bCheated;
		}

		/// <summary>
		/// True for the reel spin frame of the GIG reel set to force.
		/// </summary>
		public virtual bool FindGigRelevantGigSpinResult(Frame frame)
		{
			return (frame is SpinFrame) && frame.ReelSetId == GigReelSetToCheat;
		}
	}
}
