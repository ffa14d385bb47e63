/// <summary>
/// A tile type that, put in the cell, makes a chain of chainLength tiles.
/// </summary>
public class Solution
{
    public GridCell cell;
    public int type;
    public int chainLength;
}
