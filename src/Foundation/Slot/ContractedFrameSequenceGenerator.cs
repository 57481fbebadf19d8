using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Frame generator of the games whose math document is a CombinationMathLoader. A spin:
	/// SetUpFrameSequenceForSpin prepares the model's reel strips, SpinGenerator makes the reel
	/// spin frames (by default one, on reel set 0, or 1 for a free spin when the game has a
	/// second reel set), SetupReelSpinFrame draws the stops and fills the pay window, and
	/// PayGenerator evaluates the line, scatter and pattern pays of every frame.
	/// </summary>
	public class ContractedFrameSequenceGenerator : FrameSequenceGenerator
	{
		public ContractedFrameSequenceGenerator(HydraPhantomMathModel mathModel) : base(mathModel)
		{
			CombinationMathLoader loader = mathModel.Loader as CombinationMathLoader;
			if (loader != null)
			{
				Evaluator = new CombinationPayoutEvaluator(loader, mathModel.PayLineConfigDataList);
			}
		}

		protected CombinationPayoutEvaluator Evaluator { get; set; }

		/// <summary>
		/// True while the spin being generated is a free spin.
		/// </summary>
		protected bool IsDoingFreeSpins { get; private set; }

		public void SetPayoutEvaluator(CombinationPayoutEvaluator evaluator)
		{
			Evaluator = evaluator;
		}

		public override FrameSequence GetNextFrameSequence(bool bIsDoingFreeSpins, List<Frame> frames = null)
		{
			SetUpFrameSequenceForSpin(bIsDoingFreeSpins, frames);
			return FrameSequence_Primary;
		}

		/// <summary>
		/// With no frames given, spins anew; otherwise the given frames replace the current ones
		/// from the modified index (or all of them) and are paid again.
		/// </summary>
		protected virtual void SetUpFrameSequenceForSpin(bool bDoingFreeSpins, List<Frame> frames_Reference = null)
		{
			IsDoingFreeSpins = bDoingFreeSpins;
			List<Frame> frames;
			if (frames_Reference == null || frames_Reference.Count == 0)
			{
				MathModel.ResetReelProbs(bDoingFreeSpins);
				frames = PayGenerator(SpinGenerator());
			}
			else
			{
				frames = new List<Frame>();
				int iKeep = ModifiedFrameIndex < 0 ? 0 : ModifiedFrameIndex;
				for (int i = 0; i < iKeep && i < FrameSequence_Primary.Frames.Count; i++)
				{
					frames.Add(FrameSequence_Primary.Frames[i]);
				}
				List<Frame> modified = new List<Frame>();
				foreach (Frame frame in frames_Reference)
				{
					SpinFrame spinFrame = frame as SpinFrame;
					if (spinFrame != null && spinFrame.FramePayWindow != null && spinFrame.ReelStops != null)
					{
						MathModel.SetSymbolsInPayWindow(spinFrame.FramePayWindow, spinFrame.ReelSetId, spinFrame.ReelStops);
					}
					modified.Add(frame);
				}
				frames.AddRange(PayGenerator(modified));
			}
			FrameSequence_Primary = new FrameSequence(frames);
			FrameSequence_Primary.TotalPay = 0;
			FrameSequence_Primary.AccumulatePays();
		}

		/// <summary>
		/// A frame for each reel set the model has active when the game made several active (the games read
		/// one frame per set); else one frame on the base set, or the free-spin set during free spins.
		/// </summary>
		public virtual List<Frame> SpinGenerator()
		{
			if (MathModel.ActiveSets.Count > 1)
			{
				List<Frame> all = new List<Frame>();
				foreach (int iSet in MathModel.ActiveSets)
				{
					all.Add(SetupReelSpinFrame(iSet));
				}
				return all;
			}
			int iReelSet = (IsDoingFreeSpins && MathModel.PayLineConfigDataList.Count > 1) ? 1 : 0;
			MathModel.ActiveSets.Clear();
			MathModel.ActiveSets.Add(iReelSet);
			List<Frame> frames = new List<Frame>();
			frames.Add(SetupReelSpinFrame(iReelSet));
			return frames;
		}

		/// <summary>
		/// A spin of one reel set: stops from the model, and the pay window filled from them.
		/// </summary>
		protected virtual SpinFrame SetupReelSpinFrame(int iSetID)
		{
			int[] iPayWindowSize = iSetID < MathModel.PayLineConfigDataList.Count
				? MathModel.PayLineConfigDataList[iSetID].GetPayWindowSize()
				: MathModel.PayWindowSizes[iSetID];
			int[] iReelStops = MathModel.SetReelStops(iSetID);
			SpinFrame frame = new SpinFrame(iSetID, iReelStops, iPayWindowSize, IsDoingFreeSpins ? FrameTypes.FREE_SPINS : FrameTypes.BASE_GAME);
			MathModel.SetSymbolsInPayWindow(frame.FramePayWindow, iSetID, iReelStops);
			return frame;
		}

		/// <summary>
		/// Evaluates the pays of every reel spin frame.
		/// </summary>
		public virtual List<Frame> PayGenerator(List<Frame> framesIn)
		{
			foreach (Frame frame in framesIn)
			{
				SpinFrame spinFrame = frame as SpinFrame;
				if (spinFrame == null || Evaluator == null)
				{
					continue;
				}
				Evaluator.ClearLineLookups();
				Evaluator.SetPayoutDataFromMultiSource(spinFrame.ReelSetId);
				AttachPayDelegates(spinFrame);
				spinFrame.SetupResult();
				spinFrame.SymbolsInLineByIdLookup = Evaluator.GetSymbolsInLineByIdLookup();
				spinFrame.CountsAsSymbolInLineLookup = Evaluator.GetCountsAsSymbolInLineLookup();
			}
			return framesIn;
		}

		protected virtual void AttachPayDelegates(SpinFrame spinFrame)
		{
			spinFrame.AttachLinePayDelegate(Evaluator.EvaluateLinePays);
			spinFrame.AttachScatterPayDelegate(Evaluator.EvaluateScatterPays);
			spinFrame.AttachPatternPayDelegate(Evaluator.EvaluatePatternPays);
		}

		/// <summary>
		/// Games that can force a bonus result override this; the base keeps the current
		/// sequence.
		/// </summary>
		public virtual FrameSequence InterruptFrameSequence(InterruptData interruptData)
		{
			return FrameSequence_Primary;
		}
	}
}
