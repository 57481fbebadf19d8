using RENNOTIA.Foundation.Slot.Hydra.Utility;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon
{
    /// <summary>
    /// Stores information about a pick up prize: how much credit the prize is worth, what reel configuration it corresponds to, etc.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]

    public class QuickHitUltraPaysSunDragonPrize : PhantomPickemPrize, IPrize<QuickHitUltraPaysSunDragonPrize>
    {
        /// <summary>
        /// This array reference is shared by clones and not copied.
        /// </summary>
        int[] _reelConfiguration; // The reel heights
        /// <summary>
        /// Initializes a new PickUp.
        /// </summary>
        /// <param name="_reelConfig">The reel heights for this pick up</param>
        /// <param name="iPickemPrizeIn">The amount in credits this pick up is worth.</param>
        /// <param name="iTypeIn">What type this particular pick up is (used to set the client's reels)</param>
        public QuickHitUltraPaysSunDragonPrize(int[] _reelConfig, long iPickemPrizeIn, int iTypeIn) : base(iPickemPrizeIn, iTypeIn)
        {
            _reelConfiguration = _reelConfig;
        }

        // When we're dealing with an object that needs multiple configurations
        public int[] ReelConfiguration
        {
            get
            {
                return _reelConfiguration;
            }
        }

        /// <summary>
        /// Clones share the same reel configuration array, so changing one clone's heights changes
        /// all of them.
        /// </summary>
        public QuickHitUltraPaysSunDragonPrize Clone()
        {
            return new QuickHitUltraPaysSunDragonPrize(this.ReelConfiguration, this.iPrizeValue, this._iPrizeType);
        }
    } // class QuickHitUltraPaysSunDragonPrize
}
