/*
 * Describes a frame of type 4 that holds a wheel stop and its prizes; the text form adds the stop
 * to the header and writes one line per prize.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RENNOTIA.Foundation.Slot
{
	public class WheelFrame : Frame {
		public List<PhantomWheelPrize> Prizes { get; set; }
		public int WheelStop { get; set; }
		
		public WheelFrame() {
			// WheelStop stays -1 until set, and a null prize list writes no prize lines.
			WheelStop = -1;
			Prizes = null;
			FrameTypeId = 4;
		}
		
		protected override string GetHeaderData(long iBetPerLine) {
			return string.Format("{0}, WheelStop:{1}", base.GetHeaderData(iBetPerLine), WheelStop);
		}
		
		public override string ToString(StringBuilder stringBuilder, long iBetPerLine) {
			base.ToString(stringBuilder, iBetPerLine);
			if (Prizes != null) {
				foreach(PhantomWheelPrize wheelPrize in Prizes) {
					stringBuilder.AppendFormat("[Wheel Prize Data]: Type:{0} Value:{1}\n", wheelPrize.iPrizeType, wheelPrize.iPrizeValue);
				}
			}
			return stringBuilder.ToString();
		}
	}
}
