/*
 * Read-only holder for one wheel result: the base prize value, the main and multiplier wheel stop
 * indices, the prize landed on each wheel, and the value and prize-type tables for the wheels. The
 * constructor and Clone keep the passed arrays as references, so a clone shares its arrays with
 * the original and a change to one array shows in both.
 */
using MathLoaderSDK;
using PhantomSlots;
using RENNOTIA.Core;
using RENNOTIA.Core.Singular;
using RENNOTIA.Foundation.Core.Prize;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonKingOfPop
{
    public class MichaelJacksonKingOfPopWheelPrize : PhantomPrize, IPrize<MichaelJacksonKingOfPopWheelPrize>
    {
		private int _iNextMainWheelStop;
		private int _iNextMultiplierWheelStop;
		private int _iMainWheelPrizeValue;
		private int _iMainWheelPrizeType;
		private int _iMultiplierWheelPrize;

	    private int[] _iMainWheelPrizeValues;
		/// <summary>
		/// Stored and passed on by Clone, but it has no public getter.
		/// </summary>
		private int[] _iMainWheelPrizeTypes;
	    private int[] _iMultiplierWheelValues;

		/// <summary>
		/// Arguments map in order onto the fields; the long value goes to the base prize.
		/// </summary>
		public MichaelJacksonKingOfPopWheelPrize (long iValueIn,
			int iMainStop,
			int iMultiplierStop,
			int iMainPrize,
			int iMainPrizeType,
			int iMultiplierPrize,
		    int[] iMainWheelValues,
			int[] iMainWheelPrizeTypes,
            int[] iMultiplierWheelValues) : base(iValueIn)
	    {
		    _iNextMainWheelStop = iMainStop;
		    _iNextMultiplierWheelStop = iMultiplierStop;
		    _iMainWheelPrizeValue = iMainPrize;
		    _iMainWheelPrizeType = iMainPrizeType;
		    _iMultiplierWheelPrize = iMultiplierPrize;

		    _iMainWheelPrizeValues = iMainWheelValues;
		    _iMainWheelPrizeTypes = iMainWheelPrizeTypes;
            _iMultiplierWheelValues = iMultiplierWheelValues;
	    }

		public int iNextMainWheelStop { get { return _iNextMainWheelStop; } }
		public int iNextMultiplierWheelStop { get { return _iNextMultiplierWheelStop; } }
		public int iMainWheelPrizeValue { get { return _iMainWheelPrizeValue; } }
	    public int iMainWheelPrizeType { get { return _iMainWheelPrizeType; } }
		public int iMultiplierWheelPrize { get { return _iMultiplierWheelPrize; } }
	    public int[] iMainWheelPrizeValues { get { return _iMainWheelPrizeValues; } }
	    public int[] iMultiplierWheelValues { get { return _iMultiplierWheelValues; } }

        /// <summary>
        /// Builds a new instance from the same scalar values and the same array references, so only
        /// the wrapper is new.
        /// </summary>
        public MichaelJacksonKingOfPopWheelPrize Clone()
		{
			return new MichaelJacksonKingOfPopWheelPrize( _iPrizeValue, _iNextMainWheelStop, _iNextMultiplierWheelStop, _iMainWheelPrizeValue, _iMainWheelPrizeType, _iMultiplierWheelPrize,
				_iMainWheelPrizeValues, _iMainWheelPrizeTypes, _iMultiplierWheelValues);
		}
    }
}
