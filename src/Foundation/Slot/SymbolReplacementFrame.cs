/*
 * Describes a frame of type 7 that carries a symbol ID and a list of reel and row positions. Its
 * text form adds the symbol ID to the header and writes one line per position.
 */
using System.Text;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	public class SymbolReplacementFrame : Frame
	{
        public List<SlotSymbolPosition> SymbolPositions { get; set; }
        public int SymbolID { get; set; }

		public SymbolReplacementFrame() {
			// SymbolID is -1 and the list is null until a caller sets them; with a null list no
			// position lines are written.
			SymbolID = -1;
			SymbolPositions = null;
			FrameTypeId = 7;
		}

		protected override string GetHeaderData(long iBetPerLine) {
			return string.Format("{0}, SymbolID={1}", base.GetHeaderData(iBetPerLine), SymbolID);
		}

        public override string ToString(StringBuilder stringBuilder, long iBetPerLine)
        {
            base.ToString(stringBuilder, iBetPerLine);
            if (SymbolPositions != null)
            {
                foreach (var SymbolPosition in SymbolPositions)
                {
                    stringBuilder.AppendFormat("[Symbol Position Data]: Reel={0} Row={1}\n", SymbolPosition.reel, SymbolPosition.row );
                }
            }
            return stringBuilder.ToString();
        }
	}
}
