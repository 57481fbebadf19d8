/// <summary>
/// Decides whether two grid cells touch; cells and containers group by the test they are given.
/// </summary>
public interface ICellAdjacencyTest
{
    bool IsAdjacent(Cell a, Cell b);
}
