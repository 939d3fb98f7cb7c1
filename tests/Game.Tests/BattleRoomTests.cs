using System;
using System.Diagnostics;
using Xunit;

[Collection("Engine")]
public class BattleRoomTests
{
    static void LogIn(Process p, string account, string role = null) { TeamTests.LogIn(p, account, role); }
    static string Until(Process p, string commands, string text) { return TeamTests.Until(p, commands, text); }
    static string Screen(Process p, string commands) { return TeamTests.Screen(p, commands); }

    [Fact]
    public void ABattleRoomIsJoinedFoughtToAKillAndEndsWithItsResult()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        string log = "";
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            LogIn(a, "roomann", "Ann");
            LogIn(b, "roombob", "Bob");

            // Ann sits in the room; when Bob sits in too the room's battle begins (the start push names the PvP
            // server), both enter it and load the battlefield.
            string screen = Screen(a, "click main_ui_window/btn_pvp\nframes 30\nclick new_pvp_selectmain_ui_window/btn_team\nframes 30");
            StartRun.WaitFor(server, "battle: Ann sits in the room\n");
            Assert.Contains("[window] new_pvp_team_ui_window", screen);
            // (Each enters once its PvP connection is made: in its own time.)
            int begun = StartRun.Peek(server).Length;
            Screen(b, "click main_ui_window/btn_pvp\nframes 30\nclick new_pvp_selectmain_ui_window/btn_team\nframes 30");
            StartRun.WaitFor(server, "battle: Ann and Bob begin battle 1000\n");
            StartRun.UntilServer(a, server, "battle: Ann enters battle 1000\n", begun);
            StartRun.UntilServer(b, server, "battle: Bob enters battle 1000\n", begun);
            screen = Screen(a, "frames 150");
            // The panel counts the time fought and, from the server's count-down push, the time left (300 s a battle).
            Assert.Matches(@"\[window\] new_pvp_play_ui_window\n  label lbl_time: 00:\d\d\n  label lbl_left: 04:[345]\d\n  label lbl_kill_tips: \n", screen);
            Screen(b, "frames 150");

            // Ann's blows on Bob reach the server until he falls: the kill is pushed to both. Bob's revive window
            // (each death's revive free, constant 806007) brings him back, Ann is told, and her blows fell him again:
            // the second kill ends the battle.
            int at = 0;
            for (int kill = 1; kill <= 2; kill++)
            {
                for (int i = 0; i < 12 && !StartRun.Peek(server).Substring(at).Contains("battle: Ann kills Bob"); i++)
                {
                    Screen(a, "key J\nframes 15");
                }
                at = StartRun.WaitFor(server, "battle: Ann kills Bob in battle 1000\n", at);
                if (kill == 1)
                {
                    Assert.Matches(@"label lbl_kill_tips: First blood: \[20d81c\]You\n", Until(a, "frames 1", "First blood: [20d81c]You"));
                    screen = Until(b, "frames 30", "[window] new_pvp_alive_ui_window");
                    Assert.Contains("label lbl_kill_tips: First blood: [ff0e0e]Ann\n", screen);
                    Screen(b, "click new_pvp_alive_ui_window/btn_alive\nframes 60");
                    at = StartRun.WaitFor(server, "battle: Bob revives in battle 1000\n", at);
                    Screen(a, "frames 30");
                }
            }
            StartRun.WaitFor(server, "battle: team 1 (Ann) wins battle 1000\n");
            screen = Until(a, "frames 1", "label lbl_win: 1");
            Assert.Matches(@"label lbl_win: 1\n  label lbl_kill: 2\n  label lbl_dead: 0\n", screen);
            screen = Until(b, "frames 1", "label lbl_win: 1");
            Assert.Matches(@"label lbl_win: 1\n  label lbl_kill: 0\n  label lbl_dead: 2\n", screen);
            // Ann's attacks were relayed to Bob's client as her inputs.
            Assert.Contains("[PVP] get input", StartRun.Peek(b));

            // After the result the panel's exit leads each back to the main city it came from.
            screen = Until(a, "click new_pvp_play_ui_window/btn_exit", "[window] juxianzhuang_ui_window");
            Assert.Contains("[window] main_ui_window", screen);
            Assert.DoesNotContain("[window] new_pvp_team_ui_window", screen);
            screen = Until(b, "click new_pvp_play_ui_window/btn_exit", "[window] juxianzhuang_ui_window");
            Assert.Contains("[window] main_ui_window", screen);

            // A second battle: Bob leaves it before its result; Ann is told and wins it.
            begun = StartRun.Peek(server).Length;
            Screen(a, "click main_ui_window/btn_pvp\nframes 30\nclick new_pvp_selectmain_ui_window/btn_team\nframes 30");
            Screen(b, "click main_ui_window/btn_pvp\nframes 30\nclick new_pvp_selectmain_ui_window/btn_team\nframes 30");
            StartRun.WaitFor(server, "battle: Ann and Bob begin battle 1001\n");
            StartRun.UntilServer(a, server, "battle: Ann enters battle 1001\n", begun);
            StartRun.UntilServer(b, server, "battle: Bob enters battle 1001\n", begun);
            Screen(a, "frames 150");
            Screen(b, "frames 150\nclick new_pvp_play_ui_window/btn_exit\nframes 30");
            StartRun.WaitFor(server, "battle: Bob leaves battle 1001, Ann is told\n");
            StartRun.WaitFor(server, "battle: team 1 (Ann) wins battle 1001\n");
            screen = Until(a, "frames 1", "label lbl_win: 1");
            Assert.Matches(@"label lbl_win: 1\n  label lbl_kill: 0\n  label lbl_dead: 0\n", screen);
            Assert.Contains("[window] main_ui_window", Until(a, "click new_pvp_play_ui_window/btn_exit", "[window] juxianzhuang_ui_window"));
            // Bob's panel shows the result of the battle he left, and its exit takes him back too.
            Assert.Matches(@"label lbl_win: 1\n  label lbl_kill: 0\n  label lbl_dead: 0\n", Screen(b, "frames 30"));
            Assert.Contains("[window] main_ui_window", Until(b, "click new_pvp_play_ui_window/btn_exit", "[window] juxianzhuang_ui_window"));

            // Out of the room after the battle, Ann's duel challenge reaches Bob; Bob's death timer sent no dungeon finish.
            PvpTests.Befriend(server, a, b);
            StartRun.WaitFor(server, "pvp: Ann challenges Bob\n");
            Assert.Contains("label content: Ann challenges you", Until(b, "frames 1", "label content: Ann challenges you"));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) log = StartRun.Stop(b);
            log += StartRun.Stop(server);
        }
        Assert.DoesNotContain("NullReferenceException", log);
        Assert.DoesNotContain("CS_LOGIC_CMD_PWORLD_FINISH", log);
        Assert.Matches(@"battle: Ann hits Bob, \d+ hp left\n", log);
        Assert.Matches(@"area: input \d+ of Ann in area 1000, sent to 1 roles\n", log);
    }
}
