/*
 * A wheel prize is a prize value plus an integer type, and its Clone copies both into a new
 * instance.
 */
namespace RENNOTIA.Foundation.Slot
{
    /*************************************************************************************/

    public class PhantomWheelPrize : PhantomPrize, IPrize<PhantomWheelPrize>
    {
        public PhantomWheelPrize(long iValueIn, int iTypeIn) : base(iValueIn)
        {
            _iPrizeType = iTypeIn;
        }

        /// <summary>
        /// Hides the base Clone with one that returns the derived type and keeps the type field in
        /// the copy.
        /// </summary>
        public virtual PhantomWheelPrize Clone()
        {
            return new PhantomWheelPrize(_iPrizeValue, _iPrizeType);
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
}
