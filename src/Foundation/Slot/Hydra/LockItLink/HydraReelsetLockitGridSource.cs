using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
    public class HydraReelsetLockitGridSource : ILockitGridSource
    {
        HydraReelSet lockitReelset;
        int[] iLockitSymbolIndices;
        ICellAdjacencyTest newContainerAdjacencyTest;

        public HydraReelsetLockitGridSource(HydraReelSet reelset, int[] iSymbolIndices, ICellAdjacencyTest adjacencyTest)
        {
            lockitReelset = reelset;
            iLockitSymbolIndices = iSymbolIndices;
            newContainerAdjacencyTest = adjacencyTest;
        }

        public HydraReelSet LockitReelset
        {
            set { lockitReelset = value; }
        }

        /// <summary>
        /// Scans visible special symbols reel by reel and groups cells not yet held in currentCells
        /// into containers of adjacent cells. Returns an empty list when the reelset is inactive.
        /// </summary>
        public List<CellContainer> GetNewCells(List<CellContainer> currentCells)
        {
            List<CellContainer> valuesToReturn = new List<CellContainer>();

            if (lockitReelset.GetIsActive())
            {
                Cell tempCell;
                HydraSymbol symbol;

                bool appendedCell;

                for(int i = 0; i < lockitReelset.GetNumberOfReels(); i++){
                    // Rows are read from 1 through the visible count, and cells store that same
                    // row number.
                    for(int j = 1; j <= lockitReelset.GetNumberOfVisibleRowsForReel(i); j++){
                        appendedCell = false;
                        symbol = lockitReelset.GetHydraSymbolImage(i, j);
                        if(IsLockItSymbol(symbol.GetIndex())){
                            tempCell = new Cell(i, j);

                            //go through the cells we already have and see if this cell shows up within one of them
                            foreach (CellContainer container in currentCells){
                                if (container.ContainsCell(tempCell)) {
                                    appendedCell = true;
                                    break;
                                }
                            }

                            //go through the new cell arrays we've found. if there is already one present and is adjacent
                            //to a cell that we have found, add this cell to that container
                            if(!appendedCell){
                                // A cell joins the first adjacent container; any other container
                                // it bridges is merged into that one.
                                CellContainer joinedContainer = null;
                                for (int k = 0; k < valuesToReturn.Count; k++){
                                    CellContainer newContainer = valuesToReturn[k];
                                    if(newContainer.IsAdjacentToACell(tempCell)){
                                        if (joinedContainer == null){
                                            newContainer.AddCell(tempCell);
                                            joinedContainer = newContainer;
                                            appendedCell = true;
                                        } else {
                                            joinedContainer.Consume(newContainer);
                                            valuesToReturn.RemoveAt(k);
                                            k--;
                                        }
                                    }
                                }

                                //if we still haven't found a place for the cell, create a new container and append it to that
                                if(!appendedCell){
                                    CellContainer newContainer = new CellContainer(newContainerAdjacencyTest);
                                    newContainer.AddCell(tempCell);
                                    valuesToReturn.Add(newContainer);
                                }
                            }
                        }
                    }
                }
            }

            return valuesToReturn;
        }

        private bool IsLockItSymbol(int index)
        {
            foreach(int theIndex in iLockitSymbolIndices)
            {
                if (index == theIndex) return true;
            }

            return false;
        }
    }
}
