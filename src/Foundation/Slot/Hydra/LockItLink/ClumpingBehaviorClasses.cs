/*
 * Three strategies that pull separate groups of cells into one container and record, for each
 * cell, where it was and where it goes, for animating the move. ClumpTowardsCellContainerBehavior
 * anchors on the first group that overlaps a pivot group, or else moves the nearest group onto the
 * pivot; ClumpTowardsLargestContainerBehavior anchors on the single largest group and gives up on
 * a tie. Both then move each remaining group in list order to sit one column beside the growing
 * result. ClumpingBehaviorWithFallbacks tries strategies in turn until one returns a result
 * container.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
    //the output of the the following methods is what we use to animate each cell moving

    public class ClumpTowardsCellContainerBehavior : IClumpingBehavior
    {
        /// <summary>
        /// Target group; it is only read here.
        /// </summary>
        CellContainer clumpPivotContainer;

        public ClumpTowardsCellContainerBehavior(CellContainer containerToClumpTowards)
        {
            clumpPivotContainer = containerToClumpTowards;
        }

        /// <summary>
        /// Three phases: pick an anchor that overlaps the pivot; failing that, move the nearest
        /// group onto the pivot; then attach every non-empty group left beside the result. Groups
        /// used as the anchor are cleared in the caller's list, but groups attached in the last
        /// phase are not.
        /// </summary>
        public ClumpingReport ClumpCells(List<CellContainer> cells)
        {
            ClumpingReport report               = new ClumpingReport();
            CellContainer containerToWorkWith   = null;
            CellContainer resultContainer       = null;
            CellDistance  smallestDistance      = null;
            CellDistance  minDistanceToTarget   = null;

            foreach (CellContainer container in cells){
                foreach (Cell cell in clumpPivotContainer.Cells){
                    // The resultContainer check stops later overlapping groups from becoming
                    // anchors; break leaves only the inner pivot loop, so the outer loop keeps
                    // running but does nothing more here.
                    if(resultContainer == null && container.ContainsCell(cell)){
                        resultContainer = container.Clone();
                        foreach(Cell resultCell in resultContainer.Cells){
                            // Anchor cells are recorded as moving onto themselves, so the report
                            // still lists them.
                            report.AddMovedCell(resultCell, resultCell);
                        }
                        // Clearing the anchor's source is what makes the later loop skip it;
                        // only the first overlapping container becomes the anchor.
                        container.Clear();
                        break;
                    }
                }
            }

            if(resultContainer == null){
                //find the container that wants to clump the closest to our clumping goal.
                foreach (CellContainer container in cells)
                {
                    // The offset runs from the group's nearest cell to the pivot's nearest cell,
                    // so the move lands that cell on the pivot cell itself. Example: pivot (1,1),
                    // nearest group cell (4,2) gives (-3,-1), which moves (4,2) to (1,1).
                    minDistanceToTarget = clumpPivotContainer.GetMinimumDistanceToContainer(container);
                    if (smallestDistance == null)
                    {
                        smallestDistance = minDistanceToTarget;
                        containerToWorkWith = container;
                    }
                    else
                    {
                        // Strict comparison, so on a tie the earlier group in the list is kept.
                        if (minDistanceToTarget.IsSmallerThan(smallestDistance))
                        {
                            containerToWorkWith = container;
                            smallestDistance = minDistanceToTarget;
                        }
                    }
                }

                //if there are no containers, no clumping is done.
                if (containerToWorkWith != null){
                    resultContainer = containerToWorkWith.MoveAllCellsOverDistance(smallestDistance);
                    // MoveAllCellsOverDistance keeps cell order, so index i pairs each original
                    // cell with its moved copy.
                    for(int i = 0; i < containerToWorkWith.CellCount; i++){
                        report.AddMovedCell(containerToWorkWith.Cells[i], resultContainer.Cells[i]);
                    }
                    // Emptied so the final loop skips it.
                    containerToWorkWith.Clear();
                }
            }

            // Only an empty input list reaches here without a result; the report then has no
            // result container and counts as failed.
            if(resultContainer == null){
                return report;
            }
            //combine our remaining translated containers as close as possible to our clump goal
            foreach (CellContainer container in cells)
            {
                if (!container.IsEmpty()){
                    // Each group is placed relative to the result as it has grown so far, so list
                    // order shapes the final clump.
                    smallestDistance = resultContainer.GetMinimumAdjacentDistanceToContainer(container);
                    containerToWorkWith = container.MoveAllCellsOverDistance(smallestDistance);

                    for(int i = 0; i < containerToWorkWith.CellCount; i++){
                        // Pairs by index, recording the group's original cells as old positions.
                        report.AddMovedCell(container.Cells[i], containerToWorkWith.Cells[i]);
                    }

                    // A moved cell landing on coordinates already in the result is not added
                    // again, although the report still lists its move.
                    resultContainer.Consume(containerToWorkWith);
                }
            }

            report.ResultContainer = resultContainer;
            return report;
        }
    }



    public class ClumpTowardsLargestContainerBehavior : IClumpingBehavior
    {
        public ClumpTowardsLargestContainerBehavior()
        { }

        /// <summary>
        /// Fails, returning an empty report, when the list is empty or when two or more groups
        /// share the largest size. Example: sizes 4, 2, 1 anchor on index 0; sizes 3, 3, 1 fail.
        /// </summary>
        public ClumpingReport ClumpCells(List<CellContainer> cells)
        {
            int indexOfLargestContainer = 0;

            if (cells.Count == 0)
            {
                return new ClumpingReport();
            }

            //find the largest container, and if we have anything else that has the same amount we always quit without touching anything.
            for (int i = 1; i < cells.Count; i++)
            {
                // Strict comparison keeps the first group of the largest size; the next loop then
                // fails the whole clump if any other group matches it.
                if (cells[i].CellCount > cells[indexOfLargestContainer].CellCount)
                {
                    indexOfLargestContainer = i;
                }
            }

            //if there are multiple containers with the same number of CellCount
            //we will just return an empty report, which will tell the calling method no clumping was processed. 
            for (int i = 0; i < cells.Count; i++)
            {
                if (i != indexOfLargestContainer && cells[i].CellCount == cells[indexOfLargestContainer].CellCount)
                {
                    return new ClumpingReport();
                }
            }

            // The result starts as a copy of the largest group; unlike the pivot behavior, no
            // input group is cleared.
            CellContainer newContainer = cells[indexOfLargestContainer].Clone();
            CellContainer temporaryContainer;
            ClumpingReport report = new ClumpingReport();
            CellDistance min;

            foreach(Cell cell in cells[indexOfLargestContainer].Cells){
                report.AddMovedCell(cell, cell);
            }

            for (int i = 0; i < cells.Count; i++)
            {
                if (i != indexOfLargestContainer)
                {
                    // Each other group is placed one column from the nearest cell of the result as
                    // it stands, so list order shapes the result.
                    min = newContainer.GetMinimumAdjacentDistanceToContainer(cells[i]);
                    temporaryContainer = cells[i].MoveAllCellsOverDistance(min);

                    for(int j = 0; j < temporaryContainer.CellCount; j++){
                        report.AddMovedCell(cells[i].Cells[j], temporaryContainer.Cells[j]);
                    }

                    newContainer.Consume(temporaryContainer);
                }
            }

            report.ResultContainer = newContainer;
            return report;
        }
    }



    /// <summary>
    /// Ordered chain of strategies; the one given to the constructor is always tried first.
    /// </summary>
    public class ClumpingBehaviorWithFallbacks : IClumpingBehavior
    {
        List<IClumpingBehavior> clumpingBehaviors;

        public ClumpingBehaviorWithFallbacks(IClumpingBehavior initialMethod)
        {
            clumpingBehaviors = new List<IClumpingBehavior>();
            clumpingBehaviors.Add(initialMethod);
        }

        public void AddFallbackMethod(IClumpingBehavior method)
        {
            clumpingBehaviors.Add(method);
        }

        public ClumpingReport ClumpCells(List<CellContainer> cells)
        {
            ClumpingReport report = new ClumpingReport();

            int i = 0;
            // The first strategy always runs, and each later one only if the one before failed.
            // The report returned is the last one made, failed or not, and every strategy gets the
            // same list, so groups cleared by an earlier strategy stay cleared for later ones.
            do
            {
                report = clumpingBehaviors[i].ClumpCells(cells);
                i++;
            }
            while (report.ClumpFailed && i < clumpingBehaviors.Count);

            return report;
        }
    }
}
