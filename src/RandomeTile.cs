/*
 * Chooses tile types for new game tiles, as indexes into PoolManager.gametiles. The no-argument
 * path draws from a shuffled bag of all types that refills when empty. The per-cell path prefers a
 * type that differs from all four neighbours and falls back to the bag when every type is taken.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomeTile : Singleton<RandomeTile>
{
    List<int> rndListD;

    private void Awake()
    {
        rndListD = new List<int>();
    }
    /// <summary>
    /// Pops the first entry of list; when list is empty, it is first refilled with the numbers
    /// 0..count-1 in an order made by count random swaps, so each type comes out once per refill.
    /// </summary>
    int RandomeInt(int count, List<int> list)
    {
        int rnd;
        if (list.Count > 0)
        {
            rnd = list[0];
            list.Remove(rnd);
            return rnd;
        }
        int[] rndArr = new int[count];
        for (int i = 0; i < rndArr.Length; i++)
        {
            rndArr[i] = i;
        }
        for (int i = 0; i < rndArr.Length; i++)
        {
            int indx = Random.Range(0, rndArr.Length);
            int rndIndx = Random.Range(0, rndArr.Length);
            int retmp = rndArr[indx];
            rndArr[indx] = rndArr[rndIndx];
            rndArr[rndIndx] = retmp;
        }
        for (int i = 0; i < rndArr.Length; i++)
        {
            list.Add(rndArr[i]);
        }
        rnd = list[0];
        list.Remove(rnd);
        return rnd;
    }
    int GetRandomeDType()
    {
        return RandomeInt(PoolManager.instance.gametiles.Length, rndListD);
    }


    int GetTypeObject(iVector2 indx)
    {
        GridCell gc = Grid2d.instance.GetCell(indx);
        if(gc != null)
        {
            if (gc.gridObject != null)
            {
                return gc.gridObject.GetComponent<GameTile>().type;
            }
        }
        return -1;
    }

    public int GetRandomeDType(GridCell cell)
    {
        List<int> list = new List<int>();
        for (int i = 0; i < PoolManager.instance.gametiles.Length; i++)
        {
            list.Add(i);
        }

        // Neighbours without a cell or tile return -1, which is never in the list, so they exclude
        // nothing.
        int type = GetTypeObject(cell.idx + iVector2.up);
        if (list.Contains(type))
            list.Remove(type);
        
        type = GetTypeObject(cell.idx + iVector2.down);
        if (list.Contains(type))
            list.Remove(type);
        
        type = GetTypeObject(cell.idx + iVector2.left);
        if (list.Contains(type))
            list.Remove(type);

        type = GetTypeObject(cell.idx + iVector2.right);
        if (list.Contains(type))
            list.Remove(type);

        // For example, with four tile types and four neighbours of four different types, nothing
        // is left and the bag decides.
        if (list.Count == 0)
            return RandomeInt(PoolManager.instance.gametiles.Length, rndListD);

        return list[Random.Range(0, list.Count)];
    }
}
