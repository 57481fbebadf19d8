using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// All frames of one spin, in play order (the base spin, then the free spins and bonus frames
	/// it triggered), with their summed pay.
	/// </summary>
	public class FrameSequence
	{
		public FrameSequence()
		{
			Frames = new List<Frame>();
		}

		public FrameSequence(List<Frame> frames)
		{
			Frames = frames ?? new List<Frame>();
		}

		public List<Frame> Frames { get; set; }

		/// <summary>
		/// Sum of the frames' pays after AccumulatePays, in credits per line bet.
		/// </summary>
		public long TotalPay { get; set; }

		/// <summary>
		/// Adds every frame's pay to TotalPay; reel spins first total their own pay lists.
		/// Callers zero TotalPay first to recompute it.
		/// </summary>
		public void AccumulatePays()
		{
			foreach (Frame frame in Frames)
			{
				SpinFrame spinFrame = frame as SpinFrame;
				if (spinFrame != null)
				{
					spinFrame.AccumulatePays();
				}
				TotalPay += frame.TotalPay;
			}
		}

		/// <summary>
		/// A new list of the frames in which each frame that isMatch accepts is replaced by what
		/// replace makes of it; the sequence itself is not changed.
		/// </summary>
		public List<Frame> ReplaceResults(Predicate<Frame> isMatch, Func<Frame, Frame> replace)
		{
			List<Frame> frames = new List<Frame>(Frames.Count);
			foreach (Frame frame in Frames)
			{
				frames.Add(isMatch(frame) ? replace(frame) : frame);
			}
			return frames;
		}

		/// <summary>
		/// Deep copy: every frame is cloned.
		/// </summary>
		public FrameSequence Clone()
		{
			FrameSequence clone = new FrameSequence();
			foreach (Frame frame in Frames)
			{
				clone.Frames.Add(frame.Clone());
			}
			clone.TotalPay = TotalPay;
			return clone;
		}
	}
}
