using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// Teams between two players against the game-server stand-in: the server and two starts run as their own
/// processes at once, each logging a new account in and creating its role by device commands.
/// </summary>
[Collection("Engine")]
public class TeamTests
{
    static string Login(string account, string role)
    {
        return "frames 3\nframes 200\nkey Space\nframes 30\ntype UserName " + account + "\nclick loginBtn\nframes 200\n"
            + "click btn_enter\nframes 300\nclick item2\ntype input_name " + role + "\nclick btn_enter\nframes 600\nscreen\n";
    }

    /// <summary>Sends the commands, then `screen`, and returns that screen (the next command's echo ends it).</summary>
    static string Screen(Process p, string commands)
    {
        int from = StartRun.Peek(p).Length;
        StartRun.Send(p, commands + "\nscreen\nframes 1");
        int at = StartRun.WaitFor(p, "> screen\n", from);
        int end = StartRun.WaitFor(p, "> frames 1\n", at);
        return StartRun.Peek(p).Substring(at, end - at);
    }

    /// <summary>
    /// A opens the team panel from the main city's task panel (teamBtn), which opens the team window; creating a
    /// team there pushes its details (A alone, the leader); the players-nearby tab lists B from the server, and
    /// inviting B pushes the invite to B, whose client (auto-join, as a player without a team starts) agrees:
    /// B gets the team's details and A the joiner, and both main-city panels show Ann and Bob. B then leaves
    /// from its team window, and A is told and shows itself alone.
    /// </summary>
    [Fact]
    public void ATeamIsMadeTheOtherInvitedJoinsAndLeaves()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        string log = "";
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            StartRun.Send(a, Login("teamann", "Ann"));
            StartRun.Send(b, Login("teambob", "Bob"));
            StartRun.WaitFor(a, "label playerNameLabel: Ann", 0, 120);
            StartRun.WaitFor(b, "label playerNameLabel: Bob", 0, 120);

            string screen = Screen(a, "click teamBtn\nframes 30");
            Assert.Contains("label labeltxt: Not in a team", screen);
            Assert.Matches(@"\[window\] troops_ui_window\n(  .*\n)*  button create_btn", screen);

            screen = Screen(a, "click troops_ui_window/create_btn\nframes 60");
            StartRun.WaitFor(server, "team: Ann made team ");
            Assert.Contains("label txt_info: You made a team", screen);
            Assert.Matches(@"\[window\] troops_ui_window\n(  .*\n)*  label label_name: Ann\n(  .*\n)*  button leave_btn", screen);

            screen = Screen(a, "click troops_ui_window/near_player_btn\nframes 60");
            Assert.Matches(@"\[window\] troops_ui_window\n(  .*\n)*  label name: Bob\n(  .*\n)*  label team: No team\n(  .*\n)*  button invite_player_btn", screen);

            // The invite reaches B while B's game runs its frames; B's client agrees on its own.
            StartRun.Send(a, "click troops_ui_window/invite_player_btn");
            StartRun.WaitFor(server, "team: Ann invites Bob to team ");
            screen = Screen(b, "frames 120");
            StartRun.WaitFor(server, "team: Bob joined team 1 (2 members)");
            Assert.Contains("label txt_info: You joined the team", screen);
            Assert.Matches(@"label name: Ann\n  label state: \n  label Lv: Lv.1\n  label name: Bob\n", screen);

            screen = Screen(a, "frames 30\nclick troops_ui_window/my_team_btn\nframes 30");
            Assert.Contains("label txt_info: Bob joined the team", screen);
            Assert.Matches(@"\[window\] troops_ui_window\n(  .*\n)*  label label_name: Ann\n(  .*\n)*  label label_name: Bob\n", screen);

            // B leaves from its team window (teamSelect on its panel opens it); A is told and is alone again.
            screen = Screen(b, "click teamSelect\nframes 30\nclick troops_ui_window/leave_btn\nframes 60");
            Assert.Contains("label txt_info: You left the team", screen);
            Assert.Contains("label labeltxt: Not in a team", screen);
            StartRun.WaitFor(server, "team: Bob left team 1 (1 members)");
            screen = Screen(a, "frames 30");
            Assert.Contains("label txt_info: Bob left the team", screen);
            Assert.DoesNotContain("label label_name: Bob", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            log = StartRun.Stop(server);
        }
        Assert.Equal(4, log.Split("CS_LOGIC_CMD_TEAM_MANAGE ").Length - 1);
    }
}
