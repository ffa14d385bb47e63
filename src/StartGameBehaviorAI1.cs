using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scripted opening: the step's list for GameAI.curListStep, and the step's tile for
/// GameAI.curGameStep, three tiles a step, dropped into a random empty cell.
/// </summary>
public class StartGameBehaviorAI1 : IBaseAI
{
    public int stepsCount = 9;

    private StartAIStep[] steps = new StartAIStep[]
    {
        new StartAIStep(0, 0, 0, 0, 1, 2),
        new StartAIStep(1, 1, 1, 1, 3, 4),
        new StartAIStep(2, 2, 2, 2, 5, 3)
    };

    public int[] GetNewList()
    {
        return steps[Singleton<GameAI>.instance.curListStep].list;
    }

    public GridCell GetNewTile()
    {
        List<GridCell> emptyList = Singleton<GameController>.instance.gridAnalyzer.GetEmptyList();
        GridCell curCell = emptyList[Random.Range(0, emptyList.Count)];
        int step = Singleton<GameAI>.instance.curGameStep;
        curCell.gridObject = PoolManager.GetTile(steps[step / 3].tiles[step % 3]);
        return curCell;
    }
}
