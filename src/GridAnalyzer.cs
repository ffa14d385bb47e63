using UnityEngine;
using System.Collections.Generic;

public class GridAnalyzer
{
    public List<GridCell> GetEmptyList()
    {
        List<GridCell> list = new List<GridCell>();
        foreach (GridCell cell in Grid2d.instance.cells)
        {
            if (cell.gridObject == null)
                list.Add(cell);
        }
        return list;
    }

    /// <summary>
    /// Adds to chain (a new list when null) the tile at pos and every tile of its type joined to it
    /// side by side. An empty cell adds nothing.
    /// </summary>
    public List<GridCell> FindChainInPos(List<GridCell> chain, iVector2 pos)
    {
        if (chain == null)
            chain = new List<GridCell>();

        GridCell cell = Grid2d.instance.GetCell(pos);
        if (cell == null || cell.gridObject == null || chain.Contains(cell))
            return chain;

        chain.Add(cell);
        int type = cell.gridObject.GetComponent<GameTile>().type;
        foreach (iVector2 shift in new iVector2[] { iVector2.up, iVector2.down, iVector2.left, iVector2.right })
        {
            GridCell next = Grid2d.instance.GetCell(pos + shift);
            if (next != null && next.gridObject != null && next.gridObject.GetComponent<GameTile>().type == type)
                FindChainInPos(chain, next.idx);
        }
        return chain;
    }
}
