using UnityEngine;

/// <summary>
/// The board: gridSize cells. Start builds them, puts back the tiles saved in PlayerData.gridState,
/// then raises eOnGridInit.
/// </summary>
public class Grid2d : Singleton<Grid2d>
{
    public static string eOnGridInit = "eOnGridInit";
    public iVector2 gridSize = new iVector2(8, 8);
    public GridCell[,] cells;

    void Start()
    {
        cells = new GridCell[gridSize.x, gridSize.y];
        string state = PlayerData.gridState;
        int i = 0;
        for (int x = 0; x < gridSize.x; x++)
        {
            for (int y = 0; y < gridSize.y; y++, i++)
            {
                GridCell cell = new GridCell();
                cell.idx = new iVector2(x, y);
                if (i < state.Length && state[i] != '-')
                    cell.gridObject = PoolManager.GetTile(state[i] - '0');
                SetCell(cell);
            }
        }
        EventManager.SetEvent(eOnGridInit, null);
    }

    /// <summary>
    /// The cell at idx, or null off the grid.
    /// </summary>
    public GridCell GetCell(iVector2 idx)
    {
        if (idx.x < 0 || idx.y < 0 || idx.x >= gridSize.x || idx.y >= gridSize.y)
            return null;
        return cells[idx.x, idx.y];
    }

    public void SetCell(GridCell cell)
    {
        cells[cell.idx.x, cell.idx.y] = cell;
    }

    /// <summary>
    /// Saves the board in PlayerData.gridState, a character a cell in the order of cells: the
    /// tile's type, or '-' for an empty cell.
    /// </summary>
    public void SaveState()
    {
        string state = string.Empty;
        foreach (GridCell cell in cells)
            state += cell.gridObject == null ? "-" : cell.gridObject.GetComponent<GameTile>().type.ToString();
        PlayerData.gridState = state;
    }
}
