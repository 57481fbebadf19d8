/*
 * Stores one game-in-game bonus: an active flag, three reel stops, a dragon flag and a mid
 * position. Only the reel stops depend on the active flag. While the data is inactive, SetReelStop
 * does nothing and GetReelStop returns -1, so SetIsActive(true) must come before stops are stored
 * or read.
 */
using SimpleJSON;
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons
{
    public class BlazingDragonsGIGBonusData
    {

        private bool bIsActive;
        private int[] iReelStops;
        private bool bDragon;

        private PhantomPoint pMid;



        public BlazingDragonsGIGBonusData()
        {
            iReelStops = new int[3];
        }

        public void SetIsActive(bool bStatus)
        {
            // Turning the flag off does not clear the stored stops, so reactivating returns the
            // earlier values.
            bIsActive = bStatus;
        }

        public bool GetIsActive()
        {
            return bIsActive;
        }

        public void SetReelStop(int iReelId, int iReelStop)
        {
            if (bIsActive)
            {
                // An iReelId outside 0–2 throws IndexOutOfRangeException, because the array holds
                // three stops.
                iReelStops[iReelId] = iReelStop;
            }
        }

        public int GetReelStop(int iReelId)
        {
            if (bIsActive)
            {
                return iReelStops[iReelId];
            }

            return -1;
        }

        public void SetIsDragon(bool bStatus)
        {
            bDragon = bStatus;
        }

        public bool GetIsDragon()
        {
            return bDragon;
        }

        public void SetSetMidPosition(PhantomPoint pMidParam)
        {
            pMid = pMidParam;
        }

        public PhantomPoint GetSetMidPosition()
        {
            return pMid;
        }
    }
}
