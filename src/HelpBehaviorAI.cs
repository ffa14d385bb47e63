/*
 * Chooses the next line of three tile types so that placing them beside existing tiles would form
 * chains. For every empty cell and each of its four neighbours that holds a tile, it places a tile
 * of the neighbour's type for a trial. It asks the grid analyzer for the chain through that cell,
 * records chains of at least four, then undoes the placement. Types with chains of five or more
 * are preferred, then four or more, and random types fill any gap. Single tiles go to random empty
 * cells, as in the common behavior.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpBehaviorAI : IBaseAI
{
    private int minChainSolution = 4;

    #region GetSolution
    /// <summary>
    /// The trial tile must be registered with Grid2d before the chain search, then cleared and
    /// registered again, so the grid is left as it was found; the GameTile is taken first so it can
    /// be returned to the pool.
    /// </summary>
    private List<Solution> GetSolution(ref List<Solution> sList, GridCell cell, int type)
    {
        cell.gridObject = PoolManager.GetTile(type);
     
        GameTile tile = cell.gridObject.GetComponent<GameTile>();

        Grid2d.instance.SetCell(cell);
        
        List<GridCell> cellChain = Singleton<GameController>.instance.gridAnalyzer.FindChainInPos(null, cell.idx);
       
		if ((cellChain != null)&&(cellChain.Count >= minChainSolution))
        {
            Solution s = new Solution();
           
            s.cell = cell;
            s.type = type;
            s.chainLength = cellChain.Count;
            sList.Add(s);
        }
        
        cell.gridObject = null;

        Grid2d.instance.SetCell(cell);
        PoolManager.DeleteTile(tile);

        return sList;
    }

    /// <summary>
    /// Neighbours off the grid or without a tile are skipped; two neighbours of the same type
    /// record the same cell and type twice, which GetTypesList later collapses.
    /// </summary>
    private List<Solution> GetSolution(ref List<Solution> sList, GridCell cell, iVector2 shift)
    {
        GridCell nextCell = Grid2d.instance.GetCell(new iVector2(cell.idx.x + shift.x, cell.idx.y + shift.y));
        if (nextCell != null)
        {
            if (nextCell.gridObject != null)
            {
                GameTile nextGameTile = nextCell.gridObject.GetComponent<GameTile>();
                GetSolution(ref sList, cell, nextGameTile.type);
            }
        }

        return sList;
    }

    private List<Solution> GetSolutions(ref List<Solution> sList, GridCell cell)
    {
        GetSolution(ref sList, cell, new iVector2(1, 0));
        GetSolution(ref sList, cell, new iVector2(-1, 0));
        GetSolution(ref sList, cell, new iVector2(0, 1));
        GetSolution(ref sList, cell, new iVector2(0, -1));

        return sList;
    }

    private List<Solution> GetSolutions(List<GridCell> emptyList)
    {
        List<Solution> sList = new List<Solution>();

        foreach (GridCell cell in emptyList)
        {
            GetSolutions(ref sList, cell);
        }

        return sList;
    }
    #endregion

    /// <summary>
    /// Keeps distinct qualifying types in order of first appearance and logs every solution.
    /// Example: solutions (2,5), (3,4), (2,6), (1,4) with minLength 5 give [2].
    /// </summary>
    private List<int> GetTypesList(List<Solution> solutions, int minLength)
    {
        List<int> tList = new List<int>();

        string str = string.Empty;
        foreach (Solution s in solutions)
        {
            str += s.type + " " + s.chainLength + ", "; 
            if ((s.chainLength >= minLength) && (!tList.Contains(s.type)))
            {
                tList.Add(s.type);
            }
        }
       Debug.Log(str);

        return tList;
    }

    /// <summary>
    /// Continuing that example, the five-chain pass gives [2], the four-chain pass adds 3 and 1,
    /// and the result is {2, 3, 1}; types beyond the third are dropped, and random fillers may
    /// repeat a type already chosen.
    /// </summary>
    private int[] GetListFromSolutions(List<Solution> solutions)
    {
        List<int> tList = GetTypesList(solutions, 5);

        if (tList.Count < 3)
        {
            List<int> tB = GetTypesList(solutions, minChainSolution);

            foreach (int t in tB)
            {
                if (!tList.Contains(t))
                {
                    tList.Add(t);
                }
            }
        }

        if (tList.Count < 3)
        {
            int count = tList.Count;
            for (int i = 0; i < 3 - count; i++)
            {
                tList.Add(UnityEngine.Random.Range(0, Singleton<PoolManager>.instance.gametiles.Length));
            }
        }
        
        int[] result = new int[3];
        for (int i = 0; i < 3; i++)
        {
            result[i] = tList[i];
        }

        return result;
    }



    public int[] GetNewList()
    {
        List<GridCell> emptyList = Singleton<GameController>.instance.gridAnalyzer.GetEmptyList();

        List<Solution> solutions = GetSolutions(emptyList);

        if (solutions != null)
        {
            return GetListFromSolutions(solutions);
        }

       int[] list = new int[3];
       list[0] = UnityEngine.Random.Range(0, Singleton<PoolManager>.instance.gametiles.Length);
       list[1] = UnityEngine.Random.Range(0, Singleton<PoolManager>.instance.gametiles.Length);
       list[2] = UnityEngine.Random.Range(0, Singleton<PoolManager>.instance.gametiles.Length);

       return list;
    }

    public GridCell GetNewTile()
    {
		
        List<GridCell> emptyList = Singleton<GameController>.instance.gridAnalyzer.GetEmptyList();
        int index = UnityEngine.Random.Range(0, emptyList.Count);
        GridCell curCell = emptyList[index];
        int type = Singleton<RandomeTile>.instance.GetRandomeDType(curCell);
		
         

		curCell.gridObject = PoolManager.GetTile(type);
        return curCell;
    }
}
