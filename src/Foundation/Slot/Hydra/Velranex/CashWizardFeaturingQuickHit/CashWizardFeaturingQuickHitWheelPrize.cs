using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashWizardFeaturingQuickHit
{
    /// <summary>
    /// Concrete class that implements the IPrize interface for the wheel in Cash Wizard using classes from Hydra framework
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class CashWizardFeaturingQuickHitWheelPrize : PhantomPrize, IPrize<CashWizardFeaturingQuickHitWheelPrize>
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only, so a prize's segment never changes
        /// after it is built.
        /// </summary>
        private int _iWheelSegment;                 // The segment on the wheel

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iWheelSegmentIn">The PaySegment value provided by Rest Server</param>
        /// <param name="iPrizeIn">The prize amount associated with the segment</param>
        public CashWizardFeaturingQuickHitWheelPrize(int iWheelSegmentIn, long iPrizeIn)
            : base(iPrizeIn)
        {
            // The prize amount goes to the PhantomPrize base; only the segment is kept here.
            _iWheelSegment = iWheelSegmentIn;
        }

        /// <summary>
        /// The actual wheel segment for this prize
        /// </summary>
        public int iWheelSegment
        {
            get { return _iWheelSegment; }
        }

        /// <summary>
        /// Clone the instance
        /// </summary>
        public CashWizardFeaturingQuickHitWheelPrize Clone()
        {
            // A copy is built from the segment and the base prize value, so later changes to
            // either object do not reach the other.
            return new CashWizardFeaturingQuickHitWheelPrize(iWheelSegment, iPrizeValue);
        }
    }
}
