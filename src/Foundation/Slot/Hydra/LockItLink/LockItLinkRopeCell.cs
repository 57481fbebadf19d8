/*
 * A grid cell that also carries one flag per side for whether a rope piece has been added there,
 * plus a visited flag; it only stores these values for callers to set and read.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
    public class LockItLinkRopeCell : Cell
    {
        bool bAddedTopPiece;
        bool bAddedRightPiece;
        bool bAddedLeftPiece;
        bool bAddedBottomPiece;
        /// <summary>
        /// Visited marker that a caller can use to avoid handling the same cell twice.
        /// </summary>
        bool bAlreadyChecked;

        public LockItLinkRopeCell(int x, int y) : base(x, y)
        {

        }

        public bool AddedTopPiece
        {
            get { return bAddedTopPiece; }
            set { bAddedTopPiece = value; }
        }

        public bool AddedRightPiece
        {
            get { return bAddedRightPiece; }
            set { bAddedRightPiece = value; }
        }

        public bool AddedBottomPiece
        {
            get { return bAddedBottomPiece; }
            set { bAddedBottomPiece = value; }
        }

        public bool AddedLeftPiece
        {
            get { return bAddedLeftPiece; }
            set { bAddedLeftPiece = value; }
        }

        public bool AlreadyChecked
        {
            get { return bAlreadyChecked; }
            set { bAlreadyChecked = value; }
        }
    }
}
