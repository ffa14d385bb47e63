/*
 * IBaseAI implementation whose list and tile getters both return null.
 */
using UnityEngine;



public class StartGameAI : IBaseAI
{
    public StartGameAI()
    {

    }

    public int[] GetNewList()
    {
        return null;
    }

    public GridCell GetNewTile()
    {
        return null;
    }
}
