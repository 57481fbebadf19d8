namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// What one spin of a slot reports to analytics: for every reel set, reel and sub-reel the
    /// stop the reel landed on, whether the spin was a free spin, and whether its bet was clean
    /// (the anti-cheat trackers found nothing changed behind the game's back).
    /// </summary>
    public class HydraSlotAnalytics
    {
        private int[][][] iReelStops;

        public HydraSlotAnalytics(int iNumReelSets)
        {
            iReelStops = new int[iNumReelSets][][];
            IsSpinClean = true;
        }

        public bool IsSpinClean { get; private set; }
        public bool IsFreeSpin { get; private set; }

        public void InitReelCountAtSetID(int iSetID, int iNumReels)
        {
            iReelStops[iSetID] = new int[iNumReels][];
        }

        public void InitSubreelCountForReelAtSetID(int iSetID, int iReelID, int iNumSubreels)
        {
            iReelStops[iSetID][iReelID] = new int[iNumSubreels];
        }

        public void SetReelstopIndexThisSpin(int iSetID, int iReelID, int iSubReelID, int iReelStop)
        {
            iReelStops[iSetID][iReelID][iSubReelID] = iReelStop;
        }

        public int GetReelstopIndexThisSpin(int iSetID, int iReelID, int iSubReelID)
        {
            return iReelStops[iSetID][iReelID][iSubReelID];
        }

        /// <summary>
        /// A spin stays clean only while every check reports clean.
        /// </summary>
        public void RecordIsSpinClean(bool bIsClean)
        {
            IsSpinClean = IsSpinClean && bIsClean;
        }

        /// <summary>
        /// Starts a new spin: clean again, with the stops of the last spin kept until set.
        /// </summary>
        public void Reset(bool bIsFreeSpin)
        {
            IsFreeSpin = bIsFreeSpin;
            IsSpinClean = true;
        }

        /// <summary>
        /// Forgets the stops recorded so far.
        /// </summary>
        public void ClearRetainedData()
        {
            foreach (int[][] set in iReelStops)
            {
                if (set == null)
                {
                    continue;
                }
                foreach (int[] reel in set)
                {
                    if (reel != null)
                    {
                        System.Array.Clear(reel, 0, reel.Length);
                    }
                }
            }
        }

        public void DeInitSlotAnalytics()
        {
            iReelStops = new int[iReelStops.Length][][];
        }

        /// <summary>
        /// A copy that later spins do not change (what the spin's analytics event carries).
        /// </summary>
        public HydraSlotAnalytics Clone()
        {
            HydraSlotAnalytics copy = new HydraSlotAnalytics(iReelStops.Length);
            copy.IsSpinClean = IsSpinClean;
            copy.IsFreeSpin = IsFreeSpin;
            for (int s = 0; s < iReelStops.Length; s++)
            {
                if (iReelStops[s] == null)
                {
                    continue;
                }
                copy.iReelStops[s] = new int[iReelStops[s].Length][];
                for (int r = 0; r < iReelStops[s].Length; r++)
                {
                    copy.iReelStops[s][r] = iReelStops[s][r] == null ? null : (int[])iReelStops[s][r].Clone();
                }
            }
            return copy;
        }
    }
}
