using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The play flow: places the dealt pieces on the tapped cells, clears chains, drops GameAI's
/// tiles, runs the boosters, saves the game after each move and ends it on a full board.
/// </summary>
public class GameController : Singleton<GameController>
{
    public GridAnalyzer gridAnalyzer = new GridAnalyzer();
    public bool isLockNewTile = false;
    public float lockNewTileTime = 5f;
    public int minChain = 4;
    // The pieces still to place, the next one first.
    public List<int> nextPieces = new List<int>();

    private bool isHammer = false;

    void Start()
    {
        EventManager.Subscribe(GameAI.eGameAIInitialized, OnGameAIInitialized);
    }

    void OnDisable()
    {
        EventManager.Unsubscribe(GameAI.eGameAIInitialized, OnGameAIInitialized);
    }

    /// <summary>
    /// Takes the pieces saved with the board, else deals three.
    /// </summary>
    void OnGameAIInitialized(object arg)
    {
        nextPieces.Clear();
        foreach (char piece in PlayerData.extriderState)
            nextPieces.Add(piece - '0');
        if (nextPieces.Count == 0)
            DealPieces();
    }

    void DealPieces()
    {
        // Copied: CommonBehaviorAI refills the same array on its next call.
        nextPieces.AddRange(Singleton<GameAI>.instance.GetNewLine());
    }

    void DeleteTiles(List<GridCell> cells)
    {
        foreach (GridCell cell in cells)
        {
            PoolManager.DeleteTile(cell.gridObject.GetComponent<GameTile>());
            cell.gridObject = null;
            Grid2d.instance.SetCell(cell);
        }
    }

    void SaveGame()
    {
        Grid2d.instance.SaveState();
        PlayerData.extriderState = string.Concat(nextPieces);
    }

    /// <summary>
    /// The player taps a cell: an empty one takes the next piece, and a chain of minChain or more
    /// of its type clears and scores; then, unless stopped, GameAI drops a tile. A tap on a tile
    /// changes nothing, unless the hammer is ready: then that tile goes.
    /// </summary>
    public void OnCellClick(GridCell cell)
    {
        if (cell.gridObject != null)
        {
            if (isHammer)
            {
                isHammer = false;
                DeleteTiles(new List<GridCell> { cell });
                SaveGame();
            }
            else
            {
                SoundManager.PlaySound(SoundManager.instance.tileDropError);
            }
            return;
        }

        cell.gridObject = PoolManager.GetTile(nextPieces[0]);
        nextPieces.RemoveAt(0);
        Grid2d.instance.SetCell(cell);
        SoundManager.PlaySound(SoundManager.instance.tileDropOk);

        List<GridCell> chain = gridAnalyzer.FindChainInPos(null, cell.idx);
        if (chain.Count >= minChain)
        {
            DeleteTiles(chain);
            PlayerData.score += chain.Count;
            SoundManager.PlaySound(chain.Count > minChain ? SoundManager.instance.tileDeleteBigGroup : SoundManager.instance.tileDeleteGroup);
        }

        if (nextPieces.Count == 0)
            DealPieces();
        if (!isLockNewTile && gridAnalyzer.GetEmptyList().Count > 0)
            Grid2d.instance.SetCell(Singleton<GameAI>.instance.GetNewGridCell());
        SaveGame();

        if (gridAnalyzer.GetEmptyList().Count == 0)
        {
            PlayerData.newCouns = PlayerData.isDoubleCoins ? PlayerData.score * 2 : PlayerData.score;
            Singleton<WinDialogBehaviour>.instance.Show();
        }
    }

    /// <summary>
    /// Paid with coins at the booster's price, which then goes up; too few coins change nothing.
    /// </summary>
    public void OnBooster(BoosterType type)
    {
        int price = PlayerData.GetBoosterPrice(type);
        if (PlayerData.coins < price)
            return;

        PlayerData.coins -= price;
        PlayerData.SetNextBoosterPrice(type);
        switch (type)
        {
            case BoosterType.stop:
                Singleton<PlayGUI>.instance.StartBusterStop();
                break;
            case BoosterType.trash:
                nextPieces.Clear();
                DealPieces();
                SaveGame();
                break;
            case BoosterType.hammer:
                isHammer = true;
                break;
        }
    }

    /// <summary>
    /// Ends the game: an empty board, score 0, nothing saved, the boosters at their start prices,
    /// and the opening dealt again.
    /// </summary>
    public void Restart()
    {
        List<GridCell> tiles = new List<GridCell>();
        foreach (GridCell cell in Grid2d.instance.cells)
        {
            if (cell.gridObject != null)
                tiles.Add(cell);
        }
        DeleteTiles(tiles);
        isHammer = false;

        PlayerData.score = 0;
        PlayerData.gridState = string.Empty;
        PlayerData.extriderState = string.Empty;
        PlayerData.SetStartBoosterPrice(BoosterType.trash);
        PlayerData.SetStartBoosterPrice(BoosterType.stop);
        PlayerData.SetStartBoosterPrice(BoosterType.hammer);

        Singleton<GameAI>.instance.OnRestartGame();
    }
}
