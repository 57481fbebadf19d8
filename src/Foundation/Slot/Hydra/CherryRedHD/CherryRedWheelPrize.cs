/*
 * Wheel prize holding credits, stop segment, free games and multiplier; the credits are also
 * passed to the PhantomPrize base as its prize value, and Clone rebuilds a prize from the stored
 * fields.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class CherryRedWheelPrize : PhantomPrize, IPrize<CherryRedWheelPrize>
    {
        #region variables
        private int _iCredits;
        private int _iStopSegment;
        private int _iFreeGames;
        private int _iMult;
        #endregion

        public CherryRedWheelPrize(int iCreditsIn, int iStopSegmentIn, int iFreeGamesIn, int iMultIn) : base(iCreditsIn)
        {
            _iCredits = iCreditsIn;
            _iStopSegment = iStopSegmentIn;
            _iFreeGames = iFreeGamesIn;
            _iMult = iMultIn;
        }

        #region properties
        /// <summary>
        /// Returns the base class's _iPrizeValue as a long, not the _iCredits field.
        /// </summary>
        public long iCredits
        {
            get { return _iPrizeValue; }
        }
        public int iStopSegment
        {
            get { return _iStopSegment; }
        }
        public int iFreeGames
        {
            get { return _iFreeGames; }
        }
        public int iMult
        {
            get { return _iMult; }
        }
        #endregion

        #region API
        /// <summary>
        /// Builds a new prize from the four stored constructor values, so a clone's credits come
        /// from _iCredits and go through the base constructor again.
        /// </summary>
        public CherryRedWheelPrize Clone()
        {
            return new CherryRedWheelPrize(_iCredits, _iStopSegment, _iFreeGames, _iMult);
        }
        #endregion
    }
}
