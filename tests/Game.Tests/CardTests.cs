using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The cards part's jobs (calling a card, its equipment, its star-up, the formation, the card select before a
/// dungeon or arena fight, the soul box) against the game-server stand-in (its own process), played by touch in the start (its own process)
/// from the login chain on; the results are read from the start's screen output and the server's log.
/// </summary>
[Collection("Engine")]
public class CardTests
{
    /// <summary>A new account logs in and creates the role (Ann unless named); the main city opens.</summary>
    static string Login(string account, string role = "Ann")
    {
        return "frames 3\nframes 200\nkey Space\nframes 30\n" +
            "type UserName " + account + "\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
            "click item2\ntype input_name " + role + "\nclick btn_enter\nframes 600\n";
    }

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    /// <summary>The text of the first label NAME in a window's lines.</summary>
    static string Label(string window, string name)
    {
        int at = window.IndexOf("  label " + name + ": ", StringComparison.Ordinal);
        Assert.True(at >= 0, name + " in\n" + window);
        at += name.Length + 10;
        return window.Substring(at, window.IndexOf('\n', at) - at);
    }

    [Fact]
    public void ACardIsCalledWornRaisedPlacedAndChosenBeforeDungeonAndArenaFights()
    {
        // A new role owns no card. The HUD's btn_card opens the cards: the Shield Bearer is callable for what
        // the role holds (5 of 5 Iron Ore, 500 coins), the Young Guard is short (5 of 20). Its card window's
        // btn_zhaohun, confirmed, calls it (CARD_SUMMON takes the ore and coins); btn_AE wears the Blade Shard
        // its slot names (CARD_WEAR) and btn_jj advances it (CARD_ADV); its star-up (10 ore) is refused by the
        // server, nothing taken. Its bond is activated. The formation's btn1 places it. Owning a card, the
        // dungeon's start opens the card select: the card taken in (the team of the dungeon,
        // CARD_CHANGETEAMMEMBER), btn_fight starts the fight. The fight won, three sweeps of the level and the
        // gift bag bring the ore the star-up costs: it succeeds. The cards' btn_pack lists the card items, whose
        // Blade Shards btn_more combines into a Blade Core. The treasure pavilion's soul box shows the week's
        // card and the day's items; its draw is refused without its diamonds. Bob, made first, ranks above Ann:
        // her arena challenge opens the card select too (the arena's team, 5), btn_fight starts the fight and
        // hero_1 calls the card in it.
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output, log;
        try
        {
            StartRun.Run(Login("carder0", "Bob"), StartRun.CopyData());
            // The fights' levels load and the city loads again on the server's answers: waited for by the game's log
            // lines (the dungeon's monsters made, the arena's scene preloaded, StartRun.BackInTheCity), not frame counts.
            output = StartRun.RunUntil(Login("carder1") +
                "click main_ui_window/btn_card\nframes 20\nclick CardSys_ui_window/1103_cardSysItem\nframes 20\nscreen\n" +
                "click cardInfo_ui_window/0_path\nframes 30\nscreen\nclick fuben_level_ui_window/btn_back\nframes 10\n" +
                "click fuben_ui_window/back_btn/back_btn\nframes 20\n" +
                "click cardInfo_ui_window/btn_zhaohun\nframes 5\nclick error_ui_window/okBtn\nframes 40\n" +
                "click cardGet_ui_window/btn_certain\nframes 5\nclick cardInfo_ui_window/btn_AE\nframes 40\nscreen\n" +
                "click cardInfo_ui_window/200101_0_1_cardEquip\nframes 30\n" +
                "click cardInfo_ui_window/fujiangbro_enter\nframes 20\nscreen\nclick fujiangbro_tips_ui_window/closebtn\nframes 10\n" +
                "click EquipDescrib_ui_window/Btn\nframes 10\n" +
                "click cardInfo_ui_window/btn_jj\nframes 150\nscreen\nclick New_EquipAdvUp_ui_window/Btn\nframes 10\n" +
                "click cardInfo_ui_window/btn_sx\nframes 5\nclick error_ui_window/okBtn\nframes 20\nscreen\n" +
                "click error_ui_window/okBtn\nframes 5\nclick cardInfo_ui_window/back_btn/back_btn\nframes 10\nscreen\n" +
                "click CardSys_ui_window/btn_card_relation\nframes 20\nscreen\n" +
                "click fujiang_bro_ui_window/fujiang_brother_item1/btn_active\nframes 80\nscreen\n" +
                "click fujiang_bro_ui_window/btn_close\nframes 5\n" +
                "click CardSys_ui_window/back_btn/back_btn\nframes 5\n" +
                "click main_ui_window/btn_phalanx\nframes 20\nclick phalanx_ui_window/btn2\nframes 30\n" +
                "click chelunzhan_sec_ui_window/1103_cardSelectItem\nframes 10\nscreen\nclick chelunzhan_sec_ui_window/btn_one_set\nframes 30\n" +
                "click phalanx_ui_window/btn1\nframes 20\nscreen\n" +
                "click phalanx_ui_window/back_btn/back_btn\nframes 5\n" +
                "click teamfuben_btn\nframes 30\nclick fuben_ui_window/Level1/btn\nframes 30\n" +
                "click fuben_level_ui_window/btn_level_up\nframes 20\nscreen\n" +
                "click cardSelect_ui_window/1103_cardSelectItem\nframes 20\nscreen\n" +
                "click cardSelect_ui_window/btn_fight\n#until [Time] Init Monster\nframes 60\nscreen\n" +
                "click play_ui_window/skill1Btn\nframes 45\nscreen\nframes 15\nscreen\nframes 15\nscreen\nframes 15\nscreen\n" + StartRun.BackInTheCity +
                "click teamfuben_btn\nframes 30\nclick fuben_ui_window/Level1/btn\nframes 30\n" +
                "click fuben_level_ui_window/btn_saodang\nframes 100\nclick fuben_saodang_ui_window/btn_close\nframes 30\n" +
                "click fuben_level_ui_window/btn_saodang\nframes 100\nclick fuben_saodang_ui_window/btn_close\nframes 30\n" +
                "click fuben_level_ui_window/btn_saodang\nframes 100\nclick fuben_saodang_ui_window/btn_close\nframes 30\n" +
                "click fuben_level_ui_window/btn_back\nframes 5\nclick fuben_ui_window/back_btn/back_btn\nframes 5\n" +
                "click beibao\nframes 30\nclick weapon_main_ui_window/packItem_0\nframes 30\nclick pricebag_ui_window/okbtn\nframes 100\n" +
                "click wancheng_ui_window/bgBtn\nframes 5\nclick weapon_main_ui_window/back_btn/back_btn\nframes 10\n" +
                "click main_ui_window/btn_card\nframes 20\nclick CardSys_ui_window/1103_cardSysItem\nframes 20\n" +
                "click cardInfo_ui_window/btn_sx\nframes 5\nscreen\nclick error_ui_window/okBtn\nframes 40\nscreen\n" +
                "frames 30\nscreen\nclick New_CardStarUpSuc_ui_window/Btn\nframes 10\n" +
                "click cardInfo_ui_window/btnClose\nframes 10\n" +
                "click CardSys_ui_window/btn_pack\nframes 30\nscreen\nclick pack_ui_window/btn_more\nframes 30\n" +
                "click Combain_ui_window/Btn\n#until bag: Ann combined\nframes 30\nscreen\nclick Combain_ui_window/bgBtn\nframes 10\n" +
                "click pack_ui_window/back_btn/back_btn\nframes 10\nclick CardSys_ui_window/back_btn/back_btn\nframes 5\n" +
                "click ico_baozang\nframes 30\nscreen\n" +
                "click lottery_ui_window/back_btn/back_btn\nframes 5\n" +
                "click main_ui_window/btn_arena\nframes 60\nscreen\nclick pvp_main_ui_window/team_btn\nframes 30\n" +
                "click cardSelect_ui_window/1103_cardSelectItem\nframes 20\nscreen\nclick cardSelect_ui_window/back_btn/back_btn\nframes 30\n" +
                "click pvp_main_ui_window/team_btn\nframes 30\nscreen\nclick cardSelect_ui_window/1103_cardSelectItem\nframes 20\n" +
                "click cardSelect_ui_window/btn_fight\nframes 30\nclick pvp_main_ui_window/duel_btn_0\nframes 30\nscreen\n" +
                "click cardSelect_ui_window/1103_cardSelectItem\nframes 20\nclick cardSelect_ui_window/btn_fight\n#until [Time] Preload GameScene\nframes 30\nscreen\n" +
                "click pvp_play_ui_window/hero_1\nframes 60\nscreen\n",
                StartRun.CopyData(), maxFrames: 3000, server: server);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] screens = output.Replace("\r", "").Split("> screen\n");
        Assert.True(screens.Length == 31, "screens: " + (screens.Length - 1) + "\n" + output);

        string win = Window(screens[1], "CardSys_ui_window");
        Assert.Contains("  button 1103_cardSysItem\n  label label_star: ★\n  label nameup: Shield Bearer\n  label btn_zhaohuan: Call\n", win);
        Assert.Contains("  label nameup: Young Guard\n  label progessvalue: 5/20\n", win);
        win = Window(screens[1], "cardInfo_ui_window");
        Assert.Contains("  label cardName: [ffffff]Shield Bearer\n", win);
        Assert.Contains("  label progessvalue: 5/5\n  button btn_zhaohun\n", win);
        Assert.Contains("  label callCoinValue: [ffffff]500[-]\n", win);
        // The star-up ore's drop levels (its CopyId): Woods Edge open, the next two greyed; Woods Edge's touch opens it.
        Assert.Contains("  button 0_path\n  label label: Woods Edge\n  label labelNo: [48b4f2]普通\n  button 1_path\n  label label: Bandit Camp\n"
            + "  label labelNo: [d1ddec]Not open yet\n", win);
        Assert.Contains("  label txt_level_title: Woods Edge\n", Window(screens[2], "fuben_level_ui_window"));

        // Called and worn: the window shows the owned card, its worn slot and the next star's cost.
        Assert.Contains("card: Ann called card 1103, 0 of 200001 and coins 500 left", log);
        Assert.Contains("card: Ann wore 200101 on card 1103 at 1, 6 left", log);
        win = Window(screens[3], "cardInfo_ui_window");
        Assert.Contains("  button 200101_0_1_cardEquip\n  button btn_jj\n  button btn_sx\n  label progessvalue: 0/10\n", win);
        Assert.Contains("  label callCoinValue: [ffffff]300[-]\n", win);
        Assert.DoesNotContain("btn_zhaohun", win);
        // The worn slot's details (EquipDescrib_ui_window): the piece, its level need, its count and OK (it closes).
        win = Window(screens[4], "EquipDescrib_ui_window");
        Assert.Contains("  label EquipName: [4be432]Blade Shard\n  label lv: Level 0\n", win);
        Assert.Contains("  button Btn\n  label Label: OK\n  button closebtn\n", win);
        Assert.DoesNotContain("EquipDescrib_ui_window", screens[5]);
        // Its bonds' tip (fujiangbro_enter), with the way to the bonds' window.
        win = Window(screens[4], "fujiangbro_tips_ui_window");
        Assert.StartsWith("[window] fujiangbro_tips_ui_window\n  label label: Bonds\n", win);
        Assert.Contains("  button checkout\n  label label: Bonds\n  button closebtn\n", win);

        // All its slots worn, btn_jj advances it (CARD_ADV): the worn shard goes, the next advance's slot is empty
        // and the bag's shards can be worn again.
        Assert.Contains("card: Ann advanced card 1103 to 1", log);
        win = Window(screens[5], "cardInfo_ui_window");
        Assert.Contains("  label cardName: [ffffff]Shield Bearer +1\n", win);
        Assert.Contains("  label EquipName: [ffffff]Shield Bearer\n  label starLv: ★\n  label EquipName: [ffffff]Shield Bearer +1\n" +
            "  label ppName: Score\n", Window(screens[5], "New_EquipAdvUp_ui_window"));
        Assert.Contains("  label ppName: HP\n  label pre: 800\n  label now: 900\n", Window(screens[5], "New_EquipAdvUp_ui_window"));
        Assert.Contains("  button 200101_1_1_cardEquip\n  button btn_AE\n", win);

        // The star-up without its ore: refused, nothing taken, the star stays.
        Assert.Contains("card: Ann cannot star up card 1103: 0 of 200001 (needs 10), coins 500 (needs 300)", log);
        Assert.True(log.IndexOf("raised card", StringComparison.Ordinal) > log.IndexOf("cannot star up card 1103", StringComparison.Ordinal));
        Assert.Contains("  label content: Not enough items\n", Window(screens[6], "error_ui_window"));

        // Back in the cards: none is callable any more, the others short of the ore spent.
        win = Window(screens[7], "CardSys_ui_window");
        Assert.Contains("  button 1103_cardSysItem\n", win);
        Assert.DoesNotContain("btn_zhaohuan", win);
        Assert.Contains("  label nameup: Young Guard\n  label progessvalue: 0/20\n", win);
        Assert.Equal("", Window(screens[7], "error_ui_window"));

        // The bonds: the Shield Wall (the Shield Bearer's alone) is activated at star 1 (FETTER_ACTIVE) and adds 5 %
        // of the role's HP; the Gate Guards wait for the Young Guard.
        win = Window(screens[8], "fujiang_bro_ui_window");
        Assert.Contains("  label txt_num: [0eef48]0/2\n  label txt_power: 0\n", win);
        Assert.Contains("  label txt_relation_name: Shield Wall\n", win);
        Assert.Contains("  label txt_cur_level: Life+5%\n  button btn_active\n  label btn_title: Activate\n", win);
        Assert.Contains("card: Ann activated bond 1 at star 1", log);
        Assert.DoesNotContain("bond 2", log);
        win = Window(screens[9], "fujiang_bro_ui_window");
        Assert.Contains("  label txt_num: [0eef48]1/2\n  label txt_power: 20\n", win);
        Assert.Contains("  label txt_ratio_root: [f6f5ff]+50[4be432](5%)\\n[f6f5ff]+0", win);
        Assert.Contains("  label txt_next_level: [a1a1a1]Next: Life+8%\n  button btn_active\n  label btn_title: Raise\n", win);

        // The formation's card choice (btn2, chelunzhan_sec_ui_window): the card taken into the first place; saved
        // (btn_one_set), it is placed (PHALANX_SET_CARD) and the window closes.
        win = Window(screens[10], "chelunzhan_sec_ui_window");
        Assert.StartsWith("[window] chelunzhan_sec_ui_window\n  button Hero_1103\n  label stars: ★\n", win);
        Assert.Contains("  button 1103_cardSelectItem\n  label stars: ★\n  label name: Shield Bearer\n", win);
        Assert.Equal(2, log.Split("phalanx: Ann placed 1103,0,0").Length - 1);
        Assert.Equal("", Window(screens[11], "chelunzhan_sec_ui_window"));

        // The formation's first place holds the card and adds its share (10 % of 110).
        Assert.Contains("phalanx: Ann placed 1103,0,0", log);
        win = Window(screens[11], "phalanx_ui_window");
        Assert.Contains("  label txt_add_power: 11\n", win);
        Assert.Contains("  button item1\n  label num: +10%\n  label star: ★\n  button item2\n", win);

        // The dungeon's start opens the card select, not the fight: one place open (the next at level 20).
        win = Window(screens[12], "cardSelect_ui_window");
        Assert.Contains("  button 0Hero\n  button 1Hero\n  label lockRoot: Lv20\n", win);
        Assert.Contains("  button 1103_cardSelectItem\n  label stars: ★\n  label name: Shield Bearer\n", win);
        Assert.Equal("", Window(screens[12], "play_ui_window"));
        Assert.DoesNotContain("dungeon: Ann starts", log.Substring(0, log.IndexOf("card: Ann team 1: 1103", StringComparison.Ordinal)));

        Assert.Contains("  button 0Hero\n  label stars: ★\n  label name: Shield Bearer\n  button 1Hero\n", Window(screens[13], "cardSelect_ui_window"));
        // The touch raised the combat value event with the team's value before and after: its tip shows the card's 110.
        Assert.Contains("\n  label offsetNum: 110\n", Window(screens[13], "combatVauleTips_ui_window"));
        Assert.DoesNotContain("[Error] EventSys", output);
        Assert.Contains("dungeon: Ann starts 10101", log);
        Assert.Contains("  label heroname: Ann\n", Window(screens[14], "play_ui_window"));
        // The level's coins (the server's value drop) fall with its bandits: picked up, each pile's amount floats
        // over the role (pick_label's gold).
        Assert.Matches(@"\[window\] play_ui_window\n(  .*\n)*  label gold: \+\d+G\n", string.Join("", screens, 14, 4));

        // The fight won and the level swept three times (two ore each) and the gift bag (two more): the star-up's
        // ten ore and 300 coins are paid, the card shows its second star, the top one: no further star-up.
        Assert.Contains("dungeon: Ann won 10101", log);
        Assert.Equal(3, log.Split("dungeon: Ann swept 10101 1 times").Length - 1);
        Assert.Contains("bag: Ann used 1 of gift 300001", log);
        Assert.Contains("card: Ann raised card 1103 to star 2, 0 of 200001 and coins 530 left", log);
        Assert.Contains("  label content: Star up for 300 coins?\n", Window(screens[19], "error_ui_window"));
        win = Window(screens[20], "cardInfo_ui_window");
        Assert.Contains("  label cardName: [ffffff]Shield Bearer +1\n", win);
        Assert.Contains("  label cardStar: ★★\n  label zdl: Combat 130\n", win);
        Assert.DoesNotContain("btn_sx", win);
        // Then the star-up's success window (New_CardStarUpSuc_ui_window): the card, its score and stats before and after.
        win = Window(screens[21], "New_CardStarUpSuc_ui_window");
        Assert.Contains("  label cardName: [ffffff]Shield Bearer +1\n", win);
        Assert.Contains("  label ppName: Score\n  label pre: 110\n  label now: 130\n  label ppName: HP\n  label pre: 900\n  label now: 1000\n", win);
        Assert.Contains("  label ppName: Defense\n  label pre: 40\n  label now: 45\n", win);
        Assert.DoesNotContain("[NO LABEL]", win);

        // The card's btnClose closed it. The cards' btn_pack: the card items (pack_ui_window, state 2: three tabs), the
        // Blade Shards chosen first, whose btn_more combines three into a Blade Core (BAG_COMPOSE): the items and the
        // coins follow (530 - 50).
        Assert.Equal("", Window(screens[22], "cardInfo_ui_window"));
        win = Window(screens[22], "pack_ui_window");
        Assert.StartsWith("[window] pack_ui_window\n  button bgBtn\n  button btn\n  button btn\n  button btn\n  button packItem_0\n", win);
        Assert.Contains("  label name: Blade Shard\n", win);
        Assert.Contains("  label miaoshu_noshuxing: 3 shards make a Blade Core.\n  button btn_sell\n  button btn_more\n  label Label: Combine\n", win);
        Assert.Contains("bag: Ann combined 1 of 200102", log);
        win = Window(screens[23], "pack_ui_window");
        Assert.Contains("  label num_label: 480\n", win);
        Assert.Equal(Window(screens[22], "pack_ui_window").Split("button packItem_").Length + 1, win.Split("button packItem_").Length);

        // The soul box is a VIP right (constant 10023, VIP level 1): the unpaid role's pavilion shows no SoulBoxBtn.
        win = Window(screens[24], "lottery_ui_window");
        Assert.DoesNotContain("SoulBoxBtn", win);

        // The arena's defence team (team_btn, the card select's state 7): the card taken in raises the defence
        // combat (DefCombat alone re-sums it; each module's change re-sums it too); back restores the team the
        // window opened with (an event of nothing: all re-summed), so the select opens again at the first value;
        // taken in and kept, the arena shows it.
        int defence0 = int.Parse(Label(Window(screens[25], "pvp_main_ui_window"), "value"));
        int defence1 = int.Parse(Label(Window(screens[26], "cardSelect_ui_window"), "bg_zdl").Replace("Combat ", ""));
        int defence2 = int.Parse(Label(Window(screens[27], "cardSelect_ui_window"), "bg_zdl").Replace("Combat ", ""));
        Assert.True(defence1 > defence0, defence0 + " " + defence1);
        Assert.Equal(defence0, defence2);
        Assert.Equal(defence1, int.Parse(Label(Window(screens[28], "pvp_main_ui_window"), "value")));
        Assert.Contains("card: Ann team 7: 1103\n", log);
        Assert.Contains("card: Ann team 7: \n", log);

        // The arena: Bob is the opponent; the challenge opens the card select with the card at its two stars, the
        // touch takes it into the arena's team (5), btn_fight sends the challenge and the fight window opens.
        Assert.Contains("  label name: Bob\n", Window(screens[28], "pvp_main_ui_window"));
        win = Window(screens[28], "cardSelect_ui_window");
        Assert.Contains("  button 1103_cardSelectItem\n  label stars: ★★\n  label name: Shield Bearer\n", win);
        Assert.Contains("card: Ann team 5: 1103", log);
        Assert.Contains("arena: Ann (rank 2) challenges Bob (rank 1)", log);
        Assert.True(log.IndexOf("card: Ann team 5: 1103", StringComparison.Ordinal) < log.IndexOf("arena: Ann (rank 2) challenges", StringComparison.Ordinal));
        Assert.Contains("[window] pvp_play_ui_window\n  label self_name: Ann\n  label self_level: 1\n  label enemy_name: Bob\n", screens[29]);
        // hero_1 calls the card into the fight (it stays its time, constant 50016): the fight goes on.
        Assert.Contains("[window] pvp_play_ui_window\n  label self_name: Ann\n", screens[30]);
        Assert.DoesNotContain("[Exception]", screens[29] + screens[30]);
    }
}
