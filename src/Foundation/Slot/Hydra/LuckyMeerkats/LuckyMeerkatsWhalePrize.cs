using System.Text;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats {
    /// <summary>
    /// currently created only for use in the pickem.
    /// </summary>
    public class LuckyMeerkatsWhalePrize : LuckyMeerkatsPrize {

        /// <summary>
        /// Copied in Clone, so every clone owns its own pick list.
        /// </summary>
        public PhantomPickemPrizeList prizes_WhalePickList;

        public LuckyMeerkatsWhalePrize() {

        }

        public override LuckyMeerkatsPrize Clone() {

            return new LuckyMeerkatsWhalePrize() {
                iDestinationBurrowType = this.iDestinationBurrowType,
                iBounces = this.iBounces,
                prizes_WhalePickList = prizes_WhalePickList.Clone(),
            };

        }

        /// <summary>
        /// Walks the pick list with GetNext and always calls Reset afterwards, so printing leaves
        /// the list back at its start for the next reader.
        /// </summary>
        public override string ToString() {
            int count; 

            StringBuilder sb = new StringBuilder(" Credits:");
            for (count = 0; count < prizes_WhalePickList.prizes.Count; count++) {

                PhantomPickemPrize nextPrize = prizes_WhalePickList.GetNext();
                sb.Append(" " + nextPrize.iPrizeValue);

                // A prize with type 0 ends the listing early, so later entries are not printed.
                if (nextPrize.iPrizeType == 0) {
                    break;
                }
            }
            prizes_WhalePickList.Reset();
            return base.ToString() + sb;

        }

    }
}
