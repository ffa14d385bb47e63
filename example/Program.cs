/*
 * Drives the game from the console in place of the engine's loop. Start registers the scene
 * builders, loads StartScene and settles. Main then prints the screen and reads one command a line
 * until input ends or a trimmed "quit" arrives. Each non-blank line is echoed with "> " and
 * carried out by Command, any error is printed, and a fresh Screen follows. Time moves only in
 * fixed frames of frameLength: Settle runs them after a tap or click, and Wait runs them for the
 * seconds given.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The start: does the engine's part. Loads StartScene, then reads one command a line (a button's
/// name, "tap X Y", "wait SECONDS" or "quit"), runs the frames it sets going and prints the screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// Every simulated frame advances 0.02 seconds, so the 3000-frame cap in Settle is 60 seconds
    /// of game time.
    /// </summary>
    public const float frameLength = 0.02f;
    /// <summary>
    /// Maps a tile type to its printed letter by index: type 0 prints A and type 5 prints F,
    /// matching the six tile prefabs PlayScene builds.
    /// </summary>
    const string tileTypes = "ABCDEF";

    public static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Blank lines print nothing, not even a new screen.
            if (line.Trim().Length == 0)
                continue;
            Console.WriteLine("> " + line.Trim());
            string error = Command(line);
            if (error != null)
                Console.WriteLine(error);
            Console.WriteLine(Screen());
        }
        // As the engine does on quitting.
        PlayerPrefs.Save();
    }

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("StartScene");
        // Settle runs the frames that the scene load set going before the first Screen is printed.
        Settle();
    }

    /// <summary>
    /// Runs frames until what was set going is done (a running per-frame process, such as the stop
    /// booster's countdown, goes on with "wait").
    /// </summary>
    public static void Settle()
    {
        // One frame always runs, even when nothing is busy, so whatever the command queued gets
        // its first frame. At most 3000 more then run while Engine.busy holds.
        Engine.Frame(frameLength);
        for (int i = 0; Engine.busy && i < 3000; i++)
            Engine.Frame(frameLength);
    }

    public static void Wait(float seconds)
    {
        // Frames are counted by adding frameLength, so a wait of 0 or less runs none, and "wait
        // 0.05" runs three (t = 0, 0.02, 0.04).
        for (float t = 0; t < seconds; t += frameLength)
            Engine.Frame(frameLength);
    }

    /// <summary>
    /// Carries out one command; returns what is wrong with it, or null.
    /// </summary>
    public static string Command(string line)
    {
        // Removing empty entries lets extra spaces or tabs pass, so "  tap  2 3 " still gives
        // three words.
        string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        float seconds;
        int x, y;
        // The invariant culture makes "0.5" parse the same under any locale. A failed parse has
        // two words, so it misses the button lookup and reports an unknown command.
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Wait(seconds);
            return null;
        }
        if (words.Length == 3 && words[0] == "tap" && int.TryParse(words[1], out x) && int.TryParse(words[2], out y))
        {
            Grid2d grid = Object.FindObjectOfType<Grid2d>();
            // GetCell gives null off the grid, as does a scene with no Grid2d, so "tap 9 9" on the
            // 8 by 8 board reports no board cell.
            GridCell cell = grid != null ? grid.GetCell(new iVector2(x, y)) : null;
            if (cell == null)
                return "no board cell " + x + " " + y + " here";
            Singleton<GameController>.instance.OnCellClick(cell);
            Settle();
            return null;
        }
        // Any single word is taken as a button name, and the first Button found with that object
        // name is clicked. Several dialogs hold a button named "close", so which one fires depends
        // on what FindObjectsOfType returns.
        Button button = words.Length == 1 ? Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == words[0]) : null;
        if (button == null)
            return "unknown command: " + line.Trim();
        // Invoking onClick runs the scene's listener and also ButtonClickSender's event, as a real
        // click would.
        button.onClick.Invoke();
        Settle();
        return null;
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        screen.AppendLine("=== " + Engine.sceneName + " ===");
        DialogController dialogController = Object.FindObjectOfType<DialogController>();
        if (dialogController != null)
            screen.AppendLine("dialogs: " + string.Join(" ", dialogController.dialogs.Where(d => d != null && d.activeSelf).Select(d => d.name)));
        // Texts on buttons are left out here because the buttons line shows them, and empty texts
        // are dropped.
        screen.AppendLine("texts: " + string.Join(" | ", Object.FindObjectsOfType<Text>().Where(t => t.GetComponent<Button>() == null && !string.IsNullOrEmpty(t.text)).Select(t => t.text)));
        // Scenes builds every Button on the object that holds its Text label, so
        // GetComponent<Text>() finds the caption.
        screen.AppendLine("buttons: " + string.Join(" ", Object.FindObjectsOfType<Button>().Select(b => b.name + "(" + b.GetComponent<Text>().text + ")")));
        HelpFinger finger = Object.FindObjectOfType<HelpFinger>();
        if (finger != null)
            screen.AppendLine("help step: " + finger.GetComponent<Animator>().GetInteger("state"));
        Grid2d grid = Object.FindObjectOfType<Grid2d>();
        if (grid != null && grid.cells != null)
        {
            screen.AppendLine("   " + string.Concat(Enumerable.Range(0, grid.gridSize.x)));
            for (int y = 0; y < grid.gridSize.y; y++)
            {
                screen.Append(y + "  ");
                for (int x = 0; x < grid.gridSize.x; x++)
                {
                    // cells is indexed [x, y], so each printed row is one y, each character is one
                    // x, and an empty cell prints '.'.
                    GameObject tile = grid.cells[x, y].gridObject;
                    screen.Append(tile == null ? '.' : tileTypes[tile.GetComponent<GameTile>().type]);
                }
                screen.AppendLine();
            }
            GameController game = Singleton<GameController>.instance;
            // The pieces print as letters, with the next one to be placed leftmost.
            screen.AppendLine("pieces: " + string.Join(" ", game.nextPieces.Select(p => tileTypes[p])));
            screen.Append("boosters: stop " + PlayerData.GetBoosterPrice(BoosterType.stop) + ", trash " + PlayerData.GetBoosterPrice(BoosterType.trash) + ", hammer " + PlayerData.GetBoosterPrice(BoosterType.hammer));
            // While new tiles are stopped, the stop mask's fill prints as a percentage: 0.5 prints
            // "50 %".
            screen.AppendLine(game.isLockNewTile ? "; new tiles stopped: " + Singleton<PlayGUI>.instance.BoosterStopTimeMask.fillAmount.ToString("P0", CultureInfo.InvariantCulture) + " left" : string.Empty);
        }
        screen.Append("coins " + PlayerData.coins + ", score " + PlayerData.score + ", best " + PlayerData.maxscore);
        screen.Append(", music " + (SoundManager.instance.music.isPlaying ? "playing" : "stopped"));
        return screen.ToString();
    }
}
