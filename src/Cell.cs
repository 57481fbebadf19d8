using UnityEngine;

//we have decided to store grid positions instead of setting it so every Cell doesn't have
//a reference to a grid.
public class Cell
{
    private int xIndex;
    private int yIndex;

    public Cell(int x, int y)
    {
        xIndex = x;
        yIndex = y;
    }

    public int XIndex
    {
        get{ return xIndex; }
    }

    public int YIndex
    {
        get{ return yIndex; }
    }

    /// <summary>
    /// Adjacency is decided by the passed test, so the same cells can group differently under
    /// different rules.
    /// </summary>
    public bool IsAdjacentTo(Cell otherCell, ICellAdjacencyTest test)
    {
        return test.IsAdjacent(this, otherCell);
    }

    /// <summary>
    /// Compares grid position only; this overload is not an override, so collections using
    /// object.Equals still compare by reference.
    /// </summary>
    public bool Equals(Cell cell)
    {
        return xIndex		== cell.XIndex 
               && yIndex 	== cell.YIndex;
    }

    public CellDistance GetDistanceToCell(Cell otherCell)
    {
        return new CellDistance(this, otherCell);
    }

    public override string ToString()
    {
        return xIndex + ", " + yIndex;
    }

    /// <summary>
    /// Returns a new cell; the original position is left unchanged.
    /// </summary>
    public Cell MoveCellOverDistance(CellDistance distance)
    {
        return new Cell(xIndex + distance.XDistance, yIndex + distance.YDistance);
    }
}
