using System.Text;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One step of a spin's outcome (a reel spin, a free spin, a wheel or pick'em result …), as
	/// the math produced it and the interpreters play it back. FrameTypeId is one of FrameTypes.
	/// </summary>
	public class Frame
	{
		public Frame()
		{
			ReelSetId = -1;
			FrameTypeId = FrameTypes.NONE;
		}

		public int FrameTypeId { get; set; }

		/// <summary>
		/// The reel set this frame was spun on; -1 for frames without reels.
		/// </summary>
		public int ReelSetId { get; set; }

		/// <summary>
		/// The symbols that landed in the pay window; null for frames without reels.
		/// </summary>
		public PayWindow FramePayWindow { get; set; }

		/// <summary>
		/// The frame's total pay in credits per line bet.
		/// </summary>
		public long TotalPay { get; set; }

		/// <summary>
		/// True once the frame's result was replaced after it was generated (a cheat or a
		/// feature that changes the stops).
		/// </summary>
		public bool IsModified { get; protected set; }

		/// <summary>
		/// True when the player must choose before the frames after this one can play.
		/// </summary>
		public bool RequireUserChoice { get; set; }

		public virtual Frame Clone()
		{
			Frame clone = (Frame)MemberwiseClone();
			if (FramePayWindow != null)
			{
				clone.FramePayWindow = FramePayWindow.Clone();
			}
			return clone;
		}

		protected virtual string GetHeaderData(long iBetPerLine)
		{
			return string.Format("{0} Type:{1}, ReelSet:{2}, TotalPay:{3}", GetType().Name, FrameTypeId, ReelSetId, TotalPay * iBetPerLine);
		}

		/// <summary>
		/// Appends a readable line for this frame to stringBuilder and returns the whole text.
		/// </summary>
		public virtual string ToString(StringBuilder stringBuilder, long iBetPerLine)
		{
			stringBuilder.AppendFormat("[{0}]\n", GetHeaderData(iBetPerLine));
			return stringBuilder.ToString();
		}

		public override string ToString()
		{
			return ToString(new StringBuilder(), 1);
		}
	}
}
