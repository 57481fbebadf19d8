/*
 * Holds one wheel result: credits, stop segment, free games and multiplier. All four are set once
 * in the constructor and exposed read-only, and Clone builds a new prize from the same four
 * values.
 */
using MathEngine.Operators;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FiftiesSeriesDriveIn
{
    public class FiftiesSeriesDriveInWheelPrize : PhantomPrize, IPrize<FiftiesSeriesDriveInWheelPrize>
    {
        // Properties Set through constructor
        private int _iCredits;
        private int _iStopSegment;
        private int _iFreeGames;
        private int _iMult;

        // Constructor
        public FiftiesSeriesDriveInWheelPrize(int iCreditsIn, int iStopSegmentIn, int iFreeGamesIn, int iMultIn)
            : base(iCreditsIn)
        {
            _iCredits = iCreditsIn;
            _iStopSegment = iStopSegmentIn;
            _iFreeGames = iFreeGamesIn;
            _iMult = iMultIn;
        }

        public long iCredits
        {
            // Reads _iPrizeValue from the PhantomPrize base, not _iCredits; the constructor passes
            // the same credit value to the base.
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

        public FiftiesSeriesDriveInWheelPrize Clone()
        {
            return new FiftiesSeriesDriveInWheelPrize(_iCredits, _iStopSegment, _iFreeGames, _iMult);
        }
    }
}
