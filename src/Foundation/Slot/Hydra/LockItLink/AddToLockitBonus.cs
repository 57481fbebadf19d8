/*
 * Pulls newly found lock-it cell groups from a grid source, adds them to the lock-it grid and runs
 * the bonus that animates them. When the grid's main clump is empty, only the single busiest row
 * of new cells is kept, and only if it reaches the required count; otherwise nothing is added. The
 * expected order is CheckForAndAddNewLockitCells, then AddAddToLockitBonusToQueue (which queues
 * only if the grid has new cells), InitAddToLockitBonus to start the visuals, and
 * UpdateAddToLockitBonus polled until the visuals finish, when the grid is consolidated and the
 * bonus ended. Setting Subscriber subscribes it at once, and OnDestroy unsubscribes it.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
    public class AddToLockitBonus
    {
        INotificationSubscriber checkForGridUpdateSubscriber;
        LockitGrid lockitGrid;
        ILockitGridSource lockitGridSource;
        BonusInformation lockitBonusInfo;
        IBonusController bonusController;
        ILockitBonusVisuals lockitBonusVisuals;
        /// <summary>
        /// Minimum number of new cells in one row needed before the first lock-it game starts.
        /// </summary>
        int iInitialCellCountNeeded;

        public AddToLockitBonus(ILockitGridSource source, LockitGrid grid, BonusInformation bonusInfo, IBonusController controller, ILockitBonusVisuals visuals, int iMinInitialCellCount)
        {
            lockitGridSource = source;
            lockitGrid = grid;
            lockitBonusInfo = bonusInfo;
            bonusController = controller;
            lockitBonusVisuals = visuals;
            iInitialCellCountNeeded = iMinInitialCellCount;
        }

        /// <summary>
        /// Subscribes as soon as it is set; OnDestroy calls Unsubscribe on this value, so it must
        /// be set before OnDestroy runs.
        /// </summary>
        public INotificationSubscriber Subscriber
        {
            set
            { 
                checkForGridUpdateSubscriber = value;
                checkForGridUpdateSubscriber.Subscribe(); 
            }
        }
        
        public void CheckForAndAddNewLockitCells()
        {
            // The grid's current cells are passed in so the source can leave out positions that
            // are already locked.
            List<CellContainer> newcontainers = lockitGridSource.GetNewCells(lockitGrid.CurrentCells);

            //if this is the very first lockit bonus
            if (lockitGrid.MainClump.IsEmpty())
            {
                //we don't want to trigger a lockit game unless we have the correct number of cells in that first game
                int iTriggeringRow = ShouldTriggerLockIt(newcontainers);
                // -1 means no row reached the minimum, so every new group is dropped and the grid
                // is left unchanged.
                if (iTriggeringRow == -1)
                {
                    newcontainers.Clear();
                }
                else
                {
                    RemoveNonTriggeringCells(newcontainers, iTriggeringRow);
                }
            }

            if (newcontainers.Count > 0)
            {
                lockitGrid.AddNewCells(newcontainers);
            }
        }

        /// <summary>
        /// Counts new cells per row across all groups, picks the row with the highest count, and
        /// returns it only if that count reaches iInitialCellCountNeeded. Example: counts {row 1:
        /// 3, row 2: 1} return 1 with a minimum of 3 and -1 with a minimum of 4. On a tie, the row
        /// met first while enumerating the dictionary keys is kept.
        /// </summary>
        private int ShouldTriggerLockIt(List<CellContainer> containers)
        {
            int iTriggeringRow = -1;

            // With no groups there is no row to choose.
            if (containers.Count == 0)
            {
                return -1;
            }

            Dictionary<int, int> rowCountReport = new Dictionary<int, int>();

            foreach (CellContainer container in containers)
            {
                foreach (Cell cell in container.Cells)
                {
                    int yIndex = cell.YIndex;
                    if (rowCountReport.ContainsKey(yIndex))
                    {
                        rowCountReport[yIndex] = rowCountReport[yIndex] + 1;
                    }
                    else
                    {
                        rowCountReport[yIndex] = 1;
                    }
                }
            }

            //for every row, check to see how many cells we have in that row
            //set triggered index to the row with the highest count
            int iMaxRow = -1;
            foreach (int row in rowCountReport.Keys)
            {
                if (iMaxRow == -1)
                {
                    iMaxRow = row;
                    continue;
                }

                if (rowCountReport[row] > rowCountReport[iMaxRow])
                {
                    iMaxRow = row;
                }
            }

            if (rowCountReport[iMaxRow] >= iInitialCellCountNeeded)
            {
                iTriggeringRow = iMaxRow;
            }
            
            return iTriggeringRow;
        }

        /// <summary>
        /// Edits the groups in place through their Cells lists. Each index is stepped back after
        /// RemoveAt so the element that slides into its place is still checked, and groups left
        /// empty are removed from the list.
        /// </summary>
        private void RemoveNonTriggeringCells(List<CellContainer> containers, int triggeringRow)
        {
            for (int i = 0; i < containers.Count; i++)
            {
                CellContainer containerToEdit = containers[i];

                for (int cellIndex = 0; cellIndex < containerToEdit.CellCount; cellIndex++)
                {
                    Cell cellToCheck = containerToEdit.Cells[cellIndex];
                    if (cellToCheck.YIndex != triggeringRow)
                    {
                        containerToEdit.Cells.RemoveAt(cellIndex);
                        cellIndex--;
                    }
                }

                if (containerToEdit.Cells.Count == 0)
                {
                    containers.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Total number of cells over all groups.
        /// </summary>
        private int InitialCellCount(List<CellContainer> containers){
            int count = 0;
            for(int i = 0; i < containers.Count; i++){
                count += containers[i].CellCount;
            }
            return count;
        }

        /// <summary>
        /// True only when every cell shares the row of the first group's first cell; an empty list
        /// gives false, and the first group must hold at least one cell.
        /// </summary>
        private bool AreNewCellsOnTheSameRow(List<CellContainer> containers)
        {
            if (containers.Count == 0)
            {
                return false;
            }

            int row = containers[0].Cells[0].YIndex;
            foreach(CellContainer container in containers) {
                for (int i = 0; i < container.CellCount; i++)
                    if (container.Cells[i].YIndex != row)
                        return false;
            }
           
            return true;
        }

        /// <summary>
        /// Queues the bonus information only when the grid holds new cells; bAddToFrontOfQueue
        /// chooses between PushFront and Add.
        /// </summary>
        public void AddAddToLockitBonusToQueue(PhantomArrayList<BonusInformation> theQueue, bool bAddToFrontOfQueue = false)
        {
            if (ShouldStartAddToLockitBonus())
            {
                if (bAddToFrontOfQueue)
                {
                    theQueue.PushFront(lockitBonusInfo);
                }
                else
                {
                    theQueue.Add(lockitBonusInfo);
                }
            }
        }

        public void InitAddToLockitBonus()
        {
            // Hands the visuals the cells just added, the current and added cells merged, and the
            // grid's initial clump report.
            lockitBonusVisuals.AddNewLockits(lockitGrid.AddedCells, lockitGrid.ConsolidatedCurrentAndAddedCells, lockitGrid.InitialClumpReport);
        }

        /// <summary>
        /// Meant to be polled: once the visuals report completion, added cells are folded into the
        /// grid's groups before the bonus controller ends the bonus.
        /// </summary>
        public void UpdateAddToLockitBonus()
        {
            if (lockitBonusVisuals.IsCompleted())
            {
                lockitGrid.ConsolidateAndCleanEmptyCellContainers();
                bonusController.EndBonus();
            }
        }

        public void OnDestroy()
        {
            checkForGridUpdateSubscriber.Unsubscribe();
        }

        /// <summary>
        /// Resets the grid and the visuals; the subscriber is left subscribed.
        /// </summary>
        public void Reset()
        {
            lockitGrid.Reset();
            lockitBonusVisuals.Reset();
        }

        public bool ShouldStartAddToLockitBonus()
        {
            return lockitGrid.HasNewCells();
        }
    }
}
