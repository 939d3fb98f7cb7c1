using System.IO;
using Xunit;

/// <summary>
/// The device of the start: the window the start opens is read from its view file, `screen` shows it, a click
/// reaches it as NGUI's camera delivers one, and a command that finds nothing says so and the run goes on.
/// </summary>
[Collection("Engine")]
public class DeviceTests
{
    [Fact]
    public void TheStartShowsItsWindowAndTakesClicks()
    {
        string data = StartRun.CopyData();
        string views = Path.Combine(data, "Data", "Resources", "Prefab", "LoadingUI");
        Directory.CreateDirectory(views);
        File.WriteAllText(Path.Combine(views, "loading_ui_window.view"),
            "loading_ui_window HandleLoadingWindow\n  progress UISprite\n  Tip UILabel text=\"Loading, \\\"please\\\" wait\"\n  Sound UIToggle startsActive=true\n");

        // A map of no game type: the level waits for the game's systems, so the loading window stays up.
        File.WriteAllBytes(Path.Combine(data, "Map", "yinzi"), new byte[0]);

        string output = StartRun.Run("frames 30\nscreen\nclick loading_ui_window/Sound\nclick nothing\nscreen\n", data);

        int first = output.IndexOf("> screen");
        int last = output.LastIndexOf("> screen");
        Assert.True(first >= 0 && last > first, output);
        string before = output.Substring(first, last - first);
        string after = output.Substring(last);
        Assert.Contains("[window] loading_ui_window\n  label Tip: Loading, \"please\" wait\n  button Sound (on)\n", before.Replace("\r", ""));
        Assert.Contains("! no active object nothing", before);
        Assert.Contains("  button Sound (off)", after);
        Directory.Delete(data, true);
    }
}
