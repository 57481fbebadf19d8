/*
 * A SpinFrame that also carries the count of remaining free spins. The count is copied by Clone
 * and appended to the header text. Clone gives the copy its own reel stops array and a cloned pay
 * window, rebuilding the pay window sizes from the window itself.
 */
using System.Text;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel spin played as a free spin; FreeSpinsRemaining counts the free spins still to come
	/// after this one.
	/// </summary>
	public class FreeSpinFrame : SpinFrame
	{
		public FreeSpinFrame(int iReelSetId, int[] iReelStops, int[] iPayWindowSize, int iFrameType, int iFreeSpinsRemaining, int iPaylineCount = 0, long lFeatureBet = 0, bool bScatterUsesFeature = false)
			: base(iReelSetId, iReelStops, iPayWindowSize, iFrameType, iPaylineCount, lFeatureBet, bScatterUsesFeature)
		{
			FreeSpinsRemaining = iFreeSpinsRemaining;
		}

		public int FreeSpinsRemaining { get; set; }

		public override Frame Clone()
		{
			// Reel stops are passed as null here and copied below as a separate array, so the
			// clone never shares the array.
			FreeSpinFrame clone = new FreeSpinFrame(ReelSetId, null, FramePayWindow == null ? new int[0] : PayWindowSizeOf(FramePayWindow), FrameTypeId, FreeSpinsRemaining, PaylineCount, FeatureBet, ScatterUsesFeature);
			if (ReelStops != null)
			{
				clone.ReelStops = (int[])ReelStops.Clone();
			}
			clone.FramePayWindow = FramePayWindow == null ? null : FramePayWindow.Clone();
			clone.TotalPay = TotalPay;
			clone.MysteryReplacementSymbolIDs = MysteryReplacementSymbolIDs;
			// Pays are copied only after the pay window and total pay have been set on the clone.
			GetPaysForClone(clone);
			return clone;
		}

		protected override string GetHeaderData(long iBetPerLine)
		{
			return string.Format("{0}, FreeSpinsRemaining:{1}", base.GetHeaderData(iBetPerLine), FreeSpinsRemaining);
		}

		private static int[] PayWindowSizeOf(PayWindow payWindow)
		{
			int[] sizes = new int[payWindow.Window.Length];
			for (int i = 0; i < sizes.Length; i++)
			{
				// One entry per reel holding its row count; for example, five reels of three rows
				// give {3,3,3,3,3}.
				sizes[i] = payWindow.Window[i].Length;
			}
			return sizes;
		}
	}
}
