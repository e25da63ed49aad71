/*
 * Feeds text to Program.Main as console input and compares the lines the stubs print, so each
 * assertion reads as the calls one run makes.
 */
using System;
using System.IO;
using System.Linq;
using CocoExplosivo;
using Xunit;

public class CocoExplosivoTests
{
    /// <summary>
    /// Main reads until the input ends, so each call is one whole run, one frame per input line;
    /// Console stays redirected after it returns.
    /// </summary>
    static string Run(string input, params string[] args)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main(args);
        return output.ToString();
    }

    [Fact]
    public void XSquatsLaunchesCountsDownAndExplodesWhereTheCharacterStood()
    {
        Assert.Equal("", Run("y\n"));
        var lines = Run("x\n").Trim().Split('\n');
        Assert.Equal("World.CreateProp prop_beachball_02 (0, 0, 0) False False = 3", lines[4]);
        // Only the last eight lines are compared: five subtitles, the explosion, one native and
        // the prop's removal.
        Assert.Equal(new[]
        {
            "UI.ShowSubtitle ~w~VAI EXPLODIR EM: ~g~5 1000",
            "UI.ShowSubtitle ~w~VAI EXPLODIR EM: ~y~4 1000",
            "UI.ShowSubtitle ~w~VAI EXPLODIR EM: ~b~3 1000",
            "UI.ShowSubtitle ~w~VAI EXPLODIR EM: ~g~2 1000",
            "UI.ShowSubtitle ~w~VAI EXPLODIR EM: ~r~1 1000",
            "World.AddExplosion (0, 0, 0) Plane 50 5",
            "Function.Call 0xC401503DFE8D53CF 2 1",
            "Delete 3"
        }, lines.Skip(lines.Length - 8));
    }

    [Fact]
    public void HelpTextIsShownThroughThreeNatives()
    {
        // The input "\n" is one frame with an empty line, which parses to no key, so only the help
        // text named in args[0] prints its three native calls.
        Assert.Equal(
            "Function.Call 0x8509B634FBE7DA11 STRING\n" +
            "Function.Call 0x6C188BE134E074AA Ajuda\n" +
            "Function.Call 0x238FFE5C7B0498A6 0 0 1 -1\n", Run("\n", "Ajuda"));
    }
}
