/*
 * Checks the printed screen: the start header, the board rows and pieces after play and the help,
 * a tap placing a piece, and the error texts for an off-board tap and an unknown command.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartPrintsEachScreenAndSaysWhatItCannotDo()
    {
        Game.Fresh();
        Assert.StartsWith("=== StartScene ===", Program.Screen());
        foreach (string command in new[] { "play", "next", "next", "next" })
            Assert.Null(Program.Command(command));
        Assert.Contains("0  ........", Program.Screen());
        Assert.Contains("pieces: A A A", Program.Screen());

        Assert.Null(Program.Command("tap 0 0"));
        Assert.Contains("0  A", Program.Screen());
        // Carriage returns are stripped so the newline check holds on any line ending.
        Assert.Contains("pieces: A A\n", Program.Screen().Replace("\r", ""));
        Assert.Equal("no board cell 8 0 here", Program.Command("tap 8 0"));
        Assert.Equal("unknown command: fly", Program.Command("fly"));
    }
}
