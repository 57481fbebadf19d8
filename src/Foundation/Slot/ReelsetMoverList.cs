/*
 * Holds reel set movers and advances them together each Update; finished movers are removed only
 * when RemoveFinishedMoves is called.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Reel set movers run together. With insta-spins every move ends at once.
    /// </summary>
    public class ReelsetMoverList
    {
        private readonly bool bInstaSpinsEnabled;
        private readonly List<ReelsetMover> pList_Movers = new List<ReelsetMover>();

        public ReelsetMoverList(bool bInstaSpinsEnabled)
        {
            this.bInstaSpinsEnabled = bInstaSpinsEnabled;
        }

        public void AddMover(ReelsetMover mover)
        {
            pList_Movers.Add(mover);
        }

        public void Update()
        {
            foreach (ReelsetMover mover in pList_Movers)
            {
                if (bInstaSpinsEnabled)
                {
                    // With insta-spins every mover is started again with zero arguments before
                    // each of its updates.
                    mover.Start(0f, 0f);
                }
                mover.Update();
            }
        }

        public void RemoveFinishedMoves()
        {
            // Removes every mover whose IsFinished is true.
            pList_Movers.RemoveAll(m => m.IsFinished);
        }
    }
}
