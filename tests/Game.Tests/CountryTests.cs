using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The country's scenes against the game-server stand-in (its own process), played by touch in the start (its own
/// process), a new role of country 3 (Qingqiu) each run. The portal: the main city's Courier (a transfer NPC) opens
/// the transfer window, whose first button takes the role to its country's capital (the area's address from the
/// logic server, the area entered on the area server, the capital's map loaded with the fight window and the
/// capital's own Courier); there his window's button takes the role back to the main city (the area left, the
/// city's view entered again, its NPCs back).
/// </summary>
[Collection("Engine")]
public class CountryTests
{
    const string Login =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName ACCOUNT\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\nclick Country_ico1\ntype input_name Ann\nclick btn_enter\nframes 600\n";

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    static string[] Play(string account, string commands, out string log)
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        try
        {
            output = StartRun.Run(Login.Replace("ACCOUNT", account) + commands, StartRun.CopyData());
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        return output.Replace("\r", "").Split("> screen\n");
    }

    [Fact]
    public void ThePortalTakesTheRoleToItsCapitalAndBackToTheMainCity()
    {
        string log;
        string[] screens = Play("portalann",
            "click Dradera3D_ui_window/6\nframes 90\nscreen\nclick transfer_npc_ui_window/btn_go1\nframes 300\nscreen\n" +
            "click Dradera3D_ui_window/1063\nframes 90\nscreen\nclick transfer_npc_ui_window/btn_go3\nframes 300\nscreen\n", out log);
        Assert.True(screens.Length == 5, "screens: " + (screens.Length - 1) + "\n" + string.Join("> screen\n", screens));

        // The main city's Courier: the transfer window's main-city section.
        Assert.Equal("[window] transfer_npc_ui_window\n  button bg\n  label task_name: Courier\n"
            + "  label label: The road to the capital is open.\n  button btn_go1\n", Window(screens[1], "transfer_npc_ui_window"));

        // Its button: the capital of country 3 (area 3) asked for and entered; the city's view left; the capital's
        // fight window and its Courier, none of the city's NPCs.
        Assert.Contains("portal: Ann asks the way to area 3\n", log);
        Assert.Contains("portal: Ann enters area 3 at 0,0,0\n", log);
        int inCapital = log.IndexOf("portal: Ann enters area 3", StringComparison.Ordinal);
        Assert.True(log.IndexOf("city: Ann leaves", inCapital, StringComparison.Ordinal) > 0, log);
        Assert.DoesNotContain("[window] transfer_npc_ui_window", screens[2]);
        Assert.Contains("  button skill1Btn\n", Window(screens[2], "juxianzhuang_ui_window"));
        Assert.Contains("label name: <color=#48b4f2>Courier</color>", screens[2]);
        Assert.DoesNotContain("Elder", screens[2]);
        Assert.Matches(@"\[window\] Dradera3D_ui_window\n  button 1063\n", screens[2]);

        // The capital's Courier: the capital's section, whose button leads back to the main city.
        Assert.Equal("[window] transfer_npc_ui_window\n  button bg\n  label task_name: Courier\n"
            + "  label label: The main city is a step away.\n  button btn_go3\n", Window(screens[3], "transfer_npc_ui_window"));
        int back = log.IndexOf("area: CS_CHANLLENGE_QUIT", inCapital, StringComparison.Ordinal);
        Assert.True(back > 0, log);
        Assert.True(log.IndexOf("city: Ann enters", back, StringComparison.Ordinal) > 0, log);
        Assert.Contains("label name: <color=#48b4f2>Elder</color>", screens[4]);
        Assert.DoesNotContain("  button skill1Btn\n", screens[4]);
        Assert.Matches(@"\[window\] Dradera3D_ui_window\n  button 1\n  button 6\n", screens[4]);
    }
}
