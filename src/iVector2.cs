/*
 * A cell index as a pair of ints, with the four unit steps and addition, so a neighbour is the
 * index plus a step.
 */
using System;

/// <summary>
/// A cell's column (x) and row (y) on the grid.
/// </summary>
[Serializable]
public struct iVector2
{
    public int x;
    public int y;

    public iVector2(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public static iVector2 up { get { return new iVector2(0, 1); } }
    public static iVector2 down { get { return new iVector2(0, -1); } }
    public static iVector2 left { get { return new iVector2(-1, 0); } }
    public static iVector2 right { get { return new iVector2(1, 0); } }

    public static iVector2 operator +(iVector2 a, iVector2 b)
    {
        // Nothing is clamped: (0,0) + left gives (-1,0), which Grid2d.GetCell turns into null.
        return new iVector2(a.x + b.x, a.y + b.y);
    }
}
