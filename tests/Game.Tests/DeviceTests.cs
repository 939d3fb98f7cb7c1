using System.IO;
using Xunit;

/// <summary>
/// The device of the start: the login window the start opens (its view read by Resources.Load) is on the screen
/// with its input and buttons, typing reaches its name field, a touch of its login button reaches the window's
/// HandleWidgetClick through the button's UIButtonMessage (the login opens the wait window), and a command that
/// finds nothing says so while the run goes on. A touch skips an object whose collider is off (a greyed button) for
/// the next of that name, and says so when there is none.
/// </summary>
[Collection("Engine")]
public class DeviceTests
{
    [Fact]
    public void TheStartShowsTheLoginWindowAndTakesTypingAndTouches()
    {
        string data = StartRun.CopyData();
        // A greyed loginBtn ahead of the real one, and a greyed button of its own.
        string view = Path.Combine(data, "Data", "Resources", "Prefab", "Window", "login_ui_window.view");
        File.WriteAllText(view, File.ReadAllText(view).Replace("  login\n", "  login\n    loginBtn BoxCollider enabled=false\n" +
            "    greyBtn BoxCollider UIButtonMessage enabled=false\n"));

        string output = StartRun.Run("frames 3\nframes 200\nkey Space\nframes 30\nscreen\ntype UserName alice\n" +
            "click login_ui_window/loginBtn\nscreen\nclick nothing\nclick greyBtn\npress login_ui_window/greyBtn\n", data).Replace("\r", "");

        string[] screens = output.Split("> screen\n");
        Assert.True(screens.Length == 3, output);
        Assert.Contains("[window] login_ui_window\n", screens[1]);
        Assert.Contains("  input UserName: \n  button loginBtn\n", screens[1]);
        Assert.Contains("  input UserName: alice\n", screens[2]);
        // The login asks the login server; the wait window is up until it answers.
        Assert.True(screens[2].Contains("[window] wait_ui_window") || screens[2].Contains("  button btn_enter"), output);
        Assert.Contains("! no active object nothing", screens[2]);
        Assert.Contains("! greyBtn's collider is off", screens[2]);
        Assert.Contains("! login_ui_window/greyBtn's collider is off", screens[2]);
        Directory.Delete(data, true);
    }
}
