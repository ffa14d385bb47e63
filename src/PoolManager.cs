using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out tiles of a type, reusing the ones given back before instantiating a new one.
/// </summary>
public class PoolManager : Singleton<PoolManager>
{
    // One prefab a tile type, the type being its index.
    public GameObject[] gametiles;

    private List<GameTile> pool = new List<GameTile>();

    public static GameObject GetTile(int type)
    {
        GameTile tile = instance.pool.Find(t => t.type == type);
        GameObject tileObject;
        if (tile != null)
        {
            instance.pool.Remove(tile);
            tileObject = tile.gameObject;
        }
        else
        {
            tileObject = Instantiate(instance.gametiles[type]);
        }
        tileObject.SetActive(true);
        return tileObject;
    }

    public static void DeleteTile(GameTile tile)
    {
        tile.gameObject.SetActive(false);
        instance.pool.Add(tile);
    }
}
