using UnityEngine;

/// <summary>
/// One cell of the grid: its index, and the tile standing on it (null when empty).
/// </summary>
public class GridCell
{
    public GameObject gridObject;
    public iVector2 idx;
}
