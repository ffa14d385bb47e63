using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The game's state is the engine's and PlayerData's, shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the start does: the example's scenes on the engine stand-in.
/// </summary>
static class Game
{
    // A fresh install on the start screen.
    public static void Fresh()
    {
        PlayerPrefs.DeleteAll();
        Program.Start();
    }

    // A fresh game on the board, past the help.
    public static GameController Play()
    {
        Fresh();
        PlayerData.isFirstStart = false;
        Program.Command("play");
        return Singleton<GameController>.instance;
    }

    public static void Click(string button)
    {
        Object.FindObjectsOfType<Button>().First(b => b.name == button).onClick.Invoke();
    }

    public static bool IsOpen(DialogsID id)
    {
        return Singleton<DialogController>.instance.dialogs[(int)id].activeSelf;
    }

    public static GridCell Cell(int x, int y)
    {
        return Grid2d.instance.GetCell(new iVector2(x, y));
    }

    public static void Put(int x, int y, int type)
    {
        GridCell cell = Cell(x, y);
        cell.gridObject = PoolManager.GetTile(type);
        Grid2d.instance.SetCell(cell);
    }

    // Every cell but the ones left out, no two neighbours of a type: (x + 2y) % 6.
    public static void Fill(Func<int, int, bool> leaveOut)
    {
        for (int x = 0; x < 8; x++)
            for (int y = 0; y < 8; y++)
                if (!leaveOut(x, y))
                    Put(x, y, (x + 2 * y) % 6);
    }

    public static int Type(GridCell cell)
    {
        return cell.gridObject.GetComponent<GameTile>().type;
    }

    public static int Tiles()
    {
        return Grid2d.instance.cells.Cast<GridCell>().Count(c => c.gridObject != null);
    }

    public static string Board()
    {
        return string.Concat(Grid2d.instance.cells.Cast<GridCell>().Select(c => c.gridObject == null ? "-" : Type(c).ToString()));
    }

    // An empty cell whose four neighbours are empty too, so a piece there joins no chain.
    public static GridCell Isolated()
    {
        return Singleton<GameController>.instance.gridAnalyzer.GetEmptyList().First(c =>
            new[] { iVector2.up, iVector2.down, iVector2.left, iVector2.right }.All(s =>
            {
                GridCell next = Grid2d.instance.GetCell(c.idx + s);
                return next == null || next.gridObject == null;
            }));
    }

    public static void Tap(GridCell cell)
    {
        Singleton<GameController>.instance.OnCellClick(cell);
        Program.Settle();
    }

    // What the action prints: the sounds, the banner, the device's activities and addresses.
    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
