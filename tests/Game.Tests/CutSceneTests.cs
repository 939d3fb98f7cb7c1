using System.IO;
using Xunit;

/// <summary>
/// The cut scene: on a first start it builds its storyboards from its level's objects and plays them by their
/// timings in its window; the window's skip button ends it as a player's touch does, into the login window.
/// </summary>
[Collection("Engine")]
public class CutSceneTests
{
    [Fact]
    public void TheFirstStartPlaysTheCutSceneAndItsSkipButtonLeadsToLogin()
    {
        string data = StartRun.CopyData();

        string run = StartRun.Run("frames 3\nframes 60\nscreen\nclick skipBtn\nframes 30\nscreen\n", data).Replace("\r", "");

        string[] screens = run.Split("> screen\n");
        Assert.True(screens.Length == 3, run);
        // Playing: the storyboards were built from the level (no exception there) and the first one opened the
        // cut scene's window with its skip button.
        Assert.DoesNotContain("Exception", screens[0]);
        Assert.StartsWith("[window] cutscene_ui_window\n", screens[1]);
        Assert.Contains("  button skipBtn\n", screens[1]);
        // The touch ends the cut scene and enters the login state.
        Assert.Contains("OnFinishCutScene", screens[1]);
        Assert.Contains("[window] login_ui_window", screens[2]);
        Assert.True(File.Exists(Path.Combine(data, "cd")), "the cut scene is recorded as seen");
        Assert.DoesNotContain("Exception", run);
        Directory.Delete(data, true);
    }
}
