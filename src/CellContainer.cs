/*
 * Holds a group of grid cells, answers membership and adjacency questions about them, and
 * measures, shifts and merges whole groups. Cells enter through AddCell, which skips coordinates
 * already present, so CombineWith, Consume, Clone and MoveAllCellsOverDistance never add a second
 * copy of a position. The adjacency rule given at construction is handed on to every clone and
 * moved copy. GetMinimumAdjacentDistanceToContainer and MoveAllCellsOverDistance work as a pair:
 * the first finds an offset and the second applies it to place one group beside another.
 */
using UnityEngine;
using System.Collections.Generic;

public class CellContainer
{
    private List<Cell>          cells;
    private ICellAdjacencyTest  adjacencyTest;
    
    public CellContainer(ICellAdjacencyTest adjacencyFunc = null)
    {
        cells = new List<Cell>();
        // Without a rule given, cells touch by Manhattan distance 1.
        adjacencyTest = adjacencyFunc ?? new ManhattanCellAdjacencyTest();
    }

    public List<Cell> Cells
    {
        get{ return cells; }
    }
    
    public void Clear()
    { cells.Clear(); }

    public bool IsEmpty()
    { return cells.Count == 0; }
    
    /// <summary>
    /// Goes through AddCell, so cells whose coordinates are already here are skipped; the source
    /// container is not changed.
    /// </summary>
    public void CombineWith(CellContainer container)
    {
        foreach (Cell cell in container.Cells) { AddCell(cell); }
    }

    /// <summary>
    /// Same merge as CombineWith, after which the source is emptied, so its cells now live only in
    /// this container.
    /// </summary>
    public void Consume(CellContainer container)
    {
        CombineWith(container);
        container.Clear();
    }

    /// <summary>
    /// Linear scan comparing coordinates, not references, so a separately built Cell at the same
    /// position counts as contained.
    /// </summary>
    public bool ContainsCell(Cell candidate)
    {
        foreach (Cell cell in cells)
            if (cell.Equals(candidate)) return true;
        return false;
    }
    
    public bool IsAdjacentToACell(Cell candidate)
    {
        foreach (Cell cell in Cells)
            if (cell.IsAdjacentTo(candidate, adjacencyTest)) return true;
        return false;
    }

    /// <summary>
    /// A candidate holding the same set of coordinates as this container (see Equals) is never
    /// reported adjacent, so a group is not adjacent to itself or to its own clone.
    /// </summary>
    public bool IsAdjacentToAContainer(CellContainer candidate)
    {
        if (!this.Equals(candidate))
        {
            for (int i = 0; i < candidate.Cells.Count; i++)
            {
                if (IsAdjacentToACell(candidate.Cells[i])) return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// Order does not matter: counts must match, then each cell here must be found in the
    /// candidate. Because AddCell keeps positions unique, this amounts to comparing two sets.
    /// </summary>
    public bool Equals(CellContainer candidate)
    {
        if (Cells.Count != candidate.Cells.Count) { return false; }
        
        foreach (Cell cItem in Cells)
        {
            bool bFound = false;

            foreach (Cell cInnerItem in candidate.Cells)
            {
                if (cItem.Equals(cInnerItem))
                {
                    bFound = true;
                    break;
                }
            }

            if (!bFound) { return false; }
        }
        
        return true;
    }

    public void AddCell(Cell toAdd)
    {
        if (!ContainsCell(toAdd)) { cells.Add(toAdd); }
    }

    /// <summary>
    /// Exchange sort, quadratic in the cell count, that orders by row (YIndex) and then by column.
    /// Example: (2,1), (0,1), (5,0) becomes (5,0), (0,1), (2,1).
    /// </summary>
    public void Sort()
    {
        Cell temp;
        
        for (int i = 0; i < cells.Count - 1; i++)
        {
            for (int j = i + 1; j < cells.Count; j++)
            {
                if (IsCellALesser(cells[j], cells[i]))
                {
                    temp 		= cells[j];
                    cells[j] 	= cells[i];
                    cells[i] 	= temp;
                }
            }
        }
    }

    /// <summary>
    /// Strict ordering: equal cells are never lesser, which keeps Sort from swapping identical
    /// positions.
    /// </summary>
    private bool IsCellALesser(Cell a, Cell b)
    {
        if (a.Equals(b))
            return false;

        if (a.YIndex < b.YIndex)
            return true;

        if (a.YIndex == b.YIndex)
            return a.XIndex < b.XIndex;

        return false;
    }

    //we have introduced this so that cells can attempt to clump towards each other as closely as possible.
    public CellDistance GetMinimumAdjacentDistanceToContainer(CellContainer container)
    {
        // The offset runs from the other group's nearest cell to this group's nearest cell;
        // pulling its x part one step toward zero makes the moved group stop beside this one
        // instead of on top of it. Example: this holds (2,0), the other holds (5,0); the offset is
        // (-3,0), becomes (-2,0), and (5,0) moves to (3,0). An x part that is already 0 stays 0.
        CellDistance distance = GetMinimumDistanceToContainer(container);

        distance.DecreaseXDistanceBy(1);

        return distance;
    }

    //we ranly use this internally, but it may come in handy for debug
    public CellDistance GetMinimumDistanceToContainer(CellContainer container)
    {
        // With either side empty the offset is zero, so moving by it leaves cells where they are.
        if (IsEmpty() || container.IsEmpty())
        {
            Cell zeroCell = new Cell(0, 0);
            return new CellDistance(zeroCell, zeroCell);
        }

        // Two separate objects are needed because currentDistance is reused through Init on every
        // pair; the minimum is kept as a Clone so later Init calls cannot overwrite it.
        CellDistance minimumDistance    = new CellDistance(cells[0], container.cells[0]);
        CellDistance currentDistance    = new CellDistance(cells[0], container.cells[0]);

        for (int i = 0; i < cells.Count; i++)
        {
            for (int j = 0; j < container.CellCount; j++)
            {
                currentDistance.Init(cells[i], container.Cells[j]);
                // The comparison is strict, so on ties the first pair met (this group's order,
                // then the other's) wins.
                if (currentDistance.IsSmallerThan(minimumDistance)) minimumDistance = currentDistance.Clone();
            }
        }

        return minimumDistance;
    }

    public int CellCount
    {
        get{ return cells.Count; }
    }

    /// <summary>
    /// Returns a new container and leaves this one untouched. Every cell gets the same offset, so
    /// distinct cells stay distinct and the order of Cells is kept, which lets callers pair old and
    /// new cells by index.
    /// </summary>
    public CellContainer MoveAllCellsOverDistance(CellDistance distance)
    {
        CellContainer newContainer = new CellContainer(adjacencyTest);

        foreach (Cell cell in Cells)
        {
            newContainer.AddCell(cell.MoveCellOverDistance(distance));
        }
        return newContainer;
    }

    /// <summary>
    /// Builds new Cell objects, so the clone shares no Cell instances with this container.
    /// </summary>
    public CellContainer Clone()
    {
        CellContainer newContainer = new CellContainer(adjacencyTest);
        Cell temp;
        foreach (Cell cell in cells)
        {
            temp = new Cell(cell.XIndex, cell.YIndex);
            newContainer.AddCell(temp);
        }

        return newContainer;
    }
}
