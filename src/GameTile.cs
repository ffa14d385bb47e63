/*
 * Holds a tile's type: its prefab's index in PoolManager.gametiles.
 */
using UnityEngine;

public class GameTile : MonoBehaviour
{
    public int type;
}
