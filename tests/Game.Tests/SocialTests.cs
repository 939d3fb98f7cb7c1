using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The social jobs between two players against the game-server stand-in: the server and two starts run as their
/// own processes at once; each start logs a new account in and creates its role by device commands, as a player
/// does, and plays the job by touch from the main city.
/// </summary>
[Collection("Engine")]
public class SocialTests
{
    /// <summary>
    /// Logs a new account in and creates its role by device commands; the creation window is waited for (its
    /// server round trips take longer on a busy machine) before its choices are touched.
    /// </summary>
    static void Login(Process p, string account, string role)
    {
        StartRun.Send(p, "frames 3\nframes 200\nkey Space\nframes 30\ntype UserName " + account + "\nclick loginBtn\nframes 200\n"
            + "click btn_enter\nframes 300");
        for (int i = 0; i < 30 && !Screen(p, "frames 1").Contains("[window] hero_creat_ui_window"); i++)
        {
            StartRun.Send(p, "frames 60");
        }
        StartRun.Send(p, "click item2\ntype input_name " + role + "\nclick btn_enter\nframes 600\nscreen");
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

    /// <summary>The lines of one open window in a screen (its heading to the next heading).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0)
        {
            return "";
        }
        int end = screen.IndexOf("[window] ", at + 9, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end - at);
    }

    /// <summary>
    /// Friends and flowers: A looks a name up in the add-friend window (an unknown one is refused), sees B's details,
    /// invites B, B refuses all invitations, then accepts the next, and both friend lists show the other; B's dropped
    /// connection shows offline in A's list (the friends' pushes); B's chat button opens A's private chat to B; A gives
    /// B a flower from its row, which shows in B's flower record with B's charm, and A's new level and then its power
    /// raised by its mount show in B's list;
    /// A deletes B, who leaves both lists, and B accepts A's next invitation with all. From its portrait A
    /// has a gift code refused and sends its friend B a rename card; at the end B renames itself with the card and A
    /// for diamonds.
    /// </summary>
    [Fact]
    public void FriendsInviteAcceptGiveFlowersAndDelete()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            Login(a, "socann", "Ann");
            Login(b, "socbob", "Bob");
            StartRun.UntilShown(a, "label playerNameLabel: Ann");
            StartRun.UntilShown(b, "label playerNameLabel: Bob");

            // The HUD's friend button opens the friend window; its add button the add-friend window, whose
            // second tab searches by name: a name no role has is refused.
            string screen = Screen(a, "click main_ui_window/left/btn_friend_window\nframes 30");
            Assert.Contains("label TipsLabel: No friends yet", Window(screen, "Friend_ui_window"));
            screen = Screen(a, "click Friend_ui_window/AddFriend/btn_add\nframes 30\nclick FriendAdd_ui_window/btn_yeqian2\nframes 10\n"
                + "type input_cmd Nobody\nclick FriendAdd_ui_window/Search\nframes 30");
            Assert.Contains("label txt_info: No role has that name", screen);
            Assert.DoesNotContain("[window] friend_sec_ui_window", screen);
            StartRun.WaitFor(server, "friends: no role named \"Nobody\"");

            // B's name finds B; its details button opens B's details window; its invite button sends the
            // invitation, pushed to B.
            screen = Screen(a, "click error_ui_window/okBtn\ntype input_cmd Bob\nclick FriendAdd_ui_window/Search\nframes 30");
            Assert.Contains("label name_label: [48b4f2]Bob", Window(screen, "friend_sec_ui_window"));
            screen = Screen(a, "click friend_sec_ui_window/detail_btn\nframes 30");
            Assert.Matches(@"\[window\] check_main_ui_window\n(  .*\n)*  label fujiang_tittle: Cards\n  label weapon_tittle: Weapons\n", screen);
            screen = Screen(a, "click check_main_ui_window/back_btn/back_btn\nframes 10\nclick friend_sec_ui_window/confirm_btn\nframes 30");
            Assert.Contains("label txt_info: Invitation sent", screen);
            StartRun.WaitFor(server, "friends: Ann invites Bob\n");

            // B sees the invitation in its add-friend window and refuses them all; A's next invitation B accepts:
            // both become friends.
            screen = Screen(b, "frames 10\nclick main_ui_window/left/btn_friend_window\nframes 30\nclick Friend_ui_window/AddFriend/btn_add\n"
                + "frames 30\nclick FriendAdd_ui_window/btn_yeqian2\nframes 30");
            Assert.Matches(@"button FriendAddItem0\n  label name: \[d1ddec\]Ann\n", Window(screen, "FriendAdd_ui_window"));
            screen = Screen(b, "click FriendAdd_ui_window/DelAllFriend\nframes 30");
            Assert.Contains("label TipsLabel: No invitations\n", Window(screen, "FriendAdd_ui_window"));
            Screen(a, "type input_cmd Bob\nclick FriendAdd_ui_window/Search\nframes 30\nclick friend_sec_ui_window/confirm_btn\nframes 30");
            StartRun.WaitFor(server, "friends: Ann invites Bob\n", StartRun.WaitFor(server, "friends: Ann invites Bob\n"));
            screen = Screen(b, "frames 10\nclick FriendAdd_ui_window/btn_yeqian2\nframes 30");
            Assert.Matches(@"button FriendAddItem0\n  label name: \[d1ddec\]Ann\n", Window(screen, "FriendAdd_ui_window"));
            screen = Screen(b, "click FriendAdd_ui_window/AddFriend\nframes 60");
            StartRun.WaitFor(server, "friends: Bob and Ann are friends\n");
            Assert.Contains("label content: Ann is now your friend", screen);
            Assert.Contains("label FriendNum: [26d4df]1/20", Window(screen, "Friend_ui_window"));
            Assert.Contains("label name: [f6f5ff]Ann[0eadef] LV.1", Window(screen, "Friend_ui_window"));
            // Ann's power is the server's sum of a new role's combat value (Combat.cs), as her own client sums it.
            Assert.Contains("label Attark: Power 260", Window(screen, "Friend_ui_window"));
            screen = Screen(a, "frames 30\nclick FriendAdd_ui_window/Backup\nclick err_tips_ui_window/bg_blk");
            Assert.Contains("label FriendNum: [26d4df]1/20", Window(screen, "Friend_ui_window"));
            Assert.Contains("label name: [f6f5ff]Bob[0eadef] LV.1", Window(screen, "Friend_ui_window"));
            Assert.Contains("label online: online", Window(screen, "Friend_ui_window"));
            // Bob's look (his row's checkout): his details window (ARENA_OPPONENT_INFO type 7), closed by its back_btn.
            screen = Screen(a, "click Friend_ui_window/checkout\nframes 30");
            Assert.Matches(@"\[window\] check_main_ui_window\n(  .*\n)*  label fujiang_tittle: Cards\n", screen);
            StartRun.Send(a, "click check_main_ui_window/back_btn/back_btn\nframes 10");

            // B's connection drops: A's list shows B offline (FRIENDS_ONLINE_PUSH); B reconnects by itself, online again.
            int at = StartRun.Peek(server).Length;
            StartRun.Send(b, "drop main");
            StartRun.WaitFor(server, "friends: Bob offline\n", at);
            const string reopen = "click Friend_ui_window/btn_hide\nframes 10\nclick main_ui_window/left/btn_friend_window\nframes 30";
            Assert.Contains("label online: offline", Window(Screen(a, reopen), "Friend_ui_window"));
            StartRun.UntilServer(b, server, "friends: Bob online\n", at);
            Assert.Contains("label online: online", Window(Screen(a, reopen), "Friend_ui_window"));

            // Bob's chat button opens the chat window's private tab to Bob; the screen beside the chat closes it.
            screen = Screen(a, "click Friend_ui_window/chat\nframes 30");
            Assert.Matches(@"\[window\] chat_ui_window\n(  .*\n)*  button 0_20002_private_chat_btnPrivate\n  label name: \[f6f5ff\]Bob\[48b4f2\]LV.1\n", screen);
            Assert.Contains("label txt_content: To Bob:\n", Window(screen, "chat_ui_window"));
            screen = Screen(a, "click chat_ui_window/btn_disableOther\nframes 10");
            Assert.Equal("", Window(screen, "chat_ui_window"));

            // A's portrait: a gift code is refused by the server (none exists); the rename window's second page lists
            // A's friends, and a rename card is sent to the ticked B (its diamonds: constant 310001, no row, 0).
            screen = Screen(a, "click ico_head\nframes 30\nclick myid_ui_window/btn_activecode\nframes 30\n"
                + "type code_tips_ui_window/input_code ABC123\nclick code_tips_ui_window/btn_sure\nframes 30");
            Assert.Contains("label content: No such gift code", Window(screen, "error_ui_window"));
            StartRun.WaitFor(server, "social: gift code \"ABC123\" refused: no such code");
            screen = Screen(a, "click error_ui_window/okBtn\nframes 10\nclick code_tips_ui_window/btn_close\nframes 10\n"
                + "click myid_ui_window/btn_rename\nframes 30\nclick rename_ui_window/bg1\nframes 30");
            Assert.Contains("  label name: Bob\n  label lv: LV:1\n  button checkbox\n", Window(screen, "rename_ui_window"));
            screen = Screen(a, "click rename_ui_window/checkbox\nframes 10\nclick rename_ui_window/surebtn2\nframes 30");
            Assert.Contains("label content: Send 1 rename cards for 0 diamonds?", Window(screen, "error_ui_window"));
            Screen(a, "click error_ui_window/okBtn\nframes 30\n"
                + "click rename_ui_window/closebtn1\nframes 10\nclick myid_ui_window/btn_close\nframes 10");
            StartRun.WaitFor(server, "social: Ann sends Bob a rename card\n");

            // A gives B a flower from B's row: the flower window, the confirmation, then its price is paid.
            screen = Screen(a, "click Friend_ui_window/flower\nframes 30\nclick sendflowers_ui_window/btn_choose1\nframes 30");
            Assert.Contains("label head: Pay 10 to give Bob charm +1?", screen);
            screen = Screen(a, "click sendflowers_sec_ui_window/confirm_btn\nframes 30");
            Assert.Contains("label content: You gave Bob charm +1", screen);
            Assert.Contains("label txt_floInfo: Charm: 1", Window(screen, "sendflowers_ui_window"));
            StartRun.WaitFor(server, "flowers: Ann gives flower 1 to Bob (charm 1)\n");
            // A second flower of that kind to Bob the same day: the window greys its button (collider off).
            Screen(a, "click sendflowers_ui_window/btn_choose1\nframes 30");
            Assert.Contains("! sendflowers_ui_window/btn_choose1's collider is off", StartRun.Peek(a));

            // B's flower tab shows the flower and B's charm.
            screen = Screen(b, "click FriendAdd_ui_window/Backup\nclick err_tips_ui_window/bg_blk\nframes 30\nclick Friend_ui_window/btn_yeqian2\nframes 30");
            string record = Window(screen, "sendflowers_record_ui_window");
            Assert.Contains("label txt_charm: 1\n", record);
            Assert.Contains("label txt_sender_name: [f6f5ff]Ann ", record);
            Assert.Contains("label txt_flower_info: gave you [4be432]Flower", record);
            // Its charm rewards: B, not ranked, sees the last band's prize (ResFlowersPrizeList 10: 1000 coins).
            string reward = Window(Screen(b, "click sendflowers_record_ui_window/btn_checkReward\nframes 30"), "charm_reward_ui_window");
            Assert.Contains("label ranktitle: Not on the charm rank", reward);
            Assert.Contains("label note: [e4f1ff]Next reward (reach place 10)", reward);
            Assert.Contains("label num: 1000", reward);
            StartRun.Send(b, "click charm_reward_ui_window/okBtn\nframes 10");
            // The incense's store (btn_checkYuxiang): the escort leader's store, listed by the server.
            TeamTests.Until(b, "click sendflowers_record_ui_window/btn_checkYuxiang", "[window] store_ui_window");
            StartRun.WaitFor(server, "store: Bob shop 108 listed");
            StartRun.Send(b, "click store_ui_window/back_btn/back_btn\nframes 10");
            // The record's black list tab (btn_yeqian3) closes it on the friend window's black list, empty; the
            // friend window's flower tab opens the record again.
            screen = Screen(b, "click sendflowers_record_ui_window/btn_yeqian3\nframes 30");
            Assert.Contains("label FriendNum1: Black list\n  label FriendNum: [26d4df]0/20\n", Window(screen, "Friend_ui_window"));
            Assert.Equal("", Window(screen, "sendflowers_record_ui_window"));
            StartRun.Send(b, "click Friend_ui_window/btn_yeqian2\nframes 30");

            // A reaches level 2 by the day's login task: B's list shows it (FRIENDS_ATTR_PUSH).
            StartRun.Send(a, "click btn_task\nframes 30\nclick task_ui_window/daily\nframes 30\nclick task_ui_window/btn_receive\nframes 100\n"
                + "click wancheng_ui_window/bgBtn\nframes 10\nclick task_ui_window/btn_close\nframes 10");
            StartRun.WaitFor(server, "task: Ann handed in ");
            screen = Screen(b, "frames 10\nclick sendflowers_record_ui_window/btn_yeqian1\nframes 30");
            Assert.Contains("label name: [f6f5ff]Ann[0eadef] LV.2", Window(screen, "Friend_ui_window"));
            // A activates its Swift Horse: its power rises without a level, and B's list shows it (FRIENDS_ATTR_PUSH).
            StartRun.Send(a, "click main_ui_window/btn_mount\nframes 20\nclick zuoqi_main_ui_window/btn_equip\nframes 20\n"
                + "click zuoqi_main_ui_window/back_btn/back_btn\nframes 10");
            StartRun.WaitFor(server, "friends: Ann's level 2 and power 300 told\n");
            screen = Screen(b, "click Friend_ui_window/btn_yeqian2\nframes 30\nclick sendflowers_record_ui_window/btn_yeqian1\nframes 30");
            Assert.Contains("label Attark: Power 300", Window(screen, "Friend_ui_window"));
            Screen(b, "click Friend_ui_window/btn_yeqian2\nframes 30");

            // A deletes B in the list's delete mode; B's list loses A too.
            screen = Screen(a, "click sendflowers_ui_window/btn_close\nclick Friend_ui_window/DelFriend/btn_del\nframes 10\n"
                + "click Friend_ui_window/del_btn\nframes 30");
            Assert.Contains("label txt_info: Bob is no longer your friend", screen);
            Assert.Contains("label TipsLabel: No friends yet", Window(screen, "Friend_ui_window"));
            StartRun.WaitFor(server, "friends: Ann deletes Bob\n");
            screen = Screen(b, "frames 10\nclick sendflowers_record_ui_window/btn_yeqian1\nframes 30");
            Assert.Contains("label FriendNum: [26d4df]0/20", Window(screen, "Friend_ui_window"));
            Assert.Contains("label TipsLabel: No friends yet", Window(screen, "Friend_ui_window"));

            // A invites B again; B accepts all invitations at once: both are friends again.
            Screen(a, "click Friend_ui_window/AddFriend/btn_add\nframes 30\nclick FriendAdd_ui_window/btn_yeqian2\nframes 10\n"
                + "type input_cmd Bob\nclick FriendAdd_ui_window/Search\nframes 30\nclick friend_sec_ui_window/confirm_btn\nframes 30");
            screen = Screen(b, "frames 10\nclick Friend_ui_window/AddFriend/btn_add\nframes 30\nclick FriendAdd_ui_window/btn_yeqian2\nframes 30\n"
                + "click FriendAdd_ui_window/AddAllFriend\nframes 60");
            StartRun.WaitFor(server, "friends: Bob and Ann are friends\n", StartRun.WaitFor(server, "friends: Bob and Ann are friends\n"));
            Assert.Contains("label content: Ann is now your friend", Window(screen, "err_tips_ui_window"));
            Assert.Contains("label name: [f6f5ff]Ann[0eadef] LV.2", Window(screen, "Friend_ui_window"));
            StartRun.Send(b, "click FriendAdd_ui_window/Backup\nclick err_tips_ui_window/bg_blk\nframes 10");

            // B renames itself with the card A sent (confirmed in the error window), A for diamonds (constant
            // 501532, no row: 0); the main window shows each new name (the window lowercases it).
            screen = Screen(b, "click ico_head\nframes 30\nclick myid_ui_window/btn_rename\nframes 30\n"
                + "type rename_ui_window/input_name Bobby\nclick rename_ui_window/surebtn1\nframes 20");
            Assert.Contains("label cardNum: Rename cards: 1\n", Window(screen, "rename_ui_window"));
            Assert.Contains("label content: Use a rename card?", Window(screen, "error_ui_window"));
            screen = Screen(b, "click error_ui_window/okBtn\nframes 30");
            StartRun.WaitFor(server, "social: Bob is renamed bobby with a rename card\n");
            Assert.Contains("label lbl_name: bobby\n", Window(screen, "main_ui_window"));
            Assert.Equal("", Window(screen, "rename_ui_window"));
            screen = Screen(a, "click ico_head\nframes 30\nclick myid_ui_window/btn_rename\nframes 30\n"
                + "type rename_ui_window/input_name Annie\nclick rename_ui_window/surebtn1\nframes 20\nclick error_ui_window/okBtn\nframes 30");
            StartRun.WaitFor(server, "social: Ann is renamed annie for 0 diamonds\n");
            Assert.Contains("label lbl_name: annie\n", Window(screen, "main_ui_window"));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
        }
    }

    /// <summary>
    /// Ranks: the HUD's rank button opens the rank window on the level rank, listing the zone's roles by their
    /// level as the server keeps it (roles of one level in the order they were made), with the player's place;
    /// its arena tab lists them in the arena's order, its country power tab the zone's countries.
    /// Worship: the Statue Keeper's window shows the arena's top three; worshipping oneself is refused;
    /// worshipping the first brings the reward once, and a second worship the same day is refused, as is an egg
    /// (10 diamonds) without diamonds.
    /// </summary>
    [Fact]
    public void TheRankWindowListsTheRolesByLevelAndTheFirstIsWorshippedOnceADay()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        try
        {
            // B's role is made first.
            b = StartRun.Begin();
            Login(b, "rankbob", "Bob");
            StartRun.UntilShown(b, "label playerNameLabel: Bob");
            a = StartRun.Begin();
            Login(a, "rankann", "Ann");
            StartRun.UntilShown(a, "label playerNameLabel: Ann");

            // The main city names the next function (fishing, level 2); its foreshow opens it in pre_tip_ui_window.
            string next = Screen(a, "click juxianzhuang_ui_window/foreshow\nframes 30");
            Assert.Contains("label label2: Fishing\n", Window(next, "juxianzhuang_ui_window"));
            Assert.Contains("label nextFunTip: Fishing\n", Window(next, "pre_tip_ui_window"));
            Assert.Contains("label nextOpenLevel: Opens at level 2\n", Window(next, "pre_tip_ui_window"));
            StartRun.Send(a, "click pre_tip_ui_window/btn_ok\nframes 10");

            string rank = Window(Screen(a, "click main_ui_window/btn_rank\nframes 30"), "rank_ui_window");
            Assert.Contains("label title_kind: Level rank", rank);
            Assert.Matches(@"button 0_\d+_rankItem1\n  label label_name: \[fe6d2d\]Bob\n  label label_level: \[fe6d2d\]1 Lv\n", rank);
            Assert.Matches(@"button 1_\d+_rankItem1\n  label label_name: \[d335d1\]Ann\n  label label_level: \[d335d1\]1 Lv\n", rank);
            Assert.Contains("label my_rank_num: 2\n", rank);
            Assert.Contains("label playerName: Bob LV.1\n", rank);
            // The chosen role takes flowers: the flower window opens on Bob.
            Assert.Contains("label name: Bob", Window(Screen(a, "click rank_ui_window/btnSendFlower\nframes 60"), "sendflowers_ui_window"));
            StartRun.Send(a, "click sendflowers_ui_window/btn_close\nframes 10");
            StartRun.WaitFor(server, "rank 1 page 1: 1.Bob(1), 2.Ann(1)\n");
            // Its look (btnWatch): Bob's role window (its top bar's back_btn closes it); its chat (btnChat): the chat
            // window's private channel to Bob.
            Assert.Contains("[window] check_main_ui_window\n", TeamTests.Until(a, "click rank_ui_window/btnWatch", "[window] check_main_ui_window"));
            string chat = TeamTests.Until(a, "click check_main_ui_window/back_btn\nframes 10\nclick rank_ui_window/btnChat", "[window] chat_ui_window");
            Assert.Contains("label txt_content: To Bob:", Window(chat, "chat_ui_window"));
            StartRun.Send(a, "click chat_ui_window/btn_hide\nframes 10");
            // The arena tab in the arena's order; the countries' power tab: the zone's three countries by power.
            rank = Window(Screen(a, "click rank_ui_window/1_rankBtnGroupItem\nframes 30"), "rank_ui_window");
            Assert.Contains("label title_kind: Arena rank", rank);
            Assert.Matches(@"button 0_\d+_rankItem1\n  label label_name: \[fe6d2d\]Bob\n", rank);
            StartRun.WaitFor(server, "rank 3 page 1: 1.Bob(1), 2.Ann(2)\n");
            rank = Window(Screen(a, "click rank_ui_window/4_rankBtnGroupItem\nframes 30"), "rank_ui_window");
            Assert.Contains("label title_kind: Country power rank", rank);
            Assert.Contains("  label label_name: [fe6d2d]Jinling\n  label label_level: [fe6d2d]\n  label label_value: [fe6d2d]1000\n", rank);
            StartRun.WaitFor(server, "rank 13 page 1: 1.country 1(1000), 2.country 2(1000), 3.country 3(1000)\n");
            // The charm rank (no flowers yet: in the order made) shows each place's prize from the prize rows.
            rank = Window(Screen(a, "click rank_ui_window/3_rankBtnGroupItem\nframes 30"), "rank_ui_window");
            Assert.Matches(@"button 0_\d+_rankItem1\n  label label_name: \[fe6d2d\]Bob\n(  .*\n){3}  label num: 5000\n", rank);
            Assert.Matches(@"button 1_\d+_rankItem1\n  label label_name: \[d335d1\]Ann\n(  .*\n){2}  label num: 3000\n", rank);
            // A prize's tips: the first place's coins.
            string tips = Window(Screen(a, "click rank_ui_window/frame\nframes 30"), "ToolTips_ui_window");
            Assert.Contains("label txt_name: ", tips);
            Assert.Contains("Coins\n", tips);
            Assert.Contains("label labelType: Type: Item\n", tips);
            StartRun.Send(a, "click ToolTips_ui_window/bg_close\nframes 10");
            // The first's reward box: the guild prize of its band.
            Assert.Contains("label title: Guild prize\n  label note: The guild of this place gets:\n  button ico\n  label num: Coins X10000\n",
                Window(Screen(a, "click rank_ui_window/rewardbox\nframes 30"), "charm_reward_tips_ui_window"));
            // The kinds' arrows move the kinds' row by one from where it rests (the level rank, where the window
            // opened) and show the kind it comes to: left the arena's, then right the level's again.
            TeamTests.Until(a, "click charm_reward_tips_ui_window/okBtn\nframes 10\nclick rank_ui_window/arrow_left", "label title_kind: Arena rank");
            TeamTests.Until(a, "click rank_ui_window/arrow_right", "label title_kind: Level rank");
            Assert.DoesNotContain("Exception", StartRun.Peek(a));

            // The Statue Keeper's worship of the arena's top three (Bob first, made first): the first worship of
            // the day brings its 100 coins and Bob's popularity; a second the same day is refused.
            // The rank window's backBtn closes it.
            string city = Screen(a, "click rank_ui_window/backBtn\nframes 30\nclick Dradera3D_ui_window/5\nframes 90");
            Assert.DoesNotContain("[window] rank_ui_window", city);
            string worship = Window(city, "worship_ui_window");
            Assert.Contains("label name: [fe6d2d]Bob\n", worship);
            Assert.Contains("label name: [d335d1]Ann\n", worship);
            Assert.Contains("button worshipBtn1\n  label btn_title1: Free\n", worship);
            Assert.Contains("label content: Not a valid target", Window(Screen(a, "click worship_ui_window/worshipBtn2\nframes 60"), "error_ui_window"));
            StartRun.WaitFor(server, "worship: Ann cannot worship itself, refused\n");
            string screen = Screen(a, "click error_ui_window/okBtn\nframes 10\nclick worship_ui_window/worshipBtn1\nframes 60");
            StartRun.WaitFor(server, "worship: Ann worships Bob (rank type 1, popularity 10), 100 coins\n");
            Assert.Contains("label lbl_money: 1100\n", screen);
            Assert.Contains("label name: [fe6d2d]Bob\n  label guild: \n  label num_renqi: 10\n  label num_mobai: 1\n", Window(screen, "worship_ui_window"));
            // A touch on the first's spot looks Bob up (his role window; its back_btn closes it).
            Assert.Contains("[window] check_main_ui_window\n", TeamTests.Until(a, "click worship_ui_window/player1", "[window] check_main_ui_window"));
            StartRun.Send(a, "click check_main_ui_window/back_btn\nframes 10");
            screen = Screen(a, "click worship_ui_window/worshipBtn1\nframes 60");
            StartRun.WaitFor(server, "worship: Ann has worshipped today, refused\n");
            Assert.Contains("label content: No worships left today", Window(screen, "error_ui_window"));
            Assert.Contains("label lbl_money: 1100\n", screen);
            screen = Screen(a, "click error_ui_window/okBtn\nframes 10\nclick worship_ui_window/eggBtn1\nframes 60");
            StartRun.WaitFor(server, "worship: Ann has too few diamonds for 10, refused\n");
            Assert.Contains("label head: Not enough diamonds\n", Window(screen, "money_notenough_ui_window"));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
        }
    }

    /// <summary>
    /// Mail: a guild's leader writes a guild mail from the guild window; with no other member it is refused;
    /// once B is a member it is sent, and B finds it in its mailbox at its next login (the mail comes with the
    /// player's info), opens it and reads it (the touch beside it); then B takes the attachments of the server's welcome mail into its bag.
    /// </summary>
    [Fact]
    public void AGuildMailReachesTheOtherMemberAtItsNextLogin()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        string bData = StartRun.CopyData();
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin(bData);
            Login(a, "mailann", "Ann");
            Login(b, "mailbob", "Bob");
            StartRun.UntilShown(a, "label playerNameLabel: Ann");
            StartRun.UntilShown(b, "label playerNameLabel: Bob");

            // A founds a guild; its mail to the guild has no one to receive it yet.
            StartRun.Send(a, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/createBtn\nframes 30\n"
                + "type guild_create_ui_window/input Lions\nclick guild_create_ui_window/btn_gold");
            StartRun.WaitFor(server, "guild: Ann founds \"Lions\"");
            const string write = "click guild_menu_ui_window/write_mail\nframes 30\ntype Email_write_ui_window/ThemeInput Hello\n"
                + "type Email_write_ui_window/ContentInput Meet at noon\nclick Email_write_ui_window/btn_send\nframes 30";
            string screen = Screen(a, "frames 60\n" + write);
            Assert.Contains("label content: No role to receive it", screen);
            StartRun.WaitFor(server, "mail: guild mail from Ann has no receiver\n");

            // B joins the guild; A's mail now goes to B.
            // The guild list and the applicants come from the server: waited for on the screen before their buttons are touched.
            TeamTests.Until(b, "click main_ui_window/btn_guild", "button btn_apply\n");
            StartRun.Send(b, "click guild_main_ui_window/btn_apply");
            StartRun.WaitFor(server, "guild: Bob applies to \"Lions\"");
            TeamTests.Until(a, "click error_ui_window/okBtn\nclick Email_write_ui_window/btn_cancel\nframes 30\nclick guild_menu_ui_window/menu/check",
                "label name_label: [f9f8ec]Bob");
            StartRun.Send(a, "click guild_menu_ui_window/btn_pass");
            StartRun.WaitFor(server, "guild: Ann accepts Bob into \"Lions\"");
            screen = Screen(a, "frames 30\n" + write);
            Assert.Contains("label txt_info: Mail sent", screen);
            StartRun.WaitFor(server, "mail: guild mail from Ann \"Hello\" to Bob\n");

            // B's next start: the small chat's mail button shows, the mailbox holds A's mail (mail 3, after the two
            // welcome mails) above the server's welcome mail; B reads A's mail.
            StartRun.Stop(b);
            b = StartRun.Begin(bData);
            StartRun.Send(b, "frames 3\nframes 200\nclick loginBtn\nframes 200\nclick btn_enter\nframes 600\nscreen");
            StartRun.UntilShown(b, "label playerNameLabel: Bob");
            screen = Screen(b, "click main_chat_ui_window/btn_emailwarn\nframes 30");
            string box = Window(screen, "Email_ui_window");
            Assert.Contains("button EmailItem_3\n  label txt_send_name: Ann\n  label txt_title_name: Hello\n", box);
            Match welcome = Regex.Match(box, @"button (EmailItem_\d)\n  label txt_send_name: The Zone\n  label txt_title_name: Welcome\n");
            Assert.True(welcome.Success, box);
            screen = Screen(b, "click Email_ui_window/EmailItem_3\nframes 30");
            string mail = Window(screen, "Email_notice_ui_window");
            Assert.Contains("label txt_title_name: Hello\n", mail);
            Assert.Contains("label txt_content: Meet at noon\n", mail);
            // The touch beside it (btn_bg) marks a plain unread mail read, as btn_yes does.
            screen = Screen(b, "click Email_notice_ui_window/btn_bg\nframes 30");
            StartRun.WaitFor(server, "mail: Bob reads mail 3\n");
            Assert.DoesNotContain("[window] Email_notice_ui_window", screen);
            Assert.Contains("button btn_emailwarn", Window(screen, "main_chat_ui_window"));

            // The welcome mail's attachments are taken into the bag: the reward window lists them, the coins
            // on the top bar grow by 200, the mail button goes with the last unread mail, and the bag holds 5 + 3 Iron Ore.
            screen = Screen(b, "click Email_ui_window/" + welcome.Groups[1].Value + "\nframes 30");
            mail = Window(screen, "Email_notice_ui_window");
            Assert.Contains("button drop_item1\n  label txt_num: X200\n  button drop_item2\n  label txt_num: X3\n", mail);
            Assert.Contains("label label_yes: Take\n", mail);
            screen = Screen(b, "click Email_notice_ui_window/btn_yes\nframes 60");
            StartRun.WaitFor(server, "mail: Bob reads mail " + welcome.Groups[1].Value.Substring(10) + " and takes 2 attachments\n");
            string reward = Window(screen, "wancheng_ui_window");
            Assert.Contains("label txt: [ffffff]200\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x200\n  label txt: [ffffff]3\n  label name: Iron Ore\n", reward);
            Assert.Contains("label num_label: 1200\n", Window(screen, "juxianzhuang_ui_window"));
            Assert.DoesNotContain("button btn_emailwarn", Window(screen, "main_chat_ui_window"));
            screen = Screen(b, "click wancheng_ui_window/bgBtn\nclick Email_ui_window/btn_close\nframes 30\nclick beibao\nframes 30");
            Assert.Matches(@"button packItem_\d\n  label num: 8\n", Window(screen, "weapon_main_ui_window"));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
        }
    }
    /// <summary>
    /// The country's card of an office holder: king Ann (crowned by founding Qingqiu's first guild) appoints Bob to
    /// office 2; his office in her country window opens his card with her rights (appoint_dis): appointing anew
    /// (btn_appoint: the office's appointment window) and the recall, which asks first and takes him out of office.
    /// Made a commander in the management's commander tab, his row's card (commander_dis) appoints anew
    /// (btn_appoint_Commander) or recalls him (btn_recall_Commander, asked first).
    /// </summary>
    [Fact]
    public void TheKingsCardOfAnOfficeHolderAppointsAnewAndRecallsHim()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            TeamTests.LogIn(a, "officeann", "Ann", 1);
            TeamTests.LogIn(b, "officebob", "Bob", 1);
            StartRun.Send(a, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/createBtn\nframes 30\n"
                + "type guild_create_ui_window/input Lions\nclick guild_create_ui_window/btn_gold\nframes 60");
            StartRun.WaitFor(server, "country: Ann is crowned king of country 3");
            TeamTests.Until(a, "click king_superior_ui_window/closebtn\nframes 10\nclick guild_menu_ui_window/closebtn\nframes 10\n"
                + "click main_ui_window/btn_country\nframes 30\nclick country_ui_window/officer_2", "[window] country_appoint_ui_window");
            StartRun.Send(a, "type country_appoint_ui_window/UserName 20002\nclick country_appoint_ui_window/affirmBtn\nframes 30");
            StartRun.WaitFor(server, "country: king Ann appoints Bob to office 2");

            string card = Window(TeamTests.Until(a, "frames 30\nclick country_ui_window/officer_2", "[window] watch_people_ui_window"), "watch_people_ui_window");
            Assert.Contains("  label txt_name: Bob\n", card);
            Assert.Contains("  button btn_appoint\n  button btn_recall\n", card);
            Assert.DoesNotContain("btn_appoint_Commander", card);
            string appoint = TeamTests.Until(a, "click watch_people_ui_window/btn_appoint", "[window] country_appoint_ui_window");
            Assert.Contains("[window] country_appoint_ui_window\n  label name: Appoint\n", appoint);
            Assert.DoesNotContain("[window] watch_people_ui_window", appoint);
            string ask = TeamTests.Until(a, "click country_appoint_ui_window/btn_close\nframes 10\nclick country_ui_window/officer_2\nframes 30\n"
                + "click watch_people_ui_window/btn_recall", "[window] custom_tips_ui_window");
            Assert.Contains("[window] custom_tips_ui_window\n", ask);
            StartRun.Send(a, "click custom_tips_ui_window/recallBtn\nframes 30");
            StartRun.WaitFor(server, "country: Bob is recalled from office 2");

            // Commander 2 by the management's commander tab; his row (commander_1) opens his card.
            StartRun.Send(a, "frames 30\nclick country_ui_window/manage\nframes 60\nclick country_management_ui_window/commander\nframes 30\n"
                + "click country_management_ui_window/appointment\nframes 30\ntype country_appoint_ui_window/UserName 20002\n"
                + "click country_appoint_ui_window/affirmBtn\nframes 10");
            StartRun.WaitFor(server, "country: Bob is now commander 2 of country 3");
            card = Window(TeamTests.Until(a, "frames 50\nclick country_management_ui_window/commander_1/commanderItemBg", "[window] watch_people_ui_window"), "watch_people_ui_window");
            Assert.Contains("  button btn_appoint_Commander\n  button btn_recall_Commander\n", card);
            Assert.DoesNotContain("button btn_recall\n", card);
            appoint = TeamTests.Until(a, "click watch_people_ui_window/btn_appoint_Commander", "[window] country_appoint_ui_window");
            ask = TeamTests.Until(a, "click country_appoint_ui_window/btn_close\nframes 10\nclick country_management_ui_window/commander_1/commanderItemBg\nframes 30\n"
                + "click watch_people_ui_window/btn_recall_Commander", "[window] error_ui_window");
            StartRun.Send(a, "click error_ui_window/okBtn\nframes 30");
            StartRun.WaitFor(server, "country: Bob is now commander 0 of country 3");
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
        }
    }

    /// <summary>
    /// A flower record of more than 30 gifts, every one already thanked, is cut to 30 with the latest first when the
    /// server's data comes in (the cut looked for an unthanked gift and threw, and took off only one).
    /// </summary>
    [Fact]
    public void AFlowerRecordOfMoreThanThirtyThankedGiftsIsCutToThirty()
    {
        CSendFlowersSys flowers = new UnityEngine.GameObject("CSendFlowersSys").AddComponent<CSendFlowersSys>();
        tortador.SCSendflowersDataRsp data = new tortador.SCSendflowersDataRsp();
        for (int i = 0; i < 32; i++)
        {
            data.recv_flowers.Add(new tortador.FlowerRecvInfo { flower_id = 1, time = 1000 + i, rebase = 1 });
        }

        flowers.SaveNetFlowersData(data);

        System.Collections.Generic.List<tortador.FlowerRecvInfo> kept = flowers.getSortFlowerItemList();
        Assert.Equal(30, kept.Count);
        Assert.Equal(1031, kept[0].time);
        UnityEngine.Object.Destroy(flowers.gameObject);
    }
}
