/*
 * 
 * Typed storage model for an In-Game bonus configuration.
 * 
 */

using UnityEngine;



namespace RENNOTIA.Foundation.Slot.Hydra.GoldenPharaoh
{
    /// <summary>
    /// Holds one in-game bonus state: an active flag, a dragon flag, three reel stops and a mid
    /// position. Reel stops are stored and read only while the active flag is set.
    /// </summary>
    public class GoldenPharaohGIGBonusData
    {
    #region - Private Variables -

        private bool bIsActive;
        private bool bDragon;
        private int[]           iReelStops;
        private PhantomPoint    pMid;

    #endregion

        public GoldenPharaohGIGBonusData()
        {
            // The array has three entries, so reel ids 0 to 2 are valid. While the flag is active,
            // any other id throws IndexOutOfRangeException.
            iReelStops = new int[3];
        }

    #region - Public Methods -

        public void SetIsActive( bool bStatus )
        {
            bIsActive = bStatus;
        }

        public bool GetIsActive()
        {
            return bIsActive;
        }

        public void SetReelStop( int iReelId, int iReelStop)
        {
            // While the flag is inactive, writes are silently dropped, so call SetIsActive(true)
            // before SetReelStop.
            if ( bIsActive )
                iReelStops[iReelId] = iReelStop;
        }

        public int GetReelStop( int iReelId )
        {
            // -1 means "no stop" while the flag is inactive. Deactivating does not clear the
            // array, so stored stops come back once the flag is set again.
            if ( bIsActive )
                return iReelStops[iReelId];
            else
                return -1;
        }

        public void SetIsDragon( bool bStatus )
        {
            bDragon = bStatus;
        }

        public bool GetIsDragon()
        {
            return bDragon;
        }

        public void SetSetMidPosition( PhantomPoint pMidParam )
        {
            pMid = pMidParam;
        }

        public PhantomPoint GetSetMidPosition()
        {
            return pMid;
        }

    #endregion

    }
}
