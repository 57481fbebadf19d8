/*
 * Treats two cells as adjacent only when they are one step apart horizontally or vertically: (2,3)
 * and (3,3) sum to 1, a diagonal like (3,4) sums to 2, and the same cell sums to 0.
 */
using UnityEngine;

public class ManhattanCellAdjacencyTest : ICellAdjacencyTest
{
    public ManhattanCellAdjacencyTest()
    { }

    public bool IsAdjacent(Cell a, Cell b)
    {
        return Mathf.Abs(a.XIndex - b.XIndex) + Mathf.Abs(a.YIndex - b.YIndex) == 1;
    }
}
