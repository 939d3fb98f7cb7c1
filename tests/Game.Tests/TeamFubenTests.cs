using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Team dungeon rooms against the game-server stand-in: the server and two starts run as their own processes,
/// each start logging an account in by device commands (TeamTests.LogIn).
/// </summary>
[Collection("Engine")]
public class TeamFubenTests
{
    /// <summary>The lines the screen printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0)
        {
            return "";
        }
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    /// <summary>
    /// Opens the team dungeon window from the daily window (the role walks to its spot first), until it shows text
    /// (its rooms and runs come with the server's answer after it opens).
    /// </summary>
    static string OpenTeamDungeon(Process p, string text = "[window] juxianzhuang_team_ui_window")
    {
        return TeamTests.Until(p, "click ico_actenter\nframes 30\nclick daily_ui_window/item6/btn_goahead", text);
    }

    /// <summary>
    /// Sends the commands to both starts, then runs both side by side (their server pushes keep coming) until both
    /// show the result window; gives their last screens.
    /// </summary>
    static string[] Fight(Process a, Process b, string commands)
    {
        string[] screens = { TeamTests.Screen(a, commands), TeamTests.Screen(b, commands) };
        for (int i = 0; i < 80; i++)
        {
            int fromA = StartRun.Peek(a).Length, fromB = StartRun.Peek(b).Length;
            StartRun.Send(a, "frames 90\nscreen\nframes 1");
            StartRun.Send(b, "frames 90\nscreen\nframes 1");
            int atA = StartRun.WaitFor(a, "> screen\n", fromA, 120), atB = StartRun.WaitFor(b, "> screen\n", fromB, 120);
            int endA = StartRun.WaitFor(a, "> frames 1\n", atA), endB = StartRun.WaitFor(b, "> frames 1\n", atB);
            screens[0] = StartRun.Peek(a).Substring(atA, endA - atA);
            screens[1] = StartRun.Peek(b).Substring(atB, endB - atB);
            if (Window(screens[0], "pvp_result_ui_window") != "" && Window(screens[1], "pvp_result_ui_window") != "")
            {
                break;
            }
        }
        return screens;
    }

    /// <summary>
    /// A opens the team dungeon (daily window) and makes a room of its first level (the reward multiple's ok):
    /// its room window shows A as leader with Start. B opens the team dungeon, whose list shows A's room with one
    /// member of two, and joins it: B's room window shows A as leader and B's Ready, A's shows B. B leaves and A is told, then B joins again. B readies (pushed
    /// to A, whose member shows its ready mark) and A starts: the server counts a run for both and pushes the start to
    /// B; after the count down A enters the team dungeon's own fight (its map, game type 8) while B's client is held
    /// back: A's wait for B runs out, and A fights on alone until the room clears a floor; B, let go, comes in late,
    /// above the first floor: the floors cleared before are listed (show_saodang_ui_window), then both fight on
    /// their own, each one's score relayed to the other by the server (TWORLD_SYNC), the
    /// room's score clearing floor after floor until the tenth ends the run: both result windows show their scores
    /// and prizes, and back in the city the run is counted and the room gone. C, who saw the room open while B was
    /// out, is refused when it joins the full room. In the room A's chat line reaches B, and while B is out A
    /// invites its friend C from the friends online (invite_ui_window): C is asked, joins and leaves again; A's call
    /// to the world reaches C's world chat, whose line touched asks C: C joins by it and leaves again.
    /// </summary>
    [Fact]
    public void ARoomIsMadeTheOtherJoinsReadiesAndTheLeaderStarts()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null, c = null;
        string log;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            c = StartRun.Begin();
            TeamTests.LogIn(a, "tfann", "Ann");
            TeamTests.LogIn(b, "tfbob", "Bob");
            TeamTests.LogIn(c, "tfcal", "Cal");

            // Ann and Cal become friends (Ann's search and invitation, Cal's yes).
            TeamTests.MakeFriends(server, a, "Ann", c, "Cal");

            string screen = Window(OpenTeamDungeon(a), "juxianzhuang_team_ui_window");
            Assert.Contains("  label fuben_title: Illusion Realm I\n", screen);
            Assert.Contains("  label time: Runs 2/2\n", screen);
            Assert.Contains("  label nopo_label: No rooms\n", screen);

            // At VIP 0 the reward multiple is closed (constant 250006): its tip instead of the controls.
            string tips = Window(TeamTests.Screen(a, "click juxianzhuang_team_ui_window/btn_creat\nframes 10"), "team_tips_ui_window");
            Assert.Contains("  label tips_label: Reward multiples open at VIP 1\n", tips);
            Assert.DoesNotContain("button up\n", tips);
            screen = TeamTests.Until(a, "click team_tips_ui_window/btn_ok", "[window] myteam_ui_window");
            StartRun.WaitFor(server, "teamfuben: Ann made room 1 (level 1)");
            string room = Window(screen, "myteam_ui_window");
            Assert.Contains("  label team_title: Illusion Realm I\n", room);
            Assert.Contains("  label label: Ann LV.1\n", room);
            Assert.Contains("  label btn_title: Start\n", room);

            screen = Window(OpenTeamDungeon(b, "  label unfull: Members 1/2\n"), "juxianzhuang_team_ui_window");
            Assert.Contains("  label label: Room 1\n", screen);
            Assert.Contains("  label name: Ann  LV.1\n", screen);
            Assert.Contains("  label unfull: Members 1/2\n", screen);
            Assert.Contains("  button joinbtn\n", screen);

            screen = TeamTests.Until(b, "click juxianzhuang_team_ui_window/joinbtn", "[window] myteam_ui_window");
            StartRun.WaitFor(server, "teamfuben: Bob joined room 1 of Ann");
            room = Window(screen, "myteam_ui_window");
            Assert.Matches(@"label label: Ann LV\.1\n(  .*\n)*  label label: Bob LV\.1\n", room);
            Assert.Contains("  label btn_title: Ready\n", room);

            room = Window(TeamTests.Screen(a, "frames 30"), "myteam_ui_window");
            Assert.Contains("  label label: Bob LV.1\n", room);
            Assert.Contains("  button kick_btn\n", room);
            Assert.DoesNotContain("  label title: Ready\n", room);
            // A's line in the room's chat (ico_select, TWORLD_CHAT) reaches B's room window.
            TeamTests.Screen(a, "type myteam_ui_window/msg_input Ready soon\nclick myteam_ui_window/ico_select\nframes 10");
            StartRun.WaitFor(server, "tworld: Ann says Ready soon");
            Assert.Contains("Ready soon", Window(TeamTests.Screen(b, "frames 30"), "myteam_ui_window"));

            // B leaves (asked again) and A is told, its member's place open again; B joins once more.
            TeamTests.Screen(b, "click myteam_ui_window/btn_exit\nframes 10\nclick error_ui_window/okBtn\nframes 30");
            StartRun.WaitFor(server, "teamfuben: Bob left room 1");
            room = Window(TeamTests.Screen(a, "frames 30"), "myteam_ui_window");
            Assert.Contains("  label txt_content: Bob left the room\n", room);
            Assert.DoesNotContain("  label label: Bob LV.1\n", room);
            // A's friends online (title_friend, FRIENDS_ONLINES): Cal, invited into the room (TWORLD_INVITE); Cal is
            // asked, says yes and joins, then leaves again.
            string invite = Window(TeamTests.Screen(a, "click myteam_ui_window/title_friend\nframes 30"), "invite_ui_window");
            Assert.Contains("  label name: CalLV.1\n", invite);
            TeamTests.Screen(a, "click invite_ui_window/InviteFriendItem0/okbtn\nframes 30\nclick invite_ui_window/closebtn\nframes 10");
            StartRun.WaitFor(server, "tworld: Ann invites Cal to room 1");
            string asked = Window(TeamTests.Until(c, "frames 30", "[window] error_ui_window"), "error_ui_window");
            Assert.Contains("  label content: Ann invites you to ", asked);
            TeamTests.Until(c, "click error_ui_window/okBtn", "[window] myteam_ui_window");
            StartRun.WaitFor(server, "teamfuben: Cal joined room 1 of Ann");
            TeamTests.Screen(c, "click myteam_ui_window/btn_exit\nframes 10\nclick error_ui_window/okBtn\nframes 30");
            StartRun.WaitFor(server, "teamfuben: Cal left room 1");
            // A calls the world to the room (title_world, guild_join_ui_window/applyBtn: TWORLD_INVITE_WORLD): the line
            // reaches C's world chat, touched there it asks C, and C joins the room by it and leaves again.
            Assert.Contains("  label worldInvite_content: Call everyone to Illusion Realm I?\n",
                Window(TeamTests.Screen(a, "click myteam_ui_window/title_world\nframes 30"), "guild_join_ui_window"));
            TeamTests.Screen(a, "click guild_join_ui_window/applyBtn\nframes 30");
            int called = StartRun.WaitFor(server, "tworld: Ann calls the world to room 1");
            string world = Window(TeamTests.Screen(c, "frames 30\nclick main_chat_ui_window/bg\nframes 30"), "chat_ui_window");
            Assert.Contains("[fabb25]Ann[f6f5ff]: Join my room in Illusion Realm I!", world);
            asked = Window(TeamTests.Screen(c, "click chat_ui_window/0_chat_content_item_World\nframes 30"), "error_ui_window");
            Assert.Contains("  label content: Ann calls for Illusion Realm I\n", asked);
            TeamTests.Until(c, "click error_ui_window/okBtn", "[window] myteam_ui_window");
            StartRun.WaitFor(server, "teamfuben: Cal joined room 1 of Ann", called);
            TeamTests.Screen(c, "click myteam_ui_window/btn_exit\nframes 10\nclick error_ui_window/okBtn\nframes 30");
            StartRun.WaitFor(server, "teamfuben: Cal left room 1", called);
            // C sees the room open, but B joins it first: C's join of the full room is refused.
            Assert.Contains("  label unfull: Members 1/2\n", Window(OpenTeamDungeon(c, "  label unfull: Members 1/2\n"), "juxianzhuang_team_ui_window"));
            TeamTests.Until(b, "click juxianzhuang_team_ui_window/joinbtn", "[window] myteam_ui_window");
            room = Window(TeamTests.Screen(a, "frames 30"), "myteam_ui_window");
            Assert.Contains("  label label: Bob LV.1\n", room);
            string full = TeamTests.Until(c, "click juxianzhuang_team_ui_window/joinbtn", "label content: The team is full");
            StartRun.WaitFor(server, "teamfuben: Cal may not join room 1 (full)");
            Assert.Contains("  label content: The team is full\n", Window(full, "error_ui_window"));
            Assert.Equal("", Window(full, "myteam_ui_window"));

            room = Window(TeamTests.Until(b, "click myteam_ui_window/go_fight", "label btn_title: Not ready"), "myteam_ui_window");
            StartRun.WaitFor(server, "teamfuben: Bob is ready in room 1");
            Assert.Contains("  label btn_title: Not ready\n", room);
            room = Window(TeamTests.Screen(a, "frames 30"), "myteam_ui_window");
            Assert.Contains("  label title: Ready\n", room);

            TeamTests.Screen(a, "click myteam_ui_window/go_fight\nframes 30");
            StartRun.WaitFor(server, "teamfuben: room 1 of Ann starts with Bob");
            // The start's count down (5 s, in the room's chat) ends in both entering the dungeon's fight.
            room = Window(TeamTests.Screen(b, "frames 30"), "myteam_ui_window");
            Assert.Contains("  label txt_content: Fight in 5 s\n", room);
            TeamTests.Until(a, "frames 30", "[window] play_ui_window");

            // B's client is held back (no frames) while A waits for it (10 s, constant 250014): A's time-out names B not
            // loaded (TWORLD_LOADING_TIMEOUT) and A fights on alone (Autobtn) until the room clears its first floor.
            // A's fight window counts the wait down (team_fuben_wait_time, from timeLabel's first second).
            string waiting = "";
            for (int i = 0; i < 40 && !StartRun.Peek(server).Contains("teamfuben: Ann waits no more for Bob"); i++)
            {
                waiting += Window(TeamTests.Screen(a, "frames 60"), "play_ui_window");
            }
            Assert.Matches(@"  label team_fuben_wait_time: 00:0\d\n  label timeLabel: 00:5\n", waiting);
            for (int i = 0; i < 20 && !Window(TeamTests.Screen(a, "frames 30"), "play_ui_window").Contains("  button Autobtn\n"); i++)
            {
            }
            TeamTests.Screen(a, "click play_ui_window/Autobtn");
            for (int i = 0; i < 80 && !StartRun.Peek(server).Contains("teamfuben: room 1 cleared floor 1 "); i++)
            {
                TeamTests.Screen(a, "frames 60");
            }
            // B, let go, comes in late while A fights on: its run starts above the first floor, so the floors cleared
            // before are listed (show_saodang_ui_window) before its fight begins (Autobtn).
            string late = "", lastB = "";
            for (int i = 0; i < 60 && !late.Contains("  label txt_title: Floor 1\n"); i++)
            {
                TeamTests.Screen(a, "frames 60");
                lastB = TeamTests.Screen(b, "frames 60");
                late = Window(lastB, "show_saodang_ui_window");
            }
            Assert.True(Regex.IsMatch(late, @"label txt_title: \[ffe1ad\]Illusion Realm I\n  label txt_title: In at floor [2-9]: \d cleared before\n"),
                lastB + string.Join("\n", Array.FindAll(StartRun.Peek(server).Split('\n'), l => l.Contains("teamfuben:"))));
            for (int i = 0; i < 20 && !Window(TeamTests.Screen(b, "frames 30"), "play_ui_window").Contains("button Autobtn\n"); i++)
            {
                TeamTests.Screen(a, "frames 30");
            }
            TeamTests.Screen(b, "click play_ui_window/Autobtn");

            // The team dungeon's own fight (its map, game type 8): each fights on its own; each one's kills and score
            // reach the other through the server (TWORLD_SYNC), the room's score clears floor after floor, the late
            // member's floors following the room's, until the tenth ends the run in both result windows.
            string[] end = Fight(a, b, "frames 1");
            StartRun.WaitFor(server, "teamfuben: room 1 cleared floor 9");
            StartRun.WaitFor(server, "teamfuben: room 1 of Ann won");
            StartRun.WaitFor(server, "teamfuben: Ann gets 100 coins");
            StartRun.WaitFor(server, "teamfuben: Bob gets 100 coins");
            // Each one's result shows its own score and prize and the other's score as the server relayed it.
            string ann = Window(end[0], "pvp_result_ui_window"), bob = Window(end[1], "pvp_result_ui_window");
            Assert.True(ann != "" && bob != "", "no result window:\n" + end[0] + end[1]);
            string annScore = Regex.Match(ann, @"label win_desc: Illusion Realm I cleared, score (\d+)\n").Groups[1].Value;
            string bobScore = Regex.Match(bob, @"label win_desc: Illusion Realm I cleared, score (\d+)\n").Groups[1].Value;
            Assert.True(int.Parse(annScore) + int.Parse(bobScore) >= 1000, ann + bob);
            Assert.Matches(@"label describe_0: Coins：\n  label win_item_0: 100\n", ann);
            Assert.Matches(@"label txt_title: Bob's prize\n(  .*\n)*  label txt_point: " + bobScore + "\n", ann);
            Assert.Matches(@"label txt_title: Ann's prize\n(  .*\n)*  label txt_point: " + annScore + "\n", bob);

            // Back in the city the team dungeon window shows the run counted and the room gone.
            screen = Window(TeamTests.Until(a, "click pvp_result_ui_window/Exit_btn", "  label time: Runs 1/2\n"), "juxianzhuang_team_ui_window");
            Assert.Contains("  label time: Runs 1/2\n", screen);
            Assert.Contains("  label nopo_label: No rooms\n", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            if (c != null) StartRun.Stop(c);
            log = StartRun.Stop(server);
        }
        Assert.Equal(1, log.Split("CS_LOGIC_CMD_TWORLD_START ").Length - 1);
    }

    /// <summary>
    /// The quick join with no open room of the level is refused by the server; a room made and then left (the
    /// leave asked again in the message box) closes on the server, and the list shows no rooms again. A room made
    /// again starts alone; its fight is left midway (TeamFuben_exitGameBtn, asked again: TWORLD_QUIT), back to the
    /// city, where the run is counted and the room gone.
    /// </summary>
    [Fact]
    public void AQuickJoinWithNoOpenRoomIsRefusedALeftRoomClosesAndAFightIsQuit()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, d = null;
        string log;
        try
        {
            a = StartRun.Begin();
            d = StartRun.Begin();
            TeamTests.LogIn(a, "tfcid", "Cid");
            TeamTests.LogIn(d, "tfdee", "Dee");
            OpenTeamDungeon(a);
            string refused = TeamTests.Until(a, "click juxianzhuang_team_ui_window/btn_join", "label content: No open room to join");
            TeamTests.Screen(a, "click juxianzhuang_team_ui_window/btn_creat\nframes 10");
            TeamTests.Until(a, "click team_tips_ui_window/btn_ok", "[window] myteam_ui_window");
            string ask = TeamTests.Screen(a, "click myteam_ui_window/btn_exit\nframes 10");
            string left = TeamTests.Until(a, "click error_ui_window/okBtn", "label nopo_label: No rooms");
            Assert.Contains("  label content: No open room to join\n", Window(refused, "error_ui_window"));
            Assert.Contains("  label content: Leave the room?\n", Window(ask, "error_ui_window"));
            Assert.Equal("", Window(left, "myteam_ui_window"));
            Assert.Contains("  label nopo_label: No rooms\n", Window(left, "juxianzhuang_team_ui_window"));
            Assert.DoesNotContain("  button joinbtn\n", Window(left, "juxianzhuang_team_ui_window"));

            // The room's create waits out its cool-down (2 s) first.
            TeamTests.Screen(a, "frames 150\nclick juxianzhuang_team_ui_window/btn_creat\nframes 10");
            TeamTests.Until(a, "click team_tips_ui_window/btn_ok", "[window] myteam_ui_window");
            string alone = Window(TeamTests.Screen(a, "click myteam_ui_window/go_fight\nframes 30"), "error_ui_window");
            Assert.Contains("  label content: No one has joined. Fight alone?\n", alone);
            TeamTests.Screen(a, "click error_ui_window/okBtn\nframes 30");
            StartRun.WaitFor(server, "teamfuben: room 2 of Cid starts alone");
            TeamTests.Until(a, "frames 30", "[window] play_ui_window");
            Assert.Contains("  button TeamFuben_exitGameBtn\n", Window(TeamTests.Screen(a, "frames 60"), "play_ui_window"));
            string quit = Window(TeamTests.Screen(a, "click play_ui_window/TeamFuben_exitGameBtn\nframes 10"), "error_ui_window");
            Assert.Contains("  label content: Leave the fight?\n", quit);
            TeamTests.Until(a, "click error_ui_window/okBtn\nframes 60", "[window] main_ui_window");
            StartRun.WaitFor(server, "teamfuben: Cid quit the fight of room 2");
            string back = Window(OpenTeamDungeon(a, "  label time: Runs 1/2\n"), "juxianzhuang_team_ui_window");
            Assert.Contains("  label time: Runs 1/2\n", back);
            Assert.Contains("  label nopo_label: No rooms\n", back);

            // A room of two: Dee joins, readies and Cid starts; Dee leaves the fight midway, and Cid's fight window
            // shows her left (team_friend_root's txt_status).
            TeamTests.Screen(a, "frames 150\nclick juxianzhuang_team_ui_window/btn_creat\nframes 10");
            TeamTests.Until(a, "click team_tips_ui_window/btn_ok", "[window] myteam_ui_window");
            OpenTeamDungeon(d, "  label unfull: Members 1/2\n");
            TeamTests.Until(d, "click juxianzhuang_team_ui_window/joinbtn", "[window] myteam_ui_window");
            TeamTests.Until(d, "click myteam_ui_window/go_fight", "label btn_title: Not ready");
            StartRun.WaitFor(server, "teamfuben: Dee is ready in room 3");
            TeamTests.Screen(a, "frames 30\nclick myteam_ui_window/go_fight\nframes 30");
            StartRun.WaitFor(server, "teamfuben: room 3 of Cid starts with Dee");
            string fight = "";
            for (int i = 0; i < 60 && !fight.Contains("  label txt_name: Dee\n"); i++)
            {
                TeamTests.Screen(d, "frames 30");
                fight = Window(TeamTests.Screen(a, "frames 30"), "play_ui_window");
            }
            TeamTests.Until(d, "frames 30", "  button TeamFuben_exitGameBtn\n");
            TeamTests.Until(d, "click play_ui_window/TeamFuben_exitGameBtn\nframes 10\nclick error_ui_window/okBtn\nframes 60", "[window] main_ui_window");
            StartRun.WaitFor(server, "teamfuben: Dee quit the fight of room 3");
            fight = Window(TeamTests.Until(a, "frames 30", "  label txt_status: "), "play_ui_window");
            Assert.Contains("  label txt_name: Dee\n", fight);
            Assert.Contains("  label txt_status: Left\n", fight);
        }
        finally
        {
            if (d != null) StartRun.Stop(d);
            if (a != null) StartRun.Stop(a);
            log = StartRun.Stop(server);
        }
        Assert.Contains("teamfuben: Cid made room 1 (level 1)", log);
        Assert.Contains("teamfuben: Cid left room 1", log);
    }
}
