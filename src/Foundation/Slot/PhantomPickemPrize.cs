/*
 * Defines a pick'em prize as a value plus a type, and a list of them whose clone copies every
 * prize.
 */
namespace RENNOTIA.Foundation.Slot
{
    /*************************************************************************************/

    public class PhantomPickemPrize : PhantomPrize, IPrize<PhantomPickemPrize>
    {
        // Prize value of a pick whose prize is told by its type alone.
        public const int Mystery = 0;

        public PhantomPickemPrize(long iValueIn, int iTypeIn)
            : base(iValueIn)
        {
            _iPrizeType = iTypeIn;
        }

        public virtual PhantomPickemPrize Clone()
        {
            return new PhantomPickemPrize(_iPrizeValue, _iPrizeType);
        }

        /// <summary>
        /// Two prizes are equal only when both value and type match; pickemPrize must not be null.
        /// </summary>
        public bool IsEqual(PhantomPickemPrize pickemPrize)
        {
            return pickemPrize.iPrizeValue == _iPrizeValue && pickemPrize.iPrizeType == _iPrizeType;
        }

        public int iPrizeType
        {
            get
            {
                return _iPrizeType;
            }
        }

        protected int _iPrizeType;
    }


    /*************************************************************************************/

    public class PhantomPickemPrizeList : PhantomPrizeList<PhantomPickemPrize>
    {
        public PhantomPickemPrizeList()
            : base()
        {
        }

        /// <summary>
        /// Appends straight to the backing list, so unlike the base Add this adds even after
        /// HardenList.
        /// </summary>
        public override void Add(PhantomPickemPrize iPrize)
        {
            this._prizes.Add(iPrize);
        }

        /// <summary>
        /// The int value widens to long and the modifier becomes the prize type.
        /// </summary>
        public void AddPrize(int iPrizeValue, int iPrizeModifier)
        {
            PhantomPickemPrize iPrize = new PhantomPickemPrize(iPrizeValue, iPrizeModifier);
            Add(iPrize);
        }

        /// <summary>
        /// Each prize is cloned into a fresh list, whose pick cursor starts at zero; the hardened
        /// flag is not carried over.
        /// </summary>
        public PhantomPickemPrizeList Clone()
        {
            PhantomPickemPrizeList prizeList_Out = new PhantomPickemPrizeList();

            foreach (PhantomPickemPrize iPrize in this._prizes)
            {	
                prizeList_Out.Add(iPrize.Clone());
            }

            return prizeList_Out;
        }
    }
}
