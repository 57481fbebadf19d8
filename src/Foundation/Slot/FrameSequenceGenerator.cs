using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Produces the outcome of each spin as a FrameSequence from the game's math model; the
	/// interpreters play the frames back. GetNextFrameSequence makes a new sequence, or, after
	/// SetFrameModified, the current one with its frames from that index replaced by the given
	/// modified frames.
	/// </summary>
	public abstract class FrameSequenceGenerator
	{
		protected FrameSequenceGenerator(HydraPhantomMathModel mathModel)
		{
			MathModel = mathModel;
			FrameSequence_Primary = new FrameSequence();
			ModifiedFrameIndex = -1;
		}

		protected HydraPhantomMathModel MathModel { get; private set; }

		/// <summary>
		/// The sequence of the current spin.
		/// </summary>
		protected FrameSequence FrameSequence_Primary { get; set; }

		/// <summary>
		/// Index of the first frame that modified frames replace; -1 when nothing is modified.
		/// </summary>
		protected int ModifiedFrameIndex { get; set; }

		public abstract FrameSequence GetNextFrameSequence(bool bIsDoingFreeSpins, List<Frame> frames = null);

		public FrameSequence GetFrameSequence()
		{
			return FrameSequence_Primary;
		}

		public void SetFrameModified(int iFrameIndex)
		{
			ModifiedFrameIndex = iFrameIndex;
		}

		/// <summary>
		/// The sequence's total pay in credits per line bet.
		/// </summary>
		public long GetTotalPay()
		{
			return FrameSequence_Primary == null ? 0 : FrameSequence_Primary.TotalPay;
		}

		public int[][] GetReelSetProbs(int iReelSetID)
		{
			return MathModel.GetReelProbsForSet(iReelSetID);
		}

		public int GetNumberFreeSpinsAwarded(int iNumberBonusSymbols, bool bGetRetriggerSpinsAwarded)
		{
			return bGetRetriggerSpinsAwarded
				? MathModel.GetNumberOfRetriggerFreeSpins(iNumberBonusSymbols)
				: MathModel.GetNumberOfInitialFreeSpins(iNumberBonusSymbols);
		}

		public virtual void SetAnalyticsData(HydraSlotAnalytics analytics)
		{
			MathModel.SetSpinData(analytics);
		}

		public virtual void DispatchAnalyticsData()
		{
			MathModel.DispatchSpinData();
		}

		public virtual void HandleSpinStarted(SlotEvent e)
		{
			MathModel.HandleSpinStarted(e);
		}

		public virtual void HandleSpinEnded(SlotEvent e)
		{
			MathModel.HandleSpinEnded(e);
		}

		public virtual void ResetSpinBasedVariables(bool bIsDoingFreeSpins)
		{
			ModifiedFrameIndex = -1;
		}

		public virtual void ClearFrameSequence()
		{
			FrameSequence_Primary = new FrameSequence();
			ModifiedFrameIndex = -1;
		}
	}
}
