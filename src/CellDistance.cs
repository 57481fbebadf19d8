/*
 * Records the signed offset from cell B to cell A and compares offsets by squared straight-line
 * length. Offsets can be nudged along x after Init, so Clone copies the current values rather than
 * recomputing them from the two cells.
 */
using UnityEngine;

public class CellDistance
{
    private int xDistance;
    private int yDistance;

    private Cell cellA;
    private Cell cellB;

    public CellDistance(Cell a, Cell b)
    {
        Init(a, b);
    }

    public int XDistance
    { get{ return xDistance; } }

    public int YDistance
    { get{ return yDistance; } }

    public void Init(Cell a, Cell b)
    {
        cellA       = a;
        cellB       = b;
        // Sign is A minus B: A=(2,0) and B=(5,0) give xDistance -3, the shift that carries B onto
        // A.
        xDistance   = a.XIndex - b.XIndex;
        yDistance   = a.YIndex - b.YIndex;
    }

    /// <summary>
    /// Moves x toward zero by the size of amount, whatever its sign. Example: -3 by 1 gives -2, and
    /// 3 by 1 gives 2.
    /// </summary>
    public void DecreaseXDistanceBy(int amount)
    {
        if (xDistance == 0) return;

        int proposedChange = Mathf.Abs(amount);
        if (xDistance > 0) proposedChange *= -1;

        xDistance += proposedChange;
    }

    /// <summary>
    /// Moves x away from zero by the size of amount; an x of 0 is treated as positive and grows
    /// upward.
    /// </summary>
    public void IncreaseXDistanceBy(int amount)
    {
        int proposedChange = Mathf.Abs(amount);
        if (xDistance < 0) proposedChange *= -1;

        xDistance += proposedChange;
    }

    /// <summary>
    /// Squares avoid a square root: (3,4) and (5,0) both give 25, so neither is smaller than the
    /// other.
    /// </summary>
    public bool IsSmallerThan(CellDistance candidate)
    {
        return xDistance*xDistance + yDistance*yDistance < candidate.xDistance*candidate.xDistance + candidate.yDistance*candidate.yDistance;
    }

    public bool IsLargerThan(CellDistance candidate)
    {
        return xDistance*xDistance + yDistance*yDistance > candidate.xDistance*candidate.xDistance + candidate.yDistance*candidate.yDistance;
    }

    public bool IsSameDistanceAs(CellDistance candidate)
    {
        return xDistance*xDistance + yDistance*yDistance == candidate.xDistance*candidate.xDistance + candidate.yDistance*candidate.yDistance;
    }

    public override string ToString()
    {
        return "X Distance: " + xDistance + " Y Distance: " + yDistance;
    }

    /// <summary>
    /// Copies the current offsets, which may differ from what Init would compute after
    /// DecreaseXDistanceBy or IncreaseXDistanceBy.
    /// </summary>
    public CellDistance Clone()
    {
        CellDistance clone = new CellDistance(cellA, cellB);
        clone.xDistance = xDistance;
        clone.yDistance = yDistance;
        return clone;
    }
}
