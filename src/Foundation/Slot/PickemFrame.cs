/*
 * A frame carrying an optional pick'em prize list, whose text form adds one type and value line
 * per prize after the base frame text.
 */
using System.Text;

namespace RENNOTIA.Foundation.Slot
{
    public class PickemFrame : Frame
    {
        public PickemFrame()
        {
            Prizes = null;
            FrameTypeId = (int) EFrameTypes.PickemFrame;
        }

        public PhantomPickemPrizeList Prizes { get; set; }

        public override string ToString(StringBuilder stringBuilder, long iBetPerLine)
        {
            base.ToString(stringBuilder, iBetPerLine);

            if (Prizes != null)
            {
                // Rewinds before listing and again afterward, so printing leaves the cursor at the
                // start wherever picks had reached.
                Prizes.Reset();
                while (Prizes.HasNext())
                {
                    PhantomPickemPrize iPrize = Prizes.GetNext();
                    stringBuilder.AppendFormat("[Prize Data]: Type:{0} Value:{1}\n", iPrize.iPrizeType, iPrize.iPrizeValue);
                }
                Prizes.Reset();
            }

            return stringBuilder.ToString();
        }
    }
}
