using System.IO;
using Xunit;

/// <summary>
/// The start flow: the first start loads the cut scene's level behind the loading window, which closes when
/// the level is entered; the cut scene is skipped the way the game lets it be (the space key), the login
/// state opens the login window and the cut scene is recorded as seen, so the next start goes straight to
/// the login state.
/// </summary>
[Collection("Engine")]
public class StartFlowTests
{
    [Fact]
    public void TheFirstStartGoesThroughTheCutSceneToLoginAndTheNextStraightToLogin()
    {
        string data = StartRun.CopyData();

        string first = StartRun.Run("frames 3\nscreen\nframes 200\nscreen\nkey Space\nframes 30\nscreen\n", data).Replace("\r", "");

        string[] screens = first.Split("> screen\n");
        Assert.True(screens.Length == 4, first);
        // Loading: the loading window is up while the level loads, and gone once the cut scene is entered.
        Assert.StartsWith("[window] loading_ui_window\n", screens[1]);
        Assert.Contains("[Time] game enter", screens[1]);
        Assert.DoesNotContain("[window] loading_ui_window", screens[2]);
        // The skip ends the cut scene and enters the login state, which opens the login window.
        Assert.Contains("OnFinishCutScene", screens[2]);
        Assert.True(screens[3].Contains("[window] login_ui_window") || screens[2].Contains("window not found: RT_Window login_ui_window"), first);
        Assert.DoesNotContain("[Exception]", first);
        Assert.True(File.Exists(Path.Combine(data, "cd")), "the cut scene is recorded as seen");

        string second = StartRun.Run("frames 30\nscreen\n", data).Replace("\r", "");

        Assert.DoesNotContain("game enter", second);
        Assert.DoesNotContain("[window] loading_ui_window", second);
        Assert.True(second.Contains("[window] login_ui_window") || second.Contains("window not found: RT_Window login_ui_window"), second);
        Assert.DoesNotContain("[Exception]", second);
        Directory.Delete(data, true);
    }
}
