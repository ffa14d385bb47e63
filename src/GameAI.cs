/*
 * Singleton that picks which IBaseAI supplies the next tile and the next line, choosing again
 * before every request. It counts tiles placed and lines produced. When the grid is initialized it
 * derives both counters from how many cells are already filled and reads the starting step limit
 * from the start behavior. It listens for the grid-init event from Start until OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameAI : Singleton<GameAI>
{
    public int curGameStep = 0;
    public int curListStep = 0;
    public static string eGameAIInitialized = "eGameAIInitialized";
    private IBaseAI curBehavior;
    private IBaseAI FailBehavior;

    private IBaseAI StartGameBehavior = new StartGameBehaviorAI1();
    private IBaseAI CommonBehavior = new CommonBehaviorAI();
    private IBaseAI HelpBehavior = new HelpBehaviorAI();

    private int startStepsCount;
    private int startListCount;
    private int maxCellsCount;
    public int helpBound = 10;

    public void OnRestartGame()
    {
        curBehavior = StartGameBehavior;
        OnAIInit(null);
    }

    public GridCell GetNewGridCell()
    {
        CheckToSwitchBehavior();

        GridCell cell = curBehavior.GetNewTile();

        curGameStep++;

        return cell;
    }

    public int[] GetNewLine()
    {
        CheckToSwitchBehavior();
      
        int[] list = curBehavior.GetNewList();

        curListStep++;

        return list;
    }

    /// <summary>
    /// Priority: help when fewer than helpBound cells are empty and the score is below the best
    /// score, otherwise the common behavior once either counter reaches its start limit, otherwise
    /// the start behavior.
    /// </summary>
    private void CheckToSwitchBehavior()
    {
        List<GridCell> emptyList = Singleton<GameController>.instance.gridAnalyzer.GetEmptyList();

        if ((emptyList.Count < helpBound) && (PlayerData.score < PlayerData.maxscore))
        {
            curBehavior = HelpBehavior;
        }
        else        
		if ((curGameStep >= startStepsCount) || (curListStep >= startListCount))
        {
            curBehavior = CommonBehavior;
        }
        else
        {
			curBehavior = StartGameBehavior;
        }
    }

    public void OnAIInit(object arg)
    {
        List<GridCell> emptyList = Singleton<GameController>.instance.gridAnalyzer.GetEmptyList();

        maxCellsCount = Grid2d.instance.gridSize.x * Grid2d.instance.gridSize.y;

        // Example: a 9 by 9 grid with 20 empty cells gives 61 game steps and 61 % 3 = 1 list step.
        curGameStep = (maxCellsCount - emptyList.Count);
        curListStep = curGameStep % 3;

        startStepsCount = ((StartGameBehaviorAI1)StartGameBehavior).stepsCount;
        startListCount = startStepsCount / 3;

        CheckToSwitchBehavior();

        EventManager.SetEvent(eGameAIInitialized, null);
    }

    void Start()
    {
        EventManager.Subscribe(Grid2d.eOnGridInit, OnAIInit);
    }

   

    void OnDisable()
    {
        EventManager.Unsubscribe(Grid2d.eOnGridInit, OnAIInit);
    }
}
