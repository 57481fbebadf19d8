/*
 * Holds the outcome of one clumping pass: the merged result container and two parallel lists where
 * entry i of OldPositions moved to entry i of NewPositions. A null result container marks the pass
 * as failed, which ClumpingBehaviorWithFallbacks uses to move on to the next strategy.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink {
    public class ClumpingReport{
        private CellContainer resultContainer;
        private List<Cell> oldPositions;
        private List<Cell> newPositions;

        public ClumpingReport(){
            oldPositions = new List<Cell>();
            newPositions = new List<Cell>();
        }

        public CellContainer ResultContainer {
            get{ return resultContainer; }
            set{ resultContainer = value; }
        }

        public List<Cell> OldPositions{
            get{ return oldPositions; }
        }

        public List<Cell> NewPositions{
            get{ return newPositions; }
        }

        public bool ClumpFailed{
            get{ return resultContainer == null; }
        }

        /// <summary>
        /// Adding to both lists together keeps them the same length and index-aligned.
        /// </summary>
        public void AddMovedCell(Cell oldCell, Cell newCell){
            oldPositions.Add(oldCell);
            newPositions.Add(newCell);
        }

        /// <summary>
        /// Compares each pair by coordinates; an empty report counts as identical, meaning nothing
        /// would move.
        /// </summary>
        public bool AreOldAndNewPositionsIdentical(){
            for(int i = 0; i < oldPositions.Count; i++){
                if(!oldPositions[i].Equals(newPositions[i])){
                    return false;
                }
            }
            return true;
        }
    }
}
