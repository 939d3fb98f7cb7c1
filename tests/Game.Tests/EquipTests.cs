using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The equipment part's jobs against the game-server stand-in (its own process), each played by touch in the
/// start (its own process) from the login chain on; the results are read from the start's screen output and
/// the server's log.
/// </summary>
[Collection("Engine")]
public class EquipTests
{
    /// <summary>A new account logs in and creates the role Ann; the main city opens.</summary>
    static string Login(string account)
    {
        return "frames 3\nframes 200\nkey Space\nframes 30\n" +
            "type UserName " + account + "\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
            "click item2\ntype input_name Ann\nclick btn_enter\nframes 600\n";
    }

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    /// <summary>
    /// Runs the commands after the login chain with the server (after a second start's login when again is
    /// set: the first start only creates the role); gives the screens and the server's log.
    /// </summary>
    static string[] Play(string account, string commands, int screens, out string log, bool again = false)
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        try
        {
            string data = StartRun.CopyData();
            output = again
                ? StartRun.Run(Login(account), data) + StartRun.Run("frames 30\nclick loginBtn\nframes 100\nclick btn_enter\nframes 300\n" + commands, data)
                : StartRun.Run(Login(account) + commands, data);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] parts = output.Replace("\r", "").Split("> screen\n");
        Assert.True(parts.Length == screens + 1, "screens: " + (parts.Length - 1) + "\n" + output);
        return parts;
    }

    [Fact]
    public void AnAwardPackIsOpenedFromTheBagAndItsRandomBagToo()
    {
        // A role logging in again gets the server's timed Starter Pack: the bag lists it first, its window
        // shows the time left and the contents; opening it (CSpackOpenReq with its get time) takes it from the
        // bag and brings 2 strengthening stones, 200 coins and a Lucky Chest (a random bag). The chest, touched
        // in the bag, opens the random-bag window; okbtn (CSBagGiftUseReq) opens it: one of its contents,
        // drawn by the server, arrives. Then a card is called; its star-up cost's btn_plus shows where the ore is got.
        string log;
        string[] screens = Play("packer",
            "click beibao\nframes 30\nscreen\n" +
            "click weapon_main_ui_window/packItem_0\nframes 30\nscreen\n" +
            "click pricebag_ui_window/okbtn\nframes 100\nscreen\n" +
            "click weapon_main_ui_window/packItem_0\nframes 30\nscreen\n" +
            "click secret_case_ui_window/okbtn\nframes 100\nscreen\n" +
            "click weapon_main_ui_window/back_btn/back_btn\nframes 10\nclick main_ui_window/btn_card\nframes 20\nclick CardSys_ui_window/1103_cardSysItem\nframes 20\n" +
            "click cardInfo_ui_window/btn_zhaohun\nframes 5\nclick error_ui_window/okBtn\nframes 40\nclick cardGet_ui_window/btn_certain\nframes 5\n" +
            "click cardInfo_ui_window/btn_plus\nframes 20\nscreen\n", 6, out log, true);
        string bag = Window(screens[1], "weapon_main_ui_window");
        Assert.Contains("  button packItem_0\n  label num: 1\n  button packItem_1\n  label num: 1\n  button packItem_2\n  label num: 7\n" +
            "  button packItem_3\n  label num: 5\n  button back_btn\n", bag);
        Assert.Contains("  label num_label: 1000\n", bag);

        string pack = Window(screens[2], "pricebag_ui_window");
        Assert.Contains("  label title2: Starter Pack\n", pack);
        Assert.Contains("  label title3: 6天23小时\n", pack);
        Assert.Contains("  label name: [4be432]Strengthening Stone\n  label num: [4be432]X2\n", pack);
        Assert.Contains("  label name: [ffffff]Coins\n  label num: [4be432]X200\n", pack);

        bag = Window(screens[3], "weapon_main_ui_window");
        Assert.Equal("", Window(screens[3], "pricebag_ui_window"));
        Assert.Contains("  label txt: [ffffff]2\n  label name: Strengthening Stone\n  label label_content: [d1ddec]Strengthening Stone [19d42b]x2\n" +
            "  label txt: [ffffff]200\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x200\n" +
            "  label txt: [ffffff]1\n  label name: Lucky Chest\n", Window(screens[3], "wancheng_ui_window"));
        Assert.Contains("  button packItem_0\n  label num: 1\n  button packItem_1\n  label num: 1\n  button packItem_2\n  label num: 2\n" +
            "  button packItem_3\n  label num: 7\n  button packItem_4\n  label num: 5\n  button back_btn\n", bag);
        Assert.Contains("  label num_label: 1200\n", bag);
        Assert.Matches("pack: Ann opened 700001 got at \\d+, coins 1200", log);

        // The random bag: the chest, one held, one to open.
        string chest = Window(screens[4], "secret_case_ui_window");
        Assert.Contains("  label name: [4be432]Lucky Chest\n  label num: [0eadef]Owned: [19d42b]1[0eadef]\n", chest);
        Assert.Contains("  label num: 1/1\n", chest);

        // Opened: the chest gone from the bag, the server's draw in the reward window and the bag.
        Assert.Equal("", Window(screens[5], "secret_case_ui_window"));
        System.Text.RegularExpressions.Match draw = System.Text.RegularExpressions.Regex.Match(log, "bag: Ann opened 1 of random bag 300101: (\\d+) of (\\d+)");
        Assert.True(draw.Success, log);
        string got = draw.Groups[1].Value + " " + draw.Groups[2].Value;
        string name = got == "2 200001" ? "Iron Ore" : got == "3 200101" ? "Blade Shard" : got == "150 100000" ? "Coins" : null;
        Assert.True(name != null, got);
        Assert.Contains("  label txt: [ffffff]" + draw.Groups[1].Value + "\n  label name: " + name + "\n", Window(screens[5], "wancheng_ui_window"));
        bag = Window(screens[5], "weapon_main_ui_window");
        Assert.Contains(got == "2 200001" ? "  button packItem_3\n  label num: 7\n  button back_btn\n" :
            got == "3 200101" ? "  button packItem_2\n  label num: 10\n  button packItem_3\n  label num: 5\n  button back_btn\n" :
            "  button packItem_3\n  label num: 5\n  button back_btn\n", bag);
        Assert.Contains("  label num_label: " + (got == "150 100000" ? 1350 : 1200) + "\n", bag);

        // A card called for 5 Iron Ore: its star-up cost's btn_plus opens the ore's information, the ore held.
        Assert.Contains("  label Name: Iron Ore\n  label value: " + (got == "2 200001" ? "[4be432]2[-]" : "[ff3a3a]0[-]") + "\n",
            Window(screens[6], "pack_information_ui_window"));
    }

    [Fact]
    public void AWornHelmIsStrengthenedWithStonesAndRefusedWithTooFewCoins()
    {
        // A returning role opens its Starter Pack (2 strengthening stones, coins to 1200); its worn Iron Helm's
        // tips open the strengthen window; one stone fed (100 experience, 500 coins) raises the helm to +1 and
        // its stats by the upgrade table's 1.1; the second stone would cost 1000 coins, more than the 700 left,
        // and the server refuses it: the helm stays +1 and the coins stay.
        string log;
        string[] screens = Play("smith",
            "click beibao\nframes 30\nclick weapon_main_ui_window/packItem_0\nframes 30\nclick pricebag_ui_window/okbtn\nframes 100\n" +
            "click weapon_main_ui_window/equip1\nframes 30\nclick equip_tips_ui_window/upgradebtn\nframes 30\nscreen\n" +
            "click qianghua_new_ui_window/item_0\nframes 30\nscreen\n" +
            "click qianghua_new_ui_window/btn_qianghua\nframes 100\nscreen\n" +
            "click qianghua_new_ui_window/item_0\nframes 30\nclick qianghua_new_ui_window/btn_qianghua\nframes 100\nscreen\n", 4, out log, true);
        string win = Window(screens[1], "qianghua_new_ui_window");
        Assert.Contains("  label name: [4be432]Iron Helm\n", win);
        Assert.Contains("  label txt_upgrade_level: [19d42b]Experience: 0/100\n", win);
        Assert.Contains("  label txt_num_title: [26d4df][f6f5ff]HP: 200\\n[f6f5ff]Defense: 50\\n[f6f5ff]Score :  100\\n\n", win);
        Assert.Contains("  button item_0\n  label select_num: 2\n", win);
        Assert.Contains("  label num_label: 1200\n", win);

        // One stone chosen: the preview of +1 and its cost.
        win = Window(screens[2], "qianghua_new_ui_window");
        Assert.Contains("  label name: [4be432]Iron Helm+1\n", win);
        Assert.Contains("  label attr1add: [19d42b]220\\n[19d42b]55\\n[19d42b]110\\n\n", win);
        Assert.Contains("  label cost_money: [48b4f2]500\n", win);
        Assert.Contains("  label select_num: 1/2\n", win);

        // Strengthened: +1, its stats up, one stone and 500 coins gone.
        win = Window(screens[3], "qianghua_new_ui_window");
        Assert.Contains("  label name: [4be432]Iron Helm+1\n", win);
        Assert.Contains("  label txt_num_title: [26d4df][f6f5ff]HP: 220\\n[f6f5ff]Defense: 55\\n[f6f5ff]Score :  110\\n\n", win);
        Assert.Contains("  button item_0\n  label select_num: 1\n", win);
        Assert.Contains("  label num_label: 700\n", win);
        Assert.Contains("equip: Ann strengthened 824001 to level 1 for 500 coins, coins 700", log);

        // The second stone costs 1000 (shown red): refused (the coins' window offers ways to get more), nothing
        // changes.
        Assert.Contains("  label head: Not enough coins\n", Window(screens[4], "money_notenough_ui_window"));
        Assert.Equal("", Window(screens[3], "money_notenough_ui_window"));
        win = Window(screens[4], "qianghua_new_ui_window");
        Assert.Contains("  label cost_money: [f51414]1000\n", win);
        Assert.Contains("  label txt_num_title: [26d4df][f6f5ff]HP: 220\\n[f6f5ff]Defense: 55\\n[f6f5ff]Score :  110\\n\n", win);
        Assert.Contains("  label num_label: 700\n", win);
        Assert.Contains("equip: Ann cannot strengthen 824001: 1000 coins, has 700", log);
        Assert.DoesNotContain("to level 2", log);
    }

    [Fact]
    public void AGoldHelmMadeAndWornIsAdvancedAndPromoted()
    {
        // A Worn Saddle resolved brings 3 Saddle Leathers; the making window's gold armour of level 1 (subMenu_5) makes a
        // Gilded Helm (2 Blade Shards, 200 coins), worn from its pop-up. Logged in again (the server's pieces: a piece
        // the client makes from its id alone counts as +1), its tips offer the advance and the grade (gold and up):
        // jinjiebtn opens the strengthen window's advance tab: the helm and the Dragon Helm it becomes, for 3 Iron Ore
        // (CostItem: its information) and 100 coins; jinjieCheckbox turns off buying what is short; btnJinJie
        // (EQUIP_ADVANCE) makes it the Dragon Helm. The grade tab (tab4): +1 for 3 Saddle Leathers (SPCostItem: its
        // information); shengpinbtn (EQUIP_PROMOTION) makes it +1, the rows' top: a second press is refused.
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output, log;
        try
        {
            string data = StartRun.CopyData();
            output = StartRun.RunUntil(Login("gilder") + "click main_ui_window/btn_mount\nframes 20\nclick zuoqi_main_ui_window/btn_pack_index\nframes 10\n" +
                "click zuoqi_main_ui_window/packItem_2\nframes 20\nclick equip_tips_ui_window/resolvebtn\nframes 20\nclick error_ui_window/okBtn\n#until resolved into\n" +
                "frames 20\nclick wancheng_ui_window/bgBtn\nframes 10\nclick zuoqi_main_ui_window/back_btn/back_btn\nframes 20\n" +
                "click main_ui_window/btn_dazao\nframes 30\nclick dazao_ui_window/subMenu_5\nframes 20\nclick dazao_ui_window/equipItem_0\nframes 10\n" +
                "click dazao_ui_window/btn_compose\n#until forge: Ann made 824003\nframes 40\nclick new_weapon_get_ui_window/btn2\n#until equip: Ann wears 824003\n",
                data, server: server) +
                StartRun.RunUntil("frames 30\nclick loginBtn\nframes 100\nclick btn_enter\nframes 300\nclick beibao\nframes 30\nclick weapon_main_ui_window/equip1\nframes 30\nscreen\n" +
                "click equip_tips_ui_window/jinjiebtn\nframes 30\nclick qianghua_new_ui_window/CostItem\nframes 30\nscreen\n" +
                "click EquipDescrib_ui_window/closebtn\nframes 10\nclick qianghua_new_ui_window/jinjieCheckbox\nframes 10\nscreen\n" +
                "click qianghua_new_ui_window/btnJinJie\n#until equip: Ann advanced\nframes 30\nscreen\n" +
                "click New_EquipAdvUp_ui_window/Btn\nframes 10\nclick qianghua_new_ui_window/tab4_btn\nframes 30\nclick qianghua_new_ui_window/SPCostItem\nframes 30\nscreen\n" +
                "click EquipDescrib_ui_window/closebtn\nframes 10\nclick qianghua_new_ui_window/shengpinCheckbox\nframes 10\n" +
                "click qianghua_new_ui_window/shengpinbtn\n#until equip: Ann promoted\nframes 30\nscreen\n" +
                "click New_EquipAdvUp_ui_window/Btn\nframes 10\nclick qianghua_new_ui_window/shengpinbtn\n#until equip: Ann cannot promote\nframes 10\n",
                data, server: server);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] screens = output.Replace("\r", "").Split("> screen\n");
        Assert.True(screens.Length == 7, "screens: " + (screens.Length - 1) + "\n" + output);
        Assert.Contains("mount: Ann resolved into 3 leathers", log);
        Assert.Contains("forge: Ann made 824003", log);

        // The worn gold helm's tips: the advance and the grade offered.
        string win = Window(screens[1], "equip_tips_ui_window");
        Assert.Contains("  label label_name: [ffe400]Gilded Helm\n", win);
        Assert.Contains("  button jinjiebtn\n  button unequipbtn\n  button shengpin\n", win);

        // The advance tab: all four tabs, the helm and the Dragon Helm, the coins, the ore held and needed; the ore's
        // information.
        win = Window(screens[2], "qianghua_new_ui_window");
        Assert.Contains("  button tab1_btn\n  button tab2_btn\n  button tab3_btn\n  button tab4_btn\n  button equip1\n", win);
        Assert.Contains("  label name: [ffe400]Gilded Helm\n", win);
        Assert.Contains("  label name: [ffe400]Dragon Helm\n", win);
        Assert.Contains("  label num: 100\n  button CostItem\n  label num: [d1ddec]5/3\n  label name: [ffffff]Iron Ore\n  button jinjieCheckbox\n  label num: \n  button btnJinJie\n", win);
        Assert.Contains("  label EquipName: [ffffff]Iron Ore\n", Window(screens[2], "EquipDescrib_ui_window"));
        Assert.Contains("  button jinjieCheckbox\n  button btnJinJie\n", Window(screens[3], "qianghua_new_ui_window"));

        // Advanced: the ore and coins taken, the helm the Dragon Helm (no further row: the piece alone).
        Assert.Contains("equip: Ann advanced 824003 into 824004, 2 of 200001 and coins 700 left", log);
        Assert.Contains("  label EquipName: [ffe400]Gilded Helm\n  label starLv: ★★★\n  label EquipName: [ffe400]Dragon Helm\n  label ppName: HP:\n  label pre: 400\n  label now: 600\n",
            Window(screens[4], "New_EquipAdvUp_ui_window"));
        Assert.DoesNotContain("button btnJinJie", Window(screens[4], "qianghua_new_ui_window"));

        // The grade tab: the helm and +1, the leathers held and needed, the rate; the leather's information.
        win = Window(screens[5], "qianghua_new_ui_window");
        Assert.Contains("  label name: [ffe400]+1 Dragon Helm\n", win);
        Assert.Contains("  button SPCostItem\n  label num: [d1ddec]3/3\n  label name: [4be432]Saddle Leather\n  label label: 0%\n  button shengpinCheckbox\n  label num: \n  button shengpinbtn\n", win);
        Assert.Contains("  label EquipName: [4be432]Saddle Leather\n", Window(screens[5], "EquipDescrib_ui_window"));

        // Promoted: the leathers taken, +1; its checkbox off. At the rows' top a press is refused.
        Assert.Contains("equip: Ann promoted 824004 to +1, 0 of 830901 left", log);
        win = Window(screens[6], "qianghua_new_ui_window");
        Assert.Contains("  label name: [ffe400]+1 Dragon Helm\n  label level: [fe6d2d]Lv.1\n", win);
        Assert.Contains("  button shengpinCheckbox\n  button shengpinbtn\n", win);
        Assert.Contains("  label EquipName: [ffe400]+1 Dragon Helm\n", Window(screens[6], "New_EquipAdvUp_ui_window"));
        Assert.Contains("equip: Ann cannot promote 824004 at +1", log);
        Assert.Equal(1, log.Split("promoted 824004").Length - 1);
    }

    [Fact]
    public void AWornHelmIsAwakenedAWeaponForgedASpearUnlockedAndSwitchedInAndARuneStrengthenedWithDust()
    {
        // The Iron Helm's tips open the awaken tab: the helm and its next form (Steel Helm), its stage and its
        // material (3 Iron Ore of the 5 the role has); awakening (CSEquipAwakeReq) takes the ore and makes it a
        // Steel Helm with the higher stats, fully awakened.
        // Back in the city, the making window makes a sword and refuses a second short of ore, the country's weapon
        // workshop makes a blade for contribution, and a weapon series is unlocked and its weapon switched in (below). The HUD's btn_rune
        // opens the runes: the slots' holes (open from level 1) and the rune bag with the Fire Rune; its tips' upgradebtn opens its strengthen window with the Rune Dust (3).
        // Strengthening with nothing picked is refused by the window (a tip, nothing asked); two dust picked
        // (120 experience, CSfuwenStrengthReq) raise it to +1 with 20 of 150, its attack 20 -> 30. Then the helm's
        // attack hole: the rune socketed from its tips (FUWEN_EQUIP_UP: the rune bag's FUWEN_DEL) and taken out
        // again from the hole's tips (FUWEN_EQUIP_DOWN: FUWEN_ADD), and socketed again for the helm's tips below.
        string log;
        string[] screens = Play("waker",
            "click beibao\nframes 30\nclick weapon_main_ui_window/equip1\nframes 30\nclick equip_tips_ui_window/awakebtn\nframes 30\nscreen\n" +
            "click qianghua_new_ui_window/btn_awake\nframes 100\nscreen\nclick New_EquipAdvUp_ui_window/Btn\nframes 10\n" +
            "click qianghua_new_ui_window/back_btn/back_btn\nframes 10\nclick weapon_main_ui_window/back_btn/back_btn\nframes 10\n" +
            "click main_ui_window/btn_dazao\nframes 30\nclick dazao_ui_window/btn_compose\nframes 40\nscreen\n" +
            "click new_weapon_get_ui_window/closebtn\nframes 10\nclick dazao_ui_window/btn_compose\nframes 10\nscreen\n" +
            "click tips_ui_window/bg_blk\nframes 5\nclick dazao_ui_window/btn_close\nframes 10\n" +
            "click main_ui_window/btn_country\nframes 60\nclick country_ui_window/tab2\nframes 30\nclick country_ui_window/build_3\nframes 60\nscreen\n" +
            "click gongfang_ui_window/btn_compose\nframes 60\nscreen\n" +
            "click dazaochenggong_ui_window/btnOK\nframes 10\nclick gongfang_ui_window/btn_compose\nframes 10\nclick gongfang_ui_window/btn_jilu\nframes 30\nscreen\n" +
            "click tips_ui_window/bg_blk\nframes 5\nclick dazaojilu_ui_window/closebtn\nframes 5\nclick gongfang_ui_window/btn_close\nframes 5\nclick country_ui_window/closebtn\nframes 10\n" +
            "click menuBtn_skill\nframes 30\nclick first_skill_ui_window/btn_unlock2\nframes 30\nclick weapon_unlock_ui_window/unlockbtn\nframes 60\nscreen\n" +
            "click money_notenough_ui_window/bg_blk\nframes 10\nclick weapon_unlock_ui_window/bg\nframes 10\n" +
            "click first_skill_ui_window/btn_unlock1\nframes 30\nscreen\n" +
            "click weapon_unlock_ui_window/unlockbtn\nframes 60\nscreen\n" +
            "click tip_unlock_ui_window/btn_ok\nframes 10\nscreen\n" +
            "click new_weapon_get_ui_window/btn2\nframes 30\nclick first_skill_ui_window/back_btn/back_btn\nframes 10\n" +
            "click beibao\nframes 30\n" +
            "click weapon_main_ui_window/switchWeaponBtn\nframes 60\nclick weapon_main_ui_window/switch1\nframes 30\nscreen\n" +
            "click equip_tips_ui_window/closebtn\nframes 10\nclick weapon_main_ui_window/back_btn/back_btn\nframes 10\n" +
            "click main_ui_window/btn_rune\nframes 30\nscreen\n" +
            "click rune_main_ui_window/bagItem_0\nframes 20\nclick equip_tips_ui_window/upgradebtn\nframes 30\n" +
            "click rune_levelup_ui_window/btn_shengji\nframes 10\nscreen\n" +
            "click rune_levelup_ui_window/item_0\nframes 5\nclick rune_levelup_ui_window/item_0\nframes 60\nscreen\n" +
            "click rune_levelup_ui_window/btn_shengji\nframes 100\nscreen\n" +
            "click rune_levelup_ui_window/back_btn\nframes 20\nclick rune_main_ui_window/topItem_2/icoTop\nframes 20\n" +
            "click rune_main_ui_window/tab_1\nframes 10\nclick rune_main_ui_window/bagItem_0\nframes 20\nclick equip_tips_ui_window/equipbtn\nframes 60\nscreen\n" +
            "click rune_main_ui_window/rune1/icon_rune\nframes 20\nclick equip_tips_ui_window/unequipbtn\nframes 60\nscreen\n" +
            "click rune_main_ui_window/bagItem_0\nframes 20\nclick equip_tips_ui_window/equipbtn\nframes 60\n" +
            "click rune_main_ui_window/left_root/icon_equip\nframes 30\nscreen\n" +
            "click ToolTips_ui_window/bg_close\nframes 10\nclick rune_main_ui_window/back_btn\nframes 20\n" +
            "click beibao\nframes 30\nclick weapon_main_ui_window/equip1\nframes 30\nscreen\n" +
            "click equip_tips_ui_window/closebtn\nframes 10\nclick weapon_main_ui_window/detailBtn\nframes 30\nscreen\n", 21, out log);
        string win = Window(screens[1], "qianghua_new_ui_window");
        Assert.Contains("  label name: [4be432]Iron Helm\n  label label_star: ★★\n  label name: [3fa7ff]Steel Helm\n", win);
        Assert.Contains("  label stage_label: 1 star, stage 0\n", win);
        Assert.Contains("  button icon_equip0\n  label label_star: \n  label txt_num: [d1ddec]5/3\n  label name: [ffffff]Iron Ore\n", win);
        Assert.Contains("  button btn_awake\n", win);

        win = Window(screens[2], "qianghua_new_ui_window");
        Assert.Contains("  label name: [3fa7ff]Steel Helm\n  label label_star: ★★\n  label name: [3fa7ff]Steel Helm\n", win);
        Assert.Contains("  label txt_num_title: [26d4df][f6f5ff]HP: 300\\n[f6f5ff]Defense: 80\\n[f6f5ff]Score :  160\\n\n", win);
        Assert.Contains("  label stage_label: Fully awakened\n", win);
        Assert.Contains("  button btn_awake_complete\n", win);
        Assert.Contains("  label EquipName: [4be432]Iron Helm\n  label starLv: ★★\n  label EquipName: [3fa7ff]Steel Helm\n" +
            "  label ppName: HP:\n  label pre: 200\n  label now: 300\n  label ppName: Defense:\n  label pre: 50\n  label now: 80\n",
            Window(screens[2], "New_EquipAdvUp_ui_window"));
        // The bag: the ore down from 5 to 2, the helm's slot with two stars.
        string bag = Window(screens[2], "weapon_main_ui_window");
        Assert.Contains("  button equip1\n  label label_star: ★★\n", bag);
        Assert.Contains("  button packItem_2\n  label num: 2\n  button back_btn\n", bag);
        Assert.Contains("equip: Ann awakened to 824002 stage 0", log);

        // The HUD's btn_dazao opens the making window on its first level menu (level 1; the level-20 one hidden)
        // and its first recipe: the Iron Sword for 2 Iron Ore (the 2 the awakening left) and 200 coins. Making it
        // (CSBagComposeReq) takes the ore and coins and gives the sword, better than the Wooden Sword: its pop-up.
        // A second is refused by the window for the ore short (a tip, nothing asked).
        win = Window(screens[3], "dazao_ui_window");
        Assert.Contains("  label equipMenu_1: Level 1\n", win);
        Assert.DoesNotContain("equipMenu_20", win);
        Assert.Contains("  button equipItem_0\n  label name: [ff9c00]Iron Sword\n", win);
        Assert.Contains("  label labelAttr: Attack: 20  \n", win);
        Assert.Contains("  label label: [ffffff]Iron Ore\n  label num: [f82b2b]0[0eadef] / 2\n  label cost_gold: 200\n  button btn_compose\n" +
            "  label name: [ff9c00]Iron Sword X1\n", win);
        Assert.Contains("  label lbl_money: 800\n", screens[3]);
        Assert.Contains("  label name: [26d4df]Iron Sword\n  label val: [f6b202]80\n", Window(screens[3], "new_weapon_get_ui_window"));
        Assert.Contains("  label txt_info: [f51414]Not enough materials\n", Window(screens[4], "tips_ui_window"));
        Assert.Contains("forge: Ann made 821002 (case 1)", log);
        Assert.Equal(1, log.Split("BAG_COMPOSE").Length - 1);

        // The country window's weapon workshop (build_3, COUNTRY_WORKSHOP_INFO) shows its first menu's recipe, the
        // Dragon Blade, for 50 of the role's 60 contribution, and the country's makes (none yet). Making it
        // (COUNTRY_WORKSHOP_COMPOSE) takes the contribution and gives the blade: the result window shows it, the
        // count of makes rises. A second make, 10 contribution left, is refused by the window (a tip, nothing
        // asked); the record (btn_jilu, COUNTRY_COMPOSE_INFO) names Ann and the blade.
        win = Window(screens[5], "gongfang_ui_window");
        Assert.Contains("  label txt_num_title: Weapon workshop\n", win);
        Assert.Contains("  label labelname: [ffe400]Dragon Blade\n  label labelAttr: Attack: 240\\nCrit: 30\\n\n  label contribute_num: 50\n" +
            "  label labelMyCont: 60\n  label dazao_num: 0\n", win);
        Assert.Contains("  label itemName: [ffe400]Dragon Blade\n  label labelAttr: Attack: 240\n  label labelAttr: Crit: 30\n  button btnOK\n",
            Window(screens[6], "dazaochenggong_ui_window"));
        Assert.Contains("  label contribute_num: [f82b2b]50\n  label labelMyCont: 10\n  label dazao_num: 1\n", Window(screens[6], "gongfang_ui_window"));
        Assert.Contains("forge: Ann made 822001 (case 2)", log);
        Assert.Contains("  label txt_info: Not enough contribution\n", Window(screens[7], "tips_ui_window"));
        Assert.Matches("  label label_makeInfo: Ann made .* Dragon Blade\n", Window(screens[7], "dazaojilu_ui_window"));
        Assert.Equal(1, log.Split("WORKSHOP_COMPOSE").Length - 1);

        // The pistols' series first (the dual weapon, never free by the constant): its unlock window shows its price
        // from its row, red for a role with no diamonds, and the server refuses it for them: the not-enough window;
        // the unlock window's background (bg) closes it.
        win = Window(screens[8], "weapon_unlock_ui_window");
        Assert.Contains("  label note: Ranged\n  label cost_value: [f51414]200\n", win);
        Assert.Contains("  label head: Not enough diamonds\n", Window(screens[8], "money_notenough_ui_window"));
        Assert.Contains("equip: Ann cannot unlock weapon series 3: 200 diamonds", log);

        // The skill window's locked spear card: its unlock window shows the price (the first series beyond the
        // sword is free); unlocking it (CSEquipWeaponActiveReq) gives the series' Iron Spear (EQUIP_GET_PUSH), the
        // tip shows it. Once the tip is closed the new-weapon pop-up offers the spear (better than no off-hand
        // weapon: its score up); its btn2 wears it in the off-hand slot (EQUIP_CLOTH), the bag's switchWeaponBtn
        // (EQUIP_SWAP_WEAPON) makes it the main weapon: the main weapon slot's tips show the spear.
        win = Window(screens[9], "weapon_unlock_ui_window");
        Assert.Contains("  label label_hardness: Normal\n", win);
        Assert.Contains("  label cost_value: 0\n  button unlockbtn\n", win);
        Assert.Contains("  label skill_name: [d1ddec]Iron Spear ", Window(screens[10], "tip_unlock_ui_window"));
        Assert.Equal("", Window(screens[10], "weapon_unlock_ui_window"));
        Assert.Equal("", Window(screens[10], "new_weapon_get_ui_window"));
        Assert.Contains("  label title: New equipment\n  label pinjie: +1\n  label name: [26d4df]Iron Spear\n  label val: [f6b202]60\n", Window(screens[11], "new_weapon_get_ui_window"));
        Assert.Contains("  button btn2\n  label btn_title: Wear(3)\n", Window(screens[11], "new_weapon_get_ui_window"));
        Assert.Equal("", Window(screens[12], "new_weapon_get_ui_window"));
        Assert.Contains("  label label_name: [ffffff]+1 Iron Spear\n", Window(screens[12], "equip_tips_ui_window"));
        Assert.Contains("  label labelType: [ffffff]1 Lv[ffffff]White[-]Spear\n  label labelType2: Weapon grade\n", Window(screens[12], "equip_tips_ui_window"));
        Assert.Contains("equip: Ann unlocked weapon series 2 for 0 diamonds, got 820005", log);
        Assert.Contains("equip: Ann wears 820005 in slot 10", log);
        Assert.Contains("equip: Ann switched to weapon 820005, off-hand 820001", log);

        // The runes: the main weapon's four holes open, the Fire Rune in the rune bag.
        win = Window(screens[13], "rune_main_ui_window");
        Assert.Contains("  button frame\n  label level: \n  label txt_title: Attack\n", win);
        Assert.Contains("  button bagItem_0\n  label num: 1\n", win);

        // Nothing picked: the tip, the rune unchanged, the server asked nothing.
        Assert.Contains("  label txt_info: Choose what to feed\n", Window(screens[14], "tips_ui_window"));
        win = Window(screens[14], "rune_levelup_ui_window");
        Assert.Contains("  label rune_name: [3fa7ff]Fire Rune\n  label rune_shuxing: Attack rune\n  label rune_exp: [05d300]Level: 0 (0/100)\n", win);
        Assert.Contains("  label txt: [0eadef]Attack+20      \\n\n", win);
        Assert.Contains("  button item_0\n  label select_num: 3\n", win);
        Assert.Contains("  label select_num: 2/3\n", Window(screens[15], "rune_levelup_ui_window"));

        // Two dust fed: +1, its attack up, one dust left.
        win = Window(screens[16], "rune_levelup_ui_window");
        Assert.Contains("  label rune_name: [3fa7ff]Fire Rune+1\n  label rune_shuxing: Attack rune\n  label rune_exp: [05d300]Level: 1 (20/150)\n", win);
        Assert.Contains("  label txt: [0eadef]Attack+30      \\n\n", win);
        Assert.Contains("  button item_0\n  label select_num: 1\n", win);
        Assert.Contains("rune: Ann strengthened 850001 to level 1 exp 20, 1 dust left", log);
        Assert.Equal(1, log.Split("FUWEN_STRENGTH").Length - 1);

        // Socketed in the helm's attack hole: the hole shows it, the helm's rune score 30, the rune gone from the bag;
        // taken out: the hole empty again, the rune back in the bag.
        win = Window(screens[17], "rune_main_ui_window");
        Assert.Contains("  label txt_name: [3fa7ff]Steel Helm\n  label num: 30\n  button icon_rune\n  button frame\n  label level: +1\n" +
            "  label txt_name: [3fa7ff]Fire Rune\n", win);
        Assert.DoesNotContain("bagItem_0", win);
        Assert.Contains("  label txt_info: Rune socketed\n", Window(screens[17], "tips_ui_window"));
        Assert.Contains("rune: Ann socketed 850001 in slot 1 hole 1", log);
        win = Window(screens[18], "rune_main_ui_window");
        Assert.Contains("  label txt_name: [3fa7ff]Steel Helm\n  label num: 0\n  button frame\n", win);
        Assert.Contains("  button bagItem_0\n  label num: [05d300]+1\n", win);
        Assert.Contains("rune: Ann took 850001 out of slot 1 hole 1", log);

        // Socketed again, the helm's icon in the rune window opens its item tips: its combat value with the rune's,
        // level and stars, and beside them its socketed runes; the bag's helm tips show its stars by the icon and in
        // the star row with its awakening stage, and the socketed rune; the bag's detailBtn the role's attributes.
        win = Window(screens[19], "ToolTips_ui_window");
        Assert.Contains("  label txt_name: [3fa7ff]Steel Helm\n", win);
        Assert.Contains("  label zdl: 190\n  label labelType: [48b4f2]Type: Helm\n  label labelLevel: Level 1\n  label label_star: ★★\n", win);
        Assert.Contains("  label AwakeBuffItem: [19d42b]\\n[ffffff]An awakened steel helm.\n", win);
        Assert.Contains("  label fuwen_title: Runes\n  label txt_FuwenTaoZhuang: [f6b202]Attack: 30\n", win);
        win = Window(screens[20], "equip_tips_ui_window");
        Assert.Contains("  label labelLevel: [fabb25]Level:[-]1\n  label label_star: ★★\n", win);
        Assert.Contains("  label AwakeItem: \n  label label_star: ★★\n  label label_stage: Stars 2, stage 0\n", win);
        Assert.Contains("  label txt_FuwenTaoZhuang: [3fa7ff][1 Lv]+30Attack\\n\n", win);
        win = Window(screens[21], "attr_tips_ui_window");
        Assert.Contains("  label title_label: [d1ddec]Role attributes\n  label content: [d1ddec]Attack:   [19d42b] +965\n", win);
    }

    [Fact]
    public void AWornHelmIsTakenOffWornAgainAndResolvedAForgedSwordRefinedAndPiecesSoldOneAndByQuality()
    {
        // The strengthen window's btn_auto_add opens the quality window: green checked, YesBtn keeps it
        // (EQUIP_STRENGTH_QUALITY). The helm awakened to a Steel Helm, its tips' unequipbtn takes it off
        // (EQUIP_DOWN): the slot empty, the helm first in the bag, the role's score down; its tips' equipbtn wears it
        // again. Taken off once more, its resolvebtn asks, and okBtn breaks it into 2 Iron Ore (EQUIP_RESOLVE).
        // Two Iron Swords made of the ore, each with an advanced attribute (Attack+5, then Attack+12): the first is
        // worn from its pop-up (the Wooden Sword to the bag). The second's tips offer eqJinglianbtn: the refine
        // window refuses to start with nothing chosen (a tip), then swaps the two chosen attributes (EQUIP_REFINE).
        // The bag sword is sold by the tab's btn1 with green checked (EQUIP_SELL_QUALITY, then EQUIP_SELL), the
        // Wooden Sword from its tips (EQUIP_SELL). Last, the Fire Rune's combine window (below).
        string log;
        string[] screens = Play("seller",
            "click beibao\nframes 30\nclick weapon_main_ui_window/equip1\nframes 30\nclick equip_tips_ui_window/upgradebtn\nframes 30\nclick qianghua_new_ui_window/btn_auto_add\nframes 30\nclick sale_quality_tips_ui_window/checkbox_green/note/checkbox\nframes 5\nclick sale_quality_tips_ui_window/YesBtn\nframes 30\nscreen\n" +
            "click qianghua_new_ui_window/back_btn/back_btn\nframes 10\nclick weapon_main_ui_window/equip1\nframes 30\nclick equip_tips_ui_window/awakebtn\nframes 30\nclick qianghua_new_ui_window/btn_awake\nframes 100\nclick New_EquipAdvUp_ui_window/Btn\nframes 10\nclick qianghua_new_ui_window/back_btn/back_btn\nframes 10\nclick weapon_main_ui_window/equip1\nframes 30\nclick equip_tips_ui_window/unequipbtn\nframes 60\nscreen\n" +
            "click weapon_main_ui_window/packItem_0\nframes 30\nclick equip_tips_ui_window/equipbtn\nframes 60\nscreen\n" +
            "click weapon_main_ui_window/equip1\nframes 30\nclick equip_tips_ui_window/unequipbtn\nframes 60\nclick weapon_main_ui_window/packItem_0\nframes 30\nclick equip_tips_ui_window/resolvebtn\nframes 30\nscreen\n" +
            "click error_ui_window/okBtn\nframes 60\nscreen\n" +
            "click weapon_main_ui_window/back_btn/back_btn\nframes 10\nclick main_ui_window/btn_dazao\nframes 30\nclick dazao_ui_window/btn_compose\nframes 40\nscreen\n" +
            "click new_weapon_get_ui_window/btn2\nframes 30\nclick dazao_ui_window/btn_compose\nframes 40\nclick new_weapon_get_ui_window/closebtn\nframes 10\nclick dazao_ui_window/btn_close\nframes 10\nclick beibao\nframes 30\nclick weapon_main_ui_window/tab2_btn\nframes 20\nscreen\n" +
            "click weapon_main_ui_window/packItem_0\nframes 30\nscreen\n" +
            "click equip_tips_ui_window/eqJinglianbtn\nframes 30\nclick equip_jinglian_ui_window/salebtn_kaishi\nframes 10\nscreen\n" +
            "click equip_jinglian_ui_window/rightProperty1\nframes 10\nclick equip_jinglian_ui_window/leftProperty1\nframes 10\nclick equip_jinglian_ui_window/salebtn_kaishi\nframes 100\nscreen\n" +
            "click equip_jinglian_ui_window/okbtn\nframes 20\nscreen\n" +
            "click equip_jinglian_ui_window/closebtn\nframes 20\nclick weapon_main_ui_window/btn1\nframes 30\nclick sale_quality_tips_ui_window/checkbox_green/note/checkbox\nframes 5\nclick sale_quality_tips_ui_window/YesBtn\nframes 30\nclick error_ui_window/okBtn\nframes 60\nscreen\n" +
            "click weapon_main_ui_window/packItem_0\nframes 30\nclick equip_tips_ui_window/salebtn\nframes 30\nclick error_ui_window/okBtn\nframes 60\nscreen\n" +
            "click weapon_main_ui_window/back_btn/back_btn\nframes 10\nclick main_ui_window/btn_rune\nframes 30\nclick rune_main_ui_window/bagItem_0\nframes 20\n" +
            "click equip_tips_ui_window/composebtn\nframes 30\nscreen\nclick rune_sec_ui_window/btn_compose\nframes 10\nscreen\n" +
            "click rune_sec_ui_window/select_box\nframes 5\nclick rune_sec_ui_window/btn_compose\nframes 20\nscreen\n", 16, out log);
        Assert.Contains("equip: Ann set the strengthen quality to 2", log);
        Assert.Contains("  label name: [4be432]Iron Helm\n", Window(screens[1], "qianghua_new_ui_window"));

        // Taken off: the slot empty, the Steel Helm (two stars) first in the bag, the ore at 2, the score 320 -> 160.
        string bag = Window(screens[2], "weapon_main_ui_window");
        Assert.Contains("  label value: 160\n", bag);
        Assert.Contains("  button equip1\n  button equip2\n", bag);
        Assert.Contains("  button packItem_0\n  label label_star: ★★\n  button packItem_1\n  label num: 1\n  button packItem_2\n  label num: 7\n" +
            "  button packItem_3\n  label num: 2\n", bag);
        Assert.Contains("equip: Ann took 824002 off slot 1 (case 1)", log);

        // Worn again: the slot's two stars, the helm gone from the bag, the score back up.
        bag = Window(screens[3], "weapon_main_ui_window");
        Assert.Contains("  label value: 320\n", bag);
        Assert.Contains("  button equip1\n  label label_star: ★★\n", bag);
        Assert.Contains("  button packItem_0\n  label num: 1\n  button packItem_1\n  label num: 7\n  button packItem_2\n  label num: 2\n", bag);
        Assert.Contains("equip: Ann wears 824002 in slot 1", log);

        // Resolved: asked first, then the helm gone and its 2 Iron Ore in the bag (2 -> 4) and the reward window.
        Assert.Contains("  label content: Resolve Steel Helm into 2 Iron Ore?\n", Window(screens[4], "error_ui_window"));
        Assert.Contains("  button resolvebtn\n", Window(screens[4], "equip_tips_ui_window"));
        bag = Window(screens[5], "weapon_main_ui_window");
        Assert.Contains("  button packItem_0\n  label num: 1\n  button packItem_1\n  label num: 7\n  button packItem_2\n  label num: 4\n", bag);
        Assert.Contains("  label txt: [ffffff]2\n  label name: Iron Ore\n", Window(screens[5], "wancheng_ui_window"));
        Assert.Contains("equip: Ann resolved 824002 (case 2) into 1 materials", log);

        // Two swords made (400 coins), the first worn: the bag's equipment tab holds the second and the Wooden Sword.
        Assert.Contains("  label name: [26d4df]Iron Sword\n  label val: [f6b202]80\n", Window(screens[6], "new_weapon_get_ui_window"));
        Assert.Contains("equip: Ann wears 821002 in slot 9", log);
        bag = Window(screens[7], "weapon_main_ui_window");
        Assert.Contains("  button packItem_0\n  label label_star: ★\n  button packItem_1\n  label label_star: ★\n", bag);
        Assert.Contains("  label num_label: 600\n", bag);
        string tips = Window(screens[8], "equip_tips_ui_window");
        Assert.Contains("  label zdl: 80\n", tips);
        Assert.Contains("  label AdvAttrItem: [3fa7ff][1 Lv]Attack+5\\n[a1a1a1]\n", tips);
        Assert.Contains("  label zdl: 90\n", tips);
        Assert.Contains("  label AdvAttrItem: [d14cff][2 Lv]Attack+12\\n[a1a1a1]\n", tips);
        Assert.Contains("  button eqJinglianbtn\n", tips);

        // The refine window: the bag sword's attribute left, the worn one's right; started with nothing chosen it
        // refuses (a tip, nothing asked); with one chosen on each side the server swaps them: the worn sword's
        // attribute before and after, its score up 10; back on the two pieces, the sides swapped, the role's combat
        // value up.
        Assert.Contains("  label txt_info: Choose an attribute on each side\n", Window(screens[9], "tips_ui_window"));
        string win = Window(screens[9], "equip_jinglian_ui_window");
        Assert.Contains("  label zdl: 90\n  button leftProperty1\n  label label: [d14cff][2 Lv]Attack+12\n", win);
        Assert.Contains("  label zdl: 80\n  button rightProperty1\n  label label: [3fa7ff][1 Lv]Attack+5\n", win);
        Assert.Contains("  label nowAttr: [3fa7ff][1 Lv]Attack+5\n  label newAttr: [d14cff][2 Lv]Attack+12\n  label offsetNum: 10\n",
            Window(screens[10], "equip_jinglian_ui_window"));
        win = Window(screens[11], "equip_jinglian_ui_window");
        Assert.Contains("  label zdl: 80\n  button leftProperty1\n  label label: [3fa7ff][1 Lv]Attack+5\n", win);
        Assert.Contains("  label zdl: 90\n  button rightProperty1\n  label label: [d14cff][2 Lv]Attack+12\n", win);
        // The role's combat value: 240 before, 250 after (the worn sword's score up 10), as the bag next draws it.
        Assert.Contains("  label value: 240\n", Window(screens[10], "weapon_main_ui_window"));
        Assert.Contains("  label value: 250\n", Window(screens[12], "weapon_main_ui_window"));
        Assert.Contains("equip: Ann refined 821002 (case 0): 860001 for 860002", log);
        Assert.Equal(1, log.Split("EQUIP_REFINE").Length - 1);

        // Sold: the bag sword by quality (60 coins: the Wooden Sword left in the tab), the Wooden Sword from its tips
        // (50): the tab empty.
        Assert.Contains("  label txt_info: Sold 1 for 60 coins\n", Window(screens[12], "tips_ui_window"));
        bag = Window(screens[12], "weapon_main_ui_window");
        Assert.Contains("  button packItem_0\n  label label_star: ★\n  button back_btn\n", bag);
        Assert.Contains("  label num_label: 660\n", bag);
        Assert.Contains("  label txt_info: Sold 1 Wooden Sword for 50 coins\n", Window(screens[13], "tips_ui_window"));
        bag = Window(screens[13], "weapon_main_ui_window");
        Assert.DoesNotContain("packItem_0", bag);
        Assert.Contains("  label num_label: 710\n", bag);
        Assert.Contains("equip: Ann set the sell quality to 2", log);
        Assert.Contains("equip: Ann sold 1 pieces for 60 coins, coins 660", log);
        Assert.Contains("equip: Ann sold 1 pieces for 50 coins, coins 710", log);

        // The Fire Rune's tips' composebtn opens the combine window: Fire Rune II for three Fire Runes (one held, two
        // slots empty), 500 coins, or 40 diamonds for the two missing. Combining is refused by the window for the
        // two missing (a tip), and with the diamonds chosen it opens the diamonds' charge window: nothing is asked.
        win = Window(screens[14], "rune_sec_ui_window");
        Assert.Contains("  label txt_title: Combine: Fire Rune II\n", win);
        Assert.Contains("  button frame1\n  label label: \n  button frame2\n  label label: \n  label lock: Empty\n", win);
        Assert.Contains("  label txt_compose_num: 0\n  label btn_title: 500\n  label value: 40\n", win);
        Assert.Contains("  label txt_info: Three runes of a kind are needed\n", Window(screens[15], "tips_ui_window"));
        Assert.Contains("[window] charge__ui_window\n", screens[16]);
        Assert.DoesNotContain("FUWEN_COMPOSE", log);
    }

    [Fact]
    public void AStrengthenedSwordPassesItsStrengthToTheMadeSwordPutOnOverIt()
    {
        // A returning role opens its Starter Pack (2 strengthening stones); its worn Wooden Sword (switch1) is
        // strengthened to +1 with one. An Iron Sword made in the making window, worn from its pop-up over it: the
        // server passes the +1 on (the reply's baccept) and intensify_transition_ui_window shows both, its countdown
        // on btn, which closes it.
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output, log;
        try
        {
            string data = StartRun.CopyData();
            output = StartRun.Run(Login("heir"), data) + StartRun.RunUntil("frames 30\nclick loginBtn\nframes 100\nclick btn_enter\nframes 300\n" +
                "click beibao\nframes 30\nclick weapon_main_ui_window/packItem_0\nframes 30\nclick pricebag_ui_window/okbtn\nframes 100\n" +
                "click weapon_main_ui_window/switch1\nframes 30\nclick equip_tips_ui_window/upgradebtn\nframes 30\nclick qianghua_new_ui_window/item_0\nframes 30\n" +
                "click qianghua_new_ui_window/btn_qianghua\n#until equip: Ann strengthened\nframes 30\n" +
                "click qianghua_new_ui_window/back_btn/back_btn\nframes 10\nclick weapon_main_ui_window/back_btn/back_btn\nframes 10\nclick main_ui_window/btn_dazao\nframes 30\n" +
                "click dazao_ui_window/btn_compose\n#until forge: Ann made\nframes 40\nclick new_weapon_get_ui_window/btn2\n#until equip: Ann wears 821002\nframes 30\nscreen\n" +
                "click intensify_transition_ui_window/btn\nframes 10\nscreen\n", data, server: server);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] screens = output.Replace("\r", "").Split("> screen\n");
        Assert.True(screens.Length == 3, "screens: " + (screens.Length - 1) + "\n" + output);
        Assert.Contains("equip: Ann strengthened 820001 to level 1 for 500 coins", log);
        Assert.Contains("equip: Ann wears 821002 in slot 9, strength 1 inherited", log);
        string win = Window(screens[1], "intensify_transition_ui_window");
        Assert.Contains("  label title: Strength passed on\n", win);
        Assert.Contains("  label name: [ffffff]Wooden Sword\n  label lv: [19d42b]+1\n", win);
        Assert.Contains("  label name: [ff9c00]+1 Iron Sword\n  label lv: [19d42b]+1\n", win);
        Assert.Contains("  button btn\n  label hint_label: OK (5)\n", win);
        Assert.Equal("", Window(screens[2], "intensify_transition_ui_window"));
    }

    [Fact]
    public void TheTenSlotsFilledActivateTheSuit()
    {
        // The making window's level-1 armour sub-menu (subMenu_3) lists the cloth pieces of slots 2-8, each for a Blade
        // Shard and 100 coins; each made piece is worn from its pop-up. The free spear series unlocked gives the Iron
        // Spear, worn in the off-hand: all ten slots worn, the suit of the lowest quality and star (1, 1) is activated
        // and suit_activate_ui_window shows it.
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output, log;
        try
        {
            string commands = Login("suiter") + "click main_ui_window/btn_dazao\nframes 30\nclick dazao_ui_window/subMenu_3\nframes 20\n";
            for (int i = 0; i < 7; i++)
            {
                commands += "click dazao_ui_window/equipItem_" + i + "\nframes 10\nclick dazao_ui_window/btn_compose\n#until forge: Ann made 82300" + (i + 2) +
                    "\nframes 40\nclick new_weapon_get_ui_window/btn2\n#until equip: Ann wears 82300" + (i + 2) + "\nframes 30\n";
            }
            output = StartRun.RunUntil(commands + "screen\nclick dazao_ui_window/btn_close\nframes 10\nclick menuBtn_skill\nframes 30\n" +
                "click first_skill_ui_window/btn_unlock1\nframes 30\nclick weapon_unlock_ui_window/unlockbtn\n#until equip: Ann unlocked\nframes 60\n" +
                "click tip_unlock_ui_window/btn_ok\nframes 10\nclick new_weapon_get_ui_window/btn2\n#until equip: Ann wears 820005 in slot 10\nframes 30\nscreen\n",
                null, server: server);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] screens = output.Replace("\r", "").Split("> screen\n");
        Assert.True(screens.Length == 3, "screens: " + (screens.Length - 1) + "\n" + output);
        // Seven made for the 7 shards and 700 coins; no suit while the off-hand is empty.
        Assert.Contains("  label num: [f82b2b]0[0eadef] / 1\n  label cost_gold: 100\n", Window(screens[1], "dazao_ui_window"));
        Assert.Equal("", Window(screens[1], "suit_activate_ui_window"));
        Assert.Contains("equip: Ann wears 823008 in slot 8", log);
        string win = Window(screens[2], "suit_activate_ui_window");
        Assert.Contains("  label title: 1-star suit activated\n  label title2: All ten pieces of 1 star or more worn\n", win);
        Assert.Equal(10, win.Split("label_star: ★").Length - 1);
    }
}
