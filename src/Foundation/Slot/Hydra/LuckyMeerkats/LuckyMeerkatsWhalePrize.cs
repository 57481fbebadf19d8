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
        /// Walks a copy of the pick list with GetNext from its start, so printing leaves
        /// the cursor of the shared list untouched.
        /// </summary>
        public override string ToString() {
            int count; 

            StringBuilder sb = new StringBuilder(" Credits:");
            PhantomPickemPrizeList printList = prizes_WhalePickList.Clone();
            for (count = 0; count < printList.prizes.Count; count++) {

                PhantomPickemPrize nextPrize = printList.GetNext();
                sb.Append(" " + nextPrize.iPrizeValue);

                // A prize with type 0 ends the listing early, so later entries are not printed.
                if (nextPrize.iPrizeType == 0) {
                    break;
                }
            }
            return base.ToString() + sb;

        }

    }
}
