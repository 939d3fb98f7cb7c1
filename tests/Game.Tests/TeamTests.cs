using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// Teams and the arena against the game-server stand-in: the server and the starts run as their own processes,
/// each start logging an account in (and a new one creating its role) by device commands.
/// </summary>
[Collection("Engine")]
public class TeamTests
{
    /// <summary>
    /// Logs the account in by touch (creating its role when new), waiting on the screen for each step (the login
    /// window's server, the creation window, the main city) rather than counting frames. A new role takes the
    /// country of the creation window's icon countryIcon (1 to 3) when one is given.
    /// </summary>
    internal static void LogIn(Process p, string account, string role = null, int countryIcon = 0)
    {
        Until(p, role != null ? "frames 3\nframes 200\nkey Space" : "frames 3", "button loginBtn");
        Until(p, "type UserName " + account + "\nclick loginBtn", "label name: S1");
        // On a first start the server is entered once the game's load thread has read the tables.
        if (role != null && !StartRun.Peek(p).Contains("[Time] Thread Load Table"))
        {
            Until(p, "frames 1", "[Time] Thread Load Table");
        }
        if (role != null)
        {
            Until(p, "click btn_enter", "[window] hero_creat_ui_window");
            Until(p, "click item2\n" + (countryIcon > 0 ? "click Country_ico" + countryIcon + "\n" : "") + "type input_name " + role + "\nclick btn_enter", "label playerNameLabel: " + role);
        }
        else
        {
            Until(p, "click btn_enter", "label playerNameLabel: ");
        }
    }

    /// <summary>Sends the commands, then runs frames until the output from then on (log or screen) shows text.</summary>
    internal static string Until(Process p, string commands, string text)
    {
        int from = StartRun.Peek(p).Length;
        string screen = Screen(p, commands + "\nframes 30");
        for (int i = 0; i < 60 && !StartRun.Peek(p).Substring(from).Contains(text); i++)
        {
            screen = Screen(p, "frames 30");
        }
        Assert.Contains(text, StartRun.Peek(p).Substring(from));
        return screen;
    }

    /// <summary>
    /// A and B become friends: A searches B's name and invites it, B says yes in its friend window; both close it.
    /// </summary>
    internal static void MakeFriends(Process server, Process a, string aName, Process b, string bName)
    {
        Screen(a, "click main_ui_window/left/btn_friend_window\nframes 30\nclick Friend_ui_window/AddFriend/btn_add\nframes 30\n" +
            "click FriendAdd_ui_window/btn_yeqian2\nframes 10\ntype input_cmd " + bName + "\nclick FriendAdd_ui_window/Search\nframes 30\n" +
            "click friend_sec_ui_window/confirm_btn\nframes 30");
        StartRun.WaitFor(server, "friends: " + aName + " invites " + bName + "\n");
        Screen(b, "frames 10\nclick main_ui_window/left/btn_friend_window\nframes 30\nclick Friend_ui_window/AddFriend/btn_add\n" +
            "frames 30\nclick FriendAdd_ui_window/btn_yeqian2\nframes 30\nclick FriendAdd_ui_window/AddFriend\nframes 60");
        StartRun.WaitFor(server, "friends: " + bName + " and " + aName + " are friends\n");
        foreach (Process p in new[] { a, b })
        {
            Screen(p, "frames 30\nclick FriendAdd_ui_window/Backup\nclick err_tips_ui_window/bg_blk\nframes 10\nclick Friend_ui_window/btn_hide\nframes 10");
        }
    }

    /// <summary>Sends the commands, then `screen`, and returns that screen (the next command's echo ends it).</summary>
    internal static string Screen(Process p, string commands)
    {
        int from = StartRun.Peek(p).Length;
        StartRun.Send(p, commands + "\nscreen\nframes 1");
        int at = StartRun.WaitFor(p, "> screen\n", from);
        int end = StartRun.WaitFor(p, "> frames 1\n", at);
        return StartRun.Peek(p).Substring(at, end - at);
    }

    /// <summary>
    /// A and B (of one country) become friends. A opens the team panel from the main city's task panel (teamBtn),
    /// which opens the team window; creating a
    /// team there pushes its details (A alone, the leader); the players-nearby tab lists B from the server, and
    /// inviting B pushes the invite to B, whose client (auto-join, as a player without a team starts) agrees:
    /// B gets the team's details and A the joiner, and both main-city panels show Ann and Bob. B then leaves
    /// from its team window, and A is told and shows itself alone. A's team invite window lists its friend online,
    /// B, who is invited from there and joins again; the leader's card of a member (his head) hands the lead over and
    /// back, then puts him out. Then the team maps: B, without a team, opens them
    /// from the daily window, and its map's card the team window's map tab, where matching waits until A's team is
    /// set to the map; A asks the team into the map, B agrees, and both enter it (the team's area) and see each other. They
    /// fight the map's monsters; the chief's blows fell B, who stands, and his count-down box revives him at its end;
    /// they fight on to the map's end (the result window on both) and B finds an entry less today; A leaves by the
    /// map's bar.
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
            // Both of one country (the team's invite window lists the friends of the player's own), and friends
            // (Ann's search and invitation, Bob's yes).
            LogIn(a, "teamann", "Ann", 1);
            LogIn(b, "teambob", "Bob", 1);
            MakeFriends(server, a, "Ann", b, "Bob");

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
            screen = Until(b, "frames 30", "label txt_info: You joined the team");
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

            // Past the 30 s wait of its invite, A's team invite window (the city panel's teamWndBtn, or an empty
            // member place's invite_btn) lists its friend online, Bob; its invite_btn invites him, and he joins
            // again, then leaves again.
            int from = StartRun.Peek(server).Length;
            screen = Screen(a, "frames 900\nclick teamWndBtn\nframes 30");
            Assert.Matches(@"\[window\] team_invite_ui_window\n  button bg_blk\n  button friend_btn\n  label name_label: BobLv\.1\n  label fight_label: \d+\n  button invite_btn\n", screen);
            screen = Screen(a, "click team_invite_ui_window/closebtn\nframes 10\nclick troops_ui_window/invite_btn\nframes 30");
            Assert.Contains("  label name_label: BobLv.1\n", screen);
            Screen(a, "click team_invite_ui_window/invite_btn\nframes 10\nclick team_invite_ui_window/closebtn\nframes 10");
            StartRun.WaitFor(server, "team: Ann invites Bob to team 1", from);
            screen = Until(b, "frames 30", "label txt_info: You joined the team");
            StartRun.WaitFor(server, "team: Bob joined team 1 (2 members)", from);
            Assert.Contains("label txt_info: You joined the team", screen);
            screen = Screen(a, "frames 30");
            Assert.Matches(@"\[window\] troops_ui_window\n(  .*\n)*  label label_name: Ann\n(  .*\n)*  label label_name: Bob\n", screen);
            // A's card of Bob (his head in her team window) makes him the leader (btn_team_leader); his card of her,
            // no longer hers to lead (a touch beside it, windowBG, closes it), gives it back; hers then puts him out (btn_team_kick).
            screen = Until(a, "click troops_ui_window/member_20002/icon_head", "[window] watch_people_ui_window");
            Assert.Contains("  button btn_team_kick\n  button btn_team_leader\n", screen);
            Screen(a, "click watch_people_ui_window/btn_team_leader\nframes 30");
            StartRun.WaitFor(server, "team: Ann makes Bob the leader of team 1", from);
            screen = Until(a, "frames 30\nclick troops_ui_window/member_20002/icon_head", "[window] watch_people_ui_window");
            Assert.DoesNotContain("btn_team", screen);
            Assert.DoesNotContain("[window] watch_people_ui_window", Screen(a, "click watch_people_ui_window/windowBG\nframes 10"));
            Until(b, "click troops_ui_window/member_20001/icon_head", "button btn_team_leader");
            Screen(b, "click watch_people_ui_window/btn_team_leader\nframes 30");
            StartRun.WaitFor(server, "team: Bob makes Ann the leader of team 1", from);
            Until(a, "frames 30\nclick troops_ui_window/member_20002/icon_head", "button btn_team_kick");
            Screen(a, "click watch_people_ui_window/btn_team_kick\nframes 30");
            StartRun.WaitFor(server, "team: Bob left team 1 (1 members)", from);
            Until(b, "frames 10", "label txt_info: You were removed from the team");

            // B makes a team of its own: A's invite, past its 30 s wait, is refused for B's sake.
            Screen(b, "click troops_ui_window/create_btn\nframes 60");
            Screen(a, "frames 900");
            StartRun.WaitFor(server, "team: Bob made team ");
            screen = Screen(a, "click troops_ui_window/near_player_btn\nframes 60\nclick troops_ui_window/invite_player_btn\nframes 30");
            Assert.Contains("label content: That player is in a team already", screen);

            // The team maps: B leaves its team, closes the team window by its title (btn_title) and opens them from
            // the daily window (Team Maps); the map's card
            // opens its team window on the map tab, whose match button (TEAM_AUTO_MATCHING) finds no team of the
            // map yet: B waits, asking again every 5 s, until A sets its team to the map (joinMap_btn), and joins
            // it. A asks the team into the map (enterMap_btn,
            // TEAM_PWORLD_START_ASK); B is asked and agrees (TEAM_PWORLD_ASK_REACT): both enter the team's area.
            Screen(a, "click error_ui_window/okBtn\nframes 10\nclick troops_ui_window/form_team_btn\nframes 30");
            Screen(b, "click troops_ui_window/leave_btn\nframes 30\nclick troops_ui_window/btn_title\nframes 10");
            StartRun.WaitFor(server, "team: Bob left team 2 (0 members)");
            string maps = Screen(b, "click ico_actenter\nframes 30\nclick daily_ui_window/item40/btn_goahead\nframes 30");
            Assert.Contains("  label map_name: Bandit Camp\n", maps);
            Assert.DoesNotContain("[window] troops_ui_window\n", maps);
            Assert.Contains("  label left_time: Entries today: 3\n", maps);
            screen = Screen(b, "click team_map_ui_window/map_item_0\nframes 30\nclick troops_ui_window/match_btn\nframes 60");
            StartRun.WaitFor(server, "team: Bob waits for a team (purpose 1)");
            Screen(a, "click troops_ui_window/joinMap_btn\nframes 30");
            Screen(b, "frames 180");
            StartRun.WaitFor(server, "team: Bob matched team 1");
            StartRun.WaitFor(server, "team: Bob joined team 1 (2 members)");
            screen = Screen(a, "frames 30\nclick troops_ui_window/enterMap_btn\nframes 30");
            StartRun.WaitFor(server, "teammap: Ann asks team 1 into map 1");
            screen = Until(b, "frames 10", "[window] error_ui_window");
            Assert.Contains("  label content: Enter Bandit Camp with your team?\n", screen);
            Screen(b, "click error_ui_window/okBtn\nframes 30");
            StartRun.WaitFor(server, "teammap: team 1 enters map 1");
            Until(a, "frames 30", "label level_name: Bandit Camp");
            StartRun.WaitFor(server, "portal: Ann enters area 10001");
            Until(b, "frames 30", "label level_name: Bandit Camp");
            StartRun.WaitFor(server, "portal: Bob enters area 10001");
            // In the map: its bar (name, time left) and the team mate.
            screen = Screen(a, "frames 60");
            Assert.Contains("  label level_name: Bandit Camp\n  label label_time: ", screen);
            Assert.Matches(@"\[window\] juxianzhuang_ui_window\n(  label name: .*\n)*  label name: (<color=#\w+>)?Bob(</color>)?\n", screen);

            // The fight: the bandit (batch 1 of the map's monsters) stands before both (listed by the enter reply);
            // both strike (key J), a monster's fall is reported by its striker (RTMONSTER_FINISH) and pushed to the
            // area, where it falls on the other client too; the chief (batch 2) then comes to both
            // (RTMONSTER_REFRESH_PUSH). Its fall clears the map: each gets the result window
            // (TEAM_PWROLD_FINISHED_PUSH): the map's prize (1 Iron Ore), the coins of its own kills, the team mate.
            Assert.Contains("  label name: <color=#cedfe7>Bandit</color>\n", screen);
            Assert.Contains("  label name: <color=#cedfe7>Bandit</color>\n", Screen(b, "frames 1"));
            string bob = "";
            for (int i = 0; i < 40 && !StartRun.Peek(server).Contains("teammap: area 10001 batch 2 comes"); i++)
            {
                Screen(a, "key J\nframes 30");
                bob += Screen(b, "key J\nframes 30");
            }
            Assert.Matches(@"teammap: (Ann|Bob) fells monster 1 in area 10001, 20 coins\n(.*\n)*.*teammap: area 10001 batch 2 comes, 1 monsters\n", StartRun.Peek(server));
            // Bob strikes no more: his client's chief goes for the nearest role, of equals (both stand at the map's born
            // spot) his own, and its blows (RTMONSTER_CHANLLENGE_NORMAL_ATTACK_DAMAGE) are taken from his HP
            // and pushed to the area, his own client too, until he falls. His count-down box (error_time_ui_window)
            // keeps its OK greyed (a touch does nothing) until the count-down's end presses it: the free revive
            // (CS_PVP_CMD_BATTLE_RELIVE), his HP full again, and his map window goes on.
            screen = Until(b, "frames 30", "[window] error_time_ui_window");
            Assert.Contains("  label name: <color=#cedfe7>Bandit Chief</color>\n", bob);
            Assert.Matches(@"teammap: a monster strikes Bob in area 10001, hp (\d+)\n(.*\n)*.*teammap: a monster strikes Bob in area 10001, hp 0, Bob falls\n", StartRun.Peek(server));
            Assert.Contains("[window] error_time_ui_window\n  label content: You fell. You revive in 10 s\n  label time: 10\n  button okBtn\n", screen);
            screen = Screen(b, "click error_time_ui_window/okBtn\nframes 30");
            Assert.Matches(@"\[window\] error_time_ui_window\n  label content: You fell. You revive in [89] s\n", screen);
            Assert.Contains("[window] juxianzhuang_ui_window\n", screen);
            StartRun.UntilServer(b, server, "teammap: Bob revives in area 10001, hp ");
            screen = Screen(b, "frames 30");
            Assert.DoesNotContain("error_time_ui_window", screen);
            Assert.Contains("  label level_name: Bandit Camp\n", screen);
            for (int i = 0; i < 40 && !StartRun.Peek(server).Contains("teammap: area 10001 cleared map 1"); i++)
            {
                Screen(a, "key J\nframes 30");
                bob += Screen(b, "key J\nframes 30");
            }
            foreach (Process p in new[] { a, b })
            {
                screen = Until(p, "frames 30", "[window] teamMap_result_ui_window");
                string name = p == a ? "Ann" : "Bob";
                int gold = 0;
                foreach (System.Text.RegularExpressions.Match kill in System.Text.RegularExpressions.Regex.Matches(StartRun.Peek(server), "teammap: " + name + @" fells monster \d in area 10001, (\d+) coins"))
                {
                    gold += int.Parse(kill.Groups[1].Value);
                }
                Assert.Contains("[window] teamMap_result_ui_window\n  label lbl_time: ", screen);
                Assert.Contains("  label lbl_gold: " + gold + "\n  label lbl_items: 1\n  label lbl_mates: 1\n", screen);
                Assert.DoesNotContain("label name: <color=#cedfe7>Bandit", screen);
            }
            StartRun.WaitFor(server, "teammap: Bob gets the map's prize, 1 entries today");
            // Leaving the map (btn_exit) takes B back to the city, where the team map shows an entry less today.
            Until(b, "click teamMap_result_ui_window/btn_exit\nframes 60", "[window] main_ui_window");
            maps = Screen(b, "click ico_actenter\nframes 30\nclick daily_ui_window/item40/btn_goahead\nframes 30");
            Assert.Contains("  label left_time: Entries today: 2\n", maps);
            // A leaves by the map's bar (btn_quitTeamFuben), asked first: back to the city too.
            screen = Until(a, "click juxianzhuang_ui_window/btn_quitTeamFuben", "[window] error_ui_window");
            Assert.Contains("  label content: Leave the team map?\n", screen);
            Until(a, "click error_ui_window/okBtn\nframes 60", "[window] main_ui_window");
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            log = StartRun.Stop(server);
        }
        Assert.Equal(13, log.Split("CS_LOGIC_CMD_TEAM_MANAGE ").Length - 1);
        Assert.Equal(2, log.Split("CS_LOGIC_CMD_TEAM_AUTO_MATCHING ").Length - 1);
    }

    /// <summary>
    /// The arena lists Bob's opponent from the server's roles (Ann, ranked first, Bob second, five tries), its rules
    /// his rank and reward bracket, its records none yet; each
    /// challenge is taken by the server (a try less) and leaves the city for the fight (its window); with the day's five tries
    /// used the window shows 0/5 and refuses the next challenge without asking the server.
    /// </summary>
    [Fact]
    public void TheArenaListsTheServersRolesAndRefusesAChallengeWithNoTriesLeft()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process p = null;
        string log = "";
        try
        {
            p = StartRun.Begin();
            LogIn(p, "arenaann", "Ann");
            StartRun.Stop(p);
            p = null;

            string bob = StartRun.CopyData();
            p = StartRun.Begin(bob);
            LogIn(p, "arenabob", "Bob");
            string screen = Screen(p, "click main_ui_window/btn_arena\nframes 60");
            Assert.Matches(@"\[window\] pvp_main_ui_window\n  button helpBtn\n(  .*\n)*  label cur_value: 2\n  label times_value: 5/5\n"
                + @"(  .*\n)*  label num: x300\n  label name: Ann\n  label level_value: 1\n  label ranking_value: 1\n", screen);
            // The rules show the rank and its reward bracket; the records are empty before any fight.
            screen = Screen(p, "click pvp_main_ui_window/helpBtn\nframes 30");
            Assert.Matches(@"\[window\] pvp_rule_ui_window\n(  .*\n)*  label label_top: Your rank: 2\n  label label_top1: Daily reward of ranks 1 to 10\n  label num: 2\n", screen);
            screen = Screen(p, "click pvp_rule_ui_window/btn_close\nframes 30\nclick pvp_main_ui_window/record\nframes 30");
            Assert.Matches(@"\[window\] pvp_record_ui_window\n(  .*\n)*  label txt_no_record: No battles yet\n", screen);
            Screen(p, "click pvp_record_ui_window/btn_close\nframes 30");

            for (int tries = 4; tries >= 0; tries--)
            {
                if (tries < 4)
                {
                    p = StartRun.Begin(bob);
                    LogIn(p, "arenabob");
                    Until(p, "click main_ui_window/btn_arena", "label ranking_value: 1\n");
                }
                screen = Until(p, "click pvp_main_ui_window/duel_btn_0", "[window] pvp_play_ui_window");
                StartRun.WaitFor(server, "arena: Bob (rank 2) challenges Ann (rank 1), " + tries + " tries left");
                Assert.Contains("[window] pvp_play_ui_window", screen);
                StartRun.Stop(p);
                p = null;
            }

            p = StartRun.Begin(bob);
            LogIn(p, "arenabob");
            screen = Screen(p, "click main_ui_window/btn_arena\nframes 60");
            Assert.Contains("label times_value: 0/5", screen);
            screen = Screen(p, "click pvp_main_ui_window/duel_btn_0\nframes 30");
            Assert.Matches(@"\[window\] error_ui_window\n(  .*\n)*  label content: No challenges left today\n", screen);
        }
        finally
        {
            if (p != null) StartRun.Stop(p);
            log = StartRun.Stop(server);
        }
        Assert.Equal(5, log.Split("CS_LOGIC_CMD_ARENA_START ").Length - 1);
    }
}
