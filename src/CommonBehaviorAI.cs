/*
 * Supplies lines of three tile values drawn without replacement from a pool of 0 to 5 that refills
 * when empty, and places a pooled tile of a chosen type in a random empty cell.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonBehaviorAI : IBaseAI
{
    private List<int> poolData = new List<int>();
    private int[] list = new int[3];

    public CommonBehaviorAI()
    {
        
    }

    private void GenerateNewPool()
    {
        for (int i = 0; i < 6; i++)
        {
            poolData.Add(i);
        }
    }

    private int GetFromPool()
    {
        
        if (poolData.Count == 0) GenerateNewPool();

        int val = poolData[Random.Range(0, poolData.Count)];

        poolData.Remove(val);
        
        return val;
    }

    /// <summary>
    /// The same array is overwritten and returned on every call; six pool values fill exactly two
    /// lines, so each line holds three distinct values.
    /// </summary>
    public int[] GetNewList()
    {
        for (int i = 0; i < 3; i++)
        {
            list[i] = GetFromPool();
        }
       
        return list;
    }

    public GridCell GetNewTile()
    {
        List<GridCell> emptyList = Singleton<GameController>.instance.gridAnalyzer.GetEmptyList();
        int index = Random.Range(0, emptyList.Count);
        GridCell curCell = emptyList[index];
        int type = Singleton<RandomeTile>.instance.GetRandomeDType(curCell);
		curCell.gridObject = PoolManager.GetTile(type);
        return curCell;
    }  
}
