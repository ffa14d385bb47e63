/*
 * Plays the game through Game's helpers and checks its rules: four of a type side by side clearing
 * and scoring, the pieces dealt in the opening and later, the boosters and their prices, a full
 * board ending the game, and the board surviving a scene reload. Each test starts from Game.Play,
 * a fresh install already on the board. The tests run one at a time, because the engine and
 * PlayerData are shared by the whole process.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayTests
{
    [Fact]
    public void FourOfATypeSideBySideClearAndScoreAndATapOnATileChangesNothing()
    {
        GameController game = Game.Play();
        Game.Put(0, 0, 3);
        Game.Put(1, 0, 3);
        Game.Put(2, 0, 3);
        // The tap at (3, 0) is expected to place this piece, a fourth 3 in row 0.
        game.nextPieces[0] = 3;

        Game.Tap(Game.Cell(3, 0));

        // Four tiles cleared score 4, and one of the list's three pieces is used up.
        Assert.Equal(4, PlayerData.score);
        Assert.Equal(1, Game.Tiles()); // the tile dropped after the move
        Assert.Equal(2, game.nextPieces.Count);

        GridCell tile = Grid2d.instance.cells.Cast<GridCell>().First(c => c.gridObject != null);
        string board = Game.Board();
        // Tapping a cell that already holds a tile must leave both the board and the piece list as
        // they were.
        Game.Tap(tile);
        Assert.Equal(board, Game.Board());
        Assert.Equal(2, game.nextPieces.Count);
    }

    [Fact]
    public void TheOpeningDealsItsListsAndTilesThenEachTypeComesOnceInSixDraws()
    {
        GameController game = Game.Play();
        int[][] lists = { new[] { 0, 0, 0 }, new[] { 1, 1, 1 }, new[] { 2, 2, 2 } };
        // GameAI leaves the opening once its third list is dealt, before the sixth tile.
        int[] tiles = { 0, 1, 2, 1, 3 };
        List<int> dropped = new List<int>();
        // Each move goes to a cell with no filled neighbour, so nothing clears, and the one new
        // tile that is not in before, the dropped one, is recorded.
        for (int move = 0; move < 9; move++)
        {
            // Moves 0, 3 and 6 each start a new list: three 0s, then three 1s, then three 2s.
            if (move % 3 == 0)
                Assert.Equal(lists[move / 3], game.nextPieces);
            GridCell cell = Game.Isolated();
            HashSet<GridCell> before = new HashSet<GridCell>(Grid2d.instance.cells.Cast<GridCell>().Where(c => c.gridObject != null)) { cell };
            Game.Tap(cell);
            dropped.Add(Game.Type(Grid2d.instance.cells.Cast<GridCell>().Single(c => c.gridObject != null && !before.Contains(c))));
        }
        Assert.Equal(tiles, dropped.Take(5));

        List<int> draws = new List<int>(game.nextPieces);
        // The current list and the one trash deals make six pieces, which must hold each type from
        // 0 to 5 once.
        game.OnBooster(BoosterType.trash);
        draws.AddRange(game.nextPieces);
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, draws.OrderBy(t => t));
    }

    [Fact]
    public void NearTheEndBehindTheBestHelpDealsATypeThatCompletesAChain()
    {
        Game.Play();
        // A best of 100 against a score of 0 puts the player behind the best.
        PlayerData.maxscore = 100;
        // Nine empty cells: row 7 and (3, 0), beside three tiles of type 5.
        Game.Fill((x, y) => y == 7 || (x == 3 && y == 0) || (x < 3 && y == 0));
        // A 5 at (3, 0) would join these three 5s and the 5 that Fill puts at (3, 1).
        Game.Put(0, 0, 5);
        Game.Put(1, 0, 5);
        Game.Put(2, 0, 5);

        Assert.Contains(5, Singleton<GameAI>.instance.GetNewLine());
    }

    [Fact]
    public void RandomeTileGivesATypeThatNoNeighbourHas()
    {
        Game.Play();
        // The four neighbours of (1, 1) hold 0, 1, 2 and 3, which leaves 4 and 5 as the only types
        // none of them has.
        Game.Put(1, 0, 0);
        Game.Put(1, 2, 1);
        Game.Put(0, 1, 2);
        Game.Put(2, 1, 3);

        // The draw is random, so it is repeated to make a passing wrong choice unlikely.
        for (int i = 0; i < 20; i++)
            Assert.Contains(Singleton<RandomeTile>.instance.GetRandomeDType(Game.Cell(1, 1)), new[] { 4, 5 });
    }

    [Fact]
    public void StopIsPaidCostsMoreNextTimeAndHoldsBackNewTilesForItsTime()
    {
        GameController game = Game.Play();

        game.OnBooster(BoosterType.stop);
        // Stop costs 100 the first time, so a fresh install holds 500 coins; once paid, its price
        // rises to 150.
        Assert.Equal(400, PlayerData.coins);
        Assert.Equal(150, PlayerData.GetBoosterPrice(BoosterType.stop));

        Game.Tap(Game.Isolated());
        // While stop holds, the placed piece is the only tile, since no new tile drops.
        Assert.Equal(1, Game.Tiles());

        // Once the lock's time is over, the next tap adds its piece and a dropped tile: 1 + 2 = 3.
        Program.Wait(game.lockNewTileTime + 0.1f);
        Game.Tap(Game.Isolated());
        Assert.Equal(3, Game.Tiles());
    }

    [Fact]
    public void TrashDealsANewListHammerTakesATileAwayAndTooFewCoinsChangeNothing()
    {
        GameController game = Game.Play();
        Game.Tap(Game.Isolated());
        Assert.Equal(2, game.nextPieces.Count);

        game.OnBooster(BoosterType.trash);
        // Trash deals a full list of three again, for 50 coins.
        Assert.Equal(3, game.nextPieces.Count);
        Assert.Equal(450, PlayerData.coins);

        game.OnBooster(BoosterType.hammer);
        GridCell tile = Grid2d.instance.cells.Cast<GridCell>().First(c => c.gridObject != null);
        // With the hammer on, the tap removes the tile instead of placing a piece, leaving one of
        // the two tiles.
        Game.Tap(tile);
        Assert.Null(tile.gridObject);
        Assert.Equal(1, Game.Tiles());

        // With 10 coins, stop cannot be paid: the coins, its price and the lock all stay as they
        // were.
        PlayerData.coins = 10;
        game.OnBooster(BoosterType.stop);
        Assert.Equal(10, PlayerData.coins);
        Assert.Equal(100, PlayerData.GetBoosterPrice(BoosterType.stop));
        Assert.False(game.isLockNewTile);
    }

    [Fact]
    public void AFullBoardOpensTheWinDialogAndRestartStartsTheOpeningAgain()
    {
        GameController game = Game.Play();
        Game.Fill((x, y) => x == 7 && y == 7);
        game.nextPieces[0] = 3; // its neighbours are 1 and 2
        PlayerData.score = 12;
        PlayerData.maxscore = 7;

        // The 3 clears nothing, so the board ends full.
        Game.Tap(Game.Cell(7, 7));

        Assert.True(Game.IsOpen(DialogsID.win));
        Assert.Equal("12", Singleton<WinDialogBehaviour>.instance.score.text);
        Assert.Equal("12", Singleton<WinDialogBehaviour>.instance.coins.text);
        Assert.Equal("New Best!!!", Singleton<WinDialogBehaviour>.instance.message.text);
        Assert.Equal(12, PlayerData.maxscore);
        // The win pays the score in coins: 500 + 12 = 512.
        Assert.Equal(512, PlayerData.coins);
        Assert.Equal("12", UnityEngine.Object.FindObjectOfType<MaxScoreView>().GetComponent<UnityEngine.UI.Text>().text);

        game.OnBooster(BoosterType.trash); // its price goes up, and back on restart
        Program.Command("restart");

        Assert.Equal("PlayScene", UnityEngine.Engine.sceneName);
        Assert.Equal(0, Game.Tiles());
        Assert.Equal(0, PlayerData.score);
        // Restart deals the opening's first list again.
        Assert.Equal(new[] { 0, 0, 0 }, Singleton<GameController>.instance.nextPieces);
        Assert.Equal(50, PlayerData.GetBoosterPrice(BoosterType.trash));
    }

    [Fact]
    public void TheBoardAndItsPiecesComeBackAfterASceneReload()
    {
        GameController game = Game.Play();
        Game.Tap(Game.Isolated());
        Game.Tap(Game.Isolated());
        string board = Game.Board();
        List<int> pieces = new List<int>(game.nextPieces);

        // The load destroys every object that DontDestroyOnLoad does not keep; the board and the
        // pieces must come back as they were.
        SceneManager.LoadScene("PlayScene");
        Program.Settle();

        Assert.Equal(board, Game.Board());
        Assert.Equal(pieces, Singleton<GameController>.instance.nextPieces);
    }
}
