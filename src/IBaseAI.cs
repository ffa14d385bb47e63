/// <summary>
/// A dealing behaviour of GameAI: the next three pieces to place, and the next tile to drop.
/// </summary>
public interface IBaseAI
{
    int[] GetNewList();
    GridCell GetNewTile();
}
